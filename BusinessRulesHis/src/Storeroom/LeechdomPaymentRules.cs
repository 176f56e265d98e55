/*
 * Inserts, updates, deletes and audits payment records through LeechdomPaymentDAO, and passes
 * through its FindLeechdomCope and FindBillNo lookups. Each method opens its own connection from
 * DataAccessFactory and closes it in finally. The writes and the audit run in a SingleTransaction
 * that commits at the end or rolls back on any error. Before inserting, every row is stamped with
 * a PAYMENTID drawn from MaxSerialNo on that same connection. Auditing checks each row's MONEY
 * against the amount LeechdomCopeDAO reports as remaining and refuses the whole batch if any row
 * fails, before LeechdomPaymentDAO is called.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;
namespace BusinessRules.His.Storeroom
{
    public class LeechdomPaymentRules
    {
        /// <summary>
        /// The constructor does nothing; the class has no fields.
        /// </summary>
        public LeechdomPaymentRules()
        { 
        
        }
        public void insertLeechdomPayment(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(
                dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
 
                // Only the first table is used, and each row gets a PAYMENTID from MaxSerialNo on
                // the connection the transaction wraps. An empty table gets no numbers but still
                // reaches insertEntity and Commit.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    string serialNo = MaxSerialNo.GetMaxSerialNo(
                        dataAccessInstance, "T_LEECHDOM_PAYMENT");
                    // Writing a field of a row whose RowState is Deleted throws, which rolls back
                    // the whole insert.
                    dr["PAYMENTID"] = serialNo;
                }
                // AcceptChanges sets every row's RowState to Unchanged and removes rows marked
                // Deleted, so insertEntity receives the new PAYMENTID values as current values
                // with no pending changes.
                entityData.AcceptChanges();
                dao.insertEntity(entityData);
                dataAccessTransaction.Commit();

            }
            catch (Exception ex)
            {
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public void updateLeechdomPayment(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(
                dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
                dao.updateEntity(entityData);
                dataAccessTransaction.Commit();

            }
            catch (Exception ex)
            {
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public void deleteLeechdomPayment(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(
                dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
                dao.deleteEntity(entityData);
                dataAccessTransaction.Commit();
            }
            catch (Exception ex)
            {
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public void AuditingLeechdomPayment(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(
                dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                decimal remain;
                string errMsg;
                LeechdomCopeDAO copeDao = new LeechdomCopeDAO(dataAccessInstance);
                // All rows are checked before anything is written, and the first failing row
                // throws. That Exception is caught below, rolled back and rewrapped as
                // LogonException with its message kept.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Rows that share a COPEID are each compared with the same remain, because
                    // dao.AuditingLeechdomPayment runs only after the loop.
                    remain = copeDao.getPaymentMoney(dr["COPEID"].ToString());
                    // Zero remaining refuses the row whatever its MONEY; the message names its
                    // PAYMENTID.
                    if (remain == 0)
                    {
                        errMsg = "付款ID为：" + dr["PAYMENTID"].ToString() + "不能再付款，因为其发票金额已经付完！";
                        throw new Exception(errMsg);
                    }
                    // Example: with remain 500, a MONEY of 600 throws with 500 in the message,
                    // while 500 passes because equality is allowed. A negative remain passes the
                    // zero test but fails here for any MONEY of zero or more. A null MONEY makes
                    // Convert.ToDecimal throw, which aborts the batch.
                    if (remain < Convert.ToDecimal( dr["MONEY"]))
                    {
                        errMsg = "付款ID为：" + dr["PAYMENTID"].ToString() + "的本次付款金额不能大于：" + remain.ToString();
                        throw new Exception(errMsg);


                    }


                }

                

                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
                // This is reached only when every row passed both checks, and the audit runs
                // inside the same transaction.
                dao.AuditingLeechdomPayment(entityData);
                dataAccessTransaction.Commit();
            }
            catch (Exception ex)
            {
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet FindByPrimaryKey(object strValue)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
               return dao.FindByPrimaryKey(strValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet FindLeechdomCope()
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
                return dao.FindLeechdomCope();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet FindLeechdomCope(string unitType)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
                // unitType is passed to the DAO's overload unchanged.
                return dao.FindLeechdomCope(unitType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet FindBillNo()
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                LeechdomPaymentDAO dao = new LeechdomPaymentDAO(
                    dataAccessInstance);
                return dao.FindBillNo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
    }
}
