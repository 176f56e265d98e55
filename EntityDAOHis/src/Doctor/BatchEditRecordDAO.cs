/*
 * Reads and writes rows of the C_BATCHEDITRECORD table through an IDataAccess supplied at
 * construction, passing data in and out as DataSets that hold a table of that name. A record is
 * identified by the four columns INHOSID, CURRENTINHOSMARK, PARENTNO and OPERATEDATE, which the
 * keyed delete, keyed update and key lookups use as their WHERE clause. insertEntity and
 * deleteEntity send every row of the passed table, while updateEntity sends only changed rows and
 * chooses INSERT, DELETE or UPDATE from each row's state. ACTIVESTATE 0 is what the two query
 * methods select, and UpdateStateByParentNo sets matching records to 1, which removes them from
 * those results. Every method rethrows any failure as a LogonException that carries the original
 * message and the original exception as its inner exception.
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
    public class BatchEditRecordDAO:IEntityDAO
    {

        /// <summary>
        /// Used by every method that reaches the database; the parameterless constructor leaves it
        /// null, so an instance needs the IDataAccess constructor first, or such calls fail with a
        /// wrapped NullReferenceException.
        /// </summary>
        private IDataAccess data;
        public BatchEditRecordDAO()
        {
        }
        public BatchEditRecordDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="entitydata">entityData.Tables：
        /// BatchEditRecord BatchEditRecord中的所有列与传入参数同名
        /// </param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row: each ParamField pairs a SQL parameter name with
                // the column of the row whose value is bound to it, here all twelve inserted
                // columns.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString
                    = @"INSERT INTO C_BATCHEDITRECORD (INHOSID,CURRENTINHOSMARK,PARENTNO,ORIBATCH,CURRENTBATCH,ORICONFIGMODE,CURRENTCONFIGMODE,EDITTYPE,OPERATORID,OPERATEDATE,ACTIVESTATE,EXECDATE) values (@INHOSID,@CURRENTINHOSMARK,@PARENTNO,@ORIBATCH,@CURRENTBATCH,@ORICONFIGMODE,@CURRENTCONFIGMODE,@EDITTYPE,@OPERATORID,@OPERATEDATE,@ACTIVESTATE,@EXECDATE)";
                sqlStruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField("@PARENTNO", "PARENTNO"),new ParamField("@ORIBATCH", "ORIBATCH"),new ParamField("@CURRENTBATCH", "CURRENTBATCH"),new ParamField("@ORICONFIGMODE", "ORICONFIGMODE"),new ParamField("@CURRENTCONFIGMODE", "CURRENTCONFIGMODE"),new ParamField("@EDITTYPE", "EDITTYPE"),new ParamField("@OPERATORID", "OPERATORID"),new ParamField("@OPERATEDATE", "OPERATEDATE"),new ParamField("@ACTIVESTATE", "ACTIVESTATE"),new ParamField("@EXECDATE", "EXECDATE")};

                // Each row is inserted whatever its RowState, one ExecuteNonQuery per row; if the
                // DataSet has no table named C_BATCHEDITRECORD the indexer returns null and the
                // loop throws, which the catch below wraps.
                foreach (DataRow row in entityData.Tables["C_BATCHEDITRECORD"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                // Wrapping keeps the original exception as InnerException, so callers catch
                // LogonException but can still reach the underlying database or data error.
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="entityData">entityData.Tables：
        /// BatchEditRecord BatchEditRecord中的所有列与传入参数同名
        /// </param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
            // sqlStruct is reused across rows, and each case below overwrites both SqlString and
            // ParamFields before executing, so no row runs with the previous row's statement or
            // parameter list.
            SqlStruct sqlStruct = new SqlStruct();
            // GetChanges returns only added, deleted and modified rows, so unchanged rows never
            // reach the database. When nothing has changed it returns null, and the method
            // does nothing.
            DataSet changes = entityData.GetChanges();
            if (changes == null)
            {
                return;
            }
            // changes is a separate copy, so RejectChanges below does not touch the caller's
            // DataSet; this method also never calls AcceptChanges, so the caller's rows keep their
            // Added, Modified or Deleted states after a successful call.
            foreach (DataRow row in changes.Tables["C_BATCHEDITRECORD"].Rows)
            {
                            // The row's state alone picks the statement; a state with no matching
                            // case is skipped without error.
                            switch (row.RowState) 
                                {
                                case DataRowState.Added:
                                    sqlStruct.SqlString
                                        = @"INSERT INTO C_BATCHEDITRECORD (INHOSID,CURRENTINHOSMARK,PARENTNO,ORIBATCH,CURRENTBATCH,ORICONFIGMODE,CURRENTCONFIGMODE,EDITTYPE,OPERATORID,OPERATEDATE,ACTIVESTATE,EXECDATE) values (@INHOSID,@CURRENTINHOSMARK,@PARENTNO,@ORIBATCH,@CURRENTBATCH,@ORICONFIGMODE,@CURRENTCONFIGMODE,@EDITTYPE,@OPERATORID,@OPERATEDATE,@ACTIVESTATE,@EXECDATE)";
                                    sqlStruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField("@PARENTNO", "PARENTNO"),new ParamField("@ORIBATCH", "ORIBATCH"),new ParamField("@CURRENTBATCH", "CURRENTBATCH"),new ParamField("@ORICONFIGMODE", "ORICONFIGMODE"),new ParamField("@CURRENTCONFIGMODE", "CURRENTCONFIGMODE"),new ParamField("@EDITTYPE", "EDITTYPE"),new ParamField("@OPERATORID", "OPERATORID"),new ParamField("@OPERATEDATE", "OPERATEDATE"),new ParamField("@ACTIVESTATE", "ACTIVESTATE"),new ParamField("@EXECDATE", "EXECDATE")};

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                case DataRowState.Deleted:
                                    sqlStruct.SqlString 
                                        = @"DELETE C_BATCHEDITRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND OPERATEDATE=@OPERATEDATE";
                                    sqlStruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField("@PARENTNO", "PARENTNO"),new ParamField("@OPERATEDATE", "OPERATEDATE")};
                                    // A Deleted row's current values cannot be read, so
                                    // RejectChanges returns this copied row to its original
                                    // values, letting the four key columns be bound to the DELETE
                                    // parameters.
                                    row.RejectChanges();
                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                case DataRowState.Modified:
                                    sqlStruct.SqlString 
                                        = @"UPDATE C_BATCHEDITRECORD SET ORIBATCH=@ORIBATCH,CURRENTBATCH=@CURRENTBATCH,ORICONFIGMODE=@ORICONFIGMODE,CURRENTCONFIGMODE=@CURRENTCONFIGMODE,EDITTYPE=@EDITTYPE,OPERATORID=@OPERATORID,ACTIVESTATE=@ACTIVESTATE,EXECDATE=@EXECDATE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND OPERATEDATE=@OPERATEDATE";
                                    // The four key columns appear only in the WHERE clause, so the
                                    // update never changes a record's identity; the other eight
                                    // columns are overwritten with the row's current values.
                                    sqlStruct.ParamFields = new ParamField[] { new ParamField("@ORIBATCH", "ORIBATCH"),new ParamField("@CURRENTBATCH", "CURRENTBATCH"),new ParamField("@ORICONFIGMODE", "ORICONFIGMODE"),new ParamField("@CURRENTCONFIGMODE", "CURRENTCONFIGMODE"),new ParamField("@EDITTYPE", "EDITTYPE"),new ParamField("@OPERATORID", "OPERATORID"),new ParamField("@INHOSID", "INHOSID"),new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField("@PARENTNO", "PARENTNO"),new ParamField("@OPERATEDATE", "OPERATEDATE"),new ParamField("@ACTIVESTATE", "ACTIVESTATE"),new ParamField("@EXECDATE", "EXECDATE")};
                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                }
            }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="entityData">
        /// entityData.Tables：
        /// BatchEditRecord BatchEditRecord中的所有列与传入参数同名
        /// </param>		
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString
                    = @"DELETE C_BATCHEDITRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND OPERATEDATE=@OPERATEDATE";
                // Only the four key columns are bound, so other columns in the passed rows have no
                // effect on which record is removed.
                sqlStruct.ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"),new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),new ParamField("@PARENTNO", "PARENTNO"),new ParamField("@OPERATEDATE", "OPERATEDATE")};

                foreach (DataRow row in entityData.Tables["C_BATCHEDITRECORD"].Rows)
                {        
                    // The affected-row count is not checked, so a row that matches no record
                    // deletes nothing and raises no error here.
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            };
        }
        /// <summary>
        /// 按主键查询(一个主键字段)
        /// </summary>
        /// <param name="strKeyValue">String 主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
            SqlStruct sqlStruct = new SqlStruct();

            string strsql = "";
                strsql = @"SELECT * from C_BATCHEDITRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND OPERATEDATE=@OPERATEDATE";

                QueryParameterCollection parameters = new QueryParameterCollection(4);//4为参数个数
                parameters.Add("@INHOSID", strKeyValue);
                parameters.Add("@CURRENTINHOSMARK", strKeyValue);
                parameters.Add("@PARENTNO", strKeyValue);
                parameters.Add("@OPERATEDATE", strKeyValue);
            // Results fill a new BatchEditRecordData under the table name C_BATCHEDITRECORD, and
            // that object is returned as the DataSet.
            BatchEditRecordData batchEditRecorddata = new BatchEditRecordData();
                data.ExecuteDataset(strsql, parameters, batchEditRecorddata, "C_BATCHEDITRECORD");
                return batchEditRecorddata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 按主键查询(多个主键字段)
        /// </summary>
        /// <param name="KeyValue">ArrayList 主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
            SqlStruct sqlStruct = new SqlStruct();

            string strsql = "";
                strsql = @"SELECT * from C_BATCHEDITRECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND OPERATEDATE=@OPERATEDATE";

                QueryParameterCollection parameters = new QueryParameterCollection(4);//4为参数个数
                // KeyValue must hold at least four items in the order INHOSID, CURRENTINHOSMARK,
                // PARENTNO, OPERATEDATE; a shorter list makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, which is rethrown as LogonException.
                parameters.Add("@INHOSID", KeyValue[0]);
                parameters.Add("@CURRENTINHOSMARK", KeyValue[1]);
                parameters.Add("@PARENTNO", KeyValue[2]);
                parameters.Add("@OPERATEDATE", KeyValue[3]);
            // As in the single-value overload, the query fills a new BatchEditRecordData under the
            // table name C_BATCHEDITRECORD, which is returned.
            BatchEditRecordData batchEditRecorddata = new BatchEditRecordData();
                data.ExecuteDataset(strsql, parameters, batchEditRecorddata, "C_BATCHEDITRECORD");
                return batchEditRecorddata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        
        public void UpdateStateByParentNo(string InHosID,string CurrentInHosMark, string ParentNo, string Batch, DateTime ExecDate)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string strsql = "";
                // Sets ACTIVESTATE to 1 on the records for the given INHOSID, CURRENTINHOSMARK and
                // PARENTNO whose ORIBATCH, not CURRENTBATCH, equals Batch and whose EXECDATE,
                // after the database's TIME function, equals ExecDate.
                strsql = @"UPDATE C_BATCHEDITRECORD SET ACTIVESTATE = 1 WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK AND PARENTNO = @PARENTNO AND ORIBATCH = @ORIBATCH AND TIME(EXECDATE) = @EXECDATE";

                QueryParameterCollection parameters = new QueryParameterCollection(5);//5为参数个数
                parameters.Add("@INHOSID", InHosID);
                parameters.Add("@CURRENTINHOSMARK", CurrentInHosMark);
                parameters.Add("@PARENTNO", ParentNo);
                parameters.Add("@ORIBATCH", Batch);
                parameters.Add("@EXECDATE", ExecDate);
                BatchEditRecordData batchEditRecorddata = new BatchEditRecordData();
                int iRs = 0;
                // The affected-row count is stored but not returned, so callers cannot tell from
                // this method whether any record matched.
                iRs = data.ExecuteNonQuery(strsql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            } 
        }
        
        /// <summary>
        /// 查询所有有效的记录
        /// </summary>
        public DataSet QuaryAllActive()
        {
            try
            {
                string strsql = "";
                // ACTIVESTATE 0 is the value this method and QuaryAllActiveByInHosID select, so
                // records set to 1 by UpdateStateByParentNo drop out of both; the query has no
                // parameters, so the ExecuteDataset overload without a parameter collection is
                // used.
                strsql = @"SELECT * FROM C_BATCHEDITRECORD WHERE ACTIVESTATE = 0";

                BatchEditRecordData batchEditRecorddata = new BatchEditRecordData();
                data.ExecuteDataset(strsql, batchEditRecorddata, "C_BATCHEDITRECORD");
                return batchEditRecorddata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询当前病人所有有效的记录
        /// </summary>
        public DataSet QuaryAllActiveByInHosID(string InHosID, string CurrentInHosMark)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strsql = "";
                // Applies the same ACTIVESTATE 0 filter, narrowed to the records whose INHOSID and
                // CURRENTINHOSMARK both match the arguments.
                strsql = @"SELECT * FROM C_BATCHEDITRECORD WHERE ACTIVESTATE = 0 AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";

                QueryParameterCollection parameters = new QueryParameterCollection(2);//2为参数个数
                parameters.Add("@INHOSID", InHosID);
                parameters.Add("@CURRENTINHOSMARK", CurrentInHosMark);
                BatchEditRecordData batchEditRecorddata = new BatchEditRecordData();
                // The result is returned in a new BatchEditRecordData under the table name
                // C_BATCHEDITRECORD, the same shape the other query methods return.
                data.ExecuteDataset(strsql, parameters, batchEditRecorddata, "C_BATCHEDITRECORD");
                return batchEditRecorddata;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
