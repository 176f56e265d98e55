/*
 * Reads and writes nursing records in the C_TENDRECORD table. The three write methods take a
 * DataSet and send each row of its C_TENDRECORD table to the injected IDataAccess. Each ParamField
 * pairs a placeholder with a same-named column, and the row passed to ExecuteNonQuery supplies the
 * values. updateEntity sends an INSERT, DELETE or UPDATE for each row depending on its RowState.
 * The query methods fill a new TendRecordData under the table name C_TENDRECORD and return it as a
 * DataSet. Every method except FindWeightByInhosid rethrows any failure as a LogonException that
 * carries the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// TendRecordDAO 的摘要说明。
	/// </summary>
	public class TendRecordDAO : IEntityDAO
	{
		/// <summary>
		/// Shared by every method. Only the constructor that takes an IDataAccess sets it, so it
		/// must be supplied before any insert, update, delete or query is called.
		/// </summary>
		IDataAccess data;

		/// <summary>
		/// Leaves data null. A method called on an instance built this way fails when it first uses
		/// data, and all but FindWeightByInhosid then rethrow that failure as a LogonException.
		/// </summary>
		public TendRecordDAO()
		{ 
		}

		public TendRecordDAO(IDataAccess data)
		{
			// The instance keeps this reference and does not own or dispose of it.
			this.data=data;
		}

		/// <summary>
		/// Inserts every row of the C_TENDRECORD table regardless of its RowState, using one SQL
		/// text and one parameter list for all rows. The DataSet must contain a table with that
		/// exact name.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
                // Lists 32 columns, and the placeholders follow in the same order. A column added
                // here needs a matching placeholder in the VALUES list and a matching ParamField
                // below.
                sqlStruct.SqlString = "INSERT INTO C_TENDRECORD (INHOSID,CURRENTINHOSMARK,TENDDATE,ENTERITEM,ENTER,COMEOUTITEM,COMEOUT,BLOODPRESSURE,STOOL,ILLNESSNOTE,SIGNATURE,OPERATEDATE,OPERATORID,DIAGNOSEPROBLEM,CONTENTI,CONTENTII,CONTENTIII,AFTEROPSDAY,PEE,WEIGHT,HEIGHT,BASECODE,MEDHYPER,TEMPOUTHOS,PEECAP,BLOODPRESSUREPM,  " +
                                                                                                     "LEADCAP,BLOODPRESSURE_3,BLOODPRESSURE_4,ABDOMEN,REMARK,WATERINTAKE) values " +
                                                                                                     "(@INHOSID,@CURRENTINHOSMARK,@TENDDATE,@ENTERITEM,@ENTER,@COMEOUTITEM,@COMEOUT,@BLOODPRESSURE,@STOOL,@ILLNESSNOTE,@SIGNATURE,@OPERATEDATE,@OPERATORID,@DIAGNOSEPROBLEM,@CONTENTI,@CONTENTII,@CONTENTIII,@AFTEROPSDAY,@PEE,@WEIGHT,@HEIGHT,@BASECODE,@MEDHYPER,@TEMPOUTHOS,@PEECAP,@BLOODPRESSUREPM,  " +
                                                                                                     "@LEADCAP,@BLOODPRESSURE_3,@BLOODPRESSURE_4,@ABDOMEN,@REMARK,@WATERINTAKE)";
              // Built once before the loop and reused for every row. Only the row handed to
              // ExecuteNonQuery changes between executions.
              sqlStruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),
															 new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
															 new ParamField("@TENDDATE", "TENDDATE"),
															 new ParamField("@ENTERITEM", "ENTERITEM"),
															 new ParamField("@ENTER", "ENTER"),
															 new ParamField("@COMEOUTITEM", "COMEOUTITEM"),
															 new ParamField("@COMEOUT", "COMEOUT"),
															 new ParamField("@BLOODPRESSURE", "BLOODPRESSURE"),
															 new ParamField("@STOOL", "STOOL"),
															 new ParamField("@ILLNESSNOTE", "ILLNESSNOTE"),
															 new ParamField("@SIGNATURE", "SIGNATURE"),
															 new ParamField("@OPERATEDATE", "OPERATEDATE"),
															 new ParamField("@OPERATORID", "OPERATORID"),
															 new ParamField("@DIAGNOSEPROBLEM", "DIAGNOSEPROBLEM"),
															 new ParamField("@CONTENTI", "CONTENTI"),
															 new ParamField("@CONTENTII", "CONTENTII"),
															 new ParamField("@CONTENTIII", "CONTENTIII"),
															 new ParamField("@AFTEROPSDAY", "AFTEROPSDAY"),
															 new ParamField("@PEE", "PEE"),
															 new ParamField("@WEIGHT", "WEIGHT"),
															 new ParamField("@HEIGHT", "HEIGHT"),
															 new ParamField("@BASECODE", "BASECODE"),
															 new ParamField("@MEDHYPER", "MEDHYPER"),
															 new ParamField("@TEMPOUTHOS", "TEMPOUTHOS"),
															 new ParamField("@PEECAP", "PEECAP"),
															 new ParamField("@BLOODPRESSUREPM", "BLOODPRESSUREPM"),
															 new ParamField("@LEADCAP", "LEADCAP"),
                                                             new ParamField("@BLOODPRESSURE_3", "BLOODPRESSURE_3"),
                                                             new ParamField("@BLOODPRESSURE_4", "BLOODPRESSURE_4"),
                                                             new ParamField("@ABDOMEN", "ABDOMEN"),
															 new ParamField("@REMARK", "REMARK"),
															 new ParamField("@WATERINTAKE", "WATERINTAKE")
														 };
				int iReturnValue;

				// Rows go to the database one at a time in table order. If row 3 of 5 fails, rows
				// 1 and 2 stay written and rows 4 and 5 are never sent, because this method does
				// not undo earlier statements.
				foreach(DataRow dr in entityData.Tables["C_TENDRECORD"].Rows)
				{
					iReturnValue = data.ExecuteNonQuery(dr,sqlStruct);
					// A result of zero is treated as a failed insert. This throw happens inside
					// the try, so the catch below wraps it again, and the caller sees a
					// LogonException whose inner exception is this one.
					if (iReturnValue == 0)
						throw new LogonException("插入没有成功");
				}
			}
			catch(Exception e)
			{
				// Every failure comes out as a LogonException with the original message, including
				// database errors, a missing table and the zero-row checks above.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Writes back only the pending changes of the C_TENDRECORD table, choosing INSERT, DELETE
		/// or UPDATE from each row's RowState. Rows in any other state fall through the switch and
		/// are skipped.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                // One SqlStruct is reused for the whole loop. Each case overwrites both SqlString
                // and ParamFields before executing, so no settings carry over from the previous
                // row's case.
                SqlStruct sqlStruct = new SqlStruct();
				ParamField[] paramFields;

				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// the caller's DataSet keeps its row states. If nothing has changed, GetChanges
				// returns null, the dereference throws, and the catch rethrows it as a
				// LogonException.
				foreach(DataRow dr in entityData.GetChanges().Tables["C_TENDRECORD"].Rows)
				{
					// The three cases together cover insert, delete and update, so one call can
					// mix all three kinds of change.
					switch (dr.RowState)
					{
						//insert
						case DataRowState.Added:
                            // Same column list and placeholder order as insertEntity. A change to
                            // the column list should be made in both places.
                            sqlStruct.SqlString = "INSERT INTO C_TENDRECORD (INHOSID,CURRENTINHOSMARK,TENDDATE,ENTERITEM,ENTER,COMEOUTITEM,COMEOUT,BLOODPRESSURE,STOOL,ILLNESSNOTE,SIGNATURE,OPERATEDATE,OPERATORID,DIAGNOSEPROBLEM,CONTENTI,CONTENTII,CONTENTIII,AFTEROPSDAY,PEE,WEIGHT,HEIGHT,BASECODE,MEDHYPER,TEMPOUTHOS,PEECAP,BLOODPRESSUREPM,  " +
                                                                                                                     "LEADCAP,BLOODPRESSURE_3,BLOODPRESSURE_4,ABDOMEN,REMARK,WATERINTAKE) values " +
                                                                                                                     "(@INHOSID,@CURRENTINHOSMARK,@TENDDATE,@ENTERITEM,@ENTER,@COMEOUTITEM,@COMEOUT,@BLOODPRESSURE,@STOOL,@ILLNESSNOTE,@SIGNATURE,@OPERATEDATE,@OPERATORID,@DIAGNOSEPROBLEM,@CONTENTI,@CONTENTII,@CONTENTIII,@AFTEROPSDAY,@PEE,@WEIGHT,@HEIGHT,@BASECODE,@MEDHYPER,@TEMPOUTHOS,@PEECAP,@BLOODPRESSUREPM,  " +
                                                                                                                     "@LEADCAP,@BLOODPRESSURE_3,@BLOODPRESSURE_4,@ABDOMEN,@REMARK,@WATERINTAKE)";
							paramFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),
																 new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
																 new ParamField("@TENDDATE", "TENDDATE"),
																 new ParamField("@ENTERITEM", "ENTERITEM"),
																 new ParamField("@ENTER", "ENTER"),
																 new ParamField("@COMEOUTITEM", "COMEOUTITEM"),
																 new ParamField("@COMEOUT", "COMEOUT"),
																 new ParamField("@BLOODPRESSURE", "BLOODPRESSURE"),
																 new ParamField("@STOOL", "STOOL"),
																 new ParamField("@ILLNESSNOTE", "ILLNESSNOTE"),
																 new ParamField("@SIGNATURE", "SIGNATURE"),
																 new ParamField("@OPERATEDATE", "OPERATEDATE"),
																 new ParamField("@OPERATORID", "OPERATORID"),
																 new ParamField("@DIAGNOSEPROBLEM", "DIAGNOSEPROBLEM"),
																 new ParamField("@CONTENTI", "CONTENTI"),
																 new ParamField("@CONTENTII", "CONTENTII"),
																 new ParamField("@CONTENTIII", "CONTENTIII"),
																 new ParamField("@AFTEROPSDAY", "AFTEROPSDAY"),
																 new ParamField("@PEE", "PEE"),
																 new ParamField("@WEIGHT", "WEIGHT"),
																 new ParamField("@HEIGHT", "HEIGHT"),
																 new ParamField("@BASECODE", "BASECODE"),
																 new ParamField("@MEDHYPER", "MEDHYPER"),
																 new ParamField("@TEMPOUTHOS", "TEMPOUTHOS"),
																 new ParamField("@PEECAP", "PEECAP"),
																 new ParamField("@BLOODPRESSUREPM", "BLOODPRESSUREPM"),
																 new ParamField("@LEADCAP", "LEADCAP"),
                                                                 new ParamField("@BLOODPRESSURE_3", "BLOODPRESSURE_3"),
                                                                 new ParamField("@BLOODPRESSURE_4", "BLOODPRESSURE_4"),
                                                                 new ParamField("@ABDOMEN", "ABDOMEN"),
																 new ParamField("@REMARK", "REMARK"),
																 new ParamField("@WATERINTAKE", "WATERINTAKE")
                                                             };


							// The fresh array is attached only after SqlString is set, so the
							// statement and its parameters always belong to the same case.
							sqlStruct.ParamFields = paramFields;

							int i;
							// The Added row's current values fill the placeholders.
							i = data.ExecuteNonQuery(dr,sqlStruct);
							// A result of zero stops the loop. Rows handled before this one are
							// not rolled back here.
							if (i == 0)
								throw new LogonException("插入没有成功");
							break;
						//delete
						case DataRowState.Deleted:
                            // The record is matched on INHOSID, CURRENTINHOSMARK and TENDDATE, the
                            // same three columns FindByPrimaryKey and the UPDATE's WHERE clause
                            // use.
                            sqlStruct.SqlString = "DELETE C_TENDRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND TENDDATE=@TENDDATE";
							paramFields = new ParamField[] {new ParamField("@INHOSID", "INHOSID"),
															   new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
															   new ParamField("@TENDDATE", "TENDDATE")
														   };

							// Only the three key columns are bound, because the DELETE needs
							// nothing else.
							sqlStruct.ParamFields = paramFields;

							// A row in the Deleted state cannot give current column values.
							// RejectChanges returns it to its original values so the key
							// parameters can be read. This changes only the row in the GetChanges
							// copy, not the caller's row.
							dr.RejectChanges();
							int j;
							// The DELETE runs with the key values the row had before it was
							// deleted.
							j = data.ExecuteNonQuery(dr,sqlStruct);
							// A result of zero means no row with that key existed, so the method
							// throws and processing stops.
							if (j == 0)
								throw new LogonException("删除没有成功");
							break;
						//update
						case DataRowState.Modified:
                            // Sets every non-key column and keeps INHOSID, CURRENTINHOSMARK and
                            // TENDDATE in the WHERE clause. Because those three are not in the SET
                            // list, editing a key column in the DataSet changes which row is
                            // looked up, not the stored key.
                            sqlStruct.SqlString = "UPDATE C_TENDRECORD SET ENTERITEM=@ENTERITEM,ENTER=@ENTER,COMEOUTITEM=@COMEOUTITEM,COMEOUT=@COMEOUT,BLOODPRESSURE=@BLOODPRESSURE,STOOL=@STOOL,ILLNESSNOTE=@ILLNESSNOTE,SIGNATURE=@SIGNATURE,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,DIAGNOSEPROBLEM=@DIAGNOSEPROBLEM,CONTENTI=@CONTENTI,CONTENTII=@CONTENTII,CONTENTIII=@CONTENTIII,AFTEROPSDAY=@AFTEROPSDAY,PEE=@PEE,WEIGHT=@WEIGHT,HEIGHT=@HEIGHT,BASECODE=@BASECODE,MEDHYPER=@MEDHYPER,TEMPOUTHOS=@TEMPOUTHOS,PEECAP=@PEECAP,BLOODPRESSUREPM=@BLOODPRESSUREPM  " +
                                                ",LEADCAP=@LEADCAP,BLOODPRESSURE_3 = @BLOODPRESSURE_3,BLOODPRESSURE_4 = @BLOODPRESSURE_4,ABDOMEN=@ABDOMEN,REMARK=@REMARK,WATERINTAKE =@WATERINTAKE  " +
                                                "  WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND TENDDATE=@TENDDATE";
							// The order here differs from the SQL text: the key fields come near
							// the end and WATERINTAKE comes last. Each placeholder is paired by
							// its own name with its column.
							paramFields = new ParamField[] {new ParamField("@ENTERITEM", "ENTERITEM"),
															   new ParamField("@ENTER", "ENTER"),
															   new ParamField("@COMEOUTITEM", "COMEOUTITEM"),
															   new ParamField("@COMEOUT", "COMEOUT"),
															   new ParamField("@BLOODPRESSURE", "BLOODPRESSURE"),
															   new ParamField("@STOOL", "STOOL"),
															   new ParamField("@ILLNESSNOTE", "ILLNESSNOTE"),
															   new ParamField("@SIGNATURE", "SIGNATURE"),
															   new ParamField("@OPERATEDATE", "OPERATEDATE"),
															   new ParamField("@OPERATORID", "OPERATORID"),
															   new ParamField("@DIAGNOSEPROBLEM", "DIAGNOSEPROBLEM"),
															   new ParamField("@CONTENTI", "CONTENTI"),
															   new ParamField("@CONTENTII", "CONTENTII"),
															   new ParamField("@CONTENTIII", "CONTENTIII"),
															   new ParamField("@AFTEROPSDAY", "AFTEROPSDAY"),
															   new ParamField("@PEE", "PEE"),
															   new ParamField("@WEIGHT", "WEIGHT"),
															   new ParamField("@HEIGHT", "HEIGHT"),
															   new ParamField("@BASECODE", "BASECODE"),
															   new ParamField("@MEDHYPER", "MEDHYPER"),
															   new ParamField("@TEMPOUTHOS", "TEMPOUTHOS"),
															   new ParamField("@PEECAP", "PEECAP"),
															   new ParamField("@BLOODPRESSUREPM", "BLOODPRESSUREPM"),
                                                               new ParamField("@LEADCAP", "LEADCAP"),
                                                                 new ParamField("@BLOODPRESSURE_3", "BLOODPRESSURE_3"),
                                                                 new ParamField("@BLOODPRESSURE_4", "BLOODPRESSURE_4"),
                                                               new ParamField("@ABDOMEN", "ABDOMEN"),
															   new ParamField("@REMARK", "REMARK"),
															   new ParamField("@INHOSID", "INHOSID"),
															   new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
															   new ParamField("@TENDDATE", "TENDDATE"),
															   new ParamField("@WATERINTAKE", "WATERINTAKE")
														   };
							sqlStruct.ParamFields = paramFields;

							int k;
							// The Modified row's current values are bound, so the WHERE clause
							// uses the current key values, not the original ones.
							k = data.ExecuteNonQuery(dr,sqlStruct);
							// A result of zero, for example when the key columns were edited to a
							// key that does not exist, throws and ends the loop.
							if (k == 0)
								throw new LogonException("更新没有成功");
							break;
					}
				}
			}
			catch(Exception e)
			{
				// As in insertEntity, zero-row failures are wrapped twice before they reach the
				// caller.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Deletes by key for every row of the C_TENDRECORD table regardless of RowState. Each row
		/// must still hold readable key values, so the caller should not mark rows as Deleted
		/// first.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
                // Matches on the same three key columns as the Deleted case in updateEntity.
                sqlStruct.SqlString = "DELETE C_TENDRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND TENDDATE=@TENDDATE";
				sqlStruct.ParamFields = new ParamField[] {new ParamField("@INHOSID", "INHOSID"),
															  new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
															  new ParamField("@TENDDATE", "TENDDATE")
														  };

				int iReturnValue;
				// One statement runs per row in order. The method stops at the first row that
				// affects nothing, and earlier deletions stay in effect.
				foreach(DataRow dr in entityData.Tables["C_TENDRECORD"].Rows)
				{
					iReturnValue = data.ExecuteNonQuery(dr,sqlStruct);
					// A row whose key matches nothing in the database throws here, so all rows
					// passed in must exist.
					if (iReturnValue == 0)
						throw new LogonException("删除没有成功");
				}
			}
			catch(Exception e)
			{
				// Every failure reaches the caller as a LogonException.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Reads records by primary key into a new TendRecordData.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection queryParameterCollection;
				EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();	

				strSql = "SELECT * from C_TENDRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND TENDDATE=@TENDDATE";

				queryParameterCollection = new QueryParameterCollection(3);
				queryParameterCollection.Add("@INHOSID", strKeyValue);
				queryParameterCollection.Add("@CURRENTINHOSMARK", strKeyValue);
				queryParameterCollection.Add("@TENDDATE", strKeyValue);
				data.ExecuteDataset(strSql, queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");
				return (DataSet)tendRecordData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Looks up one record by its full key, given as an ArrayList in a fixed order.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection queryParameterCollection;
				EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();	

				// Selects all columns of rows that match all three key parts.
				strSql = "SELECT * from C_TENDRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND TENDDATE=@TENDDATE";
			
				// The capacity of 3 matches the three placeholders added below.
				queryParameterCollection = new QueryParameterCollection(3);
				// The list must be ordered INHOSID, CURRENTINHOSMARK, TENDDATE. With fewer than
				// three elements the indexer throws, and the catch rethrows that as a
				// LogonException.
				queryParameterCollection.Add("@INHOSID", KeyValue[0]);
				queryParameterCollection.Add("@CURRENTINHOSMARK", KeyValue[1]);
				queryParameterCollection.Add("@TENDDATE", KeyValue[2]);
				// The results land in the C_TENDRECORD table of the new TendRecordData, so a
				// caller reads them from that table name.
				data.ExecuteDataset(strSql, queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");
				return (DataSet)tendRecordData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据病人住院号和记录日期查询病人的护理记录
        /// </summary>
        public DataSet FindTendInfoByInHosIdTendDate(String inHosId,DateTime TendDate,bool isInHos)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameterCollection;
                EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();

                // Picks which admission table to join: H_INHOS_RECORD for patients still in
                // hospital and H_LEAVEHOS_RECORD otherwise. The join on INHOSID and
                // CURRENTINHOSMARK keeps only nursing records for an admission found in that
                // table.
                if (isInHos)
                {
                    // SELECT * here returns the columns of both joined tables.
                    strSql = "SELECT *  FROM C_TENDRECORD,H_INHOS_RECORD WHERE C_TENDRECORD.INHOSID = @INHOSID AND " +
                        "C_TENDRECORD.TENDDATE = @TENDDATE AND C_TENDRECORD.INHOSID = H_INHOS_RECORD.INHOSID AND " +
                        "C_TENDRECORD.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK";
                }
                else
                {
                    // Unlike the in-hospital branch, this one selects only C_TENDRECORD columns.
                    strSql = " SELECT C_TENDRECORD.* FROM C_TENDRECORD,H_LEAVEHOS_RECORD " +
                        " WHERE C_TENDRECORD.INHOSID = @INHOSID " +
                        " AND C_TENDRECORD.TENDDATE = @TENDDATE " +
                        " AND C_TENDRECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                        " AND C_TENDRECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK ";
                }
                queryParameterCollection = new QueryParameterCollection(2);
                queryParameterCollection.Add("@INHOSID",inHosId);
                // TENDDATE is matched by equality with the DateTime as given, so a value that
                // carries a time of day matches only records stored with that same time.
                queryParameterCollection.Add("@TENDDATE", TendDate);
                data.ExecuteDataset(strSql + "", queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");

                return (DataSet)tendRecordData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据病人的住院号和在第几次住院 查询出病人的护理记录信息
        /// </summary>
        public DataSet FindTendInfoByInHosId(String inHosId, int currentInHosMark)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameterCollection;
                EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();

                // Returns all nursing records for one admission, identified by the patient's
                // INHOSID and the admission number, with no ordering in the SQL.
                strSql = "SELECT *  FROM C_TENDRECORD WHERE C_TENDRECORD.INHOSID = @INHOSID AND " +
                    "C_TENDRECORD.CURRENTINHOSMARK = @CURRENTINHOSMARK ";
                
                queryParameterCollection = new QueryParameterCollection(2);
                queryParameterCollection.Add("@INHOSID", inHosId);
                queryParameterCollection.Add("@CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteDataset(strSql + "", queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");

                return (DataSet)tendRecordData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据病人的住院号和在第几次住院 查询出病人的护理记录信息
        /// </summary>
        public DataSet FindTendInfoByInHosId(String inHosId, String[] currentInHosMark)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameterCollection;
                EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();

                // Builds one numbered placeholder per value so every value is bound as a parameter
                // rather than pasted into the SQL. For the values "1" and "3", markParams becomes
                // @CURRENTINHOSMARK0 and @CURRENTINHOSMARK1.
                string[] markParams = new string[currentInHosMark.Length];
                for (int n = 0; n < currentInHosMark.Length; n++)
                    markParams[n] = "@CURRENTINHOSMARK" + n;

                // string.Join produces the IN list. For two values this gives "in
                // (@CURRENTINHOSMARK0,@CURRENTINHOSMARK1)". An empty array gives an empty list,
                // "in () ".
                strSql = "SELECT *  FROM C_TENDRECORD WHERE C_TENDRECORD.INHOSID = @INHOSID AND " +
                    "C_TENDRECORD.CURRENTINHOSMARK in (" + string.Join(",",markParams) + ") ";

                // The capacity is one for INHOSID plus one per admission number. For three values
                // that is 4.
                queryParameterCollection = new QueryParameterCollection(1 + currentInHosMark.Length);
                queryParameterCollection.Add("@INHOSID", inHosId);
                // Adds the values in the same index order as markParams, so placeholder n carries
                // currentInHosMark[n].
                for (int n = 0; n < currentInHosMark.Length; n++)
                    queryParameterCollection.Add(markParams[n], currentInHosMark[n]);
                data.ExecuteDataset(strSql + "", queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");

                return (DataSet)tendRecordData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据inHosId(病人的住院id)查询病人的护理护理记录  进出转记录统一显示
        /// </summary>
        public DataSet FindTendInfoByInHosId_InOut(String inHosId)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameterCollection;
                EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();

                // C and H are joined on INHOSID alone, so each nursing record is paired with every
                // H_INHOS_RECORD row for that patient. The result is sorted newest TENDDATE first.
                strSql = "SELECT C.*,H.ENTERHOSOFFICEID,H.OFFICEBEDID,H.CURRENTINHOSMARK,T.PATIENTNAME,TF.OFFICE " +
                    " FROM C_TENDRECORD C ,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE TF " +
                    " WHERE C.INHOSID=H.INHOSID AND T.DIAGNOSEID=H.DIAGNOSEID AND TF.OFFICEID=H.ENTERHOSOFFICEID" +
                    " AND C.INHOSID=@INHOSID ORDER BY C.TENDDATE DESC";

                // The only parameter is the patient's INHOSID.
                queryParameterCollection = new QueryParameterCollection(1);
                queryParameterCollection.Add("@INHOSID", inHosId);
                data.ExecuteDataset(strSql + "", queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");

                return (DataSet)tendRecordData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据病区查询病人的护理护理记录  进出转统一显示
        /// </summary>
        public DataSet FindTendInfoByOffice_InOut(String OfficeID)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameterCollection;
                EntityData.His.Doctor.TendRecordData tendRecordData = new EntityData.His.Doctor.TendRecordData();

                // Results are grouped by patient name and then INHOSID, with each patient's
                // records newest first, so records of patients who share a name stay apart by
                // INHOSID.
                strSql = "SELECT C.*,H.ENTERHOSOFFICEID,H.OFFICEBEDID,H.CURRENTINHOSMARK,T.PATIENTNAME,TF.OFFICE " +
                    " FROM C_TENDRECORD C ,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE TF " +
                    " WHERE C.INHOSID=H.INHOSID AND T.DIAGNOSEID=H.DIAGNOSEID AND TF.OFFICEID=H.ENTERHOSOFFICEID" +
                    " AND H.ENTERHOSOFFICEID=@OFFICEID " +
                    " ORDER BY T.PATIENTNAME,C.INHOSID,C.TENDDATE DESC";

                queryParameterCollection = new QueryParameterCollection(1);
                // The office id is bound as a parameter and matched against H.ENTERHOSOFFICEID.
                queryParameterCollection.Add("@OFFICEID", OfficeID);
                data.ExecuteDataset(strSql + "", queryParameterCollection, (DataSet)tendRecordData, "C_TENDRECORD");

                return (DataSet)tendRecordData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Reads one AVOIRDUPOIS value from T_PATIENT_INFO for the given DIAGNOSEID and returns it
        /// as a string. It is the only method without a try block, so failures reach the caller in
        /// their original form rather than as a LogonException.
        /// </summary>
        public string FindWeightByInhosid(string avoirdupois)
        {
            string strSql = "";
            strSql = "SELECT T.AVOIRDUPOIS FROM T_PATIENT_INFO T WHERE DIAGNOSEID=:DIAGNOSEID";
            QueryParameterCollection queryParameterCollection;
            queryParameterCollection = new QueryParameterCollection(1);
            queryParameterCollection.Add("@DIAGNOSEID", avoirdupois);
            // The first column of the first result row is turned into a string with ToString.
            return data.ExecuteScalar(strSql, queryParameterCollection).ToString();
        }
	}
}
