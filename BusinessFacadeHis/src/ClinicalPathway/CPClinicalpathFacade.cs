/*
 * Forwards clinical pathway reads and writes to a new CPClinicalpathRules instance, held through
 * the ICPClinicalpathRules interface, and returns its results unchanged. Nearly every operation
 * comes in a pair: one overload uses the default connection and one takes a nullable connection
 * index. The short overload calls the rules method without that argument rather than passing null.
 * Writes accept a single entity, an entity list, or a master record with six child lists, and
 * reads return an EntityList or a single CPClinicalpathData. The only entity state the facade
 * changes is EditState, which it sets after a single-entity Save returns.
 */
using System;
using EntityData.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;
using SystemFramework.NewCommon;
using System.Data;

namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// Facade over the clinical pathway rules; each overload builds a fresh rules object and
    /// forwards its arguments unchanged, with errors rethrown as LogonException.
    /// </summary>
    public class CPClinicalpathFacade : BusinessFacadeBase
    {
        #region 插入
        /// <summary>
        /// The int returned by the rules Insert is passed back as is; what it counts is defined in
        /// the rules layer.
        /// </summary>
        public int Insert(CPClinicalpathData entity)
        {
            try
            {
                // Because the variable is typed as the interface, only interface members are
                // callable here, and changing the implementation means changing just this
                // constructor call in each method.
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Insert(entity);
            }
            catch (System.Exception ex)
            {
                // The catch covers the rules constructor as well as the call, and the original
                // exception reaches callers only through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overloads taking otherConnectionStringIndex aim the call at another configured
        /// connection; whether a null value means the default connection is settled in the rules
        /// object.
        /// </summary>
        public int Insert(CPClinicalpathData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole list is handed over in one call, so how a failure partway through is handled
        /// is decided by the rules object.
        /// </summary>
        public void Insert(EntityList<CPClinicalpathData> list) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Insert(list);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A null otherConnectionStringIndex is forwarded as null; the facade does not replace it
        /// with a default index.
        /// </summary>
        public void Insert(EntityList<CPClinicalpathData> list, Nullable<int> otherConnectionStringIndex) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 为保证各个表能插入成功。故此使用一个事务
        /// </summary>
        /// <param name="cpdata">路径主表信息</param>
        /// <param name="conditionList">推荐条件信息表</param>
        /// <param name="dischargestandarList">出院标准信息表</param>
        /// <param name="scheduleList">路径日程表信息</param>
        /// <param name="formdoctorList">路径表单负责医师</param>
        /// <param name="correspondenceList">科室-医师对应表</param>
        /// <param name="typeList">路径类型主表</param>
        public void Insert(CPClinicalpathData cpdata, EntityList<CPConditioninfoData> conditionList,
            EntityList<CPDischargestandardData> dischargestandarList,
            EntityList<CPPathscheduleData> scheduleList,
            EntityList<CPPathformdoctorData> formdoctorList,
            EntityList<CPDoctorcorrespondenceData> correspondenceList,
            EntityList<CPClinicaltypeData> typeList)
        {
            // The path master record and all six child lists go to the rules object in one call so
            // that they are written within one transaction; splitting this into separate inserts
            // would lose that guarantee.
            try
            {
                // Null or empty child lists are passed on unchanged; whether the rules Insert
                // accepts them is decided there, not here.
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Insert(cpdata, conditionList, dischargestandarList, scheduleList, formdoctorList, correspondenceList, typeList);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// Returns the rules Update's int unchanged, with no check here on whether any row was
        /// affected.
        /// </summary>
        public int Update(CPClinicalpathData entity)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Update(entity);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The connection index is forwarded alongside the entity in the same call, so both target
        /// the same rules instance.
        /// </summary>
        public int Update(CPClinicalpathData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole list goes to the rules in a single call; an empty list is forwarded rather
        /// than skipped here.
        /// </summary>
        public void Update(EntityList<CPClinicalpathData> list) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Update(list);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<CPClinicalpathData> list, Nullable<int> otherConnectionStringIndex) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Deletes by key string; a null or empty clinicalpathid is not rejected here and goes
        /// straight to the rules layer.
        /// </summary>
        public int Delete(string clinicalpathid)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Delete(clinicalpathid);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the key-only Delete, but the index picks the connection the rules layer deletes
        /// through.
        /// </summary>
        public int Delete(string clinicalpathid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Delete(clinicalpathid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// For the entity overload, the rules Delete decides which of the entity's fields identify
        /// the row to remove.
        /// </summary>
        public int Delete(CPClinicalpathData entity)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Delete(entity);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Delete(CPClinicalpathData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list is handed over in one call, so any per-item handling on failure is up to the
        /// rules Delete.
        /// </summary>
        public void Delete(EntityList<CPClinicalpathData> list) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Delete(list);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list and the connection index are forwarded together in a single call.
        /// </summary>
        public void Delete(EntityList<CPClinicalpathData> list, Nullable<int> otherConnectionStringIndex) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// Save is one entry point for new, changed and deleted entities; which operation runs is
        /// chosen by the rules object.
        /// </summary>
        public void Save(CPClinicalpathData entity)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Save(entity);
                // Set only after the rules call has returned, so an entity whose save failed keeps
                // its edit state and can be saved again; setting it first would make a retry look
                // as if there were nothing to write.
                entity.EditState = EntityState.UnChanged;
            }
            catch (System.Exception ex)
            {
                // This catch also covers the EditState assignment, so a failure there surfaces as
                // LogonException after the rules Save has already returned.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Save(CPClinicalpathData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Save(entity, otherConnectionStringIndex);
                // Same ordering as the single-connection Save, where the state is marked Original
                // only once the write succeeds.
                entity.EditState = EntityState.UnChanged;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the single-entity Save, the edit state of list items is not reset here.
        /// </summary>
        public void Save(EntityList<CPClinicalpathData> list) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                // Because EditState is not reset, after a successful list save the caller still
                // sees each item's earlier state and has to reset it if the list is saved again.
                rules.Save(list);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<CPClinicalpathData> list, Nullable<int> otherConnectionStringIndex) 
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 获得全部
        /// <summary>
        /// Returns the rules list reference directly, with no copying, filtering or ordering added
        /// here.
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll()
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetAll();
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The connection index is the only argument; the rules GetAll settles what a null index
        /// reads from.
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are forwarded as given; how they shape the ordering is left to the
        /// rules object.
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context)
        {
            // The bool and the context string travel together and keep their positions; the facade
            // does not check that context is set when isOrderBy is true.
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are passed as raw text into the query the rules object builds, so
        /// callers are responsible for what these strings hold.
        /// </summary>
        public EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                // The orderBy string comes before sqlText here, and since both are strings a
                // swapped call still compiles and reaches the rules layer unnoticed.
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按条件获得
        /// <summary>
        /// whereClause is passed through as raw text; this layer does no validation or escaping.
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Get(whereClause);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The where clause and the connection index are forwarded in one call, with no change to
        /// either.
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A raw where clause is combined with the isOrderBy and context ordering pair, and all
        /// three go to the rules Get in the order given.
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause, orderBy and sqlText are three strings in a row, so passing them in the
        /// wrong order still compiles.
        /// </summary>
        public EntityList<CPClinicalpathData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPClinicalpathData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 通过主键获取数据
        /// <summary>
        /// Returns one entity rather than a list; what comes back when no row matches the key is
        /// decided by the rules GetByPrimaryKey.
        /// </summary>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetByPrimaryKey(clinicalpathid);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                // The key comes first and the connection index last, matching the order used by
                // the other indexed overloads.
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetByPrimaryKey(clinicalpathid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// sqlText replaces or extends the default select; its exact use is decided by the rules
        /// object.
        /// </summary>
        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText)
        {
            try
            {
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                // The key and sqlText are both strings, so the compiler cannot catch them being
                // passed in reverse order.
                return rules.GetByPrimaryKey(clinicalpathid, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                // Combines the custom sqlText with a chosen connection; both are forwarded
                // unchanged.
                ICPClinicalpathRules rules = new CPClinicalpathRules();
                return rules.GetByPrimaryKey(clinicalpathid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
