/*
 * Wraps DiplomaDAO calls for diploma records so that each public method opens its own data access
 * connection, runs one DAO call and closes the connection in a finally block. The insert, update
 * and delete methods run inside a SingleTransaction that commits on success and rolls back on any
 * exception, while the read methods run without one. Every exception caught inside the try is
 * rethrown as LogonException, keeping the original message and the original as the inner
 * exception. Nothing is kept between calls, so the methods can be called in any order.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// DiplomaRule : Class 
    /// </summary>
	public class DiplomaRules
	{
        /// <summary>
        /// Holds no fields, because every method creates its own connection, transaction and DAO.
        /// </summary>
        public	DiplomaRules()
		{
		}

        /// <summary>
        /// InsertEntity : Insert Into Database	
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // CreateDataAccess and Open run before the try, so an exception from them is not
            // wrapped in LogonException and has no connection to close.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction tx = new SingleTransaction(conn);
            try
            {
                tx.Begin();
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                
                string strDiplomaID;
                // Only the first table is scanned, and only rows in the Added state get a key;
                // modified or deleted rows pass through unchanged to the single write below.
                foreach (System.Data.DataRow objRow in entityData.Tables[0].Rows)
                {
                    if (objRow.RowState == System.Data.DataRowState.Added)
                    {
                        // The serial comes from MaxSerialNo for T_DIPLOMA on the same connection,
                        // after the transaction has begun, and is fetched once per added row.
                        strDiplomaID = MaxSerialNo.GetMaxSerialNo(conn, "T_DIPLOMA");
                        // PadLeft pads but never truncates, so "7" becomes "0007" while "12345"
                        // stays five characters long.
                        strDiplomaID = strDiplomaID.PadLeft(4, '0');
                        objRow["DiplomaID"] = strDiplomaID;
                    }
                }
                // One DAO call writes every row of the DataSet, including the rows just keyed, so
                // commit or rollback applies to the whole batch.
                objDAO.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                // The rollback runs before the wrap, so no partial write or key assignment is left
                // in the database when the caller sees the error.
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after the commit or the rollback, so the connection is closed on both
                // paths.
                conn.Close();
            }
        }

        /// <summary>
        /// UpdateEntity : Update Into Database	
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction tx = new SingleTransaction(conn);
            try
            {
                tx.Begin();
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                // No keys are assigned here, so added rows keep whatever DiplomaID they already
                // carry.
                objDAO.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// DeleteEntity : Delete From Database	
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction tx = new SingleTransaction(conn);
            try
            {
                tx.Begin();
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                // The DAO receives the whole DataSet, and one commit covers every row it deletes.
                objDAO.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// FindByPrimaryKey : Find By PrimaryKey 
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                // The finally block closes the connection before the caller gets the DataSet, so
                // the result is used disconnected.
                return objDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }		
        }

        /// <summary>
        /// FindByCustom : Find By Custom 
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByCustom(object strKeyValue)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                // The argument goes to the DAO unchanged, with no checks made here.
                return objDAO.FindByCustom(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Follows the same read pattern as the other finders: no transaction, a wrapped exception
        /// and a closed connection.
        /// </summary>
        public System.Data.DataSet GetDiploma()
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                return objDAO.GetDiploma();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// FindAll : Find All 
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAll()
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                DiplomaDAO objDAO = new DiplomaDAO(conn);
                // Returns whatever DataSet the DAO builds, after the connection has been closed.
                return objDAO.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }
	}

}
