/*
 * Saves and loads rows of T_PRIVILEGE_SET, which holds an item id, name and scale. UpdataEntity
 * walks a DataSet's pending changes and issues an insert, delete or update for each row according
 * to its RowState, checking that every statement touched a row. The other three writers apply one
 * fixed statement to every row of the table regardless of state. SelectEntity fills a table under
 * the same name the writers look up, so its result can be edited and passed back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
     /// <summary>
    ///Desc:医疗照顾人员享受其他政策待遇设置DAO类--（-2000医疗照顾报表管理）
    /// </summary>
   public class PrivilegeItemSetDAO
    {
        private IDataAccess data;
        public PrivilegeItemSetDAO(IDataAccess data)
        {
            this.data = data;
        }
        public PrivilegeItemSetDAO()
        { }
        public void UpdataEntity(DataSet entityData)
        {
            try
            {
            SqlStruct sqldBase = new SqlStruct();
                
                // GetChanges returns a copy holding only added, deleted and modified rows, so
                // unchanged rows never reach the switch and edits made here leave the caller's
                // DataSet alone. With no changes it returns null, and the resulting exception
                // leaves through the catch below. The single SqlStruct is reused, so each case
                // sets both SqlString and ParamFields before executing.
                foreach (DataRow dr in entityData.GetChanges().Tables["T_PRIVILEGE_SET"].Rows)
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            sqldBase.SqlString = "insert into T_PRIVILEGE_SET (PRIVILEGEITEMID,PRIVILEGEITEM,PRIVILEGEITEMSCAL) values(@PRIVILEGEITEMID,@PRIVILEGEITEM,@PRIVILEGEITEMSCAL)";
                           sqldBase.ParamFields= new ParamField[] { new ParamField("@PRIVILEGEITEMID", "PRIVILEGEITEMID"), 
                                               new ParamField("@PRIVILEGEITEMSCAL", "PRIVILEGEITEMSCAL"), new ParamField("@PRIVILEGEITEM", "PRIVILEGEITEM")
                                           };
                            int iRowAffects = data.ExecuteNonQuery(dr, sqldBase);
                            // A zero count means nothing was inserted; the LogonException thrown
                            // here is caught below and rewrapped with the same message.
                            if (iRowAffects == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqldBase.SqlString = "DELETE FROM T_PRIVILEGE_SET WHERE PRIVILEGEITEMID=@PRIVILEGEITEMID";
                            sqldBase.ParamFields = new ParamField[] { new ParamField("@PRIVILEGEITEMID", "PRIVILEGEITEMID") };
                            // A deleted row's current values cannot be read, so RejectChanges
                            // restores its original values and lets the key fill @PRIVILEGEITEMID;
                            // this acts only on the copy from GetChanges.
                            dr.RejectChanges();
                            int iRowDeleted = data.ExecuteNonQuery(dr, sqldBase);
                            if (iRowDeleted == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // Only the scale and name are written; PRIVILEGEITEMID serves solely
                            // to find the row.
                            sqldBase.SqlString = "update T_PRIVILEGE_SET set PRIVILEGEITEMSCAL=@PRIVILEGEITEMSCAL,PRIVILEGEITEM=@PRIVILEGEITEM WHERE PRIVILEGEITEMID=@PRIVILEGEITEMID ";
                            sqldBase.ParamFields=new ParamField[]{new ParamField("@PRIVILEGEITEMID","PRIVILEGEITEMID"), 
                                                    new ParamField("@PRIVILEGEITEMSCAL","PRIVILEGEITEMSCAL"),new ParamField("@PRIVILEGEITEM","PRIVILEGEITEM")
                                                };
                            int iModified = data.ExecuteNonQuery(dr, sqldBase);
                            if (iModified == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                
            }
            catch (Exception ex)
            {
                // Every failure, including the zero-count checks above, leaves as a LogonException
                // wrapping the original. This method opens no transaction, so rows written before
                // a failure are not rolled back here.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Runs the update for every row, whatever its RowState, and ignores the affected count, so
        /// an id with no matching row passes silently and exceptions leave unwrapped.
        /// </summary>
        public void UpdataEntity1(DataSet entityData)
        {
            SqlStruct sqldBase = new SqlStruct();
               sqldBase.SqlString= "update T_PRIVILEGE_SET set PRIVILEGEITEMSCAL=@PRIVILEGEITEMSCAL,PRIVILEGEITEM=@PRIVILEGEITEM WHERE PRIVILEGEITEMID=@PRIVILEGEITEMID ";
                    sqldBase.ParamFields = new ParamField[]{new ParamField("@PRIVILEGEITEMID","PRIVILEGEITEMID"), 
                                                    new ParamField("@PRIVILEGEITEMSCAL","PRIVILEGEITEMSCAL"),new ParamField("@PRIVILEGEITEM","PRIVILEGEITEM")
                                                };
                    foreach (DataRow dr in entityData.Tables["T_PRIVILEGE_SET"].Rows)
                    data.ExecuteNonQuery(dr, sqldBase);
        }

        /// <summary>
        /// Deletes by PRIVILEGEITEMID for every row present, so the caller must pass exactly the
        /// rows to remove.
        /// </summary>
        public void DeleteEntity(DataSet entityData)
        {
            SqlStruct sqldBase = new SqlStruct();
            sqldBase.SqlString="DELETE FROM T_PRIVILEGE_SET WHERE PRIVILEGEITEMID=@PRIVILEGEITEMID";
            sqldBase.ParamFields = new ParamField[] { new ParamField("@PRIVILEGEITEMID", "PRIVILEGEITEMID") };
            foreach (DataRow dr in entityData.Tables["T_PRIVILEGE_SET"].Rows)
                data.ExecuteNonQuery(dr, sqldBase);
        }

        /// <summary>
        /// Inserts every row without checking RowState or the affected count, so rows loaded
        /// through SelectEntity would be inserted a second time.
        /// </summary>
        public void InsertEntity(DataSet entityData)
        {
            SqlStruct sqldBase = new SqlStruct();
            sqldBase.SqlString = "insert into T_PRIVILEGE_SET (PRIVILEGEITEMID,PRIVILEGEITEM,PRIVILEGEITEMSCAL) values(@PRIVILEGEITEMID,@PRIVILEGEITEM,@PRIVILEGEITEMSCAL)";
               sqldBase.ParamFields= new ParamField[] { new ParamField("@PRIVILEGEITEMID", "PRIVILEGEITEMID"), 
                   new ParamField("@PRIVILEGEITEMSCAL", "PRIVILEGEITEMSCAL"),new ParamField("@PRIVILEGEITEM", "PRIVILEGEITEM") };
               foreach (DataRow dr in entityData.Tables["T_PRIVILEGE_SET"].Rows)
                    data.ExecuteNonQuery(dr, sqldBase);
        }
        /// <summary>
        /// 查询医疗照顾的特殊金额比例，分类下拉列表，输出到DataSet
        /// </summary>
        public DataSet SelectEntity()
        {
            string strSql = "select * from T_PRIVILEGE_SET";
            DataSet dsResult = new DataSet();
            // The third argument names the filled table, matching the lookup by name in the write
            // methods.
            data.ExecuteDataset(strSql, dsResult, "T_PRIVILEGE_SET");
            return dsResult;
        }
            
    }

}
