/*
 * Wraps the disinfection-mode data-access object in business methods, each of which opens its own
 * connection from the factory, makes one DAO call and closes the connection in a finally block.
 * Insert, update and delete run inside a SingleTransaction that is committed on success and rolled
 * back on any exception, while the two finds run without one. Every failure is rethrown as a
 * LogonException that keeps the original as its inner exception. Insert fills MODEID on each row
 * of the first table before the whole DataSet goes to the DAO, so callers do not supply that
 * column.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.ProvideService;
using IDataAccess = Sylatro.Data.IDataAccess;
using DataAccessFactory = Sylatro.Data.DataAccessFactory;
using EntityDAO.His.Common;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// Holds no fields, so each call is independent and every method gets and releases its own
    /// IDataAccess.
    /// </summary>
    public class DesinfectionModeRoles
    {
        public DesinfectionModeRoles()
        {
        }
        /// <summary>
        /// 数据插入方法
        /// </summary>
        /// <param name="entityData"></param> 
        public void insertEntity(DataSet entityData)
        {
            // This one connection is shared by the transaction, the serial-number lookups and the
            // DAO, and the finally block closes it whether or not the insert succeeds.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                DesinfectionModeDAO modeDAO = new DesinfectionModeDAO(access);
                // Only Tables[0] is touched, and if it has no rows the loop is skipped and the
                // DataSet reaches the DAO unchanged.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // The serial-number lookup is called once per row on the transactional access,
                    // and its result is left-padded with zeros to at least four characters, so "7"
                    // becomes "0007" while a value already four or more characters long is kept
                    // whole.
                    row["MODEID"] = (MaxSerialNo.GetMaxSerialNo(access, "PRS_DESINFECTIONMODE")).PadLeft(4, '0');
                    row.EndEdit();
                }
                // The DAO is called only after every row has its MODEID, and an exception from
                // here or from any lookup goes to the catch, which rolls back and wraps it.
                modeDAO.insertEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 数据更新方法
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                DesinfectionModeDAO modeDAO = new DesinfectionModeDAO(access);
                // Unlike insert, no key is generated here, so the DataSet is passed to the DAO
                // exactly as the caller built it.
                modeDAO.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 数据删除方法
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();

            SingleTransaction singleTransaction = new SingleTransaction(access);
            singleTransaction.Begin();
            try
            {
                DesinfectionModeDAO modeDAO = new DesinfectionModeDAO(access);
                modeDAO.deleteEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 按主键查询数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionModeDAO modeDAO = new DesinfectionModeDAO(access);
                // The return happens inside try, so finally still closes the connection after the
                // DAO has built the DataSet, and the key object is passed through untouched.
                return modeDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                DesinfectionModeDAO modeDAO = new DesinfectionModeDAO(access);
                return modeDAO.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                access.Close();
            }
        }

    }
}
