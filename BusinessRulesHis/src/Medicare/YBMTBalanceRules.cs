/*
 * Business layer for YBMTBalance records: it wraps YBMTBalanceDAO so that single entities and
 * EntityList collections can be inserted, updated, deleted, saved by edit state and queried, with
 * an optional connection-string index choosing the connection. Every single-record and list write
 * goes through the private Common helper, which opens the connection, runs the supplied delegate
 * inside one SingleTransaction, commits or rolls back, and closes. Overloads without an index
 * forward null, and the bool isOrderBy overloads route one string into either the order-by or the
 * sqlText slot. Reads open a connection without a transaction. InsertMTbalance and
 * InsertMTbalanceBack write, or remove, a balance together with its apply record, MI balance info,
 * detail, other-info, other-money and fee-detail rows in one transaction.
 */
using System;
using Sylatro.Data;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;
using SystemFramework.NewCommon;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using IBusinessRules.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class YBMTBalanceRules : BusinessRulesBase, IYBMTBalanceRules
    {
        // Skynet的数据访问层基础使用方法如下：
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, YBMTBalanceDAO, int> func)
        {
            // Common is the transactional wrapper used by the write methods below: the delegate
            // receives the open accessor and a DAO bound to it, and its int result is returned
            // only after Commit succeeds. The index, null included, is passed straight to
            // GetDataAccessByConnectionStringIndex from BusinessRulesBase.
            IDataAccess accesser = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            accesser.Open();
            SingleTransaction tran = new SingleTransaction(accesser);
            tran.Begin();

            try
            {
                YBMTBalanceDAO dao = new YBMTBalanceDAO(accesser);
                int resultIACA;

                // If the delegate throws part-way, for example on the third entity of a list, the
                // rollback below undoes the first two as well, so list operations are
                // all-or-nothing.
                resultIACA = func(accesser, dao);

                tran.Commit();

                return resultIACA;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // The original exception is kept as the inner exception; callers only ever see
                // LogonException from this helper.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }
   



        public int Insert(YBMTBalanceData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Insert(entity);
                
                // AcceptChange is reached only after dao.Insert returned without throwing; the
                // value returned is the DAO's own result, not a fixed 1.
                entity.AcceptChange(); // 更新EditState状态。

                return result; // 返回Common内部共同区块里的程序运行结果值。
            });
        }

        public void Insert(EntityList<YBMTBalanceData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTBalanceData entity in list)
                {
                    dao.Insert(entity);
                }

                // One AcceptChange on the whole list after the loop, reached only if every insert
                // succeeded.
                list.AcceptChange(); // 更新List中所有元素的EditState状态。

                // 相当于return 1; 返回Common内部共同区块里的程序运行结果值，这里为1，整数形式运行结果值，为布尔值true。
                return 1;
            });
        }

        public int Update(YBMTBalanceData entity)
        {
            return Update(entity, null);
        }

        public int Update(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<YBMTBalanceData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTBalanceData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        public int Delete(string mtbalanceno)
        {
            return Delete(mtbalanceno, null);
        }

        public int Delete(string mtbalanceno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletes by primary key only; no entity is involved here, so there is no edit
                // state to reset.
                var result = dao.Delete(mtbalanceno);

                return result;
            });
        }

        public int Delete(YBMTBalanceData entity)
        {
            // Uses the null index even though it takes an entity; the entity is reduced to its
            // Mtbalanceno key.
            return Delete(entity.Mtbalanceno);
        }

        public int Delete(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            var result = Delete(entity.Mtbalanceno, otherConnectionStringIndex);

            return result;
        }

        public void Delete(EntityList<YBMTBalanceData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTBalanceData entity in list)
                {
                    // Each entity is deleted by its Mtbalanceno key; unlike the Insert and Update
                    // list forms, the list's edit states are not reset afterwards.
                    dao.Delete(entity.Mtbalanceno);
                }

                return 1;
            });
        }

        public void Save(YBMTBalanceData entity)
        {
            Save(entity, null);
        }

        public void Save(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState picks the DAO call: Added inserts, Modified updates, Deleted removes
                // by Mtbalanceno.
                switch (entity.EditState)
                {
                    case EntityState.Added:

                        dao.Insert(entity);

                        break;
                    case EntityState.Modified:
                        dao.Update(entity);


                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Mtbalanceno);


                        break;
                    default:
                        // Any other state writes nothing and skips AcceptChange; Common still
                        // commits the empty transaction and returns 1.
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            });
        }

        public void Save(EntityList<YBMTBalanceData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (YBMTBalanceData entity in list)
                {
                    // Same dispatch as the single-entity Save, but other states hit break rather
                    // than return, so the loop carries on to the next entity.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:

                            dao.Insert(entity);


                            break;
                        case EntityState.Modified:
                            dao.Update(entity);


                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Mtbalanceno);


                            break;
                        default:
                            break;
                    }
                }

                // Entities held in DeleteList are deleted by key after the main loop; a null
                // DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (YBMTBalanceData entity2 in list.DeleteList)
                    {
                        dao.Delete(entity2.Mtbalanceno);
                    }
                }

                // AcceptChange comes last, after both the loop and the DeleteList deletions, so it
                // runs only when every write succeeded.
                list.AcceptChange();

                return 1;
            });
        }

        public EntityList<YBMTBalanceData> GetAll()
        {
            return GetAll((string)null, (string)null, null);
        }

        public EntityList<YBMTBalanceData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        public EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy chooses which slot context fills: true makes it the order-by text with
            // sqlText null, false makes it the sqlText with orderBy null. For example GetAll(true,
            // "X") ends as GetAll("X", null, null).
            if (isOrderBy)
            {
                return GetAll(context, (string)null, null);
            }
            else
            {
                return GetAll((string)null, context, null);
            }
        }

        public EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll((string)null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            //  默认的connectionstring的获取方式
            IDataAccess accesser = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            accesser.Open();
            // Reads take no transaction; the connection is still closed in finally once dao.GetAll
            // has produced the list.
            try
            {
                YBMTBalanceDAO dao = new YBMTBalanceDAO(accesser);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        public EntityList<YBMTBalanceData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null, null);
        }

        public EntityList<YBMTBalanceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        public EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the bool GetAll overloads: whereClause passes through unchanged, and
            // context goes to orderBy when isOrderBy is true and to sqlText otherwise.
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, null);
            }
            else
            {
                return Get(whereClause, (string)null, context, null);
            }
        }

        public EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, (string)null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // 默认的connectionstring的获取方式
            IDataAccess accesser = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            accesser.Open();
            try
            {
                YBMTBalanceDAO dao = new YBMTBalanceDAO(accesser);
                // whereClause, orderBy and sqlText reach the DAO exactly as given; this layer
                // neither checks nor escapes them.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }

        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno)
        {
            return GetByPrimaryKey(mtbalanceno, (string)null, null);
        }

        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(mtbalanceno, (string)null, otherConnectionStringIndex);
        }

        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText)
        {
            return GetByPrimaryKey(mtbalanceno, sqlText, null);
        }

        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText, int? otherConnectionStringIndex)
        {
            // 默认的connectionstring的获取方式
            IDataAccess accesser = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            accesser.Open();
            try
            {
                YBMTBalanceDAO dao = new YBMTBalanceDAO(accesser);
                // sqlText is forwarded together with the key; the overloads without it pass null.
                return dao.GetByPrimaryKey(mtbalanceno, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                accesser.Close();
            }
        }
        public int InsertMTbalance(YBMTBalanceData balacedata, YBMTApplyData applydata,MIBalanceInfoData MIbalance, 
                                    I_BALANCE_OTHERINFOData theMIbalanceotherdata, I_BALANCE_OTHERMONEYINFOData theMIbalanceOtherMoneydata, 
                                     EntityList<IBalanceInfodetailData> theMIbalanceInfoDetailist , YBMTFeeDetailData feedata)
        {
            // Unlike the methods above, this one takes no connection-string index and gets its
            // connection from DataAccessFactory.instance.
            IDataAccess AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            SingleTransaction tran = new SingleTransaction(AccessObj);
            tran.Begin();
            try
            {
                // Writes happen in this fixed order on one connection and transaction: balance
                // insert, apply update, MI balance info, its detail list, other info, other money
                // info, then fee detail. A failure at any step rolls back all earlier ones, and 1
                // is returned only after Commit.
                YBMTBalanceDAO ybmtbalDAO = new YBMTBalanceDAO(AccessObj);
                
                ybmtbalDAO.Insert(balacedata);
                YBMTApplyDAO applyDAO = new YBMTApplyDAO(AccessObj);

                applyDAO.Update(applydata);

                MIBalanceInfoDAO dao = new MIBalanceInfoDAO(AccessObj);

                dao.insertEntity(MIbalance);
                IBalanceInfodetailDAO detaildao = new IBalanceInfodetailDAO(AccessObj);
                detaildao.Insert(theMIbalanceInfoDetailist);
                I_BALANCE_OTHERINFODAO otherInfoDAO = new I_BALANCE_OTHERINFODAO(AccessObj);
                otherInfoDAO.insertEntity(theMIbalanceotherdata);
                I_BALANCE_OTHERMONEYINFODAO otherMoneyDAO = new I_BALANCE_OTHERMONEYINFODAO(AccessObj);
                otherMoneyDAO.insertEntity(theMIbalanceOtherMoneydata);

                YBMTFeeDetailDAO dfdao = new YBMTFeeDetailDAO(AccessObj);
                dfdao.Insert(feedata);



                tran.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                AccessObj.Close();
            }

        }

        public int InsertMTbalanceBack(YBMTBalanceData balacedata)
        {
            IDataAccess AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            SingleTransaction tran = new SingleTransaction(AccessObj);
            tran.Begin();
            try
            {
                YBMTBalanceDAO ybmtbalDAO = new YBMTBalanceDAO(AccessObj);
                ybmtbalDAO.Delete(balacedata.Mtbalanceno);
                // The apply number taken from the balance being removed links every other record
                // deleted or reset below.
                string MTAPPLYNO = balacedata.Mtapplyno;
                YBMTApplyDAO applyDAO = new YBMTApplyDAO(AccessObj);
               // A missing apply record leaves theapplydata null and the next line throws, which
               // rolls back the balance delete.
               YBMTApplyData theapplydata= applyDAO.GetByPrimaryKey(MTAPPLYNO);
              theapplydata.Balancemake = 0;
                // newapplydata is the same object as theapplydata, so the Enddate set through it
                // is part of the update below.
                YBMTApplyData newapplydata = theapplydata;
                // Enddate becomes Startdate plus three months with the time of day dropped;
                // AddMonths keeps the day of month or clamps it to the last day of a shorter
                // target month.
                newapplydata.Enddate = Convert.ToDateTime((theapplydata.Startdate)).AddMonths(3).Date;
               applyDAO.Update(theapplydata);

                MIBalanceInfoDAO dao = new MIBalanceInfoDAO(AccessObj);
                // The MI balance info is looked up by the apply number through FindByDiagnoseID
                // and cast to MIBalanceInfoData.
                MIBalanceInfoData balancedata = (MIBalanceInfoData)dao.FindByDiagnoseID(MTAPPLYNO);

                dao.deleteEntity(balancedata);
                // BALANCEID is read from the first row of the first table of that set; if the
                // lookup returned no rows this throws and everything done so far is rolled back.
                string balanceid  = balancedata.Tables[0].Rows[0]["BALANCEID"].ToString();
                IBalanceInfodetailDAO detaildao = new IBalanceInfodetailDAO(AccessObj);
                // The detail, other-info and other-money rows are removed by that BALANCEID, each
                // call passing the same fixed "1" argument.
                detaildao.DeleteInfoDetail(balanceid,"1");
                I_BALANCE_OTHERINFODAO otherInfoDAO = new I_BALANCE_OTHERINFODAO(AccessObj);
                otherInfoDAO.DeleteOtherInfo(balanceid,"1");
                I_BALANCE_OTHERMONEYINFODAO otherMoneyDAO = new I_BALANCE_OTHERMONEYINFODAO(AccessObj);
                otherMoneyDAO.DeleteOtherInfo(balanceid,"1");
                YBMTFeeDetailDAO dfDAO=new YBMTFeeDetailDAO(AccessObj);
                // The fee-detail filter is built as SQL text: a null apply number becomes empty,
                // and each single quote is doubled, so O'X is matched as 'O''X'. Only rows with
                // the fixed Feetype value are selected, then deleted as one list.
                EntityList<YBMTFeeDetailData> thelist = dfDAO.Get(" MTAPPLYNO ='" + (MTAPPLYNO ?? string.Empty).Replace("'", "''") + "' and Feetype = '结算'");
               dfDAO.Delete(thelist);




                tran.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                AccessObj.Close();
            }

        }


    }
}
