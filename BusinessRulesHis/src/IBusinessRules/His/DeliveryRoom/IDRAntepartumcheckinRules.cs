/*
 * Declares the contract for antepartum check-in records, keyed by a string birthregistration.
 * Alongside the standard insert/update/delete/save/query set, it adds lookups by inpatient id and
 * by time range. The standard members name the entity by its fully qualified type, while the added
 * members use the short name brought in by the using directive; both resolve to the same
 * DRAntepartumcheckinData. Most members come in a pair with and without a trailing int?
 * otherConnectionStringIndex, but the three GetAntepartumInfo overloads exist only with it. The
 * same entity type is also an argument to IDRDeliveryrecordRules.InserAll and UpdateAll.
 */
using EntityData.His.DeliveryRoom;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by DRAntepartumcheckinRules: its public members, as the facades call them.
    /// </summary>
    public interface IDRAntepartumcheckinRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return an int, while the EntityList forms and
        /// every Save form return void.
        /// </summary>
        int Insert(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity);
        int Insert(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list);
        void Insert(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex);

        int Update(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity);
        int Update(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list);
        void Update(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(null) does not compile, because a null literal fits both the string key overload
        /// and the entity overload, so a cast is needed.
        /// </summary>
        int Delete(string birthregistration);
        int Delete(string birthregistration, int? otherConnectionStringIndex);
        int Delete(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity);
        int Delete(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list);
        void Delete(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex);

        void Save(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity);
        void Save(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list);
        void Save(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex);

        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll();
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(int? otherConnectionStringIndex);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is birthregistration, the same parameter name the first-visit record uses for
        /// its key. With a null literal as the second argument, the int? and sqlText overloads are
        /// ambiguous.
        /// </summary>
        EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration);
        EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, int? otherConnectionStringIndex);
        EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText);
        EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAntepartumInfo has no overload without otherConnectionStringIndex, so every caller
        /// must pass it, even as null. With no id or with an id plus time range it returns a list;
        /// with an id alone it returns a single record.
        /// </summary>
        EntityList<DRAntepartumcheckinData> GetAntepartumInfo(int? otherConnectionStringIndex);
        DRAntepartumcheckinData GetAntepartumInfo(string InHosId,int? otherConnectionStringIndex);
        /// <summary>
        /// beginTime and endTime are strings rather than DateTime, and message is an out parameter,
        /// so the caller must declare a string variable to receive it next to the returned list.
        /// </summary>
        EntityList<DRAntepartumcheckinData> GetAntepartumInfo(string inHosID , string beginTime , string endTime,out string message,int? otherConnectionStringIndex);

        /// <summary>
        /// AfreshPrint, GetInRoomAndNotBirthRecord and GetAllByInHosIDAndCurrentInHosMark take no
        /// connection index, unlike every other member of this contract.
        /// </summary>
        DRAntepartumcheckinData AfreshPrint(string inHosID);

        EntityList<DRAntepartumcheckinData> GetInRoomAndNotBirthRecord();

        /// <summary>
        /// currentInHosMark is an int here, while IDRDeliveryrecordRules takes its currentinhosmark
        /// as a string, so callers moving between the two must convert.
        /// </summary>
        EntityList<DRAntepartumcheckinData> GetAllByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark);
    }
}
