/*
 * Declares the writes and reads over EPadidiographData records, keyed by one string, userid. The
 * standard operations come in pairs without and with a trailing nullable
 * otherConnectionStringIndex. One extra member, GetByUserid, returns a System.Data DataSet instead
 * of an EntityList and has no connection-index form.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadidiographRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadidiographRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete follow the same pattern.
        /// </summary>
        int Insert(EPadidiographData entity);
        int Insert(EPadidiographData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadidiographData> list);
        void Insert(EntityList<EPadidiographData> list, int? otherConnectionStringIndex);

        int Update(EPadidiographData entity);
        int Update(EPadidiographData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadidiographData> list);
        void Update(EntityList<EPadidiographData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key needs only userid, the same string that GetByPrimaryKey and GetByUserid
        /// take.
        /// </summary>
        int Delete(string userid);
        int Delete(string userid, int? otherConnectionStringIndex);
        int Delete(EPadidiographData entity);
        int Delete(EPadidiographData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadidiographData> list);
        void Delete(EntityList<EPadidiographData> list, int? otherConnectionStringIndex);

        void Save(EPadidiographData entity);
        void Save(EPadidiographData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadidiographData> list);
        void Save(EntityList<EPadidiographData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll comes with no filter, isOrderBy with context, or orderBy with sqlText, each with
        /// a connection-index twin. Get adds a leading whereClause to these shapes.
        /// </summary>
        EntityList<EPadidiographData> GetAll();
        EntityList<EPadidiographData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPadidiographData> GetAll(bool isOrderBy, string context);
        EntityList<EPadidiographData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadidiographData> GetAll(string orderBy, string sqlText);
        EntityList<EPadidiographData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadidiographData> Get(string whereClause);
        EntityList<EPadidiographData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadidiographData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadidiographData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadidiographData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadidiographData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a single EPadidiographData. The sqlText forms take userid followed by that
        /// string.
        /// </summary>
        EPadidiographData GetByPrimaryKey(string userid);
        EPadidiographData GetByPrimaryKey(string userid, int? otherConnectionStringIndex);
        EPadidiographData GetByPrimaryKey(string userid, string sqlText);
        EPadidiographData GetByPrimaryKey(string userid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes the same userid as GetByPrimaryKey but returns an untyped DataSet, so callers read
        /// tables and columns rather than entity properties. No form accepts
        /// otherConnectionStringIndex.
        /// </summary>
        DataSet GetByUserid(string userid);
    }
}
