/*
 * Passes department organization-structure data between callers and OfficeGroupDAO, using a new
 * database connection for each call. Every public method creates an IDataAccess from the factory,
 * opens it, builds a DAO on it, makes one DAO call, and closes the connection in a finally block,
 * so nothing is held between calls. The three write methods wrap that call in a SingleTransaction
 * that commits on success and rolls back on failure. The read methods use no transaction. Any
 * exception from the DAO is rethrown as a LogonException that keeps the original message and has
 * the original as its InnerException.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 科室组织结构
    /// </summary>
    public class OfficeGroupRules
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public OfficeGroupRules()
        { }

        #region 数据操作
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entityData"></param>
        /// 
        public void insertEntity(DataSet entityData)
        {
            // A connection is created fresh on every call, and the class has no fields, so an
            // instance holds nothing open between calls.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            // Open and Begin sit before the try. If either throws, that raw exception propagates
            // and the finally that closes the connection is never entered.
            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();

            try
            {
                // The DAO is built on the same dataAccess, so its statements run on the connection
                // that owns myTransaction.
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                myDAO.insertEntity(entityData);

                // Commit is reached only if the DAO call returns without throwing, so the whole
                // DataSet is written as one unit or not at all.
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, so nothing this call wrote is kept. The
                // caller sees only the LogonException, which carries the DAO's message and wraps
                // the original exception.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs after either Commit or Rollback, so once the try has started the
                // connection is released on every path.
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData"></param>
        /// 
        public void updateEntity(DataSet entityData)
        {
            // This follows the same open, begin, delegate, commit sequence as insertEntity, but
            // the DataSet goes to the DAO's updateEntity.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();

            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                myDAO.updateEntity(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData"></param>
        /// 
        public void deleteEntity(DataSet entityData)
        {
            // Deletion uses the same transactional sequence, and the DataSet is handed unchanged
            // to the DAO's deleteEntity.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();

            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                myDAO.deleteEntity(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // On the read path no transaction is begun; the connection is only opened and then
            // closed around a single DAO query.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                // Returning from inside the try still runs the finally, so the connection is
                // closed after the DataSet has been produced.
                return myDAO.FindByPrimaryKey(strKeyValue);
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
        /// 根据主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The overload is chosen at compile time from the argument's static type. An ArrayList
            // passed through a variable typed as object reaches the Object overload instead.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                return myDAO.FindByPrimaryKey(KeyValue);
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
        /// 查询科室组织结构
        /// </summary>
        /// <param name="strOfficeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeGroup(string strOfficeId)
        {
            // The office id goes to the DAO exactly as given, because null or empty values are not
            // checked here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                return myDAO.FindOfficeGroup(strOfficeId);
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
        /// 查询科室组织结构
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeGroup()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                return myDAO.FindOfficeGroup();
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
        /// 查询科室组织结构
        /// </summary>
        /// <param name="strOfficeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeInfoByOfficeID(string strOfficeId)
        {
            // This looks up by office id through the DAO's FindOfficeInfoByOfficeID, again with no
            // transaction and with the connection closed in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO myDAO = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataAccess);
                return myDAO.FindOfficeInfoByOfficeID(strOfficeId);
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
        /// 查询医院机构科室组织单元信息
        /// </summary>
        /// <returns>医院机构科室组织单元信息</returns>
        public DataSet FindOfficeGroupInfo()
        {
            IDataAccess dataSqlAcess = DataAccessFactory.instance.CreateDataAccess();
            dataSqlAcess.Open();

            try
            {
                EntityDAO.His.Inpatient.OfficeGroupDAO dao = new EntityDAO.His.Inpatient.OfficeGroupDAO(dataSqlAcess);
                return dao.FindOfficeGroupInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataSqlAcess.Close();
            }
        }

        #endregion

    }
}
