/*
 * Runs create, update, delete and read calls for DisinfectRegisterDAO, and for DisinfectUnitDAO in
 * the two-DataSet overloads, each on a connection the method opens and closes itself. No state is
 * kept on the instance or shared between calls. Write methods wrap their DAO calls in a
 * SingleTransaction that is committed once the calls return and rolled back in the catch. Read
 * methods run without one. Any exception raised inside a try is rethrown as LogonException, with
 * the original message and the original exception as its inner exception.
 */
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Operation;
using EntityDAO.His.Common;
namespace BusinessRules.His.Operation
{
	/// <summary>
	/// DisinfectRegisterRules 的摘要说明。
	/// </summary>
	public class DisinfectRegisterRules
	{
		/// <summary>
		/// The class has no fields, so one instance can serve any number of calls, in any order.
		/// </summary>
		public DisinfectRegisterRules()
		{
		}
		#region 成员方法
		/// <summary>
		/// 在数据库中插入实体
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public   void insertEntity(DataSet entityData)
		{
            // The transaction and the DAO below are both built on this same object, which is what
            // puts the DAO's statements under that transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				DisinfectRegisterDAO roomEntity = new DisinfectRegisterDAO(da);
				roomEntity.insertEntity(entityData);
                // Reached only if the DAO call returned without throwing.
                st.Commit();
			}
			catch(Exception e)
			{
                // Rollback is called before the exception leaves the method.
                st.Rollback();
				// Callers see LogonException for every failure here, not the DAO's own exception
				// type; the original stays reachable as the inner exception.
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                // Runs after Commit and after Rollback alike, so the connection is closed on both
                // paths.
                da.Close();
            }
		}

        /// <summary>
        /// Despite its name, this overload runs updateEntity on both data sets, so DataSet row
        /// states decide what is written.
        /// </summary>
        public void insertEntity(DataSet disinfectRegisterData,DataSet disinfectUnitData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                DisinfectRegisterDAO roomEntity = new DisinfectRegisterDAO(da);
                // Both DAOs get the same connection, so the one transaction covers both writes.
                DisinfectUnitDAO ddd = new DisinfectUnitDAO(da);
                // Unit data is written before the register data; both run in one transaction, so
                // neither is kept if the other fails.
                ddd.updateEntity(disinfectUnitData);
                roomEntity.updateEntity(disinfectRegisterData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Writes unit data and then register data on one connection, and commits only after both
        /// succeed.
        /// </summary>
        public void updateEntity(DataSet disinfectRegisterData,DataSet disinfectUnitData)
        {
            // The body matches the two-DataSet insertEntity overload step for step, so a change
            // made to one is not carried into the other.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                DisinfectRegisterDAO roomEntity = new DisinfectRegisterDAO(da);
                DisinfectUnitDAO ddd = new DisinfectUnitDAO(da);
                ddd.updateEntity(disinfectUnitData);
                roomEntity.updateEntity(disinfectRegisterData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

		/// <summary>
		/// 数据库更新实体
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public   void updateEntity(DataSet entityData)
		{
            // Only DisinfectRegisterDAO is used here, so unit data is not written; the two-DataSet
            // overload writes both.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				DisinfectRegisterDAO dao = new DisinfectRegisterDAO(da);
				dao.updateEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 数据库删除实体
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public   void deleteEntity(DataSet entityData)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				DisinfectRegisterDAO dao = new DisinfectRegisterDAO(da);
				// Whatever rows the DAO deletes from entityData are committed together or rolled
				// back together.
				dao.deleteEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 取得ALLDATATYPES数据集
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public   DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Read-only, so no transaction is begun. The returned DataSet holds its rows in memory
            // and stays usable after the connection is closed in finally.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				DisinfectRegisterDAO dao = new DisinfectRegisterDAO(da);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				// There is no Rollback here because no transaction was begun.
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 取得ALLDATATYPES数据集
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
        public   DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				DisinfectRegisterDAO dao = new DisinfectRegisterDAO(da);
				// The whole list is handed to the DAO unchanged; how several keys are matched is
				// decided there.
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 取得ALLDATATYPES数据集
		/// </summary>
		/// <returns></returns>
		public   DataSet FindAll()
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				DisinfectRegisterDAO dao = new DisinfectRegisterDAO(da);
				// The DAO's full result comes back in a single DataSet; this method takes no
				// filter or paging arguments.
				return dao.FindAll();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

        /// <summary>
        /// The result is only read here; it is neither reserved nor used inside a transaction, so
        /// two callers can get the same value.
        /// </summary>
        public string FindMaxDisinfectNO()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DisinfectRegisterDAO dao = new DisinfectRegisterDAO(da);
                // The DAO's string is passed on as is; nothing here parses it or adds to it.
                return dao.FindMaxDisinfectNO();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
		#endregion
	}
}
