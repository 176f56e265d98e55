/*
 * Gives callers one entry point for work on orders handled by LongTermMedOrdRules: creating,
 * updating, deleting, stopping and voiding orders, looking them up by key or case, and running
 * queries over time ranges, offices and patients. Each method builds a new LongTermMedOrdRules,
 * forwards its arguments unchecked and in the same order, and returns whatever that object
 * returns. The class keeps no fields, so calls share no state here. Any ordering between calls,
 * such as querying before stopping, is left to the caller and the rules layer. Every exception is
 * rethrown as LogonException, with the original message and the original exception as
 * InnerException.
 */
using System;
using System.Data;

using BusinessRules.His;
using BusinessRules.His.Doctor;
using EntityData.His;
using EntityData.His.Doctor;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// 描述医嘱：长期医嘱
    /// </summary>
    public class LongTermMedOrdFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public LongTermMedOrdFacade()
        {

        }
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void insertEntity(DataSet entityData, string inHosOfficeID, string OperatorID)
        {
            // inHosOfficeID and OperatorID travel with the DataSet, so the rules layer receives
            // them alongside the rows. Neither is checked for null or empty here.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.insertEntity(entityData, inHosOfficeID, OperatorID);
            }
            catch (Exception ex)
            {

                // Any failure, including a null DataSet rejected further down, reaches the caller
                // as LogonException. The original type can only be reached through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void updateEntity(DataSet entityData, string inHosOfficeID)
        {
            // Unlike insertEntity, no operator ID is passed, only the office ID next to the
            // DataSet.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.updateEntity(entityData, inHosOfficeID);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void deleteEntity(DataSet entityData)
        {
            // Only the DataSet is forwarded. At this layer, delete takes no office or operator
            // argument.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过主键字段返回一条记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // C# overload resolution picks this overload when the argument's static type is not
            // ArrayList. For example, an ArrayList stored in an object variable lands here, not in
            // the ArrayList overload below.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload is chosen when the caller's argument is statically typed ArrayList,
            // and the list goes to the rules' matching overload. An empty list is forwarded
            // unchanged.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据药品ID得到药品信息
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public DataSet FindItemData(string itemid)
        {
            // itemid is forwarded without trimming or validation, so an empty string reaches the
            // rules layer as it is.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindItemData(itemid);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 处理医嘱价格
        /// </summary>
        public DataSet SetLongTermMedOrdPrice(DataSet entityData)
        {
            // Callers should keep the returned DataSet. This method only passes entityData on and
            // hands back whatever the rules return.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.SetLongTermMedOrdPrice(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号查询科室出院未计费的病人列表信息
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <returns>列配置的病人姓名、科室、住院号等病人信息</returns>
        public DataSet FindInHosNonAccountBalancePatientInfo(string InHosNo)
        {
            // The lookup value is forwarded as given, and the patient list the rules build is
            // returned without change.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindInHosNonAccountBalancePatientInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院病历号查询该病历的所有医嘱
        /// </summary>
        /// <returns>返回DataSet</returns>
        public DataSet FindAllMedOrdByInHosID(string InHosID)
        {
            // FindAllMedOrdByInHosID, FindMedOrdByInHosID and FindAllByInHosID all take one string
            // and call different rules methods. Choosing one over another changes which query
            // runs, not how the argument is handled.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindAllMedOrdByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据病历号查找当前的所有的医嘱信息(含子医嘱)
        /// </summary>
        /// <param name="InHosID">病历号</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosID(string InHosID)
        {
            // Single-argument form. The overload below adds the IsApplication filter and calls the
            // matching rules overload.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据病历号和是否科室确认查找当前的所有的医嘱信息(含子医嘱)
        /// </summary>
        /// <param name="InHosID">病历号</param>
        /// <param name="IsApplication">是否已经提交（0，不过滤   1，已提交   -1，没有提交）</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosID(string InHosID, int IsApplication)
        {
            // IsApplication is not range-checked here, so a value outside the listed set, such as
            // 2, reaches the rules layer unchanged.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdByInHosID(InHosID, IsApplication);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据病历和是否已经审核的信息查找医嘱信息
        /// </summary>
        /// <param name="InHosID">病历号</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosIDAffirm(string InHosID)
        {
            // Handles its argument like FindMedOrdByInHosID does; only the rules method called
            // differs.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdByInHosIDAffirm(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据病历号和是否科室确认查找该病历审核的医嘱信息(含子医嘱)
        /// </summary>
        /// <param name="InHosID">病历号</param>
        /// <param name="IsApplication">是否已经提交（0，不过滤   1，已提交   -1，没有提交）</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosIDAffirm(string InHosID, int IsApplication)
        {
            // As in FindMedOrdByInHosID(string, int), the int is forwarded untouched. For example,
            // -1 goes down exactly as -1.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdByInHosIDAffirm(InHosID, IsApplication);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据病历号查找当前医嘱审核状态（含子医嘱）
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindMedOrdInfoAffirm(string InHosID)
        {
            // Returns the rules' DataSet directly. A failure there is wrapped as in every other
            // method.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdInfoAffirm(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Forwards InHosID to FindLongMedOrdNotAffirm on a new rules object and returns the
        /// DataSet unchanged. Like the other lookups, it does no checking of its own.
        /// </summary>
        public DataSet FindLongMedOrdNotAffirm(string InHosID)
        {
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindLongMedOrdNotAffirm(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 更新保存医嘱是否提交执行的标志
        /// </summary>
        /// <param name="entityData">被更新的数据集</param>
        public int UpdateNotIsAffirmEntity(DataSet entityData)
        {
            // The int from the rules layer is returned as it is. This method gives it no meaning
            // of its own, so callers must read it by the rules' definition.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.UpdateNotIsAffirmEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新首日医嘱信息
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public int UpdateFirstExecEntity(DataSet entityData)
        {
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.UpdateNotIsAffirmEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询病历号下可以停止的所有长期医嘱
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindMedOrdForStop(string InHosID)
        {
            // Nothing in this class ties this query to StopMedOrd or stopActive, so a caller may
            // stop orders without calling it first.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdForStop(InHosID);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 医嘱停止
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        /// <param name="OperatorNo">操作员编号</param>
        public void StopMedOrd(DataSet entityData, string OperatorNo)
        {
            // OperatorNo is forwarded with the DataSet. A normal return only means the rules call
            // did not throw.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.StopMedOrd(entityData, OperatorNo);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        ///   未审核医嘱查询,根据住院病历号查找其全部未审核医嘱信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindMedOrdNotExec(string InHosID)
        {
            // Like the other single-string lookups, it passes the key straight through and returns
            // the rules' result as built.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdNotExec(InHosID);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///   查找所有未执行医嘱信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindNonExecMedOrd(string InHosID, int CurrentInHosMark, DateTime dt)
        {
            // CurrentInHosMark and dt are forwarded unchanged. DateTime is a value type, so dt can
            // never be null, but a default such as DateTime.MinValue still reaches the rules layer
            // if the caller leaves it unset.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindNonExecMedOrd(InHosID, CurrentInHosMark, dt);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院病历号查询医嘱信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindAllByInHosID(string InHosID)
        {
            // Another case-keyed lookup. The argument and the result pass through untouched.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindAllByInHosID(InHosID);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据科室得到静脉滴注单信息
        /// </summary>
        /// <param name="strOfficeName">科室ID</param>
        /// <param name="strType">医嘱类型</param>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="strEndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillWithOffice(string strOfficeName, string strType, string strStartTime, string strEndTime)
        {
            // The start and end times arrive as strings and are not parsed or validated here. A
            // malformed value can only fail inside the rules call, and then it surfaces as
            // LogonException.
            try
            {
                LongTermMedOrdRules rules = new LongTermMedOrdRules();

                return rules.FindAllVeinDroppingBillWithOffice(strOfficeName, strType, strStartTime, strEndTime);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据病人得到静脉滴注单信息
        /// </summary>
        /// <param name="strInhosID">病号</param>
        /// <param name="strType">医嘱类型</param>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="strEndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillWithInHosID(string strInhosID, string strType, string strStartTime, string strEndTime)
        {
            // Same as FindAllVeinDroppingBillWithOffice, except that the first argument is a case
            // key rather than an office and a different rules method runs.
            try
            {
                LongTermMedOrdRules rules = new LongTermMedOrdRules();

                return rules.FindAllVeinDroppingBillWithInHosID(strInhosID, strType, strStartTime, strEndTime);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 查找静脉滴注单信息
        /// </summary>
        /// <param name="inHosOfficeId">科室Id</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="state">医嘱类型</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // Arguments go to the rules in declaration order: start, end, office, state, case.
            // This is not the order of the param tags above.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 查询某个病号一段时间的用药信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="inHosOfficeId">科室Id</param>
        /// <param name="state">医嘱类型</param>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindPatientMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // Takes the same five arguments in the same order as FindMedOrdInfo, but calls
            // FindPatientMedOrdInfo on the rules.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindPatientMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据科室得到静脉滴注单信息
        /// </summary>
        /// <param name="inHosOfficeId">科室ID</param>
        /// <param name="state">医嘱类型</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillFromMedOrdByOffice(string inHosOfficeId, string state, string startTime, string endTime)
        {
            // Here state and both times are strings, whereas FindMedOrdInfo takes an int state and
            // DateTime times. They are forwarded without conversion.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindAllVeinDroppingBillFromMedOrdByOffice(inHosOfficeId, state, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据病人得到静脉滴稀单信息
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="state">医嘱类型</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillFromMedOrdByInhosID(string inHosId, string state, string startTime, string endTime)
        {
            // Case-keyed counterpart of FindAllVeinDroppingBillFromMedOrdByOffice, with identical
            // string handling.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindAllVeinDroppingBillFromMedOrdByInhosID(inHosId, state, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }



        /// <summary>
        /// 对单条医嘱进行停止
        /// </summary>
        public void stopActive(string inhosID, int currentInhosMark, int parentNo, int childNo)
        {
            // Four values are forwarded together: case key, in-hospital mark, parent number and
            // child number. None is checked here, so, for example, a parentNo of 0 or a negative
            // childNo is passed on unchanged.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.stopActive(inhosID, currentInhosMark, parentNo, childNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 查找医嘱开始时间
        /// </summary>
        public DateTime FindStartTime(string inHosID, int currentMark, int parentNO)
        {
            // The result is a DateTime, so it can never be null. Whatever the rules return when no
            // order matches comes back here unchanged.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindStartTime(inHosID, currentMark, parentNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 作废医嘱
        /// </summary>
        /// <param name="ds"></param>
        public void InvalidMedOrd(DataSet ds, string OperatorID)
        {
            // The DataSet and OperatorID go on together. Success is reported only by the absence
            // of an exception.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.InvalidMedOrd(ds, OperatorID);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更改医嘱执行天数
        /// </summary>
        public void updateDayAmount(string inHosID, int currentMark, int parentNO, int childNO, int dayAmount)
        {
            // dayAmount is forwarded without bounds checking, so zero or a negative count reaches
            // the rules layer as given.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.updateDayAmount(inHosID, currentMark, parentNO, childNO, dayAmount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 添加子医嘱
        /// </summary>
        /// <param name="entityData">被添加的数据集</param>
        public void AddChildMedOrd(LongTermMedOrdData entityData)
        {
            // Unlike the other write methods, this takes a typed LongTermMedOrdData rather than a
            // plain DataSet, so callers must build that entity type first.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                longTermMedOrdRules.AddChildMedOrd(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// 根据科室及是否已经审核的信息查询未停止的病人列表
        /// </summary>
        /// <param name="OfficeID">科室ID</param>
        /// <param name="isAffirm">是否审核(0:未审核，1：已审核)</param>
        /// <returns>返回未审核或审核病人列表(姓名、性别、床号、住院号、病历号.)</returns>
        public DataSet FindNoStopAllPatient(string OfficeID, int isAffirm)
        {
            // isAffirm is forwarded unchecked, so a value other than 0 or 1 is not rejected here.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindNoStopAllPatient(OfficeID, isAffirm);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }



        /// <summary>
        /// 根据科室及是否已经审核的信息查询未停止的病人列表
        /// </summary>
        /// <param name="OfficeID">科室ID</param>
        /// <param name="isAffirm">是否审核(0:未审核，1：已审核)</param>
        /// <returns>返回未审核或审核病人列表(姓名、性别、床号、住院号、病历号.)</returns>
        public DataSet GetNonExecPatient(string OfficeID, int isAffirm)
        {
            // Takes the same arguments as FindNoStopAllPatient but calls GetNonExecPatient, so
            // choosing between them selects the rules query.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.GetNonExecPatient(OfficeID, isAffirm);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }




        /// <summary>
        /// 通过住院号 查找该病人输液记录 (统计用)
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="starttime">查找医嘱开始时间</param>
        /// <param name="endtimes">查找医嘱结束时间</param>
        /// <param name="medtype">药品类型(0=输液)</param>
        /// <param name="geshi">设置发药规则(1=发药盒;2=发药瓶;3=发药支)</param>
        /// <returns>DataSet</returns>
        public DataSet FindTransfusionInhosid(string inhosid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // medtype and geshi are forwarded as plain ints. For example, a geshi of 4, outside
            // the listed codes, is not rejected here.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindTransfusionInhosid(inhosid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }





        /// <summary>
        /// 通过科室号 查找该病人输液记录(统计用)
        /// </summary>
        /// <param name="officeid">住院号</param>
        /// <param name="starttime">查找医嘱开始时间</param>
        /// <param name="endtimes">查找医嘱结束时间</param>
        /// <param name="medtype">药品类型(0=输液)</param>
        /// <param name="geshi">设置发药规则(1=发药盒;2=发药瓶;3=发药支)</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindTransfusionOffice(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // Office-keyed twin of FindTransfusionInhosid. The five arguments keep the same order,
            // and any checking is left to the rules layer.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindTransfusionOffice(officeid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }





        /// <summary>
        /// 通过住院号 查找该病人输液记录 (统计用)
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="starttime">查找医嘱开始时间</param>
        /// <param name="endtimes">查找医嘱结束时间</param>
        /// <param name="medtype">药品类型(0=输液)</param>
        /// <param name="geshi">设置发药规则(1=发药盒;2=发药瓶;3=发药支)</param>
        /// <returns>DataSet</returns>
        public DataSet FindTransfusionInhosid_hz(string inhosid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // Takes the same arguments as FindTransfusionInhosid and calls the rules' _hz method
            // instead. This layer handles both the same way.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindTransfusionInhosid_hz(inhosid, starttime, endtimes, medtype, geshi);

            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// 通过科室号 查找该病人输液记录(统计用)
        /// </summary>
        /// <param name="officeid">住院号</param>
        /// <param name="starttime">查找医嘱开始时间</param>
        /// <param name="endtimes">查找医嘱结束时间</param>
        /// <param name="medtype">药品类型(0=输液)</param>
        /// <param name="geshi">设置发药规则(1=发药盒;2=发药瓶;3=发药支)</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindTransfusionOffice_hz(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // Office-keyed _hz variant, with the same argument order as FindTransfusionOffice.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindTransfusionOffice_hz(officeid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }






        /// <summary>
        ///查询病人某种制度下的医嘱开始时间
        /// </summary>
        /// <param name="inHosID">病号住院号</param>
        /// <returns></returns>
        public DataSet GetTendItem(string inHosID)
        {
            // Single-string lookup that returns the rules' DataSet without change.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.GetTendItem(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
       



        /// <summary>
        /// 根据科室查询未审核医嘱
        /// </summary>
        /// <param name="medordDoctorID">开医嘱医生科室ID</param>
        /// <param name="medordType">医嘱类型(0=长期，1=临时）</param>
        /// <returns>DataSet</returns>
        public DataSet FindNotAffirmMedordByOfficeIDAndMedordType(string medordDoctorID, int medordType)
        {
            // medordDoctorID and medordType are passed on unchanged. medordType is not
            // range-checked, so, for example, 2 reaches the rules layer as it is.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindNotAffirmMedordByOfficeIDAndMedordType(medordDoctorID, medordType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }






        /// <summary>
        /// 按照医嘱开始 结束时间  查找同前一医嘱是否存在冲突(停排)
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="mark">住院标记</param>
        /// <param name="start">医嘱开始时间</param>
        /// <param name="end">医嘱结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindByTimeLongAndTemp(string inhosid, int mark, DateTime start, DateTime end)
        {
            // Forwards the case key, mark and time window. A start later than end is not caught
            // here and is passed on as given.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindByTimeLongAndTemp(inhosid, mark, start, end);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }










        /// <summary>
        /// 通过住院号查找当日项目自定义变量-- 套试皮类型 皮试结果  皮试是否释药
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <returns>DataSet</returns>
        public DataSet GetSkinTestByInHos(string INHOSID)
        {
            // The parameter name is upper-case, but it is handled like the other case keys:
            // forwarded as it is.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.GetSkinTestByInHos(INHOSID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }







        /// <summary>
        /// BaYesOrNo：用于返回配置的是否标识
        /// </summary>
        /// <returns></returns>
        public DataSet IsYesOrNo()
        {
            // Takes no arguments, yet each call still builds a new rules object and runs the rules
            // query again, because nothing is cached at this layer.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.IsYesOrNo();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// BaYesOrNo：用于返回配置的是否标识
        /// </summary>
        /// <returns></returns>
        public DataSet IsYesOrNoKANNGJUN()
        {
            // Takes no parameters and is handled like IsYesOrNo, but it calls the rules'
            // IsYesOrNoKANNGJUN.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.IsYesOrNoKANNGJUN();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 统计领药单接口（门诊）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="inHosOfficeId">提交科室id</param>
        /// <param name="state">医嘱类型</param>
        /// <param name="inhosid">门诊病历号</param>
        /// <returns></returns>
        public DataSet FindOutMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // Same five-argument order as FindMedOrdInfo; only the rules method called differs.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindOutMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询某个病号(门诊病号)一段时间的用药信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="inHosOfficeId">科室Id</param>
        /// <param name="state">医嘱类型</param>
        /// <param name="inhosid">门诊住院号</param>
        /// <returns></returns>
        public DataSet FindOutPatientMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // Mirrors FindPatientMedOrdInfo argument for argument and calls
            // FindOutPatientMedOrdInfo.
            try
            {
                LongTermMedOrdRules longTermMedOrdRules = new LongTermMedOrdRules();
                return longTermMedOrdRules.FindOutPatientMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }




    }
}
