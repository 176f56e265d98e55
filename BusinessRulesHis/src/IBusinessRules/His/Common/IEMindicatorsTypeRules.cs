/*
 * Declares the operations callers use on EMindicatorsTypeData records, keyed by a single string
 * named id. Each operation comes with and without a trailing nullable int
 * otherConnectionStringIndex. Single-entity Insert, Update and Delete return int, while the list
 * forms and Save return void.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by EMindicatorsTypeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEMindicatorsTypeRules
    {
        int Insert(EMindicatorsTypeData entity);
        int Insert(EMindicatorsTypeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EMindicatorsTypeData> list);
        void Insert(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex);

        int Update(EMindicatorsTypeData entity);
        int Update(EMindicatorsTypeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EMindicatorsTypeData> list);
        void Update(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(string) and Delete(EMindicatorsTypeData) both take one argument, and the compiler
        /// chooses between them by the argument's static type.
        /// </summary>
        int Delete(string id);
        int Delete(string id, int? otherConnectionStringIndex);
        int Delete(EMindicatorsTypeData entity);
        int Delete(EMindicatorsTypeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EMindicatorsTypeData> list);
        void Delete(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex);

        void Save(EMindicatorsTypeData entity);
        void Save(EMindicatorsTypeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EMindicatorsTypeData> list);
        void Save(EntityList<EMindicatorsTypeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has six forms: no arguments, a bool isOrderBy with a context string, or an
        /// orderBy string with a sqlText string. Each of these also has an
        /// otherConnectionStringIndex form.
        /// </summary>
        EntityList<EMindicatorsTypeData> GetAll();
        EntityList<EMindicatorsTypeData> GetAll(int? otherConnectionStringIndex);
        EntityList<EMindicatorsTypeData> GetAll(bool isOrderBy, string context);
        EntityList<EMindicatorsTypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMindicatorsTypeData> GetAll(string orderBy, string sqlText);
        EntityList<EMindicatorsTypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get repeats the GetAll forms with a leading whereClause string.
        /// </summary>
        EntityList<EMindicatorsTypeData> Get(string whereClause);
        EntityList<EMindicatorsTypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EMindicatorsTypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EMindicatorsTypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMindicatorsTypeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EMindicatorsTypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EMindicatorsTypeData GetByPrimaryKey(string id);
        EMindicatorsTypeData GetByPrimaryKey(string id, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(id, null) matches both this overload and the int? overload below, so the
        /// null needs a cast to string or int?.
        /// </summary>
        EMindicatorsTypeData GetByPrimaryKey(string id, string sqlText);
        EMindicatorsTypeData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex);
    }
}
