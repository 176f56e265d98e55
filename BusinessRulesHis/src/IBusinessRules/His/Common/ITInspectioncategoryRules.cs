/*
 * Declares the operations on TInspectioncategoryData records keyed by a string inspectionid:
 * writes for one record or an EntityList, EntityList queries with optional where-clause and
 * ordering arguments, key lookups, and two parameterless queries that return a DataSet. Each CRUD
 * and query member pairs with an overload that adds a nullable int otherConnectionStringIndex.
 * System.Data is imported for DataSet.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;
using System.Data;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TInspectioncategoryRules: its public members, as the facades call them.
    /// </summary>
    public interface ITInspectioncategoryRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return int, while the list forms and every Save
        /// return void.
        /// </summary>
        int Insert(TInspectioncategoryData entity);
        int Insert(TInspectioncategoryData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TInspectioncategoryData> list);
        void Insert(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex);

        int Update(TInspectioncategoryData entity);
        int Update(TInspectioncategoryData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TInspectioncategoryData> list);
        void Update(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(id, null) binds to Delete(string, int?), because a string first argument rules
        /// out the entity overloads.
        /// </summary>
        int Delete(string inspectionid);
        int Delete(string inspectionid, int? otherConnectionStringIndex);
        int Delete(TInspectioncategoryData entity);
        int Delete(TInspectioncategoryData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TInspectioncategoryData> list);
        void Delete(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex);

        void Save(TInspectioncategoryData entity);
        void Save(TInspectioncategoryData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TInspectioncategoryData> list);
        void Save(EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex);

        EntityList<TInspectioncategoryData> GetAll();
        EntityList<TInspectioncategoryData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The isOrderBy/context overloads and the orderBy/sqlText overloads are told apart only by
        /// the first argument's type, bool or string.
        /// </summary>
        EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context);
        EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText);
        EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TInspectioncategoryData> Get(string whereClause);
        EntityList<TInspectioncategoryData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(id, null) fits both the int? overload and the string sqlText overload
        /// and is rejected as ambiguous. Cast the null to pick one.
        /// </summary>
        TInspectioncategoryData GetByPrimaryKey(string inspectionid);
        TInspectioncategoryData GetByPrimaryKey(string inspectionid, int? otherConnectionStringIndex);
        TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText);
        TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a DataSet, not an EntityList, and takes no arguments or connection index, so
        /// callers read its tables and columns without typed TInspectioncategoryData access.
        /// </summary>
        DataSet GetAllByExam();

        /// <summary>
        /// Has the same shape as GetAllByExam, with no parameters and a DataSet result. Within this
        /// contract the two differ only by name.
        /// </summary>
        DataSet FindAll();
    }
}
