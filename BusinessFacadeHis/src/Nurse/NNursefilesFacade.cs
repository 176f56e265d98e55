/*
 * Exposes a facade over the nurse-file business rules that callers use instead of touching
 * NNursefilesRules directly. Every method builds a fresh NNursefilesRules object, forwards its
 * arguments unchanged, and returns whatever the rules layer returns, so the class keeps no fields
 * of its own and needs no call order. Entity-based members (insert, update, delete, save, GetAll,
 * Get, GetByPrimaryKey) rewrap any failure as LogonException. The DataSet queries rewrap failures
 * as plain Exception. FindNurse and FindNurseMX let exceptions pass through untouched.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.Nurse;
using EntityData.His.Nurse;
using BusinessRules.His.Nurse;

namespace BusinessFacade.His.Nurse
{
    /// <summary>
    /// Inherits from BusinessFacadeBase but reads or writes nothing from it in the code here.
    /// Because each call creates its own rules object, one facade instance can be shared between
    /// callers without sharing state through this class.
    /// </summary>
    public class NNursefilesFacade:SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region Insert方法
        /// <summary>
        /// Passes the entity to the rules layer and returns its int result unchanged; this class
        /// adds no validation or null check of its own.
        /// </summary>
        public int Insert(NNursefilesData entity)
        {
            try
            {
                // The variable is typed as the INNursefilesRules interface, so only members
                // declared on that interface are reachable through it.
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Rewraps the failure as LogonException, copying the message and keeping the
                // original as InnerException. A caller that catches a specific database exception
                // type must look at InnerException, because the thrown type is always
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the single-entity Insert, but passes a nullable connection index through. A null
        /// index is forwarded as null, and the rules layer decides what that means.
        /// </summary>
        public int Insert(NNursefilesData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch variant returns nothing. Any per-row count the rules layer computes is not
        /// exposed, and a failure part-way through surfaces as one LogonException.
        /// </summary>
        public void Insert(EntityList<NNursefilesData> list)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert with an explicit connection index, forwarded untouched alongside the list.
        /// </summary>
        public void Insert(EntityList<NNursefilesData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                rules.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update方法
        /// <summary>
        /// Returns the rules layer's int for a single-entity update. The entity is passed as given,
        /// so its key fields must already be filled in by the caller.
        /// </summary>
        public int Update(NNursefilesData entity)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index overload of the single update. It has the same LogonException wrapping
        /// as the other entity methods.
        /// </summary>
        public int Update(NNursefilesData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update with no return value, so callers cannot tell from this method how many rows
        /// changed.
        /// </summary>
        public void Update(EntityList<NNursefilesData> list)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update routed through a chosen connection index.
        /// </summary>
        public void Update(EntityList<NNursefilesData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                rules.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete方法
        /// <summary>
        /// Deletes by the string key alone and returns the rules layer's int. An empty or null key
        /// is forwarded without checks.
        /// </summary>
        public int Delete(string nursefilesid)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Delete(nursefilesid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete with a connection index.
        /// </summary>
        public int Delete(string nursefilesid,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Delete(nursefilesid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes using a whole entity rather than its key. Which fields the rules layer reads
        /// from it is decided there, not here.
        /// </summary>
        public int Delete(NNursefilesData entity)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity delete with a connection index.
        /// </summary>
        public int Delete(NNursefilesData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete with no result value.
        /// </summary>
        public void Delete(EntityList<NNursefilesData> list)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete through a chosen connection index.
        /// </summary>
        public void Delete(EntityList<NNursefilesData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Save方法
        /// <summary>
        /// Save returns void, unlike Insert and Update. Whether it inserts or updates is decided
        /// inside the rules layer.
        /// </summary>
        public void Save(NNursefilesData entity)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity save with a connection index.
        /// </summary>
        public void Save(NNursefilesData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch save of a whole list.
        /// </summary>
        public void Save(EntityList<NNursefilesData> list)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch save through a chosen connection index, also void.
        /// </summary>
        public void Save(EntityList<NNursefilesData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                 rules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetDataFill方法
        /// <summary>
        /// 获得指定ID的护士数据
        /// </summary>
        /// <param name="codeno">护士ID</param>
        public DataSet GetDataFill(string codeno)
        {
            try
            {
                // Declared as the concrete NNursefilesRules rather than the interface, so this
                // call compiles against the class itself. The same holds for the other DataSet
                // queries below.
                NNursefilesRules rules = new NNursefilesRules();
                return rules.GetDataFill(codeno);
            }
            catch (Exception ex)
            {
                // Unlike the entity methods, this rethrows a base Exception with the same message
                // and the original as inner exception. Callers catching LogonException will not
                // catch failures from these DataSet queries.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region FindNurseData方法
        /// <summary>
        /// 获得指定ID的护士数据
        /// </summary>
        /// <param name="codeno">护士ID</param>
        public DataSet GetID(string codeno)
        {
            try
            {
                NNursefilesRules rules = new NNursefilesRules();
                // Forwards the code string to GetID and returns the resulting DataSet unchanged,
                // with the same plain-Exception wrapping as GetDataFill.
                return rules.GetID(codeno);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region GetUserID方法
        /// <summary>
        /// 获得指定ID的护士数据
        /// </summary>
        /// <param name="userid">用户ID</param>
        public DataSet GetUserID(string userid)
        {
            try
            {
                NNursefilesRules rules = new NNursefilesRules();
                // Looks up by user ID rather than nurse ID and returns a DataSet; the argument is
                // passed through without checks.
                return rules.GetUserID(userid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region GetFill方法
        /// <summary>
        /// 获得护士
        /// </summary>
        /// <param name="SysID">系统ID</param>
        public DataSet GetFill(string SysID)
        {
            try
            {
                NNursefilesRules rules = new NNursefilesRules();
                // Forwards the SysID argument to the rules layer's GetFill and returns its
                // DataSet.
                return rules.GetFill(SysID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region GetData方法
        /// <summary>
        /// 获得护士
        /// </summary>
        public DataSet GetData()
        {
            try
            {
                NNursefilesRules rules = new NNursefilesRules();
                // Parameterless query that returns the rules layer's DataSet as is.
                return rules.GetData();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// Has no try/catch, so any exception from the rules layer reaches the caller with its own
        /// type, not wrapped. The office ID is typed as object and passed on as given.
        /// </summary>
        public DataSet FindNurse(object officeid)
        {
            NNursefilesRules rules = new NNursefilesRules();
            return rules.FindNurse(officeid);
        }
        /// <summary>
        /// Takes an office name string instead of an ID. Like FindNurse, it does no wrapping, so
        /// exceptions keep their original type.
        /// </summary>
        public DataSet FindNurseMX(string officename)
        {
            NNursefilesRules rules = new NNursefilesRules();
            return rules.FindNurseMX(officename);
        }
        #region GetAll方法
        /// <summary>
        /// Returns typed entities rather than a DataSet, and goes back to the interface and
        /// LogonException wrapping.
        /// </summary>
        public EntityList<NNursefilesData> GetAll()
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll through a chosen connection index.
        /// </summary>
        public EntityList<NNursefilesData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ordering overload: the bool flag and context string go to the rules layer, which decides
        /// how they shape the query.
        /// </summary>
        public EntityList<NNursefilesData> GetAll(bool isOrderBy,string context)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ordering overload with a connection index added.
        /// </summary>
        public EntityList<NNursefilesData> GetAll(bool isOrderBy,string context,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload taking an order-by string and an SQL text string, both passed through verbatim.
        /// </summary>
        public EntityList<NNursefilesData> GetAll(string orderBy,string sqlText)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetAll(orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the previous overload with a connection index.
        /// </summary>
        public EntityList<NNursefilesData> GetAll(string orderBy,string sqlText,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

         #region Get方法
        /// <summary>
        /// The where-clause string is handed to the rules layer exactly as written, so its syntax
        /// must match what that layer expects.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered query through a chosen connection index.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Get(whereClause,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the where clause with the bool ordering flag and context string.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause,bool isOrderBy,string context)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Get(whereClause,isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Where clause, ordering flag, context and connection index, all forwarded in that order.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause,bool isOrderBy,string context,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Where clause plus an order-by string and SQL text.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause,string orderBy,string sqlText)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Get(whereClause,orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The fullest Get overload. All four arguments pass through, and failures become
        /// LogonException.
        /// </summary>
        public EntityList<NNursefilesData> Get(string whereClause,string orderBy,string sqlText,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        
        #region GetByPrimaryKey方法
        /// <summary>
        /// Returns a single entity for the given key. What comes back when no row matches is
        /// decided by the rules layer.
        /// </summary>
        public NNursefilesData GetByPrimaryKey(string nursefilesid)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetByPrimaryKey(nursefilesid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup through a chosen connection index.
        /// </summary>
        public NNursefilesData GetByPrimaryKey(string nursefilesid,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetByPrimaryKey(nursefilesid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key lookup with SQL text forwarded alongside the key.
        /// </summary>
        public NNursefilesData GetByPrimaryKey(string nursefilesid,string sqlText)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetByPrimaryKey(nursefilesid,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key, SQL text and connection index together. It uses the same LogonException wrapping as
        /// the other entity reads.
        /// </summary>
        public NNursefilesData GetByPrimaryKey(string nursefilesid,string sqlText,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                INNursefilesRules rules = new NNursefilesRules();
                return rules.GetByPrimaryKey(nursefilesid,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
    }
}
