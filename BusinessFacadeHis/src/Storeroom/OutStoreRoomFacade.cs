/*
 * Exposes the storeroom outbound operations (stock lookups, outbound and return entries, stock
 * corrections and period statistics) through a facade that holds no state of its own. Every public
 * method builds a new BusinessRules OutStoreRoomRules object, forwards its arguments unchanged and
 * returns what that object returns, so all querying and updating happens in the rules layer. Any
 * exception raised inside a method's try block is rethrown as a LogonException carrying the
 * original message, with the original exception kept as the inner exception. Because the class
 * derives from MarshalByRefObject, a caller in another application domain or remoting context
 * reaches it through a proxy, and the returned DataSets and entities are sent back across that
 * boundary. The facade imposes no order on its calls; any sequencing between inserting, checking
 * and updating outbound data is left to the rules layer and its callers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Storeroom;
using System.Collections;

namespace BusinessFacade.His.Storeroom
{
    //降低访问的难度
    public class OutStoreRoomFacade : MarshalByRefObject
    {
        /// <summary>
        /// Does nothing, because the facade has no fields to set up. Every method works only from
        /// its own arguments and a rules object created inside that call, so no call here depends
        /// on an earlier one.
        /// </summary>
        public OutStoreRoomFacade()
        {
        }
        /// <summary>
        /// 根据指定药品编号或药品名查询药品
        /// </summary>
        /// <param name="Condition">药品编号或药品名信息</param>
        /// <param name="officeType">出库科室</param>
        /// <param name="storeroomId">仓库ID</param>
        /// <returns>出库药品信息</returns>
        public DataSet FindByCustom(string Condition, string officeType, string storeroomId)
        {
            // The rules object is created inside the try, so a failure in its constructor is also
            // turned into a LogonException. The caller therefore sees one exception type whether
            // construction or the query fails.
            try
            {
                // A new rules instance is made on every call, and this facade never reuses one
                // between calls, so nothing from an earlier query is carried over at this level.
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // Condition, officeType and storeroomId pass through untouched. Trimming, matching
                // by code or by name, and filtering by storeroom all happen in the rules layer,
                // and its DataSet is handed back as is, whether empty or null.
                return outStoreRule.FindByCustom(Condition, officeType, storeroomId);
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception are kept and the outer type changes.
                // Callers that want a specific database or argument exception must catch
                // LogonException and inspect InnerException instead.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据指定药品编号或药品名查询药品
        /// </summary>
        /// <param name="Condition">药品编号或药品名信息</param>
        /// <param name="officeType">出库科室</param>
        /// <param name="storeroomId">仓库ID</param>
        /// <returns>出库药品信息</returns>
        public DataSet FindBySmallstorageno(string Condition, string officeType, string storeroomId)
        {
            // This method has the same parameters and summary text as FindByCustom but reaches a
            // different rules method. Any difference in which rows match comes from that rules
            // method, not from this wrapper.
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // Arguments are forwarded in the same order they arrive. Since all three are
                // strings, reordering them here would compile and silently hand the rules layer
                // swapped values.
                return outStoreRule.FindBySmallstorageno(Condition, officeType, storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询小库
        /// </summary>
        /// <param name="Condition"></param>
        /// <param name="officeType"></param>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindBySmallstoragenoFull(string Condition, string officeType, string storeroomId)
        {
            // This is a third lookup with identical parameters. It differs from
            // FindBySmallstorageno only in the rules method it calls, so any extra columns or rows
            // implied by the name come from that layer.
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                return outStoreRule.FindBySmallstoragenoFull(Condition, officeType, storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Forwards a start time, an end time and an office value to the rules method of the same
        /// name. The times stay strings and no date check is made here, so their format must be one
        /// the rules layer accepts.
        /// </summary>
        public DataSet GetOfficeLeechdomInfo(string StartTime, string EndTime,string office)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                return outStoreRule.GetOfficeLeechdomInfo(StartTime, EndTime,office);
            }
            catch (Exception ex)
            {
                // As in every method in this class, the exception is replaced by a LogonException,
                // with the original available through InnerException for logging or diagnosis.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
       
        /// <summary>
        /// 显示科室验收退库药品信息
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <returns>所有领退药品信息的DataSet</returns>
        public DataSet GetOutStoreData(string officeID)
        {

                // Here the rules object is built before the try, so an exception from its
                // constructor reaches the caller unwrapped rather than as a LogonException. Only
                // the query call itself is covered by the catch.
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // officeID is the only filter and is passed on unchecked. An empty or null id goes
                // to the rules layer as given, and that layer decides what it returns in that
                // case.
                return outStoreMan.GetOutStoreData(officeID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 出库药品
        /// </summary>
        /// <param name="strValue">药品编码(和药品名称)</param>
        /// <param name="outUnitID">出库单位ID</param>
        /// <param name="ckType">出库类型</param>
        /// <returns></returns>
        public DataSet getStorageInfo(string strValue, string outUnitID, string ckType)
        {
            // As in GetOutStoreData, construction sits outside the try, so only failures of the
            // call below are wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // Per the summary, strValue may hold a code, or a code and a name. The facade does
                // not split or trim it, so the rules layer decides how it is matched together with
                // outUnitID and ckType.
                return outStoreMan.getStorageInfo(strValue, outUnitID, ckType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取库存量
        /// </summary>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="batchSerial">批号</param>
        /// <param name="outStoreUnit">出库单位ID</param>
        /// <param name="ckType">出库类型</param>
        /// <returns>库存量</returns>
        public int GetKcsl(string leechdomNo, string batchSerial, string outStoreUnit, string ckType)
        {
            // Construction again sits outside the try, so only the stock query below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The int comes straight from the rules layer with no default added here. Whatever
                // that layer returns for a leechdomNo and batchSerial pair with no stock record
                // reaches the caller unchanged, and exceptions are wrapped below.
                return outStoreMan.GetKcsl(leechdomNo, batchSerial, outStoreUnit, ckType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入新的药品出库申请得到新的出库单号
        /// </summary>
        /// <param name="outStoreRoomData">数据层传递的出库药品数据集合</param>
        public void InsertOutStoreRoomData(OutStoreRoomData outStoreRoomData)
        {
            // This method returns nothing. A new outbound number can only reach the caller if the
            // rules layer writes it back into the outStoreRoomData object passed in.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
                {
                    // The whole entity is handed over by reference in one call. This facade adds
                    // no transaction of its own, so any all-or-nothing behaviour for the insert
                    // belongs to the rules layer.
                    outStoreManager.InsertOutStoreRoomData(outStoreRoomData);
                }
            catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
        }

        /// <summary>
        /// 判断退库药品数量是否小于已出库数量
        /// </summary>
        /// <param name="outStoreRoomData">退库药品数据层传递</param>
        /// <returns>大于true,小于false</returns>
        public bool judgeOutStoreDataAmount(OutStoreRoomData outStoreRoomData)
        {
            // No quantities are read or compared here. The rules layer takes them from
            // outStoreRoomData and produces the bool, which is returned untouched.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // According to the summary, true means the return quantity is larger than the
                // amount already issued. The facade does not change that meaning, so callers read
                // the result exactly as the rules layer defines it.
                return outStoreManager.judgeOutStoreDataAmount(outStoreRoomData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 判断二级库药品的数量是否大于或等于药剂科的药品数量
        /// 如大于或等于药剂科的药品数量则返回false
        /// 如小于药剂科的药品数量则返回true
        /// </summary>
        /// <param name="outStoreRoomData">二级库退药药品信息对象</param>
        /// <returns></returns>
        public bool judgeTwoSatrageDataAmount(OutStoreRoomData outStoreRoomData)
        {
            // Construction sits outside the try here too, so a constructor failure escapes as its
            // own exception type.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The summary gives this check the opposite direction to judgeOutStoreDataAmount.
                // It is false when the second-level stock is at least the pharmacy amount and true
                // when it is below, so the two results must not be read the same way.
                return outStoreManager.judgeTwoSatrageDataAmount(outStoreRoomData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }      
        }

        /// <summary>
        /// 插入药剂科药品实际库存表
        /// </summary>
        /// <param name="outStoreRoomData">插入药品的数据集</param>
        /// <param name="ChType">药品类型</param>
        public void InsertAudiPharmacyData(OutStoreRoomData outStoreRoomData,string ChType)
        {
            // The rules object is created before the try, so only the insert below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // ChType is forwarded as a raw string without checking it against any list of
                // types. An unknown or empty value reaches the rules layer unchanged together with
                // the entity.
                outStoreManager.InsertAudiPharmacyData(outStoreRoomData, ChType);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药品出库表、申请表修改出库状态和出库数量
        /// </summary>
        /// <param name="outStoreRoomData">数据集合</param>
        public void UpdateOutStoreRoomData(OutStoreRoomData outStoreRoomData)
        {
                // This one-argument overload and the three-argument UpdateOutStoreRoomData further
                // down share a name and summary but call different rules methods. The compiler
                // picks between them by argument count.
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The entity goes through unchanged. Any status or quantity changes to outbound
                // and application records are made by the rules layer, which this facade does not
                // wrap in a transaction.
                outStoreManager.UpdateOutStoreRoomData(outStoreRoomData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 二级退库时修改二级库明细账校正库存
        /// </summary>
        /// <param name="outStoreRoomData">药品信息</param>
        public void deleEntityData(OutStoreRoomData outStoreRoomData, string outStorageNo)
        {
            // The rules object is created outside the try, so only the correction call below is
            // wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The outbound number travels alongside the entity, and both go to the rules layer
                // unchanged. Nothing here checks that they refer to the same outbound document.
                outStoreManager.deleEntityData(outStoreRoomData, outStorageNo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
       
        /// <summary>
        /// 获得药品的换算系数
        /// </summary>
        /// <param name="LeechdomNo">药品编号</param>
        public int GetChangeRatio(string LeechdomNo)
        {
                // Construction sits outside the try, so only the lookup below is wrapped.
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The conversion ratio is returned exactly as the rules layer gives it. No zero or
                // missing-value check is made here, so code that divides by it must handle
                // whatever that layer returns for an unknown LeechdomNo.
                return outStoreManager.GetChangeRatio(LeechdomNo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 小库存量明细
        /// </summary>
        /// <param name="pharmacyid">药库ID</param>
        /// <param name="leechdomno">药品ID</param>
        /// <returns>小库存量明细</returns>
        public DataSet FindMedicStorage(string pharmacyid, string leechdomno)
        {
            // The rules object is built before the try, so only the query below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // pharmacyid comes first and leechdomno second, matching the rules method. Both
                // are strings, so swapping them compiles but queries the wrong store.
                return outStoreManager.FindMedicStorage(pharmacyid, leechdomno);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品出库统计
        /// </summary>
        /// <param name="StartTime">出库起始时间</param>
        /// <param name="EndTime">出库截至时间</param>
        /// <returns>药品出库统计</returns>
        public DataSet FindOutStoreroom(string StartTime, string EndTime)
        {
            // Construction sits outside the try here as well.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The time range is passed as two strings with no ordering or format check. An end
                // time earlier than the start time goes to the rules layer as given.
                return outStoreManager.FindOutStoreroom(StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品出管理科库统计
        /// </summary>
        /// <param name="outStorageNo">出库单号</param>
        /// <returns>药品出管理科库统计</returns>
        public DataSet FindOutReportInfo(string outStorageNo)
        {
            // The rules object is created before the try, so a constructor failure is not turned
            // into LogonException.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The outbound number is the only filter. The facade returns the DataSet from the
                // rules layer without checking whether it holds rows.
                return outStoreManager.FindOutReportInfo(outStorageNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据leechdomno查找药品
        /// </summary>
        /// <param name="leechdomNo">药品编号</param>
        /// <returns>药品剂量</returns>
        public DataSet FindStorageAmountByLeechdomNo(string leechdomNo)
        {
            // Construction is outside the try, so only the query below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // Returns the DataSet from the rules method of the same name unchanged. Its
                // columns are defined there, whatever the summary calls the result.
                return outStoreManager.FindStorageAmountByLeechdomNo(leechdomNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室出库统计
        /// </summary>
        /// <param name="oututilid">出库单位ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns>出库药品信息DataSet</returns>
        public DataSet GetOfficeUse(string oututilid, string starttime, string endtime)
        {
            try
            {
                // Here, as in most of the statistics methods below, the rules object is made
                // inside the try, so constructor failures are wrapped too.
                BusinessRules.His.Storeroom.OutStoreRoomRules userMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // oututilid, starttime and endtime are passed in the order the rules method takes
                // them. With three string parameters, reordering them would compile and silently
                // swap the unit and the time range.
                return userMan.GetOfficeUse(oututilid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室出库汇总
        /// </summary>
        /// <param name="oututilid">出库单位ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns>出库药品信息DataSet</returns>
        public DataSet GetOfficeUseGether(string oututilid, string starttime, string endtime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules userMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This method takes the same arguments as GetOfficeUse. The two differ only in the
                // rules method they call, which supplies the summary rather than the per-item
                // result.
                return userMan.GetOfficeUseGether(oututilid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询科室领药汇总
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="officeId">科室号</param>
        /// <param name="storeroomId">库存Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeLeechdomSum(string StartTime, string EndTime, string officeId, string storeroomId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // All four strings go through unchanged, storeroomId last. Any filtering by office
                // or storeroom, including how an empty office id is treated, is done by the rules
                // layer.
                return outStoreManager.FindOfficeLeechdomSum(StartTime, EndTime, officeId, storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据药品等查询药品出库明细帐
        /// </summary>
        /// <param name="storeroomId">库存ID</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <returns></returns>
        public DataSet FindOutStoreroomInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This is the four-argument overload of FindOutStoreroomInfo. The three-argument
                // version further down leaves out leechdomNo, and since every parameter is a
                // string, only the argument count decides which one runs.
                return outStoreRule.FindOutStoreroomInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室领药统计（无二级库）
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeLeechdomInfo(string StartTime, string EndTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This is the two-argument overload of FindOfficeLeechdomInfo. A call that also
                // passes an office id binds to the three-argument version below, which the
                // summaries describe as including second-level stores.
                return outStoreManager.FindOfficeLeechdomInfo(StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室领药统计(包括二级库)
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="officeId">科室号</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeLeechdomInfo(string StartTime, string EndTime, string officeId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This is the three-argument overload. It forwards the office id as a third
                // argument to the matching rules overload, so the rules layer, not this facade,
                // decides how the office narrows the statistics.
                return outStoreManager.FindOfficeLeechdomInfo(StartTime, EndTime, officeId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室领材汇总统计
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="officeId">科室Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeMaterialInfo(string StartTime, string EndTime, string officeId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // If the rules layer returns null, the next line throws a NullReferenceException,
                // which the catch below turns into a LogonException.
                DataSet resultDataSet = outStoreManager.FindOfficeMaterialInfo(StartTime, EndTime, officeId);
                // Binary RemotingFormat makes the DataSet serialize in binary form instead of the
                // default XML when it is sent back to a remote caller, which makes large results
                // smaller. Only this method and FindOfficeMaterialDetailInfo set it, so the other
                // DataSets here cross in XML form.
                resultDataSet.RemotingFormat = System.Data.SerializationFormat.Binary;
                return resultDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室领材明细统计
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="officeId">科室Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeMaterialDetailInfo(string StartTime, string EndTime, string officeId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                DataSet resultDataSet = outStoreManager.FindOfficeMaterialDetailInfo(StartTime, EndTime, officeId);
                // This is set for the same reason as in FindOfficeMaterialInfo. A null result from
                // the rules layer would fail on this line and come out as a LogonException.
                resultDataSet.RemotingFormat = System.Data.SerializationFormat.Binary;
                return resultDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据库存Id查询库存名称
        /// </summary>
        /// <param name="storeroomId">库存Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindStorageInfo(string storeroomId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // The storeroom id is forwarded alone, and the DataSet holding its name is
                // returned unchanged.
                return outStoreManager.FindStorageInfo(storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室申请药品统计
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="officeId">科室Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeGetLeechdomInfo(string StartTime, string EndTime, string officeId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // The time strings and office id pass through unchanged. This method differs from
                // the other office statistics only in the rules method it calls.
                return outStoreManager.FindOfficeGetLeechdomInfo(StartTime, EndTime, officeId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据业务需求更新药品的止用状态
        /// </summary>
        /// <param name="storeroomId">库存Id</param>
        /// <param name="leechdomno">编号</param>
        /// <param name="batchseria">批号</param>
        /// <param name="state">状态（0:不可用  1:可用）</param>
        public void UpdateLeechdomStopState(string storeroomId, string leechdomno, string batchseria, string state)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // state is passed as a string. Per the summary, 0 means unavailable and 1
                // available, but any other string also reaches the rules layer because no check is
                // made here.
                outStoreManager.UpdateLeechdomStopState(storeroomId, leechdomno, batchseria, state);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药库出库统计
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="storeroomId">库存Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindOutStorerommToPharmacySum(string StartTime, string EndTime, string storeroomId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // The start time, end time and storeroom id go through in the rules method's
                // order. Only the rules layer decides how the three filters combine.
                return outStoreManager.FindOutStorerommToPharmacySum(StartTime, EndTime, storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按材料出库申请单位查询统计
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="acceptUnitId">申请单位Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeMaterialDetailInfoByAcceptUnitId(string StartTime, string EndTime, string acceptUnitId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // acceptUnitId takes the third position, where the related methods take an office
                // id. The rules layer interprets it as the requesting unit.
                return outStoreManager.FindOfficeMaterialDetailInfoByAcceptUnitId(StartTime, EndTime, acceptUnitId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据库存信息查询药品出库明细账
        /// </summary>
        /// <param name="storeroomId">库存ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <returns>查询的结果集</returns>
        public DataSet FindOutStoreroomInfo(string storeroomId, string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This is the three-argument overload without leechdomNo. It covers every item of
                // the storeroom for the given time range, as far as the rules method of the same
                // name does.
                return outStoreRule.FindOutStoreroomInfo(storeroomId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按药品编码、药剂科室、开始时间、终止时间
        /// 查询对应的药库入库明细统计（按药剂科入库历史数据）
        /// </summary>
        /// <param name="pharmacyId">药剂科室</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">开始时间</param> 
        /// <param name="endTime">终止时间</param> 
        /// <returns>查询结果</returns>
        public DataSet FindPharmacyInStoreroomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // pharmacyId, leechdomNo, startTime and endTime are forwarded in this exact order.
                // All four are strings, so their positions are the only thing tying each value to
                // its meaning.
                return outStoreRule.FindPharmacyInStoreroomInfo(pharmacyId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室领材统计
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="acceptOfficeid">接收科室</param>
        /// <param name="storeRoomid">出库库存</param>
        /// <param name="repocity">库存类别</param>
        /// <returns>查询结果</returns>
        public DataSet FindOfficeGetMeterialDetail(string StartTime, string EndTime, string acceptOfficeid, string storeRoomid, string repocity)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // Five strings pass through, with the storage category last. The facade checks
                // none of them, so empty filters reach the rules layer as empty strings.
                return outStoreManager.FindOfficeGetMeterialDetail(StartTime, EndTime, acceptOfficeid, storeRoomid, repocity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室材料领用明细
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至期限</param>
        /// <param name="storeRoomid">仓库id</param>
        /// <param name="recipocity">库存类别</param>
        /// <returns></returns>
        public DataSet FindOfficeGetMeterial(string StartTime, string EndTime, string storeRoomid, string recipocity)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This takes the same time range and storeroom as FindOfficeGetMeterialDetail but
                // no receiving office. The rules method it calls returns material use for all
                // offices.
                return outStoreManager.FindOfficeGetMeterial(StartTime, EndTime, storeRoomid, recipocity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级库和药剂科的数据
        /// </summary>
        /// <param name="drugstoreid">药剂科Id</param>
        /// <param name="leechdomno">药品Id</param>
        /// <returns>查询结果</returns>
        public DataSet FindTwoStorage(string drugstoreid, string leechdomno)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // The pharmacy id and item id are forwarded together. The rules layer combines
                // second-level and pharmacy stock into the one returned DataSet.
                return outStoreManager.FindTwoStorage(drugstoreid, leechdomno);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室统计实际科室领用药品汇总数
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="office">是否统计科室领药，是为true</param>
        /// <param name="storeroomId">库存Id</param>
        /// <returns></returns>
        public DataSet FindLeechdomSum(string StartTime, string EndTime, bool office, string storeroomId)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // office is the only bool parameter in the class. It is passed straight through,
                // and per the summary true selects office drug collection, so the rules layer
                // switches the query on it.
                return outStoreManager.FindLeechdomSum(StartTime, EndTime,office,storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Forwards the receiving office, the drug type and a time range to the rules method of the
        /// same name, and returns its DataSet. The local variable's name has no effect on which
        /// rules class is used.
        /// </summary>
        public DataSet QueryLeechdomApplyInRecord(string AcceptOfficeID, string leechdomType, string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules disposeMedicineMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                return disposeMedicineMan.QueryLeechdomApplyInRecord(AcceptOfficeID, leechdomType, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards five string filters, including the search range, drug class and stock unit, to
        /// the rules method of the same name. Any meaning of empty or special filter values is
        /// handled there.
        /// </summary>
        public DataSet FindStockUnitSellCollectionReport(string startTime, string endTime, string findRange, string leechdomclass, string stockUnit)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                return outStoreManager.FindStockUnitSellCollectionReport(startTime, endTime, findRange, leechdomclass, stockUnit);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 材料出库统计
        /// </summary>
        /// <param name="outUnitID">出库单位</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOutStoreroomSumInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // The outbound unit and office id come first and the time range last, which is the
                // reverse of the time-first methods above. Callers should check the argument order
                // when copying calls between them.
                return outStoreRule.FindMaterialOutStoreroomSumInfo(outUnitID, officeId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 材料出库统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="LeechdomuseList">药剂用途</param>
        /// <returns></returns>
        public DataSet getMateriaSumInfoByLeechdomuse(string startTime, string endTime, ArrayList LeechdomuseList)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // LeechdomuseList is an untyped ArrayList handed on without copying or validation.
                // Its element type, and whether an empty list means no filter, are decided by the
                // rules layer.
                return outStoreRule.getMateriaSumInfoByLeechdomuse(startTime, endTime, LeechdomuseList);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }
        /// <summary>
        /// 药品出库时查询库存
        /// </summary>
        /// <param name="strValue">药品编码(名称)</param>
        /// <param name="outUnitID">出库单位ID</param>
        /// <param name="ckType">出库类型</param>
        /// <returns>药品库存信息</returns>
        public DataSet FindGatherLeechdomStorage(string strValue, string outUnitID, string ckType)
        {
            // Construction sits outside the try here, so only the stock query below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreMan = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // This takes the same three strings as getStorageInfo but calls a different rules
                // method, which returns stock combined across batches.
                return outStoreMan.FindGatherLeechdomStorage(strValue, outUnitID, ckType);
            
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 材料出库统计 科室汇总信息
        /// </summary>
        /// <param name="outUnitID">出库单位</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOfficeLyDetailInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            // The rules object is created before the try, so only the call below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The arguments are in the same order as FindMaterialOutStoreroomSumInfo: unit,
                // office, start, end. Only the rules method differs.
                return outStoreRule.FindMaterialOfficeLyDetailInfo(outUnitID,officeId,startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 材料出库统计 明细统计信息
        /// </summary>
        /// <param name="outUnitID">出库单位</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOfficeLySumInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            try
            {
                BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
                // This takes the same four arguments as FindMaterialOfficeLyDetailInfo and differs
                // only in the rules method it calls.
                return outStoreRule.FindMaterialOfficeLySumInfo(outUnitID, officeId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                
            }

        }
        /// <summary>
        /// 查询砸漏伤残统计信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindDzyhpInfo(string officeId, string startTime, string endTime)
        {
            // Construction is outside the try, so a constructor failure is not wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The office id comes first and the time range follows, in the rules method's
                // order.
                return outStoreRule.FindDzyhpInfo(officeId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }
        /// <summary>
        /// 根据出库单号查询出库单药品
        /// </summary>
        /// <param name="outstorageNo">出库单号</param>
        /// <param name="officeType">出库类型</param>
        /// <param name="storeroomId">库存ID</param>
        /// <returns>Entity</returns>
        public  OutStoreRoomData FindByOutStorageNo(string outstorageNo, string officeType, string storeroomId)
        {
            // The rules object is built before the try, so only the lookup below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // Returns a typed OutStoreRoomData instead of a DataSet. Its type matches the
                // three parameters of the UpdateOutStoreRoomData overload below.
                return outStoreRule.FindByOutStorageNo(outstorageNo, officeType, storeroomId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 药品出库表、申请表修改出库状态和出库数量
        /// </summary>
        /// <param name="outStoreRoomData">出库药品数据</param>
        /// <param name="UIData">修改药品数据</param>
        /// <param name="UIDelData">退库药品数据</param>
        /// <returns></returns>
        public void UpdateOutStoreRoomData(OutStoreRoomData outStoreRoomData, OutStoreRoomData UIData, OutStoreRoomData UIDelData)
        {
            // Construction sits outside the try here as well.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The three entities are passed in the fixed order outStoreRoomData, UIData,
                // UIDelData. They share one type, so swapping them compiles but hands the rules
                // layer the wrong sets for update and return.
                outStoreRule.UpdateOutStoreRoomData(outStoreRoomData, UIData, UIDelData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询出库信息
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public DataSet FindOutStoreInfo(string officeId, string leechdomNo)
        {
            // The rules object is created before the try, so only the query below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The office id and item id go through unchanged. An empty value reaches the rules
                // layer as given.
                return outStoreRule.FindOutStoreInfo(officeId, leechdomNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询一次性输液器统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="outOfficeID"></param>
        /// <returns></returns>
        public DataSet FindYcsyInfo(string startTime, string endTime, string outOfficeID)
        {
            // Construction is outside the try, so only the statistics call below is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules OutStoreManager = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The time range comes before the outbound office here, which is the reverse of
                // FindDzyhpInfo's order.
                return OutStoreManager.FindYcsyInfo(startTime, endTime, outOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #region 投药-->高值耗材
        /// <summary>
        /// 一次性管路 统计（部门、药品。小计）
        /// </summary>
        /// <param name="OfficeID">部门ID</param>
        /// <param name="LEECHDOMNO">高值耗材编码</param>
        /// <param name="StartTime">统计的起始时间</param>
        /// <param name="EndTime">统计的终止时间</param>
        /// <returns></returns>
        public DataSet GetVenaLiquidQueryResult(string OfficeID, string LEECHDOMNO, System.DateTime StartTime, System.DateTime EndTime)
        {
            // The local named OutStoreRoomFacade holds a rules object, not an instance of this
            // class. Its constructor runs outside the try.
            BusinessRules.His.Storeroom.OutStoreRoomRules OutStoreRoomFacade = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // Unlike the string-based statistics methods, this one takes DateTime values.
                // Parsing therefore happens in the caller, and the rules layer receives typed
                // times.
                return OutStoreRoomFacade.GetVenaLiquidQueryResult(OfficeID, LEECHDOMNO, StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条形码号码查询高值耗材库存信息
        /// </summary>
        /// <param name="barcode">条形码</param>
        /// <returns></returns>
        public DataSet GetOutStockByBarCode(string barcode)
        {
            // Construction sits outside the try, so only the barcode lookup is wrapped.
            BusinessRules.His.Storeroom.OutStoreRoomRules outStoreRule = new BusinessRules.His.Storeroom.OutStoreRoomRules();
            try
            {
                // The barcode string is the only key and is forwarded without trimming. Whether an
                // unknown code gives an empty DataSet or an error is decided by the rules layer.
                return outStoreRule.GetOutStockByBarCode(barcode);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
