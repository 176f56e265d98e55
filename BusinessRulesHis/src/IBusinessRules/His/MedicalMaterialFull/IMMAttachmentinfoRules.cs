/*
 * Declares the contract for MMAttachmentinfoData keyed by an attachmentid string. Its eighteen
 * operations each come as a pair, the second adding an int? otherConnectionStringIndex. They cover
 * insert, update, delete, save, GetAll, Get, GetByPrimaryKey and a byte array lookup. Entity
 * lookups return an MMAttachmentinfoData or an EntityList, while GetFiledByPrimaryKey returns a
 * byte array for the same key.
 */
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.MMAttachmentinfoRules.
    /// </summary>
    public interface IMMAttachmentinfoRules
    {
        int Insert(MMAttachmentinfoData entity);
        int Insert(MMAttachmentinfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MMAttachmentinfoData> list);
        void Insert(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex);
        int Update(MMAttachmentinfoData entity);
        int Update(MMAttachmentinfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MMAttachmentinfoData> list);
        void Update(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// A bare null key cannot compile here, since this attachmentid form and the entity form
        /// below both take a reference type; cast it.
        /// </summary>
        int Delete(string attachmentid);
        int Delete(string attachmentid, int? otherConnectionStringIndex);
        int Delete(MMAttachmentinfoData entity);
        int Delete(MMAttachmentinfoData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<MMAttachmentinfoData> list);
        void Delete(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save returns nothing even for a single entity, unlike Insert, Update and Delete, which
        /// return an int.
        /// </summary>
        void Save(MMAttachmentinfoData entity);
        void Save(MMAttachmentinfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MMAttachmentinfoData> list);
        void Save(EntityList<MMAttachmentinfoData> list, int? otherConnectionStringIndex);
        EntityList<MMAttachmentinfoData> GetAll();
        EntityList<MMAttachmentinfoData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument always picks this GetAll shape, and two strings pick the orderBy
        /// and sqlText shape below.
        /// </summary>
        EntityList<MMAttachmentinfoData> GetAll(bool isOrderBy, string context);
        EntityList<MMAttachmentinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMAttachmentinfoData> GetAll(string orderBy, string sqlText);
        EntityList<MMAttachmentinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<MMAttachmentinfoData> Get(string whereClause);
        EntityList<MMAttachmentinfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        MMAttachmentinfoData GetByPrimaryKey(string attachmentid);
        MMAttachmentinfoData GetByPrimaryKey(string attachmentid, int? otherConnectionStringIndex);
        /// <summary>
        /// With a null second argument, this sqlText form and the int? form above tie and the call
        /// is ambiguous, so cast the null.
        /// </summary>
        MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText);
        MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// This shares the attachmentid key with GetByPrimaryKey but yields a byte array instead of
        /// an entity. Because byte[] is a reference type, callers should allow for a null result.
        /// </summary>
        byte[] GetFiledByPrimaryKey(string attachmentid);
        byte[] GetFiledByPrimaryKey(string attachmentid, int? otherConnectionStringIndex);
    }
}
