/*
 * Reads and writes rows of the C_DOSAGE_MODE table through the IDataAccess given to the
 * constructor. Each row joins a DOSAGETYPE and a DOSAGEBATCH to a time window given by
 * STARTEXETIME and ENDEXETIME. The write methods send each DataRow, with a SqlStruct of SQL and
 * ParamFields, to ExecuteNonQuery, and ID is the key for updates and deletes. updateEntity picks
 * the statement from each changed row's RowState. The lookups fill a new CdosageModeData or
 * DataSet; FindAllByTime loads the whole table and keeps the first row whose window, set on the
 * day of a given time, contains that time. Failures are rethrown as LogonException with the
 * original kept as the inner exception.
 */
namespace EntityDAO.His.Common
{
    using System;
    using System.Data;
    using EntityData.His.Common;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;

    /// <summary>
    /// CdosageModeDAO
    /// </summary>
    public class CdosageModeDAO : IEntityDAO
    {
        /// <summary>
        /// data
        /// </summary>
        private IDataAccess data;
        
        /// <summary>
        /// initializes a new instance of the <see cref="CdosageModeDAO" /> class.
        /// </summary>
        public CdosageModeDAO()
        {
        }

        /// <summary>
        /// initializes a new instance of the <see cref="CdosageModeDAO" /> class.
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public CdosageModeDAO(IDataAccess data)
        {
            // All queries go through this IDataAccess. With the parameterless constructor it stays
            // null, and the first call through it throws, which is then rethrown as
            // LogonException.
            this.data = data;
        }

        #region 增删改

        /// <summary> 
        /// Entity新增操作
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Built once and reused for every row; only the row that fills the nine
                // placeholders changes from one call to the next.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO C_DOSAGE_MODE " +
                                " (ID,DOSAGETYPE,STARTEXETIME,ENDEXETIME,DOSAGEBATCH,CODENO,SPELLNO,CUSTOMNO,STROKENO) values " +
                                " (@ID,@DOSAGETYPE,@STARTEXETIME,@ENDEXETIME,@DOSAGEBATCH,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";

                sqlStruct.ParamFields = new ParamField[9];
                sqlStruct.ParamFields[0] = new ParamField("@ID", "ID");
                sqlStruct.ParamFields[1] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                sqlStruct.ParamFields[2] = new ParamField("@STARTEXETIME", "STARTEXETIME");
                sqlStruct.ParamFields[3] = new ParamField("@ENDEXETIME", "ENDEXETIME");
                sqlStruct.ParamFields[4] = new ParamField("@DOSAGEBATCH", "DOSAGEBATCH");
                sqlStruct.ParamFields[5] = new ParamField("@CODENO", "CODENO");
                sqlStruct.ParamFields[6] = new ParamField("@SPELLNO", "SPELLNO");
                sqlStruct.ParamFields[7] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                sqlStruct.ParamFields[8] = new ParamField("@STROKENO", "STROKENO");

