/*
 * Declares the write and read operations on MMSupplierData, keyed by a string supplierid. Both
 * EntityList and MMSupplierData are imported, so the signatures use short names. Each operation
 * comes with and without a trailing int? otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.MMSupplierRules.
    /// </summary>
    public interface IMMSupplierRules
    {
        int Insert(MMSupplierData entity);
        int Insert(MMSupplierData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// The list forms of Insert, Update, Delete and Save all return void, so only the
        /// single-entity Insert, Update and Delete hand back an int.
        /// </summary>
        void Insert(EntityList<MMSupplierData> list);
        void Insert(EntityList<MMSupplierData> list, int? otherConnectionStringIndex);
        int Update(MMSupplierData entity);
        int Update(MMSupplierData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MMSupplierData> list);
        void Update(EntityList<MMSupplierData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// A bare Delete(null) is ambiguous between the string key and MMSupplierData overloads, so
        /// the null must be cast.
        /// </summary>
        int Delete(string   supplierid);
        int Delete(string   supplierid, int? otherConnectionStringIndex);
        int Delete(MMSupplierData entity);
        int Delete(MMSupplierData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MMSupplierData> list);
        void Delete(EntityList<MMSupplierData> list, int? otherConnectionStringIndex);
        void Save(MMSupplierData entity);
        void Save(MMSupplierData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MMSupplierData> list);
        void Save(EntityList<MMSupplierData> list, int? otherConnectionStringIndex);
        EntityList<MMSupplierData> GetAll();
        EntityList<MMSupplierData> GetAll(int? otherConnectionStringIndex);
        EntityList<MMSupplierData> GetAll(bool isOrderBy, string context);
        EntityList<MMSupplierData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMSupplierData> GetAll(string orderBy, string sqlText);
        EntityList<MMSupplierData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Among the one-argument members, Get takes a string whereClause and GetAll(int?) takes
        /// only the connection index. The method name, not the argument, separates filtered queries
        /// from unfiltered ones.
        /// </summary>
        EntityList<MMSupplierData> Get(string whereClause);
        EntityList<MMSupplierData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(id, null) fails to compile because null fits both int? and string. Cast
        /// the null to choose the connection-index form or the sqlText form.
        /// </summary>
        MMSupplierData GetByPrimaryKey(string   supplierid);
        MMSupplierData GetByPrimaryKey(string   supplierid, int? otherConnectionStringIndex);
        MMSupplierData GetByPrimaryKey(string   supplierid, string sqlText);
        MMSupplierData GetByPrimaryKey(string   supplierid, string sqlText, int? otherConnectionStringIndex);
    }
}
