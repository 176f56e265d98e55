/*
 * Wraps EntityDAO.His.Medicare.MplanMedicDAO with connection handling for each call: every method
 * opens a connection from DataAccessFactory.instance, runs one DAO operation, and closes the
 * connection in finally. The writes (insertEntity, updateEntity, deleteEntity, update and
 * DeleteById) run inside a SingleTransaction that commits after the DAO call and rolls back on any
 * exception. The reads, including FindRate and GetOfficalRate, run without a transaction.
 * insertEntity is the only method that changes the data before passing it on: it fills the id
 * column of newly added rows. Every failure reaches the caller as a LogonException wrapping the
 * original exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// Has no fields; every method opens and closes its own connection, so no two calls share a
	/// transaction.
	/// </summary>
	public class MplanMedicRules
	{
		public MplanMedicRules()
		{
		
		}

		#region 插入操作
		/// <summary>
		/// 插入表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				
                //自动添加新记录的字段值
                //1.获取最大流水号								
                string maxId;
                // Only the first table of the DataSet is scanned. Rows in other tables, and rows
                // that are not in the Added state, keep their id as given.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {                    
                    if (dr.RowState == DataRowState.Added)
                    {                        
                        // Called once for each added row, on the connection the transaction was
                        // begun on. For three added rows it runs three times before any insert is
                        // sent.
                        maxId= EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "M_PLANMEDIC");
                        // Left-pads the value to at least four characters: a serial of 7 becomes
                        // 0007, 123 becomes 0123, and a value that is already four or more
                        // characters long is unchanged. A null here throws, which rolls the
                        // transaction back.
                        maxId = maxId.PadLeft(4, '0');
                        // The id is written into the row before insertEntity runs, so the DAO
                        // receives the generated value.
                        dr["id"] = maxId;
                    }
                }

                // Runs after every added row has its id. If it throws, the transaction is rolled
                // back, but the ids already written into the rows stay in the caller's DataSet.
                dao.insertEntity(entityData);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion

		#region 修改操作
		/// <summary>
		/// 更新表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				dao.updateEntity(entityData);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion

		#region 删除操作
		/// <summary>
		/// 删除表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				dao.deleteEntity(entityData);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion

		#region 查询操作
		/// <summary>
		/// 主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				// Lookups all follow one pattern: no transaction, and finally closes the
				// connection after the return value has been computed.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		/// <summary>
		/// 根据主键唯一查询
		/// </summary>
		/// <param name="KeyValue">主键ArrayList</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		/// <summary>
		/// 全部
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				return dao.FindAll();
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion



		#region 入库修改查询方法
		/// <summary>
		/// 更新表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void update(DataSet entityData)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				// Calls the DAO's update, which is a separate method from updateEntity; the same
				// transaction handling applies.
				dao.update(entityData);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		/// <summary>
		/// Deletes by a single id string inside its own transaction. The id is passed on exactly as
		/// given, with none of the padding that insertEntity applies.
		/// </summary>
		public void DeleteById(string id)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				dao.DeleteById(id);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		#endregion

		#region 合理最高限额查询

		/// <summary>
		/// A read-only query that passes all four filters to the DAO; Tjz is passed on as a double
		/// without rounding.
		/// </summary>
		public DataSet FindRate(string rebateID, double Tjz,string PatientState,string PatientType)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				return dao.FindRate( rebateID, Tjz,PatientState,PatientType);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		
		}
		/// <summary>
		/// Returns the DAO's double for rebateID and PatientState. With no transaction involved,
		/// the method only opens and closes a connection around the call.
		/// </summary>
		public double GetOfficalRate(string rebateID, string PatientState)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MplanMedicDAO dao = new EntityDAO.His.Medicare.MplanMedicDAO(data);
				return dao.GetOfficalRate( rebateID, PatientState);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		
		}
		#endregion
	}
}
