/*
 * Manages pre-made card records. Each public method opens its own data access connection, passes
 * it to PreCardDAO and closes it in a finally block, whether the call succeeds or fails. Only
 * insertion runs inside a transaction, because it draws the next serial number and writes the card
 * row on the same connection, so both commit or both roll back. Any failure is rethrown as
 * LogonException, keeping the original message and exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.Common;
using EntityDAO.His.CardClubManager;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
namespace BusinessRules.His.CardClubManager
{
    public class PreCardRules
    {
        public PreCardRules()
        {}
        /// <summary>
        /// 插入预制卡的实体
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet insertEntity(DataSet entityData)
        {
            string errInfo = string.Empty;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            // The transaction starts before the serial number is drawn, so fetching the serial and
            // inserting the row form one unit of work.
            tran.Begin();
            try
            {
                string cardCode=string.Empty;
                ValidateCode  validateCode = new ValidateCode();
                string v=validateCode.GenValidateCode();
                // Builds the card number from the serial padded to 14 digits, with "6" in front
                // and the validation code at the end. For example, serial "123" becomes
                // "0000000123" and then "00000000000123", which gives "600000000000123" followed
                // by v.
                errInfo = MaxSerialNo.GetMaxSerialNo(dataAccess, "HealthMasterCard").PadLeft(10, '0');
                cardCode = "6" + errInfo.PadLeft(14, '0') + v;
                // Only row 0 of T_PRECARD gets the generated CARDID and the current OPERATEDATE.
                // The caller must supply that table with at least one row, or the code throws here
                // and the transaction rolls back.
                entityData.Tables["T_PRECARD"].Rows[0].BeginEdit();
                entityData.Tables["T_PRECARD"].Rows[0]["CARDID"] = cardCode;
                entityData.Tables["T_PRECARD"].Rows[0]["OPERATEDATE"] = DateTime.Now;
                entityData.Tables["T_PRECARD"].Rows[0].EndEdit();
                PreCardDAO precard = new PreCardDAO(dataAccess);
                precard.insertEntity(entityData);
                tran.Commit();
                return entityData;
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, so a drawn serial number and a partial insert
                // are not committed.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 获取所有的预制卡
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PreCardDAO precard = new PreCardDAO(dataAccess);
                return precard.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Passes the start and end times to the DAO unchanged. The query only reads, so no
        /// transaction is opened.
        /// </summary>
        public DataSet FindByOperateDate(DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PreCardDAO precard = new PreCardDAO(dataAccess);
                return precard.FindByOperateDate(startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
