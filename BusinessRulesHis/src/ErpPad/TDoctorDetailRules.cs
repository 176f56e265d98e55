/*
 * Business rules for TDoctorDetailData records, where each record is addressed for writing by the
 * pair Groupid and Groupdoctorid. Every write goes through Common, which opens an IDataAccess for
 * the given connection index, runs the DAO calls inside one SingleTransaction, and commits. On any
 * exception it rolls back and rethrows the error wrapped in LogonException. Reads open the
 * connection without a transaction and close it in finally. SaveDataTable turns a DataTable's
 * pending changes into an EntityList, with deleted rows in DeleteList and the other rows tagged by
 * EditState, and hands it to Save. Overloads without an index pass null through to
 * GetDataAccessByConnectionStringIndex.
 */
using System;

namespace BusinessRules.His.ErpPad
{
    using Sylatro;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityDAO.His.ErpPad;
    using EntityData.His.ErpPad;
    using SystemFramework.NewCommon;
    using BusinessRules.His;
    using IBusinessRules.His.ErpPad;

    /// <summary>
    /// ERP_人员拜访情况明细规则类 
    /// </summary>
    public class TDoctorDetailRules : BusinessRulesBase, ITDoctorDetailRules
    {
        #region 私有方法

        /// <summary>
        /// 通用方法
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, TDoctorDetailDAO, int> func)
        {
            // The index, including null, is passed unchanged to the base class, which picks the
            // connection. The connection is opened before the SingleTransaction is built and begun
            // on it, so every statement run by func shares that one transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);
                // The callback's int result is returned only after Commit succeeds. If func or
                // Commit throws, control jumps to the catch block and nothing is returned.
                var ret = func(data, dao);

                tran.Commit();

                return ret;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement func ran, so list overloads are all-or-nothing.
                // Callers always receive LogonException, whatever the cause was, with the original
                // exception kept as the inner exception.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed on both success and failure, so the IDataAccess never
                // outlives one call.
                data.Close();
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 新增ERP_人员拜访情况明细
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Insert(TDoctorDetailData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 新增ERP_人员拜访情况明细
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        public int Insert(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // AcceptChange makes the entity's original values match its current ones. If
                // dao.Insert throws, this step is skipped and the entity keeps its pending state.
                int retval = dao.Insert(entity);

                entity.AcceptChange();

                return retval;
            });
        }

