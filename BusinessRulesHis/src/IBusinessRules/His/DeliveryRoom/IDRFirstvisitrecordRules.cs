/*
 * Declares the contract for first-visit records keyed by a string birthregistration, limited to
 * the standard insert, update, delete, save and query members. Every member comes in a pair, with
 * the second adding a trailing int? otherConnectionStringIndex. A DRFirstvisitrecordData is also
 * one of the five arguments to IDRDeliveryrecordRules.InserAll and UpdateAll.
 */
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by DRFirstvisitrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IDRFirstvisitrecordRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return an int, while the list forms and all Save
        /// forms return void.
        /// </summary>
        int Insert(DRFirstvisitrecordData entity);
        int Insert(DRFirstvisitrecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<DRFirstvisitrecordData> list);
        void Insert(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex);

        int Update(DRFirstvisitrecordData entity);
        int Update(DRFirstvisitrecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<DRFirstvisitrecordData> list);
        void Update(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// birthregistration is also the key name for antepartum check-in records. Delete(null)
        /// needs a cast, because a null literal fits both this overload and the entity overload.
        /// </summary>
        int Delete(string birthregistration);
        int Delete(string birthregistration, int? otherConnectionStringIndex);
        int Delete(DRFirstvisitrecordData entity);
        int Delete(DRFirstvisitrecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<DRFirstvisitrecordData> list);
        void Delete(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex);

        void Save(DRFirstvisitrecordData entity);
        void Save(DRFirstvisitrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<DRFirstvisitrecordData> list);
        void Save(EntityList<DRFirstvisitrecordData> list, int? otherConnectionStringIndex);

        EntityList<DRFirstvisitrecordData> GetAll();
        EntityList<DRFirstvisitrecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// Which ordering overload is chosen depends only on whether the first of these arguments
        /// is a bool or a string.
        /// </summary>
        EntityList<DRFirstvisitrecordData> GetAll(bool isOrderBy, string context);
        EntityList<DRFirstvisitrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRFirstvisitrecordData> GetAll(string orderBy, string sqlText);
        EntityList<DRFirstvisitrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<DRFirstvisitrecordData> Get(string whereClause);
        EntityList<DRFirstvisitrecordData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// In the three-argument Get overloads, the type of the second argument likewise picks
        /// between the isOrderBy/context and orderBy/sqlText forms.
        /// </summary>
        EntityList<DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(birthregistration, null) is ambiguous between the int? and sqlText
        /// forms, so cast the null.
        /// </summary>
        DRFirstvisitrecordData GetByPrimaryKey(string birthregistration);
        DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, int? otherConnectionStringIndex);
        DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText);
        DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText, int? otherConnectionStringIndex);
    }
}
