/*
 * Wraps EPadruleDAO calls for EPadruleData rows with connection handling. Each public method opens
 * an IDataAccess from BusinessRulesBase for the given connection index, where null means the
 * default, runs the DAO work, and closes the connection in finally. Writes go through Common,
 * which adds a SingleTransaction that commits after the work and rolls back on error. Reads and
 * the two custom key operations run without a transaction. Short overloads only fill in nulls and
 * forward to the fullest overload, and every catch rethrows as LogonException carrying the
 * original message and inner exception.
 */
using System;
using IBusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;
using System.Data;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// Rows are addressed by the three-part key Aimelementname, Keyword and Padruletypeid. The same
    /// three fields are passed to every DAO delete and primary-key lookup here.
    /// </summary>
    public class EPadruleRules : BusinessRulesBase, IEPadruleRules
    {
        /// <summary>
        /// Shared write path: open, Begin, run func, Commit, return func's value. Any exception
        /// from func or Commit triggers Rollback and is rethrown as LogonException, and data.Close
        /// always runs. Open and Begin sit before the try, so their failures are neither rolled
        /// back nor wrapped.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess,EPadruleDAO, int> func)
        {
            //打开连接
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction transaction = new SingleTransaction(data);
            //开启事务
            transaction.Begin();
            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);

                // func gets the same data and dao bound to this transaction. The lambdas in this
                // class use only dao.
                int result = func(data, dao);

                //提交事务
                transaction.Commit();

                return result;
            }
            catch (Exception e)
            {
                //回滚事务
                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        #region IEPadruleRules interface 自动生成代码

        /// <summary>
        ///插入
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>成功true,失败false</returns>
        public int Insert(EPadruleData entity)
        {
            // Passing null makes Common use the default connection.
            return Insert(entity, null);
        }

        /// <summary>
        ///插入
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>成功true,失败false</returns>
        public int Insert(EPadruleData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's return value becomes the method result.
                int result = dao.Insert(entity);

                // AcceptChange runs inside the lambda, before Common commits. It is skipped when
                // dao.Insert throws.
                entity.AcceptChange();

                return result;
            });
        }


        /// <summary>
        ///插入
        /// </summary>
        /// <param name="list">EntityList</param>
        public void Insert(EntityList<EPadruleData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        ///插入
        /// </summary>
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        public void Insert(EntityList<EPadruleData> list, int? otherConnectionStringIndex)
        {
            // All list inserts share one transaction. If the third of five inserts throws, Common
            // rolls back and list.AcceptChange is never reached.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadruleData entity in list)
                {
                    // Per-row return values are discarded.
                    dao.Insert(entity);
                }

                list.AcceptChange();
                
                // This constant only satisfies Common's int signature. The void caller ignores it.
                return 1;
            });
        }

        /// <summary>
        ///更新
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>成功true,失败false</returns>
        public int Update(EPadruleData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        ///更新
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>成功true,失败false</returns>
        public int Update(EPadruleData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same pattern as single Insert: the DAO count is returned and AcceptChange is
                // skipped if Update throws.
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            });
        }
        /// <summary>
        ///更新
        /// </summary>
        /// <param name="list">EntityList</param>
        public void Update(EntityList<EPadruleData> list)
        {
            Update(list, null);
        }

        /// <summary>
        ///更新
        /// </summary>
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        public void Update(EntityList<EPadruleData> list, int? otherConnectionStringIndex)
        {
            // Every element is updated in one transaction, whatever its EditState, followed by one
            // AcceptChange on the whole list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadruleData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        ///删除
        /// </summary>
        /// <param name="aimelementname">靶元素名</param>
        /// <param name="keyword">关键词</param>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <returns>成功true,失败false</returns>
        public int Delete(string aimelementname,string keyword,string padruletypeid)
        {
            // Null index means the default connection.
            return Delete(aimelementname, keyword, padruletypeid, null);
        }
        
        /// <summary>
        ///删除
        /// </summary>
        /// <param name="aimelementname">靶元素名</param>
        /// <param name="keyword">关键词</param>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>成功true,失败false</returns>
        public int Delete(string aimelementname,string keyword,string padruletypeid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The three key values go to the DAO as given, and its int result is returned
                // through Common.
                return dao.Delete(aimelementname,keyword,padruletypeid);
            });
        }

        /// <summary>
        ///删除
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>成功true,失败false</returns>
        public int Delete(EPadruleData entity)
        {
            // Uses the entity's key fields and the default connection. It never calls AcceptChange
            // on the entity.
            return Delete(entity.Aimelementname, entity.Keyword, entity.Padruletypeid);
        }

        /// <summary>
        ///删除
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>成功true,失败false</returns>
        public int Delete(EPadruleData entity, int? otherConnectionStringIndex)
        {
            // Forwards to the four-argument key overload, so the delete runs in its own Common
            // transaction.
            int result = Delete(entity.Aimelementname, entity.Keyword, entity.Padruletypeid,
                otherConnectionStringIndex);

            return result;
        }

        /// <summary>
        ///删除
        /// </summary>
        /// <param name="list">EntityList</param>
        public void Delete(EntityList<EPadruleData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        ///删除
        /// </summary>
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        public void Delete(EntityList<EPadruleData> list, int? otherConnectionStringIndex)
        {
           // Deletes every element by key regardless of EditState, in one transaction. Unlike the
           // list Insert and Update, this path never calls list.AcceptChange.
           Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadruleData entity in list)
                {
                    dao.Delete(entity.Aimelementname, entity.Keyword, entity.Padruletypeid);
                }

                return 1;
            });
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity">EntityData</param>
        public void Save(EPadruleData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity">EntityData</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        public void Save(EPadruleData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Only these three EditState values reach the DAO.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        // Deletion uses only the key fields. Other column values on the entity
                        // play no part.
                        dao.Delete(entity.Aimelementname, entity.Keyword, entity.Padruletypeid);
                        break;
                    // Any other state writes nothing and returns at once, so AcceptChange is not
                    // called and the entity keeps that state.
                    default:

                        return 1;
                }

                //确认所有更改
                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 更新列表数据
        /// </summary>
        /// <param name="list">EntityList</param>
        public void Save(EntityList<EPadruleData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 更新列表数据
        /// </summary>
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        public void Save(EntityList<EPadruleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // A null DeleteList is skipped. An empty one simply loops zero times.
                if (list.DeleteList != null)
                {
                    // These deletes run before the updates and inserts, in the same transaction. A
                    // row re-added under the same key is deleted here first and then inserted
                    // again below.
                    foreach (EPadruleData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Aimelementname, entity.Keyword, entity.Padruletypeid);
                    }
                }

                foreach (EPadruleData entity in list)
                {
                    // With no default case, rows in any other EditState are passed over but still
                    // reach list.AcceptChange below.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Aimelementname, entity.Keyword, entity.Padruletypeid);
                            break;
                    }
                }

                //确认所有更改
                list.AcceptChange();

                // The DAO counts are discarded. The value only satisfies Common.
                return 1;
            });
        }

        /// <summary>
        ///获取所有数据
        /// </summary>
        /// <returns>Entity的集合</returns>
        public EntityList<EPadruleData> GetAll()
        {
            // All three arguments null: no custom ordering, no custom sqlText, default connection.
            return GetAll(null, null, null);
        }

        /// <summary>
        ///获取所有数据
        /// </summary>
        /// <returns>Entity的集合</returns>
        public EntityList<EPadruleData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        ///获取所有数据
        /// </summary>
        /// <param name="isOrderBy">true为排序(默认),false为条件</param>
        /// <param name="context">排序表达式(如:Name Desc)或条件语句(如:And Name='Test') ,可以为空</param>
        /// <returns>Entity的集合</returns>
        public EntityList<EPadruleData> GetAll(bool isOrderBy, string context)
        {
            // context fills one of two slots. For example, (true, "Name Desc") calls GetAll("Name
            // Desc", null, null), and (false, "And Name='Test'") calls GetAll(null, "And
            // Name='Test'", null).
            if (isOrderBy)
            {
               return  GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        /// <summary>
        ///获取所有数据
        /// </summary>
        /// <param name="isOrderBy">true为排序(默认),false为条件</param>
        /// <param name="context">排序表达式(如:Name Desc)或条件语句(如:And Name='Test'),可以为空</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>Entity的集合</returns>
        public EntityList<EPadruleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same slot choice as the two-argument overload, with the connection index passed
            // through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        ///获取所有数据
        /// </summary>
        /// <param name="orderBy">排序表达式(如:Name Desc),为null则排序主键</param>
        /// <param name="sqlText">使用自定义sqlText语句,为空则查询所有</param>
        /// <returns>集合</returns>
        public EntityList<EPadruleData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <param name="orderBy">排序表达式(如:Name Desc),为null则排序主键</param>
        /// <param name="sqlText">使用自定义sqlText语句,为空则查询所有</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>集合</returns>
        public EntityList<EPadruleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Reads open no transaction. The connection is closed in finally even after the result
            // is returned.
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);
                
                // The DAO's list is returned as it comes.
                return dao.GetAll(orderBy, sqlText);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        ///获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(如:Name='TEST')</param>
        /// <returns>Entity的集合</returns>        
        public EntityList<EPadruleData> Get(string whereClause)
        {
            // whereClause is kept, and orderBy, sqlText and the index are all null.
            return Get(whereClause, null, null, null);
        }
        
        /// <summary>
        ///获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(如:Name='TEST')</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>Entity的集合</returns>        
        public EntityList<EPadruleData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        ///获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(如:Name='TEST')</param>
        /// <param name="isOrderBy">true为排序(默认),false为条件</param>
        /// <param name="context">排序表达式(如:Name Desc)或条件语句(如:And Name='Test') ,可以为空</param>
        /// <returns>Entity的集合</returns>
        public EntityList<EPadruleData> Get(string whereClause, bool isOrderBy, string context)
        {
            // For example, ("Keyword='A'", true, "Name Desc") becomes Get("Keyword='A'", "Name
            // Desc", null, null). With false, context goes to sqlText instead.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        ///获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(如:Name='TEST')</param>
        /// <param name="isOrderBy">true为排序(默认),false为条件</param>
        /// <param name="context">排序表达式(如:Name Desc)或条件语句(如:And Name='Test'),可以为空</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>Entity的集合</returns>
        public EntityList<EPadruleData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same branch as above, forwarding the connection index.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        ///获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(如:Name='TEST')</param>
        /// <param name="orderBy">排序表达式(如:Name Desc),为null则排序主键</param>
        /// <param name="sqlText">使用自定义sqlText语句,为空则查询所有</param>
        /// <returns>Entity的集合</returns>        
        public EntityList<EPadruleData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        ///获取数据
        /// </summary>
        /// <param name="whereClause">条件语句(如:Name='TEST')</param>
        /// <param name="orderBy">排序表达式(如:Name Desc),为null则排序主键</param>
        /// <param name="sqlText">使用自定义sqlText语句,为空则查询所有</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>Entity的集合</returns>        
        public EntityList<EPadruleData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                // Same read pattern as GetAll: no transaction, and failures after Open are wrapped
                // as LogonException.
                data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);
                
                // whereClause, orderBy and sqlText go to the DAO untouched. This method does no
                // escaping or checking of them.
                return dao.Get(whereClause, orderBy, sqlText);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        ///按主键获取数据
        /// </summary>
        /// <param name="aimelementname">靶元素名</param>
        /// <param name="keyword">关键词</param>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <returns>Entity的集合</returns>        
        public EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid)
        {
            // Both sqlText and the connection index are null.
            return GetByPrimaryKey(aimelementname,keyword,padruletypeid,null,null);
        }

        /// <summary>
        ///按主键获取数据
        /// </summary>
        /// <param name="aimelementname">靶元素名</param>
        /// <param name="keyword">关键词</param>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>Entity的集合</returns>        
        public EPadruleData GetByPrimaryKey(string aimelementname, string keyword, string padruletypeid,int? otherConnectionStringIndex)
        {
            // Only the connection index is supplied; sqlText stays null.
            return GetByPrimaryKey(aimelementname, keyword, padruletypeid, null, otherConnectionStringIndex);
        }


        /// <summary>
        ///按主键获取数据
        /// </summary>
        /// <param name="aimelementname">靶元素名</param>
        /// <param name="keyword">关键词</param>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <param name="sqlText">指定sqlText语句</param>
        /// <returns>Entity的集合</returns>        
        public EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid,string sqlText)
        {
            // Only sqlText is supplied; the default connection is used.
            return GetByPrimaryKey(aimelementname, keyword, padruletypeid, sqlText, null);
        }

        /// <summary>
        ///按主键获取数据
        /// </summary>
        /// <param name="aimelementname">靶元素名</param>
        /// <param name="keyword">关键词</param>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <param name="sqlText">指定sqlText语句</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        /// <returns>Entity的集合</returns>        
        public EPadruleData GetByPrimaryKey(string aimelementname, string keyword, string padruletypeid, string sqlText, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);
                
                // The key values and optional sqlText go straight to the DAO, whose single entity
                // is returned.
                return dao.GetByPrimaryKey(aimelementname,keyword,padruletypeid, sqlText);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        #endregion


        #region IEPadruleRules 自定义方法

        /// <summary>
        /// 根据监控器分类型编码删除数据
        /// </summary>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <param name="otherConnectionStringIndex">连接池子id</param>
        public void DeleteByPadRuleTypeId(string padruletypeid, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // Runs without SingleTransaction, so the DAO call stands on its own, unlike the Delete
            // overloads built on Common.
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);

                // Only padruletypeid is passed, so the DAO call is not scoped by the other two key
                // fields.
                dao.DeleteByPadRuleTypeId(padruletypeid);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// Sends the entity's Aimelementname and Keyword, then the aimelementname and keyword
        /// arguments, then the entity's Padruletypeid to the DAO, with no transaction. The two
        /// name/keyword pairs can differ, and their roles are set by the DAO's parameter order.
        /// </summary>
        public void UpdateByPrimaryKey(EPadruleData entity,string aimelementname, string keyword,int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);

                // Argument order matters. Swapping the entity fields and the parameters changes
                // which pair the DAO receives in each position.
                dao.UpdateByPrimaryKey(entity.Aimelementname,entity.Keyword,aimelementname,keyword,entity.Padruletypeid);
                // This is reached only if the DAO call did not throw.
                entity.AcceptChange();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        ///按病历号查询数据
        /// </summary>
        /// <param name="medrecid">编码</param>
        /// <returns>Entity的集合</returns>        
        public EntityList<EPadruleData> GetByPadMedrecid(string medrecid, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);

                // The record id is handed to the DAO, and its list is returned without a
                // transaction.
                return dao.GetByPadMedrecid(medrecid);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        ///按监控器类型 查询数据
        /// </summary>
        /// <param name="padruletypeid">监控器型分类</param>
        /// <returns>Entity的集合</returns>        
        public EntityList<EPadruleData> GetByPadRuleTypeId(string padruletypeid, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);

                // Same read pattern, filtered only by padruletypeid.
                return dao.GetByPadRuleTypeId(padruletypeid);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        ///获取监控规则分类配置表、病历项目表和病历监控表的联查信息
        /// </summary>
        /// <param name="medrecid">编码</param>
        /// <returns>Entity的集合</returns>  
        public EntityList<EPadruleData> GetFullTypeAndByMedrecid(string medrecid, int? otherConnectionStringIndex)
        {
            //打开连接,使用默认配置连接池,如果使用其他连接池连接，请传入连接池的序号参数
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadruleDAO dao = new EPadruleDAO(data);

                // The DAO's list for this record id is returned as-is, under the same open/close
                // and wrapping pattern as the other reads.
                return dao.GetFullTypeAndByMedrecid(medrecid);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }


        #endregion
    }
}
