/*
 * Each method gives callers one entry point for IBalanceInfodetailData records by creating a new
 * IBalanceInfodetailRules object and returning that object's result unchanged. Most operations
 * come in pairs: one uses the default connection, and the other takes a nullable connection-string
 * index that is forwarded as is, including null. Single-record writes return the rules object's
 * int, while list writes return nothing. Reads select by where clause, ordering options, a sqlText
 * string or the four-part key, and GetBalanceTotal returns a DataSet over a date range. No state
 * is kept between calls, and every failure comes back as a LogonException built from the original
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using BusinessRules.His.Medicare;
using IBusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// Class IBalanceInfodetailFacade.
	/// </summary>
	public class IBalanceInfodetailFacade : BusinessFacadeBase
	{

		#region Public methods

		/// <summary>
		/// 插入
		/// </summary>
        public int Insert(IBalanceInfodetailData entity)
        {
            try
            {
                // The variable is declared as the IIBalanceInfodetailRules interface, so the call
                // binds to the interface member. Every method below follows this pattern except
                // DeleteInfoDetail.
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The int comes straight from the rules object; the facade attaches no meaning to
				// it and never checks it.
				return businessRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every catch in this class wraps failures the same way. The message is copied and
                // the caught exception is passed as the second argument, so callers catch one
                // exception type whatever failed underneath.
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 插入
		/// </summary>
        public int Insert(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The nullable index is passed through unchanged, including null. This facade
				// neither validates its range nor maps it to a connection.
				return businessRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 批量插入
		/// </summary>
        public void Insert(EntityList<IBalanceInfodetailData> list)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// List overloads return void, so no per-row outcome comes back through the facade;
				// only an exception signals failure.
				businessRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 批量插入
		/// </summary>
        public void Insert(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is the same batch insert as above, with the connection index added as the
				// last argument.
				businessRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 更新
		/// </summary>
        public int Update(IBalanceInfodetailData entity)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Update mirrors Insert: a single entity yields the rules object's int, and a list
				// yields nothing.
				return businessRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 更新
		/// </summary>
        public int Update(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				return businessRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 批量更新
		/// </summary>
        public void Update(EntityList<IBalanceInfodetailData> list)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is a batch update with no return value; a failure arrives as a single
				// LogonException, and the facade itself neither counts rows nor rolls anything
				// back.
				businessRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 批量更新
		/// </summary>
        public void Update(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				businessRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除
		/// </summary>
        public int Delete(int medicaretype,string balanceid,string medtype,string detailid)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The four key parts go in the order medicaretype, balanceid, medtype, detailid.
				// Three of them are strings, so swapping balanceid and medtype still compiles, and
				// the rules object receives the wrong key without any warning here.
				return businessRules.Delete(medicaretype, balanceid, medtype, detailid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除
		/// </summary>
        public int Delete(int medicaretype,string balanceid,string medtype,string detailid, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The key order is the same as in the overload above, with the connection index
				// added last.
				return businessRules.Delete(medicaretype, balanceid, medtype, detailid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike Delete, this passes only balanceId and medtype, leaving out medicaretype and
        /// detailid, and it returns no count.
        /// </summary>
        public void DeleteInfoDetail(string balanceId, string medtype)
        {
            //根据结算ID，医保类型进行删除处理
            try
            {
                // This variable is declared as the concrete IBalanceInfodetailRules class rather
                // than the interface used elsewhere, so the call binds to the class member
                // directly.
                IBalanceInfodetailRules rule = new IBalanceInfodetailRules();
                rule.DeleteInfoDetail(balanceId, medtype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(IBalanceInfodetailData entity)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
                businessRules = new IBalanceInfodetailRules();
                // The whole entity goes to the rules object, and the rules object decides which of
                // its fields pick the row.
                return businessRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
                businessRules = new IBalanceInfodetailRules();
                return businessRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete(EntityList<IBalanceInfodetailData> list)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
                businessRules = new IBalanceInfodetailRules();
                // This is a batch delete with no result; if it fails partway, callers get one
                // LogonException and no indication of how far it got.
                businessRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
                businessRules = new IBalanceInfodetailRules();
                businessRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 保存
		/// </summary>
        public void Save(IBalanceInfodetailData entity)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Save forwards the entity without looking at it. Any choice between inserting and
				// updating belongs to the rules object.
				businessRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 保存
		/// </summary>
        public void Save(IBalanceInfodetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is the same save as above, with the nullable connection index forwarded
				// unchanged.
				businessRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 批量保存
		/// </summary>
        public void Save(EntityList<IBalanceInfodetailData> list)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This batch save reports nothing back, just like the other list overloads.
				businessRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 批量保存
		/// </summary>
        public void Save(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				businessRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获取所有数据元
		/// </summary>
        public EntityList<IBalanceInfodetailData> GetAll()
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// There is no filter, so every record the rules object returns comes back in one
				// EntityList.
				return businessRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获取所有数据元
		/// </summary>
        public EntityList<IBalanceInfodetailData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is the unfiltered read against the connection that the nullable index
				// selects in the rules layer.
				return businessRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Overload choice depends on the first argument's type. For example, GetAll(true,
				// "x") binds here as a Boolean flag, while GetAll("col", "x") binds to the String
				// orderBy overload below.
				return businessRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is the Boolean-flag form again, with the connection index forwarded as the
				// third argument.
				return businessRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Both strings are passed through without escaping or checks, so their text
				// reaches the rules object exactly as the caller built it.
				return businessRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is the String orderBy form, with the nullable index forwarded last.
				return businessRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得部分记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> Get(String whereClause)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// whereClause is forwarded verbatim; an empty or null string reaches the rules
				// object unchanged.
				return businessRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得部分记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> Get(String whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The only two-argument Get takes an int? second argument, so Get(w, null) binds
				// here without ambiguity.
				return businessRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Get has the same Boolean-versus-String split as GetAll. Get(w, false, c) lands
				// here and Get(w, "col", s) lands on the String overloads; a literal null second
				// argument can only convert to String, so it picks the orderBy form.
				return businessRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// This is the Boolean form with a connection index; all four arguments are passed
				// in the order received.
				return businessRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// whereClause, orderBy and sqlText all travel unchanged, so the caller controls
				// the full text the rules object receives.
				return businessRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获得全部记录
		/// </summary>
        public EntityList<IBalanceInfodetailData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				return businessRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据主键查询
		/// </summary>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype,string balanceid,string medtype,string detailid)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Returns one IBalanceInfodetailData for the four-part key, which is given in the
				// same order Delete uses.
				return businessRules.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据主键查询
		/// </summary>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype,string balanceid,string medtype,string detailid, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The two five-argument overloads differ only in their last parameter, int? or
				// String. A literal null in that position converts to both, so the compiler
				// rejects the call as ambiguous unless the caller casts it, as in (int?)null or
				// (string)null.
				return businessRules.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据主键查询
		/// </summary>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype,string balanceid,string medtype,string detailid, String sqlText)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// Here the fifth argument is a String named sqlText, and it is forwarded without
				// changes.
				return businessRules.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据主键查询
		/// </summary>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype,string balanceid,string medtype,string detailid, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
				businessRules = new IBalanceInfodetailRules();
				// The arguments are the four key parts, then sqlText, then the connection index,
				// in that order.
				return businessRules.GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the other reads, this returns a DataSet rather than an EntityList. whereClause,
        /// Sbbh, QSType and both dates go to the rules object untouched.
        /// </summary>
        public DataSet GetBalanceTotal(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate)
        {
            try
            {
                IIBalanceInfodetailRules businessRules;
                businessRules = new IBalanceInfodetailRules();
                // Nothing here checks that dtStartDate comes before dtEndDate, so a start later
                // than the end is forwarded as given.
                return businessRules.GetBalanceTotal(whereClause, Sbbh, QSType, dtStartDate, dtEndDate);
            }
            catch (Exception ex)
            {
                // An exception from the rules call replaces the result entirely; callers never
                // receive a partly built DataSet from this method.
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion
	}
}
