/*
 * Declares what callers can do with CPConditioninfoData records: write them with Insert, Update,
 * Delete and Save, and read them with GetAll, Get and GetByPrimaryKey. Every overload from Insert
 * through GetByPrimaryKey has a twin that ends in a nullable int otherConnectionStringIndex. Three
 * more members, FindByOfficeInPath, FindByByOperatorID and FindAll, return an untyped DataSet
 * instead of a typed EntityList.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPConditioninfoRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPConditioninfoRules
    {
        /// <summary>
        /// Insert and Update on a single entity return an int. Their EntityList overloads return
        /// void, so a caller passing a list gets no count back from this contract.
        /// </summary>
        int Insert(CPConditioninfoData entity);
        int Insert(CPConditioninfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPConditioninfoData> list);
        void Insert(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex);

        int Update(CPConditioninfoData entity);
        int Update(CPConditioninfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPConditioninfoData> list);
        void Update(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// A record can be deleted by its String conditionid key alone, by a whole entity, or by an
        /// EntityList of entities.
        /// </summary>
        int Delete(String conditionid);
        int Delete(String conditionid, int? otherConnectionStringIndex);
        int Delete(CPConditioninfoData entity);
        int Delete(CPConditioninfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPConditioninfoData> list);
        void Delete(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save has the same single-entity and list shapes as Insert and Update. Unlike them, it
        /// returns void even for one entity.
        /// </summary>
        void Save(CPConditioninfoData entity);
        void Save(CPConditioninfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPConditioninfoData> list);
        void Save(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has three pairs of overloads: one with no arguments, one taking bool isOrderBy
        /// and string context, and one taking string orderBy and string sqlText. The last two pairs
        /// differ only in the type of the first parameter, so a bool or a string argument decides
        /// which one the compiler binds.
        /// </summary>
        EntityList<CPConditioninfoData> GetAll();
        EntityList<CPConditioninfoData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context);
        EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPConditioninfoData> GetAll(String orderBy, string sqlText);
        EntityList<CPConditioninfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Each Get overload is the GetAll overload of the same shape with a string whereClause
        /// placed first.
        /// </summary>
        EntityList<CPConditioninfoData> Get(string whereClause);
        EntityList<CPConditioninfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey returns one CPConditioninfoData rather than a list. The sqlText forms
        /// take a string after the key.
        /// </summary>
        CPConditioninfoData GetByPrimaryKey(String conditionid);
        CPConditioninfoData GetByPrimaryKey(String conditionid, int? otherConnectionStringIndex);
        CPConditioninfoData GetByPrimaryKey(String conditionid, string sqlText);
        CPConditioninfoData GetByPrimaryKey(String conditionid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// FindByOfficeInPath takes two strings, officeID and ICD, and returns a DataSet. It has no
        /// otherConnectionStringIndex overload.
        /// </summary>
        DataSet FindByOfficeInPath(string officeID, string ICD);

        /// <summary>
        /// FindByByOperatorID takes a single operatorId string. Like the other DataSet members, it
        /// has no connection-index variant.
        /// </summary>
        DataSet FindByByOperatorID(string operatorId);

        /// <summary>
        /// FindAll takes no arguments and returns a DataSet, whereas GetAll returns a typed
        /// EntityList.
        /// </summary>
        DataSet FindAll();
    }
}
