/*
 * Manages start-money settings through StartMoneySettingDAO, with each method creating, opening
 * and closing its own data access so calls share no state. Writes run inside a SingleTransaction
 * that is committed after the DAO call and rolled back when anything in the try throws; lookups
 * run without one. Before inserting, insertEntity gives each added row in the first table a
 * generated ID taken from MaxSerialNo on the same data access. Exceptions from inside the try
 * blocks leave as LogonException with the original message and the original as inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class StartMoneySettingRules
	{
		public StartMoneySettingRules()
		{}

        public void insertEntity(DataSet entityData)
		{
            // The same data access serves the serial-number lookup and the DAO insert, so both
            // happen after st.Begin on one connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                string tmpRebateID;
                // Only the first table is scanned. A DataSet with no tables throws here, which the
                // catch turns into a rollback and a LogonException. An empty table skips the loop,
                // and the DAO is still called.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a new ID; Modified, Deleted and Unchanged
                    // rows keep their existing ID value.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // A serial number is fetched for each added row, inside the loop, before
                        // any row is written.
                        tmpRebateID = MaxSerialNo.GetMaxSerialNo(data, "T_STARTMONEYSETTING");
                        // PadLeft only widens: for example "7" becomes "0007" and "123" becomes
                        // "0123", while a value of four or more characters such as "12345" is left
                        // as is.
                        tmpRebateID = tmpRebateID.PadLeft(4, '0');
                        // The ID is written into the row before the DAO call, so the insert sees
                        // the generated value.
                        dr["ID"] = tmpRebateID;
                    }
                }

                // Called once for the whole DataSet after every added row has its ID.
                StartMoneySettingDAO.insertEntity(entityData);

                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before finally closes the connection, and the rethrown
                // LogonException keeps the original exception as inner.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
		}

        /// <summary>
        /// Unlike insertEntity, this assigns no IDs; entityData goes to the DAO as given, inside a
        /// transaction.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                StartMoneySettingDAO.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
		}

        /// <summary>
        /// Uses the same transactional sequence as updateEntity, delegating to the DAO delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                StartMoneySettingDAO.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
		}

		/// <summary>
		/// Read-only lookups from here on start no transaction; each returns the DAO's DataSet
		/// before finally closes the connection.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			try
			{
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}	
		}

        /// <summary>
        /// This ArrayList key overload forwards the key unchanged to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			try
			{
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}	
		}

        /// <summary>
        /// Returns whatever DataSet the DAO's FindAll produces.
        /// </summary>
        public DataSet FindAll()
		{
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			try
			{
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}	
		}



        /// <summary>
        /// rebateID is forwarded unchanged; no validation or padding is applied here.
        /// </summary>
        public DataSet GetClinicStartMoney(string rebateID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.GetClinicStartMoney(rebateID);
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
        /// Passes inHosTimes along with rebateID; the overload below omits it.
        /// </summary>
        public DataSet GetInHosStartMoney(string rebateID, int inHosTimes)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.GetInHosStartMoney(rebateID, inHosTimes);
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
        /// This single-argument variant calls the DAO overload that takes only rebateID.
        /// </summary>
        public DataSet GetInHosStartMoney(string rebateID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.GetInHosStartMoney(rebateID);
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
        /// Takes the same arguments as the two-argument GetInHosStartMoney but calls the DAO's
        /// GetInHosStartMoneyMaster query instead.
        /// </summary>
        public DataSet GetInHosStartMoneyMaster(string rebateID, int inHosTimes)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                StartMoneySettingDAO StartMoneySettingDAO = new StartMoneySettingDAO(data);
                return StartMoneySettingDAO.GetInHosStartMoneyMaster(rebateID, inHosTimes);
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
	}
}
