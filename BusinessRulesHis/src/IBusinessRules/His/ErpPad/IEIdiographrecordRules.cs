/*
 * Declares operations on EIdiographrecordData records keyed by a String idiographrecordid. These
 * cover entity and list writes, deletion, filtered and ordered listing, primary-key lookup, and a
 * list lookup by pad record number. The names String and Boolean used here are the same types as
 * string and bool, so these signatures match the lower-case spellings in the other interfaces.
 * Most members also have a form ending in a nullable int otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using System;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by EIdiographrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IEIdiographrecordRules
    {
        int Insert(EIdiographrecordData entity);
        int Insert(EIdiographrecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EIdiographrecordData> list);
        void Insert(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex);

        int Update(EIdiographrecordData entity);
        int Update(EIdiographrecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EIdiographrecordData> list);
        void Update(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is a String here, so a string id and an EIdiographrecordData entity select
        /// different Delete overloads by type alone.
        /// </summary>
        int Delete(String idiographrecordid);
        int Delete(String idiographrecordid, int? otherConnectionStringIndex);
        int Delete(EIdiographrecordData entity);
        int Delete(EIdiographrecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EIdiographrecordData> list);
        void Delete(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex);

        void Save(EIdiographrecordData entity);
        void Save(EIdiographrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EIdiographrecordData> list);
        void Save(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex);

        EntityList<EIdiographrecordData> GetAll();
        EntityList<EIdiographrecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// isOrderBy is a Boolean and cannot be null, so GetAll(null, x) resolves only to the
        /// String orderBy overload.
        /// </summary>
        EntityList<EIdiographrecordData> GetAll(Boolean isOrderBy, String context);
        EntityList<EIdiographrecordData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex);
        EntityList<EIdiographrecordData> GetAll(String orderBy, String sqlText);
        EntityList<EIdiographrecordData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex);

        EntityList<EIdiographrecordData> Get(String whereClause);
        EntityList<EIdiographrecordData> Get(String whereClause, int? otherConnectionStringIndex);
        EntityList<EIdiographrecordData> Get(String whereClause, Boolean isOrderBy, String context);
        EntityList<EIdiographrecordData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex);
        EntityList<EIdiographrecordData> Get(String whereClause, String orderBy, String sqlText);
        EntityList<EIdiographrecordData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPadRecordNO returns a list rather than a single record, and it has no overload
        /// taking the index.
        /// </summary>
        EntityList<EIdiographrecordData> GetByPadRecordNO(String padRecordNO);

        EIdiographrecordData GetByPrimaryKey(String idiographrecordid);
        EIdiographrecordData GetByPrimaryKey(String idiographrecordid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null second argument is ambiguous between this String sqlText form and the int? form
        /// above, so it needs a cast.
        /// </summary>
        EIdiographrecordData GetByPrimaryKey(String idiographrecordid, String sqlText);
        EIdiographrecordData GetByPrimaryKey(String idiographrecordid, String sqlText, int? otherConnectionStringIndex);
    }
}
