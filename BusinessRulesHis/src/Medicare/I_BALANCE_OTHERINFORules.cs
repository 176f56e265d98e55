/*
 * Passes DataSet-based insert, update and delete requests and several lookups for
 * I_BALANCE_OTHERINFO straight to I_BALANCE_OTHERINFODAO. Each call creates a new connection from
 * DataAccessFactory and closes it in finally. The insert, update and delete methods wrap their DAO
 * call in a SingleTransaction, committing on success and rolling back before rethrowing, while the
 * finder methods and the two key-based deletes run without one. Every exception reaches the caller
 * as a LogonException that carries the original message and inner exception. The class keeps no
 * state, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    ///<summary>
    /// I_BALANCE_OTHERINFO 的摘要说明
    ///</summary>
    public class I_BALANCE_OTHERINFORules
    {
        #region 成员方法

        ///<summary>
        ///将 “EntityData”的内容插入到数据库
        ///</summary>
        ///<param name="entityData">“I_BALANCE_OTHERINFO”类型的数据集对象</param>
        public void insertEntity(DataSet entityData)
        {

            // Each call builds its own connection from the factory default, so this class offers
            // no way to target another database.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // The DAO is built on the same connection as the transaction, so its writes fall
                // inside it and are committed or rolled back together.
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                I_BALANCE_OTHERINFODAO.insertEntity(entityData);
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Rollback undoes whatever part of the DataSet the DAO had written before it
                // failed.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entityData">“I_BALANCE_OTHERINFO”类型的数据集对象</param>
        public void updateEntity(DataSet entityData)
        {
            // Same open, begin and commit pattern as insertEntity, applied to the DAO's update.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                I_BALANCE_OTHERINFODAO.updateEntity(entityData);
                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData">“I_BALANCE_OTHERINFO”类型的数据集对象</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same transactional pattern again, this time for the DAO's DataSet-based delete.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                I_BALANCE_OTHERINFODAO.deleteEntity(entityData);
                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="strKeyValue">键值</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A single-value key lookup with no transaction. An ArrayList argument binds to the
            // more specific ArrayList overload below, and any other single argument binds here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                return I_BALANCE_OTHERINFODAO.FindByPrimaryKey(strKeyValue);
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

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="KeyValue">键值数组(注:数组中的键值序必须与数据库中设置的主键顺序一致)</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The key list is passed to the DAO unchanged, and the connection is closed in
            // finally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                return I_BALANCE_OTHERINFODAO.FindByPrimaryKey(KeyValue);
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


        /// <summary>
        /// 查询全部记录
        /// </summary>
        /// <returns>DataSet数据集</returns>
        public DataSet FindAll()
        {
            // Reads through the DAO without a transaction and closes the connection in finally,
            // even when the query throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                return I_BALANCE_OTHERINFODAO.FindAll();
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

        /// <summary>
        /// 根据主键组查询记录
        /// </summary>
        /// <param name="KeyValue">键值数组(注:数组中的键值序必须与数据库中设置的主键顺序一致)</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindAllByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                // The key list reaches the DAO's FindAllByPrimaryKey unchanged, and its DataSet is
                // returned as is.
                return I_BALANCE_OTHERINFODAO.FindAllByPrimaryKey(KeyValue);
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

        /// <summary>
        /// Unlike deleteEntity, this delete runs without a SingleTransaction, so no begin, commit
        /// or rollback surrounds the DAO call here.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                I_BALANCE_OTHERINFODAO.DeleteByPrimaryKey(strKeyValue);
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

        /// <summary>
        /// Deletes by diagnoseId and medtype, also without a transaction, and the connection is
        /// closed even on failure.
        /// </summary>
        public void DeleteOtherInfo(string diagnoseId, string medtype)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                I_BALANCE_OTHERINFODAO.DeleteOtherInfo(diagnoseId, medtype);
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

        /// <summary>
        /// Overloads the parameterless FindAll with the diagnoseID and medType values, which are
        /// passed straight to the DAO.
        /// </summary>
        public DataSet FindAll(string diagnoseID, string medType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                return I_BALANCE_OTHERINFODAO.FindAll(diagnoseID, medType);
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

        /// <summary>
        /// Overload taking two strings: ITEMNAME and MEDTYPE go to the DAO's matching
        /// FindByPrimaryKey, with no transaction.
        /// </summary>
        public DataSet FindByPrimaryKey(string ITEMNAME, string MEDTYPE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                I_BALANCE_OTHERINFODAO I_BALANCE_OTHERINFODAO = new I_BALANCE_OTHERINFODAO(data);
                return I_BALANCE_OTHERINFODAO.FindByPrimaryKey(ITEMNAME, MEDTYPE);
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
    }
}
