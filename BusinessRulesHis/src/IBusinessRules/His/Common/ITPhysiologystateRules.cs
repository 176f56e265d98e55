/*
 * Declares the data-access contract for physiology state records, keyed by a string stateid. It
 * covers insert, update, delete, save and several query shapes. Each operation is declared twice:
 * once as is, and once with a trailing nullable int otherConnectionStringIndex so callers can name
 * a connection by index. Single-record writes return an int, while list writes and every Save
 * return nothing.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TPhysiologystateRules: its public members, as the facades call them.
    /// </summary>
    public interface ITPhysiologystateRules
    {
        /// <summary>
        /// Insert, Update and Delete on one record return an int, whereas the EntityList forms
        /// return void, so a caller working with lists gets no int result back.
        /// </summary>
        int Insert(TPhysiologystateData entity);
        int Insert(TPhysiologystateData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TPhysiologystateData> list);
        void Insert(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex);

        int Update(TPhysiologystateData entity);
        int Update(TPhysiologystateData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TPhysiologystateData> list);
        void Update(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete has a key form and an entity form, and a bare null literal fits both string and
        /// TPhysiologystateData, so Delete(null) does not compile without a cast.
        /// </summary>
        int Delete(string stateid);
        int Delete(string stateid, int? otherConnectionStringIndex);
        int Delete(TPhysiologystateData entity);
        int Delete(TPhysiologystateData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TPhysiologystateData> list);
        void Delete(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex);

        void Save(TPhysiologystateData entity);
        void Save(TPhysiologystateData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TPhysiologystateData> list);
        void Save(EntityList<TPhysiologystateData> list, int? otherConnectionStringIndex);

        EntityList<TPhysiologystateData> GetAll();
        EntityList<TPhysiologystateData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll overloads are told apart only by the type of the first argument:
        /// a bool selects the isOrderBy/context form and a string selects the orderBy/sqlText form.
        /// </summary>
        EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context);
        EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText);
        EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The Get overloads follow the same pattern, with whereClause prepended; in the
        /// three-argument forms the type of the second argument picks the ordering variant.
        /// </summary>
        EntityList<TPhysiologystateData> Get(string whereClause);
        EntityList<TPhysiologystateData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(stateid, null) is ambiguous because null converts to both int? and
        /// string, so pass a typed int? variable or cast the null to pick the connection-index
        /// form.
        /// </summary>
        TPhysiologystateData GetByPrimaryKey(string stateid);
        TPhysiologystateData GetByPrimaryKey(string stateid, int? otherConnectionStringIndex);
        TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText);
        TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText, int? otherConnectionStringIndex);
    }
}
