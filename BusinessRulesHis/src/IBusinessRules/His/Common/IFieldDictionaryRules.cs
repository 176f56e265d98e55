/*
 * Declares the operations callers use on FieldDictionaryData records, whose key is the string pair
 * tablename and fieldname. Delete and GetByPrimaryKey take the pair in that order. Each operation
 * comes with and without a trailing nullable int otherConnectionStringIndex. Single-entity Insert,
 * Update and Delete return int, while the list forms and Save return void.
 */
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by FieldDictionaryRules: its public members, as the facades call them.
    /// </summary>
    public interface IFieldDictionaryRules
    {
        int Insert(FieldDictionaryData entity);
        int Insert(FieldDictionaryData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<FieldDictionaryData> list);
        void Insert(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex);

        int Update(FieldDictionaryData entity);
        int Update(FieldDictionaryData entity, int? otherConnectionStringIndex);
        void Update(EntityList<FieldDictionaryData> list);
        void Update(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// tablename comes before fieldname, and both are strings, so swapping them still compiles
        /// and the caller must keep the declared order.
        /// </summary>
        int Delete(string tablename, string fieldname);
        int Delete(string tablename, string fieldname, int? otherConnectionStringIndex);
        int Delete(FieldDictionaryData entity);
        int Delete(FieldDictionaryData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<FieldDictionaryData> list);
        void Delete(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex);

        void Save(FieldDictionaryData entity);
        void Save(FieldDictionaryData entity, int? otherConnectionStringIndex);
        void Save(EntityList<FieldDictionaryData> list);
        void Save(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex);

        EntityList<FieldDictionaryData> GetAll();
        EntityList<FieldDictionaryData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The isOrderBy and orderBy forms differ only by the first parameter's type, bool versus
        /// string, which is what picks the overload.
        /// </summary>
        EntityList<FieldDictionaryData> GetAll(bool isOrderBy, string context);
        EntityList<FieldDictionaryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<FieldDictionaryData> GetAll(string orderBy, string sqlText);
        EntityList<FieldDictionaryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<FieldDictionaryData> Get(string whereClause);
        EntityList<FieldDictionaryData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<FieldDictionaryData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<FieldDictionaryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<FieldDictionaryData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<FieldDictionaryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname);
        FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(tablename, fieldname, null) matches both this sqlText overload and the
        /// int? overload below, so a null third argument needs a cast.
        /// </summary>
        FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname, string sqlText);
        FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname, string sqlText, int? otherConnectionStringIndex);
    }
}
