/*
 * Gives callers one-call insert, update, delete and lookup for rows handled by LTAttMedOrdExecDAO.
 * Each method opens its own connection from DataAccessFactory and closes it in a finally block.
 * Writes run inside a SingleTransaction built on that connection, so a DataSet is committed or
 * rolled back as one unit. Reads run without a transaction. Failures reach the caller as a
 * LogonException whose InnerException holds the original error, and since no state is kept between
 * calls the methods may be called in any order.
 */
using System;
using defCollection=System.Collections;
using defData=System.Data;
using EntityDAO.His.Doctor;
using EntityDAO.His;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// 儿童长期医嘱附加项目执行单业务处理类
    /// </summary>
    public class LTAttMedOrdExecRules
    {
        #region

        public LTAttMedOrdExecRules()
        {
        }
        /// <summary>
        /// The connection is opened and the transaction begun before the DAO is built on the same
        /// dataAccess. Commit sits inside try, so a failure while committing also leads to
        /// Rollback.
        /// </summary>
        public void insertEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                myLTAttMedOrdExecDAO.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, so no part of a multi-row DataSet stays
                // written; the finally block still closes the connection afterwards.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Follows the same open, begin, commit-or-rollback, close sequence as insertEntity, with
        /// the DataSet handed unchanged to the DAO's updateEntity.
        /// </summary>
        public void updateEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                myLTAttMedOrdExecDAO.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Deletion uses the same transactional sequence; the DataSet goes to the DAO as received
        /// and is not inspected here.
        /// </summary>
        public void deleteEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                myLTAttMedOrdExecDAO.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// This is a read-only lookup by one key value, so no transaction is begun; the finally
        /// block closes the connection even on the path that returns the DataSet.
        /// </summary>
        public defData.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                return myLTAttMedOrdExecDAO.FindByPrimaryKey(strKeyValue);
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
        /// This overload forwards the ArrayList of key values unchanged to the DAO overload of the
        /// same name, with the same connection handling as the single-key version.
        /// </summary>
        public defData.DataSet FindByPrimaryKey(defCollection.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                return myLTAttMedOrdExecDAO.FindByPrimaryKey(KeyValue);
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
        #endregion
        /// <summary>
        /// 查找病人某一种类单据的最大序号
        /// </summary>
        /// <param name="inhosID">病人门诊号</param>
        /// <param name="currentMark">病人类型</param>
        /// <param name="parentNO">病人父序号</param>
        public int FindLTAttMedOrdChildNo(string inhosID, string currentMark, string parentNO)
        {
            // All three strings are forwarded unchanged, and the int comes straight from the DAO
            // with no default substituted here, so a DAO failure surfaces as LogonException rather
            // than as a fallback number.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                return myLTAttMedOrdExecDAO.FindLTAttMedOrdChildNo(inhosID, currentMark, parentNO);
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
        /// Forwards the patient id, the int mark and the parent and attach numbers to the DAO
        /// query, using no transaction, like the other reads.
        /// </summary>
        public defData.DataSet FindAttExecInfoForInvalid(string InHosID, int currentInHosMark, int parentno, int attachno)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LTAttMedOrdExecDAO myLTAttMedOrdExecDAO = new LTAttMedOrdExecDAO(dataAccess);
                return myLTAttMedOrdExecDAO.FindAttExecInfoForInvalid(InHosID, currentInHosMark, parentno, attachno);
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
