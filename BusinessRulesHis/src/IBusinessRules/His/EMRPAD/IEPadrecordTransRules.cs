/*
 * Declares the writes and reads over EPadrecordTransData records, keyed by one string,
 * padrecordtransid. The standard operations come in pairs without and with a trailing nullable
 * otherConnectionStringIndex. Two extra members exist only with the index:
 * GetByInHosIDAndInHosTimes reads by a string id and an int count, and ChangeDoctor takes
 * identifying strings plus an entity.
 */
using EntityData.His;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadrecordTransRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadrecordTransRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete follow the same pattern.
        /// </summary>
        int Insert(EPadrecordTransData entity);
        int Insert(EPadrecordTransData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadrecordTransData> list);
        void Insert(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex);

        int Update(EPadrecordTransData entity);
        int Update(EPadrecordTransData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadrecordTransData> list);
        void Update(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key needs only padrecordtransid, matching GetByPrimaryKey.
        /// </summary>
        int Delete(string padrecordtransid);
        int Delete(string padrecordtransid, int? otherConnectionStringIndex);
        int Delete(EPadrecordTransData entity);
        int Delete(EPadrecordTransData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadrecordTransData> list);
        void Delete(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex);

        void Save(EPadrecordTransData entity);
        void Save(EPadrecordTransData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadrecordTransData> list);
        void Save(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll offers no filter, isOrderBy with context, or orderBy with sqlText, each with an
        /// index twin. Get adds a leading whereClause to each.
        /// </summary>
        EntityList<EPadrecordTransData> GetAll();
        EntityList<EPadrecordTransData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPadrecordTransData> GetAll(bool isOrderBy, string context);
        EntityList<EPadrecordTransData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadrecordTransData> GetAll(string orderBy, string sqlText);
        EntityList<EPadrecordTransData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadrecordTransData> Get(string whereClause);
        EntityList<EPadrecordTransData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadrecordTransData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadrecordTransData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadrecordTransData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadrecordTransData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one EPadrecordTransData. The sqlText forms add that string after the key.
        /// </summary>
        EPadrecordTransData GetByPrimaryKey(string padrecordtransid);
        EPadrecordTransData GetByPrimaryKey(string padrecordtransid, int? otherConnectionStringIndex);
        EPadrecordTransData GetByPrimaryKey(string padrecordtransid, string sqlText);
        EPadrecordTransData GetByPrimaryKey(string padrecordtransid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Looks up by inHosID and an int inHosTimes rather than by the record key, and returns a
        /// list.
        /// </summary>
        EntityList<EPadrecordTransData> GetByInHosIDAndInHosTimes(string inHosID, int inHosTimes, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns void. Here the second argument, inhostime, is typed as string, while
        /// GetByInHosIDAndInHosTimes takes its count as int, so callers must convert between the
        /// two.
        /// </summary>
        void ChangeDoctor(string inhosid, string inhostime, string docUserid, EPadrecordTransData entity, int? otherConnectionStringIndex);
    }
}