                // One INSERT runs per row, in table order. An empty table runs nothing, a missing
                // C_DOSAGE_MODE table makes the lookup return null so the loop throws, and rows
                // inserted before a failure stay inserted.
                foreach (DataRow row in entityData.Tables["C_DOSAGE_MODE"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary> 
        /// Entity更新操作
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns null when nothing in the DataSet has changed, and then nothing
                // is written. Unchanged rows are skipped because they are not in the changes copy.
                if (entityData.GetChanges() == null) return;
                // Each GetChanges call builds a fresh copy holding only the changed rows, so the
                // rows read here belong to that copy and not to entityData.
                foreach (DataRow row in entityData.GetChanges().Tables["C_DOSAGE_MODE"].Rows)
                        {
                            // Rows whose state matches no case are passed over without a
                            // statement.
                            switch (row.RowState)
                            {
                                case DataRowState.Added:
                                    sqlStruct.SqlString = "INSERT INTO C_DOSAGE_MODE " +
                                                    " (ID,DOSAGETYPE,STARTEXETIME,ENDEXETIME,DOSAGEBATCH,CODENO,SPELLNO,CUSTOMNO,STROKENO) values " +
                                                    " (@ID,@DOSAGETYPE,@STARTEXETIME,@ENDEXETIME,@DOSAGEBATCH,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";

                                    sqlStruct.ParamFields = new ParamField[9];
                                    sqlStruct.ParamFields[0] = new ParamField("@ID", "ID");
                                    sqlStruct.ParamFields[1] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                                    sqlStruct.ParamFields[2] = new ParamField("@STARTEXETIME", "STARTEXETIME");
                                    sqlStruct.ParamFields[3] = new ParamField("@ENDEXETIME", "ENDEXETIME");
                                    sqlStruct.ParamFields[4] = new ParamField("@DOSAGEBATCH", "DOSAGEBATCH");
                                    sqlStruct.ParamFields[5] = new ParamField("@CODENO", "CODENO");
                                    sqlStruct.ParamFields[6] = new ParamField("@SPELLNO", "SPELLNO");
                                    sqlStruct.ParamFields[7] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                                    sqlStruct.ParamFields[8] = new ParamField("@STROKENO", "STROKENO");

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                case DataRowState.Deleted:
                                    sqlStruct.SqlString = "DELETE FROM C_DOSAGE_MODE WHERE ID=:ID";
                                    sqlStruct.ParamFields = new ParamField[1];
                                    sqlStruct.ParamFields[0] = new ParamField(":ID", "ID");

                                    // A Deleted row's current values cannot be read. RejectChanges
                                    // restores its original values, so ID can fill the
                                    // placeholder. This changes only the copy; the row in
                                    // entityData stays deleted.
                                    row.RejectChanges();

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                                case DataRowState.Modified:
                                    // ID appears only in the WHERE clause, so an update rewrites
                                    // the eight other columns and never changes which record a row
                                    // refers to.
                                    sqlStruct.SqlString = "UPDATE C_DOSAGE_MODE SET DOSAGETYPE=@DOSAGETYPE," +
                                                                            "STARTEXETIME=@STARTEXETIME," +
                                                                            "ENDEXETIME=@ENDEXETIME," +
                                                                            "DOSAGEBATCH=@DOSAGEBATCH," +
                                                                            "CODENO=@CODENO," +
                                                                            "SPELLNO=@SPELLNO," +
                                                                            "CUSTOMNO=@CUSTOMNO," +
                                                                            "STROKENO=@STROKENO" +
                                                    " WHERE ID=@ID";

                                    sqlStruct.ParamFields = new ParamField[9];
                                    sqlStruct.ParamFields[0] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                                    sqlStruct.ParamFields[1] = new ParamField("@STARTEXETIME", "STARTEXETIME");
                                    sqlStruct.ParamFields[2] = new ParamField("@ENDEXETIME", "ENDEXETIME");
                                    sqlStruct.ParamFields[3] = new ParamField("@DOSAGEBATCH", "DOSAGEBATCH");
                                    sqlStruct.ParamFields[4] = new ParamField("@CODENO", "CODENO");
                                    sqlStruct.ParamFields[5] = new ParamField("@SPELLNO", "SPELLNO");
                                    sqlStruct.ParamFields[6] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                                    sqlStruct.ParamFields[7] = new ParamField("@STROKENO", "STROKENO");
                                    sqlStruct.ParamFields[8] = new ParamField("@ID", "ID");

                                    data.ExecuteNonQuery(row, sqlStruct);
                                    break;
                            }
                        }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary> 
        /// Entity删除操作
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // RowState is not checked: every row in the table is used only for its ID, and an
                // ID with no stored record deletes nothing.
                sqlStruct.SqlString = "DELETE from C_DOSAGE_MODE WHERE ID=@ID";
                
                sqlStruct.ParamFields = new ParamField[1];
                sqlStruct.ParamFields[0] = new ParamField("@ID", "ID");

                // One DELETE runs per row, and deletes done before a failing row are kept.
                foreach (DataRow row in entityData.Tables["C_DOSAGE_MODE"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查找操作相关
        
        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="strKeyValue">strKeyValue</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // sqlStruct is not used in this method.
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = string.Empty;
                QueryParameterCollection parameters;
                CdosageModeData cdosageModeData = new CdosageModeData();
                sqlString = "SELECT C_DOSAGE_MODE.ID," +
                                "C_DOSAGE_MODE.DOSAGETYPE," +
                                "C_DOSAGE_MODE.STARTEXETIME," +
                                "C_DOSAGE_MODE.ENDEXETIME," +
                                "C_DOSAGE_MODE.DOSAGEBATCH," +
                                "C_DOSAGE_MODE.CODENO," +
                                "C_DOSAGE_MODE.SPELLNO," +
                                "C_DOSAGE_MODE.CUSTOMNO," +
                                "C_DOSAGE_MODE.STROKENO" +
                            " from C_DOSAGE_MODE WHERE ID=@ID";

                parameters = new QueryParameterCollection(1);
                // An ID that matches no record leaves the C_DOSAGE_MODE table of the returned
                // dataset empty.
                parameters.Add("@ID", strKeyValue);
                data.ExecuteDataset(sqlString, parameters, cdosageModeData, "C_DOSAGE_MODE");
                return cdosageModeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="KeyValue">KeyValue</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = string.Empty;
                QueryParameterCollection parameters;
                CdosageModeData cdosageModeData = new CdosageModeData();
                sqlString = "SELECT C_DOSAGE_MODE.ID," +
                                "C_DOSAGE_MODE.DOSAGETYPE," +
                                "C_DOSAGE_MODE.STARTEXETIME," +
                                "C_DOSAGE_MODE.ENDEXETIME," +
                                "C_DOSAGE_MODE.DOSAGEBATCH," +
                                "C_DOSAGE_MODE.CODENO," +
                                "C_DOSAGE_MODE.SPELLNO," +
                                "C_DOSAGE_MODE.CUSTOMNO," +
                                "C_DOSAGE_MODE.STROKENO" +
                            " from C_DOSAGE_MODE WHERE ID=@ID";
                parameters = new QueryParameterCollection(1);
                // Only the first element of KeyValue is used and any others are ignored; an empty
                // list throws at index 0, and that is rethrown as LogonException.
                parameters.Add("@ID", KeyValue[0]);

                data.ExecuteDataset(sqlString, parameters, cdosageModeData, "C_DOSAGE_MODE");
                return cdosageModeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 查找    所有数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                string sqlString = string.Empty;
                CdosageModeData cdosageModeData = new CdosageModeData();
                // Returns every row, with no WHERE or ORDER BY, so the row order is whatever the
                // database gives.
                sqlString = "SELECT * from C_DOSAGE_MODE";
                data.ExecuteDataset(sqlString, cdosageModeData, "C_DOSAGE_MODE");
                return cdosageModeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据操作时间获取该时间内的发药类型和不按发药批次
        /// </summary>
        /// <param name="operatorTime">operatorTime</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllByTime(DateTime operatorTime)
        {
            try
            {
                string sqlString = string.Empty;
                CdosageModeData cdosageModeData = new CdosageModeData();
                DataSet newCdosageModeData = new DataSet();
                // Clone copies the tables and columns but no rows, so the result has the loaded
                // table's layout and is empty if no window matches.
                newCdosageModeData = cdosageModeData.Clone();
                sqlString = "SELECT * from C_DOSAGE_MODE";
                // The whole table is loaded, and the time test below runs in code, row by row.
                data.ExecuteDataset(sqlString, cdosageModeData, "C_DOSAGE_MODE");
                for (int iRow = 0; iRow < cdosageModeData.Tables[0].Rows.Count; iRow++)
                {
                    // The date part of operatorTime is joined with the stored time text and parsed
                    // by Convert.ToDateTime. For example, operatorTime 10:30 with STARTEXETIME
                    // 08:00 and ENDEXETIME 12:00 gives start 08:00 and end 12:00 of that same day.
                    // The date string and the parse both follow the current culture, and text that
                    // cannot be parsed throws.
                    DateTime startTime = Convert.ToDateTime(operatorTime.ToLongDateString() + " " + cdosageModeData.Tables[0].Rows[iRow]["STARTEXETIME"].ToString());
                    DateTime endTime = Convert.ToDateTime(operatorTime.ToLongDateString() + " " + cdosageModeData.Tables[0].Rows[iRow]["ENDEXETIME"].ToString());
                    // The window includes its start and excludes its end: in the example above
                    // 08:00 matches and 12:00 does not.
                    if (operatorTime >= startTime && operatorTime < endTime)
                    {
                        //将数据行直接添加到新的DataSet中
                        newCdosageModeData.Tables[0].ImportRow(cdosageModeData.Tables[0].Rows[iRow]);
                        // The loop stops at the first match, so at most one row is returned even
                        // when several windows contain operatorTime; which one depends on the
                        // order the rows were loaded in.
                        break;
                    }
                }

                return newCdosageModeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取发药类型（去重后）
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAllDosageType()
        {
            try
            {
                string sqlString = string.Empty;
                DataSet cdosageModeData = new DataSet();
                // DISTINCT gives each dosage type once; NULL values, if any, form a single row.
                sqlString = "select distinct DOSAGETYPE from C_DOSAGE_MODE";
                data.ExecuteDataset(sqlString, cdosageModeData);
                return cdosageModeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取发药批次（去重后）
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAllDosageBatch()
        {
            try
            {
                string sqlString = string.Empty;
                DataSet cdosageModeData = new DataSet();
                // As with the dosage types, each batch value comes back once, in no set order, in
                // a plain DataSet whose table name ExecuteDataset chooses.
                sqlString = "select distinct DOSAGEBATCH from C_DOSAGE_MODE";
                data.ExecuteDataset(sqlString, cdosageModeData);
                return cdosageModeData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
