/*
 * Exposes insert, update, delete, save and query operations for manufacturer photo records to
 * callers above the business-rules layer. Every public method creates a fresh
 * ManufacturerPhotoRules object, forwards its arguments to the matching IManufacturerPhotoRules
 * member unchanged and returns that member's result as is. Any exception raised on the way is
 * caught and rethrown as a LogonException carrying the same message, with the original attached as
 * the inner exception. The class keeps no fields, so there is no shared state and no required call
 * order between methods.
 */
using System;
using EntityData = EntityData.His.MedicalMaterialFull;
using IBusinessRules = IBusinessRules.His.MedicalMaterialFull;
using BusinessRules = BusinessRules.His.MedicalMaterialFull;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.MedicalMaterialFull
{
	/// <summary>
	/// Each overload comes in two forms, one without and one with a nullable connection index; the
	/// facade never reads that index itself and only hands it down to the rules object.
	/// </summary>
	public class ManufacturerPhotoFacade : BusinessFacadeBase
	{
        #region Insert

		/// <summary>
		/// The int returned is whatever the rules layer's Insert returns; the facade adds no check
		/// or translation of it.
		/// </summary>
		public int Insert(EntityData::ManufacturerPhotoData entity)
		{
			// The catch takes every exception type, including one that is already a
			// LogonException, so callers always receive a LogonException whose InnerException
			// holds the original error and its stack trace.
			try
			{
				// A new rules instance is built on every call instead of being kept in a field,
				// which is why the facade holds no state between calls and needs no locking of its
				// own.
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Insert(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The nullable index is passed through as given, null included; what null or any
		/// particular value selects is decided below this class.
		/// </summary>
		public int Insert(EntityData::ManufacturerPhotoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The list form returns nothing, so a caller learns of failure only through the
		/// LogonException; an empty or null list is passed on without any check here.
		/// </summary>
		public void Insert(EntityList<EntityData::ManufacturerPhotoData> list)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Insert(list);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same as the list insert above, with the connection index forwarded unchanged to the
		/// rules layer.
		/// </summary>
		public void Insert(EntityList<EntityData::ManufacturerPhotoData> list, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        #endregion

        #region Update
        
		/// <summary>
		/// Returns the rules layer's int result directly; the facade does not look at the entity
		/// before passing it on.
		/// </summary>
		public int Update(EntityData::ManufacturerPhotoData entity)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Single-entity update with the connection index forwarded unchanged.
		/// </summary>
		public int Update(EntityData::ManufacturerPhotoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Batch update with no return value; any failure surfaces only as a wrapped exception.
		/// </summary>
		public void Update(EntityList<EntityData::ManufacturerPhotoData> list)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Update(list);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Batch update with the connection index passed through as given.
		/// </summary>
		public void Update(EntityList<EntityData::ManufacturerPhotoData> list, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        #endregion

        #region Delete

		/// <summary>
		/// Deletes by the key string alone; the string is not trimmed, validated or checked for
		/// null here before it reaches the rules layer.
		/// </summary>
		public int Delete(string manuphotono)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Delete(manuphotono);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Key-based delete with the connection index forwarded as is.
		/// </summary>
		public int Delete(string manuphotono, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Delete(manuphotono, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Entity-based delete; which fields of the entity identify the row is left entirely to the
		/// rules layer.
		/// </summary>
		public int Delete(EntityData::ManufacturerPhotoData entity)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Delete(entity);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Entity-based delete with the connection index forwarded unchanged.
		/// </summary>
		public int Delete(EntityData::ManufacturerPhotoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Batch delete returning nothing, so no count of affected rows is available from this
		/// form.
		/// </summary>
		public void Delete(EntityList<EntityData::ManufacturerPhotoData> list)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Delete(list);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Batch delete with the connection index passed through.
		/// </summary>
		public void Delete(EntityList<EntityData::ManufacturerPhotoData> list, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        #endregion

		#region Save


		/// <summary>
		/// Save returns void even for a single entity, unlike Insert and Update, so callers get no
		/// int result from this path.
		/// </summary>
		public void Save(EntityData::ManufacturerPhotoData entity)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Save(entity);
			}
			catch (Exception ex)
			{
                throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Single-entity save with the connection index forwarded.
		/// </summary>
		public void Save(EntityData::ManufacturerPhotoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Batch save; the list is handed over unchanged.
		/// </summary>
		public void Save(EntityList<EntityData::ManufacturerPhotoData> list)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Save(list);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Batch save with the connection index passed through as given.
		/// </summary>
		public void Save(EntityList<EntityData::ManufacturerPhotoData> list, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        #endregion

		#region Get

		/// <summary>
		/// Returns the EntityList produced by the rules layer directly; the facade neither copies
		/// nor filters it.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> GetAll()
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetAll();
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// GetAll with the connection index forwarded unchanged.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The isOrderBy flag and context string reach the rules layer untouched; this class gives
		/// neither any meaning.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> GetAll( bool isOrderBy, string context )
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetAll(isOrderBy, context);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same as the flag-and-context form above, with the connection index added.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The orderBy and sqlText strings are forwarded verbatim, with no escaping or validation
		/// at this level.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> GetAll( string orderBy, string sqlText )
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// String-ordering form with the connection index forwarded.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The where clause is passed on as raw text; nothing here inspects or alters it before the
		/// rules layer uses it.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> Get(string whereClause)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Get(whereClause);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Filtered query with the connection index forwarded unchanged.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Combines the raw where clause with the flag-and-context ordering pair, all forwarded
		/// unchanged.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same as the form above, with the connection index passed through.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Where clause, orderBy and sqlText all go to the rules layer verbatim.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> Get( string whereClause, string orderBy, string sqlText )
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Three-string query with the connection index forwarded as given.
		/// </summary>
		public EntityList<EntityData::ManufacturerPhotoData> Get( string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Returns the single record the rules layer yields for the key; whatever it returns when
		/// no row matches reaches the caller as is, since no null check is done here.
		/// </summary>
		public EntityData::ManufacturerPhotoData GetByPrimaryKey(string manuphotono)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetByPrimaryKey(manuphotono);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Key lookup with the connection index forwarded unchanged.
		/// </summary>
		public EntityData::ManufacturerPhotoData GetByPrimaryKey(string manuphotono, int? otherConnectionStringIndex)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetByPrimaryKey(manuphotono, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The extra sqlText is forwarded alongside the key without change; its use is decided in
		/// the rules layer.
		/// </summary>
		public EntityData::ManufacturerPhotoData GetByPrimaryKey(string manuphotono, string sqlText)
		{
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetByPrimaryKey(manuphotono, sqlText);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Key lookup with both sqlText and the connection index passed straight through.
		/// </summary>
		public EntityData::ManufacturerPhotoData GetByPrimaryKey(string manuphotono, string sqlText, int? otherConnectionStringIndex)
        {
			try
			{
			    IBusinessRules::IManufacturerPhotoRules rules = new BusinessRules::ManufacturerPhotoRules();
				return rules.GetByPrimaryKey(manuphotono, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
        }
		#endregion
	}
}
