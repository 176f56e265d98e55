/*
 * Declares create, read, update, delete and save calls for EConsultationData records under a
 * four-value key. It adds five further calls that take a doctor id, an inhosid or an inhostimes.
 * The standard calls each have a twin that adds a nullable otherConnectionStringIndex, while the
 * five further calls exist only with that index. Nothing in the contract ties inhostimes to the
 * currentinhosmark key part, so how they relate is left to the implementation.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EConsultationRules: its public members, as the facades call them.
    /// </summary>
    public interface IEConsultationRules
    {
        int Insert(EConsultationData entity);
        int Insert(EConsultationData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EConsultationData> list);
        void Insert(EntityList<EConsultationData> list, int? otherConnectionStringIndex);

        int Update(EConsultationData entity);
        int Update(EConsultationData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EConsultationData> list);
        void Update(EntityList<EConsultationData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is currentinhosmark, doctorid, inhosid, padrecordno. The three strings can be
        /// swapped without a compile error, so keep the same order as GetByPrimaryKey.
        /// </summary>
        int Delete(int currentinhosmark, string doctorid, string inhosid, string padrecordno);
        int Delete(int currentinhosmark, string doctorid, string inhosid, string padrecordno, int? otherConnectionStringIndex);
        int Delete(EConsultationData entity);
        int Delete(EConsultationData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EConsultationData> list);
        void Delete(EntityList<EConsultationData> list, int? otherConnectionStringIndex);

        void Save(EConsultationData entity);
        void Save(EConsultationData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EConsultationData> list);
        void Save(EntityList<EConsultationData> list, int? otherConnectionStringIndex);

        EntityList<EConsultationData> GetAll();
        EntityList<EConsultationData> GetAll(int? otherConnectionStringIndex);
        EntityList<EConsultationData> GetAll(bool isOrderBy, string context);
        EntityList<EConsultationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EConsultationData> GetAll(string orderBy, string sqlText);
        EntityList<EConsultationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EConsultationData> Get(string whereClause);
        EntityList<EConsultationData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EConsultationData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EConsultationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EConsultationData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EConsultationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno);
        EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, int? otherConnectionStringIndex);
        EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, string sqlText);
        EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The parameter is spelled doctorID here and doctorid in the other members. The case
        /// matters only to callers that use named arguments.
        /// </summary>
        EntityList<EConsultationData> GetConsultationPatientInfo(string doctorID, bool isChargeDoctor, int? otherConnectionStringIndex);

        EntityList<EConsultationData> GetConsultDoctors(string inhosid, int inhostimes, int? otherConnectionStringIndex);

        /// <summary>
        /// CanParticipateInConsultation returns an int rather than a bool, so the contract doesn't
        /// limit it to two values. Take its meaning from the implementation.
        /// </summary>
        int CanParticipateInConsultation(string inhosid, string doctorid, int inhostimes, int? otherConnectionStringIndex);

        /// <summary>
        /// RemoveDoctor puts doctorid before inhosid, while CanParticipateInConsultation above puts
        /// inhosid first. Both are strings, so a swapped call still compiles.
        /// </summary>
        void RemoveDoctor(string doctorid, string inhosid, int inhostimes, int? otherConnectionStringIndex);

        /// <summary>
        /// Over returns nothing and takes only inhosid and inhostimes, so it reports no result to
        /// the caller.
        /// </summary>
        void Over(string inhosid, int inhostimes, int? otherConnectionStringIndex);
    }
}
