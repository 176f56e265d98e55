/*
 * Reads and writes rows of the T_WHOLEMENU table by turning DataSet rows into parameterized SQL,
 * run through the IDataAccess object given to the constructor. The write methods read the DataSet
 * table T_WHOLEMENU and pick statements by RowState, and updateEntity handles inserts, deletes and
 * updates in one pass. The key and full lookups fill a new WholeMenuData, while the plugin lookups
 * fill a plain DataSet. IMAGE is handled apart: updateEntity inserts it only when the row has a
 * value and never writes it on an update. Each method rethrows any failure, including a statement
 * that touches no rows, as LogonException.
 */
using Sylatro.Data;
using Sylatro.Framework;
using System.Data;
using Sylatro;
using System;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    ///<summary>
    ///业务数据访问WholeMenu实体，为实体数据模块提供存取服务
    ///</summary>
    public class WholeMenuDAO : IEntityDAO
    {
        /// <summary>
        /// Every method uses this for all SQL, and only the one-argument constructor sets it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so a later call fails with a null reference that is rethrown as
        /// LogonException.
        /// </summary>
        public WholeMenuDAO()
        {
        }

        public WholeMenuDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Built once and reused for each added row. Unlike the Added branch of
                // updateEntity, this statement always includes IMAGE, so IMAGE is bound even when
                // the row has no image.
                SqlStruct SqlStr = new SqlStruct();
                SqlStr.SqlString = "INSERT INTO T_WHOLEMENU (NODEID,NODENAME,PARENTNODE,ISENDNODE,PLUGINID,COMMENTARY,IMAGE,DISPORDER,TYPE) values (:NODEID,:NODENAME,:PARENTNODE,:ISENDNODE,:PLUGINID,:COMMENTARY,:IMAGE,:DISPORDER,:TYPE)";
                ParamField[] param = new ParamField[9];
                param[0] = new ParamField(":NODEID", "NODEID");
                param[1] = new ParamField(":NODENAME", "NODENAME");
                param[2] = new ParamField(":PARENTNODE", "PARENTNODE");
                param[3] = new ParamField(":ISENDNODE", "ISENDNODE");
                param[4] = new ParamField(":PLUGINID", "PLUGINID");
                param[5] = new ParamField(":COMMENTARY", "COMMENTARY");
                param[6] = new ParamField(":IMAGE", "IMAGE");
                param[7] = new ParamField(":DISPORDER", "DISPORDER");
                param[8] = new ParamField(":TYPE", "TYPE");
                SqlStr.ParamFields = param;
                int res;
                // Only Added rows are written and none has its state changed, so a second call
                // would insert them again.
                foreach (DataRow dataRow in entityData.Tables["T_WHOLEMENU"].Rows)
                {
                    if (dataRow.RowState == DataRowState.Added)
                    {
                        res = this.data.ExecuteNonQuery(dataRow, SqlStr);
                        // A zero count stops the loop, and rows already inserted are not rolled
                        // back by this method.
                        if (res == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // This also catches the LogonException above and wraps it again with the same
                // message.
                throw new LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Shared across rows, and every case sets the SQL text and the parameters again
                // before running.
                SqlStruct SqlStr = new SqlStruct();

                // Row states are left as they are after the loop. Rows stay Added or Modified, and
                // deleted ones become Unchanged through RejectChanges, so the caller must accept
                // changes itself before saving again.
                foreach (DataRow dataRow in entityData.Tables["T_WHOLEMENU"].Rows)
                {
                    // Unchanged and Detached rows match no case and are skipped.
                    switch (dataRow.RowState)
                    {
                        case DataRowState.Added:
                            // DBNull.ToString() returns an empty string, so a null image and an
                            // empty one both take the shorter insert, and the lowercase name still
                            // finds IMAGE because DataTable column lookup falls back to a
                            // case-insensitive match. Example: an added row whose IMAGE is DBNull
                            // goes to the eight-column statement, which leaves IMAGE out of the
                            // INSERT.
                            if (dataRow["image"].ToString() != String.Empty)
                            {
                                SqlStr.SqlString = "INSERT INTO T_WHOLEMENU (NODEID,NODENAME,PARENTNODE,ISENDNODE,PLUGINID,COMMENTARY,IMAGE,DISPORDER,TYPE) values (:NODEID,:NODENAME,:PARENTNODE,:ISENDNODE,:PLUGINID,:COMMENTARY,:IMAGE,:DISPORDER,:TYPE)";
                                ParamField[] param = new ParamField[9];
                                param[0] = new ParamField(":NODEID", "NODEID");
                                param[1] = new ParamField(":NODENAME", "NODENAME");
                                param[2] = new ParamField(":PARENTNODE", "PARENTNODE");
                                param[3] = new ParamField(":ISENDNODE", "ISENDNODE");
                                param[4] = new ParamField(":PLUGINID", "PLUGINID");
                                param[5] = new ParamField(":COMMENTARY", "COMMENTARY");                                
                                param[6] = new ParamField(":IMAGE", "IMAGE");
                                param[7] = new ParamField(":DISPORDER", "DISPORDER");
                                param[8] = new ParamField(":TYPE", "TYPE");
                                SqlStr.ParamFields = param;
                            }
                            else
                            {   
                               SqlStr.SqlString = "INSERT INTO T_WHOLEMENU (NODEID,NODENAME,PARENTNODE,ISENDNODE,PLUGINID,COMMENTARY,DISPORDER,TYPE) values (:NODEID,:NODENAME,:PARENTNODE,:ISENDNODE,:PLUGINID,:COMMENTARY,:DISPORDER,:TYPE)";
                                ParamField[] param = new ParamField[8];
                                param[0] = new ParamField(":NODEID", "NODEID");
                                param[1] = new ParamField(":NODENAME", "NODENAME");
                                param[2] = new ParamField(":PARENTNODE", "PARENTNODE");
                                param[3] = new ParamField(":ISENDNODE", "ISENDNODE");
                                param[4] = new ParamField(":PLUGINID", "PLUGINID");
                                param[5] = new ParamField(":COMMENTARY", "COMMENTARY");                              
                                param[6] = new ParamField(":DISPORDER", "DISPORDER");
                                param[7] = new ParamField(":TYPE", "TYPE");
                                SqlStr.ParamFields = param; 
                           }
                            int addCount = this.data.ExecuteNonQuery(dataRow, SqlStr);
                            if (addCount == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            SqlStr.SqlString = "DELETE FROM T_WHOLEMENU WHERE NODEID=:NODEID";
                            ParamField[] param1 = new ParamField[1];
                            param1[0] = new ParamField(":NODEID", "NODEID");
                            SqlStr.ParamFields = param1;
                            // A Deleted row's values cannot be read, so RejectChanges restores the
                            // original values to bind NODEID. The row becomes Unchanged and stays
                            // in the table.
                            dataRow.RejectChanges();
                            int deleteCount = this.data.ExecuteNonQuery(dataRow, SqlStr);
                            if (deleteCount == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:

                            // IMAGE is not in the SET list, so this method never writes changes to
                            // it on a modified row.
                            SqlStr.SqlString = "UPDATE T_WHOLEMENU SET NODENAME=:NODENAME,PARENTNODE=:PARENTNODE,ISENDNODE=:ISENDNODE,PLUGINID=:PLUGINID,COMMENTARY=:COMMENTARY,DISPORDER=:DISPORDER,TYPE=:TYPE WHERE NODEID=:NODEID";
                            ParamField[] param2 = new ParamField[8];
                            param2[0] = new ParamField(":NODENAME", "NODENAME");
                            param2[1] = new ParamField(":PARENTNODE", "PARENTNODE");
                            param2[2] = new ParamField(":ISENDNODE", "ISENDNODE");
                            param2[3] = new ParamField(":PLUGINID", "PLUGINID");
                            param2[4] = new ParamField(":COMMENTARY", "COMMENTARY");                            
                            param2[5] = new ParamField(":DISPORDER", "DISPORDER");
                            param2[6] = new ParamField(":TYPE", "TYPE");
                            // NODEID comes last to line up with the WHERE clause. It is the key
                            // and is not itself updated.
                            param2[7] = new ParamField(":NODEID", "NODEID");
                            SqlStr.ParamFields = param2;

                            int modifyCount = this.data.ExecuteNonQuery(dataRow, SqlStr);
                            if (modifyCount == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including the zero-count ones above, leaves the rows handled
                // earlier already written.
                throw new LogonException(e.Message, e);
            }

        }

        ///<summary>
        ///实现对实体数据包中数据记录的删除，
        ///数据包中的数据记录必须处于可以删除的状态
        ///</summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                SqlStr.SqlString = "DELETE FROM T_WHOLEMENU WHERE NODEID=:NODEID";
                ParamField[] param = new ParamField[1];
                param[0] = new ParamField(":NODEID", "NODEID");
                SqlStr.ParamFields = param;
                int res;
                // Every row is deleted by its NODEID whatever its RowState, reusing one statement,
                // and a row that matches nothing stops the loop.
                foreach (DataRow dataRow in entityData.Tables["T_WHOLEMENU"].Rows)
                {
                    res = this.data.ExecuteNonQuery(dataRow, SqlStr);
                    if (res == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                string strSql = "";
                strSql = "SELECT T_WHOLEMENU.NODEID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.PARENTNODE,T_WHOLEMENU.ISENDNODE,T_WHOLEMENU.PLUGINID,T_WHOLEMENU.COMMENTARY,T_WHOLEMENU.IMAGE,T_WHOLEMENU.DISPORDER,T_WHOLEMENU.TYPE from T_WHOLEMENU WHERE NODEID=:NODEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":NODEID", strKeyValue);
                // A new WholeMenuData is filled and returned, so the result is never null.
                WholeMenuData ds = new WholeMenuData();
                data.ExecuteDataset(strSql, parameters, ds, "T_WHOLEMENU");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                string strSql = "";
                strSql = "SELECT T_WHOLEMENU.NODEID,T_WHOLEMENU.NODENAME,T_WHOLEMENU.PARENTNODE,T_WHOLEMENU.ISENDNODE,T_WHOLEMENU.PLUGINID,T_WHOLEMENU.COMMENTARY,T_WHOLEMENU.IMAGE,T_WHOLEMENU.DISPORDER,T_WHOLEMENU.TYPE from T_WHOLEMENU WHERE NODEID=:NODEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Only the first element is the key. An empty list throws
                // ArgumentOutOfRangeException and a null list gives a null reference, and both are
                // rewrapped as LogonException.
                parameters.Add(":NODEID", KeyValue[0]);
                WholeMenuData ds = new WholeMenuData();
                data.ExecuteDataset(strSql, parameters, ds, "T_WHOLEMENU");
                return ds;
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
                string strSql = string.Empty;
                // Rows come back ordered by DISPORDER, not by NODEID.
                strSql = "SELECT * FROM T_WHOLEMENU ORDER BY T_WHOLEMENU.DISPORDER";
                WholeMenuData wholeMenuData = new WholeMenuData();
                data.ExecuteDataset(strSql, wholeMenuData, "T_WHOLEMENU");
                return wholeMenuData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public DataSet FindByPluginID(object PLUGINID)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                string strSql = "";
                // The placeholder in the SQL and the name passed to Add must match exactly, prefix
                // included.
                strSql = "SELECT * from T_WHOLEMENU WHERE PLUGINID=@PLUGINID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@PLUGINID", PLUGINID);
                // A plain DataSet is filled here instead of WholeMenuData, so callers get an
                // untyped table named T_WHOLEMENU.
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parameters, ds, "T_WHOLEMENU");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据PLUGINID和NODENAME 查询数据
        /// </summary>
        /// <param name="PLUGINID"></param>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public DataSet FindByPluginID(object PLUGINID, string NodeName)
        {
            try
            {
                SqlStruct SqlStr = new SqlStruct();
                string strSql = "";
                // Both conditions must hold, so only rows with this plugin and this exact node
                // name are returned.
                strSql = "SELECT * from T_WHOLEMENU WHERE PLUGINID=@PLUGINID and NodeName=@NodeName";
                // The capacity of 2 matches the two parameters added below.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@PLUGINID", PLUGINID);
                parameters.Add("@NodeName", NodeName);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parameters, ds, "T_WHOLEMENU");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
