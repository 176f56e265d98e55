/*
 * Handles outpatient settlement records through MedibalanceClinicDAO, using one new connection per
 * call. Each method opens an IDataAccess from the factory, makes one DAO call, and closes the
 * connection in finally. Insert, update and delete also wrap that call in a SingleTransaction that
 * commits on success and rolls back on failure. Before inserting, insertEntity obtains a serial
 * number from MedicareOperationNoDAO and writes it into the BALANCEID column of the first row. The
 * check and report methods are read-only pass-throughs, and every failure is rethrown as a
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 结算业务逻辑类（门诊）
    /// </summary>

    public class MedibalanceClinicRules
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public MedibalanceClinicRules()
        { }

        #region 数据操作
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entityData"></param>
        /// 
        public void insertEntity(DataSet entityData)
        {
            // A new connection is made for each call, and no state is kept on the instance.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();
            // GetMaxSerialNo is static and is given only "1", not dataAccess, so this method does
            // not place it on the transaction's connection. Its result goes into BALANCEID of row
            // 0 of table 0. entityData therefore needs at least one table with one row, or the
            // indexer throws, the transaction rolls back and a LogonException results. Only that
            // first row receives the number.
            try
            {
                //申请操作号
                string maxnumber = EntityDAO.His.Medicare.MedicareOperationNoDAO.GetMaxSerialNo("1");
                //赋予结算号
                entityData.Tables[0].Rows[0]["BALANCEID"] = maxnumber;
                //插入记录
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                // The DAO receives the DataSet with BALANCEID already set, so the assignment must
                // happen before this call.
                myDAO.insertEntity(entityData);
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes only database work on this connection. The BALANCEID written
                // into entityData stays in the caller's DataSet.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData"></param>
        /// 
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();

            try
            {
                // Update takes no new number and passes the DataSet to the DAO as given, inside a
                // transaction.
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                myDAO.updateEntity(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData"></param>
        /// 
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();

            try
            {
                // Delete uses the same transactional pattern and hands the DataSet over unchanged.
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                myDAO.deleteEntity(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Reads only open a connection, with no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                return myDAO.FindByPrimaryKey(strKeyValue);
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
        /// 判断是否重复结算
        /// </summary>
        /// <param name="invoiceID">结算票据号</param>
        /// <returns></returns>
        public bool checkValid(string invoiceID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                // The DAO's bool for this invoice number is returned unchanged, and the string is
                // not checked here.
                return myDAO.checkValid(invoiceID);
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
        /// 根据主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The overload is picked from the argument's static type, so an ArrayList held as
            // object reaches the Object overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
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
        /// 门诊费用明细上报
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet ReportFymx(string beginDate, string endDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                // The date strings are passed without parsing, so their format is whatever the DAO
                // accepts.
                return myDAO.ReportFymx(beginDate, endDate);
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
        /// 手工结算上报（增加病人类型判断的帅选）
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="personType"></param>
        /// <returns></returns>
        public DataSet ReportFymx(string beginDate, string endDate, string personType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                // This is the same report with personType added, also passed through unchanged.
                return myDAO.ReportFymx(beginDate, endDate, personType);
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
        /// 门诊结算
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet ReportTbzchzb(string beginDate, string endDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Medicare.MedibalanceClinicDAO myDAO = new EntityDAO.His.Medicare.MedibalanceClinicDAO(dataAccess);
                // This is another date-range report with the same connection handling and unparsed
                // date strings.
                return myDAO.ReportTbzchzb(beginDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This closes the connection whether the DataSet was returned or a LogonException
                // was thrown.
                dataAccess.Close();
            }
        }
        #endregion

    }
}
