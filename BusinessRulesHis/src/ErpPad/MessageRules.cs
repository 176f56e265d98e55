/*
 * Wraps a message DAO in business-rule methods, each of which creates its own data access from the
 * factory, opens it, hands it to a new MessageDAO and closes it in a finally block. The class
 * keeps no fields, so calls share no state and need no order. Inserts, updates and deletes of
 * whole data sets run inside a SingleTransaction that commits on success and rolls back on error,
 * while the reads and updateMessage run without one. Errors raised inside the try blocks are
 * rethrown as LogonException carrying the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ErpPad;
using IBusinessRules.His.ErpPad;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    ///Message 的摘要说明
    /// </summary>
    public class MessageRules : IMessageRules
    {
        /// <summary>
        /// Nothing is set up here because each method builds its own connection, so one instance
        /// can serve any number of successive calls.
        /// </summary>
        public MessageRules()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            // Numbering and inserting share one transaction, so if the insert fails, the serial
            // numbers drawn for it are rolled back with it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try, so an error while opening is not wrapped in LogonException
            // and the finally block is not reached.
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            // The transaction is begun on the same data access that the serial-number lookup and
            // the DAO receive, which is what puts all their statements in one unit.
            tran.Begin();

            try
            {
                // The DAO is built on the transaction's data access, so the insert it issues joins
                // the transaction begun above.
                MessageDAO dao = new MessageDAO(data);
                //添加信件编号
                foreach (DataRow rowCurrent in entityData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit wrap the assignment so the change is committed to the
                    // row before the DAO reads it.
                    rowCurrent.BeginEdit();
                    // Serial numbers are left-padded with zeros to ten characters, so "123"
                    // becomes "0000000123". Longer numbers are not cut.
                    rowCurrent["ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "Message").PadLeft(10, '0');
                    rowCurrent.EndEdit();
                }
                // Only Tables[0] is numbered. If it has no rows, no serial numbers are drawn, and
                // the DAO is still called with the data set before the commit.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // The original exception becomes the InnerException. If Rollback itself throws,
                // that exception propagates instead and this wrap is skipped, though the finally
                // block still closes the connection.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                MessageDAO dao = new MessageDAO(data);
                // The data set is handed to the DAO as it is. Unlike insertEntity, no key values
                // are assigned here.
                dao.updateEntity(entityData);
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

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                MessageDAO dao = new MessageDAO(data);
                // Deletes follow the same open, begin, commit or rollback, close sequence as
                // updates, so a failure rolls back every deletion in the batch.
                dao.deleteEntity(entityData);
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
        /// The overload is chosen at compile time. A value typed as ArrayList goes to the ArrayList
        /// overload, and anything else goes here, including an ArrayList held in an object
        /// variable.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MessageDAO dao = new MessageDAO(data);
                // Returning from inside the try still runs the finally block, so the connection is
                // closed after the DAO has built the DataSet and before the caller receives it.
                return dao.FindByPrimaryKey(strKeyValue);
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
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MessageDAO dao = new MessageDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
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

        public DataSet FindMessage(string MessageID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MessageDAO dao = new MessageDAO(data);
                return dao.FindMessage(MessageID);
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
        /// Unlike the other writes in this class, this update opens no transaction; the DAO
        /// statement runs on the bare connection.
        /// </summary>
        public void updateMessage(string Content, string MessageID, string Fromer)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MessageDAO dao = new MessageDAO(data);
                // With no transaction, this method does not roll the statement back if it fails.
                // The catch only wraps the error and rethrows it.
                dao.updateMessage(Content, MessageID, Fromer);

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
        #region 取得病人回退信息
        /// <summary>
        /// 按批次号查询病人回退信息(只能查询出医生发送的回退信息，室主任的回退信息通过存储过程查询) 
        /// </summary>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="inHosID">病人住院号</param>
        /// <param name="officeID">医生科室ID</param>
        /// <returns>返回数据集</returns>
        public DataSet FindRollBackInfo(DateTime beginTime, DateTime endTime, string inHosID, string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MessageDAO dao = new MessageDAO(data);
                // The time range, admission number and office ID are passed through unchanged, so
                // any checking of them, such as beginTime falling after endTime, is left to the
                // DAO.
                return dao.FindRollBackInfo(beginTime, endTime, inHosID, officeID);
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
        /// This takes the same parameters as FindRollBackInfo but calls a separate DAO query.
        /// </summary>
        public DataSet FindRollBackInfo_Current(DateTime beginTime, DateTime endTime, string inHosID, string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MessageDAO dao = new MessageDAO(data);
                // Connection handling matches FindRollBackInfo: each call opens its own data
                // access and closes it in finally, with no transaction.
                return dao.FindRollBackInfo_Current(beginTime, endTime, inHosID, officeID);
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
