/*
 * Wraps the disinfection-fee DAO so that each public call opens its own connection from the
 * factory, builds a DesinfectionFeeDAO on it, and closes it in a finally block. Insert, update and
 * delete run inside a SingleTransaction that commits on success and rolls back on any exception.
 * Insert also gives every row a new serial number first. Any failure, read or write, is rethrown
 * as a LogonException carrying the original message and the original exception as its inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;

namespace BusinessRules.His.ProvideService
{
    public class DesinfectionFeeRules
    {
        public DesinfectionFeeRules(){}

        

        public void insertEntity(DataSet entityData){
            // No connection or DAO is kept between calls, so the instance holds no state and each
            // method stands alone.
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            SingleTransaction tran = new SingleTransaction(acess);
            // The transaction begins on the opened connection before the try, so the catch block
            // only sees failures from numbering, inserting or committing.
            tran.Begin();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                // Each row of the first table is numbered before the DAO insert, so every row
                // reaches the DAO with its key already filled in.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // The serial is read through the same connection and left-padded with zeros to
                    // ten characters, so a serial of "57" becomes "0000000057". PadLeft never
                    // shortens a longer value.
                    dr["DESINFECTIONNO"]= MaxSerialNo.GetMaxSerialNo(acess,"PRS_DESINFECTIONFEE").PadLeft(10,'0');
                    dr.EndEdit();
                }
                objDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex){
                // Rolling back discards every DAO write made in this transaction, so a failure on
                // one row leaves none of the rows inserted.
                tran.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                // Closing happens after either the commit or the rollback, so the connection is
                // released on both paths.
                acess.Close();
            }
        }
        /// <summary>
        /// Uses the same transaction pattern as insertEntity but changes no rows, so the DataSet
        /// reaches the DAO as given.
        /// </summary>
        public void updateEntity(DataSet entityData){
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            SingleTransaction tran = new SingleTransaction(acess);
            tran.Begin();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                objDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex){
                tran.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                acess.Close();
            }
        }

        /// <summary>
        /// Deletes the rows described by the DataSet in one transaction, so either all of them are
        /// removed or, on failure, none are.
        /// </summary>
        public void deleteEntity(DataSet entityData){
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            SingleTransaction tran = new SingleTransaction(acess);
            tran.Begin();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                objDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex){
                tran.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                acess.Close();
            }
        }

        /// <summary>
        /// Reads start no transaction. The finally block closes the connection after the DAO result
        /// has been computed and before it is returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue){
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                return objDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex){
                throw new LogonException(ex.Message, ex);
            }
            finally{
                acess.Close();
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                // The list of key values is passed unchanged to the DAO's ArrayList overload.
                return objDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                acess.Close();
            }
        }

        public DataSet FindAll(){
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                return objDAO.FindAll();
            }
            catch (Exception ex){
                throw new LogonException(ex.Message, ex);
            }
            finally{
                acess.Close();
            }
        }

        /// <summary>
        /// Unlike deleteEntity, this method starts no SingleTransaction, so there is no rollback
        /// step here. A failure is only wrapped and rethrown.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                objDAO.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                acess.Close();
            }
        }

        //消毒费用统计查询
        public DataSet FindDesinfectionFeeStat(string startTime,string endTime,string officeID,string storeroomid)
        {
            // The start and end times stay strings and are not parsed here, so their format must
            // match what the DAO expects. The office and storeroom ids are passed through
            // unchanged.
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                return objDAO.FindDesinfectionFeeStat(startTime,endTime,officeID, storeroomid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                acess.Close();
            }
        }

        //消毒品明细
        public DataSet FindDesinfectionFeeDetailStat(string startTime, string endTime,string officeID,string storeroomid)
        {
            // Takes the same four filters as the summary query above and returns the per-item
            // detail rows from the DAO.
            IDataAccess acess = DataAccessFactory.instance.CreateDataAccess();
            acess.Open();
            try
            {
                DesinfectionFeeDAO objDAO = new DesinfectionFeeDAO(acess);
                return objDAO.FindDesinfectionFeeDetailStat(startTime, endTime,officeID, storeroomid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                acess.Close();
            }
        }
    }
}
