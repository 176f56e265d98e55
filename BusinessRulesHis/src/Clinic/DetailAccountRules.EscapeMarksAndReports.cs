/*
 * Each method builds its own data access from the factory, opens it, and runs one or two DAO calls
 * over it. It always closes that access in a finally block. Queries hand the DAO result straight
 * back and rewrap any failure as either LogonException or a plain Exception, depending on the
 * method. The three SetEscapechargemark writers share one SingleTransaction between
 * DetailAccountDAO and ClinicPhysicianRecipeDAO, commit only after every step has run, and roll
 * back on any exception. The two refund queries turn a day count into a start date and add a
 * boolean SELECTMARK column to the first returned table.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Clinic;
using EntityData.His.Clinic;
using EntityDAO.His.ClinicDoctor;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        /// <summary>
        /// 根据发票号查询明细
        /// </summary>
        /// <param name="InvoiceID">发票号</param>
        /// <returns>明细</returns>
        public DataSet QueryDetailAccountByInvoiceID(string InvoiceID)
        {
            // The access is opened before the try, so if Open itself throws, the exception reaches
            // the caller as is, without the LogonException wrapping.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                return dao.QueryDetailAccountByInvoiceID(InvoiceID);
            }
            catch (Exception ex)
            {
                // Any DAO failure is rethrown as LogonException, keeping the original message and
                // the inner exception, so callers can catch this one type for all query errors
                // here.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // A DataSet is an in-memory ADO.NET structure, so the result being returned stays
                // usable after the access is closed here.
                data.Close();
            }
        }
        /// <summary>
        /// 根据诊疗流水号查询明细
        /// </summary>
        /// <param name="DiagnoseID">诊断ID</param>
        /// <returns>明细</returns>
        public DataSet QueryDetailAccountByDiagnoseID(string DiagnoseID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                return dao.QueryDetailAccountByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                // Same wrapping as the invoice query: every failure surfaces as LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按DetailAccountID修改逃费标记
        /// </summary>
        /// <param name="DetailAccountID"></param>
        /// <returns></returns>
        public int UpdateEscapeChargeMarkByDetailAccountID(string DetailAccountID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                // The DAO's int is returned unchanged, and no transaction is opened, unlike in the
                // SetEscapechargemark methods below.
                return dao.UpdateEscapeChargeMarkByDetailAccountID(DetailAccountID);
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
        /// 查询发票明细
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <returns></returns>
        public DataSet FindDetailAccountInfo(string diagnoseId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                // Uses the same single-call pattern as the other read methods here: open,
                // delegate, wrap as LogonException, close.
                return dao.FindDetailAccountInfo(diagnoseId);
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
        ///修改发票明细
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        /// <param name="num"></param>
        /// <param name="strtemp"></param>
        /// <param name="detailaccountid"></param>
        /// <param name="ExeDoctorid"></param>
        /// <param name="type"></param>
        public void SetEscapechargemark(string clinicrecipeid, string num, string strtemp, string detailaccountid, string ExeDoctorid,string type)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction sTran = new SingleTransaction(data);

            // The transaction starts on the same data that both DAOs are built on, so the
            // detail account change and the recipe change commit or roll back as one unit.
            sTran.Begin();

            try
            {
                EntityDAO.His.Clinic.DetailAccountDAO dao = new DetailAccountDAO(data);
                // isCancel is fixed to false, so this overload can only set the mark, never cancel
                // it; num and ExeDoctorid are not passed to this call and go only to the recipe
                // update.
                dao.SetEscapechargemark(clinicrecipeid, strtemp, detailaccountid, false,type);

                // The recipe's executing doctor is updated only when type is exactly "门诊". For any
                // other value, including null (string == is null-safe), only the detail account
                // changes.
                if (type == "门诊")
                {
                    ClinicPhysicianRecipeDAO daoreicpe = new ClinicPhysicianRecipeDAO(data);
                    daoreicpe.UpdateClinicRecpieExeDoctorid(clinicrecipeid, num, ExeDoctorid);
                }
                // Commit is reached only after the detail account update and, when it runs, the
                // recipe update have both returned without throwing.
                sTran.Commit();
            }
            catch (Exception ef)
            {
                // Rolling back discards the detail account change if the recipe update threw. The
                // error is then rethrown as a plain Exception, not LogonException, with the
                // message and inner exception kept.
                sTran.Rollback();
                throw new Exception(ef.Message, ef);
            }
            finally
            {
                // Closing runs after either commit or rollback, so the transaction is finished
                // before its data access goes away.
                data.Close();
            }
        }

        /// <summary>
        ///修改发票明细
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        /// <param name="num"></param>
        /// <param name="strtemp"></param>
        /// <param name="detailaccountid"></param>
        /// <param name="ExeDoctorid"></param>
        /// <param name="strOfficeID"></param>
        /// <param name="isCancel"></param>
        public void SetEscapechargemark_New(string clinicrecipeid, string num, string strtemp, string detailaccountid, 
            string ExeDoctorid,string strOfficeID,bool isCancel)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction sTran = new SingleTransaction(data);

            sTran.Begin();

            try
            {
                EntityDAO.His.Clinic.DetailAccountDAO dao = new DetailAccountDAO(data);
                // Here type is fixed to "门诊" and the caller's isCancel is passed on, so this
                // overload can both set and cancel the mark.
                dao.SetEscapechargemark(clinicrecipeid, strtemp, detailaccountid, isCancel, "门诊");
                {
                    // The bare braces only form a scope block; the recipe update runs
                    // unconditionally in this overload.
                    ClinicPhysicianRecipeDAO daoreicpe = new ClinicPhysicianRecipeDAO(data);
                    // The office ID narrows which recipe rows are updated, and isCancel is
                    // forwarded so the recipe side can follow a cancel.
                    daoreicpe.UpdateClinicRecpieExeDoctoridByRecipeIDAndOfficeID(clinicrecipeid, num, ExeDoctorid, strOfficeID,isCancel);
                }
                sTran.Commit();
            }
            catch (Exception ef)
            {
                sTran.Rollback();
                throw new Exception(ef.Message, ef);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        ///修改发票明细
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        /// <param name="num"></param>
        /// <param name="strtemp"></param>
        /// <param name="detailaccountid"></param>
        /// <param name="ExeDoctorid"></param>
        /// <param name="strOfficeID"></param>
        /// <param name="isCancel"></param>
        /// <param name="type"></param>
        public void SetEscapechargemark_New(string clinicrecipeid, string num, string strtemp, string detailaccountid,
            string ExeDoctorid, string strOfficeID, bool isCancel,string type)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction sTran = new SingleTransaction(data);

            sTran.Begin();

            try
            {
                EntityDAO.His.Clinic.DetailAccountDAO dao = new DetailAccountDAO(data);
                // Unlike the other two overloads, ExeDoctorid is passed in the second position
                // where they pass strtemp, and strtemp is not used anywhere in this method.
                dao.SetEscapechargemark(clinicrecipeid, ExeDoctorid, detailaccountid, isCancel, type);
                {
                    // Only the "门诊" type touches the recipe table; other types change the detail
                    // account alone, but still inside the transaction.
                    if (type == "门诊")
                    {
                        ClinicPhysicianRecipeDAO daoreicpe = new ClinicPhysicianRecipeDAO(data);
                        daoreicpe.UpdateClinicRecpieExeDoctoridByRecipeIDAndOfficeID(clinicrecipeid, num, ExeDoctorid, strOfficeID, isCancel);
                    }
                }
                sTran.Commit();
            }
            catch (Exception ef)
            {
                // Rollback, then a plain Exception that wraps the original, as in the other
                // writers.
                sTran.Rollback();
                throw new Exception(ef.Message, ef);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 计算指定操作员在此时间内的收费总额
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSumMoneyOperatorID(string operatorID, DateTime startTime, DateTime endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                // Failures here are wrapped as plain Exception rather than LogonException, so
                // callers must catch a different type than for the invoice queries.
                return dao.FindSumMoneyOperatorID(operatorID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询收费项目
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public DataSet FindChargeInfoByChargeItem(string officeID, string startTime, string endTime, string itemID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                // The start and end times arrive as strings and are passed to the DAO unparsed, so
                // their format is whatever the DAO expects.
                return dao.FindChargeInfoByChargeItem(officeID, startTime, endTime, itemID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询退药记录
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="RefundData"></param>
        /// <param name="detailAccountData"></param>
        /// <param name="ecipeMedicineData"></param>
        /// <returns></returns>
        public DataSet FindChargeInfoByAccountsDate(string OperatorID, int RefundData, out DetailAccountData detailAccountData, out EcipeMedicineData ecipeMedicineData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO accountDAO = new DetailAccountDAO(data);
                // The start is today's midnight moved back RefundData days; for example,
                // RefundData 3 gives the midnight three days before today, 0 gives today's
                // midnight, and a negative count gives a future date.
                DateTime startTime = DateTime.Now.Date.AddDays(-1 * RefundData);
                // This empty DataSet is immediately replaced by the DAO result.
                DataSet ds = new DataSet();
                // The DAO assigns both out parameters. If it throws, control leaves through the
                // catch, so callers never see them set.
                ds = accountDAO.FindChargeInfoByAccountsDate(OperatorID, startTime, out detailAccountData, out ecipeMedicineData);
                // SELECTMARK gives callers a per-row tick box. Because DefaultValue is false,
                // ADO.NET fills it with false for rows already in the table as well as for rows
                // added later.
                DataColumn col = new DataColumn("SELECTMARK");
                col.DataType = System.Type.GetType("System.Boolean");
                col.DefaultValue = false;
                // Tables[0] needs the DAO result to hold at least one table, and Add throws if a
                // SELECTMARK column already exists. Either failure is rewrapped as LogonException
                // by the catch below.
                ds.Tables[0].Columns.Add(col);
                return ds;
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
        /// 查询退药记录 通过操作员或科室
        /// </summary>
        /// <param name="RefundData"></param>
        /// <param name="selectID"></param>
        /// <param name="type"></param>
        /// <param name="detailAccountData"></param>
        /// <param name="ecipeMedicineData"></param>
        /// <returns></returns>
        public DataSet FindChargeInfoByAccountsDate(int RefundData, string selectID, string type, out DetailAccountData detailAccountData, out EcipeMedicineData ecipeMedicineData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO accountDAO = new DetailAccountDAO(data);
                // Same start-date rule as the operator overload: today's midnight minus RefundData
                // days.
                DateTime startTime = DateTime.Now.Date.AddDays(-1 * RefundData);
                DataSet ds = new DataSet();
                // selectID and type are passed through; this overload filters by operator or by
                // department, while the other takes only an operator ID.
                ds = accountDAO.FindChargeInfoByAccountsDate(startTime, selectID, type, out detailAccountData, out ecipeMedicineData);
                DataColumn col = new DataColumn("SELECTMARK");
                col.DataType = System.Type.GetType("System.Boolean");
                col.DefaultValue = false;
                // Same SELECTMARK column as the operator overload, boolean with false as the
                // default, so both overloads return the same shape.
                ds.Tables[0].Columns.Add(col);
                return ds;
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
        /// 健康卡优惠统计报表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet HealthCardDiscountReport(DateTime startDate, DateTime endDate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(data);
                // The date range goes to the DAO unchanged, and errors are wrapped as plain
                // Exception.
                return dao.HealthCardDiscountReport(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    //for 补换方
    public DataSet FindByDiagnoseID(string diagnoseID,DateTime endTIme)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            EntityDAO.His.Clinic.DetailAccountDAO dao = new DetailAccountDAO(data);
            // endTIme is passed through to bound the lookup for the diagnosis.
            return dao.FindByDiagnoseID(diagnoseID,endTIme);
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
    /// 先补ClinicCode为“003322110”(实退)的处方记录
    /// </summary>
    /// <param name="diagnoseID"></param>
    /// <returns></returns>
    public DataSet FindByUnifiedBalanceDiagnoseID(string diagnoseID)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            EntityDAO.His.Clinic.DetailAccountDAO dao = new DetailAccountDAO(data);
            // Only the diagnosis ID is sent; the ClinicCode selection is done entirely inside the
            // DAO query.
            return dao.FindByUnifiedBalanceDiagnoseID(diagnoseID);
        }
        catch (Exception ex)
        {
            // Same LogonException wrapping as the other diagnosis lookups.
            throw new LogonException(ex.Message, ex);
        }
        finally
        {
            data.Close();
        }
    }
        }
}
