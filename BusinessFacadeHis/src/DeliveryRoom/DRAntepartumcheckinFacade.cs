/*
 * Passes create, update, delete, save and query requests for DRAntepartumcheckinData entities to a
 * new DRAntepartumcheckinRules instance per call. Any exception is wrapped in a LogonException
 * that keeps the original message and inner exception. Each basic operation has a twin overload
 * taking a nullable otherConnectionStringIndex, which is forwarded unchanged. The three
 * GetAntepartumInfo overloads also post-process what the rules return: they set GestationalWeeks
 * to a "weeks周days天" label built from the whole-day gap between Gestationperiod and a reference
 * date. That reference date is the server clock or, in the first two, FetalChildbirthTime when it
 * is set. The facade itself holds no fields, so no order of calls is needed at this level.
 */
using System;
using System.Collections.Generic;
using EntityData.His.DeliveryRoom;
using NewCommon = SystemFramework.NewCommon;

namespace BusinessFacade.His.DeliveryRoom
{
    /// <summary>
    /// [功能描述: 产前登记维护]<br></br>
    /// </summary>
    public class DRAntepartumcheckinFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region 以下的方法以后可能会抛弃   不推荐继续使用

        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <returns>返回操作影响行数</returns>
        public int Insert(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            try
            {
                // The rules object is declared through the IDRAntepartumcheckinRules interface,
                // but every method creates the concrete DRAntepartumcheckinRules itself, so
                // switching implementations means editing each method body in this class.
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The affected-row count comes straight from the rules layer; a return of 0 is not
                // treated as an error here.
                return bizLogic.Insert(entity);
            }
            catch (Exception e)
            {
                // Any exception is wrapped again, including one that is already a LogonException,
                // with its message copied, so the original type is reachable only through
                // InnerException; every method in this class does the same.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
        /// <returns>返回操作影响行数</returns>
        public int Insert(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The nullable index is forwarded as given; this facade gives null or any number
                // no meaning of its own, and the rules overload taking the index decides how to
                // use it.
                return bizLogic.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入一组数据
        /// </summary>
        /// <param name="list">实体数据集</param>
        public void Insert(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The batch insert returns nothing, so the caller gets no row count and sees
                // failure only as an exception; no check for a null or empty list is made here.
                bizLogic.Insert(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入一组数据
        /// </summary>
        /// <param name="list">实体数据集</param>
        /// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
        public void Insert(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Same batch insert with the connection index passed through unchanged; as with
                // every list overload, nothing comes back to count.
                bizLogic.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
		/// <param name="entity">实体数据</param>
		/// <returns>返回操作影响行数</returns>
        public int Update(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The count is returned as the rules layer reports it, with no check here that any
                // row actually changed.
                return bizLogic.Update(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
		/// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>返回操作影响行数</returns>
        public int Update(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一组数据
        /// </summary>
		/// <param name="list">实体数据集</param>
        public void Update(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Like the batch insert, the batch update returns no count, and the list is
                // forwarded without inspection.
                bizLogic.Update(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一组数据
        /// </summary>
		/// <param name="list">实体数据集</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
        public void Update(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                bizLogic.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
		/// <param name="Birthregistration">产前登记表号</param>
		/// <returns>返回操作影响行数</returns>
        public int Delete(string birthregistration)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The key string is forwarded without trimming or an empty-string check, so how
                // keys are matched is decided by the rules layer.
                return bizLogic.Delete(birthregistration);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
		/// <param name="Birthregistration">产前登记表号</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>返回操作影响行数</returns>
        public int Delete(string birthregistration, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.Delete(birthregistration, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
		/// <param name="entity">实体数据</param>
		/// <returns>返回操作影响行数</returns>
        public int Delete(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The whole entity is handed over; which of its fields select the row to delete is
                // decided by the rules layer, not here.
                return bizLogic.Delete(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
		/// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>返回操作影响行数</returns>
        public int Delete(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一组数据
        /// </summary>
		/// <param name="list">实体数据集</param>
        public void Delete(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // No count comes back from the batch delete, unlike the single-record Delete
                // overloads that each return one.
                bizLogic.Delete(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除一组数据
        /// </summary>
		/// <param name="list">实体数据集</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
        public void Delete(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                bizLogic.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新或者插入一条数据
        /// </summary>
        /// <param name="entity">实体数据</param>
        public void Save(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Save reports neither a count nor whether an insert or an update took place; a
                // caller that needs to know must query afterwards, for example with
                // GetByPrimaryKey.
                bizLogic.Save(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新或者插入一条数据
        /// </summary>
        /// <param name="entity">实体数据</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
        public void Save(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                bizLogic.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新或者插入一组数据
        /// </summary>
        /// <param name="list">实体数据集</param>
        public void Save(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The list is forwarded unchanged; how each item is saved is left entirely to the
                // rules layer.
                bizLogic.Save(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新或者插入一组数据
        /// </summary>
		/// <param name="list">实体数据集</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
        public void Save(NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                bizLogic.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有有效数据,不排序
        /// </summary>
        /// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll()
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The rules layer's list is returned without filtering or sorting at this level.
                return bizLogic.GetAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有有效数据,不排序
        /// </summary>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // GetAll(null) compiles and binds here, since this is the only one-argument
                // GetAll, and passes a null index on.
                return bizLogic.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有有效数据
        /// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">排序字段，不排序时可为空</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Both values are forwarded without a consistency check, so isOrderBy true with an
                // empty context reaches the rules layer as it is.
                return bizLogic.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有有效数据
        /// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">排序字段，不排序时可为空</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有有效数据
        /// </summary>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">查询语句</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // orderBy comes first and sqlText second; because both are strings, swapped
                // arguments still compile and reach the rules layer in the wrong roles.
                return bizLogic.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有有效数据
        /// </summary>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">查询语句</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // whereClause is passed as raw text; this method neither checks nor changes it.
                return bizLogic.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Get(w, null) binds here, because this is the only two-argument Get.
                return bizLogic.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">排序字段，不排序时可为空</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The second argument's type alone picks between the two three-argument overloads:
                // Get(w, true, "X") binds here, while Get(w, "A", "B") binds to the whereClause,
                // orderBy, sqlText overload.
                return bizLogic.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">排序字段，不排序时可为空</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">查询语句</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Three plain strings in the order whereClause, orderBy, sqlText; swapping any two
                // still compiles, so callers must keep the order by hand.
                return bizLogic.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">查询语句</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                return bizLogic.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询一条数据
        /// </summary>
		/// <param name="Birthregistration">产前登记表号</param>
		/// <returns>符合查询条件数据实体</returns>
        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // The entity is returned as the rules layer gives it; no check for a missing
                // record is added here, so callers handle that case themselves.
                return bizLogic.GetByPrimaryKey(birthregistration);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询一条数据
        /// </summary>
		/// <param name="Birthregistration">产前登记表号</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据实体</returns>
        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // A call like GetByPrimaryKey(key, (int?)null) needs the cast, because a bare null
                // fits both this int? overload and the string overload, and neither is a better
                // match.
                return bizLogic.GetByPrimaryKey(birthregistration, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询一条数据
        /// </summary>
		/// <param name="BirthregistrationT">产前登记表号</param>
		/// <param name="sqlText">查询语句</param>
		/// <returns>符合查询条件数据实体</returns>
        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // A literal null as the second argument does not compile here either, for the same
                // reason, so cast it to string or to int? to choose the overload.
                return bizLogic.GetByPrimaryKey(birthregistration, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询一条数据
        /// </summary>
		/// <param name="BirthregistrationT">产前登记表号</param>
		/// <param name="sqlText">查询语句</param>
		/// <param name="otherConnectionStringIndex">其他连接数据库索引</param>
		/// <returns>符合查询条件数据实体</returns>
        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // Any three-argument call picks this overload, the only three-parameter
                // GetByPrimaryKey.
                return bizLogic.GetByPrimaryKey(birthregistration, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #region 查询统计

        #region 产前信息与孕产信息

        /// <summary>
        /// 已产成未参保产妇统计使用
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public NewCommon.EntityList<DRAntepartumcheckinData> GetAntepartumInfo(int? otherConnectionStringIndex)
        {
            try
            {
                // The log is named "Facade"; the loop below writes one Info entry per item naming
                // which branch it took.
                Sylatro.LoggingService.LogService log = Sylatro.LoggingService.LogService.Createinstance("Facade");
                // A new EntityList is filled instead of returning the rules layer's list, and
                // items keep their original order.
                NewCommon.EntityList<DRAntepartumcheckinData> dataList = new NewCommon.EntityList<DRAntepartumcheckinData>();

                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();
                // The explicit cast throws InvalidCastException if the rules layer returns another
                // collection type, and a null result makes the foreach throw
                // NullReferenceException; both end up wrapped in LogonException by the catch
                // below.
                List<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> datalistt = (List<EntityData.His.DeliveryRoom.DRAntepartumcheckinData>)bizLogic.GetAntepartumInfo(otherConnectionStringIndex);
                foreach (EntityData.His.DeliveryRoom.DRAntepartumcheckinData item in datalistt)
                {
                    // Server time is fetched once per item, through a new CommonFacade each time,
                    // and serves as the reference date unless FetalChildbirthTime is set.
                    DateTime currentDate = new BusinessFacade.His.Common.CommonFacade().GetServerDateTime();
                    // Both tests are needed: if FetalChildbirthTime is null, concatenating it with
                    // "" gives an empty string, so a missing time is skipped, and the MinValue
                    // test skips a default, unset date; only a real time replaces the server time.
                    if (!string.IsNullOrEmpty(item.FetalChildbirthTime + "") && item.FetalChildbirthTime != DateTime.MinValue)
                    {
                        currentDate = Convert.ToDateTime(item.FetalChildbirthTime);
                    }
                    // Days is the whole-day gap, truncated toward zero, and is negative when
                    // Gestationperiod is a day or more earlier. For example, Gestationperiod on 1
                    // March and a reference date of 19 March give Days = -18, and -18 % 7 = -4, so
                    // the else branch runs. C# keeps the sign in %, so exact multiples such as -21
                    // still give 0. A null Gestationperiod converts to DateTime.MinValue, which
                    // yields a very large week count rather than an error.
                    if ((Convert.ToDateTime(item.Gestationperiod) - currentDate).Days % 7 == 0)
                    {
                        log.Info("%7==0");
                        // Math.Abs drops the sign, so the label is the same whether
                        // Gestationperiod lies before or after the reference date; for Days = -21
                        // it reads 3周0天.
                        item.GestationalWeeks = Math.Abs((Convert.ToDateTime(item.Gestationperiod) - currentDate).Days) / 7 + "周0天";
                    }
                    else
                    {
                        log.Info("%&!=0");
                        // Integer division gives whole weeks and the remainder gives the leftover
                        // days: for Days = -18, 18 / 7 = 2 and 18 % 7 = 4, so the label is 2周4天.
                        item.GestationalWeeks = Math.Abs((Convert.ToDateTime(item.Gestationperiod) - currentDate).Days) / 7 + "周" + Math.Abs((Convert.ToDateTime(item.Gestationperiod) - currentDate).Days) % 7 + "天";
                    }
                    // The item is modified in place before being added, so the returned list holds
                    // the same objects the rules layer produced, now carrying the label.
                    dataList.Add(item);
                }

                return dataList;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取产前信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetAntepartumInfo(string InHosId, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();
                EntityData.His.DeliveryRoom.DRAntepartumcheckinData data = bizLogic.GetAntepartumInfo(InHosId, otherConnectionStringIndex);
                // A null result, when no record matches InHosId, skips the label step and is
                // returned as null.
                if (data != null)
                {
                    // The reference date follows the same rule as the list version. For example,
                    // Gestationperiod on 1 March and FetalChildbirthTime on 29 March give Days =
                    // -28 and the label 4周0天.
                    DateTime currentDate = new BusinessFacade.His.Common.CommonFacade().GetServerDateTime();
                    if (!string.IsNullOrEmpty(data.FetalChildbirthTime + "") && data.FetalChildbirthTime != DateTime.MinValue)
                    {
                        currentDate = Convert.ToDateTime(data.FetalChildbirthTime);
                    }
                    if ((Convert.ToDateTime(data.Gestationperiod) - currentDate).Days % 7 == 0)
                    {
                        data.GestationalWeeks = Math.Abs((Convert.ToDateTime(data.Gestationperiod) - currentDate).Days) / 7 + "周0天";
                    }
                    else
                    {
                        // A gap of Days = 10, with Gestationperiod after the reference date, reads
                        // 1周3天, because the absolute value is used.
                        data.GestationalWeeks = Math.Abs((Convert.ToDateTime(data.Gestationperiod) - currentDate).Days) / 7 + "周" + Math.Abs((Convert.ToDateTime(data.Gestationperiod) - currentDate).Days) % 7 + "天";
                    }
                }
                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 产科室产妇统一信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="message"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public NewCommon.EntityList<DRAntepartumcheckinData> GetAntepartumInfo(string inHosID, string beginTime, string endTime, out string message, int? otherConnectionStringIndex)
        {
            try
            {
                // The rules layer's results are copied into a fresh EntityList in their original
                // order.
                NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> dataList = new NewCommon.EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData>();
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();

                // message is an out parameter filled by the rules call and handed back to the
                // caller unchanged. inHosID, beginTime and endTime travel as strings with no
                // parsing here, and the same List cast applies, so another collection type or a
                // null result ends in LogonException.
                List<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> datalist = (List<EntityData.His.DeliveryRoom.DRAntepartumcheckinData>)bizLogic.GetAntepartumInfo(inHosID, beginTime, endTime, out message, otherConnectionStringIndex);
                foreach (EntityData.His.DeliveryRoom.DRAntepartumcheckinData item in datalist)
                {
                    // Unlike the overloads above, this one ignores FetalChildbirthTime, and the
                    // branch test uses DateTime.Now, the local clock, while the labels below use
                    // server time.
                    if ((Convert.ToDateTime(item.Gestationperiod) - DateTime.Now).Days % 7 == 0)
                    {
                        // Server time is fetched once here through a new CommonFacade; a gap of
                        // Days = -35 gives 5周0天.
                        item.GestationalWeeks = Math.Abs((Convert.ToDateTime(item.Gestationperiod) - new BusinessFacade.His.Common.CommonFacade().GetServerDateTime()).Days) / 7 + "周0天";
                    }
                    else
                    {
                        // Server time is fetched twice here, once for the weeks and once for the
                        // days, each through a new CommonFacade; a gap of Days = -30 gives 30 / 7
                        // = 4 and 30 % 7 = 2, so the label reads 4周2天.
                        item.GestationalWeeks = Math.Abs((Convert.ToDateTime(item.Gestationperiod) - new BusinessFacade.His.Common.CommonFacade().GetServerDateTime()).Days) / 7 + "周" + Math.Abs((Convert.ToDateTime(item.Gestationperiod) - new BusinessFacade.His.Common.CommonFacade().GetServerDateTime()).Days) % 7 + "天";
                    }
                    dataList.Add(item);
                }

                return dataList;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 重打
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData AfreshPrint(string inHosID)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();
                // The rules layer's single entity for inHosID is returned unchanged; unlike
                // GetAntepartumInfo(string, int?), no GestationalWeeks label is computed here.
                return bizLogic.AfreshPrint(inHosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询在院未分娩孕妇
        /// </summary>
        /// <returns></returns>
        public NewCommon.EntityList<DRAntepartumcheckinData> GetInRoomAndNotBirthRecord()
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();
                // With no parameters and no connection index, the rules layer alone decides the
                // selection, and no GestationalWeeks label is set on the returned items here.
                return bizLogic.GetInRoomAndNotBirthRecord();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询入住情况
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <param name="CurrentInHosMark">当前在院标志</param>
        /// <returns>符合查询条件数据集</returns>
        public NewCommon.EntityList<DRAntepartumcheckinData> GetAllByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules bizLogic = new BusinessRules.His.DeliveryRoom.DRAntepartumcheckinRules();
                // currentInHosMark is forwarded as a plain int with no range check, and inHosID is
                // passed as given.
                return bizLogic.GetAllByInHosIDAndCurrentInHosMark(inHosID, currentInHosMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
        #endregion

    }
}
