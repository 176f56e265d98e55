/*
 * Gives callers create, update, delete, save and query operations on CPPatientscheduleData
 * entities, one entity or an EntityList at a time, by delegating to CPPatientscheduleRules through
 * its ICPPatientscheduleRules interface. Most operations come in pairs: one uses the default
 * connection and the other forwards a nullable connection-string index unchanged to the rules
 * layer. A fresh rules object is made per call, so the facade holds no state between calls. The
 * one-argument list Save is the only method with logic of its own: it sends only changed entities
 * plus pending deletions, then resets the list after success. Every failure is rethrown as
 * LogonException wrapping the original.
 */
using System;
using System.Linq;
using SystemFramework.NewCommon;
using IBusinessRules.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;

namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// Holds no fields; BusinessFacadeBase is inherited, but nothing in this class calls into it,
    /// and each method declares its rules variable as the interface type.
    /// </summary>
    public class CPPatientscheduleFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <returns>影响条数</returns>
        public int Insert(CPPatientscheduleData entity)
        {
            try
            {
                // The affected-row count comes straight from the rules layer; the facade neither
                // checks it for zero nor retries, so a count of 0 reaches the caller as is.
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Only the message and the original exception are passed on, so a caller that
                // wants a specific exception type from the rules layer must look at the wrapped
                // exception, not the LogonException itself.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 添加一个实体,支持事务
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>影响条数</returns>
        public int Insert(CPPatientscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // A null index is forwarded as null rather than replaced here, leaving the choice
                // of connection to the rules layer.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 添加多个实体
        /// </summary>
        /// <param name="list">实体List<></param>
        public void Insert(EntityList<CPPatientscheduleData> list)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Unlike the one-argument list Save, the whole list is passed on regardless of
                // each entity's EditState, and edit states are not reset afterwards.
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 添加多个实体,支持事务
        /// </summary>
        /// <param name="list">实体List<></param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        public void Insert(EntityList<CPPatientscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Returns nothing, so the caller learns of a failed batch only through the
                // LogonException; what stays written after a partial failure is decided in the
                // rules layer.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <returns>影响条数</returns>
        public int Update(CPPatientscheduleData entity)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // The entity goes through without any look at its EditState, so an entity marked
                // UnChanged is still sent for update.
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新一个实体,支持事务
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>影响条数</returns>
        public int Update(CPPatientscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Same pass-through as the one-argument Update; the returned count is whatever the
                // rules layer reports for the connection the index selects.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新多个实体
        /// </summary>
        /// <param name="list">实体List<></param>
        public void Update(EntityList<CPPatientscheduleData> list)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Every entity in the list is forwarded, changed or not; the one-argument list
                // Save is the path that sends only edited entities.
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新多个实体,支持事务
        /// </summary>
        /// <param name="list">实体List<></param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>        
        public void Update(EntityList<CPPatientscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键删除一个实体
        /// </summary>
        /// <param name="patientscheduleid">主键</param>
        /// <returns>影响条数</returns>
        public int Delete(string patientscheduleid)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // The key string goes through unchecked; a null or empty key is handled, or
                // rejected, only by the rules layer.
                return rules.Delete(patientscheduleid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过主键删除一个实体,支持事务
        /// </summary>
        /// <param name="patientscheduleid">主键</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>影响条数</returns>
        public int Delete(string patientscheduleid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.Delete(patientscheduleid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <returns>影响条数</returns>
        public int Delete(CPPatientscheduleData entity)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Here the row is identified from the entity object rather than a key string, and
                // the count returned is the rules layer's own.
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一个实体,支持事务
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>影响条数</returns>
        public int Delete(CPPatientscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除多个实体
        /// </summary>
        /// <param name="list">实体List<></param>
        public void Delete(EntityList<CPPatientscheduleData> list)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // The list is handed over whole; the facade itself reads DeleteList only in the
                // one-argument list Save.
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除多个实体,支持事务
        /// </summary>
        /// <param name="list">实体List<></param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        public void Delete(EntityList<CPPatientscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体名</param>
        public void Save(CPPatientscheduleData entity)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // A plain pass-through; this facade does not reset the entity's EditState, unlike
                // the one-argument list Save below, which marks every entity UnChanged after
                // success.
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存实体,支持事务
        /// </summary>
        /// <param name="entity">实体名</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        public void Save(CPPatientscheduleData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存多个实体
        /// </summary>
        /// <param name="list">实体List<></param>
        public void Save(EntityList<CPPatientscheduleData> list)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();

                // Builds a new list holding only entities whose EditState is not UnChanged, so
                // untouched rows are not sent; for example, a list of five entities with two
                // edited yields a two-entity list.
                EntityList<CPPatientscheduleData> temp = list.Where(o => o.EditState != EntityState.UnChanged).ToEntityList<CPPatientscheduleData>();
                // Attaches the caller's pending deletions to the filtered list, because the filter
                // above selects only live entities and removed ones are tracked separately in
                // DeleteList.
                temp.DeleteList = list.DeleteList;
                // This call must succeed before the reset below; if it throws, control jumps to
                // the catch and the caller's edit states and DeleteList stay as they were, so the
                // same list can be saved again.
                rules.Save(temp);

                // Marks every entity clean only after a successful save, so a repeat call on the
                // same list sends nothing unless entities are edited again; in the five-entity
                // example the next filter yields zero entities.
                list.ForEach(o => o.EditState = EntityState.UnChanged);
                // Empties the pending deletions so a second Save does not send the same removals
                // again.
                list.DeleteList.Clear();
            }
            catch (Exception ex)
            {
                // Failures from the filtering and the reset are wrapped as well, not only those
                // from the rules layer; a null list, for instance, fails in Where and still
                // arrives as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存多个实体
        /// </summary>
        /// <param name="list">实体List<></param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        public void Save(EntityList<CPPatientscheduleData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Unlike the one-argument list Save, this hands the whole list over unfiltered and
                // leaves every EditState and the DeleteList as they were, so any reset after
                // saving is up to the caller.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 读取所有的实体集合
        /// </summary>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> GetAll()
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Returns the rules layer's collection as is; the facade adds no filter, ordering
                // or paging.
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  读取所有的实体集合
        /// </summary>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件读取所有的实体集合
        /// </summary>
        /// <param name="isOrderBy">指定的条件</param>
        /// <param name="context">主键字段名</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // isOrderBy and context go through unchanged; how they become an ordering is
                // decided in the rules layer.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据条件读取所有的实体集合
        /// </summary>
        /// <param name="isOrderBy">指定的条件</param>
        /// <param name="context">主键字段名</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 案例排序，分页，执行SQL方法
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL语句分页部分</param>
        /// <returns>返回实体集合</returns>
        public EntityList<CPPatientscheduleData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // A string first argument selects this overload over GetAll(bool, string); the
                // facade neither alters nor checks either string before passing it on.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 案例排序，分页，执行SQL方法
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL语句分页部分</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>返回实体集合</returns>
        public EntityList<CPPatientscheduleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据自定义条件查找
        /// </summary>
        /// <param name="whereClause">自定义条件</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> Get(string whereClause)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // The where clause is forwarded verbatim; an empty clause reaches the rules layer
                // unchanged rather than being turned into a GetAll call.
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据自定义条件查找
        /// </summary>
        /// <param name="whereClause">自定义条件</param> 
        ///  <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }

        /// <summary>
        /// 根据自定义条件查找
        /// </summary>
        /// <param name="whereClause">自定义条件</param> 
        /// <param name="isOrderBy">指定的条件</param>
        /// <param name="context">主键字段名</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Because bool is not nullable, a call with a literal null second argument cannot
                // bind here and goes to Get(string, string, string) instead.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据自定义条件查找
        /// </summary>
        /// <param name="whereClause">自定义条件</param> 
        /// <param name="isOrderBy">指定的条件</param>
        /// <param name="context">主键字段名</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>实体集合</returns>
        public EntityList<CPPatientscheduleData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }


        /// <summary>
        /// 案例排序，分页，执行SQL方法
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>返回实体集合</returns>
        public EntityList<CPPatientscheduleData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // All three text parts are forwarded unaltered; combining them into one statement
                // happens in the rules layer.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 案例排序，分页，执行SQL方法
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>返回实体集合</returns>
        public EntityList<CPPatientscheduleData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过主键查找
        /// </summary>
        /// <param name="patientscheduleid">主键</param>
        /// <returns>实体集合</returns>
        public CPPatientscheduleData GetByPrimaryKey(string patientscheduleid)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Returns a single entity, not a list; what comes back for a key with no matching
                // row is whatever the rules layer returns.
                return rules.GetByPrimaryKey(patientscheduleid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键查找
        /// </summary>
        /// <param name="patientscheduleid">主键</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>实体集合</returns>
        public CPPatientscheduleData GetByPrimaryKey(string patientscheduleid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // GetByPrimaryKey(id, null) does not compile, because null converts to both int?
                // and string and so matches this overload and the sqlText one equally; cast the
                // null to choose one.
                return rules.GetByPrimaryKey(patientscheduleid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键查找
        /// </summary>
        /// <param name="patientscheduleid">主键</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>实体集合</returns>
        public CPPatientscheduleData GetByPrimaryKey(string patientscheduleid, string sqlText)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // The sqlText string is forwarded unaltered alongside the key; the facade does not
                // combine the two itself.
                return rules.GetByPrimaryKey(patientscheduleid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键查找
        /// </summary>
        /// <param name="patientscheduleid">主键</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">链接字符串按百分比分量池索引，如果为空则默认缺省连接字符串</param>
        /// <returns>实体集合</returns>
        public CPPatientscheduleData GetByPrimaryKey(string patientscheduleid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                return rules.GetByPrimaryKey(patientscheduleid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //根据时间查询
        public CPPatientscheduleData GetByTimeData(DateTime start, DateTime end)
        {
            try
            {
                ICPPatientscheduleRules rules = new CPPatientscheduleRules();
                // Returns one CPPatientscheduleData, not a collection, for the start–end range;
                // whether the bounds are inclusive is set in the rules layer, and unlike most
                // operations here there is no connection-index variant.
                return rules.GetByTimeData(start, end);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
