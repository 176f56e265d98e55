/*
 * Exposes nurse allotment-control records to COM clients through two groups of pass-through
 * methods. The entity methods (Insert, Update, Delete, Save, GetAll, Get, GetByPrimaryKey) create
 * a NAllotmentcontrolRules object, call it through the INAllotmentcontrolRules interface and wrap
 * failures in LogonException; each has a twin that adds an int? otherConnectionStringIndex,
 * forwarded unchanged. The DataSet queries from FindNurseIfro through FindNurseMX call the
 * concrete class directly and wrap failures in a plain System.Exception instead. The class
 * declares no fields, so every call gets a fresh rules object and calls may come in any order.
 */
using System;
using System.Data;
using EntityData.His.Nurse;
using BusinessRules.His.Nurse;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.Nurse;

namespace BusinessFacade.His.Nurse
{
	/// <summary>
	/// Summary description for NAllotmentcontrolFacade.
	/// </summary>
    // Remark:这个一定要生成COM，否则无法访问数据库
    [System.Runtime.InteropServices.ProgId("BusinessFacade_His.Nurse.NAllotmentcontrolFacade")]

    public class NAllotmentcontrolFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// Returns whatever int the rules layer's Insert yields, unchanged; because the variable is
        /// typed as the interface, only members declared on INAllotmentcontrolRules are reachable
        /// through it.
        /// </summary>
        public int Insert(NAllotmentcontrolData entity)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller as a LogonException with the original Message and
                // the original exception as InnerException, so the first-thrown type is only
                // visible one level down.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index twin of Insert(entity): the nullable index is passed through as given,
        /// including null, and is not checked against any list of connection strings here.
        /// </summary>
        public int Insert(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch form taking an EntityList; unlike the single-entity Insert it returns nothing, so
        /// the caller gets no count back and learns of failure only through the thrown
        /// LogonException.
        /// </summary>
        public void Insert(EntityList<NAllotmentcontrolData> list)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List and index go to the rules layer in a single call, using one rules instance for the
        /// whole batch.
        /// </summary>
        public void Insert(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity update; the int result is handed back untouched from the rules layer.
        /// </summary>
        public int Update(NAllotmentcontrolData entity)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as Update(entity), with the connection index passed on as given.
        /// </summary>
        public int Update(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch update returns void, so unlike Update(entity) there is no int result to inspect.
        /// </summary>
        public void Update(EntityList<NAllotmentcontrolData> list)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch update routed by connection index; both arguments are forwarded unchanged.
        /// </summary>
        public void Update(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by the allotmentcontrolid string; the id is not trimmed or checked for null or
        /// empty here.
        /// </summary>
        public int Delete(string allotmentcontrolid)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Delete(allotmentcontrolid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Id-based delete with a connection index; both values are forwarded untouched.
        /// </summary>
        public int Delete(string allotmentcontrolid, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Delete(allotmentcontrolid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based delete; which fields of the entity identify the row is decided by the rules
        /// layer, not here.
        /// </summary>
        public int Delete(NAllotmentcontrolData entity)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity delete routed by connection index, forwarded unchanged.
        /// </summary>
        public int Delete(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete returns nothing, so the caller cannot tell from the result how many rows
        /// were removed.
        /// </summary>
        public void Delete(EntityList<NAllotmentcontrolData> list)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete routed by connection index, forwarded unchanged.
        /// </summary>
        public void Delete(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Save is forwarded as its own rules call; the facade never routes it through its own
        /// Insert or Update methods, so any difference in behavior lives in
        /// NAllotmentcontrolRules.Save.
        /// </summary>
        public void Save(NAllotmentcontrolData entity)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity Save with the connection index passed through.
        /// </summary>
        public void Save(NAllotmentcontrolData entity, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch Save; returns void like the other list overloads.
        /// </summary>
        public void Save(EntityList<NAllotmentcontrolData> list)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch Save with the connection index passed through.
        /// </summary>
        public void Save(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                objRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 计划分配库里除病区护士分配外的其他护士信息
        /// </summary>
        /// <returns>存有护士信息类的DataSet</returns>
        public DataSet FindNurseIfro()
        {
            try
            {
                // This query group uses the concrete NAllotmentcontrolRules type rather than the
                // interface, so these calls do not go through INAllotmentcontrolRules.
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                return rule.FindNurseIfro();
            }
            catch (Exception ex)
            {
                // Unlike the entity methods, failures here are rewrapped as a plain
                // System.Exception, so a caller that catches only LogonException will miss errors
                // from this group.
                throw new System.Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 获取各科室最大ID
        /// </summary>
        /// <returns>存有编号的DataSet</returns>
        public DataSet GetID(string codeno)
        {
            // codeno is passed through without validation; the returned DataSet is built entirely
            // by the rules layer.
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                return rule.GetID(codeno);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据userID查询计划免疫表
        /// </summary>
        /// <param name="userid">用户id</param>
        /// <returns>含管理的消息的DataSet</returns>
        public DataSet GetUserID(string userid)
        {
            // userid goes to the rules layer unchanged, so a null or empty id is not stopped at
            // this level.
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                return rule.GetUserID(userid);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// Forwards SysID as given and returns the rules layer's DataSet; errors surface as
        /// System.Exception, like the rest of this group.
        /// </summary>
        public DataSet GetFill(string SysID)
        {
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                return rule.GetFill(SysID);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Forwards codeno unchanged to the rules method of the same name.
        /// </summary>
        public DataSet getfileds(string codeno)
        {
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                return rule.getfileds(codeno);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }





        /// <summary>
        /// 计划分配库里的护士
        /// </summary>
        /// <returns>存有护士信息类的DataSet</returns>
        public DataSet FindNurse(string officename)
        {
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                // officename is forwarded as a plain string and is not matched or normalised here.
                return rule.FindNurse(officename);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 从数据字典计划分配库里药剂科室
        /// </summary>
        /// <returns>存有药剂科室信息类的DataSet</returns>
        public DataSet FindALLOffice()
        {
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                // Takes no filter argument, so the set of rows returned is fixed by the rules
                // layer.
                return rule.FindALLOffice();
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据科室查询护士
        /// </summary>
        /// <param name="officename">科室</param>
        /// <returns>信息</returns>
        public DataSet FindNurseMX(string officename)
        {
            try
            {
                NAllotmentcontrolRules rule = new NAllotmentcontrolRules();
                // Takes the same argument as FindNurse but calls a separate rules method; the
                // facade does not combine or cache the two results.
                return rule.FindNurseMX(officename);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }

        }

        /// <summary>
        /// Back on the interface path with LogonException wrapping; returns an EntityList of typed
        /// records rather than a DataSet.
        /// </summary>
        public EntityList<NAllotmentcontrolData> GetAll()
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll(null) resolves here because this is the only one-argument GetAll, so the null is
        /// passed on as the connection index.
        /// </summary>
        public EntityList<NAllotmentcontrolData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload choice follows the first argument's static type: GetAll(true, x) lands here,
        /// while GetAll(null, x) can only convert null to string and so lands on the
        /// orderBy/sqlText overload.
        /// </summary>
        public EntityList<NAllotmentcontrolData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index twin of GetAll(isOrderBy, context).
        /// </summary>
        public EntityList<NAllotmentcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are raw strings handed on unchanged; the facade neither inspects nor
        /// alters their content.
        /// </summary>
        public EntityList<NAllotmentcontrolData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index twin of GetAll(orderBy, sqlText).
        /// </summary>
        public EntityList<NAllotmentcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause is passed on as a single string with no change at this level.
        /// </summary>
        public EntityList<NAllotmentcontrolData> Get(string whereClause)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same filter with the connection index passed through.
        /// </summary>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Get(w, null, ctx) cannot bind here because null does not convert to bool; it picks the
        /// orderBy/sqlText overload instead.
        /// </summary>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index twin of Get(whereClause, isOrderBy, context).
        /// </summary>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// All three strings are forwarded as given.
        /// </summary>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index twin of the three-string Get.
        /// </summary>
        public EntityList<NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a single NAllotmentcontrolData rather than a list; what comes back when no row
        /// matches is decided by the rules layer.
        /// </summary>
        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetByPrimaryKey(allotmentcontrolid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A call such as GetByPrimaryKey(id, null) matches both this overload and the sqlText one,
        /// since null converts equally well to int? and to string, so it will not compile; cast the
        /// null to choose one.
        /// </summary>
        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetByPrimaryKey(allotmentcontrolid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// sqlText is forwarded untouched alongside the id.
        /// </summary>
        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetByPrimaryKey(allotmentcontrolid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Id, sqlText and connection index all pass through unchanged.
        /// </summary>
        public NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                INAllotmentcontrolRules objRules = new NAllotmentcontrolRules();
                return objRules.GetByPrimaryKey(allotmentcontrolid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
