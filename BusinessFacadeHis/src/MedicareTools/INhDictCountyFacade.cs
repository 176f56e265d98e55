/*
 * Exposes insert, update, delete, save and query operations on INhDictCountyData records by
 * forwarding each call to a new INhDictCountyRules object through the IINhDictCountyRules
 * interface. Every method follows the same pattern: it builds the rules object, passes its
 * arguments through unchanged and returns whatever the rules call returns. Any exception is turned
 * into a Sylatro.ExceptionManagement.LogonException that carries the original message, with the
 * original exception as its inner exception. The facade has no fields of its own, so calls share
 * no state and may be made in any order. Most operations come in pairs, and one overload of each
 * pair adds an int? otherConnectionStringIndex that is passed on as given.
 */
using System;

using SystemFramework.NewCommon;

using EntityData.His.MedicareTools;
using BusinessRules.His.MedicareTools;
using IBusinessRules.His.MedicareTools;

namespace BusinessFacade.His.MedicareTools
{
	/// <summary>
	/// Facade class for INhDictCountyData.
	/// </summary>
	public class INhDictCountyFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region Insert Methods

		/// <summary>
		/// Returns the int produced by the rules layer's Insert. The facade does not inspect or
		/// change it.
		/// </summary>
		public int Insert(INhDictCountyData entity)
		{
			try
			{
				// A new rules object is created on each call instead of being kept in a field, so
				// nothing carries over from an earlier call on this facade.
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Insert(entity);
			}
			catch (Exception ex)
			{
				// The wrapper keeps ex.Message and passes ex as the inner exception. Callers that
				// catch LogonException can still reach the original exception type and stack trace
				// through InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Works like the single-entity Insert, except that otherConnectionStringIndex is passed
		/// through unchanged. The rules layer decides what a null value selects.
		/// </summary>
		public int Insert(INhDictCountyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The list overload returns nothing, so the caller gets no count for each entity, and a
		/// failure shows up only as the wrapped exception. The rules layer decides whether entities
		/// handled before a failing one stay inserted.
		/// </summary>
		public void Insert(EntityList<INhDictCountyData> list)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Insert(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same as the list Insert above, with otherConnectionStringIndex passed through.
		/// </summary>
		public void Insert(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Update Methods

		/// <summary>
		/// Update mirrors Insert: the int result comes directly from the rules layer without any
		/// check here.
		/// </summary>
		public int Update(INhDictCountyData entity)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Update(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public int Update(INhDictCountyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Like the list Insert, this returns nothing, and any exception thrown partway through the
		/// list reaches the caller only as a LogonException.
		/// </summary>
		public void Update(EntityList<INhDictCountyData> list)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Update(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Update(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Deletes by the key string countyid. The entity overloads below pass the whole object to
		/// the rules layer instead, and the rules layer decides how the key is taken from it.
		/// </summary>
		public int Delete(string countyid)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Delete(countyid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public int Delete(string countyid, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Delete(countyid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// The entity is passed as is. The facade checks neither the entity for null nor its key
		/// before the call.
		/// </summary>
		public int Delete(INhDictCountyData entity)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Delete(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public int Delete(INhDictCountyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns nothing, unlike the single-key and single-entity Delete overloads, which return
		/// the rules layer's int.
		/// </summary>
		public void Delete(EntityList<INhDictCountyData> list)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Delete(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Delete(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Save Methods

		/// <summary>
		/// All four Save overloads return nothing. Any choice between insert and update is left to
		/// INhDictCountyRules.Save.
		/// </summary>
		public void Save(INhDictCountyData entity)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Save(entity);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public void Save(INhDictCountyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<INhDictCountyData> list)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Save(list);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				rul.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region GetAll Methods

		/// <summary>
		/// The GetAll overloads differ only in what they pass on for ordering or query text:
		/// nothing, an isOrderBy flag with a context string, or an orderBy string with sqlText.
		/// </summary>
		public EntityList<INhDictCountyData> GetAll()
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetAll();
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public EntityList<INhDictCountyData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// isOrderBy and context are passed through as a pair. This method does not define how the
		/// flag and the string combine.
		/// </summary>
		public EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// orderBy and sqlText are passed on as raw strings without checks here. Their format is
		/// whatever INhDictCountyRules.GetAll expects.
		/// </summary>
		public EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region Get By Methods

		/// <summary>
		/// whereClause is passed on exactly as given. The facade adds no parameters, quoting or
		/// validation, so the string has to be ready for the rules layer as it stands.
		/// </summary>
		public EntityList<INhDictCountyData> Get(string whereClause)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<INhDictCountyData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Combines the filter with the same isOrderBy and context pair that GetAll takes.
		/// </summary>
		public EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Takes the filter together with the orderBy and sqlText strings used by the matching
		/// GetAll overload, all passed through unchanged.
		/// </summary>
		public EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns a single INhDictCountyData for the given countyid. The rules layer decides what
		/// comes back when no row matches.
		/// </summary>
		public INhDictCountyData GetByPrimaryKey(string countyid)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetByPrimaryKey(countyid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same lookup, with otherConnectionStringIndex passed through to the rules layer.
		/// </summary>
		public INhDictCountyData GetByPrimaryKey(string countyid, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetByPrimaryKey(countyid, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// This overload lets the caller supply query text along with the key. The text is passed
		/// through unchanged.
		/// </summary>
		public INhDictCountyData GetByPrimaryKey(string countyid, string sqlText)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetByPrimaryKey(countyid, sqlText);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public INhDictCountyData GetByPrimaryKey(string countyid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetByPrimaryKey(countyid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#endregion
		/// <summary>
		/// Returns the rules layer's GetMaxSerialNo result as a string, without parsing it. Unlike
		/// most operations here, this one has no overload that takes otherConnectionStringIndex.
		/// </summary>
		public string GetMaxSerialNo()
		{
			try
			{
				IINhDictCountyRules rul = new INhDictCountyRules();
				return rul.GetMaxSerialNo();
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
