using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

using IBusinessRules.His.Medicare;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Holds the business-level operations for apply records identified by Mtapplyno. Each write
    /// runs inside one SingleTransaction on its own data access object, and each read opens and
    /// closes a connection for that single call. Any failure is rethrown as a LogonException that
    /// carries the original message and the inner exception. The later regions also handle the
    /// detail and check-item child lists and an upload and change history.
    /// </summary>
    public class YBMTApplyRules: BusinessRulesBase,IYBMTApplyRules
    {
        /// <summary>
        /// Shared wrapper behind every simple write. It opens the data access picked by
        /// otherConnectionStringIndex, starts a transaction and builds one YBMTApplyDAO on that
        /// connection. It then runs func and commits, and returns whatever func returned. If func
        /// or Commit throws, the transaction is rolled back before the exception is wrapped. All
        /// DAO calls made inside func share the connection and transaction, so a batch succeeds or
        /// fails as a whole.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTApplyDAO, int> func)
        {
            // A null index is passed through as is. The public overloads without an index use
            // null, so the choice of default connection is left to
            // GetDataAccessByConnectionStringIndex.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex );

            data.Open();
            // The transaction must begin after Open, because it is bound to the already-opened
            // data access object.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBMTApplyDAO dao=new YBMTApplyDAO(data);
				int result = func(data,dao);
                trans.Commit();
                return result;
			}
			catch (Exception ex)
			{
                // Rolling back before rethrowing means that in a list operation no row is kept
                // when a later row fails. For example, if the third of five inserts throws, the
                // first two are undone.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
			}
			finally
			{
                // Close runs on success and on failure alike, so the connection is released even
                // when Rollback or the wrap itself throws.
                data.Close();
			}
        }

        #region Insert

        public int Insert(YBMTApplyData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// Returns the DAO's result for the single insert. AcceptChange is reached only if
        /// dao.Insert did not throw, so a failed insert leaves the entity's edit state as it was.
        /// </summary>
        public int Insert(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao)=> {
                       int result= dao.Insert(entity);
                       entity.AcceptChange();
                       return result;
            });
        }

        public void Insert(EntityList<YBMTApplyData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Inserts every entity on one transaction and marks the whole list accepted only after the
        /// loop has finished. An empty list still opens a connection, commits an empty transaction
        /// and calls AcceptChange.
        /// </summary>
        public void Insert(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao)=> {
                       foreach (YBMTApplyData entity in list)
                       {
                           dao.Insert(entity);
                       }

                       list.AcceptChange();      
                       // The constant 1 only satisfies the Func<..., int> signature of Common. The
                       // void overload discards it.
                       return 1;
            });
        }

        #endregion

        #region Update

        public int Update(YBMTApplyData entity)
        {
            return Update(entity, null);
        }

        public int Update(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao)=> {
                       // Same pattern as the single Insert. The DAO's return value is handed back,
                       // and AcceptChange runs only after the update succeeded inside the
                       // transaction.
                       int result=dao.Update(entity);
                       entity.AcceptChange();
                       return result;
            });
        }

        public void Update(EntityList<YBMTApplyData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao)=> {
                       foreach (YBMTApplyData entity in list)
                       {
                            dao.Update(entity);
                       }

                       list.AcceptChange();      
                       return 1;
            });
        }

        #endregion
        
        #region Delete

        public int Delete(string mtapplyno)
        {
            return Delete(mtapplyno, null);
        }

        /// <summary>
        /// Hard-deletes the row with this key and returns the DAO's result. Unlike
        /// UpdateYBMTApply's soft delete, no Stopflag is set here.
        /// </summary>
        public int Delete(string mtapplyno, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao)=>{
                return dao.Delete(mtapplyno);    	    
            });
        }

        public int Delete(YBMTApplyData entity)
        {
            return Delete(entity.Mtapplyno);
        }

        /// <summary>
        /// Uses only the entity's Mtapplyno. No other field and no edit state of the entity affects
        /// which row is removed.
        /// </summary>
        public int Delete(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            int result=Delete(entity.Mtapplyno,otherConnectionStringIndex);

            return result;

        }

        public void Delete(EntityList<YBMTApplyData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            // Deletes each list item by key in one transaction. No AcceptChange call is made on
            // the list here, unlike the list Insert and Update.
            this.Common(otherConnectionStringIndex, (data, dao)=>{
                       foreach (YBMTApplyData entity in list)
                       {
                           dao.Delete(entity.Mtapplyno);
                       }

                       return 1; 
            });
        }

		#endregion

        #region Save

        public void Save(YBMTApplyData entity)
        {
            Save(entity, null);
        }

        public void Save(YBMTApplyData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState so that one call can insert, update or delete, depending on
            // how the entity was edited.
            this.Common(otherConnectionStringIndex, (data, dao)=>{
                       switch(entity.EditState)
                       {
                           case EntityState.Modified:
                               dao.Update(entity);
                               break;
                           case EntityState.Added:
                               dao.Insert(entity);
                               break;
                           case EntityState.Deleted:
                               dao.Delete(entity.Mtapplyno);
                               break;
                           default:
                               // Any other state, for example an unchanged entity, writes nothing
                               // and skips AcceptChange. The empty transaction is still committed.
                               return 1;
                       }

                       entity.AcceptChange();      
                       return 1;           
            });
        }

        public void Save(EntityList<YBMTApplyData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<YBMTApplyData> list, int? otherConnectionStringIndex)
        {
            // Items still in the list are first written one by one according to their own
            // EditState. Entities held in DeleteList are then deleted by key, and AcceptChange
            // runs once after both passes, all in one transaction.
            this.Common(otherConnectionStringIndex, (data, dao)=>{
                       foreach (YBMTApplyData entity in list)
                       {
                           switch(entity.EditState)
                           {
                               case EntityState.Modified:
                                   dao.Update(entity);
                                   break;
                               case EntityState.Added:
                                   dao.Insert(entity);
                                   break;
                               case EntityState.Deleted:
                                   dao.Delete(entity.Mtapplyno);
                                   break;
                               default:
                                   // continue skips only this item. Unlike the single-entity Save,
                                   // the loop goes on and the final AcceptChange still runs.
                                   continue;
                           }		
                       }
                    
                       // DeleteList may be null when nothing was removed from the list. Its
                       // entities are deleted by Mtapplyno regardless of their own EditState.
                       if (list.DeleteList != null)
                       {
                           foreach (YBMTApplyData entity in list.DeleteList)
                           {
                               dao.Delete(entity.Mtapplyno);
                           }
                       }
        
                       list.AcceptChange();      
                       return 1;           
            });
        }

        #endregion

        #region Get

        public EntityList<YBMTApplyData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<YBMTApplyData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag decides which slot context fills. GetAll(true, "x") becomes GetAll("x", null,
        /// null), so context is used as the orderBy. GetAll(false, "x") becomes GetAll(null, "x",
        /// null), so context is used as the sqlText.
        /// </summary>
        public EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            return GetAll(null, context, null);
        }

        public EntityList<YBMTApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<YBMTApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The connection is opened for just the one DAO call and
            // closed in finally, even when the call throws.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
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

        public EntityList<YBMTApplyData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<YBMTApplyData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string): isOrderBy true puts context in the orderBy
            // slot, and false puts it in the sqlText slot. whereClause is passed unchanged either
            // way.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            return Get(whereClause, null, context, null);
        }

        public EntityList<YBMTApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<YBMTApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // whereClause, orderBy and sqlText are handed to the DAO as given. Nothing in this
            // method changes or quotes them.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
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

        public YBMTApplyData GetByPrimaryKey(string mtapplyno)
        {
            return GetByPrimaryKey(mtapplyno, null, null);
        }

        public YBMTApplyData GetByPrimaryKey(string mtapplyno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtapplyno, null, otherConnectionStringIndex);
        }

        public YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText)
        {
            return GetByPrimaryKey(mtapplyno, sqlText, null);
        }

        public YBMTApplyData GetByPrimaryKey(string mtapplyno, string sqlText, int? otherConnectionStringIndex)
        {
            // Returns whatever the DAO yields for the key. This method adds no check for a missing
            // row.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                return dao.GetByPrimaryKey(mtapplyno, sqlText);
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
        #region

        /// <summary>
        /// 根据条件，获取申请单
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="IsHasChild"></param>
        /// <returns></returns>
        public EntityList<YBMTApplyData> FindApplyList(string strWhere, bool IsHasChild)
        {
            // This region takes its data access from DataAccessFactory directly. It has no
            // connection-index parameter, unlike the methods above that go through
            // GetDataAccessByConnectionStringIndex.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //获取数据
            data.Open();
            try
            {
                //申请单
                YBMTApplyDAO mtApplyDAO = new YBMTApplyDAO(data);
                // The header rows are fetched first. The child queries below reuse the same open
                // connection.
                EntityList<YBMTApplyData> mtApplyList = mtApplyDAO.Get(strWhere);
                // Child loading costs four extra queries per header, so for 10 headers 40 more
                // round trips run. Pass false when only the headers are needed.
                if (IsHasChild)
                {
                    //申请单说明
                    YBMTApplyDetailDAO mtApplyDetailDAO = new YBMTApplyDetailDAO(data);
                    //检查单
                    YBMTApplyCheckItemDAO mtApplyCheckItemDAO = new YBMTApplyCheckItemDAO(data);
                    //循环更新明细
                    foreach (var entity in mtApplyList)
                    {
                        // Each child list keeps only rows whose stopflag is 0. Rows voided by
                        // UpdateYBMTApply get Stopflag 1 and so no longer appear. The key is run
                        // through EscapeLiteral because it is concatenated into the SQL text.
                        entity.YBMTApplyDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 ");
                        // Same detail rows as above, narrowed to itemtype '药品'. The next line
                        // narrows the same rows to '诊疗' instead. A detail with any other itemtype
                        // is only in YBMTApplyDetailList.
                        entity.YBMTApplyYPDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '药品'");
                        entity.YBMTApplyZLDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '诊疗'");
                        // Check items are read from the YBMTApplyCheckItem table through their own
                        // DAO, with the same key and stopflag rule as the details.
                        entity.YBMTApplyCheckItemList = mtApplyCheckItemDAO.Get(" YBMTApplyCheckItem.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTApplyCheckItem.stopflag = 0 ");
                    }
                }

                return mtApplyList;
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
        /// 根据条件，获取申请单
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="IsHasChild"></param>
        /// <returns></returns>
        public EntityList<YBMTApplyData> FindApplyList(string strWhere, bool IsHasChild,bool IsOrderby,string OrderbyContent)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //获取数据
            data.Open();
            try
            {
                //申请单
                YBMTApplyDAO mtApplyDAO = new YBMTApplyDAO(data);
                // This overload differs from the one above only here. The ordering flag and
                // content go to the DAO's Get overload, and the child loading that follows is
                // identical.
                EntityList<YBMTApplyData> mtApplyList = mtApplyDAO.Get(strWhere, IsOrderby, OrderbyContent);
                if (IsHasChild)
                {
                    //申请单说明
                    YBMTApplyDetailDAO mtApplyDetailDAO = new YBMTApplyDetailDAO(data);
                    //检查单
                    YBMTApplyCheckItemDAO mtApplyCheckItemDAO = new YBMTApplyCheckItemDAO(data);
                    //循环更新明细
                    foreach (var entity in mtApplyList)
                    {
                        entity.YBMTApplyDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 ");

                        entity.YBMTApplyYPDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '药品'");
                        entity.YBMTApplyZLDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '诊疗'");
                        entity.YBMTApplyCheckItemList = mtApplyCheckItemDAO.Get(" YBMTApplyCheckItem.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTApplyCheckItem.stopflag = 0 ");
                    }
                }

                return mtApplyList;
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
        /// 根据主键，获取申请单
        /// </summary>
        /// <param name="MtApplyno"></param>
        /// <param name="IsHasChild"></param>
        /// <returns></returns>
        public YBMTApplyData FindApplyListByKey(string MtApplyno, bool IsHasChild)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //获取数据
            data.Open();
            try
            {
                //申请单
                YBMTApplyDAO mtApplyDAO = new YBMTApplyDAO(data);
                // The four child lists are filled onto this single result in the same way as in
                // FindApplyList. The same stopflag and itemtype filters apply.
                YBMTApplyData mtApply = mtApplyDAO.GetByPrimaryKey(MtApplyno);
                if (IsHasChild)
                {

                    //申请单说明
                    YBMTApplyDetailDAO mtApplyDetailDAO = new YBMTApplyDetailDAO(data);
                    //检查单
                    YBMTApplyCheckItemDAO mtApplyCheckItemDAO = new YBMTApplyCheckItemDAO(data);
                    //更新明细
                    mtApply.YBMTApplyDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(mtApply.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 ");

                    mtApply.YBMTApplyYPDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(mtApply.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '药品'");
                    mtApply.YBMTApplyZLDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(mtApply.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '诊疗'");
                    mtApply.YBMTApplyCheckItemList = mtApplyCheckItemDAO.Get(" YBMTApplyCheckItem.MTapplyno = '" + EscapeLiteral(mtApply.Mtapplyno) + "' and YBMTApplyCheckItem.stopflag = 0 ");
                }

                return mtApply;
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

        public EntityList<YBMTApplyData> FindApplyListByMedicarNo(string MedicarNo,string strWhere, string strorderBy, bool IsHasChild)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //获取数据
            data.Open();
            try
            {
                //申请单
                YBMTApplyDAO mtApplyDAO = new YBMTApplyDAO(data);
                // Headers are selected by the DAO's FindApplyListByMedicarNo from the number plus
                // the extra where and order text. Children are then attached per header exactly as
                // in FindApplyList.
                EntityList<YBMTApplyData> mtApplyList = mtApplyDAO.FindApplyListByMedicarNo(MedicarNo,strWhere, strorderBy);
                if (IsHasChild)
                {
                    //申请单说明
                    YBMTApplyDetailDAO mtApplyDetailDAO = new YBMTApplyDetailDAO(data);
                    //检查单
                    YBMTApplyCheckItemDAO mtApplyCheckItemDAO = new YBMTApplyCheckItemDAO(data);
                    //循环更新明细
                    foreach (var entity in mtApplyList)
                    {
                        entity.YBMTApplyDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 ");

                        entity.YBMTApplyYPDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '药品'");
                        entity.YBMTApplyZLDetailList = mtApplyDetailDAO.Get(" YBMTAPPLYDETAIL.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTAPPLYDETAIL.stopflag = 0 and itemtype = '诊疗'");
                        entity.YBMTApplyCheckItemList = mtApplyCheckItemDAO.Get(" YBMTApplyCheckItem.MTapplyno = '" + EscapeLiteral(entity.Mtapplyno) + "' and YBMTApplyCheckItem.stopflag = 0 ");
                    }
                }

                return mtApplyList;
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

        #region 处方明细
        public DataSet GetMedicalItem(string medicalType)
        {
            // Read-only pass-through. It opens the default connection, returns the DAO's DataSet
            // for medicalType and closes in finally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBMTApplyDAO dao=new YBMTApplyDAO(data);
                DataSet result = dao.GetMedicalItem(medicalType);
                return result;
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

        public DataSet GetMedicalItemYP(string medicalType)
        {
            // Same shape as GetMedicalItem, but it calls the DAO's GetMedicalItemYP.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                DataSet result = dao.GetMedicalItemYP(medicalType);
                return result;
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
        /// 检查单
        /// </summary>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public DataSet GetMedicalCheckItem(string strwhere)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // strwhere goes to the DAO unchanged, so the caller is responsible for its
                // content.
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                DataSet result = dao.GetMedicalCheckItem(strwhere);
                return result;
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
        /// 根据处方号得到明细
        /// </summary>
        /// <param name="MedordId"></param>
        /// <param name="medicalType"></param>
        /// <returns></returns>
        public DataSet GetCheckDetailItemByMedordId(string MedordId, string medicalType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Both arguments go to the DAO as given. The connection is closed whether the
                // query succeeds or fails.
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                DataSet result = dao.GetCheckDetailItemByMedordId(MedordId, medicalType);
                return result;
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

        #region 特批材料   


        /// <summary>
        /// 新增特批材料
        /// </summary>
        /// <param name="entity"></param>
        public void InsertYBMTApply(YBMTApplyData entity)
        {
            // The new number is generated on the same connection and inside the same transaction
            // as the inserts. If any insert fails, the rollback also covers whatever
            // GetMaxOperationNo did on that connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                //取得单号
                string operationNo = GetMaxOperationNo(data);
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                // The header always gets the current time as Applydate and the generated number as
                // Mtapplyno. Any values the caller put in these fields are overwritten.
                entity.Applydate = DateTime.Now;
                entity.Mtapplyno = operationNo;
                // Every detail and check item is stamped with the new number, so the children
                // point at the header about to be inserted. A null child list makes the foreach
                // throw, and the whole call then rolls back.
                EntityList<YBMTApplyDetailData> YBMTApplyDetailList = new EntityList<YBMTApplyDetailData>();
                foreach (YBMTApplyDetailData entityDetail in entity.YBMTApplyDetailList)
                {
                    entityDetail.Mtapplyno = operationNo;
                    YBMTApplyDetailList.Add(entityDetail);
                }
                EntityList<YBMTApplyCheckItemData> YBMTApplyCheckItemList = new EntityList<YBMTApplyCheckItemData>();
                foreach (YBMTApplyCheckItemData entityCheckItem in entity.YBMTApplyCheckItemList)
                {
                    entityCheckItem.Mtapplyno = operationNo;
                    YBMTApplyCheckItemList.Add(entityCheckItem);
                }
                // The header is inserted before its children. The detail list and the check-item
                // list are then inserted in one call each.
                dao.Insert(entity);

                YBMTApplyDetailDAO detailDAO = new YBMTApplyDetailDAO(data);
                //插入明细信息
                detailDAO.Insert(YBMTApplyDetailList);

                YBMTApplyCheckItemDAO checkItemDAO = new YBMTApplyCheckItemDAO(data);
                //插入明细信息
                checkItemDAO.Insert(YBMTApplyCheckItemList);
                // The transaction commits only after the header and both child lists are written.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 修改特批材料
        /// </summary>
        public void UpdateYBMTApply(YBMTApplyData entity)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                // The header is updated and accepted first. Its children are then split by
                // EditState into insert, update and void lists.
                dao.Update(entity);
                entity.AcceptChange();

                // The lists stay null until a child of that state appears. The null checks below
                // then skip any DAO call that would have no rows.
                EntityList<YBMTApplyDetailData> InsertDetailList = null;//新增
                EntityList<YBMTApplyDetailData> UpdateDetailList = null;//修改
                EntityList<YBMTApplyDetailData> DeleteDetailList = null;//作废
                foreach (YBMTApplyDetailData entityDetail in entity.YBMTApplyDetailList)
                {
                    switch (entityDetail.EditState)
                    {
                        case EntityState.Added:
                            if (InsertDetailList == null) InsertDetailList = new EntityList<YBMTApplyDetailData>();
                            // New children take the header's existing Mtapplyno. Children in any
                            // state other than Added, Modified or Deleted are ignored.
                            entityDetail.Mtapplyno = entity.Mtapplyno;
                            InsertDetailList.Add(entityDetail);
                            break;
                        case EntityState.Modified:
                            if (UpdateDetailList == null) UpdateDetailList = new EntityList<YBMTApplyDetailData>();
                            UpdateDetailList.Add(entityDetail);
                            break;
                        case EntityState.Deleted:
                            if (DeleteDetailList == null) DeleteDetailList = new EntityList<YBMTApplyDetailData>();
                            // Deleting a detail here is a soft delete. Stopdate and Stopflag 1 are
                            // set and the row is written with Update, so it stays in the table but
                            // is filtered out by the stopflag = 0 queries in FindApplyList.
                            entityDetail.Stopdate = DateTime.Now;
                            entityDetail.Stopflag = 1;
                            DeleteDetailList.Add(entityDetail);
                            break;
                    }
                }


                // The detail writes run in a fixed order: inserts, then updates, then voids. All
                // three use this one DAO inside the open transaction.
                YBMTApplyDetailDAO detailDAO = new YBMTApplyDetailDAO(data);
                //插入明细信息
                if (InsertDetailList != null) detailDAO.Insert(InsertDetailList);
                if (UpdateDetailList != null) detailDAO.Update(UpdateDetailList);
                //作废明细信息
                if (DeleteDetailList != null) detailDAO.Update(DeleteDetailList);

                //保存检查内容
                EntityList<YBMTApplyCheckItemData> InsertCheckItemList = null;//新增
                // Check items follow the same three-way split as the details. Added items get the
                // header's number, and Deleted items are voided through Stopflag and Stopdate
                // rather than removed.
                EntityList<YBMTApplyCheckItemData> UpdateCheckItemList = null;//修改
                EntityList<YBMTApplyCheckItemData> DeleteCheckItemList = null;//作废
                foreach (YBMTApplyCheckItemData entityCheckItem in entity.YBMTApplyCheckItemList)
                {
                    switch (entityCheckItem.EditState)
                    {
                        //插入
                        case EntityState.Added:
                            if (InsertCheckItemList == null) InsertCheckItemList = new EntityList<YBMTApplyCheckItemData>();
                            entityCheckItem.Mtapplyno = entity.Mtapplyno;
                            InsertCheckItemList.Add(entityCheckItem);
                            break;
                        //修改
                        case EntityState.Modified:
                            if (UpdateCheckItemList == null) UpdateCheckItemList = new EntityList<YBMTApplyCheckItemData>();
                            UpdateCheckItemList.Add(entityCheckItem);
                            break;
                        //删除
                        case EntityState.Deleted:
                            if (DeleteCheckItemList == null) DeleteCheckItemList = new EntityList<YBMTApplyCheckItemData>();
                            entityCheckItem.Stopdate = DateTime.Now;
                            entityCheckItem.Stopflag = 1;
                            DeleteCheckItemList.Add(entityCheckItem);
                            break;
                    }
                }

                YBMTApplyCheckItemDAO checkItemDAO = new YBMTApplyCheckItemDAO(data);
                //新增
                if (InsertCheckItemList != null) checkItemDAO.Insert(InsertCheckItemList);
                //修改
                if (UpdateCheckItemList != null) checkItemDAO.Update(UpdateCheckItemList);
                //删除
                if (DeleteCheckItemList != null) checkItemDAO.Update(DeleteCheckItemList);
                // A failure in any of the header, detail or check-item writes rolls back all of
                // them. The header's earlier AcceptChange call has already run on the in-memory
                // entity by then.
                trans.Commit();

            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void DeleteYBMTApply(YBMTApplyData entity)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                // Unlike the soft delete in UpdateYBMTApply, this removes the header by key. It
                // then removes the detail and check-item lists as passed in, all within one
                // transaction.
                dao.Delete(entity.Mtapplyno);

                YBMTApplyDetailDAO detailDAO = new YBMTApplyDetailDAO(data);
                //删除明细信息
                detailDAO.Delete(entity.YBMTApplyDetailList);

                YBMTApplyCheckItemDAO checkItemDAO = new YBMTApplyCheckItemDAO(data);
                //删除明细信息
                checkItemDAO.Delete(entity.YBMTApplyCheckItemList);
                trans.Commit();

            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 上传后的内容
        /// </summary>
        /// <param name="entity"></param>
        public void ChangeYBMTApplyAfterUpload(YBMTApplyData entity)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                //申请单主表

                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                // The header update and every change record below commit or roll back together.
                dao.Update(entity);
                //添加到调整表
                EntityList<YBMTApplyChangeData> applyChangeList = new EntityList<YBMTApplyChangeData>();


                YBMTApplymedDetailDAO medDetailDao = new YBMTApplymedDetailDAO(data);
                string strmtapplyno = entity.Mtapplyno;

                // Only the first table of the returned DataSet is read. The columns suffixed 1 are
                // the values each change record stores as its original (*1) fields, and the
                // columns without the suffix are its current fields.
                DataSet dsApplyMed = medDetailDao.GetApplyDetailAndMedData(strmtapplyno);
                // One batch id and one timestamp are shared by every change record from this call.
                // Each record still gets its own Recordid GUID.
                string Mtapplychangeno = System.Guid.NewGuid().ToString();
                DateTime now = DateTime.Now;
                YBMTApplyChangeData entityadd;//新增数据
                foreach (DataRow row in dsApplyMed.Tables[0].Rows)
                {
                    // Four row cases are handled. An active row (STOPFLAG not 1) with an empty
                    // HISITEMNO1 yields a 新增 record. An active row with HISITEMNO1 set yields a 修改
                    // record only if a compared field differs. A row with STOPFLAG 1 and
                    // HISITEMNO1 set yields a 删除 record. A row with STOPFLAG 1 and an empty
                    // HISITEMNO1 yields nothing. An empty or non-numeric STOPFLAG makes int.Parse
                    // throw and rolls back everything, including the header update.
                    if (int.Parse(row["STOPFLAG"].ToString()) != 1)
                    {
                        // An empty HISITEMNO1 means the row has no original values. The record
                        // therefore carries only the current values, and its *1 fields are left
                        // unset.
                        if (string.IsNullOrEmpty(row["HISITEMNO1"].ToString()))
                        {
                            //新增下载数据没有的项目
                            entityadd = new YBMTApplyChangeData();
                            entityadd.Recordid = System.Guid.NewGuid().ToString();
                            entityadd.Mtapplychangeno = Mtapplychangeno;//调整批号
                            entityadd.Mtapplyno = entity.Mtapplyno;
                            entityadd.Changedate = now;
                            entityadd.Changetype = "新增";
                            entityadd.Mtapplydetailno = row["MTAPPLYDETAILNO"].ToString();
                            entityadd.Hisitemno = row["HISITEMNO"].ToString();
                            entityadd.Hisitemname = row["HISITEMNAME"].ToString();
                            entityadd.Meditemno = row["MEDITEMNO"].ToString();
                            entityadd.Mtusage = int.Parse(row["MTUSAGE"].ToString());
                            entityadd.Mtcycle = int.Parse(row["MTCYCLE"].ToString());
                            entityadd.Useamount = decimal.Parse(row["USEAMOUNT"].ToString());
                            entityadd.Applytotalamount = decimal.Parse(row["APPLYTOTALAMOUNT"].ToString());
                            entityadd.EditState = EntityState.Added;
                            applyChangeList.Add(entityadd);
                        }
                        else
                        {
                            // Seven pairs are compared: item number, item name, MEDITEMNO,
                            // MTUSAGE, MTCYCLE, USEAMOUNT and APPLYTOTALAMOUNT. For example,
                            // MTUSAGE 2 against MTUSAGE1 3 with all else equal produces one 修改
                            // record. A row where all seven match produces no record.
                            if (row["HISITEMNO"].ToString() != row["HISITEMNO1"].ToString() || row["HISITEMNAME"].ToString() != row["HISITEMNAME1"].ToString()
                                || row["MEDITEMNO1"].ToString() != row["MEDITEMNO"].ToString() || int.Parse(row["MTUSAGE1"].ToString()) != int.Parse(row["MTUSAGE"].ToString())
                                || int.Parse(row["MTCYCLE1"].ToString()) != int.Parse(row["MTCYCLE"].ToString()) || decimal.Parse(row["USEAMOUNT1"].ToString()) != decimal.Parse(row["USEAMOUNT"].ToString())
                                || decimal.Parse(row["APPLYTOTALAMOUNT1"].ToString()) != decimal.Parse(row["APPLYTOTALAMOUNT"].ToString()))
                            {
                                //修改下载数据不一样的项目
                                entityadd = new YBMTApplyChangeData();
                                entityadd.Recordid = System.Guid.NewGuid().ToString();
                                entityadd.Mtapplychangeno = Mtapplychangeno;//调整批号
                                entityadd.Mtapplyno = entity.Mtapplyno;
                                entityadd.Changedate = now;
                                entityadd.Changetype = "修改";
                                entityadd.Mtapplydetailno = row["MTAPPLYDETAILNO"].ToString();
                                entityadd.Hisitemno = row["HISITEMNO"].ToString();
                                entityadd.Hisitemname = row["HISITEMNAME"].ToString();
                                entityadd.Meditemno = row["MEDITEMNO"].ToString();
                                entityadd.Mtusage = int.Parse(row["MTUSAGE"].ToString());
                                entityadd.Mtcycle = int.Parse(row["MTCYCLE"].ToString());
                                entityadd.Useamount = decimal.Parse(row["USEAMOUNT"].ToString());
                                entityadd.Applytotalamount = decimal.Parse(row["APPLYTOTALAMOUNT"].ToString());
                                //原数据
                                entityadd.Hisitemno1 = row["HISITEMNO1"].ToString();
                                entityadd.Hisitemname1 = row["HISITEMNAME1"].ToString();
                                entityadd.Meditemno1 = row["MEDITEMNO1"].ToString();
                                entityadd.Mtusage1 = int.Parse(row["MTUSAGE1"].ToString());
                                entityadd.Mtcycle1 = int.Parse(row["MTCYCLE1"].ToString());
                                entityadd.Useamount1 = decimal.Parse(row["USEAMOUNT1"].ToString());
                                entityadd.Applytotalamount1 = decimal.Parse(row["APPLYTOTALAMOUNT1"].ToString());
                                entityadd.EditState = EntityState.Added;
                                applyChangeList.Add(entityadd);
                            }
                        }

                    }
                    else if (!string.IsNullOrEmpty(row["HISITEMNO1"].ToString()))
                    {
                        //删除明细数据
                        entityadd = new YBMTApplyChangeData();
                        // A voided row records only its detail number and its original *1 values.
                        // The current fields are left unset because the item no longer applies.
                        entityadd.Recordid = System.Guid.NewGuid().ToString();
                        entityadd.Mtapplychangeno = Mtapplychangeno;//调整批号
                        entityadd.Mtapplyno = entity.Mtapplyno;
                        entityadd.Changedate = now;
                        entityadd.Changetype = "删除";
                        entityadd.Mtapplydetailno = row["MTAPPLYDETAILNO"].ToString();
                        //原数据
                        entityadd.Hisitemno1 = row["HISITEMNO1"].ToString();
                        entityadd.Hisitemname1 = row["HISITEMNAME1"].ToString();
                        entityadd.Meditemno1 = row["MEDITEMNO1"].ToString();
                        entityadd.Mtusage1 = int.Parse(row["MTUSAGE1"].ToString());
                        entityadd.Mtcycle1 = int.Parse(row["MTCYCLE1"].ToString());
                        entityadd.Useamount1 = decimal.Parse(row["USEAMOUNT1"].ToString());
                        entityadd.Applytotalamount1 = decimal.Parse(row["APPLYTOTALAMOUNT1"].ToString());
                        entityadd.EditState = EntityState.Added;
                        applyChangeList.Add(entityadd);
                    }

                }

                // The whole batch is inserted in one call. The list may be empty when no row
                // differed from its original.
                YBMTApplyChangeDAO applyChangDao = new YBMTApplyChangeDAO(data);
                applyChangDao.Insert(applyChangeList);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// PC工具上传
        /// </summary>
        /// <param name="entity"></param>
        public void UploadSave(YBMTApplyData entity)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                //申请单主表

                YBMTApplyDAO dao = new YBMTApplyDAO(data);
                // The header is written first. The stored med-detail rows for this number are then
                // replaced as a whole, not merged.
                dao.Update(entity);

                //修改申请药品原数据
                YBMTApplymedDetailDAO medDetailDao = new YBMTApplymedDetailDAO(data);
                string strmtapplyno = entity.Mtapplyno;
                // Deleting every existing med-detail row before inserting means repeated uploads
                // never leave stale or duplicate rows. These are the rows of
                // YBMTApplymedDetailDAO, the DAO whose GetApplyDetailAndMedData feeds
                // ChangeYBMTApplyAfterUpload.
                medDetailDao.DeleteByMTApplyNo(strmtapplyno);
                EntityList<YBMTApplymedDetailData> APPLYMEDDETAILLIST = new EntityList<YBMTApplymedDetailData>();
                YBMTApplymedDetailData entityMED;
                foreach (YBMTApplyDetailData entityDetail in entity.YBMTApplyDetailList)
                {
                    // Only details with Stopflag 0 are copied, so voided details are not kept in
                    // the rebuilt med-detail set.
                    if (entityDetail.Stopflag == 0)
                    {
                        entityMED = new YBMTApplymedDetailData();
                        entityMED.Mtapplyno = entityDetail.Mtapplyno;
                        // The med-detail row reuses the detail's Mtapplydetailno as its own key.
                        // The row keeps the detail's own Mtapplyno rather than taking it from the
                        // header.
                        entityMED.Mtapplymeddetailno = entityDetail.Mtapplydetailno;
                        entityMED.Hisitemno = entityDetail.Hisitemno;
                        entityMED.Hisitemname = entityDetail.Hisitemname;
                        entityMED.Meditemno = entityDetail.Meditemno;
                        entityMED.Mtcycle = entityDetail.Mtcycle;
                        entityMED.Mtusage = entityDetail.Mtusage;
                        entityMED.Applytotalamount = entityDetail.Applytotalamount;
                        entityMED.Useamount = entityDetail.Useamount;
                        // Every copied row records the header's Auditman as operator. Uploadtime
                        // is read from DateTime.Now on each pass, so rows from one call may differ
                        // by a few ticks.
                        entityMED.Operatorid = entity.Auditman;
                        entityMED.Uploadtime = DateTime.Now;
                        entityMED.EditState = EntityState.Added;

                        APPLYMEDDETAILLIST.Add(entityMED);
                    }
                }
                medDetailDao.Insert(APPLYMEDDETAILLIST);

                //修改申请药品明细状态
                YBMTApplyDetailDAO detailDao = new YBMTApplyDetailDAO(data);
                // All details are updated, voided ones included, on the same transaction as the
                // med-detail rebuild. A failure in either step therefore undoes both.
                detailDao.Update(entity.YBMTApplyDetailList);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Doubles every single quote, so a value is treated as text when it is placed inside the
        /// quoted literals of the where clauses above. For example, a'b becomes a''b. A null stays
        /// null, and the concatenation then inserts an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the number as "M", then the current four-digit year, then the sequence part. The
        /// sequence part is requested from OperationNo with "M" plus the year as its prefix.
        /// </summary>
        private  string GetMaxOperationNo(IDataAccess data)
        {
            string MtApplyno = "M" + DateTime.Now.Year.ToString();
            string billNo = OperationNo.GetMaxOperationNo(data, MtApplyno);
            // PadLeft only pads and never truncates. A sequence part of "15" becomes "0000015", so
            // the number is 12 characters long. A part longer than seven characters is kept whole,
            // and the number gets longer.
            billNo = billNo.PadLeft(7, '0');
            MtApplyno += billNo;
            return MtApplyno;
        }
        #endregion
    }
}
