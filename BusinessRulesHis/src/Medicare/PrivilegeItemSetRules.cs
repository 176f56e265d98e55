/*
 * Wraps PrivilegeItemSetDAO with per-call connections for updating, inserting, deleting and
 * reading the items that a privilege activity applies to. Each method opens a new connection from
 * DataAccessFactory and passes it to a fresh DAO. It closes the connection in a finally block. The
 * three write methods run the DAO call in a SingleTransaction that is committed on success. On
 * failure they roll back and rethrow as LogonException. getPrivilegeItem reads without a
 * transaction and only wraps errors.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls. Each method owns its
    /// connection from open to close.
    /// </summary>
    public class PrivilegeItemSetRules
    {
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updataEntity(DataSet entityData)
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            // The transaction shares the DAO's connection, so the DAO's update is committed or
            // rolled back as one unit.
            SingleTransaction sourceTran = new SingleTransaction(sourceDataAccess);
            sourceTran.Begin();

            try
            {
                EntityDAO.His.Medicare.PrivilegeItemSetDAO mideuleDAO = new EntityDAO.His.Medicare.PrivilegeItemSetDAO(sourceDataAccess);
                mideuleDAO.UpdataEntity(entityData);

                // Reached only if UpdataEntity returns without throwing. Otherwise the catch rolls
                // back instead.
                sourceTran.Commit();
            }
            catch (Exception e)
            {
                sourceTran.Rollback();
                // The original exception is kept as the inner exception. The rollback above has
                // already run when it is rethrown.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void InsertEntity(DataSet entityData)
        {

            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            // Same transaction pattern as updataEntity. The DAO's InsertEntity runs entirely
            // inside this one transaction.
            SingleTransaction sourceTran = new SingleTransaction(sourceDataAccess);
            sourceTran.Begin();

            try
            {
                EntityDAO.His.Medicare.PrivilegeItemSetDAO mideuleDAO = new EntityDAO.His.Medicare.PrivilegeItemSetDAO(sourceDataAccess);
                mideuleDAO.InsertEntity(entityData);

                sourceTran.Commit();
            }
            catch (Exception e)
            {
                sourceTran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        public void DeleteEntity(DataSet entityData)
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            // Same transaction pattern as updataEntity, applied to the DAO's DeleteEntity.
            SingleTransaction sourceTran = new SingleTransaction(sourceDataAccess);
            sourceTran.Begin();

            try
            {
                EntityDAO.His.Medicare.PrivilegeItemSetDAO mideuleDAO = new EntityDAO.His.Medicare.PrivilegeItemSetDAO(sourceDataAccess);
                mideuleDAO.DeleteEntity(entityData);

                sourceTran.Commit();
            }
            catch (Exception e)
            {
                sourceTran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        /// 获取优惠活动生效的明细收费项目
        /// </summary>
        /// <returns></returns>
        public DataSet getPrivilegeItem()
        {
            // A read, so no transaction is opened and the catch has nothing to roll back.
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                EntityDAO.His.Medicare.PrivilegeItemSetDAO mideuleDAO = new EntityDAO.His.Medicare.PrivilegeItemSetDAO(sourceDataAccess);
                // The DataSet from SelectEntity is complete before the finally block closes the
                // connection.
                return mideuleDAO.SelectEntity();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }
    }
}
