/*
 * Provides a transactional insert and update plus one lookup over HospitalCardDAO, all following
 * one pattern: create an IDataAccess from the factory, open it, run the DAO call and close it in
 * finally. Insert and update commit a SingleTransaction on success and roll it back on failure,
 * while the lookup runs without a transaction. Any exception is rethrown as a LogonException that
 * wraps the original.
 */
using System;

using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Clinic;
using EntityData.His.Clinic;

namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// Offers no delete; through this class rows can only be added, changed or read.
    /// </summary>
    public class HospitalCardRules
    {
        public  void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                HospitalCardDAO lDAO = new HospitalCardDAO(data);

                // The DAO shares the transaction's data object, so everything it writes for
                // entityData is covered by the Commit below.
                lDAO.insertEntity(entityData);

                trans.Commit();

            }
            catch (Exception wEx)
            {
                // Rolls back before rethrowing so a failed insert leaves none of its rows
                // committed.
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }

        public  void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                HospitalCardDAO lDAO = new HospitalCardDAO(data);

                lDAO.updateEntity(entityData);

                trans.Commit();

            }
            catch (Exception wEx)
            {
                // As with insert, the rollback must run before the LogonException leaves the
                // method, because the finally block closes the connection right after.
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                data.Close();
            }
        }


        #region ±íµ¥ÏîÄ¿
        /// <summary>
        /// ¸ù¾Ý²¡Àý11Î»ÊýÄ¿ ²éÑ¯ÏîÄ¿±íÄÚÈÝ
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindInfoByDiag(string DiagnoseID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                HospitalCardDAO lDAO = new HospitalCardDAO(data);
                // DiagnoseID is forwarded as given. The DataSet is returned from inside try, and
                // the connection still closes in finally once the value has been produced.
                return lDAO.FindInfoByDiag(DiagnoseID);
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
        #endregion
    }
}
