/*
 * Business rules for YBMTAccountDetailData rows, layered over YBMTAccountDetailDAO with connection
 * and transaction handling. Single-row and list writes pass a lambda to the private Common helper.
 * Common opens the connection chosen by the optional index, runs the lambda in one
 * SingleTransaction and commits; if anything fails it rolls back and rethrows as LogonException.
 * The two UpdateAccountDetailAndApply overloads manage their own factory connection instead: they
 * adjust the used amounts on matching apply detail rows, insert the usage rows, and update the
 * apply header and details (plus fee details in one overload) before a single commit. Reads open a
 * connection without a transaction and only wrap errors. Overloads without an index pass null down
 * to the fullest overload.
 */
using System;
using System.Data.SqlClient;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;

using IBusinessRules.His.Medicare;

namespace BusinessRules.His.Medicare
{
	///<summary>
	///账户使用明细
	///</summary>
	public class YBMTAccountDetailRules : SystemFramework.NewCommon.BusinessRulesBase, IYBMTAccountDetailRules
	{
		/// <summary>
		/// Shared write path. The connection always comes from
		/// GetDataAccessByConnectionStringIndex, for a null index as well as a given one. func
		/// receives the open connection and a DAO bound to it; its return value reaches the caller
		/// only after Commit succeeds. Any exception from func or from Commit triggers Rollback and
		/// surfaces as LogonException, and the connection is closed in every case.
		/// </summary>
		private int Common(int? otherConnectionStringIndex, Func<IDataAccess,YBMTAccountDetailDAO, int> func)
		{
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();

			try
			{
				YBMTAccountDetailDAO dao = new YBMTAccountDetailDAO(dataAccess);
				// Everything the lambda writes shares this transaction, so a lambda that throws
				// partway through leaves none of this call's writes committed.
				int returnValue = func(dataAccess, dao);
				transaction.Commit();
				
				return returnValue;
			}
			catch (Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#region 插入

        #region public int Insert(YBMTAccountDetailData entity)
		///<summary>
		///插入
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<returns>影响的行数</returns>
		public int Insert(YBMTAccountDetailData entity)
		{
			return Insert(entity, null);
		}
        #endregion

        #region public int Insert(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		///<summary>
		///插入
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>影响的行数</returns>
		public int Insert(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		{
			// The returned value is the DAO's affected-row result for this one entity, handed back
			// through Common after the commit.
			return this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					int returnValue = dao.Insert(entity);
					// AcceptChange runs inside the lambda, which means it happens before Commit is
					// attempted.
					entity.AcceptChange();
					return returnValue;
				});
		}
        #endregion

		///<summary>
		///插入
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		public void Insert(EntityList<YBMTAccountDetailData> list)
		{
			Insert(list, null);
		}
        
		///<summary>
		///插入
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		public void Insert(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
		{
			// The per-row DAO results are discarded and Common receives a constant 1, so this
			// method reports no row count. An empty list still opens, begins, commits and closes a
			// transaction.
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (YBMTAccountDetailData entity in list)
				{
					dao.Insert(entity);
				}
				// The list's change state is accepted only after every row has been inserted
				// without throwing.
				list.AcceptChange();
				return 1;
			});
		}

		#endregion

		#region 更新
        #region public int Update(YBMTAccountDetailData entity)
		///<summary>
		///更新
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<returns>影响的行数</returns>
		public int Update(YBMTAccountDetailData entity)
		{
			 return Update(entity, null);
		}
        #endregion

        #region public int Update(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		///<summary>
		///更新
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>影响的行数</returns>
		public int Update(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		{
			return this.Common(otherConnectionStringIndex, (data, dao) =>
				{
					// Same shape as the single-row Insert: the DAO's affected-row value is
					// returned, and AcceptChange runs before Commit.
					int returnValue = dao.Update(entity);
					entity.AcceptChange();
					return returnValue;
				});
		}
        #endregion

        #region public void Update(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
		///<summary>
		///更新
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		public void Update(EntityList<YBMTAccountDetailData> list)
		{
			 Update(list, (int?)null);
		}

		///<summary>
		///更新
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		public void Update(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
		{
			// Every row is sent to dao.Update whatever its EditState is, unlike Save, which
			// dispatches on state.
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (YBMTAccountDetailData entity in list)
				{
					dao.Update(entity);
				}

				list.AcceptChange();
				return 1;
			});
		}
        #endregion

