/*
 * A service layer over DrugstoreLeechdomAccountDAO for drugstore account records. Each data method
 * creates and opens its own IDataAccess and closes it in finally. The write methods also run their
 * DAO work inside a SingleTransaction, which is committed on success and rolled back on any
 * exception. Failures are rethrown as LogonException, carrying the original message and exception.
 * insertDrugstoreLeechdomAccount either updates an existing first-sum entry for the row's summary
 * and drugstore, or gives the row a new ACCOUNTID and inserts it.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Storeroom;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Storeroom
{
    public class DrugstoreLeechdomAccountRules
    {
        public DrugstoreLeechdomAccountRules()
        {

        }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            // Begin is called before the try, so the Rollback in the catch block only ever runs
            // against a transaction that has started.
            tx.Begin();
            try
            {

                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);

                drugstoreLeechdomAccountDao.insertEntity(entityData);

                tx.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the exception is wrapped, so nothing from the failed DAO
                // call is committed. The connection is still closed by the finally block.
                tx.Rollback();
                throw new LogonException(e.Message, e);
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
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);

                drugstoreLeechdomAccountDao.updateEntity(entityData);

                tx.Commit();
            }
            catch (Exception e)
            {
                tx.Rollback();
                throw new LogonException(e.Message, e);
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
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {

                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);

                drugstoreLeechdomAccountDao.deleteEntity(entityData);

                tx.Commit();
            }
            catch (Exception e)
            {
                tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Reads run without a transaction, and the connection is closed by finally even when the
        /// result is returned from inside the try.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {

                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);

                return drugstoreLeechdomAccountDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// This overload takes a list of key values and passes it unchanged to the DAO's overload
        /// of the same name.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);

                return drugstoreLeechdomAccountDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        public DataSet GetLastMoney(string drugstoreId, string LeechdomClass)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);

                return drugstoreLeechdomAccountDao.GetLastMoneyX(drugstoreId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }
        public void insertDrugstoreLeechdomAccount(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDao = new DrugstoreLeechdomAccountDAO(data);
                // Only the first row of Tables[0] is consulted, and the existence check keys on
                // its SUMMARY and DRUGSTOREID. An empty table throws on Rows[0], which the catch
                // turns into a rollback and a LogonException.
                if (drugstoreLeechdomAccountDao.ExistFirstSum(entityData.Tables[0].Rows[0]["SUMMARY"].ToString(), entityData.Tables[0].Rows[0]["DRUGSTOREID"].ToString()))
                {
                    // An existing entry is only updated with BALANCEMONEY; this branch leaves
                    // ACCOUNTID alone and draws no new serial number.
                    drugstoreLeechdomAccountDao.UpdateFirstSum(entityData.Tables[0].Rows[0]["SUMMARY"].ToString(), entityData.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), Convert.ToDecimal(entityData.Tables[0].Rows[0]["BALANCEMONEY"]));
                 }
                else
                {
                    // The new ACCOUNTID is drawn on the same connection as the insert, under the
                    // name T_DrugstoreLeechdomAccount_AccountId, and is written into the row
                    // before the DAO inserts it.
                    entityData.Tables[0].Rows[0]["ACCOUNTID"] = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                    drugstoreLeechdomAccountDao.insertEntity(entityData);
                }
               
                tx.Commit();
            }
            catch (Exception e)
            {
                tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

       

    }

}
