/*
 * Handles infectious disease subtype rows held in DataSets. Every method opens its own connection
 * from DataAccessFactory and closes it in a finally block. The insert, update and delete methods
 * run their DAO call inside a SingleTransaction, rolling back and rethrowing as LogonException on
 * failure. insertEntity also gives every row of the first table a fresh SUBILLID from MaxSerialNo
 * on the same connection before inserting. The lookups and DeleteByPrimaryKey run without a
 * transaction.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Infection;
using EntityDAO.His.Infection;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;

namespace BusinessRules.His.Infection
{
    /// <summary>
    ///传染病子类Rules层
    /// </summary>
    public class ILLSubRules
    {
		public void insertEntity(DataSet entityData)
		{
			// 创建数据连接
			var data = DataAccessFactory.instance.CreateDataAccess();
			
			// 开启数据库连接
			data.Open();
			var tr = new SingleTransaction(data);
			tr.Begin();
			// Numbering and insert share one transaction, so a failure in either step rolls back
			// both.
			try
			{
				// 创建相应的数据访问类
				var dao = new ILLSubDAO(data);				
                // Only the rows of Tables[0] receive a new serial, and any other tables in the
                // DataSet are left as they are. A DataSet with no tables fails here and is rolled
                // back.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Every row makes its own MaxSerialNo call on the open connection, so N rows
                    // mean N lookups. The value overwrites any SUBILLID the row already had.
                    row.BeginEdit();
                    //修改副传染病流水号
                    row["SUBILLID"] = MaxSerialNo.GetMaxSerialNo(data, "IF_ILLSUB");
                    row.EndEdit();
                }
                
				// 通过数据访问类插入实体
				dao.insertEntity(entityData);
				tr.Commit();
			}
			catch (Exception e)
			{
				tr.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}
			
		public void updateEntity(DataSet entityData)
		{
			// 创建数据连接
            var data = DataAccessFactory.instance.CreateDataAccess();
			
			// 开启数据库连接
			data.Open();
			var tr = new SingleTransaction(data);
			tr.Begin();
			try
			{
				// 创建相应的数据访问类
                var dao = new ILLSubDAO(data);
				
				// 通过数据访问类更新实体							
				dao.updateEntity(entityData);
				tr.Commit();
			}
			catch (Exception e)
			{
				tr.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();	
			}
		}
			
		public void deleteEntity(DataSet entityData)
		{
			// 创建数据连接
            var data = DataAccessFactory.instance.CreateDataAccess();
			
			// 开启数据库连接
			data.Open();
			var tr = new SingleTransaction(data);
			tr.Begin();
			try
			{
				// 创建相应的数据访问类
                var dao = new ILLSubDAO(data);
				
				// 通过数据访问类删除实体						
				dao.deleteEntity(entityData);
				tr.Commit();
			}
			catch (Exception e)
			{
				tr.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Passes a single key value to the DAO. The overload below passes an ArrayList of key
		/// values to the DAO's matching overload instead.
		/// </summary>
		public DataSet FindByPrimaryKey (object strKeyValue) 
	    {
			// 创建数据连接
			var data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				// 创建相应的数据访问类
				var dao = new ILLSubDAO(data);
			  
				// 通过数据访问类根据主键得到相应的查询结果
				var entityData = dao.FindByPrimaryKey( strKeyValue );
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}	
			finally
			{
				data.Close();
			}
		}

		public DataSet FindByPrimaryKey (ArrayList KeyValue) 
	    {
			// 创建数据连接
            var data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				// 创建相应的数据访问类
                var dao = new ILLSubDAO(data);
			
				// 通过数据访问类根据主键得到相应的查询结果
				var entityData = dao.FindByPrimaryKey( KeyValue );
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}


		/// <summary>
		/// Read-only: opens a connection with no transaction and returns the DAO's DataSet.
		/// </summary>
		public DataSet FindAll()
		{
			// 创建数据连接
            var data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				// 创建相应的数据访问类
                var dao = new ILLSubDAO(data);

				// 通过数据访问类得到相应的查询结果
				var entityData = dao.FindAll();
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// No transaction is started and nothing is committed here. The DAO's delete runs directly
		/// on the connection, which is then closed in finally.
		/// </summary>
		public void DeleteByPrimaryKey (object strKeyValue) 
		{
			// 创建数据连接
            var data = DataAccessFactory.instance.CreateDataAccess();
			// 开启数据库连接
            data.Open();
            try
			{
				// 创建相应的数据访问类
                var dao = new ILLSubDAO(data);
			  
				// 通过数据访问类根据主键删除实体
				dao.DeleteByPrimaryKey( strKeyValue );
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				data.Close();
			}
		}

		///<summary>
        ///根据传染病编号查询副传染病信息
        /// </summary>
        /// <param name="illCode">传染病编号</param>
		public DataSet FindByILLCode( string illCode)
		{
			// 创建数据连接
            var data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				// 创建相应的数据访问类
                var dao = new ILLSubDAO(data);
				
				// 通过数据访问类得到相应的查询结果
				var entityData = dao.FindByILLCode( illCode);
				
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			
			finally
			{
				data.Close();
			}
		}
    }
}
