/*
 * Wraps LiquidMeteDAO so that each public call opens a connection from DataAccessFactory, runs one
 * DAO operation and closes the connection in finally. Inserts first stamp every row with a NOTEID
 * drawn from EMaxValueDAO for the O_LIQUIDMETE counter, then write the whole DataSet in one
 * SingleTransaction; update and delete of a DataSet use the same transaction pattern. The DataSet
 * methods wrap failures in LogonException, keeping the original as the inner exception. The time
 * query, the string-key delete and the period query instead rethrow a plain Exception that carries
 * only the message.
 */
using System;
using defCollection = System.Collections;
using defData=System.Data;
using EntityDAO.His.Doctor;
using EntityDAO.His;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// 入出量业务处理类
    /// </summary>
    public class LiquidMeteRules
    {
        #region

        public LiquidMeteRules()
        {
        }
        /// <summary>
        /// Keys are assigned before any connection is opened. An error in this loop, such as a
        /// DataSet with no tables or no NOTEID column, propagates unwrapped instead of as
        /// LogonException, and no transaction is started.
        /// </summary>
        public void insertEntity(defData.DataSet entityData)
        {
            foreach (defData.DataRow row in entityData.Tables[0].Rows)
            {
                // BeginEdit and EndEdit group the assignment, so the table's row-changing events
                // fire once at EndEdit.
                row.BeginEdit();
                // GetMaxNo is called once per row, so each row gets its own number, and these
                // calls run before the transaction below begins. PadLeft widens the value to ten
                // characters with leading zeros, so "123" becomes "0000000123", while a value of
                // ten or more characters is left as it is.
                row["NOTEID"] = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("O_LIQUIDMETE").PadLeft(10, '0');
                row.EndEdit();

            }
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();
            // The DAO is declared before try but assigned inside it, on the same dataAccess that
            // the transaction's commit and rollback act on.
            LiquidMeteDAO myLiquidMeteDAO;
            try
            {
                myLiquidMeteDAO = new LiquidMeteDAO(dataAccess);
                myLiquidMeteDAO.insertEntity(entityData);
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
        /// The DataSet is updated as given, with no key assignment; the commit-or-rollback and
        /// close sequence matches insertEntity.
        /// </summary>
        public void updateEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                LiquidMeteDAO myLiquidMeteDAO = new LiquidMeteDAO(dataAccess);
                myLiquidMeteDAO.updateEntity(entityData);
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
        /// The DataSet goes unchanged to the DAO's deleteEntity inside the same transactional
        /// sequence.
        /// </summary>
        public void deleteEntity(defData.DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new Sylatro.Data.SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                LiquidMeteDAO myLiquidMeteDAO = new LiquidMeteDAO(dataAccess);
                myLiquidMeteDAO.deleteEntity(entityData);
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
        /// This is a single-key read with no transaction, and exceptions come back as
        /// LogonException.
        /// </summary>
        public defData.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LiquidMeteDAO myLiquidMeteDAO = new LiquidMeteDAO(dataAccess);
                return myLiquidMeteDAO.FindByPrimaryKey(strKeyValue);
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
        /// This overload forwards the ArrayList of key values unchanged to the DAO.
        /// </summary>
        public defData.DataSet FindByPrimaryKey(defCollection.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LiquidMeteDAO myLiquidMeteDAO = new LiquidMeteDAO(dataAccess);
                return myLiquidMeteDAO.FindByPrimaryKey(KeyValue);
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
        /// Queries by patient id and operated time with no transaction. On failure only ex.Message
        /// is placed in a new Exception, so the original exception's type and stack trace are not
        /// passed on.
        /// </summary>
        public defData.DataSet FindLiquidMeteByInhosIdOperatedTime(string inhosid, DateTime operatedtime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LiquidMeteDAO myLiquidMeteDAO = new LiquidMeteDAO(dataAccess);
                return myLiquidMeteDAO.FindLiquidMeteByInhosIdOperatedTime(inhosid,operatedtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键删除数据行
        /// </summary>
        public void DeleteEntity(string noteid)
        {
            // Deletes by one noteid string with no SingleTransaction around the DAO call. C# names
            // are case-sensitive, so this DeleteEntity is a separate method from
            // deleteEntity(DataSet), not an overload of it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LiquidMeteDAO myBedCharge = new LiquidMeteDAO(dataAccess);
                myBedCharge.DeleteEntity(noteid);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取某一病人时段的入出量信息
        /// </summary>
        /// <param name="inhosid">病历号</param>
        /// <param name="begintime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public defData.DataSet GetLiquidMeteInhosIdTime(string inhosid, DateTime begintime, DateTime endtime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // This empty DataSet is replaced by the DAO result before being returned, so callers
            // get whatever the DAO returns for inhosid, begintime and endtime.
            defData.DataSet myDataSet = new defData.DataSet();

            try
            {
                //获取入出量信息                 
                LiquidMeteDAO myLiquidMeteWriteDAO = new LiquidMeteDAO(dataAccess);
                myDataSet= myLiquidMeteWriteDAO.GetLiquidMeteInhosIdTime(inhosid, begintime, endtime);

                return myDataSet;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
