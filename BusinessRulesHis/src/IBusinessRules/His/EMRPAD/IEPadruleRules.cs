/*
 * Declares the writes and reads over EPadruleData records. One record is identified by three
 * strings: aimelementname, keyword and padruletypeid. The standard operations come in pairs
 * without and with a nullable otherConnectionStringIndex. Five extras exist only with the index:
 * one deletes by type, one updates with two key parts passed beside the entity, and three read
 * lists by type or by medrecid.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadruleRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadruleRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete follow the same split.
        /// </summary>
        int Insert(EPadruleData entity);
        int Insert(EPadruleData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadruleData> list);
        void Insert(EntityList<EPadruleData> list, int? otherConnectionStringIndex);

        int Update(EPadruleData entity);
        int Update(EPadruleData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadruleData> list);
        void Update(EntityList<EPadruleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is the three strings aimelementname, keyword and padruletypeid, in this order.
        /// They share a type, so a swapped argument still compiles.
        /// </summary>
        int Delete(string aimelementname,string keyword,string padruletypeid);
        int Delete(string aimelementname,string keyword,string padruletypeid, int? otherConnectionStringIndex);
        int Delete(EPadruleData entity);
        int Delete(EPadruleData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadruleData> list);
        void Delete(EntityList<EPadruleData> list, int? otherConnectionStringIndex);

        void Save(EPadruleData entity);
        void Save(EPadruleData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadruleData> list);
        void Save(EntityList<EPadruleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll offers no filter, isOrderBy with context, or orderBy with sqlText, each with an
        /// index twin. Get adds a leading whereClause to each.
        /// </summary>
        EntityList<EPadruleData> GetAll();
        EntityList<EPadruleData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPadruleData> GetAll(bool isOrderBy, string context);
        EntityList<EPadruleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadruleData> GetAll(string orderBy, string sqlText);
        EntityList<EPadruleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadruleData> Get(string whereClause);
        EntityList<EPadruleData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadruleData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadruleData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadruleData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadruleData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one EPadruleData for the full three-part key. The sqlText forms add that string
        /// after the key.
        /// </summary>
        EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid);
        EPadruleData GetByPrimaryKey(string aimelementname, string keyword, string padruletypeid,int? otherConnectionStringIndex);
        EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid,string sqlText);
        EPadruleData GetByPrimaryKey(string aimelementname, string keyword, string padruletypeid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes only the padruletypeid part of the key and returns void.
        /// </summary>
        void DeleteByPadRuleTypeId(string padruletypeid, int? otherConnectionStringIndex);

        /// <summary>
        /// Receives aimelementname and keyword as arguments separate from the entity. padruletypeid
        /// is not among these arguments.
        /// </summary>
        void UpdateByPrimaryKey(EPadruleData entity,string aimelementname, string keyword,int? otherConnectionStringIndex);

        /// <summary>
        /// Filters by a medrecid string, which is not part of the record key, and returns a list.
        /// </summary>
        EntityList<EPadruleData> GetByPadMedrecid(string medrecid, int? otherConnectionStringIndex);

        /// <summary>
        /// Reads by the padruletypeid part of the key alone, so the result is an EntityList rather
        /// than one record.
        /// </summary>
        EntityList<EPadruleData> GetByPadRuleTypeId(string padruletypeid, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes the same medrecid argument and returns the same list type as GetByPadMedrecid.
        /// </summary>
        EntityList<EPadruleData> GetFullTypeAndByMedrecid(string medrecid, int? otherConnectionStringIndex);
    }
}
