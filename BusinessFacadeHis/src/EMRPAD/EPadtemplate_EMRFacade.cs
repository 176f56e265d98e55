/*
 * Gives callers one entry point for storing and reading EPadtemplateData records, one at a time or
 * as an EntityList, by forwarding each call to the rules layer through the IEPadtemplateRules
 * interface. Every method builds a new BusinessRules.His.EMRPAD.EPadtemplateRules, makes one call
 * with its arguments unchanged, and returns that call's result as is, so the facade keeps no state
 * and needs no call order. Most operations come in pairs, where the second form adds a nullable
 * otherConnectionStringIndex that is passed straight through. Any exception from the rules layer
 * is rethrown as a Sylatro.ExceptionManagement.LogonException that carries the original message
 * and has the original error as its inner exception.
 */
namespace BusinessFacade.His.EMRPAD
{
	using System;
	using SystemFramework.NewCommon;
	using EntityData.His.EMRPAD;
	using IBusinessRules.His.EMRPAD;
	
	/// <summary>
	/// EPadtemplate_EMRFacade 的摘要说明。
	/// </summary>
	public class EPadtemplate_EMRFacade:BusinessFacadeBase
	{
		/// <summary>
		/// Returns the int produced by the rules layer's Insert unchanged; the facade does not
		/// check or interpret it.
		/// </summary>
		public int Insert(EPadtemplateData entity)
		{
			try
			{
				// The variable is typed as the interface, but the concrete class is named here and
				// in every other method, so changing the implementation means editing each method.
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{
				// Wrapping hides the original exception type: a caller catching a specific
				// database exception will not see it here and must inspect InnerException of the
				// LogonException instead.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Works like the single-entity Insert, except that the connection index reaches the rules
		/// layer without any check or default, and that includes null.
		/// </summary>
		public int Insert(EPadtemplateData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Insert(entity, otherConnectionStringIndex);	
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The list form returns nothing, so unlike the single-entity form no count comes back to
		/// the caller.
		/// </summary>
		public void Insert(EntityList<EPadtemplateData> list)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The static type of the first argument picks between this overload and the entity
		/// overload. A null second argument converts to int? in either one.
		/// </summary>
		public void Insert(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Update(EPadtemplateData entity)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Update(entity);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Update(EPadtemplateData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The whole list goes to the rules layer in one call. How rows are applied, and what
		/// happens to earlier rows if a later one fails, is decided there, not here.
		/// </summary>
		public void Update(EntityList<EPadtemplateData> list)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Update(list);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Update(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Delete(null) does not compile: a bare null fits both the string and the EPadtemplateData
		/// overloads with neither one better, so the caller must cast it to pick one.
		/// </summary>
		public int Delete(String templateid)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Delete(templateid);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes by key string; the int result comes straight from the rules layer.
		/// </summary>
		public int Delete(String templateid, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Delete(templateid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Takes the whole entity rather than its key; which fields the rules layer uses to find
		/// the row is not decided here.
		/// </summary>
		public int Delete(EPadtemplateData entity)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Delete(entity);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Delete(EPadtemplateData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Delete(EntityList<EPadtemplateData> list)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Delete(list);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Delete(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules = new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Delete(list,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Save returns nothing. Whether it inserts or updates is decided inside the rules layer,
		/// not in this method.
		/// </summary>
		public void Save(EPadtemplateData entity)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(EPadtemplateData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<EPadtemplateData> list)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Save(list);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns whatever EntityList the rules layer produces, with no filtering in the facade.
		/// </summary>
		public EntityList<EPadtemplateData> GetAll()
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<EPadtemplateData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The first argument picks the overload. GetAll(true, "x") picks this bool form, while
		/// GetAll("a", "b") or GetAll(null, "b") picks the string orderBy form, because null cannot
		/// convert to bool.
		/// </summary>
		public EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This form takes three arguments, the last being the index. The same bool-or-string rule
		/// for the first argument chooses between this form and the orderBy form.
		/// </summary>
		public EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// orderBy and sqlText are passed through as given; any text in them reaches the rules
		/// layer untouched.
		/// </summary>
		public EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The where clause string is handed over as written, with no change by the facade.
		/// </summary>
		public EntityList<EPadtemplateData> Get(string whereClause)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<EPadtemplateData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Combines a where clause with the bool ordering flag and the context string used by the
		/// matching GetAll form.
		/// </summary>
		public EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Three string arguments select this overload; Get("w", true, "c") picks the bool form
		/// instead.
		/// </summary>
		public EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns the single entity the rules layer finds for the key. What comes back when no row
		/// matches is decided there.
		/// </summary>
		public EPadtemplateData GetByPrimaryKey(String templateid)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetByPrimaryKey(templateid);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// GetByPrimaryKey("k", null) does not compile, because null converts equally well to the
		/// int? index here and to the string sqlText of the next overload. Cast the null to choose
		/// one.
		/// </summary>
		public EPadtemplateData GetByPrimaryKey(String templateid, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetByPrimaryKey(templateid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EPadtemplateData GetByPrimaryKey(String templateid, string sqlText)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetByPrimaryKey(templateid, sqlText);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EPadtemplateData GetByPrimaryKey(String templateid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetByPrimaryKey(templateid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// There is no overload without the index, so callers must pass one, or null, explicitly.
		/// The three filter strings, including the tamplatetype spelling, are forwarded by
		/// position, so argument order matters.
		/// </summary>
		public EntityList<EPadtemplateData> GetAllByOwnerIDPadNameIDAndTamplateType(string ownerid, string padnameid, string tamplatetype, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAllByOwnerIDPadNameIDAndTamplateType(ownerid, padnameid, tamplatetype, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Has the same shape as the owner-based query, with padofficeid in first position in place
		/// of ownerid.
		/// </summary>
		public EntityList<EPadtemplateData> GetAllByPadOfficeIDPadNameIDAndTamplateType(string padofficeid, string padnameid, string tamplatetype, int? otherConnectionStringIndex)
		{
			try
			{
				IEPadtemplateRules rules=new BusinessRules.His.EMRPAD.EPadtemplateRules();
				return rules.GetAllByPadOfficeIDPadNameIDAndTamplateType(padofficeid, padnameid, tamplatetype, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
