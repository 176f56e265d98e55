/*
 * Declares the operations over EGrademedrectypeData rows, where one row is identified by the pair
 * gradeid and medrecid. Alongside the usual insert, update, delete, save and read overloads, it
 * has three grade-scoped members, GetByGradeId, Allot and DeleteByGradeId. These take only a grade
 * id, with or without a list, and exist only in the form with otherConnectionStringIndex. Apart
 * from those three, the operations come as pairs without and with that nullable index.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EGrademedrectypeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEGrademedrectypeRules
    {
        /// <summary>
        /// Single-entity writes return int and list writes return void, as in the other rules
        /// contracts.
        /// </summary>
        int Insert(EGrademedrectypeData entity);
        int Insert(EGrademedrectypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EGrademedrectypeData> list);
        void Insert(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex);

        int Update(EGrademedrectypeData entity);
        int Update(EGrademedrectypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EGrademedrectypeData> list);
        void Update(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is composite: gradeid then medrecid, in the same order as GetByPrimaryKey uses.
        /// Both parameters are strings, so the compiler will not catch the two being swapped.
        /// </summary>
        int Delete(string gradeid, string medrecid);
        int Delete(string gradeid, string medrecid, int? otherConnectionStringIndex);
        int Delete(EGrademedrectypeData entity);
        int Delete(EGrademedrectypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EGrademedrectypeData> list);
        void Delete(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex);

        void Save(EGrademedrectypeData entity);
        void Save(EGrademedrectypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EGrademedrectypeData> list);
        void Save(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The GetAll and Get overloads share three shapes: no extra arguments, isOrderBy with
        /// context, or orderBy with sqlText. The Get forms add a leading whereClause to each shape.
        /// </summary>
        EntityList<EGrademedrectypeData> GetAll();
        EntityList<EGrademedrectypeData> GetAll(int? otherConnectionStringIndex);
        EntityList<EGrademedrectypeData> GetAll(bool isOrderBy, string context);
        EntityList<EGrademedrectypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EGrademedrectypeData> GetAll(string orderBy, string sqlText);
        EntityList<EGrademedrectypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EGrademedrectypeData> Get(string whereClause);
        EntityList<EGrademedrectypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a single EGrademedrectypeData for the full key pair. The sqlText forms take the
        /// same pair plus that string.
        /// </summary>
        EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid);
        EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, int? otherConnectionStringIndex);
        EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText);
        EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes only the grade half of the composite key and returns an EntityList rather than one
        /// record.
        /// </summary>
        EntityList<EGrademedrectypeData> GetByGradeId(string gradeId, int? otherConnectionStringIndex);

        /// <summary>
        /// Allot takes a list together with a gradeId and returns an int. It has no form without
        /// otherConnectionStringIndex.
        /// </summary>
        int Allot(EntityList<EGrademedrectypeData> list, string gradeId, int? otherConnectionStringIndex);

        /// <summary>
        /// Needs only gradeid, unlike Delete, which needs both gradeid and medrecid.
        /// </summary>
        int DeleteByGradeId(string gradeid, int? otherConnectionStringIndex);
    }
}