		/// <summary>
		/// 医保结算处方方法：更新账户使用明细表保存申请表、申请明细表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="applydata"></param>
		/// <param name="OperatorType">操作类型 0插入 其他撤销</param>
		public void UpdateAccountDetailAndApply(EntityList<YBMTAccountDetailData> list, YBMTApplyData applydata,int OperatorType)
		{
			// Takes its connection straight from DataAccessFactory rather than
			// GetDataAccessByConnectionStringIndex, so this overload accepts no connection index.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();

			try
			{
				// Each usage row is matched to an apply detail by comparing Itemid with Hisitemno.
				// Rows with no match are still inserted below but change no used amount. Several
				// usage rows that share an Itemid all adjust the same apply detail.
				foreach (YBMTAccountDetailData entity in list)
				{
					string strItemid = entity.Itemid;
					YBMTApplyDetailData ApplyDetailDataTemp = applydata.YBMTApplyDetailList.Find(delegate(YBMTApplyDetailData a)
					{
						return a.Hisitemno == strItemid;
					});
					if ( ApplyDetailDataTemp != null )
					{
						// With nullable arithmetic, null += n stays null, so a null used amount is
						// set to 0 first.
						if ( ApplyDetailDataTemp.Usedtotalamount == null ) ApplyDetailDataTemp.Usedtotalamount = 0;
						int iTotalAmount = 0;
							// int.TryParse on the text of Totalamount leaves iTotalAmount at 0
							// when parsing fails. For example, the text "3" gives 3, while "2.5"
							// contains a decimal point, fails the integer parse and contributes 0.
							int.TryParse(entity.Totalamount.ToString(), out iTotalAmount);
						// OperatorType 0 adds and any other value subtracts. With Usedtotalamount
						// 5 and a row total of 3, type 0 gives 8 and type 1 gives 2. No lower
						// bound is applied, so a subtraction can take the amount below 0.
						if(OperatorType == 0 )
						{//插入
							ApplyDetailDataTemp.Usedtotalamount += iTotalAmount;							
						}
						else
						{//撤销，更新为删除了
							ApplyDetailDataTemp.Usedtotalamount -= iTotalAmount;							 
						}
						ApplyDetailDataTemp.EditState = EntityState.Modified;
					}
				}
				// The usage rows are inserted through this method's dataAccess and transaction, for
				// both OperatorType values.
				YBMTAccountDetailDAO accountDetailDAO = new YBMTAccountDetailDAO(dataAccess);
				foreach (YBMTAccountDetailData entity in list)
				{
					accountDetailDAO.Insert(entity);
				}
				// The header is updated through a DAO on this method's connection, after all usage
				// rows have been inserted.
				YBMTApplyDAO YBMTApplyDAOTemp = new YBMTApplyDAO(dataAccess);
				YBMTApplyDAOTemp.Update(applydata);
				// The detail list is written through a new YBMTApplyDetailRules instance, not
				// through a DAO built on dataAccess.
				YBMTApplyDetailRules YBMTApplyDetailRulesTemp = new YBMTApplyDetailRules();
				YBMTApplyDetailRulesTemp.Update(applydata.YBMTApplyDetailList);
				transaction.Commit();
				// AcceptChange on the usage list runs only after Commit succeeds, unlike the
				// Common-based writes. The apply data's own change state is not reset here.
				list.AcceptChange();
			}
			catch (Exception ex)
			{
				// Rolls back the usage inserts and header update made on dataAccess, then rethrows
				// as LogonException.
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 医保结算处方方法：更新账户使用明细表保存申请表、申请明细表、保存费用明细表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="applydata"></param>
		/// <param name="Feedata"></param>
		/// <param name="OperatorType">操作类型 0插入 其他撤销</param>
		public void UpdateAccountDetailAndApply(EntityList<YBMTAccountDetailData> list, YBMTApplyData applydata, 
			EntityList<YBMTFeeDetailData> Feedata,int OperatorType)
		{
			// Follows the same steps as the overload above, and adds saving the fee detail list as
			// the last write before Commit.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();

			try
			{
				// The used-amount adjustment matches the first overload: a null amount becomes 0,
				// OperatorType 0 adds, and any other value subtracts the parsed row total.
				foreach (YBMTAccountDetailData entity in list)
				{
					string strItemid = entity.Itemid;
					YBMTApplyDetailData ApplyDetailDataTemp = applydata.YBMTApplyDetailList.Find(delegate(YBMTApplyDetailData a)
					{
						return a.Hisitemno == strItemid;
					});
					if (ApplyDetailDataTemp != null)
					{
						if (ApplyDetailDataTemp.Usedtotalamount == null) ApplyDetailDataTemp.Usedtotalamount = 0;
						int iTotalAmount = 0;
						int.TryParse(entity.Totalamount.ToString(), out iTotalAmount);
						if (OperatorType == 0)
						{//插入
							ApplyDetailDataTemp.Usedtotalamount += iTotalAmount;
						}
						else
						{//撤销，更新为删除了
							ApplyDetailDataTemp.Usedtotalamount -= iTotalAmount;
						}
						ApplyDetailDataTemp.EditState = EntityState.Modified;
					}
				}
				YBMTAccountDetailDAO accountDetailDAO = new YBMTAccountDetailDAO(dataAccess);
				foreach (YBMTAccountDetailData entity in list)
				{
					accountDetailDAO.Insert(entity);
				}
				YBMTApplyDAO YBMTApplyDAOTemp = new YBMTApplyDAO(dataAccess);
				YBMTApplyDAOTemp.Update(applydata);
				YBMTApplyDetailRules YBMTApplyDetailRulesTemp = new YBMTApplyDetailRules();
				YBMTApplyDetailRulesTemp.Update(applydata.YBMTApplyDetailList);
				// Fee rows are saved through a separate rules object after the apply detail
				// update; if Save throws, the catch rolls back this method's transaction.
				YBMTFeeDetailRules YBMTFeeDetailRulesTemp = new YBMTFeeDetailRules();
				YBMTFeeDetailRulesTemp.Save(Feedata);
				transaction.Commit();
				list.AcceptChange();
			}
			catch (Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		#region 删除

		#region public int Delete(string mtaccountdetailno)
		///<summary>
		///删除
		///</summary>
		///<param name="mtaccountdetailno">账户使用明细记录号</param>
		///<returns>影响的行数</returns>
		public int Delete(string mtaccountdetailno)
		{
		    return Delete(mtaccountdetailno, null);
		}
		#endregion

		#region public int Delete(string mtaccountdetailno, int? otherConnectionStringIndex)
		///<summary>
		///删除
		///</summary>
		///<param name="mtaccountdetailno">账户使用明细记录号</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>影响的行数</returns>
		public int Delete(string mtaccountdetailno, int? otherConnectionStringIndex)
		{
			// The DAO's delete result is returned as the affected-row count once the commit has
			// succeeded.
			return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(mtaccountdetailno));
		}
		#endregion

		///<summary>
		///删除
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<returns>影响的行数</returns>
		public int Delete(YBMTAccountDetailData entity)
		{
		    // Only the key reaches the DAO. A null entity throws NullReferenceException here,
		    // before any connection is opened.
		    return Delete(entity.Mtaccountdetailno);
		}

		///<summary>
		///删除
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>影响的行数</returns>
		public int Delete(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		{
		    int returnValue = Delete(entity.Mtaccountdetailno, otherConnectionStringIndex);
		    
		    return returnValue;
		}

		///<summary>
		///删除
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		public void Delete(EntityList<YBMTAccountDetailData> list)
		{
			Delete(list, (int?)null);
		}

		///<summary>
		///删除
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		public void Delete(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
		{
			// Every row is deleted by key in one transaction, regardless of its EditState. Unlike
			// the list Insert and Update, this does not accept the list's change state afterwards.
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (YBMTAccountDetailData entity in list)
				{
					dao.Delete(entity.Mtaccountdetailno);
				}

				return 1;
			});
		}
		#endregion

		#region 保存
        #region public void Save(YBMTAccountDetailData entity)
		///<summary>
		///保存
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		public void Save(YBMTAccountDetailData entity)
		{
			Save(entity, null);
		}
        #endregion

        #region public void Save(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		///<summary>
		///保存
		///</summary>
		///<param name="entity">YBMTAccountDetailData实体类</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		public void Save(YBMTAccountDetailData entity, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				// Dispatches on EditState: Modified updates, Added inserts and Deleted deletes by
				// key. UnChanged, and any state not listed, writes nothing.
				switch (entity.EditState)
				{
					case EntityState.UnChanged:
						break;
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Mtaccountdetailno);
						break;
				}

				// AcceptChange runs for every state, including UnChanged, and before Common
				// commits.
				entity.AcceptChange();

				return 1;
			});
		}
        #endregion

