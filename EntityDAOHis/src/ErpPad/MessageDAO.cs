/*
 * Reads and writes rows of the E_MESSAGE table, and runs two report queries that join messages to
 * in-hospital and discharged patient records. The IEntityDAO methods run through the IDataAccess
 * held in the data field. Row-based writes take a DataSet with an E_MESSAGE table and run one
 * parameterized statement per row. The finders fill a new MessageData set. FindRollBackInfo and
 * FindRollBackInfo_Current do not use the injected access; each creates, opens and closes its own
 * and stores it in the same field.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ErpPad
{
	public class MessageDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every method. It stays null after the parameterless constructor, so the entity
		/// and finder methods then fail until an access is supplied. The two rollback queries
		/// overwrite it with their own access, which later calls on the same instance will then
		/// use.
		/// </summary>
		private IDataAccess data = null;
		public MessageDAO()
		{
		}

		public MessageDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员

	

		/// <summary>
		/// Inserts every row of the E_MESSAGE table as it stands, whatever its RowState, one
		/// statement per row. Any failure is rethrown wrapped in LogonException, and rows before
		/// the failing one have already been sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				 SqlStruct sqlStruct=new SqlStruct();
				 sqlStruct.SqlString="INSERT INTO E_MESSAGE " +
				"(CONTENT,FROMER,ISREADED,MESSAGEID,RECEIVER,RECONTENT,RESENDTIME,SENDTIME,ID)"+
				" values "+
				"(@CONTENT,@FROMER,@ISREADED,@MESSAGEID,@RECEIVER,@RECONTENT,@RESENDTIME,@SENDTIME,@ID)";
                // Each ParamField pairs a SQL parameter with a column name of the row passed to
                // ExecuteNonQuery, so the column names must exist in the E_MESSAGE DataTable.
                sqlStruct.ParamFields = new ParamField[]{
                new ParamField("@CONTENT","CONTENT"),
						new ParamField("@FROMER","FROMER"),
						new ParamField("@ISREADED","ISREADED"),
						new ParamField("@MESSAGEID","MESSAGEID"),
						new ParamField("@RECEIVER","RECEIVER"),
						new ParamField("@RECONTENT","RECONTENT"),
						new ParamField("@RESENDTIME","RESENDTIME"),
						new ParamField("@SENDTIME","SENDTIME"),
						new ParamField("@ID","ID")};
			 	foreach (DataRow dr in entityData.Tables["E_MESSAGE"].Rows)
				{
                    data.ExecuteNonQuery(dr, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// Saves only pending changes, choosing INSERT, DELETE or UPDATE from each changed row's
		/// RowState. Because it works on the GetChanges copy, the caller's DataSet keeps its row
		/// states. The caller must call AcceptChanges after a successful save, or the same changes
		/// are sent again.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			 try
			 {
				 // One SqlStruct is reused for every row. Each case sets both SqlString and
				 // ParamFields before executing, so nothing carries over from the previous row's
				 // statement.
				 SqlStruct sqlStruct=new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, or null
				// when nothing changed. With no pending changes there is nothing to save.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				// GetChanges leaves out Unchanged rows, so the switch sees only the three handled
				// states. A changed set without an E_MESSAGE table makes Tables return null and
				// the loop throw, which ends up wrapped below.
				foreach (DataRow dr in changes.Tables["E_MESSAGE"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO E_MESSAGE " +
							"(CONTENT,FROMER,ISREADED,MESSAGEID,RECEIVER,RECONTENT,RESENDTIME,SENDTIME,ID)"+
							" values "+
							"(@CONTENT,@FROMER,@ISREADED,@MESSAGEID,@RECEIVER,@RECONTENT,@RESENDTIME,@SENDTIME,@ID)";
							sqlStruct.ParamFields=new ParamField[]{
							new ParamField("@CONTENT","CONTENT"),
							new ParamField("@FROMER","FROMER"),
							new ParamField("@ISREADED","ISREADED"),
							new ParamField("@MESSAGEID","MESSAGEID"),
							new ParamField("@RECEIVER","RECEIVER"),
							new ParamField("@RECONTENT","RECONTENT"),
							new ParamField("@RESENDTIME","RESENDTIME"),
							new ParamField("@SENDTIME","SENDTIME"),
							new ParamField("@ID","ID")};
							data.ExecuteNonQuery(dr, sqlStruct);
							// Moves to the next row of the foreach. Continue inside a switch
							// applies to the enclosing loop.
							continue;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE E_MESSAGE WHERE ID=@ID";
							sqlStruct.ParamFields=new ParamField[]{
							
							new ParamField("@ID","ID")};
							// The current values of a Deleted row cannot be read. RejectChanges
							// turns the row back to Unchanged with its original values, so the ID
							// read for @ID is the stored key. This happens only on the copy.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr, sqlStruct);
							continue;

						case DataRowState.Modified:
							// MESSAGEID is in the SET list and ID is in the WHERE clause, so a
							// changed MESSAGEID is written, while a changed ID matches the row by
							// its new value.
							sqlStruct.SqlString="UPDATE E_MESSAGE SET CONTENT=@CONTENT,FROMER=@FROMER,ISREADED=@ISREADED,RECEIVER=@RECEIVER,RECONTENT=@RECONTENT,RESENDTIME=@RESENDTIME,SENDTIME=@SENDTIME,MESSAGEID=@MESSAGEID WHERE " +
								" ID=@ID";
							sqlStruct.ParamFields=new ParamField[]{
							new ParamField("@CONTENT","CONTENT"),
							new ParamField("@FROMER","FROMER"),
							new ParamField("@ISREADED","ISREADED"),
							new ParamField("@RECEIVER","RECEIVER"),
							new ParamField("@RECONTENT","RECONTENT"),
							new ParamField("@RESENDTIME","RESENDTIME"),
							new ParamField("@SENDTIME","SENDTIME"),
							new ParamField("@MESSAGEID","MESSAGEID"),
							new ParamField("@ID","ID")};
							
							data.ExecuteNonQuery(dr, sqlStruct);
							continue;
					}
				}
			 }
			 catch(Exception ex)
			 {
				 throw new LogonException(ex.Message,ex); 
			 }
		}

		/// <summary>
		/// Deletes by ID for every row in the E_MESSAGE table, whatever its RowState. An ID that
		/// matches nothing is not reported as an error here.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				 SqlStruct sqlStruct=new SqlStruct();
				 sqlStruct.SqlString="DELETE E_MESSAGE WHERE ID=@ID";
				 sqlStruct.ParamFields=new ParamField[]{
               
							new ParamField("@ID","ID")};
				 foreach (DataRow dr in entityData.Tables["E_MESSAGE"].Rows)
				{
                     data.ExecuteNonQuery(dr, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}

        /// <summary>
        /// Returns a new MessageData with zero or one matching row placed in its E_MESSAGE table.
        /// The key is passed as a parameter, not joined into the SQL text.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                SqlStruct sqlStruct = new SqlStruct();
                string strSql="";
                QueryParameterCollection Coll;
                
                EntityData.His.ErpPad.MessageData de = new EntityData.His.ErpPad.MessageData();
                strSql = "SELECT * from E_MESSAGE WHERE ID=@ID";
                Coll = new QueryParameterCollection(1);
                Coll.Add("@ID", strKeyValue);
                

                data.ExecuteDataset(strSql, Coll, de, "E_MESSAGE");
				return de;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}

        /// <summary>
        /// Only KeyValue[0] is used and any other elements are ignored. An empty list throws an
        /// index exception, which is rethrown wrapped in LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection Coll;
                
                EntityData.His.ErpPad.MessageData de = new EntityData.His.ErpPad.MessageData();
                strSql = "SELECT * from E_MESSAGE WHERE ID=@ID";
                Coll = new QueryParameterCollection(1);
                Coll.Add("@ID", KeyValue[0]);
                
                data.ExecuteDataset(strSql, Coll, de, "E_MESSAGE");
                return de;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		#endregion
        /// <summary>
        /// Returns every message with the given MESSAGEID, newest SENDTIME first. For example,
        /// three rows sent at 09:00, 11:00 and 10:00 come back ordered 11:00, 10:00, 09:00.
        /// </summary>
        public DataSet FindMessage(string MessageID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql="";
                QueryParameterCollection Coll;
                
                EntityData.His.ErpPad.MessageData de = new EntityData.His.ErpPad.MessageData();
                strSql = "SELECT * from E_MESSAGE WHERE MESSAGEID=@MESSAGEID ORDER BY SENDTIME DESC";
                Coll = new QueryParameterCollection(1);
                Coll.Add("@MESSAGEID", MessageID);
                data.ExecuteDataset(strSql, Coll, de, "E_MESSAGE");
                return de;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Rewrites the content and sender of one message by ID, and stamps SENDTIME with the local
        /// clock of the machine running this code.
        /// </summary>
        public void updateMessage(string Content, string ID,string Fromer)
        {
            try
            {
                QueryParameterCollection Coll = new QueryParameterCollection(4);
                string strSql = "UPDATE E_MESSAGE SET CONTENT=@CONTENT,FROMER=@FROMER,SENDTIME=@SENDTIME WHERE ID=@ID";
                Coll.Add("@CONTENT", Content);
                Coll.Add("@FROMER", Fromer);
                Coll.Add("@SENDTIME", System.DateTime.Now);
                Coll.Add("@ID", ID);
                int i = data.ExecuteNonQuery(strSql, Coll);
                // Zero affected rows means no message has that ID. It is raised as an exception so
                // the caller learns of it, and it reaches the caller wrapped in LogonException
                // like any other failure.
                if (0 == i)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据时间段，科室查询回退信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindRollBackInfo(DateTime beginTime, DateTime endTime, string inHosID, string officeID)
        {
            try
            {
                // Uses a fresh access from the factory, not the injected one. The finally block
                // closes it on both success and failure.
                data = DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strInHosSql = "";
                string strLeaveHosSql = "";

                QueryParameterCollection Coll;
                DataSet de = new DataSet();

                string subSql = "";
                // The characters of MESSAGEID compared with the patient record start at a
                // different position for SQL Server than for other databases. On SQL Server,
                // characters 4 to 13 must equal INHOSID and character 15 must equal INHOSTIMES as
                // text. Otherwise characters 6 to 15 and character 17 are used.
                if (data.DatabaseType == DatabaseType.SqlServer)
                {
                    
                    subSql = " SUBSTR(E.MESSAGEID,4,10) = H.INHOSID AND  SUBSTR(E.MESSAGEID,15,1) = CAST(H.INHOSTIMES AS CHAR) ";
                }
                else
                {
                    subSql = " SUBSTR(E.MESSAGEID,6,10) = H.INHOSID AND  SUBSTR(E.MESSAGEID,17,1) = CAST(H.INHOSTIMES as CHAR) ";
                }

                // The two queries differ only in the record table, H_INHOS_RECORD or
                // H_LEAVEHOS_RECORD, and in the extra LEAVEHOSTRANSACTDATE column for the second.
                // Both use the same joins and the same SENDTIME window.
                strInHosSql =
                    " SELECT H.INHOSID,H.INHOSTIMES,TP.PATIENTNAME,TOF.OFFICE,H.ENTERHOSDATE"
                    + " ,E.SENDTIME,E.CONTENT,TOP.OPERATORNAME,TU.USERNAME"
                    + " FROM E_MESSAGE E,H_INHOS_RECORD H,T_OFFICE  TOF,"
                    + " T_OPERATOR  TOP,T_USERS  TU,T_PATIENT_INFO  TP "
                    + " WHERE " + subSql + " AND H.ENTERHOSOFFICEID = TOF.OFFICEID "
                    + " AND E.FROMER = TOP.OPERATORID "
                    + " AND H.CHARGEDOCTORID = TU.USERID "
                    + " AND H.DIAGNOSEID = TP.DIAGNOSEID "
                    + " AND E.SENDTIME BETWEEN @beginTime AND @endTime ";

                strLeaveHosSql =
                    " SELECT H.INHOSID,H.INHOSTIMES,TP.PATIENTNAME,TOF.OFFICE,H.ENTERHOSDATE,H.LEAVEHOSTRANSACTDATE"
                    + " ,E.SENDTIME,E.CONTENT,TOP.OPERATORNAME,TU.USERNAME"
                    + " FROM E_MESSAGE E,H_LEAVEHOS_RECORD H,T_OFFICE  TOF,"
                    + " T_OPERATOR  TOP,T_USERS  TU,T_PATIENT_INFO  TP "
                    + " WHERE " + subSql + " AND H.ENTERHOSOFFICEID = TOF.OFFICEID "
                    + " AND E.FROMER = TOP.OPERATORID "
                    + " AND H.CHARGEDOCTORID = TU.USERID "
                    + " AND H.DIAGNOSEID = TP.DIAGNOSEID "
                    + " AND E.SENDTIME BETWEEN @beginTime AND @endTime ";

                // Both queries share one parameter collection, so any filter added below must be
                // appended to both SQL strings to keep each query's placeholders matching the
                // shared parameters.
                Coll = new QueryParameterCollection();
                Coll.Add("@beginTime", beginTime);
                Coll.Add("@endTime", endTime);

                // A non-empty inHosID takes precedence. officeID is applied only when inHosID is
                // null or empty. With both empty, only the time window filters.
                if (inHosID !=null && inHosID != "")
                {
                    strInHosSql += " AND H.INHOSID = @inHosID";
                    strLeaveHosSql += " AND H.INHOSID = @inHosID";
                    Coll.Add("@inHosID", inHosID);
                }
                else if (officeID != null && officeID != "")
                {
                    strInHosSql += " AND H.ENTERHOSOFFICEID = @officeID";
                    strLeaveHosSql += " AND H.ENTERHOSOFFICEID = @officeID";
                    Coll.Add("@officeID", officeID);
                }
                // The results land in two tables of the same DataSet, sql_inhos and sql_leavehos,
                // which callers read by those names.
                data.ExecuteDataset(strInHosSql, Coll, de, "sql_inhos");
                data.ExecuteDataset(strLeaveHosSql, Coll, de, "sql_leavehos");

                return de;
            }
            catch (Exception ex)
            {
                // Unlike the entity methods, errors are not wrapped in LogonException here.
                throw ex;
            }
            finally
            {
                // Runs on both paths. If CreateDataAccess itself throws, data still holds its
                // previous value, and that is what is closed.
                data.Close();
            }
        }

        /// <summary>
        /// 根据时间段，科室查询病案归档回退信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindRollBackInfo_Current(DateTime beginTime, DateTime endTime, string inHosID, string officeID)
        {
            try
            {
                // Opens its own access and stores it in the data field, like FindRollBackInfo, and
                // closes it in the finally block.
                data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
                data.Open();
                string strInHosSql = "";
                string strLeaveHosSql = "";

                QueryParameterCollection Coll;
                DataSet de = new DataSet();

                string subSql = "";
                if (data.DatabaseType == Sylatro.Data.DatabaseType.SqlServer)
                {

                    subSql = " SUBSTR(E.MESSAGEID,4,10) = H.INHOSID AND  SUBSTR(E.MESSAGEID,15,1) = CAST(H.INHOSTIMES as CHAR) ";
                }
                else
                {
                    subSql = " SUBSTR(E.MESSAGEID,6,10) = H.INHOSID AND  SUBSTR(E.MESSAGEID,17,1) = CAST(H.INHOSTIMES as CHAR) ";
                }

                // Same joins as FindRollBackInfo, plus E_PATHOLOGICALFIRSTPAGE rows whose
                // ISPIGEONHOLE equals 14. The in-hospital query matches EP.CURRENTINHOSMARK to
                // H.CURRENTINHOSMARK, while the discharge query matches it to H.INHOSTIMES.
                strInHosSql =
                    " SELECT H.INHOSID,H.INHOSTIMES,TP.PATIENTNAME,TOF.OFFICE,H.ENTERHOSDATE"
                    + " ,E.SENDTIME,E.CONTENT,TOP.OPERATORNAME,TU.USERNAME"
                    + " FROM E_MESSAGE E,H_INHOS_RECORD H,T_OFFICE  TOF,E_PATHOLOGICALFIRSTPAGE  EP,"
                    + " T_OPERATOR  TOP,T_USERS  TU,T_PATIENT_INFO  TP "
                    + " WHERE" + subSql + " AND H.ENTERHOSOFFICEID = TOF.OFFICEID "
                    + " AND E.FROMER = TOP.OPERATORID "
                    + " AND H.CHARGEDOCTORID = TU.USERID "
                    + " AND H.DIAGNOSEID = TP.DIAGNOSEID "
                    + " AND E.SENDTIME BETWEEN @beginTime AND @endTime "
                    + " AND H.INHOSID = EP.INHOSID "
                    + " AND H.CURRENTINHOSMARK = EP.CURRENTINHOSMARK "
                    + " AND EP.ISPIGEONHOLE = 14";

                strLeaveHosSql =
                    " SELECT H.INHOSID,H.INHOSTIMES,TP.PATIENTNAME,TOF.OFFICE,H.ENTERHOSDATE,H.LEAVEHOSTRANSACTDATE"
                    + " ,E.SENDTIME,E.CONTENT,TOP.OPERATORNAME,TU.USERNAME"
                    + " FROM E_MESSAGE E,H_LEAVEHOS_RECORD H,T_OFFICE  TOF,E_PATHOLOGICALFIRSTPAGE  EP,"
                    + " T_OPERATOR  TOP,T_USERS  TU,T_PATIENT_INFO  TP "
                    + " WHERE " + subSql + " AND H.ENTERHOSOFFICEID = TOF.OFFICEID "
                    + " AND E.FROMER = TOP.OPERATORID "
                    + " AND H.CHARGEDOCTORID = TU.USERID "
                    + " AND H.DIAGNOSEID = TP.DIAGNOSEID "
                    + " AND E.SENDTIME BETWEEN @beginTime AND @endTime "
                    + " AND H.INHOSID = EP.INHOSID "
                    + " AND H.INHOSTIMES = EP.CURRENTINHOSMARK "
                    + " AND EP.ISPIGEONHOLE = 14";

                Coll = new QueryParameterCollection();
                Coll.Add("@beginTime", beginTime);
                Coll.Add("@endTime", endTime);

                // Same precedence as FindRollBackInfo: inHosID wins over officeID when both are
                // given.
                if (inHosID != null && inHosID != "")
                {
                    strInHosSql += " AND H.INHOSID = @inHosID";
                    strLeaveHosSql += " AND H.INHOSID = @inHosID";
                    Coll.Add("@inHosID", inHosID);
                }
                else if (officeID != null && officeID != "")
                {
                    strInHosSql += " AND H.ENTERHOSOFFICEID = @officeID";
                    strLeaveHosSql += " AND H.ENTERHOSOFFICEID = @officeID";
                    Coll.Add("@officeID", officeID);
                }
                // Fills tables named sql_inhos and sql_leavehos, the same names FindRollBackInfo
                // uses, so callers can read both reports the same way.
                data.ExecuteDataset(strInHosSql, Coll, de, "sql_inhos");
                data.ExecuteDataset(strLeaveHosSql, Coll, de, "sql_leavehos");

                return de;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                data.Close();
            }
        } 
	}
}
