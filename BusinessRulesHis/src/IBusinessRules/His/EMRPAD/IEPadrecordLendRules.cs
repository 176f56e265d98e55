/*
 * Declares the writes and reads over EPadrecordLendData records. One record is identified by three
 * values: inhosid, an integer inhostimes and lenddoctorid. Signatures use the Int32, String and
 * Boolean type names, which are the same types as int, string and bool. The standard operations
 * come in pairs without and with a nullable otherConnectionStringIndex. Five extra members follow
 * them: DeleteLowOverTimes, GetLends and Audit take the index, while GetLendsOffices and
 * GetLendsAll do not.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadrecordLendRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadrecordLendRules
    {
        /// <summary>
        /// Single-entity Insert returns an Int32, while the list Insert returns void. Update and
        /// Delete follow the same split.
        /// </summary>
        Int32 Insert(EPadrecordLendData entity);
        Int32 Insert(EPadrecordLendData entity, Int32? otherConnectionStringIndex);
        void Insert(EntityList<EPadrecordLendData> list);
        void Insert(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex);

        Int32 Update(EPadrecordLendData entity);
        Int32 Update(EPadrecordLendData entity, Int32? otherConnectionStringIndex);
        void Update(EntityList<EPadrecordLendData> list);
        void Update(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex);

        /// <summary>
        /// The key is composite and typed: string inhosid, int inhostimes, string lenddoctorid, in
        /// that order. GetByPrimaryKey takes the same three arguments.
        /// </summary>
        Int32 Delete(String inhosid, Int32 inhostimes, String lenddoctorid);
        Int32 Delete(String inhosid, Int32 inhostimes, String lenddoctorid, Int32? otherConnectionStringIndex);
        Int32 Delete(EPadrecordLendData entity);
        Int32 Delete(EPadrecordLendData entity, Int32? otherConnectionStringIndex);
        void Delete(EntityList<EPadrecordLendData> list);
        void Delete(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex);

        void Save(EPadrecordLendData entity);
        void Save(EPadrecordLendData entity, Int32? otherConnectionStringIndex);
        void Save(EntityList<EPadrecordLendData> list);
        void Save(EntityList<EPadrecordLendData> list, Int32? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has a no-filter shape, an isOrderBy-plus-context shape and an
        /// orderBy-plus-sqlText shape, each with an index twin. Get adds a leading whereClause to
        /// each.
        /// </summary>
        EntityList<EPadrecordLendData> GetAll();
        EntityList<EPadrecordLendData> GetAll(Int32? otherConnectionStringIndex);
        EntityList<EPadrecordLendData> GetAll(Boolean isOrderBy, String context);
        EntityList<EPadrecordLendData> GetAll(Boolean isOrderBy, String context, Int32? otherConnectionStringIndex);
        EntityList<EPadrecordLendData> GetAll(String orderBy, String sqlText);
        EntityList<EPadrecordLendData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex);

        EntityList<EPadrecordLendData> Get(String whereClause);
        EntityList<EPadrecordLendData> Get(String whereClause, Int32? otherConnectionStringIndex);
        EntityList<EPadrecordLendData> Get(String whereClause, Boolean isOrderBy, String context);
        EntityList<EPadrecordLendData> Get(String whereClause, Boolean isOrderBy, String context, Int32? otherConnectionStringIndex);
        EntityList<EPadrecordLendData> Get(String whereClause, String orderBy, String sqlText);
        EntityList<EPadrecordLendData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex);

        /// <summary>
        /// Returns one EPadrecordLendData for the full three-part key. The sqlText forms add that
        /// string after the key.
        /// </summary>
        EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid);
        EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid , Int32? otherConnectionStringIndex);
        EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid , String sqlText);
        EPadrecordLendData GetByPrimaryKey(System.String inhosid, System.Int32 inhostimes, System.String lenddoctorid , String sqlText, Int32? otherConnectionStringIndex);

        /// <summary>
        /// Takes no record key at all, only the connection index, and returns void.
        /// </summary>
        void DeleteLowOverTimes(int? otherConnectionStringIndex);

        /// <summary>
        /// Filters by a doctorid string and an integer state, and returns a list.
        /// </summary>
        EntityList<EPadrecordLendData> GetLends(string doctorid, int state, int? otherConnectionStringIndex);

        /// <summary>
        /// Audit takes an EntityList and returns void, so callers get no count back.
        /// </summary>
        void Audit(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a DataSet rather than an EntityList, and has no connection-index form. Its one
        /// parameter is named in upper case, WORKKIND.
        /// </summary>
        DataSet GetLendsOffices(string WORKKIND);

        /// <summary>
        /// Takes an officeid string and an integer state, like GetLends takes a doctorid and a
        /// state. It has no connection-index form.
        /// </summary>
        EntityList<EPadrecordLendData> GetLendsAll(string officeid, int state);
    }
}
