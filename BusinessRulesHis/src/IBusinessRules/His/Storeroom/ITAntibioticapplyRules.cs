/*
 * Declares the operations of TAntibioticapplyRules over TAntibioticapplyData. Besides the usual
 * writes, saves and reads, it keys records by an int applyid with a string registerid, lists
 * records by registerid or by an int examineType, and adds UpdateExamine, GetApplyTime, Verify and
 * a delete by registerid alone. Every member has a twin taking a trailing int? that may be null.
 * The interface fixes no call order and no shared state.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Storeroom;

namespace IBusinessRules.His.Storeroom
{
    /// <summary>
    /// The public members of BusinessRules.His.Storeroom.TAntibioticapplyRules.
    /// </summary>
    public interface ITAntibioticapplyRules
    {
        /// <summary>
        /// One-entity Insert and Update return an int; the EntityList forms return void.
        /// </summary>
        int Insert(TAntibioticapplyData entity);
        int Insert(TAntibioticapplyData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TAntibioticapplyData> list);
        void Insert(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex);
        int Update(TAntibioticapplyData entity);
        int Update(TAntibioticapplyData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TAntibioticapplyData> list);
        void Update(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The key is applyid (int) plus registerid (string); because the types differ, Delete(int,
        /// string) and Delete(string, int?) are told apart by the order and type of the arguments.
        /// </summary>
        int Delete(int applyid, string registerid);
        int Delete(int applyid, string registerid, int? otherConnectionStringIndex);
        int Delete(TAntibioticapplyData entity);
        int Delete(TAntibioticapplyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TAntibioticapplyData> list);
        void Delete(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex);
        void Save(TAntibioticapplyData entity);
        void Save(TAntibioticapplyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TAntibioticapplyData> list);
        void Save(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> GetAll();
        EntityList<TAntibioticapplyData> GetAll( int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> GetAll(bool isOrderBy, string context);
        EntityList<TAntibioticapplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> GetAll(string orderBy, string sqlText);
        EntityList<TAntibioticapplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> Get(string whereClause);
        EntityList<TAntibioticapplyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TAntibioticapplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TAntibioticapplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// The sqlText forms add one string after both key parts and before the optional int?.
        /// </summary>
        TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid);
        TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid, int? otherConnectionStringIndex);
        TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid, string sqlText);
        TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByRegisterID returns a list because registerid is only part of the key, so one
        /// registerid can go with several applyid values.
        /// </summary>
        EntityList<TAntibioticapplyData> GetByRegisterID(string registerid);
        EntityList<TAntibioticapplyData> GetByRegisterID(string registerid, int? otherConnectionStringIndex);
        EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType);
        EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType, int? otherConnectionStringIndex);
        /// <summary>
        /// UpdateExamine takes a registerID, a DateTime and an operateID and returns an int, not
        /// the updated entity.
        /// </summary>
        int UpdateExamine(string registerID, DateTime examineTypeDate, string operateID);
        int UpdateExamine(string registerID, DateTime examineTypeDate, string operateID, int? otherConnectionStringIndex);
        /// <summary>
        /// GetApplyTime looks up by three strings (drug name, dosage type, spec) and returns a
        /// string, so any time value reaches callers as text.
        /// </summary>
        string GetApplyTime(string drugName, string dosageType, string spec);
        string GetApplyTime(string drugName, string dosageType, string spec, int? otherConnectionStringIndex);
        /// <summary>
        /// Verify takes a whole TAntibioticapplyData and returns an int rather than a bool.
        /// </summary>
        int Verify(TAntibioticapplyData applyData);
        int Verify(TAntibioticapplyData applyData, int? otherConnectionStringIndex);
        /// <summary>
        /// This single-string Delete takes only registerid, without applyid, unlike the key-based
        /// Delete.
        /// </summary>
        int Delete(string registerid);
        int Delete(string registerid, int? otherConnectionStringIndex);
    }
}
