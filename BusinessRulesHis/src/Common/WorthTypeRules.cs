/*
 * Gives callers DataSet-based create, read, update and delete operations on worth-type records by
 * handing each call to WorthTypeDAO. Each method opens its own data access from DataAccessFactory
 * and closes it in a finally block, so no connection or state is kept between calls. The three
 * write methods run the DAO call inside a SingleTransaction. That transaction is committed on
 * success and rolled back on any exception. Every failure reaches the caller wrapped in a
 * LogonException that carries the original message and inner exception. Inserts first stamp a
 * zero-padded serial number into each newly added row, then save the whole DataSet through the
 * DAO's update call.
 */
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields, so every call depends only on its arguments and the connection it opens
    /// itself.
    /// </summary>
    public class WorthTypeRules
	{
		public WorthTypeRules()
		{
			
		}
        /// <summary>
        /// Only rows of the first table whose RowState is Added get a new WORTHID. Rows in any
        /// other state keep their key and are still passed to the DAO with the rest of the DataSet.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            // The transaction is begun before the try block, so the catch can roll it back
            // whichever step fails, including fetching a serial number.
            trans.Begin();
            try
            {
                WorthTypeDAO dao = new WorthTypeDAO(data);

                //从MaxSerialNo中取得最大流水号,以确保各表的流水号一致
                string maxserialno;

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    maxserialno = String.Empty;

                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial lookup is given the same open data access the DAO uses, and
                        // runs once per added row.
                        maxserialno = MaxSerialNo.GetMaxSerialNo(data, "T_WORTH_TYPE");
                        // Padding only widens short values. A returned "7" becomes "0007", while a
                        // value already four or more characters long, such as "12345", is stored
                        // unchanged.
                        maxserialno = maxserialno.PadLeft(4, '0');
                        dr["WORTHID"] = maxserialno;
                    }
                }

                // Added rows are saved through the DAO's update method rather than a separate
                // insert call, after every new key has been filled in.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                // Runs after commit or rollback, and also when the rollback itself throws, so the
                // connection opened above is closed on every path.
                data.Close();
            }
        }

        /// <summary>
        /// The condition string goes to the DAO as given. Reads open no transaction.
        /// </summary>
        public DataSet FindByCustom( string condition )
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess(); 
            data.Open();
            try
            {
                WorthTypeDAO dao = new WorthTypeDAO(data);
                return dao.FindByCustom( condition );
            }
            catch(Exception ee)
            {
                throw new LogonException(ee.Message,ee);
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
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                WorthTypeDAO dao = new WorthTypeDAO(data);
                dao.updateEntity( entityData );
                trans.Commit();
            }
            catch(Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message,ee);
            }
            finally
            {
                data.Close();
            }	
        }

        public void deleteEntity( DataSet entityData )
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                WorthTypeDAO dao = new WorthTypeDAO(data);
                dao.deleteEntity( entityData );
                trans.Commit();
            }
            catch(Exception ee)
            {
                trans.Rollback();
                throw new LogonException(ee.Message,ee);
            }
            finally
            {
                data.Close();
            }

            
        }

        public DataSet FindByPrimaryKey( object strKeyValue )
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                WorthTypeDAO dao = new WorthTypeDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ee)
            {
                throw new LogonException(ee.Message,ee);
            }
            finally
            {
                data.Close();
            }
        
        }

        /// <summary>
        /// Overload that takes the key values as a list and forwards them to the matching DAO
        /// lookup.
        /// </summary>
        public DataSet FindByPrimaryKey( ArrayList KeyValue )
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                WorthTypeDAO dao = new WorthTypeDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ee)
            {
                throw new LogonException(ee.Message,ee);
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
                WorthTypeDAO dao = new WorthTypeDAO(data);
                return dao.FindAll();
            }
            catch(Exception ee)
            {
                throw new LogonException(ee.Message,ee);
            }
            finally
            {
                data.Close();
            }
        }
    
	}
}
