/*
 * Declares operations for TUsercertInfoData records, which are keyed by a single string certsn. It
 * has the shared ErpPad layout of writes, readers and a key lookup, each paired with a form that
 * takes a nullable otherConnectionStringIndex. GetCertInfo is the only member outside that layout:
 * it takes no arguments, has no indexed form and returns an untyped DataSet.
 */
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TUsercertInfoRules: its public members, as the facades call them.
    /// </summary>
    public interface ITUsercertInfoRules
    {
        /// <summary>
        /// The single-entity write returns int and the list forms return void.
        /// </summary>
        int Insert(TUsercertInfoData entity);
        int Insert(TUsercertInfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TUsercertInfoData> list);
        void Insert(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex);

        int Update(TUsercertInfoData entity);
        int Update(TUsercertInfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TUsercertInfoData> list);
        void Update(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// One-argument Delete is overloaded on string, entity and list, so a bare null argument is
        /// ambiguous.
        /// </summary>
        int Delete(string certsn);
        int Delete(string certsn, int? otherConnectionStringIndex);
        int Delete(TUsercertInfoData entity);
        int Delete(TUsercertInfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TUsercertInfoData> list);
        void Delete(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex);

        void Save(TUsercertInfoData entity);
        void Save(TUsercertInfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TUsercertInfoData> list);
        void Save(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex);

        EntityList<TUsercertInfoData> GetAll();
        EntityList<TUsercertInfoData> GetAll(int? otherConnectionStringIndex);
        EntityList<TUsercertInfoData> GetAll(bool isOrderBy, string context);
        EntityList<TUsercertInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TUsercertInfoData> GetAll(string orderBy, string sqlText);
        EntityList<TUsercertInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TUsercertInfoData> Get(string whereClause);
        EntityList<TUsercertInfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TUsercertInfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TUsercertInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TUsercertInfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TUsercertInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(certsn, null) matches both the string sqlText form and the int? form, so
        /// the second argument must be typed.
        /// </summary>
        TUsercertInfoData GetByPrimaryKey(string certsn);
        TUsercertInfoData GetByPrimaryKey(string certsn, int? otherConnectionStringIndex);
        TUsercertInfoData GetByPrimaryKey(string certsn, string sqlText);
        TUsercertInfoData GetByPrimaryKey(string certsn, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Names System.Data.DataSet in full because this file imports only the entity and
        /// framework namespaces.
        /// </summary>
        System.Data.DataSet GetCertInfo();
    }
}
