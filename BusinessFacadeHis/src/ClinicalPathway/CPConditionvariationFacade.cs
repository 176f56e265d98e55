/*
 * Forwards insert, update, delete, save and query calls for CPConditionvariationData entities
 * through the ICPConditionvariationRules interface. It creates a new CPConditionvariationRules on
 * every call, so the facade keeps no state between calls. Almost every operation comes in a pair:
 * one overload uses the default database, and the other takes a nullable
 * otherConnectionStringIndex, where null means the default database. The list overload of Save
 * without an index is the only one with logic of its own. It sends only edited entities to the
 * rules and, after success, marks the caller's list as saved. Every exception is rethrown as a
 * LogonException that wraps the original.
 */
using System;
using System.Linq;
using BusinessRules.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.ClinicalPathway
{
	/// <summary>
	/// Summary description for  CPConditionvaritionFacade.
	/// </summary>
	public class CPConditionvariationFacade : BusinessFacadeBase
	{
		/// <summary>
		/// Returns the int produced by rules.Insert unchanged; the facade does not interpret it.
		/// </summary>
		public int Insert(CPConditionvariationData entity)
		{
			try
			{
				// The variable is typed as the interface, so the call below goes through
				// ICPConditionvariationRules. Only the construction names the concrete class.
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.Insert(entity);
			}
				
			catch (Exception ex)
			{
				// The original exception stays reachable through InnerException. Callers see only
				// LogonException, whether the rules failed on validation or on data access.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public int Insert(CPConditionvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// A null otherConnectionStringIndex selects the default database, as the parameter
				// comment states. A non-null value is handed to the rules untouched to pick
				// another connection.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

    /// <summary>
		/// Inserts multiple instances of CPConditionvaritionData.
		/// </summary>
		/// <param name="list">List of CPConditionvaritionData <see cref="SystemFramework.NewCommon.EntityList"/></param>
		public void Insert(EntityList<CPConditionvariationData> list)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// The whole list goes to the rules in one call. Whether its entries are written
				// together or one by one is up to the rules.
				rules.Insert(list);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="list"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
		public void Insert(EntityList<CPConditionvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Same batch insert, with the connection index forwarded as given.
				rules.Insert(list, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Update(CPConditionvariationData entity)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Returns the int from rules.Update as is.
				return rules.Update(entity);

			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public int Update(CPConditionvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Same update, with the connection choice passed to the rules.
				return rules.Update(entity,otherConnectionStringIndex);

			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

    /// <summary>
    /// Updates multiple instances of CPConditionvaritionData.
    /// </summary>
    /// <param name="list">List of CPConditionvaritionData <see cref="SystemFramework.NewCommon.EntityList"/></param>
    public void Update(EntityList<CPConditionvariationData> list)
    {
      try
      {
        ICPConditionvariationRules rules = new CPConditionvariationRules();
        // The list is forwarded without the edit-state filtering that Save applies.
        rules.Update(list);
      }

      catch (Exception ex)
      {
        throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
      }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="list"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
		public void Update(EntityList<CPConditionvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				rules.Update(list, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Delete(double  conditionvariation)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Here the primary key is a double, as it is in GetByPrimaryKey, so callers must
				// pass the key in that type.
				return rules.Delete(conditionvariation);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

    /// <summary>
		/// 
		/// </summary>
		/// <param name="conditionvariation"></param>
		/// <param name="otherConnectionStringIndex">Null - 默认库</param>
		/// <returns></returns>
		public int Delete(double  conditionvariation, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.Delete(conditionvariation, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public int Delete(CPConditionvariationData entity)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Deletes by the entity object rather than by key. The rules decide which fields
				// of the entity identify the row.
				return rules.Delete(entity);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public int Delete(CPConditionvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Delete(EntityList<CPConditionvariationData> list)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// The list delete is forwarded whole; the facade neither checks for an empty list
				// nor removes duplicates.
				rules.Delete(list);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="list"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
		public void Delete(EntityList<CPConditionvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				rules.Delete(list, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(CPConditionvariationData entity)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// A single entity is saved with no filtering, unlike the list overload below,
				// which drops unchanged entries first.
				rules.Save(entity);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
		public void Save(CPConditionvariationData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<CPConditionvariationData> list)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
        // Keeps only entries whose EditState is not UnChanged, so unchanged rows never reach the
        // rules. Example: for [A unchanged, B edited, C edited], insertList holds only B and C.
        // Despite its name, it carries edited entries of any state other than UnChanged, not only
        // new ones.
        EntityList<CPConditionvariationData> insertList = list.Where(o => o.EditState != EntityState.UnChanged).ToEntityList();
        // The filtered list is built from the remaining entries alone, so the caller's DeleteList
        // is handed over explicitly. Without this line, entities the caller removed would not
        // reach the rules.
        insertList.DeleteList = list.DeleteList;
        // Saves the edited entries and the deletions carried by insertList in one call.
        rules.Save(insertList);

        //Save操作后，上级调用使用list作为入参，需要同步更新edit state
        list.ForEach(o => o.EditState = EntityState.UnChanged);
        // These resets run only after rules.Save returns. If Save throws, control jumps to the
        // catch, and the caller's list keeps its edit states and DeleteList, so a retry resends
        // the same changes. After success, A, B and C from the example are all UnChanged and
        // DeleteList is empty, so a second Save passes the rules an empty list and no deletions.
        list.DeleteList.Clear();
      }
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="list"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
		public void Save(EntityList<CPConditionvariationData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Unlike the overload above, this passes the caller's list straight through.
				// Unchanged entries are included, and the list's edit states and DeleteList stay
				// as the rules leave them.
				rules.Save(list, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPConditionvariationData> GetAll()
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Returns the rules' list directly; the facade neither copies nor filters it.
				return rules.GetAll();
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public EntityList<CPConditionvariationData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// isOrderBy and context are forwarded untouched; the rules give them their meaning
				// and apply any ordering.
				return rules.GetAll(isOrderBy, context);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
    public EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// orderBy and sqlText are strings passed through without inspection; the rules
				// decide what text they may contain.
				return rules.GetAll(orderBy, sqlText);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPConditionvariationData> Get(String whereClause)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// whereClause is handed on exactly as the caller built it; the facade adds nothing
				// to it.
				return rules.Get(whereClause);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
    public EntityList<CPConditionvariationData> Get(String whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPConditionvariationData> Get(String whereClause, bool isOrderBy, string context)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Combines the where clause with the isOrderBy and context pair, all forwarded
				// unchanged.
				return rules.Get(whereClause, isOrderBy, context);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public EntityList<CPConditionvariationData> Get(String whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPConditionvariationData> Get(String whereClause, string orderBy, string sqlText)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Combines the where clause with the orderBy and sqlText strings, all forwarded
				// unchanged.
				return rules.Get(whereClause, orderBy, sqlText);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public EntityList<CPConditionvariationData> Get(String whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public CPConditionvariationData GetByPrimaryKey(double  conditionvariation)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Returns whatever the rules return for the key. The rules decide what comes back
				// when no row matches, so callers should check the result before using it.
				return rules.GetByPrimaryKey(conditionvariation);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="conditionvariation"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public CPConditionvariationData GetByPrimaryKey(double  conditionvariation, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				return rules.GetByPrimaryKey(conditionvariation, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public CPConditionvariationData GetByPrimaryKey(double  conditionvariation, string sqlText)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Same key lookup with an added sqlText string, forwarded unchanged to the rules'
				// matching overload.
				return rules.GetByPrimaryKey(conditionvariation, sqlText);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
    /// <summary>
    /// 
    /// </summary>
    /// <param name="conditionvariation"></param>
    /// <param name="otherConnectionStringIndex">Null - 默认库</param>
    /// <returns></returns>
		public CPConditionvariationData GetByPrimaryKey(double  conditionvariation, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ICPConditionvariationRules rules = new CPConditionvariationRules();
				// Key, sqlText and connection index all go to the rules' four-argument overload.
				return rules.GetByPrimaryKey(conditionvariation, sqlText, otherConnectionStringIndex);
			}
				
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
  }
}
