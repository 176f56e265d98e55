/*
 * Declares the operations on SupplierPhotoData keyed by a string supplierphotono. The members are
 * grouped by name, so Delete comes first and Update last. Member order has no effect in an
 * interface, and the set is the same 34-member pattern as the other contracts: each operation
 * appears with and without a trailing int? otherConnectionStringIndex.
 */
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.SupplierPhotoRules.
    /// </summary>
    public interface ISupplierPhotoRules
    {
        /// <summary>
        /// Delete(null) with a bare null does not compile, because null converts to both string and
        /// SupplierPhotoData. A cast picks the overload.
        /// </summary>
        int Delete(string supplierphotono);
        int Delete(SupplierPhotoData entity);
        int Delete(SupplierPhotoData entity, int? otherConnectionStringIndex);
        int Delete(string supplierphotono, int? otherConnectionStringIndex);
        void Delete(EntityList<SupplierPhotoData> list);
        void Delete(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// For Get(w, null, null), only the orderBy/sqlText form applies, since null cannot convert
        /// to the bool isOrderBy.
        /// </summary>
        EntityList<SupplierPhotoData> Get(string whereClause);
        EntityList<SupplierPhotoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<SupplierPhotoData> GetAll();
        EntityList<SupplierPhotoData> GetAll(int? otherConnectionStringIndex);
        EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context);
        EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText);
        EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// The int? and string second-parameter forms make GetByPrimaryKey(no, null) ambiguous, so
        /// a cast null is needed.
        /// </summary>
        SupplierPhotoData GetByPrimaryKey(string supplierphotono);
        SupplierPhotoData GetByPrimaryKey(string supplierphotono, int? otherConnectionStringIndex);
        SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText);
        SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Insert of one entity returns an int, and its list form below returns void.
        /// </summary>
        int Insert(SupplierPhotoData entity);
        int Insert(SupplierPhotoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<SupplierPhotoData> list);
        void Insert(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex);
        void Save(SupplierPhotoData entity);
        void Save(SupplierPhotoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<SupplierPhotoData> list);
        void Save(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex);
        int Update(SupplierPhotoData entity);
        int Update(SupplierPhotoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<SupplierPhotoData> list);
        void Update(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex);
    }
}
