/*
 * Forwards calls for in-hospital dispensing records, returns and dispensing reports to the
 * business rules layer through one class. The class derives from MarshalByRefObject, so a caller
 * in another application domain can hold a proxy and have each call run where the object lives.
 * Every public method takes the same path: it builds a new InHosSendLeechdomRules, passes its
 * arguments on unchanged and in the same order, and returns the result as it comes back. The class
 * has no fields, so calls share no state here and need no particular order. An exception from
 * building the rules object or from the call is rethrown as a LogonException carrying the original
 * message and exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;

namespace BusinessFacade.His.Pharmacy
{
    /// <summary>
    /// 中药发药表门面实现
    /// </summary>
    public class InHosSendLeechdomFacade : MarshalByRefObject
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public InHosSendLeechdomFacade()
        {
        }


        /// <summary>
        /// 收费配药、配药配药执行。
        /// </summary>
        /// <param name="ds">数据源</param>
        /// <param name="state">查询的状态</param>
        /// <returns></returns>
        public int insertByOfficeNamePharmacyId(DataSet ds, int state, out DateTime sendLeeTime)
        {
            // The facade never assigns sendLeeTime itself. The value the caller sees is whatever
            // the rules method writes into it, and the integer result is handed back unchanged. If
            // the call throws, control leaves through the catch below, so the caller gets no
            // return value.
            try
            {
                // A new rules object is built on every call and dropped afterwards, so nothing
                // from an earlier dispensing run is carried over through this facade.
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.insertByOfficeNamePharmacyId(ds, state, out sendLeeTime);
            }
            catch (Exception e)
            {
                // The rules-layer message is passed as the first argument and the original
                // exception as the second. The type the caller catches is therefore always
                // LogonException, whatever the rules layer actually threw.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Unlike the office/pharmacy variant above, this one has no out time. ds and state reach
        /// the rules layer as given, and its integer result is returned without being checked here.
        /// </summary>
        public int insertByInHosIdPharmacyId(DataSet ds, int state)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.insertByInHosIdPharmacyId(ds, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only the DataSet is forwarded, with no state or operator argument. The facade makes no
        /// check on the integer that comes back, so a caller that needs to tell zero from a
        /// positive count has to test it.
        /// </summary>
        public int insertByInHosIdDetailId(DataSet ds)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.insertByInHosIdDetailId(ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="ds">数据源</param>
        public int insertByApplyId(string applyId, DataSet ds)
        {
            // applyId goes first and ds second, matching the rules signature. A null or empty
            // applyId is not caught here and reaches the rules layer exactly as given.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.insertByApplyId(applyId, ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="entityData">数据源</param>
        public void updateEntity(DataSet entityData)
        {
            // Nothing is returned, so the only sign of failure is the LogonException raised in the
            // catch. A normal return means the rules call finished without throwing.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                inhosSendRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="entityData">数据源</param>
        public void deleteEntity(DataSet entityData)
        {
            // As with updateEntity, success is shown only by returning without an exception. The
            // facade makes no copy of entityData before handing it on.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                inhosSendRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据关键字查询
        /// </summary>
        /// <param name="strKeyValue">关键字</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Overloads are chosen at compile time. An argument whose static type is ArrayList
            // binds to the overload below. A string, a number, or an ArrayList held in an
            // object-typed variable binds here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据关键字查询
        /// </summary>
        /// <param name="KeyValue">关键字</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This overload is picked only when the argument's declared type is ArrayList. The
            // list is forwarded untouched, and the DataSet from the rules layer is returned as is.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This returns a DataSet rather than a count. The four arguments reach the rules method in
        /// the order record set, operateTime, operatorId, sendLeeNum.
        /// </summary>
        public DataSet insertSendLeeEntity(DataSet dsInHosLeechdomRecord,
            DateTime operateTime, string operatorId, string sendLeeNum)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.insertSendLeeEntity(dsInHosLeechdomRecord, operateTime, operatorId, sendLeeNum);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This differs from insertSendLeeEntity only in the last argument, an applyId instead of a
        /// sendLeeNum. Both are strings, so calling one method in place of the other still
        /// compiles, and the mistake would show only in the data written.
        /// </summary>
        public DataSet insertSendLeeByApplyId(DataSet dsInHosLeechdomRecord,
            DateTime operateTime, string operatorId, string applyId)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.insertSendLeeByApplyId(dsInHosLeechdomRecord, operateTime, operatorId, applyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据关键字查询
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <param name="strDetailID"></param>
        /// <returns></returns>
        public DataSet QuerySendMedicineInfoByHosID(string strInHosID, string strDetailID)
        {
            // Both identifiers are strings, taken in the order inpatient id then detail id.
            // Passing them reversed compiles without error, so this order has to stay aligned with
            // the rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.QuerySendMedicineInfoByHosID(strInHosID, strDetailID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 依据关键字查询
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <returns></returns>
        public DataSet QuerySendMedicineDetailIDByHosID(string strInHosID)
        {
            // Only the inpatient id is taken. The facade does no filtering and no handling of an
            // empty result, so an id with no records gives back whatever the rules method returns
            // for it.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.QuerySendMedicineDetailIDByHosID(strInHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 依据关键字查询
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <returns></returns>
        public DataSet GetDetailIdByInhosId(string strInHosID)
        {
            // The signature is the same single string as QuerySendMedicineDetailIDByHosID, but the
            // call goes to a different rules method. Which of the two a caller picks decides which
            // query runs.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetDetailIdByInhosId(strInHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 中药退药
        /// </summary>
        /// <param name="ds">数据源</param>
        /// <param name="strOP">操作员</param>
        /// <returns></returns>
        public int ReturnInHosMedicine(DataSet ds, string strOP)
        {
            // This two-argument overload passes no operateTime, so any time stamped on the return
            // is decided inside the rules layer. The overload below lets the caller supply that
            // time.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.ReturnInHosMedicine(ds, strOP);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 中药退药
        /// </summary>
        /// <param name="ds">数据源</param>
        /// <param name="strOP">操作员</param>
        /// <returns></returns>
        public int ReturnInHosMedicine(DataSet ds, string strOP, DateTime operateTime)
        {
            // A DateTime third argument selects this overload. ds, strOP and operateTime are
            // forwarded in that order, and the integer result is returned unchanged.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.ReturnInHosMedicine(ds, strOP, operateTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询退药信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="operatorOfficeId"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomInfo(string inHosId, string operatorOfficeId)
        {
            // There are three FindReturnLeechdomInfo overloads, told apart only by taking one, two
            // or three strings. Adding or dropping an argument at a call site switches to another
            // rules query instead of failing to compile.
            try
            {
                // The two strings go on positionally as inHosId, then operatorOfficeId.
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindReturnLeechdomInfo(inHosId, operatorOfficeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询退药信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomInfo(string inHosId)
        {
            // The single-argument form forwards inHosId alone, so no office value reaches the
            // rules call.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindReturnLeechdomInfo(inHosId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据登记号查询_不区分科室
        /// </summary>
        /// <param name="operatorOfficeId"></param>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomDetailId(string inHosId, string operatorOfficeId)
        {
            // Two strings bind here and a single string binds to the overload below. The arguments
            // are passed positionally in the declared order: inHosId, then operatorOfficeId.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindReturnLeechdomDetailId(inHosId, operatorOfficeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据登记号查询_区分科室
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomDetailId(string inHosId)
        {
            // Forwards inHosId to the one-parameter rules overload of the same name and returns
            // its DataSet unchanged.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindReturnLeechdomDetailId(inHosId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据登记号ID和检验单号查询未退药数据
        /// </summary>
        public DataSet FindReturnLeechdomInfo(string strInHosID, string strDetailID, string operatorOfficeId)
        {
            // Three strings bind to this overload. They are passed as inpatient id, detail id,
            // office id, and all three are strings, so a slip in order is not caught by the
            // compiler.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindReturnLeechdomInfo(strInHosID, strDetailID, operatorOfficeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据登记号ID和检验单号查询未退药数据
        /// </summary>
        public DataSet FindReturnLeechdom(string strInHosID, string strDetailID)
        {
            // This name lacks the Info suffix and reaches a separate rules method. Calling
            // FindReturnLeechdomInfo with the same two strings would instead bind to its (inHosId,
            // operatorOfficeId) overload and treat the second value as an office id.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindReturnLeechdom(strInHosID, strDetailID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据登记号ID和检验单号查询出药信息
        /// </summary>
        public DataSet GetReportData(string inHosId, string detailAccountId)
        {
            // inHosId and detailAccountId are forwarded positionally. The DataSet goes back as the
            // rules layer built it, with no reshaping for the report here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetReportData(inHosId, detailAccountId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询出药信息
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID)
        {
            // There are three GetReportDataByApplyID overloads: applyID alone, with a sendLeeTime,
            // or with sendLeeTime plus an integer leaveHosLeechdom. The argument list at the call
            // site picks the rules overload of the same shape.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetReportDataByApplyID(applyID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据查询配药门诊/住院/医嘱类型/出药状态查询科室出药情况信息
        /// </summary>
        /// <param name="sendTime"></param>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindOfficeReportInfo(DateTime sendTime, string officeId, string pharmacyId, int state)
        {
            // state is an int passed through with no range check, so any value the caller gives,
            // including zero or a negative, reaches the rules layer.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeReportInfo(sendTime, officeId, pharmacyId, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询长期+临时医嘱
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="DetailID"></param>
        /// <returns></returns>
        public DataSet QueryInHosSendLeechdomByDetailID(string InHosID, string DetailID)
        {
            // InHosID and DetailID are forwarded in that order to the rules method of the same
            // name. An empty result is returned as is, not turned into null or an exception.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.QueryInHosSendLeechdomByDetailID(InHosID, DetailID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 长期医嘱标签打印_1区分科室_2含有口服药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetLongTermMedOrdNoKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // This and the next six label and oral-drug methods share one signature, three strings
            // (inHosId, detailAccountId, CurrentInhosMark). They differ only in the rules method
            // called, so the method name alone selects the query.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                // CurrentInhosMark is handed over as a string, without parsing or validation, so
                // its accepted values are set by the rules layer.
                return inhosSendRules.GetLongTermMedOrdNoKouFuData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 临时医嘱标签打印_1区分科室_2含有口服药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetTempMedOrdNoKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // This is the temporary-order counterpart to the method above. The same three strings
            // are forwarded, but to a different rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetTempMedOrdNoKouFuData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 长期医嘱标签打印_1区分科室_2仅含有口服药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetLongTermMedOrdOnlyKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // The arguments match the other label methods exactly, and the choice between the
            // NoKouFu, OnlyKouFu and unfiltered variants is made only by which method the caller
            // invokes.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetLongTermMedOrdOnlyKouFuData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 临时医嘱标签打印_1区分科室_2仅含有口服药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetTempMedOrdOnlyKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // The three strings are passed unchanged to the temporary-order OnlyKouFu rules
            // method, and its DataSet comes back directly.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetTempMedOrdOnlyKouFuData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 长期医嘱标签打印_1区分科室_2不要求过滤口服药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetLongTermMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // The long-term variant without the oral-drug split. The forwarding pattern is the
            // same as its siblings, with only the rules target different.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetLongTermMedOrdData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 临时医嘱标签打印_1区分科室_2不要求过滤口服药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetTempMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // The temporary-order variant without the oral-drug split. It reuses the three-string
            // argument shape, so callers can switch between the label methods without changing
            // their arguments.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetTempMedOrdData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按登记号查询口服药信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetKouFuMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // This is the last of the seven three-string label methods in this block. Its
            // arguments go to GetKouFuMedOrdData in the rules layer in the same order.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetKouFuMedOrdData(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按日期及科室查询药品信息
        /// </summary>
        /// <param name="sendLeeTime"></param>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet GetOfficeSendLeechdomInfo(DateTime sendLeeTime, string officeId, string pharmacyId, int state)
        {
            // The parameter shape (DateTime, office, pharmacy, int state) is the same as
            // FindOfficeReportInfo, but the call reaches a different rules method. The two are
            // interchangeable at compile time and not in the results they return.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetOfficeSendLeechdomInfo(sendLeeTime, officeId, pharmacyId, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查找发药的记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomInfo(DateTime startTime, DateTime endTime, int state)
        {
            // This class has four FindSendLeechdomInfo overloads: (DateTime, DateTime, int),
            // (string, string, DateTime), (string) and (string, string, string). A call with two
            // DateTime values and an int lands here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomInfo(startTime, endTime, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查询_费用性质查询
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomMedicareID">费用性质</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns></returns>
        public DataSet GetLeechdomMedicareInfo(string startTime, string endTime, string leechdomMedicareID, string pharmacyId)
        {
            // The start and end times arrive as strings and are handed over exactly as received.
            // No parsing happens here, so the format rules belong to the rules layer.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetLeechdomMedicareInfo(startTime, endTime, leechdomMedicareID, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查询_毒剧麻查询
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomToxicty">毒剧麻查询</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns></returns>
        public DataSet GetLeechdomToxictySortInfo(string startTime, string endTime, string leechdomToxicty, string pharmacyId)
        {
            // Same four-string shape as GetLeechdomMedicareInfo, with the third string taken as a
            // toxicity category instead of a cost category. The compiler cannot tell the two apart
            // by arguments, only by method name.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetLeechdomToxictySortInfo(startTime, endTime, leechdomToxicty, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查询_药品查询
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomSource">药品查询</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns></returns>
        public DataSet GetLeechdomSourceSortInfo(string startTime, string endTime, string leechdomSource, string pharmacyId)
        {
            // This completes the trio of four-string range queries. The third string is forwarded
            // as leechdomSource, and pharmacyId stays last in every one of the three.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetLeechdomSourceSortInfo(startTime, endTime, leechdomSource, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查找发药的记录
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // The pharmacy comes first, then a string start and a DateTime end.
            // FindSendLeechdomInfo(p, s, DateTime.Now) binds here, while passing a string as the
            // third argument selects the (startTime, endTime, pharmacyId) overload further down.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段合计发药数量
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // This uses the same unusual mix as the overload above: a string start time and a
            // DateTime end time. Callers must convert only the end value to DateTime for this to
            // compile.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查询科室点滴的数量
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sumState">汇总状态</param>
        /// <returns></returns>
        public DataSet FindOfficeInfusionSum(string officeId, string pharmacyId,
            DateTime startTime, DateTime endTime, bool sumState)
        {
            // sumState is forwarded as given. The facade does not branch on it, so both the summed
            // and unsummed forms come from the one rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeInfusionSum(officeId, pharmacyId, startTime, endTime, sumState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查询所有科室点滴的数量
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isFirst"></param>
        /// <returns></returns>
        public DataSet FindAllOfficeInfusionSum(string pharmacyId,
            DateTime startTime, DateTime endTime, bool isFirst)
        {
            // isFirst is passed on unchanged, together with the pharmacy and the DateTime range.
            // Any difference between a first and a later call is decided by the rules layer, since
            // the facade keeps no record of earlier calls.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindAllOfficeInfusionSum(pharmacyId, startTime, endTime, isFirst);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段及科室点滴配置的药品合并数量查询_调入科室
        /// </summary>
        /// <param name="sendDate"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindOfficeSendLeeInfo(DateTime sendDate, string pharmacyId)
        {
            // FindOfficeSendLeeInfo has two overloads, (DateTime, string) here and (string) below.
            // A date plus pharmacy selects this one.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeSendLeeInfo(sendDate, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按发送点滴的号查询。
        /// </summary>
        /// <param name="officeSendLeeNum"></param>
        /// <returns></returns>
        public DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
        {
            // A single string binds to this overload. It is forwarded as the office send number
            // and the DataSet is returned unchanged.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeSendLeeInfo(officeSendLeeNum);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取科室点滴编号
        /// 存储过程：sp_CreateOfficeSendLeechdomNum
        /// </summary>
        /// <returns></returns>
        public string FindInHosOfficeSendLeeNum()
        {
            // Takes no input and returns a string straight from the rules layer. Each call uses a
            // new rules object and the facade holds no counter, so any numbering sequence is kept
            // outside this class.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindInHosOfficeSendLeeNum();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  获取登记号点滴编号
        /// 存储过程：sp_CreateInHosIdSendLeechdomNum
        /// </summary>
        /// <returns></returns>
        public string FindInHosInHosIdSendLeeNum()
        {
            // Works like FindInHosOfficeSendLeeNum: no arguments, a fresh rules object, and the
            // string returned as is. Two calls in a row go through separate rules instances.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindInHosInHosIdSendLeeNum();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 获取登记号发药号
        /// </summary>
        /// <returns></returns>
        public string FindInHosDetailIdSendLeeNum()
        {
            // A third parameterless number getter. Its result is passed back untouched, so an
            // empty or null string from the rules layer reaches the caller unchanged.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindInHosDetailIdSendLeeNum();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询出药信息
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID,DateTime sendLeeTime)
        {
            // The two-argument GetReportDataByApplyID overload. A DateTime second argument selects
            // it, and both values are forwarded in order.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                // Only the rules overload with the matching (string, DateTime) shape is called.
                // The leaveHosLeechdom form lower down is a separate path.
                return inhosSendRules.GetReportDataByApplyID(applyID,sendLeeTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询当日药房汇总病区和门诊科室发药人员确认
        /// </summary>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime)
        {
            // There are two FindLeechdomStatisticInfo overloads, and the presence of an endTime
            // picks between them. With only operatorId and startTime this one runs.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindLeechdomStatisticInfo(operatorId, startTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询病区和门诊科室发药人员确认区间汇总
        /// </summary>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime,DateTime endTime)
        {
            // Adding endTime selects this overload. All three values go to the rules method of the
            // same shape, with operatorId first.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindLeechdomStatisticInfo(operatorId, startTime,endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询_病区发药汇总表
        /// </summary>
        /// <param name="sendTime"></param>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindOfficeBYDReportInfo(DateTime sendTime, string officeId, string pharmacyId, int state)
        {
            // This matches FindOfficeReportInfo and GetOfficeSendLeechdomInfo in parameters but
            // calls another rules method. The int state is again passed without checks.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeBYDReportInfo(sendTime, officeId, pharmacyId, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询_病区发药汇总表明细
        /// </summary>
        /// <param name="officeSendLeeNum"></param>
        /// <returns></returns>
        public DataSet FindOfficeBYDSendLeeInfo(string officeSendLeeNum)
        {
            // Takes only the office send number, like FindOfficeSendLeeInfo(string), but reaches a
            // separate rules query.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeBYDSendLeeInfo(officeSendLeeNum);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 收费配药，配药员配药统计_药品汇总表
        /// </summary>
        /// <param name="statDateTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindDaySaleStatReportInfo(DateTime statDateTime, string pharmacyId)
        {
            // statDateTime and pharmacyId are forwarded in that order, and the rules layer's
            // DataSet comes back with no change here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindDaySaleStatReportInfo(statDateTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按发送单号查
        /// </summary>
        /// <param name="sendLeeNum"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomInfo(string sendLeeNum)
        {
            // A single string binds to this FindSendLeechdomInfo overload, so passing a sendLeeNum
            // alone cannot reach any of the three range-based versions.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                // The send number is the only value passed on. The facade does not trim or check
                // it.
                return inhosSendRules.FindSendLeechdomInfo(sendLeeNum);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Forwards a sendLeeNum to the rules layer's reprint query and returns its DataSet
        /// unchanged. It takes the same single string as FindSendLeechdomInfo(string) but reaches a
        /// separate rules method.
        /// </summary>
        public DataSet FindSendLeeReprintInfo(string sendLeeNum)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeeReprintInfo(sendLeeNum);
            }
            catch (Exception e)
            {
                // The same wrapping as every other method in this class, so a reprint failure
                // reaches the caller as a LogonException.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按时间段查找发药的记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomInfo(string startTime, string endTime, string pharmacyId)
        {
            // Three strings bind here, in the order startTime, endTime, pharmacyId. That is the
            // reverse of the pharmacy-first overload above, which needs a DateTime last.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomInfo(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询科室发药单统计
        /// </summary>
        /// <param name="officeSendLeeNum"></param>
        /// <param name="leechdomSource"></param>
        /// <param name="execType"></param>
        /// <returns></returns>
        public DataSet FindOfficeSendLeeSumInfo(string officeSendLeeNum, string leechdomSource,string execType)
        {
            // FindOfficeSendLeeSumInfo and FindOfficeSendLeeDetailInfo below take the same three
            // strings. The method name alone picks between the summary and detail queries.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeSendLeeSumInfo(officeSendLeeNum, leechdomSource, execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询科室发药单统计
        /// </summary>
        /// <param name="officeSendLeeNum"></param>
        /// <param name="leechdomSource"></param>
        /// <param name="execType"></param>
        /// <returns></returns>
        public DataSet FindOfficeSendLeeDetailInfo(string officeSendLeeNum, string leechdomSource,string execType)
        {
            // This forwards exactly the same three strings as the Sum method above, to the rules
            // method of the matching name.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeSendLeeDetailInfo(officeSendLeeNum, leechdomSource, execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 汇总金额
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetOfficeAndMoney(string officeid, string starttime, string endtime)
        {
            // officeid, starttime and endtime are passed as strings in that order. The facade does
            // no date handling, so the strings reach the rules layer as typed.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetOfficeAndMoney(officeid, starttime, endtime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 汇总金额明细
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetOfficeAndMoneyList(string officeid, string starttime, string endtime)
        {
            // This is the list counterpart of GetOfficeAndMoney, with the same three strings and a
            // different rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetOfficeAndMoneyList(officeid, starttime, endtime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 按时间段，药品分类统计查询药品销售数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindLeechdomSaleSumByLeechdomClass(string startTime, string endTime, string pharmacyId)
        {
            // The string time range plus pharmacyId go straight to the rules layer. This shape,
            // three strings in the order start, end, pharmacy, repeats through the next several
            // statistics methods.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindLeechdomSaleSumByLeechdomClass(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，药品分类统计查询药品销售数据 By 科室
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomSaleSumByLeechdomClass(string startTime, string endTime, string pharmacyId)
        {
            // Same three-string input as the method above. The by-office variant is chosen only by
            // the method name.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeLeechdomSaleSumByLeechdomClass(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 按时间段，医生姓名统计查询药品销售数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindAllDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // FindAllDoctorLeechdomSum has two overloads: three strings here, or three strings
            // plus a condition string and an int state further down. The extra pair selects the
            // longer form.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindAllDoctorLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，医生姓名统计查询药品销售数量_门诊
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindClinicDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // This is the three-string outpatient form. Supplying condition and state as well
            // binds to the five-argument overload instead.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindClinicDoctorLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，医生姓名统计查询药品销售数量_住院
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindInHosDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // This is the three-string inpatient form, forwarding to the rules overload of the
            // same shape.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindInHosDoctorLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按科室及药品类型，统计一段时间出药药品的使用比例
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomUsePercent(string startTime, string endTime, string leechdomClass)
        {
            // The third string is leechdomClass, not a pharmacy id as in the neighbouring methods.
            // A pharmacy id passed here by mistake would still compile.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeLeechdomUsePercent(startTime, endTime, leechdomClass);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按年月查找汇总数据
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房名称</param>
        /// <param name="reciprocity">是否互斥_药品类型</param>
        /// <returns></returns>
        public DataSet FindLeechdomSaleSumByReciprocity(string startTime, string endTime, string pharmacyId, string reciprocity)
        {
            // Four strings, with reciprocity last. All of them are forwarded without conversion.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindLeechdomSaleSumByReciprocity(startTime, endTime, pharmacyId, reciprocity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段查找统计药品销售数据根据实验互斥_药品
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="reciprocity"></param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomSaleSumByReciprocity(string startTime, string endTime, string pharmacyId, string reciprocity,string type)
        {
            // This has the same four strings as FindLeechdomSaleSumByReciprocity plus a fifth,
            // type. It is a different method name, not an overload, so the two cannot be confused
            // by argument count alone.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeLeechdomSaleSumByReciprocity(startTime, endTime, pharmacyId, reciprocity, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，药品编号统计药品销售数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindLeechdomSaleSum(string startTime, string endTime, string pharmacyId, string strLeechdomNo)
        {
            // strLeechdomNo is the fourth string and is passed on as is. An empty value is not
            // turned into null here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindLeechdomSaleSum(startTime, endTime, pharmacyId, strLeechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，药品编号统计药品 科室销售数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomSaleSumByLeechdomNo(string startTime, string endTime, string pharmacyId, string leechdomNo,string type)
        {
            // leechdomNo and type follow the time range and pharmacy. All five are strings and are
            // forwarded positionally.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindOfficeLeechdomSaleSumByLeechdomNo(startTime, endTime, pharmacyId, leechdomNo, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，医生姓名统计查询药品销售数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public DataSet FindAllDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // The five-argument overload. condition and state travel with the time range and
            // pharmacy to the matching rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindAllDoctorLeechdomSum(startTime, endTime, pharmacyId, condition, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，医生姓名统计查询药品销售数量_门诊
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public DataSet FindClinicDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // This is the outpatient form with condition and an int state. The int is the only
            // non-string argument, and that is what makes the call bind here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindClinicDoctorLeechdomSum(startTime, endTime, pharmacyId, condition, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按时间段，医生姓名统计查询药品销售数量_住院
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public DataSet FindInHosDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // This is the inpatient form with condition and state, mirroring the two overloads
            // above in argument order.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindInHosDoctorLeechdomSum(startTime, endTime, pharmacyId, condition, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量By发药科室
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSum(string startTime, string endTime)
        {
            // FindSendLeechdomSum has four overloads: two strings, four strings, three strings,
            // and a DateTime version with three bools. Two strings bind here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSum(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSum(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // Four strings bind here, ordered startTime, endTime, pharmacyId, officeId, and are
            // forwarded in that order.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSum(startTime, endTime, pharmacyId, officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量By药房
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // Three strings select this overload. Dropping officeId from a four-string call lands
            // here instead of failing to compile.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品信息By发药科室
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime)
        {
            // FindSendLeechdomList mirrors the string overloads of FindSendLeechdomSum: two, four
            // or three strings. This is the two-string form.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomList(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // Four strings: time range, pharmacy, office. They are passed positionally to the
            // rules overload with the same arity.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomList(startTime, endTime, pharmacyId, officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime, string pharmacyId)
        {
            // The three-string form, without officeId. It is chosen purely by argument count.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomList(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按库房号查询药品数据
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindStoreroomLeechdomInfo(string storeroomId)
        {
            // storeroomId is the only input. The rules layer's DataSet, empty or not, is returned
            // directly.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindStoreroomLeechdomInfo(storeroomId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询出药信息
        /// </summary>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime,string leechdomSource)
        {
            // There are three FindSumApplyIdSendLeeInfo overloads: (string, DateTime), (string,
            // DateTime, string) and (string, DateTime, int). A string third argument binds here,
            // while an int binds to the leaveHosLeechdom form in the region below.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSumApplyIdSendLeeInfo(applyId, sendTime,leechdomSource);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询出药信息
        /// </summary>
        public DataSet FindJmdSumApplyIdSendLeeInfo(string applyId, DateTime sendTime)
        {
            // Takes applyId and sendTime only and forwards both to a separately named rules
            // method, not to an overload of FindSumApplyIdSendLeeInfo.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindJmdSumApplyIdSendLeeInfo(applyId, sendTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  查询药品销售明细
        /// </summary>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime,string EndTime,string Pharmacyid)
        {
            // Four strings: drug number, start, end, pharmacy. The drug number is first here,
            // unlike most statistics methods in this class, where the time range leads.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindAllSendLeeDetailInfo(LeechdomNo, StartTime, EndTime, Pharmacyid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询打印信息
        /// </summary>
        public DataSet FindApplyIdOfficeBedIdSendLeeInfo(string applyID, DateTime sendLeeTime)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindApplyIdOfficeBedIdSendLeeInfo(applyID, sendLeeTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  查询药品销售金额
        /// </summary>
        public DataSet FindAmountForMediSale(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            // Its parameter list is identical to FindAllSendLeeDetailInfo. Only the method name
            // separates the amount query from the detail query.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindAmountForMediSale(LeechdomNo, StartTime, EndTime, Pharmacyid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据查询状态查询科室出药和退药情况信息
        /// 查询药品明细
        /// </summary>
        public DataSet GetOfficeDaShuYeSendLeechdomInfo(string officeSendNum, DateTime sendLeeTime, string officeId,
            string pharmacyId, int state, int execType)
        {
            // state and execType are adjacent ints, so swapping them still compiles. The facade
            // forwards them in the declared order without checking either value.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetOfficeDaShuYeSendLeechdomInfo(officeSendNum, sendLeeTime, officeId, pharmacyId, state, execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品汇总数据
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="sendTime"></param>
        /// <returns></returns>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime)
        {
            // The two-argument FindSumApplyIdSendLeeInfo, with no leechdomSource and no
            // leaveHosLeechdom. It is picked when only applyId and sendTime are given.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSumApplyIdSendLeeInfo(applyId, sendTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询出药信息
        /// </summary>
        public DataSet FindApplyIdSendLeeInfo(string applyId)
        {
            // applyId alone is forwarded. There is no time argument, unlike the Sum variants.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindApplyIdSendLeeInfo(applyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Six strings are forwarded in the order officeid, pharmacyid, starttime, endtime,
        /// staType, officeType. Since all are strings, reordering at a call site compiles silently
        /// and changes which value the rules layer sees in each position.
        /// </summary>
        public DataSet NonOralLeechdomStatic(string officeid, string pharmacyid, string starttime, string endtime, string staType,string officeType)
        {
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.NonOralLeechdomStatic(officeid, pharmacyid, starttime, endtime, staType, officeType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        #region 包含带量集中采购药品

        /// <summary>
        /// 依据申请id 查询打印信息
        /// </summary>
        public DataSet FindApplyIdOfficeBedIdSendLeeInfo(string applyID, DateTime sendLeeTime, int leaveHosLeechdom)
        {
            // Adding an int leaveHosLeechdom selects this overload over the (string, DateTime) one
            // above. All three values reach the rules method unchanged.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindApplyIdOfficeBedIdSendLeeInfo(applyID, sendLeeTime, leaveHosLeechdom);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药品汇总数据
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="sendTime"></param>
        /// <returns></returns>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, int leaveHosLeechdom)
        {
            // An int third argument binds here, whereas a string third argument binds to the
            // leechdomSource overload. For example, FindSumApplyIdSendLeeInfo(id, t, 1) comes here
            // and FindSumApplyIdSendLeeInfo(id, t, "1") goes to the other.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSumApplyIdSendLeeInfo(applyId, sendTime, leaveHosLeechdom);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询出药信息
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID, DateTime sendLeeTime, int leaveHosLeechdom)
        {
            // This is the third GetReportDataByApplyID overload, chosen when the int
            // leaveHosLeechdom is supplied after the DateTime.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetReportDataByApplyID(applyID, sendLeeTime, leaveHosLeechdom);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药房浏览药品
        /// 住院环节结账五日完成批号药品的信息
        /// </summary>
        public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
        {
            // pharmacyId and operatorId are forwarded as given. The facade adds no date limit of
            // its own.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindEnd5SendLeechdomInfo(pharmacyId, operatorId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 统计发药药品数量_自制剂
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime)
        {
            // FindSendSelfLeechdomSum has four overloads with two, four, three and six strings.
            // Two strings, the time range alone, bind here.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendSelfLeechdomSum(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量_自制剂
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // Four strings bind here: time range, pharmacy, office.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendSelfLeechdomSum(startTime, endTime, pharmacyId, officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量_自制剂
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            // Three strings bind here, giving the time range plus pharmacy, with no office value.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendSelfLeechdomSum(startTime, endTime, pharmacyId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量_自制剂_（"统计方式", "药房", "科室", "开方医生或是全部")
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="statType"></param>
        /// <param name="pharmacyID"></param>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType, string pharmacyID, string officeID, string doctorID)
        {
            // Six strings: the time range, then statType, pharmacyID, officeID and doctorID.
            // statType comes before the pharmacy here, unlike the shorter overloads, so the
            // argument positions do not line up across the four forms.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendSelfLeechdomSum(startTime, endTime, statType, pharmacyID, officeID, doctorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计发药药品数量
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyID"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSum(DateTime startTime, DateTime endTime, string pharmacyID, string officeID,bool isRecipeNumber,bool IsSendTime,bool IsSendLeechdom)
        {
            // The only FindSendLeechdomSum overload with DateTime bounds and three bools. The
            // bools are adjacent and of the same type, so their order at the call site has to
            // match isRecipeNumber, IsSendTime, IsSendLeechdom exactly.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSum(startTime, endTime, pharmacyID, officeID, isRecipeNumber, IsSendTime, IsSendLeechdom);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药房药品统计报表By科室
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSaleTotalByExecOffice(DateTime startTime, DateTime endTime)
        {
            // Takes a DateTime range with no pharmacy or office filter, and forwards both bounds
            // unchanged.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSaleTotalByExecOffice(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药房药品统计报表By病区
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomSaleTotalByBillOffice(DateTime startTime, DateTime endTime)
        {
            // Same DateTime-only inputs as the method above, sent to the rules method named for
            // the billing office instead of the executing office.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendLeechdomSaleTotalByBillOffice(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 临时医嘱标签打印_通用_带单味药
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="detailAccountId"></param>
        /// <param name="CurrentInhosMark"></param>
        /// <returns></returns>
        public DataSet GetTempMedOrdDataByInHosID(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // Shares the three-string signature of the other label methods higher up and forwards
            // to its own rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.GetTempMedOrdDataByInHosID(inHosId, detailAccountId, CurrentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品汇总数据_区分执行窗口
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="sendTime"></param>
        /// <returns></returns>
        public DataSet SyyFindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime,string leechdomSource,string execType)
        {
            // Four values: applyId, sendTime, leechdomSource, execType. The two trailing strings
            // are passed in that order, and execType goes through as a string without checks.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.SyyFindSumApplyIdSendLeeInfo(applyId, sendTime, leechdomSource, execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询药品明细_区分执行窗口
        /// </summary>
        public DataSet SyyFindApplyIdSendLeeInfo(string applyId, DateTime sendTime, string leechdomSource, string execType)
        {
            // This is the detail counterpart of SyyFindSumApplyIdSendLeeInfo, with the same four
            // arguments and a different rules method.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.SyyFindApplyIdSendLeeInfo(applyId, sendTime, leechdomSource,execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药品汇总数据_点滴药品_区分执行窗口
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="sendTime"></param>
        /// <returns></returns>
        public DataSet SyyFindJmdSumApplyIdSendLeeInfo(string applyId, DateTime sendTime,string execType)
        {
            // This drops leechdomSource compared with the Sum method above and keeps applyId,
            // sendTime and execType, forwarding them in that order.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.SyyFindJmdSumApplyIdSendLeeInfo(applyId, sendTime,execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据申请id 查询点滴药品明细_区分执行窗口
        /// </summary>
        public DataSet SyyFindJmdApplyIdSendLeeInfo(string applyId, DateTime sendTime, string execType)
        {
            // Same three arguments as SyyFindJmdSumApplyIdSendLeeInfo, routed to the matching
            // detail query.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.SyyFindJmdApplyIdSendLeeInfo(applyId, sendTime, execType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 门诊输液汇总（20130321增加过滤了撤销状态的药品实现和点滴的汇总，以及引申出来的打印、统计方法
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindSendInfusionSummary(string startTime, string endTime, string pharmacyId, string officeId)
        {
            // Four strings: start, end, pharmacy, office. They are forwarded positionally, and the
            // summary DataSet comes back untouched.
            try
            {
                InHosSendLeechdomRules inhosSendRules = new InHosSendLeechdomRules();
                return inhosSendRules.FindSendInfusionSummary(startTime, endTime, pharmacyId, officeId);
            }
            catch (Exception e)
            {
                // As elsewhere in the class, whatever the rules call throws is rethrown here as a
                // LogonException built from its message and the original exception.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
