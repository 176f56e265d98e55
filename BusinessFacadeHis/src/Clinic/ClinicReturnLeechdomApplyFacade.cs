/*
 * Exposes create, update, delete, save and query operations for ClinicReturnLeechdomApplyData
 * records as a thin layer over the business-rules class. Every public method follows the same
 * three steps: build a fresh ClinicReturnLeechdomApplyRules instance, forward its arguments
 * unchanged to the same-named rules method, and hand back whatever that returns. Any exception
 * raised on the way, including one from the rules constructor, is caught and rethrown as a
 * LogonException that carries the original message and keeps the original as its inner exception.
 * No state passes between calls, so the methods can be called in any order. Each operation comes
 * in a pair, the second taking a nullable connection-string index that is passed straight through.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Clinic;
using IBusinessRules.His.Clinic;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// Declares no fields of its own; its only dependency is the concrete rules class named in
    /// every method body, so swapping the implementation means changing each of those construction
    /// sites.
    /// </summary>
    public class ClinicReturnLeechdomApplyFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 添加
        /// </summary>
        public Int32 Insert(ClinicReturnLeechdomApplyData entity)
        {
            // The try block encloses the rules construction as well as the call, so a failure
            // while building the rules object also reaches the catch below.
            try
            {
                // A new rules object is created for each call and dropped afterward; the variable
                // is typed by the interface, but the concrete class is fixed here.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                // The Int32 comes straight from the rules layer; this facade neither checks nor
                // changes it.
                return Rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every exception type is turned into LogonException here; callers that need the
                // original cause must read InnerException, and an incoming LogonException is
                // wrapped a second time rather than passed through.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 添加(指定连接)
        /// </summary>
        public Int32 Insert(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
            	// Same as the overload above, except the nullable index is forwarded as given;
            	// this method does not interpret null or out-of-range values and leaves that to
            	// the rules layer.
            	IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        public void Insert(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            try
            {
                // The list form returns nothing, so success shows only as the absence of a
                // LogonException; whether items are written one by one or together is decided by
                // the rules layer.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入(指定连接)
        /// </summary>
        public void Insert(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // Pairs the list insert with an explicit connection index, which passes through
                // without any check.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region 修改
        /// <summary>
        /// Returns the rules layer's Int32 unchanged and uses the same create, forward and wrap
        /// pattern as Insert.
        /// </summary>
        public Int32 Update(ClinicReturnLeechdomApplyData entity)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Connection-index variant of the single-entity update; otherwise it behaves like the
        /// overload above.
        /// </summary>
        public Int32 Update(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
            	IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch update; like the batch insert it has no return value and reports failure only
        /// through LogonException.
        /// </summary>
        public void Update(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch update on a chosen connection; the index is forwarded untouched.
        /// </summary>
        public void Update(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Deletes by the four key parts (applyid, detailaccountid, leechdomno, serialno), the same
        /// set GetByPrimaryKey takes, so a record read by key can be deleted with identical
        /// arguments.
        /// </summary>
        public Int32 Delete(string applyid, string detailaccountid, string leechdomno, Int32 serialno)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Delete(applyid, detailaccountid, leechdomno, serialno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key-based delete on a chosen connection; the index follows the four key parts as the
        /// last argument.
        /// </summary>
        public Int32 Delete(string applyid, string detailaccountid, string leechdomno, Int32 serialno, int? otherConnectionStringIndex)
        {
            try
            {
            	IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Delete(applyid, detailaccountid, leechdomno, serialno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Entity-based delete; the rules layer decides which entity fields locate the row.
        /// </summary>
        public Int32 Delete(ClinicReturnLeechdomApplyData entity)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Entity delete with a connection index, forwarded unchanged.
        /// </summary>
        public Int32 Delete(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
            	IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch delete with no return value; an empty or null list goes to the rules layer as it
        /// is, because no checks are made here.
        /// </summary>
        public void Delete(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch delete on a chosen connection, with the same pass-through of the list and the
        /// index.
        /// </summary>
        public void Delete(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 添加或修改
        /// <summary>
        /// Save returns void, unlike Insert and Update, so the caller learns nothing about whether
        /// a row was added or changed; the rules layer chooses between the two.
        /// </summary>
        public void Save(ClinicReturnLeechdomApplyData entity)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-entity save on a chosen connection; nothing is returned here either.
        /// </summary>
        public void Save(ClinicReturnLeechdomApplyData entity, int? otherConnectionStringIndex)
        {
            try
            {
            	IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch save; failure reaches the caller only as LogonException.
        /// </summary>
        public void Save(EntityList<ClinicReturnLeechdomApplyData> list)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch save with the connection index forwarded untouched.
        /// </summary>
        public void Save(EntityList<ClinicReturnLeechdomApplyData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                Rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll
        /// <summary>
        ///  获取所有实体记录
        /// </summary>
        /// <returns>获取所有实体记录</returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll()
        {
            try
            {
                // Returns the rules layer's list unchanged, without copying or filtering it here.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  取实体类列表
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                // Same unfiltered read, run against the connection the index selects.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  取所有实体类列表(可排序)
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context)
        {
            // The overload is chosen by the first argument's static type: a bool selects this
            // ordering form, while a string selects the custom-SQL form GetAll(string, string)
            // below.
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取所有实体类列表(可排序)
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                // Ordering form with a connection index; all three values are forwarded as given.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  取所有实体类列表(自定义SQL)
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                // orderBy and sqlText are forwarded verbatim; this layer does not inspect or build
                // SQL, so their format is whatever the rules layer expects.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取所有实体类列表(自定义SQL)
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // Custom-SQL read on a chosen connection.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Get

        /// <summary>
        ///  取所有实体类列表(自定义条件)
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause)
        {
            try
            {
                // The where clause is forwarded verbatim, and the rules layer sets its format.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取实体类列表
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                // Filtered read on a chosen connection.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 
        /// 取所有实体类列表(自定义条件)(是否排序) 
        /// </summary> 
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                // Combines a filter with the same isOrderBy and context pair that GetAll(bool,
                // string) takes.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 
        /// 取实体类列表(是否排序) 
        /// </summary> 
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                // Filtered, optionally ordered read with a connection index.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 
        /// 取所有实体类列表(自定义条件,和自定义sql) 
        /// </summary> 
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                // All three parameters are strings and are matched by position, so swapping
                // whereClause, orderBy and sqlText still compiles but sends each value to the
                // wrong parameter.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary> 
        /// 取所有实体类列表(自定义条件,和自定义sql) 
        /// </summary> 
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                // Filter, order and custom SQL on a chosen connection.
                return Rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

        #region ByPrimaryKey

        /// <summary>
        ///  由主键取实体实例
        /// </summary>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, Int32 serialno)
        {
            try
            {
                // Returns whatever single entity the rules layer yields for the four key parts;
                // the rules layer decides what happens when no row matches.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 由主键取实体实例
        /// </summary>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, Int32 serialno, int? otherConnectionStringIndex)
        {
            try
            {
                // A literal null as the fifth argument is ambiguous between this overload (int?)
                // and the sqlText overload (string), so a call such as GetByPrimaryKey(a, b, c, 1,
                // null) does not compile; cast the null or pass a typed variable.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 由主键取实体实例(自定义sql)
        /// </summary>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, Int32 serialno, string sqlText)
        {
            try
            {
                // A string fifth argument selects this custom-SQL lookup, while a non-null int
                // selects the connection-index overload instead.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 由主键取实体实例(自定义sql)
        /// </summary>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, Int32 serialno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // Key lookup that takes both custom SQL and a connection index, forwarded in this
                // order.
                IClinicReturnLeechdomApplyRules Rules = new BusinessRules.His.Clinic.ClinicReturnLeechdomApplyRules();
                return Rules.GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
