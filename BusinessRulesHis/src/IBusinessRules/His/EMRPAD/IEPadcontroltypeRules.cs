/*
 * Declares the writes and reads over EPadcontroltypeData records, keyed by one string,
 * padcontrolid. Apart from the standard insert, update, delete, save and read overloads, which
 * come in pairs without and with a nullable otherConnectionStringIndex, it adds one lookup,
 * GetPadcontroltimeByPadnameidAndStarttime. That lookup returns a nullable DateTime and, unlike
 * the single-form extras in sibling contracts, takes the index as an optional argument.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadcontroltypeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadcontroltypeRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete follow the same pattern.
        /// </summary>
        int Insert(EPadcontroltypeData entity);
        int Insert(EPadcontroltypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadcontroltypeData> list);
        void Insert(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex);

        int Update(EPadcontroltypeData entity);
        int Update(EPadcontroltypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadcontroltypeData> list);
        void Update(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key needs only padcontrolid, matching GetByPrimaryKey.
        /// </summary>
        int Delete(string padcontrolid);
        int Delete(string padcontrolid, int? otherConnectionStringIndex);
        int Delete(EPadcontroltypeData entity);
        int Delete(EPadcontroltypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadcontroltypeData> list);
        void Delete(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex);

        void Save(EPadcontroltypeData entity);
        void Save(EPadcontroltypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadcontroltypeData> list);
        void Save(EntityList<EPadcontroltypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll offers no filter, isOrderBy with context, or orderBy with sqlText, each also in a
        /// connection-index form. Get repeats these with a leading whereClause.
        /// </summary>
        EntityList<EPadcontroltypeData> GetAll();
        EntityList<EPadcontroltypeData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPadcontroltypeData> GetAll(bool isOrderBy, string context);
        EntityList<EPadcontroltypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadcontroltypeData> GetAll(string orderBy, string sqlText);
        EntityList<EPadcontroltypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadcontroltypeData> Get(string whereClause);
        EntityList<EPadcontroltypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadcontroltypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadcontroltypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadcontroltypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadcontroltypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one EPadcontroltypeData for padcontrolid. The sqlText forms add that string
        /// after the key.
        /// </summary>
        EPadcontroltypeData GetByPrimaryKey(string padcontrolid);
        EPadcontroltypeData GetByPrimaryKey(string padcontrolid, int? otherConnectionStringIndex);
        EPadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText);
        EPadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The return type is DateTime?, so callers must allow for a null result. starttime is a
        /// non-nullable DateTime and must always be given. otherConnectionStringIndex defaults to
        /// null, so a call may leave it out entirely.
        /// </summary>
        DateTime? GetPadcontroltimeByPadnameidAndStarttime(string padnameid, DateTime starttime, int? otherConnectionStringIndex = null);
    }
}
