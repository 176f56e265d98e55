/*
 * Declares operations for TDoctorDetailData records, plus three DataSet queries about users and
 * groups. Records are deleted by the pair groupid and groupdoctorid or by groupid alone, but the
 * primary-key lookup takes six values. Most members follow the shared layout of a plain form and a
 * form with a nullable otherConnectionStringIndex. Two save paths differ from that layout: the
 * indexed list Save and SaveDataTable both return bool.
 */
using System;
using System.Data;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TDoctorDetailRules: its public members, as the facades call them.
    /// </summary>
    public interface ITDoctorDetailRules
    {
        int Insert(TDoctorDetailData entity);
        int Insert(TDoctorDetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TDoctorDetailData> list);
        void Insert(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex);

        int Update(TDoctorDetailData entity);
        int Update(TDoctorDetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TDoctorDetailData> list);
        void Update(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The two-part key is groupid then groupdoctorid. Both are strings, so the compiler will
        /// not catch them in the wrong order.
        /// </summary>
        int Delete(string groupid, string groupdoctorid);
        int Delete(string groupid, string groupdoctorid, int? otherConnectionStringIndex);
        int Delete(TDoctorDetailData entity);
        int Delete(TDoctorDetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TDoctorDetailData> list);
        void Delete(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Deletes by groupid alone and has no connection-index overload. A call with one string
        /// argument binds here and not to the two-key form.
        /// </summary>
        int Delete(string groupid);

        void Save(TDoctorDetailData entity);
        void Save(TDoctorDetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TDoctorDetailData> list);
        /// <summary>
        /// This list overload returns bool, while the other three Save forms return void, so only
        /// callers that pass an index get a result back.
        /// </summary>
        bool Save(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes a plain DataTable instead of an EntityList and also reports its result as a bool.
        /// </summary>
        bool SaveDataTable(DataTable TableInfo);

        EntityList<TDoctorDetailData> GetAll();
        EntityList<TDoctorDetailData> GetAll(int? otherConnectionStringIndex);
        EntityList<TDoctorDetailData> GetAll(bool isOrderBy, string context);
        EntityList<TDoctorDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TDoctorDetailData> GetAll(string orderBy, string sqlText);
        EntityList<TDoctorDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TDoctorDetailData> Get(string whereClause);
        EntityList<TDoctorDetailData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The lookup key has six values: groupid, groupdoctorid, groupwork, level, operatorid and
        /// operatortime. That is wider than the two-part key Delete(string, string) takes, and the
        /// five leading strings can be swapped without a compiler error.
        /// </summary>
        TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime);
        TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, int? otherConnectionStringIndex);
        TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, string sqlText);
        TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// This query and the two after it each take one string ID and return a DataSet, and none
        /// of them has a connection-index overload.
        /// </summary>
        DataSet GetUserNotInGroup(string OfficeID);

        DataSet GetGroupUserInfo(string GroupID);

        DataSet GetUserInfo(string UserID);
    }
}
