/*
 * Forwards create, update, delete, save and query requests for correspondence records to a rules
 * object, adding no logic of its own. Each public method builds a new CPDoctorcorrespondenceRules,
 * holds it only through the ICPDoctorcorrespondenceRules interface, passes its arguments on
 * unchanged and returns whatever that call returns. Nothing is kept between calls, so the methods
 * share no state and may be called in any order. Every operation comes as a pair of overloads, one
 * taking an extra nullable otherConnectionStringIndex that goes straight to the rules layer, and
 * any exception reaches the caller wrapped in a LogonException.
 */
using System;

using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Ado = BusinessRules.His.ClinicalPathway;
using Entity = EntityData.His.ClinicalPathway;
namespace BusinessFacade.His.ClinicalPathway 
{
	/// <summary> 
	/// 包括表CP_DOCTORCORRESPONDENCE的FACADE类
	/// </summary>
	public class CPDoctorcorrespondenceFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		/// <summary>
		/// Inserts one entity and returns the int from the rules Insert; the facade neither checks
		/// the entity nor changes the result.
		/// </summary>
		public  int Insert(Entity.CPDoctorcorrespondenceData entity)
		{
			try
			{
				// A new rules object is made for every call, so nothing is reused between this and
				// any other facade method. Because the variable is typed as the interface, only
				// interface members are reachable here.
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules  rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Insert(entity);
			} 
			catch(Exception exp)
			{
				// The catch takes every exception type, including a LogonException already thrown
				// below, so such an error arrives nested one level deeper. The message is copied
				// and the original is kept as the inner exception, so a caller that needs the
				// first cause should walk InnerException.
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Same as the single-entity Insert, but otherConnectionStringIndex is forwarded as given.
		/// A null value is passed on unchanged, and what any value selects is decided by the rules
		/// class.
		/// </summary>
		public  int Insert(Entity.CPDoctorcorrespondenceData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Insert(entity,otherConnectionStringIndex);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Batch form: the whole EntityList goes to the rules in one call and nothing is returned,
		/// so the caller gets no per-item count. Any failure surfaces as a single LogonException.
		/// </summary>
		public  void Insert(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Insert(list); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}
		}

		/// <summary>
		/// Batch insert with the connection index forwarded. If a failure occurs partway, whether
		/// earlier items stay written depends on the rules class, not on this method.
		/// </summary>
		public  void Insert(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Insert(list,otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}
		}
 

 

		/// <summary>
		/// Updates one entity and returns the rules' int result without checking it.
		/// </summary>
		public  int Update(Entity.CPDoctorcorrespondenceData entity)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules  rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Update(entity);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Update with otherConnectionStringIndex passed through untouched, null included.
		/// </summary>
		public  int Update(Entity.CPDoctorcorrespondenceData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Update(entity,otherConnectionStringIndex);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Updates the entities in the list through a single rules call. There is no return value,
		/// so a caller cannot see from here how many rows changed.
		/// </summary>
		public  void Update(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Update(list); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}

		}

		/// <summary>
		/// Batch update on the connection chosen by otherConnectionStringIndex; error handling is
		/// the same as in the other methods.
		/// </summary>
		public  void Update(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Update(list,otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}

		}


 
 

		/// <summary>
		/// Deletes by the correspondenceid string, which is forwarded as-is, null or empty
		/// included, and returns the rules' int result.
		/// </summary>
		public  int Delete(string correspondenceid)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules  rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Delete(correspondenceid);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Key-based delete with the connection index forwarded alongside the key.
		/// </summary>
		public  int Delete(string correspondenceid,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules  rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Delete(correspondenceid,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Deletes using a whole entity rather than a key; which of its fields pick the row is up
		/// to the rules class.
		/// </summary>
		public  int Delete(Entity.CPDoctorcorrespondenceData entity)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Delete(entity); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Entity-based delete with the connection index passed through unchanged.
		/// </summary>
		public  int Delete(Entity.CPDoctorcorrespondenceData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Delete(entity,otherConnectionStringIndex); 
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Hands the whole list to the rules Delete in one call and returns nothing.
		/// </summary>
		public  void Delete(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Delete(list); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}
		}

		/// <summary>
		/// List delete on the connection chosen by otherConnectionStringIndex.
		/// </summary>
		public  void Delete(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Delete(list,otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}
		}

 


		/// <summary>
		/// Unlike Insert and Update, Save returns nothing. Whether it inserts or updates is decided
		/// by the rules class.
		/// </summary>
		public  void Save(Entity.CPDoctorcorrespondenceData entity)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Save(entity); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Single-entity Save with the connection index forwarded.
		/// </summary>
		public  void Save(Entity.CPDoctorcorrespondenceData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Save(entity,otherConnectionStringIndex); 
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// Saves a list through a single rules call. Items are not split or filtered here.
		/// </summary>
		public  void Save(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Save(list); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}
		}

		/// <summary>
		/// List Save with the connection index forwarded; a failure for any item is reported as one
		/// LogonException.
		/// </summary>
		public  void Save(SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				rules.Save(list,otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{                 
				throw new LogonException(exp.Message,exp);                 
			}
		}

 






		/// <summary>
		/// Returns the EntityList produced by the rules GetAll as-is, with no copy or filter in
		/// between.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> GetAll()
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetAll(); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// GetAll on the connection chosen by otherConnectionStringIndex.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetAll(otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// The isOrderBy flag and the context string are forwarded untouched; their effect on the
		/// result is set in the rules class.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> GetAll(bool isOrderBy,string context)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetAll(isOrderBy,context); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Ordered GetAll with the connection index appended as the last argument.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetAll(isOrderBy,context,otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}


		/// <summary>
		/// The orderBy and sqlText strings go to the rules exactly as received; the facade neither
		/// inspects nor edits them.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetAll(orderBy,sqlText); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Same forwarding as the two-string GetAll, plus the connection index.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> GetAll(string orderBy,string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Filtered query: whereClause is passed verbatim to the rules Get, and its EntityList is
		/// returned.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> Get(string whereClause)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Get(whereClause); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Filtered query with the connection index forwarded.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Get(whereClause, otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}


		/// <summary>
		/// Combines the where clause with the isOrderBy and context arguments, all forwarded
		/// unchanged in the same order.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> Get(string whereClause,bool isOrderBy,string context)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Get(whereClause,isOrderBy,context); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Four-argument form of the ordered query; the connection index comes last, as in the
		/// rules call.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> Get(string whereClause,bool isOrderBy,string context ,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Passes whereClause, orderBy and sqlText straight through, keeping their order.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> Get(string whereClause,string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Get(whereClause, orderBy, sqlText); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Same as the three-string Get, with otherConnectionStringIndex added.
		/// </summary>
		public  SystemFramework.NewCommon.EntityList<Entity.CPDoctorcorrespondenceData> Get(string whereClause,string orderBy, string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}



		/// <summary>
		/// Looks up one entity by its key string. What comes back when no row matches is decided by
		/// the rules class, since the result is returned unchanged.
		/// </summary>
		public  Entity.CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetByPrimaryKey(correspondenceid); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Key lookup with the connection index forwarded.
		/// </summary>
		public  Entity.CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetByPrimaryKey(correspondenceid, otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}


		/// <summary>
		/// Key lookup that also forwards a sqlText string to the rules unchanged.
		/// </summary>
		public  Entity.CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetByPrimaryKey(correspondenceid,sqlText); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}

		/// <summary>
		/// Key lookup with both sqlText and otherConnectionStringIndex passed through. Like every
		/// method here, it rethrows any failure as a LogonException that holds the original as its
		/// inner exception.
		/// </summary>
		public  Entity.CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.ClinicalPathway.ICPDoctorcorrespondenceRules rules = new Ado.CPDoctorcorrespondenceRules();
				return rules.GetByPrimaryKey(correspondenceid,sqlText, otherConnectionStringIndex); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp); 
			}
		}
	}
}