		///<summary>
		///保存
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		public void Save(EntityList<YBMTAccountDetailData> list)
		{
			Save(list, (int?)null);
		}
        
		///<summary>
		///保存
		///</summary>
		///<param name="list">YBMTAccountDetailData集合</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		public void Save(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex)
		{
			this.Common(otherConnectionStringIndex, (data, dao) =>
			{
				foreach (YBMTAccountDetailData entity in list)
				{
					// Same per-state dispatch as the single-entity Save, applied to each row in
					// the list.
					switch (entity.EditState)
					{
						case EntityState.UnChanged:
							break;
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Mtaccountdetailno);
							break;
					}
				}

				// Rows in DeleteList are deleted by key after the rows in list are processed, all
				// in the same transaction. A null DeleteList is skipped.
				if (list.DeleteList != null)
				{
					foreach (YBMTAccountDetailData entity in list.DeleteList)
					{
						dao.Delete(entity.Mtaccountdetailno);
					}
				}

				list.AcceptChange();

				return 1;
			});
		}
		#endregion

		#region 查询

        #region public EntityList<YBMTAccountDetailData> GetAll()
		///<summary>
		///查询全部
		///</summary>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> GetAll()
		{
			// Passes null for orderBy, sqlText and the index, so the DAO gets no ordering and no
			// custom SQL.
			return GetAll((string)null, (string)null, (int?)null);
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> GetAll(int? otherConnectionStringIndex)
		///<summary>
		///查询全部
		///</summary>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll((string)null, (string)null, otherConnectionStringIndex);
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context)
		///<summary>
		///查询全部
		///</summary>
		///<param name="isOrderBy">为true时执行orderBy排序，为false时执行sqlText</param>
		///<param name="context">可以是orderBy，也可以是sqlText</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides which slot context fills, and the other slot gets null. For
			// example, GetAll(true, columnName) passes it as orderBy, while GetAll(false, fullSql)
			// passes it as sqlText.
			if (isOrderBy)
			{
				return GetAll(context, null);
			}
			else
			{
				return GetAll(null, context);
			}
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		///<summary>
		///查询全部
		///</summary>
		///<param name="isOrderBy">为true时执行orderBy排序，为false时执行sqlText</param>
		///<param name="context">可以是orderBy，也可以是sqlText</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText)
		///<summary>
		///查询全部
		///</summary>
		///<param name="orderBy">需要排序的字段</param>
		///<param name="sqlText">完整的Sql语句</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText)
		{
		    return GetAll(orderBy, sqlText, null);
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		///<summary>
		///查询全部
		///</summary>
		///<param name="orderBy">需要排序的字段</param>
		///<param name="sqlText">完整的Sql语句</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Reads run without a transaction. Errors are wrapped in LogonException, and the
			// connection is closed in finally after the DAO call returns.
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();

			try
			{
				YBMTAccountDetailDAO dao = new YBMTAccountDetailDAO(dataAccess);
				return dao.GetAll(orderBy, sqlText);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
			{
				dataAccess.Close();
			}
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> Get(string whereClause)
		///<summary>
		///查询
		///</summary>
		///<param name="whereClause">不带Where关键字的查询条件</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> Get(string whereClause)
		{
			// Null for orderBy, sqlText and the index: only the where clause is passed down.
			return Get(whereClause, null, null, (int?)null);
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> Get(string whereClause, int? otherConnectionStringIndex)
		///<summary>
		///查询
		///</summary>
		///<param name="whereClause">不带Where关键字的查询条件</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			return Get(whereClause, null, null, otherConnectionStringIndex);
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context)
		///<summary>
		///查询
		///</summary>
		///<param name="whereClause">不带Where关键字的查询条件</param>
		///<param name="isOrderBy">为true时执行orderBy排序，为false时执行sqlText</param>
		///<param name="context">可以是orderBy，也可以是sqlText</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context)
		{
			// The same slot choice as GetAll(bool, string), with whereClause always kept: true
			// puts context into orderBy and false puts it into sqlText.
			if (isOrderBy)
			{
				return Get(whereClause, context, (string)null);
			}
			else
			{
				return Get(whereClause, null, context);
			}
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		///<summary>
		///查询
		///</summary>
		///<param name="whereClause">不带Where关键字的查询条件</param>
		///<param name="isOrderBy">为true时执行orderBy排序，为false时执行sqlText</param>
		///<param name="context">可以是orderBy，也可以是sqlText</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText)
		///<summary>
		///查询
		///</summary>
		///<param name="whereClause">不带Where关键字的查询条件</param>
		///<param name="orderBy">需要排序的字段</param>
		///<param name="sqlText">完整的Sql语句</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText)
		{
		    return Get(whereClause, orderBy, sqlText, null);
		}
        #endregion

        #region public EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		///<summary>
		///查询
		///</summary>
		///<param name="whereClause">不带Where关键字的查询条件</param>
		///<param name="orderBy">需要排序的字段</param>
		///<param name="sqlText">完整的Sql语句</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回EntityList</returns>
		public EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// whereClause, orderBy and sqlText go to the DAO unchanged; this layer neither checks
			// nor combines them.
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();

			try
			{
				YBMTAccountDetailDAO dao = new YBMTAccountDetailDAO(dataAccess);
				return dao.Get(whereClause, orderBy, sqlText);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
			{
				dataAccess.Close();
			}
		}
        #endregion

        #region public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno)
		///<summary>
		///通过主键查询
		///</summary>
      /// <param name="mtaccountdetailno">账户使用明细记录号</param>
		///<returns>返回YBMTAccountDetailData实体类</returns>
		public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno)
		{
			// No custom SQL and no index are given, so the lookup uses the DAO's own key query on
			// the connection chosen for a null index.
			return GetByPrimaryKey(mtaccountdetailno, (string)null, (int?)null);
		}
        #endregion

        #region public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, int? otherConnectionStringIndex)
		///<summary>
		///通过主键查询
		///</summary>
      /// <param name="mtaccountdetailno">账户使用明细记录号</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回YBMTAccountDetailData实体类</returns>
		public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(mtaccountdetailno, null, otherConnectionStringIndex);
		}
        #endregion

        #region public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText)
		///<summary>
		///通过主键查询
		///</summary>
      /// <param name="mtaccountdetailno">账户使用明细记录号</param>
		///<param name="sqlText">完整的Sql语句</param>
		///<returns>返回YBMTAccountDetailData实体类</returns>
		public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText)
		{
			return GetByPrimaryKey(mtaccountdetailno, sqlText, (int?)null);
		}
        #endregion

        #region public YBMTAccountDetailData GetByPrimaryKey( string mtaccountdetailno, string sqlText, int? otherConnectionStringIndex)
		///<summary>
		///通过主键查询
		///</summary>
      /// <param name="mtaccountdetailno">账户使用明细记录号</param>
		///<param name="sqlText">完整的Sql语句</param>
		///<param name="otherConnectionStringIndex">其他的数据库连接</param>
		///<returns>返回YBMTAccountDetailData实体类</returns>
		public YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText, int? otherConnectionStringIndex)
		{
			// Same read pattern as Get: no transaction, wrapped errors, and the connection closed
			// in finally. Whatever the DAO returns for a key with no row is passed back unchanged.
			IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			dataAccess.Open();

			try
			{
				YBMTAccountDetailDAO dao = new YBMTAccountDetailDAO(dataAccess);
				return dao.GetByPrimaryKey(mtaccountdetailno, sqlText);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
			{
				dataAccess.Close();
			}
		}
        #endregion
		#endregion
	}
}
