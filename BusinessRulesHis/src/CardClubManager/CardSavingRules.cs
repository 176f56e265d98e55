/*
 * Records card prepayment movements (deposits, refunds and batch deposits) as rows in the
 * T_CARD_SAVING table, and runs the related lookups and an operator report through CardSavingDAO.
 * Most public methods open their own data access from DataAccessFactory and close it in finally.
 * Writes are wrapped in a SingleTransaction that commits on success and rolls back on any
 * exception. Every new row gets a TRANSACTION_ID from MaxSerialNo, padded to ten characters, and
 * copies its account, card and diagnose fields either from T_CARD_AUTHORIZATION rows or from the
 * card record found by diagnose ID. The InsertByBalance overloads instead work on a connection the
 * caller has already opened and leave transaction control to the caller. Caught exceptions are
 * rethrown as LogonException carrying the original message and inner exception.
 */
using System; 
using System.Data;
using System.Collections; 
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.CardClubManager
{
    /// <summary>
    /// Business Rules class.<br></br>
    /// Produced by the EntityCodeGenerator.<br></br>
    /// </summary>
    public class CardSavingRules    {
		
        #region Constructors
        /// <summary>
        /// The class keeps no fields, so one instance can serve any number of calls; each method
        /// except the InsertByBalance overloads obtains and closes its own data access.
        /// </summary>
        public CardSavingRules()
        {}
        #endregion

        /// <summary>
        /// This method inserts an entity.
        /// </summary>
        /// <param name="entityData">entity data to be inserted</param>
        /// <returns>the inserted entity data</returns>
        public DataSet insertEntity(DataSet entityData)
        {
            // Opens a fresh connection for this call only; Open runs before the transaction
            // begins, and the finally block closes the connection after either Commit or Rollback.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);

            trans.Begin();
            try
            {
                DateTime recodeDate = System.DateTime.Now;
                string accountID=string.Empty;
                decimal balance=new decimal(0);;
                decimal addMoney=new decimal(0);
                decimal totalBalance=new decimal(0);
                int savingMode=-2;
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                EntityData.His.CardClubManager.CardSavingData cardSavingData = new EntityData.His.CardClubManager.CardSavingData();
                // Only the first row of T_CARD_AUTHORIZATION is read. ADDMONEY must parse as a
                // decimal and SAVINGMODE as an int; a blank or non-numeric value throws here,
                // inside the try, so the transaction rolls back and the caller gets a
                // LogonException.
                accountID = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ACCOUNT_ID"].ToString().Trim();
                addMoney= decimal.Parse(entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDMONEY"].ToString().Trim());
                savingMode=int.Parse(entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SAVINGMODE"].ToString().Trim());
                if (savingMode==-1)
                { 
                    totalBalance=balance-addMoney;
                }
                else
                {
                    totalBalance=balance+addMoney;
                }    

                // A new T_CARD_SAVING row is filled from that first input row; its TRANSACTION_ID
                // comes from the serial-number helper for this table and is left-padded with zeros
                // to ten characters, e.g. "4521" becomes "0000004521", while a value already ten
                // or more characters long is kept unchanged.
                DataRow row = cardSavingData.Tables["T_CARD_SAVING"].NewRow();
                //Set row's value From Entity
                string maxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data,cardSavingData.Tables["T_CARD_SAVING"].TableName);
				maxSerialNo = maxSerialNo.PadLeft(10,'0');
				row["TRANSACTION_ID"]=maxSerialNo;	
                row["ACCOUNT_ID"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ACCOUNT_ID"];		
                row["CARDID"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"];		
                row["DIAGNOSEID"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"];		
                // ADDMONEY is copied exactly as given, so unlike Refund the amount is never
                // negated here, whatever SAVINGMODE holds; the deposit time is the server clock
                // read at the start of the try.
                row["ADDMONEY"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDMONEY"];		
                row["ADDMONEYDATE"]=recodeDate;		
                row["SAVINGMODE"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SAVINGMODE"];		
                row["OPERATOR"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["OPERATOR"];		
                row["MODETYPE"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MODETYPE"];		
                row["BUSINESSTYPE"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BUSINESSTYPE"];		
                row["CHECKLOT"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CHECKLOT"];		
                row["UNIT"]=entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNIT"];		
                cardSavingData.Tables["T_CARD_SAVING"].Rows.Add(row);

                // The DAO inserts the one-row data set on the transaction's connection; after the
                // commit, that same data set, now holding the generated TRANSACTION_ID, is
                // returned to the caller.
                dao.insertEntity(cardSavingData);
                trans.Commit();
                return cardSavingData;
            }
            catch (Exception ex)
            {
                // Any failure from parsing, the serial lookup or the insert rolls back the
                // transaction before being rewrapped, so nothing written in this call is kept.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Records a refund as a T_CARD_SAVING row whose ADDMONEY is the negated request amount,
        /// and returns the new TRANSACTION_ID. The requested amount is first checked against the
        /// card balance that CardAuthorizationRules.FindCardBalance returns for the DIAGNOSEID.
        /// </summary>
        public string Refund(DataSet entityData)
        {
             decimal balance = new decimal(0);

             IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            CardAuthorizationRules card = new CardAuthorizationRules();
            balance = card.FindCardBalance(entityData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), data);
            // The check runs before the transaction and outside the try, so on failure the
            // connection is closed by hand and a plain Exception, not a LogonException, reaches
            // the caller. It reads the first table by index, while the row below is built from
            // T_CARD_AUTHORIZATION by name. A request equal to the balance passes: with a balance
            // of 100, a refund of 100 is allowed and 100.01 is rejected.
            if (balance < Convert.ToDecimal(entityData.Tables[0].Rows[0]["ADDMONEY"]))
            {
                data.Close();
                throw new Exception("退款金额不能大于卡余额！");
            }
            

            SingleTransaction trans = new SingleTransaction(data);

            trans.Begin();
            try
            {
                DateTime recodeDate = System.DateTime.Now;

                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                EntityData.His.CardClubManager.CardSavingData cardSavingData = new EntityData.His.CardClubManager.CardSavingData();

                DataRow row = cardSavingData.Tables["T_CARD_SAVING"].NewRow();
                //Set row's value From Entity
                string maxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, cardSavingData.Tables["T_CARD_SAVING"].TableName);
                maxSerialNo = maxSerialNo.PadLeft(10, '0');
                row["TRANSACTION_ID"] = maxSerialNo;
                row["ACCOUNT_ID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ACCOUNT_ID"];
                row["CARDID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CARDID"];
                row["DIAGNOSEID"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"];
                // The amount is stored negated: a refund of 50 is written as -50, so a sum of
                // ADDMONEY over these rows counts the refund as a deduction.
                row["ADDMONEY"] = Convert.ToDecimal(entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["ADDMONEY"]) * (-1);
                row["ADDMONEYDATE"] = recodeDate;
                row["SAVINGMODE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["SAVINGMODE"];
                row["OPERATOR"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["OPERATOR"];
                row["MODETYPE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["MODETYPE"];
                row["BUSINESSTYPE"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BUSINESSTYPE"];
                row["CHECKLOT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CHECKLOT"];
                row["UNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNIT"];
                cardSavingData.Tables["T_CARD_SAVING"].Rows.Add(row);

                dao.insertEntity(cardSavingData);
                trans.Commit();

                // Only the padded serial number is returned, not the data set; it is the same
                // value written to TRANSACTION_ID.
                return maxSerialNo;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// Writes one T_CARD_SAVING row for each row of T_CARD_AUTHORIZATION in a single
        /// transaction, and returns nothing.
        /// </summary>
        public void insertEntity_Batch(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            
            trans.Begin();
            try
            {
                string carid;
                string accountID;
                decimal balance;
                decimal addMoney;
                decimal totalBalance;
                string diagnoseid="";
                string operatorid="";
                EntityDAO.His.CardClubManager.CardAuthorizationDAO dao0 = new EntityDAO.His.CardClubManager.CardAuthorizationDAO(data);
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                EntityData.His.CardClubManager.CardSavingData cardSavingData = new EntityData.His.CardClubManager.CardSavingData();

                DataRow row=null;
                string maxSerialNo="";
                DateTime dt1 = System.DateTime.Now;
                // Each input row needs numeric BALANCE and ADDMONEY values; decimal.Parse throws
                // on a blank or non-numeric value, which aborts the loop and rolls back the whole
                // batch.
                foreach (DataRow dr1 in entityData.Tables["T_CARD_AUTHORIZATION"].Rows)
                {
                    carid=dr1["CARDID"].ToString().Trim();
                    accountID=dr1["ACCOUNT_ID"].ToString().Trim();
                    balance = decimal.Parse(dr1["BALANCE"].ToString().Trim());
                    addMoney = decimal.Parse(dr1["ADDMONEY"].ToString().Trim());
                    totalBalance = balance + addMoney;

                    // Each row calls the serial-number helper again for its own TRANSACTION_ID;
                    // the rows are only handed to the DAO after the loop ends.
                    row = cardSavingData.Tables["T_CARD_SAVING"].NewRow();
                    //Set row's value From Entity
                    maxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, cardSavingData.Tables["T_CARD_SAVING"].TableName);
                    maxSerialNo = maxSerialNo.PadLeft(10, '0');	//补充到10位
                    row["TRANSACTION_ID"] = maxSerialNo;
                    row["ACCOUNT_ID"] = accountID;
                    row["CARDID"] = carid;
                    row["DIAGNOSEID"] = dr1["DIAGNOSEID"];                    
                    // Unlike the single insert, the amount written is the parsed decimal, and the
                    // deposit time is the row's own OPERATETIME rather than the clock.
                    row["ADDMONEY"] = addMoney;
                    row["SAVINGMODE"] = dr1["SAVINGMODE"];
                    row["ADDMONEYDATE"] = dr1["OPERATETIME"];
                    row["OPERATOR"] = dr1["OPERATOR"];
                    row["MODETYPE"] = dr1["MODETYPE"];
                    row["BUSINESSTYPE"] = dr1["BUSINESSTYPE"];
                    // CHECKLOT and UNIT are always taken from the first input row, so every row in
                    // the batch shares those two values.
                    row["CHECKLOT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["CHECKLOT"];
                    row["UNIT"] = entityData.Tables["T_CARD_AUTHORIZATION"].Rows[0]["UNIT"];
                    cardSavingData.Tables["T_CARD_SAVING"].Rows.Add(row);

                    dt1 = dt1.AddSeconds(1);
                }

                // All collected rows go to the DAO in one insertEntity call; an exception there or
                // anywhere in the loop rolls back the batch as a whole.
                dao.insertEntity(cardSavingData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();

                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// This method updates an entity.
        /// </summary>
        /// <param name="entityData">entity data to be updated</param>
        public void updateEntity(DataSet entityData)
        {
            // No validation happens here; the caller's data set goes to the DAO unchanged, inside
            // a transaction that commits only if the DAO call returns normally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// This method deletes an entity.
        /// </summary>
        /// <param name="entityData">entity data to be deleted</param>
        public void deleteEntity(DataSet entityData)
        {
            // Follows the same pattern as updateEntity: the DAO receives the caller's data set as
            // it is, and any exception rolls the transaction back before being rewrapped.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This method querys entity's all data by pkValue which is an object.
        /// </summary>
        /// <param name="strKeyValue">Primary key value</param>
        /// <returns>Entity's all data</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Read-only lookups like this one open a connection without a transaction and close it
            // in finally, even though the DAO result is returned from inside the try.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取预交款信息
        /// </summary>
        /// <param name="CardID"></param>
        /// <returns></returns>
        public DataSet FindCardMoneyByCardID(string CardID)
        {
            // Forwards the card ID to the DAO on a connection used only for this call; errors come
            // back as LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                return dao.FindCardMoneyByCardID(CardID);
            }
            catch (Exception ex)
            {
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
       /// <summary>
        /// 获得预交款信息
       /// </summary>
       /// <param name="KeyValue"></param>
       /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload taking an ArrayList of key values; it and the Object overload both forward
            // to DAO overloads of the same name.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// This method querys the balance money by diagnose id.
        /// </summary>
        /// <param name="diagnoseID">diagnose id</param>
        /// <returns>balance money</returns>
        public decimal FindBalanceMoneyByDiagnoseID(string diagnoseID)
        {
            // Returns whatever decimal the DAO computes for the diagnose ID, with no further
            // checks.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                return dao.FindBalanceMoneyByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据余额类型进行充值
        /// </summary>
        /// <param name="diagnoseID">诊疗号</param>
        /// <param name="money">余额</param>
        /// <param name="balanceMode">余额类型</param>
        /// <param name="operatorID">操作员</param>
        /// <param name="operatedate">操作时间</param>
        /// <returns></returns>
        public string InsertByBalance(IDataAccess data, string diagnoseID, decimal money, string balanceMode, string operatorID, DateTime operatedate)
        {

            // Runs on the caller's open data access and neither begins, commits, rolls back nor
            // closes anything, so the caller owns the transaction and must roll it back when this
            // method throws.
            EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
            EntityData.His.CardClubManager.CardSavingData dto = new EntityData.His.CardClubManager.CardSavingData();

            EntityDAO.His.CardClubManager.CardAuthorizationDAO dao0 = new EntityDAO.His.CardClubManager.CardAuthorizationDAO(data);
            EntityData.His.CardClubManager.CardAuthorizationData dao0_data = new EntityData.His.CardClubManager.CardAuthorizationData();
            // The account and card IDs come from the card record the DAO returns for the diagnose
            // ID; if there is no such row, the method throws before writing anything.
            dao0_data = (EntityData.His.CardClubManager.CardAuthorizationData)dao0.FinFinalCardInfoByDiagNo(diagnoseID);
            if (!(dao0_data.Tables[0].Rows.Count > 0))
            {
                throw new LogonException("没有找到诊疗号: " + diagnoseID + " 发卡主记录信息!");
            }

            //生成电脑号
            DataRow row = dto.Tables[0].NewRow();
            // Fills a new row in the first table of a fresh CardSavingData, with SAVINGMODE fixed
            // to "1", MODETYPE fixed to a literal, CHECKLOT and UNIT empty, and the caller's
            // amount and time.
            row["TRANSACTION_ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_CARD_SAVING").PadLeft(10,'0');
            row["ACCOUNT_ID"] = dao0_data.Tables[0].Rows[0]["ACCOUNT_ID"].ToString();
            row["CARDID"] = dao0_data.Tables[0].Rows[0]["CARDID"].ToString();
            row["DIAGNOSEID"] = diagnoseID;
            row["ADDMONEY"] = money;
            row["ADDMONEYDATE"] = operatedate;
            row["SAVINGMODE"] = "1";
            row["OPERATOR"] = operatorID;
            row["MODETYPE"] = "现金";
            row["BUSINESSTYPE"] = balanceMode;   
            row["CHECKLOT"] = "";
            row["UNIT"] = "";
            dto.Tables["T_CARD_SAVING"].Rows.Add(row);

            dao.insertEntity(dto);

            CardAuthorizationRules carAut = new CardAuthorizationRules();

            // The balance is read again through CardAuthorizationRules on the same data access
            // after the insert; if it comes back below zero the method throws and leaves the
            // inserted row for the caller's rollback. A read-back balance of -20 rejects the call,
            // while 0 is accepted.
            decimal newCardBalance = carAut.FindCardBalance(diagnoseID,data);

            if (newCardBalance < 0)
            {
                throw new LogonException("验证预交款充值记录发生错误,请重试!");
            }

            // Returns the TRANSACTION_ID from the first row of the saving table, which is the
            // padded serial number assigned above.
            return dto.Tables[0].Rows[0]["TRANSACTION_ID"].ToString();
        }


        /// <summary>
        /// 根据余额类型进行充值
        /// </summary>
        /// <param name="diagnoseID">诊疗号</param>
        /// <param name="money">余额</param>
        /// <param name="balanceMode">余额类型</param>
        /// <param name="operatorID">操作员</param>
        /// <param name="operatedate">操作时间</param>
        /// <returns></returns>
        public string InsertByBalance(IDataAccess data, string diagnoseID, decimal money, string balanceMode, string operatorID, DateTime operatedate, string modeType,string checklot)
        {

            // Same steps as the overload above, but MODETYPE and CHECKLOT come from the caller
            // instead of fixed values; SAVINGMODE is still "1", UNIT is still empty, and the
            // caller still owns the connection and transaction.
            EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
            EntityData.His.CardClubManager.CardSavingData dto = new EntityData.His.CardClubManager.CardSavingData();

            EntityDAO.His.CardClubManager.CardAuthorizationDAO dao0 = new EntityDAO.His.CardClubManager.CardAuthorizationDAO(data);
            EntityData.His.CardClubManager.CardAuthorizationData dao0_data = new EntityData.His.CardClubManager.CardAuthorizationData();
            dao0_data = (EntityData.His.CardClubManager.CardAuthorizationData)dao0.FinFinalCardInfoByDiagNo(diagnoseID);
            if (!(dao0_data.Tables[0].Rows.Count > 0))
            {
                throw new LogonException("没有找到诊疗号: " + diagnoseID + " 发卡主记录信息!");
            }

            //生成电脑号
            DataRow row = dto.Tables[0].NewRow();
            row["TRANSACTION_ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_CARD_SAVING").PadLeft(10, '0');
            row["ACCOUNT_ID"] = dao0_data.Tables[0].Rows[0]["ACCOUNT_ID"].ToString();
            row["CARDID"] = dao0_data.Tables[0].Rows[0]["CARDID"].ToString();
            row["DIAGNOSEID"] = diagnoseID;
            row["ADDMONEY"] = money;
            row["ADDMONEYDATE"] = operatedate;
            row["SAVINGMODE"] = "1";
            row["OPERATOR"] = operatorID;
            row["MODETYPE"] = modeType;
            row["BUSINESSTYPE"] = balanceMode;
            row["CHECKLOT"] = checklot;
            row["UNIT"] = "";
            dto.Tables["T_CARD_SAVING"].Rows.Add(row);

            dao.insertEntity(dto);

            CardAuthorizationRules carAut = new CardAuthorizationRules();

            // As in the other overload, a balance below zero read back after the insert throws,
            // and the caller must roll back its own transaction.
            decimal newCardBalance = carAut.FindCardBalance(diagnoseID, data);

            if (newCardBalance < 0)
            {
                throw new LogonException("验证预交款充值记录发生错误,请重试!");
            }

            return dto.Tables[0].Rows[0]["TRANSACTION_ID"].ToString();
        }

        /// <summary>
        /// Builds the advance-payment report for one or more operators by running the DAO query
        /// once per comma-separated operator ID. DetailMark 0 merges the results into a single
        /// summary row; any other value keeps one row per operator.
        /// </summary>
        public DataSet ClinicAdvanceReport(DateTime startTime, DateTime endTime, string strOperatorID, int DetailMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.CardClubManager.CardSavingDAO dao = new EntityDAO.His.CardClubManager.CardSavingDAO(data);
                DataSet retData = null;

                // Split never yields an empty array: an empty string gives one empty ID, so at
                // least one DAO query runs. IDs are not trimmed, so "A, B" queries "A" and " B".
                string[] operatorIDs = strOperatorID.Split(',');

                if (DetailMark == 0)
                {
                    foreach (string operatorID in operatorIDs)
                    {
                        DataSet findret = dao.ClinicAdvanceReport(startTime, endTime, operatorID);
                        // The first result's schema is cloned without its rows, so the returned
                        // data set has the DAO's columns even when no operator has data.
                        if (retData == null)
                        {
                            retData = findret.Clone();
                        }
                        if (findret.Tables.Count > 0 && findret.Tables[0].Rows.Count > 0)
                        {
                            // The first non-empty result is imported as the summary row and later
                            // results are folded into it; only the first row of each result is
                            // ever used.
                            if (retData.Tables[0].Rows.Count <= 0)
                            {
                                retData.Tables[0].ImportRow(findret.Tables[0].Rows[0]);
                            }
                            else
                            {
                                // CODENO and OPERATORNAME build up as comma-separated lists and
                                // NUM is summed as Int64; for example, NUM 3 then 5 gives 8, and
                                // names "A" then "B" give "A,B".
                                retData.Tables[0].Rows[0]["CODENO"] = retData.Tables[0].Rows[0]["CODENO"].ToString() + "," + findret.Tables[0].Rows[0]["CODENO"].ToString();
                                retData.Tables[0].Rows[0]["OPERATORNAME"] = retData.Tables[0].Rows[0]["OPERATORNAME"].ToString() + "," + findret.Tables[0].Rows[0]["OPERATORNAME"].ToString();
                                retData.Tables[0].Rows[0]["NUM"] = Convert.ToInt64(retData.Tables[0].Rows[0]["NUM"]) + Convert.ToInt64(findret.Tables[0].Rows[0]["NUM"]);

                                // STARTID keeps the smallest non-blank value and ENDID below keeps
                                // the largest; a blank value never replaces a number. For
                                // operators with STARTID 120 and 100 and ENDID 150 and 180, the
                                // summary holds 100 and 180.
                                if (findret.Tables[0].Rows[0]["STARTID"].ToString().Trim() != string.Empty)
                                {
                                    if (retData.Tables[0].Rows[0]["STARTID"].ToString().Trim() != string.Empty)
                                    {
                                        if (Convert.ToInt64(findret.Tables[0].Rows[0]["STARTID"]) < Convert.ToInt64(retData.Tables[0].Rows[0]["STARTID"]))
                                        {
                                            retData.Tables[0].Rows[0]["STARTID"] = findret.Tables[0].Rows[0]["STARTID"];
                                        }
                                    }
                                    else
                                    {
                                        retData.Tables[0].Rows[0]["STARTID"] = findret.Tables[0].Rows[0]["STARTID"];
                                    }
                                }

                                if (findret.Tables[0].Rows[0]["ENDID"].ToString().Trim() != string.Empty)
                                {
                                    if (retData.Tables[0].Rows[0]["ENDID"].ToString().Trim() != string.Empty)
                                    {
                                        if (Convert.ToInt64(findret.Tables[0].Rows[0]["ENDID"]) > Convert.ToInt64(retData.Tables[0].Rows[0]["ENDID"]))
                                        {
                                            retData.Tables[0].Rows[0]["ENDID"] = findret.Tables[0].Rows[0]["ENDID"];
                                        }
                                    }
                                    else
                                    {
                                        retData.Tables[0].Rows[0]["ENDID"] = findret.Tables[0].Rows[0]["ENDID"];
                                    }
                                }

                                // The eight receipt and refund columns, one pair per payment
                                // method, are summed with Convert.ToDecimal; a DBNull in any of
                                // them throws, and the caller receives it as a LogonException.
                                retData.Tables[0].Rows[0]["现金收款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["现金收款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["现金收款"]);
                                retData.Tables[0].Rows[0]["现金退款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["现金退款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["现金退款"]);
                                retData.Tables[0].Rows[0]["银联卡收款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["银联卡收款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["银联卡收款"]);
                                retData.Tables[0].Rows[0]["银联卡退款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["银联卡退款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["银联卡退款"]);
                                retData.Tables[0].Rows[0]["支票收款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["支票收款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["支票收款"]);
                                retData.Tables[0].Rows[0]["支票退款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["支票退款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["支票退款"]);
                                retData.Tables[0].Rows[0]["医保卡收款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["医保卡收款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["医保卡收款"]);
                                retData.Tables[0].Rows[0]["医保卡退款"] = Convert.ToDecimal(retData.Tables[0].Rows[0]["医保卡退款"]) + Convert.ToDecimal(findret.Tables[0].Rows[0]["医保卡退款"]);
                            }
                        }
                    }
                }
                else
                {
                    // Detail mode imports the first row of each non-empty result, so the table
                    // holds one row per operator with data, in the order the IDs were given.
                    foreach (string operatorID in operatorIDs)
                    {
                        DataSet findret = dao.ClinicAdvanceReport(startTime, endTime, operatorID);
                        if (retData == null)
                        {
                            retData = findret.Clone();
                        }
                        if (findret.Tables.Count > 0 && findret.Tables[0].Rows.Count > 0)
                        {
                            retData.Tables[0].ImportRow(findret.Tables[0].Rows[0]);
                        }
                    }
                }
                // No transaction is used because the report only reads; the connection is closed
                // in finally after the data set is built.
                return retData;
            }
            catch (Exception ex)
            {
                    throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
