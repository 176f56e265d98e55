/*
 * Exposes typed insert, update, delete, save and query operations for YBMTAdvanceRecordData
 * entities and EntityList batches, forwarding each to IYBMTAdvanceRecordRules as implemented by
 * YBMTAdvanceRecordRules. Every operation except GetAdvanceCountByOperatorID comes as a pair: one
 * form without a connection index and one taking a nullable int index that is handed to the rules
 * layer untouched. Each method creates a fresh rules object and keeps nothing between calls, so
 * there is no call order to respect. Results return unchanged, and any exception is rethrown as
 * LogonException with the original inside.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;

using SystemFramework.NewCommon;
using EntityData.His.Medicare;

using BusinessRules.His.Medicare;
using IBusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Medicareҽ Ԥ洦ʵ˲
    /// </summary>
    public class YBMTAdvanceRecordFacade : BusinessFacadeBase
    {
        #region Insert Entity
        /// <summary>
        /// Ĭ²뵱ǰ³HIS
        /// </summary>
        public int Insert(YBMTAdvanceRecordData entity)
        {
            // The try encloses the rules constructor as well as the call, so a failure while
            // building YBMTAdvanceRecordRules is wrapped the same way.
            try
            {
                // The local is typed as the IYBMTAdvanceRecordRules interface, so only members
                // declared there can be called; a method added only to the YBMTAdvanceRecordRules
                // class stays unreachable here until the interface declares it too.
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                // The rules layer's int result is returned unchanged; the facade attaches no
                // meaning to its value.
                return iYBMTAdvanceRecordRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every exception, including a LogonException from deeper layers, is wrapped once
                // more here, so callers may find a LogonException nested inside another and should
                // walk InnerException to reach the first cause.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ѡֶ²뵽ӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        /// <returns></returns>
        public int Insert(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            // This overload differs from Insert(entity) only by forwarding
            // otherConnectionStringIndex. The facade neither checks the number against the listed
            // values nor replaces null, so any rejection of the index happens inside the rules
            // layer and comes back as LogonException.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                // Insert(entity, null) binds to this overload and passes null on, which is a
                // separate rules call from Insert(entity) even if the rules layer treats both
                // alike.
                return iYBMTAdvanceRecordRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ĭ²뵱ǰ³HIS
        /// </summary>
        public void Insert(EntityList<YBMTAdvanceRecordData> list)
        {
            // In this batch form the whole EntityList goes to the rules layer in one call, so how
            // rows are grouped, ordered or rolled back on a partial failure is decided there, not
            // here.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                // Unlike the single-entity Insert this returns nothing, so callers get no per-row
                // result from the batch.
                iYBMTAdvanceRecordRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ѡֶ²뵽ӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public void Insert(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            // This is the same batch insert with a connection index; a failure anywhere in the
            // batch surfaces as a single LogonException.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update Entity
        /// <summary>
        ///  Ĭ¸µ±ǰ³HIS
        /// </summary>
        public int Update(YBMTAdvanceRecordData entity)
        {
            // Update mirrors Insert: a new rules object, the entity passed on, and the rules int
            // returned as is.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ѡֶ¸µӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        /// <returns></returns>
        public int Update(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            // Passing (int?)null or a variable holding null still selects this overload, because
            // the static type int? decides the binding, not the runtime value.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  Ĭ¸µ±ǰ³HIS
        /// </summary>
        public void Update(EntityList<YBMTAdvanceRecordData> list)
        {
            // The batch update gives no per-row result, and any partial work done before an
            // exception is left to the rules layer to keep or undo.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ѡֶ¸µӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public void Update(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            // The index-taking batch update sends the list and index through in one call with no
            // checks of its own.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete Entity
        /// <summary>
        /// ݱɾ¼㣨 Ĭϵ³HIS
        /// </summary>
        public int Delete(String mtadvanceno, Int32 cancelmark)
        {
            // mtadvanceno and cancelmark together form the key, matching the pair GetByPrimaryKey
            // takes, so a row is named by both values and not by mtadvanceno alone.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                // The rules int is returned as is; a zero or negative value is handed back without
                // being turned into an exception.
                return iYBMTAdvanceRecordRules.Delete(mtadvanceno, cancelmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ݱɾ¼㣨 ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public int Delete(String mtadvanceno, Int32 cancelmark, int? otherConnectionStringIndex)
        {
            // Delete("x", 1, null) picks this overload because no other Delete takes three
            // arguments, so null travels on as the index.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Delete(mtadvanceno, cancelmark, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ʵдɾ¼㣨 Ĭϵ³HIS
        /// </summary>
        public int Delete(YBMTAdvanceRecordData entity)
        {
            // In the entity-based delete, the rules layer decides which fields of the entity
            // identify the row.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ʵдɾ¼㣺 ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public int Delete(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            // This is the same as Delete(entity) plus the index; the int result and any exception
            // travel back exactly as in the one-argument form.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ɾд¼ ĬϵǰHIS
        /// </summary>
        public void Delete(EntityList<YBMTAdvanceRecordData> list)
        {
            // The batch delete returns void, so a caller learns of trouble only through the
            // LogonException, not through a count.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ɾд¼ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public void Delete(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            // The batch delete with connection index covers the whole list in one rules call.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// 򱣴¼ ĬϵǰHIS
        /// </summary>
        public void Save(YBMTAdvanceRecordData entity)
        {
            // Save reaches its own rules method rather than Insert or Update; what it writes for a
            // given entity is decided inside the rules layer, and no result is returned.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 򱣴¼  ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public void Save(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex)
        {
            // In the index form of Save, null is forwarded as null rather than mapped to a default
            // here.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// д¼б ĬϵǰHIS
        /// </summary>
        public void Save(EntityList<YBMTAdvanceRecordData> list)
        {
            // The list form of Save sends the whole EntityList over in a single rules call.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// д¼б ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）    
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public void Save(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex)
        {
            // The list Save with a connection index builds its own rules object, as all methods
            // here do, so two concurrent calls share nothing at this level.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                iYBMTAdvanceRecordRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetDataList
        /// <summary>
        /// ȡԤ㼰ϸ Ĭϵ³HIS
        /// </summary>
        public EntityList<YBMTAdvanceRecordData> GetAll()
        {
            // GetAll returns the rules layer's EntityList itself; the facade does not copy, filter
            // or sort it, and an empty list passes through as empty.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public EntityList<YBMTAdvanceRecordData> GetAll(int? otherConnectionStringIndex)
        {
            // GetAll(null) resolves to this overload, the only one-argument GetAll, so it forwards
            // a null index rather than calling GetAll().
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ Ĭϵ³HIS
        /// </summary>
        public EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy and context travel as a pair, and how context is used when isOrderBy is
            // true or false is up to the rules layer.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // GetAll has both (bool, string) and (string, string) forms, each with an index twin;
            // a bool first argument is what selects this pair.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡϢб Ĭϵ³HIS
        /// </summary>
        public EntityList<YBMTAdvanceRecordData> GetAll(string orderBy, string sqlText)
        {
            // GetAll(null, null) binds here because null cannot convert to bool, which rules out
            // the (bool, string) overload.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡϢб ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public EntityList<YBMTAdvanceRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // orderBy and sqlText are forwarded verbatim with the index; the facade builds no SQL
            // itself.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ҵ//ϣѯȡԤ㼰ϸ Ĭϵ³HIS
        /// </summary>
        /// <param name="whereClause">mtadvanceno=''</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause)
        {
            // whereClause is handed over as text without any change, so its exact content and
            // syntax are what the rules layer receives.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ҵ//ϣѯȡԤ㼰ϸ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="whereClause">mtadvanceno=''</param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Get(where, null) lands here since this is the only two-argument Get, so a null index
            // is forwarded.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ҵ//ϣѯȡԤ㼰ϸ Ĭϵ³HIS
        /// </summary>
        /// <param name="whereClause">mtadvanceno=''</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // This Get follows the same isOrderBy and context pattern as the matching GetAll,
            // adding whereClause in front.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ҵ//ϣѯȡԤ㼰ϸ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="whereClause">mtadvanceno=''</param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // A literal true or false as the second argument selects this family over the (string,
            // string, string) forms.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ҵ//ϣѯϢб Ĭϵ³HIS
        /// </summary>
        /// <param name="whereClause">mtadvanceno=''</param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Get(where, null, null) resolves here because null cannot fill the bool parameter of
            // the other three-argument Get.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ҵ//ϣѯϢб ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="whereClause">mtadvanceno=''</param>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // In this widest Get, the filter, ordering text, SQL text and connection index all go
            // to the rules layer in one call.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ  Ĭϵ³HIS
        /// </summary>
        public YBMTAdvanceRecordData GetByPrimaryKey(String mtadvanceno, Int32 cancelmark)
        {
            // This returns a single YBMTAdvanceRecordData, not a list; what comes back when no row
            // matches is whatever the rules layer returns.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetByPrimaryKey(mtadvanceno, cancelmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public YBMTAdvanceRecordData GetByPrimaryKey(String mtadvanceno, Int32 cancelmark, int? otherConnectionStringIndex)
        {
            // A literal null as the third argument does not compile here, since it converts to
            // both int? and string; write (int?)null to reach this overload or (string)null for
            // the sqlText one.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetByPrimaryKey(mtadvanceno, cancelmark, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ Ĭϵ³HIS
        /// </summary>
        public YBMTAdvanceRecordData GetByPrimaryKey(String mtadvanceno, Int32 cancelmark, string sqlText)
        {
            // sqlText is forwarded with the key pair, and the facade adds nothing to it.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetByPrimaryKey(mtadvanceno, cancelmark, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ȡԤ㼰ϸ ѡֶϵӦݿHIS->-1(HIS1)->-2(HIS2)->-3(5516),-4(HisCommon)
        /// 1:He数据库, null:Hisn数据库（n为实际所选科室的flag_use）
        /// </summary>
        /// <param name="otherConnectionStringIndex">
        /// null(Ĭ)/-1(HIS1)/-2(HIS2)/-3(5516)/-4(HisCommon)
        /// </param>
        public YBMTAdvanceRecordData GetByPrimaryKey(String mtadvanceno, Int32 cancelmark, string sqlText, int? otherConnectionStringIndex)
        {
            // In the full form, the key pair, SQL text and connection index are passed together in
            // one rules call.
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetByPrimaryKey(mtadvanceno, cancelmark, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This returns the rules layer's DataSet for one operator and a date range and has no
        /// overload taking a connection index; OperatorID and both dates are forwarded untouched,
        /// and any range check is left to the rules layer.
        /// </summary>
        public DataSet GetAdvanceCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate)
        {
            try
            {
                IYBMTAdvanceRecordRules iYBMTAdvanceRecordRules = new YBMTAdvanceRecordRules();
                return iYBMTAdvanceRecordRules.GetAdvanceCountByOperatorID(OperatorID, Startdate, Enddate);
            }
            catch (Exception ex)
            {
                // As elsewhere, failures of this DataSet query reach the caller only as
                // LogonException with the original inside.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
