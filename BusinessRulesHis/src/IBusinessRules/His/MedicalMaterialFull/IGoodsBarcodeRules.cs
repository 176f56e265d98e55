/*
 * Declares the contract for GoodsBarcodeData keyed by a barcoderecordid string. It has paired
 * insert, update, delete, save and query members, and the second form of each adds an int?
 * otherConnectionStringIndex. Unlike the other entity contracts in this group, inserting an
 * EntityList here returns an EntityList of GoodsBarcodeData rather than nothing. Three more
 * members with no connection-index form return a DataSet, looked up by barcode, by goodsid, or
 * over all goods.
 */
using System.Data;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.GoodsBarcodeRules.
    /// </summary>
    public interface IGoodsBarcodeRules
    {
        int Insert(GoodsBarcodeData entity);
        int Insert(GoodsBarcodeData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// A caller that needs anything back from a batch insert must take the list returned here;
        /// the single-entity form returns only an int.
        /// </summary>
        EntityList<GoodsBarcodeData> Insert(EntityList<GoodsBarcodeData> list);
        EntityList<GoodsBarcodeData> Insert(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex);
        int Update(GoodsBarcodeData entity);
        int Update(GoodsBarcodeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<GoodsBarcodeData> list);
        void Update(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// A null key must be cast, because Delete(null) matches both this string form and the
        /// entity form below and cannot be resolved.
        /// </summary>
        int Delete(string barcoderecordid);
        int Delete(string barcoderecordid,int? otherConnectionStringIndex);
        int Delete(GoodsBarcodeData entity);
        int Delete(GoodsBarcodeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<GoodsBarcodeData> list);
        void Delete(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex);
        void Save(GoodsBarcodeData entity);
        void Save(GoodsBarcodeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<GoodsBarcodeData> list);
        void Save(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeData> GetAll();
        EntityList<GoodsBarcodeData> GetAll(int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeData> GetAll(bool isOrderBy, string context);
        EntityList<GoodsBarcodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeData> GetAll(string orderBy, string sqlText);
        EntityList<GoodsBarcodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Get repeats the GetAll shapes with a leading whereClause string, so Get(w, null, null)
        /// can only match the two-string form with sqlText, since bool cannot be null.
        /// </summary>
        EntityList<GoodsBarcodeData> Get(string whereClause);
        EntityList<GoodsBarcodeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<GoodsBarcodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsBarcodeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<GoodsBarcodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        GoodsBarcodeData GetByPrimaryKey(string barcoderecordid);
        GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, int? otherConnectionStringIndex);
        GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, string sqlText);
        GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// These three break from the EntityList pattern above and return an untyped DataSet, with
        /// no otherConnectionStringIndex overload, so a caller reads the rows by column name.
        /// </summary>
        DataSet FindAll(string barcode);
        DataSet FindByGoodsID(string goodsid);
        DataSet FindAllGoods();
    }
}
