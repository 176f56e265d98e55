/*
 * Declares the CChecklistsData operations callers can use. They are the usual insert, update,
 * delete, save and read overloads keyed by one string id, plus added queries by diagnose id,
 * register id and checklist number. Each generic operation has a form with a trailing nullable int
 * otherConnectionStringIndex and one without it. None of the added queries has such a form. Some
 * of them return an untyped DataSet instead of an EntityList.
 */
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;
using System.Data;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CChecklistsRules: its public members, as the facades call them.
    /// </summary>
    public interface ICChecklistsRules
    {
        int Insert(CChecklistsData entity);
        int Insert(CChecklistsData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// Here the list Insert returns an EntityList&lt;CChecklistsData&gt; instead of void, while
        /// the list forms of Update, Delete and Save stay void.
        /// </summary>
        EntityList<CChecklistsData> Insert(EntityList<CChecklistsData> list);
        EntityList<CChecklistsData> Insert(EntityList<CChecklistsData> list, int? otherConnectionStringIndex);

        int Update(CChecklistsData entity);
        int Update(CChecklistsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CChecklistsData> list);
        void Update(EntityList<CChecklistsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is one string id, shared by Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(string id);
        int Delete(string id, int? otherConnectionStringIndex);
        int Delete(CChecklistsData entity);
        int Delete(CChecklistsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CChecklistsData> list);
        void Delete(EntityList<CChecklistsData> list, int? otherConnectionStringIndex);

        void Save(CChecklistsData entity);
        void Save(CChecklistsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CChecklistsData> list);
        void Save(EntityList<CChecklistsData> list, int? otherConnectionStringIndex);

        EntityList<CChecklistsData> GetAll();
        EntityList<CChecklistsData> GetAll(int? otherConnectionStringIndex);
        EntityList<CChecklistsData> GetAll(bool isOrderBy, string context);
        EntityList<CChecklistsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CChecklistsData> GetAll(string orderBy, string sqlText);
        EntityList<CChecklistsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CChecklistsData> Get(string whereClause);
        EntityList<CChecklistsData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CChecklistsData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CChecklistsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CChecklistsData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CChecklistsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CChecklistsData GetByPrimaryKey(string id);
        CChecklistsData GetByPrimaryKey(string id, int? otherConnectionStringIndex);
        CChecklistsData GetByPrimaryKey(string id, string sqlText);
        CChecklistsData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a System.Data.DataSet rather than typed entities, filtered by a diagnose id, an
        /// applying person and an int state.
        /// </summary>
        DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state);

        /// <summary>
        /// Overloads GetByRegisterID by parameter count. Three arguments, matching GetByDiagnoseid
        /// with a register id first, give a DataSet. The single-string form at 168 gives an
        /// EntityList.
        /// </summary>
        DataSet GetByRegisterID(string registerID, string applyPerson, int state);

        /// <summary>
        /// Returns an EntityList, so the signature allows several CChecklistsData for one checklist
        /// number.
        /// </summary>
        EntityList<CChecklistsData> GetByChecklistno(string Checklistno);

        EntityList<CChecklistsData> GetByRegisterID(string RegisterID);

        /// <summary>
        /// Takes a single diagnose id and returns a DataSet.
        /// </summary>
        DataSet GetPRECEDENCE(string DIAGNOSEID);
    }
}
