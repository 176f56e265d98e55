/*
 * Wraps the illness-dictionary rules for INhDictIllnessData as a facade. Every method creates a
 * new INhDictIllnessRules, holds it only through the IINhDictIllnessRules interface, passes its
 * arguments on in the same order, and returns the result untouched. Operations come in
 * single-entity and EntityList forms, and each one has a twin that also takes a nullable
 * otherConnectionStringIndex. The class keeps no fields, so calls share no state here and need no
 * order. Any exception is caught and rethrown as a LogonException built from the original message
 * and the original exception.
 */
using System;
using SystemFramework.NewCommon;

using EntityData.His.MedicareTools;
using IBusinessRules.His.MedicareTools;
using BusinessRules.His.MedicareTools;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.MedicareTools
{
    /// <summary>
    /// The methods below use nothing from BusinessFacadeBase. Each one builds its own rules object
    /// inside its own try block.
    /// </summary>
    public class INhDictIllnessFacade : BusinessFacadeBase
    {
        #region Insert
        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Insert(INhDictIllnessData entity)
        {
            // Holding the rules object through IINhDictIllnessRules means the construction line is
            // the only place that names the concrete class.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Insert(entity);
            }
            catch (Exception exp)
            {
                // Every failure is turned into a LogonException, so callers see no failure as a 0
                // return from this method; they see only the exception.
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务 Insert
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Insert(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            // A plain int argument converts implicitly to int?, so Insert(entity, 2) binds here.
            // The value 2 is forwarded unchanged, and how it maps to a configured entry is decided
            // by the rules layer.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 批量Insert
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>
        public void Insert(EntityList<INhDictIllnessData> list)
        {
            // The batch form returns nothing, so the caller learns of a failure only through the
            // LogonException thrown from here.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Insert(list);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务批量Insert
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>       
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        public void Insert(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            // The list and the index are forwarded together in a single rules call rather than
            // element by element.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        #endregion

        #region Update
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Update(INhDictIllnessData entity)
        {
            // Update mirrors Insert: the entity is forwarded unchanged, and the rules layer's int
            // result is returned as is.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Update(entity);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务 Update
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Update(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            // A null index is forwarded as null. Choosing a connection when none is given is left
            // to the rules layer.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 批量Update
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>
        public void Update(EntityList<INhDictIllnessData> list)
        {
            // No per-element loop happens here; the whole EntityList is handed over in one call.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Update(list);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务批量Update
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>      
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        public void Update(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            // As with batch Insert, this returns nothing, so only an exception tells the caller
            // that the batch did not go through.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// 根据内码删除
        /// </summary>
        /// <param name="illnessid">主键值</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Delete(string illnessid)
        {
            // illnessid goes through as a string with no trimming or null check, so an empty or
            // null id reaches the rules layer as it is.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Delete(illnessid);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据内码事务删除
        /// </summary>
        /// <param name="illnessid">主键值</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Delete(string illnessid, int? otherConnectionStringIndex)
        {
            // The second argument is int?, so a literal null binds here without ambiguity, because
            // the first argument's type already separates this from the entity overload.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Delete(illnessid, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据INhDictIllnessData事务删除
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Delete(INhDictIllnessData entity)
        {
            // The entity overload and the string-id overload both call Delete on the rules object.
            // Which one runs is fixed at compile time by the static type of the first argument.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Delete(entity);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据INhDictIllnessData事务删除
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>        
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>execution success return 1,else return 0</returns>
        public int Delete(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            // The entity and the index are forwarded in the same order they arrive, and the rules
            // layer's int result is returned unchanged.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务批量DELETE
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>       
        public void Delete(EntityList<INhDictIllnessData> list)
        {
            // The whole list is forwarded at once; the facade does not check for an empty list.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Delete(list);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务批量DELETE
        /// </summary>       
        /// <param name="list">EntityList of INhDictIllnessData</param>        
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        public void Delete(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            // This is the same as the batch delete above, with the index passed along as the
            // second argument.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// update or insert 
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        public void Save(INhDictIllnessData entity)
        {
            // No existence check happens here. Deciding between update and insert is left entirely
            // to myRule.Save.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Save(entity);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// transaction update or insert 
        /// </summary>
        /// <param name="entity">INhDictIllnessData</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>

        public void Save(INhDictIllnessData entity, int? otherConnectionStringIndex)
        {
            // The entity and the nullable index go through as one call. Nothing is returned, so a
            // failure shows up only as a LogonException.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务批量update or insert 
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>
        public void Save(EntityList<INhDictIllnessData> list)
        {
            // The batch Save forwards the list unchanged, and each element's update-or-insert
            // decision is left to the rules layer.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Save(list);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务批量update or insert 
        /// </summary>
        /// <param name="list">EntityList of INhDictIllnessData</param>        
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        public void Save(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex)
        {
            // The last Save form passes both the list and the index, completing the same four-way
            // pattern used by Insert, Update and Delete.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                myRule.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// 获得所有数据
        /// </summary>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> GetAll()
        {
            // The GetAll overloads are told apart only by argument types. A bool first argument
            // selects the sorting-flag form, and a string first argument selects the
            // orderBy-plus-sqlText form.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetAll();
            }
            catch (Exception exp)
            {
                // The wrapping happens inside the method, so an empty result that comes back
                // normally is returned rather than turned into an exception.
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }

        }
        /// <summary>
        /// 事务 获得所有
        /// </summary>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> GetAll(int? otherConnectionStringIndex)
        {
            // GetAll(null) binds here, because this is the only one-argument overload, and it
            // forwards a null index.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }

        }

        /// <summary>
        /// 获得所有数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序语句（不需要加order by）</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy and context are always forwarded as a pair. context is passed even when
            // isOrderBy is false, and what happens to it then is up to the rules layer.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetAll(isOrderBy, context);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }

        }

        /// <summary>
        /// 获得所有数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序语句（不需要加order by）</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The three arguments keep their order, with the connection index last, as in every
            // other overload.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }

        }

        /// <summary>
        /// 获得所有数据
        /// </summary>
        /// <param name="orderBy">排序语句（不需要加order by）</param>
        /// <param name="sqlText">完整sql语句</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> GetAll(string orderBy, string sqlText)
        {
            // orderBy comes before sqlText both here and in the forwarded call. Because both are
            // strings, swapping them at a call site still compiles, so the argument order has to
            // be checked by hand.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetAll(orderBy, sqlText);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }

        }

        /// <summary>
        /// 获得所有数据
        /// </summary>
        /// <param name="orderBy">排序语句（不需要加order by）</param>
        /// <param name="sqlText">完整sql语句</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // This is the same string pair as the overload above, with the index added as the
            // third argument.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }

        }

        /// <summary>
        /// 根据过滤条件获得数据
        /// </summary>
        /// <param name="whereClause">筛选条件</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause)
        {
            // whereClause is forwarded verbatim as a string, with no escaping or checking on this
            // side.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Get(whereClause);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        /// <summary>
        /// 事务 根据过滤条件获得数据
        /// </summary>
        /// <param name="whereClause">筛选条件</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // The filter and the index go through unchanged, and the resulting EntityList is
            // returned as it comes.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据过滤条件获得数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="whereClause">筛选条件</param>
        /// <param name="context">排序语句（不需要加order by）</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Get(string, bool, string) and Get(string, string, string) differ only in the second
            // parameter. A bool there selects this sorting-flag form, and a string selects the
            // orderBy form below.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据过滤条件获得数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="whereClause">筛选条件</param>
        /// <param name="context">排序语句（不需要加order by）</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The four arguments are forwarded in the declared order, with the connection index
            // last.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据过滤条件获得数据
        /// </summary>
        /// <param name="whereClause">筛选条件</param>
        /// <param name="orderBy">排序语句（不需要加order by）</param>
        /// <param name="sqlText">完整sql语句</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText)
        {
            // All three parameters are strings, so whereClause, orderBy and sqlText swapped at a
            // call site still compile. Their order must match the signature.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据过滤条件获得数据
        /// </summary>
        /// <param name="whereClause">筛选条件</param>
        /// <param name="orderBy">排序语句（不需要加order by）</param>
        /// <param name="sqlText">完整sql语句</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>EntityList of INhDictIllnessData</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // This is the same three strings as above, followed by the nullable index.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据内码获得实体
        /// </summary>
        /// <param name="illnessid">主键值</param>
        /// <returns>INhDictIllnessData</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid)
        {
            // This returns a single INhDictIllnessData rather than a list. Whatever the rules
            // layer returns for an id that does not match, including null, is passed back
            // unchanged.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetByPrimaryKey(illnessid);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务 根据内码获得实体
        /// </summary>
        /// <param name="illnessid">主键值</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>INhDictIllnessData</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid, int? otherConnectionStringIndex)
        {
            // There are two two-argument GetByPrimaryKey overloads, with int? and with string as
            // the second parameter. A literal null as the second argument converts to both, so
            // that call is ambiguous and compiles only when cast to (int?) or (string).
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetByPrimaryKey(illnessid, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 根据内码获得实体
        /// </summary>
        /// <param name="illnessid">主键值</param>
        /// <param name="sqlText">完整sql语句</param>
        /// <returns>INhDictIllnessData</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText)
        {
            // A string second argument binds here, and sqlText is forwarded verbatim with the key.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetByPrimaryKey(illnessid, sqlText);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }

        /// <summary>
        /// 事务 根据内码获得实体
        /// </summary>
        /// <param name="illnessid">主键值</param>
        /// <param name="sqlText">完整sql语句</param>
        /// <param name="otherConnectionStringIndex">从应用程序配置文件defaultDatabaseSettings/connectionStrings节点下对应的第N项连接字符</param>
        /// <returns>INhDictIllnessData</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText, int? otherConnectionStringIndex)
        {
            // The key, the full statement and the index are forwarded in this order, and the rules
            // layer's entity is returned as it is.
            try
            {
                IINhDictIllnessRules myRule = new INhDictIllnessRules();
                return myRule.GetByPrimaryKey(illnessid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                LogonException throwExp = new LogonException(exp.Message, exp);
                throw throwExp;
            }
        }
        #endregion
    }
}
