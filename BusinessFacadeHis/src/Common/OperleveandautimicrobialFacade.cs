/*
 * Forwards create, change, delete, save and query requests for OperleveandautimicrobialData
 * entities to OperleveandautimicrobialRules, and adds only error wrapping. Each public method
 * builds a fresh rules object, passes its arguments through unchanged and returns whatever the
 * rules return. As a result, no state is shared between calls and they may be made in any order.
 * Every method except GetInit and GetCodeDetail comes in a pair: one form leaves the connection
 * choice to the rules, and the other also passes a nullable otherConnectionStringIndex. Any
 * exception from the rules is caught and rethrown as a LogonException carrying the original
 * message and the original exception.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Declares no fields. Every method creates its own rules object, so nothing carries over from
	/// one call to the next.
	/// </summary>
	public class OperleveandautimicrobialFacade : BusinessFacadeBase
	{
		#region 插入
		/// <summary>
		/// Returns the rules' int unchanged. The facade checks nothing on entity, so a null or
		/// incomplete entity reaches the rules as is, and whatever the rules throw for it comes
		/// back as a LogonException.
		/// </summary>
		public int Insert( OperleveandautimicrobialData entity )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Insert( entity );
			}
			catch( Exception ex )
			{
				// Catching Exception also catches a LogonException raised inside the rules, which
				// is then wrapped a second time. The caller therefore finds the rules' exception
				// under InnerException rather than at the top, and the same holds for every catch
				// block in this class.
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Same as the single-entity Insert but also hands otherConnectionStringIndex to the rules.
		/// How a null index is treated is decided there, not here.
		/// </summary>
		public int Insert( OperleveandautimicrobialData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Insert( entity, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// The batch form returns nothing, so the caller gets no row count and learns of a failure
		/// only through the LogonException.
		/// </summary>
		public void Insert( EntityList<OperleveandautimicrobialData> list )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Insert( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Insert( EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Insert( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion

		#region 修改
		/// <summary>
		/// Mirrors Insert: the int from the rules is returned untouched, with no reinterpretation
		/// here.
		/// </summary>
		public int Update( OperleveandautimicrobialData entity )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Update( entity );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public int Update( OperleveandautimicrobialData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Update( entity, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// The batch update, like the batch insert, reports nothing back and forwards the list
		/// without checking it for null or emptiness.
		/// </summary>
		public void Update( EntityList<OperleveandautimicrobialData> list )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Update( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Update( EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Update( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion

		#region 删除
		/// <summary>
		/// Deletes by the same leechdomdetailno string key that GetByPrimaryKey takes, passed
		/// through without trimming or validation.
		/// </summary>
		public int Delete( string leechdomdetailno )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Delete( leechdomdetailno );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public int Delete( string leechdomdetailno, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Delete( leechdomdetailno, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Deletes by a whole entity. Which of its fields the rules use to find the row is decided
		/// in the rules, not here.
		/// </summary>
		public int Delete( OperleveandautimicrobialData entity )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Delete( entity );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public int Delete( OperleveandautimicrobialData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Delete( entity, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// The list is forwarded as one call, so whether the deletes succeed or fail together
		/// depends entirely on the rules.
		/// </summary>
		public void Delete( EntityList<OperleveandautimicrobialData> list )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Delete( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Delete( EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Delete( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion

		#region 保存
		/// <summary>
		/// Unlike Insert and Update, Save returns nothing. Whatever it decides for each entity
		/// happens in the rules.
		/// </summary>
		public void Save( OperleveandautimicrobialData entity )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Save( entity );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Save( OperleveandautimicrobialData entity, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Save( entity, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Save( EntityList<OperleveandautimicrobialData> list )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Save( list );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void Save( EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.Save( list, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion

		#region 查询
		#region GetAll
		/// <summary>
		/// The EntityList from the rules is returned directly. An empty result is passed back as
		/// the rules produced it, not replaced with null or the reverse.
		/// </summary>
		public EntityList<OperleveandautimicrobialData> GetAll()
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetAll();
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<OperleveandautimicrobialData> GetAll( int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetAll( otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Taking a bool first keeps this overload distinct from GetAll(string, string). For
		/// example, GetAll(null, "x") binds to the string overload, because null cannot convert to
		/// bool.
		/// </summary>
		public EntityList<OperleveandautimicrobialData> GetAll( bool isOrderBy, string context )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetAll( isOrderBy, context );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<OperleveandautimicrobialData> GetAll( bool isOrderBy, string context, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetAll( isOrderBy, context, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// orderBy and sqlText are handed to the rules verbatim. The facade neither builds nor
		/// inspects them, so their text must already suit the rules layer.
		/// </summary>
		public EntityList<OperleveandautimicrobialData> GetAll( string orderBy, string sqlText )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetAll( orderBy, sqlText );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<OperleveandautimicrobialData> GetAll( string orderBy, string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetAll( orderBy, sqlText, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion

		#region Get
		/// <summary>
		/// whereClause is passed unchanged, so its syntax must already be what the rules expect.
		/// </summary>
		public EntityList<OperleveandautimicrobialData> Get( string whereClause )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Get( whereClause );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<OperleveandautimicrobialData> Get( string whereClause, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Get( whereClause, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// The Get overloads mirror the GetAll overloads, with the where clause added as the first
		/// argument.
		/// </summary>
		public EntityList<OperleveandautimicrobialData> Get( string whereClause, bool isOrderBy, string context )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Get( whereClause, isOrderBy, context );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<OperleveandautimicrobialData> Get( string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Get( whereClause, isOrderBy, context, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// As with GetAll, null in orderBy binds here rather than to the bool form, since null
		/// cannot convert to bool.
		/// </summary>
		public EntityList<OperleveandautimicrobialData> Get( string whereClause, string orderBy, string sqlText )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Get( whereClause, orderBy, sqlText );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public EntityList<OperleveandautimicrobialData> Get( string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.Get( whereClause, orderBy, sqlText, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion

		#region GetByPrimaryKey
		/// <summary>
		/// Returns a single entity. What comes back when no row matches is the rules' result,
		/// returned untouched.
		/// </summary>
		public OperleveandautimicrobialData GetByPrimaryKey( string leechdomdetailno )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetByPrimaryKey( leechdomdetailno );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		public OperleveandautimicrobialData GetByPrimaryKey( string leechdomdetailno, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetByPrimaryKey( leechdomdetailno, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// GetByPrimaryKey(key, null) does not compile, because null fits both string sqlText and
		/// int? otherConnectionStringIndex with neither conversion better. Cast the null, as
		/// (string)null or (int?)null, to pick an overload.
		/// </summary>
		public OperleveandautimicrobialData GetByPrimaryKey( string leechdomdetailno, string sqlText )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetByPrimaryKey( leechdomdetailno, sqlText );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public OperleveandautimicrobialData GetByPrimaryKey( string leechdomdetailno, string sqlText, int? otherConnectionStringIndex )
		{
			try
			{
				IOperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetByPrimaryKey( leechdomdetailno, sqlText, otherConnectionStringIndex );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		#endregion
		#endregion
		public void GetInit()
		{
			try
			{
				// The local is typed as the concrete OperleveandautimicrobialRules rather than the
				// interface, so this call binds to the class's own member. Retyping it to
				// IOperleveandautimicrobialRules would need that interface to declare GetInit as
				// well.
				OperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				rule.GetInit();
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}

		}
		/// <summary>
		/// 首关键字得到下拉列表
		/// </summary>
		/// <param name="text">关键字</param>
		/// <param name="combox">下拉框名称</param>
		/// <returns>实体列表</returns>
		public EntityList<OperleveandautimicrobialData> GetCodeDetail( string text, string combox )
		{
			try
			{
				// As in GetInit, the concrete class is used directly. text and combox are
				// forwarded as given, and the rules' list is returned unchanged.
				OperleveandautimicrobialRules rule = new OperleveandautimicrobialRules();
				return rule.GetCodeDetail( text, combox );
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
	}
}
