/*
 * Sets out the operations on YBMTApplyData. It starts with the insert/update/delete/save,
 * Get/GetAll and key-lookup members, each paired with an int? otherConnectionStringIndex form, and
 * follows them with a block of entity-specific members. That block has no connection-index
 * overloads. In it, the four FindApplyList-family methods all take a bool IsHasChild, four methods
 * return DataSet, and five take a single YBMTApplyData and return void. System.Data is imported
 * for those DataSet return types.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTApplyRules.
    /// </summary>
    public interface IYBMTApplyRules
    {
        int Insert(YBMTApplyData entity);
        int Insert(YBMTApplyData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTApplyData> list);
        void Insert(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex);
        int Update(YBMTApplyData entity);
        int Update(YBMTApplyData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTApplyData> list);
        void Update(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete takes the mtapplyno string and returns int, whereas DeleteYBMTApply further down
        /// takes a whole YBMTApplyData and returns void, so code that reads the int result cannot
        /// switch between them freely.
        /// </summary>
        int Delete(string mtapplyno);
        int Delete(string mtapplyno, int? otherConnectionStringIndex);
        int Delete(YBMTApplyData entity);
        int Delete(YBMTApplyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTApplyData> list);
        void Delete(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex);
        void Save(YBMTApplyData entity);
        void Save(YBMTApplyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTApplyData> list);
        void Save(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex);
        EntityList<YBMTApplyData> GetAll();
        EntityList<YBMTApplyData> GetAll(int? otherConnectionStringIndex);
        EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMTApplyData> Get(string whereClause);
        EntityList<YBMTApplyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTApplyData GetByPrimaryKey(string mtapplyno);
        YBMTApplyData GetByPrimaryKey(string mtapplyno, int? otherConnectionStringIndex);
        YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText);
        YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// This form takes the strWhere filter and the IsHasChild flag; the four-argument overload
        /// below adds a bool and an ordering string, mirroring the isOrderBy/context pair on Get.
        /// </summary>
        EntityList<YBMTApplyData> FindApplyList(string strWhere, bool IsHasChild);
        EntityList<YBMTApplyData> FindApplyList(string strWhere, bool IsHasChild,bool IsOrderby,string OrderbyContent);
        /// <summary>
        /// Unlike FindApplyList, this method returns a single YBMTApplyData rather than an
        /// EntityList, and it is looked up by the MtApplyno string.
        /// </summary>
        YBMTApplyData FindApplyListByKey(string MtApplyno, bool IsHasChild);
        /// <summary>
        /// This is the only Find method that takes both a MedicarNo and a separate strWhere, and it
        /// receives its ordering as a string rather than through a bool switch.
        /// </summary>
        EntityList<YBMTApplyData> FindApplyListByMedicarNo(string MedicarNo,string strWhere, string strorderBy, bool IsHasChild);
        /// <summary>
        /// GetMedicalItem and GetMedicalItemYP both take one medicalType string,
        /// GetMedicalCheckItem takes a strwhere, and GetCheckDetailItemByMedordId takes a MedordId
        /// plus a medicalType; all four return DataSet tables, not entities.
        /// </summary>
        DataSet GetMedicalItem(string medicalType);
        DataSet GetMedicalItemYP(string medicalType);
        DataSet GetMedicalCheckItem(string strwhere);
        DataSet GetCheckDetailItemByMedordId(string MedordId, string medicalType);
        /// <summary>
        /// These five methods take only the entity and return void, so unlike Insert, Update and
        /// Delete above they give the caller no integer result and offer no connection-index
        /// variant.
        /// </summary>
        void InsertYBMTApply(YBMTApplyData entity);
        void UpdateYBMTApply(YBMTApplyData entity);
        void DeleteYBMTApply(YBMTApplyData entity);
        void ChangeYBMTApplyAfterUpload(YBMTApplyData entity);
        void UploadSave(YBMTApplyData entity);
    }
}
