/*
 * Declares the contract for MMGoodsandtenderinfoData keyed by a goodsid string. Its insert,
 * update, delete, save and query members are each paired with a form that adds an int?
 * otherConnectionStringIndex. Besides the usual Save, it declares a lowercase save that takes
 * three entities at once: an MMGoodsandtenderinfoData, an MMManufacturerData and an
 * MMSupplierData. That save also comes in a pair. Single-entity writes return an int, while list
 * writes and both save names return nothing.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.MMGoodsandtenderinfoRules.
    /// </summary>
    public interface IMMGoodsandtenderinfoRules
    {
        int Insert(MMGoodsandtenderinfoData entity);
        int Insert(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MMGoodsandtenderinfoData> list);
        void Insert(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex);
        int Update(MMGoodsandtenderinfoData entity);
        int Update(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MMGoodsandtenderinfoData> list);
        void Update(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete(null) fails to compile, because null converts to both the goodsid string and the
        /// entity overload; cast it to choose.
        /// </summary>
        int Delete(string goodsid);
        int Delete(string goodsid, int? otherConnectionStringIndex);
        int Delete(MMGoodsandtenderinfoData entity);
        int Delete(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MMGoodsandtenderinfoData> list);
        void Delete(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single-entity Save returns nothing, unlike the single-entity Insert, Update and
        /// Delete above, which each return an int.
        /// </summary>
        void Save(MMGoodsandtenderinfoData entity);
        void Save(MMGoodsandtenderinfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MMGoodsandtenderinfoData> list);
        void Save(EntityList<MMGoodsandtenderinfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// C# names are case-sensitive, so save and Save are separate members. A call spelled Save
        /// with three entities matches nothing, and neither does one spelled save with one entity.
        /// </summary>
        void save(EntityData.His.MedicalMaterialFull.MMGoodsandtenderinfoData gatData ,EntityData.His.MedicalMaterialFull.MMManufacturerData manData , EntityData.His.MedicalMaterialFull.MMSupplierData suppData);
        void save(EntityData.His.MedicalMaterialFull.MMGoodsandtenderinfoData gatData , EntityData.His.MedicalMaterialFull.MMManufacturerData manData , EntityData.His.MedicalMaterialFull.MMSupplierData suppData , int? otherConnectionStringIndex);
        EntityList<MMGoodsandtenderinfoData> GetAll();
        EntityList<MMGoodsandtenderinfoData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// Because bool cannot be null, GetAll(false, null) always resolves to this form and never
        /// to the two-string form below.
        /// </summary>
        EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context);
        EntityList<MMGoodsandtenderinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText);
        EntityList<MMGoodsandtenderinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<MMGoodsandtenderinfoData> Get(string whereClause);
        EntityList<MMGoodsandtenderinfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MMGoodsandtenderinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MMGoodsandtenderinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid);
        MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null second argument ties this sqlText form with the int? form above, so
        /// GetByPrimaryKey(id, null) needs a cast such as (string)null.
        /// </summary>
        MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText);
        MMGoodsandtenderinfoData GetByPrimaryKey(string goodsid, string sqlText, int? otherConnectionStringIndex);
    }
}
