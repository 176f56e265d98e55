/*
 * Reads and writes rows of the batch order table C_BATMEDORD through the IDataAccess object given
 * to the constructor; every method uses that object and none replaces it. The three write methods
 * take a DataSet whose C_BATMEDORD table holds the rows. Each pairs statement placeholders with
 * row columns through ParamField and runs one statement per row, and a count of zero affected rows
 * counts as a failure. The read methods build a SELECT, bind their inputs as parameters and fill a
 * DataSet, under the table name C_BATMEDORD in all but FindGroup. Several join batch lines to
 * office, usage, frequency, order-item and drug tables, with one UNION branch per item type. No
 * method opens a transaction, and errors raised inside each try block leave as LogonException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Common;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
namespace EntityDAO.His.Common 
{
   /// <summary>
   /// Data access for the batch order table C_BATMEDORD. Every failure is rethrown as
   /// LogonException with the original exception kept as the inner exception.
   /// </summary>
   public class BatMedOrdDAO:IEntityDAO
   {
		/// <summary>
		/// Holds the data access object. It is set only by the constructor that takes it; the
		/// parameterless constructor leaves it unset.
		/// </summary>
		IDataAccess data;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public BatMedOrdDAO()
		{

		}

		

		/// <summary>
		/// Constructor
		/// </summary>
		public BatMedOrdDAO(IDataAccess data)
		{
			// Every statement in the class is run through this object, so an instance must be
			// built with this constructor before any data method is called.
			this.data=data;
		}

		#region IEntityDAO 成员
		/// <summary>
		/// Insert批量医嘱
		/// </summary>
		/// <param name="entityData">Data Destination</param>
		public void  insertEntity(DataSet entityData)
		{
			// Rows are written one at a time with no transaction here, so a failure partway leaves
			// the earlier rows inserted.
			try
			{
				// One statement and one parameter list serve every row of the loop below, because
				// each insert has the same shape and only the row values change.
				SqlStruct sqlStruct = new SqlStruct();
				
				// The statement lists 24 columns and 24 placeholders in the same order. A column
				// added here needs a matching placeholder and a matching ParamField below, or the
				// insert will not line up with the row.
				sqlStruct.SqlString = "INSERT INTO C_BATMEDORD (BATMEDORD,SPELLNO,STROKENO,ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,CHILDREN,OUTHOSMED,BATMEDORDID,CODENO,OPERATORID,CUSTOMNO,OWER,TYPEINTIME,BATMEDORDMAINID,GROUPNUM) values (:BATMEDORD,:SPELLNO,:STROKENO,:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:CHILDREN,:OUTHOSMED,:BATMEDORDID,:CODENO,:OPERATORID,:CUSTOMNO,:OWER,:TYPEINTIME,:BATMEDORDMAINID,:GROUPNUM)";
				// Each ParamField pairs a placeholder in the statement with the name of a DataRow
				// column, and ExecuteNonQuery reads the value for that placeholder from the row it
				// is given. The DataSet table must therefore hold columns with all 24 names.
				sqlStruct.ParamFields = new ParamField[]	{new ParamField(":BATMEDORD","BATMEDORD"),
																new ParamField(":SPELLNO","SPELLNO"),
																new ParamField(":STROKENO","STROKENO"),
																new ParamField(":ITEMNO","ITEMNO"),
																new ParamField(":MEDORDTYPE","MEDORDTYPE"),
																new ParamField(":MEDORD","MEDORD"),
																new ParamField(":FREQID","FREQID"),
																new ParamField(":USAGEID","USAGEID"),
																new ParamField(":DOSE","DOSE"),
																new ParamField(":DOSEUNIT","DOSEUNIT"),
																new ParamField(":DOSECOUNT","DOSECOUNT"),
																new ParamField(":AMOUNT","AMOUNT"),
																new ParamField(":TOTALAMOUNT","TOTALAMOUNT"),
																new ParamField(":EXECOFFICEID","EXECOFFICEID"),
																new ParamField(":CHILDREN","CHILDREN"),
																new ParamField(":OUTHOSMED","OUTHOSMED"),
																new ParamField(":BATMEDORDID","BATMEDORDID"),
																new ParamField(":CODENO","CODENO"),
																new ParamField(":OPERATORID","OPERATORID"),
																new ParamField(":CUSTOMNO","CUSTOMNO"),
																new ParamField(":OWER","OWER"),
																new ParamField(":TYPEINTIME","TYPEINTIME"),
																new ParamField(":BATMEDORDMAINID","BATMEDORDMAINID"),
																new ParamField(":GROUPNUM","GROUPNUM")};

				// Holds the count reported for the current row only; it is overwritten on each
				// pass.
				int rowAffected;

				// Every row in the table is inserted whatever its RowState. The table must be
				// named C_BATMEDORD in the DataSet.
				foreach(DataRow dr in entityData.Tables["C_BATMEDORD"].Rows)
				{
					// The row is handed over whole and the parameter values are read from its
					// columns. If the DataSet has no table named C_BATMEDORD, the lookup above
					// yields null and the loop fails, and that failure also ends in the catch
					// below.
					rowAffected = data.ExecuteNonQuery(dr, sqlStruct); 
					// An insert that reports zero rows is treated as a failure and stops the loop.
					if(rowAffected==0)
					{
						// Rows inserted before this one stay in the database, since nothing here
						// rolls them back.
						throw new LogonException("批量医嘱没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				// Messages raised inside the try, including the ones thrown just above, are
				// wrapped again here, so callers see the same text one level deeper.
				throw new LogonException(ex.Message,ex);
			}
		}

		

		/// <summary>
		/// Update批量医嘱
		/// </summary>
		/// <param name="entityData">Data Destination</param>
		public void  updateEntity(DataSet entityData)
		{
			// The same wrapping rule as insertEntity applies. If the DataSet has no pending
			// changes, GetChanges returns null, the table lookup fails, and the call ends in a
			// LogonException around that error.
			try
			{
				// The struct is shared by all rows in the loop. Each case below sets both
				// SqlString and ParamFields before it executes, so a row never runs with the
				// statement chosen for the row before it.
				SqlStruct sqlStruct = new SqlStruct();

				// Only rows with pending changes are visited. Each row picks its own statement
				// from its RowState, so one call can insert, delete and update in any mix.
				foreach(DataRow dr in entityData.GetChanges().Tables["C_BATMEDORD"].Rows)
				{
					// Unchanged and detached rows fall through to the default case and are skipped
					// without touching the database.
					switch (dr.RowState)
					{
						// A new row gets the same 24-column insert as insertEntity, with the same
						// placeholder order.
						case DataRowState.Added:
							// Kept identical to the statement in insertEntity, so a column change
							// has to be made in both places.
							sqlStruct.SqlString = "INSERT INTO C_BATMEDORD (BATMEDORD,SPELLNO,STROKENO,ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,CHILDREN,OUTHOSMED,BATMEDORDID,CODENO,OPERATORID,CUSTOMNO,OWER,TYPEINTIME,BATMEDORDMAINID,GROUPNUM) values (:BATMEDORD,:SPELLNO,:STROKENO,:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:CHILDREN,:OUTHOSMED,:BATMEDORDID,:CODENO,:OPERATORID,:CUSTOMNO,:OWER,:TYPEINTIME,:BATMEDORDMAINID,:GROUPNUM)";
							sqlStruct.ParamFields = new ParamField[]	{new ParamField(":BATMEDORD","BATMEDORD"),
																			new ParamField(":SPELLNO","SPELLNO"),
																			new ParamField(":STROKENO","STROKENO"),
																			new ParamField(":ITEMNO","ITEMNO"),
																			new ParamField(":MEDORDTYPE","MEDORDTYPE"),
																			new ParamField(":MEDORD","MEDORD"),
																			new ParamField(":FREQID","FREQID"),
																			new ParamField(":USAGEID","USAGEID"),
																			new ParamField(":DOSE","DOSE"),
																			new ParamField(":DOSEUNIT","DOSEUNIT"),
																			new ParamField(":DOSECOUNT","DOSECOUNT"),
																			new ParamField(":AMOUNT","AMOUNT"),
																			new ParamField(":TOTALAMOUNT","TOTALAMOUNT"),
																			new ParamField(":EXECOFFICEID","EXECOFFICEID"),
																			new ParamField(":CHILDREN","CHILDREN"),
																			new ParamField(":OUTHOSMED","OUTHOSMED"),
																			new ParamField(":BATMEDORDID","BATMEDORDID"),
																			new ParamField(":CODENO","CODENO"),
																			new ParamField(":OPERATORID","OPERATORID"),
																			new ParamField(":CUSTOMNO","CUSTOMNO"),
																			new ParamField(":OWER","OWER"),
																			new ParamField(":TYPEINTIME","TYPEINTIME"),
																			new ParamField(":BATMEDORDMAINID","BATMEDORDMAINID"),
																			new ParamField(":GROUPNUM","GROUPNUM")};


							int result_Added;
							// The row comes from the copy returned by GetChanges, so the caller's
							// DataSet keeps its pending RowStates. Nothing here calls
							// AcceptChanges on it.
							result_Added = data.ExecuteNonQuery(dr, sqlStruct); 
							if(result_Added==0)
							{
								// An added row that reports no insert stops the loop; rows already
								// written earlier in the loop stay written.
								throw new LogonException("批量医嘱没有新增成功！");
							}
							break;
						// A row marked Deleted is removed in the database by its key pair alone;
						// no other column is compared.
						case DataRowState.Deleted:
							// A batch item is addressed by the pair of item id and main id, so
							// both must match for a row to be removed.
							sqlStruct.SqlString = "DELETE FROM C_BATMEDORD WHERE BATMEDORDID=:BATMEDORDID AND BATMEDORDMAINID = :BATMEDORDMAINID";
							// Only the two key columns are bound, so only these two need readable
							// values in the row.
							sqlStruct.ParamFields = new ParamField[] {new ParamField(":BATMEDORDID","BATMEDORDID"),new ParamField(":BATMEDORDMAINID","BATMEDORDMAINID")};

							// The current values of a row in the Deleted state cannot be read, so
							// the row is restored to its original values first; otherwise
							// ExecuteNonQuery could not fetch the key columns. This acts on the
							// GetChanges copy only, not on the caller's row.
							dr.RejectChanges();

							int result_Deleted;
							// Zero affected rows here means no database row had that key pair, for
							// example one already removed elsewhere, and it stops the loop.
							result_Deleted = data.ExecuteNonQuery(dr, sqlStruct); 
							if(result_Deleted==0)
							{
								throw new LogonException("批量医嘱没有删除成功！");
							}
							break;
						// A modified row rewrites every non-key column from its current values,
						// whether or not that column changed.
						case DataRowState.Modified:
							// The WHERE clause uses the row's current key values. A row whose key
							// columns were edited in the DataSet therefore looks for the new key
							// pair and will not find the old database row.
							sqlStruct.SqlString = "UPDATE C_BATMEDORD SET BATMEDORD=:BATMEDORD,SPELLNO=:SPELLNO,STROKENO=:STROKENO,ITEMNO=:ITEMNO,MEDORDTYPE=:MEDORDTYPE, MEDORD=:MEDORD,FREQID=:FREQID,USAGEID=:USAGEID,DOSE=:DOSE,DOSEUNIT=:DOSEUNIT,DOSECOUNT=:DOSECOUNT,AMOUNT=:AMOUNT,TOTALAMOUNT=:TOTALAMOUNT, EXECOFFICEID=:EXECOFFICEID,CHILDREN=:CHILDREN,OUTHOSMED=:OUTHOSMED,CODENO=:CODENO,OPERATORID=:OPERATORID,CUSTOMNO=:CUSTOMNO,OWER=:OWER,TYPEINTIME=:TYPEINTIME,GROUPNUM=:GROUPNUM WHERE BATMEDORDID=:BATMEDORDID AND BATMEDORDMAINID=:BATMEDORDMAINID";
							// The key pair is listed last, in the same order as the placeholders
							// in the statement, where it appears only in the WHERE clause. The key
							// columns themselves are never rewritten by an update.
							sqlStruct.ParamFields = new ParamField[]	{new ParamField(":BATMEDORD","BATMEDORD"),
																			new ParamField(":SPELLNO","SPELLNO"),
																			new ParamField(":STROKENO","STROKENO"),
																			new ParamField(":ITEMNO","ITEMNO"),
																			new ParamField(":MEDORDTYPE","MEDORDTYPE"),
																			new ParamField(":MEDORD","MEDORD"),
																			new ParamField(":FREQID","FREQID"),
																			new ParamField(":USAGEID","USAGEID"),
																			new ParamField(":DOSE","DOSE"),
																			new ParamField(":DOSEUNIT","DOSEUNIT"),
																			new ParamField(":DOSECOUNT","DOSECOUNT"),
																			new ParamField(":AMOUNT","AMOUNT"),
																			new ParamField(":TOTALAMOUNT","TOTALAMOUNT"),
																			new ParamField(":EXECOFFICEID","EXECOFFICEID"),
																			new ParamField(":CHILDREN","CHILDREN"),
																			new ParamField(":OUTHOSMED","OUTHOSMED"),
																			new ParamField(":CODENO","CODENO"),
																			new ParamField(":OPERATORID","OPERATORID"),
																			new ParamField(":CUSTOMNO","CUSTOMNO"),
																			new ParamField(":OWER","OWER"),
																			new ParamField(":TYPEINTIME","TYPEINTIME"),
																			new ParamField(":GROUPNUM","GROUPNUM"),
																			new ParamField(":BATMEDORDID","BATMEDORDID"),
																			new ParamField(":BATMEDORDMAINID","BATMEDORDMAINID")};

							int result_Modified;
							// The row is passed as is, so the 24 placeholders take the row's
							// current, edited values.
							result_Modified = data.ExecuteNonQuery(dr,sqlStruct); 
							// Zero affected rows means no row matched the key pair, and that is
							// reported as a failure instead of being passed over.
							if(result_Modified==0)
							{
								throw new LogonException("批量医嘱没有更新成功！");
							}
							break;
						// Rows in the Unchanged state can sit in the GetChanges copy when a
						// related row changed; they land here and are left alone.
						default:
							break;
					}
				}

			}
			catch (Exception ex)
			{
				// Errors thrown by the three cases are wrapped once more here, as in insertEntity.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Delete批量医嘱
		/// </summary>
		/// <param name="entityData">Data Destination</param>
		public void  deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Built once before the loop, since every row is deleted by the same key-pair
				// statement.
				sqlStruct.SqlString = "DELETE FROM C_BATMEDORD WHERE BATMEDORDID=:BATMEDORDID AND BATMEDORDMAINID=:BATMEDORDMAINID";
				// Only BATMEDORDID and BATMEDORDMAINID are read from each row; the other columns
				// are ignored.
				sqlStruct.ParamFields = new ParamField[] {new ParamField(":BATMEDORDID","BATMEDORDID"),new ParamField(":BATMEDORDMAINID", "BATMEDORDMAINID")};

				int rowAffected;

				// Deletes every row in the table by its key pair, whatever its RowState. Zero
				// affected rows on any row stops the loop; rows deleted before it stay deleted.
				foreach(DataRow dr in entityData.Tables["C_BATMEDORD"].Rows)
				{
					// Rows are read through their current values, so a row already marked Deleted
					// in the DataSet cannot supply its keys here and the call fails into the catch
					// below.
					rowAffected = data.ExecuteNonQuery(dr, sqlStruct); 
					if(rowAffected==0)
					{
						throw new LogonException("批量医嘱没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		
		/// <summary>
		/// retrieve批量医嘱
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Returns every line of one batch order, found by its main id alone, unlike the
			// overload below that also takes the item id.
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				String selectCommand="";
				QueryParameterCollection queryParaters;
				// The result is filled into a new BatMedOrdData, which is returned as a DataSet,
				// so the rows appear in its C_BATMEDORD table.
				BatMedOrdData entityData=new BatMedOrdData();
				// Reads the rows of the batch order whose main id is given.
				selectCommand = "SELECT C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE,C_BATMEDORD.MEDORD,C_BATMEDORD.PERFORMFREQ,C_BATMEDORD.MEDUSAGE,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT,C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED,C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,C_BATMEDORD.TYPEINTIME,BATMEDORDMAINID from C_BATMEDORD WHERE BATMEDORDMAINID=:BATMEDORDMAINID";

				// The number given is the expected count of parameters; exactly one is added.
				queryParaters=new QueryParameterCollection(1);

				// The key is bound as a parameter and not spliced into the text. A main id with no
				// lines gives an empty table, not an error.
				queryParaters.Add(":BATMEDORDMAINID",strKeyValue);

				// The fourth argument names the table the rows are loaded into, which matches the
				// table name the write methods look for.
				data.ExecuteDataset(selectCommand,queryParaters,entityData,"C_BATMEDORD");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// KeyValue must hold the item id at index 0 and the main id at index 1.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue){

			// If KeyValue holds fewer than two items, the index lookups below throw, and that
			// error leaves as a LogonException.
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				String selectCommand="";
				QueryParameterCollection queryParaters;
				BatMedOrdData entityData=new BatMedOrdData();
				// Same column list as the single-key overload, narrowed to one line by also
				// matching BATMEDORDID.
				selectCommand = "SELECT C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE,C_BATMEDORD.MEDORD,C_BATMEDORD.PERFORMFREQ,C_BATMEDORD.MEDUSAGE,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT,C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED,C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,C_BATMEDORD.TYPEINTIME,BATMEDORDMAINID from C_BATMEDORD WHERE BATMEDORDID=:BATMEDORDID AND BATMEDORDMAINID=:BATMEDORDMAINID";

				queryParaters=new QueryParameterCollection(2);

				// The order of the two list items matters: index 0 binds the item id and index 1
				// the main id, and swapping them finds a different line or none.
				queryParaters.Add(":BATMEDORDID",KeyValue[0]);
				queryParaters.Add(":BATMEDORDMAINID",KeyValue[1]);

				// At most the lines matching both keys are returned; no match gives an empty
				// C_BATMEDORD table.
				data.ExecuteDataset(selectCommand,queryParaters,entityData,"C_BATMEDORD");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion IEntityDAO 成员
		/// <summary>
		/// retrieve批量医嘱
		/// </summary>
		/// <returns>批量医嘱DataSet <see cref="DataSet"/></returns>
		public DataSet FindBatMedOrd()
		{
			try
			{	
				string selectCommand = "";
				// A plain DataSet is used, and the fill below creates its C_BATMEDORD table with
				// just the five outer columns.
				DataSet entityData=new DataSet();
				// Each UNION branch fills a different item type with its own lookups. Columns a
				// type has no source for are filled with empty strings or 0, so every branch
				// returns the same column shape. A row whose lookup finds no match drops out of
				// its branch, because these are inner joins.
				selectCommand = " SELECT DISTINCT BATMEDORD,OWER,EXECOFFICENAME,SPELLNO,OPERATORID FROM "
									+" (SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE "
									+" FROM C_BATMEDORD WHERE "
									+" MEDORDTYPE IN('医嘱术语','手术医嘱') "			//---医嘱术语中添加手术医嘱
									+" UNION "
									+" SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,0 AS UNITPRICE "
									+" FROM C_BATMEDORD,T_OFFICE "
									+" WHERE C_BATMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID "
									+" AND MEDORDTYPE ='检查化验'"
									+" UNION "
									+" SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,0 AS UNITPRICE "
									+" FROM C_BATMEDORD , T_OFFICE,S_MEDORD_MAIN "
									+" WHERE "
									+" C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID  AND C_BATMEDORD.ITEMNO=S_MEDORD_MAIN.MEDORDID  "
									+" AND "
									+" C_BATMEDORD.MEDORDTYPE ='护理项目' AND C_BATMEDORD.FREQID='-1' "
									+" UNION "
									+" SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,C_PERFORMFREQ.PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,0 AS UNITPRICE "
									+" FROM C_BATMEDORD , T_OFFICE,S_MEDORD_MAIN,C_PERFORMFREQ "
									+" WHERE "
									+" C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID  AND C_BATMEDORD.ITEMNO=S_MEDORD_MAIN.MEDORDID "
									+" AND C_BATMEDORD.FREQID = C_PERFORMFREQ.FREQID  AND "
									+" C_BATMEDORD.MEDORDTYPE ='护理项目' "
									+" UNION "
									+" SELECT C_BATMEDORD.*, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE "
									+" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE  "
									+" WHERE "
									+" C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
									+" AND "
									+" C_BATMEDORD.FREQID  = C_PERFORMFREQ.FREQID  AND "
									+" MEDORDTYPE ='自备药品' "				
									+" UNION "
									+" SELECT C_BATMEDORD.*, "
									+" C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES, "
									+" T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.RETAILPRICE AS UNITPRICE "
									+" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE, "
									+" ( "
									+" SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
									+" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
									+" EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
									+" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
									+" LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
									+" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
									+" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
									+" RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
									+" BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
									+" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
									+" FROM T_CODEX ,T_CODEX_DETAIL "
									+" WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
									+" ) T_CODEX  "
									+" WHERE C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_BATMEDORD.ITEMNO=T_CODEX.LEECHDOMNO  "
									+" AND C_BATMEDORD.FREQID = C_PERFORMFREQ.FREQID AND C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID "
									+" AND "
									+" MEDORDTYPE IN('药品费','西药费','中成药','中草药','医材费') "
									+" )T "
									+" ORDER BY BATMEDORD ";
				
				
				// The outer DISTINCT keeps one row per combination of name, owner, office name,
				// spelling code and operator. A template whose lines run in two offices therefore
				// shows twice, once per office name.
				data.ExecuteDataset( selectCommand, entityData, "C_BATMEDORD");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// retrieve批量医嘱
		/// </summary>
		/// <returns>批量医嘱DataSet <see cref="DataSet"/></returns>
		public DataSet FindAll()
		{
			// Created before the try so that the catch block can still reach the filled table.
			BatMedOrdData entityData=new BatMedOrdData();
			try
			{	
				// The third branch keeps nursing lines with FREQID '-1' and an empty PERFORMFREQ;
				// the fourth keeps nursing lines whose FREQID matches a C_PERFORMFREQ row. Drug
				// lines join to T_CODEX through the derived table, which matches the item number
				// against the detail number renamed LEECHDOMNO.
				string selectCommand = "";

				// Returns every template line of every type with its lookups filled in. UNION also
				// removes rows repeated across branches.
				selectCommand = " SELECT DISTINCT * FROM "
								+" (SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE "
								+" FROM C_BATMEDORD WHERE "
								+" MEDORDTYPE IN('医嘱术语','手术医嘱') "									//添加手术医嘱
								+" UNION "
								+" SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,0 AS UNITPRICE "
								+" FROM C_BATMEDORD,T_OFFICE "
								+" WHERE C_BATMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID "
								+" AND MEDORDTYPE ='检查化验'"
								+" UNION "
								+" SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,0 AS UNITPRICE "
								+" FROM C_BATMEDORD , T_OFFICE,S_MEDORD_MAIN "
								+" WHERE "
								+" C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID  AND C_BATMEDORD.ITEMNO=S_MEDORD_MAIN.MEDORDID  "
								+" AND "
								+" C_BATMEDORD.MEDORDTYPE ='护理项目' AND C_BATMEDORD.MEDORDTYPE <>'检查化验' AND C_BATMEDORD.FREQID='-1' "
								+" UNION "
								+" SELECT C_BATMEDORD.*,'' AS MEDUSAGE,'' AS TYPE,C_PERFORMFREQ.PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,0 AS UNITPRICE "
								+" FROM C_BATMEDORD , T_OFFICE,S_MEDORD_MAIN,C_PERFORMFREQ  "
								+" WHERE "
								+" C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID  AND C_BATMEDORD.ITEMNO=S_MEDORD_MAIN.MEDORDID "
								+" AND C_BATMEDORD.FREQID = C_PERFORMFREQ.FREQID  AND "
								+" C_BATMEDORD.MEDORDTYPE ='护理项目' AND C_BATMEDORD.MEDORDTYPE <>'检查化验' "
								+" UNION "
								+" SELECT C_BATMEDORD.*, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE "
								+" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE  "
								+" WHERE "
								+" C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
								+" AND "
								+" C_BATMEDORD.FREQID  = C_PERFORMFREQ.FREQID  AND "
								+" MEDORDTYPE ='自备药品' "
								+" UNION "
								+" SELECT C_BATMEDORD.*, "
								+" C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES, "
								+" T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.RETAILPRICE AS UNITPRICE "
								+" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE, "
								+" ( "
								+" SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
								+" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
								+" EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
								+" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
								+" LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
								+" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
								+" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
								+" RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
								+" BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
								+" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO "
								+" FROM T_CODEX ,T_CODEX_DETAIL "
								+" WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
								+" ) T_CODEX  "
								+" WHERE C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_BATMEDORD.ITEMNO=T_CODEX.LEECHDOMNO  "
								+" AND C_BATMEDORD.FREQID = C_PERFORMFREQ.FREQID AND C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID "
								+" AND "
								+" MEDORDTYPE IN('药品费','西药费','中成药','中草药','医材费') "
								+" )T "
								+" ORDER BY TYPEINTIME,CODENO,EXECOFFICEID,MEDORD ";


				// Rows come back ordered by entry time, then code number, office id and order
				// text, so lines typed in together stay together.
				data.ExecuteDataset(selectCommand, entityData, "C_BATMEDORD");

				return entityData;
			}
			catch(Exception ex)
			{
				// Errors are read from the filled table before the exception is wrapped and
				// rethrown.
				DataRow[] dataerrorss=((DataSet)entityData).Tables[0].GetErrors();

				// The caught exception is wrapped as in the other methods; the error rows read
				// just above are not added to it.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Returns the template lines visible to one office and one operator. A template is visible
		/// when its owner is '全院', the office name or the operator name. An empty condition skips
		/// the text search.
		/// </summary>
		public DataSet GetBatMedOrd(string officeName,string operatorName,string condition)
		{
			try
			{	
				string selectCommand = "";
				// Both branches fill this one BatMedOrdData under C_BATMEDORD, so callers get the
				// same table whichever branch runs.
				BatMedOrdData entityData=new BatMedOrdData();
				// Only the exact empty string takes this branch. A null condition goes to the else
				// branch, where the call on it throws and the error leaves as a LogonException.
				if(condition=="")
				{
					// Nursing and examination items get their price by summing unit price times
					// amount over the detail rows of the order item. For example, details priced
					// 5.00 × 2 and 3.00 × 1 give a UNITPRICE of 13.00. The GROUP BY lists every
					// plain column so that each template line stays one row. Stopped items and
					// items of type '门诊' are left out.
					selectCommand =  "SELECT * FROM "
								+" (SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
								+" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
								+" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
								+" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,'' as SPECS,C_BATMEDORD.DOSEUNIT AS UNIT , '不排斥' as EXCLUDETYPE " 
								+" ,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE,0 AS SPEC,'0' as BANSELL ,C_BATMEDORD.GROUPNUM"
								+" FROM C_BATMEDORD WHERE "
								+" MEDORDTYPE IN('医嘱术语','手术医嘱') "			// 在医嘱类型中添加手术医嘱
								+" UNION "
								+" SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
								+" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
								+" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
								+" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,'' as SPECS,C_BATMEDORD.DOSEUNIT AS UNIT , S_MEDORD_MAIN.EXCLUDETYPE " 
								+" ,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,0 AS SPEC ,'0' as BANSELL "
								+" ,C_BATMEDORD.GROUPNUM "
								+" FROM C_BATMEDORD , T_OFFICE,S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO "
								+" WHERE "
								+" C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID "
								+" and S_MEDORD_MAIN.STOPFLAG = 0"
							    +" AND S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID"
							    +" and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID"
							    +" AND C_BATMEDORD.ITEMNO=S_MEDORD_MAIN.MEDORDID AND "
							    +" C_BATMEDORD.MEDORDTYPE IN('护理项目','检查化验') AND S_MEDORD_MAIN.TYPE <> '门诊' "
							    +" group by C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
								+" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
								+" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
								+" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,C_BATMEDORD.DOSEUNIT, S_MEDORD_MAIN.EXCLUDETYPE  "
								+" ,T_OFFICE.OFFICE,C_BATMEDORD.GROUPNUM "
								+" UNION "
								+" SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
								+" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
								+" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
								+" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER, "
								+" T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,'不排斥' as EXCLUDETYPE "
								+" ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE,T_CODEX_DETAIL.SPEC,'0' as BANSELL  "
								+" ,C_BATMEDORD.GROUPNUM "
								+" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE , T_CODEX_DETAIL "
								+" WHERE "
								+" C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_BATMEDORD.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
								+" AND "
								+" C_BATMEDORD.FREQID  = C_PERFORMFREQ.FREQID  AND "
								+" MEDORDTYPE IN('自备药品') "
								+" UNION "
								+" SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
								+" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
								+" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
								+" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER, "
								+" T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,'不排斥' as EXCLUDETYPE "
								+" ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX_DETAIL.RETAILPRICE AS UNITPRICE "
								+" ,T_CODEX_DETAIL.SPEC,T_COUNT_STORAGE.BANSELL "
								+" ,C_BATMEDORD.GROUPNUM "
								+" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE, T_CODEX_DETAIL,T_COUNT_STORAGE "
								+" WHERE C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
								+" AND C_BATMEDORD.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  "
								+" AND "
								+" C_BATMEDORD.FREQID = C_PERFORMFREQ.FREQID AND C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID "
								+" AND "
								+" MEDORDTYPE IN('药品费','西药费','中成药','中草药','医材费') AND T_CODEX_DETAIL.LEECHDOMDETAILNO = T_COUNT_STORAGE.LEECHDOMNO AND C_BATMEDORD.EXECOFFICEID = T_COUNT_STORAGE.DRUGSTOREID "
								+" )T "
								+" where (T.OWER = '全院' or T.OWER = @OFFICENAME or T.OWER = @OPERATORNAME) "
								+" ORDER BY T.TYPEINTIME,BATMEDORD";
					// The outer WHERE filters the union result by owner. With office name X and
					// operator name Y, a line owned by '全院', X or Y is kept and one owned by any
					// other office or person is dropped. Drug lines need a T_COUNT_STORAGE row for
					// the item in the line's executing office, since BANSELL is read from it, and
					// a line with no such row is missing from the result. The UNIT column comes
					// from DOSEUNIT for order terms and nursing or examination items and from the
					// drug detail for drugs.
					QueryParameterCollection owerParaters=new QueryParameterCollection();
					// A null name is sent as an empty string, so it matches no owner instead of
					// making the parameter NULL.
					owerParaters.Add("@OFFICENAME",officeName ?? "");
					owerParaters.Add("@OPERATORNAME",operatorName ?? "");
			   // Placeholders in this statement use the @ prefix, and the keys added to the
			   // collection carry the same prefix.
			   data.ExecuteDataset(selectCommand, owerParaters, entityData, "C_BATMEDORD");
				}
				else
				{
					// The search text is tested against spelling code, code number, stroke code,
					// custom code and template name.
					selectCommand =   "SELECT * FROM "
						   +" (SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
						   +" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
						   +" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
						   +" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,'' AS SPECS, "
						   +" C_BATMEDORD.DOSEUNIT AS UNIT , '不排斥' as EXCLUDETYPE  "
						   +" ,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE,0 AS SPEC,'0' as BANSELL ,C_BATMEDORD.GROUPNUM"
						   +" FROM C_BATMEDORD WHERE "
						   +" MEDORDTYPE IN('医嘱术语','手术医嘱') "	//在医嘱术语中添加手术医嘱
						   +" UNION "
						   +" SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
						   +" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
						   +" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
						   +" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,'' AS SPECS,C_BATMEDORD.DOSEUNIT AS UNIT , S_MEDORD_MAIN.EXCLUDETYPE "
						   +" ,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,0 AS SPEC,'0' as BANSELL "
						   +" ,C_BATMEDORD.GROUPNUM "
						   +" FROM C_BATMEDORD , T_OFFICE,S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO "
						   +" WHERE "
						   +" C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID "
						   +" and S_MEDORD_MAIN.STOPFLAG = 0"
						   +" AND S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID"
						   +" and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID"
						   +" AND C_BATMEDORD.ITEMNO=S_MEDORD_MAIN.MEDORDID AND "
						   +" C_BATMEDORD.MEDORDTYPE IN('护理项目','检查化验') AND S_MEDORD_MAIN.TYPE <> '门诊' "
						   +" group by C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
						   +" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
						   +" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
						   +" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER,C_BATMEDORD.DOSEUNIT, S_MEDORD_MAIN.EXCLUDETYPE "
						   +" ,T_OFFICE.OFFICE,C_BATMEDORD.GROUPNUM "
						   +" UNION "
						   +" SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
						   +" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
						   +" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
						   +" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER, "
						   +" T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,'不排斥' as EXCLUDETYPE "
						   +" ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE,T_CODEX_DETAIL.SPEC,'0' as BANSELL  "
						   +" ,C_BATMEDORD.GROUPNUM "
						   +" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE , T_CODEX_DETAIL "
						   +" WHERE "
						   +" C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_BATMEDORD.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " 
						   +" AND "
						   +" C_BATMEDORD.FREQID  = C_PERFORMFREQ.FREQID  AND "
						   +" MEDORDTYPE IN('自备药品') "
						   +" UNION "
						   +" SELECT C_BATMEDORD.BATMEDORDMAINID,C_BATMEDORD.TYPEINTIME,C_BATMEDORD.BATMEDORD,C_BATMEDORD.SPELLNO,C_BATMEDORD.STROKENO,C_BATMEDORD.ITEMNO,C_BATMEDORD.MEDORDTYPE, "
						   +" C_BATMEDORD.MEDORD,C_BATMEDORD.FREQID,C_BATMEDORD.USAGEID,C_BATMEDORD.DOSE,C_BATMEDORD.DOSEUNIT,C_BATMEDORD.DOSECOUNT, "
						   +" C_BATMEDORD.AMOUNT,C_BATMEDORD.TOTALAMOUNT,C_BATMEDORD.EXECOFFICEID,C_BATMEDORD.CHILDREN,C_BATMEDORD.OUTHOSMED, "
						   +" C_BATMEDORD.BATMEDORDID,C_BATMEDORD.CODENO,C_BATMEDORD.OPERATORID,C_BATMEDORD.CUSTOMNO,C_BATMEDORD.OWER, "
						   +" T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,'不排斥' as EXCLUDETYPE "
						   +" ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX_DETAIL.RETAILPRICE AS UNITPRICE  "
						   +" ,T_CODEX_DETAIL.SPEC,T_COUNT_STORAGE.BANSELL,C_BATMEDORD.GROUPNUM "
						   +" FROM C_BATMEDORD , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE, T_CODEX_DETAIL,T_COUNT_STORAGE "
						   +" WHERE C_BATMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
						   +" AND C_BATMEDORD.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  "
						   +" AND "
						   +" C_BATMEDORD.FREQID = C_PERFORMFREQ.FREQID AND C_BATMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID "
						   +" AND "
						   +" MEDORDTYPE IN('药品费','西药费','中成药','中草药','医材费') AND T_CODEX_DETAIL.LEECHDOMDETAILNO = T_COUNT_STORAGE.LEECHDOMNO AND C_BATMEDORD.EXECOFFICEID = T_COUNT_STORAGE.DRUGSTOREID "
						   +" )T "
						   +" where " 
							+ " (T.OWER = '全院' or T.OWER = @OFFICENAME or T.OWER = @OPERATORNAME) and "
							+ " (T.SPELLNO LIKE @CONDITIONLower OR T.SPELLNO LIKE @CONDITIONUpper OR T.CODENO LIKE @CONDITIONLower " 
							+ " OR T.CODENO LIKE @CONDITIONUpper OR T.STROKENO LIKE @CONDITIONLower OR T.STROKENO LIKE @CONDITIONUpper " 
							+ " OR T.CUSTOMNO LIKE @CONDITIONLower OR T.CUSTOMNO LIKE @CONDITIONUpper OR T.BATMEDORD LIKE @CONDITIONLower " 
							+ " OR T.BATMEDORD LIKE @CONDITIONUpper ) ORDER BY T.TYPEINTIME,T.BATMEDORD";		      
					// The union and owner filter are the same as in the branch above; only the
					// search test is added.
					QueryParameterCollection queryParaters=new QueryParameterCollection();
					queryParaters.Add("@OFFICENAME",officeName ?? "");
					queryParaters.Add("@OPERATORNAME",operatorName ?? "");
					// The search is a prefix match. It is run in both lower and upper case, so an
					// input such as "ab" matches codes that start with "ab" or with "AB", but not
					// with "Ab".
					queryParaters.Add("@CONDITIONLower",condition.ToLower()+"%");
					queryParaters.Add("@CONDITIONUpper",condition.ToUpper()+"%");

					// An input that matches no code or name, or a user owning no templates, gives
					// an empty C_BATMEDORD table rather than an error.
					data.ExecuteDataset(selectCommand, queryParaters, entityData, "C_BATMEDORD");
				}
				// The one BatMedOrdData is returned from either branch, filled by exactly one
				// query.
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}



		/// <summary>
		/// 通过条件检索批量医嘱
		/// </summary>
		/// <param name="FindCondition">检索条件</param>
		/// <returns>批量医嘱DataSet<see cref="DataSet"/></returns>
		public DataSet FindGroup(string FindCondition)
		{
			try
			{
				string selectCommand = "";
				// The fill below uses no table name, so the rows land in whatever default table
				// the fill creates, not under C_BATMEDORD.
				DataSet entityData=new DataSet();
				// An empty condition returns every distinct template name together with its codes
				// and type.
				if(FindCondition == "")
				{
					// DISTINCT over name, code number, spelling code and type collapses the lines
					// of one template to one row, unless its lines differ in one of these columns.
					selectCommand = "SELECT DISTINCT BATMEDORD,CODENO,SPELLNO,MEDORDTYPE FROM C_BATMEDORD";
					// No parameters are needed here, since the statement has no placeholders.
					data.ExecuteDataset(selectCommand, entityData);
				}
				else
				{
					selectCommand = "SELECT DISTINCT BATMEDORD,CODENO,SPELLNO,MEDORDTYPE FROM C_BATMEDORD WHERE ";
					selectCommand += " CODENO LIKE :CON OR";
					selectCommand += " CUSTOMNO LIKE :CON OR";
					selectCommand += " BATMEDORD LIKE :CON OR";
					selectCommand += " SPELLNO LIKE :CON OR";
					selectCommand += " STROKENO LIKE :CON OR";
					selectCommand += " CODENO LIKE :CON1 OR";
					selectCommand += " CUSTOMNO LIKE :CON1 OR";
					selectCommand += " BATMEDORD LIKE :CON1 OR";
					selectCommand += " SPELLNO LIKE :CON1 OR";
					selectCommand += " STROKENO LIKE :CON1";

					// The ten tests are all joined by OR, so a row matching any one field in
					// either case is returned.
					QueryParameterCollection queryParaters=new QueryParameterCollection(2);
					// Both cases of the input are searched as prefixes, so "xy" finds entries that
					// begin with "xy" or "XY".
					queryParaters.Add("CON",FindCondition.ToLower()+"%");
					queryParaters.Add("CON1",FindCondition.ToUpper()+"%");
					// As with the empty case, DISTINCT keeps one row per name, code, spelling code
					// and type.
					data.ExecuteDataset(selectCommand,queryParaters,entityData);
				}
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// retrieve批量医嘱名称
		/// </summary>
		/// <returns>批量医嘱名称DataSet <see cref="DataSet"/></returns>
		public DataSet FindBatMedOrdName()
		{
			// Created outside the try, so an error here is not wrapped.
			DataSet entityData=new DataSet();
			string selectCommand = string.Empty;
			try
			{
				// Lists one row per distinct template header, including the main id, for every
				// owner.
				selectCommand = "SELECT DISTINCT BATMEDORDMAINID,BATMEDORD,SPELLNO,STROKENO,CUSTOMNO,CODENO, OWER FROM C_BATMEDORD";
				// No owner filter is applied, unlike FindBatMedOrdNameByOwer, so every owner's
				// templates are listed.
				data.ExecuteDataset(selectCommand, entityData, "C_BATMEDORD");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Lists template headers owned by the whole hospital ('全院'), by the given operator name,
		/// or by the given owner name. A null name is sent as an empty string and matches no owner.
		/// </summary>
		public DataSet FindBatMedOrdNameByOwer(string operatorName,string owerName)
		{
			DataSet entityData=new DataSet();
			string selectCommand = string.Empty;
			try
			{
				// DISTINCT over the header columns gives one row per template, not one per line. A
				// template whose lines disagree in one of these columns shows more than once.
				selectCommand = " SELECT DISTINCT BATMEDORDMAINID,BATMEDORD,SPELLNO,STROKENO,CUSTOMNO,CODENO, OWER "
				    +" FROM C_BATMEDORD CB "
					+" WHERE CB.OWER='全院' OR CB.OWER=:OPERATORNAME OR CB.OWER=:OWERNAME";
				QueryParameterCollection queryParaters=new QueryParameterCollection(2);
				queryParaters.Add(":OPERATORNAME",operatorName ?? "");
				queryParaters.Add(":OWERNAME",owerName ?? "");
				// Owner tests are joined by OR with no other condition, so any of the three
				// matches is enough for a header to be listed.
				data.ExecuteDataset(selectCommand, queryParaters, entityData, "C_BATMEDORD");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
   }
}
