/*
 * Provides a business layer over PurposeDosAgeDAO for the mapping between purpose dosage forms and
 * dosage forms. Every method opens a new data access object from the factory, builds a DAO on it,
 * and closes it in finally. Each of the three write methods wraps its DAO call in a
 * SingleTransaction, which is committed on success, and on any exception it rolls back before
 * rethrowing a LogonException. The lookup methods run without a transaction and also wrap failures
 * in LogonException. No keys are generated here; the DataSet goes to the DAO as the caller built
 * it.
 */
namespace BusinessRules.His.Common
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityDAO.His.Common;
    using System;
    using System.Data;
    using System.Collections;

    public class PurposeDosAgeRules
    {
        public PurposeDosAgeRules()
        {
        }

        /// <summary>
        /// Hands the DataSet unchanged to the DAO's insert, so any key values must already be set
        /// by the caller.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            // The try starts after Begin, so a failure while opening or beginning escapes
            // unwrapped and without a rollback.
            try
            {
                PurposeDosAgeDAO sdao = new PurposeDosAgeDAO(data);
                sdao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the wrap and rethrow, so nothing half-written is
                // committed. Close in finally then runs after the rollback.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Sends the DataSet's changes to the DAO inside one transaction. It commits only if the
        /// DAO returns, and otherwise rolls back and rethrows as LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Deletes through the DAO inside one transaction, with the same commit-or-rollback
        /// handling as the other write methods.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键查询相应的数据
        /// </summary>
        /// <param name="strKeyValue">主键的值</param>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Uses no transaction: it opens, reads and closes, and any exception is wrapped with
            // the original kept as the inner exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键查询相应的数据
        /// </summary>
        /// <param name="KeyValue">主键的值</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                // The whole list is passed to the DAO in one call, on one connection.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查找所有的数据
        /// </summary>
        /// <returns>所有数据</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                return dao.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据剂型代码查询用途剂型的数据
        /// </summary>
        public String GetPurDosAgeByDosNo(String DosAgeNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                return dao.GetPurDosAgeByDosNo(DosAgeNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据剂型代码查询用途剂型的数据
        /// </summary>
        public DataSet FindAllByDosNo(String DosAgeNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                return dao.FindAllByDosNo(DosAgeNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据用途剂型代码查询与其对应的剂型数据
        /// </summary>
        public DataSet FindDosAgeNoByPurDosNo(String PurDosNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PurposeDosAgeDAO dao = new PurposeDosAgeDAO(data);
                return dao.FindDosAgeNoByPurDosNo(PurDosNo);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
