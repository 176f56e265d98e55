/*
 * Exposes add, update, delete, save and query operations for GoodsInformationData records, plus
 * several barcode-driven DataSet lookups, by handing each call to a freshly built
 * GoodsInformationRules object. Most operations come in pairs: one overload without and one with
 * an int? otherConnectionStringIndex, which is passed to the rules layer unchanged. The facade
 * keeps no fields, so calls share no state through it and need no particular order. Each method
 * turns any exception from the rules call into a LogonException carrying the original message,
 * with the original exception as its inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// Declares no fields of its own, and no method here reads anything left behind by an earlier
    /// call, so one instance can serve any number of calls in any order.
    /// </summary>
    public class GoodsInformationFacade : BusinessFacadeBase
    {
        #region Insert
        //添加实体方法,默认设置参数
        public int Insert(GoodsInformationData entity)
        {
            // The try covers both building the rules object and the call itself, so a failure in
            // either is wrapped the same way; the DataSet methods further down differ on this
            // point.
            try
            {
                // A new rules object is built for each call through the IGoodsInformationRules
                // interface, so nothing is cached between calls, and the int from the rules Insert
                // is returned as is.
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Insert(entity);
            }
            catch (Exception exception)
            {
                // Every exception type, not only database errors, becomes a LogonException with
                // the same message, so a caller catching a specific exception type will not match
                // it and must read InnerException to find the real cause.
                throw new LogonException(exception.Message, exception);
            }
        }
        //添加实体方法,使用设置参数
        public int Insert(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // otherConnectionStringIndex is forwarded untouched, null included; the facade
                // does no range check, so how null or an out-of-range index is handled depends
                // entirely on the rules layer.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //批量添加实体方法,默认设置参数
        public void Insert(EntityList<GoodsInformationData> list)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // The batch form returns void, so unlike the single-entity Insert the caller gets
                // no count back; an empty or null list goes straight to the rules layer with no
                // check here.
                rules.Insert(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //批量添加实体方法,使用设置参数
        public void Insert(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                // The whole batch runs inside one try, so a failure partway through the list
                // surfaces as a single LogonException; whether items before the failure stay
                // written is decided by the rules layer.
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion Insert

        #region Update
        //更新实体方法,默认设置参数
        public int Update(GoodsInformationData entity)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // Update mirrors Insert: the int from the rules layer is handed back unchanged, so
                // its meaning is whatever GoodsInformationRules.Update reports.
                return rules.Update(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //更新实体方法,使用设置参数
        public int Update(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //批量更新实体方法,默认设置参数
        public void Update(EntityList<GoodsInformationData> list)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Update(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //批量更新实体方法,使用设置参数
        public void Update(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion Update

        #region Delete
        #region Delete entity
        //删除实体方法,使用数据实体作为参数,默认设置参数
        public int Delete(string goodsid)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // Both this overload and GetByPrimaryKey take the record key as the goodsid
                // string, with no trimming, empty check or null check in the facade.
                return rules.Delete(goodsid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //删除实体方法,使用数据实体作为参数,使用设置参数
        public int Delete(string goodsid, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Delete(goodsid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion Delete entity

        #region Delete DataEntity
        //删除实体方法,默认设置参数
        public int Delete(GoodsInformationData entity)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // The entity-based Delete hands over the whole GoodsInformationData object,
                // leaving the rules layer to decide which of its values pick out the row.
                return rules.Delete(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //删除实体方法,使用设置参数
        public int Delete(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //批量删除实体方法,默认设置参数
        public void Delete(EntityList<GoodsInformationData> list)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // Batch delete, like batch insert and update, returns void, so a caller cannot
                // learn from this call how many rows were affected.
                rules.Delete(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //批量删除实体方法,使用设置参数
        public void Delete(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion Delete DataEntity
        #endregion Delete

        #region Save
        //添加并更新实体方法,默认设置参数
        public void Save(GoodsInformationData entity)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // Unlike Insert and Update, Save gives no int back, so the caller cannot tell from
                // its result what the rules layer did with the entity.
                rules.Save(entity);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //添加并更新实体方法,使用设置参数
        public void Save(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //批量添加并更新实体方法,默认设置参数
        public void Save(EntityList<GoodsInformationData> list)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Save(list);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //批量添加并更新实体方法,使用设置参数
        public void Save(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion Save

        #region Get
        #region GetAll
        //获取所有实体信息,默认设置参数
        public EntityList<GoodsInformationData> GetAll()
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // GetAll with no arguments returns the rules layer's EntityList reference
                // directly; the facade neither filters nor reorders it.
                return rules.GetAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //获取所有实体信息,使用设置参数
        public EntityList<GoodsInformationData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //获取所有实体信息,默认设置参数
        public EntityList<GoodsInformationData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // isOrderBy and context are forwarded as a pair without being inspected, so how
                // context is treated when isOrderBy is false is up to the rules layer.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //获取所有实体信息,使用设置参数
        public EntityList<GoodsInformationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //获取所有实体信息,使用自定义sql语句,默认设置参数
        public EntityList<GoodsInformationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // This overload takes caller-written sqlText plus an orderBy string and passes
                // both through verbatim; the facade adds nothing to either text and checks nothing
                // in it.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //获取所有实体信息,使用自定义sql语句,使用设置参数
        public EntityList<GoodsInformationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion GetAll

        #region Get
        //获取所有实体信息,根据自定义的where条件语句,默认设置参数
        public EntityList<GoodsInformationData> Get(string whereClause)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // whereClause reaches the rules layer exactly as given; an empty string or null is
                // not turned into a default here.
                return rules.Get(whereClause);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //获取所有实体信息,根据自定义的where条件语句,使用设置参数
        public EntityList<GoodsInformationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //获取所有实体信息,根据自定义的where和order by条件语句,默认设置参数
        public EntityList<GoodsInformationData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //获取所有实体信息,根据自定义的where和order by条件语句,使用设置参数
        public EntityList<GoodsInformationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //获取所有实体信息,使用自定义的where条件语句,自定义的order by jo,自定义sql语句,默认设置参数
        public EntityList<GoodsInformationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // All three arguments are plain strings, so their order must match the rules
                // overload exactly; swapping, for example, orderBy and sqlText would still compile
                // and only show up at run time.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //获取所有实体信息,使用自定义的where条件语句,自定义的order by jo,自定义sql语句,使用设置参数
        public EntityList<GoodsInformationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion Get

        #region GetByPrimaryKey
        //通过主键获取实体,默认设置参数
        public GoodsInformationData GetByPrimaryKey(string goodsid)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // GetByPrimaryKey returns one GoodsInformationData rather than a list; what comes
                // back when no row matches the goodsid is decided by the rules layer.
                return rules.GetByPrimaryKey(goodsid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //通过主键获取实体,使用设置参数
        public GoodsInformationData GetByPrimaryKey(string goodsid, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.GetByPrimaryKey(goodsid, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        //通过主键获取实体,使用自定义sql语句,默认设置参数
        public GoodsInformationData GetByPrimaryKey(string goodsid, string sqlText)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                // This overload and GetByPrimaryKey(goodsid, otherConnectionStringIndex) differ
                // only in the type of the second argument, so a call written as
                // GetByPrimaryKey(id, null) fits both and will not compile without a cast to
                // string or int?.
                return rules.GetByPrimaryKey(goodsid, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        //通过主键获取实体,使用自定义sql语句,使用设置参数
        public GoodsInformationData GetByPrimaryKey(string goodsid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IGoodsInformationRules rules = new GoodsInformationRules();
                return rules.GetByPrimaryKey(goodsid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion GetByPrimaryKey
        #endregion Get

        #region FindMaxNum
        //获取ds的方法
        public DataSet FindMaxNum()
        {
            // From here on the rules object is held by its concrete type and created before the
            // try, so an exception thrown while constructing GoodsInformationRules leaves the
            // method unwrapped rather than as a LogonException.
            GoodsInformationRules rules = new GoodsInformationRules();
            try
            {
                // The DataSet from FindMaxNum is returned exactly as produced; its tables and
                // columns are shaped entirely by the rules layer.
                return rules.FindMaxNum();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion FindMaxNum

        #region FindAll
        //获取ds的方法
        public DataSet FindAll()
        {
            GoodsInformationRules rules = new GoodsInformationRules();
            try
            {
                // FindAll returns a raw DataSet rather than the EntityList that GetAll gives, so
                // callers must locate tables and columns themselves.
                return rules.FindAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion FindAll

        #region InsertIn
        //添加实体方法,默认设置参数
        public int InsertIn(GoodsInformationData entity, DataSet ds)
        {
            // InsertIn takes a DataSet alongside the entity and forwards both; the facade neither
            // reads nor changes ds, and there is no overload taking otherConnectionStringIndex.
            GoodsInformationRules rules = new GoodsInformationRules();
            try
            {
                return rules.InsertIn(entity, ds);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion InsertIn

        #region GetInformationAndBarcodeByBarcode
        /// <summary>
        /// 根据条码获取器械条码和基础信息
        /// </summary>
        /// <param name="barcode">记录条码和（初始化id）</param>
        /// <returns>器械条码和基础信息</returns>
        public DataSet GetInformationAndBarcodeByBarcode(string barcode)
        {
            GoodsInformationRules objGoods = new GoodsInformationRules();
            try
            {
                // The barcode goes to the rules layer unchanged; this lookup and the four after it
                // each take a single barcode string and have no connection-index overload.
                return objGoods.GetInformationAndBarcodeByBarcode(barcode);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        } 
        #endregion
        #region GetManufacturer
        /// <summary>
        /// 根据条码获取器械生产厂家信息
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns>生产厂家信息列表</returns>
        public DataSet GetManufacturer(string barcode)
        {
            GoodsInformationRules objGoods = new GoodsInformationRules();
            try
            {
                // As with the other barcode lookups, an empty or unknown barcode is not checked in
                // the facade, so what the returned DataSet holds in that case comes from the rules
                // layer.
                return objGoods.GetManufacturer(barcode);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }  
        #endregion
        #region GetTenderInfomation
        /// <summary>
        /// 根据条码获取器械竞标信息
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns>竞标信息列表</returns>
        public DataSet GetTenderInfomation(string barcode)
        {
            GoodsInformationRules objGoods = new GoodsInformationRules();
            try
            {
                // The tender lookup returns the rules DataSet directly; a rules failure reaches
                // the caller only as a LogonException, with the original exception kept as its
                // inner exception.
                return objGoods.GetTenderInfomation(barcode);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }  
        #endregion

        #region
        /// <summary>
        /// 根据条码获取器械供应商信息
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns>供应商信息列表</returns>
        public DataSet GetSupplier(string barcode)
        {
            GoodsInformationRules objGoods = new GoodsInformationRules();
            try
            {
                // The supplier lookup follows the same pattern as the lookups around it: a fresh
                // rules object, a single call and the same exception wrapping.
                return objGoods.GetSupplier(barcode);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        } 
        #endregion
        #region GetMedicalMaterialByBarCode
        /// <summary>
        /// 根据条码获得对应的耗材
        /// </summary>
        /// <param name="barcode">条码</param>
        /// <returns>耗材</returns>
        public DataSet GetMedicalMaterialByBarCode(string barcode)
        {
            GoodsInformationRules objGoods = new GoodsInformationRules();
            try
            {
                // The final lookup likewise returns the rules DataSet unaltered, so any table
                // naming the caller relies on is set by GoodsInformationRules and not by this
                // facade.
                return objGoods.GetMedicalMaterialByBarCode(barcode);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        } 
        #endregion
    }
}
