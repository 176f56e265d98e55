/*
 * Declares the operations on EPatientpadcontrolData records, whose key has four parts: an int
 * inhostimes followed by the strings inhosid, padnameid and padrecordno. Delete, GetByPrimaryKey
 * and ChangeStartTimeByPrimaryKey all take the key in that order, while GeyByInhosIdAndInhosTimes
 * takes only the first two parts and reverses them. The standard writes and reads each have forms
 * with and without a nullable otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPatientpadcontrolRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPatientpadcontrolRules
    {
        int Insert(EPatientpadcontrolData entity);
        int Insert(EPatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPatientpadcontrolData> list);
        void Insert(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex);

        int Update(EPatientpadcontrolData entity);
        int Update(EPatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPatientpadcontrolData> list);
        void Update(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Because inhostimes is an int, swapping it with inhosid is caught at compile time, but
        /// the three string parts can be swapped without any error.
        /// </summary>
        int Delete(int inhostimes, string inhosid, string padnameid, string padrecordno);
        int Delete(int inhostimes, string inhosid, string padnameid, string padrecordno, int? otherConnectionStringIndex);
        int Delete(EPatientpadcontrolData entity);
        int Delete(EPatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPatientpadcontrolData> list);
        void Delete(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex);

        void Save(EPatientpadcontrolData entity);
        void Save(EPatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPatientpadcontrolData> list);
        void Save(EntityList<EPatientpadcontrolData> list, int? otherConnectionStringIndex);

        EntityList<EPatientpadcontrolData> GetAll();
        EntityList<EPatientpadcontrolData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPatientpadcontrolData> GetAll(bool isOrderBy, string context);
        EntityList<EPatientpadcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPatientpadcontrolData> GetAll(string orderBy, string sqlText);
        EntityList<EPatientpadcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPatientpadcontrolData> Get(string whereClause);
        EntityList<EPatientpadcontrolData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno);
        EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null as the fifth argument fits both this sqlText form and the int? form, so
        /// the call is ambiguous and needs a cast.
        /// </summary>
        EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, string sqlText);
        EPatientpadcontrolData GetByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Here inhosid comes before inhostimes, the reverse of the key order; because the types
        /// differ, copying the key order fails to compile rather than mixing values. The default
        /// null is taken from this declaration only when the call goes through an
        /// IEPatientpadcontrolRules reference; a call through the class type uses the class's own
        /// default, if it has one.
        /// </summary>
        EntityList<EPatientpadcontrolData> GeyByInhosIdAndInhosTimes(string inhosid, int inhostimes, int? otherConnectionStringIndex = null);

        /// <summary>
        /// Takes the full key in the same order as Delete and returns an int. It has no overload
        /// without the connection index.
        /// </summary>
        int ChangeStartTimeByPrimaryKey(int inhostimes, string inhosid, string padnameid, string padrecordno, int? otherConnectionStringIndex);
    }
}
