/*
 * Reads and writes rows of C_TEMPMEDORDEXEC, each identified by PARENTNO, CHILDNO, EXECTIMES,
 * INHOSID and CURRENTINHOSMARK, and joins that table with order, patient, office, operator,
 * frequency and drug tables for lookups. Every method goes through the single IDataAccess held in
 * the data field. The writes that take a DataSet pass each DataRow with a SqlStruct whose
 * ParamField entries tie each colon-prefixed placeholder to a column of that row; the other
 * methods bind values through a QueryParameterCollection. Most methods catch any exception and
 * rethrow it as a LogonException with the original as inner exception, and most writes treat zero
 * affected rows as an error. QuaryNotChargeByInHosID, the five-argument UpdateIsCharge and
 * UpdateSureOperatorAndDate do neither, and the last two return the affected count instead. No
 * method here opens or commits a transaction, so a multi-row write that fails part way keeps
 * whatever the data layer already wrote.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Doctor;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// Implements IEntityDAO for C_TEMPMEDORDEXEC. It holds no state besides the data-access
	/// object, and the DataSet-based writes read their column values straight from the rows passed
	/// in.
	/// </summary>
	public class TempMedOrdExecDAO:IEntityDAO
	{
			
		/// <summary>
		/// Set only by the one-argument constructor and never replaced. Every query and write below
		/// calls it, so it is the single path to the database for this class.
		/// </summary>
		private IDataAccess data;

		 #region 构造函数
		 
		/// <summary>
		/// Leaves data null. Nothing in this class assigns it later, so the first call that reaches
		/// the database throws a NullReferenceException, which most methods rewrap as
		/// LogonException.
		/// </summary>
		public TempMedOrdExecDAO()		{		}

		/// <summary>
		/// The caller owns the access object and whatever connection or transaction it carries;
		/// nothing in this class opens, closes or disposes it.
		/// </summary>
		public TempMedOrdExecDAO(Sylatro.Data.IDataAccess data)
		{
			// Not checked for null; a null argument gives the same outcome as the parameterless
			// constructor.
			this.data = data;
		}
		#endregion		
		#region 实现IEntityDAO结构的方法

		/// <summary>
		/// 新增医嘱执行信息
		/// </summary>
		/// <param name="entityData">医嘱执行表数据</param>
		/// <returns></returns>
		public void insertEntity(DataSet entityData)
		{
			// Rows are taken from the table named C_TEMPMEDORDEXEC in the given DataSet. If no
			// table has that name, Tables[...] returns null and the loop throws, which the catch
			// turns into a LogonException.
			try
			{
				// Built once outside the loop because the SQL text and the parameter map are the
				// same for every row; only the row handed to ExecuteNonQuery changes.
				SqlStruct sqlstruct = new SqlStruct();
				// The column list and the VALUES list follow the same order. Adding a column means
				// adding it to both strings and to ParamFields below.
				sqlstruct.SqlString = "INSERT INTO C_TEMPMEDORDEXEC " 
					+ "(PARENTNO,CHILDNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID," 
					+ "MEDORDID," 
					+ "ITEMID," 
					+ "AMOUNT," 
					+ "UNITPRICE," 
					+ "MONEY,BILLOFOFFICEID,BILLOFDOCTORID,EXECOFFICEID,ISCHARGE,MEDORDAMOUNT,INVALIDMARK,TRUEEXECDATE,TRUEEXECOPERATORID) " 
					+ "values (:PARENTNO,:CHILDNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID," 
					+ ":MEDORDID," 
					+ ":ITEMID," 
					+ ":AMOUNT," 
					+ "	:UNITPRICE," 
					+ ":MONEY,:BILLOFOFFICEID,:BILLOFDOCTORID,:EXECOFFICEID,:ISCHARGE,:MEDORDAMOUNT,:INVALIDMARK,:TRUEEXECDATE,:TRUEEXECOPERATORID)";

				// Twenty-three pairs, one for each column in the INSERT list, and each maps a
				// placeholder to the row column of the same name, so every row must carry all
				// these columns. The loop reads MONEY from every row whatever its RowState, and a
				// row already in the Deleted state throws when its current value is read, so only
				// live rows belong in this table.
				sqlstruct.ParamFields = new ParamField[]
				{
					new ParamField(":PARENTNO","PARENTNO"),
					new ParamField(":CHILDNO","CHILDNO"),
					new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
					new ParamField(":EXECTYPE","EXECTYPE"),
					new ParamField(":EXECDATE","EXECDATE"),
					new ParamField(":EXECTIMES","EXECTIMES"),
					new ParamField(":INHOSID","INHOSID"),
					new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new ParamField(":OPERATORID","OPERATORID"),
					new ParamField(":DIAGNOSEID","DIAGNOSEID"),
					new ParamField(":MEDORDID","MEDORDID"),
					new ParamField(":ITEMID","ITEMID"),
					new ParamField(":AMOUNT","AMOUNT"),
					new ParamField(":UNITPRICE","UNITPRICE"),
					new ParamField(":MONEY","MONEY"),
					new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
					new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
					new ParamField(":EXECOFFICEID","EXECOFFICEID"),
					new ParamField(":ISCHARGE","ISCHARGE"),
					new ParamField(":MEDORDAMOUNT","MEDORDAMOUNT"),
					new ParamField(":INVALIDMARK","INVALIDMARK"),
					new ParamField(":TRUEEXECDATE","TRUEEXECDATE"),
					new ParamField(":TRUEEXECOPERATORID","TRUEEXECOPERATORID")
				};
				//按单据头、单据行循环插入医嘱执行表
				foreach (DataRow datarow in entityData.Tables["C_TEMPMEDORDEXEC"].Rows)
				{
					// BeginEdit and EndEdit wrap the rounding so that the row raises a single
					// change event and is validated once.
					datarow.BeginEdit();
					// MONEY is rounded to two decimal places through a double before the insert,
					// so 12.345 is stored as about 12.35 (or 12.34, depending on DecimalRound);
					// the row itself is changed, so the caller's DataSet holds the rounded value
					// afterwards.
					datarow["MONEY"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(datarow["MONEY"]),2);
					datarow.EndEdit();

					// Each row is inserted on its own. A later failure does not undo the rows that
					// were already written unless the caller's IDataAccess holds a transaction.
					int i = data.ExecuteNonQuery(datarow,sqlstruct);
					// An insert that touches no rows is treated as a failure. The message is
					// raised inside the try block, so the catch below wraps it again in a second
					// LogonException.
					if(i==0)
					{
						throw new LogonException("插入没有成功");
					}
				}
			}
			catch(Exception exc)
			{
				// Every failure, including the "nothing affected" ones raised above, comes out as
				// a LogonException. The original exception is kept as the inner exception.
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// Saves the pending changes of C_TEMPMEDORDEXEC according to row state. Added rows are
		/// inserted, Deleted rows are deleted by their original key, and Modified rows are updated
		/// by key plus DETAILACCOUNTID. Rows are processed in table order, and the first failure
		/// ends the call with earlier statements already applied.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every row. Each case sets both the SQL and the
				// parameter list again before it runs, so the row states can be mixed in any
				// order.
				SqlStruct sqlstruct = new SqlStruct();

				// GetChanges returns null when the DataSet has no pending changes, so calling this
				// with an unchanged set throws inside the try and comes out as a LogonException.
				// Only rows that were added, deleted or modified are visited.
				foreach (DataRow datarow in entityData.GetChanges().Tables["C_TEMPMEDORDEXEC"].Rows)
				{
					// Unchanged and Detached rows never appear in the change copy, and the switch
					// has no default, so no statement is issued for them.
					switch(datarow.RowState)
					{
						// Added rows are bound as they stand. MONEY does not get the two-place
						// rounding that insertEntity applies.
						case DataRowState.Added:
							// Unlike insertEntity, this insert leaves out TRUEEXECDATE and
							// TRUEEXECOPERATORID, so rows added through this path start with those
							// columns empty.
							sqlstruct.SqlString = "INSERT INTO C_TEMPMEDORDEXEC "
								+ "(PARENTNO,CHILDNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,"
								+ "MEDORDID,"
								+ "ITEMID,"
								+ "AMOUNT,"
								+ "UNITPRICE,"
								+ "MONEY,BILLOFOFFICEID,BILLOFDOCTORID,EXECOFFICEID,ISCHARGE,MEDORDAMOUNT,INVALIDMARK) "
								+ "values (:PARENTNO,:CHILDNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,"
								+ ":MEDORDID,"
								+ ":ITEMID,"
								+ ":AMOUNT,"
								+ "	:UNITPRICE,"
								+ ":MONEY,:BILLOFOFFICEID,:BILLOFDOCTORID,:EXECOFFICEID,:ISCHARGE,:MEDORDAMOUNT,:INVALIDMARK)";
							
							// Twenty-one pairs, one per column in this INSERT. TRUEEXECDATE and
							// TRUEEXECOPERATORID are absent from both lists, so any values the row
							// holds in those columns are ignored here.
							sqlstruct.ParamFields = new ParamField[]
								{
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO"),
									new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
									new ParamField(":EXECTYPE","EXECTYPE"),
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":EXECTIMES","EXECTIMES"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":OPERATORID","OPERATORID"),
									new ParamField(":DIAGNOSEID","DIAGNOSEID"),
									new ParamField(":MEDORDID","MEDORDID"),
									new ParamField(":ITEMID","ITEMID"),
									new ParamField(":AMOUNT","AMOUNT"),
									new ParamField(":UNITPRICE","UNITPRICE"),
									new ParamField(":MONEY","MONEY"),
									new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
									new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
									new ParamField(":EXECOFFICEID","EXECOFFICEID"),
									new ParamField(":ISCHARGE","ISCHARGE"),
									new ParamField(":MEDORDAMOUNT","MEDORDAMOUNT"),
									new ParamField(":INVALIDMARK","INVALIDMARK")
								};
		
							// The Deleted branch resets only the row inside the change copy,
							// because GetChanges returns a separate DataSet. The caller's original
							// DataSet still shows the row as deleted, and AcceptChanges is never
							// called here.
							int i = data.ExecuteNonQuery(datarow,sqlstruct);
							// A zero count stops the loop, and Added rows that come earlier in the
							// change copy are already in the table.
							if(i==0)
							{
								throw new LogonException("插入没有成功");
							}
							break;
						// Deleted rows are matched by the same five columns that deleteEntity
						// uses, without DETAILACCOUNTID, so one statement removes every stored row
						// that shares those five values.
						case DataRowState.Deleted:
							// A row is identified by five columns: PARENTNO, CHILDNO, EXECTIMES,
							// INHOSID and CURRENTINHOSMARK. DETAILACCOUNTID is not part of this
							// match.
							sqlstruct.SqlString = "DELETE FROM C_TEMPMEDORDEXEC WHERE PARENTNO=:PARENTNO "
								+ "AND CHILDNO=:CHILDNO "
								+ "AND EXECTIMES=:EXECTIMES "
								+ "AND INHOSID=:INHOSID "
								+ "AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
	
							// Only key columns are bound; the row's other values play no part in
							// the delete.
							sqlstruct.ParamFields = new ParamField[]
								{
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO"),
									new ParamField(":EXECTIMES","EXECTIMES"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
								};
		
							// RejectChanges turns the deleted row back into an unchanged row so
							// its key columns can be read again as parameters; a row in the
							// Deleted state throws when its current values are read.
							datarow.RejectChanges();
							
							// The key values bound here are the row's original values, which
							// RejectChanges restored. A row that was edited and then deleted in
							// the DataSet is therefore matched by the key it had when loaded, not
							// by the edited one.
							int j = data.ExecuteNonQuery(datarow,sqlstruct);
							// Zero rows means no stored record has that key any more. The call
							// stops with an error instead of skipping the row.
							if(j==0)
							{
								throw new LogonException("删除没有成功");
							}
							break;
						case DataRowState.Modified:
							// The UPDATE also requires DETAILACCOUNTID to match. A row whose
							// DETAILACCOUNTID was edited therefore matches nothing, because the
							// new value is bound, and the update then reports failure.
							sqlstruct.SqlString = "UPDATE C_TEMPMEDORDEXEC SET EXECTYPE=:EXECTYPE,EXECDATE=:EXECDATE,"
								+"OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID, "
								+"MEDORDID=:MEDORDID,"
								+"ITEMID=:ITEMID,"
								+"AMOUNT=:AMOUNT,"
								+"UNITPRICE=:UNITPRICE,"
								+"MONEY=:MONEY,BILLOFOFFICEID=:BILLOFOFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,"
								+"EXECOFFICEID=:EXECOFFICEID,ISCHARGE=:ISCHARGE,MEDORDAMOUNT=:MEDORDAMOUNT "
								+",INVALIDMARK=:INVALIDMARK WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES=:EXECTIMES "
								+" AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK "
								+" and DETAILACCOUNTID=:DETAILACCOUNTID";
						
							// The key columns appear only in the WHERE clause, so PARENTNO,
							// CHILDNO, EXECTIMES, INHOSID and CURRENTINHOSMARK can never be
							// changed through this update.
							sqlstruct.ParamFields = new ParamField[]
								{
									new ParamField(":EXECTYPE","EXECTYPE"),
									new ParamField(":EXECDATE","EXECDATE"),
									new ParamField(":OPERATORID","OPERATORID"),
									new ParamField(":DIAGNOSEID","DIAGNOSEID"),
									new ParamField(":MEDORDID","MEDORDID"),
									new ParamField(":ITEMID","ITEMID"),
									new ParamField(":AMOUNT","AMOUNT"),
									new ParamField(":UNITPRICE","UNITPRICE"),
									new ParamField(":MONEY","MONEY"),
									new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
									new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
									new ParamField(":EXECOFFICEID","EXECOFFICEID"),
									new ParamField(":ISCHARGE","ISCHARGE"),
									new ParamField(":MEDORDAMOUNT","MEDORDAMOUNT"),
									new ParamField(":INVALIDMARK","INVALIDMARK"),
									new ParamField(":PARENTNO","PARENTNO"),
									new ParamField(":CHILDNO","CHILDNO"),
									new ParamField(":EXECTIMES","EXECTIMES"),
									new ParamField(":INHOSID","INHOSID"),
									new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
									new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")
								};
		
							// Zero affected rows raises an error, so a row that another user has
							// already deleted or re-keyed stops the whole batch at this row.
							int o = data.ExecuteNonQuery(datarow,sqlstruct);
							// Current values are bound in the WHERE clause. For example, if
							// EXECTIMES was changed from 2 to 3 in the row, the update looks for a
							// stored row with EXECTIMES 3 and, when there is none, fails here.
							if(o==0)
							{
								throw new LogonException("更新没有成功");
							}
							break;
					}
				}
			}
			catch(Exception exc)
			{
				// The message of the first failing row becomes the message of the LogonException.
				// Nothing tells the caller which earlier rows were already written.
				throw new LogonException(exc.Message,exc);
			}
			
		}

		/// <summary>
		/// Deletes every row of the C_TEMPMEDORDEXEC table in the DataSet by its five-column key,
		/// whatever each row's RowState is. If the table is missing, Tables[...] returns null and
		/// the loop throws.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves every row because only the bound key values vary.
				SqlStruct sqlstruct = new SqlStruct();
				// DETAILACCOUNTID is not in the match. If two rows in the DataSet share the five
				// key values but differ in DETAILACCOUNTID, the first DELETE removes both stored
				// records, and the second finds nothing and throws.
				sqlstruct.SqlString = "DELETE FROM C_TEMPMEDORDEXEC WHERE PARENTNO=:PARENTNO "
					+ "AND CHILDNO=:CHILDNO "
					+ "AND EXECTIMES=:EXECTIMES "
					+ "AND INHOSID=:INHOSID "
					+ "AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
	
				sqlstruct.ParamFields = new ParamField[]
					{
						new ParamField(":PARENTNO","PARENTNO"),
						new ParamField(":CHILDNO","CHILDNO"),
						new ParamField(":EXECTIMES","EXECTIMES"),
						new ParamField(":INHOSID","INHOSID"),
						new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
					};
		
				// A row that has already been deleted in the DataSet cannot be read here. This
				// loop is meant for rows that are Unchanged or Added.
				foreach (DataRow datarow in entityData.Tables["C_TEMPMEDORDEXEC"].Rows)
				{
					// Each row runs as its own statement, so the rows before a failing row are
					// already deleted when the error is raised.
					int i = data.ExecuteNonQuery(datarow,sqlstruct);
					if(i==0)
					{
						throw new LogonException("删除没有成功");
					}
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 通过病人住院号、及本次住院次数、详细信息号来删除该病人的账单明细信息
		/// </summary>
		/// <param name="inhosid">住院号</param>
		/// <param name="currentinhosmark">本次住院次数</param>
		/// <param name="detailaccountid">账单明细号</param>
		/// <returns></returns>
		public void deleteEntity(string inhosid,int currentinhosmark,string detailaccountid)
		{
			// Removes every execution linked to one bill detail of one admission, and reports
			// failure when nothing matched.
			try
			{
				// The match ignores PARENTNO and CHILDNO, so every order line linked to the bill
				// detail is removed together.
				string strSQL = "DELETE FROM C_TEMPMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
	
				// Three parameters for the three placeholders. CURRENTINHOSMARK is bound as an int
				// and the two identifiers as strings.
				QueryParameterCollection queryParameter = new QueryParameterCollection(3);
				queryParameter.Add(":INHOSID",inhosid);
				queryParameter.Add(":CURRENTINHOSMARK",currentinhosmark);
				queryParameter.Add(":DETAILACCOUNTID",detailaccountid);
										
				// Any positive count passes, so deleting five execution rows for one bill detail
				// returns normally, just as deleting one does.
				int i = data.ExecuteNonQuery(strSQL,queryParameter);
				// Zero matched rows is an error. A caller that may hit a bill detail without
				// executions has to catch LogonException, because this does not return quietly.
				if(i==0)
				{
					throw new LogonException("删除没有成功");
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		///  更新医嘱执行表中记账标识
		/// </summary>
		/// <param name="inhosid">住院号</param>
		/// <param name="currentinhosmark">本次住院次数</param>
		/// <param name="detailaccountid">账单明细号</param>
		/// <param name="isCharge">记账标识</param>
		/// <returns></returns>
		public void UpdateIsCharge(string inhosid,int currentinhosmark,string detailaccountid,int isCharge)
		{
			// Sets the same ISCHARGE value on all executions of one bill detail, and the value is
			// not range-checked. The five-argument overload below writes the fixed value 3 by
			// order line instead.
			try
			{
				string strSQL = "UPDATE C_TEMPMEDORDEXEC SET ISCHARGE = :ISCHARGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";

				// The collection is sized for four parameters; the parameters are bound by name,
				// so the order in which they are added does not need to follow the SQL.
				QueryParameterCollection queryParameter = new QueryParameterCollection(4);
				queryParameter.Add(":INHOSID",inhosid);
				queryParameter.Add(":CURRENTINHOSMARK",currentinhosmark);
				queryParameter.Add(":DETAILACCOUNTID",detailaccountid);
				queryParameter.Add(":ISCHARGE",isCharge);

				// Zero means no execution row carries this bill detail for the admission. That
				// case throws below, whereas the five-argument overload returns the count.
				int i = data.ExecuteNonQuery(strSQL,queryParameter);
				if(i==0)
				{
					throw new LogonException("记账标识更新失败");
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}

		}

		/// <summary>
		/// Returns the executions for one bill detail in a new, untyped DataSet whose table is
		/// named C_TEMPMEDORDEXEC. An empty result is returned as an empty table, not as an error.
		/// </summary>
		public DataSet FindByDetailAccountID(string inhosid,int currentinhosmark,string detailaccountid)
		{
			try
			{
				// A plain DataSet, so the column types come from the query result and not from a
				// typed schema. FindByPrimaryKey fills TempMedOrdExecData instead.
				DataSet dataSet = new DataSet();
				string strSQL = "SELECT * FROM C_TEMPMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
				QueryParameterCollection queryParameter = new QueryParameterCollection(3);
				queryParameter.Add(":INHOSID",inhosid);
				queryParameter.Add(":CURRENTINHOSMARK",currentinhosmark);
				queryParameter.Add(":DETAILACCOUNTID",detailaccountid);

				// The table name makes the result reachable as Tables["C_TEMPMEDORDEXEC"], the
				// same name that insertEntity and updateEntity look up. No match gives an empty
				// table.
				data.ExecuteDataset(strSQL,queryParameter,dataSet,"C_TEMPMEDORDEXEC");
				return dataSet;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 根据主键查询医嘱执行信息
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>医嘱执行表数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Expects strKeyValue to be an ArrayList holding the five key values in the order
			// PARENTNO, CHILDNO, EXECTIMES, INHOSID, CURRENTINHOSMARK. Any other type fails the
			// cast, and a null argument fails at the first index; both end as LogonException.
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection queryparameter;
				// The typed DataSet is filled and returned directly, so callers can cast the
				// result back to TempMedOrdExecData.
				TempMedOrdExecData entityData = new TempMedOrdExecData();

				// Only ten columns are selected, so the money, item and charge columns of the
				// typed TempMedOrdExecData are left empty in the result.
				strSQL = "SELECT C_TEMPMEDORDEXEC.PARENTNO,C_TEMPMEDORDEXEC.CHILDNO,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECTYPE,"
				+ "C_TEMPMEDORDEXEC.EXECDATE,C_TEMPMEDORDEXEC.EXECTIMES,C_TEMPMEDORDEXEC.INHOSID,C_TEMPMEDORDEXEC.CURRENTINHOSMARK,"
				+ "C_TEMPMEDORDEXEC.OPERATORID,C_TEMPMEDORDEXEC.DIAGNOSEID from C_TEMPMEDORDEXEC WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO "
				+ "AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";

				// Five parameters for the five placeholders of the WHERE clause.
				queryparameter = new QueryParameterCollection(5);
				ArrayList keyValues = (ArrayList)strKeyValue;
				// Convert.ToInt32 accepts boxed numbers or numeric strings. For example, a key
				// list of {"5", 2, 1, inhosId, 3} binds PARENTNO 5, CHILDNO 2, EXECTIMES 1 and
				// CURRENTINHOSMARK 3, while a non-numeric string throws FormatException.
				queryparameter.Add(":PARENTNO",Convert.ToInt32(keyValues[0]));
				queryparameter.Add(":CHILDNO",Convert.ToInt32(keyValues[1]));
				queryparameter.Add(":EXECTIMES",Convert.ToInt32(keyValues[2]));
				queryparameter.Add(":INHOSID",keyValues[3]);
				queryparameter.Add(":CURRENTINHOSMARK",Convert.ToInt32(keyValues[4]));

				// No match yields an empty table, not an error, so callers check the row count to
				// tell whether the key exists.
				data.ExecuteDataset(strSQL, queryparameter, entityData, "C_TEMPMEDORDEXEC");
				return entityData;
			}
			catch (Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// KeyValue must hold at least five items, in this order: PARENTNO, CHILDNO, EXECTIMES,
		/// INHOSID and CURRENTINHOSMARK. A shorter list throws ArgumentOutOfRangeException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Same query and the same parameter order as the object overload, without the cast
			// from object. The two need to change together to keep returning the same columns.
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection queryparameter;
				TempMedOrdExecData entityData = new TempMedOrdExecData();

				strSQL = "SELECT C_TEMPMEDORDEXEC.PARENTNO,C_TEMPMEDORDEXEC.CHILDNO,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECTYPE,"
				+ "C_TEMPMEDORDEXEC.EXECDATE,C_TEMPMEDORDEXEC.EXECTIMES,C_TEMPMEDORDEXEC.INHOSID,C_TEMPMEDORDEXEC.CURRENTINHOSMARK,"
				+ "C_TEMPMEDORDEXEC.OPERATORID,C_TEMPMEDORDEXEC.DIAGNOSEID from C_TEMPMEDORDEXEC WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO "
				+ "AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";

				queryparameter = new QueryParameterCollection(5);
				queryparameter.Add(":PARENTNO",Convert.ToInt32(KeyValue[0]));
				queryparameter.Add(":CHILDNO",Convert.ToInt32(KeyValue[1]));
				queryparameter.Add(":EXECTIMES",Convert.ToInt32(KeyValue[2]));
				// INHOSID is passed through without conversion, because it is a string key; the
				// other four values are converted to int.
				queryparameter.Add(":INHOSID",KeyValue[3]);
				queryparameter.Add(":CURRENTINHOSMARK",Convert.ToInt32(KeyValue[4]));

				// A key that matches nothing returns the typed set with an empty C_TEMPMEDORDEXEC
				// table.
				data.ExecuteDataset(strSQL, queryparameter, entityData, "C_TEMPMEDORDEXEC");

				return entityData;
			}
			catch (Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 取出病人临时医嘱和长期医嘱中未记账的执行信息
		/// </summary>
		/// <param name="inhosID">住院号</param>
		/// <param name="currentMark">本次住院次数</param>
		/// <returns></returns>
		public DataSet GetNotIschargeData(string inhosID,int currentMark)
		{
			// Collects the executions of one admission that have ISCHARGE 0 and INVALIDMARK 0,
			// from both C_TEMPMEDORDEXEC and C_LTMEDORDEXEC, each joined to D_SUMMARY_INFO for the
			// charge item and summary.
			try
			{
				string strsql ="";
				DataSet ds = new DataSet();
				QueryParameterCollection queryparameter= new QueryParameterCollection(2);

				// The UNION drops rows that are identical in all nine selected columns, so two
				// executions with the same bill detail, item, price, office, amount, money and
				// date appear once. A row whose ITEMID has no D_SUMMARY_INFO entry is not returned
				// at all.
				strsql=" SELECT C.INHOSID,C.DETAILACCOUNTID,D.CHARGEITEM,D.SUMMARY,C.UNITPRICE,C.EXECOFFICEID, "
					+" C.AMOUNT,C.MONEY,C.EXECDATE "
					+" FROM C_TEMPMEDORDEXEC C,D_SUMMARY_INFO D "
					+" WHERE C.ITEMID =D.ITEMID AND C.CURRENTINHOSMARK = :CURRENTINHOSMARK AND "
					+" C.INHOSID = :INHOSID AND C.ISCHARGE=0 AND C.INVALIDMARK=0 "
					+" UNION "
					+" SELECT C.INHOSID,C.DETAILACCOUNTID,D.CHARGEITEM,D.SUMMARY,C.UNITPRICE,C.EXECOFFICEID , "
					+" C.AMOUNT,C.MONEY,C.EXECDATE "
					+" FROM C_LTMEDORDEXEC C,D_SUMMARY_INFO D "
					+" WHERE C.ITEMID =D.ITEMID AND C.CURRENTINHOSMARK = :CURRENTINHOSMARK AND "
					+" C.INHOSID = :INHOSID  AND C.ISCHARGE=0 AND C.INVALIDMARK=0 ";

				// Each placeholder is used in both halves of the UNION and is added to the
				// collection only once.
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":INHOSID",inhosID);

				// The result table is named C_EXEC, not C_TEMPMEDORDEXEC, and callers must look it
				// up by that name.
				data.ExecuteDataset(strsql,queryparameter,ds,"C_EXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 科室、病人、医嘱确认查询
		/// </summary>
		/// <param name="IsInHosOffice">是否住院科室请领：true住院 false非住院</param>
		/// <param name="execOfficeID">执行科室，非住院科室请领时使用</param>
		/// <param name="isCharge">记账标识</param>
		/// <returns></returns>
		public DataSet FindByExecOfficeID(bool IsInHosOffice,string execOfficeID,int isCharge)
		{
			// Lists order executions with patient, balance and office data for a given ISCHARGE
			// value. IsInHosOffice decides whether the list is limited to one executing office.
			string strSQL = string.Empty;
			DataSet dataset = new DataSet();
			QueryParameterCollection parametercollection = null;
			
			try
			{
				// In this branch the filter is on C_TEMPMEDORD.EXECOFFICEID, the order line's
				// executing office, and not on the EXECOFFICEID column of the execution row.
				if(!IsInHosOffice)
				{
					// SUM(MONEY) is added up over the GROUP BY, so several executions of the same
					// order on the same EXECDATE appear as one line with their combined money. For
					// example, two executions of 15.00 and 20.00 give one line with MONEY of
					// 35.00.
					strSQL = " SELECT 0 AS CHECKED,C_TEMPMEDORDEXEC.INHOSID,C_TEMPMEDORDEXEC.CURRENTINHOSMARK,C_TEMPMEDORD.PARENTNO,"
						+ "C_TEMPMEDORD.CHILDNO,C_TEMPMEDORDEXEC.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,MEDORDAMOUNT,SUM(MONEY) AS MONEY,"
						+ "	BILLOFOFFICEID,EXECDATE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,H_INHOS_RECORD.BALANCEMONEY,H_INHOS_RECORD.ALLOWARREARAGEMONEY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_OFFICE.OFFICE,H_INHOS_RECORD.INHOSSTATE "
						+ "	FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC,S_MEDORD_MAIN,T_PATIENT_INFO,T_OFFICE,H_INHOS_RECORD "
						+ " WHERE C_TEMPMEDORDEXEC.MEDORDID = S_MEDORD_MAIN.MEDORDID "
						+ " AND T_PATIENT_INFO.DIAGNOSEID = C_TEMPMEDORDEXEC.DIAGNOSEID "
						+ " AND C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID "
						+ " AND C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK "
						+ " AND C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO "
						+ " AND C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO "
						+ " AND T_OFFICE.OFFICEID = C_TEMPMEDORDEXEC.BILLOFOFFICEID "

						+ " AND C_TEMPMEDORD.EXECOFFICEID=:EXECOFFICEID "
						+ " AND ISCHARGE=:ISCHARGE "
						+ " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID "
						+ " AND C_TEMPMEDORD.INVALIDMARK = 0 "
						+ " GROUP BY C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO,C_TEMPMEDORDEXEC.INHOSID,C_TEMPMEDORDEXEC.CURRENTINHOSMARK,C_TEMPMEDORDEXEC.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,MEDORDAMOUNT,BILLOFOFFICEID,EXECDATE "
						+ " ,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,H_INHOS_RECORD.BALANCEMONEY,H_INHOS_RECORD.ALLOWARREARAGEMONEY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_OFFICE.OFFICE,H_INHOS_RECORD.INHOSSTATE ";

					// Two parameters here. The other branch binds only ISCHARGE because its SQL
					// has no EXECOFFICEID placeholder.
					parametercollection = new QueryParameterCollection(2);
					parametercollection.Add(":EXECOFFICEID",execOfficeID);
					parametercollection.Add(":ISCHARGE",isCharge);
				}
				else if(IsInHosOffice)
				{

					// Same query without the executing-office filter, so execOfficeID is ignored
					// and rows for every office are returned. ALLOWARREARAGEMONEY also sits at a
					// different position in this SELECT list, so callers need to read columns by
					// name and not by index.
					strSQL = " SELECT 0 AS CHECKED,C_TEMPMEDORDEXEC.INHOSID,C_TEMPMEDORDEXEC.CURRENTINHOSMARK,C_TEMPMEDORD.PARENTNO,"
						+ "C_TEMPMEDORD.CHILDNO,C_TEMPMEDORDEXEC.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,MEDORDAMOUNT,SUM(MONEY) AS MONEY,"
						+ "	BILLOFOFFICEID,EXECDATE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,H_INHOS_RECORD.BALANCEMONEY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_OFFICE.OFFICE,H_INHOS_RECORD.ALLOWARREARAGEMONEY,H_INHOS_RECORD.INHOSSTATE "
						+ "	FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC,S_MEDORD_MAIN,T_PATIENT_INFO,T_OFFICE,H_INHOS_RECORD "
						+ " WHERE C_TEMPMEDORDEXEC.MEDORDID = S_MEDORD_MAIN.MEDORDID "
						+ " AND T_PATIENT_INFO.DIAGNOSEID = C_TEMPMEDORDEXEC.DIAGNOSEID "
						+ " AND C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID "
						+ " AND C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK "
						+ " AND C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO "
						+ " AND C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO "
						+ " AND T_OFFICE.OFFICEID = C_TEMPMEDORDEXEC.BILLOFOFFICEID "

						+ " AND ISCHARGE=:ISCHARGE "
						+ " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID "
						+ " AND C_TEMPMEDORD.INVALIDMARK = 0 "
						+ " GROUP BY C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO,C_TEMPMEDORDEXEC.INHOSID,C_TEMPMEDORDEXEC.CURRENTINHOSMARK,C_TEMPMEDORDEXEC.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,MEDORDAMOUNT,BILLOFOFFICEID,EXECDATE "
						+ " ,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,H_INHOS_RECORD.BALANCEMONEY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_OFFICE.OFFICE,H_INHOS_RECORD.ALLOWARREARAGEMONEY,H_INHOS_RECORD.INHOSSTATE ";

					parametercollection = new QueryParameterCollection(2);
					parametercollection.Add(":ISCHARGE",isCharge);
				}
				
				// No table name is given, so the result goes into the default table that
				// ExecuteDataset creates, not into one named C_TEMPMEDORDEXEC.
				data.ExecuteDataset(strSQL,parametercollection,dataset);

				// Both queries start with 0 AS CHECKED, a constant column present on every
				// returned row.
				return dataset;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
		
		/// <summary>
		/// 根据主医嘱号和开单科室获取医嘱执行数据
		/// </summary>
		/// <param name="inhosID">住院号</param>
		/// <param name="currentInhosMark">本次住院次数</param>
		/// <param name="parentNO">主医嘱号</param>
		/// <param name="billOfOfficeID">开单科室</param>
		/// <returns></returns>
		public DataSet FindAll(string inhosID,int currentInhosMark,int parentNO,string billOfOfficeID)
		{
			// Returns every execution under one parent order number for one billing office and
			// admission, with item, patient, OFFICEBEDID, charge-kind and office names attached.
			try
			{
				string strSQL=string.Empty;
				DataSet dataSet=new DataSet();
				QueryParameterCollection parameterColl=null;
				// All joins are inner, so an execution is dropped when its ITEMID, billing office,
				// executing office, admission record, fee type or patient has no matching row.
				// T_OFFICE is joined twice, as T1 for BILLOFOFFICE and T2 for EXECOFFICE. CHILDNO
				// is not filtered, so all child lines of the parent are returned, ordered by
				// ITEMID.
				strSQL="SELECT C_TEMPMEDORDEXEC.* "
					+",D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.ESPECIALCHECK,D_SUMMARY_INFO.SUMMARY, T1.OFFICE as BILLOFOFFICE,T2.OFFICE as EXECOFFICE "
					+", T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
					+"H_INHOS_RECORD.OFFICEBEDID,T3.CHARGEKIND,T_PATIENT_INFO.MedicareSafetyID FROM C_TEMPMEDORDEXEC,D_SUMMARY_INFO " 
					+",T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE T1,T_OFFICE T2,S_CHARGE_KIND T3 "
					+"where C_TEMPMEDORDEXEC.ITEMID = D_SUMMARY_INFO.ITEMID "
					+"and C_TEMPMEDORDEXEC.PARENTNO = :PARENTNO "
					+"and C_TEMPMEDORDEXEC.BILLOFOFFICEID = :BILLOFOFFICEID "
					+"and C_TEMPMEDORDEXEC.INHOSID=:INHOSID AND C_TEMPMEDORDEXEC.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+"and C_TEMPMEDORDEXEC.INHOSID = H_INHOS_RECORD.INHOSID "
					+"and C_TEMPMEDORDEXEC.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
					+"and T1.OFFICEID = C_TEMPMEDORDEXEC.BILLOFOFFICEID "
					+"and  T2.OFFICEID = C_TEMPMEDORDEXEC.EXECOFFICEID "
					+"and  H_INHOS_RECORD.FEETYPEID=T3.CHARGEKINDID " 
					+" and T_PATIENT_INFO.DIAGNOSEID = H_INHOS_RECORD.DIAGNOSEID order by C_TEMPMEDORDEXEC.ITEMID";
				// Four parameters. PARENTNO is bound as an int and the office and patient
				// identifiers as strings.
				parameterColl=new QueryParameterCollection(4);
				parameterColl.Add(":PARENTNO",parentNO);
				parameterColl.Add(":BILLOFOFFICEID",billOfOfficeID);
				parameterColl.Add(":INHOSID",inhosID);
				parameterColl.Add(":CURRENTINHOSMARK",currentInhosMark);
				data.ExecuteDataset(strSQL,parameterColl,dataSet,"C_TEMPMEDORDEXEC");
				return dataSet;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
		
		/// <summary>
		/// 根据住院号、本次住院次数、主医嘱号、子医嘱号查找相应的用药信息
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Returns all columns of every execution of one order line in one admission, in the
			// typed TempMedOrdExecData set. An order line with no executions gives an empty table.
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				TempMedOrdExecData entityData = new TempMedOrdExecData();

				strSQL = "SELECT * FROM C_TEMPMEDORDEXEC where INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+ "and PARENTNO=:PARENTNO and CHILDNO=:CHILDNO";
	
				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strSQL, queryparameter,entityData,"C_TEMPMEDORDEXEC");
				return entityData;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		///  根据住院号、本次住院次数、主医嘱号查找相应的用药信息
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid(string inhosID,int currentMark,int parentNO)
		{
			// Same lookup as the four-argument overload but without CHILDNO, so the executions of
			// every child line under the parent order come back together.
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				TempMedOrdExecData entityData = new TempMedOrdExecData();

				strSQL = "SELECT * FROM C_TEMPMEDORDEXEC where INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+ "and PARENTNO=:PARENTNO ";
	
				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
		
				data.ExecuteDataset(strSQL, queryparameter,entityData,"C_TEMPMEDORDEXEC");
				return entityData;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
 
   	/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条手术医嘱是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_手术医嘱(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Returns executions of one order line only when that line's MEDORDTYPE is '手术医嘱'. Any
			// other order type gives an empty table, so the row count tells whether such an order
			// was executed.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();


				// The constant columns ('' AS MEDUSAGE, 0 AS TIMES, 1 AS CHANGERATIO and the like)
				// give this result the same column names as the drug variants, so the tables of
				// every variant can be handled alike. T_OPERATOR is an inner join, so an execution
				// whose OPERATORID has no operator row is left out. T_OFFICE is a left join, so an
				// unknown executing office leaves OFFICE null.
				strsql=" SELECT  Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" C_TEMPMEDORD.*,C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,'' AS TYPE, "
					+" '' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,'' AS PACK,1 AS CHANGERATIO,'' AS "
					+" POSITION "
					+" FROM C_TEMPMEDORD ,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
					+" WHERE MEDORDTYPE='手术医嘱' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				// Every FindExecInfoForInvalid_ variant binds these same four parameters in this
				// order.
				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				// The result table is named C_LTMEDORDEXEC even though the rows come from
				// C_TEMPMEDORDEXEC. Every variant of this family uses that name, so callers read
				// the same table name whichever variant ran.
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}  

		/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条医嘱术语是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_医嘱术语(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Returns executions of one order line of type '医嘱术语', covering order lines both with
			// and without a frequency.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();
				// The first SELECT takes order lines whose FREQID is '-1' and fills PERFORMFREQ
				// and TIMES with '' and 0. The second joins C_PERFORMFREQ on FREQID to supply the
				// real values. UNION ALL keeps every row from both halves without removing
				// duplicates.
				strsql=" SELECT  Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,'' AS TYPE, "
					+" '' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,'' AS PACK,1 AS CHANGERATIO,'' AS "
					+" POSITION "
					+" FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
					+" WHERE FREQID='-1' AND MEDORDTYPE='医嘱术语' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO "
					+" UNION ALL "
					+" SELECT  Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,'' AS TYPE, "
					+" C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,'' AS PACK "
					+" ,1 AS CHANGERATIO,'' AS POSITION "
					+" FROM C_TEMPMEDORD,C_PERFORMFREQ,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
					+" WHERE C_TEMPMEDORD.FREQID=C_PERFORMFREQ.FREQID AND MEDORDTYPE='医嘱术语' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}   

		/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条护理项目是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_护理项目(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Same two-part shape as the '医嘱术语' variant, for '护理项目' order lines, except that
			// EXECOFFICENAME is filled from the executing office instead of ''.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();

				// Because T_OFFICE is left joined, M.OFFICE and EXECOFFICENAME are null when the
				// execution's EXECOFFICEID matches no office.
				strsql=" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,'' AS TYPE, "
					+" '' AS PERFORMFREQ,0 AS TIMES,M.OFFICE AS EXECOFFICENAME,'' AS PACK,1 AS CHANGERATIO "
					+" ,'' AS POSITION "
					+" FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
					+" WHERE FREQID='-1' AND MEDORDTYPE "
					+" ='护理项目' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO "
					+" UNION ALL "
					+" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,'' AS TYPE, "
					+" C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE AS EXECOFFICENAME "
					+" ,'' AS PACK,1 AS CHANGERATIO,'' AS POSITION "
					+" FROM C_TEMPMEDORD,C_PERFORMFREQ,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
					+" WHERE C_TEMPMEDORD.FREQID= "
					+" C_PERFORMFREQ.FREQID AND MEDORDTYPE='护理项目' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}


    	/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条检查化验是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_检查化验(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// A single SELECT for '检查化验' order lines with no frequency join, so PERFORMFREQ and
			// TIMES are '' and 0 on every row of this result.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();

				// There is no FREQID condition, so every '检查化验' execution of the order line is
				// returned whatever its frequency.
				strsql=" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,'' AS TYPE, "
					+" '' AS PERFORMFREQ,0 AS TIMES,M.OFFICE AS EXECOFFICENAME,'' AS PACK,1 AS CHANGERATIO "
					+" ,'' AS POSITION "
					+" FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
					+" WHERE  MEDORDTYPE='检查化验' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条自备药品是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_自备药品(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Returns executions of a '自备药品' order line together with drug unit, usage and
			// frequency.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();
				// The inner query pairs T_CODEX with T_CODEX_DETAIL and renames LEECHDOMDETAILNO
				// to LEECHDOMNO, so the outer match on C_TEMPMEDORD.ITEMNO is against the detail
				// number. Usage, frequency and this drug set are joined in the WHERE clause, so an
				// order line with no matching usage, frequency or drug entry gives no row. PACK
				// and CHANGERATIO are constants here, unlike in the '药品费' variant.
				strsql=" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" T_CODEX.UNIT, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,"
					+" '' AS EXECOFFICENAME,'' AS PACK,1 AS CHANGERATIO,'' AS POSITION "
					+" FROM C_TEMPMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID, "
					+" ("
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
					+" ) T_CODEX "
					+" WHERE "
					+" C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
					+" AND T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO "
					+" AND "
					+" C_TEMPMEDORD.FREQID  = C_PERFORMFREQ.FREQID AND "
					+" MEDORDTYPE ='自备药品' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条药品费是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_药品费(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Like the '自备药品' variant, but it covers two order types through the IN list and takes
			// PACK and CHANGERATIO from the drug data instead of constants.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();

				// EXECOFFICENAME is the left-joined office name, so it is null when the executing
				// office is unknown. The drug, usage and frequency joins are inner, so a missing
				// entry in any of them hides the execution.
				strsql=" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" T_CODEX.UNIT, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,"
					+" M.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,'' AS POSITION "
					+" FROM C_TEMPMEDORD , C_MEDUSAGE,C_PERFORMFREQ ,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID, "
					+" ("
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
					+" ) T_CODEX "
					+" WHERE "
					+" C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
					+" AND T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO "
					+" AND "
					+" C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID "
					+" AND "
					+" MEDORDTYPE IN('药品费','中草药') "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		///根据住院号、本次住院次数、主医嘱号、子医嘱号判断改条医材费是否已经被执行
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid_医材费(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Same shape as the '药品费' variant, restricted to the single order type '医材费'.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();

				strsql=" SELECT  Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,"
					+" Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,'' AS OPERATETIME,"
					+" Z.EXECTIMES,Z.EXECTYPE,C_TEMPMEDORD.MEDORD, "
					+" T_CODEX.UNIT, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,"
					+" M.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,'' AS POSITION "
					+" FROM C_TEMPMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_TEMPMEDORDEXEC Z "
					+" INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
					+" LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID, "
					+" ("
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
					+" ) T_CODEX "
					+" WHERE "
					+" C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
					+" AND T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO "
					+" AND "
					+" C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID "
					+" AND "
					+" MEDORDTYPE ='医材费' "
					+" AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+" AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO "
					+" AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK "
					+" AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
		
				data.ExecuteDataset(strsql, queryparameter,ds,"C_LTMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 取出病人某记账状态的医嘱执行表信息
		/// </summary>
		/// <param name="inhosid"></param>
		/// <param name="currentinhosmark"></param>
		/// <param name="ischarge"></param>
		/// <returns></returns>
		public DataSet FindIsCharge(string inhosid,int currentinhosmark,int ischarge)
		{
			// Returns the executions of one admission that have the given ISCHARGE value and
			// INVALIDMARK 0. For example, passing 0 lists, for that admission only, the rows that
			// QuaryNotChargeByInHosID returns across all admissions.
			try
			{
				DataSet dataSet = new DataSet();
				QueryParameterCollection queryParameter;
				string strSQL = "SELECT * FROM C_TEMPMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND ISCHARGE=:ISCHARGE AND INVALIDMARK=0";
				queryParameter = new QueryParameterCollection(3);
				queryParameter.Add(":INHOSID",inhosid);
				queryParameter.Add(":CURRENTINHOSMARK",currentinhosmark);
				queryParameter.Add(":ISCHARGE",ischarge);

				data.ExecuteDataset(strSQL,queryParameter,dataSet,"C_TEMPMEDORDEXEC");
				return dataSet;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 根据病人住院号、本次住院次数、主医嘱号、子医嘱号查询执行明细信息集
		/// </summary>
		/// <param name="inhosID"></param>
		/// <param name="currentMark"></param>
		/// <param name="parentNO"></param>
		/// <param name="childNO"></param>
		/// <returns></returns>
		public DataSet QueryExecDetailCharge(string inhosID,int currentMark,int parentNO,int childNO)
		{
			// Returns each execution of one order line that already has a charge detail row,
			// together with the charge date and the operator's name.
			try
			{
				string strsql ="";
				DataSet ds = new DataSet();

				// H_INHOSCHARGE_DETAIL is inner joined on INHOSID, CURRENTINHOSMARK and
				// DETAILACCOUNTID, so executions with no charge detail row do not appear.
				// OPERATORNAME comes from the charge detail's OPERATORID, not from the execution's
				// own OPERATORID.
				strsql=" SELECT A.PARENTNO,A.CHILDNO,A.INHOSID,A.CURRENTINHOSMARK,A.DETAILACCOUNTID, "
					+" B.OCCURDATE,C.OPERATORNAME, A.ISCHARGE ,A.ITEMID ,A.MONEY,A.EXECTIMES,A.AMOUNT,A.UNITPRICE FROM "
					+" C_TEMPMEDORDEXEC A,H_INHOSCHARGE_DETAIL B ,T_OPERATOR C "
					+" WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK "
					+" AND A. DETAILACCOUNTID = B.DETAILACCOUNTID AND B.OPERATORID = C.OPERATORID "
					+" AND A.INHOSID =:INHOSID AND A.CURRENTINHOSMARK =:CURRENTINHOSMARK AND A.PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO ";

				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				queryparameter.Add(":INHOSID",inhosID);
				queryparameter.Add(":CURRENTINHOSMARK",currentMark);
				queryparameter.Add(":PARENTNO",parentNO);
				queryparameter.Add(":CHILDNO",childNO);
				data.ExecuteDataset(strsql,queryparameter,ds,"C_TEMPMEDORDEXEC");

				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 根据病人住院号查询医嘱执行数据，医嘱类型为医嘱术语、护理项目、检查化验、药品费、中草药、医材费、自备药品
		/// 用药明细信息：医嘱用量、频次等
		/// </summary>
		/// <param name="inhosID">住院号</param>
		/// <returns></returns>
		public DataSet FindExecInfoForInvalid(string inhosID)
		{
			// Builds the execution history of one patient across three groups of order types, and
			// merges rows that differ only in their summed amounts.
			try
			{
				string strsql ="";
				QueryParameterCollection queryparameter= new QueryParameterCollection(4);
				DataSet ds = new DataSet();

				// The filter is on INHOSID only, so executions from every admission of the patient
				// are returned. Each half joins T_USERS through MEDORDDOCTORID, so an order line
				// whose doctor has no user row is left out. The outer GROUP BY covers every column
				// except AMOUNT, UNITPRICE and MONEY, which are summed; for example, two otherwise
				// identical rows with MONEY 3.00 and 4.50 come out as one row with MONEY 7.50.
				strsql="  SELECT  INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTYPE,DETAILACCOUNTID,"
					+"  EXECDATE,SUM(AMOUNT) AS AMOUNT,SUM(UNITPRICE) AS UNITPRICE,SUM(MONEY) AS MONEY, OPERATORNAME,ZXOPERATORNAME,OFFICE,OPERATETIME,"
					+"  EXECTIMES,MEDORD,  UNIT,MEDUSAGE,TYPE,PERFORMFREQ,TIMES,EXECOFFICENAME,PACK,CHANGERATIO, POSITION ,MEDORDTYPE "
					+"  ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,TRUEEXECDATE,TRUEEXECOPERATORID,TRUEOPERATEDATE,TRUEEXECOPERATOR,MEDORDDOCTOR,OCCURDATE,NOTE "
					+"  FROM ("
					+"   SELECT Z.INHOSID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,Z.DETAILACCOUNTID,"
					+"   Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, C.OPERATORNAME,C1.OPERATORNAME AS ZXOPERATORNAME,D.OFFICE,Z.OPERATETIME,"
					+"   Z.EXECTIMES,A.MEDORD, "
					+"   A.DOSEUNIT AS UNIT,'' AS MEDUSAGE,''  AS TYPE,B.PERFORMFREQ,B.TIMES,'' AS EXECOFFICENAME,T_USERS.USERNAME as MEDORDDOCTOR,OCCURDATE "
					+" ,'' AS PACK,1 AS CHANGERATIO,'' AS POSITION ,MEDORDTYPE "
					+" ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME AS TRUEEXECOPERATOR,A.NOTE "
					+"   FROM C_TEMPMEDORDEXEC Z "
					+"   INNER JOIN C_TEMPMEDORD A ON A.PARENTNO=Z.PARENTNO AND Z.CHILDNO=A.CHILDNO "
					+"   AND A.CURRENTINHOSMARK = Z.CURRENTINHOSMARK AND A.INHOSID =Z.INHOSID AND A.INVALIDMARK = 0 "
					+"   LEFT JOIN T_OPERATOR C ON Z.OPERATORID=C.OPERATORID "
          + "   LEFT JOIN T_OPERATOR C1 ON Z.TAKEOPERATORID=C1.OPERATORID "
					+"   LEFT JOIN T_OFFICE D ON Z.EXECOFFICEID = D.OFFICEID "
					+"   LEFT JOIN C_PERFORMFREQ B ON A.FREQID=B.FREQID "
          + "   LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID,T_USERS "
					+"   WHERE  "
					+"   A.MEDORDTYPE='医嘱术语' AND "
					+"   Z.INHOSID=:INHOSID AND A.MEDORDDOCTORID = T_USERS.USERID "
					+"   UNION "
					+"   SELECT Z.INHOSID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,Z.DETAILACCOUNTID,"
					+"   Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,N1.OPERATORNAME AS ZXOPERATORNAME,M.OFFICE,Z.OPERATETIME,"
					+"   Z.EXECTIMES,C_TEMPMEDORD.MEDORD, "
					+"   C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,''  AS TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE AS EXECOFFICENAME,T_USERS.USERNAME as MEDORDDOCTOR,OCCURDATE "
					+" ,'' AS PACK,1 AS CHANGERATIO,'' AS POSITION "
					+" ,MEDORDTYPE ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME AS TRUEEXECOPERATOR,C_TEMPMEDORD.NOTE "
					+"   FROM C_TEMPMEDORDEXEC Z "
					+"   INNER JOIN C_TEMPMEDORD ON C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+"   AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO AND C_TEMPMEDORD.INVALIDMARK = 0 "
					+"   LEFT JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
          + "   LEFT JOIN T_OPERATOR N1 ON Z.TAKEOPERATORID=N1.OPERATORID "
					+"   LEFT JOIN C_PERFORMFREQ ON "
					+"   C_TEMPMEDORD.FREQID=C_PERFORMFREQ.FREQID "
					+"   LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
          + "   LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID,T_USERS "
					+"   WHERE  "
					+"   MEDORDTYPE IN ('护理项目','检查化验') "
					+"   AND Z.INHOSID=:INHOSID AND C_TEMPMEDORD.MEDORDDOCTORID = T_USERS.USERID "
					+"   UNION "
					+"   SELECT Z.INHOSID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,Z.DETAILACCOUNTID,"
					+"   Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,N1.OPERATORNAME AS ZXOPERATORNAME,M.OFFICE,Z.OPERATETIME,"
					+"   Z.EXECTIMES,C_TEMPMEDORD.MEDORD, "
					+"   T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE AS EXECOFFICENAME,T_USERS.USERNAME as MEDORDDOCTOR,OCCURDATE, "
					+" T_CODEX.PACK,T_CODEX.CHANGERATIO,'' AS POSITION "
					+" ,MEDORDTYPE,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME AS TRUEEXECOPERATOR,C_TEMPMEDORD.NOTE "
					+"   FROM C_TEMPMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_TEMPMEDORDEXEC Z "
					+"   LEFT JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
          + "   LEFT JOIN T_OPERATOR N1 ON Z.TAKEOPERATORID=N1.OPERATORID "
          + "   LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID "
					+"   LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID, "
					+"   V_CODEX T_CODEX,T_USERS "
					+"   WHERE "
					+"   C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
					+"   AND "
					+"   C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID "
					+"   AND T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO "
					+"   AND "
					+"   MEDORDTYPE IN('药品费','中草药','医材费','自备药品') "
					+"   AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
					+"   AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO AND C_TEMPMEDORD.INVALIDMARK = 0 "
					+"   AND Z.INHOSID=:INHOSID AND C_TEMPMEDORD.MEDORDDOCTORID = T_USERS.USERID "
					+"   ) EXEC "
					+"  GROUP BY INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTYPE,DETAILACCOUNTID,"
					+"  EXECDATE,OPERATORNAME,ZXOPERATORNAME,OFFICE,OPERATETIME,"
					+"  EXECTIMES,MEDORD,  UNIT,MEDUSAGE,TYPE,PERFORMFREQ,TIMES,EXECOFFICENAME,PACK,CHANGERATIO, POSITION ,MEDORDTYPE"
					+"  ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,TRUEEXECDATE,TRUEEXECOPERATORID,TRUEOPERATEDATE,TRUEEXECOPERATOR,MEDORDDOCTOR,OCCURDATE,NOTE"
					+"  ORDER BY PARENTNO,EXECTIMES,OPERATETIME,CHILDNO,DETAILACCOUNTID";

				// This one parameter fills the INHOSID placeholder in all three halves of the
				// UNION.
				queryparameter.Add(":INHOSID",inhosID);
				data.ExecuteDataset(strsql,queryparameter,ds,"C_TEMPMEDORDEXEC");
				return ds;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 更新医嘱执行表医嘱执行确认信息
		/// </summary>
		/// <param name="entityData">医嘱执行表数据</param>
		/// <returns></returns>
		public void UpdateTakeOperator(DataSet entityData)
		{
			// Writes the take-plan time, take operator and take time of each row back to the
			// stored executions, and fails on the first row that matches nothing.
			try
			{
				SqlStruct sqlstruct = new SqlStruct();

				// Reads the first table of the DataSet whatever its name is, and visits every row,
				// not only the changed ones.
				foreach (DataRow datarow in entityData.Tables[0].Rows)
				{
					// The match uses INHOSID, PARENTNO, EXECTIMES and CHILDNO and leaves out
					// CURRENTINHOSMARK and DETAILACCOUNTID. One DataSet row therefore updates
					// every stored execution that shares those four values, in any admission of
					// the patient.
					sqlstruct.SqlString = "UPDATE C_TEMPMEDORDEXEC SET TAKEPLANTIME=:TAKEPLANTIME,TAKEOPERATORID=:TAKEOPERATORID,TAKEOPERATTIME=:TAKEOPERATTIME "
						+" WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND EXECTIMES=:EXECTIMES AND CHILDNO=:CHILDNO";
						
					// The row must carry all seven of these columns by these names.
					sqlstruct.ParamFields = new ParamField[]
						{
							new ParamField(":TAKEPLANTIME","TAKEPLANTIME"),
							new ParamField(":TAKEOPERATORID","TAKEOPERATORID"),
							new ParamField(":TAKEOPERATTIME","TAKEOPERATTIME"),
							new ParamField(":INHOSID","INHOSID"),
							new ParamField(":PARENTNO","PARENTNO"),
							new ParamField(":EXECTIMES","EXECTIMES"),
							new ParamField(":CHILDNO","CHILDNO")
						};
		
					int i = data.ExecuteNonQuery(datarow,sqlstruct);
					// Any count above zero passes, so a row that matched two stored executions
					// counts as success.
					if(i==0)
					{
						throw new LogonException("更新没有成功");
					}
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

        /// <summary>
        /// 根据住院号查询未记账的医嘱执行表信息
        /// </summary>
        /// <param name="InHosID">病人住院号</param>
        /// <returns>未记账的医嘱执行表信息</returns>
		public DataSet QuaryNotChargeByInHosID(string InHosID)
		{
			// There is no try/catch here, so exceptions from the data layer reach the caller as
			// they are and are not wrapped in LogonException. The filter is on INHOSID only and
			// covers all admissions of the patient.
			string strSql = "";
			QueryParameterCollection queryparameter= new QueryParameterCollection(1);

			TempMedOrdExecData entityData = new TempMedOrdExecData();

			strSql = "SELECT * FROM C_TEMPMEDORDEXEC WHERE INHOSID=:INHOSID AND ISCHARGE = 0 AND INVALIDMARK = 0";

			queryparameter.Add(":INHOSID",InHosID);

			// Fills the typed TempMedOrdExecData set under the table name C_TEMPMEDORDEXEC. An
			// empty result is an empty table.
			data.ExecuteDataset(strSql, queryparameter, entityData, "C_TEMPMEDORDEXEC");
			return entityData;
		}

		/// <summary>
		/// 在指定执行科室和日期后的已确认执行的医嘱
		/// </summary>
		/// <param name="OfficeId">执行科室ID</param>
		/// <param name="execDate">截止日期</param>
		/// <param name="patientState">病人状态</param>
		/// <returns>已确认执行的医嘱数据集</returns>
		public DataSet FindByExecOfficeIsSure(string OfficeId, DateTime execDate, string patientState)
		{
			try
			{
				string strSQL = "";
				DataSet dataset = new DataSet();

				// patientState picks the source tables. "在院" reads H_INHOS_RECORD, C_TEMPMEDORD
				// and C_TEMPMEDORDEXEC, and "出院" reads H_LEAVEHOS_RECORD, C_OUTHOSTEMPMEDORD and
				// C_OUTHOSTEMPMEDORDEXEC. Any other value leaves strSQL empty, and that empty
				// string is still passed to ExecuteDataset.
				if(patientState == "在院")
				{
					// Lists only '检查化验' executions with ISCHARGE 1 for the given executing office,
					// dated strictly after execDate; an execution dated exactly execDate is
					// excluded. The GROUP BY lists every selected column and has no aggregate, so
					// it only removes duplicate rows.
					strSQL = " SELECT 0 AS CHECKED,H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK,H.MOTHERID,H.BALANCEMONEY,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,CT.PARENTNO,CT.CHILDNO,CT.MEDORD,CE.MEDORDAMOUNT,"
						+"  CE.EXECOFFICEID,CT.PAYSUM,TF.OFFICE,CE.EXECDATE "
						+"  FROM H_INHOS_RECORD H,C_TEMPMEDORD CT,C_TEMPMEDORDEXEC CE,T_PATIENT_INFO TP,T_OFFICE TF "
						+"  WHERE H.INHOSID = CT.INHOSID "
						+"  AND H.CURRENTINHOSMARK = CT.CURRENTINHOSMARK "
						+"  AND TP.DIAGNOSEID = H.DIAGNOSEID "
						+"  AND CT.INHOSID = CE.INHOSID "
						+"  AND CT.CURRENTINHOSMARK = CE.CURRENTINHOSMARK "
						+"  AND CT.PARENTNO = CE.PARENTNO "
						+"  AND TF.OFFICEID = CE.BILLOFOFFICEID "
						+"  AND CE.ISCHARGE=1 "
						+"  AND CE.EXECOFFICEID = :EXECOFFICEID "
						+"  AND CT.MEDORDTYPE = '检查化验'"
						+"  AND CE.EXECDATE > :EXECDATE "
						+"  AND CT.INVALIDMARK = 0 "
						+"  GROUP BY H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK,H.MOTHERID,H.BALANCEMONEY,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,CT.PARENTNO,CT.CHILDNO,CT.MEDORD,CE.MEDORDAMOUNT,"
						+"  CE.EXECOFFICEID,CT.PAYSUM,TF.OFFICE,CE.EXECDATE ";
				}
				else if(patientState == "出院")
				{
					// Same column list and filters as the in-hospital query but against the
					// discharged tables, so callers can read both results the same way.
					strSQL = " SELECT 0 AS CHECKED,H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK,H.MOTHERID,H.BALANCEMONEY,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,CT.PARENTNO,CT.CHILDNO,CT.MEDORD,CE.MEDORDAMOUNT,"
						+"  CE.EXECOFFICEID,CT.PAYSUM,TF.OFFICE,CE.EXECDATE "
						+"  FROM H_LEAVEHOS_RECORD H,C_OUTHOSTEMPMEDORD CT,C_OUTHOSTEMPMEDORDEXEC CE,T_PATIENT_INFO TP,T_OFFICE TF "
						+"  WHERE H.INHOSID = CT.INHOSID "
						+"  AND H.CURRENTINHOSMARK = CT.CURRENTINHOSMARK "
						+"  AND TP.DIAGNOSEID = H.DIAGNOSEID "
						+"  AND CT.INHOSID = CE.INHOSID "
						+"  AND CT.CURRENTINHOSMARK = CE.CURRENTINHOSMARK "
						+"  AND CT.PARENTNO = CE.PARENTNO "
						+"  AND TF.OFFICEID = CE.BILLOFOFFICEID "
						+"  AND CE.ISCHARGE=1 "
						+"  AND CE.EXECOFFICEID = :EXECOFFICEID "
						+"  AND CT.MEDORDTYPE = '检查化验'"
						+"  AND CE.EXECDATE > :EXECDATE "
						+"  AND CT.INVALIDMARK = 0 "
						+"  GROUP BY H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK,H.MOTHERID,H.BALANCEMONEY,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,CT.PARENTNO,CT.CHILDNO,CT.MEDORD,CE.MEDORDAMOUNT,"
						+"  CE.EXECOFFICEID,CT.PAYSUM,TF.OFFICE,CE.EXECDATE ";
				}
				
				// The collection is created with a size of 1 but receives two parameters, which
				// only works if the collection can grow.
				Sylatro.Data.QueryParameterCollection queryCollection = new Sylatro.Data.QueryParameterCollection(1);
				queryCollection.Add(":EXECOFFICEID",OfficeId);
				queryCollection.Add(":EXECDATE",execDate);
				// Both branches use the same two placeholders, so one collection serves either
				// query.
				data.ExecuteDataset(strSQL,queryCollection,dataset,"C_TEMPMEDORDEXEC");
				return dataset;
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

		/// <summary>
		/// 更新修改确认标识
		/// </summary>
		/// <param name="inHosID">病人住院号</param>
		/// <param name="currentInHosMark">病人住院次数</param>
		/// <param name="parentNo">主目录</param>
		/// <param name="childNo">子目录</param>
        /// <param name="patientState">病人状态</param>
		/// <returns></returns>
		public int UpdateIsCharge(string inHosID,int currentInHosMark,int parentNo,int childNo, string patientState)
		{
			// Marks every execution of one order line, over all its EXECTIMES, with ISCHARGE 3 in
			// the table chosen by patientState. It returns the affected count and does not throw
			// when that count is zero.
			string strSql = string.Empty;
			
			// Any patientState other than the two literals leaves strSql empty, and the empty
			// string is still sent to ExecuteNonQuery.
			if(patientState == "在院")
			{
				strSql = "UPDATE C_TEMPMEDORDEXEC SET ISCHARGE = 3 "
					+" WHERE INHOSID = :INHOSID "
					+" AND CURRENTINHOSMARK = :CURRENTINHOSMARK "
					+" AND PARENTNO = :PARENTNO "
					+" AND CHILDNO = :CHILDNO";
			}
			else if(patientState == "出院")
			{
				strSql = "UPDATE C_OUTHOSTEMPMEDORDEXEC SET ISCHARGE = 3 "
					+" WHERE INHOSID = :INHOSID "
					+" AND CURRENTINHOSMARK = :CURRENTINHOSMARK "
					+" AND PARENTNO = :PARENTNO "
					+" AND CHILDNO = :CHILDNO";
			}
			
			// Created without a size, and no try/catch surrounds the call, so data-layer
			// exceptions reach the caller without being wrapped.
			QueryParameterCollection queryCollection = new QueryParameterCollection();
			queryCollection.Add(":INHOSID",inHosID);
			queryCollection.Add(":CURRENTINHOSMARK",currentInHosMark);
			queryCollection.Add(":PARENTNO",parentNo);
			queryCollection.Add(":CHILDNO",childNo);
			
			// The count is returned as it is; the caller checks it for zero to learn that no
			// execution matched.
			return data.ExecuteNonQuery(strSql,queryCollection);
		}
		 
		/// <summary>
		/// 更新修改确认人和日期
		/// </summary>
		/// <param name="operatorID">操作员编号</param>
		/// <param name="operatorDate">确认日期</param>
		/// <param name="inHosID">病人住院号</param>
		/// <param name="currentInHosMark">病人住院次数</param>
		/// <param name="parentNo">主目录</param>
		/// <param name="childNo">子目录</param>
        /// <param name="patientState">病人状态</param>
		/// <returns></returns>
		public int UpdateSureOperatorAndDate(string operatorID,DateTime operatorDate,string inHosID,int currentInHosMark,int parentNo,int childNo, string patientState)
		{
			// Sets the confirming operator and time on every execution of one order line, in the
			// table chosen by patientState. Like the five-argument UpdateIsCharge, it returns the
			// count and lets exceptions through unwrapped.
			string strSql = string.Empty;
			
			if(patientState == "在院")
			{
				strSql = "UPDATE C_TEMPMEDORDEXEC SET TAKEOPERATORID = :TAKEOPERATORID,TAKEOPERATTIME = :TAKEOPERATTIME WHERE INHOSID = :INHOSID "
				    +" AND CURRENTINHOSMARK = :CURRENTINHOSMARK "
					+" AND PARENTNO = :PARENTNO "
					+" AND CHILDNO = :CHILDNO";
			}
			else if(patientState == "出院")
			{
				strSql = "UPDATE C_OUTHOSTEMPMEDORDEXEC SET TAKEOPERATORID = :TAKEOPERATORID,TAKEOPERATTIME = :TAKEOPERATTIME WHERE INHOSID = :INHOSID "
				    +" AND CURRENTINHOSMARK = :CURRENTINHOSMARK "
					+" AND PARENTNO = :PARENTNO "
					+" AND CHILDNO = :CHILDNO";
			}
			
			// Six parameters: the two values being set, followed by the four columns of the match.
			QueryParameterCollection queryCollection = new QueryParameterCollection();
			queryCollection.Add(":TAKEOPERATORID",operatorID);
			queryCollection.Add(":TAKEOPERATTIME",operatorDate);
			queryCollection.Add(":INHOSID",inHosID);
			queryCollection.Add(":CURRENTINHOSMARK",currentInHosMark);
			queryCollection.Add(":PARENTNO",parentNo);
			queryCollection.Add(":CHILDNO",childNo);
			
			return data.ExecuteNonQuery(strSql,queryCollection);
		}
		
		
		/// <summary>
		/// 更新医嘱执行表病人实际执行确认信息
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateTrueOperator(DataSet entityData)
		{
			// Writes the actual execution date, operator and operate date for each row. For rows
			// that have a date, it then copies the operator and date onto the matching order line
			// in C_TEMPMEDORD.
			try
			{
				SqlStruct sqlstruct = new SqlStruct();

				// Reads the first table whatever its name, and every row in it whatever its
				// RowState. The row is changed before the update, so the caller's DataSet keeps
				// the cleared TRUEOPERATEDATE afterwards.
				foreach (DataRow datarow in entityData.Tables[0].Rows)
				{
					// When the actual execution date is cleared, the operate date is cleared too,
					// so that an operate date never remains without an execution date.
					if(datarow["TRUEEXECDATE"] == System.DBNull.Value)
					{
						// The == test compares references, which is enough because DBNull.Value is
						// the only DBNull instance.
						datarow["TRUEOPERATEDATE"] = System.DBNull.Value;
					}
					// The WHERE clause uses the same four columns as UpdateTakeOperator, without
					// CURRENTINHOSMARK, so one row can update executions from more than one
					// admission of the patient.
					sqlstruct.SqlString = "UPDATE C_TEMPMEDORDEXEC SET TRUEEXECDATE=:TRUEEXECDATE,TRUEEXECOPERATORID=:TRUEEXECOPERATORID,TRUEOPERATEDATE=:TRUEOPERATEDATE "
						+" WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND EXECTIMES=:EXECTIMES AND CHILDNO=:CHILDNO";
						
					sqlstruct.ParamFields = new ParamField[]
						{
							new ParamField(":TRUEEXECDATE","TRUEEXECDATE"),
							new ParamField(":TRUEEXECOPERATORID","TRUEEXECOPERATORID"),
							new ParamField(":TRUEOPERATEDATE","TRUEOPERATEDATE"),
							new ParamField(":INHOSID","INHOSID"),
							new ParamField(":PARENTNO","PARENTNO"),
							new ParamField(":EXECTIMES","EXECTIMES"),
							new ParamField(":CHILDNO","CHILDNO")
						};
		
					// The first UPDATE must affect a row before the order itself is touched. A row
					// that does not match stops the loop with nothing written to C_TEMPMEDORD for
					// that row.
					int i = data.ExecuteNonQuery(datarow,sqlstruct);
					if(i==0)
					{
						throw new LogonException("更新没有成功");
					}

					// Only a confirmed execution, one whose date is set, copies the nurse and the
					// last execution date onto the order line. Clearing the confirmation leaves
					// the earlier values on the order.
					if(datarow["TRUEEXECDATE"] != System.DBNull.Value)
					{
						//更新病区医嘱信息表
						string strSql = " UPDATE C_TEMPMEDORD SET MEDORDNURSEID=:MEDORDNURSEID,LSTEXECDATE=:LSTEXECDATE "
							+" WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO ";
			
						// The order line is matched by INHOSID, PARENTNO and CHILDNO only. The key
						// parts go through ToString, so a PARENTNO stored as 7 or "7" binds as the
						// int 7, while DBNull becomes an empty string that makes Convert.ToInt32
						// throw FormatException.
						QueryParameterCollection queryparameter= new QueryParameterCollection(5);
						// TRUEEXECOPERATORID is bound as text, so a DBNull operator becomes an
						// empty string and not a database null.
						queryparameter.Add(":MEDORDNURSEID",datarow["TRUEEXECOPERATORID"].ToString());
						queryparameter.Add(":LSTEXECDATE",Convert.ToDateTime(datarow["TRUEEXECDATE"]));
						queryparameter.Add(":INHOSID",datarow["INHOSID"].ToString());
						queryparameter.Add(":PARENTNO",Convert.ToInt32(datarow["PARENTNO"].ToString()));
						queryparameter.Add(":CHILDNO",Convert.ToInt32(datarow["CHILDNO"].ToString()));			
						// The UPDATE is run through ExecuteDataset, so the number of affected rows
						// is not checked. An order line that is missing is skipped without any
						// error.
						data.ExecuteDataset(strSql,queryparameter);
					}
				}
			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}
		#endregion
	}
}
