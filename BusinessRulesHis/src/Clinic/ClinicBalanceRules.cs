/*
 * Provides transactional business operations for clinic balance records by wrapping a
 * ClinicBalanceDAO in connection and transaction handling. Each public method gets its own data
 * access from DataAccessFactory and closes it in a finally block. The write methods begin a
 * SingleTransaction, call the DAO, and commit; on any exception they roll back and rethrow a
 * LogonException that carries the original message and inner exception. The insert path first
 * stamps the rows of the first table with one ClinicBalanceID from MaxOrder and one operate date.
 * The overload that takes an IDataAccess leaves opening, committing and closing to its caller.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// Holds no fields. Every call builds a fresh connection and DAO, so calls share no state.
    /// </summary>
    public class ClinicBalanceRules
    {    
        /// <summary>
        ///Initializes   a     new     instance   of     the  class.
        /// </summary>
        public ClinicBalanceRules()
        {}


        /// <summary>
        /// insertEntity----Add  a new Entity information to the database 
        /// </summary>
        /// <param name="entityData">the  DataSet  of   the     inserted     entity</param>
        public void insertEntity(DataSet entityData)
        {
            // The connection is opened first, and the transaction is then created and begun on it.
            // The DAO below uses this same dataAccess, so its writes fall inside the transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess); 
            singleTrans.Begin();
            try
            {
                EntityDAO.His.Clinic.ClinicBalanceDAO entityDAO = new EntityDAO.His.Clinic.ClinicBalanceDAO(dataAccess);
                // The time is read once, so every row in the batch gets an identical OPERATEDATE.
                DateTime operateDate = DateTime.Now; 
                // If the set has no tables or the first table has no rows, no key is drawn. The
                // DAO is still called with the set.
                if(entityData.Tables.Count>0 && entityData.Tables[0].Rows.Count>0)
                {
                    // A single key is drawn for the whole batch. With three rows in Tables[0], all
                    // three get the same CLINICBALANCEID. Rows in any other table are not stamped.
                    string id = EntityDAO.His.Clinic.MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");
                    foreach(DataRow row in entityData.Tables[0].Rows)
                    {
                        row["CLINICBALANCEID"] = id; 
                        row["OPERATEDATE"] = operateDate; 
                    }
                }
                entityDAO.insertEntity(entityData);
                singleTrans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback runs before the rethrow, so a failed key lookup or DAO insert
                // leaves no partial rows.
                singleTrans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs after either the commit or the rollback, so the connection is released
                // on both paths.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// The caller supplies the connection and the operate date. No transaction is begun,
        /// committed or rolled back here, and the connection is not closed. The caller must handle
        /// these so that this insert can join a larger unit of work.
        /// </summary>
        public void insertEntity(DataSet entityData, IDataAccess data, DateTime operateDate)
        {
            try
            {
                EntityDAO.His.Clinic.ClinicBalanceDAO entityDAO = new EntityDAO.His.Clinic.ClinicBalanceDAO(data);
                if (entityData.Tables.Count > 0 && entityData.Tables[0].Rows.Count > 0)
                {
                    string id = EntityDAO.His.Clinic.MaxOrder.GetKeyMaxValusID(data, "ClinicBalanceID");
                    foreach (DataRow row in entityData.Tables[0].Rows)
                    {
                        row["CLINICBALANCEID"] = id;
                        row["OPERATEDATE"] = operateDate;                        
                    }                    
                }
                entityDAO.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Exceptions are wrapped but not rolled back. Undoing the work is left to whoever
                // owns the transaction on data.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// updateEntity---Updates  a  Entity  information  in database   
        /// </summary>
        /// <param name="entityData">the    DataSet  of  the  updated  Entity</param>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess); 
            singleTrans.Begin();

            try
            {
                EntityDAO.His.Clinic.ClinicBalanceDAO entityDAO = new EntityDAO.His.Clinic.ClinicBalanceDAO(dataAccess);
                // The DataSet is passed on as given. Unlike insert, no key or date is stamped.
                entityDAO.updateEntity(entityData);
                singleTrans.Commit();
            }
            catch (Exception ex)
            {
                singleTrans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///  deleteEntity---Deletes     the    specified    entityData    information     in     database
        /// </summary>
        /// <param name="entityData">the    DataSet     which     containts     the     deleted     entity     information</param>
        public void deleteEntity(DataSet entityData)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTrans = new SingleTransaction(dataAccess); 
            singleTrans.Begin();
            try
            {
                EntityDAO.His.Clinic.ClinicBalanceDAO entityDAO = new	EntityDAO.His.Clinic.ClinicBalanceDAO(dataAccess);
                entityDAO.deleteEntity(entityData);
                singleTrans.Commit();
            }
            catch (Exception ex)
            {
                singleTrans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
               dataAccess.Close();
            }
        }


        /// <summary>
        ///  findByPrimaryKey---using   the  primary  key  to  find   the  specified   entity   information
        /// </summary>
        /// <param name="strKeyValue">the    specified  primary    key</param>
        /// <returns>the    DataSet     which    containts the    specified    entity    information</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads open a connection but no transaction. The finally block closes it after the
            // DAO result has been obtained.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Clinic.ClinicBalanceDAO entityDAO = new	EntityDAO.His.Clinic.ClinicBalanceDAO(dataAccess);
                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// The key list is passed straight to the DAO, which matches it against the composite key.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Clinic.ClinicBalanceDAO entityDAO = new	EntityDAO.His.Clinic.ClinicBalanceDAO(dataAccess);
                return entityDAO.FindByPrimaryKey(KeyValue);                
                                
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
    }
}
