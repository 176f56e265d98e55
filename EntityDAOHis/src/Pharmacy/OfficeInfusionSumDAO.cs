/*
 * Reads and writes rows of the P_OFFICEINFUSIONSUM table through an injected IDataAccess, where a
 * record is identified by OPERATORID, OPERATEDATE and OFFICEID together. The write methods take a
 * DataSet whose P_OFFICEINFUSIONSUM table holds the rows, bind column values to SQL parameters
 * through ParamField pairs, and run one statement per row; a statement that affects no row raises
 * an exception. Every method catches any exception and rethrows it as LogonException, keeping the
 * same message and the original as inner exception. The query methods fill and return a new
 * DataSet.
 */
namespace EntityDAO.His.Pharmacy
{
    using EntityData.His.Pharmacy;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Collections;
    using System.Data;

    public class OfficeInfusionSumDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor; every method here calls through it, so an instance
        /// built with the parameterless constructor fails on its first call, and the catch blocks
        /// surface that as LogonException.
        /// </summary>
        private IDataAccess data;

        public OfficeInfusionSumDAO()
        {
        }

        public OfficeInfusionSumDAO(IDataAccess data)
        {
            this.data = data;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                int intResult = 0;
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "INSERT INTO P_OFFICEINFUSIONSUM (OFFICEID,OPERATORID,OPERATEDATE,STARTTIME,ENDTIME,SUMSTATE) values (@OFFICEID,@OPERATORID,@OPERATEDATE,@STARTTIME,@ENDTIME,@SUMSTATE)";

                // Each ParamField pairs an SQL parameter name with a column name of the row handed
                // to ExecuteNonQuery, so a column rename must be made both here and in the SQL
                // text.
                ParamField[] parameFields = new ParamField[]{
                    new ParamField("@OFFICEID","OFFICEID"),
                    new ParamField("@OPERATORID","OPERATORID"),
                    new ParamField("@OPERATEDATE","OPERATEDATE"),
                    new ParamField("@STARTTIME","STARTTIME"),
                    new ParamField("@ENDTIME","ENDTIME"),
                    new ParamField("@SUMSTATE","SUMSTATE")};

                sqlStruct.ParamFields = parameFields;
                // One SqlStruct is shared by all rows, and rows are inserted whatever their
                // RowState, so Unchanged rows are sent as INSERTs too.
                foreach (DataRow entityRow in entityData.Tables["P_OFFICEINFUSIONSUM"].Rows)
                {                    
                    intResult = data.ExecuteNonQuery(entityRow, sqlStruct);

                    // An insert that reports zero affected rows stops the loop at that row; rows
                    // earlier in the table have already been executed.
                    if (0 == intResult)
                    {
                        throw new Exception("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is kept as is, so callers see the same text whether the failure came
                // from the zero-row check or from the data layer.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                int intResult = 0;
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns a copy holding only Added, Deleted and Modified rows, so
                // Unchanged rows are skipped and nothing done in this loop touches the caller's
                // DataSet. With no pending changes it returns null, and the resulting
                // NullReferenceException reaches the caller as LogonException.
                foreach (DataRow entityRow in entityData.GetChanges().Tables["P_OFFICEINFUSIONSUM"].Rows)
                {
                    switch (entityRow.RowState)
                    {
                        case DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO P_OFFICEINFUSIONSUM (OFFICEID,OPERATORID,OPERATEDATE,STARTTIME,ENDTIME,SUMSTATE) values (@OFFICEID,@OPERATORID,@OPERATEDATE,@STARTTIME,@ENDTIME,@SUMSTATE)";

                            // parameFields is declared in this case but is in scope for the whole
                            // switch block, which is why the Deleted and Modified cases assign it
                            // without a declaration.
                            ParamField[] parameFields = new ParamField[]{
                    new ParamField("@OFFICEID","OFFICEID"),
                    new ParamField("@OPERATORID","OPERATORID"),
                    new ParamField("@OPERATEDATE","OPERATEDATE"),
                    new ParamField("@STARTTIME","STARTTIME"),
                    new ParamField("@ENDTIME","ENDTIME"),
                    new ParamField("@SUMSTATE","SUMSTATE")};

                            sqlStruct.ParamFields = parameFields;
                            intResult = data.ExecuteNonQuery(entityRow, sqlStruct);

                            if (0 == intResult)
                            {
                                throw new Exception("数据插入失败!");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM P_OFFICEINFUSIONSUM WHERE OPERATORID=@OPERATORID AND OPERATEDATE=@OPERATEDATE AND OFFICEID=@OFFICEID";
                            parameFields = new ParamField[] {
                     new ParamField("@OPERATORID","OPERATORID"),
                     new ParamField("@OPERATEDATE","OPERATEDATE"),
                     new ParamField("@OFFICEID","OFFICEID")
                     };
                            sqlStruct.ParamFields = parameFields;
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // brings back its original values before the key columns are bound.
                            // This happens on the GetChanges copy, not on the caller's row.
                            entityRow.RejectChanges();

                            intResult = data.ExecuteNonQuery(entityRow, sqlStruct);

                            if (0 == intResult)
                            {
                                throw new Exception("数据删除失败!");
                            }
                            break;
                        case DataRowState.Modified:
                            // Only STARTTIME, ENDTIME and SUMSTATE change; the three key columns
                            // appear only in the WHERE clause, so changing a key value in a
                            // Modified row targets the record with the new key rather than moving
                            // the old one.
                            sqlStruct.SqlString = "UPDATE P_OFFICEINFUSIONSUM SET STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,SUMSTATE = @SUMSTATE WHERE OPERATORID=@OPERATORID AND OPERATEDATE=@OPERATEDATE AND OFFICEID=@OFFICEID";
                            parameFields = new ParamField[] {
                     new ParamField("@STARTTIME","STARTTIME"),
                     new ParamField("@ENDTIME","ENDTIME"),
                     new ParamField("@OPERATORID","OPERATORID"),
                     new ParamField("@OPERATEDATE","OPERATEDATE"),
                     new ParamField("@OFFICEID","OFFICEID"),
                     new ParamField("@SUMSTATE","SUMSTATE")
                     };
                            sqlStruct.ParamFields = parameFields;

                            intResult = data.ExecuteNonQuery(entityRow, sqlStruct);

                            if (0 == intResult)
                            {
                                throw new Exception("数据更新失败!");
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                int intResult = 0;
                SqlStruct sqlStruct = new SqlStruct();
                // The key is the same three columns the update uses, so each row's current
                // OPERATORID, OPERATEDATE and OFFICEID pick the record to remove.
                sqlStruct.SqlString = "DELETE FROM P_OFFICEINFUSIONSUM WHERE OPERATORID=@OPERATORID AND OPERATEDATE=@OPERATEDATE AND OFFICEID=@OFFICEID";

                ParamField[] parameFields = new ParamField[] {
                     new ParamField("@OPERATORID","OPERATORID"),
                     new ParamField("@OPERATEDATE","OPERATEDATE"),
                     new ParamField("@OFFICEID","OFFICEID")
                     };

                sqlStruct.ParamFields = parameFields;
                // Every row of the table is deleted regardless of RowState, and the first one that
                // matches no record ends the loop with an exception.
                foreach (DataRow entityRow in entityData.Tables["P_OFFICEINFUSIONSUM"].Rows)
                {
                    intResult = data.ExecuteNonQuery(entityRow, sqlStruct);

                    if (0 == intResult)
                    {
                        throw new Exception("数据删除失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strCommandText = "";
                QueryParameterCollection queryParams;
                // The result is the typed OfficeInfusionSumData, filled into its
                // P_OFFICEINFUSIONSUM table, so callers can cast the returned DataSet.
                OfficeInfusionSumData entityData = new OfficeInfusionSumData();

                strCommandText = "SELECT P_OFFICEINFUSIONSUM.OFFICEID,P_OFFICEINFUSIONSUM.OPERATORID,P_OFFICEINFUSIONSUM.OPERATEDATE,P_OFFICEINFUSIONSUM.STARTTIME,P_OFFICEINFUSIONSUM.ENDTIME,SUMSTATE from P_OFFICEINFUSIONSUM WHERE OPERATORID=@OPERATORID AND OPERATEDATE=@OPERATEDATE AND OFFICEID=@OFFICEID";

                queryParams = new QueryParameterCollection(3);
                queryParams.Add("@OPERATORID", strKeyValue);
                queryParams.Add("@OPERATEDATE", strKeyValue);
                queryParams.Add("@OFFICEID", strKeyValue);
                data.ExecuteDataset(strCommandText, queryParams, entityData, "P_OFFICEINFUSIONSUM");

                return entityData;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strCommandText = "";
                QueryParameterCollection queryParams;
                OfficeInfusionSumData entityData = new OfficeInfusionSumData();

                strCommandText = "SELECT P_OFFICEINFUSIONSUM.OFFICEID,P_OFFICEINFUSIONSUM.OPERATORID,P_OFFICEINFUSIONSUM.OPERATEDATE,P_OFFICEINFUSIONSUM.STARTTIME,P_OFFICEINFUSIONSUM.ENDTIME,SUMSTATE from P_OFFICEINFUSIONSUM WHERE OPERATORID=@OPERATORID AND OPERATEDATE=@OPERATEDATE AND OFFICEID=@OFFICEID";

                queryParams = new QueryParameterCollection(3);

                // The list must hold at least three items in the order operator, operate date,
                // office; a shorter list throws ArgumentOutOfRangeException, which comes back as
                // LogonException.
                queryParams.Add("@OPERATORID", KeyValue[0]);
                queryParams.Add("@OPERATEDATE", KeyValue[1]);
                queryParams.Add("@OFFICEID", KeyValue[2]);

                data.ExecuteDataset(strCommandText, queryParams, entityData, "P_OFFICEINFUSIONSUM");

                return entityData;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据部门ID得到部门汇总结束时间
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeSumDateTime(string officeId)
        {
            try
            {
                string selectTxt = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                DataSet ds = new DataSet();

                // MAX returns a single row even when the office has no records; in that case
                // ENDTIME holds DBNull, so callers must test for it rather than for an empty
                // table.
                selectTxt = @"SELECT MAX(ENDTIME)  ENDTIME FROM P_OFFICEINFUSIONSUM WHERE OFFICEID = :OFFICEID";
                queryParams.Add(":OFFICEID", officeId);

                data.ExecuteDataset(selectTxt, queryParams, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到部门汇总信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOfficeSumInfo(string officeId, DateTime endTime)
        {
            try
            {
                string selectTxt = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                DataSet ds = new DataSet();

                selectTxt = @"SELECT * FROM P_OFFICEINFUSIONSUM WHERE OFFICEID = :OFFICEID AND DATE(ENDTIME) = :ENDTIME";
                queryParams.Add(":OFFICEID", officeId);
                // Both sides drop the time of day: an endTime of 15:40 matches every record whose
                // ENDTIME falls on that same calendar day.
                queryParams.Add(":ENDTIME", endTime.Date);

                data.ExecuteDataset(selectTxt, queryParams, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据部门ID查询统汇总表信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeInfo(string officeId)
        {
            try
            {
                string selectTxt = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection();
                DataSet ds = new DataSet();

                // Newest OPERATEDATE first, so row 0 of the result is the latest summary for the
                // office.
                selectTxt = @"SELECT * FROM P_OFFICEINFUSIONSUM WHERE OFFICEID = :OFFICEID ORDER BY OPERATEDATE DESC";
                queryParams.Add(":OFFICEID", officeId);

                data.ExecuteDataset(selectTxt, queryParams, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据部门ID和开始时间查询统汇总表信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public DataSet FindOfficeInfo(string officeId, DateTime startTime)
        {
            try
            {
                string selectTxt = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection();
                DataSet ds = new DataSet();

                // The comparison is strict and by date only, so a record whose STARTTIME falls on
                // the same day as startTime is excluded; only later days qualify.
                selectTxt = @"SELECT * FROM P_OFFICEINFUSIONSUM WHERE OFFICEID = :OFFICEID AND DATE(STARTTIME) > :STARTTIME ORDER BY OPERATEDATE DESC";
                queryParams.Add(":OFFICEID", officeId);
                queryParams.Add(":STARTTIME", startTime.Date);

                data.ExecuteDataset(selectTxt, queryParams, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
