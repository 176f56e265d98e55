/*
 * Declares the contract for GoodsInformationData keyed by a goodsid string. Its insert, save,
 * update, delete and query members are each paired with a form that adds an int?
 * otherConnectionStringIndex. Eight members follow with no such form: two parameterless DataSet
 * queries, an insert that takes a DataSet along with the entity, and five lookups driven by a
 * barcode string. Those lookups return DataSets for the item, its manufacturer, supplier, material
 * and tender data.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using System.Data;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.GoodsInformationRules.
    /// </summary>
    public interface IGoodsInformationRules
    {
        int Insert(GoodsInformationData entity);
        int Insert(GoodsInformationData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<GoodsInformationData> list);
        void Insert(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save is declared ahead of Update here, unlike in the other contracts; the order of
        /// declaration has no effect on callers or implementers, since only the signatures matter.
        /// </summary>
        void Save(EntityList<GoodsInformationData> list);
        void Save(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex);
        void Save(GoodsInformationData entity);
        void Save(GoodsInformationData entity, int? otherConnectionStringIndex);
        int Update(GoodsInformationData entity);
        int Update(GoodsInformationData entity, int? otherConnectionStringIndex);
        void Update(EntityList<GoodsInformationData> list);
        void Update(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete(null) cannot compile, because null fits both this goodsid string form and the
        /// entity form below; cast the null to pick one.
        /// </summary>
        int Delete(string goodsid);
        int Delete(string goodsid, int? otherConnectionStringIndex);
        int Delete(GoodsInformationData entity);
        int Delete(GoodsInformationData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<GoodsInformationData> list);
        void Delete(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex);
        EntityList<GoodsInformationData> GetAll();
        EntityList<GoodsInformationData> GetAll(int? otherConnectionStringIndex);
        EntityList<GoodsInformationData> GetAll(bool isOrderBy, string context);
        EntityList<GoodsInformationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsInformationData> GetAll(string orderBy, string sqlText);
        EntityList<GoodsInformationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<GoodsInformationData> Get(string whereClause);
        EntityList<GoodsInformationData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<GoodsInformationData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<GoodsInformationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsInformationData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<GoodsInformationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        GoodsInformationData GetByPrimaryKey(string goodsid);
        GoodsInformationData GetByPrimaryKey(string goodsid, int? otherConnectionStringIndex);
        GoodsInformationData GetByPrimaryKey(string goodsid, string sqlText);
        /// <summary>
        /// A null sqlText and a null otherConnectionStringIndex can both be passed here by name,
        /// but a bare two-argument GetByPrimaryKey(id, null) is ambiguous between the string and
        /// int? forms.
        /// </summary>
        GoodsInformationData GetByPrimaryKey(string goodsid, string sqlText, int? otherConnectionStringIndex);
        DataSet FindMaxNum();
        DataSet FindAll();
        /// <summary>
        /// InsertIn returns an int like Insert, but it also takes a DataSet and has no
        /// connection-index form, so code that must target another connection cannot use it.
        /// </summary>
        int InsertIn(GoodsInformationData entity, DataSet ds);
        /// <summary>
        /// Each of the five barcode lookups takes one string and returns its own DataSet, so a
        /// caller that needs the item, manufacturer, supplier, material and tender data makes five
        /// separate calls.
        /// </summary>
        DataSet GetInformationAndBarcodeByBarcode(string barcode);
        DataSet GetManufacturer(string barcode);
        DataSet GetSupplier(string barcode);
        DataSet GetMedicalMaterialByBarCode(string barcode);
        DataSet GetTenderInfomation(string barcode);
    }
}
