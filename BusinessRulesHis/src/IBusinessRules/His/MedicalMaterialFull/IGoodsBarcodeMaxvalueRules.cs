/*
 * Declares the contract for storing and querying GoodsBarcodeMaxvalueData entities keyed by a
 * goodsnogoodsno string. Each operation (insert, update, delete, save, GetAll, Get and
 * GetByPrimaryKey) is declared twice, and the second copy adds an int? otherConnectionStringIndex.
 * Single-entity Insert, Update and Delete return an int, while their EntityList forms and every
 * Save return nothing. Queries return an EntityList, or a single entity for the key lookup.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.GoodsBarcodeMaxvalueRules.
    /// </summary>
    public interface IGoodsBarcodeMaxvalueRules
    {
        int Insert(GoodsBarcodeMaxvalueData entity);
        int Insert(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<GoodsBarcodeMaxvalueData> list);
        void Insert(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex);
        int Update(GoodsBarcodeMaxvalueData entity);
        int Update(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex);
        void Update(EntityList<GoodsBarcodeMaxvalueData> list);
        void Update(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete is overloaded on the key string and on the entity, which are both reference
        /// types, so Delete(null) fails to compile as ambiguous. A caller must cast the null to
        /// state which form it means.
        /// </summary>
        int Delete(string goodsnogoodsno);
        int Delete(string goodsnogoodsno, int? otherConnectionStringIndex);
        int Delete(GoodsBarcodeMaxvalueData entity);
        int Delete(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<GoodsBarcodeMaxvalueData> list);
        void Delete(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex);
        void Save(GoodsBarcodeMaxvalueData entity);
        void Save(GoodsBarcodeMaxvalueData entity, int? otherConnectionStringIndex);
        void Save(EntityList<GoodsBarcodeMaxvalueData> list);
        void Save(EntityList<GoodsBarcodeMaxvalueData> list, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeMaxvalueData> GetAll();
        EntityList<GoodsBarcodeMaxvalueData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument selects this GetAll form and a string selects the orderBy and
        /// sqlText form below. An int? on its own selects the connection-index form above.
        /// </summary>
        EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context);
        EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText);
        EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause);
        EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// The Get overloads repeat the three GetAll shapes with a leading whereClause string, and
        /// they resolve the same way.
        /// </summary>
        EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno);
        GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, int? otherConnectionStringIndex);
        /// <summary>
        /// A null second argument is ambiguous between this sqlText form and the int? form above.
        /// It must be cast, for example as (int?)null, to compile.
        /// </summary>
        GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText);
        GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText, int? otherConnectionStringIndex);
    }
}
