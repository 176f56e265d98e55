/*
 * Declares operations on EMRMarkingstandardData records identified by a two-part key of standardid
 * and stencilid. Besides writes, deletion, listing and key lookup, it offers a parameterless
 * GetQualityAndMarking query and an int Max for one StencilID. Most members have a twin that adds
 * a nullable int otherConnectionStringIndex. Both key parts are strings, so the compiler does not
 * check their order in any call.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by EMRMarkingstandardRules: its public members, as the facades call them.
    /// </summary>
    public interface IEMRMarkingstandardRules
    {
        int Insert(EMRMarkingstandardData entity);
        int Insert(EMRMarkingstandardData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EMRMarkingstandardData> list);
        void Insert(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex);

        int Update(EMRMarkingstandardData entity);
        int Update(EMRMarkingstandardData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EMRMarkingstandardData> list);
        void Update(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete takes standardid first and stencilid second. Both are System.String, so passing
        /// them reversed compiles without error.
        /// </summary>
        int Delete(System.String standardid, System.String stencilid);
        int Delete(System.String standardid, System.String stencilid, int? otherConnectionStringIndex);
        int Delete(EMRMarkingstandardData entity);
        int Delete(EMRMarkingstandardData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EMRMarkingstandardData> list);
        void Delete(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex);

        void Save(EMRMarkingstandardData entity);
        void Save(EMRMarkingstandardData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EMRMarkingstandardData> list);
        void Save(EntityList<EMRMarkingstandardData> list, int? otherConnectionStringIndex);

        EntityList<EMRMarkingstandardData> GetAll();
        EntityList<EMRMarkingstandardData> GetAll(int? otherConnectionStringIndex);
        EntityList<EMRMarkingstandardData> GetAll(bool isOrderBy, string context);
        EntityList<EMRMarkingstandardData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMRMarkingstandardData> GetAll(string orderBy, string sqlText);
        EntityList<EMRMarkingstandardData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EMRMarkingstandardData> Get(string whereClause);
        EntityList<EMRMarkingstandardData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Keep the same standardid, stencilid order as Delete. A null literal as the third
        /// argument is ambiguous between the String sqlText and int? overloads and needs a cast.
        /// </summary>
        EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid);
        EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid, int? otherConnectionStringIndex);
        EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid, String sqlText);
        EMRMarkingstandardData GetByPrimaryKey(System.String standardid, System.String stencilid, String sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetQualityAndMarking takes no filter at all, only the index in its second form, and
        /// returns a list.
        /// </summary>
        EntityList<EMRMarkingstandardData> GetQualityAndMarking();
        EntityList<EMRMarkingstandardData> GetQualityAndMarking(int? otherConnectionStringIndex);

        /// <summary>
        /// Max takes one StencilID string and returns an int, unlike the stencil rules' Max, which
        /// takes no argument.
        /// </summary>
        int Max(string StencilID);
        int Max(string StencilID,int? otherConnectionStringIndex);
    }
}
