/*
 * Declares operations on ENewpadcontroltypeData records keyed by a string padcontrolid. These
 * cover entity and list writes, deletion, filtered and ordered listing and key lookup, plus
 * FindAll and a list lookup by pad name id. The standard members are paired with a form that adds
 * a nullable int otherConnectionStringIndex. FindAll and GetByPadNameID have only one form.
 */
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by ENewpadcontroltypeRules: its public members, as the facades call them.
    /// </summary>
    public interface IENewpadcontroltypeRules
    {
        int Insert(ENewpadcontroltypeData entity);
        int Insert(ENewpadcontroltypeData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<ENewpadcontroltypeData> list);
        void Insert(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex);

        int Update(ENewpadcontroltypeData entity);
        int Update(ENewpadcontroltypeData entity,int? otherConnectionStringIndex);
        void Update(EntityList<ENewpadcontroltypeData> list);
        void Update(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex);

        int Delete(string padcontrolid);
        int Delete(string padcontrolid,int? otherConnectionStringIndex);
        int Delete(ENewpadcontroltypeData entity);
        int Delete(ENewpadcontroltypeData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<ENewpadcontroltypeData> list);
        void Delete(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex);

        void Save(ENewpadcontroltypeData entity);
        void Save(ENewpadcontroltypeData entity,int? otherConnectionStringIndex);
        void Save(EntityList<ENewpadcontroltypeData> list);
        void Save(EntityList<ENewpadcontroltypeData> list,int? otherConnectionStringIndex);

        EntityList<ENewpadcontroltypeData> GetAll();
        EntityList<ENewpadcontroltypeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// isOrderBy is a non-nullable bool, so a null first argument binds only to the string
        /// orderBy overload below.
        /// </summary>
        EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy,string context);
        EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText);
        EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText,int? otherConnectionStringIndex);

        EntityList<ENewpadcontroltypeData> Get(string whereClause);
        EntityList<ENewpadcontroltypeData> Get(string whereClause,int? otherConnectionStringIndex);
        EntityList<ENewpadcontroltypeData> Get(string whereClause,bool isOrderBy,string context);
        EntityList<ENewpadcontroltypeData> Get(string whereClause, bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<ENewpadcontroltypeData> Get(string whereClause,string orderBy, string sqlText);
        EntityList<ENewpadcontroltypeData> Get(string whereClause,string orderBy, string sqlText,int? otherConnectionStringIndex);

        /// <summary>
        /// FindAll sits beside GetAll with the same return type and no parameters. Their signatures
        /// alone do not tell them apart.
        /// </summary>
        EntityList<ENewpadcontroltypeData> FindAll();

        /// <summary>
        /// GetByPadNameID returns a list rather than one record, and it has no overload taking the
        /// index.
        /// </summary>
        EntityList<ENewpadcontroltypeData> GetByPadNameID(string padNameID);

        ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid);
        ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid,int? otherConnectionStringIndex);
        ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid,string sqlText);
        /// <summary>
        /// A null second argument is ambiguous between this string sqlText form and the int? form
        /// above, so it needs a cast.
        /// </summary>
        ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid,string sqlText,int? otherConnectionStringIndex);
    }
}
