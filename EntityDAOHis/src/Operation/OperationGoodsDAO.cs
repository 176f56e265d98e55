/*
 * Reads and writes the O_OPERATIONGOODS table, where each goods row is identified by
 * OPERATIONGOODSNO. The write methods run one parameterized statement per row through the injected
 * IDataAccess and check the affected-row count. A count of zero throws a LogonException with a
 * message, and the method's own catch then wraps that exception in a second LogonException.
 * Because the check stops the loop at the first zero count, rows before it have already been
 * executed. The read methods fill a new OperationGoodsData under the table name O_OPERATIONGOODS.
 * The data field is set only by the IDataAccess constructor.
 */
using System;
using System.Collections;
using System.Data.OracleClient;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
namespace EntityDAO.His.Operation
{
	/// <summary>
	///EntityDAO:OperationGoodsDAO(手术物品表数据存取层)
	/// </summary>
	public class OperationGoodsDAO: IEntityDAO {
        /// <summary>
        /// 数据库访问助手(构造函数注入)
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Constructor
        /// </summary>
        public OperationGoodsDAO()
        {
        }

        /// <summary>
        /// Constructor with data access injection
        /// </summary>
        /// <param name="data">数据库访问助手(构造函数注入)</param>
        public OperationGoodsDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 新增一个实体
        /// </summary>
        /// <param name="entityData">包含数据的 DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            
			try{
				// This test covers the whole DataSet. Once any change is pending, every row in the
				// table is inserted, including Unchanged ones. For example, one added row plus
				// three unchanged rows leads to four INSERTs.
				if(entityData.GetChanges()==null){
					return;
				}
				//执行插入操作
				SqlStruct ss=new SqlStruct();

				
				ss.SqlString="INSERT INTO O_OPERATIONGOODS (CODENO,SPELLNO,STROKENO,TYPE,CUSTOMNO,GOODSNAME,OPERATIONGOODSNO) values (@CODENO,@SPELLNO,@STROKENO,@TYPE,@CUSTOMNO,@GOODSNAME,@OPERATIONGOODSNO)";
				ss.ParamFields = new ParamField[]{ new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@STROKENO","STROKENO"),new ParamField("@TYPE","TYPE"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@GOODSNAME","GOODSNAME"),new ParamField("@OPERATIONGOODSNO","OPERATIONGOODSNO")};

				// Holds the affected-row count of the latest INSERT. It is reset by each
				// execution.
				int ret = 0;

