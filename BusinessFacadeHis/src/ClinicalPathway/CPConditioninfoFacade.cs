/*
 * Gives callers create, read, update, delete and save access to CPConditioninfoData entities, plus
 * three DataSet queries. Each method creates a CPConditioninfoRules object and forwards its
 * arguments to it through the ICPConditioninfoRules interface. Nearly every operation comes in a
 * pair, one taking an extra nullable otherConnectionStringIndex that is passed on untouched and
 * never interpreted here. The one method with logic of its own is Save for a list without an
 * index: it sends only changed entities plus the pending delete list, then marks the caller's list
 * as saved. Every method catches any exception and rethrows it as a LogonException with the
 * original message and exception.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;


namespace BusinessFacade.His.ClinicalPathway
{
    /// <summary>
    /// CPConditioninfoFacade 的摘要说明。
    /// </summary>
    public class CPConditioninfoFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Returns the int from the rules layer's Insert unchanged; the facade gives it no meaning
        /// of its own.
        /// </summary>
        public int Insert(CPConditioninfoData entity)
        {
            try
            {
                // The variable is typed as the interface, so only ICPConditioninfoRules members
                // are reachable; changing the implementation means changing this construction in
                // every method of the class.
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Because the catch is on Exception, even a failure while constructing the rules
                // object ends up as a LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Behaves like the single-entity Insert, except that the nullable index is forwarded
        /// exactly as given, including null.
        /// </summary>
        public int Insert(CPConditioninfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The batch form returns nothing, so callers get no per-entity result, and any failure
        /// surfaces as one LogonException.
        /// </summary>
        public void Insert(EntityList<CPConditioninfoData> list)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Insert(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Update mirrors Insert: the single-entity form returns the rules layer's int, while the
        /// list form returns nothing.
        /// </summary>
        public int Update(CPConditioninfoData entity)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(CPConditioninfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<CPConditioninfoData> list)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public void Update(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// There are two ways to delete one row: by the conditionid key string here, or by passing
        /// the whole entity in the overloads below.
        /// </summary>
        public int Delete(string conditionid)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Delete(conditionid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(string conditionid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Delete(conditionid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(CPConditioninfoData entity)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(CPConditioninfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list form of Delete is passed through as is; it does not look at EditState or
        /// DeleteList the way the list Save does.
        /// </summary>
        public void Delete(EntityList<CPConditioninfoData> list)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity Save is passed straight through, and any handling of the entity's state is
        /// left to the rules layer.
        /// </summary>
        public void Save(CPConditioninfoData entity)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(CPConditioninfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This is the only method here that changes its input: it trims what is sent to the rules
        /// layer and, after a successful save, resets the caller's list to a saved state.
        /// </summary>
        public void Save(EntityList<CPConditioninfoData> list)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                // Only entities whose EditState is not UnChanged are sent. For a list of three
                // where one is UnChanged and two are not, the rules layer receives two.
                var newList = list.Where(o => o.EditState != EntityState.UnChanged).ToEntityList();
                // ToEntityList builds the new list from the filtered entities only, so the
                // deletions queued on the original list are handed over here for the rules layer
                // to see.
                newList.DeleteList = list.DeleteList;
                dbRules.Save(newList);
                // This runs only after the rules Save returns, so if that call throws, every
                // entity keeps its edit state and the list can be saved again.
                list.ForEach(o => o.EditState = EntityState.UnChanged);
                // Clearing after a successful save stops the same deletions from being sent again
                // the next time this list is saved.
                list.DeleteList.Clear();
            }
            catch (Exception ex)
            {
                // A failure in the rules Save skips both reset steps above, so this method leaves
                // the caller's edit states and delete list as they were.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the overload above, this sends the whole list, UnChanged entities included. It
        /// also leaves edit states and the delete list as they are after saving.
        /// </summary>
        public void Save(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                dbRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the rules layer's EntityList directly; the facade neither filters nor sorts it.
        /// </summary>
        public EntityList<CPConditioninfoData> GetAll()
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are forwarded without being read; their effect on the query is
        /// decided by the rules layer.
        /// </summary>
        public EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are strings passed through verbatim, so the rules layer receives
        /// exactly the text the caller wrote.
        /// </summary>
        public EntityList<CPConditioninfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The where clause is handed on as given; the facade adds no parameters or checks of its
        /// own.
        /// </summary>
        public EntityList<CPConditioninfoData> Get(string whereClause)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up a single entity by its conditionid key. The sqlText overloads below pass an
        /// extra text argument, which the facade also forwards without reading it.
        /// </summary>
        public CPConditioninfoData GetByPrimaryKey(string conditionid)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetByPrimaryKey(conditionid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public CPConditioninfoData GetByPrimaryKey(string conditionid, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetByPrimaryKey(conditionid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public CPConditioninfoData GetByPrimaryKey(string conditionid, string sqlText)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetByPrimaryKey(conditionid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public CPConditioninfoData GetByPrimaryKey(string conditionid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.GetByPrimaryKey(conditionid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 自定义方法


        /// <summary>
        /// 查询病种路径明细表
        /// </summary>
        /// <param name="officeID">部门编号</param>
        /// <param name="ICD">查询条件（ICD和助记符）</param>
        public DataSet FindByOfficeInPath(string officeID, string ICD)
        {
            // Returns a DataSet rather than an EntityList, like the other two custom queries
            // below, and has no connection-index variant.
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.FindByOfficeInPath(officeID, ICD);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The operator id is forwarded unchanged to the rules layer's FindByByOperatorID.
        /// </summary>
        public DataSet FindByByOperatorID(string operatorId)
        {
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.FindByByOperatorID(operatorId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查看治疗路径.
        /// </summary>       
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Takes no filter and no connection index, so it always calls the rules layer's
            // parameterless FindAll.
            try
            {
                ICPConditioninfoRules dbRules = new CPConditioninfoRules();
                return dbRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
