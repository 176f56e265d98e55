/*
 * Declares the operations a grade rules class exposes over EGradeData records. It covers insert,
 * update, delete and save for one entity or for an EntityList, and several read shapes that return
 * either an EntityList or one record. Most operations come as a pair, one form without and one
 * with a trailing nullable int otherConnectionStringIndex. A grade is addressed by a single string
 * key, gradeid.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EGradeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEGradeRules
    {
        /// <summary>
        /// The single-entity forms of Insert, Update and Delete return an int, while the list forms
        /// return void, so a caller that needs the returned count or code must use the entity
        /// forms.
        /// </summary>
        int Insert(EGradeData entity);
        int Insert(EGradeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EGradeData> list);
        void Insert(EntityList<EGradeData> list, int? otherConnectionStringIndex);

        int Update(EGradeData entity);
        int Update(EGradeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EGradeData> list);
        void Update(EntityList<EGradeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete by key takes only gradeid, the same single key that GetByPrimaryKey takes.
        /// </summary>
        int Delete(string gradeid);
        int Delete(string gradeid, int? otherConnectionStringIndex);
        int Delete(EGradeData entity);
        int Delete(EGradeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EGradeData> list);
        void Delete(EntityList<EGradeData> list, int? otherConnectionStringIndex);

        void Save(EGradeData entity);
        void Save(EGradeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EGradeData> list);
        void Save(EntityList<EGradeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has three shapes: no filter, a bool isOrderBy with a context string, or an
        /// orderBy string with sqlText. The Get overloads repeat these shapes with a leading
        /// whereClause.
        /// </summary>
        EntityList<EGradeData> GetAll();
        EntityList<EGradeData> GetAll(int? otherConnectionStringIndex);
        EntityList<EGradeData> GetAll(bool isOrderBy, string context);
        EntityList<EGradeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EGradeData> GetAll(string orderBy, string sqlText);
        EntityList<EGradeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetGrade takes no arguments and, unlike its neighbours, has no
        /// otherConnectionStringIndex form.
        /// </summary>
        EntityList<EGradeData> GetGrade();

        EntityList<EGradeData> Get(string whereClause);
        EntityList<EGradeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EGradeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EGradeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EGradeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EGradeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EGradeData GetByPrimaryKey(string gradeid);
        EGradeData GetByPrimaryKey(string gradeid, int? otherConnectionStringIndex);
        EGradeData GetByPrimaryKey(string gradeid, string sqlText);
        EGradeData GetByPrimaryKey(string gradeid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByMedrecIdAndPhase exists only with the connection index, so every caller must pass
        /// that argument, even if only as null.
        /// </summary>
        EntityList<EGradeData> GetByMedrecIdAndPhase(string medrecId, string phase,int? otherConnectionStringIndex);
    }
}
