/*
 * Exposes insert, update, delete, save and query operations for CLINICMtReserveData records, plus
 * reservation, check-in and suspend lookups that return DataSets, through a class derived from
 * MarshalByRefObject so it can be called across a remoting or application-domain boundary. Every
 * public method creates a fresh CLINICMtReserveRules, forwards its arguments unchanged and in the
 * same order, and returns the rules layer's result as is. The class keeps no fields, so calls need
 * no particular order and share no state. Any exception raised below is rethrown as a
 * LogonException with the original message and the original exception as its inner exception.
 */
using System;
using BusinessRules.His.ClinicDoctor;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using System.Data;
#region
namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// CLINICMtReserveFacade 的摘要说明。
    /// </summary>
    public class CLINICMtReserveFacade : MarshalByRefObject
    {
		#region Insert Method

		/// <summary>
		/// Single-record insert on the default connection. The int comes straight from
		/// CLINICMtReserveRules.Insert and is not checked or interpreted here.
		/// </summary>
		public int Insert(CLINICMtReserveData entity)
		{
			try 
			{
				// A new rules object is built on every call instead of being kept in a field, so
				// concurrent callers of one facade instance share no rules state.
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Insert(entity);
			}
			catch(Exception ex) 
			{
				// Catches every exception type, including a LogonException already thrown by the
				// rules layer, which then ends up nested inside a new one. Callers after the root
				// cause should walk InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same as the default-connection insert, but the caller picks the connection by index. A
        /// null index is forwarded as null, and the rules layer decides which connection that
        /// means.
        /// </summary>
        public int Insert(CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Batch insert with no return value, so a caller learns of failure only through the
		/// LogonException. This method adds no transaction or rollback of its own around the list.
		/// </summary>
		public void Insert(EntityList<CLINICMtReserveData> list)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				cLINICMtReserveRules.Insert(list);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Batch insert on a chosen connection. The list and the nullable index go to the rules
        /// layer untouched.
        /// </summary>
        public void Insert(EntityList<CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                cLINICMtReserveRules.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 保存挂号记录
		/// </summary>
		public string MyInsert(CLINICMtReserveData entity)
		{
			try
			{
				string op = "";
				// The returned string is exactly what CLINICMtReserveRules.MyInsert gives back,
				// null included, because the initial empty value is always overwritten before the
				// return.
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				op = cLINICMtReserveRules.MyInsert(entity);

				return op;
			}
			catch (Exception ex)
			{
				// Only the type changes. Message text and the original exception are kept, so the
				// original stack trace is still reachable through InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion Insert Method


		#region Update Method

		/// <summary>
		/// Single-record update on the default connection. The int result is passed back without
		/// interpretation.
		/// </summary>
		public int Update(CLINICMtReserveData entity)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Update(entity);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Update on the connection picked by the nullable index. Other than choosing the
        /// connection, it behaves like the plain update.
        /// </summary>
        public int Update(CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Batch update with no result. Any failure inside the list surfaces only as a
		/// LogonException, and this layer does not undo earlier items.
		/// </summary>
		public void Update(EntityList<CLINICMtReserveData> list)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				cLINICMtReserveRules.Update(list);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Batch update on a chosen connection. The arguments are forwarded in the same order as
        /// received.
        /// </summary>
        public void Update(EntityList<CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                cLINICMtReserveRules.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion Update Method

		
		#region Delete Method

		/// <summary>
		/// Deletes by the reserveid key string. No empty or null check is made here, so such values
		/// reach the rules layer as given.
		/// </summary>
		public int Delete(string reserveid)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Delete(reserveid);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Key-based delete on the connection picked by the nullable index.
        /// </summary>
        public int Delete(string reserveid, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Delete(reserveid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Delete driven by a whole entity rather than its key. The entity is passed on without
		/// reading any of its fields here.
		/// </summary>
		public int Delete(CLINICMtReserveData entity)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Delete(entity);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Entity-based delete on a chosen connection. The int result is returned unchanged.
        /// </summary>
        public int Delete(CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Batch delete with no result. A LogonException is the only failure signal.
		/// </summary>
		public void Delete(EntityList<CLINICMtReserveData> list)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				cLINICMtReserveRules.Delete(list);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Batch delete on a chosen connection. Like the other list overloads, it adds no
        /// transaction of its own.
        /// </summary>
        public void Delete(EntityList<CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                cLINICMtReserveRules.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion Delete Method

		#region Save Method

		/// <summary>
		/// Save returns nothing, so callers cannot learn from this method whether the rules layer
		/// inserted or updated.
		/// </summary>
		public void Save(CLINICMtReserveData entity)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				cLINICMtReserveRules.Save(entity);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Save on the connection picked by the nullable index.
        /// </summary>
        public void Save(CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                cLINICMtReserveRules.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Batch save. Failures on any element reach the caller only as a LogonException.
		/// </summary>
		public void Save(EntityList<CLINICMtReserveData> list)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				cLINICMtReserveRules.Save(list);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Batch save on a chosen connection. The arguments are forwarded in their given order.
        /// </summary>
        public void Save(EntityList<CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                cLINICMtReserveRules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion Save Method

		#region GetAll Method

		/// <summary>
		/// Reads every record through the rules layer with no filter applied here. The resulting
		/// EntityList is returned as built below.
		/// </summary>
		public EntityList<CLINICMtReserveData> GetAll()
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.GetAll();
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Unfiltered read against the connection picked by the nullable index.
        /// </summary>
        public EntityList<CLINICMtReserveData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// The ordering flag and the context string are forwarded untouched. How they shape the
		/// query is decided by the rules layer.
		/// </summary>
		public EntityList<CLINICMtReserveData> GetAll (bool isOrderBy, string context)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.GetAll(isOrderBy,context);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same ordered read, with the connection index appended as the last argument.
        /// </summary>
        public EntityList<CLINICMtReserveData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// orderBy and sqlText are handed down verbatim. This facade neither inspects nor alters
		/// either string before it reaches the rules layer.
		/// </summary>
		public EntityList<CLINICMtReserveData> GetAll(string orderBy, string sqlText)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Verbatim orderBy and sqlText read on a chosen connection.
        /// </summary>
        public EntityList<CLINICMtReserveData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion GetAll Method

		#region Get Method

		/// <summary>
		/// whereClause is forwarded as raw text. Any quoting or parameter handling must happen
		/// before this call or in the rules layer.
		/// </summary>
		public EntityList<CLINICMtReserveData> Get(string whereClause)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Get(whereClause);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Filtered read with the raw whereClause on the connection picked by the nullable index.
        /// </summary>
        public EntityList<CLINICMtReserveData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Combines the raw filter with the ordering flag and context string, all passed through in
		/// order.
		/// </summary>
		public EntityList<CLINICMtReserveData> Get(string whereClause, bool isOrderBy, string context)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Get(whereClause, isOrderBy,context);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same as the previous filtered, ordered read, plus a connection index as the fourth
        /// argument.
        /// </summary>
        public EntityList<CLINICMtReserveData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Filter, ordering and SQL text strings all travel unchanged to the matching rules
		/// overload.
		/// </summary>
		public EntityList<CLINICMtReserveData> Get(string whereClause, string orderBy, string sqlText)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// The four-argument form of the filter read, with the connection index last.
        /// </summary>
        public EntityList<CLINICMtReserveData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion Get Method

		#region GetByPrimaryKey Method

		/// <summary>
		/// Key lookup. The single entity returned is whatever the rules layer produces for that
		/// key.
		/// </summary>
		public CLINICMtReserveData GetByPrimaryKey(string reserveid)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.GetByPrimaryKey(reserveid);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Key lookup on the connection picked by the nullable index.
        /// </summary>
        public CLINICMtReserveData GetByPrimaryKey(string reserveid, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.GetByPrimaryKey(reserveid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Key lookup with an extra sqlText string, forwarded without inspection.
		/// </summary>
		public CLINICMtReserveData GetByPrimaryKey(string reserveid, string sqlText)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				return cLINICMtReserveRules.GetByPrimaryKey(reserveid, sqlText);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Key lookup with sqlText and a connection index, passed in that order.
        /// </summary>
        public CLINICMtReserveData GetByPrimaryKey(string reserveid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
                return cLINICMtReserveRules.GetByPrimaryKey(reserveid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion GetByPrimaryKey Method
		
		#region 方法

		/// <summary>
		/// 修改病历预约处理表的状态为完成(3)
		/// </summary>
		public int UpdateReserveID(string reserveID)
		{
			try 
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// The id string is forwarded unchanged, and the int result is returned without
				// checking how many rows it reports.
				return cLINICMtReserveRules.UpdateReserveID(reserveID);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据科室ID,检查项目,查询该日期的已经预约数量
		/// </summary>
		public int GetAlreadRes(string strOfficeID, string strExamineName, string strDate)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// strDate stays a string all the way down, so its expected format is set by the
				// rules layer. No date parsing happens here.
				return cLINICMtReserveRules.GetAlreadRes(strOfficeID, strExamineName, strDate);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 根据预约ID查询预约记录
		/// </summary>
		public DataSet FindReserveInfoByReserveID(string strReserveID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// The DataSet is returned as built by the rules layer. This method adds no tables
				// and no empty-result check.
				return cLINICMtReserveRules.FindReserveInfoByReserveID(strReserveID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据预约ID 挂号ID 获取处方信息
		/// </summary>
		public DataSet FindRecipeByReserveID(string strReserveID, string strOfficeID, string strRegeistID, string type,bool isESCAPECHARGEMARK)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// All five arguments keep their order, including the type string and the
				// isESCAPECHARGEMARK flag. Swapping the office and registration ids would silently
				// query the wrong data.
				return cLINICMtReserveRules.FindRecipeByReserveID(strReserveID, strOfficeID, strRegeistID, type,isESCAPECHARGEMARK);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据OfficeId查询全部已经预约记录
		/// </summary>
		public DataSet FindAllAlreadyRevInfo(string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Office-only lookup with no date bound. The by-date variant below adds one.
				return cLINICMtReserveRules.FindAllAlreadyRevInfo(strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据日期,OfficeID查询全部病人已预约信息
		/// </summary>
		public DataSet FindAllAlreadyRevInfoByDate(string strDate, string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Takes the date first and the office second. FindAllAlreadyCheckInByDate takes
				// them in the opposite order, so check the order when calling either.
				return cLINICMtReserveRules.FindAllAlreadyRevInfoByDate(strDate, strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据挂号ID,PatientID查询病人已预约信息
		/// </summary>
		public DataSet FindReserveInfoByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string type)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Five string arguments are passed through in order. type is forwarded as raw text
				// without validation here.
				return cLINICMtReserveRules.FindReserveInfoByRegeistIDAndOfficeIDAndExamineName(strRegeistID, strOfficeID, strExamineName, strReserveID, type);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据科室ID和日期查询已预约信息
		/// </summary>
		public DataSet FindReserveInfoByExamineName(string strExamineName, string strDate, string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// The examine name comes first, then the date, then the office, matching the rules
				// signature.
				return cLINICMtReserveRules.FindReserveInfoByExamineName(strExamineName, strDate, strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据日期查询已预约信息
		/// </summary>
		public DataSet FindCheckInInfoByExamineName(string strExamineName, string strDate)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Lookup by examine name and date string only, with no office argument.
				return cLINICMtReserveRules.FindCheckInInfoByExamineName(strExamineName, strDate);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据挂号ID,PatientID查询病人已预约人数
		/// </summary>
		public DataSet FindCheckInInfoByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string type)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Same five-argument shape as FindReserveInfoByRegeistIDAndOfficeIDAndExamineName,
				// routed to a different rules method.
				return cLINICMtReserveRules.FindCheckInInfoByRegeistIDAndOfficeIDAndExamineName(strRegeistID, strOfficeID, strExamineName, strReserveID, type);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据OfficeID查询已检查病人信息
		/// </summary>
		public DataSet FindAllAlreadyCheckIn(string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Office-only check-in lookup returning the rules layer's DataSet unchanged.
				return cLINICMtReserveRules.FindAllAlreadyCheckIn(strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据日期,OfficeID查询已检查病人信息
		/// </summary>
		public DataSet FindAllAlreadyCheckInByDate(string strOfficeID, string strDate)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Office first, then date. This is the reverse of FindAllAlreadyRevInfoByDate and
				// FindAllSuspendByDate.
				return cLINICMtReserveRules.FindAllAlreadyCheckInByDate(strOfficeID, strDate);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据日期查询全部挂起信息
		/// </summary>
		public DataSet FindSuspendInfoByExamineName(string strExamineName, string strDate, string type)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// The type string goes through unchecked, together with the examine name and date.
				return cLINICMtReserveRules.FindSuspendInfoByExamineName(strExamineName, strDate, type);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据挂号ID,PatientID查询病人挂起人数
		/// </summary>
		public DataSet FindSuspendByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string strType)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// The last argument is named strType here but goes in the same position as type in
				// the sibling lookups.
				return cLINICMtReserveRules.FindSuspendByRegeistIDAndOfficeIDAndExamineName(strRegeistID, strOfficeID, strExamineName, strReserveID, strType);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据OfficeId查询全部挂起信息
		/// </summary>
		public DataSet FindAllSuspendInfo(string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Office-only suspend lookup with no date bound.
				return cLINICMtReserveRules.FindAllSuspendInfo(strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据OfficeId查询全部挂起信息
		/// </summary>
		public DataSet FindAllSuspendByDate(string strDate, string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Date first, office second, the same order as FindAllAlreadyRevInfoByDate.
				return cLINICMtReserveRules.FindAllSuspendByDate(strDate, strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 科室级联诊室--查询病人信息
		/// </summary>
		public DataSet FindAlreadyCheckInPatientInfoByOfficeIDAndExamineName(string strOfficeID, string strExamineName)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Office and examine name are forwarded in that order. The by-date variant below
				// adds a third argument.
				return cLINICMtReserveRules.FindAlreadyCheckInPatientInfoByOfficeIDAndExamineName(strOfficeID, strExamineName);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据OfficeID和ItemName查询最大的时间
		/// </summary>
		public DataSet FindMaxReserverTimeByOfficeIDAndExamineName(string strOfficeID, string strExamineName)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Returns a DataSet rather than a scalar, so callers must read the value out of
				// its tables themselves.
				return cLINICMtReserveRules.FindMaxReserverTimeByOfficeIDAndExamineName(strOfficeID, strExamineName);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 科室级联诊室--查询病人信息
		/// </summary>
		public DataSet FindAlreadyCheckInPatientInfoByOfficeIDAndExamineNameAndDate(string strOfficeID, 
			string strExamineName, string strDate)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Adds the date string as a third argument to the office and examine-name lookup.
				return cLINICMtReserveRules.FindAlreadyCheckInPatientInfoByOfficeIDAndExamineNameAndDate(strOfficeID, strExamineName, strDate);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion 方法

		#region 读卡查询方法

		/// <summary>
		/// 根据OfficeId查询全部已经预约记录
		/// </summary>
		public DataSet FindAllAlreadyRevInfoForReadCard(string strDIAGNOSEID, string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// The card-read lookups take strDIAGNOSEID first and strOfficeID second. Passing
				// them reversed would still compile.
				return cLINICMtReserveRules.FindAllAlreadyRevInfoForReadCard(strDIAGNOSEID, strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据OfficeId查询全部已经预约记录
		/// </summary>
		public DataSet FindAllAlreadyCheckInForReadCard(string strDIAGNOSEID, string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Same argument order as the other card-read lookups, routed to the check-in
				// query.
				return cLINICMtReserveRules.FindAllAlreadyCheckInForReadCard(strDIAGNOSEID, strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据OfficeId查询全部挂起信息
		/// </summary>
		public DataSet FindAllSuspendForReadCard(string strDIAGNOSEID, string strOfficeID)
		{
			try
			{
				CLINICMtReserveRules cLINICMtReserveRules = new CLINICMtReserveRules();
				// Card-read suspend lookup. The DataSet is returned untouched, and failures
				// surface as LogonException like every other method.
				return cLINICMtReserveRules.FindAllSuspendForReadCard(strDIAGNOSEID, strOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion 读卡查询方法
	}
}
#endregion	// BusinessFacade.His.ClinicDoctor
