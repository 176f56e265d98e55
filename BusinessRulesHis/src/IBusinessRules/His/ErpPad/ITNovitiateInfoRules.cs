/*
 * Declares operations for TNovitiateInfoData records, which are addressed by the pair novid and
 * novteacherid. It also has two DataSet queries, one selected by OfficeID and one by NovTeacherID.
 * Most members pair a plain form with a nullable otherConnectionStringIndex form. As in
 * ITDoctorDetailRules, the indexed list Save and SaveDataTable return bool, while the other saves
 * return void.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TNovitiateInfoRules: its public members, as the facades call them.
    /// </summary>
    public interface ITNovitiateInfoRules
    {
        int Insert(TNovitiateInfoData entity);
        int Insert(TNovitiateInfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TNovitiateInfoData> list);
        void Insert(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex);

        int Update(TNovitiateInfoData entity);
        int Update(TNovitiateInfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TNovitiateInfoData> list);
        void Update(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order is novid then novteacherid. Both are String, so the compiler will not
        /// catch swapped arguments.
        /// </summary>
        int Delete(String novid, String novteacherid);
        int Delete(String novid, String novteacherid, int? otherConnectionStringIndex);
        int Delete(TNovitiateInfoData entity);
        int Delete(TNovitiateInfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TNovitiateInfoData> list);
        void Delete(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex);

        void Save(TNovitiateInfoData entity);
        void Save(TNovitiateInfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TNovitiateInfoData> list);
        /// <summary>
        /// Only this Save overload returns bool; the entity forms and the list form without an
        /// index return void.
        /// </summary>
        bool Save(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes a plain DataTable instead of an EntityList and reports its result as a bool, with
        /// no connection-index overload.
        /// </summary>
        bool SaveDataTable(DataTable TableInfo);

        EntityList<TNovitiateInfoData> GetAll();
        EntityList<TNovitiateInfoData> GetAll(int? otherConnectionStringIndex);
        EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context);
        EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText);
        EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TNovitiateInfoData> Get(string whereClause);
        EntityList<TNovitiateInfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Uses the same two-part key, in the same order, as Delete. A null second argument on the
        /// two-argument form would be ambiguous only if the sqlText and index overloads were both
        /// candidates, so pass typed values.
        /// </summary>
        TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid);
        TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid, int? otherConnectionStringIndex);
        TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid, string sqlText);
        TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes an OfficeID string, returns a DataSet and has no connection-index overload.
        /// </summary>
        DataSet GetNovNotInGroup(string OfficeID);

        /// <summary>
        /// Its parameter is named like the second key part, novteacherid, and not novid, so pass
        /// that value here.
        /// </summary>
        DataSet GetGroupNovInfo(string NovTeacherID);
    }
}
