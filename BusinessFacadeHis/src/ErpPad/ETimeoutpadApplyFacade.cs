/*
 * Exposes time-out assessment application records to callers by passing every request straight to
 * a rules object. Each public method builds a fresh ETimeoutpadApplyRules, calls the member with
 * the same name and arguments, and hands back whatever it returns, so the facade keeps no state
 * between calls. Any exception raised while building the rules object or during the call is
 * rethrown as a LogonException that copies the message and keeps the original as InnerException.
 * Most operations come in pairs, one taking an extra nullable connection index and one without it.
 * The custom region adds queries that return a DataSet and an audit-state update.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.ErpPad;
using EntityData.His.ErpPad;
using BusinessRules.His.ErpPad;
using System.Data;

namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// The facade has no fields, so concurrent callers never share a rules instance, and calls can
    /// be made in any order without any setup step first.
    /// </summary>
    public class ETimeoutpadApplyFacade:BusinessFacadeBase
    { 
        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>1成功</returns>
        public int Insert(ETimeoutpadApplyData entity)
        {
            // The rules object is created inside the try, so a failure in its constructor is
            // wrapped in the same LogonException as a failure during the insert.
            try
            {
                // A new rules instance is built for each call, so any state inside
                // ETimeoutpadApplyRules lasts only for this one insert.
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The count from the rules layer is returned unchanged; the facade does not check
                // it against the documented success value of 1.
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every exception type is caught here, including a LogonException raised deeper
                // down, which gets wrapped again, so callers may have to walk several
                // InnerException levels to reach the first failure.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            } 
        }
        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>1成功</returns>
        public int Insert(ETimeoutpadApplyData entity, int? otherConnectionStringIndex)
        {
            // All overloads behave alike in how they handle errors and state; this version only
            // adds the connection index, which it does not read or check.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The nullable index is passed as is, so null reaches the rules layer unchanged
                // and the rules layer decides which connection that means.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

 
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="list">传入的数据列表</param>
        public void Insert(EntityList<ETimeoutpadApplyData> list)
        {
            // The list version returns nothing, so an exception is the only way a caller learns
            // that the batch failed.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The whole list goes to the rules layer in one call; whether a partial failure
                // leaves some rows written is decided there, not here.
                rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="list">传入的数据列表</param>
        public void Insert(EntityList<ETimeoutpadApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The list and the connection index are passed through together in one call, with
                // no grouping or filtering by the facade.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">实体类</param> 
        /// <returns>1成功</returns>
        public int Update(ETimeoutpadApplyData entity)
        {
            // An update follows the same forward-and-wrap path as an insert, and the rules
            // object's result reaches the caller unchanged.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // As with Insert, the returned count is not checked, so a result of 0 comes back
                // as a normal return value and not as an exception.
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">实体类</param> 
        /// <returns>1成功</returns>
        public int Update(ETimeoutpadApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<ETimeoutpadApplyData> list)
        {
            // The list version of update returns void, so a caller has no count of affected rows
            // and learns of failure only through the wrapped exception.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<ETimeoutpadApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The index is passed after the list; the facade applies no default of its own
                // when it is null.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="appid">申请单ID</param>
        /// <returns>1成功</returns>
        public int Delete(string appid)
        {
            // This overload takes only the key string; because string and ETimeoutpadApplyData are
            // unrelated types, a call such as Delete(null) matches more than one overload and does
            // not compile without a cast.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The key value is passed unchanged, so an empty or null appid is left for the
                // rules layer to reject or act on.
                return rules.Delete(appid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="appid">申请单ID</param>
        /// <returns>1成功</returns>
        public int Delete(string appid, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Deletes by key on the chosen connection; the rules layer decides how a missing
                // key is reported.
                return rules.Delete(appid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>1成功</returns>
        public int Delete(ETimeoutpadApplyData entity)
        {
            // This overload takes the whole entity instead of its key; which entity fields the
            // rules layer uses to find the row is not decided here.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The result is passed back unchanged, just as in the key-based Delete.
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>1成功</returns>
        public int Delete(ETimeoutpadApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="list">传入的数据列表</param>
        public void Delete(EntityList<ETimeoutpadApplyData> list)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Like Insert and Update on lists, this returns nothing, and any failure comes out
                // only as a LogonException.
                rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="list">传入的数据列表</param>
        public void Delete(EntityList<ETimeoutpadApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存一条数据
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(ETimeoutpadApplyData entity)
        {
            // Save forwards to the rules Save with the same entity; any choice between adding and
            // changing a row is made inside the rules layer, not by the facade.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Save returns void here, so unlike Insert and Update the caller gets no count
                // back.
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(ETimeoutpadApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="list">数据列表</param>
        public void Save(EntityList<ETimeoutpadApplyData> list)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The list version forwards the whole collection in one call, the same way the
                // list Insert, Update and Delete do.
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="list">数据列表</param>
        public void Save(EntityList<ETimeoutpadApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Same as the list Save above, with the nullable connection index passed through
                // unchanged.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取全体数据
        /// </summary>
        /// <returns>实体列表</returns> 
        public EntityList<ETimeoutpadApplyData> GetAll()
        {
            // Reads with no filter; the returned EntityList is the rules layer's object, passed
            // back without copying or sorting.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取全体数据
        /// </summary>
        /// <returns>实体列表</returns> 
        public EntityList<ETimeoutpadApplyData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // GetAll(int?) is the only one-argument GetAll, so GetAll(null) compiles and sends
                // a null index straight through.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行排序条件
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序条件</param>
        /// <returns></returns>
        public EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context)
        {
            // This GetAll differs from GetAll(string, string) only in the type of its first
            // argument, so passing true or false selects this one, while a string first argument
            // selects the SQL-text version.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Both the flag and the sort text go through unchanged; whether context is used
                // when isOrderBy is false is decided by the rules layer.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 执行排序条件
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序条件</param>
        /// <returns></returns>
        public EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The connection index is the third argument, after the flag and the sort text.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL串</param>
        /// <returns>数据实体列表</returns>
        public EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText)
        {
            // Chosen over GetAll(bool, string) whenever the first argument is a string; the sort
            // text and the SQL text reach the rules layer exactly as given, with no checks.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The facade does not change the SQL text, so the caller is the only source of its
                // content.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL串</param>
        /// <returns>数据实体列表</returns>
        public EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The connection index is added after the two strings; it is not folded into the
                // SQL text.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 执行查询条件
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>实体列表</returns>
        public EntityList<ETimeoutpadApplyData> Get(String whereClause)
        {
            // The where clause is passed as a raw string with no changes by the facade, so any
            // filtering rules depend entirely on how the rules layer uses it.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行查询条件
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>实体列表</returns>
        public EntityList<ETimeoutpadApplyData> Get(String whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The two-argument Get exists only in this form, so Get(clause, null) compiles and
                // sends a null connection index.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行查询条件和排序条件
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序条件</param>
        /// <returns>实体列表</returns>
        public EntityList<ETimeoutpadApplyData> Get(String whereClause, bool isOrderBy, string context)
        {
            // This Get and Get(String, string, string) differ only in their second argument, so a
            // bool there selects this sort-flag version and a string selects the SQL-text version.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Where clause, flag and sort text are all forwarded unchanged, in the same order
                // they were received.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行查询条件和排序条件
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序条件</param>
        /// <returns>实体列表</returns>
        public EntityList<ETimeoutpadApplyData> Get(String whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The fourth argument picks the connection; the first three have the same meaning
                // as in the overload above.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL串</param>
        /// <returns>实体列表</returns>
        public EntityList<ETimeoutpadApplyData> Get(String whereClause, string orderBy, string sqlText)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Three strings reach the rules layer unchanged; the facade neither joins nor
                // checks the clause, the sort text and the SQL text.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL串</param>
        /// <returns>实体列表</returns>
        public EntityList<ETimeoutpadApplyData> Get(String whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // Same as the three-string Get, plus the nullable connection index as the last
                // argument.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="appid">对象ID</param>
        /// <returns>实体对象</returns>
        public ETimeoutpadApplyData GetByPrimaryKey(string appid)
        {
            // Looks up a single entity by key; whether a missing key gives null or an exception
            // depends on the rules layer, and either way an exception arrives as a LogonException.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                return rules.GetByPrimaryKey(appid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="appid">对象ID</param>
        /// <returns>实体对象</returns>
        public ETimeoutpadApplyData GetByPrimaryKey(string appid, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // With a string second argument this call would bind to the sqlText overload
                // instead; since string and int? have no conversion between them, a literal null
                // there matches both and does not compile without a cast.
                return rules.GetByPrimaryKey(appid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="sqlText">完整的SQL</param>
        /// <param name="appid">对象ID</param>
        /// <returns>实体对象</returns>
        public ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText)
        {
            // Both the key and the full SQL text are passed through; the facade does not combine
            // them.
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                return rules.GetByPrimaryKey(appid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="sqlText">完整的SQL</param>
        /// <param name="appid">对象ID</param>
        /// <returns>实体对象</returns>
        public ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The key, the SQL text and the connection index are forwarded in that order.
                return rules.GetByPrimaryKey(appid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }



        #region 自定义方法，自动生成类的方法不必改动，要在下面添加

        /// <summary>
        /// 获取申请超时原因评估表中申请单信息
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <param name="padNameID">评估表类型ID</param>
        /// <param name="auditState">申请单状态</param>
        /// <returns>申请单信息集</returns>
        public DataSet GetTimeOutPadAppInfo(string inHosID , int inHosTimes,string  padNameID,int auditState)
        {
            // The custom methods keep the same per-call rules instance and the same exception
            // wrapping as the methods above.
            try
            {
                // Here the variable is declared as the concrete ETimeoutpadApplyRules and not as
                // the interface, so this call goes to a member of that class.
                ETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The four lookup values pass through unchanged and the DataSet from the rules
                // layer is returned as is, so its tables and columns are set there.
                return rules.GetTimeOutPadAppInfo(inHosID, inHosTimes, padNameID, auditState);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

            
        }


        /// <summary>
        /// 获取申请超时原因评估表中申请单信息
        /// </summary>
        /// <param Name="Action">执行为“0,*”各种条件</param>
        /// <returns>申请单信息集</returns>
        public DataSet GetTimeOutForAudit(string action)
        {
            try
            {
                ETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The action string is forwarded unread; how its comma-separated parts are taken
                // apart is left to the rules layer.
                return rules.GetTimeOutForAudit(action);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 修改申请单审核状态
        /// </summary>
        /// <param Name="drApp">相应的申请单信息行</param>
        /// <param Name="operatState">相应的操作动作</param>
        /// <returns>修改成功为1</returns>
        public int UpdateAuditState(DataTable DrApp, string operatState)
        {
            // Although the comment calls the first argument a row, its type is a DataTable, and
            // the whole table goes to the rules layer together with the operation string.
            try
            {
                ETimeoutpadApplyRules rules = new ETimeoutpadApplyRules();
                // The value returned by the rules layer is passed back unchanged; the facade does
                // not compare it with the 1 its comment gives for success.
                return rules.UpdateAuditState(DrApp, operatState);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

            
        }

        #endregion





    }
}
