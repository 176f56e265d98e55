/*
 * Wraps MsgTemplateDAO calls, each on a new connection from the factory that is closed in finally.
 * insertEntity first stamps every row of the first table with a new TEMPLATEID drawn from
 * EMaxValueDAO, then writes the rows in a SingleTransaction. Update and delete use the same
 * transaction steps, while the key lookups, FindTemplateData and FindAll only open and close. Any
 * exception inside a try is rethrown as LogonException with the original kept as inner.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ErpPad;
using EntityDAO.His.Common;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// MsgTemplateRules 的摘要说明。
    /// </summary>
    public class MsgTemplateRules
    {
        public MsgTemplateRules()
        {
        }

        /// <summary>
        /// 保存到数据库中
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Runs before any connection or transaction exists, so a failure in GetMaxNo or an
            // empty Tables collection throws to the caller unwrapped, and numbers already drawn
            // for earlier rows are not handed back by this method when a later step fails.
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                // BeginEdit and EndEdit group the change, so the proposed value becomes the row's
                // current value at EndEdit.
                dr.BeginEdit();
                // One GetMaxNo call per row with the table name E_MSGTEMPLATE; the result is
                // left-padded with zeros to 10 characters, so "123" becomes "0000000123", while a
                // result already 10 or more characters long is kept as is. Any TEMPLATEID the row
                // already held is overwritten.
                dr["TEMPLATEID"] = EMaxValueDAO.GetMaxNo("E_MSGTEMPLATE").PadLeft(10, '0');
                dr.EndEdit();
            }
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                // The DAO sees the TEMPLATEID values set above, and its insert and the commit
                // happen on the same access.
                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);
                dao.insertEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }

        }

        /// <summary>
        /// 更新到数据库中
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // No ID is assigned on update; rows are sent with whatever TEMPLATEID they already
            // carry.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);
                dao.updateEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 删除从数据库中
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Delete follows the same transaction steps, so a DAO failure is rolled back before
            // the rethrow.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);

                dao.deleteEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A read: only Open and Close bracket the DAO call, with no transaction.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);

                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);

                return dao.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// Passes pinyin to the DAO's FindTemplateData unchanged; no transaction since it only
        /// reads.
        /// </summary>
        public DataSet FindTemplateData(string pinyin)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);

                return dao.FindTemplateData(pinyin);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public DataSet FindAll()
        {
            // Returns the DAO's full result with no filter argument; the DataSet outlives the
            // connection closed in finally.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MsgTemplateDAO dao = new MsgTemplateDAO(currentAccess);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }
        
    }
}
