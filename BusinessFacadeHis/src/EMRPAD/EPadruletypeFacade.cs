/*
 * Passes create, update, delete, save and query calls for EPadruletypeData records to a
 * BusinessRules.His.EMRPAD.EPadruletypeRules object through the IEPadruletypeRules interface, and
 * returns its results unchanged. Each public method builds a fresh rules object inside its own try
 * block, makes one call with the same arguments, and discards the object, so the facade keeps no
 * state between calls and calls need no set order. Any exception, including one from the rules
 * constructor, comes back out as a Sylatro.ExceptionManagement.LogonException. Most operations
 * come as a pair: one without, and one with a trailing nullable otherConnectionStringIndex that is
 * handed on as it is.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;


namespace BusinessFacade.His.EMRPAD
{
	/// <summary>
	/// Declares no fields, so one instance can serve any number of calls. The methods shown use
	/// nothing from the inherited base class.
	/// </summary>
	public class EPadruletypeFacade :SystemFramework.NewCommon.BusinessFacadeBase
	{
        /// <summary>
        /// Returns whatever int the rules Insert gives back for one entity. This method neither
        /// reads nor changes the entity before handing it on.
        /// </summary>
        public int Insert(EntityData.His.EMRPAD.EPadruletypeData entity)
		{
			try
			{
                // The rules object is created inside the try so that a failure while building it
                // is wrapped like a failure in the call itself. Each method repeats this line, so
                // a call never reuses an earlier rules instance.
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Insert(entity);
			}
			catch(System.Exception exc)
			{
				// Whatever its original type, the exception keeps its Message and becomes the
				// InnerException of the new LogonException. Callers that catch a specific
				// exception type must look at InnerException to find it. An exception that is
				// already a LogonException is wrapped again.
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The same as the one-argument Insert, except that otherConnectionStringIndex, which may
		/// be null, goes to the rules overload that takes it. Any meaning of the value is decided
		/// there, not here.
		/// </summary>
		public int Insert(EntityData.His.EMRPAD.EPadruletypeData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Insert(entity, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Hands the whole list to the rules object in one call and returns nothing, so the caller
		/// gets no count of rows written. Empty and null lists are not checked here and go through
		/// as they are.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Insert(list);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The list form with otherConnectionStringIndex passed through. If the rules call throws
		/// partway through the list, the caller sees only the wrapped exception.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Insert(list, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Returns the rules Update result for one entity. The key fields carried inside the entity
		/// are not checked here.
		/// </summary>
		public int Update(EntityData.His.EMRPAD.EPadruletypeData entity)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Update(entity);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The single-entity Update, with otherConnectionStringIndex handed on as is.
		/// </summary>
		public int Update(EntityData.His.EMRPAD.EPadruletypeData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Update(entity,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Updates a list through a single rules call. As with the list Insert, no result reaches
		/// the caller.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Update(list);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The list Update with the extra index argument. Like every list operation, it returns
		/// void.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Update(list, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}


		/// <summary>
		/// The three strings passed here form the same key that GetByPrimaryKey takes, in the same
		/// order. All three are strings, so the compiler will not catch a swap. For example,
		/// Delete("x", "y", "z") calls the rules Delete with elementname "x", padruletypeid "y" and
		/// padtypeid "z".
		/// </summary>
		public int Delete(string elementname, string padruletypeid, string padtypeid)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				// The int returned comes straight from the rules Delete. This method adds nothing
				// to it and takes nothing from it.
				return objIRules.Delete(elementname, padruletypeid, padtypeid);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The key-based Delete, with otherConnectionStringIndex appended as the fourth argument to
		/// the rules call.
		/// </summary>
		public int Delete(string elementname, string padruletypeid, string padtypeid, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Delete(elementname, padruletypeid, padtypeid,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Deletes using an entity object instead of separate key strings. Which fields identify
		/// the row is decided by the rules object.
		/// </summary>
		public int Delete(EntityData.His.EMRPAD.EPadruletypeData entity)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Delete(entity);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The entity Delete, with the index argument passed on.
		/// </summary>
		public int Delete(EntityData.His.EMRPAD.EPadruletypeData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.Delete(entity,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Deletes each entity in the list through a single rules call, with no return value.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Delete(list);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The list Delete, with otherConnectionStringIndex passed through.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Delete(list,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Save returns void, unlike Insert and Update. A caller that needs a count must call one
		/// of those instead. The entity reaches the rules Save without any check.
		/// </summary>
		public void Save(EntityData.His.EMRPAD.EPadruletypeData entity)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Save(entity);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The single-entity Save, with the index handed on.
		/// </summary>
		public void Save(EntityData.His.EMRPAD.EPadruletypeData entity, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Save(entity,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Saves a list through one rules call. An empty or null list is not treated specially
		/// here.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Save(list);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The list Save, with otherConnectionStringIndex passed on.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> list, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				objIRules.Save(list,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}


		/// <summary>
		/// Returns the rules GetAll list as given. Its order and any filtering come from the rules
		/// object.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAll()
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAll();
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// GetAll with otherConnectionStringIndex. This is the only one-argument GetAll, so a null
		/// literal resolves to it.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAll(otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The isOrderBy flag and the context string are passed unchanged. This method gives them
		/// no meaning of its own.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAll(bool isOrderBy, string context)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAll(isOrderBy, context);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The same as the previous GetAll, with a third argument for the index.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The orderBy and sqlText strings go to the rules object exactly as received, with no
		/// checking or escaping here. The caller supplies their content.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAll(string orderBy, string sqlText)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAll(orderBy, sqlText);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The string form of GetAll, with otherConnectionStringIndex appended.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The whereClause string passes unchanged to the rules Get. Whatever the caller puts in it
		/// decides which records come back.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> Get(string whereClause)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.Get(whereClause);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Get with a where clause and an index. It is the only two-argument Get, so Get(w, null)
		/// compiles to this overload.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Combines the where clause with the isOrderBy and context pair used by GetAll. All three
		/// values go on in the order received.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.Get(whereClause, isOrderBy, context);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The three-argument Get above, with otherConnectionStringIndex added last.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The where clause, orderBy and sqlText are all strings passed without change, so their
		/// order must match the rules signature.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.Get(whereClause, orderBy, sqlText);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The all-strings Get, with the index passed on.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Returns a single entity for the three-part key used by Delete. What comes back when no
		/// row matches is decided by the rules object.
		/// </summary>
		public EntityData.His.EMRPAD.EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.GetByPrimaryKey(elementname, padruletypeid, padtypeid);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The key lookup with otherConnectionStringIndex. A call such as GetByPrimaryKey(a, b, c,
		/// null) will not compile, because null fits both this overload and the sqlText one and
		/// neither is preferred. Use a typed variable or a cast to choose one.
		/// </summary>
		public EntityData.His.EMRPAD.EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.GetByPrimaryKey(elementname, padruletypeid, padtypeid,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// The key lookup with an extra sqlText string handed to the rules object unchanged.
		/// </summary>
		public EntityData.His.EMRPAD.EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetByPrimaryKey(elementname, padruletypeid, padtypeid, sqlText);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// Key lookup with both sqlText and otherConnectionStringIndex. There is no way to pass
		/// only one of them as null without casting, for the reason given on the four-argument
		/// overload.
		/// </summary>
		public EntityData.His.EMRPAD.EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
				return objIRules.GetByPrimaryKey(elementname, padruletypeid, padtypeid,sqlText,otherConnectionStringIndex);
			}
			catch(System.Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
        /// <summary>
        /// Exists only with the index argument. The padtypeid string is passed unchanged, and the
        /// matching list comes back from the rules GetByPadTypeId.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetByPadTypeId(string padtypeid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetByPadTypeId(padtypeid, otherConnectionStringIndex);
            }
            catch (System.Exception exc)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// Like GetByPadTypeId, this has only a form with otherConnectionStringIndex. The list is
        /// returned exactly as the rules GetAllFullType builds it.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruletypeData> GetAllFullType(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.EMRPAD.IEPadruletypeRules objIRules = new BusinessRules.His.EMRPAD.EPadruletypeRules();
                return objIRules.GetAllFullType(otherConnectionStringIndex);
            }
            catch (System.Exception exc)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
            }
        }
	}
}
