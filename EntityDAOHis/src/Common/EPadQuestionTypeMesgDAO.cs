/*
 * Maps E_PADQUESTION_MESG rows held in a DataSet to SQL statements, and reads them back joined
 * with E_PADQUESTION_TYPE so each result row also carries its QUESTIONTYPE text. Writes go row by
 * row through the injected IDataAccess, pairing each statement with ParamField entries that bind
 * an @-parameter to the DataRow column of the same name. Reads fill a new EPadQuestionMesgData
 * under the table name E_PADQUESTION_MESG. Every method catches any exception and rethrows it as
 * LogonException with the original message and the original exception as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
    public class EPadQuestionTypeMesgDAO : IEntityDAO
    {
       
        /// <summary>
        /// Shared by every method. It is set only by the one-argument constructor.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any later call fails with NullReferenceException, which reaches the
        /// caller wrapped in LogonException.
        /// </summary>
        public EPadQuestionTypeMesgDAO()
        {
        }

        public EPadQuestionTypeMesgDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region IEntityDAO 成员

        /// <summary>
        /// Inserts every row of the E_PADQUESTION_MESG table, whatever its RowState, using one
        /// statement reused for each row.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO E_PADQUESTION_MESG (QUESTIONMSGID,QUESTIONTYPEID,QUESTIONMSGNAME,SCORE,CODENO,SPELLNO,STROKENO,CUSTOMNO) values (@QUESTIONMSGID,@QUESTIONTYPEID,@QUESTIONMSGNAME,@SCORE,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
                sqlStruct.ParamFields = new ParamField[]{
                       new ParamField("@QUESTIONMSGID","QUESTIONMSGID") ,
new ParamField("@QUESTIONTYPEID","QUESTIONTYPEID") ,
new ParamField("@QUESTIONMSGNAME","QUESTIONMSGNAME") ,
new ParamField("@SCORE","SCORE") ,
new ParamField("@CODENO","CODENO") ,
new ParamField("@SPELLNO","SPELLNO") ,
new ParamField("@STROKENO","STROKENO") ,
new ParamField("@CUSTOMNO","CUSTOMNO") 
                };
                // Each row runs as a separate call, so a failure stops the loop at that row and is
                // rethrown after the earlier rows have been sent.
                foreach (DataRow dr in entityData.Tables["E_PADQUESTION_MESG"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Writes only pending changes, choosing INSERT, DELETE or UPDATE from each row's RowState.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try {
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges returns null when nothing was added, deleted or modified, and the
                // method then does nothing. Otherwise it returns a copy, so the steps below never
                // alter the caller's rows.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // The changes must contain this table. If only other tables changed, the lookup
                // yields null and the loop throws, which surfaces as LogonException.
                foreach (DataRow dr in changes.Tables["E_PADQUESTION_MESG"].Rows)
                {
                    // Unchanged rows are never in the changes set, and no other state has a case,
                    // so such rows would be skipped.
                    switch (dr.RowState)
                    {
                        // The SqlString and ParamFields of the one shared sqlStruct are replaced
                        // in every case before use, so a statement from the previous row is never
                        // reused.
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO E_PADQUESTION_MESG (QUESTIONMSGID,QUESTIONTYPEID,QUESTIONMSGNAME,SCORE,CODENO,SPELLNO,STROKENO,CUSTOMNO) values (@QUESTIONMSGID,@QUESTIONTYPEID,@QUESTIONMSGNAME,@SCORE,@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO)";
                            sqlStruct.ParamFields = new ParamField[]{
                                    new ParamField("@QUESTIONMSGID","QUESTIONMSGID") ,
new ParamField("@QUESTIONTYPEID","QUESTIONTYPEID") ,
new ParamField("@QUESTIONMSGNAME","QUESTIONMSGNAME") ,
new ParamField("@SCORE","SCORE") ,
new ParamField("@CODENO","CODENO") ,
new ParamField("@SPELLNO","SPELLNO") ,
new ParamField("@STROKENO","STROKENO") ,
new ParamField("@CUSTOMNO","CUSTOMNO") 
                            };
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;

                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM E_PADQUESTION_MESG WHERE QUESTIONMSGID=@QUESTIONMSGID";
                            sqlStruct.ParamFields = new ParamField[]{
                                       new ParamField("@QUESTIONMSGID","QUESTIONMSGID") 
                                };
                            // A Deleted row's current values cannot be read, so restoring it in
                            // the copy makes QUESTIONMSGID readable for the WHERE clause. This
                            // must come before the execute call.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;

                        case DataRowState.Modified:
                            // Every column except QUESTIONMSGID is rewritten. The key only selects
                            // the target row and is not in the SET list.
                            sqlStruct.SqlString = "UPDATE E_PADQUESTION_MESG SET CODENO=@CODENO,QUESTIONTYPEID=@QUESTIONTYPEID,QUESTIONMSGNAME=@QUESTIONMSGNAME,SCORE=@SCORE,CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE QUESTIONMSGID=@QUESTIONMSGID";
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField("@CODENO","CODENO") ,
new ParamField("@QUESTIONTYPEID","QUESTIONTYPEID") ,
new ParamField("@QUESTIONMSGNAME","QUESTIONMSGNAME") ,
new ParamField("@SCORE","SCORE") ,
new ParamField("@CUSTOMNO","CUSTOMNO") ,
new ParamField("@SPELLNO","SPELLNO") ,
new ParamField("@STROKENO","STROKENO") ,
new ParamField("@QUESTIONMSGID","QUESTIONMSGID") 
                            };
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by QUESTIONMSGID for every row in the table, regardless of RowState. Only that
        /// column is read from each row.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try {

                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM E_PADQUESTION_MESG WHERE QUESTIONMSGID=@QUESTIONMSGID";
                sqlStruct.ParamFields = new ParamField[]{
                       new ParamField("@QUESTIONMSGID","QUESTIONMSGID") 
                };
                foreach (DataRow dr in entityData.Tables["E_PADQUESTION_MESG"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Looks up one message by its id. The inner join means a message whose QUESTIONTYPEID has
        /// no matching type row is not returned, and an empty table comes back instead.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try {

                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                EPadQuestionMesgData entityData=new EPadQuestionMesgData();
                strSql = "SELECT MSG.*,TYPE.QUESTIONTYPE FROM E_PADQUESTION_MESG MSG,E_PADQUESTION_TYPE TYPE WHERE MSG.QUESTIONTYPEID=TYPE.QUESTIONTYPEID AND MSG.QUESTIONMSGID=@QUESTIONMSGID ";                       
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@QUESTIONMSGID", strKeyValue);
                data.ExecuteDataset(strSql, parameter, entityData, "E_PADQUESTION_MESG");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Only KeyValue[0] is used, and any other elements are ignored. An empty list throws
        /// ArgumentOutOfRangeException, wrapped in LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                EPadQuestionMesgData entityData=new EPadQuestionMesgData();
                strSql = "SELECT MSG.*,TYPE.QUESTIONTYPE FROM E_PADQUESTION_MESG MSG,E_PADQUESTION_TYPE TYPE WHERE MSG.QUESTIONTYPEID=TYPE.QUESTIONTYPEID AND MSG.QUESTIONMSGID=@QUESTIONMSGID";   
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@QUESTIONMSGID", KeyValue[0]);
                data.ExecuteDataset(strSql, parameter, entityData, "E_PADQUESTION_MESG");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Finds messages where SPELLNO, CUSTOMNO, CODENO or QUESTIONMSGNAME contains the input. A
        /// null input throws on ToLower and is wrapped.
        /// </summary>
        public DataSet FindTemplateData(string pinyin)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                EPadQuestionMesgData entityData = new EPadQuestionMesgData();
                // Each column is matched against both the lower-case and the upper-case pattern.
                // For example, "ab" tries "%ab%" and "%AB%". A stored value such as "Ab" matches
                // neither unless the database compares case-insensitively.
                strSql = "SELECT MSG.*,TYPE.QUESTIONTYPE FROM E_PADQUESTION_MESG MSG,E_PADQUESTION_TYPE TYPE WHERE MSG.QUESTIONTYPEID=TYPE.QUESTIONTYPEID " + " AND (MSG.SPELLNO LIKE @SPELLNOLOWER OR MSG.CUSTOMNO LIKE @SPELLNOLOWER OR MSG.CODENO LIKE @SPELLNOLOWER OR MSG.QUESTIONMSGNAME LIKE " + " @SPELLNOLOWER " + " OR MSG.SPELLNO LIKE @SPELLNOUPPER OR MSG.CUSTOMNO LIKE @SPELLNOUPPER OR MSG.CODENO LIKE @SPELLNOUPPER OR MSG.QUESTIONMSGNAME LIKE " + " @SPELLNOUPPER)";
                QueryParameterCollection parameter = new QueryParameterCollection(2);
                // The input is not escaped, so any % or _ it contains also acts as a LIKE
                // wildcard.
                parameter.Add("@SPELLNOLOWER", "%" + pinyin.ToLower() + "%");
                parameter.Add("@SPELLNOUPPER", "%" + pinyin.ToUpper() + "%");
                data.ExecuteDataset(strSql, parameter, entityData, "E_PADQUESTION_MESG");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns every message that has a matching type, sorted by type id and then message id.
        /// Because this query takes no parameters, it uses the ExecuteDataset overload without a
        /// parameter collection.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                EPadQuestionMesgData entityData=new EPadQuestionMesgData();
                strSql = "SELECT MSG.*,TYPE.QUESTIONTYPE FROM E_PADQUESTION_MESG MSG,E_PADQUESTION_TYPE TYPE WHERE MSG.QUESTIONTYPEID=TYPE.QUESTIONTYPEID ORDER BY MSG.QUESTIONTYPEID,MSG.QUESTIONMSGID ASC";                       
                 data.ExecuteDataset(strSql, entityData,"E_PADQUESTION_MESG");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Filters on the type's QUESTIONTYPE text rather than on QUESTIONTYPEID, so the caller
        /// passes the name as stored in E_PADQUESTION_TYPE.
        /// </summary>
        public DataSet FindAllBYQuestionType(string QuestionType)
        {
            try {

                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                EPadQuestionMesgData entityData=new EPadQuestionMesgData();
                strSql = "SELECT MSG.*,TYPE.QUESTIONTYPE FROM E_PADQUESTION_MESG MSG,E_PADQUESTION_TYPE TYPE WHERE MSG.QUESTIONTYPEID=TYPE.QUESTIONTYPEID AND TYPE.QUESTIONTYPE=@QUESTIONTYPE ORDER BY MSG.QUESTIONTYPEID,MSG.QUESTIONMSGID ASC";        
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@QUESTIONTYPE", QuestionType);              
                data.ExecuteDataset(strSql,parameter,entityData,"E_PADQUESTION_MESG");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

       
    }
}
