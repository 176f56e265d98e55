/*
 * Declares the contract for birth process observation records, whose primary key is an int
 * birthprocessid. Besides the standard paired insert/update/delete/save/query members, it can
 * delete by either the key or a string birthregistration. It can also list every record for a
 * birthregistration, or return a single record for one. GetByBirthregistration returns a list, so
 * one birthregistration can map to several records. The int? otherConnectionStringIndex pairing
 * holds for the standard members, but the two birthregistration lookups exist only with it.
 */
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by DRBirthprocessobservationrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IDRBirthprocessobservationrecordRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return an int, while the EntityList forms and
        /// all Save forms return void.
        /// </summary>
        int Insert(DRBirthprocessobservationrecordData entity);
        int Insert(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<DRBirthprocessobservationrecordData> list);
        void Insert(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex);

        int Update(DRBirthprocessobservationrecordData entity);
        int Update(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<DRBirthprocessobservationrecordData> list);
        void Update(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete is overloaded on int and string with different meanings: an int is the
        /// birthprocessid key, and a string is a birthregistration. The argument's type alone
        /// decides which lookup is used.
        /// </summary>
        int Delete(int birthprocessid);
        int Delete(int birthprocessid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null literal is ambiguous between this string overload and
        /// Delete(DRBirthprocessobservationrecordData); the int overload cannot take null.
        /// </summary>
        int Delete(string BirthRegistration);
        int Delete(string BirthRegistration, int? otherConnectionStringIndex);
        int Delete(DRBirthprocessobservationrecordData entity);
        int Delete(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<DRBirthprocessobservationrecordData> list);
        void Delete(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex);

        void Save(DRBirthprocessobservationrecordData entity);
        void Save(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<DRBirthprocessobservationrecordData> list);
        void Save(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex);

        EntityList<DRBirthprocessobservationrecordData> GetAll();
        EntityList<DRBirthprocessobservationrecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll overloads differ only by whether the first argument is a bool or
        /// a string.
        /// </summary>
        EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context);
        EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText);
        EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<DRBirthprocessobservationrecordData> Get(string whereClause);
        EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a list rather than one record, since birthregistration is not the primary key
        /// here; there is no overload without the connection index.
        /// </summary>
        EntityList<DRBirthprocessobservationrecordData> GetByBirthregistration(string birthregistration, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(birthprocessid, null) is ambiguous between the int? and sqlText forms,
        /// so cast the null to choose.
        /// </summary>
        DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid);
        DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, int? otherConnectionStringIndex);
        DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText);
        DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one record for a birthregistration, in contrast to GetByBirthregistration's
        /// list, and likewise requires the connection index argument.
        /// </summary>
        DRBirthprocessobservationrecordData GetLatelyBirByBirthregistration(string birthregistration, int? otherConnectionStringIndex);
    }
}
