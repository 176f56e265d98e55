///////////////////////////////////////////////////////////////
//	系统描述:药剂系统MIS
//	子系统描述:规则层子系统
//	文件功能描述:t_antibioticapply的增、删、改业务规则层
///////////////////////////////////////////////////////////////
using System;
using SystemFramework.NewCommon;
using Sylatro.Data;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Storeroom;
namespace BusinessRules.His.Storeroom
{
    #region
    /// <summary>
    ///  类功能描述:TAntibioticapplyRules的增、删、改业务规则层
    /// </summary>
    public class TAntibioticapplyRules : BusinessRulesBase,ITAntibioticapplyRules
    {
        #region 功能方法
        /// <summary>
        ///  函数功能描述:委托类型
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="func">返回类型:int参数:prarm1(DataAccess),param2(TAntibioticapplyDAO)</param>
        /// <returns>返回0或其它</returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TAntibioticapplyDAO, int> func)
        {
            // Every write method in the class goes through this helper. It opens the chosen
            // connection, starts one SingleTransaction, runs func, and commits. If func or Commit
            // throws, it rolls back and rethrows as LogonException. So all DAO calls made inside
            // one func succeed or fail together.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            // Begin runs before the try, so only failures from func or Commit trigger Rollback.
            trans.Begin();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
                // Both the open data access and a DAO bound to it are passed in. The lambdas in
                // this class use only dao.
                int result = func(data, dao);
                // Commit happens only after func returns, and func's return value is passed back
                // unchanged.
                trans.Commit();
                return result;
            }
            catch (Exception err)
            {
                trans.Rollback();
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="entity">t_antibioticapply实体</param>
        /// <returns>成功：1，失败：0</returns>
        public int Insert(TAntibioticapplyData entity)
        {
            return Insert(entity, null);
        }
          /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="entity">t_antibioticapply实体</param>
        /// <returns>成功：1，失败：0</returns>
        public int Insert(TAntibioticapplyData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) => {
                int result = dao.Insert(entity);
                // AcceptChange runs inside func, before Commit, so the entity's edit state is
                // reset as soon as the DAO insert returns.
                entity.AcceptChange();
                return result;
            });


        }
        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="list">表t_antibioticapply对应的实体数据集合</param>
        public void Insert(EntityList<TAntibioticapplyData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 批量插入数据
        ///  </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="list">表t_antibioticapply对应的实体数据集合</param>
        public void Insert(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex)
        {
            // All inserts share one transaction. If the third entity fails, the first two are
            // rolled back too. The DAO return values are ignored, and the constant 1 is discarded
            // by this void method.
            Common(otherConnectionStringIndex, (data, dao) => {
                foreach (TAntibioticapplyData entity in list)
                {
                    dao.Insert(entity);
                }
                // The list's state is reset only after every insert has succeeded. An empty list
                // still calls AcceptChange and commits an empty transaction.
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 根据t_antibioticapply实体更新数据库表中数据
        /// </summary>
        /// <param name="entity">t_antibioticapply实体</param>
        /// <returns>成功：1，失败：0</returns>
        public int Update(TAntibioticapplyData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// 根据t_antibioticapply实体更新数据库表中数据
        ///  </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="entity">t_antibioticapply实体</param>
        /// <returns>成功：1，失败：0</returns>
        public int Update(TAntibioticapplyData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>{
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });

        }
        /// <summary>
        /// 根据实体集合更新数据库表中的数据
        /// </summary>
        /// <param name="list">t_antibioticapply实体集合</param>      
        public void Update(EntityList<TAntibioticapplyData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 根据实体集合更新数据库表中的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="list">t_antibioticapply实体集合</param>
        public void Update(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex)
        {
            // Works like the batch insert: every update runs in one transaction, and the list is
            // accepted only after all of them succeed.
            Common(otherConnectionStringIndex, (data, dao) => {
                foreach(TAntibioticapplyData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 根据主键物理删除一条记录
        /// </summary>
        /// <param name="applyid">applyid</param>
        /// <param name="registerid">registerid</param>
        /// <returns>成功：1，失败：0</returns>
        public int Delete(int applyid, string registerid)
        {
            return Delete(applyid, registerid, null);
        }
        /// <summary>
        /// 根据主键物理删除一条记录
        /// </summary>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="applyid">applyid</param>
        /// <param name="registerid">registerid</param>
        /// <returns>成功：1，失败：0</returns>
        public int Delete(int applyid, string registerid, int? otherConnectionStringIndex)
        {
            // Returns the DAO's result directly. There is no entity here, so there is nothing to
            // accept.
            return Common(otherConnectionStringIndex, (data, dao) =>  dao.Delete(applyid, registerid));

        }
        /// <summary>
        /// 根据主键物理删除一条记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>成功：1，失败：0</returns>
        public int Delete(TAntibioticapplyData entity)
        {
            // Ignores any connection choice and always uses the overload that passes a null index.
            return Delete(entity.Applyid, entity.Registerid);
        }
        /// <summary>
        /// 根据主键物理删除一条记录
        ///  </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="entity">实体</param>
        /// <returns>成功：1，失败：0</returns>
        public int Delete(TAntibioticapplyData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Applyid, entity.Registerid, otherConnectionStringIndex );
            return result;

        }
        /// <summary>
        /// 根据主键物理删除N条记录
        /// </summary>                       
        /// <param name="list">实体集合</param>      
        public void Delete(EntityList<TAntibioticapplyData> list)
        {
            Delete(list,null);
        }
        /// <summary>
        /// 根据主键物理删除N条记录
        ///  </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>                       
        /// <param name="list">实体集合</param>      
        public void Delete(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex)
        {
            // Every key is deleted in one transaction. Unlike batch insert and update, the list's
            // change state is not reset here.
            Common(otherConnectionStringIndex, (data, dao) => {
                foreach (TAntibioticapplyData entity in list)
                {
                    dao.Delete(entity.Applyid, entity.Registerid);
                }
                return 1;
            
            });

        }
        /// <summary>
        /// 根据数据实体状态执行新增、修改、删除
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public void Save(TAntibioticapplyData entity)
        {
            Save(entity, null);
        }
          /// <summary>
        /// 根据数据实体状态执行新增、修改、删除
        ///  </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public void Save(TAntibioticapplyData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Dispatches on EditState. Any state other than Modified, Added or Deleted returns
                // 1 at once, with no DAO call and no AcceptChange, though the empty transaction is
                // still committed.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Applyid, entity.Registerid);
                        break;
                    default:
                        return 1;
                }
                // Reached only after one of the three DAO calls, so the state is reset only when
                // something was written.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 根据数据实体集合状态执行新增、修改、删除
        /// </summary>
        /// <param name="list">实体集合</param>    
        public void Save(EntityList<TAntibioticapplyData> list)
        {
            Save(list,null);
        }
        /// <summary>
        /// 根据数据实体集合状态执行新增、修改、删除
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="list">实体集合</param>   
        public void Save(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) => {
                foreach (TAntibioticapplyData entity in list)
                {
                    // Entities in any other state are skipped without error. There is no default
                    // branch here, unlike the single-entity Save.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Applyid, entity.Registerid);
                            break;
                    }
                }
                // After the live entries are handled, every entity in DeleteList is deleted by key
                // in the same transaction. A null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (TAntibioticapplyData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Applyid, entity.Registerid);
                    }
                }

                // AcceptChange is called once, after every insert, update and delete in the list
                // has returned.
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 查询表所有数据
        /// </summary>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAll()
        {
            // Three nulls select the (string, string, int?) overload: no order clause, no SQL
            // text, and a null connection index.
            return GetAll(null,null,null);
        }
        /// <summary>
        /// 查询表所有数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAll( int? otherConnectionStringIndex)
        {
             return GetAll(null,null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 查询表所有数据
        /// </summary>
        /// <param name="isOrderBy">true表示是order by查询，false表示sql语句查询</param>
        /// <param name="context">排序依据sql,如果是sql语句，则是整体sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAll(bool isOrderBy, string context)
        {
            // Example: GetAll(true, "applyid desc") becomes GetAll("applyid desc", null).
            // GetAll(false, sql) becomes GetAll(null, sql), so context is passed as full SQL text.
            if (isOrderBy)
            {
             return GetAll(context,null);    
            }
            else
            {
             return GetAll(null, context);    
            }
        }
        /// <summary>
        /// 查询表所有数据
        /// </summary>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="isOrderBy">true表示是order by查询，false表示sql语句查询</param>
        /// <param name="context">排序依据sql,如果是sql语句，则是整体sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
             return GetAll(context,null,otherConnectionStringIndex);    
            }
            else
            {
             return GetAll(null, context, otherConnectionStringIndex);    
            }
        }
        /// <summary>
        /// 查询表所有数据
        /// </summary>
        /// <param name="orderBy">排序依据sql</param>
        /// <param name="sqlText">完整的sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 查询表所有数据
        /// </summary>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="orderBy">排序依据sql</param>
        /// <param name="sqlText">完整的sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open the connection without a transaction and close it in finally. Open is
            // outside the try, so its failure propagates unwrapped.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
                // orderBy and sqlText are passed to the DAO unchanged. The DAO decides how they
                // are combined.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据条件查询表所有数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause)
        {
            return Get(whereClause,null,null,null);
        }
        /// <summary>
        /// 根据条件查询表所有数据
        /// </summary>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据条件查询表所有数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">true表示是order by查询，false表示sql语句查询</param>
        /// <param name="context">排序依据sql,如果是sql语句，则是整体sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
             // When isOrderBy is true, context becomes the order clause. Otherwise it becomes the
             // full SQL text, and whereClause is passed along in both cases.
             return Get(whereClause,context,null);    
            }
            else
            {
             return Get(whereClause,null, context);    
            }
        }
        /// <summary>
        /// 根据条件查询表所有数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="isOrderBy">true表示是order by查询，false表示sql语句查询</param>
        /// <param name="context">排序依据sql,如果是sql语句，则是整体sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
             return Get(whereClause,context,null,otherConnectionStringIndex);    
            }
            else
            {
             return Get(whereClause,null, context, otherConnectionStringIndex);    
            }
        }
        /// <summary>
        /// 根据条件查询表所有数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序依据sql</param>
        /// <param name="sqlText">完整的sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText,null);
        }
        /// <summary>
        /// 根据条件查询表所有数据
        /// </summary>
        /// <param name="whereClause">查询条件</param>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <param name="orderBy">排序依据sql</param>
        /// <param name="sqlText">完整的sql语句</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Works the same way as the filter-free GetAll above, with whereClause added to the
            // DAO call.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
                return dao.Get(whereClause,orderBy, sqlText);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据唯一主键查询实体
        /// </summary>
        /// <param name="applyid">applyid</param>
        /// <param name="registerid">registerid</param>
        /// <returns>TAntibioticapplyData实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid)
        {
            // Both the SQL text and the connection index are null.
            return GetByPrimaryKey(applyid, registerid, null,null);
        }
        /// <summary>
        /// 根据唯一主键查询实体
        /// </summary>
        /// <param name="applyid">applyid</param>
        /// <param name="registerid">registerid</param>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <returns>TAntibioticapplyData实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid, int? otherConnectionStringIndex)
        {
            // A caller passing a literal null as the third argument matches both this overload and
            // the (int, string, string) overload, which is a compile-time ambiguity. The caller
            // must cast the null.
            return GetByPrimaryKey(applyid, registerid, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据唯一主键查询实体
        ///  </summary>
        /// <param name="applyid">applyid</param>
        /// <param name="registerid">registerid</param>
        /// <param name="sqlText">完整的sql语句</param>
        /// <returns>TAntibioticapplyData实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid, string sqlText)
        {
            return GetByPrimaryKey(applyid, registerid, sqlText, null);
        }
        /// <summary>
        /// 根据唯一主键查询实体
        /// </summary>
        /// <param name="applyid">applyid</param>
        /// <param name="registerid">registerid</param>
        /// <param name="sqlText">完整的sql语句</param>
         /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        /// <returns>TAntibioticapplyData实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(int applyid, string registerid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
                 // Returns whatever the DAO returns for the composite key of applyid and
                 // registerid, with no extra handling here.
                 return dao.GetByPrimaryKey(applyid, registerid, sqlText);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据住院号查询抗菌试敏申请单
        /// </summary>
        public EntityList<TAntibioticapplyData> GetByRegisterID(string registerid)
        {
            return GetByRegisterID(registerid, null);
        }
        /// <summary>
        /// 根据住院号查询抗菌试敏申请单
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        public EntityList<TAntibioticapplyData> GetByRegisterID(string registerid, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
				// Read-only lookup by registerid, with no transaction, returning the DAO's list.
				return dao.GetByRegisterID(registerid);
             }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询状态为皮试或皮试确认的住院号
        /// </summary>
        public EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType)
        {
            return GetAllRegisterID(examineType,null);
        }
        /// <summary>
        ///  查询状态为皮试或皮试确认的住院号
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        public EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
                // examineType is passed through unchanged. How it maps to statuses is decided in
                // the DAO.
                return dao.GetAllRegisterID(examineType);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        ///  更新抗菌药物申请退药状态
        /// </summary>
        public int UpdateExamine(string registerID, DateTime examineTypeDate, string operateID)
        {
            return UpdateExamine(registerID, examineTypeDate, operateID,null);
        }
        /// <summary>
        ///  更新抗菌药物申请退药状态
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        public int UpdateExamine(string registerID, DateTime examineTypeDate, string operateID, int? otherConnectionStringIndex)
        {
            // The update runs inside Common's transaction, and the DAO's int result is returned.
            return Common(otherConnectionStringIndex,(data, dao) => dao.UpdateExamine(registerID, examineTypeDate, operateID));            
        }

        /// <summary>
        ///  查询皮试回报时间
        /// </summary>
        public string GetApplyTime(string drugName, string dosageType, string spec)
        {
            return GetApplyTime(drugName, dosageType, spec, null);
        }
        /// <summary>
        ///  查询皮试回报时间
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        public string GetApplyTime(string drugName, string dosageType, string spec, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                TAntibioticapplyDAO dao = new TAntibioticapplyDAO(data);
                 // Returns the DAO's string for the drug name, dosage type and spec combination.
                 return dao.GetApplyTime(drugName,dosageType,spec);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }            
        }

        /// <summary>
        /// 保存审核结果
        /// </summary>
        public int Verify(TAntibioticapplyData applyData)
        {
            return Verify(applyData, null);
        }
        /// <summary>
        /// 保存审核结果
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        public int Verify(TAntibioticapplyData applyData, int? otherConnectionStringIndex)
        {
            // The verification write is committed in its own transaction. The DAO's result is
            // returned.
            return Common(otherConnectionStringIndex,(data, dao) =>dao.Verify(applyData));
        }

         /// <summary>
        /// 作废门诊抗生素表
        /// </summary>
        public int Delete(string registerid)
        {
            return Delete(registerid, null);
        }
          /// <summary>
        /// 作废门诊抗生素表
        /// </summary>
        /// <param name="otherConnectionStringIndex">要访问的数据库链接字符串索引号,小于0使用默认</param>
        public int Delete(string registerid, int? otherConnectionStringIndex)
        {
            // Unlike the key-based Delete, this passes only registerid to a separate DAO method,
            // inside one transaction, and returns its result.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(registerid));
        }
        #endregion

    }
    #endregion
}
