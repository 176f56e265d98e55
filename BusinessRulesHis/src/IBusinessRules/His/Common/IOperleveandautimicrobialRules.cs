/*
 * Declares the operations on OperleveandautimicrobialData records keyed by a single String
 * leechdomdetailno: writes for one record or an EntityList, unfiltered and where-clause queries,
 * key lookups, and two extra members, GetInit and GetCodeDetail. Every CRUD and query member has a
 * twin that adds a nullable int otherConnectionStringIndex; the two extra members do not. String
 * and string are the same type, so the mixed spelling changes nothing. The System import supplies
 * the String alias.
 */
using System;
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by OperleveandautimicrobialRules: its public members, as the facades call them.
    /// </summary>
    public interface IOperleveandautimicrobialRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return int, while all list forms and every Save
        /// return void.
        /// </summary>
        int Insert(OperleveandautimicrobialData entity);
        int Insert(OperleveandautimicrobialData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<OperleveandautimicrobialData> list);
        void Insert(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex);

        int Update(OperleveandautimicrobialData entity);
        int Update(OperleveandautimicrobialData entity, int?otherConnectionStringIndex);
        void Update(EntityList<OperleveandautimicrobialData> list);
        void Update(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is passed as a single String. Delete(key) and Delete(entity) share a name, so
        /// the static type of the argument picks the overload.
        /// </summary>
        int Delete(String leechdomdetailno);
        int Delete(String leechdomdetailno, int? otherConnectionStringIndex);
        int Delete(OperleveandautimicrobialData entity);
        int Delete(OperleveandautimicrobialData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<OperleveandautimicrobialData> list);
        void Delete(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex);

        void Save(OperleveandautimicrobialData entity);
        void Save(OperleveandautimicrobialData entity, int? otherConnectionStringIndex);
        void Save(EntityList<OperleveandautimicrobialData> list);
        void Save(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex);

        EntityList<OperleveandautimicrobialData> GetAll();
        EntityList<OperleveandautimicrobialData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) differ only in the type of the first
        /// parameter. A literal null first argument cannot convert to bool, so GetAll(null, x)
        /// always binds to the orderBy/sqlText form.
        /// </summary>
        EntityList<OperleveandautimicrobialData> GetAll(bool isOrderBy,string context);
        EntityList<OperleveandautimicrobialData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex);
        EntityList<OperleveandautimicrobialData> GetAll(string orderBy, string sqlText);
        EntityList<OperleveandautimicrobialData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<OperleveandautimicrobialData> Get(string whereClause);
        EntityList<OperleveandautimicrobialData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// The same rule applies to Get: the second argument's type, bool or string, selects
        /// between the context overloads and the sqlText overloads.
        /// </summary>
        EntityList<OperleveandautimicrobialData> Get(string whereClause, bool isOrderBy, String context);
        EntityList<OperleveandautimicrobialData> Get(string whereClause, bool isOrderBy, String context, int?otherConnectionStringIndex);
        EntityList<OperleveandautimicrobialData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<OperleveandautimicrobialData> Get(string whereClause, string orderBy, string sqlText, int?otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(key, null) fits both the int? overload and the string sqlText overload,
        /// so it is ambiguous and does not compile without a cast.
        /// </summary>
        OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno);
        OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno, int? otherConnectionStringIndex);
        OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno, string sqlText);
        OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes no arguments and returns void, so the interface gives callers no result to check.
        /// </summary>
        void GetInit();

        /// <summary>
        /// Returns an EntityList built from two String arguments. Unlike the CRUD members, it has
        /// no connection-index overload.
        /// </summary>
        EntityList<OperleveandautimicrobialData> GetCodeDetail(String text, String combox);
    }
}
