/*
 * Passes DataSet-based insert, update, delete and lookup calls for doctor-group data through to
 * DoctorGroupMgrDataDAO, adding connection and transaction handling. Each method gets a new
 * IDataAccess from DataAccessFactory.instance, opens it, builds a DAO on it and closes it in
 * finally, so no connection or state is kept between calls. The insert, update and delete methods
 * wrap the DAO call in a SingleTransaction that commits on success and rolls back on any
 * exception. The find and GetAll methods run without a transaction. Every exception leaves as
 * LogonException with the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// DoctorGroupMgrDataRules 的摘要说明。
	/// </summary>
	public class DoctorGroupMgrDataRules
	{
		/// <summary>
		/// Has nothing to set up, since the class declares no fields.
		/// </summary>
		public DoctorGroupMgrDataRules()
		{
		}

		/// <summary>
        /// 向数据表中插入一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets a fresh connection from the factory singleton; nothing is cached
            // between calls.
            IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_dataAccess.Open();

            // The transaction is begun on the opened connection before the DAO is built on that
            // same connection, so the DAO's write falls inside it.
            SingleTransaction trans = new SingleTransaction(m_dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO entityDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(m_dataAccess);

                entityDAO.insertEntity(entityData);
                // Commit follows only a normal return from insertEntity; an exception skips
                // straight to the rollback.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Rollback runs before the rethrow, and the connection is closed in finally after
                // both.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }


        /// <summary>
        /// 更新数据表中的一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(m_dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO entityDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(m_dataAccess);

                // Follows the same transaction pattern as insertEntity; only the DAO method
                // differs.
                entityDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }


        /// <summary>
        /// 删除数据表中的一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(m_dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO entityDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(m_dataAccess);

                // Whatever rows the DAO deletes for entityData commit or roll back together.
                entityDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }




        /// <summary>
        /// 应用主键查询实体信息。主键是一项的情况下使用。
        /// </summary>
        /// <param name="strKeyValue">代表主键的字段值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Lookups run without a transaction. The DataSet holds its rows in memory, so it is
            // still usable after finally has closed the connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO entityDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(dataAccess);

                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 应用主键查询实体信息。主键是一项以上的情况下使用。
        /// </summary>
        /// <param name="KeyValue">代表主键的字段值数组</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO entityDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(dataAccess);

                // Overload for keys of more than one value; the values are passed to the DAO in
                // the list's order.
                return entityDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet GetAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DataSet PersonDS;

                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO RegisterDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(dataAccess);
                // Only the DAO call differs from GetAll2; both open, query and close in the same
                // way.
                PersonDS = RegisterDAO.GetAll();

                return PersonDS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet GetAll2()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DataSet PersonDS;

                EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO RegisterDAO = new EntityDAO.His.Inpatient.DoctorGroupMgrDataDAO(dataAccess);
                // Same handling as GetAll, using the DAO's GetAll2 query.
                PersonDS = RegisterDAO.GetAll2();

                return PersonDS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
}
