/*
 * Declares operations for TDoctorGroupData records, which are keyed by a single String groupid. It
 * has the shared ErpPad layout of writes, readers and a key lookup, each paired with a nullable
 * otherConnectionStringIndex form. It adds GetMaxID and a DataSet query, GetGroupUserInfo, that is
 * selected by an int Condition and an OperateID.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using System.Data;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TDoctorGroupRules: its public members, as the facades call them.
    /// </summary>
    public interface ITDoctorGroupRules
    {
        /// <summary>
        /// Int32 and String here are the same types as int and string, which this interface also
        /// uses, so implementations may write either spelling.
        /// </summary>
        Int32 Insert(TDoctorGroupData entity);
        Int32 Insert(TDoctorGroupData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TDoctorGroupData> list);
        void Insert(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes no arguments and no connection index, and returns a String rather than a numeric
        /// type.
        /// </summary>
        String GetMaxID();

        Int32 Update(TDoctorGroupData entity);
        Int32 Update(TDoctorGroupData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TDoctorGroupData> list);
        void Update(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// A one-argument Delete is overloaded on String, entity and list, so a bare null argument
        /// is ambiguous and does not compile.
        /// </summary>
        Int32 Delete(String groupid);
        Int32 Delete(String groupid, int? otherConnectionStringIndex);
        int Delete(TDoctorGroupData entity);
        int Delete(TDoctorGroupData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TDoctorGroupData> list);
        void Delete(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex);

        void Save(TDoctorGroupData entity);
        void Save(TDoctorGroupData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TDoctorGroupData> list);
        void Save(EntityList<TDoctorGroupData> list, int? otherConnectionStringIndex);

        EntityList<TDoctorGroupData> GetAll();
        EntityList<TDoctorGroupData> GetAll(int? otherConnectionStringIndex);
        EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context);
        EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText);
        EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TDoctorGroupData> Get(string whereClause);
        EntityList<TDoctorGroupData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        TDoctorGroupData GetByPrimaryKey(String groupid);
        TDoctorGroupData GetByPrimaryKey(String groupid, int? otherConnectionStringIndex);
        TDoctorGroupData GetByPrimaryKey(String groupid, string sqlText);
        TDoctorGroupData GetByPrimaryKey(String groupid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Has the same name as ITDoctorDetailRules.GetGroupUserInfo but takes an int Condition and
        /// an OperateID instead of a GroupID, so the two cannot be swapped for each other.
        /// </summary>
        DataSet GetGroupUserInfo(int Condition,string OperateID);
    }
}
