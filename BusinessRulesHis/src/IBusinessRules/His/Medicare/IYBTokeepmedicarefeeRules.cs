/*
 * Defines the operations on YBTokeepmedicarefeeData. The insert, update, delete, save, GetAll/Get
 * and lookup-by-lid members each have a twin with an int? otherConnectionStringIndex. Four query
 * methods follow that return System.Data.DataSet rather than entities: three take one string
 * argument, and GetInfoToRep takes two DateTime values. System.Data and System are imported for
 * DataSet and DateTime.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using System.Data;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBTokeepmedicarefeeRules.
    /// </summary>
    public interface IYBTokeepmedicarefeeRules
    {
        /// <summary>
        /// Insert returns int for one entity, whereas the EntityList forms return void.
        /// </summary>
        int Insert(YBTokeepmedicarefeeData entity);
        int Insert(YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBTokeepmedicarefeeData> list);
        void Insert(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex);
        int Update(YBTokeepmedicarefeeData entity);
        int Update(YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBTokeepmedicarefeeData> list);
        void Update(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This delete is keyed by the string lid; the entity overload below differs only in
        /// parameter type.
        /// </summary>
        int Delete(string lid);
        int Delete(string lid, int? otherConnectionStringIndex);
        int Delete( YBTokeepmedicarefeeData entity);
        int Delete( YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBTokeepmedicarefeeData> list);
        void Delete(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex);
        void Save(YBTokeepmedicarefeeData entity);
        void Save(YBTokeepmedicarefeeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBTokeepmedicarefeeData> list);
        void Save(EntityList<YBTokeepmedicarefeeData> list, int? otherConnectionStringIndex);
        EntityList<YBTokeepmedicarefeeData> GetAll();
        EntityList<YBTokeepmedicarefeeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(true, ctx) binds here, and GetAll(null, text) binds to the orderBy/sqlText
        /// overload because null cannot convert to bool.
        /// </summary>
        EntityList<YBTokeepmedicarefeeData> GetAll(bool isOrderBy, string context);
        EntityList<YBTokeepmedicarefeeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBTokeepmedicarefeeData> GetAll(string orderBy, string sqlText);
        EntityList<YBTokeepmedicarefeeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBTokeepmedicarefeeData> Get(string whereClause);
        EntityList<YBTokeepmedicarefeeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBTokeepmedicarefeeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBTokeepmedicarefeeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBTokeepmedicarefeeData GetByPrimaryKey(string lid);
        YBTokeepmedicarefeeData GetByPrimaryKey(string lid, int? otherConnectionStringIndex);
        YBTokeepmedicarefeeData GetByPrimaryKey(string lid, string sqlText);
        YBTokeepmedicarefeeData GetByPrimaryKey(string lid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetInHosInfo and GetOutHosInfo share the signature string _InhosID to DataSet, so the
        /// compiler cannot catch a call made to the wrong one.
        /// </summary>
        DataSet GetInHosInfo(string _InhosID);
        DataSet GetOutHosInfo(string _InhosID);
        /// <summary>
        /// This method takes the _LID string and returns a DataSet, unlike GetByPrimaryKey, which
        /// returns a YBTokeepmedicarefeeData for the same kind of key.
        /// </summary>
        DataSet GetInfoByLID(string _LID);
        /// <summary>
        /// Both bounds are non-nullable DateTime values, so the range must always be given in full.
        /// </summary>
        DataSet GetInfoToRep(DateTime _STARTTIME, DateTime _ENDTIME);
    }
}
