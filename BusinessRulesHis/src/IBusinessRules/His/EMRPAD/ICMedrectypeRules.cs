/*
 * Declares the standard create, read, update, delete and save calls for CMedrectypeData records,
 * keyed by the string medrecid, plus two filtered list reads, one by usetype and one by gradeId.
 * System is imported only for Boolean. Boolean is the same type as the bool used in the other
 * rules contracts, so the isOrderBy overloads bind exactly as they do there.
 */
using System;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by CMedrectypeRules: its public members, as the facades call them.
    /// </summary>
    public interface ICMedrectypeRules
    {
        /// <summary>
        /// As elsewhere, only the single-entity Insert, Update and Delete return an int. The
        /// EntityList forms and every Save return nothing.
        /// </summary>
        int Insert(CMedrectypeData entity);
        int Insert(CMedrectypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CMedrectypeData> list);
        void Insert(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex);

        int Update(CMedrectypeData entity);
        int Update(CMedrectypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CMedrectypeData> list);
        void Update(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex);

        int Delete(string medrecid);
        int Delete(string medrecid, int? otherConnectionStringIndex);
        int Delete(CMedrectypeData entity);
        int Delete(CMedrectypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CMedrectypeData> list);
        void Delete(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex);

        void Save(CMedrectypeData entity);
        void Save(CMedrectypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CMedrectypeData> list);
        void Save(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex);

        EntityList<CMedrectypeData> GetAll();
        EntityList<CMedrectypeData> GetAll(int? otherConnectionStringIndex);
        EntityList<CMedrectypeData> GetAll(Boolean isOrderBy,string context);
        EntityList<CMedrectypeData> GetAll(Boolean isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText);
        EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CMedrectypeData> Get(string whereClause);
        EntityList<CMedrectypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CMedrectypeData> Get(string whereClause, Boolean isOrderBy, string context);
        EntityList<CMedrectypeData> Get(string whereClause, Boolean isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CMedrectypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CMedrectypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(medrecid, null) is ambiguous between the int? and string
        /// second-parameter forms below and will not compile. Cast the null.
        /// </summary>
        CMedrectypeData GetByPrimaryKey(string medrecid);
        CMedrectypeData GetByPrimaryKey(string medrecid, int? otherConnectionStringIndex);
        CMedrectypeData GetByPrimaryKey(string medrecid, string sqlText);
        CMedrectypeData GetByPrimaryKey(string medrecid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAllByUseType and GetByGradeId exist only with the connection index. There is no
        /// shorter overload, so callers pass null or a value explicitly.
        /// </summary>
        EntityList<CMedrectypeData> GetAllByUseType(string usetype, int? otherConnectionStringIndex);

        /// <summary>
        /// Both filtered reads return an EntityList. What a search with no match yields is up to
        /// the implementation; this contract does not fix it.
        /// </summary>
        EntityList<CMedrectypeData> GetByGradeId(string gradeId, int? otherConnectionStringIndex);
    }
}
