/*
 * Forwards a broad set of summary-item queries, plus a few updates and deletions, to
 * SummaryInfoRules, with one new rules instance per method call and arguments and results passed
 * through unchanged. Many queries come as overload pairs or triples. In each, the extra condition
 * or flag argument goes to the rules overload with the same parameter list, so the facade never
 * builds conditions itself. Nothing is cached or kept between calls. Failures are rethrown as
 * LogonException with the original as inner exception, except in ExistsItemid and DeleteItemId,
 * which throw a plain Exception carrying only the message.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 提供医生工作站 医师组统计 的外观实现
    /// </summary>
    public class SummaryInfoFacade : MarshalByRefObject
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SummaryInfoFacade()
        {
        }

        /// <summary>
        /// 获取医师科室可出统计的所有项目
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="Type"></param>
        /// <param name="YP_ZL"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet Get_SummaryInfo(string ExecOffice, string Type, int YP_ZL, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The int and the three strings reach the rules call in the same order. No
                // defaults are filled in for empty strings here.
                return rules.Get_SummaryInfo(ExecOffice, Type, YP_ZL, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取收费工作站 医师组 (门诊) 的统计
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The one-argument form calls the one-argument rules overload instead of passing
                // an empty condition to the two-argument form. Each overload maps one to one onto
                // the rules overload of the same shape.
                return rules.Get_ClinicSummaryInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取收费工作站 医师组 (门诊) 的统计，按条件检索
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // FindCondition is passed on as text. The facade adds nothing to it.
                return rules.Get_ClinicSummaryInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取社保编码
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public DataSet GetMedicareTypeByItemID(string itemid)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Returns whatever DataSet the rules layer builds for the item ID. An unknown ID
                // is not turned into an error here.
                return rules.GetMedicareTypeByItemID(itemid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取收费工作站 医师组 (住院) 的统计
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The inpatient counterpart of Get_ClinicSummaryInfo, split the same way into
                // one-argument and two-argument forms.
                return rules.Get_InHosSummaryInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取收费工作站 医师组 (住院) 的统计，按条件检索
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Follows the same pattern as the clinic two-argument form; only the rules method
                // differs.
                return rules.Get_InHosSummaryInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 增加多参数用于药品超量开药权限
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // This is the two-argument form of the three Get_LeechdomInfo overloads. Each one
                // goes to the rules overload with the same parameter list.
                return rules.Get_LeechdomInfo(ExecOffice, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 增加多参数用于药品超量开药权限
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // With only the office ID, the single-argument rules overload is called, not the
                // two-argument one.
                return rules.Get_LeechdomInfo(ExecOffice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="FindCondition"></param>
        /// <param name="jz_Type">急诊类别</param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfo(string ExecOffice, string FindCondition, int jz_Type)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The int is passed through as it is. The facade does not limit it to any range.
                return rules.Get_LeechdomInfo(ExecOffice, FindCondition, jz_Type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        #region.客户修改
        /// <summary>
        /// 根据搜索条件查询药品库存
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="FindCondition"></param>
        public System.Data.DataSet FindMedicStorageInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // This is the condition-filtered form. The overload below takes only the office
                // ID.
                return rules.FindMedicStorageInfo(ExecOffice, FindCondition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有药品库存信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicStorageInfo(string ExecOffice)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Calls the one-argument rules overload directly, with no condition added.
                return rules.FindMedicStorageInfo(ExecOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns the rules layer's string directly. A null result is not replaced with an empty
        /// string.
        /// </summary>
        public String GetSummaryByItemID(String ItemID)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetSummaryByItemID(ItemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取统方药品模块
        /// 药品卫材整合为统方药品模块
        /// </summary>
        /// <param name="FindCondition"></param>
        public DataSet Get_UniteLeechdomInfo(string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Takes only a condition and no office ID, unlike the other drug queries in this
                // class.
                return rules.Get_UniteLeechdomInfo(FindCondition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取“收费工作站”的“医嘱治疗”模块数据（住院）
        /// </summary>
        /// <param name="Class"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfoByClass(string Class, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Class and FindCondition are both passed on as strings. The class value is not
                // checked against any list here.
                return rules.Get_InHosSummaryInfoByClass(Class, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取“收费工作站”的“医嘱治疗”模块数据（住院）
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_InHosSummaryInfoByClass(string Class)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The unfiltered counterpart of the method above, calling the one-argument rules
                // overload.
                return rules.Get_InHosSummaryInfoByClass(Class);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取“收费工作站”的“诊疗治疗”模块数据(门诊)
        /// </summary>
        /// <param name="Class"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfoByClass(string Class, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The clinic form of the class-based query. It mirrors Get_InHosSummaryInfoByClass
                // but calls its own rules method.
                return rules.Get_ClinicSummaryInfoByClass(Class, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取“收费工作站”的“诊疗治疗”模块数据(门诊)
        /// </summary>
        /// <param name="Class"></param>
        /// <returns></returns>
        public DataSet Get_ClinicSummaryInfoByClass(string Class)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Calls the one-argument rules overload, so no condition text is involved.
                return rules.Get_ClinicSummaryInfoByClass(Class);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取“收费工作站”的“药品/材料”模块数据
        /// </summary>
        /// <param name="Class"></param>
        /// <param name="ExecOfficeID"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfoByClass(string Class, string ExecOfficeID, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The three strings go on in order. A caller that swaps ExecOfficeID and
                // FindCondition would still compile, because both are strings, and only the rules
                // query would see the mix-up.
                return rules.Get_LeechdomInfoByClass(Class, ExecOfficeID, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取“收费工作站”的“药品/材料”模块数据
        /// </summary>
        /// <param name="Class"></param>
        /// <param name="ExecOfficeID"></param>
        /// <returns></returns>
        public DataSet Get_LeechdomInfoByClass(string Class, string ExecOfficeID)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The two-argument form calls the rules overload without a condition.
                return rules.Get_LeechdomInfoByClass(Class, ExecOfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //主要用于医嘱执行单上的名称区插入诊疗项目
        public DataSet GetSummary()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Takes no arguments, so every call repeats the same rules query. Nothing is
                // cached here.
                return rules.GetSummary();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// A query with no parameters, passed to the rules method of the same name. Its result is
        /// returned unchanged.
        /// </summary>
        public DataSet GetBaseSummary()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetBaseSummary();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Same shape as GetBaseSummary: no arguments, and the result is returned unchanged.
        /// </summary>
        public DataSet GetCheckRollTypeSummary()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetCheckRollTypeSummary();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// A one-argument overload further down passes the caller's text to the matching rules
        /// overload.
        /// </summary>
        public System.Data.DataSet GetSummaryByHLXM()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetSummaryByHLXM();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the form with no parameters. The overload that takes a string comes further
        /// down.
        /// </summary>
        public System.Data.DataSet GetSummaryByJYHY()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetSummaryByJYHY();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取严重过敏药品，根据ItemID查询
        /// </summary>
        /// <returns>药品列表</returns>
        public DataSet GetSummaryByYC()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // This method takes no arguments and passes none on. The result is returned
                // unchanged.
                return rules.GetSummaryByYC();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 功能:通过 ItemID 查找收费项目信息
        /// </summary>
        /// <param name="ItemID"></param>
        /// <returns></returns>
        public DataSet FindByItemID(string ItemID)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The item ID string goes through untouched. An ID that matches nothing is not
                // treated as an error here.
                return rules.FindByItemID(ItemID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region.客户化

        /// <summary>
        /// 根据搜索条件查询药品信息
        /// </summary>
        /// <param name="ExecOffice"></param>
        /// <param name="FindCondition"></param>
        public System.Data.DataSet GetLeechdomInfo(string ExecOffice, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Separate from Get_LeechdomInfo with the same two parameters; the two names call
                // different rules methods.
                return rules.GetLeechdomInfo(ExecOffice, FindCondition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Adds a bool to GetLeechdomInfo and passes it on unchanged. How the flag changes the
        /// result is decided by the rules overload it reaches.
        /// </summary>
        public System.Data.DataSet GetLeechdomInfo(string ExecOffice, string FindCondition, bool IsAmount)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetLeechdomInfo(ExecOffice, FindCondition, IsAmount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取“收费工作站”的“诊疗治疗”模块数据(门诊-医嘱)
        /// </summary>
        /// <param name="Class"></param>
        /// <param name="FindCondition"></param>
        /// <returns></returns>
        public DataSet Get_ClinicDoctorSummaryInfoByClass(string Class, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The doctor-side clinic query. It is passed to its own rules method, not to
                // Get_ClinicSummaryInfoByClass.
                return rules.Get_ClinicDoctorSummaryInfoByClass(Class, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据科室ID检索统方项目接口
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindByOfficeID(String OfficeID)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The office ID goes to the rules call as given, with no check for empty text.
                return rules.FindByOfficeID(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据仓库编码检索统方项目接口
        /// </summary>
        /// <param name="ChargeItem"></param>
        /// <returns></returns>
        public DataSet FindBySzzlf(String ChargeItem)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The single string goes on unchanged, and the rules DataSet comes back as it is.
                return rules.FindBySzzlf(ChargeItem);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        // Description:根据收费项目代码检索收费项目
        public DataSet FindByChargeItem(string ChargeItem)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Passes the code string to the rules method of the same name and returns its
                // DataSet.
                return rules.FindByChargeItem(ChargeItem);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        // Description:根据ReportItem代码检索收费项目
        public DataSet FindReportItem()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Takes no arguments, so each call runs the same rules query again.
                return rules.FindReportItem();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes a free-form condition string to the rules query of the same name and returns its
        /// DataSet.
        /// </summary>
        public DataSet FindByCondition(string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.FindByCondition(FindCondition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        // 是否包含自动生成诊疗项目
        public Boolean IsContainCheckItem(string ItemID)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The bool comes straight from the rules call. No default value is returned on
                // failure, because failures are thrown instead.
                return rules.IsContainCheckItem(ItemID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 获取"收费工作站 医师组 (门诊-卫材) 的统计"中是否可以计数
        /// 根据供应室的ExecuteOfficeId及收费项目的ItemID
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeCountStorage(string Class, string ExecOfficeID, string FindCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The three strings reach the rules call in their declared order.
                return rules.FindOfficeCountStorage(Class, ExecOfficeID, FindCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// Unlike most methods here, a failure surfaces as a plain Exception.
        /// </summary>
        public bool ExistsItemid(string itemid)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.ExistsItemid(itemid);
            }
            catch (Exception ex)
            {
                // Only the message is kept. The original exception is not attached as
                // InnerException, so its type and stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the rules layer's int unchanged. What that number means is decided in the rules
        /// layer.
        /// </summary>
        public int DeleteItemId(string itemid)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.DeleteItemId(itemid);
            }
            catch (Exception ex)
            {
                // Uses the same plain-Exception rethrow as ExistsItemid, so a caller catching only
                // LogonException will not catch failures from either method.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// 根据服务项目代码检索收费项目
        /// </summary>
        /// <param name="ItemNo"></param>
        /// <returns></returns>
        public DataSet Get_SummaryInfoByItemNo(String ItemNo)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // The item number string is passed on as it is.
                return rules.Get_SummaryInfoByItemNo(ItemNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取“收费工作站”的所有统计项目数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Shares its name with the FindAll methods on the other facades but calls a
                // different rules class.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //主要用于医嘱执行单上的名称区插入诊疗项目
        /// <summary>
        /// 根据用户输入的条件，获取数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataSet GetSummaryByHLXM(string info)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Passes the caller's text to the string-taking rules overload. The parameterless
                // form above does not receive it.
                return rules.GetSummaryByHLXM(info);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// The string-taking counterpart of the parameterless GetSummaryByJYHY above.
        /// </summary>
        public DataSet GetSummaryByJYHY(string info)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.GetSummaryByJYHY(info);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 已知?ItemID?在药品表和材料表中???
        /// </summary>
        /// <param name="pharmacyID"></param>
        /// <param name="findCondition"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfo(string pharmacyID, string findCondition)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Both strings go on unchanged, in the same order as the parameters.
                return rules.FindLeechdomInfo(pharmacyID, findCondition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        // 检索全部收费项目（用于药物兼容性问题）
        public DataSet FindAllInfo()
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // Takes no arguments and returns the rules DataSet unchanged.
                return rules.FindAllInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        // 更新客户自定义的医保支付价格
        public void UpdateMedicareFixingPrice(string itemID, double MedicareFixingPrice)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                // No value is returned, so success is shown only by the absence of an exception.
                // The double goes through without rounding.
                rules.UpdateMedicareFixingPrice(itemID, MedicareFixingPrice);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Passes the two strings in order to the rules method of the same name.
        /// </summary>
        public DataSet Get_LeechdomInfoByPlcode(string plcode, string ExecOfficeID)
        {
            try
            {
                SummaryInfoRules rules = new SummaryInfoRules();
                return rules.Get_LeechdomInfoByPlcode(plcode, ExecOfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }        
    }
