/*
 * Declares the contract for a rules class over YBMTApplyChangeData. It covers insert, update,
 * delete and save for one entity or an EntityList, list reads through GetAll and Get, lookup by a
 * String key, and one DataSet query. Every member from Insert through GetByPrimaryKey is declared
 * twice, and the second copy adds a trailing int? otherConnectionStringIndex, so callers choose a
 * variant by argument count. The interface holds no state; the implementing class supplies all
 * behaviour.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTApplyChangeRules.
    /// </summary>
    public interface IYBMTApplyChangeRules
    {
        /// <summary>
        /// The one-entity writes return Int32, while the EntityList overloads below return void, so
        /// int n = rules.Insert(list) does not compile.
        /// </summary>
        Int32 Insert(YBMTApplyChangeData entity);
        Int32 Insert(YBMTApplyChangeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTApplyChangeData> list);
        void Insert(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex);
        Int32 Update(YBMTApplyChangeData entity);
        Int32 Update(YBMTApplyChangeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTApplyChangeData> list);
        void Update(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete is overloaded on a String key, an entity and an EntityList, so a bare null
        /// argument can match more than one of them; write Delete((string)null) to select this
        /// keyed form.
        /// </summary>
        Int32 Delete(string ybmtapplychangeno);
        Int32 Delete(string ybmtapplychangeno, int? otherConnectionStringIndex);
        Int32 Delete(YBMTApplyChangeData entity);
        Int32 Delete(YBMTApplyChangeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTApplyChangeData> list);
        void Delete(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex);
        void Save(YBMTApplyChangeData entity);
        void Save(YBMTApplyChangeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTApplyChangeData> list);
        void Save(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex);
        EntityList<YBMTApplyChangeData> GetAll();
        EntityList<YBMTApplyChangeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// This overload and the orderBy/sqlText one differ only in the first parameter type.
        /// GetAll(true, "x") binds here, while GetAll(null, "x") binds to the string version
        /// because null cannot convert to bool.
        /// </summary>
        EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplyChangeData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTApplyChangeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMTApplyChangeData> Get(string whereClause);
        EntityList<YBMTApplyChangeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno);
        /// <summary>
        /// A literal null as the second argument is ambiguous between this overload and the sqlText
        /// one below, since null converts to both int? and string; write (int?)null or (string)null
        /// instead.
        /// </summary>
        YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno, int? otherConnectionStringIndex);
        YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno, string sqlText);
        YBMTApplyChangeData GetByPrimaryKey(String ybmtapplychangeno, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// This method returns a System.Data.DataSet rather than YBMTApplyChangeData entities. Both
        /// DateTime parameters are value types, so a start and an end date must be given and
        /// neither can be null.
        /// </summary>
        System.Data.DataSet getApplyChageMain(string Applyno,DateTime StartDate,DateTime EndDate);
    }
}
