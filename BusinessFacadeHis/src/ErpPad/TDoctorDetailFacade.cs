/*
 * Gives callers the TDoctorDetailData operations of TDoctorDetailRules. These cover insert,
 * update, delete and save for a single entity or an EntityList, plus whole-set, filtered and key
 * lookups and a few DataSet queries about group members and users. Most operations come in pairs,
 * one without and one with a nullable otherConnectionStringIndex that is handed to the rules
 * unchanged, null included. Every method creates its own rules object, so calls share no state,
 * and any exception surfaces as a LogonException wrapping the original. Most calls go through the
 * ITDoctorDetailRules interface; a few use the concrete TDoctorDetailRules type.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;
using EntityData.His.ErpPad;


namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// TDoctorDetailFacade 的摘要说明。
	/// </summary>
    public class TDoctorDetailFacade : BusinessFacadeBase
    {






        #region "Insert"

        /// <summary>
        /// Returns the rules' integer result unchanged; the facade gives it no meaning of its own.
        /// </summary>
        public int Insert(TDoctorDetailData entity)
        {
            try
            {

                // Typed as the interface, so only members declared on ITDoctorDetailRules can be
                // called through this variable.
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
               return  rTDoctorDetail.Insert(entity);
            }
            catch (Exception ex)
            {
                // Throws the new exception directly instead of through a local, with the same
                // effect as the other methods: the message is copied and the original is kept as
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same as the single-entity insert plus the nullable index. A call such as Insert(e, null)
        /// still lands here, because argument count picks the overload, and null is then forwarded
        /// as null.
        /// </summary>
        public int Insert(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {

                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// List version with no return value. A failure part way through shows up only as the
        /// LogonException, and this method does nothing to undo items already written.
        /// </summary>
        public void Insert(EntityList<TDoctorDetailData> list)
        {
            try
            {

                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Insert(list);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Forwards both the list and the nullable index exactly as received.
        /// </summary>
        public void Insert(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {

                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        #endregion


        #region "Update"

        /// <summary>
        /// Returns the rules' integer result without checking it, so a zero reaches the caller
        /// without an exception.
        /// </summary>
        public int Update(TDoctorDetailData entity)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Update(entity);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Identical to the single-entity update except that the nullable index is passed on.
        /// </summary>
        public int Update(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// No return value, so the caller cannot tell from here how many items were changed.
        /// </summary>
        public void Update(EntityList<TDoctorDetailData> list)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Update(list);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Forwards the list and index; any error from any item ends the call with a
        /// LogonException.
        /// </summary>
        public void Update(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        #endregion


        #region "Delete"

        /// <summary>
        /// Deletes by the group and doctor ID strings. A call with only a group ID goes instead to
        /// the one-argument overload declared further down.
        /// </summary>
        public int Delete(String groupid, String groupdoctorid)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Delete(groupid, groupdoctorid);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Same two IDs plus the nullable index, forwarded unchanged.
        /// </summary>
        public int Delete(String groupid, String groupdoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Delete(groupid, groupdoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Entity version: which fields of the entity are used to find the row is decided by the
        /// rules, not here.
        /// </summary>
        public int Delete(TDoctorDetailData entity)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Delete(entity);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Passes the entity and index on and returns the rules' integer result as is.
        /// </summary>
        public int Delete(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// No result is returned for the list, and failures arrive only as a LogonException.
        /// </summary>
        public void Delete(EntityList<TDoctorDetailData> list)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Delete(list);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Forwards the list and the nullable index exactly as given.
        /// </summary>
        public void Delete(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Takes only a group ID, so it can cover more rows than the two-ID overload.
        /// </summary>
        public int Delete(string groupid)
        {
            try
            {
                // Declared with the concrete TDoctorDetailRules type, so this call binds to the
                // class's own Delete(string) member rather than through ITDoctorDetailRules.
                TDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Delete(groupid);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "Save"
        /// <summary>
        /// Forwards the entity to the rules' Save; this facade does not check whether the entity
        /// already exists.
        /// </summary>
        public void Save(TDoctorDetailData entity)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Save(entity);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Same as Save(entity) with the nullable index added and forwarded as received.
        /// </summary>
        public void Save(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// List save with no return value; a failing item ends the call with a LogonException.
        /// </summary>
        public void Save(EntityList<TDoctorDetailData> list)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Save(list);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Forwards the list and index unchanged.
        /// </summary>
        public void Save(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                rTDoctorDetail.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Works on a DataTable rather than entities and returns the rules' bool. A false result is
        /// passed back without being turned into an exception.
        /// </summary>
        public bool SaveDataTable(DataTable TableInfo)
        {
            try
            {
                // Uses the concrete class type, so SaveDataTable is called on TDoctorDetailRules
                // itself rather than through the interface.
                TDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.SaveDataTable(TableInfo);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "GetAll"

        /// <summary>
        /// No filter: returns the rules' full EntityList.
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll()
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetAll();
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Passing null for the index is valid here and is forwarded as null.
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// A call like GetAll(true, "x") lands here because the first argument is a bool. Two
        /// strings select the orderBy and sqlText overload below.
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Forwards the ordering flag, the context string and the index unchanged.
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// orderBy and sqlText are passed to the rules verbatim; the facade neither builds nor
        /// checks them.
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Same verbatim forwarding of orderBy and sqlText, plus the index.
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        #endregion


        #region "Get"
        /// <summary>
        /// whereClause reaches the rules exactly as written by the caller.
        /// </summary>
        public EntityList<TDoctorDetailData> Get(string whereClause)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Get(whereClause);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// A call with a string and a literal null resolves here, since this is the only
        /// two-argument Get.
        /// </summary>
        public EntityList<TDoctorDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Example: Get(w, null, s) cannot land here because null does not convert to bool, so it
        /// goes to the orderBy overload below; Get(w, true, s) comes here.
        /// </summary>
        public EntityList<TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Forwards all four arguments in the order received.
        /// </summary>
        public EntityList<TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Three strings go straight to the rules with no combining or checking here.
        /// </summary>
        public EntityList<TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// Same three strings plus the nullable index.
        /// </summary>
        public EntityList<TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "GetDataTable"
        /// <summary>
        /// Returns a DataSet rather than an EntityList, so results arrive as rows, not
        /// TDoctorDetailData objects.
        /// </summary>
        public DataSet GetUserNotInGroup(string OfficeID)
        {
            try
            {
                // Concrete class type: GetUserNotInGroup is called on TDoctorDetailRules itself
                // rather than through the interface.
                TDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetUserNotInGroup(OfficeID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// 得到该小组的成员列表
        /// </summary>
        /// <param name="GroupID">小组编码</param>
        /// <returns>小组成员列表</returns>
        public DataSet GetGroupUserInfo(string GroupID)
        {
            // The group code is forwarded with no check, so a null or unknown code reaches the
            // rules as is.
            try
            {
                TDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetGroupUserInfo(GroupID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        /// <summary>
        /// 通过用户的编码获得用户的信息
        /// </summary>
        /// <param name="UserID">用户的编码</param>
        /// <returns>用户的信息</returns>
        public DataSet GetUserInfo(string UserID)
        {
            // Like the two group queries above, this calls the concrete class and returns a
            // DataSet.
            try
            {
                TDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetUserInfo(UserID);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }
        #endregion


        #region "GetByPrimaryKey"

        /// <summary>
        /// Looks up one record by six key values. operatortime is forwarded as a full DateTime
        /// without rounding, so it must match what the rules compare against.
        /// </summary>
        public TDoctorDetailData GetByPrimaryKey(String groupid, String groupdoctorid, String groupwork, String level, String operatorid, DateTime operatortime)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Passing a literal null as the seventh argument is ambiguous between this overload and
        /// the string sqlText one, because both int? and string accept null, so the call fails to
        /// compile. Cast it, for example (int?)null or (string)null.
        /// </summary>
        public TDoctorDetailData GetByPrimaryKey(String groupid, String groupdoctorid, String groupwork, String level, String operatorid, DateTime operatortime, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// sqlText is forwarded verbatim alongside the six key values; the same null ambiguity
        /// applies as for the int? overload above.
        /// </summary>
        public TDoctorDetailData GetByPrimaryKey(String groupid, String groupdoctorid, String groupwork, String level, String operatorid, DateTime operatortime, string sqlText)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, sqlText);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Eight arguments select this overload without ambiguity. All of them go to the rules in
        /// the order received.
        /// </summary>
        public TDoctorDetailData GetByPrimaryKey(String groupid, String groupdoctorid, String groupwork, String level, String operatorid, DateTime operatortime, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITDoctorDetailRules rTDoctorDetail = new TDoctorDetailRules();
                return rTDoctorDetail.GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                LogonException ex2 = new LogonException(ex.Message, ex);
                throw ex2;
            }
        }

        #endregion




    }
}
