/*
 * Wraps each ClinicCashDAO operation in its own connection lifecycle. Every public method creates
 * an IDataAccess from DataAccessFactory.instance, opens it, passes it to a new ClinicCashDAO and
 * closes it in a finally block. The three writes (insert, update, delete) also run inside a
 * SingleTransaction, which commits after the DAO call and rolls back on any exception. The finders
 * open no transaction. Failures on either path reach callers as a LogonException that keeps the
 * original message and the original exception as its inner exception.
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
using EntityDAO.His.Clinic;
using EntityData.His.Clinic;





namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// Holds no fields, so no state carries from one call to the next; the only thing the methods
    /// share is the factory singleton.
    /// </summary>
    public class ClinicCashRules
    {
        public ClinicCashRules()
        { }





        /// <summary>
        /// Inserts the rows of entityData through the DAO as one unit, committed together or rolled
        /// back together.
        /// </summary>
        public  void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is built on the same data object that the DAO receives below, which
            // is how Commit and Rollback reach the DAO's statements.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);

                lDAO.insertEntity(entityData);

                trans.Commit();

            }
            catch (Exception wEx)
            {
                // Rollback happens before the rethrow, so uncommitted work is undone before the
                // finally block closes the connection; the caller sees only the wrapped
                // LogonException.
                trans.Rollback();
                throw new LogonException(wEx.Message, wEx);
            }
            finally
            {
                // Runs after Commit, or after Rollback and the rethrow, so the connection is
                // released on both paths.
                data.Close();
            }
        }



        /// <summary>
        /// Follows the same open, begin, DAO call, commit sequence as insertEntity, applied to the
        /// DAO's update of entityData.
        /// </summary>
        public  void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);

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
        /// ClinicCashDAO.deleteEntity decides which rows of entityData are removed; this method
        /// only supplies the connection and the transaction.
        /// </summary>
        public  void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);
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

        /// <summary>
        /// On this read path no transaction is begun, and the returned DataSet is produced before
        /// the finally block closes the connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);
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

        /// <summary>
        /// Passes the ArrayList of key values unchanged to the DAO overload of the same name.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);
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



        #region
        /// <summary>
        /// ÌáÈ¡Ä³Ê±¼ä¶ÎÄÚµÄ ÓÃ»§¼ÇÂ¼ ÓÃÓÚ±¨±í
        /// </summary>
        /// <param name="Operatorid">²Ù×÷Ô±ID</param>
        /// <param name="OfficeType">¿ÆÊÒÀàÐÍ±àÂë</param>
        /// <param name="StarTime">¿ªÊ¼Ê±¼ä</param>
        /// <param name="EndTime">½áÊøÊ±¼ä</param>
        /// <returns></returns>
        public DataSet FindByOperatoridAndType(string Operatorid, string OfficeType, DateTime StarTime, DateTime EndTime)
        {
            // Forwards the operator, the office type and the StarTime to EndTime range directly to
            // the DAO; nothing here checks that StarTime comes before EndTime.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);
                return lDAO.FindByOperatoridAndType(Operatorid,   OfficeType,  StarTime,  EndTime);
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
        #region ×ÔÐ´²¡Àý


        /// <summary>
        /// È¡µÃÄ³¸öµÇÂ¼Ïî¿ØÖÆµÄÐÅÏ¢
        /// </summary>
        /// <param name="Operatorid">ÓÃ»§ID</param>
        /// <param name="OfficeType">¿ÆÊÒÀà±ð:0,ÄÚ¿Æ£¬1£¬Íâ¿Æ£¬2¸¾²ÆÆ÷·Ö¹¤ÏîÄ¿</param>
        /// <returns></returns>  
        public DataSet FindByOperatoridAndType(string Operatorid, string OfficeType)
        {
            // Has no time range and forwards only the operator and the office type.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);
                return lDAO.FindByOperatoridAndType(Operatorid, OfficeType);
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
        public DataSet FindByOperatoridAndTypeTime( string Operatorid, string OfficeType,string  OperateTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicCashDAO lDAO = new ClinicCashDAO(data);
                // OperateTime arrives as a string and is forwarded unparsed, so its format must
                // match what ClinicCashDAO.FindByOperatoridAndTypeTime expects.
                return lDAO.FindByOperatoridAndTypeTime (Operatorid   , OfficeType , OperateTime);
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
