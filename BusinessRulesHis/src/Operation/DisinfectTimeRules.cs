/*
 * These business rules open a data access from the factory for each call, build a DisinfectTimeDAO
 * on it, and close the connection in a finally block. Insert, update and delete run inside a
 * SingleTransaction, which is rolled back on failure; the error is then rethrown as a
 * LogonException. The finders run without a transaction. Before inserting, insertEntity gives each
 * added row of the first table a serial number, fetched through the same data access while the
 * transaction is open.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using EntityDAO.His.Common;



namespace BusinessRules.His.Operation
{
	/// <summary>
	/// 手术室消毒时间业务规则。
	/// </summary>
	public class DisinfectTimeRules
	{

		#region 构造方法
		/// <summary>
		/// Empty constructor; no fields are kept, so instances carry no state.
		/// </summary>
		public DisinfectTimeRules()
		{
		}

		#endregion

		#region 方法
		/// <summary>
		/// 写数据库
		/// </summary>
		/// <param name="entityData">需要插入的数据源</param>
		public void insertEntity(DataSet entityData)
		{
			//连接数据库并开启事务
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				EntityDAO.His.Operation.DisinfectTimeDAO dao = new EntityDAO.His.Operation.DisinfectTimeDAO(data);
			
				//获得最大流水号
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					// Only rows in the Added state receive a number, and rows in any other state
					// keep their DISINFECTTIMENO. Tables other than Tables[0] are not examined.
					if(dr.RowState == DataRowState.Added)
					{					
						// A number is requested once per added row, through the same data access
						// that performs the insert.
						string strNo = MaxSerialNo.GetMaxSerialNo(data,"O_DISINFECTTIME");
						// The number is padded to five characters with leading zeros, so "37"
						// becomes "00037". A value that already has five or more characters is
						// left unchanged.
						strNo = strNo.PadLeft(5,'0');
						dr["DISINFECTTIMENO"] = strNo;
                    }
                }

				//insert数据
				dao.insertEntity(entityData);
        
				// The commit covers both the numbering and the insert, and happens only after both
				// succeeded.
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				//异常时，回滚数据库
				trans.Rollback();
				// Failures during numbering or insert, including a DataSet with no tables, end up
				// here rewrapped.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭数据库连接
				data.Close();
			}

		}

		/// <summary>
		/// 修改数据库
		/// </summary>
		/// <param name="entityData">需要修改的数据源</param>
		public void updateEntity(DataSet entityData)
		{
			//连接数据库
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
            
			try 
			{
				//创建业务对象
				EntityDAO.His.Operation.DisinfectTimeDAO dao = new EntityDAO.His.Operation.DisinfectTimeDAO(data);
        
				// Unlike insertEntity, no serial numbers are assigned here; the rows go to the DAO
				// as they are.
				dao.updateEntity(entityData);
        
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				trans.Rollback();
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除数据库
		/// </summary>
		/// <param name="entityData">需要删除的数据源</param>
		public void deleteEntity(DataSet entityData)
		{
			//连接数据库并开启事务
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				// Deletion is left entirely to the DAO's DataSet-based delete within this
				// transaction.
				EntityDAO.His.Operation.DisinfectTimeDAO dao = new EntityDAO.His.Operation.DisinfectTimeDAO(data);
				
				//delete数据
				dao.deleteEntity(entityData);			
        
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				//异常时，回滚数据库
				trans.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭数据库连接
				data.Close();
			}
		}

		/// <summary>
		/// 主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>	
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Reads use no transaction; the connection is closed in finally after the DataSet is
			// obtained.
			data.Open();
			try
			{
				//创建DAO：
				EntityDAO.His.Operation.DisinfectTimeDAO dao = new EntityDAO.His.Operation.DisinfectTimeDAO(data);
				//主键查询，返回数据集
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭数据库连接：
				data.Close();
			}
		}

		/// <summary>
		/// 主键查询
		/// </summary>
		/// <param name="KeyValue">主键值集</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// The whole key list is passed to the DAO in one call over a single connection.
			data.Open();
			try
			{
				//创建DAO：
				EntityDAO.His.Operation.DisinfectTimeDAO dao = new EntityDAO.His.Operation.DisinfectTimeDAO(data);
				//主键查询，返回数据集
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭数据库连接：
				data.Close();
			}	
		}

		/// <summary>
		/// 查询全部数据
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// The DAO's full result is returned unfiltered as one DataSet.
			data.Open();
			try
			{
				//创建DAO：
				EntityDAO.His.Operation.DisinfectTimeDAO dao = new EntityDAO.His.Operation.DisinfectTimeDAO(data);
				//查询全部，返回数据集
				return dao.FindAll();
			}
			catch(Exception ex)
			{
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭数据库连接：
				data.Close();
			}
		}

		#endregion
	}
}
