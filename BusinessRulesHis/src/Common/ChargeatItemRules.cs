/*
 * Business-layer wrapper over ChargeatItemDAO. Each public method creates and opens an IDataAccess
 * from the factory, passes it to a new DAO and closes it in finally, rethrowing any failure as a
 * LogonException that keeps the original as its inner exception. Insert, update and delete run
 * inside a SingleTransaction. insertEntity also gives every row of the first table a zero-padded
 * ID before handing the DataSet to the DAO. The finders and DeleteByPrimaryKey run without a
 * transaction.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His.Common;

namespace BusinessRules.His.Common
{
    public class ChargeatItemRules
    {
        public  void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                // Only the first table of entityData is stamped. If the Tables collection is
                // empty, indexing it throws here, and after the rollback the error is reported as
                // a LogonException.
                foreach ( DataRow wRow in entityData . Tables [ 0 ] . Rows )
                 { 
                    
                   // BeginEdit and EndEdit bracket the assignment so the row takes the new ID as
                   // one edit.
                   wRow.BeginEdit();
                   // Overwrites any incoming ID. The value returned by MaxSerialNo.GetMaxSerialNo
                   // for the table name is left-padded with '0' to ten characters, so "42" becomes
                   // "0000000042", and a value that already has ten or more characters is kept as
                   // it is. The call uses the same data object as the transaction.
                   wRow["ID"] = MaxSerialNo.GetMaxSerialNo(data,"T_CHARGEATTITEM").PadLeft( 10, Convert.ToChar("0")) ;
                   wRow.EndEdit();

                 }
                // Runs only after every row has received its ID, inside the same transaction as
                // the serial-number reads.
                lDAO.insertEntity(entityData);
                trans.Commit();

            }
            catch (Exception wEx)
            {
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Sends entityData to the DAO as given; IDs are not regenerated on update.
        /// </summary>
        public  void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);

                lDAO.updateEntity(entityData);

                trans.Commit();

            }
            catch (Exception wEx)
            {
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Deletes the rows of entityData through the DAO under a transaction that rolls back on
        /// any failure.
        /// </summary>
        public  void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                lDAO.deleteEntity(entityData);

                trans.Commit();

            }
            catch (Exception wEx)
            {
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                return lDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                return lDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's full result without filtering it.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                return lDAO.FindAll();
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Unlike deleteEntity, this opens no SingleTransaction: the DAO call runs on the open
        /// connection alone, and nothing is returned to the caller.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                 lDAO.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// ¸ù¾Ý³äÕïÏîÄ¿±àÂë»ñÈ¡³äÕïÏîÄ¿×îºóÒ»¸öÊ¹ÓÃµÄÊ±¼ä
        /// </summary>
        /// <returns></returns>
        public DataSet FindByItemId(string itemId)
        {
            // Forwards itemId unchanged; the DAO's DataSet is returned before the finally block
            // closes the connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ChargeatItemDAO lDAO = new ChargeatItemDAO(data);
                return lDAO.FindByItemId(itemId);
            }
            catch (Exception wEx)
            {
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
