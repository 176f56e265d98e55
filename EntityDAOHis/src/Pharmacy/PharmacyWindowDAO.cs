/*
 * Reads and writes rows of the P_PHARMACYWINDOW table, where each row is a dispensing window
 * identified by its PHARMACYID and WINDOWID pair, all through the IDataAccess object held in the
 * data field. The three DataSet methods walk the rows of the set's P_PHARMACYWINDOW table and run
 * one statement per row, binding parameters from the row's columns by ParamField pairs. The
 * finders fill a new PharmacyWindowData under that same table name. The narrower updates and
 * deletes bind their arguments through a QueryParameterCollection. Every public method catches any
 * exception and rethrows it as a LogonException that keeps the message and carries the original as
 * its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His;
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 表PharmacyWindow的数据访问实体类.
    /// </summary>
    public class PharmacyWindowDAO : IEntityDAO
    {
        #region "Private Declaration"
        /// <summary>
        /// The only state the class keeps; every method sends its SQL through this object, so it
        /// must be set before any call.
        /// </summary>
        private IDataAccess data;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Leaves data null, so every method called on an instance built this way fails inside its
        /// try block and reaches the caller as a LogonException.
        /// </summary>
        public PharmacyWindowDAO()
        { }
        /// <summary>
        /// The given access object is kept and shared by all later calls on this instance.
        /// </summary>
        public PharmacyWindowDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// 把对象保存到表PharmacyWindow中
        /// </summary>
        /// <param name="entityData">数据对象</param>
        public void insertEntity(DataSet entityData)
        {
            // Every row of the P_PHARMACYWINDOW table is inserted whatever its RowState, so the
            // caller must pass only rows that are new to the database.
            try
            {
                int result;
                SqlStruct sqlSet = new SqlStruct();

                // The ten columns written here do not include PHARMACYOPERATORID; only the
                // Modified branch of updateEntity and the UpdateWindowInfo and
                // UpdatePharmacyWindowID methods write that column.
                sqlSet.SqlString = "INSERT INTO P_PHARMACYWINDOW (PHARMACYID,WINDOWID,RECIPENUM,OPENSTATE,OPENTIME,STOPTIME,OPERATORID,WINDOWNAME,PHARMARYWINDOWID,WINDOWTYPE) values (@PHARMACYID,@WINDOWID,@RECIPENUM,@OPENSTATE,@OPENTIME,@STOPTIME,@OPERATORID,@WINDOWNAME,@PHARMARYWINDOWID,@WINDOWTYPE)";

                // Each ParamField pairs an SQL parameter name with the row column of the same
                // name; one list serves every row of the loop.
                sqlSet.ParamFields = new ParamField[]{ 
					new ParamField("@PHARMACYID", "PHARMACYID"), 
					new ParamField("@WINDOWID", "WINDOWID"), 
					new ParamField("@RECIPENUM", "RECIPENUM"), 
					new ParamField("@OPENSTATE", "OPENSTATE"), 
					new ParamField("@OPENTIME", "OPENTIME"), 
					new ParamField("@STOPTIME", "STOPTIME"), 
					new ParamField("@OPERATORID", "OPERATORID"), 
					new ParamField("@WINDOWNAME","WINDOWNAME"),
					new ParamField("@PHARMARYWINDOWID","PHARMARYWINDOWID"),
					new ParamField("@WINDOWTYPE","WINDOWTYPE")};
                foreach (DataRow row in entityData.Tables["P_PHARMACYWINDOW"].Rows)
                {
                    // Rows are sent one at a time, so when a later row fails, the rows before it
                    // have already been executed and nothing here undoes them.
                    result = data.ExecuteNonQuery(row, sqlSet);
                    if (result == 0)
                    {
                        // This exception is caught by the catch below and wrapped again, so the
                        // caller gets a LogonException whose inner exception is this
                        // LogonException.
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                // The same wrapping closes every method in the class, so callers only need to
                // catch LogonException and can read the first cause through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改表PharmacyWindow中指定的数据对象
        /// </summary>
        /// <param name="entityData">数据对象</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int result;
                SqlStruct sqlSet = new SqlStruct();

                // GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
                // unchanged rows produce no SQL and anything the loop does to a row touches the
                // copy, not the caller's set.
                foreach (DataRow row in entityData.GetChanges().Tables["P_PHARMACYWINDOW"].Rows)
                {
                    // One SqlStruct is reused for all rows; each case sets both SqlString and
                    // ParamFields before it executes, so no row depends on what the previous row
                    // left in it. Row states other than the three cases run nothing.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement and parameter list as insertEntity, so an added row
                            // writes the same ten columns and leaves PHARMACYOPERATORID unset.
                            sqlSet.SqlString = "INSERT INTO P_PHARMACYWINDOW (PHARMACYID,WINDOWID,RECIPENUM,OPENSTATE,OPENTIME,STOPTIME,OPERATORID,WINDOWNAME,PHARMARYWINDOWID,WINDOWTYPE) values (@PHARMACYID,@WINDOWID,@RECIPENUM,@OPENSTATE,@OPENTIME,@STOPTIME,@OPERATORID,@WINDOWNAME,@PHARMARYWINDOWID,@WINDOWTYPE)";

                            sqlSet.ParamFields = new ParamField[]{ 
					            new ParamField("@PHARMACYID", "PHARMACYID"), 
					            new ParamField("@WINDOWID", "WINDOWID"), 
					            new ParamField("@RECIPENUM", "RECIPENUM"), 
					            new ParamField("@OPENSTATE", "OPENSTATE"), 
					            new ParamField("@OPENTIME", "OPENTIME"), 
					            new ParamField("@STOPTIME", "STOPTIME"), 
					            new ParamField("@OPERATORID", "OPERATORID"), 
					            new ParamField("@WINDOWNAME","WINDOWNAME"),
						        new ParamField("@PHARMARYWINDOWID","PHARMARYWINDOWID"),
						        new ParamField("@WINDOWTYPE","WINDOWTYPE")};

                            result = data.ExecuteNonQuery(row, sqlSet);
                            if (result == 0)
                            {
                                throw new Exception("数据插入失败！");
                            }
                            break;

                        // The row is matched only on the PHARMACYID and WINDOWID pair, so the
                        // other column values of the deleted row do not matter.
                        case DataRowState.Deleted:
                            sqlSet.SqlString = "DELETE FROM P_PHARMACYWINDOW WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID";
                            sqlSet.ParamFields = new ParamField[]{ 
								new ParamField("@PHARMACYID", "PHARMACYID"), 
					            new ParamField("@WINDOWID", "WINDOWID")};

                            // Reading the current values of a Deleted row throws, so RejectChanges
                            // first turns the copied row back into its original values. That lets
                            // the key columns be bound, and only the copy from GetChanges is
                            // altered.
                            row.RejectChanges();
                            result = data.ExecuteNonQuery(row, sqlSet);
                            if (result == 0)
                            {
                                throw new Exception("数据删除失败！");
                            }
                            break;

                        case DataRowState.Modified:
                            // The key pair appears only in the WHERE clause and never in SET, so
                            // this branch cannot move a window to another pharmacy or window
                            // number. Unlike the insert, it also writes PHARMACYOPERATORID.
                            sqlSet.SqlString = "UPDATE P_PHARMACYWINDOW SET RECIPENUM=@RECIPENUM,OPENSTATE=@OPENSTATE,OPENTIME=@OPENTIME,STOPTIME=@STOPTIME,OPERATORID=@OPERATORID,WINDOWNAME=@WINDOWNAME,PHARMACYOPERATORID = @PHARMACYOPERATORID,PHARMARYWINDOWID=@PHARMARYWINDOWID,WINDOWTYPE=@WINDOWTYPE WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID";
                            sqlSet.ParamFields = new ParamField[]{ 
						        new ParamField("@RECIPENUM", "RECIPENUM"),
						        new ParamField("@OPENSTATE", "OPENSTATE"),
						        new ParamField("@OPENTIME", "OPENTIME"),
						        new ParamField("@STOPTIME", "STOPTIME"),
						        new ParamField("@OPERATORID","OPERATORID"),
						        new ParamField("@WINDOWNAME","WINDOWNAME"),
						        new ParamField("@PHARMACYOPERATORID","PHARMACYOPERATORID"),
						        new ParamField("@PHARMARYWINDOWID","PHARMARYWINDOWID"),
						        new ParamField("@WINDOWTYPE","WINDOWTYPE"),
						        new ParamField("@PHARMACYID","PHARMACYID"),
						        new ParamField("@WINDOWID","WINDOWID")};

                            result = data.ExecuteNonQuery(row, sqlSet);
                            // A modified row whose key pair no longer exists in the table updates
                            // nothing and ends the whole loop with this exception.
                            if (result == 0) throw new Exception("数据更新失败!");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除表PharmacyWindow中指定的数据对象
        /// </summary>
        /// <param name="entityData">数据对象</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                int result;
                SqlStruct sqlSet = new SqlStruct();

                // The delete is keyed on the PHARMACYID and WINDOWID pair, the same as the Deleted
                // branch of updateEntity.
                sqlSet.SqlString = "DELETE FROM P_PHARMACYWINDOW WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID";
                sqlSet.ParamFields = new ParamField[]{ 
					new ParamField("@PHARMACYID", "PHARMACYID"), 
					new ParamField("@WINDOWID", "WINDOWID")};

                // Unlike updateEntity, this uses the caller's table as given, so every row in it
                // is deleted whatever its RowState.
                foreach (DataRow row in entityData.Tables["P_PHARMACYWINDOW"].Rows)
                {
                    // The first row that matches nothing stops the loop; rows already deleted stay
                    // deleted as far as this method is concerned.
                    result = data.ExecuteNonQuery(row, sqlSet);
                    if (result == 0)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据表PharmacyWindow的主键，查询数据对象.
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据对象</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlSet = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                PharmacyWindowData entityData = new PharmacyWindowData();
                // Only these ten columns are selected, so PHARMACYOPERATORID is absent from the
                // result; the FindWindowInfo overloads use SELECT * and do include it.
                strSql = "SELECT P_PHARMACYWINDOW.PHARMACYID,P_PHARMACYWINDOW.WINDOWID,P_PHARMACYWINDOW.RECIPENUM,P_PHARMACYWINDOW.OPENSTATE,P_PHARMACYWINDOW.OPENTIME,P_PHARMACYWINDOW.STOPTIME,P_PHARMACYWINDOW.OPERATORID,P_PHARMACYWINDOW.WINDOWNAME,P_PHARMACYWINDOW.PHARMARYWINDOWID,P_PHARMACYWINDOW.WINDOWTYPE" +
                    " from P_PHARMACYWINDOW WHERE PHARMACYID=@PHARMACYID";
                pc = new QueryParameterCollection(1);
                // The single key value is the pharmacy id, the leading key, so every window of that
                // pharmacy is returned.
                pc.Add("@PHARMACYID", strKeyValue);
                // The rows are loaded into a fresh PharmacyWindowData under the table name
                // P_PHARMACYWINDOW, the same name the write methods look up.
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据表PharmacyWindow的主键，查询数据对象.
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>数据对象</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlSet = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                PharmacyWindowData entityData = new PharmacyWindowData();
                strSql = "SELECT P_PHARMACYWINDOW.PHARMACYID,P_PHARMACYWINDOW.WINDOWID,P_PHARMACYWINDOW.RECIPENUM,P_PHARMACYWINDOW.OPENSTATE,P_PHARMACYWINDOW.OPENTIME,P_PHARMACYWINDOW.STOPTIME,P_PHARMACYWINDOW.OPERATORID,P_PHARMACYWINDOW.WINDOWNAME,P_PHARMACYWINDOW.PHARMARYWINDOWID,P_PHARMACYWINDOW.WINDOWTYPE" +
                    " from P_PHARMACYWINDOW WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID";
                // KeyValue[0] is bound as the pharmacy id and KeyValue[1] as the window id. A list
                // with fewer than two items throws ArgumentOutOfRangeException, which comes back
                // as a LogonException, and items after the second are ignored.
                pc = new QueryParameterCollection(2);
                pc.Add("@PHARMACYID", KeyValue[0]);
                pc.Add("@WINDOWID", KeyValue[1]);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口和处方发药窗口编号，查询所有的处方发药窗口记录
        /// 所有的处方发药窗口记录：不判断开启状态和是否被领取
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindPharmacyWindowInfo()
        {
            try
            {
                string strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                // The inner join with T_OFFICE drops any window whose PHARMACYID has no matching
                // OFFICEID, and it adds the office name as PHARMACYNAME. OPENSTATENAME is the
                // closed label only when OPENSTATE equals '0'; any other value, and NULL too, gets
                // the open label.
                strSql = @"SELECT OFFICE  PHARMACYNAME,P_PHARMACYWINDOW.PHARMACYID,P_PHARMACYWINDOW.WINDOWID, P_PHARMACYWINDOW.RECIPENUM,P_PHARMACYWINDOW.OPENSTATE,P_PHARMACYWINDOW.OPENTIME, P_PHARMACYWINDOW.STOPTIME,P_PHARMACYWINDOW.OPERATORID,P_PHARMACYWINDOW.WINDOWNAME,P_PHARMACYWINDOW.PHARMARYWINDOWID,P_PHARMACYWINDOW.WINDOWTYPE ,CASE P_PHARMACYWINDOW.OPENSTATE WHEN '0' THEN '关闭' ELSE '开启' END OPENSTATENAME  FROM P_PHARMACYWINDOW,T_OFFICE WHERE P_PHARMACYWINDOW.PHARMACYID = T_OFFICE.OFFICEID";

                // No parameters are needed, so the overload of ExecuteDataset without a parameter
                // collection is used, and every window of every pharmacy is returned.
                data.ExecuteDataset(strSql, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口，查询最大处方发药窗口的编号
        /// </summary>
        /// <returns>最大窗口编号</returns>
        public string FindMaxWindowId(string pharmacyId)
        {
            try
            {
                string strSql;
                string intMaxWindowId = string.Empty;
                var pc = new QueryParameterCollection(1);
                // MAX compares values by the column's own type, so if WINDOWID is stored as text,
                // '9' ranks above '10' and the result is the highest text value rather than the
                // highest number.
                strSql = "SELECT MAX(WINDOWID) FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID";
                pc.Add("@PHARMACYID", pharmacyId);
                // The scalar comes back as an object and is turned into text whatever its type, so
                // callers that need a number must parse the returned string themselves.
                intMaxWindowId = data.ExecuteScalar(strSql, pc).ToString();
                return intMaxWindowId;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口，查询可用最小处方数的处方发药窗口记录.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindMinRecipeNumInfo(string pharmacyId, int openState)
        {
            try
            {
                string strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(2);
                // The subquery finds the smallest RECIPENUM among the windows of that pharmacy in
                // that open state, and the outer query returns every such window that has it. For
                // counts 3, 1 and 1, both windows with 1 come back. With no matching windows, MIN
                // is NULL, no equality holds, and the set is empty.
                strSql = "SELECT * FROM P_PHARMACYWINDOW\tWHERE PHARMACYID = @PHARMACYID AND OPENSTATE = @OPENSTATE AND RECIPENUM = (SELECT MIN(RECIPENUM) FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND OPENSTATE = @OPENSTATE)";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@OPENSTATE", openState);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口操作员编号，获取窗口编号，值为1，开启的窗口列表
        /// </summary>
        /// <param name="operatorId">操作员编码</param>
        /// <param name="state">0：操作员编码，1：领药操作员编码</param>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfoByOperatorId(string operatorId, int state)
        {
            try
            {
                string strSql;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(1);
                // Only open windows (OPENSTATE = 1) whose pharmacy exists in T_OFFICE are
                // returned. The trailing space keeps the operator clause appended below from
                // running into the literal 1.
                strSql = "SELECT P_PHARMACYWINDOW.*,T_OFFICE.OFFICE FROM P_PHARMACYWINDOW,T_OFFICE"
                    + " WHERE P_PHARMACYWINDOW.PHARMACYID = T_OFFICE.OFFICEID AND OPENSTATE = 1 ";
                // A state of 0 filters on OPERATORID and 1 on PHARMACYOPERATORID. Any other value
                // adds no operator filter, so every open window of every pharmacy is returned.
                if (0 == state)
                {
                    strSql += "AND OPERATORID = @OPERATORID";
                }
                if (1 == state)
                {
                    strSql += "AND PHARMACYOPERATORID = @OPERATORID";
                }
                // The parameter is bound even when no clause uses it, which happens for a state
                // other than 0 or 1.
                pc.Add("@OPERATORID", operatorId);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口，删除处方发药窗口信息.
        /// </summary>
        public void DeleteWindowInfo(string pharmacyId, string windowId)
        {
            try
            {
                int result;
                string strSql = string.Empty;
                var pc = new QueryParameterCollection(2);
                strSql = "DELETE FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND WINDOWID = @WINDOWID";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWID", windowId);
                // Matching no row counts as failure, so deleting a window that is already gone
                // throws a LogonException instead of passing silently.
                result = data.ExecuteNonQuery(strSql, pc);
                if (result == 0)
                {
                    throw new Exception("数据删除失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口，取得处方发药窗口记录的信息.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfo(string pharmacyId)
        {
            try
            {
                string strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(1);
                // Returns every window of the pharmacy, open or closed, with all columns,
                // including PHARMACYOPERATORID.
                strSql = "SELECT * FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID";
                pc.Add("@PHARMACYID", pharmacyId);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口和窗口状态，取得处方发药窗口记录的信息.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfo(string pharmacyId, int openState)
        {
            try
            {
                string strSql;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(2);
                // This overload and the one taking a string window id differ only by the second
                // argument's type, so an int literal selects the open-state filter and a string
                // selects the window-id filter.
                strSql = "SELECT * FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND OPENSTATE = @OPENSTATE";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@OPENSTATE", openState);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口ID，取得处方发药窗口记录的信息.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfo(string pharmacyId, string windId)
        {
            try
            {
                var strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection();
                // Matches the full key pair, the same filter as FindByPrimaryKey(ArrayList) but
                // with all columns selected.
                strSql = "SELECT * FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND WINDOWID = @WINDOWID";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWID", windId);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据发药窗口号，打开或关闭发药窗口.
        /// </summary>
        /// <param name="pharmacyId">领药药局</param>
        /// <param name="windowId">窗口编号</param>
        /// <param name="operatorId">操作员编码</param>
        /// <param name="intOpenState">是否开启（0表示关闭，1表示开启）</param>
        public void UpdateWindowInfo(string pharmacyId, string windowId, string operatorId, int intOpenState)
        {
            try
            {
                int result;
                string strSql;
                var pc = new QueryParameterCollection(4);
                // Both columns change together, so closing a window also overwrites
                // PHARMACYOPERATORID with the operator passed in. Per the parameter docs,
                // intOpenState is 0 for closed and 1 for open.
                strSql = "UPDATE P_PHARMACYWINDOW SET PHARMACYOPERATORID = @PHARMACYOPERATORID,"
                    + "OPENSTATE=@OPENSTATE " + " WHERE PHARMACYID = @PHARMACYID AND WINDOWID = @WINDOWID";
                pc.Add("@PHARMACYOPERATORID", operatorId);
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWID", windowId);
                pc.Add("@OPENSTATE", intOpenState);
                result = data.ExecuteNonQuery(strSql, pc);
                // A key pair with no row throws here, unlike the three-argument
                // UpdatePharmacyWindowID, which sets the same OPENSTATE column but returns zero
                // instead.
                if (result == 0)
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
        /// 根据发药窗口名称，取得发药窗口记录的信息.
        /// </summary>
        /// <param name="pharmacyId">领药药局</param>
        /// <param name="windowName">发药窗口名称</param>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfoByPharmacyIDAndWindowName(string pharmacyId, string windowName)
        {
            try
            {
                var strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection();
                // The name is matched for equality within one pharmacy, and the result holds every
                // window with that name, so it may have zero rows or more than one.
                strSql = "SELECT * FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND WINDOWNAME = @WINDOWNAME";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWNAME", windowName);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据发药窗口号，修改发药窗口名称.
        /// </summary>
        /// <param name="pharmacyId">领药药局</param>
        /// <param name="windowId">窗口编号</param>
        /// <param name="windowName">发药窗口名称</param>
        public void UpdateWindowName(string pharmacyId, string windowId, string windowName)
        {
            try
            {
                int result;
                string strSql;
                var pc = new QueryParameterCollection(3);
                // Only WINDOWNAME is changed; the open state and operators of the window stay as
                // they were.
                strSql = "UPDATE P_PHARMACYWINDOW SET WINDOWNAME = @WINDOWNAME" + " WHERE PHARMACYID = @PHARMACYID AND WINDOWID = @WINDOWID";
                pc.Add("@WINDOWNAME", windowName);
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWID", windowId);
                // Zero affected rows, meaning no window with that key pair, is reported as a
                // failure.
                result = data.ExecuteNonQuery(strSql, pc);
                if (result == 0)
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
        /// 根据处方发药窗口、处方发药窗口类型和窗口开启状态，取得处方发药窗口记录的信息.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfo(string pharmacyId, string WindowType, int openState)
        {
            try
            {
                string strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(3);
                // All three filters must hold; WINDOWTYPE is bound as a string and OPENSTATE as an
                // int.
                strSql = "SELECT * FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND WINDOWTYPE=@WINDOWTYPE AND OPENSTATE = @OPENSTATE";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWTYPE", WindowType);
                pc.Add("@OPENSTATE", openState);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口、处方发药窗口类型，取得处方发药窗口记录的信息.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfoByPharmacyID(string pharmacyId, string WindowType)
        {
            try
            {
                string strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(3);
                // Unlike the three-argument FindWindowInfo, the open state is not filtered, so
                // closed windows of that type are returned too.
                strSql = "SELECT * FROM P_PHARMACYWINDOW WHERE PHARMACYID = @PHARMACYID AND WINDOWTYPE=@WINDOWTYPE";
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWTYPE", WindowType);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据处方发药窗口和操作员号，取得处方发药窗口记录的信息.
        /// </summary>
        /// <returns>数据对象</returns>
        public DataSet FindWindowInfoByOperatorId(string pharmacyId, string strIP, string WindowType, int state)
        {
            try
            {
                string strSql = string.Empty;
                var entityData = new PharmacyWindowData();
                var pc = new QueryParameterCollection(4);
                // The inner join drops windows whose pharmacy has no T_OFFICE row. All four
                // filters must match.
                strSql = "SELECT P_PHARMACYWINDOW.*,T_OFFICE.OFFICE FROM P_PHARMACYWINDOW,T_OFFICE"
                    + " WHERE P_PHARMACYWINDOW.PHARMACYID = T_OFFICE.OFFICEID AND P_PHARMACYWINDOW.PHARMACYID=@PHARMACYID "
                    + " AND P_PHARMACYWINDOW.OPERATORID =@OPERATORID AND OPENSTATE = @OPENSTATE "
                    + "AND WINDOWTYPE=@WINDOWTYPE";
                pc.Add("@PHARMACYID", pharmacyId);
                // The strIP argument is bound to @OPERATORID, so it is compared with the
                // OPERATORID column.
                pc.Add("@OPERATORID", strIP);
                pc.Add("@OPENSTATE", state);
                pc.Add("@WINDOWTYPE", WindowType);
                data.ExecuteDataset(strSql, pc, entityData, "P_PHARMACYWINDOW");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据药房药库工作站IP地址修改对应的药房发药窗口号.
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int UpdatePharmacyWindowID(string pharmacyId, string OldWindowID, string NewWindowID, string NewIP)
        {
            try
            {
                int result;
                string strSql = string.Empty;
                var pc = new QueryParameterCollection(4);
                // The WHERE clause compares PHARMARYWINDOWID, not WINDOWID, with OldWindowID, even
                // though the parameter is named @WINDOWID. Every window of the pharmacy that
                // carries the old value is changed, and each gets NewIP as its PHARMACYOPERATORID.
                strSql = "UPDATE P_PHARMACYWINDOW SET PHARMACYOPERATORID=@PHARMACYOPERATORID,PHARMARYWINDOWID=@PHARMARYWINDOWID"
                    + " WHERE PHARMACYID = @PHARMACYID AND PHARMARYWINDOWID = @WINDOWID";
                pc.Add("@PHARMACYOPERATORID", NewIP);
                pc.Add("@PHARMARYWINDOWID", NewWindowID);
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWID", OldWindowID);
                // The count is returned without a zero check. If two windows carry
                // PHARMARYWINDOWID 'A', both are changed and 2 is returned, so callers must read
                // the count themselves to detect no match or several matches.
                result = data.ExecuteNonQuery(strSql, pc);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据药房，窗口、状态修改药房发药窗口状态.
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int UpdatePharmacyWindowID(string pharmacyId, string WindowID, int state)
        {
            try
            {
                int result;
                string strSql = string.Empty;
                var pc = new QueryParameterCollection(3);
                // Only OPENSTATE changes; PHARMACYOPERATORID is left untouched, unlike in
                // UpdateWindowInfo.
                strSql = "UPDATE P_PHARMACYWINDOW SET OPENSTATE = @OPENSTATE"
                    + " WHERE PHARMACYID = @PHARMACYID AND WINDOWID = @WINDOWID";
                pc.Add("@OPENSTATE", state);
                pc.Add("@PHARMACYID", pharmacyId);
                pc.Add("@WINDOWID", WindowID);
                // Returns 0 when no window has that key pair; nothing is thrown, so the caller
                // decides whether that is an error.
                result = data.ExecuteNonQuery(strSql, pc);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
