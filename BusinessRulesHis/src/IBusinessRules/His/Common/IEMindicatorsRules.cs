/*
 * Declares the operations callers use on EMindicatotsData records, keyed by a single string
 * indicatorsid. Each operation is offered with and without a trailing nullable int
 * otherConnectionStringIndex.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by EMindicatorsRules: its public members, as the facades call them.
    /// </summary>
    public interface IEMindicatorsRules
    {
        /// <summary>
        /// The single-entity Insert returns an int and the EntityList forms return void, so a list
        /// call reports nothing per item.
        /// </summary>
        int Insert(EMindicatotsData entity);
        int Insert(EMindicatotsData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EMindicatotsData> list);
        void Insert(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex);

        int Update(EMindicatotsData entity);
        int Update(EMindicatotsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EMindicatotsData> list);
        void Update(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex);

        int Delete(string indicatorsid);
        int Delete(string indicatorsid, int? otherConnectionStringIndex);
        int Delete(EMindicatotsData entity);
        int Delete(EMindicatotsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EMindicatotsData> list);
        void Delete(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in every form, so unlike the single-entity Insert, Update and Delete
        /// it gives the caller no number to check.
        /// </summary>
        void Save(EMindicatotsData entity);
        void Save(EMindicatotsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EMindicatotsData> list);
        void Save(EntityList<EMindicatotsData> list, int? otherConnectionStringIndex);

        EntityList<EMindicatotsData> GetAll();
        EntityList<EMindicatotsData> GetAll(int? otherConnectionStringIndex);
        EntityList<EMindicatotsData> GetAll(bool isOrderBy, string context);
        EntityList<EMindicatotsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMindicatotsData> GetAll(string orderBy, string sqlText);
        EntityList<EMindicatotsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get repeats the six GetAll forms with a leading whereClause string.
        /// </summary>
        EntityList<EMindicatotsData> Get(string whereClause);
        EntityList<EMindicatotsData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EMindicatotsData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EMindicatotsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMindicatotsData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EMindicatotsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EMindicatotsData GetByPrimaryKey(string indicatorsid);
        EMindicatotsData GetByPrimaryKey(string indicatorsid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null second argument matches both this sqlText overload and the int? overload above,
        /// so it must be cast.
        /// </summary>
        EMindicatotsData GetByPrimaryKey(string indicatorsid, string sqlText);
        EMindicatotsData GetByPrimaryKey(string indicatorsid, string sqlText, int? otherConnectionStringIndex);
    }
}
