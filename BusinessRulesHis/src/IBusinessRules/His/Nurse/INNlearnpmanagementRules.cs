/*
 * Declares the contract for NNlearnpmanagementData records keyed by a string learnpmanagementid.
 * Only SystemFramework.NewCommon is imported, so the entity and DataSet types are written with
 * their full namespaces throughout. The Insert, Update, Delete, Save, GetAll, Get and
 * GetByPrimaryKey families pair a plain overload with one ending in int?
 * otherConnectionStringIndex. The five DataSet helpers and LeaveUpdate take no connection index.
 * LeaveUpdate is the one write member outside those families, and it works from the key alone.
 */
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NNlearnpmanagementRules.
    /// </summary>
    public interface INNlearnpmanagementRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the EntityList form below returns void, so a
        /// batch insert returns nothing to the caller.
        /// </summary>
        int Insert( EntityData.His.Nurse.NNlearnpmanagementData entity );
        int Insert( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex );
        void Insert( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list );
        void Insert( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex );
        int Update(EntityData.His.Nurse.NNlearnpmanagementData entity);
        int Update( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex );
        void Update( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list);
        void Update( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex );
        int Delete(string learnpmanagementid);
        int Delete( string learnpmanagementid, int? otherConnectionStringIndex );
        int Delete( EntityData.His.Nurse.NNlearnpmanagementData entity );
        int Delete( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex );
        void Delete( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list);
        void Delete( EntityList< EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex );
        void Save( EntityData.His.Nurse.NNlearnpmanagementData entity );
        void Save( EntityData.His.Nurse.NNlearnpmanagementData entity, int? otherConnectionStringIndex );
        void Save( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list );
        void Save( EntityList<EntityData.His.Nurse.NNlearnpmanagementData> list, int? otherConnectionStringIndex );
        /// <summary>
        /// GetDataFill, GetData, GetID, GetUserID and GetFill have the same signatures as in
        /// INNerrorentryRules, written here with System.Data.DataSet spelled out.
        /// </summary>
        System.Data.DataSet GetDataFill( string codeno);
        System.Data.DataSet GetData( );
        System.Data.DataSet GetID( string codeno);
        System.Data.DataSet GetUserID( string userid);
        System.Data.DataSet GetFill( string SysID);
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll();
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( int? otherConnectionStringIndex );
        /// <summary>
        /// The choice between this overload and GetAll(string orderBy, string sqlText) depends on
        /// the first argument's type, and a null first argument goes to the string form.
        /// </summary>
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( bool isOrderBy, string context );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( bool isOrderBy, string context, int? otherConnectionStringIndex );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( string orderBy, string sqlText );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> GetAll( string orderBy, string sqlText, int? otherConnectionStringIndex );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, int? otherConnectionStringIndex );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, bool isOrderBy, string context );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, string orderBy, string sqlText );
        EntityList<EntityData.His.Nurse.NNlearnpmanagementData> Get( string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex );
        EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid );
        EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid, int? otherConnectionStringIndex );
        /// <summary>
        /// A bare null second argument fits both sqlText and otherConnectionStringIndex, so
        /// GetByPrimaryKey(id, null) is a compile-time ambiguity.
        /// </summary>
        EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid, string sqlText );
        EntityData.His.Nurse.NNlearnpmanagementData GetByPrimaryKey( string learnpmanagementid, string sqlText, int? otherConnectionStringIndex );
        /// <summary>
        /// Takes only the key and returns an int. Unlike Update, it has no
        /// otherConnectionStringIndex overload and no entity or EntityList form.
        /// </summary>
        int LeaveUpdate( string learnpmanagementid );
    }
}
