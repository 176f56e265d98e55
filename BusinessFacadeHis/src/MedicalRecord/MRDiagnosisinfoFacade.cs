/// <summary>
///
/// 文 件 名：	Att_MRDiagnosisinfoFacade.cs
/// 功能描述：	Att_MRDiagnosisinfo表的数据服务访问基础类(外观模式)
/// </summary>
using System;
using SystemFramework.NewCommon;

using Sylatro.ExceptionManagement;

using System.Data.SqlClient;

using BusinessRules.His.MedicalRecord;
using EntityData.His.MedicalRecord;

namespace BusinessFacade.His.MedicalRecord
{
    /// <summary>
    /// 表[Att_MRDiagnosisinfo]的数据访问外观类
    /// </summary>
    public class MRDiagnosisinfoFacade: BusinessFacadeBase
    {
        #region  Insert实例派生方法

        /// <summary>
        /// 往数据库插入一行记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <returns>返回该实体类所影响的行数</returns>
        public int Insert(MRDiagnosisinfoData entity)
        {
            // The try block covers both creating the rules object and the call on it, so a failure
            // in either step reaches the caller in the same wrapped form.
            try
            {
                // A new MRDiagnosisinfoRules is built on every call, and the facade holds no
                // fields of its own, so nothing is shared between calls or threads through this
                // class and callers need no setup or call order.
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The row count comes straight from the rules layer without any check here. A
                // caller that needs to know whether the row was written must test the returned
                // number itself.
                return rule.Insert(entity);
            }
            catch (System.Exception  ex)
            {
				
                // Every exception type, a SqlException included, is rethrown as LogonException
                // with the same Message and the original as InnerException. Code that must react
                // to a specific database error has to examine InnerException, because a catch on
                // the original type above this facade will not match.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 往数据库插入一行记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>返回该实体类所影响的行数</returns>
        public int Insert(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            // This overload matches the one above except that the nullable index is passed on
            // unchanged, null included. The facade never checks the index against the five listed
            // values, so an out-of-range number goes to the rules layer as is.
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Passing null here is a different call from using the one-argument overload. Both
                // reach the rules layer, but through different overloads there.
                return rule.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 往数据库插入一个实体列表
        /// </summary>
        /// <param name="list">业务实体类列表</param>
        public void Insert(EntityList<MRDiagnosisinfoData> list)
        {
            try
            {
                // As with the single-row insert, a fresh rules object takes the whole list in one
                // call, and the facade does no looping or batching of its own.
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The list overloads return nothing. Unlike the single-entity Insert, a caller
                // gets no row count and learns of a failure only through the LogonException.
                rule.Insert(list);
            }
            catch (System.Exception  ex)
            {
				
                // The wrapped exception does not say which list item failed or how far the work
                // had got before it failed.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 往数据库插入一个实体列表
        /// </summary>
        /// <param name="list">业务实体类列表</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        public void Insert(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The list and the connection index are forwarded together. Every entity in the
                // list goes through the same selected connection, because only one index can be
                // given per call.
                rule.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion
        
        #region  Update实例派生方法

        /// <summary>
        /// 根据数据模型更新一行记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <returns>受影响的行数</returns>
        public int Update(MRDiagnosisinfoData entity)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The row count is returned unchanged. A result of 0 is passed back as a normal
                // return and no exception is raised here, so callers must check the count to find
                // an update that matched nothing.
                return rule.Update(entity);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据数据模型更新一行记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        public int Update(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Same delegation as the parameterless update, with the connection index forwarded
                // unchanged, including null.
                return rule.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 往数据库更新一个实体列表
        /// </summary>
        /// <param name="list">实体类列表</param>
        public void Update(EntityList<MRDiagnosisinfoData> list)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The list update returns no count, so this facade cannot show how many rows in
                // the list were actually changed.
                rule.Update(list);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 往数据库更新一个实体列表
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        public void Update(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Every entity in the list is updated through the one connection chosen by the
                // index.
                rule.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion

        #region  Delete实例派生方法

        /// <summary>
        /// 根据主键删除数据库中的相关记录
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Delete(string baseinfoid, int id)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The key is the pair baseinfoid plus id, forwarded in that order. The same pair
                // in the same order is used by the key-based GetByPrimaryKey overloads, so a row
                // read by key can be deleted with the same two values.
                return rule.Delete(baseinfoid, id);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据主键删除数据库中的相关记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>受影响的行数</returns>
        public int Delete(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The count returned here can be used to tell whether the key pair matched a row.
                // The facade does not raise an error itself when the count is 0.
                return rule.Delete(baseinfoid, id, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据主键删除数据库中的相关记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <returns>受影响的行数</returns>
        public int Delete(MRDiagnosisinfoData entity)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // This overload takes a whole entity instead of the key pair. Which of the
                // entity's values pick the row is decided by the rules layer, since the facade
                // only passes the object along.
                return rule.Delete(entity);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据主键删除数据库中的相关记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>受影响的行数</returns>
        public int Delete(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The entity form of Delete with a connection index. Its return value is the
                // affected row count, as with the key-pair form.
                return rule.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 往数据库删除一个实体列表
        /// </summary>
        /// <param name="list">实体类列表</param>
        public void Delete(EntityList<MRDiagnosisinfoData> list)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // A list delete returns nothing, so a caller that needs per-row results should
                // call the single-entity Delete in a loop.
                rule.Delete(list);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 往数据库删除一个实体列表
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        public void Delete(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // All entities in the list are deleted through the single connection chosen by the
                // index.
                rule.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion

        #region  Save实例派生方法


        /// <summary>
        /// 将一个业务实体保存到数据库中
        /// </summary>
        /// <param name="entity">业务实体类</param>
        public void Save(MRDiagnosisinfoData entity)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Save sits beside separate Insert and Update methods but returns no row count.
                // Callers that need the count should call Insert or Update directly.
                rule.Save(entity);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 将一个业务实体保存到数据库中
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        public void Save(MRDiagnosisinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The entity and the connection index are forwarded as given, with the index
                // unchanged, including null.
                rule.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 将一个业务实体保存到数据库中
        /// </summary>
        /// <param name="list">实体类列表</param>
        public void Save(EntityList<MRDiagnosisinfoData> list)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The list Save follows the same pattern as the list Insert and Update, with one
                // rules call and no result value.
                rule.Save(list);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 将一个业务实体保存到数据库中
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        public void Save(EntityList<MRDiagnosisinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The same single-connection rule as the other list overloads applies here.
                rule.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion

        #region  简单查询实例派生方法


        /// <summary>
        /// 得到全部行(没有排序条件)
        /// </summary>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> GetAll()
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The whole result comes back as one EntityList with no paging in this layer, so
                // the entire table is loaded into memory on each call.
                return rule.GetAll();
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到全部行(没有排序条件)
        /// </summary>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                return rule.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 得到全部行对应的实体
        /// </summary>
        /// <param name="isOrderBy">排序</param>
        /// <param name="context">排序表达式</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The sort flag and the sort expression are forwarded without any check. Whether
                // the expression is used when isOrderBy is false is up to MRDiagnosisinfoRules.
                return rule.GetAll(isOrderBy, context);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到全部行对应的实体
        /// </summary>
        /// <param name="isOrderBy">排序</param>
        /// <param name="context">排序表达式</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The sort flag, the sort expression and the connection index are all passed on
                // unchanged.
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据指定的排序表达式得到数据库中的所有行对应的实体列表
        /// </summary>
        /// <param name="orderBy">排序表达式。如 Attribute.Identity(true) 或 Attribute.Identity(true) + "," + Attribute.SchoolID(false)。其中true表示升序，false表示降序</param>
        /// <param name="sqlText">更完整的SQL语句(包括where,order by子句)</param>
        /// <returns>数据实体类集合</returns>
        public EntityList<MRDiagnosisinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Both strings are passed through as given, and this layer neither inspects nor
                // changes them. The text therefore reaches the rules layer exactly as the caller
                // built it.
                return rule.GetAll(orderBy, sqlText);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据指定的排序表达式得到数据库中的所有行对应的实体列表
        /// </summary>
        /// <param name="orderBy">排序表达式。如 Attribute.Identity(true) 或 Attribute.Identity(true) + "," + Attribute.SchoolID(false)。其中true表示升序，false表示降序</param>
        /// <param name="sqlText">更完整的SQL语句(包括where,order by子句)</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体类集合</returns>
        public EntityList<MRDiagnosisinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Same pass-through of orderBy and sqlText, with the connection index added.
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        
        
        /// <summary>
        ///根据条件(OQL)得到对应的数据模型实体
        /// </summary>
        /// <param name="whereClause">查询条件(不带where关键字)如：为空 或 Const.SchoolID+"=0"</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The condition string goes to the rules layer unchanged, and the facade adds no
                // WHERE keyword or parameters. The condition has to be complete text when it
                // arrives here.
                return rule.Get(whereClause);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///根据条件(OQL)得到对应的数据模型实体
        /// </summary>
        /// <param name="whereClause">查询条件(不带where关键字)如：为空 或 Const.SchoolID+"=0"</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // Because the second argument is int?, a call such as Get(clause, null) binds
                // unambiguously to this overload.
                return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据条件(OQL)得到对应的数据模型实体
        /// </summary>
        /// <param name="whereClause">查询条件(不带where关键字)如：为空 或 Attribute.SchoolID+"=0"</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序表达式</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // This overload is told apart from the string-orderBy form by its bool second
                // argument. Get(clause, null, null) therefore binds to the three-string overload,
                // because null cannot convert to bool.
                return rule.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件(OQL)得到对应的数据模型实体
        /// </summary>
        /// <param name="whereClause">查询条件(不带where关键字)如：为空 或 Attribute.SchoolID+"=0"</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序表达式</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体</returns>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The condition, sort flag, sort expression and connection index are all forwarded
                // without any change.
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据条件(Sql)得到对应的数据模型实体
        /// </summary>
        /// <param name="whereClause">查询条件(不带where关键字)如：为空 或 Attribute.SchoolID+"=0"</param>
        /// <param name="orderBy">排序表达式。如 Attribute.Identity(true) 或 Attribute.Identity(true) + "," + Attribute.SchoolID(false)。其中true表示升序，false表示降序</param>
        /// <param name="sqlText">更完整的SQL语句(包括where,order by子句)</param>
        /// <returns>数据实体类集合</returns>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The where clause, orderBy and sqlText are three separate strings handed on
                // together. How they are combined into one query is done entirely by the rules
                // layer.
                return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件(Sql)得到对应的数据模型实体
        /// </summary>
        /// <param name="whereClause">查询条件(不带where关键字)如：为空 或 Attribute.SchoolID+"=0"</param>
        /// <param name="orderBy">排序表达式。如 Attribute.Identity(true) 或 Attribute.Identity(true) + "," + Attribute.SchoolID(false)。其中true表示升序，false表示降序</param>
        /// <param name="sqlText">更完整的SQL语句(包括where,order by子句)</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体类集合</returns>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The same three-string query, forwarded together with the connection index.
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion

        #region  单个(没有)主键的实体派生方法


        /// <summary>
        /// 根据主键得到单个实体
        /// </summary>
        /// <returns>数据实体</returns>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // A single MRDiagnosisinfoData is returned from the rules call as is. The facade
                // does not test it for null, so a caller must handle any empty result it may hold.
                return rule.GetByPrimaryKey(baseinfoid, id);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据主键得到单个实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体</returns>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // A call written as GetByPrimaryKey(b, id, null) does not compile. The null
                // literal converts to both int? here and string in the next overload, and neither
                // is a better match. Casting it, for example (int?)null, selects this overload.
                return rule.GetByPrimaryKey(baseinfoid, id, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据主键得到单个实体
        /// </summary>
        /// <param name="sqlText">更完整的SQL语句(包括where,order by子句)</param>
        /// <returns>数据实体</returns>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // This overload takes extra SQL text with the key pair. Writing (string)null for
                // the third argument picks it when a null literal is meant.
                return rule.GetByPrimaryKey(baseinfoid, id, sqlText);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键得到单个实体
        /// </summary>
        /// <param name="sqlText">更完整的SQL语句(包括where,order by子句)</param>
        /// <param name="otherConnectionStringIndex">0是BaseDBConnection,1是YZDBConnection,2是BODBConnection,3是DEServerConnection,4是PATIENTCONNINFO</param>
        /// <returns>数据实体</returns>
        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                MRDiagnosisinfoRules rule = new MRDiagnosisinfoRules();
                // The key pair, the SQL text and the connection index are all forwarded in the
                // same order to the matching rules overload.
                return rule.GetByPrimaryKey(baseinfoid, id, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception  ex)
            {
				
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion
    }
}
