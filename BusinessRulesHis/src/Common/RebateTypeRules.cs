/*
 * Runs each rebate-type operation through RebateTypeDAO on a data access that the method creates
 * from DataAccessFactory, opens and closes itself, so calls share no state. The insert, update and
 * delete methods also begin a SingleTransaction on that data access, commit after the DAO call and
 * roll back when it throws. The lookups run without a transaction. Any exception raised inside a
 * try block leaves as a LogonException that keeps the original message and holds the original as
 * its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// Holds no fields; each public method is self-contained, so one instance can serve any number
	/// of calls.
	/// </summary>
	public class RebateTypeRules
	{
		public RebateTypeRules()
		{}

        public void insertEntity(DataSet entityData)
		{
            // A fresh data access per call keeps this write's transaction apart from any other
            // call on this class.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
           
            data.Open();

            // The transaction is built on the same data access object that is handed to the DAO
            // below.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                RebateTypeDAO.insertEntity(entityData);
                // Commit is reached only when the DAO call returned without throwing.
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow and before the finally block, so it runs while
                // the connection is still open.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally runs after Commit or Rollback, on both the success and the
                // failure path.
                data.Close();
            }
		}

        /// <summary>
        /// Follows the same open, begin, delegate, commit or roll back, close sequence as
        /// insertEntity, passing entityData to the DAO update.
        /// </summary>
        public void updateEntity(DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                RebateTypeDAO.updateEntity(entityData);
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
        /// Uses the same transactional sequence as insertEntity; which rows are removed is decided
        /// by RebateTypeDAO.deleteEntity from entityData.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                RebateTypeDAO.deleteEntity(entityData);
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
		/// Read-only lookup: no transaction is started, and the DataSet from the DAO is returned
		/// before finally closes the connection.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			try
			{
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindByPrimaryKey(strKeyValue);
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
        /// This overload takes the key as an ArrayList and forwards it unchanged to the DAO's
        /// matching overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			try
			{
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindByPrimaryKey(KeyValue);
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
        /// Returns the DAO's string as is; no padding or parsing happens here.
        /// </summary>
        public string FindMaxRebateID()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindMaxRebateID();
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
        /// Returns whatever DataSet the DAO's FindAll yields, with the same wrap-and-close handling
        /// as the other lookups.
        /// </summary>
        public DataSet FindAll()
		{
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			try
			{
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindAll();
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
        /// Filters by ChargKindID alone; the overload at the end of the class adds RebateArea.
        /// </summary>
        public DataSet FindByChargKindID(object ChargKindID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindByChargKindID(ChargKindID);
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
        /// rebateID is passed through as an object, and no conversion happens here.
        /// </summary>
        public DataSet FindByRebateID(object rebateID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindByRebateID(rebateID);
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
        /// The name is forwarded as given; there is no trimming or empty check here, so a null or
        /// empty name reaches the DAO unchanged.
        /// </summary>
        public DataSet getRebateByName(string rebateName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.getRebateByName(rebateName);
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
        /// Passes both ChargKindID and RebateArea to the DAO's two-argument overload.
        /// </summary>
        public DataSet FindByChargKindID(object ChargKindID,string RebateArea)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateTypeDAO RebateTypeDAO = new RebateTypeDAO(data);
                return RebateTypeDAO.FindByChargKindID(ChargKindID, RebateArea);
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
