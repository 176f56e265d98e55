/*
 * Passes summary-information queries and a few writes straight through to SummaryInfoDAO, adding
 * nothing beyond connection handling and exception wrapping. Two patterns coexist. The earlier
 * methods build the DAO with its parameterless constructor and open nothing here. The rest create
 * an IDataAccess from DataAccessFactory.instance, open it before the try, hand it to the DAO and
 * close it in a finally block. Most failures are rethrown as LogonException with the original as
 * the inner exception, while ExistsItemid and DeleteItemId throw a plain Exception carrying only
 * the message.
 */
using System;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Has no fields and no constructor logic, so every method stands alone and the methods can be
    /// called in any order.
    /// </summary>
    public class SummaryInfoRules
    {
        /// <summary>
        /// 初始化摘要信息
        /// </summary>
        /// <returns></returns>
        public DataSet Get_SummaryInfo(string ExecOffice, string Type, int YP_ZL, string FindCondition)
        {
            // The DAO is built with its parameterless constructor, so this method opens and closes
            // no connection itself and only wraps exceptions.
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // All four arguments, including the integer YP_ZL, are forwarded unchanged; none
                // is checked for null, empty or range here.
                return dao.Get_SummaryInfo(ExecOffice, Type, YP_ZL, FindCondition);
            }
            catch (Exception e)
            {
                // Passing e as the inner exception keeps the original type and stack trace
                // reachable from the LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 初始化摘要信息(门诊)
        /// </summary>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // The one-argument overload passes only ExecOffice; the overload below it also
                // forwards a FindCondition.
                return dao.Get_ClinicSummaryInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        /// 初始化摘要信息(门诊)
        /// </summary>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // Same parameterless-DAO pattern as the one-argument overload, with the condition
                // string handed over untouched.
                return dao.Get_ClinicSummaryInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 初始化摘要信息（住院）
        /// </summary>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // Follows the shape of Get_ClinicSummaryInfo(ExecOffice) but calls a different DAO
                // method, again without opening a connection in this class.
                return dao.Get_InHosSummaryInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找摘要信息（住院）
        /// </summary>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // The two-argument form reaches the DAO's matching two-argument overload; no
                // connection is opened here.
                return dao.Get_InHosSummaryInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 初始化摘要信息(西药库)
        /// </summary>
        /// <returns></returns>
        public DataSet Get_LeechdomInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // This is one of three Get_LeechdomInfo overloads; this one and the two-string
                // overload use the parameterless DAO, while the three-argument overload opens its
                // own IDataAccess.
                return dao.Get_LeechdomInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据医嘱项目ID获取医保类别
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns> </returns>
        public DataSet GetMedicareTypeByItemID(string itemid)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // itemid reaches the DAO as is; a null or empty value is not rejected here.
                return dao.GetMedicareTypeByItemID(itemid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找摘要信息(西药库)
        /// </summary>
        /// <returns></returns>
        public DataSet Get_LeechdomInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // Only ExecOffice and FindCondition are forwarded; nothing in this class combines
                // or edits them.
                return dao.Get_LeechdomInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药品有效库存
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="FindCondition"></param>
        /// <param name="jz_Type"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfo(string ExecOffice, string FindCondition,int jz_Type) 
        {
            // Unlike the two lighter Get_LeechdomInfo overloads, this one creates and opens an
            // IDataAccess and builds the DAO on that connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // jz_Type is forwarded without a range check.
                return dao.Get_LeechdomInfo(ExecOffice, FindCondition,jz_Type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Close runs once the return value is computed or the exception has been wrapped,
                // whichever comes first.
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 据条件查询，初始化摘要信息(西药库)库存数量
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicStorageInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // Paired with the one-argument overload below; both use the parameterless DAO and
                // differ only in passing FindCondition.
                return dao.FindMedicStorageInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 初始化摘要信息(西药库)库存数量
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicStorageInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO();
                // Without a condition, the DAO's one-argument FindMedicStorageInfo is called.
                return dao.FindMedicStorageInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据项目编码获取摘要内容
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        public string GetSummaryByItemID(string ItemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open is called before the try, so if opening fails the raw exception escapes without
            // LogonException wrapping and Close is never reached.
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Returns a string rather than a DataSet; whatever the DAO yields, including null,
                // reaches the caller unchanged.
                return dao.GetSummaryByItemID(ItemID);
            }
            catch (Exception e)
            {           
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 统一摘要信息列表|医保控制
        /// </summary>
        public DataSet Get_UniteLeechdomInfo(string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Only the condition is passed; unlike the other Leechdom queries in this class,
                // no executing office is supplied.
                return dao.Get_UniteLeechdomInfo(FindCondition);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询住院摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfoByClass(string Class)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Class is forwarded without validation; the one- and two-argument overloads
                // differ only by the extra FindCondition.
                return dao.Get_InHosSummaryInfoByClass(Class);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询住院摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfoByClass(string Class, string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Both strings keep their order, Class then FindCondition, in the DAO call.
                return dao.Get_InHosSummaryInfoByClass(Class, FindCondition);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询门诊摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfoByClass(string Class)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Calls the DAO's Clinic variant with Class alone.
                return dao.Get_ClinicSummaryInfoByClass(Class);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询门诊摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfoByClass(string Class, string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Mirrors the two-argument inpatient-by-class call but targets the DAO's Clinic
                // method.
                return dao.Get_ClinicSummaryInfoByClass(Class, FindCondition);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfoByClass(string Class, string ExecOfficeID, string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Argument order is Class, ExecOfficeID, FindCondition in both places; since all
                // three are strings, swapping two at a call site would still compile.
                return dao.Get_LeechdomInfoByClass(Class, ExecOfficeID, FindCondition);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfoByClass(string Class, string ExecOfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Same as the three-argument overload minus FindCondition, so the DAO's
                // two-argument version runs.
                return dao.Get_LeechdomInfoByClass(Class, ExecOfficeID);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询所有摘要信息
        /// </summary>
        /// <returns>返回表:T_SUMMARY_INFO</returns>
        public DataSet GetSummary()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // GetSummary, FindAll and FindAllInfo call three distinct DAO methods; which rows
                // each one returns is defined in the DAO, not here.
                return dao.GetSummary();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询基础摘要信息
        /// </summary>
        /// <returns>返回表:T_SUMMARY_INFO</returns>
        public DataSet GetBaseSummary()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Takes no arguments, so the result depends only on what the DAO's GetBaseSummary
                // selects.
                return dao.GetBaseSummary();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询病理摘要信息
        /// </summary>
        /// <returns>返回表:T_SUMMARY_INFO</returns>
        public DataSet GetCheckRollTypeSummary()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Another argument-free query; the connection lives only for this single DAO call.
                return dao.GetCheckRollTypeSummary();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 检验摘要
        /// </summary>
        /// <returns></returns>
        public DataSet GetSummaryByHLXM()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // This parameterless form and GetSummaryByHLXM(string) further down reach separate
                // DAO overloads.
                return dao.GetSummaryByHLXM();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 检验摘要
        /// </summary>
        /// <returns></returns>
        public DataSet GetSummaryByJYHY()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Parameterless counterpart of GetSummaryByJYHY(string), which appears later with
                // an info argument.
                return dao.GetSummaryByJYHY();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 影像摘要
        /// </summary>
        /// <returns></returns>
        public DataSet GetSummaryByYC()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Same open, call and close sequence as the other argument-free queries, against
                // the DAO's GetSummaryByYC.
                return dao.GetSummaryByYC();
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询摘要信息
        /// </summary>
        /// <param name="ItemID">项目ID</param>
        /// <returns></returns>
        public DataSet FindByItemID(string ItemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // ItemID is forwarded unchanged; an empty result is returned as the DAO produces
                // it rather than being turned into an error.
                return dao.FindByItemID(ItemID);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 查询摘要信息
        /// </summary>
        /// <param name="ExecOffice">执行科室，0代表收费</param>
        /// <param name="FindCondition">查询条件</param>
        /// <returns></returns>
        public DataSet GetLeechdomInfo(string ExecOffice, string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // This is distinct from the Get_LeechdomInfo overloads: the name has no underscore
                // and calls the DAO's GetLeechdomInfo, a different method.
                return dao.GetLeechdomInfo(ExecOffice,FindCondition);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 药品摘要信息
        /// </summary>
        /// <param name="ExecOffice">执行科室</param>
        /// <param name="FindCondition">查询条件</param>
        /// <param name="IsAmount"></param>
        /// <returns></returns>
        public DataSet GetLeechdomInfo(string ExecOffice, string FindCondition,bool IsAmount)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // The IsAmount flag is passed straight to the DAO's three-argument
                // GetLeechdomInfo; this class does not act on it.
                return dao.GetLeechdomInfo(ExecOffice, FindCondition,IsAmount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按类别查询门诊医生站摘要信息
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_ClinicDoctorSummaryInfoByClass(string Class, string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Only a two-argument form exists for the clinic-doctor variant; both strings go
                // to the DAO in the same order.
                return dao.Get_ClinicDoctorSummaryInfoByClass(Class, FindCondition);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询科室摘要信息
        /// </summary>
        /// <param name="OfficeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindByOfficeID(string OfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // OfficeID goes to the DAO unchanged, on a connection opened just for this call.
                return dao.FindByOfficeID(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 查询治疗费
        /// </summary>
        /// <param name="ChargeItem">费用ID</param>
        /// <returns></returns>
        public DataSet FindBySzzlf(string ChargeItem)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // The parameter named ChargeItem is what the DAO's FindBySzzlf receives.
                return dao.FindBySzzlf(ChargeItem);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 根据收费编码查询
        /// </summary>
        /// <param name="ChargeItem">收费编码</param>
        /// <returns></returns>
        public DataSet FindByChargeItem(string ChargeItem)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Same ChargeItem argument as FindBySzzlf, but routed to the DAO's
                // FindByChargeItem.
                return dao.FindByChargeItem(ChargeItem);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 查询摘要项目
        /// </summary>
        /// <returns></returns>
        public DataSet FindReportItem()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Takes no input; each call opens a fresh connection, so results are not cached
                // between calls.
                return dao.FindReportItem();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 按拼音字头或简称查询记录
        /// </summary>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet FindByCondition(string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // The condition string is forwarded unchanged to the DAO's FindByCondition.
                return dao.FindByCondition(FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 判断执行科室下是否还有这个医嘱项目
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        public bool IsContainCheckItem(string ItemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // A failed query surfaces as LogonException rather than as false, so callers must
                // handle the exception separately from a negative answer.
                return dao.IsContainCheckItem(ItemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 药品有效库存
        /// </summary>
        /// <param name="Class"></param>
        /// <param name="ExecOfficeID"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet FindOfficeCountStorage(string Class, string ExecOfficeID, string FindCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // The local is named summary rather than dao, but the open/try/finally pattern is
                // identical.
                SummaryInfoDAO summary = new SummaryInfoDAO(dataAccess);
                // The three string arguments keep the same order as in the three-argument
                // Get_LeechdomInfoByClass.
                return summary.FindOfficeCountStorage(Class, ExecOfficeID, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 判断对应摘要表里面是否存在项目信息
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public bool ExistsItemid(string itemid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                SummaryInfoDAO summary = new SummaryInfoDAO(dataAccess);
                // The boolean comes straight from the DAO, and every call opens its own connection
                // to ask again.
                return summary.ExistsItemid(itemid);
            }
            catch (Exception e)
            {
                // Rethrows a plain Exception holding only the message: the inner exception and
                // original stack trace are not kept, and callers catching LogonException will not
                // catch it.
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除摘要表里面对应的项目
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public int DeleteItemId(string itemid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                SummaryInfoDAO summary = new SummaryInfoDAO(dataAccess);
                // The int result is the DAO's return value passed through; no SingleTransaction is
                // started here, so nothing in this method commits or rolls back.
                return summary.DeleteItemId(itemid);
            }
            catch (Exception e)
            {
                // Same plain-Exception rethrow as ExistsItemid, so a failed delete does not arrive
                // as a LogonException.
                throw new Exception(e.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据编码得到对应医嘱摘要信息
        /// </summary>
        /// <param name="ItemNo"></param>
        /// <returns></returns>
        public DataSet Get_SummaryInfoByItemNo(string ItemNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO summary = new SummaryInfoDAO(dataAccess);
                // ItemNo is passed through; the DataSet returned is whatever the DAO builds for
                // that code.
                return summary.Get_SummaryInfoByItemNo(ItemNo);
            }
            catch (Exception e)
            {
                
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询所有摘要信息
        /// </summary>
        /// <returns>返回表:T_SUMMARY_INFO</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(dataAccess);
                // Unrelated to RegisterTypeRules.FindAll; this calls SummaryInfoDAO.FindAll on its
                // own connection.
                return summaryInfoDAO.FindAll();
            }
            catch (Exception e)
            {
                
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据查询条件得到对应的病历摘要
        /// </summary>
        /// <param name="info">入院初步诊断序号</param>
        /// <returns></returns>
        public DataSet GetSummaryByHLXM(string info)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Overload of the parameterless GetSummaryByHLXM; the info string selects the
                // DAO's matching one-argument method.
                return dao.GetSummaryByHLXM(info);
            }
            catch (Exception e)
            {
                
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据查询条件得到对应的病历摘要
        /// </summary>
        /// <param name="info">入院初步诊断序号</param>
        /// <returns></returns>
        public DataSet GetSummaryByJYHY(string info)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Like the string overload of GetSummaryByHLXM, info is forwarded unchanged to the
                // DAO's one-argument GetSummaryByJYHY.
                return dao.GetSummaryByJYHY(info);
            }
            catch (Exception e)
            {
                
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询药品收费的摘要
        /// </summary>
        /// <param name="pharmacyID"></param>
        /// <param name="findCondition"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string pharmacyID, string findCondition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(dataAccess);
                // This is not Get_LeechdomInfo or GetLeechdomInfo; it forwards pharmacyID and
                // findCondition to the DAO's FindLeechdomInfo.
                return summaryInfoDAO.FindLeechdomInfo(pharmacyID, findCondition);
            }
            catch (Exception e)
            {
                
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询所有摘要信息(t_summary_info RegisterTypeID分别为门诊1*,住院2*,体检3*,临床路径4*,经济核算5*,电子病历6*)
        /// </summary>
        /// <returns>返回表:t_summary_info</returns>
        public DataSet FindAllInfo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // The prefix grouping is left to the DAO; this method adds no filtering or
                // sorting.
                return dao.FindAllInfo();
            }
            catch (Exception e)
            {
                
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据收费项目ID更新市保固定价格
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="MedicareFixingPrice"></param>
        public void UpdateMedicareFixingPrice(string itemID, double MedicareFixingPrice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // Runs the update without a SingleTransaction and returns nothing, so success
                // shows only as the absence of an exception; the double price is passed
                // unconverted.
                dao.UpdateMedicareFixingPrice(itemID, MedicareFixingPrice);
            }
            catch (Exception e)
            {
               
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 药品摘要信息
        /// </summary>
        /// <param name="plcode">药理分类</param>
        /// <param name="ExecOfficeID">截取的执行科室编码</param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfoByPlcode(string plcode, string ExecOfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SummaryInfoDAO dao = new SummaryInfoDAO(dataAccess);
                // plcode and ExecOfficeID are forwarded in that order; any shortening of the
                // office code is done by the caller, not here.
                return dao.Get_LeechdomInfoByPlcode(plcode, ExecOfficeID);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
