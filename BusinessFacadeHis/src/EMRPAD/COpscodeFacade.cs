/*
 * Exposes insert, update, delete, save and query operations for COpscodeData records by forwarding
 * every call to a COpscodeRules object through the ICOpscodeRules interface. Each public method
 * builds a fresh rules instance, passes its arguments through unchanged and hands back whatever
 * the rules layer returns, so the class declares no fields of its own and needs no particular call
 * order. Each operation has a twin overload taking a nullable otherConnectionStringIndex, which is
 * forwarded as is. Any exception raised during a call is rethrown as a LogonException that carries
 * the original message and keeps the original exception as its inner exception.
 */
using System;

using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using IBusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
	/// <summary>
	/// Because no rules object is stored, nothing carries over from one call to the next; every
	/// rules instance lives only for the duration of a single method call.
	/// </summary>
	public class COpscodeFacade:BusinessFacadeBase
	{
		/// <summary>
		/// The int produced by the rules layer's Insert is returned unmodified. The facade neither
		/// interprets it nor validates the entity, so a null entity reaches the rules layer as is.
		/// </summary>
		public int 	Insert(COpscodeData entity)
		{
			try
			{
				// Typing the variable as the interface limits the call to ICOpscodeRules members.
				// Creating the instance inside the try means a failure in the COpscodeRules
				// constructor is wrapped as well.
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Insert(entity);
			}
			catch (Exception ex)
			{
				// Catching the base Exception type turns every failure, whatever its kind, into
				// LogonException. Callers that branch on a specific exception type must inspect
				// InnerException. Copying ex.Message keeps the outer message identical to the
				// original one.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Passing null for otherConnectionStringIndex still calls the two-argument rules overload,
		/// which is not the same call as the one-argument Insert. What a null index selects is
		/// decided in the rules layer.
		/// </summary>
		public int 	Insert(COpscodeData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// The list overloads return void, so success is signalled only by the absence of an
		/// exception. An empty or null list is forwarded without any check here.
		/// </summary>
		public void 	Insert(EntityList<COpscodeData> list)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Insert(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public void 	Insert(EntityList<COpscodeData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Update mirrors Insert. The single-entity forms pass back the rules layer's int result,
        /// and the list forms return nothing.
        /// </summary>
        public int Update(COpscodeData entity)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Update(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public int Update(COpscodeData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public void Update(EntityList<COpscodeData> list)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Update(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void Update(EntityList<COpscodeData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Deleting by key takes the same opsid string that GetByPrimaryKey uses, while the entity
		/// overloads below hand the whole record to the rules layer. A call such as Delete(null)
		/// matches both the string and the COpscodeData overloads. The compiler rejects it as
		/// ambiguous unless the null is cast.
		/// </summary>
		public int Delete(string opsid)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Delete(opsid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public int Delete(string opsid, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Delete(opsid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// The returned int comes straight from the rules layer's entity-based Delete. It is not
		/// compared with the key-based result or adjusted in any way.
		/// </summary>
		public int Delete(COpscodeData entity)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public int Delete(COpscodeData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Batch delete returns void. A partial failure inside the rules layer surfaces only as a
		/// LogonException, with no count reported back.
		/// </summary>
		public void Delete(EntityList<COpscodeData> list)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Delete(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public void Delete(EntityList<COpscodeData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Unlike Insert and Update, Save returns void even for a single entity. Any choice between
		/// inserting and updating belongs to the rules layer's Save.
		/// </summary>
		public void Save(COpscodeData entity)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Save(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		public void Save(COpscodeData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// The list form of Save forwards the whole list in one call rather than looping over
		/// single-entity Save here.
		/// </summary>
		public void Save(EntityList<COpscodeData> list)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Save(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void Save(EntityList<COpscodeData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Returns the rules layer's list object itself, with no copying, filtering or sorting
		/// added by the facade.
		/// </summary>
		public EntityList<COpscodeData> GetAll()
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.GetAll();
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public EntityList<COpscodeData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// isOrderBy and context are passed through unchanged. How they affect ordering or
		/// filtering is defined by the rules layer, not here.
		/// </summary>
		public EntityList<COpscodeData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public EntityList<COpscodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// orderBy and sqlText go straight to the rules layer; the facade neither inspects nor
		/// alters either string. These overloads differ from the isOrderBy ones by the type of
		/// their second parameter, so GetAll(true, "x") and GetAll("x", "y") resolve to different
		/// methods.
		/// </summary>
		public  EntityList<COpscodeData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public  EntityList<COpscodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// whereClause is forwarded verbatim as a string. Its syntax is interpreted entirely by the
		/// rules layer.
		/// </summary>
		public  EntityList<COpscodeData> Get(string whereClause)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new  COpscodeRules();

                return rules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public  EntityList<COpscodeData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new  COpscodeRules();

                return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// This form combines the where clause with the isOrderBy and context pair from GetAll, and
		/// is forwarded the same way.
		/// </summary>
		public  EntityList<COpscodeData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new  COpscodeRules();

                return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public  EntityList<COpscodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new  COpscodeRules();

                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The second argument's type picks the overload. A string orderBy lands here, and a bool
		/// lands on the isOrderBy form above.
		/// </summary>
		public  EntityList<COpscodeData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public  EntityList<COpscodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Returns the single COpscodeData that the rules layer produces for opsid. Whether a
		/// missing key yields null or an exception is decided there; if it throws, the caller
		/// receives a LogonException.
		/// </summary>
		public COpscodeData GetByPrimaryKey(string opsid)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

				return rules.GetByPrimaryKey(opsid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public COpscodeData GetByPrimaryKey(string opsid, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

				return rules.GetByPrimaryKey(opsid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// GetByPrimaryKey(string, string) and GetByPrimaryKey(string, int?) both accept a literal
		/// null as the second argument. A call such as GetByPrimaryKey("k", null) is therefore
		/// ambiguous and needs a cast to string or int? to compile.
		/// </summary>
		public COpscodeData GetByPrimaryKey(string opsid, string sqlText)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

				return rules.GetByPrimaryKey(opsid, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The full form forwards opsid, sqlText and the connection index in that order, matching
		/// the rules layer's parameter order.
		/// </summary>
		public COpscodeData GetByPrimaryKey(string opsid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.EMRPAD.ICOpscodeRules rules = new COpscodeRules();

				return rules.GetByPrimaryKey(opsid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
	}
}
