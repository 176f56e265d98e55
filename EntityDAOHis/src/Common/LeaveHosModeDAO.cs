/*
 * Persists rows of the H_LEAVEHOS_MODE table held in a DataSet, using colon-prefixed parameters
 * that ParamField pairs link to DataRow columns of the same name. insertEntity, updateEntity and
 * deleteEntity walk the H_LEAVEHOS_MODE table of the given DataSet. They choose the statement
 * either by method or by each row's RowState. Each stops with a LogonException at the first row
 * that affects no database rows. The Find methods load matching rows into a new LeaveHosModeData
 * under the table name H_LEAVEHOS_MODE.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    public class LeaveHosModeDAO : IEntityDAO
    {
        private IDataAccess data;

        /// <summary>
        /// Leaves data unassigned; only the overload taking an IDataAccess sets it.
        /// </summary>
        public LeaveHosModeDAO()
        {
        }
        public LeaveHosModeDAO(IDataAccess data)
        {
            this.data = data;
        }


        public void insertEntity(DataSet entityData)
        {
            try
            {
                #region H_LEAVEHOS_MODE
                SqlStruct s = new SqlStruct();
                #region INSERT语句
                s.SqlString = "INSERT INTO H_LEAVEHOS_MODE (LEAVEMODEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEAVEMODE) values (:LEAVEMODEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEAVEMODE)";

                s.ParamFields = new ParamField[] {
  new ParamField(":LEAVEMODEID","LEAVEMODEID"),
  new ParamField(":CODENO","CODENO"),
  new ParamField(":SPELLNO","SPELLNO"),
  new ParamField(":CUSTOMNO","CUSTOMNO"),
  new ParamField(":STROKENO","STROKENO"),
  new ParamField(":LEAVEMODE","LEAVEMODE"),};
                #endregion;
                int rowsAffected;
                // Only rows in the Added state are sent; unchanged, modified and deleted rows in
                // the table are passed over.
                foreach (DataRow dataRow in entityData.Tables["H_LEAVEHOS_MODE"].Rows)
                {
                    if (dataRow.RowState == DataRowState.Added)
                    {
                        rowsAffected = data.ExecuteNonQuery(dataRow, s);
                        // Zero affected rows counts as failure. The LogonException thrown here is
                        // caught below and wrapped once more with the same message.
                        if (rowsAffected == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }


                };
                #endregion
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when nothing has changed, which ends the call before any
                // SQL runs. Otherwise it returns a fresh copy holding only Added, Modified and
                // Deleted rows, and the second call below builds another such copy for the loop.
                if (entityData.GetChanges() == null)
                    return;

                #region H_LEAVEHOS_MODE
                // One SqlStruct is reused, with SqlString and ParamFields reset in each case
                // before the row is executed.
                SqlStruct s = new SqlStruct();
                foreach (DataRow dataRow in entityData.GetChanges().Tables["H_LEAVEHOS_MODE"].Rows)
                {
                    switch (dataRow.RowState)
                    {
                        case DataRowState.Added:
                            #region INSERT语句
                            s.SqlString = "INSERT INTO H_LEAVEHOS_MODE (LEAVEMODEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,LEAVEMODE) values (:LEAVEMODEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:LEAVEMODE)";

                            s.ParamFields = new ParamField[] {
  new ParamField(":LEAVEMODEID","LEAVEMODEID"),
  new ParamField(":CODENO","CODENO"),
  new ParamField(":SPELLNO","SPELLNO"),
  new ParamField(":CUSTOMNO","CUSTOMNO"),
  new ParamField(":STROKENO","STROKENO"),
  new ParamField(":LEAVEMODE","LEAVEMODE"),};
                            #endregion;
                            int rowsAffected;
                            rowsAffected = data.ExecuteNonQuery(dataRow, s);
                            if (rowsAffected == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }

                            break;
                        case DataRowState.Deleted:
                            #region DELETE语句
                            s.SqlString = "DELETE FROM H_LEAVEHOS_MODE WHERE LEAVEMODEID=:LEAVEMODEID";

                            s.ParamFields = new ParamField[] {
  new ParamField(":LEAVEMODEID","LEAVEMODEID")};
                            #endregion;
                            // A deleted row's current values cannot be read, so this row is
                            // restored to its original values to let LEAVEMODEID be bound. Because
                            // the row belongs to the GetChanges copy, entityData itself keeps the
                            // row as deleted.
                            dataRow.RejectChanges();
                            int delRowsAffected;
                            delRowsAffected = data.ExecuteNonQuery(dataRow, s);
                            if (delRowsAffected == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            #region UPDATE语句
                            // LEAVEMODEID is the key in the WHERE clause and is never itself
                            // changed; the other five columns are all rewritten from the row.
                            s.SqlString = "UPDATE H_LEAVEHOS_MODE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,LEAVEMODE=:LEAVEMODE WHERE LEAVEMODEID=:LEAVEMODEID";

                            s.ParamFields = new ParamField[] {
  new ParamField(":CODENO","CODENO"),
  new ParamField(":SPELLNO","SPELLNO"),
  new ParamField(":CUSTOMNO","CUSTOMNO"),
  new ParamField(":STROKENO","STROKENO"),
  new ParamField(":LEAVEMODE","LEAVEMODE"),
  new ParamField(":LEAVEMODEID","LEAVEMODEID")};
                            #endregion;
                            int updateRowsAffected;
                            updateRowsAffected = data.ExecuteNonQuery(dataRow, s);
                            if (updateRowsAffected == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;

                    }

                };
                #endregion
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Issues the DELETE for every row of the table, whatever its RowState, keyed on each row's
        /// LEAVEMODEID. A row that matches nothing in the database aborts the loop with a
        /// LogonException.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                #region H_LEAVEHOS_MODE
                SqlStruct s = new SqlStruct();
                #region DELETE语句
                s.SqlString = "DELETE FROM H_LEAVEHOS_MODE WHERE LEAVEMODEID=:LEAVEMODEID";

                s.ParamFields = new ParamField[] {
  new ParamField(":LEAVEMODEID","LEAVEMODEID")};
                #endregion;
                int rowsAffected;
                foreach (DataRow dataRow in entityData.Tables["H_LEAVEHOS_MODE"].Rows)
                {
                    rowsAffected = data.ExecuteNonQuery(dataRow, s);
                    if (rowsAffected == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                };
                #endregion
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Looks up rows by a single LEAVEMODEID value and returns them inside a new
        /// LeaveHosModeData, loaded under the table name H_LEAVEHOS_MODE.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string strSql = "";
                QueryParameterCollection c;
                EntityData.His.Common.LeaveHosModeData returnData = new EntityData.His.Common.LeaveHosModeData();
                strSql = "SELECT H_LEAVEHOS_MODE.LEAVEMODEID,H_LEAVEHOS_MODE.CODENO,H_LEAVEHOS_MODE.SPELLNO,H_LEAVEHOS_MODE.CUSTOMNO,H_LEAVEHOS_MODE.STROKENO,H_LEAVEHOS_MODE.LEAVEMODE from H_LEAVEHOS_MODE WHERE LEAVEMODEID=:LEAVEMODEID";
                c = new QueryParameterCollection(1);
                c.Add(":LEAVEMODEID", strKeyValue);

                data.ExecuteDataset(strSql, c, returnData, "H_LEAVEHOS_MODE");

                return returnData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only KeyValue[0] is used as the LEAVEMODEID and further elements are ignored. An empty
        /// list throws on the index, which surfaces as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct s = new SqlStruct();
                string strSql = "";
                QueryParameterCollection c;
                EntityData.His.Common.LeaveHosModeData returnData = new EntityData.His.Common.LeaveHosModeData();
                strSql = "SELECT H_LEAVEHOS_MODE.LEAVEMODEID,H_LEAVEHOS_MODE.CODENO,H_LEAVEHOS_MODE.SPELLNO,H_LEAVEHOS_MODE.CUSTOMNO,H_LEAVEHOS_MODE.STROKENO,H_LEAVEHOS_MODE.LEAVEMODE from H_LEAVEHOS_MODE WHERE LEAVEMODEID=:LEAVEMODEID";
                c = new QueryParameterCollection(1);
                c.Add(":LEAVEMODEID", KeyValue[0]);

                data.ExecuteDataset(strSql, c, returnData, "H_LEAVEHOS_MODE");

                return returnData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // SELECT * returns every column of every row, with no ORDER BY, so row order is
                // whatever the database returns.
                string strSql = "SELECT * FROM H_LEAVEHOS_MODE";
                EntityData.His.Common.LeaveHosModeData dataSet = new EntityData.His.Common.LeaveHosModeData();
                data.ExecuteDataset(strSql, dataSet, "H_LEAVEHOS_MODE");
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
