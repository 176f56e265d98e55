/*
 * Declares the contract for newborn check list entries keyed by a string checkid. It provides the
 * standard paired insert/update/delete/save/query members and one DataTable query.
 * IDRDeliveryrecordRules.InserAll and UpdateAll take an EntityList of these entries alongside the
 * delivery record, so callers may also supply the entries through that path. System.Data is
 * imported only for the DataTable returned by GetDataTable.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by DRChildbirthbabychecklistRules: its public members, as the facades call them.
    /// </summary>
    public interface IDRChildbirthbabychecklistRules
    {
        /// <summary>
        /// Single-entry Insert and Update return an int, while the EntityList forms return void and
        /// Save returns void in all four forms.
        /// </summary>
        int Insert(DRChildbirthbabychecklistData entity);
        int Insert(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<DRChildbirthbabychecklistData> list);
        void Insert(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex);

        int Update(DRChildbirthbabychecklistData entity);
        int Update(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex);
        void Update(EntityList<DRChildbirthbabychecklistData> list);
        void Update(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(null) is ambiguous between the string checkid overload and the entity overload,
        /// so it needs a cast.
        /// </summary>
        int Delete(string checkid);
        int Delete(string checkid, int? otherConnectionStringIndex);
        int Delete(DRChildbirthbabychecklistData entity);
        int Delete(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<DRChildbirthbabychecklistData> list);
        void Delete(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex);

        void Save(DRChildbirthbabychecklistData entity);
        void Save(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex);
        void Save(EntityList<DRChildbirthbabychecklistData> list);
        void Save(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex);

        EntityList<DRChildbirthbabychecklistData> GetAll();
        EntityList<DRChildbirthbabychecklistData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll overloads are told apart by the type of the first argument, and
        /// the three-argument Get overloads by the type of the second: bool selects
        /// isOrderBy/context, and string selects orderBy/sqlText.
        /// </summary>
        EntityList<DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context);
        EntityList<DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText);
        EntityList<DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<DRChildbirthbabychecklistData> Get(string whereClause);
        EntityList<DRChildbirthbabychecklistData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// With a null literal as the second argument, the int? and sqlText overloads are
        /// ambiguous.
        /// </summary>
        DRChildbirthbabychecklistData GetByPrimaryKey(string checkid);
        DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, int? otherConnectionStringIndex);
        DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText);
        DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetDataTable takes only a where string and no connection index, and returns an untyped
        /// DataTable instead of an EntityList.
        /// </summary>
        DataTable GetDataTable(string where);
    }
}
