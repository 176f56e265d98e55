/*
 * Exposes the pregnancy first-record operations (insert, update, delete, save, list queries,
 * lookups by key or diagnose id, and print-type update) as thin pass-through methods. Each method
 * builds a fresh TPregnantfirstrecordRules, forwards its arguments unchanged through the
 * ITPregnantfirstrecordRules interface, and returns whatever that call returns. Any exception
 * thrown on the way is caught and rethrown as a LogonException that carries the original message
 * and the original exception as its inner exception. No state is shared between calls, so the
 * methods can be called in any order and from any instance.
 */
namespace BusinessFacade.His.DeliveryRoom
{

	using System;
	using Sylatro.ExceptionManagement ;
	using SystemFramework.NewCommon;
	using EntityData.His.DeliveryRoom;
	using IBusinessRules.His.DeliveryRoom;
	using BusinessRules.His.DeliveryRoom;

	/// <summary>
	/// Declares no fields, so one instance can be kept and reused freely; all behaviour beyond
	/// argument forwarding and exception wrapping lives in the rules object each method creates.
	/// </summary>
	public class TPregnantfirstrecordFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region New Methods

		/// <summary>
		/// Returns the rules layer's int result as-is; the facade neither checks nor changes it.
		/// </summary>
		public int Insert(TPregnantfirstrecordData entity)
		{
			try
			{
				// The concrete rules type is chosen here and repeated in every method; the
				// interface is only the variable's type, so substituting another implementation
				// means editing each method body.
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Insert(entity);
			}
			catch (Exception ex)
			{
				// Every exception type, whatever its origin, surfaces to callers as
				// LogonException; code that needs the original type must look at InnerException,
				// since only the message text is copied to the outer exception.
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// Every overload with otherConnectionStringIndex passes that value through untouched, null
		/// included; the facade does not interpret it.
		/// </summary>
		public int Insert(TPregnantfirstrecordData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The list overloads return nothing, so the caller gets no count of affected rows; a
		/// failure shows up only as the wrapped LogonException.
		/// </summary>
		public void Insert(EntityList<TPregnantfirstrecordData> list)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// Same forwarding as the list Insert above, adding the connection index.
		/// </summary>
		public void Insert(EntityList<TPregnantfirstrecordData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns the rules layer's int result unchanged, like Insert.
		/// </summary>
		public int Update(TPregnantfirstrecordData entity)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public int Update(TPregnantfirstrecordData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// No result is returned for list updates; errors arrive only as LogonException.
		/// </summary>
		public void Update(EntityList<TPregnantfirstrecordData> list)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public void Update(EntityList<TPregnantfirstrecordData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Both keys are strings, so swapping diagnoseid and outpatientid still compiles; the order
        /// must match the rules layer's parameters, which is also the order GetByPrimaryKey uses.
        /// </summary>
        public int Delete(string diagnoseid, string outpatientid)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Delete(diagnoseid, outpatientid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}		
		}
		public int Delete(string diagnoseid, string outpatientid, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Delete(diagnoseid, outpatientid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}		
		}
  
		/// <summary>
		/// Deletes by passing the whole entity down; which of its fields the rules layer reads is
		/// not decided here.
		/// </summary>
		public int Delete(TPregnantfirstrecordData entity)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public int Delete(TPregnantfirstrecordData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// List delete, void like the other list operations.
		/// </summary>
		public void Delete(EntityList<TPregnantfirstrecordData> list)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public void Delete(EntityList<TPregnantfirstrecordData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Save returns nothing, unlike Insert and Update, so callers cannot read a row count from
		/// it.
		/// </summary>
		public void Save(TPregnantfirstrecordData entity)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public void Save(TPregnantfirstrecordData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// List save, forwarded without any check for a null or empty list.
		/// </summary>
		public void Save(EntityList<TPregnantfirstrecordData> list)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public void Save(EntityList<TPregnantfirstrecordData> list, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				_businessRules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// The returned EntityList comes straight from the rules layer; the facade adds no
		/// filtering or sorting.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> GetAll()
		{			
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
	 			return _businessRules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		public EntityList<TPregnantfirstrecordData> GetAll(Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// isOrderBy and context are forwarded as given; this overload differs from GetAll(string,
		/// string) only by the bool first parameter, which is how the compiler tells them apart.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}
		public EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}
        
		/// <summary>
		/// orderBy and sqlText are both plain strings handed on unchanged; the facade does no
		/// escaping or validation of their text.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetAll(orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Same as the two-string GetAll, with the connection index appended.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetAll(orderBy,sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// whereClause is passed through verbatim, so whatever text the caller supplies reaches the
		/// rules layer unaltered.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public EntityList<TPregnantfirstrecordData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// Combines a where clause with the bool/context ordering form used by GetAll.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}
		public EntityList<TPregnantfirstrecordData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}

		/// <summary>
		/// Combines a where clause with the orderBy/sqlText form; three string arguments select
		/// this overload over the (string, bool, string) one.
		/// </summary>
		public EntityList<TPregnantfirstrecordData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Get(whereClause, orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public EntityList<TPregnantfirstrecordData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.Get(whereClause, orderBy,sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Takes the same two keys, in the same order, as Delete(string, string).
		/// </summary>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetByPrimaryKey(diagnoseid, outpatientid);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// Calling GetByPrimaryKey(a, b, null) does not compile, because a null literal converts
		/// equally well to this overload's int? and the next overload's string; pass a typed value
		/// to pick one.
		/// </summary>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetByPrimaryKey(diagnoseid, outpatientid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// sqlText is forwarded as-is alongside the two keys.
		/// </summary>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid, string sqlText)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetByPrimaryKey(diagnoseid, outpatientid, sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// Widest GetByPrimaryKey form, forwarding keys, sqlText and connection index together.
		/// </summary>
		public TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
				return _businessRules.GetByPrimaryKey(diagnoseid, outpatientid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 根据诊断号查询首次病程记录
        /// </summary>
        /// <param name="diagonsisID">诊断号</param>
        /// <returns>首次病程记录实体</returns>
        public TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID)
        {
            try
            {
                ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
                // Looks up by the diagnose id alone, unlike GetByPrimaryKey, which needs the
                // outpatient id as well; the single entity the rules layer returns is handed back
                // unchanged.
                return _businessRules.GetByDiagnoseid(diagonsisID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据诊断号查询首次病程记录
        /// </summary>
        /// <param name="diagonsisID">诊断号</param>
        /// <param name="otherConnectionStringIndex">链接字符串参数</param>
        /// <returns>首次病程记录实体</returns>
        public TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
                // Same lookup with the connection index forwarded.
                return _businessRules.GetByDiagnoseid(diagonsisID, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据诊断号修改首次病程打印类型
        /// </summary>
        /// <param name="diagnoseID">诊断号</param>
        public int UpdatePrintType(string diagnoseID)
        {
            try
            {
                ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
                // Returns the rules layer's int result unchanged; only the diagnose id is passed,
                // so no print-type value is supplied by the caller.
                return _businessRules.UpdatePrintType(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据诊断号修改首次病程打印类型
        /// </summary>
        /// <param name="diagnoseID">诊断号</param>
        /// <param name="otherConnectionStringIndex">链接字符串参数</param>
        public int UpdatePrintType(string diagnoseID, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                ITPregnantfirstrecordRules _businessRules = new TPregnantfirstrecordRules();
                // Same update with the connection index forwarded; errors are wrapped exactly as
                // in every other method.
                return _businessRules.UpdatePrintType(diagnoseID, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion New Methods

	}
}
