/*
 * Declares the operations on TenderCategoryData keyed by a string tendercategoryno: insert,
 * update, delete and save for one entity or an EntityList, plus list queries and a primary-key
 * lookup. Each comes with and without an int? otherConnectionStringIndex. One extra member returns
 * a DataSet, which is why System.Data is imported.
 */
using System.Data;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.TenderCategoryRules.
    /// </summary>
    public interface ITenderCategoryRules
    {
        /// <summary>
        /// The single-entity Insert returns an int, while the list form below returns void.
        /// </summary>
        int Insert(TenderCategoryData entity);
        int Insert(TenderCategoryData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<TenderCategoryData> list);
        void Insert(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex);
        int Update(TenderCategoryData entity);
        int Update(TenderCategoryData entity,int? otherConnectionStringIndex);
        void Update(EntityList<TenderCategoryData> list);
        void Update(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex);
        int Delete(string tendercategoryno);
        int Delete(string tendercategoryno,int? otherConnectionStringIndex);
        /// <summary>
        /// A bare Delete(null) is ambiguous between the string key and TenderCategoryData, so the
        /// null must be cast.
        /// </summary>
        int Delete(TenderCategoryData entity);
        int Delete(TenderCategoryData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<TenderCategoryData> list);
        void Delete(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex);
        void Save(TenderCategoryData entity);
        void Save(TenderCategoryData entity,int? otherConnectionStringIndex);
        void Save(EntityList<TenderCategoryData> list);
        void Save(EntityList<TenderCategoryData> list,int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(null) binds to the int? overload, the only GetAll with one parameter.
        /// GetAll(true, "c") binds to the isOrderBy/context form.
        /// </summary>
        EntityList<TenderCategoryData> GetAll();
        EntityList<TenderCategoryData> GetAll(int? otherConnectionStringIndex);
        EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context);
        EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText);
        EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<TenderCategoryData> Get(string whereClause);
        EntityList<TenderCategoryData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(no, null) does not compile, because null fits both int? and string in
        /// the second position.
        /// </summary>
        TenderCategoryData GetByPrimaryKey(string tendercategoryno);
        TenderCategoryData GetByPrimaryKey(string tendercategoryno, int? otherConnectionStringIndex);
        TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText);
        TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// This returns a DataSet rather than an EntityList of TenderCategoryData, and it has no
        /// form that takes a connection index.
        /// </summary>
        DataSet FindAll();
    }
}
