/*
 * Wraps the toxicity-type DAO so callers can read and save the T_TOXICITY_TYPE table through
 * DataSets. Each method gets its own data access from the factory, opens it, makes one DAO call
 * and closes it in finally. The write methods also wrap that call in a SingleTransaction,
 * committing on success and rolling back on any exception. Every exception, from reads or writes,
 * is rethrown as LogonException with the original message and inner exception. insertEntity is the
 * only method that changes the data: it fills in keys for new rows before saving.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;



namespace BusinessRules.His.Common
{
    public class ToxicityTypeRules
	{
        public ToxicityTypeRules()
		{
        }

        /// <summary>
        /// Only table 0 is scanned. Rows in the Added state get a new TOXICITYID. The whole DataSet
        /// then goes to dao.updateEntity, not dao.insertEntity, so modified or deleted rows in it
        /// are handed over in the same call.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                ToxicityTypeDAO dao = new ToxicityTypeDAO(data);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    string maxSerialNo = string.Empty;
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial number is fetched once per added row through the same data
                        // access that holds the transaction. PadLeft pads it to four characters,
                        // so "7" becomes "0007". It never truncates, so "12345" stays five
                        // characters long.
                        maxSerialNo = MaxSerialNo.GetMaxSerialNo(data, "T_TOXICITY_TYPE");
                        maxSerialNo = maxSerialNo.PadLeft(4, '0');
                        dr["TOXICITYID"] = maxSerialNo;
                    }
                }
                
                // The keys have to be in the rows before this call so they are saved along with
                // the rest of each row.
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                // Rollback runs before the rethrow so that no key assignment or partial save stays
                // in the database when any step fails.
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The condition string goes to the DAO unchanged. Reads open no transaction.
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ToxicityTypeDAO dao=new ToxicityTypeDAO(data);
                return dao.FindByCustom(condition);
            }
            catch (Exception exp)
            {
		        throw new LogonException( exp .Message,exp ) ; 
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
                ToxicityTypeDAO dao = new ToxicityTypeDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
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
                ToxicityTypeDAO dao = new ToxicityTypeDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up a single key value.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ToxicityTypeDAO dao = new ToxicityTypeDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Takes several key values, for example for a composite key, and passes the list to the
        /// DAO as given.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ToxicityTypeDAO dao = new ToxicityTypeDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ToxicityTypeDAO dao = new ToxicityTypeDAO(data);
                return dao.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }


    }
}
