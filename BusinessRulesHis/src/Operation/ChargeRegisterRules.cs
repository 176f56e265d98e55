/*
 * Business-rule wrapper around ChargeRegisterDAO for operation charge registrations. Every method
 * opens its own data access from DataAccessFactory, builds the DAO on it and closes the connection
 * in finally. Writes run inside a SingleTransaction that is committed on success; on any exception
 * it is rolled back and the error is rethrown as LogonException, keeping the original message and
 * inner exception. Reads use no transaction. insertEntity goes further: it marks the submitted
 * rows as checked, turns them into inpatient drug records or inpatient charge details, and commits
 * all of it together.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.Inpatient;
using BusinessRules.His.Inpatient;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Operation
{
    /// <summary>
    /// ChargeRegisterRule 的摘要说明
    /// </summary>
    public class ChargeRegisterRules
    {
        /// <summary>
        /// Holds no fields, and each method builds its own connection, so one instance can serve
        /// any number of calls.
        /// </summary>
        public ChargeRegisterRules()
        {
        }

        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntityOld(System.Data.DataSet entityData)
        {
            // Stamps each row with a new charge order and a shared operated time, then inserts the
            // batch in one transaction.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);
                // Numbering continues from the largest charge order stored for the first row's
                // OPERATIONNO only. An empty table fails here inside the try, so the transaction
                // is rolled back and the error surfaces as LogonException.
                int maxOrder = dao.FindMaxChargeOrder(entityData.Tables[0].Rows[0]["OPERATIONNO"].ToString().Trim());
                int order =0;
                // One timestamp is taken before the loop, so every row in the batch gets the same
                // OPERATEDTIME.
                DateTime dt = DateTime.Now;

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // order is incremented before use, so with maxOrder 5 and three rows, the rows
                    // get CHARGEORDER 6, 7 and 8.
                    order++;
                    dr.BeginEdit();
                    dr["CHARGEORDER"] = maxOrder + order;
                    dr["OPERATEDTIME"] = dt;
                    dr.EndEdit();
                }
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                // Rollback undoes anything the DAO wrote; the wrapped exception carries the
                // original as its inner exception.
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                // Close runs on both success and failure, after Commit or Rollback.
                m_objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData,string OperationID)
        {
            // Confirms the submitted charge rows and posts them to the inpatient accounts, all on
            // one connection and in one transaction.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);

                // Every row is flagged CHECK = 1 and saved before any inpatient rows are built.
                // Because this shares the transaction, a later failure also undoes the flag.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr["CHECK"] = 1;
                }
                dao.updateEntity(entityData);

                // Two empty typed DataSets collect the output: charge details for billable items
                // and drug records for medicines.
                InHosChargeDetailData inHosChargeDetailData = new InHosChargeDetailData();
                InHosLeechdomRecordData inHosLeechdomRecordData = new InHosLeechdomRecordData();
                // jzcount numbers the charge-detail rows and ypcount the drug rows; both start at
                // 0 on each call.
                int jzcount = 0;
                int ypcount = 0;
                string LeechdomNo = "";
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Equals compares objects, so only a string exactly equal to 药品费 takes the
                    // drug branch. DBNull or any other value goes to the charge-detail branch.
                    if (dr["TYPE"].Equals("药品费"))
                    {
                        #region 药品费
                        // A detail account id is fetched for each drug row on the open connection,
                        // keyed by that row's INHOSID.
                        LeechdomNo = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID(m_objIDataAccess, dr["INHOSID"].ToString());
                        DataRow leechdomDr = inHosLeechdomRecordData.Tables[0].NewRow();
                        // ypcount is advanced here and again for SERIALNO, so the first drug row
                        // gets ORDERID 0 and SERIALNO 1, and the second gets 2 and 3.
                        leechdomDr["ORDERID"] = ypcount++;
                        leechdomDr["INHOSID"] = dr["INHOSID"];
                        leechdomDr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                        leechdomDr["DETAILACCOUNTID"] = LeechdomNo;
                        leechdomDr["LEECHDOMNO"] = dr["ITEMID"];
                        // ECIPENUM ties the drug record to its charge register row. For example,
                        // operation number A1 with charge order 3 gives A1-3.
                        leechdomDr["ECIPENUM"] = dr["OPERATIONNO"].ToString()+"-"+dr["CHARGEORDER"].ToString();
                        leechdomDr["UNITPRICE"] = dr["UNITPRICE"];
                        leechdomDr["AMOUNT"] = dr["AMOUNT"];
                        leechdomDr["MONEY"] = dr["MONEY"];
                        leechdomDr["DOSAGE"] = 1;
                        leechdomDr["BILLOFOFFICEID"] = dr["BILLOFOFFICEID"];
                        leechdomDr["BILLOFDOCTORID"] = dr["BILLOFDOCTORID"];
                        // The executing office fills both STOREROOMID and OCCUROFFICEID.
                        leechdomDr["STOREROOMID"] = dr["EXECOFFICEID"];
                        leechdomDr["OCCUROFFICEID"] = dr["EXECOFFICEID"];
                        leechdomDr["OPERATEDATE"] = DateTime.Now;
                        leechdomDr["OPERATORID"] = dr["OPERATORID"];
                        // New drug records start with zero discharge, state and dispatch marks,
                        // dosage 1, dose 0 and an empty frequency.
                        leechdomDr["LEAVEHOSLEECHDOM"] = 0;
                        leechdomDr["LEECHDOMSTATE"] = 0;
                        leechdomDr["SENDLEECHDOMMARK"] = 0;
                        leechdomDr["MEDICARETYPE"] = dr["MEDICARETYPE"];
                        // Every drug record created on this path gets the literal 手术 as its source
                        // type.
                        leechdomDr["LEECHSOURCETYPE"] = "手术";
                        leechdomDr["SERIALNO"] = ypcount++;
                        leechdomDr["FREQ"] ="";
                        leechdomDr["DOSE"] = 0;
                        leechdomDr["DOSEUNIT"] = dr["UNIT"];
                        inHosLeechdomRecordData.Tables[0].Rows.Add(leechdomDr);
                        #endregion
                    }
                    else
                    {
                        // Non-drug rows with no item id are skipped. A DBNull ITEMID becomes an
                        // empty string through ToString, so it is skipped too. Drug rows get no
                        // such check.
                        if (dr["ITEMID"] == null || dr["ITEMID"].ToString().Trim() == "") continue;

                        #region 计价项目

                        DataRow inHosChargeDetailDr = inHosChargeDetailData.Tables[0].NewRow();
                        inHosChargeDetailDr["ORDERID"] = "";
                        inHosChargeDetailDr["INHOSID"] = dr["INHOSID"];
                        inHosChargeDetailDr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                        inHosChargeDetailDr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        // DETAILACCOUNTID takes the local counter 0, 1, 2 and so on, while ORDERID
                        // and BILLID stay empty. These are the values handed to
                        // insertEntityOperation.
                        inHosChargeDetailDr["DETAILACCOUNTID"] =jzcount++;
                        inHosChargeDetailDr["BILLID"] ="";
                        inHosChargeDetailDr["ITEMID"] = dr["ITEMID"];
                        inHosChargeDetailDr["UNITPRICE"] = dr["UNITPRICE"];
                        inHosChargeDetailDr["AMOUNT"] = dr["AMOUNT"];
                        inHosChargeDetailDr["MONEY"] = dr["MONEY"];
                        inHosChargeDetailDr["BILLOFOFFICEID"] = dr["BILLOFOFFICEID"];
                        inHosChargeDetailDr["EXECOFFICEID"] = dr["EXECOFFICEID"];
                        inHosChargeDetailDr["OCCUROFFICEID"] = dr["EXECOFFICEID"];
                        inHosChargeDetailDr["BILLOFDOCTORID"] = dr["BILLOFDOCTORID"];
                        inHosChargeDetailDr["OPERATEDATE"] = DateTime.Now;
                        inHosChargeDetailDr["OPERATORID"] = dr["OPERATORID"];
                        // Entries are posted as 记帐, with every payment and cancel field set to
                        // zero and the invoice and hang fields left empty or null.
                        inHosChargeDetailDr["ACCOUNTSTYPE"] = "记帐";
                        inHosChargeDetailDr["CASHDEFRAY"] = 0;
                        inHosChargeDetailDr["ACCOUNTDEFRAY"] = 0;
                        inHosChargeDetailDr["DISCOUNTPAY"] = 0;
                        inHosChargeDetailDr["SELFMONEYPAY"] = 0;
                        inHosChargeDetailDr["CANCELMARK"] = 0;
                        inHosChargeDetailDr["MEDICARETYPE"] = dr["MEDICARETYPE"];
                        inHosChargeDetailDr["EXECOFFICE"] = dr["EXECOFFICE"];
                        inHosChargeDetailDr["CHARGEITEM"] = dr["CHARGEITEM"];
                        inHosChargeDetailDr["UNIT"] = dr["UNIT"];
                        inHosChargeDetailDr["SUMMARY"] = dr["SUMMARY"];
                        inHosChargeDetailDr["INHOSINVOICEID"] = "";
                        inHosChargeDetailDr["PITCHON"] = false;
                        inHosChargeDetailDr["HANGID"] = "";
                        inHosChargeDetailDr["HANGITEMID"] = "";
                        inHosChargeDetailDr["HANGTIME"] = DBNull.Value;
                        // CHECKID carries the operation number and OCCURDATE the row's own
                        // OPERATEDTIME, while OPERATEDATE is the current time.
                        inHosChargeDetailDr["CHECKID"] = dr["OPERATIONNO"];
                        inHosChargeDetailDr["ESCAPECHARGEMARK"] = 0;
                        inHosChargeDetailDr["OCCURDATE"] = dr["OPERATEDTIME"];
                        inHosChargeDetailData.Tables[0].Rows.Add(inHosChargeDetailDr);
                        #endregion
                    }
                }
                BusinessRules.His.Inpatient.InHosChargeDetailRules rules = new BusinessRules.His.Inpatient.InHosChargeDetailRules();
                // Charge details are posted only when at least one was built. The open connection
                // is passed along, so InHosChargeDetailRules works within this transaction.
                if (inHosChargeDetailData.Tables[0].Rows.Count > 0)
                {
                    rules.insertEntityOperation(m_objIDataAccess, inHosChargeDetailData);
                }

                EntityDAO.His.Inpatient.InHosLeechdomRecordDAO dao1 = new InHosLeechdomRecordDAO(m_objIDataAccess);
                // The drug DAO insert is called even when no drug rows were added.
                dao1.insertEntity(inHosLeechdomRecordData);

                // One commit covers the CHECK update, the charge details and the drug records
                // together.
                trans.Commit();
            }
            catch (Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 修改
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // Saves the rows through the DAO in their own transaction, with no processing of their
            // own.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);
                
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            // Deletes the given rows through the DAO; any failure rolls the delete back.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);
                
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntityOld(string strOPERATIONNO,DateTime strOPERATEDTIME)
        {
            // Deletes by operation number and operated time instead of by DataSet, inside a
            // transaction.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);
                
                dao.deleteEntityOld(strOPERATIONNO, strOPERATEDTIME);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }




        /// <summary>
        /// 按主键查找
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only, so no transaction is opened. A failure is still rethrown as
            // LogonException, and the connection is closed either way.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);
          
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 按主键查找(给护士站收费提供方法)
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Overload taking a list of key values, which is passed unchanged to the DAO's
            // matching overload.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);

                return dao.FindByPrimaryKey(KeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }
        /// <summary>
        /// Passes all five filters straight to the DAO and returns its DataSet without a
        /// transaction.
        /// </summary>
        public System.Data.DataSet GetAllByInHosIdAndDate(string fylb,string zxks,string inhisid, DateTime startDate, DateTime endDate)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);

                return dao.GetAllByInHosIdAndDate(fylb,zxks,inhisid, startDate, endDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 查所有未确费项目
        /// </summary>
        public System.Data.DataSet FindAllNoCheck(string strOPERATIONNO)
        {
            // Returns the DAO's result for the given operation number, read without a transaction.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);

                return dao.FindAllNoCheck(strOPERATIONNO);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 查一笔记录
        /// </summary>
        public System.Data.DataSet FindONENOTE(string strOPERATIONNO,DateTime strOPERATEDTIME)
        {
            // Looks up by operation number plus operated time, the same pair deleteEntityOld uses
            // to delete.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);

                return dao.FindONENOTE(strOPERATIONNO, strOPERATEDTIME);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }        

        /// <summary>
        ///  根据手术号查询
        /// </summary>
        public DataSet FindAllByOperationNo(string OperationNo,int check)
        {
            // Both the operation number and the check value go to the DAO unchanged.
            IDataAccess objIDataAccess;
            objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            objIDataAccess.Open();
            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(objIDataAccess);
                return dao.FindAllByOperationNo(OperationNo,check);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                objIDataAccess.Close();
            }

        }

        /// <summary>
        /// 查询没有同步得记录
        /// </summary>
        /// <param name="inhisid"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet GetAllNoSeedLeechdom(string inhisid, DateTime startDate, DateTime endDate)
        {
            // Read over a patient id and date range, with no transaction.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);

                return dao.GetAllNoSeedLeechdom(inhisid, startDate, endDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }
        }

        /// <summary>
        /// 删除费用同步至麻醉得药品明细记录
        /// </summary>
        /// <param name="mxzh"></param>
        /// <param name="ypbm"></param>
        /// <param name="zyh"></param>
        /// <param name="brh"></param>
        /// <param name="sfsx"></param>
        /// <returns></returns>
        public int DeleteNoSeedLeechdom(string mxzh, string ypbm, string zyh, string brh, string sfsx)
        {
            // Returns the DAO's count only after the commit succeeds. On failure the delete is
            // rolled back and nothing is returned.
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Operation.ChargeRegisterDAO dao = new EntityDAO.His.Operation.ChargeRegisterDAO(m_objIDataAccess);
                int result = dao.DeleteNoSeedLeechdom(mxzh, ypbm, zyh, brh, sfsx);
                trans.Commit();
                return result;
            }
            catch (Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }
        }
    }
}
