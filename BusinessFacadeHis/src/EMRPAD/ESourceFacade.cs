/*
 * Exposes create, update, delete, save and query operations for ESourceData records by forwarding
 * each call to a new ESourceRules object through the IESourceRules interface. Each method makes
 * its own rules object, so the class holds no state and calls need no set order. Every overload
 * comes in two forms, one of which also takes a nullable otherConnectionStringIndex that is handed
 * on unchanged to the rules layer. Any exception thrown on the way, even by the rules constructor,
 * is rethrown as a Sylatro LogonException carrying the original message and the original exception
 * as its inner exception.
 */
using SystemFramework.NewCommon;
using EntityData.His;
using EntityData.His.EMRPAD;
using IBusinessRules.His;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His;
using BusinessRules.His.EMRPAD;


namespace BusinessFacade.His.EMRPAD
{
/// <summary>
/// Declares no fields of its own, so callers on different threads share nothing held here; what the
/// rules layer shares is not decided in this class.
/// </summary>
public  class ESourceFacade : BusinessFacadeBase
	{
		#region 插入

		/// <summary>
		/// Returns the rules layer's integer result as is; this class neither checks it nor turns
		/// it into an error.
		/// </summary>
		public int Insert(ESourceData entity)
		{
			try
			{
				// A new rules object is made on each call rather than kept in a field, so no
				// connection or cache outlives the call at this level.
				IESourceRules rules =
                    new ESourceRules();
				return rules.Insert(entity);
			}
			catch(System.Exception ex)
			{
				// Keeping ex as the inner exception preserves the original type and stack trace;
				// callers must look at InnerException to tell a database fault from a validation
				// fault, since the outer type is the same for both.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The nullable index is passed through without checks; whether null means a default
		/// connection is settled in ESourceRules.
		/// </summary>
		public int Insert(ESourceData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                   new ESourceRules();
				return rules.Insert(entity,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Batch insert returns void, so any count the rules layer works out is not given back to
		/// the caller.
		/// </summary>
		public void Insert(EntityList<ESourceData> list)
		{
			try
			{
				IESourceRules rules =
					new ESourceRules();
				 rules.Insert(list);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// A failure part way through the list reaches the caller only as a LogonException; whether
		/// earlier rows stay written depends on the rules layer.
		/// </summary>
		public void Insert(EntityList<ESourceData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
					new ESourceRules();
				rules.Insert(list,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 更新

		/// <summary>
		/// Forwards the whole entity; which columns are written and how the row is matched are both
		/// set by ESourceRules.
		/// </summary>
		public int Update(ESourceData entity)
		{

			 try
			 {
				IESourceRules rules =
                    new ESourceRules();
                    return rules.Update(entity);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		/// <summary>
		/// Same as the single-entity update, with the connection index added.
		/// </summary>
		public int Update(ESourceData entity,int? otherConnectionStringIndex)
		{

			 try
			 {
				IESourceRules rules =
                    new ESourceRules();
				 return rules.Update(entity,otherConnectionStringIndex);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}


		/// <summary>
		/// List update gives no per-row result, only success or an exception.
		/// </summary>
		public void Update(EntityList<ESourceData> list)
		{
			 try
			 {
				 IESourceRules rules =
                     new ESourceRules();
				 rules.Update(list);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		/// <summary>
		/// Same as the list update, with the connection index added.
		/// </summary>
		public void Update(EntityList<ESourceData> list,int? otherConnectionStringIndex)
		{
			 try
			 {
				 IESourceRules rules =
                     new ESourceRules();
				 rules.Update(list,otherConnectionStringIndex);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}
		#endregion

		#region 删除

		/// <summary>
		/// Both key parts are plain strings, so swapping gradeid and padnameid still compiles; the
		/// order must match the rules method's parameters.
		/// </summary>
		public int Delete(string  gradeid, string  padnameid)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.Delete(gradeid,padnameid);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		/// <summary>
		/// Same key order as the two-argument delete, with the index last.
		/// </summary>
		public int Delete(string  gradeid, string  padnameid,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.Delete(gradeid,padnameid,otherConnectionStringIndex);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		/// <summary>
		/// Deletes by a whole entity rather than by key strings; the rules layer decides which
		/// fields identify the row.
		/// </summary>
		public int Delete(ESourceData entity)
		{
			try
			{
				IESourceRules rules =
                   new ESourceRules();
				 return rules.Delete(entity);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		public int Delete(ESourceData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
                 return rules.Delete(entity,otherConnectionStringIndex);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		/// <summary>
		/// List delete returns nothing, so the caller cannot learn how many rows were removed.
		/// </summary>
		public void Delete(EntityList<ESourceData> list)
		{
			 try
			 {
				 IESourceRules rules =
                     new ESourceRules();
				 rules.Delete(list);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}

		public void Delete(EntityList<ESourceData> list,int? otherConnectionStringIndex)
		{
			 try
			 {
				 IESourceRules rules =
                     new ESourceRules();
				 rules.Delete(list,otherConnectionStringIndex);
			 }
			 catch(System.Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		}
		#endregion

		#region 保存

		/// <summary>
		/// Save leaves the choice between insert and update to ESourceRules; this method only
		/// forwards the entity and wraps errors.
		/// </summary>
		public void Save(ESourceData entity)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				 rules.Save(entity);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        public void Save(ESourceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IESourceRules rules =
                    new ESourceRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Batch form of Save with the same exception wrapping.
		/// </summary>
		public void Save(EntityList<ESourceData> list)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				rules.Save(list);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void Save(EntityList<ESourceData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				rules.Save(list,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 查询

		/// <summary>
		/// Returns whatever list the rules layer builds; an empty result is not turned into null or
		/// an error here.
		/// </summary>
		public EntityList<ESourceData> GetAll()
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.GetAll();
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public EntityList<ESourceData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The bool and string are passed on as they are; how context is used for ordering is
		/// defined in ESourceRules.
		/// </summary>
		public EntityList<ESourceData> GetAll(bool isOrderBy,string context)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.GetAll(isOrderBy,context);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public EntityList<ESourceData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Chosen over the bool overload by the type of the first argument: GetAll("x", s) binds
        /// here, GetAll(true, s) binds to the bool form.
        /// </summary>
        public EntityList<ESourceData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IESourceRules rules =
                    new ESourceRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<ESourceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IESourceRules rules =
                    new ESourceRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// whereClause reaches the rules layer unchanged, with no parsing or escaping in this
		/// class.
		/// </summary>
		public EntityList<ESourceData> Get(string whereClause)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.Get(whereClause);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public EntityList<ESourceData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.Get(whereClause,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Combines the filter with the bool-and-context ordering form.
		/// </summary>
		public EntityList<ESourceData> Get(string whereClause,bool isOrderBy,string context)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.Get(whereClause,isOrderBy,context);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public EntityList<ESourceData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        /// <summary>
        /// Chosen over Get(string, bool, string) by the second argument's type, so a literal true
        /// or false selects the other overload.
        /// </summary>
        public EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IESourceRules rules =
                    new ESourceRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Four-argument form with the connection index last, matching the rules signature.
        /// </summary>
        public EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IESourceRules rules =
                    new ESourceRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Passes on whatever the rules layer returns for a missing key; this method adds no null
		/// check.
		/// </summary>
		public ESourceData GetByPrimaryKey(string  gradeid, string  padnameid)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.GetByPrimaryKey(gradeid,padnameid);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public ESourceData GetByPrimaryKey(string  gradeid, string  padnameid,int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
				return rules.GetByPrimaryKey(gradeid,padnameid,otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Calling GetByPrimaryKey(a, b, null) does not compile, because null converts equally well
        /// to string sqlText and to int? otherConnectionStringIndex; callers must cast null to pick
        /// one.
        /// </summary>
        public ESourceData GetByPrimaryKey(string gradeid, string padnameid, string sqlText)
        {
            try
            {
                IESourceRules rules =
                    new ESourceRules();
                return rules.GetByPrimaryKey(gradeid, padnameid, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes both sqlText and the connection index, so the three-argument null ambiguity does
        /// not arise here.
        /// </summary>
        public ESourceData GetByPrimaryKey(string gradeid, string padnameid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IESourceRules rules =
                    new ESourceRules();
                return rules.GetByPrimaryKey(gradeid, padnameid, sqlText, otherConnectionStringIndex);
			}
			catch(System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

	}
}
