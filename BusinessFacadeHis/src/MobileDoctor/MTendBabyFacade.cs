using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Web;


using System.Security.Cryptography;

using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

using EntityData.His.MobileDoctor;
using BusinessRules.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;
namespace BusinessFacade.His.MobileDoctor
{
	/**
	<summary>
	MTendBabyData Business Facade
	</summary>
	*/
	public class MTendBabyFacade: BusinessFacadeBase
	{
		/// <summary>
		/// The constructor sets nothing; every method creates its own rules object, so there is no
		/// state to set up here.
		/// </summary>
		public MTendBabyFacade()
		{
		}
		/// <summary>
		/// Returns whatever int the rules layer returns for one record; this facade does not check
		/// or change it.
		/// </summary>
		public int Insert(MTendBabyData entity)
		{
			try
			{
				// A new MTendBabyRules is built on every call and nothing is stored on the facade,
				// so one facade instance can be shared and each call stands alone.
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Insert(entity);
			}
            catch (Exception ex)
			{
				// Every exception from the rules layer is rethrown as LogonException, even when it
				// has nothing to do with logging on; callers must catch LogonException and read
				// InnerException to learn the real cause, because the original type is not kept.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// A null otherConnectionStringIndex is handed on unchanged; whether null means the default
		/// connection is decided by the rules layer, not here.
		/// </summary>
		public int Insert(MTendBabyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Insert(entity, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The batch overloads return nothing, so a caller gets no count back and learns of a
		/// failure only through the LogonException.
		/// </summary>
		public void Insert(EntityList<MTendBabyData> list)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Insert(list);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Same batch insert as above, but run against the connection chosen by
		/// otherConnectionStringIndex.
		/// </summary>
		public void Insert(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Insert(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Update a {MTendBabyData{ Entity.
		</summary>
		<param name = "entity" >The entity</param>
		<return>Result</return>
		*/
		public int Update(MTendBabyData entity)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Update(entity);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Update a {MTendBabyData{ Entity, and specify DatabaseConnectionString.
		</summary>
		<param name = "entity" >The entity</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>Result</return>
		*/
		public int Update(MTendBabyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Batch update with no result; any failure surfaces as LogonException wrapping the
        /// original error.
        /// </summary>
        public void Update(EntityList<MTendBabyData> list)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Update(list);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same batch update, aimed at the connection picked by otherConnectionStringIndex.
        /// </summary>
        public void Update(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Update(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Delete {MTendBabyData{ Entity by primary keys.
		</summary>
		<param name = "tendid" >Primary key: tendid</param>
		<return>Result</return>
		*/
        public int Delete(string tendid)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				// Returns the rules layer's int result for the delete; whether a missing tendid
				// gives zero or an error is decided there.
				return rules.Delete(tendid);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Delete {MTendBabyData{ Entity by primary keys and specify DatabaseConnectionString.
		</summary>
		<param name = "tendid" >Primary key: tendid</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>Result</return>
		*/
        public int Delete(string tendid, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Delete(tendid, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes by a whole record instead of by tendid; which fields the rules layer uses to
		/// find the row is not decided here.
		/// </summary>
		public int Delete(MTendBabyData entity)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Delete(entity);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same as the record delete above, with a chosen connection.
		/// </summary>
		public int Delete(MTendBabyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Batch delete with no result value; errors come back only as LogonException.
        /// </summary>
        public void Delete(EntityList<MTendBabyData> list)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Delete(list);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same batch delete against the connection picked by otherConnectionStringIndex.
        /// </summary>
        public void Delete(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Save passes the record to the rules layer and returns nothing; whether it inserts or
		/// updates is left to that layer.
		/// </summary>
		public void Save(MTendBabyData entity)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Save(entity);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Same single-record save with a chosen connection.
		/// </summary>
		public void Save(MTendBabyData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Saves a whole list in one call; as with the other batch calls, there is no count and no
        /// partial result.
        /// </summary>
        public void Save(EntityList<MTendBabyData> list)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Save(list);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same list save, run on the connection picked by otherConnectionStringIndex.
        /// </summary>
        public void Save(EntityList<MTendBabyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				rules.Save(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/**
		<summary>
		Get all {MTendBabyData{ Entity.
		</summary>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> GetAll()
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetAll();
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get all {MTendBabyData{ Entity, and specify DatabaseConnectionString.
		</summary>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get all {MTendBabyData{ Entity.
		</summary>
		<param name = "isOrderBy" >If it is true, a define order by will be appended in where clause.</param>
		<param name = "context" >Defines the order by clause context.</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> GetAll(bool isOrderBy, String context)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetAll(isOrderBy, context);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get all {MTendBabyData{ Entity, and specify DatabaseConnectionString.
		</summary>
		<param name = "isOrderBy" >If it is true, a define order by will be appended in where clause.</param>
		<param name = "context" >Defines the order by clause context.</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> GetAll(bool isOrderBy, String context, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get all {MTendBabyData{ Entity.
		</summary>
		<param name = "orderBy" >The key for sort.</param>
		<param name = "sqlText" >The sql template for Paging Query.</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> GetAll(String orderBy, String sqlText)
		{
			// orderBy and sqlText go to the rules layer as they are, with no checking here;
			// sqlText is a paging template, so the caller must pass one in the form the rules
			// layer expects.
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetAll(orderBy, sqlText);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get all {MTendBabyData{ Entity, and specify DatabaseConnectionString.
		</summary>
		<param name = "orderBy" >The key for sort.</param>
		<param name = "sqlText" >The sql template for Paging Query.</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by specified where condition.
		</summary>
		<param name = "whereClause" >The SQL where condition.</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> Get(String whereClause)
		{
			// whereClause is passed on as raw SQL text with no escaping in this facade, so callers
			// must build it with care.
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Get(whereClause);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by specified where condition, and specify DatabaseConnectionString.
		</summary>
		<param name = "whereClause" >The SQL where condition.</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> Get(String whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by specified where condition other than primary key.
		</summary>
		<param name = "whereClause" >The where condition.</param>
		<param name = "isOrderBy" >If it is true, a define order by will be appended in where clause.</param>
		<param name = "context" >Defines the order by clause context.</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> Get(String whereClause, bool isOrderBy, String context)
		{
			// isOrderBy and context are passed on unchanged; this facade adds no default ordering
			// when isOrderBy is false.
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by specified where condition other than primary key, and specify DatabaseConnectionString.
		</summary>
		<param name = "whereClause" >The where condition.</param>
		<param name = "isOrderBy" >If it is true, a define order by will be appended in where clause.</param>
		<param name = "context" >Defines the order by clause context.</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> Get(String whereClause, bool isOrderBy, String context, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity.
		</summary>
		<param name = "whereClause" >The SQL where condition.</param>
		<param name = "orderBy" >The key for sort.</param>
		<param name = "sqlText" >The sql template for Paging Query.</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> Get(String whereClause, String orderBy, String sqlText)
		{
			// The where text, sort key and paging template are all passed on untouched; any
			// mismatch between them shows up only as a wrapped database error.
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity, and specify DatabaseConnectionString.
		</summary>
		<param name = "whereClause" >The SQL where condition.</param>
		<param name = "orderBy" >The key for sort.</param>
		<param name = "sqlText" >The sql template for Paging Query.</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>EntityList</return>
		*/
		public EntityList<MTendBabyData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/**
		<summary>
		Get {MTendBabyData{ Entity by primary keys.
		</summary>
		<param name = "tendid" >Primary key: tendid</param>
		<return>Entity</return>
		*/
		public MTendBabyData GetByPrimaryKey(string tendid)
		{
			// What comes back when no record has this tendid depends on the rules layer; this
			// method adds no null check.
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetByPrimaryKey(tendid);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by primary keys, and specify DatabaseConnectionString.
		</summary>
		<param name = "tendid" >Primary key: tendid</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>Entity</return>
		*/
		public MTendBabyData GetByPrimaryKey(string tendid, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetByPrimaryKey(tendid, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by primary keys.
		</summary>
		<param name = "tendid" >Primary key: tendid</param>
		<param name = "sqlText" >The sql template for select one entity by primary keys.</param>
		<return>Entity</return>
		*/
		public MTendBabyData GetByPrimaryKey(string tendid, String sqlText)
		{
			// This overload takes a custom select template for the single-row lookup, so the
			// caller must pass one the rules layer can fill with tendid.
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetByPrimaryKey(tendid, sqlText);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/**
		<summary>
		Get {MTendBabyData{ Entity by primary keys, and specify DatabaseConnectionString.
		</summary>
		<param name = "tendid" >Primary key: tendid</param>
		<param name = "sqlText" >The sql template for select one entity by primary keys.</param>
		<param name = "otherConnectionStringIndex" >The DatabaseConnectionString Index</param>
		<return>Entity</return>
		*/
		public MTendBabyData GetByPrimaryKey(string tendid, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendBabyRules rules = new MTendBabyRules();
				return rules.GetByPrimaryKey(tendid, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}

}
