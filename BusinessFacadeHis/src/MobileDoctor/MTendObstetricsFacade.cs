/*
 * Exposes create, update, delete, save and query operations for MTendObstetricsData records by
 * forwarding each call to a fresh MTendObstetricsRules instance through the IMTendObstetricsRules
 * interface. Every public method has the same shape. It constructs the rules object, passes the
 * arguments through unchanged and returns the result as is. Any exception becomes a LogonException
 * with the same message and the original as InnerException. Each operation comes in pairs, one
 * form taking an extra nullable otherConnectionStringIndex that goes straight to the rules layer.
 * The facade has no fields, so calls share no state and may be made in any order.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.MobileDoctor;
using BusinessRules.His.MobileDoctor;
using EntityData.His.MobileDoctor;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.MobileDoctor
{
	/// <summary>
	/// Holds no state of its own; everything about storage and queries lives behind
	/// IMTendObstetricsRules.
	/// </summary>
	public class MTendObstetricsFacade : BusinessFacadeBase
	{
		/// <summary>
		/// Returns the integer from rules.Insert without inspecting it, so its meaning is set by
		/// the rules layer.
		/// </summary>
		public int Insert( MTendObstetricsData entity )
		{
			try
			{
				// A new rules object per call means nothing carries over between facade calls;
				// every method below repeats this pattern.
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Insert( entity );

			}
			catch( Exception ex )
			{
				// Catches every exception type, including a LogonException thrown deeper down,
				// which then ends up nested one level further. For example, a failure raised with
				// message "X" reaches the caller as a LogonException whose Message is "X" and
				// whose InnerException is the original, so its type and stack trace stay reachable
				// there.
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// The nullable index is forwarded untouched, null included; how a null or out of range
		/// value maps to a connection is decided in the rules layer.
		/// </summary>
		public int Insert( MTendObstetricsData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Insert( entity, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// The list forms return nothing, so callers get no affected-row count. A failure surfaces
		/// only as the wrapped exception, and the facade itself opens no transaction around the
		/// items.
		/// </summary>
		public void Insert( EntityList<MTendObstetricsData> list )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Insert( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}

		}

		public void Insert( EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Insert( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}

		}

		/// <summary>
		/// The count comes straight from rules.Update with no check that a row changed; a zero
		/// result is handed back rather than raised as an error.
		/// </summary>
		public int Update( MTendObstetricsData entity )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Update( entity );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public int Update( MTendObstetricsData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Update( entity, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// One rules call handles the whole list; the facade does not loop over the items itself.
		/// </summary>
		public void Update( EntityList<MTendObstetricsData> list )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Update( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}

		}

		public void Update( EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Update( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}

		}

		/// <summary>
		/// Deletes by the string key tendid, the same key GetByPrimaryKey takes; a null or empty
		/// key is passed on without checking.
		/// </summary>
		public int Delete( string tendid )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Delete( tendid );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public int Delete( string tendid, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Delete( tendid, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Takes the whole entity instead of its key; which of its values identify the row is
		/// decided by rules.Delete.
		/// </summary>
		public int Delete( MTendObstetricsData entity )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Delete( entity );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public int Delete( MTendObstetricsData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Delete( entity, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Delete( EntityList<MTendObstetricsData> list )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Delete( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Delete( EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Delete( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Save returns nothing, unlike Insert and Update, so a caller needing a count must call
		/// those instead; whether a save inserts or updates is decided in the rules layer.
		/// </summary>
		public void Save( MTendObstetricsData entity )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Save( entity );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Save( MTendObstetricsData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Save( entity, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Save( EntityList<MTendObstetricsData> list )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Save( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Save( EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				rules.Save( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Returns the list object the rules layer produced, unfiltered and unsorted by the facade.
		/// </summary>
		public EntityList<MTendObstetricsData> GetAll()
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetAll();

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<MTendObstetricsData> GetAll( int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetAll( otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// GetAll(bool, string) and GetAll(string, string) differ only in the first parameter type,
		/// so passing true or false selects this form, while a string or a null literal selects the
		/// orderBy/sqlText form.
		/// </summary>
		public EntityList<MTendObstetricsData> GetAll( bool isOrderBy, string context )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetAll( isOrderBy, context );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<MTendObstetricsData> GetAll( bool isOrderBy, string context, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetAll( isOrderBy, context, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}

		}

		/// <summary>
		/// orderBy and sqlText are forwarded as raw strings; how they are combined into the query
		/// is up to the rules layer.
		/// </summary>
		public EntityList<MTendObstetricsData> GetAll( string orderBy, string sqlText )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetAll( orderBy, sqlText );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<MTendObstetricsData> GetAll( string orderBy, string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetAll( orderBy, sqlText, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// whereClause reaches the rules layer unchanged, so it must already be in the form
		/// rules.Get expects; the facade adds no validation.
		/// </summary>
		public EntityList<MTendObstetricsData> Get( string whereClause )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Get( whereClause );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<MTendObstetricsData> Get( string whereClause, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Get( whereClause, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Mirrors GetAll(bool, string) with a where clause placed in front of the
		/// isOrderBy/context pair.
		/// </summary>
		public EntityList<MTendObstetricsData> Get( string whereClause, bool isOrderBy, string context )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Get( whereClause, isOrderBy, context );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<MTendObstetricsData> Get( string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Get( whereClause, isOrderBy, context, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// As with GetAll, a null literal as the second argument picks this string overload rather
		/// than the bool one.
		/// </summary>
		public EntityList<MTendObstetricsData> Get( string whereClause, string orderBy, string sqlText )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Get( whereClause, orderBy, sqlText );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<MTendObstetricsData> Get( string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.Get( whereClause, orderBy, sqlText, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Returns whatever single record rules.GetByPrimaryKey yields for the key, with no
		/// facade-side handling of a missing row.
		/// </summary>
		public MTendObstetricsData GetByPrimaryKey( string tendid )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetByPrimaryKey( tendid );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public MTendObstetricsData GetByPrimaryKey( string tendid, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetByPrimaryKey( tendid, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// A literal null as the second argument does not compile, because null converts to both
		/// string and int? and neither overload wins; cast it, as (string)null or (int?)null, to
		/// choose this form or the connection index form above.
		/// </summary>
		public MTendObstetricsData GetByPrimaryKey( string tendid, string sqlText )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetByPrimaryKey( tendid, sqlText );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Combines a custom sqlText with a connection index, forwarding both in the order the
		/// rules method takes them.
		/// </summary>
		public MTendObstetricsData GetByPrimaryKey( string tendid, string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IMTendObstetricsRules rules = new MTendObstetricsRules();
				return rules.GetByPrimaryKey( tendid, sqlText, otherConnectionStringIndex );

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

	}
}
