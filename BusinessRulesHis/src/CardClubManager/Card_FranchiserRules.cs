/*
 * Wraps the franchiser table access object in business operations that each open their own
 * database session and close it in a finally block. Insert, update and the DataSet delete run
 * inside a single transaction that is committed on success and rolled back on any exception.
 * Insert also assigns a new zero-padded serial number as both account and card id before saving.
 * Any failure is rethrown as a LogonException that keeps the original message and inner exception.
 * A separate helper turns a string into Base64 DES ciphertext using the instance key and IV.
 */
using System;
using System.Collections;
using System.Text;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using System.Data;
using System.Data.Common;
using EntityDAO.His.CardClubManager;
using System.Security.Cryptography;
using System.IO;

namespace BusinessRules.His.CardClubManager
{
    /// <summary>
    /// Holds no database state between calls, so each method can be called on its own in any order;
    /// only the key and IV fields are shared.
    /// </summary>
    public class Card_FranchiserRules
    {
        /// <summary>
        /// Key and IV are passed together to the DES encryptor in EncryptPass; DES takes exactly 8
        /// bytes for each, so both arrays must stay that length.
        /// </summary>
        private byte[] key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        //建構函示
        public Card_FranchiserRules()
        {
        }

        /// <summary>
        /// insert Entity
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The session is created per call, and the same dba is handed to the serial lookup and
            // the DAO so both work on one connection.
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            //事務會話
            dba.Open();
            SingleTransaction st = new SingleTransaction(dba);
            st.Begin();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的insertEntity方法插入數據，把事務會話dba傳入
                Card_FranchiserDAO cfDAO = new Card_FranchiserDAO(dba);
                // The serial is drawn on the same session after Begin, so a failed insert reaches
                // the rollback below.
                String seriesno = MaxSerialNo.GetMaxSerialNo(dba, "HealthMasterCard");
                // PadLeft only adds zeros: "123" becomes "0000000123", while a serial already 10
                // or more characters long is left unchanged.
                String accountid = seriesno.PadLeft(10, '0');
                // Only the first row of the first table gets the id; with no table or no row this
                // throws, the transaction is rolled back and a LogonException is raised.
                // ACCOUNT_ID and CARDID always receive the same value.
                entityData.Tables[0].Rows[0]["ACCOUNT_ID"] = accountid;
                entityData.Tables[0].Rows[0]["CARDID"] =  accountid;
                cfDAO.insertEntity(entityData);

                //提交事務會話
                st.Commit();
            }
            catch (Exception e)
            {
                // Rollback comes before the rethrow so nothing from this call stays in the
                // database once the caller sees the error.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //關閉
                dba.Close();
            }
        }

        /// <summary>
        /// Update Entity
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //數據庫會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            //打開事務會話
            dba.Open();
            //創建單個事務
            SingleTransaction st = new SingleTransaction(dba);
            // Same begin, commit and rollback pattern as insertEntity, but the DataSet is passed
            // to the DAO unchanged.
            st.Begin();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的updateEntity方法更新數據，把事務會話dba傳入
                Card_FranchiserDAO dao = new Card_FranchiserDAO(dba);
                dao.updateEntity(entityData);

                //提交事務會話
                st.Commit();
            }
            catch (Exception e)
            {
                //事務回滾
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //關閉
                dba.Close();
            }
        }

        /// <summary>
        /// Delete Entity
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            //數據庫會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            //打開事務會話
            dba.Open();
            //創建單個事務
            SingleTransaction st = new SingleTransaction(dba);
            st.Begin();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的deleteEntity方法刪除數據，把事務會話dba傳入
                Card_FranchiserDAO dao = new Card_FranchiserDAO(dba);
                dao.deleteEntity(entityData);

                //提交事務會話
                st.Commit();
            }
            catch (Exception e)
            {
                //事務回滾
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //關閉
                dba.Close();
            }
        }


        /// <summary>
        /// Unlike the DataSet overload, this overload opens no SingleTransaction, so the DAO call
        /// runs without the begin, commit or rollback used by the other write methods.
        /// </summary>
        public void deleteEntity(int memberid)
        {
            //數據庫會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            //打開事務會話
            dba.Open();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的deleteEntity方法刪除數據，把事務會話dba傳入
                Card_FranchiserDAO dao = new Card_FranchiserDAO(dba);
                dao.deleteEntity(memberid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //關閉
                dba.Close();
            }
        }

        /// <summary>
        /// 根據主鍵查詢
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            //會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            dba.Open();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的FindByPrimaryKey方法查詢數據
                Card_FranchiserDAO cmsDAO = new Card_FranchiserDAO(dba);
                // The return value is computed before the finally block closes the session.
                return cmsDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dba.Close();
            }
        }

        /// <summary>
        /// 根據關鍵參數查詢
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            dba.Open();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的FindByPrimaryKey方法查詢數據
                Card_FranchiserDAO cmsDAO = new Card_FranchiserDAO(dba);
                return cmsDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dba.Close();
            }
        }

        /// <summary>
        /// Read-only lookups like this one open a session but no transaction, and they wrap errors
        /// the same way as the write methods.
        /// </summary>
        public DataSet GetAllFranchiser()
        {
            //會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            dba.Open();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的GetAllFranchiser方法查詢數據
                Card_FranchiserDAO cmsDAO = new Card_FranchiserDAO(dba);
                return cmsDAO.GetAllFranchiser();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dba.Close();
            }
        }

        public DataSet GetlFranchiserByMid(int MID)
        {
            //會話
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            dba.Open();
            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的GetlFranchiserByMid方法查詢數據
                Card_FranchiserDAO cmsDAO = new Card_FranchiserDAO(dba);
                return cmsDAO.GetlFranchiserByMid(MID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dba.Close();
            }
        }

        /// <summary>
        /// A null input makes UTF8.GetBytes throw ArgumentNullException, and that exception is not
        /// wrapped as a LogonException.
        /// </summary>
        public string EncryptPass(String input)
        {

            UTF8Encoding UTF8 = new UTF8Encoding();
            byte[] instr = UTF8.GetBytes(input);

            // DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so output is
            // padded to the next multiple of 8 bytes, adding a full block when the length is
            // already a multiple: a 5-byte input gives 8 bytes and 12 Base64 characters, and an
            // 8-byte input gives 16 bytes and 24 characters.
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            using (MemoryStream MS = new MemoryStream())
            {
                CryptoStream cryptoStream = new CryptoStream(MS, desProvider.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cryptoStream.Write(instr, 0, instr.Length);
                // FlushFinalBlock writes the last padded block; without it MS would be missing the
                // final 8 bytes.
                cryptoStream.FlushFinalBlock();
                // MS.ToArray is read before MemoryStream is disposed by the using block.
                return Convert.ToBase64String(MS.ToArray());
            }
        }

        /// <summary>
        /// 獲取加盟商總數量
        /// </summary>
        /// <returns></returns>
        public Int32 SelectCurrentItemsNo()
        {
            IDataAccess dba = DataAccessFactory.instance.CreateDataAccess();
            dba.Open();

            try
            {
                //調用EntityDAO下的Card_FranchiserDAO類的SelectCurrentItemsNo方法 
                Card_FranchiserDAO scDAO = new Card_FranchiserDAO(dba);
                // Returns the DAO's count directly as an Int32.
                return scDAO.SelectCurrentItemsNo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dba.Close();
            }
        }

    }
}
