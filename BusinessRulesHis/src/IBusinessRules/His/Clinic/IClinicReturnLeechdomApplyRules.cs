/*
 * Declares the operations callers can use on ClinicReturnLeechdomApplyData records. These are
 * insert, update, delete and save for one entity or an EntityList, plus three shapes of list reads
 * and a single-record lookup. Every operation comes as a pair: one form ends in a nullable int
 * otherConnectionStringIndex and the other leaves it out, with the same parameters otherwise. A
 * record is named by four values, applyid, detailaccountid, leechdomno and serialno, which Delete
 * and GetByPrimaryKey take in the same order.
 */
using SystemFramework.NewCommon;
using EntityData.His.Clinic;

namespace IBusinessRules.His.Clinic
{
    /// <summary>
    /// Contract implemented by ClinicReturnLeechdomApplyRules: its public members, as the facades call them.
    /// </summary>
    public interface IClinicReturnLeechdomApplyRules
    {
        int Insert(ClinicReturnLeechdomApplyData entity);
        int Insert(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// The EntityList forms return void, unlike the int of the single-entity forms, so a caller
        /// passing a list gets no int result back; Update and Delete follow the same split.
        /// </summary>
        void Insert(EntityList<ClinicReturnLeechdomApplyData> list);
        void Insert(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex);

        int Update(ClinicReturnLeechdomApplyData entity);
        int Update(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex);
        void Update(EntityList<ClinicReturnLeechdomApplyData> list);
        void Update(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The four key parts go in as separate arguments in the same order GetByPrimaryKey uses;
        /// serialno is an int while the other three are strings.
        /// </summary>
        int Delete(string applyid, string detailaccountid, string leechdomno, int serialno);
        int Delete(string applyid, string detailaccountid, string leechdomno, int serialno, int? otherConnectionStringIndex);
        int Delete(ClinicReturnLeechdomApplyData entity);
        int Delete(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<ClinicReturnLeechdomApplyData> list);
        void Delete(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns nothing in all four of its forms, so unlike Insert, Update and Delete it
        /// gives the caller no int even for a single entity.
        /// </summary>
        void Save(ClinicReturnLeechdomApplyData entity);
        void Save(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<ClinicReturnLeechdomApplyData> list);
        void Save(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has three shapes: no filter, an isOrderBy flag with a context string, or an
        /// orderBy string with sqlText. The bool or string type of the first argument tells the
        /// second and third shapes apart.
        /// </summary>
        EntityList<ClinicReturnLeechdomApplyData> GetAll();
        EntityList<ClinicReturnLeechdomApplyData> GetAll(int? otherConnectionStringIndex);
        EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context);
        EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText);
        EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get repeats each GetAll shape with a leading whereClause string, so every GetAll
        /// overload has a Get counterpart with one more first argument.
        /// </summary>
        EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause);
        EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one ClinicReturnLeechdomApplyData rather than an EntityList; the sqlText forms
        /// at 105 and 106 put that string after serialno and before the nullable index.
        /// </summary>
        ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno);
        ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno, int? otherConnectionStringIndex);
        ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno, string sqlText);
        ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, int serialno, string sqlText, int? otherConnectionStringIndex);
    }
}
