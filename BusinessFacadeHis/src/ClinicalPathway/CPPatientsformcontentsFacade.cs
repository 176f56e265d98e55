/*
 * Exposes insert, update, delete, save and query operations for CPPatientsformcontentsData records
 * by forwarding each call to a new CPPatientsformcontentsRules object through the
 * ICPPatientsformcontentsRules interface. Each operation comes in a pair: one form without a
 * connection argument and one that also takes a nullable otherConnectionStringIndex, which is
 * handed to the rules layer unchanged. Every method wraps whatever the rules layer throws in a
 * LogonException that keeps the original message and carries the original exception as its inner
 * exception. The facade holds no fields, so calls share no state and may be made in any order. Its
 * only logic of its own is the change filtering and state reset in the list form of Save.
 */
using System;
using System.Linq;
using SystemFramework.NewCommon;
using System.Data;
using IBusinessRules.His;
using BusinessRules.His;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using BusinessRules.His.ClinicalPathway;

namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// Declares no fields, and each method builds its own rules object, so one facade instance can
    /// serve any number of calls without carrying entities or connection choices from one call to
    /// the next.
    /// </summary>
    public class CPPatientsformcontentsFacade : BusinessFacadeBase
    {
        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        public int Insert(CPPatientsformcontentsData entity)
        {
          try
          {
            // A fresh rules object is created per call rather than kept on the facade; the same
            // pattern repeats in every method below.
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // Whatever int the rules layer returns is passed straight back to the caller without
            // being checked or changed.
            return iBRCPPatientsformcontents.Insert(entity);
          }
          catch (Exception ex)
          {
            // Rewrapping turns every failure type into LogonException for callers; the message is
            // copied and the original is kept as the inner exception, so its type and stack trace
            // can still be reached through it.
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// Same as Insert(entity) but forwards otherConnectionStringIndex; the facade never reads
        /// or tests this value, so null or any number reaches the rules layer as given.
        /// </summary>
        public int Insert(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            return iBRCPPatientsformcontents.Insert(entity, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// 插入
        /// </summary>
        public void Insert(EntityList<CPPatientsformcontentsData> list)
        {
          try
          {
            // The whole list goes to the rules layer, including entities whose EditState is
            // UnChanged; nothing is filtered here, unlike the list form of Save without a
            // connection index.
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            iBRCPPatientsformcontents.Insert(list);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// A failure partway through the list surfaces as a single LogonException; the facade does
        /// not report which items were processed before it.
        /// </summary>
        public void Insert(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            iBRCPPatientsformcontents.Insert(list, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        public int  Update(CPPatientsformcontentsData entity)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // The int from the rules layer is returned unchanged, and the entity's EditState is
            // not reset here.
            return iBRCPPatientsformcontents.Update(entity);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// Update with the connection index forwarded as given; the facade does not interpret it.
        /// </summary>
        public int Update(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            return iBRCPPatientsformcontents.Update(entity, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// 更新
        /// </summary>
        public void Update(EntityList<CPPatientsformcontentsData> list)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // Every entity in the list is passed on regardless of its EditState, and nothing in
            // the list is changed by the facade afterwards.
            iBRCPPatientsformcontents.Update(list);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        
        /// <summary>
        /// List update with the connection index forwarded; no filtering or state reset is done
        /// here.
        /// </summary>
        public void Update(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            iBRCPPatientsformcontents.Update(list, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        public int  Delete(string patientsformcontentsid)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // The key string is forwarded unchanged; the facade does not check it for null or
            // empty, so any such case is handled or rejected by the rules layer.
            return iBRCPPatientsformcontents.Delete(patientsformcontentsid);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// Delete by key on the connection chosen by otherConnectionStringIndex, which is passed
        /// through without being read.
        /// </summary>
        public int Delete(string patientsformcontentsid, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            return iBRCPPatientsformcontents.Delete(patientsformcontentsid, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// Unlike Delete(string), this form passes the whole entity, leaving it to the rules layer
        /// to find which record to remove.
        /// </summary>
        public int  Delete(CPPatientsformcontentsData entity)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            return iBRCPPatientsformcontents.Delete(entity);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// Entity delete with the connection index forwarded unchanged.
        /// </summary>
        public int Delete(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            return iBRCPPatientsformcontents.Delete(entity, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(EntityList<CPPatientsformcontentsData> list)
        {
          try
          {

            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // The items in the list itself are what is passed for deletion; the list's DeleteList
            // is not used by this method.
            iBRCPPatientsformcontents.Delete(list);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// List delete with the connection index forwarded; as above, DeleteList is not read here.
        /// </summary>
        public void Delete(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            iBRCPPatientsformcontents.Delete(list, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        public void Save(CPPatientsformcontentsData entity)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // How the entity is stored is decided in the rules layer; unlike the list form below,
            // this method leaves the entity's EditState as it is afterwards.
            iBRCPPatientsformcontents.Save(entity);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        /// <summary>
        /// Single-entity save with the connection index forwarded unchanged.
        /// </summary>
        public void Save(CPPatientsformcontentsData entity, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            iBRCPPatientsformcontents.Save(entity, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }



        /// <summary>
        /// 保存
        /// </summary>
        public void Save(EntityList<CPPatientsformcontentsData> list)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            // Only entities whose EditState is not UnChanged go to the rules layer. Example: a
            // list of five with two edited entities and one entry in DeleteList sends two entities
            // plus that one deletion.
            EntityList<CPPatientsformcontentsData> updateList = list.Where(o => o.EditState != EntityState.UnChanged).ToEntityList();
            // The filtered list is built from the Where result and holds only the kept entities,
            // so the caller's DeleteList is assigned to it to let deletions reach the rules layer
            // together with the changes.
            updateList.DeleteList = list.DeleteList;
            // If this throws, control jumps to the catch before the reset steps below, so the
            // caller's list keeps its edit states and deletions and can be saved again.
            iBRCPPatientsformcontents.Save(updateList);
            // Marks every entity in the caller's list UnChanged, including the ones that were
            // filtered out; a second Save with no new edits then sends an empty list and an empty
            // DeleteList.
            list.ForEach(o => o.EditState =  EntityState.UnChanged);
            // Emptying the deletions stops the same removed entities from being sent again on the
            // next Save of this list.
            list.DeleteList.Clear();
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// This overload passes the list through as is: no filtering of UnChanged entities, and no
        /// reset of EditState or DeleteList afterwards, so a reused list keeps whatever state the
        /// rules layer leaves on it.
        /// </summary>
        public void Save(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex)
        {
          try
          {
            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            iBRCPPatientsformcontents.Save(list, otherConnectionStringIndex);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }

        #endregion

        #region 查询

        /// <summary>
        /// Returns the list produced by the rules layer without sorting, filtering or copying it
        /// here.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll() 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.GetAll();
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Same as GetAll() on the connection chosen by otherConnectionStringIndex.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.GetAll(otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// isOrderBy and context are never read by the facade; how they affect the result is
        /// decided in the rules layer.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(bool isOrderBy,string context) 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.GetAll( isOrderBy,context);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Adds the connection index to the isOrderBy and context form, all three forwarded
        /// unchanged.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.GetAll(isOrderBy,context,otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// orderBy and sqlText are forwarded exactly as given; the facade builds no query text of
        /// its own.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(string orderBy, string sqlText) 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.GetAll( orderBy, sqlText);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Connection-index form of the orderBy and sqlText query, with every argument passed
        /// through.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.GetAll(orderBy,sqlText,otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// The whereClause string is forwarded unchanged; the facade does not check it for null or
        /// empty.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause) 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.Get( whereClause);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Where-clause query on the connection chosen by otherConnectionStringIndex.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.Get(whereClause,otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// Combines the where clause with the isOrderBy and context arguments, none of which the
        /// facade reads.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy, string context) 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.Get(whereClause, isOrderBy,context);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Fullest form of the isOrderBy query; all four arguments reach the rules layer in the
        /// same order.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy,string context, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// Where clause plus orderBy and sqlText, each forwarded as given.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, string orderBy, string sqlText) 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.Get(whereClause, orderBy, sqlText);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Fullest form of the orderBy query, with the connection index appended.
        /// </summary>
        public EntityList<CPPatientsformcontentsData> Get(string whereClause, string orderBy,string sqlText, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
        		return iBRCPPatientsformcontents.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// Returns a single entity rather than a list; what comes back when no record has this key
        /// is decided by the rules layer.
        /// </summary>
        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid) 
        { 
        	try 
        	{ 

        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
                return iBRCPPatientsformcontents.GetByPrimaryKey(patientsformcontentsid);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }

        /// <summary>
        /// Key lookup on the connection chosen by otherConnectionStringIndex.
        /// </summary>
        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
                return iBRCPPatientsformcontents.GetByPrimaryKey(patientsformcontentsid, otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        /// <summary>
        /// Key lookup that also forwards sqlText unchanged to the rules layer.
        /// </summary>
        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText)
        {
          try
          {

            ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
            return iBRCPPatientsformcontents.GetByPrimaryKey(patientsformcontentsid, sqlText);
          }
          catch (Exception ex)
          {
            throw new LogonException(ex.Message, ex);
          }
        }


        /// <summary>
        /// Fullest key lookup: key, sqlText and connection index are all passed through, and any
        /// failure becomes a LogonException.
        /// </summary>
        public CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText, int? otherConnectionStringIndex)
        {
        	try 
        	{ 
        		ICPPatientsformcontentsRules iBRCPPatientsformcontents = new CPPatientsformcontentsRules();
                return iBRCPPatientsformcontents.GetByPrimaryKey(patientsformcontentsid, sqlText, otherConnectionStringIndex);
        	}
        	catch (Exception ex)
            { 
        		throw new LogonException(ex.Message,ex); 
        	}
        }


        #endregion

    }
}
