/*
 * Declares the operations callers use on AntimicrobialreviewsData records, whose key has four
 * parts: int currentinhosmark, string inhosid, string leechdomno and DateTime medicationtime.
 * Delete and GetByPrimaryKey always take these parts in that order. The entity operations come
 * with and without a trailing nullable int otherConnectionStringIndex. Four more members return
 * System.Data.DataSet instead of entities, and none of them takes otherConnectionStringIndex.
 */
using System;
using System.Collections;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by AntimicrobialreviewsRules: its public members, as the facades call them.
    /// </summary>
    public interface IAntimicrobialreviewsRules
    {
        int Insert(AntimicrobialreviewsData entity);
        int Insert(AntimicrobialreviewsData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<AntimicrobialreviewsData> list);
        void Insert(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex);

        int Update(AntimicrobialreviewsData entity);
        int Update(AntimicrobialreviewsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<AntimicrobialreviewsData> list);
        void Update(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// inhosid and leechdomno are both strings, so swapping them still compiles and the caller
        /// must keep the declared order.
        /// </summary>
        int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime);
        int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, int? otherConnectionStringIndex);
        int Delete(AntimicrobialreviewsData entity);
        int Delete(AntimicrobialreviewsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<AntimicrobialreviewsData> list);
        void Delete(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex);

        void Save(AntimicrobialreviewsData entity);
        void Save(AntimicrobialreviewsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<AntimicrobialreviewsData> list);
        void Save(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex);

        EntityList<AntimicrobialreviewsData> GetAll();
        EntityList<AntimicrobialreviewsData> GetAll(int? otherConnectionStringIndex);
        EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context);
        EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText);
        EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<AntimicrobialreviewsData> Get(string whereClause);
        EntityList<AntimicrobialreviewsData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime);
        AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, int? otherConnectionStringIndex);
        /// <summary>
        /// With a null last argument this overload and the int? overload below both match, so the
        /// call is ambiguous until the null is cast to string or int?.
        /// </summary>
        AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText);
        AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes a start and an end DateTime and returns an untyped DataSet rather than an
        /// EntityList, so callers read its tables and columns themselves.
        /// </summary>
        System.Data.DataSet GetCombinationinInfo(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Takes an inhosid string, like the record key, plus a DateTime. Like the other DataSet
        /// members it has no otherConnectionStringIndex form.
        /// </summary>
        System.Data.DataSet GetDrugList(string inhosid, DateTime TRUEEXECDATE);

        /// <summary>
        /// This Insert overload is set apart only by its ArrayList parameter. An ArrayList argument
        /// binds here, not to the entity or EntityList forms, and the result is a DataSet rather
        /// than an int.
        /// </summary>
        System.Data.DataSet Insert(System.Collections.ArrayList KeyValue);

        System.Data.DataSet GetOfficeInfo();
    }
}
