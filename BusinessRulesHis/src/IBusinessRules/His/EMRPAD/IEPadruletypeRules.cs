/*
 * Declares the operations callers may run on EPadruletypeData records: Insert, Update, Delete and
 * Save on one entity or an EntityList, list reads, and a single-record lookup. Each of these
 * standard operations comes in a pair, one without and one with a trailing nullable
 * otherConnectionStringIndex, so an implementer must supply both forms. The record key is three
 * strings, and Delete and GetByPrimaryKey take them in the same order: elementname, padruletypeid,
 * padtypeid.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadruletypeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadruletypeRules
    {
        /// <summary>
        /// The single-entity Insert and Update forms return an int, while the EntityList forms
        /// return nothing, so a batch caller gets no count back through this contract.
        /// </summary>
        int Insert(EPadruletypeData entity);
        int Insert(EPadruletypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadruletypeData> list);
        void Insert(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex);

        int Update(EPadruletypeData entity);
        int Update(EPadruletypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadruletypeData> list);
        void Update(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// All three key parts are strings, so passing two of them in swapped order still compiles;
        /// keep the order used by GetByPrimaryKey.
        /// </summary>
        int Delete(string elementname, string padruletypeid, string padtypeid);
        int Delete(string elementname, string padruletypeid, string padtypeid, int? otherConnectionStringIndex);
        int Delete(EPadruletypeData entity);
        int Delete(EPadruletypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadruletypeData> list);
        void Delete(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex);

        void Save(EPadruletypeData entity);
        void Save(EPadruletypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadruletypeData> list);
        void Save(EntityList<EPadruletypeData> list, int? otherConnectionStringIndex);

        EntityList<EPadruletypeData> GetAll();
        EntityList<EPadruletypeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) differ only in their first parameter
        /// type, so a bool argument picks the isOrderBy form and a string picks the orderBy form.
        /// </summary>
        EntityList<EPadruletypeData> GetAll(bool isOrderBy, string context);
        EntityList<EPadruletypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadruletypeData> GetAll(string orderBy, string sqlText);
        EntityList<EPadruletypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadruletypeData> Get(string whereClause);
        EntityList<EPadruletypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadruletypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadruletypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadruletypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadruletypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid);
        EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null as the fourth argument fits both this string sqlText form and the int?
        /// form, so C# rejects the call as ambiguous; cast the null to choose one.
        /// </summary>
        EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText);
        EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// This query and GetAllFullType have no form without otherConnectionStringIndex, so
        /// callers must pass a value or null explicitly.
        /// </summary>
        EntityList<EPadruletypeData> GetByPadTypeId(string padtypeid, int? otherConnectionStringIndex);

        EntityList<EPadruletypeData> GetAllFullType(int? otherConnectionStringIndex);
    }
}
