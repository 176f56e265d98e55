/*
 * Declares create, read, update, delete and save calls for EErpepistemeroomData records keyed by
 * the string epistemeid, plus three reads by officeID. System.Data is imported for the two of
 * those reads that return an untyped DataSet instead of an EntityList. Their callers therefore
 * work with tables and columns rather than entity properties.
 */
using System.Data;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EErpepistemeroomRules: its public members, as the facades call them.
    /// </summary>
    public interface IEErpepistemeroomRules
    {
        /// <summary>
        /// As in the other rules contracts, each standard call has a twin with a nullable
        /// otherConnectionStringIndex, and only the single-entity writes return an int.
        /// </summary>
        int Insert(EErpepistemeroomData entity);
        int Insert(EErpepistemeroomData entity , int? otherConnectionStringIndex);
        void Insert(EntityList<EErpepistemeroomData> list);
        void Insert(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex);

        int Update(EErpepistemeroomData entity);
        int Update(EErpepistemeroomData entity , int? otherConnectionStringIndex);
        void Update(EntityList<EErpepistemeroomData> list);
        void Update(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex);

        int Delete(string epistemeid);
        int Delete(string epistemeid , int? otherConnectionStringIndex);
        int Delete(EErpepistemeroomData entity);
        int Delete(EErpepistemeroomData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EErpepistemeroomData> list);
        void Delete(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex);

        void Save(EErpepistemeroomData entity);
        void Save(EErpepistemeroomData entity , int? otherConnectionStringIndex);
        void Save(EntityList<EErpepistemeroomData> list);
        void Save(EntityList<EErpepistemeroomData> list , int? otherConnectionStringIndex);

        EntityList<EErpepistemeroomData> GetAll();
        EntityList<EErpepistemeroomData> GetAll(int? otherConnectionStringIndex);
        EntityList<EErpepistemeroomData> GetAll(bool isOrderBy, string context);
        EntityList<EErpepistemeroomData> GetAll(bool isOrderBy, string context , int? otherConnectionStringIndex);
        EntityList<EErpepistemeroomData> GetAll(string orderBy, string sqlText);
        EntityList<EErpepistemeroomData> GetAll(string orderBy, string sqlText , int? otherConnectionStringIndex);

        /// <summary>
        /// GetAllByOfficeID has no otherConnectionStringIndex form, so it cannot be pointed at
        /// another connection through this contract.
        /// </summary>
        EntityList<EErpepistemeroomData> GetAllByOfficeID(string officeID);

        EntityList<EErpepistemeroomData> Get(string whereClause);
        EntityList<EErpepistemeroomData> Get(string whereClause , int? otherConnectionStringIndex);
        EntityList<EErpepistemeroomData> Get(string whereClause , bool isOrderBy, string context);
        EntityList<EErpepistemeroomData> Get(string whereClause , bool isOrderBy, string context , int? otherConnectionStringIndex);
        EntityList<EErpepistemeroomData> Get(string whereClause , string orderBy, string sqlText);
        EntityList<EErpepistemeroomData> Get(string whereClause , string orderBy, string sqlText , int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(epistemeid, null) won't compile, because null fits both the int? and the
        /// string second parameter. Cast the null.
        /// </summary>
        EErpepistemeroomData GetByPrimaryKey(string epistemeid);
        EErpepistemeroomData GetByPrimaryKey(string epistemeid , int? otherConnectionStringIndex);
        EErpepistemeroomData GetByPrimaryKey(string epistemeid , string sqlText);
        EErpepistemeroomData GetByPrimaryKey(string epistemeid , string sqlText , int? otherConnectionStringIndex);

        /// <summary>
        /// GetAllEMRByOffice and GetEpistemeType also lack a connection index and return a DataSet.
        /// The table and column layout is therefore set by the implementation, not by this
        /// contract.
        /// </summary>
        DataSet GetAllEMRByOffice(string officeID);

        DataSet GetEpistemeType(string officeID);
    }
}
