/*
 * Exposes CChecklistsData operations (insert, update, delete, save, the several kinds of query,
 * and the lookups by diagnosis, register number and checklist number) by forwarding each call to a
 * CChecklistsRules object created inside that call and returning its result unchanged. The facade
 * declares no fields, so no state passes from one call to the next and callers may invoke its
 * methods in any order; any ordering or transaction rules belong to the rules layer. Most
 * operations come in pairs: one form also takes an int? otherConnectionStringIndex, which is
 * forwarded untouched, and the other omits it. Any exception raised while creating or calling the
 * rules object is caught and rethrown as a LogonException that carries the original message, with
 * the original exception as its inner exception.
 */
using System;
using EntityData.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;
using BusinessRules.His.ClinicDoctor;
using SystemFramework.NewCommon;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// 业务层门面基类
    /// </summary>
    public class CChecklistsFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// 把实体插入数据源,返回主键
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>int</returns>
        public int Insert(CChecklistsData entity)
        {
            // The try covers both constructing the rules object and calling it, so a failure in
            // either step reaches the caller as the same LogonException.
            try
            {
                // A new rules instance is made per call and never stored, so two calls, even
                // concurrent ones, share no rules-layer object through this facade.
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The int from the rules layer is returned as is; the entity is not inspected
                // here, so a null entity is only stopped if the rules layer throws on it.
                return iCChecklistsRules.Insert(entity);
            }
            catch (Exception e)
            {
                // Wrapping changes the exception type callers see: a catch for a specific database
                // or argument exception will not match, and the underlying error has to be read
                // from InnerException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 把实体插入数据源,返回主键
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>int</returns>
        public int Insert(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // otherConnectionStringIndex is forwarded as given, null included; this facade
                // gives null no meaning of its own and performs no range check, so the rules layer
                // decides what the value selects.
                return iCChecklistsRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 把CChecklistsData实体集合插入数据源
        /// </summary>
        /// <param name="list">CChecklistsData实体集合</param>
        /// <returns>主键集合</returns>
        public EntityList<CChecklistsData> Insert(EntityList<CChecklistsData> list)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Only this list overload hands back the EntityList returned by the rules layer.
                return iCChecklistsRules.Insert(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 把CChecklistsData实体集合插入数据源
        /// </summary>
        /// <param name="list">CChecklistsData实体集合</param>
        public void Insert(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Nothing is returned here, unlike the list Insert without an index, so a caller
                // that needs the rules layer's returned list must use that other overload.
                iCChecklistsRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entity">CChecklistsData实体</param>
        /// <returns>int</returns>
        public int Update(CChecklistsData entity)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // What the returned int counts or identifies is decided by
                // CChecklistsRules.Update; the facade passes it back untouched.
                return iCChecklistsRules.Update(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entity">CChecklistsData实体</param>
        /// <returns>int</returns>
        public int Update(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                return iCChecklistsRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 把CChecklistsData实体集合更新到数据源
        /// </summary>
        /// <param name="list">CChecklistsData实体集合</param>
        public void Update(EntityList<CChecklistsData> list)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The whole list goes to the rules layer in one call, so whether its entities are
                // updated together or one by one, and what happens to an empty list, is settled
                // there.
                iCChecklistsRules.Update(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 把CChecklistsData实体集合更新到数据源
        /// </summary>
        /// <param name="list">CChecklistsData实体集合</param>
        public void Update(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The wrapper adds nothing that identifies which entity in the list failed; only
                // the inner exception's own message can carry that.
                iCChecklistsRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// 根据主键删除一个实体
        /// </summary>
        ///<returns>int</returns>
        ///<param name="id">主键值。String</param>
        public int Delete(string id)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The id is a string key passed on as given; an empty or null id is not rejected
                // at this level, so the outcome depends on the rules layer.
                return iCChecklistsRules.Delete(id);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键删除一个实体
        /// </summary>
        ///<returns>int</returns>
        ///<param name="id">主键值。String</param>
        public int Delete(string id, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same as the key-based Delete above, with the connection index forwarded
                // unchanged.
                return iCChecklistsRules.Delete(id, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 从数据源中删除一个CChecklistsData实体
        /// </summary>
        /// <param name="entity">CChecklistsData实体</param>
        /// <returns>int</returns>
        public int Delete(CChecklistsData entity)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The whole entity is handed over; which of its fields select the row to remove is
                // decided in the rules layer.
                return iCChecklistsRules.Delete(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 从数据源中删除一个CChecklistsData实体
        /// </summary>
        /// <param name="entity">CChecklistsData实体</param>
        /// <returns>int</returns>
        public int Delete(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                return iCChecklistsRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 从数据源中删除CChecklistsData实体集合
        /// </summary>
        /// <param name="list">CChecklistsData实体集合</param>
        public void Delete(EntityList<CChecklistsData> list)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // As with the list Update, the batch goes through a single rules call and no count
                // comes back to the caller.
                iCChecklistsRules.Delete(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 从数据源中删除CChecklistsData实体集合
        /// </summary>
        /// <param name="list">CChecklistsData实体集合</param>
        public void Delete(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                iCChecklistsRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region Save

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void Save(CChecklistsData entity)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                 // Save is separate from Insert and Update on this facade; whether a given entity
                 // ends up inserted or updated is decided entirely by CChecklistsRules.Save.
                 iCChecklistsRules.Save(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void Save(CChecklistsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Like the other indexed overloads, the index reaches the rules layer without any
                // check here.
                iCChecklistsRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存实体集
        /// </summary>
        /// <param name="list">实体对象集</param>
        public void Save(EntityList<CChecklistsData> list)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The list is saved in one rules call; no per-entity result is returned, so a
                // failure partway through shows up only as the wrapped exception.
                iCChecklistsRules.Save(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存实体集
        /// </summary>
        /// <param name="list">实体对象集</param>
        public void Save(EntityList<CChecklistsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same flow as the list Save without an index, with otherConnectionStringIndex
                // passed through.
                iCChecklistsRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region GetAll

        /// <summary>
        /// 取CChecklists列表
        /// </summary>
        /// <returns>实体数据集合</returns>
        public EntityList<CChecklistsData> GetAll()
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The list built by the rules layer is returned by reference; the facade neither
                // filters nor reorders it.
                return iCChecklistsRules.GetAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取CChecklists列表
        /// </summary>
        /// <returns>实体数据集合</returns>
        public EntityList<CChecklistsData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same as GetAll(), with the index forwarded unchanged.
                return iCChecklistsRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取CChecklists列表
        /// </summary>
        /// <param name="isOrderBy">是否增加默认排序</param>
        /// <param name="context">排序条件</param>
        /// <returns>实体数据集合</returns>
        public EntityList<CChecklistsData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // isOrderBy and context are forwarded together; the facade does not require
                // context to be non-empty when isOrderBy is true, nor clear it when isOrderBy is
                // false.
                return iCChecklistsRules.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取CChecklists列表
        /// </summary>
        /// <param name="isOrderBy">是否增加默认排序</param>
        /// <param name="context">排序条件</param>
        /// <returns>实体数据集合</returns>
        public EntityList<CChecklistsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                return iCChecklistsRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按SQL语句获取CChecklists列表
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">自定义SQL语句</param>
        /// <returns>实体数据集合</returns>
        public EntityList<CChecklistsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // orderBy and sqlText are both plain strings, so passing them in the opposite
                // order still compiles and reaches the rules layer unnoticed; keep orderBy first.
                return iCChecklistsRules.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按SQL语句获取CChecklists列表
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">自定义SQL语句</param>
        /// <returns>实体数据集合</returns>
        public EntityList<CChecklistsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same positional order, orderBy then sqlText, with the index appended.
                return iCChecklistsRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region Get

        /// <summary>
        /// 按条件where获取CChecklists列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>实体数据集合</returns>
        public  EntityList<CChecklistsData> Get(string whereClause)
        {
            try
            {
                 ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // whereClause reaches the rules layer exactly as the caller wrote it; the facade
                // neither builds nor checks the clause, so its content and quoting are not handled
                // at this level.
                return iCChecklistsRules.Get(whereClause);
            
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件where获取CChecklists列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>实体数据集合</returns>
        public  EntityList<CChecklistsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                 ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same filter handling as Get(whereClause), with the connection index passed
                // through.
                return iCChecklistsRules.Get(whereClause, otherConnectionStringIndex);
            
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件查询CChecklists列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否增加默认排序</param>
        /// <param name="context">排序条件</param>
        /// <returns>实体数据集合</returns>
        public  EntityList<CChecklistsData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                 ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Arguments keep the rules method's order: the filter first, then the ordering
                // flag and its text.
                return iCChecklistsRules.Get(whereClause, isOrderBy, context);
            
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件查询CChecklists列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否增加默认排序</param>
        /// <param name="context">排序条件</param>
        /// <returns>实体数据集合</returns>
        public  EntityList<CChecklistsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                 ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                return iCChecklistsRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件where和SQL语句获取CChecklists列表
        /// </summary>
        public EntityList<CChecklistsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Three strings in a row (where, order, SQL text) are matched only by position;
                // the compiler cannot catch them being swapped.
                return iCChecklistsRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按条件where和SQL语句获取CChecklists列表
        /// </summary>
        public EntityList<CChecklistsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same three-string order as above, with the index appended.
                return iCChecklistsRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// 根据主键取记录
        /// </summary>
        /// <param name="id">String</param>
        /// <returns>实体对象</returns>
        public CChecklistsData GetByPrimaryKey(string id)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                 // The single CChecklistsData produced by the rules layer is returned; whether a
                 // missing key yields null or an exception is not decided here.
                 return iCChecklistsRules.GetByPrimaryKey(id);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键取记录
        /// </summary>
        /// <param name="id">String</param>
        /// <returns>实体对象</returns>
        public CChecklistsData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                return iCChecklistsRules.GetByPrimaryKey(id, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键和自定义SQL语句查询CChecklistsData实体
        /// </summary>
        /// <param name="id">String</param>
        /// <returns>实体对象</returns>
        public CChecklistsData GetByPrimaryKey(string id, string sqlText)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // The second string is SQL text sent along with the key, not an ordering; the
                // facade does not combine the two and leaves that to the rules layer.
                return iCChecklistsRules.GetByPrimaryKey(id, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键和自定义SQL语句查询CChecklistsData实体
        /// </summary>
        /// <param name="id">String</param>
        /// <returns>实体对象</returns>
        public CChecklistsData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICChecklistsRules iCChecklistsRules = new CChecklistsRules();
                // Same as the (id, sqlText) form, with otherConnectionStringIndex forwarded.
                return iCChecklistsRules.GetByPrimaryKey(id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 检验申请
        /// <summary>
        /// 查询检验申请
        /// </summary>
        /// <param name="diagnoseid">主诊断</param>
        /// <param name="applyPerson">就诊人</param>
        /// <param name="state">记录类型</param>
        public DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
        {
            try
            {
                ICChecklistsRules iChecklists = new CChecklistsRules();
                // This lookup returns a DataSet, not entities, so callers read columns by name;
                // state is an int filter passed through unchanged.
                return iChecklists.GetByDiagnoseid(diagnoseid, applyPerson, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询检验申请
        /// </summary>
        /// <param name="RegisterID">挂号号</param>
        /// <param name="applyPerson">就诊人</param>
        /// <param name="state">记录类型</param>
        public DataSet GetByRegisterID(string RegisterID, string applyPerson, int state)
        {
            try
            {
                // The variable is typed as the CChecklistsRules class rather than the interface,
                // so the call binds to the class's own member; GetPRECEDENCE below does the same.
                CChecklistsRules iChecklists = new CChecklistsRules();
                // Shares its name with the one-argument GetByRegisterID, which returns an
                // EntityList; the argument count picks which result shape comes back.
                return iChecklists.GetByRegisterID(RegisterID, applyPerson, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据检验申请单号获取
        /// </summary>
        /// <param name="Checklistno">检验申请号</param>
        public EntityList<CChecklistsData> GetByChecklistno(string Checklistno)
        {
            try
            {
                ICChecklistsRules iChecklists = new CChecklistsRules();
                // The result is a list rather than a single entity, so the caller has to handle
                // any number of matches, including none.
                return iChecklists.GetByChecklistno(Checklistno);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取挂号号信息
        /// </summary>
        /// <param name="RegisterID">挂号号</param>
        public EntityList<CChecklistsData> GetByRegisterID(string RegisterID)
        {
            try
            {
                ICChecklistsRules iChecklists = new CChecklistsRules();
                // Entity-list counterpart of the three-argument GetByRegisterID, with no applicant
                // or state filter passed.
                return iChecklists.GetByRegisterID(RegisterID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 检验项目过滤
        /// <summary>
        /// 检验项目大类与小项目的过滤
        /// </summary>
        /// <param name="DIAGNOSEID">诊断</param>
        public DataSet GetPRECEDENCE(string DIAGNOSEID)
        {
            try
            {
                CChecklistsRules iChecklists = new CChecklistsRules();
                // DIAGNOSEID is passed straight through, and the DataSet from the rules layer
                // comes back unchanged.
                return iChecklists.GetPRECEDENCE(DIAGNOSEID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }//end CChecklistsFacade
}
