/*
 * Forwards EMindicatorsTypeData operations to EMindicatorsTypeRules through
 * IEMindicatorsTypeRules. These are insert, delete, update and save for one entity or an
 * EntityList, and reads by GetAll, Get and GetByPrimaryKey. Nearly every operation comes in two
 * forms, one without and one with a nullable otherConnectionStringIndex that is passed on as
 * given, null included. Each call builds a new rules object, so the facade keeps no state between
 * calls. Single-entity writes return the rules' int, while list writes and Save return nothing;
 * write methods rethrow LogonException with only the message, whereas read methods keep the
 * original as inner exception.
 */
using System;

using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;


using EntityData.His;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class EMindicatorsTypeFacade : BusinessFacadeBase
    {	
		#region 新增实现客户端接口
		public	int Insert(EMindicatorsTypeData entity)
		{
			try {
				IEMindicatorsTypeRules  rules = new EMindicatorsTypeRules();
				return rules.Insert(entity);
						
			} catch (Exception ex) {
				// Only ex.Message is kept here, so the type and stack trace of the failure are not
				// available to the caller through InnerException.
				throw new LogonException(ex.Message);
			}
		}
		/// <summary>
		/// A null index is forwarded as null; what the rules do with null or an unknown index is
		/// decided there.
		/// </summary>
		public int Insert(EMindicatorsTypeData entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Insert(entity,otherConnectionStringIndex);
			} 
			catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// The list form returns void, so the caller gets no count from this facade.
		/// </summary>
		public void Insert(EntityList<EMindicatorsTypeData> list)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Insert(list);
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// The parameter named entity here is a list, matching Insert(list) above.
		/// </summary>
		public void Insert(EntityList<EMindicatorsTypeData> entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Insert(entity,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// Delete has three argument shapes, an id string, one entity or a list, and each has a
		/// connection-index twin.
		/// </summary>
		public int Delete(string id)
		{
			try {
				IEMindicatorsTypeRules  rules = new EMindicatorsTypeRules();
				return rules.Delete(id);
						
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// Here the connection parameter is named otherConnectionIndex, but it plays the same part
		/// as in the other overloads.
		/// </summary>
		public int Delete(string id,int? otherConnectionIndex)
		{
			try {
				IEMindicatorsTypeRules  rules = new EMindicatorsTypeRules();
				return rules.Delete(id,otherConnectionIndex);
						
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public int Delete(EMindicatorsTypeData entity)
		{
			try {
				IEMindicatorsTypeRules  rules = new EMindicatorsTypeRules();
				return rules.Delete(entity);
						
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public int Delete(EMindicatorsTypeData entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules  rules = new EMindicatorsTypeRules();
				return rules.Delete(entity,otherConnectionStringIndex);
						
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// As with Insert, the list delete returns nothing while the single forms return an int.
		/// </summary>
		public void Delete(EntityList<EMindicatorsTypeData> list)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Delete(list);
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public void Delete(EntityList<EMindicatorsTypeData> list,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Delete(list,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public int Update(EMindicatorsTypeData entity)
		{
			try {
				IEMindicatorsTypeRules  rules = new EMindicatorsTypeRules();
				return rules.Update(entity);
						
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public int Update(EMindicatorsTypeData entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Update(entity,otherConnectionStringIndex);
			} 
			catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public void Update(EntityList<EMindicatorsTypeData> entity)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Update(entity);
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public void Update(EntityList<EMindicatorsTypeData> entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Update(entity,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// Save returns nothing in all four forms, so a caller cannot read a count from it.
		/// </summary>
		public void Save(EMindicatorsTypeData entity)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Save(entity);	
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public void Save(EMindicatorsTypeData entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Save(entity,otherConnectionStringIndex);	
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// The list-with-index form is declared before the list-only form; declaration order has no
		/// effect on which overload is chosen.
		/// </summary>
		public void Save(EntityList<EMindicatorsTypeData> entity,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Save(entity,otherConnectionStringIndex);	
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		public void Save(EntityList<EMindicatorsTypeData> entity)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				rules.Save(entity);	
			} catch (Exception ex) {
				throw new LogonException(ex.Message);
			}
		}
		
		/// <summary>
		/// Read methods pass ex as the inner exception, unlike the write methods above.
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll()
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetAll();
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// A literal GetAll(null) binds here, since every other GetAll form needs two or more
		/// arguments, so null becomes a null index.
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetAll(otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// GetAll(bool, string) and GetAll(string, string) differ only in the first parameter type,
		/// so GetAll(null, "x") picks the string form because null cannot convert to bool.
		/// </summary>
		public EntityList<EMindicatorsTypeData > GetAll(bool isOrderBy, string context)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetAll(isOrderBy,context);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<EMindicatorsTypeData > GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// orderBy and sqlText pass through untouched; their meaning is defined by the rules.
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(string orderBy,string sqlText)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetAll(orderBy,sqlText);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<EMindicatorsTypeData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// whereClause is handed over as given; the Get overloads mirror GetAll but add this clause
		/// as the first argument.
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Get(whereClause);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Get(where, null) binds here, because the only two-argument Get takes an int? second, so
		/// null becomes a null index.
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Get(whereClause,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// As with GetAll, the bool second argument separates this overload from Get(string,
		/// string, string), and a null there selects the string form.
		/// </summary>
		public EntityList<EMindicatorsTypeData > Get(string whereClause, bool isOrderBy, string context)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Get(whereClause,isOrderBy,context);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<EMindicatorsTypeData > Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<EMindicatorsTypeData> Get(string whereClause,string orderBy,string sqlText)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Get(whereClause,orderBy,sqlText);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<EMindicatorsTypeData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Returns a single entity, not a list; what comes back when no row matches is set by the
		/// rules.
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetByPrimaryKey(id);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// GetByPrimaryKey(id, null) does not compile, because null converts to both int? and
		/// string and neither overload is better, so a cast such as (int?)null is needed.
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetByPrimaryKey(id,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EMindicatorsTypeData GetByPrimaryKey(string id,string sqlText)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetByPrimaryKey(id,sqlText);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// With both sqlText and the index, all three arguments pass through in the same order.
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(string id,string sqlText,int? otherConnectionStringIndex)
		{
			try {
				IEMindicatorsTypeRules rules = new EMindicatorsTypeRules();
				return rules.GetByPrimaryKey(id,sqlText,otherConnectionStringIndex);
			} catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion
    }
}
