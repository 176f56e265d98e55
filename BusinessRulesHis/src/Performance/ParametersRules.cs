/*
 * Wraps ParametersDAO for the PER_PARAMETERS data so that each call gets its own data-access
 * object from DataAccessFactory, opens it, uses it and closes it in a finally block, whether the
 * call succeeds or throws. Insert, update and both deletes run inside a SingleTransaction that is
 * committed after the DAO call and rolled back on any exception. Reads run without a transaction.
 * Each failure is rethrown as a LogonException carrying the original message and the original
 * exception as its inner exception. Only insertEntity changes the data before handing it on: it
 * fills in PARAMID on each row.
 */
using System;
using Sylatro.Data;
using EntityDAO.His.Performance;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Performance
{
    public class ParametersRules
    {
        public ParametersRules() { }

        /// <summary>
        /// Rows are changed in place in the caller's DataSet before the DAO sees it. Each row of
        /// PER_PARAMETERS gets a fresh id from PerformanceMaxId.GetMaxID, fetched through the same
        /// access object the transaction was begun on. A missing PER_PARAMETERS table gives a null
        /// Rows owner and throws inside the try, so it is rolled back like any other failure.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            // Declared outside the try so the catch can report the last id fetched. It stays empty
            // when the failure comes before any id is taken, for example with an empty table.
            string parameterId=string.Empty;
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);
                //获得增加行的id
                foreach (System.Data.DataRow dr in entityData.Tables["PER_PARAMETERS"].Rows)
                {
                    parameterId = PerformanceMaxId.GetMaxID(m_AccessObj, "PER_PARAMETERS", "绩效参数表序号");
                    // GetMaxID returns a string. Convert.ToInt32 throws on a non-numeric or
                    // out-of-range value, which lands in the catch and rolls back the whole
                    // insert.
                    dr["PARAMID"] = Convert.ToInt32(parameterId);
                }
                // 往PER_PARAMETERS表插入数据
                Parameters_DAO.insertEntity(entityData);
                // Commit happens only after the id assignment and the DAO insert have both
                // succeeded.
                m_Tx.Commit();
            }
            catch (System.Exception e)
            {
                m_Tx.Rollback();
                // The message is the inner text, then the fixed failure text, then parameterId.
                // With two rows given ids 7 and 8 and a failing DAO insert, the message ends in 8,
                // because the variable keeps only the last id.
                throw new LogonException(e.Message +"绩效参数插入失败！"+parameterId, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);

            m_Tx.Begin();
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);

                Parameters_DAO.updateEntity(entityData);

                m_Tx.Commit();
            }
            catch (System.Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();

            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);

                Parameters_DAO.deleteEntity(entityData);
                m_Tx.Commit();
            }
            catch (System.Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// Passes a single key object to the DAO unchanged. The returned DataSet is handed back
        /// before the finally block closes the access object.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);
                return Parameters_DAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }


        }

        /// <summary>
        /// Overload taking an ArrayList of key values, for example the parts of a composite key. It
        /// is passed straight to the DAO with the same open, query and close pattern.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);
                return Parameters_DAO.FindByPrimaryKey(KeyValue);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }


        }
        /// <summary>
        /// 根据按产业序号 删除信息
        /// </summary>
        /// <param name="configerid"></param>
        public void DeleteAppconfigerInfo(string configerid)
        {
            // Deletes by the given id string through the DAO, inside its own transaction, so a
            // failure leaves nothing half-deleted from this call.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);
                Parameters_DAO.DeleteAppconfigerInfo(configerid);
                m_Tx.Commit();
            }
            catch (Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 获取所有参数信息
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            // Plain read of all parameter rows, with no transaction, since nothing is written.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                ParametersDAO Parameters_DAO = new ParametersDAO(m_AccessObj);
                return Parameters_DAO.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
    }
}
