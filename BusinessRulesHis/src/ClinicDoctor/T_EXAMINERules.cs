/*
 * Wraps each operation on T_EXAMINE data in its own connection lifecycle: a connection comes from
 * the factory, is opened, is used by a new T_EXAMINEDAO bound to it, and is closed in a finally
 * block whether the call succeeds or fails. The three DataSet write methods also begin a
 * SingleTransaction right after opening the connection. They commit once the DAO call returns and
 * roll back on any exception. Every failure is rethrown as a LogonException that carries the
 * original message and keeps the original exception as its inner exception. No state survives
 * between calls, so the methods can be called in any order on one instance.
 */
using System;
using Sylatro.Data;
using EntityData.His;
using EntityData.His.ClinicDoctor;
using EntityDAO.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using System.Collections;
using System.Data;

namespace BusinessRules.His.ClinicDoctor
{
    public class T_EXAMINERules
    {
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // A fresh connection is created for each call and handed to the DAO below, so the
            // DAO's work and the transaction run on the same connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction is created on this already opened connection and begun before the
            // DAO is made, so every statement the DAO issues here falls inside it.
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                myDAO.insertEntity(entityData);

                // Commit is reached only if the DAO call returns normally; any exception skips it
                // and goes to the rollback instead.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so any rows the DAO already wrote from the
                // DataSet are undone before the caller sees the error.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs after a commit and after a rollback and rethrow alike, so the
                // connection is closed however the method ends.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                // This follows the same transaction pattern as insertEntity; only the DAO method
                // called differs.
                myDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                // Deletions from the set either all commit or all roll back together, because they
                // share one transaction.
                myDAO.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                // The return value is taken before the finally block runs, so the connection is
                // already closed when the caller receives the DataSet.
                return myDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // Read methods begin no transaction, so this catch only wraps the error; there is
                // nothing to roll back.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                // This overload passes the ArrayList through unchanged; this method does not check
                // how many elements it has or what they contain.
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
        /// 查询全部数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                // FindAll takes no filter and returns whatever DataSet the DAO builds.
                return myDAO.FindAll();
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
        /// 根据主键删除数据
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // No SingleTransaction is begun in this method, so it neither commits nor rolls
                // back; the DAO call runs on the plain opened connection.
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                myDAO.DeleteByPrimaryKey(strKeyValue);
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
        /// 根据科室查询检查部位
        /// </summary>
        /// <param name="officeID">科室编号</param>
        /// <returns>DataSet</returns>
        public DataSet FindByOfficeID(String officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                T_EXAMINEDAO myDAO = new T_EXAMINEDAO(dataAccess);
                // The office ID goes to the DAO as given; a null or empty value is not checked
                // here.
                return myDAO.FindByOfficeID(officeID);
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
