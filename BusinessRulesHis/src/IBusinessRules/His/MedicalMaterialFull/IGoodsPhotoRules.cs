/*
 * Declares the contract for GoodsPhotoData entities keyed by a goodsphotono string. Every member
 * has a twin that adds a trailing int? otherConnectionStringIndex, giving seventeen such pairs
 * across insert, update, delete, save, GetAll, Get and GetByPrimaryKey. Single-entity writes
 * return an int, list writes and saves return nothing, and lookups return an EntityList or a
 * single entity.
 */
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.GoodsPhotoRules.
    /// </summary>
    public interface IGoodsPhotoRules
    {
        int Insert(GoodsPhotoData entity);
        int Insert(GoodsPhotoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<GoodsPhotoData> list);
        void Insert(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex);
        int Update(GoodsPhotoData entity);
        int Update(GoodsPhotoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<GoodsPhotoData> list);
        void Update(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// A bare null key is ambiguous here between the goodsphotono string form and the entity
        /// form, so it must be cast.
        /// </summary>
        int Delete(string goodsphotono);
        int Delete(string goodsphotono, int? otherConnectionStringIndex);
        int Delete(GoodsPhotoData entity);
        int Delete(GoodsPhotoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<GoodsPhotoData> list);
        void Delete(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Every write here has an entity form and an EntityList form. Unlike Insert, Update and
        /// Delete, even the single-entity Save returns nothing.
        /// </summary>
        void Save(GoodsPhotoData entity);
        void Save(GoodsPhotoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<GoodsPhotoData> list);
        void Save(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex);
        EntityList<GoodsPhotoData> GetAll();
        EntityList<GoodsPhotoData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// Because bool cannot be null, GetAll(false, null) always resolves to this form rather
        /// than the two-string form below.
        /// </summary>
        EntityList<GoodsPhotoData> GetAll(bool isOrderBy, string context);
        EntityList<GoodsPhotoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsPhotoData> GetAll(string orderBy, string sqlText);
        EntityList<GoodsPhotoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<GoodsPhotoData> Get(string whereClause);
        EntityList<GoodsPhotoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<GoodsPhotoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<GoodsPhotoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        GoodsPhotoData GetByPrimaryKey(string goodsphotono);
        GoodsPhotoData GetByPrimaryKey(string goodsphotono, int? otherConnectionStringIndex);
        /// <summary>
        /// Passing null as the second argument of GetByPrimaryKey matches both this sqlText form
        /// and the int? form above, so the null must be cast.
        /// </summary>
        GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText);
        GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText, int? otherConnectionStringIndex);
    }
}
