/*
 * Moves YB_EXAMINE_INFO rows between ADO.NET DataSets and the database through an injected
 * IDataAccess, using XMBM as the key. The write methods loop over the rows of the DataSet table
 * named "YB_EXAMINE_INFO" and run one SqlStruct per row, where each ParamField pairs a SQL
 * parameter with the column its value is read from. updateEntity picks INSERT, DELETE or UPDATE
 * from each changed row's RowState. The lookup methods fill a DataSet by key, or with every row.
 * Any exception is rethrown as a LogonException around the original.
 */
using System;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data;

using Sylatro.Data;
using Sylatro.Framework;

using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
	
    #region YBExamineInfoKFDAO 的摘要description
    /// <summary>
    /// <para>YBExamineInfoKFDAO 类提供对 表YB_EXAMINE_INFO的各种操作方法.</para>
    /// </summary>
    public class YBExamineInfoKFDAO : IEntityDAO
    {
        /// <summary>
        /// Assigned only by the second constructor; an instance made with the parameterless
        /// constructor has no provider, so every operation on it fails.
        /// </summary>
        private IDataAccess data;//数据提供者		
	
        /// <summary>
        /// 构造函数
        /// </summary>
        public YBExamineInfoKFDAO()
        {
        }

        /// <summary>
        /// 构造函数,指定数据提供者
        /// <param name="data">数据提供者<see cref="IDataAccess"></param>
        /// </summary>
        public YBExamineInfoKFDAO(IDataAccess data)
        {
            // Stores the provider used by all the methods below.
            this.data = data;
        }
	
		
        #region 函数说明:插入新数据
        /// <summary>
        /// 函数说明:插入新数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct vSqlStruct = new SqlStruct();
                
                // Inserts every row in the table whatever its RowState, so rows that are already
                // stored would be inserted a second time.
                vSqlStruct.SqlString = "INSERT INTO YB_EXAMINE_INFO (DW,JTXM,YBLB,SFLBDM,XMBM,XMMC) values (@DW,@JTXM,@YBLB,@SFLBDM,@XMBM,@XMMC)";
                // Each ParamField names a SQL parameter and the DataRow column it takes its value
                // from; here all six columns map one to one.
                vSqlStruct.ParamFields = new ParamField[]{	
                                                             new ParamField( "@DW" , "DW") , 
                                                             new ParamField( "@JTXM" , "JTXM") , 
                                                             new ParamField( "@YBLB" , "YBLB") , 
                                                             new ParamField( "@SFLBDM" , "SFLBDM") , 
                                                             new ParamField( "@XMBM" , "XMBM") , 
                                                             new ParamField( "@XMMC" , "XMMC")};   
                // The table must be named exactly "YB_EXAMINE_INFO": a missing table gives null
                // here, and the resulting exception is wrapped like any other.
                foreach(DataRow row in entityData.Tables["YB_EXAMINE_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row,vSqlStruct);
                }
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion        
        

        #region	“更新”数据函数
        /// <summary>
        /// 函数说明:数据集和数据库数据同步。
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
		#region		
                SqlStruct vSqlStruct = new SqlStruct();
                
                string strSql;

                // GetChanges returns a copy holding only added, modified and deleted rows, or null
                // when nothing changed; entityData itself is never accepted here, so its rows
                // still show as changed afterwards.
                DataSet changes = entityData.GetChanges();
                if(changes == null)
                    return;

                foreach(DataRow row in changes.Tables["YB_EXAMINE_INFO"].Rows)
                {
                    // Unchanged rows never reach this switch, because GetChanges leaves them out.
                    switch(row.RowState)
                    {
                        case DataRowState.Added:
			                vSqlStruct.SqlString = "INSERT INTO YB_EXAMINE_INFO (DW,JTXM,YBLB,SFLBDM,XMBM,XMMC) values (@DW,@JTXM,@YBLB,@SFLBDM,@XMBM,@XMMC)";
			                vSqlStruct.ParamFields = new ParamField[]{	
                                                             new ParamField( "@DW" , "DW") , 
                                                             new ParamField( "@JTXM" , "JTXM") , 
                                                             new ParamField( "@YBLB" , "YBLB") , 
                                                             new ParamField( "@SFLBDM" , "SFLBDM") , 
                                                             new ParamField( "@XMBM" , "XMBM") , 
                                                             new ParamField( "@XMMC" , "XMMC")};   

			                data.ExecuteNonQuery(row,vSqlStruct);
                            break;
                        // Deletes by key, so the row's original XMBM is the value that matters.
                        case DataRowState.Deleted:
			strSql = "DELETE FROM YB_EXAMINE_INFO WHERE XMBM=@XMBM";
			vSqlStruct.ParamFields = new ParamField[]{
			                                                 new ParamField("@XMBM","XMBM")};
			vSqlStruct.SqlString = strSql;
			// A row in the Deleted state cannot have its values read; RejectChanges restores its
			// original values on the GetChanges copy, so the XMBM can be bound. The caller's
			// DataSet is not affected.
			row.RejectChanges();
			data.ExecuteNonQuery(row,vSqlStruct);
                            break;
                        case DataRowState.Modified:
			                // XMBM is absent from the SET list and used only in the WHERE clause,
			                // so this update never rewrites the key column.
			                vSqlStruct.SqlString = "UPDATE YB_EXAMINE_INFO SET DW=@DW,JTXM=@JTXM,YBLB=@YBLB,SFLBDM=@SFLBDM,XMMC=@XMMC WHERE XMBM=@XMBM";
			
		            vSqlStruct.ParamFields  = new ParamField[]{	
                                                             new ParamField( "@DW" , "DW") , 
                                                             new ParamField( "@JTXM" , "JTXM") , 
                                                             new ParamField( "@YBLB" , "YBLB") , 
                                                             new ParamField( "@SFLBDM" , "SFLBDM") , 
                                                             new ParamField( "@XMMC" , "XMMC") , 
                                                             new ParamField( "@XMBM" , "XMBM")}; 

			                data.ExecuteNonQuery(row,vSqlStruct);
                            break;
                    } 
                }
		#endregion
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion

        #region  删除数据函数
        /// <summary>
        /// 函数说明:删除数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct vSqlStruct = new SqlStruct();
                
                // Deletes one database row for the XMBM of each DataSet row, ignoring RowState.
                vSqlStruct.SqlString = "DELETE FROM YB_EXAMINE_INFO WHERE XMBM=@XMBM";
                vSqlStruct.ParamFields = new ParamField[]{	
                                                             new ParamField( "@XMBM" , "XMBM")}; 
                foreach(DataRow row in entityData.Tables["YB_EXAMINE_INFO"].Rows)
                {
                    data.ExecuteNonQuery(row,vSqlStruct);
                }
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion
       
 
        #region 函数说明:根据给定主键查找
        /// <summary>
        /// 函数说明:根据给定主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
		#region		
		
		// Fills the YB_EXAMINE_INFO table of a new typed YBExamineInfoKFData with the row whose
		// XMBM equals the key, and returns that DataSet.
		SqlStruct vSqlStruct = new SqlStruct();
                string strSql ="";
                QueryParameterCollection paramColl;
                EntityData.His.Medicare.YBExamineInfoKFData vYBExamineInfoData = new EntityData.His.Medicare.YBExamineInfoKFData();
		strSql ="SELECT YB_EXAMINE_INFO.DW,YB_EXAMINE_INFO.JTXM,YB_EXAMINE_INFO.YBLB,YB_EXAMINE_INFO.SFLBDM,YB_EXAMINE_INFO.XMBM,YB_EXAMINE_INFO.XMMC from YB_EXAMINE_INFO WHERE XMBM=@XMBM";
		paramColl = new QueryParameterCollection(1);
		paramColl.Add("@XMBM",strKeyValue);
		data.ExecuteDataset(strSql,paramColl,vYBExamineInfoData,"YB_EXAMINE_INFO");
		return vYBExamineInfoData;
		#endregion		
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion
                
        #region 函数说明:根据给定主键查找
        /// <summary>
        /// 函数说明:根据给定主键查找
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
		#region		
		
		SqlStruct vSqlStruct = new SqlStruct();
                string strSql ="";
                QueryParameterCollection paramColl;
                EntityData.His.Medicare.YBExamineInfoKFData vYBExamineInfoData = new EntityData.His.Medicare.YBExamineInfoKFData();
		strSql ="SELECT YB_EXAMINE_INFO.DW,YB_EXAMINE_INFO.JTXM,YB_EXAMINE_INFO.YBLB,YB_EXAMINE_INFO.SFLBDM,YB_EXAMINE_INFO.XMBM,YB_EXAMINE_INFO.XMMC from YB_EXAMINE_INFO WHERE XMBM=@XMBM";
		paramColl = new QueryParameterCollection(1);
		// Only the first element of the list is used as the key; later elements are ignored, and
		// an empty list throws an ArgumentOutOfRangeException that is wrapped.
		paramColl.Add("@XMBM",KeyValue[0]);
		data.ExecuteDataset(strSql,paramColl,vYBExamineInfoData,"YB_EXAMINE_INFO");
		return vYBExamineInfoData;
		#endregion		
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion

        #region 函数说明:得到全部数据
        /// <summary>
        /// 函数说明:得到全部数据
        /// </summary>
        /// <returns>返回数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                // Returns all columns of every row in a plain, untyped DataSet, unlike the typed
                // result of FindByPrimaryKey.
                string strSql ="SELECT YB_EXAMINE_INFO.* FROM YB_EXAMINE_INFO ";
			      DataSet vYBExamineInfoData = new DataSet();
			      data.ExecuteDataset(strSql, vYBExamineInfoData);
			      return vYBExamineInfoData;
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion 

        #region  删除数据函数
        /// <summary>
        /// 函数说明:删除全部数据
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                // This overload has no WHERE clause, so it removes every row in YB_EXAMINE_INFO.
                string strSql ="DELETE FROM YB_EXAMINE_INFO ";
				data.ExecuteNonQuery(strSql);
            }
            catch(Exception ex)
            {
		#region		异常处理块
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		#endregion		
            }
        }
        #endregion
    }
    #endregion
}
