/*
 * Declares the operations on TOfficeData records keyed by an officeid string: writes and deletes
 * on one entity or an EntityList, list reads, a key lookup and GetClinicalOffice. The connection
 * index is written as Nullable<int>, which is the same type as int?, and this is the only reason
 * System is imported. An implementing class may declare these parameters as int? and still match
 * the interface.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by TOfficeRules: its public members, as the facades call them.
    /// </summary>
    public interface ITOfficeRules
    {
        int Insert(TOfficeData entity);
        /// <summary>
        /// Passing null, or calling the shorter overload, leaves the choice of connection to the
        /// implementation.
        /// </summary>
        int Insert(TOfficeData entity, Nullable<int> otherConnectionStringIndex);
        void Insert(EntityList<TOfficeData> list);
        void Insert(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex);

        int Update(TOfficeData entity);
        int Update(TOfficeData entity, Nullable<int> otherConnectionStringIndex);
        void Update(EntityList<TOfficeData> list);
        void Update(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex);

        int Delete(string officeid);
        int Delete(string officeid, Nullable<int> otherConnectionStringIndex);
        int Delete(TOfficeData entity);
        int Delete(TOfficeData entity, Nullable<int> otherConnectionStringIndex);
        void Delete(EntityList<TOfficeData> list);
        void Delete(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex);

        void Save(TOfficeData entity);
        void Save(TOfficeData entity, Nullable<int> otherConnectionStringIndex);
        void Save(EntityList<TOfficeData> list);
        void Save(EntityList<TOfficeData> list, Nullable<int> otherConnectionStringIndex);

        EntityList<TOfficeData> GetAll();
        EntityList<TOfficeData> GetAll(Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument selects the isOrderBy/context form, and a string selects the
        /// orderBy/sqlText form.
        /// </summary>
        EntityList<TOfficeData> GetAll(bool isOrderBy, string context);
        EntityList<TOfficeData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex);
        EntityList<TOfficeData> GetAll(string orderBy, string sqlText);
        EntityList<TOfficeData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex);

        EntityList<TOfficeData> Get(string whereClause);
        EntityList<TOfficeData> Get(string whereClause, Nullable<int> otherConnectionStringIndex);
        EntityList<TOfficeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TOfficeData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex);
        EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex);

        TOfficeData GetByPrimaryKey(string officeid);
        TOfficeData GetByPrimaryKey(string officeid, Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// A literal null for the second argument is ambiguous between this sqlText form and the
        /// Nullable&lt;int&gt; form.
        /// </summary>
        TOfficeData GetByPrimaryKey(string officeid, string sqlText);
        TOfficeData GetByPrimaryKey(string officeid, string sqlText, Nullable<int> otherConnectionStringIndex);

        /// <summary>
        /// Unlike Get, this takes no whereClause, only sqlText and the connection index, and it has
        /// no overload without the index.
        /// </summary>
        EntityList<TOfficeData> GetClinicalOffice(string sqlText, Nullable<int> otherConnectionStringIndex);
    }
}