				foreach(DataRow row in entityData.Tables["O_OPERATIONGOODS"].Rows)
				{
					//执行插入

					ret = data.ExecuteNonQuery(row,ss);
				    
				    // Zero means the INSERT wrote nothing for this row, so the loop stops here.
				    if (ret == 0){
					
						throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
					}
			     }

				
			}
			catch(Exception ex)
			{
				// This also catches the LogonException thrown inside the loop. That exception's
				// message is kept at the top, and the exception itself becomes the inner
				// exception.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entityData">包含数据的 DataSet</param>
        public void updateEntity(DataSet entityData)
        {

			try{
				// GetChanges returns null when no row is Added, Deleted or Modified. The loop
				// below calls it again and walks that second copy.
				if(entityData.GetChanges()==null){
					return;
				}
				SqlStruct ss=new SqlStruct();
				

                foreach(DataRow row in entityData.GetChanges().Tables["O_OPERATIONGOODS"].Rows)
                {
                switch (row.RowState)
                {
                    // All seven columns are inserted, so the key OPERATIONGOODSNO comes from the
                    // row itself.
                    case DataRowState.Added:
                        { ss.SqlString = "INSERT INTO O_OPERATIONGOODS (CODENO,SPELLNO,STROKENO,TYPE,CUSTOMNO,GOODSNAME,OPERATIONGOODSNO) values (@CODENO,@SPELLNO,@STROKENO,@TYPE,@CUSTOMNO,@GOODSNAME,@OPERATIONGOODSNO)"; ss.ParamFields = new ParamField[] { new ParamField("@CODENO", "CODENO"), new ParamField("@SPELLNO", "SPELLNO"), new ParamField("@STROKENO", "STROKENO"), new ParamField("@TYPE", "TYPE"), new ParamField("@CUSTOMNO", "CUSTOMNO"), new ParamField("@GOODSNAME", "GOODSNAME"), new ParamField("@OPERATIONGOODSNO", "OPERATIONGOODSNO") };
                            //执行插入
                            int retwe = data.ExecuteNonQuery(row, ss);
                            if (retwe == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有新增成功！");
                            }
                            break; }
                    case DataRowState.Deleted:
                        { ss.SqlString = "DELETE FROM O_OPERATIONGOODS WHERE OPERATIONGOODSNO=@OPERATIONGOODSNO"; ss.ParamFields = new ParamField[] { new ParamField("@OPERATIONGOODSNO", "OPERATIONGOODSNO") };
                            // The values of a Deleted row cannot be read, so RejectChanges brings
                            // back its original OPERATIONGOODSNO. This acts on the copy from
                            // GetChanges, so the caller's row stays deleted.
                            row.RejectChanges(); int retwe = data.ExecuteNonQuery(row, ss);
                            // Zero means no stored row had that key.
                            if (retwe == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
                            }
                            break; }
                    case DataRowState.Modified:
                        { ss.SqlString = "UPDATE O_OPERATIONGOODS SET CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,TYPE=@TYPE,CUSTOMNO=@CUSTOMNO,GOODSNAME=@GOODSNAME WHERE OPERATIONGOODSNO=@OPERATIONGOODSNO"; ss.ParamFields = new ParamField[] { new ParamField("@CODENO", "CODENO"), new ParamField("@SPELLNO", "SPELLNO"), new ParamField("@STROKENO", "STROKENO"), new ParamField("@TYPE", "TYPE"), new ParamField("@CUSTOMNO", "CUSTOMNO"), new ParamField("@GOODSNAME", "GOODSNAME"), new ParamField("@OPERATIONGOODSNO", "OPERATIONGOODSNO") };
                            int retwe = data.ExecuteNonQuery(row, ss);
                            if (retwe == 0)
                            {
                                // Zero means no stored row matched the key, and the whole update
                                // stops at this row.
                                throw new Sylatro.ExceptionManagement.LogonException("记录没有更新成功！");
                            }
                            break; }
                }
			}
				
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
            
        }
        
        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData">包含数据的 DataSet</param>
        public   void deleteEntity(DataSet entityData)
		{

			// Every row in the table is deleted by key whatever its RowState. The first key that
			// matches nothing throws and stops the loop.
			try{
				SqlStruct ss=new SqlStruct();
				
				
				ss.SqlString="DELETE FROM O_OPERATIONGOODS WHERE OPERATIONGOODSNO=@OPERATIONGOODSNO";
				ss.ParamFields = new ParamField[]{ new ParamField("@OPERATIONGOODSNO","OPERATIONGOODSNO")};
				
				int ret = 0;
				foreach(DataRow row in entityData.Tables["O_OPERATIONGOODS"].Rows)
				{
				
					ret = data.ExecuteNonQuery(row,ss);

					if (ret == 0){
					
						throw new Sylatro.ExceptionManagement.LogonException("记录没有删除成功！");
					}
                }
				
			}
			catch(Exception ex)
			{
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		 }

		 
		 /// <summary>
		 /// 取得指定主健值的实体信息
		 /// </summary>
		 /// <param name="strKeyValue">指定的值</param>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindByPrimaryKey(object strKeyValue)
		 {
			try
			{
				SqlStruct ss=new SqlStruct();
				string strSQL="";
				QueryParameterCollection coll;
				EntityData.His.Operation.OperationGoodsData ds=new EntityData.His.Operation.OperationGoodsData();
				
				// The key lookup reads all seven columns, so the result can be edited and passed
				// back to updateEntity.
				strSQL="SELECT O_OPERATIONGOODS.CODENO,O_OPERATIONGOODS.SPELLNO,O_OPERATIONGOODS.STROKENO,O_OPERATIONGOODS.TYPE,O_OPERATIONGOODS.CUSTOMNO,O_OPERATIONGOODS.GOODSNAME,O_OPERATIONGOODS.OPERATIONGOODSNO from O_OPERATIONGOODS WHERE OPERATIONGOODSNO=@OPERATIONGOODSNO";
				 
				coll=new QueryParameterCollection(1);
				coll.Add("@OPERATIONGOODSNO",strKeyValue);
				data.ExecuteDataset(strSQL,coll,ds,"O_OPERATIONGOODS");
				
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		 
		}
		
		/// <summary>
		 /// 取得指定主健值的实体信息
		 /// </summary>
		 /// <param name="KeyValue">指定的值集合</param>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindByPrimaryKey(ArrayList KeyValue)
		 {
			try
			{
				SqlStruct ss=new SqlStruct();
				string strSQL="";
				QueryParameterCollection coll;
				EntityData.His.Operation.OperationGoodsData ds=new EntityData.His.Operation.OperationGoodsData();
				
				strSQL="SELECT O_OPERATIONGOODS.CODENO,O_OPERATIONGOODS.SPELLNO,O_OPERATIONGOODS.STROKENO,O_OPERATIONGOODS.TYPE,O_OPERATIONGOODS.CUSTOMNO,O_OPERATIONGOODS.GOODSNAME,O_OPERATIONGOODS.OPERATIONGOODSNO from O_OPERATIONGOODS WHERE OPERATIONGOODSNO=@OPERATIONGOODSNO";
				 
				coll=new QueryParameterCollection(1);
				// Only the first element is used, and any further elements are ignored. An empty
				// list throws ArgumentOutOfRangeException, which the catch wraps.
				coll.Add("@OPERATIONGOODSNO",KeyValue[0]);
				data.ExecuteDataset(strSQL,coll,ds,"O_OPERATIONGOODS");
				
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		 
		}

		 
		 /// <summary>
		 /// 取得所有实体信息
		 /// </summary>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindAll()
		 {
			 try
			 {
                 // Unlike the other reads, SELECT * returns whatever columns the table has, in its
                 // own column order.
                 string strSQL = "SELECT * FROM O_OPERATIONGOODS ";
				
				 EntityData.His.Operation.OperationGoodsData ds=new EntityData.His.Operation.OperationGoodsData();
				
				 data.ExecuteDataset(strSQL,ds,"O_OPERATIONGOODS");
				
				 return ds;
			 }
			 catch(Exception ex)
			 {
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }

		 }
		 /// <summary>
		 /// 取得指定类型的实体信息
		 /// </summary>
		 /// <param name="type">类型</param>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindByType(string type)
		 {
			 try
			 {
				 SqlStruct ss=new SqlStruct();
				string strSQL="";
				QueryParameterCollection coll;
				EntityData.His.Operation.OperationGoodsData ds=new EntityData.His.Operation.OperationGoodsData();
				
				// This is an exact match on TYPE, and an unknown type returns the DataSet with an
				// empty table.
				strSQL="SELECT O_OPERATIONGOODS.CODENO,O_OPERATIONGOODS.SPELLNO,O_OPERATIONGOODS.STROKENO,O_OPERATIONGOODS.CUSTOMNO,O_OPERATIONGOODS.GOODSNAME,O_OPERATIONGOODS.OPERATIONGOODSNO,O_OPERATIONGOODS.TYPE from O_OPERATIONGOODS WHERE TYPE=@TYPE";
				 
				coll=new QueryParameterCollection(1);
				coll.Add("@TYPE",type);
				data.ExecuteDataset(strSQL,coll,ds,"O_OPERATIONGOODS");
				
				return ds;
			 }
			 catch(Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		 }

	}
}
