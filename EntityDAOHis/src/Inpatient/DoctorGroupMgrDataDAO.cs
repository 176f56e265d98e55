/*
 * Reads and writes rows of the D_GROUPDATA table, keyed by ITEMNAME, from DataSets the caller
 * passes in, and runs every statement through the IDataAccess given to the constructor. A row is
 * retired by setting REM to 'PASSED' rather than by removing it. deleteEntity does this marking,
 * GetAll leaves such rows out and GetAll2 returns them too. insertEntity physically deletes a
 * retired row with the same ITEMNAME before inserting, and updateEntity writes only a DataSet's
 * pending changes, chosen by row state. Each query or update method rethrows any failure as a
 * LogonException that carries the original message and exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient{    
    /// <summary>
    ///类DoctorGroupMgrDataDAO的数据访问类.
    ///通过应用GetGenericCode.exe自动生成。
    ///
    ///创建时间:2008年09月12日星期五
    /// </summary>
    public class DoctorGroupMgrDataDAO:IEntityDAO {
        
        /// <summary>
        /// Only the constructor that takes an IDataAccess sets this field, and every data method
        /// goes through it. An instance made with the parameterless constructor therefore cannot
        /// run any statement.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DoctorGroupMgrDataDAO()
        {
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据库访问</param>
        public DoctorGroupMgrDataDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 添加操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // The first pass works over the first table. For each row, it deletes any stored
                // row with the same ITEMNAME whose REM is 'PASSED'. Stored rows with that name and
                // any other REM are kept.
                foreach ( DataRow row in entityData.Tables[0].Rows )
                {
                    sql.SqlString = "DELETE FROM D_GROUPDATA WHERE ITEMNAME=@ITEMNAME AND REM = 'PASSED'";
                    sql.ParamFields = new ParamField[] {
                        new ParamField("@ITEMNAME", "ITEMNAME")
                    };
                    data.ExecuteNonQuery( row, sql );
                }

                // The same SqlStruct is reused, and its text and parameter list are replaced here.
                // The delete pass must therefore finish before this assignment.
                sql.SqlString = "INSERT INTO D_GROUPDATA (BUILDDATE,REM,ITEMNAME) VALUES (@BUILDDATE,@REM,@ITEMNAME)";
                sql.ParamFields = new ParamField[] {
                    new ParamField("@BUILDDATE", "BUILDDATE"),
				    new ParamField("@REM",       "REM"),
				    new ParamField("@ITEMNAME",  "ITEMNAME")
				};

                // The second pass inserts every row of the table named D_GROUPDATA, whatever its
                // RowState. The delete pass used the first table by index, so both passes see the
                // same rows only when D_GROUPDATA is the first table.
                foreach (DataRow row in entityData.Tables["D_GROUPDATA"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing table, is rethrown with the original kept as
                // the inner exception. Statements that already ran before the failure are not
                // undone here.
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 更新操作
        /// <summary>
        /// 更新操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // GetChanges returns null when nothing has changed; then nothing is written.
                if (entityData.GetChanges() == null) return;
                // GetChanges produces a copy that holds only the Added, Deleted and Modified rows,
                // so unchanged rows never reach the switch. Only the first table of that copy is
                // examined.
                foreach (DataRow row in entityData.GetChanges().Tables[0].Rows)
                {
                    switch (row.RowState)
                    {
                        //添加
                        case DataRowState.Added:
                            sql.SqlString = "INSERT INTO D_GROUPDATA (BUILDDATE,REM,ITEMNAME) values (@BUILDDATE,@REM,@ITEMNAME)";
                            sql.ParamFields = new ParamField[] {
				                new ParamField("@BUILDDATE",   "BUILDDATE"),
				                new ParamField("@REM",         "REM"),
				                new ParamField("@ITEMNAME",    "ITEMNAME")
				            };
                            data.ExecuteNonQuery(row, sql);
                            break;

                        //delete
                        case DataRowState.Deleted:
                            // This removes every stored row with that ITEMNAME, whether retired or
                            // not. deleteEntity, by contrast, only marks rows as 'PASSED'.
                            sql.SqlString = "DELETE FROM D_GROUPDATA WHERE ITEMNAME=@ITEMNAME";
                            sql.ParamFields = new ParamField[] {
				                new ParamField("@ITEMNAME",    "ITEMNAME")
				            };
                            // RejectChanges brings the deleted row back with its original values
                            // so that ITEMNAME can be bound. It acts on the copy from GetChanges,
                            // not on the caller's DataSet.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, sql);
                            break;

                        //修改
                        case DataRowState.Modified:
                            // The key comes from the Original version, so a row whose ITEMNAME was
                            // edited is still found under its stored name. For example, renaming
                            // 'A' to 'B' updates the row where ITEMNAME='A', and only REM is
                            // written, so 'B' is not stored.
                            String f_strKeyValue = row["ITEMNAME", DataRowVersion.Original].ToString();
                            QueryParameterCollection qpcModify = new QueryParameterCollection(2);
                            qpcModify.Add("@REM", row["REM"]);
                            qpcModify.Add("@ITEMNAME", f_strKeyValue);
                            // This uses the overload that takes text and a parameter collection
                            // instead of binding the row. The key must be the original value while
                            // REM takes the current one.
                            data.ExecuteNonQuery("UPDATE D_GROUPDATA SET REM=@REM WHERE ITEMNAME=@ITEMNAME", qpcModify);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
  
        #region 删除操作
        /// <summary>
        /// 删除操作。
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                string strSql;
                QueryParameterCollection qpc;
                
                // This marks rows as retired instead of removing them. GetAll then hides them, and
                // insertEntity's first pass deletes them when the same ITEMNAME is inserted again.
                strSql = "UPDATE D_GROUPDATA SET REM = 'PASSED' WHERE ITEMNAME=@ITEMNAME";

                foreach (DataRow row in entityData.Tables["D_GROUPDATA"].Rows)
                {
                    // Only rows the caller has deleted in the DataSet are marked; rows in any
                    // other state are skipped.
                    if ( row.RowState == DataRowState.Deleted )
                    {
                        qpc = new QueryParameterCollection(1);
                        // A deleted row's current values cannot be read, so the key is taken from
                        // its Original version.
                        qpc.Add( "@ITEMNAME", row["ITEMNAME", DataRowVersion.Original].ToString() );
                        data.ExecuteNonQuery(strSql, qpc);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 按ID 查找D_GROUPDATA
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // The match is on ITEMNAME alone. The rows land in the D_GROUPDATA table of a new
                // DoctorGroupMgrDataData, whose ds has no matching rows when nothing is found.
                strSql = "SELECT D_GROUPDATA.BUILDDATE,D_GROUPDATA.REM,D_GROUPDATA.ITEMNAME from D_GROUPDATA WHERE ITEMNAME=@ITEMNAME";
				QueryParameterCollection qp = new QueryParameterCollection(1);
				qp.Add("@ITEMNAME", strKeyValue);
                EntityData.His.Inpatient.DoctorGroupMgrDataData ds = new EntityData.His.Inpatient.DoctorGroupMgrDataData();
                data.ExecuteDataset(strSql, qp, ds, "D_GROUPDATA");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 条件查询D_GROUPDATA，排除已作废数据
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet GetAll()
        {
            string sqlText;
            DataSet entityList = new DataSet();
            // A row whose REM is NULL is kept too: only rows marked PASSED are left out.
            sqlText = "SELECT * FROM D_GROUPDATA WHERE REM IS NULL OR REM <> 'PASSED'";
            try
            {
                // The result goes into a plain untyped DataSet, unlike FindByPrimaryKey, which
                // fills the typed DoctorGroupMgrDataData.
                this.data.ExecuteDataset(sqlText, entityList);
                return entityList;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 条件查询，查找所有数据
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet GetAll2()
        {
            string sqlText;
            DataSet entityList = new DataSet();
            // There is no REM filter, so retired 'PASSED' rows are returned alongside active ones.
            sqlText = "SELECT * FROM D_GROUPDATA";
            try
            {
                this.data.ExecuteDataset(sqlText, entityList);
                return entityList;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按ID 查找D_GROUPDATA
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                strSql = "SELECT D_GROUPDATA.BUILDDATE,D_GROUPDATA.REM,D_GROUPDATA.ITEMNAME from D_GROUPDATA WHERE ITEMNAME=@ITEMNAME";
				QueryParameterCollection qp = new QueryParameterCollection(1);
				// Only the first element is used. The list must hold at least one value, or
				// indexing throws ArgumentOutOfRangeException, which is rethrown as
				// LogonException.
				qp.Add("@ITEMNAME", KeyValue[0]);
                EntityData.His.Inpatient.DoctorGroupMgrDataData ds = new EntityData.His.Inpatient.DoctorGroupMgrDataData();
                data.ExecuteDataset(strSql, qp, ds, "D_GROUPDATA");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }

}
