/*
 * Declares the contract for GoodsSortData keyed by a sortlistno string, with paired insert,
 * update, delete, save and query members. The second member of each pair adds an int?
 * otherConnectionStringIndex. Three DataSet queries follow with no such pair: a parameterless
 * FindAll and two FindDiffrData overloads filtered by type numbers. Single-entity writes return an
 * int, while list writes and every Save return nothing.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.GoodsSortRules.
    /// </summary>
    public interface IGoodsSortRules
    {
        int Insert(GoodsSortData entity);
        int Insert(GoodsSortData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<GoodsSortData> list);
        void Insert(EntityList<GoodsSortData> list, int? otherConnectionStringIndex);
        int Update(GoodsSortData entity);
        int Update(GoodsSortData entity, int? otherConnectionStringIndex);
        void Update(EntityList<GoodsSortData> list);
        void Update(EntityList<GoodsSortData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete(null) is rejected at compile time because this sortlistno form and the entity
        /// form both accept null; cast the argument.
        /// </summary>
        int Delete(string sortlistno);
        int Delete(string sortlistno, int? otherConnectionStringIndex);
        int Delete(GoodsSortData entity);
        int Delete(GoodsSortData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<GoodsSortData> list);
        void Delete(EntityList<GoodsSortData> list, int? otherConnectionStringIndex);
        void Save(GoodsSortData entity);
        void Save(GoodsSortData entity, int? otherConnectionStringIndex);
        void Save(EntityList<GoodsSortData> list);
        void Save(EntityList<GoodsSortData> list, int? otherConnectionStringIndex);
        EntityList<GoodsSortData> GetAll();
        EntityList<GoodsSortData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The bool first argument separates this GetAll shape from the two-string shape below.
        /// Because bool cannot be null, GetAll(false, null) always resolves here.
        /// </summary>
        EntityList<GoodsSortData> GetAll(bool isOrderBy, string context);
        EntityList<GoodsSortData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsSortData> GetAll(string orderBy, string sqlText);
        EntityList<GoodsSortData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<GoodsSortData> Get(string whereClause);
        EntityList<GoodsSortData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<GoodsSortData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<GoodsSortData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<GoodsSortData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<GoodsSortData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        GoodsSortData GetByPrimaryKey(string sortlistno);
        GoodsSortData GetByPrimaryKey(string sortlistno, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(key, null) ties this sqlText form with the int? form above, so the null
        /// must be cast to compile.
        /// </summary>
        GoodsSortData GetByPrimaryKey(string sortlistno, string sqlText);
        GoodsSortData GetByPrimaryKey(string sortlistno, string sqlText, int? otherConnectionStringIndex);
        DataSet FindAll();
        /// <summary>
        /// Both FindDiffrData overloads take MAINTYPENO and MEDIUMTYPENO; this one adds MANAGERTYPE
        /// as a third string, and callers choose by argument count.
        /// </summary>
        DataSet FindDiffrData(string MAINTYPENO,string MEDIUMTYPENO,string MANAGERTYPE);
        DataSet FindDiffrData(string MAINTYPENO, string MEDIUMTYPENO);
    }
}
