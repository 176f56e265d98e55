/*
 * Exposes doctor information operations by wrapping DoctorInfoDAO, and in one method UsersDAO as
 * well, with per-call connection and transaction handling. Each method gets an IDataAccess from
 * the factory, opens it and closes it in finally. Writes run inside a SingleTransaction that is
 * committed after the DAO work and rolled back on any exception. Unlike the insert paths in
 * CheckCostRules and ContractUnitRules, the insert here assigns no IDs. The two-DataSet overload
 * applies changes through both DAOs under one transaction, so they are committed or rolled back
 * together.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using DataEntity=EntityData.His.Common;
using DataAccess=EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	public class DoctorInfoRules
	{
		public DoctorInfoRules()
		{
		}

		#region 源生方法

		/// <summary>
		/// 对业务实体的新增操作
		/// </summary>
		/// <param name="entityData">需要新增的数据的DataSet</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
            IDataAccess data =DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
			try
			{    
				DataAccess.DoctorInfoDAO dao = new DataAccess.DoctorInfoDAO(data);
                // No ID is generated here, so the rows reach the DAO with whatever keys they
                // already carry.
                dao.insertEntity(entityData);
                tran.Commit();
			}
			catch(Exception ex)
			{
                tran.Rollback();				
			    // Rollback precedes the throw, and the original exception stays reachable as the
			    // inner exception of LogonException.
			    throw new LogonException(ex.Message,ex);
			}
            finally
			{
				data.Close();
			}
		}

    	/// <summary>
        /// 对业务实体的更新操作
	    /// </summary>
		/// <param name="entityData">需要更新的数据的DataSet</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
	        IDataAccess data =DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
			try
			{    
                DataAccess.DoctorInfoDAO dao = new DataAccess.DoctorInfoDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
			}
			catch(Exception ex)
			{
                tran.Rollback();				
			    throw new LogonException(ex.Message,ex);
			}
            finally
			{
                // The connection is closed after Commit or Rollback, whichever ran.
                data.Close();
			}
		}
	
		/// <summary>
		/// 对业务实体的删除操作
		/// </summary>
		/// <param name="entityData">需要删除的数据的DataSet</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
            IDataAccess data =DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
			try
			{    
                DataAccess.DoctorInfoDAO dao = new DataAccess.DoctorInfoDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
			}
			catch(Exception ex)
			{
                tran.Rollback();				
			    throw new LogonException(ex.Message,ex);
			}
            finally
			{
                data.Close();
			}
		}

        /// <summary>
		/// 根据主键获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
		/// </summary>
        /// <param name="strKeyValue">需要查询的主键</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data =DataAccessFactory.instance.CreateDataAccess();
            data.Open();

			try
			{    
                DataAccess.DoctorInfoDAO dao = new DataAccess.DoctorInfoDAO(data);
                // This is a read without a transaction; the key object is passed through
                // unchanged.
                return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{				
			    throw new LogonException(ex.Message,ex);
			}
            finally
			{
                data.Close();
			}
        }

        /// <summary>
		/// 根据主键获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
		/// </summary>
        /// <param name="KeyValue">ArrayList类型，包含需要查询的主键</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data =DataAccessFactory.instance.CreateDataAccess();
            data.Open();

			try
			{    
                DataAccess.DoctorInfoDAO dao = new DataAccess.DoctorInfoDAO(data);
                return dao.FindByPrimaryKey(KeyValue as ArrayList);
			}
			catch(Exception ex)
			{				
			    throw new LogonException(ex.Message,ex);
			}
            finally
			{
                data.Close();
			}
        }

		/// <summary>
		/// 根据条件获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
		/// </summary>
		/// <param name="UserID">用户编号</param>
		/// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByUserID(string UserID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataAccess.DoctorInfoDAO dao = new DataAccess.DoctorInfoDAO(data);
                // UserID is passed through unchanged, so handling of null or empty values is left
                // to the DAO.
                return dao.FindByUserID(UserID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }        
        }
		#endregion

        #region 事务通用方法

        /// <summary>
        /// Takes two DataSets and writes both within one SingleTransaction. It calls updateEntity
        /// on the users data and UpdateInfo on the doctor data, so it uses no insert methods of
        /// either DAO.
        /// </summary>
        public void insertEntity(DataSet usersData, DataSet doctorInfoData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.UsersDAO usersDAO = new DataAccess.UsersDAO(data);
                // Both DAOs are built over the same data object, so their statements run under the
                // one transaction begun above.
                DataAccess.DoctorInfoDAO doctorInfoDAO = new DataAccess.DoctorInfoDAO(data);
                // Users are written first. If UpdateInfo then fails, the rollback also undoes this
                // users update, so neither change is committed.
                usersDAO.updateEntity(usersData);
                doctorInfoDAO.UpdateInfo(doctorInfoData);
                // Commit is reached only when both DAO calls return without throwing.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The shared connection is closed once, after both DAOs have finished.
                data.Close();
            }
        }
        #endregion
    }
}
