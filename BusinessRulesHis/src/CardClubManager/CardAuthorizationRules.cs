/*
 * Handles card-club card records: issuing cards singly or in batches, editing and deleting them,
 * looking up card and patient data, encrypting card passwords, and reading or changing card
 * balances. Apart from EncryptPass and the FindCardBalance overload that is handed a connection,
 * each public method asks DataAccessFactory.instance for a new IDataAccess, opens it, builds the
 * DAOs it needs on that one connection and closes it in a finally block. Methods that write to
 * more than one table wrap the work in a SingleTransaction begun after Open, committed at the end
 * and rolled back on any exception. Every caught exception is rethrown as LogonException carrying
 * its message and the inner exception. The issuing methods and updatePasswordByAccount_ID pass
 * card passwords through EncryptPass, which uses the key and IV fields of the instance, before any
 * DAO stores them.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.CardClubManager
{
    /// <summary>
    /// CardAuthorizationRules。
    /// 卡俱乐部的卡的授权业务逻辑类,用来处理如何使用CardAuthorizationDAO的方法
    /// 去操作数据库
    /// </summary>
    public class CardAuthorizationRules
    {
        private const int SALT_SIZE_IN_BYTES = 16;

        /// <summary>
        /// 自定义密钥向量,加密密钥必须和解密密钥一致
        /// </summary>
        private byte[] key = { 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70, 0x80 };
        /// <summary>
        /// Key and IV are each 8 bytes, the sizes DES requires, and EncryptPass hands both to
        /// CreateEncryptor on every call. Because the IV is fixed, the same password always yields
        /// the same ciphertext. Changing either array changes the ciphertext for every password, so
        /// values already stored in the card table would no longer equal a fresh encryption of the
        /// same text.
        /// </summary>
        private byte[] IV = { 0x18, 0x28, 0x38, 0x48, 0x58, 0x68, 0x78, 0x88 };

        /// <summary>
        /// constructor
        /// </summary>
        public CardAuthorizationRules()
        {
        }

        #region 新增病人及卡信息
        /// <summary>
        /// 新增病人及卡信息
        /// </summary>
        /// <param name="entityData">传入数据集对象</param>
        /// <returns>数据集对象</returns>
        public DataSet insertEntity(DataSet entityData)
        {
            //病人信息实体类对象 2006-12-06
            EntityData.His.Common.PatientInfoData itemHealthPatientInfoData;
   
            //为了加密
            string strPassword_source = string.Empty;
            // Receives the zero-padded serial drawn from the HealthMasterCard counter inside the
            // transaction, and is written only into the ACCOUNT_ID column of the card row.
            string strnewAccountID = string.Empty;
            string diagnoseid;
            //数据访问对象
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            
            //open the connenction
            dataAccess.Open();
            //判断是否为收费卡

            bool FeeChargingCard = false;
            // TYPEID is read from the first card row before the try block, so an empty
            // T_CARD_AUTHORIZATION table or a TYPEID that Convert.ToInt32 cannot convert throws
            // the raw exception instead of a LogonException.
            int type = Convert.ToInt32(entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["TYPEID"]);
            // The card type is fetched with a one-element key list; this read shares the
            // connection but happens before the transaction begins, so it is outside the rollback
            // scope.
            EntityDAO.His.CardClubManager.CardTypesDAO CardTypesDAO = 
                new EntityDAO.His.CardClubManager.CardTypesDAO(dataAccess);
            ArrayList KeyValue = new ArrayList();
            KeyValue.Add(type);

            EntityData.His.CardClubManager.CardTypesData CardTypesDAOData = 
                (EntityData.His.CardClubManager.CardTypesData)
                CardTypesDAO.FindByPrimaryKey(KeyValue);
            // A card counts as fee-charging only when its type row exists and CARDKIND reads "1"
            // as text. Example: CARDKIND 1 gives true; CARDKIND 0, a DBNull (whose ToString is
            // empty), a null result or a type with no rows all give false, so an unknown TYPEID is
            // treated like a non-fee card and gets a generated card ID below.
            if (CardTypesDAOData == null || CardTypesDAOData.Tables.Count == 0
                || CardTypesDAOData.Tables[0].Rows.Count == 0)
            {
                FeeChargingCard = false;
            }
            else
            {
                if (CardTypesDAOData.Tables[0].Rows[0]["CARDKIND"].ToString() == "1")
                {
                    FeeChargingCard = true;
                }
                else
                {
                    FeeChargingCard = false;
                }
            }
            //开始事务
            SingleTransaction tran = new SingleTransaction(dataAccess);
            // Everything from here to Commit runs in one transaction on the same connection: the
            // patient lookup, both serial numbers, the patient write and the card insert.
            tran.Begin();

            // 进行操作
            try
            {
                //實體卡授權對象 2006-12-06
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                //病人信息DAO对象 2006-12-06
                EntityDAO.His.Common.PatientInfoDAO itemHealthPatientInfoDataDAO = 
                    new EntityDAO.His.Common.PatientInfoDAO(dataAccess);               

                //根據診號判斷病人是否有就診登記信息
                itemHealthPatientInfoData = 
                    (EntityData.His.Common.PatientInfoData)itemHealthPatientInfoDataDAO.FindPatientInfoByDiagnoseid(entityData.Tables[0].Rows[0]["DIAGNOSEID"].ToString());

                //無病人信息，要生成一個新的診號的診號
                if (itemHealthPatientInfoData.Tables[0].Rows.Count == 0)
                {
                    // When the lookup by the incoming DIAGNOSEID finds no patient, a new diagnose
                    // ID is taken from MaxNumber and a new patient row is inserted further down;
                    // the incoming DIAGNOSEID is then discarded. The lookup result must still
                    // contain a table at index 0, since Tables[0].Rows is read without a check.
                    diagnoseid = EntityDAO.His.Register.MaxNumber.GetMaxDiagnoseID(dataAccess);
                }
                else
                {
                    // An existing patient keeps its stored diagnose ID, and the later branch
                    // updates that patient row instead of inserting one.
                    diagnoseid = itemHealthPatientInfoData.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
                }

                // PadLeft only lengthens short serials: "123" becomes "0000000123", while a serial
                // of ten or more characters is kept as it is and not truncated.
                strnewAccountID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "HealthMasterCard").PadLeft(10, '0');
                // The plaintext is captured here because the PASSWORD column is overwritten with
                // its ciphertext a few lines below.
                strPassword_source = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PASSWORD"].ToString();

                //获取卡的卡号
                string card_id = string.Empty;
                if (!FeeChargingCard)
                {
                    // Non-fee cards get an ID built from the diagnose ID followed by the caller's
                    // RANDOMCODE text, so diagnose ID "100245" with code "0042" yields
                    // "1002450042"; RedoCard builds re-issued non-fee IDs the same way.
                    card_id = diagnoseid + entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["RANDOMCODE"].ToString();
                }
                else
                {
                    // Fee-charging cards keep whatever CARDID the caller supplied; no format is
                    // imposed here.
                    card_id = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"].ToString();
                }

                //修改辦卡的數據到實體數據對象 2006-12-06
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0].BeginEdit();
                // The caller's DataSet row is edited in place, so the returned DataSet and the
                // caller's own object both carry the resolved IDs and encrypted password, and they
                // keep those values even if the transaction later rolls back.
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"] = diagnoseid;
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PASSWORD"] = EncryptPass(strPassword_source);
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ACCOUNT_ID"] = strnewAccountID;
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"] = card_id;
                // The issue date comes from the application server's local clock, not from the
                // caller.
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PROVIDECARDDATE"] = DateTime.Now;
                entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0].EndEdit();

                //准备数据对象并封装HIS中病人信息实体对象 2006-12-06
                DataRow nrPatientInfo;
                if (itemHealthPatientInfoData.Tables[0].Rows.Count == 0)
                {
                    // NewRow is taken from the empty T_PATIENT_INFO table returned by the lookup,
                    // so the new row has the schema the patient DAO expects.
                    nrPatientInfo = itemHealthPatientInfoData.Tables["T_PATIENT_INFO"].NewRow();

                    nrPatientInfo["DIAGNOSEID"] = diagnoseid;
                    // CARDID is copied after the card row was updated above, so the patient row
                    // receives the derived or supplied card ID rather than any earlier value.
                    nrPatientInfo["CARDID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"];
                    nrPatientInfo["PATIENTNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PATIENTNAME"];
                    nrPatientInfo["SEX"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SEX"];
                    nrPatientInfo["AGE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGE"];
                    nrPatientInfo["AGEUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGEUNIT"];
                    nrPatientInfo["EMPLOYMENT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["EMPLOYMENT"];
                    nrPatientInfo["NATION"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATION"];
                    nrPatientInfo["MARRIAGESTATUS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MARRIAGESTATUS"];
                    nrPatientInfo["BIRTHDAY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BIRTHDAY"];
                    nrPatientInfo["IDENTITYNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYNAME"];
                    nrPatientInfo["IDENTITYCARD"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYCARD"];
                    nrPatientInfo["TELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["TELEPHONE"];
                    nrPatientInfo["UNITTELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITTELEPHONE"];
                    nrPatientInfo["WORKUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["WORKUNIT"];
                    nrPatientInfo["HOMEPLACE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["HOMEPLACE"];
                    nrPatientInfo["REGISTEREDADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["REGISTEREDADDRESS"];
                    nrPatientInfo["SPELLNO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SPELLNO"];
                    nrPatientInfo["SICKTYPE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SICKTYPE"];
                    nrPatientInfo["RANK"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["RANK"];
                    nrPatientInfo["POSTALCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["POSTALCODE"];
                    nrPatientInfo["COMPACTUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["COMPACTUNIT"];
                    nrPatientInfo["UNITTELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITTELEPHONE"];
                    nrPatientInfo["ADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDRESS"];
                    nrPatientInfo["UNITPOSTCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITPOSTCODE"];
                    nrPatientInfo["NATIONALITY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATIONALITY"];
                    nrPatientInfo["NATION"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATION"];
                    nrPatientInfo["SECRECYCLASS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SECRECYCLASS"];
                    nrPatientInfo["PERSONPHOTO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PERSONPHOTO"];
                    // The registration time comes from a separate DateTime.Now call, so it can
                    // differ slightly from PROVIDECARDDATE on the card row.
                    nrPatientInfo["ACCESSIONTIME"] = DateTime.Now;  //登記時間
                    nrPatientInfo["AGEUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGEUNIT"];

                    //HIS中病人信息的DataRow對象賦給病人信息實體的DataRow集合 2006-12-06
                    itemHealthPatientInfoData.Tables["T_PATIENT_INFO"].Rows.Add(nrPatientInfo);
                    // The patient insert comes before the card insert inside the same transaction,
                    // so a failing card insert also undoes the new patient.
                    itemHealthPatientInfoDataDAO.insertEntity(itemHealthPatientInfoData);
                }
                else
                {
                    // For a returning patient the first stored row is overwritten with the card
                    // form's values, replacing the stored name, contact and identity fields and
                    // the card ID.
                    nrPatientInfo = itemHealthPatientInfoData.Tables["T_PATIENT_INFO"].Rows[0];

                    nrPatientInfo.BeginEdit();  //編輯病人信息
                    nrPatientInfo["DIAGNOSEID"] = diagnoseid;
                    nrPatientInfo["CARDID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"];
                    nrPatientInfo["PATIENTNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PATIENTNAME"];
                    nrPatientInfo["SEX"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SEX"];
                    nrPatientInfo["AGE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGE"];
                    nrPatientInfo["AGEUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGEUNIT"];
                    nrPatientInfo["EMPLOYMENT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["EMPLOYMENT"];
                    nrPatientInfo["NATION"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATION"];
                    nrPatientInfo["MARRIAGESTATUS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MARRIAGESTATUS"];
                    nrPatientInfo["BIRTHDAY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BIRTHDAY"];
                    nrPatientInfo["IDENTITYNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYNAME"];
                    nrPatientInfo["IDENTITYCARD"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYCARD"];
                    nrPatientInfo["TELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["TELEPHONE"];
                    nrPatientInfo["UNITTELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITTELEPHONE"];
                    nrPatientInfo["WORKUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["WORKUNIT"];
                    nrPatientInfo["HOMEPLACE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["HOMEPLACE"];
                    nrPatientInfo["REGISTEREDADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["REGISTEREDADDRESS"];
                    nrPatientInfo["SPELLNO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SPELLNO"];
                    nrPatientInfo["SICKTYPE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SICKTYPE"];
                    nrPatientInfo["RANK"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["RANK"];
                    nrPatientInfo["POSTALCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["POSTALCODE"];
                    nrPatientInfo["COMPACTUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["COMPACTUNIT"];
                    nrPatientInfo["UNITTELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITTELEPHONE"];
                    nrPatientInfo["ADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDRESS"];
                    nrPatientInfo["UNITPOSTCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITPOSTCODE"];
                    nrPatientInfo["NATIONALITY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATIONALITY"];
                    nrPatientInfo["NATION"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATION"];
                    nrPatientInfo["SECRECYCLASS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SECRECYCLASS"];
                    nrPatientInfo["PERSONPHOTO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PERSONPHOTO"];
                    nrPatientInfo["AGEUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGEUNIT"];
                    // ACCESSIONTIME is reset to now even for an existing patient, so issuing a new
                    // card moves the registration time forward.
                    nrPatientInfo["ACCESSIONTIME"] = DateTime.Now;
                    nrPatientInfo.EndEdit();

                    // Written back through updateEntity here, whereas updateEntity and
                    // UpdateForCardEnable of this class use updateEntityForCardClub.
                    itemHealthPatientInfoDataDAO.updateEntity(itemHealthPatientInfoData);
                }

                // 调用实际数据访问对象的插入方法
                itemHealthCardAuthorizationDAO.insertEntity(entityData);
                
                // 提交事務
                tran.Commit();

                // 返回插入成功的数据集
                return entityData;
            }
            catch (Exception ex)
            {
                // Rollback undoes the patient write and card insert made on this connection; the
                // in-memory edits to the caller's DataSet are not reverted.
                tran.Rollback();
                // Wrapping keeps the inner exception's message, so callers see the database or
                // conversion error text under the LogonException type.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success, after Rollback on failure, and after the return value has
                // been computed.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 批量新增病人及卡信息
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity_Batch(DataSet entityData)
        {
            // One connection and one transaction cover the whole batch, so a failure on any row,
            // or in the trailing unit or franchiser record, rolls back every card, patient and
            // saving row written before it.
            IDataAccess MyDataAccess = DataAccessFactory.instance.CreateDataAccess();
            MyDataAccess.Open();
            SingleTransaction MyTransaction = new SingleTransaction(MyDataAccess);
            MyTransaction.Begin();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO CardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(MyDataAccess);

                EntityDAO.His.Common.PatientInfoDAO patientInfoDAO = 
                    new EntityDAO.His.Common.PatientInfoDAO(MyDataAccess);
                // The patient, saving, unit and franchiser data sets only collect rows during the
                // loop; each is written with a single DAO call after the loop ends.
                EntityData.His.Common.PatientInfoData nrPatientInfoData = new EntityData.His.Common.PatientInfoData();
                DataRow nrPatientInfo = null;

                EntityDAO.His.CardClubManager.CardSavingDAO cardSavingDAO = 
                    new EntityDAO.His.CardClubManager.CardSavingDAO(MyDataAccess);
                EntityData.His.CardClubManager.CardSavingData cardSavingData = 
                    new EntityData.His.CardClubManager.CardSavingData();
                DataRow cardSavingRow = null, cardSACheckRow = null;

                EntityData.His.CardClubManager.Card_AuthUnit_RecordData Card_AuthUnit_RecordData = 
                    new EntityData.His.CardClubManager.Card_AuthUnit_RecordData();
                EntityDAO.His.CardClubManager.Card_AuthUnit_RecordDAO Card_AuthUnit_RecordDAO = 
                    new EntityDAO.His.CardClubManager.Card_AuthUnit_RecordDAO(MyDataAccess);

                EntityData.His.CardClubManager.Card_Franchiser_RecordData Card_Franchiser_RecordData = 
                    new EntityData.His.CardClubManager.Card_Franchiser_RecordData();
                EntityDAO.His.CardClubManager.Card_Franchiser_RecordDAO Card_Franchiser_RecordDAO = 
                    new EntityDAO.His.CardClubManager.Card_Franchiser_RecordDAO(MyDataAccess);


                // Unlike insertEntity, every batch row receives a newly generated diagnose ID with
                // no lookup of an existing patient, and its CARDID is used exactly as supplied.
                foreach (DataRow dr in entityData.Tables["T_CARD_AUTHORIZATION"].Rows)
                {
                    //根据每笔卡信息判断病人是否有就诊登记信息,并建立数据结构!
                    string diagnoseid = EntityDAO.His.Register.MaxNumber.GetMaxDiagnoseID(MyDataAccess);
                    string strnewAccountID = string.Empty;
                    strnewAccountID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(MyDataAccess, "HealthMasterCard");
                    // Same ten-character zero padding as in insertEntity; each row draws its own
                    // serial.
                    string newAccountId = strnewAccountID.PadLeft(10, '0');

                    //第一個判斷為了加密費收費卡的密碼字符串
                    string strPassword_source = string.Empty;
                    // Saved before the row's PASSWORD is replaced by its ciphertext.
                    strPassword_source = dr["PASSWORD"].ToString();

                    //修改辦卡的數據到實體數據對象
                    dr.BeginEdit();
                    // DIAGNOSEID and ACCOUNT_ID are written into the caller's row first because
                    // the patient row, both transaction IDs and the saving rows below all read
                    // them back from dr.
                    dr["DIAGNOSEID"] = diagnoseid;
                    dr["PASSWORD"] = EncryptPass(strPassword_source);
                    dr["ACCOUNT_ID"] = newAccountId;
                    dr.EndEdit();

                    // Each patient row copies a smaller field set than insertEntity does; fields
                    // such as AGEUNIT, SPELLNO or RANK are left at their defaults.
                    nrPatientInfo = nrPatientInfoData.Tables["T_PATIENT_INFO"].NewRow();
                    nrPatientInfo["DIAGNOSEID"] = dr["DIAGNOSEID"];
                    nrPatientInfo["CARDID"] = dr["CARDID"];
                    nrPatientInfo["PATIENTNAME"] = dr["PATIENTNAME"];
                    nrPatientInfo["SEX"] = dr["SEX"];
                    nrPatientInfo["AGE"] = dr["AGE"];
                    nrPatientInfo["EMPLOYMENT"] = dr["EMPLOYMENT"];
                    nrPatientInfo["NATION"] = dr["NATION"];
                    nrPatientInfo["MARRIAGESTATUS"] = dr["MARRIAGESTATUS"];
                    nrPatientInfo["BIRTHDAY"] = dr["BIRTHDAY"];
                    nrPatientInfo["IDENTITYNAME"] = dr["IDENTITYNAME"];
                    nrPatientInfo["IDENTITYCARD"] = dr["IDENTITYCARD"];
                    nrPatientInfo["TELEPHONE"] = dr["TELEPHONE"];
                    nrPatientInfo["UNITTELEPHONE"] = dr["UNITTELEPHONE"];
                    nrPatientInfo["WORKUNIT"] = dr["WORKUNIT"];
                    nrPatientInfo["ADDRESS"] = dr["ADDRESS"];
                    // The registration time here is the caller's PROVIDECARDDATE rather than the
                    // clock.
                    nrPatientInfo["ACCESSIONTIME"] = dr["PROVIDECARDDATE"];   //登記時間
                    nrPatientInfo["POSTALCODE"] = dr["POSTALCODE"];
                    nrPatientInfoData.Tables["T_PATIENT_INFO"].Rows.Add(nrPatientInfo);

                    // A DBNull ADDMONEY is treated as zero, so such a row gets no deposit record.
                    decimal addmoney = dr["ADDMONEY"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["ADDMONEY"]);
                    //生成各次存取款帐的交易号
                    string cardSavingTransaction_id = dr["OPERATOR"].ToString()
                        + (Convert.ToDateTime(dr["PROVIDECARDDATE"])).ToString("yyyyMMddHHmmss")
                        + dr["ACCOUNT_ID"].ToString();

                    // The deposit transaction ID built just above is OPERATOR text, then
                    // PROVIDECARDDATE as yyyyMMddHHmmss, then ACCOUNT_ID: operator "op1" and
                    // account "0000000123" give "op1", fourteen date digits and "0000000123" run
                    // together. Any nonzero ADDMONEY, negative included, produces a deposit row.
                    // PROVIDECARDDATE must convert to DateTime for every row, because the ID is
                    // built before this test and Convert.ToDateTime throws on DBNull.
                    if (addmoney != 0)
                    {
                        //将每笔卡信息转然为存款的信息
                        cardSavingRow = cardSavingData.Tables["T_CARD_SAVING"].NewRow();
                        cardSavingRow["TRANSACTION_ID"] = cardSavingTransaction_id;
                        cardSavingRow["CARDID"] = dr["CARDID"].ToString();
                        cardSavingRow["ACCOUNT_ID"] = dr["ACCOUNT_ID"].ToString();
                        cardSavingRow["DIAGNOSEID"] = diagnoseid;
                        cardSavingRow["ADDMONEY"] = dr["ADDMONEY"];
                        cardSavingRow["ADDMONEYDATE"] = dr["PROVIDECARDDATE"];
                        cardSavingRow["SAVINGMODE"] = dr["SAVINGMODE"];
                        cardSavingRow["OPERATOR"] = dr["OPERATOR"];
                        cardSavingData.Tables["T_CARD_SAVING"].Rows.Add(cardSavingRow);
                    }

                    //每笔卡信息产生一笔存款收费记录----开卡扣的费!
                    cardSACheckRow = cardSavingData.Tables["T_CARD_SAVING"].NewRow();
                    // The fee row's ID uses the current clock instead of PROVIDECARDDATE, with the
                    // same operator and account parts around it.
                    cardSavingTransaction_id = dr["OPERATOR"].ToString()
                         + DateTime.Now.ToString("yyyyMMddHHmmss")
                         + dr["ACCOUNT_ID"].ToString();
                    cardSACheckRow["TRANSACTION_ID"] = cardSavingTransaction_id;
                    cardSACheckRow["CARDID"] = dr["CARDID"].ToString();
                    cardSACheckRow["ACCOUNT_ID"] = dr["ACCOUNT_ID"].ToString();
                    cardSACheckRow["DIAGNOSEID"] = diagnoseid;
                    // INITMONEY goes into the ADDMONEY column of this row, and this row is added
                    // for every card whether INITMONEY is zero or not.
                    cardSACheckRow["ADDMONEY"] = dr["INITMONEY"];//扣除的开卡费
                    cardSACheckRow["ADDMONEYDATE"] = dr["PROVIDECARDDATE"];
                    cardSACheckRow["SAVINGMODE"] = 0;//卡俱乐部里里该模式代表刷卡!
                    cardSACheckRow["OPERATOR"] = dr["OPERATOR"];
                    cardSavingData.Tables["T_CARD_SAVING"].Rows.Add(cardSACheckRow);
                }

                // Cards are written first, then patients, then all saving rows; the caller's
                // entityData and the two collected data sets are each passed whole.
                CardAuthorizationDAO.insertEntity(entityData);
                patientInfoDAO.insertEntity(nrPatientInfoData);
                cardSavingDAO.insertEntity(cardSavingData);

                // Only the first row decides whether the batch is logged as a unit issue or a
                // franchiser issue, and only one record is written per batch. An empty card table
                // makes this Rows[0] throw, which rolls the transaction back.
                if (entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITID"].ToString() != string.Empty)
                {
                    DataRow Card_AuthUnit_RecordDataRow = 
                        Card_AuthUnit_RecordData.Tables["T_CARD_AUTHUNIT_RECORD"].NewRow();
                    Card_AuthUnit_RecordDataRow["UNITID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITID"];
                    // The recorded card range is the CARDSECTION_FROM and CARDSECTION_TO of the
                    // first row; the range values of other rows are not read.
                    Card_AuthUnit_RecordDataRow["CARDSECTION_FROM"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDSECTION_FROM"];
                    Card_AuthUnit_RecordDataRow["CARDSECTION_TO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDSECTION_TO"];
                    Card_AuthUnit_RecordDataRow["OPERATOR"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["OPERATOR"];
                    Card_AuthUnit_RecordDataRow["TAKECARD_DATETIME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PROVIDECARDDATE"];
                    Card_AuthUnit_RecordData.Tables["T_CARD_AUTHUNIT_RECORD"].Rows.Add(Card_AuthUnit_RecordDataRow);
                    Card_AuthUnit_RecordDAO.insertEntity(Card_AuthUnit_RecordData);
                }
                else
                {
                    DataRow Card_Franchiser_RecordDataRow = 
                        Card_Franchiser_RecordData.Tables["T_CARD_FRANCHISER_RECORD"].NewRow();
                    // The franchiser record names only the first card's account and card IDs,
                    // along with its MEMBERID and range.
                    Card_Franchiser_RecordDataRow["ACCOUNT_ID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ACCOUNT_ID"];
                    Card_Franchiser_RecordDataRow["CARDID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"];
                    Card_Franchiser_RecordDataRow["CARDSECTION_FROM"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDSECTION_FROM"];
                    Card_Franchiser_RecordDataRow["CARDSECTION_TO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDSECTION_TO"];
                    Card_Franchiser_RecordDataRow["MEMBERID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MEMBERID"];
                    Card_Franchiser_RecordDataRow["OPERATOR"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["OPERATOR"];
                    Card_Franchiser_RecordDataRow["TAKECARD_DATETIME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PROVIDECARDDATE"];
                    Card_Franchiser_RecordData.Tables["T_CARD_FRANCHISER_RECORD"].Rows.Add(Card_Franchiser_RecordDataRow);
                    Card_Franchiser_RecordDAO.insertEntity(Card_Franchiser_RecordData);
                }

                // Commit covers every insert made in this method, including the record written in
                // whichever branch ran.
                MyTransaction.Commit();
            }
            catch (Exception ex)
            {
                MyTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                MyDataAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// 修改病人及卡信息
        /// </summary>
        /// <param name="entityData">传入数据集对象</param>
        public void updateEntity(DataSet entityData)
        {
            // Editing runs in one transaction so the patient update and the card update succeed or
            // fail together.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Common.PatientInfoDAO itemHealthPatientInfoDataDAO = 
                    new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
                // The patient is looked up by the card row's DIAGNOSEID; Rows[0] below throws when
                // no patient exists, which rolls back and surfaces as a LogonException.
                EntityData.His.Common.PatientInfoData itemHealthPatientInfoData = 
                    (EntityData.His.Common.PatientInfoData)itemHealthPatientInfoDataDAO.FindPatientInfoByDiagnoseid(entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"].ToString());
                // The loaded row is edited directly without BeginEdit; CARDID is not copied, so
                // the patient keeps its stored card ID.
                DataRow nrPatientInfo = itemHealthPatientInfoData.Tables["T_PATIENT_INFO"].Rows[0];

                nrPatientInfo["DIAGNOSEID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"];
                nrPatientInfo["PATIENTNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PATIENTNAME"];
                nrPatientInfo["SEX"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SEX"];
                nrPatientInfo["AGE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGE"];
                nrPatientInfo["AGEUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGEUNIT"];
                nrPatientInfo["EMPLOYMENT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["EMPLOYMENT"];
                nrPatientInfo["NATIONALITY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATIONALITY"];
                nrPatientInfo["SECRECYCLASS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SECRECYCLASS"];
                nrPatientInfo["NATION"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATION"];
                nrPatientInfo["MARRIAGESTATUS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MARRIAGESTATUS"];
                nrPatientInfo["BIRTHDAY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BIRTHDAY"];
                nrPatientInfo["IDENTITYNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYNAME"];
                nrPatientInfo["IDENTITYCARD"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYCARD"];
                nrPatientInfo["TELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["TELEPHONE"];
                nrPatientInfo["UNITTELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITTELEPHONE"];
                nrPatientInfo["WORKUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["WORKUNIT"];
                nrPatientInfo["ADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDRESS"];
                // Unlike insertEntity, the registration time here is set to the card's
                // PROVIDECARDDATE.
                nrPatientInfo["ACCESSIONTIME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PROVIDECARDDATE"];   //登記時間
                nrPatientInfo["POSTALCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["POSTALCODE"];
                nrPatientInfo["SPELLNO"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SPELLNO"];
                nrPatientInfo["REGISTEREDADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["REGISTEREDADDRESS"];
                nrPatientInfo["COMPACTUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["COMPACTUNIT"];
                nrPatientInfo["UNITPOSTCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITPOSTCODE"];
                nrPatientInfo["SICKTYPE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SICKTYPE"];
                nrPatientInfo["RANK"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["RANK"];
                nrPatientInfo["HOMEPLACE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["HOMEPLACE"];

                // The patient write comes first, then updateEntity_Modify on the card row, both
                // before Commit.
                itemHealthPatientInfoDataDAO.updateEntityForCardClub(itemHealthPatientInfoData);

                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                //更新發卡記錄
                itemHealthCardAuthorizationDAO.updateEntity_Modify(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除病人及卡信息
        /// </summary>
        /// <param name="entityData">传入数据集对象</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Only the card records in entityData are passed to the DAO; no patient row or
                // saving row is touched here.
                itemHealthCardAuthorizationDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据primary key查询授权卡信息
        /// </summary>
        /// <param name="strKeyValue">病人ID</param>
        /// <returns>数据集对象</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // C# overload resolution sends an argument whose static type is ArrayList to the
                // other overload; anything else, such as a string key, arrives here.
                return itemHealthCardAuthorizationDAO.FindByPrimaryKey(strKeyValue);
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
        /// 根据primary key查询授权卡信息
        /// </summary>
        /// <param name="KeyValue">字符串类型的集合</param>
        /// <returns>数据集对象</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // The whole list is forwarded unchanged; no check is made here on its length or
                // element types.
                return itemHealthCardAuthorizationDAO.FindByPrimaryKey(KeyValue);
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
        /// 根据Cardid查询Cardid是否唯一
        /// </summary>
        /// <param name="CARDID">卡号</param>
        /// <returns>是否唯一</returns>
        public bool FindCardidIsUnique(string CARDID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Returns the DAO's answer unchanged, and the connection is closed before the
                // caller acts on it.
                return itemHealthCardAuthorizationDAO.FindCardidIsUnique(CARDID);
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
        /// 根据Card_id查询授权卡与病人表的记录
        /// </summary>
        /// <param name="cardid">卡号</param>
        /// <returns>结果数据集</returns>
        public DataSet SelectPatientAndCardInfoByCardID(string cardid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // The same FindAllByCardID query feeds CardLogout and RedoCard, which both read
                // Rows[0] of its first table.
                return itemHealthCardAuthorizationDAO.FindAllByCardID(cardid);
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
        /// 根據診號找到病人卡信息
        /// </summary>
        /// <param name="DiagID">診號</param>
        /// <returns>病人卡信息</returns>
        public DataSet SelectPatientAndCardInfoByDiagID(string DiagID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Read-only wrapper: it opens its own connection and calls FinAllByDiagNo with the
                // diagnose ID unchanged.
                return itemHealthCardAuthorizationDAO.FinAllByDiagNo(DiagID);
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
        /// 根據diagid和round找到病人卡信息
        /// </summary>
        /// <param name="diagid">診號</param>
        /// <returns>病人卡信息</returns>
        /// <param name="round">挂號輪次</param>
        public DataSet SelectPatientAndCardInfoByDiagIDandRound(string diagid,string round)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Both the diagnose ID and the round are passed as strings exactly as received.
                return itemHealthCardAuthorizationDAO.SelectPatientAndCardInfoByDiagIDandRound(diagid, round);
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
        /// 根據Card_id 挂失状态,查询授权卡与病人表的记录
        /// </summary>
        /// <param name="CARD_ID">卡号</param>
        /// <param name="CIRCUIT_STATE">挂失状态</param>
        /// <returns>结果数据集</returns>
        public DataSet SelectPatientAndCardInfoByCard_ID(string CARD_ID, int CIRCUIT_STATE)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // CIRCUIT_STATE is forwarded as given; RedoCard requires state 1 before re-issuing
                // and writes 0 on the new card.
                return itemHealthCardAuthorizationDAO.SelectPatientAndCardInfoByCard_ID(CARD_ID, CIRCUIT_STATE);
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
        /// 根據挂失信息更新病人信息並解挂
        /// </summary>
        /// <param name="entityData">病人实体数据集</param>
        /// <param name="Account_ID">病人流水號</param>
        /// <param name="CIRCUIT_STATE">授权状态</param>
        public void UpdateForCardEnable(DataSet entityData, string Account_ID, int CIRCUIT_STATE)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                //更新病人资料
                EntityDAO.His.Common.PatientInfoDAO itemHealthPatientInfoDataDAO = 
                    new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
                // A fresh PatientInfoData is built instead of loading the stored patient, so
                // fields not copied below, such as AGEUNIT, SPELLNO or RANK, stay DBNull in the
                // row handed to updateEntityForCardClub.
                EntityData.His.Common.PatientInfoData itemHealthPatientInfoData = new EntityData.His.Common.PatientInfoData();
                DataRow nrPatientInfo = itemHealthPatientInfoData.Tables["T_PATIENT_INFO"].NewRow();
                nrPatientInfo["DIAGNOSEID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"];
                nrPatientInfo["PATIENTNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PATIENTNAME"];
                nrPatientInfo["SEX"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SEX"];
                nrPatientInfo["AGE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["AGE"];
                nrPatientInfo["EMPLOYMENT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["EMPLOYMENT"];
                nrPatientInfo["NATION"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["NATION"];
                nrPatientInfo["MARRIAGESTATUS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MARRIAGESTATUS"];
                nrPatientInfo["BIRTHDAY"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BIRTHDAY"];
                nrPatientInfo["IDENTITYNAME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYNAME"];
                nrPatientInfo["IDENTITYCARD"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IDENTITYCARD"];
                nrPatientInfo["TELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["TELEPHONE"];
                nrPatientInfo["UNITTELEPHONE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNITTELEPHONE"];
                nrPatientInfo["WORKUNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["WORKUNIT"];
                nrPatientInfo["ADDRESS"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDRESS"];
                // Registration time follows the card's PROVIDECARDDATE, as in updateEntity.
                nrPatientInfo["ACCESSIONTIME"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["PROVIDECARDDATE"];   //登記時間
                nrPatientInfo["POSTALCODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["POSTALCODE"];
                itemHealthPatientInfoData.Tables["T_PATIENT_INFO"].Rows.Add(nrPatientInfo);
                // The patient write, the card row update and the CIRCUIT_STATE change all share
                // one transaction, so a failure in the state change also undoes the patient and
                // card edits.
                itemHealthPatientInfoDataDAO.updateEntityForCardClub(itemHealthPatientInfoData);
                //更新授权卡信息
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // The state change is issued last, after the card row update, on the same DAO
                // instance and connection.
                itemHealthCardAuthorizationDAO.updateEntity_Modify(entityData);
                //解挂
                itemHealthCardAuthorizationDAO.updateCIRCUIT_STATEbyAccount_ID(Account_ID, CIRCUIT_STATE);
                
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过操作员所属单位 去查看 其它单位申请的卡!
        /// </summary>
        /// <param name="UNITID">唯一標識</param>
        /// <returns>结果数据集</returns>
        public DataSet SelectPatientAndCardInfoByUNITID(int UNITID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // UNITID is forwarded as an int to the DAO; no other filtering happens here.
                return itemHealthCardAuthorizationDAO.SelectPatientAndCardInfoByUNITID(UNITID);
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
        /// 根據Account_ID 审核状态,查询授权卡与病人表的记录
        /// </summary>
        /// <param name="Account_ID">输入的Account_ID</param>
        /// <returns>结果数据集</returns>
        public DataSet SelectPatientAndCardInfoByAccount_ID_Audit(string Account_ID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Looks up one account's audit data; the parameterless overload below returns the
                // DAO's audit list with no account filter.
                return itemHealthCardAuthorizationDAO.SelectPatientAndCardInfoByAccount_ID_Audit(Account_ID);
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
        /// 根據審核狀態,查询授权卡与病人表的记录
        /// </summary>
        /// <returns>结果数据集</returns>
        public DataSet SelectPatientAndCardInfoByAccount_ID_Audit()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                return itemHealthCardAuthorizationDAO.SelectPatientAndCardInfoByAccount_ID_Audit();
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
        /// 更新審核狀態
        /// </summary>
        /// <param name="Account_ID">流水號</param>
        /// <param name="AUDITING_STATE">审核状态</param>
        public void updateAUDITING_STATEbyAccount_ID(string Account_ID, int AUDITING_STATE)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Runs as a single DAO call with no SingleTransaction around it.
                itemHealthCardAuthorizationDAO.updateAUDITING_STATEbyAccount_ID(Account_ID, AUDITING_STATE);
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
        /// 根據单位类型和类型主键查询发放范围
        /// </summary>
        /// <param name="UNITID">单位类型</param>
        /// <param name="TYPEID">类型主键</param>
        /// <returns>结果数据集</returns>
        public DataSet RegionFilterByUnitidAndTypeid(int UNITID, int TYPEID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Both ints are forwarded as given; the meaning of the filter is decided by the
                // DAO query.
                return itemHealthCardAuthorizationDAO.RegionFilterByUnitidAndTypeid(UNITID, TYPEID);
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
        /// 根據Account_ID查詢啟動狀態,查询授权卡与病人表的记录
        /// </summary>
        /// <param name="Account_ID">輸入的Account_ID</param>
        /// <returns>結果數據集</returns>
        public DataSet SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(string Account_ID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Same connection pattern as the other lookups; the account ID is passed through
                // unchanged.
                return itemHealthCardAuthorizationDAO.SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(Account_ID);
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
        /// 更新啟動狀態
        /// </summary>
        /// <param name="Account_ID">流水號</param>
        /// <param name="CIRCUIT_STATE">启动状态</param>
        public void updateCIRCUIT_STATEbyAccount_ID(string Account_ID, int CIRCUIT_STATE)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Standalone form of the state change; UpdateForCardEnable calls the same DAO
                // method inside its transaction instead.
                itemHealthCardAuthorizationDAO.updateCIRCUIT_STATEbyAccount_ID(Account_ID, CIRCUIT_STATE);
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
        /// 更新卡密码
        /// </summary>
        /// <param name="Account_ID">流水號</param>
        /// <param name="NEWPASSWORD">新密码</param>
        public void updatePasswordByAccount_ID(string Account_ID, string NEWPASSWORD)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // Only the ciphertext reaches the DAO, produced with the same key and IV as at
                // card issue, so a new password is stored in the same form as one set when the
                // card was issued.
                string strPassword = EncryptPass(NEWPASSWORD);
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                itemHealthCardAuthorizationDAO.updatePasswordByAccount_ID(Account_ID, strPassword);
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
        /// 查询卡状态
        /// </summary>
        /// <param name="Account_ID">流水號</param>
        /// <returns>数据集</returns>
        public DataSet getCardStatus(string Account_ID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
              
                // Returns the DAO's status data set for the account without changing it;
                // getCardStatusByAccount_ID and getCardStatusAndPassWord below follow the same
                // pattern with different DAO queries.
                return itemHealthCardAuthorizationDAO.getCardStatus(Account_ID);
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
        /// 查询卡状态
        /// </summary>
        /// <param name="Account_ID">流水號</param>
        /// <returns>数据集</returns>
        public DataSet getCardStatusByAccount_ID(string Account_ID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);

                return itemHealthCardAuthorizationDAO.getCardStatusByAccount_ID(Account_ID);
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
        /// 查询卡状态
        /// </summary>
        /// <param name="Account_ID">流水號</param>
        /// <returns>数据集</returns>
        public DataSet getCardStatusAndPassWord(string Account_ID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);

                // Any password the DAO returns is whatever was stored, which for cards issued or
                // changed through this class is the Base64 DES ciphertext from EncryptPass.
                return itemHealthCardAuthorizationDAO.getCardStatusAndPassWord(Account_ID);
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
        /// 密码加密
        /// </summary>
        /// <param name="input">待加密的密码</param>
        /// <returns>加密后的密码数据</returns>
        public string EncryptPass(string input)
        {
            // A null input makes GetBytes throw ArgumentNullException; an empty string still
            // encrypts to one full padding block.
            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();
            byte[] data = UTF8.GetBytes(input);
            // The provider keeps its default CBC mode and PKCS7 padding, so ciphertext length is
            // the UTF-8 length rounded up to the next multiple of 8, with a full extra block when
            // it already is one: "123456" gives 8 bytes and 12 Base64 characters, "12345678" gives
            // 16 bytes and 24 characters.
            System.Security.Cryptography.DESCryptoServiceProvider des = new
                              System.Security.Cryptography.DESCryptoServiceProvider();

            using (System.IO.MemoryStream mStream = new System.IO.MemoryStream())
            {
                // The crypto stream writes ciphertext into mStream as plaintext is pushed in.
                System.Security.Cryptography.CryptoStream cStream = new
                  System.Security.Cryptography.CryptoStream(mStream,
                  des.CreateEncryptor(this.key, this.IV),
                  System.Security.Cryptography.CryptoStreamMode.Write);
                cStream.Write(data, 0, data.Length);
                // FlushFinalBlock pads and encrypts the last partial block; without it mStream
                // would lack the final block and the output would be shorter.
                cStream.FlushFinalBlock();
                // ToArray copies the buffer while the stream is still open inside the using block,
                // and Base64 turns the bytes into text that fits a string column.
                return Convert.ToBase64String(mStream.ToArray());
            }
        }

        /// <summary>
        /// 根據帳號打開並返回病人信息
        /// </summary>
        /// <param name="Account_ID">帳號</param>
        /// <returns>返回病人信息</returns>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForClinic(string Account_ID)
        {
            // The DAOs are built on the access object before Open is called; the queries below run
            // after it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            string Round = "";      //挂號輪次暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Common.PatientInfoDAO itemHealthPatientInfoDataDAO = 
                new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                // GetDiagnoseidByAccount_ID returns text made of a diagnose ID, a '|' and a second
                // value; the first part drives the patient lookup.
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                diagid = DiagID.Split('|')[0];
                // Reading the second part requires a '|' in the text; without one, or for an empty
                // string, index 1 is out of range and the call ends in a LogonException.
                Round = DiagID.Split('|')[1];
                //获取病人信息
                return itemHealthPatientInfoDataDAO.FindRegisteridORPatientInfoByDiagnoseid(diagid);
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
        /// Same lookup as the one-argument overload, but the part after '|' is converted to an int
        /// and handed back through IS_FEECHARGING_CARD. Example: "100245|1" sets it to 1 and
        /// searches patient data for "100245".
        /// </summary>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForClinic(string Account_ID, 
            ref int IS_FEECHARGING_CARD)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Common.PatientInfoDAO itemHealthPatientInfoDataDAO = 
                new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                // An empty result means no card matched; the method then returns null and leaves
                // IS_FEECHARGING_CARD as the caller passed it.
                if (DiagID != string.Empty)
                {
                    diagid = DiagID.Split('|')[0];
                    // Convert.ToInt32 throws FormatException when the second part is not a number,
                    // and that is wrapped like any other failure.
                    IS_FEECHARGING_CARD = Convert.ToInt32(DiagID.Split('|')[1]);
                    //获取病人信息
                    return itemHealthPatientInfoDataDAO.FindRegisteridORPatientInfoByDiagnoseid(diagid);
                }
                // Callers of this overload must handle a null result when the account yields no
                // diagnose ID.
                return null;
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
        /// Variant of the fee-aware clinic lookup that queries through
        /// FindRegisteridORPatientInfoByDiagnoseidCD and has no empty-string check, so an empty DAO
        /// result makes index 1 out of range and throws instead of returning null.
        /// </summary>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForClinicD(string Account_ID, 
            ref int IS_FEECHARGING_CARD)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Common.PatientInfoDAO itemHealthPatientInfoDataDAO = 
                new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                diagid = DiagID.Split('|')[0];
                IS_FEECHARGING_CARD = Convert.ToInt32(DiagID.Split('|')[1]);
                //获取病人信息
                return itemHealthPatientInfoDataDAO.FindRegisteridORPatientInfoByDiagnoseidCD(diagid);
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
        /// 根據帳號打開並返回病人信息---離院使用
        /// </summary>
        /// <param name="Account_ID">帳號</param>
        /// <returns>返回病人信息</returns>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForLeave(string Account_ID)
        {
            // Same parsing as the clinic lookup, but the diagnose ID is used to read
            // leave-hospital records through LeaveHosRecordDAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            string Round = "";      //挂號輪次暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Inpatient.LeaveHosRecordDAO itemHealthLeaveHosPatientInfoDataDAO = 
                new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                diagid = DiagID.Split('|')[0];
                Round = DiagID.Split('|')[1];
                //获取病人信息
                return itemHealthLeaveHosPatientInfoDataDAO.FindLeaveHosInfoByDiagnoseid(diagid);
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
        /// Fee-aware leave lookup; like the CD clinic variant it parses without an empty check, so
        /// an empty DAO result surfaces as a LogonException.
        /// </summary>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForLeave(string Account_ID, 
            ref int IS_FEECHARGING_CARD)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Inpatient.LeaveHosRecordDAO itemHealthLeaveHosPatientInfoDataDAO = 
                new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                diagid = DiagID.Split('|')[0];
                IS_FEECHARGING_CARD = Convert.ToInt32(DiagID.Split('|')[1]);
                //获取病人信息
                return itemHealthLeaveHosPatientInfoDataDAO.FindLeaveHosInfoByDiagnoseid(diagid);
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
        /// 根據帳號打開並返回病人信息---住院
        /// </summary>
        /// <param name="Account_ID">帳號</param>
        /// <returns>返回病人信息</returns>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForInpatient(string Account_ID)
        {
            // Inpatient version: the parsed diagnose ID is looked up through InHosRecordDAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            string Round = "";      //挂號輪次暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Inpatient.InHosRecordDAO itemHealthInPatientInfoDataDAO = 
                new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                diagid = DiagID.Split('|')[0];
                Round = DiagID.Split('|')[1];
                //获取病人信息
                return itemHealthInPatientInfoDataDAO.FindInHosInfoByDiagnoseid(diagid);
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
        /// Fee-aware inpatient lookup with the same empty-string guard as the fee-aware clinic
        /// overload.
        /// </summary>
        public DataSet OpenAndGetPatiantInfoByAccount_IDForInpatient(string Account_ID, 
            ref int IS_FEECHARGING_CARD)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            string DiagID = "";   //診號暫存變量
            string diagid = "";  //診號暫存變量
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.Inpatient.InHosRecordDAO itemHealthInPatientInfoDataDAO = 
                new EntityDAO.His.Inpatient.InHosRecordDAO(dataAccess);
            //open the connenction
            dataAccess.Open();
            try
            {
                DiagID = itemHealthCardAuthorizationDAO.GetDiagnoseidByAccount_ID(Account_ID);
                if (DiagID != string.Empty)
                {
                    diagid = DiagID.Split('|')[0];
                    IS_FEECHARGING_CARD = Convert.ToInt32(DiagID.Split('|')[1]);
                    //获取病人信息
                    return itemHealthInPatientInfoDataDAO.FindInHosInfoByDiagnoseid(diagid);
                }
                // Null here means the account produced no diagnose ID; the out value is left
                // untouched.
                return null;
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
        /// 根据account_id查找账户余额
        /// </summary>
        /// <param name="Account_ID">账户号</param>
        /// <returns>余额</returns>
        public decimal  getBalanceByAccount_ID(string Account_ID)
        {
            // Here the DAO is created and Open is called inside try, so a failing Open is also
            // wrapped, and Close in finally runs even when the connection never opened.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                dataAccess.Open();
               return  itemHealthCardAuthorizationDAO.getBalanceByAccount_ID(Account_ID);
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
        /// 根據卡號去卡與病人关联表查詢病人并返回
        /// </summary>
        /// <param name="type">查询类型</param>
        /// <param name="id">查询值</param>
        /// <returns>病人表數據集</returns>
        public DataSet QueryToPatentFromCard(string type,string id)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                     new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                dataAccess.Open();
                // type and id are forwarded as strings; which column they select is decided by the
                // DAO.
                return itemHealthCardAuthorizationDAO.QueryToPatentFromCard(type,id);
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
        /// 扣除卡金额
        /// </summary>
        /// <param name="Account_ID">帐号ID</param>
        /// <param name="CurrentPayMoney">当前消费金额</param>
        /// <returns>1:成功、0:失败、-1:卡余额不足</returns>
        public int WriteCardSubtractBalance(string Account_ID,decimal CurrentPayMoney)
        {
            // Reads the balance, compares in memory and writes the new balance back on the same
            // connection, without a SingleTransaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            decimal Balance = 0;
            int Result = 1;//-1:余额不足  0失败   1成功
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            dataAccess.Open();
            try
            {
                Balance = itemHealthCardAuthorizationDAO.getBalanceByAccount_ID(Account_ID);
                //判断余额是否大于消费金额
                if (Balance >= CurrentPayMoney)
                {
                    // Example: balance 50 and payment 30 stores 20 and returns 1; payment 60
                    // stores nothing and returns -1. A payment equal to the balance passes and
                    // leaves 0, and a negative payment always passes and raises the balance.
                    Balance = Balance - CurrentPayMoney;
                    itemHealthCardAuthorizationDAO.updateBalanceByAccount_ID(Account_ID, Balance);
                }
                else
                {
                    //余额不足
                    Result =-1;
                }
            }
            catch (Exception ex)
            {
                // Result is set to 0 but the throw follows, so callers get the LogonException and
                // never a 0 return; the method returns only 1 or -1.
                Result =0;
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return Result;
        }

        /// <summary>
        /// 扣除卡金额
        /// </summary>
        /// <param name="Account_ID">帐号ID</param>
        /// <param name="CurrentPayMoney">当前消费金额</param>
        /// <param name="cashpay">需以现金支付的金额</param>
        /// <returns>1:成功、0:失败、-1:卡余额为零</returns>
        public int WriteCardSubtractBalance(string Account_ID, decimal CurrentPayMoney, ref decimal cashpay)
        {
            // Partial-payment variant: the card pays what it can and cashpay receives the
            // remainder to be paid in cash.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            decimal Balance = 0;
            int Result = 1;//-1:余额不足  0失败   1成功
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            dataAccess.Open();
            try
            {
                Balance = itemHealthCardAuthorizationDAO.getBalanceByAccount_ID(Account_ID);
                if (Balance == 0)
                {
                    // A zero balance returns -1 at once with nothing written and cashpay left as
                    // passed in; the finally block still closes the connection.
                    return -1;
                }

                //判断余额是否大于消费金额
                else if (Balance >= CurrentPayMoney)
                {
                    Balance = Balance - CurrentPayMoney;
                    // Example: balance 50 and payment 30 stores 20 and sets cashpay to 0.
                    cashpay = 0;
                    itemHealthCardAuthorizationDAO.updateBalanceByAccount_ID(Account_ID, Balance);
                }
                else
                {
                    //余额不足
                    cashpay = CurrentPayMoney - Balance;
                    // Example: balance 30 and payment 50 sets cashpay to 20 and stores 0, still
                    // returning 1.
                    itemHealthCardAuthorizationDAO.updateBalanceByAccount_ID(Account_ID, 0);
                }
            }
            catch (Exception ex)
            {
                Result = 0;
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return Result;
        }


        /// <summary>
        /// 给卡写金额（增加）
        /// </summary>
        /// <param name="Account_ID">帐号ID</param>
        /// <param name="CurrentAddMoney">增加金额</param>
        /// <returns>1:成功、0:失败</returns>
        public int WriteCardAddBalance(string Account_ID, decimal CurrentAddMoney)
        {
            // Adds to the stored balance: 20 plus 15 stores 35 and returns 1; a failure throws, so
            // 0 is never returned.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            decimal Balance = 0;
            int Result = 1;//-1:余额不足  0失败   1成功
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO =
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            dataAccess.Open();
            try
            {
                Balance = itemHealthCardAuthorizationDAO.getBalanceByAccount_ID(Account_ID);
                Balance = Balance + CurrentAddMoney;
                //更新卡金额
                itemHealthCardAuthorizationDAO.updateBalanceByAccount_ID(Account_ID, Balance);
                Result = 1;
            }
            catch (Exception ex)
            {
                Result = 0;
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            return Result;
        }

        /// <summary>
        /// 发卡员发卡情况查询
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public DataSet OperatorSendCardSta(string operatorID, DateTime startTime, 
            DateTime endTime, string mode)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            dataAccess.Open();

            try
            {
                DataSet ds = itemHealthCardAuthorizationDAO.OperatorSendCardSta(operatorID, 
                    startTime, endTime, mode);
                // In the detail mode "明细" a NOTE column is added and filled per row; the summary
                // mode "汇总" and any other mode string return the DAO's data unchanged.
                if (mode == "明细")
                {
                    ds.Tables[0].Columns.Add("NOTE", typeof(string));
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        dr["NOTE"] = "正常发卡";
                        // CARD_SCORE "1" marks a re-issued card, the value RedoCard writes on the
                        // new card row.
                        if (dr["CARD_SCORE"].ToString() == "1")
                        {
                            dr["NOTE"] = "补发卡";
                        }
                        // Checked last, so a row with CIRCUIT_STATE "2" gets the cancelled label
                        // even when CARD_SCORE is also 1.
                        if (dr["CIRCUIT_STATE"].ToString() == "2")
                        {
                            dr["NOTE"] = "注销卡";
                        }
                    }
                }
                else if (mode == "汇总")
                {
                }
                // AcceptChanges marks the NOTE values as unchanged, so the returned set carries no
                // pending modifications.
                ds.AcceptChanges();
                return ds;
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
        /// 单张卡查询
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <returns></returns>
        public decimal FindCardBalance(string diagnoseID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // The fee-flag rows for the diagnose ID decide whether a balance is computed at
                // all.
                DataSet isFeecharging = itemHealthCardAuthorizationDAO.GetFEECHARGINGByDIAGNOSEID(diagnoseID);
                DataRow[] filterrows = isFeecharging.Tables[0].Select("IS_FEECHARGING_CARD=0");
                // When no row has IS_FEECHARGING_CARD equal to 0, including when the DAO returns
                // no rows, the balance is reported as 0 without reading savings.
                if (filterrows.Length == 0)
                {
                    return 0;
                }

                EntityDAO.His.CardClubManager.CardSavingDAO CardSavingDAO = 
                    new EntityDAO.His.CardClubManager.CardSavingDAO(dataAccess);
                EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO = 
                    new EntityDAO.His.Register.RegisterInfoDAO(dataAccess);
                EntityDAO.His.Clinic.DetailAccountDAO detailAccontDAO = 
                    new EntityDAO.His.Clinic.DetailAccountDAO(dataAccess);
                decimal money = CardSavingDAO.FindBalanceMoneyByDiagnoseID(diagnoseID);
                decimal noCheckoutMoney = registerInfoDAO.FindNoCheckoutMoney(diagnoseID);
                decimal noCheckoutMoney2 = detailAccontDAO.FindNoCheckoutMoney(diagnoseID);
                // Balance is stored savings minus unpaid registration fees minus unpaid clinic
                // details: 100 - 15 - 20 gives 65, and the result can be negative.
                return money - noCheckoutMoney - noCheckoutMoney2;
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
        /// 门诊操作-单张卡查询
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public decimal FindCardBalance(string diagnoseID, IDataAccess data)
        {
            // Uses the caller's IDataAccess and neither opens nor closes it, so the caller owns
            // the connection and any transaction around it; the calculation matches the overload
            // above.
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO itemHealthCardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(data);
                DataSet isFeecharging = itemHealthCardAuthorizationDAO.GetFEECHARGINGByDIAGNOSEID(diagnoseID);
                DataRow[] filterrows = isFeecharging.Tables[0].Select("IS_FEECHARGING_CARD=0");
                if (filterrows.Length == 0)
                {
                    return 0;
                }

                EntityDAO.His.CardClubManager.CardSavingDAO CardSavingDAO = 
                    new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO = 
                    new EntityDAO.His.Register.RegisterInfoDAO(data);
                EntityDAO.His.Clinic.DetailAccountDAO detailAccontDAO = 
                    new EntityDAO.His.Clinic.DetailAccountDAO(data);
                decimal money = CardSavingDAO.FindBalanceMoneyByDiagnoseID(diagnoseID);
                decimal noCheckoutMoney = registerInfoDAO.FindNoCheckoutMoney(diagnoseID);
                decimal noCheckoutMoney2 = detailAccontDAO.FindNoCheckoutMoney(diagnoseID);
                return money - noCheckoutMoney - noCheckoutMoney2;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 门诊欠费
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <returns></returns>
        public decimal FindClinicNoCheckoutMoney(string diagnoseID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO = 
                    new EntityDAO.His.Register.RegisterInfoDAO(dataAccess);
                EntityDAO.His.Clinic.DetailAccountDAO detailAccontDAO = 
                    new EntityDAO.His.Clinic.DetailAccountDAO(dataAccess);
                decimal noCheckoutMoney = registerInfoDAO.FindNoCheckoutMoney(diagnoseID);
                decimal noCheckoutMoney2 = detailAccontDAO.FindNoCheckoutMoney(diagnoseID);
                // Sum of the two unpaid amounts, the same two values FindCardBalance subtracts.
                return noCheckoutMoney + noCheckoutMoney2;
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
        /// 门诊欠费条数
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <returns></returns>
        public int FindClinicNoCheckoutRecord(string diagnoseID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Register.RegisterInfoDAO registerInfoDAO = 
                    new EntityDAO.His.Register.RegisterInfoDAO(dataAccess);
                EntityDAO.His.Clinic.DetailAccountDAO detailAccontDAO = 
                    new EntityDAO.His.Clinic.DetailAccountDAO(dataAccess);
                int noCheckoutRecord = registerInfoDAO.FindNoCheckoutRecord(diagnoseID);
                int noCheckoutRecord2 = detailAccontDAO.FindNoCheckoutRecord(diagnoseID);
                // Sum of the unpaid record counts from registration and from clinic details.
                return noCheckoutRecord + noCheckoutRecord2;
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
        /// Cancels a card: copies its issue data into a logout record stamped with operatorID and
        /// the current time, sets the card status to 2 and inserts the logout record, both writes
        /// in one transaction.
        /// </summary>
        public void CardLogout(string cardID, string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO CardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                EntityDAO.His.CardClubManager.CardLogoutDAO CardLogoutDAO = 
                    new EntityDAO.His.CardClubManager.CardLogoutDAO(dataAccess);
                // The card lookup runs inside the transaction; an unknown card ID makes Rows[0]
                // throw, which rolls back and ends in a LogonException.
                DataSet cardinfo = CardAuthorizationDAO.FindAllByCardID(cardID);
                EntityData.His.CardClubManager.CardLogoutData CardLogoutData = 
                    new EntityData.His.CardClubManager.CardLogoutData();
                DataRow CardLogoutDataRow = CardLogoutData.Tables[0].NewRow();
                CardLogoutDataRow.BeginEdit();
                CardLogoutDataRow["ACCOUNT_ID"] = cardinfo.Tables[0].Rows[0]["ACCOUNT_ID"];
                CardLogoutDataRow["CARDID"] = cardinfo.Tables[0].Rows[0]["CARDID"];
                CardLogoutDataRow["DIAGNOSEID"] = cardinfo.Tables[0].Rows[0]["DIAGNOSEID"];
                CardLogoutDataRow["PROVIDECARDDATE"] = cardinfo.Tables[0].Rows[0]["PROVIDECARDDATE"];
                CardLogoutDataRow["PROVIDECARDOPERATOR"] = cardinfo.Tables[0].Rows[0]["OPERATOR"];
                CardLogoutDataRow["DEPOSIT"] = cardinfo.Tables[0].Rows[0]["DEPOSIT"];
                CardLogoutDataRow["OPERATOR"] = operatorID;
                CardLogoutDataRow["LOGOUTDATE"] = DateTime.Now;
                // LOGOUTCAUSE is stored as an empty string both here and in RedoCard.
                CardLogoutDataRow["LOGOUTCAUSE"] = string.Empty;
                CardLogoutDataRow.EndEdit();
                CardLogoutData.Tables[0].Rows.Add(CardLogoutDataRow);
                // The status update comes before the logout insert, and both are undone together
                // on failure.
                CardAuthorizationDAO.UpdateCardStatusByCardID(cardID, 2);
                CardLogoutDAO.insertEntity(CardLogoutData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Re-issues a card in state 1: the old card is cancelled as in CardLogout, then the same
        /// loaded row is rewritten into the new card with a new account ID and random code and
        /// inserted.
        /// </summary>
        public DataSet RedoCard(string cardID, string newCardId, string operatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            EntityDAO.His.CardClubManager.CardAuthorizationDAO CardAuthorizationDAO = 
                new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
            EntityDAO.His.CardClubManager.CardSavingDAO CardSavingDAO = 
                new EntityDAO.His.CardClubManager.CardSavingDAO(dataAccess);
            EntityDAO.His.Common.PatientInfoDAO PatientInfoDAO = 
                new EntityDAO.His.Common.PatientInfoDAO(dataAccess);
            // The card lookup and the card-type read run before the try block, so an unknown card
            // ID or a bad TYPEID throws unwrapped rather than as LogonException.
            DataSet cardinfo = CardAuthorizationDAO.FindAllByCardID(cardID);
            //新卡参数
            string newRanCode;
            string newCardId2;
            string newAccountId;
            string oldCardId;

            //为了计算费用要判断是否为收费卡
            bool FeeChargingCard = false;
            int type = Convert.ToInt32(cardinfo.Tables["T_CARD_AUTHORIZATION"].Rows[0]["TYPEID"]);
            EntityDAO.His.CardClubManager.CardTypesDAO CardTypesDAO =
                new EntityDAO.His.CardClubManager.CardTypesDAO(dataAccess);
            ArrayList KeyValue = new ArrayList();
            KeyValue.Add(type);
            EntityData.His.CardClubManager.CardTypesData CardTypesDAOData =
                (EntityData.His.CardClubManager.CardTypesData)CardTypesDAO.FindByPrimaryKey(KeyValue);
            // Same fee-card rule as insertEntity: only a found type whose CARDKIND is "1" is
            // fee-charging.
            if (CardTypesDAOData == null || CardTypesDAOData.Tables.Count == 0 || CardTypesDAOData.Tables[0].Rows.Count == 0)
            {
                FeeChargingCard = false;
            }
            else
            {
                if (CardTypesDAOData.Tables[0].Rows[0]["CARDKIND"].ToString() == "1")
                {
                    FeeChargingCard = true;
                }
                else
                {
                    FeeChargingCard = false;
                }
            }

            //开始事务
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                // Only a card whose CIRCUIT_STATE is 1 may be re-issued; any other state throws
                // here, is caught below, rolls back and reaches the caller as a LogonException
                // with this message.
                if (Convert.ToInt32(cardinfo.Tables[0].Rows[0]["CIRCUIT_STATE"]) != 1)
                {
                    throw new Exception("卡尚未挂失不能补办");
                }

                //更新原卡状态和挂失表
                EntityDAO.His.CardClubManager.CardLogoutDAO CardLogoutDAO = 
                    new EntityDAO.His.CardClubManager.CardLogoutDAO(dataAccess);
                EntityData.His.CardClubManager.CardLogoutData CardLogoutData = 
                    new EntityData.His.CardClubManager.CardLogoutData();
                DataRow CardLogoutDataRow = CardLogoutData.Tables[0].NewRow();
                CardLogoutDataRow.BeginEdit();
                CardLogoutDataRow["ACCOUNT_ID"] = cardinfo.Tables[0].Rows[0]["ACCOUNT_ID"];
                CardLogoutDataRow["CARDID"] = cardinfo.Tables[0].Rows[0]["CARDID"];
                CardLogoutDataRow["DIAGNOSEID"] = cardinfo.Tables[0].Rows[0]["DIAGNOSEID"];
                CardLogoutDataRow["PROVIDECARDDATE"] = cardinfo.Tables[0].Rows[0]["PROVIDECARDDATE"];
                CardLogoutDataRow["PROVIDECARDOPERATOR"] = cardinfo.Tables[0].Rows[0]["OPERATOR"];
                CardLogoutDataRow["DEPOSIT"] = cardinfo.Tables[0].Rows[0]["DEPOSIT"];
                CardLogoutDataRow["OPERATOR"] = operatorID;
                CardLogoutDataRow["LOGOUTDATE"] = DateTime.Now;
                CardLogoutDataRow["LOGOUTCAUSE"] = string.Empty;
                CardLogoutDataRow.EndEdit();
                CardLogoutData.Tables[0].Rows.Add(CardLogoutDataRow);

                // The old card's status is set to 2 and its logout record inserted before the new
                // card exists, all inside the transaction.
                CardAuthorizationDAO.UpdateCardStatusByCardID(cardID, 2);
                CardLogoutDAO.insertEntity(CardLogoutData);

                //为新卡制作数据
                DataRow cardinforow = cardinfo.Tables[0].Rows[0];
                // The old random code and card ID are read before BeginEdit, because the row is
                // about to be overwritten with the new card's values.
                newRanCode = cardinforow["RANDOMCODE"].ToString().Trim();
                oldCardId = cardinforow["CARDID"].ToString().Trim();

                cardinforow.BeginEdit();

                Sylatro.Framework.Common.ValidateCode ranCode = new Sylatro.Framework.Common.ValidateCode();
                // The new code is derived by GenValidateCode from the old card's code.
                newRanCode = ranCode.GenValidateCode(newRanCode);  //随机码,不足四位前补零
                newAccountId = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "HealthMasterCard");
                // Same ten-character zero padding as at issue, drawn from the same
                // HealthMasterCard counter.
                newAccountId = newAccountId.PadLeft(10, '0');
                cardinforow["ACCOUNT_ID"] = newAccountId;
                cardinforow["RANDOMCODE"] = newRanCode;
                // Non-fee cards get diagnose ID plus the new random code, matching insertEntity;
                // fee cards take newCardId, which is ignored otherwise.
                if (!FeeChargingCard)
                {
                    //拼计算结果；卡号,转成新卡号
                    newCardId2 = cardinforow["DIAGNOSEID"].ToString().Trim() + newRanCode;
                }
                else
                {
                    newCardId2 = newCardId;
                }
                cardinforow["CARDID"] = newCardId2;
                cardinforow["CIRCUIT_STATE"] = 0;  //变更为启用状态;
                cardinforow["OPERATOR"] = operatorID;
                cardinforow["PROVIDECARDDATE"] = DateTime.Now;
                // CARD_SCORE 1 is the value OperatorSendCardSta labels as a re-issue.
                cardinforow["CARD_SCORE"] = 1;

                // After EndEdit the rewritten DataSet is inserted as a new card record, saving
                // rows are moved from oldCardId to newCardId2 (UpdateCardID takes the new ID
                // first), and the patient's CARDID is updated, all before Commit.
                cardinforow.EndEdit();

                //新卡号存入授权表
                CardAuthorizationDAO.insertEntity(cardinfo);
                //旧卡号更新到卡对应表
                CardSavingDAO.UpdateCardID(newCardId2, oldCardId);
                //更新病人卡

                PatientInfoDAO.updateCardID(cardinforow["DIAGNOSEID"].ToString().Trim(), newCardId2);

                tran.Commit();
                //返回新卡数据集
                return cardinfo;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 储值卡统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet StoredCardStatic(DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO CardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Both time bounds go to the DAO unchanged; whether they are inclusive is decided
                // there.
                return CardAuthorizationDAO.StoredCardStatic(startTime, endTime);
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
        /// 储存卡统计(逾时)
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet StoredCardStaticTS(DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.CardClubManager.CardAuthorizationDAO CardAuthorizationDAO = 
                    new EntityDAO.His.CardClubManager.CardAuthorizationDAO(dataAccess);
                // Same pattern as StoredCardStatic but calls the DAO's StoredCardStaticTS query.
                return CardAuthorizationDAO.StoredCardStaticTS(startTime, endTime);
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