        /// <summary>
        /// 新增ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="list">实体集对象</param>
        public void Insert(EntityList<TDoctorDetailData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 新增ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="list">实体集对象</param>
        public void Insert(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            // All rows are inserted in one transaction, so one failing insert rolls back the rows
            // inserted before it. Per-row counts from dao.Insert are not checked.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Insert(entity);
                }

                //修改原始值,以使其与当前值一致
                list.AcceptChange();

                // The constant 1 only meets Common's int return type. This void overload discards
                // it.
                return 1;
            });
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Update(TDoctorDetailData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 修改ERP_人员拜访情况明细
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        public int Update(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int retval = dao.Update(entity);

                entity.AcceptChange();

                return retval;
            });
        }

        /// <summary>
        /// 修改ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="list">实体集对象</param>
        public void Update(EntityList<TDoctorDetailData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="list">实体集对象</param>
        public void Update(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            // Same shape as the list Insert: one transaction for all rows, with per-row counts
            // ignored.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Update(entity);
                }

                //修改原始值,以使其与当前值一致
                list.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 删除ERP_人员拜访情况明细
        /// </summary>
        /// <param name="groupid">groupid</param>
        /// <param name="groupdoctorid">groupdoctorid</param>
        public int Delete(string groupid, string groupdoctorid)
        {
            return Delete(groupid, groupdoctorid, null);
        }

        /// <summary>
        /// 删除ERP_人员拜访情况明细
        /// </summary>
        /// <param name="groupid">groupid</param>
        /// <param name="groupdoctorid">groupdoctorid</param>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        public int Delete(string groupid, string groupdoctorid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns the DAO's count for this key pair. Zero, for example, reaches the caller
                // as 0 and does not raise an error.
                return dao.Delete(groupid, groupdoctorid);
            });
        }
        /// <summary>
        /// 删除ERP_人员拜访情况明细
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Delete(TDoctorDetailData entity)
        {
            // Only Groupid and Groupdoctorid are read from the entity. A null entity throws
            // NullReferenceException here, before any connection is opened.
            return Delete(entity.Groupid, entity.Groupdoctorid);
        }

        /// <summary>
        /// 删除ERP_人员拜访情况明细
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        public int Delete(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            // Delegates to the key-pair overload with the caller's connection index. The other
            // entity fields play no part.
            int retval = Delete(entity.Groupid, entity.Groupdoctorid, otherConnectionStringIndex);

            return retval;
        }

        /// <summary>
        /// 删除ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="list">实体集对象</param>
        public void Delete(EntityList<TDoctorDetailData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="list">实体集对象</param>
        public void Delete(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    // Each entity is deleted by its key pair inside one transaction. Counts are
                    // ignored and the list is returned as 1.
                    dao.Delete(entity.Groupid, entity.Groupdoctorid);
                }

                return 1;
            });
        }

        /// <summary>
        /// 删除ERP_人员拜访情况明细
        /// </summary>
        /// <param name="groupid">groupid</param>
        public int Delete(string groupid)
        {
            // Uses the DAO's single-key Delete, which receives only groupid. There is no overload
            // that takes a connection index, so null is always passed.
            return Common(null, (data, dao) =>
            {
                return dao.Delete(groupid);
            });
        }

        /// <summary>
        /// 保存ERP_人员拜访情况明细
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void Save(TDoctorDetailData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存ERP_人员拜访情况明细
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="entity">实体对象</param>
        public void Save(TDoctorDetailData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO call is chosen by EditState. UnChanged returns before AcceptChange, so
                // the transaction commits with no statements. Any state not listed falls through
                // the switch without a DAO call, but AcceptChange still runs.
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        // A Deleted entity is removed by its key pair only, as in Delete(entity).
                        dao.Delete(entity.Groupid, entity.Groupdoctorid);
                        break;
                }

                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 保存ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="list">实体集对象</param>
        public void Save(EntityList<TDoctorDetailData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存ERP_人员拜访情况明细(事务)
        /// </summary>
        /// <param name="list">实体集对象</param>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        public bool Save(EntityList<TDoctorDetailData> list, int? otherConnectionStringIndex)
        {
            // Rst is captured by the lambda and flips to false when any checked DAO call reports a
            // count other than 1.
            bool Rst = true;

            Common(otherConnectionStringIndex, (data, dao) =>
            {
	            #region del

				// Rows in DeleteList are processed before the current items. If a key pair appears
				// in DeleteList and also as an Added item, the old row is removed before the new
				// one is inserted.
				if (list.DeleteList != null)
				{
					foreach (TDoctorDetailData entity in list.DeleteList)
					{
						// A count of 0, for instance when the row is already gone, sets Rst to
						// false. It does not roll back; the transaction still commits.
						if (dao.Delete(entity.Groupid, entity.Groupdoctorid) != 1) Rst = false;
					}
				}

				#endregion
	
				#region modify and add 
	
				// The remaining items run in list order within the same transaction as the
				// deletions above.
				foreach (TDoctorDetailData entity in list)
				{
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            // If Update affects 0 rows, Rst becomes false while every other
                            // statement still commits. Only an exception triggers a rollback.
                            if (dao.Update(entity) != 1) Rst = false;
                            break;
                        case EntityState.Added:
                            if (dao.Insert(entity) != 1) Rst = false;
                            break;
                        case EntityState.Deleted:
                            // An item marked Deleted in the main list is deleted by key, but its
                            // count is not checked, so it never affects Rst.
                            dao.Delete(entity.Groupid, entity.Groupdoctorid);
                            break;
                    }
                }

				#endregion

					//修改原始值,以使其与当前值一致
					list.AcceptChange();

                    // The 1 satisfies Common's signature only. The caller's result comes from Rst.
                    return 1;
                });

            // Rst is read after Common has committed. False means at least one checked statement
            // touched an unexpected number of rows, even though all of them were committed.
            return Rst;
        }
        /// <summary>
        /// The table must have GROUPID and USERID columns. Added and modified rows also need
        /// GROUPWORK, LEVEL, OPERATORID and OPERATORTIME. USERID is mapped onto Groupdoctorid.
        /// </summary>
        public bool SaveDataTable(DataTable TableInfo)
        {
            #region del

            // DataTable.GetChanges returns null when the table has no deleted rows, which is why
            // the null check follows.
            DataTable dt = TableInfo.GetChanges(DataRowState.Deleted);
            EntityList<TDoctorDetailData> list = new EntityList<TDoctorDetailData>();

            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TDoctorDetailData TDoctorDetailData = new TDoctorDetailData();
                    // A deleted row's current values cannot be read, so the key is taken from
                    // DataRowVersion.Original.
                    TDoctorDetailData.Groupid = dt.Rows[i]["GROUPID", System.Data.DataRowVersion.Original].ToString();
                    TDoctorDetailData.Groupdoctorid = dt.Rows[i]["USERID", System.Data.DataRowVersion.Original].ToString();

                    // Deleted keys go into DeleteList, so Save removes them before handling the
                    // added and modified rows.
                    list.DeleteList.Add(TDoctorDetailData);
                }
            }

            #endregion

            #region modify and add

            // GetChanges without a filter returns deleted rows again, along with added and
            // modified ones. The check below skips the deleted rows because they were already
            // collected above.
            dt = TableInfo.GetChanges();

            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //删除的行已经完成
                    if (dt.Rows[i].RowState == DataRowState.Deleted) continue;

                    TDoctorDetailData TDoctorDetailData = new TDoctorDetailData();
                    TDoctorDetailData.Groupid = dt.Rows[i]["GROUPID"].ToString();
                    TDoctorDetailData.Groupdoctorid = dt.Rows[i]["USERID"].ToString();
                    TDoctorDetailData.Groupwork = dt.Rows[i]["GROUPWORK"].ToString();
                    TDoctorDetailData.Level = dt.Rows[i]["LEVEL"].ToString();
                    TDoctorDetailData.Operatorid = dt.Rows[i]["OPERATORID"].ToString();
                    // The cell is read as text and parsed with DateTime.Parse. A DBNull cell gives
                    // an empty string, and parsing it throws FormatException before any database
                    // work starts.
                    TDoctorDetailData.Operatortime = DateTime.Parse(dt.Rows[i]["OPERATORTIME"].ToString());


                    // Added and Modified rows map to the matching EditState. Any other row state
                    // becomes UnChanged, which Save skips.
                    if (dt.Rows[i].RowState == DataRowState.Added)
                        TDoctorDetailData.EditState = EntityState.Added;
                    else if (dt.Rows[i].RowState == DataRowState.Modified)
                        TDoctorDetailData.EditState = EntityState.Modified;
                    else
                        TDoctorDetailData.EditState = EntityState.UnChanged;

                    list.Add(TDoctorDetailData);
                }
            }

            #endregion

            // The default connection index is used, and Save's bool is returned. TableInfo's own
            // row states are left as they were.
            return Save(list, null);
             
        }

       
        /// <summary>
        /// 获取所有实体
        /// </summary>
        public EntityList<TDoctorDetailData> GetAll()
        {
            // With both strings null, the DAO decides what plain "get all" means.
            return GetAll(null,null,null);
        }

        /// <summary>
        /// 获取所有实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        public EntityList<TDoctorDetailData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null,null,otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有实体
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        public EntityList<TDoctorDetailData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills. For example, GetAll(true, "GROUPID")
            // becomes GetAll("GROUPID", null, null), while false places the text in sqlText.
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }
        /// <summary>
        /// 获取所有实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        public EntityList<TDoctorDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as the two-argument version, with the connection index forwarded.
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
        /// 获取所有实体
        /// </summary>
        /// <param name="orderBy">排序子句</param>
        /// <param name="sqlText">sql语句</param>
        public EntityList<TDoctorDetailData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取所有实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="orderBy">排序子句</param>
        /// <param name="sqlText">sql语句</param>
        public EntityList<TDoctorDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open no transaction. The connection is still opened here and closed in
            // finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);

                // dao.GetAll runs to completion before finally closes the connection. Any failure
                // reaches the caller as LogonException.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        public EntityList<TDoctorDetailData> Get(string whereClause)
        {
            return Get(whereClause, null, null,null);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="whereClause">whereClause</param>
        public EntityList<TDoctorDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause,null,null,otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        public EntityList<TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // isOrderBy routes context either to orderBy or to sqlText, while whereClause always
            // passes through unchanged.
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
        /// 获取实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="whereClause">whereClause</param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        public EntityList<TDoctorDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the three-argument Get, with the connection index forwarded.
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
        /// 获取实体
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="orderBy">排序子句</param>
        /// <param name="sqlText">sql语句</param>
        public EntityList<TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="whereClause">whereClause</param>
        /// <param name="orderBy">排序子句</param>
        /// <param name="sqlText">sql语句</param>
        public EntityList<TDoctorDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);

                // whereClause, orderBy and sqlText are forwarded as given. How they are combined
                // into a query is up to the DAO.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取ERP_人员拜访情况明细
        /// </summary>
        /// <param name="groupid">groupid</param>
        /// <param name="groupdoctorid">groupdoctorid</param>
        /// <param name="groupwork">groupwork</param>
        /// <param name="level">level</param>
        /// <param name="operatorid">operatorid</param>
        /// <param name="operatortime">operatortime</param>
        public TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime)
        {
            // All six values are passed as the lookup. Delete, by contrast, uses only the first
            // two.
            return GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, null, null);
        }

        /// <summary>
        /// 获取ERP_人员拜访情况明细
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="groupid">groupid</param>
        /// <param name="groupdoctorid">groupdoctorid</param>
        /// <param name="groupwork">groupwork</param>
        /// <param name="level">level</param>
        /// <param name="operatorid">operatorid</param>
        /// <param name="operatortime">operatortime</param>
        public TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, int? otherConnectionStringIndex)
        {
            // Calls with a literal null as the seventh argument cannot pick between this overload
            // and the string sqlText one. C# then reports an ambiguity, so such calls need a typed
            // null.
            return GetByPrimaryKey(groupid,groupdoctorid,groupwork,level,operatorid,operatortime,null,otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取ERP_人员拜访情况明细
        /// </summary>
        /// <param name="groupid">groupid</param>
        /// <param name="groupdoctorid">groupdoctorid</param>
        /// <param name="groupwork">groupwork</param>
        /// <param name="level">level</param>
        /// <param name="operatorid">operatorid</param>
        /// <param name="operatortime">operatortime</param>
        public TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, string sqlText)
        {
            // Passes sqlText with a null index, reaching the same eight-argument method as the
            // other overloads.
            return GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, sqlText, null);
        }

        /// <summary>
        /// 获取ERP_人员拜访情况明细
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接配置字符串对应的索引</param>
        /// <param name="groupid">groupid</param>
        /// <param name="groupdoctorid">groupdoctorid</param>
        /// <param name="groupwork">groupwork</param>
        /// <param name="level">level</param>
        /// <param name="operatorid">operatorid</param>
        /// <param name="operatortime">operatortime</param>
        public TDoctorDetailData GetByPrimaryKey(string groupid, string groupdoctorid, string groupwork, string level, string operatorid, DateTime operatortime, string sqlText, int? otherConnectionStringIndex)
        {
            // Same read pattern as GetAll: no transaction, close in finally, exceptions wrapped.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);

                return dao.GetByPrimaryKey(groupid, groupdoctorid, groupwork, level, operatorid, operatortime, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        ///  获取科室下 未 分配到组的用户
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet GetUserNotInGroup(string OfficeID)
        {
            // Always uses the null connection index and returns the DAO's DataSet as is.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);

            data.Open();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);

                return dao.GetUserNotInGroup(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取城市组下的用户信息
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public DataSet GetGroupUserInfo(string GroupID)
        {
            // Same pattern as GetUserNotInGroup, with GroupID forwarded to the DAO.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);

            data.Open();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);

                return dao.GetGroupUserInfo(GroupID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataSet GetUserInfo(string UserID)
        {
            // Same pattern again. UserID is passed to dao.GetUserInfo unchanged.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);

            data.Open();

            try
            {
                TDoctorDetailDAO dao = new TDoctorDetailDAO(data);

                return dao.GetUserInfo(UserID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


    }
}
