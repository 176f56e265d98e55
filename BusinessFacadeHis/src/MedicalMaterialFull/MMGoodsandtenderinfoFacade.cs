/*
 * Exposes insert, update, delete, save and query operations for MMGoodsandtenderinfoData, either
 * one entity at a time or as an EntityList, by forwarding each call to a newly created
 * MMGoodsandtenderinfoRules. Each operation comes in a pair, one without and one with a nullable
 * otherConnectionStringIndex, and that index is passed through untouched for the rules layer to
 * interpret. Any exception from the rules layer is rethrown as a LogonException with the same
 * message, and the original becomes its inner exception. Most calls go through the
 * IMMGoodsandtenderinfoRules interface. The two lowercase save methods use the concrete class and
 * also take manufacturer and supplier data.
 */
using System;
using BusinessRules.His.MedicalMaterialFull;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessFacade.His.MedicalMaterialFull;
using System.Data.SqlClient;
using EntityData.His.MedicalMaterialFull;

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// The class declares no fields, and each method creates and discards its own rules object. As
    /// a result, no setup call is needed first, and one call never sees what an earlier call left
    /// behind.
    /// </summary>
    public class MMGoodsandtenderinfoFacade : BusinessFacadeBase
    {
        #region mothods

        #region 插入新对象信息(Inserts)

        /// <summary>
        /// 插入新对象信息(Inserts)
        /// </summary>
        public int Insert(MMGoodsandtenderinfoData entity)
        {
            try
            {
                // The rules object is created inside the try, so a failure in its constructor is
                // also reported as a LogonException rather than escaping with its own type.
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                    MMGoodsandtenderinfoRules();

                // The int result comes straight from the rules layer and is neither checked nor
                // changed here, so callers must read it as the rules class defines it.
                return objMMGoodsandtenderinfoRules.Insert(entity);
            }
            catch (Exception e)
            {
                // Catching Exception turns every failure into a new LogonException, even one that
                // is already a LogonException. Callers must therefore inspect InnerException, or
                // walk down through several levels, to find the original type and stack trace.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入新对象信息(Inserts)
        /// </summary>
        public int Insert(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                    MMGoodsandtenderinfoRules();

                // otherConnectionStringIndex is passed on exactly as given, including null. This
                // facade sets no default and does no range check, so an index outside the valid
                // range only fails further down and then comes back as a LogonException.
                return objMMGoodsandtenderinfoRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 插入新对象信息(Inserts)

        /// <summary>
        /// 插入新对象信息(Inserts)
        /// </summary>
        public void Insert(EntityList<MMGoodsandtenderinfoData> list)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                    MMGoodsandtenderinfoRules();

                // The whole list is sent in a single call, so any batching, transaction or
                // per-item rollback is handled by the rules class. A failure partway through
                // reaches the caller as one LogonException, with no count of the items already
                // handled.
                objMMGoodsandtenderinfoRules.Insert(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入新对象信息(Inserts)
        /// </summary>
        public void Insert(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                    MMGoodsandtenderinfoRules();

                // This is the same list insert with an explicit connection index; the list and the
                // index are passed along together without being inspected.
                objMMGoodsandtenderinfoRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        #endregion

        #region 更新对象信息(Updates)

        /// <summary>
        /// 更新对象信息(Updates)
        /// </summary>
        public int Update(MMGoodsandtenderinfoData entity)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // The update overloads follow the same pattern as Insert: a new rules object, the
                // int result returned unchanged, and errors wrapped as LogonException.
                return objMMGoodsandtenderinfoRules.Update(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新对象信息(Updates)
        /// </summary>
        public int Update(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // Here the connection index goes along with the entity, so the update runs against
                // whichever connection the rules layer chooses for that index.
                return objMMGoodsandtenderinfoRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 更新对象信息(Updates)

        /// <summary>
        /// 更新对象信息(Updates)
        /// </summary>
        public void Update(EntityList<MMGoodsandtenderinfoData> list)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                 // Like the list insert, this returns nothing, so a caller learns of a failure
                 // only through the exception and gets no per-item result.
                 objMMGoodsandtenderinfoRules.Update(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新对象信息(Updates)
        /// </summary>
        public void Update(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                 // The list and the connection index are forwarded together, and nothing here
                 // checks whether the list is empty or null.
                 objMMGoodsandtenderinfoRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 删除对象信息(Delete)

        /// <summary>
        /// 删除对象信息(Delete)
        /// </summary>
        public int Delete(string goodsid)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // goodsid is forwarded without a null or empty check; it is the same key string
                // that GetByPrimaryKey takes.
                return objMMGoodsandtenderinfoRules.Delete(goodsid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除对象信息(Delete)
        /// </summary>
        public int Delete(string goodsid, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // The key and the connection index are passed on as given, and the int result of
                // the rules layer is returned unchanged.
                return objMMGoodsandtenderinfoRules.Delete(goodsid, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 删除对象信息(Delete)

        /// <summary>
        /// 删除对象信息(Delete)
        /// </summary>
        public int Delete(MMGoodsandtenderinfoData entity)
        {
            try
            {
                 IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                      MMGoodsandtenderinfoRules();

                 // Here the whole entity is passed instead of a goodsid string, and the rules
                 // class decides which of its fields select the row to delete.
                 return objMMGoodsandtenderinfoRules.Delete(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除对象信息(Delete)
        /// </summary>
        public int Delete(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // This is the entity delete with a connection index; both values are passed on
                // untouched, and the result comes back as is.
                return objMMGoodsandtenderinfoRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 删除对象信息(Delete)

        /// <summary>
        /// 删除对象信息(Delete)
        /// </summary>
        public void Delete(EntityList<MMGoodsandtenderinfoData> list)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // The list delete returns nothing, so unlike the single-entity Delete a caller
                // gets no int result back from the rules layer.
                objMMGoodsandtenderinfoRules.Delete(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除对象信息(Delete)
        /// </summary>
        public void Delete(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // This is the list delete with a connection index, passed on in a single call with
                // failures wrapped as LogonException.
                objMMGoodsandtenderinfoRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 保存对象信息(Saves)

        /// <summary>
        /// 保存对象信息(Saves)
        /// </summary>
        public void Save(MMGoodsandtenderinfoData entity)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();
                // Save returns nothing, unlike Insert and Update, so whether the entity is added
                // or changed is decided below this facade and is not reported back.
                objMMGoodsandtenderinfoRules.Save(entity);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存对象信息(Saves)
        /// </summary>
        public void Save(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();
                // The entity and the connection index go to the rules layer unchanged, and nothing
                // is returned.
                objMMGoodsandtenderinfoRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 保存对象信息(Saves)

        /// <summary>
        /// 保存对象信息(Saves)
        /// </summary>
        public void Save(EntityList<MMGoodsandtenderinfoData> list)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();
                // The list save is forwarded in one call, so the rules class decides how the items
                // are handled and in what order.
                objMMGoodsandtenderinfoRules.Save(list);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存对象信息(Saves)
        /// </summary>
        public void Save(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();
                // This is the list save with a connection index, and both arguments are passed
                // through untouched.
                objMMGoodsandtenderinfoRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        public void save(MMGoodsandtenderinfoData gatData, MMManufacturerData manData, MMSupplierData suppData)
        {
            try
            {
                // The variable here is typed as the concrete MMGoodsandtenderinfoRules rather than
                // the interface used elsewhere in this class, so this call depends on the concrete
                // class providing save.
                MMGoodsandtenderinfoRules rules = new
                     MMGoodsandtenderinfoRules();
                // The goods, manufacturer and supplier objects are handed over together in a
                // single call, in that order, and how they are stored together is decided by the
                // rules class.
                rules.save(gatData, manData, suppData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void save(MMGoodsandtenderinfoData gatData, MMManufacturerData manData, MMSupplierData suppData, int? otherConnectionStringIndex)
        {
            try
            {
                MMGoodsandtenderinfoRules rules = new
                     MMGoodsandtenderinfoRules();
                // This is the three-object save with a connection index added last, and the
                // arguments keep the same order as the overload above.
                rules.save(gatData, manData, suppData, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region 按照查找条件检索对象信息(Get)

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll()
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // GetAll returns the rules layer's EntityList unchanged, and this facade adds no
                // filtering, sorting or copying of its own.
                return objMMGoodsandtenderinfoRules.GetAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // The connection index passes through, so the same GetAll can read from whichever
                // connection the rules class maps that index to.
                return objMMGoodsandtenderinfoRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // isOrderBy and context are forwarded untouched, and the rules class decides what
                // ordering, if any, they produce.
                return objMMGoodsandtenderinfoRules.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                return objMMGoodsandtenderinfoRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // orderBy and sqlText are passed through without any check or escaping here, so
                // callers must supply text that the rules layer accepts as it is.
                return objMMGoodsandtenderinfoRules.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();

                // This works like the orderBy and sqlText overload, with the connection index
                // passed on after them.
                return objMMGoodsandtenderinfoRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 按照查找条件检索对象信息(Get)

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause)
        {
            try
            {
                 IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                   MMGoodsandtenderinfoRules();

                // whereClause is passed on exactly as it was received, and this facade neither
                // checks it nor changes it before it reaches the rules layer.
                return
                    objMMGoodsandtenderinfoRules.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                 IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                   MMGoodsandtenderinfoRules();

                // The where clause and the connection index are passed on together, and the result
                // list is returned unchanged.
                return
                    objMMGoodsandtenderinfoRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                 IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                   MMGoodsandtenderinfoRules();

                // This combines the where clause with the isOrderBy and context pair, and all
                // three are forwarded untouched.
                return
                    objMMGoodsandtenderinfoRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                 IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                   MMGoodsandtenderinfoRules();

                return
                    objMMGoodsandtenderinfoRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                 IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                   MMGoodsandtenderinfoRules();

                // The where clause, orderBy and sqlText strings all go on unchanged and in this
                // order, so they must match the parameter order of the rules method.
                return
                    objMMGoodsandtenderinfoRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按照查找条件检索对象信息 (Get)
        /// </summary>
        public EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                  MMGoodsandtenderinfoRules();

                // This is the fullest Get overload: every argument is passed through, with the
                // connection index last.
                return
                    objMMGoodsandtenderinfoRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 按照主键查找对象信息(GetByPrimaryKey)

        /// <summary>
        /// 按照主键查找对象信息(GetByPrimaryKey)
        /// </summary>
        /// <returns>MMGoodsandtenderinfoData</returns>
        public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid)
        {
            try
            {

                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();


                // Unlike Get and GetAll, this returns a single MMGoodsandtenderinfoData rather
                // than a list, and what comes back when no row matches goodsid is decided by the
                // rules class.
                return objMMGoodsandtenderinfoRules.GetByPrimaryKey(goodsid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照主键查找对象信息(GetByPrimaryKey)
        /// </summary>
        /// <returns>MMGoodsandtenderinfoData</returns>
        public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, int? otherConnectionStringIndex)
        {
            try
            {

                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();


                // The key and the connection index are forwarded as given, and the entity is
                // returned unchanged.
                return objMMGoodsandtenderinfoRules.GetByPrimaryKey(goodsid, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照主键查找对象信息(GetByPrimaryKey)
        /// </summary>
        /// <returns>MMGoodsandtenderinfoData</returns>
        public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText)
        {
            try
            {

                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();


                // A caller-supplied sqlText goes along with goodsid, unchanged, and the rules
                // class decides how the two are combined.
                return objMMGoodsandtenderinfoRules.GetByPrimaryKey(goodsid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照主键查找对象信息(GetByPrimaryKey)
        /// </summary>
        /// <returns>MMGoodsandtenderinfoData</returns>
        public MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {

                IMMGoodsandtenderinfoRules objMMGoodsandtenderinfoRules = new
                     MMGoodsandtenderinfoRules();


                // This is the fullest primary-key lookup: the key, sqlText and connection index
                // are all passed through, and failures are wrapped as before.
                return objMMGoodsandtenderinfoRules.GetByPrimaryKey(goodsid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #endregion
    }
}
