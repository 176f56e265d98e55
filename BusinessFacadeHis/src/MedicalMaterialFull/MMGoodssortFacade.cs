#region 文件头注释
/*********************************************************************

	文件名称 : MMGoodssortFacade.cs
	文件说明 : 物品分类业务外观
	功能说明 : 支持所有对MMGoodssort表的通用操作
	
*********************************************************************/
#endregion

using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;

namespace BusinessFacade.His.MedicalMaterialFull
{
	/// <summary>
	/// MMGoodssortFacade
	/// </summary>
	public class MMGoodssortFacade:BusinessFacadeBase
	{
		#region basic

        /// <summary>
        /// 给定物品分类数据集，插入记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <returns>插入记录数</returns>
        public int Insert(MMGoodssortData entity)
        {
            // Each call builds its own MMGoodssortRules, so no rules object is shared between
            // calls. The count returned is exactly what the rules layer's Insert reports.
            try
            {
                // The local is typed as IMMGoodssortRules, yet every method in this class
                // constructs MMGoodssortRules directly. Changing the implementation therefore
                // means editing each method.
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Whatever the rules layer throws reaches the caller as LogonException with the
                // same message; the original exception and its stack trace remain in
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，插入记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>插入记录数</returns>
        public int Insert(MMGoodssortData entity, int? otherConnectionStringIndex)
        {
            // otherConnectionStringIndex is forwarded as given, null included. The facade neither
            // picks nor checks an index, and that is the only difference from the overload above.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // The same try and catch wrapping appears in every method, so a new method needs
                // it too if callers are to keep seeing only LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，插入记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        public void Insert(EntityList<MMGoodssortData> list)
        {
            // The list form returns nothing, so unlike the single-entity Insert it gives the
            // caller no row count, and failure shows only as the wrapped exception.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，插入记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        public void Insert(EntityList<MMGoodssortData> list, int? otherConnectionStringIndex)
        {
            // Combines the list form with an explicit connection index; the whole list and the
            // index go to one rules call.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <returns>更新记录数</returns>
        public int Update(MMGoodssortData entity)
        {
            // Returns the rules layer's update count unchanged. A count of zero is passed back as
            // is and is not turned into an error here.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>更新记录数</returns>
        public int Update(MMGoodssortData entity, int? otherConnectionStringIndex)
        {
            // Same as the Update above, with the connection index passed through; Update(entity,
            // null) selects this overload and forwards null.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        public void Update(EntityList<MMGoodssortData> list)
        {
            // One rules call handles the whole list; how its items are applied is left to
            // MMGoodssortRules.Update.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        public void Update(EntityList<MMGoodssortData> list, int? otherConnectionStringIndex)
        {
            // Void like the other list forms, so there is no count to check after the call.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类关键值,删除基本字段记录
        /// </summary>
        /// <param name="GSID">物品分类主键</param>
        /// <returns>删除记录数</returns>
        public int Delete(string gsid)
        {
            // Deletes by key string. The value reaches the rules layer unchecked, so an empty or
            // null key is dealt with there and not here.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Delete(gsid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类关键值、otherConnectionStringIndex,删除基本字段记录
        /// </summary>
        /// <param name="GSID">物品分类主键</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>删除记录数</returns>
        public int Delete(string gsid, int? otherConnectionStringIndex)
        {
            // Key-based delete with the connection index forwarded; the returned count comes
            // straight from the rules layer.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Delete(gsid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，从物品分类表删除对应记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <returns>删除记录数</returns>
        public int Delete(MMGoodssortData entity)
        {
            // The entity overload sits beside the string-key overload, so the argument's static
            // type decides which one runs; a string variable always reaches the key form.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，从物品分类表删除对应记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>删除记录数</returns>
        public int Delete(MMGoodssortData entity, int? otherConnectionStringIndex)
        {
            // Entity delete with a connection index; the result is the rules layer's count, passed
            // back unchanged.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，从物品分类表删除对应记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        public void Delete(EntityList<MMGoodssortData> list)
        {
            // Passes the list to a single rules call and returns no count; failures surface only
            // as LogonException.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，从物品分类表删除对应记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        public void Delete(EntityList<MMGoodssortData> list, int? otherConnectionStringIndex)
        {
            // List delete with the connection index forwarded; like the other list operations it
            // is void.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，物品分类表插入或更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        public void Save(MMGoodssortData entity)
        {
            // Save leaves the choice between inserting and updating to the rules layer; the facade
            // only forwards the entity and returns nothing.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，物品分类表插入或更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        public void Save(MMGoodssortData entity, int? otherConnectionStringIndex)
        {
            // Save with the connection index forwarded as given, null included.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集，物品分类表插入或更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        public void Save(EntityList<MMGoodssortData> list)
        {
            // Saves the list in one rules call; no count or per-item result comes back.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类数据集、otherConnectionStringIndex参数，物品分类表插入或更新记录
        /// </summary>
        /// <param name="entity">物品分类数据集</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        public void Save(EntityList<MMGoodssortData> list, int? otherConnectionStringIndex)
        {
            // List save with the connection index forwarded. It ends the write operations, which
            // all follow the same create, forward and wrap steps.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion basic

        #region GetAll
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> GetAll()
        {
            // GetAll without arguments returns the rules layer's EntityList directly; the facade
            // does not filter or sort it.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定otherConnectionStringIndex参数，获取所有数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> GetAll(int? otherConnectionStringIndex)
        {
            // A single argument of type int? or a bare null selects this overload, since it is the
            // only one-parameter GetAll.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定是否排序、排序列参数，获取所有数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序列</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> GetAll(bool isOrderBy, string context)
        {
            // The first argument's type picks between the two-argument GetAll overloads: a bool
            // selects this flag-and-column form, and a string selects the orderBy and sqlText form
            // below.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定是否排序、排序列、otherConnectionStringIndex参数，获取所有数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序列</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The same flag-and-column query with an explicit connection index; isOrderBy and
            // context go through unchanged.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定orderby、sql参数，获取所有数据
        /// </summary>
        /// <param name="orderBy">orderBy的部分sql语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> GetAll(string orderBy, string sqlText)
        {
            // orderBy and sqlText are pieces of SQL text passed verbatim to the rules layer; the
            // facade does not inspect either string.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定orderby、sql、otherConnectionStringIndex参数，获取所有数据
        /// </summary>
        /// <param name="orderBy">orderBy的部分sql语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The SQL-text form with a connection index. GetAll(null, null, null) lands here
            // because the other three-argument overload needs a bool first.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion GetAll

        #region Get
        /// <summary>
        /// 给定参数，获取数据
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> Get(string whereClause)
        {
            // whereClause reaches MMGoodssortRules.Get exactly as the caller wrote it, with no
            // change by the facade.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定otherConnectionStringIndex参数，获取数据
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Filtered query with the connection index forwarded. This is the only two-parameter
            // Get, so Get(where, null) comes here and passes a null index.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定是否排序、排序列参数，获取数据
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序列</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, the second argument's type decides: a bool reaches this overload,
            // and a string reaches the orderBy and sqlText form.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定是否排序、排序列、otherConnectionStringIndex参数，获取数据
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序列</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The filter, ordering flag, column and connection index are all forwarded unchanged
            // in one call.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定orderby、sql参数，获取数据
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="orderBy">orderBy的部分sql语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Three strings select this overload; whereClause, orderBy and sqlText are handed over
            // without inspection.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定orderby、sql、otherConnectionStringIndex参数，获取数据
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="orderBy">orderBy的部分sql语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>数据集</returns>
        public EntityList<MMGoodssortData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Four-argument form of the SQL-text query; a null second argument selects it, since
            // the other four-parameter Get needs a bool there.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion Get

        #region GetByPrimaryKey
        /// <summary>
        /// 给定物品分类关键字参数，获取物品分类表数据
        /// </summary>
        /// <param name="GSID">物品分类主键</param>
        /// <returns>物品分类表数据集</returns>
        public MMGoodssortData GetByPrimaryKey(string gsid)
        {
            // Returns a single MMGoodssortData, not a list. Whatever the rules layer returns for
            // the key, the facade passes back as is.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetByPrimaryKey(gsid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类关键字、otherConnectionStringIndex参数，获取物品分类表数据
        /// </summary>
        /// <param name="GSID">物品分类主键</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>物品分类表数据集</returns>
        public MMGoodssortData GetByPrimaryKey(string gsid, int? otherConnectionStringIndex)
        {
            // A bare null second argument fits both int? here and string in the next overload.
            // GetByPrimaryKey(gsid, null) is therefore ambiguous and needs a cast such as
            // (int?)null.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetByPrimaryKey(gsid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 给定物品分类关键字、sql参数，获取物品分类表数据
        /// </summary>
        /// <param name="GSID">物品分类主键</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>物品分类表数据集</returns>
        public MMGoodssortData GetByPrimaryKey(string gsid, string sqlText)
        {
            // sqlText is forwarded verbatim with the key. The string type of the second argument
            // is what routes calls here rather than to the index overload.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetByPrimaryKey(gsid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 物品分类关键字、sql、otherConnectionStringIndex参数，获取物品分类表数据
        /// </summary>
        /// <param name="GSID">物品分类主键</param>
        /// <param name="sqlText">sql语句</param>
        /// <param name="otherConnectionStringIndex">其他connect string index</param>
        /// <returns>物品分类表数据集</returns>
        public MMGoodssortData GetByPrimaryKey(string gsid, string sqlText, int? otherConnectionStringIndex)
        {
            // The fullest key lookup: the key, SQL text and connection index go to the rules layer
            // in one call, and the result comes back unchanged.
            try
            {
                IMMGoodssortRules rules = new MMGoodssortRules();
                return rules.GetByPrimaryKey(gsid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion GetByPrimaryKey
    }
}
