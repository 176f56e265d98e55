/*
 * Passes checklist requests from remote callers to a CheckListsRules object. Each public method
 * hands its arguments unchanged to the rules method of the same name and returns that method's
 * result, so no table or row is read here. The class keeps no fields, so nothing carries over from
 * one call to the next, and calls may come in any order. Because it derives from
 * MarshalByRefObject, a remoting client holds a proxy, and the work runs where the object lives.
 * Any failure reaches the caller as LogonException, carrying the original's message and keeping
 * the original as InnerException.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// Remotable facade over CheckListsRules; each method uses a fresh rules object and wraps
    /// failures in LogonException.
    /// </summary>
    public class CheckListsFacade : MarshalByRefObject
    {
        /// <summary>
        /// Parameterless and empty, since there is no state to set up; activation by type needs a
        /// public no-argument constructor.
        /// </summary>
        public CheckListsFacade()
        {
        }
        #region "增删改"
        /// <summary>
        /// The main and detail DataSets go together in one call and the resulting DataSet is
        /// returned to the caller.
        /// </summary>
        public DataSet insertEntity(DataSet entityData, DataSet entityDetailData)
        {
            // The try covers both constructing the rules object and the call, so a failure in
            // either is wrapped the same way.
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // Neither DataSet is checked here, so a null entityData or entityDetailData goes
                // straight to the rules layer, and any error it raises comes back wrapped.
                return rules.insertEntity(entityData, entityDetailData);
            }
            catch (Exception e)
            {
                // Catching Exception turns every failure type, argument errors included, into
                // LogonException, so callers that need the original type must read InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// isapplication is passed through as an int; its meaning is set by the rules layer.
        /// </summary>
        public DataSet insertEntity(DataSet entityData, DataSet entityDetailData, int isapplication)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // This overload differs from the one above only by isapplication; C# chooses it
                // whenever a third int argument is supplied.
                return rules.insertEntity(entityData, entityDetailData,isapplication);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Only the main DataSet is taken; detail rows are not passed on this path.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // There is no detail DataSet parameter, so a caller holding changed detail rows
                // cannot send them through this method.
                rules.updateEntity(entityData);

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {

            // The body has the same shape as updateEntity, only calling deleteEntity instead.
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // Nothing is returned, so the caller learns of success only because no
                // LogonException is thrown.
                rules.deleteEntity(entityData);

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }

        #endregion

        #region "查询方法"
        /// <summary>
        /// 根据检查申请单号查询检查申请表
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // The overload is chosen by static type. A variable typed ArrayList binds to the
                // ArrayList overload below. A string, an int, or an ArrayList held in an object
                // variable binds here and reaches the rules layer as Object.
                return rules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据检查申请单号查询检查申请表
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // The list is passed on as one object; its count and order are left to the rules
                // layer, and an empty or null list is not screened here.
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 根据Type或者ID查询申请单
        /// </summary>
        public DataSet FindByTypeOrID(string type, string id)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules theCheckListsRules = new BusinessRules.His.Doctor.CheckListsRules();
                // Both strings pass through untouched, and the rules layer decides what an empty
                // or null type or id means for the search.
                return theCheckListsRules.FindByTypeOrID(type, id);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据开单医生，开始时间和结束时间查询，用于检查申请履历界面的显示
        /// </summary>
        public DataSet FindAllByOperatorID(string id, DateTime startTime, DateTime endTime)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules theCheckListsRules = new BusinessRules.His.Doctor.CheckListsRules();
                // DateTime is a value type, so both bounds always hold a value; nothing here
                // checks that startTime comes before endTime.
                return theCheckListsRules.FindAllByOperatorID(id, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 和权限挂勾的科室检查申请履历，当时间不为空，并且科室ID不为空时
        /// </summary>
        public DataSet FindAllByOfficeID(string id, DateTime startTime, DateTime endTime)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules theCheckListsRules = new BusinessRules.His.Doctor.CheckListsRules();
                // Same shape as FindAllByOperatorID, with id forwarded as an office id; none of
                // the permission filtering named in the summary happens in this method.
                return theCheckListsRules.FindAllByOfficeID(id, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据医嘱号查找检查项目和申请单
        /// </summary>
        /// <param name="medordID">医嘱ID</param>
        public DataSet GetCheckNameByMedord(string medordID)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules theCheckListsRules = new BusinessRules.His.Doctor.CheckListsRules();
                // The result is not inspected, so a null or empty DataSet from the rules layer
                // reaches the caller unchanged.
                return theCheckListsRules.GetCheckNameByMedord(medordID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院号，查找病人最近一次检查的项目
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns>检查ID</returns>
        public DataSet GetCheckItemByInhosid(string inhosid)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules theCheckListsRules = new BusinessRules.His.Doctor.CheckListsRules();
                // Although the returns tag names an ID, the caller receives the whole DataSet that
                // the rules layer builds.
                return theCheckListsRules.GetCheckItemByInhosid(inhosid);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据住院号，查找病人的所有医嘱
        /// </summary>
        public DataSet GetTreeByInhosidAndCheckListNo(string inhosid, string checklistno)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules theCheckListsRules = new BusinessRules.His.Doctor.CheckListsRules();
                // Both inhosid and checklistno are forwarded, even though the summary speaks only
                // of the admission number.
                return theCheckListsRules.GetTreeByInhosidAndCheckListNo(inhosid, checklistno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取得病人笔记信息
        /// </summary>
        /// <param name="checklistno">检查申请单号</param>
        /// <returns>病人信息</returns>
        public DataSet GetAllPatientInfoByInhosidAndCheckID(string checklistno)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules rules = new BusinessRules.His.Doctor.CheckListsRules();
                // Only the checklist number is passed on, despite Inhosid appearing in the method
                // name.
                return rules.GetAllPatientInfoByInhosidAndCheckID(checklistno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据申请单状态查询发送消息
        /// </summary>
        /// <param name="checklistno">检查申请单号</param>
        public string GetStateByChecklistno(string checklistno)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules tmpCheckLists = new BusinessRules.His.Doctor.CheckListsRules();
                // This is the only query here that returns a string; its content comes straight
                // from the rules layer.
                return tmpCheckLists.GetStateByChecklistno(checklistno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据检查单号查询病人基本信息
        /// </summary>
        /// <param name="checklistno">检查单号</param>
        public DataSet GetAllPatientInfoShowReport(string checklistno)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules tmpCheckLists = new BusinessRules.His.Doctor.CheckListsRules();
                // A new rules object is built here rather than reusing one from another method,
                // since each rules object is a local that ends with its call.
                return tmpCheckLists.GetAllPatientInfoShowReport(checklistno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据检查单号查询检查检测意见
        /// </summary>
        /// <param name="checklistno">检查单号</param>
        public DataSet GetCheckListYiJiByNo(string checklistno)
        {
            try
            {
                BusinessRules.His.Doctor.CheckListsRules tmpCheckLists = new BusinessRules.His.Doctor.CheckListsRules();
                // The name and summary both point to a check opinion, but the facade only forwards
                // the number and returns whatever DataSet comes back.
                return tmpCheckLists.GetCheckListYiJiByNo(checklistno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 检查申请审核状态的更改
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentmark">审核人Id</param>
        /// <param name="parentno">父亲节点</param>
        /// <param name="childno">子节点</param>
       public int UpdateApplyState(string inhosid, string currentmark, string parentno, string childno)
       {
           try
           {
               BusinessRules.His.Doctor.CheckListsRules tmpCheckLists = new BusinessRules.His.Doctor.CheckListsRules();
               // The int is returned unchanged and given no meaning here, so callers must read it
               // as the rules layer defines it.
               return tmpCheckLists.UpdateApplyState(inhosid, currentmark, parentno, childno);
           }
           catch (Exception e)
           {
               throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
           }
       }
        /// <summary>
        /// 查询某段时间的数据
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="selectTime">创建时间</param>
       public DataSet FindSomeInfoCheck(string inhosid, string selectTime)
       {
           try
           {
               BusinessRules.His.Doctor.CheckListsRules tmpCheckLists = new BusinessRules.His.Doctor.CheckListsRules();
               // selectTime is a string, not a DateTime, so its format is not checked here; any
               // parsing happens in the rules layer.
               return tmpCheckLists.FindSomeInfoCheck(inhosid, selectTime);
           }
           catch (Exception e)
           {
               throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
           }
       }
        #endregion

    }
}
