/*
 * Acts as a thin business layer over DoctorGroupMgrDetailDAO. Each public method gets a new
 * IDataAccess from DataAccessFactory, opens it, builds a DAO bound to that connection, makes one
 * DAO call, and closes the connection in a finally block. The three write methods wrap the DAO
 * call in a SingleTransaction that commits on success and rolls back on any exception; the read
 * methods use no transaction. Errors are rethrown as LogonException with the original as
 * InnerException, except in FindDoctorId and FindOneTeam, which rethrow a plain Exception carrying
 * only the message. No state is shared between calls, so they can be made in any order.
 */
using System;
using System.Data;
using Sylatro.LoggingService;
namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 医生小组关系
    /// </summary>
    public class DoctorGroupMgrDetailRules
    {
        /// <summary>
        /// Holds no fields. Every method acquires and releases its own connection, so one instance
        /// can be reused for any sequence of calls.
        /// </summary>
        public DoctorGroupMgrDetailRules()
        {
        }

        /// <summary>
        /// 用entityData在数据库中添加新的记录
        /// </summary>
        /// <param name="entityData">添加数据需要的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin sit outside the try, so an exception from either propagates as is,
            // without the rollback and LogonException wrapping below. The transaction is built on
            // the same IDataAccess that the DAO receives, so the DAO call is the work this method
            // commits or rolls back.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            Sylatro.Data.SingleTransaction tran = new Sylatro.Data.SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                daos.insertEntity(entityData);
                // Commit is reached only if the DAO returns without throwing. Any failure inside
                // the try skips it and goes straight to Rollback.
                tran.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback runs before the rethrow, and Close then runs in finally. The caller
                // sees a LogonException whose InnerException is the original error.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 用entityData更新数据库中相应的记录
        /// </summary>
        /// <param name="entityData">更新数据需要的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            // Uses the same open, begin, commit or rollback, close sequence as insertEntity, but
            // calls the DAO's updateEntity.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            Sylatro.Data.SingleTransaction tran = new Sylatro.Data.SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                daos.updateEntity(entityData);
                tran.Commit();
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 用entityData删除数据库中相应的记录
        /// </summary>
        /// <param name="entityData">删除数据需要的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // Uses the same transactional sequence as insertEntity, but calls the DAO's
            // deleteEntity.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            Sylatro.Data.SingleTransaction tran = new Sylatro.Data.SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                daos.deleteEntity(entityData);
                tran.Commit();
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }
        /// <summary>
        /// 根据主键值,返回包含相应记录的数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>包含相应记录的数据集</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // This is a read path, so no transaction is started, only the open connection. The key
            // is passed through as Object, so its runtime type must be one the DAO's
            // FindByPrimaryKey accepts.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try 
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                return daos.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }
        /// <summary>
        /// 根据主键值列表,返回包含相应记录的数据集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>包含相应记录的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload takes an ArrayList of keys. C# picks the overload at compile time from
            // the argument's static type, so an ArrayList held in an Object variable would go to
            // the single-key version instead.
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                return daos.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 返回包含所有记录的数据集
        /// </summary>
        /// <returns>包含所有记录的数据集</returns>
        public DataSet GetAll()
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // ds only holds the DAO result, which is returned unchanged; Close runs in finally
                // after the return value is taken.
                DataSet ds;
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                ds = daos.GetAll();
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }
        /// <summary>
        /// This and the lookups below follow the same open, delegate, close pattern without a
        /// transaction, and return the DataSet exactly as the DAO builds it.
        /// </summary>
        public System.Data.DataSet GetDoctorID()
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DataSet ds;
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                ds = daos.GetDoctorID();
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// No check is made on id here; it is forwarded as given.
        /// </summary>
        public System.Data.DataSet GetDoctorName(string id)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DataSet ds;
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                ds = daos.GetDoctorName(id);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// All four arguments are forwarded to the DAO's GetAnyBody in the same order, without
        /// checks.
        /// </summary>
        public System.Data.DataSet GetAnyBody(string str1, DateTime str2, string str3, char c)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            DataSet ds = new DataSet();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                ds = daos.GetAnyBody(str1, str2, str3, c);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        public DataSet GetITEMNAME()
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DataSet ds;
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                ds = daos.GetITEMNAME();
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// username is forwarded unchanged to the DAO.
        /// </summary>
        public DataSet FindDoctorId(string username)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                return daos.FindDoctorId(username);
            }
            catch (System.Exception ex)
            {
                // Unlike most methods here, this rethrows a plain System.Exception built from the
                // message alone. Callers catching LogonException will not catch it, and the
                // original exception is not attached as InnerException.
                throw (new Exception(ex.Message));
            }
            finally { dataAccess.Close(); }
        }

        public DataSet FindOneTeam(string team)
        {
            Sylatro.Data.IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO daos = new EntityDAO.His.Inpatient.DoctorGroupMgrDetailDAO(dataAccess);
                return daos.FindOneTeam(team);
            }
            catch (System.Exception ex)
            {
                // Uses the same plain-Exception rethrow as FindDoctorId, so only the message of
                // the original error reaches the caller.
                throw (new Exception(ex.Message));
            }
            finally { dataAccess.Close(); }
        }
    }
}
