/*
 * Serves as the business layer for pathological instorage records. Every public method gets a
 * fresh data access object from the factory, opens it, builds EPathologicalInstorageDAO on it,
 * hands its arguments to the DAO and closes the object in a finally block. The four write methods
 * wrap that work in a SingleTransaction begun right after Open. updateEntity and
 * updateEntity_recall also build an EPathologicalFirstPageDAO on the same object and sync each row
 * through it before the archive write. The class has no fields, so calls share no state and need
 * no set order.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Common
{
    /// <summary>
    ///Businessrule层处理类。 
    /// </summary>
    public class EPathologicalInstorageRules
    {
        /// <summary>
        /// The constructor does nothing and the class declares no fields. One instance can
        /// therefore serve any number of calls, and each method takes everything it needs from its
        /// arguments and its own local connection.
        /// </summary>
        public EPathologicalInstorageRules()
        {
        }
        #region  增加方法
        /// <summary>
        /// 增加数据。
        /// </summary>
        /// <param name="entityData">要增加的数据</param>
        public void insertEntity(DataSet entityData)
        {
            // A new data access object is created on each call and lives only in this local
            // variable. All four write methods use the same order: Open, then new
            // SingleTransaction, then Begin. The transaction is therefore always built on a
            // connection that is already open.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open sits outside the try block. If it throws, the exception reaches the caller as
            // raised, not wrapped in LogonException, and the catch and finally blocks below never
            // run because the try was never entered.
            data.Open();

            // The transaction is bound to this connection. Only DAOs built on data take part in it.
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // Begin also runs before the try. An exception from Begin escapes unwrapped and skips
            // the Rollback in the catch block below.
            trans.Begin();

            // The try starts before the DAO is constructed. A failure in the DAO constructor is
            // therefore rolled back and wrapped just like a failure in the insert itself.
            try
            {
                // The DAO is created for this one call and dropped when the method returns.
                // Nothing about it is kept between calls.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Insert Entity here...
                dao.insertEntity(entityData);

                // Commit is reached only if the DAO call returned without throwing. Any exception
                // skips it and goes to Rollback.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the wrap-and-rethrow, so no partial insert is left behind.
                trans.Rollback();
                // Every failure reaches the caller as LogonException with the original exception
                // kept as InnerException. Callers must unwrap it to see the real cause.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success and on failure alike, after Commit or Rollback. Each call
                // therefore opens and releases its own connection.
                data.Close();
            }
        }
        #endregion

        #region  修改方法
        /// <summary>
        /// 修改数据。
        /// </summary>
        /// <param name="entityData">要修改的数据</param>
        public void updateEntity(DataSet entityData)
        {
            // The setup matches insertEntity: one fresh data access object per call. Both DAOs
            // below work through it.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Opening outside the try means a connection failure reaches the caller as the
            // provider's own exception, not as LogonException.
            data.Open();

            // The transaction is created on the open connection before either DAO exists. Every
            // statement both DAOs issue afterwards happens while it is active.
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // Begin precedes the try. The front-page loop and the archive update therefore both
            // start only after the transaction has begun.
            trans.Begin();

            // Both DAOs are constructed inside the try. If the second constructor throws, nothing
            // has been written yet, and Rollback still runs on the empty transaction before the
            // exception is wrapped.
            try
            {
                // Both DAOs are built on the same open connection. This lets the front-page sync
                // and the archive write fall inside the single transaction begun above.
                EntityDAO.His.Common.EPathologicalInstorageDAO instorageDAO = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);
                // The front-page DAO is used only inside the loop below. The instorage rows
                // themselves are written by instorageDAO after the loop ends.
                EntityDAO.His.Common.EPathologicalFirstPageDAO firstPageDAO = new EntityDAO.His.Common.EPathologicalFirstPageDAO(data);

                // Add Update synchronization according to#1-50098 病理切片(新)入库后，已经回退病历,病理切片病历回收状态还是会变已回收#
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Each row must carry INHOSID, CURRENTINHOSMARK and CASENUMBER. A DBNull or
                    // non-numeric CURRENTINHOSMARK makes Convert.ToInt32 throw, which rolls back
                    // every front-page change already made in this loop. An empty table skips the
                    // loop and goes straight to the archive update.
                    firstPageDAO.UpdateInStoragePigeonhole(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), dr["CASENUMBER"].ToString());
                }
                // The archive rows are written only after every linked front page has been
                // updated. Both DAOs share one connection and one transaction, so the front pages
                // and the archive rows commit together or not at all.
                instorageDAO.updateEntity(entityData);

                // Commit makes the front-page updates and the archive rows permanent in one step.
                // Example: a DataSet with three rows leads to three UpdateInStoragePigeonhole
                // calls and one updateEntity call, all settled together by this single Commit.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback discards every front-page row already synced as well as any part of
                // updateEntity that ran. Example: if the third of five rows fails to convert
                // CURRENTINHOSMARK, the updates made for rows one and two are undone here.
                trans.Rollback();
                // If Rollback itself throws, that exception propagates instead, and this
                // LogonException is never created. The finally block still closes the connection.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // On every path that entered the try, Close runs after Commit or Rollback has
                // finished. The transaction is therefore settled before its connection is
                // released.
                data.Close();
            }
        }

        /// <summary>
        /// 修改回退数据。
        /// </summary>
        /// <param name="entityData">要回退的数据</param>
        public void updateEntity_recall(DataSet entityData, string workkind, bool bStartUsingERP)
        {
            // The recall path has the same structure as updateEntity: one data access object,
            // opened here and shared by both DAOs and the transaction.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // As in the other write methods, a failing Open is not wrapped, because it happens
            // before the try.
            data.Open();

            // The transaction wraps both the per-row recall calls and recallDao. Neither can
            // commit without the other.
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // Begin runs before the try, so every recall statement below executes inside the
            // active transaction.
            trans.Begin();

            // Everything from DAO construction to Commit is inside the try. A failure at any step
            // therefore leads to Rollback and a wrapped exception.
            try
            {
                // The two DAOs share one connection, so the recall and the front-page reset commit
                // or roll back as a unit.
                EntityDAO.His.Common.EPathologicalInstorageDAO instorageDAO = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);
                // The front-page DAO here is used only through UpdateInStoragePigeonhole_Recall,
                // not through the UpdateInStoragePigeonhole call that updateEntity makes.
                EntityDAO.His.Common.EPathologicalFirstPageDAO firstPageDAO = new EntityDAO.His.Common.EPathologicalFirstPageDAO(data);

                // Add Update synchronization according to#1-50098 病理切片(新)入库后，已经回退病历,病理切片病历回收状态还是会变已回收#
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Each row is a recall, so the front page's filing state is reset through the
                    // recall variant. workkind and bStartUsingERP are passed through unchanged for
                    // every row. A row missing INHOSID, CURRENTINHOSMARK or CASENUMBER throws and
                    // undoes the whole batch.
                    firstPageDAO.UpdateInStoragePigeonhole_Recall(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), dr["CASENUMBER"].ToString(),workkind,bStartUsingERP);
                }
                // The recall of the archive rows runs after all front pages are updated and under
                // the same transaction. A failure here therefore also undoes the front-page
                // changes made in the loop.
                instorageDAO.recallDao(entityData);

                // Example: two rows to recall produce two UpdateInStoragePigeonhole_Recall calls
                // and one recallDao call. This Commit makes all three steps permanent together.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // This Rollback covers a failure in any row of the loop and a failure in recallDao
                // alike, because both ran on the same transaction.
                trans.Rollback();
                // workkind and bStartUsingERP do not appear in the wrapped exception. Only
                // ex.Message and the original exception reach the caller.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs whether the recall committed or rolled back. A later call opens a
                // fresh connection of its own.
                data.Close();
            }
        }
        #endregion

        #region  删除方法
        /// <summary>
        /// 删除数据。
        /// </summary>
        /// <param name="entityData">要删除的数据</param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletion gets its own data access object. It does not reuse anything from an earlier
            // insert or update call.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open is outside the try, so a connection failure escapes as the provider raised it,
            // without being wrapped.
            data.Open();

            // Only one DAO takes part here. Unlike update and recall, delete touches no front-page
            // records.
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // Begin precedes the try. The delete statement therefore always runs inside an active
            // transaction.
            trans.Begin();

            // The try covers DAO construction, the delete and Commit. A failure at any of these
            // three steps is rolled back.
            try
            {
                // This DAO is built on the same open data access object as trans, which puts the
                // delete inside the transaction begun above.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Deletion is all-or-nothing for the whole DataSet because of the surrounding
                // transaction.
                dao.deleteEntity(entityData);

                // Commit is reached only after deleteEntity returns normally for the whole
                // DataSet.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback restores every row the DAO deleted before the failure.
                trans.Rollback();
                // A delete failure is reported with the same LogonException type as insert, update
                // and recall failures. The exception type alone does not tell callers which
                // operation failed.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close follows Commit or Rollback, so no open transaction is left on the released
                // connection.
                data.Close();
            }
        }
        #endregion

        #region  查询方法
        /// <summary>
        /// 根据主键查询数据。
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            // Read-only lookups open a connection but no transaction. Each query sees whatever is
            // committed at the time it runs.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open is outside the try. If it fails, the exception is not wrapped, and the finally
            // block never runs because the try was not entered.
            data.Open();

            // The try holds only DAO construction and the lookup, so any failure there is wrapped
            // as LogonException.
            try
            {
                // The key arrives typed as object and goes to the DAO unchanged. A caller passing
                // a variable typed as ArrayList binds to the overload below instead, because that
                // overload is the more specific match. Example: FindByPrimaryKey(list) reaches the
                // composite-key version, while FindByPrimaryKey((object)list) reaches this one.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindByPrimaryKey 
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // Query failures are wrapped the same way as write failures, so callers see
                // LogonException for both.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The returned DataSet is fully built before Close runs, so it stays usable after
                // the connection is released.
                data.Close();
            }
        }

        /// <summary>
        /// 根据复合主键查询数据。
        /// </summary>
        /// <param name="KeyValue">主键值数组</param>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The composite-key lookup uses its own connection and the same open, delegate, wrap
            // and close sequence as the single-key version.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // A failing Open surfaces unwrapped here too, because it sits before the try.
            data.Open();

            // No transaction is begun, so this lookup has nothing to commit or roll back.
            try
            {
                // The ArrayList is passed to the DAO as it is. This method does not check the
                // element count or order, so the DAO receives exactly what the caller built.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindByPrimaryKey 
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                // A malformed key list and a database error both surface through this same catch
                // block as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the DAO result has been computed, because a return expression
                // inside try is evaluated before finally executes.
                data.Close();
            }
        }

        /// <summary>
        /// 查询病理管理数据。
        /// </summary>
        /// <param name="workkind">编码方式</param>
        /// <returns>查询数据</returns>
        public DataSet GetPathologicalList(string workkind, bool usingerp)
        {
            // Like every lookup here, this one opens a connection and uses no transaction.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // A failure to open is not turned into LogonException, because Open comes before the
            // try.
            data.Open();

            // The try covers DAO construction and the list query only.
            try
            {
                // workkind and usingerp go straight to the DAO. This overload has no office
                // argument, unlike the three-argument overload below.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);
                // return GetPathologicalList 
                return dao.GetPathologicalList(workkind, usingerp);
            }
            catch (Exception ex)
            {
                // The caller sees LogonException whether the failure came from the DAO constructor
                // or from the query.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the DataSet has been obtained from the DAO, whether the query
                // succeeded or threw.
                data.Close();
            }
        }

        /// <summary>
        /// 查询病理管理数据。
        /// </summary>
        /// <param name="iOffice">出院科室编码</param>
        /// <param name="workkind">编码方式</param>
        /// <returns>查询数据</returns>
        public DataSet GetPathologicalList(string iOffice, string workkind, bool usingerp)
        {
            // The office-filtered list gets a separate connection from the unfiltered overload
            // above.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // An exception from Open escapes unwrapped.
            data.Open();

            // No transaction wraps this read.
            try
            {
                // The overload is chosen by argument count. GetPathologicalList(kind, true) binds
                // to the two-argument form above, while GetPathologicalList(office, kind, true)
                // binds here, with iOffice passed first to the DAO.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);
                // return GetPathologicalList 
                return dao.GetPathologicalList(iOffice, workkind, usingerp);
            }
            catch (Exception ex)
            {
                // The wrapped exception carries ex.Message unchanged, so the message text matches
                // what the DAO or provider produced.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // If Close itself throws after a successful query, that exception replaces the
                // return value, and the caller receives it instead of the list.
                data.Close();
            }
        }

        /// <summary>
        /// 病理制片归档查询根据病理号。
        /// </summary>
        /// <param name="strPathologicalNum">病理号</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindPathologicalInfoByPathologicalNum(System.String strPathologicalNum, int intDqLs)
        {
            // This lookup and the others returning EPathologicalInstorageData follow the same
            // per-call connection pattern as the DataSet lookups.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // An exception from Open is not wrapped, because it happens before the try.
            data.Open();

            // The try contains only DAO construction and the single DAO call.
            try
            {
                // strPathologicalNum and intDqLs reach the DAO unchanged and in this order. The
                // result is returned as the typed EPathologicalInstorageData the DAO produced.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindPathologicalInfoByPathologicalNum 
                return dao.FindPathologicalInfoByPathologicalNum(strPathologicalNum,intDqLs);
            }
            catch (Exception ex)
            {
                // Every lookup wraps its failures in the same exception type, so callers can use
                // one catch clause for all of them.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the typed result has been produced.
                data.Close();
            }
        }

        /// <summary>
        /// 病理制片归档查询根据病案号和次数。
        /// </summary>
        /// <param name="strInhosid">病案号</param>
        /// <param name="iCurrentInhosMark">次数</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindPathologicalInfoByInhosidAndMark(System.String strInhosid, int iCurrentInhosMark, int intDqLs)
        {
            // This lookup opens its own connection, separate from any earlier lookup by
            // pathological number.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open precedes the try, so a failure here is not wrapped.
            data.Open();

            // No transaction is involved. The query sees committed data only through whatever the
            // DAO and the database provide by default.
            try
            {
                // This lookup is keyed by strInhosid and iCurrentInhosMark instead of a
                // pathological number. intDqLs is forwarded as the third argument, just as it is
                // in the lookup by number.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindPathologicalInfoByInhosidAndMark 
                return dao.FindPathologicalInfoByInhosidAndMark(strInhosid, iCurrentInhosMark, intDqLs);
            }
            catch (Exception ex)
            {
                // A failure here reaches the caller as LogonException with the original exception
                // inside.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close follows the lookup in every case that entered the try.
                data.Close();
            }
        }

        /// <summary>
        /// 病理制片查询根据病理号。
        /// </summary>
        /// <param name="strPathologicalNum">病理号</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindInstoragePathologicalInfoByPathologicalNum(System.String strPathologicalNum)
        {
            // This is the number-only lookup. It opens its own connection like the rest.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // A failure to open escapes without being wrapped.
            data.Open();

            // The try covers only DAO construction and the single call.
            try
            {
                // The DAO lives only for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Unlike FindPathologicalInfoByPathologicalNum, this lookup passes the number
                // alone, with no second argument.
                return dao.FindInstoragePathologicalInfoByPathologicalNum(strPathologicalNum);
            }
            catch (Exception ex)
            {
                // A failure is wrapped the same way as in every other method of this class.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the result has been computed.
                data.Close();
            }
        }

        /// <summary>
        /// 病理查询根据科室。
        /// </summary>
        /// <param name="strOffice">科室编码</param>
        /// <param name="workkind">编码方式</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindPathologicalInfoByOffice(System.String strOffice, string workkind, bool usingerp)
        {
            // The office lookup opens a connection of its own.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open is outside the try, so a connection failure is not wrapped.
            data.Open();

            // No transaction is begun for this read.
            try
            {
                // strOffice, workkind and usingerp are passed to the DAO in the same order they
                // arrive. Nothing is checked or defaulted here.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindPathologicalInfoByOffice 
                return dao.FindPathologicalInfoByOffice(strOffice,workkind,usingerp);
            }
            catch (Exception ex)
            {
                // Failures surface as LogonException with the original exception as
                // InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed whether the lookup succeeded or failed.
                data.Close();
            }
        }
        /// <summary>
        /// 病理查询根据病案号。
        /// </summary>
        /// <param name="strInhosid">病案号</param>
        /// <param name="workkind">编码方式</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindPathologicalInfoByInhosid(System.String strInhosid, string workkind, bool usingerp)
        {
            // The lookup by patient record gets its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // A failure in Open is not wrapped.
            data.Open();

            // The try holds DAO construction and the one lookup.
            try
            {
                // strInhosid, workkind and usingerp are forwarded unchanged. This mirrors the
                // office lookup, with the patient record id in place of the office code.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindPathologicalInfoByInhosid 
                return dao.FindPathologicalInfoByInhosid(strInhosid, workkind, usingerp);
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the office lookup.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the result is obtained.
                data.Close();
            }
        }

        /// <summary>
        /// 病理查询根据日期。
        /// </summary>
        /// <param name="iStartTime">开始时间</param>
        /// <param name="iEndTime">结束时间</param>
        /// <param name="workkind">编码方式</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindPathologicalInfoByDate(DateTime iStartTime, DateTime iEndTime, string workkind, bool usingerp)
        {
            // The date-range lookup opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open is outside the try, so its failure escapes unwrapped.
            data.Open();

            // Only DAO construction and the one lookup are inside the try.
            try
            {
                // The date bounds are passed on exactly as given. Nothing here swaps or validates
                // them, so an iStartTime later than iEndTime reaches the DAO unchanged, together
                // with workkind and usingerp.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // return FindPathologicalInfoByDate 
                return dao.FindPathologicalInfoByDate(iStartTime, iEndTime, workkind, usingerp);
            }
            catch (Exception ex)
            {
                // Failures are wrapped in LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on both the success path and the failure path.
                data.Close();
            }
        }


        /// <summary>
        /// 病理统计（按制片时间）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate)
        {
            // The instorage-date statistics use a fresh connection on each call.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // A failing Open escapes unwrapped.
            data.Open();

            // No transaction wraps this statistics read.
            try
            {
                // The DAO is built for this call only.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // This is the two-argument form of the instorage-date statistics. Other overloads
                // add Amount or strOutHosOffice, and the C# argument types decide which one a call
                // reaches.
                return dao.QueryPathologicalInstorageInfoByInstorageDate(strBeginDate, strEndDate);
            }
            catch (Exception ex)
            {
                // Statistics failures surface as the same LogonException used for writes.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the statistics result is obtained.
                data.Close();
            }
        }

        /// <summary>
        /// 病理统计（按制片时间）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate, int Amount)
        {
            // The Amount overload uses its own connection, like the other statistics methods.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Amount is forwarded as the third argument. An int argument selects this overload
                // over the one with the string office argument.
                return dao.QueryPathologicalInstorageInfoByInstorageDate(strBeginDate, strEndDate, Amount);
            }
            catch (Exception ex)
            {
                // Failures are wrapped in LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed in every case that entered the try.
                data.Close();
            }
        }

        /// <summary>
        /// 病理统计（按归档时间）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate)
        {
            // The archive-date statistics follow the same connection pattern as the instorage-date
            // statistics.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // This is the two-argument form of the archive-date statistics. Three other
                // overloads add Amount, Amount with bFlag, or strOutHosOffice.
                return dao.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate, strEndDate);
            }
            catch (Exception ex)
            {
                // A failure reaches the caller as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 病理统计（按归档时间）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, int Amount)
        {
            // A fresh connection is opened for this call.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO exists only for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Amount is forwarded unchanged. Passing an int third argument binds to this
                // overload.
                return dao.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate, strEndDate, Amount);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 病理统计（按归档时间）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, int Amount, bool bFlag)
        {
            // This is the four-argument archive-date statistics method, with its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // bFlag is only forwarded. Among the archive-date statistics overloads, this is
                // the only one that takes it, and calling it requires an Amount as well.
                return dao.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate, strEndDate, Amount, bFlag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 病理统计（按制片时间，出院科室）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate, String strOutHosOffice)

        {
            // The office-filtered instorage-date statistics open their own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // A null third argument binds here, because null converts to String but not to
                // int. Example: QueryPathologicalInstorageInfoByInstorageDate(b, e, null) calls
                // this overload, not the Amount overload.
                return dao.QueryPathologicalInstorageInfoByInstorageDate(strBeginDate, strEndDate, strOutHosOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 病理统计（按归档时间，出院科室）
        /// </summary>
        /// <returns>查询数据并组装为EPathologicalInstorageData</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, String strOutHosOffice)
        {
            // The office-filtered archive-date statistics use a separate connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // As with the instorage-date family, a null or string third argument selects this
                // overload rather than the int Amount overload.
                return dao.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate, strEndDate, strOutHosOffice);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询总记录数
        /// </summary>
        public int QueryPathologicalInstorageRecordCountCommon(DateTime BeginDate, DateTime EndDate, int imode, string INHOSID)//0门诊，1病案
        {
            // The record count opens its own connection and never shares one with
            // QueryPathologicalInstorageInfoCommon.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The int comes straight from the DAO. On failure the caller gets LogonException,
                // never a fallback count such as 0. The four filter arguments match
                // QueryPathologicalInstorageInfoCommon in order and type.
                return dao.QueryPathologicalInstorageRecordCountCommon(BeginDate, EndDate, imode, INHOSID);
            }
            catch (Exception ex)
            {
                // A failed count is wrapped like every other failure in this class.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the count has been read.
                data.Close();
            }
        }
        /// <summary>
        /// 查询病理病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoCommon(DateTime BeginDate, DateTime EndDate, int imode, int startNO, int endNO, string INHOSID, out ArrayList repeatlist)//0门诊，1病案
        {
            // The paged query opens a separate connection. Its rows and any count taken earlier
            // come from two independent reads.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // repeatlist is an out parameter, so the DAO must assign it before it returns
                // normally. If the DAO throws, the caller gets LogonException and cannot use
                // repeatlist. startNO and endNO go through unchanged.
                return dao.QueryPathologicalInstorageInfoCommon(BeginDate, EndDate, imode, startNO, endNO, INHOSID, out repeatlist);
            }
            catch (Exception ex)
            {
                // The wrapped exception takes the place of both the return value and repeatlist.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after both the result and repeatlist have been set.
                data.Close();
            }
        }
        /// <summary>
        /// 病理归档回收查询根据病理号。
        /// </summary>
        /// <param name="strPathologicalNum">病理号</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByPathologicalNum(System.String strPathologicalNum, bool bFlag)
        {
            // The lookup with bFlag opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Both arguments reach the DAO. The one-argument overload below calls a different
                // DAO overload with the number alone.
                return dao.QueryPathologicalInstorageInfoByPathologicalNum(strPathologicalNum, bFlag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 病理归档回收查询根据病理号。
        /// </summary>
        /// <param name="strPathologicalNum">病理号</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByPathologicalNum(System.String strPathologicalNum)
        {
            // The number-only recycle lookup opens a separate connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Only strPathologicalNum is passed. This is the DAO overload without bFlag.
                return dao.QueryPathologicalInstorageInfoByPathologicalNum(strPathologicalNum);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 病理归档回收查询根据病案号。
        /// </summary>
        /// <param name="strInhosid">病案号</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPathologicalInstorageInfoByInhosid(System.String strInhosid)
        {
            // The recycle lookup by patient record opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // strInhosid is forwarded alone. There is no flag or date range in this form.
                return dao.QueryPathologicalInstorageInfoByInhosid(strInhosid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 病理制片回退查询根据病案号和次数。
        /// </summary>
        /// <param name="strInhosid">病案号</param>
        /// <param name="iCurrentInhosMark">次数</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData FindPathologicalInfoByInhosidAndMarkForRecall(System.String strInhosid, int iCurrentInhosMark)
        {
            // The recall lookup opens its own connection and, like the other reads, no
            // transaction.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // strInhosid and iCurrentInhosMark pass through unchanged, ahead of the fixed
                // third argument.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The recall lookup always passes the fixed value 2 as its third argument. Callers
                // cannot choose it.
                return dao.FindPathologicalInfoByInhosidAndMarkForRecall(strInhosid, iCurrentInhosMark, 2);
            }
            catch (Exception ex)
            {
                // A failed recall lookup is wrapped the same way as the other lookups.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the recall lookup returns or throws.
                data.Close();
            }
        }
        #endregion
        //########   查询重写   ##
        /// <summary>
        /// 综合查询病案首页信息,
        /// </summary>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyInhosId(string inhosid, int flag)
        {
            // Each QueryPII method below follows one pattern: its own connection, one DAO call,
            // wrap and close.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // inhosid and flag are forwarded as given. The dated overload below adds BeginDate
                // and EndDate between them.
                return dao.QueryPIIbyInhosId(inhosid, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        /// <param name="inhosid">病案号</param>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="flag">病案模式</param>
        /// <returns>查询数据</returns>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyInhosId(string inhosid, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated overload uses its own connection as well.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The date range sits between inhosid and flag, matching the DAO overload's order.
                // Nothing here checks that BeginDate comes before EndDate.
                return dao.QueryPIIbyInhosId(inhosid, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，不包含已入取回标志病人
        /// </summary>
        public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid)
        {
            // This variant returns a plain DataSet rather than the typed
            // EPathologicalInstorageData.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Only inhosid is forwarded. This form takes no flag argument.
                return dao.QueryPIIbyInhosId_NotInPageNotCallBack(inhosid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，不包含已入取回标志病人（按时间查询）
        /// </summary>
        public DataSet QueryPIIbyInhosId_InPageNotCallBack(string inhosid, DateTime BeginDate, DateTime EndDate)
        {
            // This dated DataSet variant gets a connection of its own.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // This delegates to the DAO's three-argument
                // QueryPIIbyInhosId_NotInPageNotCallBack, the dated counterpart of the call in the
                // method above.
                return dao.QueryPIIbyInhosId_NotInPageNotCallBack(inhosid, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息,
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyPatientName(string patientname, int flag)
        {
            // The patient-name search has the same overload set as the patient-record search:
            // typed undated, typed dated and two DataSet variants.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // patientname and flag go to the DAO unchanged. The name is not trimmed or checked
                // for empty here.
                return dao.QueryPIIbyPatientName(patientname, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyPatientName(string patientname, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated name search uses its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // BeginDate and EndDate are inserted before flag, as in every dated QueryPII
                // overload.
                return dao.QueryPIIbyPatientName(patientname, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志
        /// </summary>
        public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname)
        {
            // This DataSet variant opens a separate connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Only patientname is forwarded.
                return dao.QueryPIIbyPatientName_NotInPageNotCallBack(patientname);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志（按时间查询）
        /// </summary>
        public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname, DateTime BeginDate, DateTime EndDate)
        {
            // The dated DataSet variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The name and both dates are forwarded in their declared order.
                return dao.QueryPIIbyPatientName_NotInPageNotCallBack(patientname, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyChargeDoctorId(string chargedoctorid, string ChargeDoctor, int flag)
        {
            // The doctor search opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Both chargedoctorid and ChargeDoctor go to the DAO. Neither is required to be
                // non-empty here, so any such check is left to the DAO.
                return dao.QueryPIIbyChargeDoctorId(chargedoctorid, ChargeDoctor, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyChargeDoctorId(string chargedoctorid, string ChargeDoctor, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated doctor search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates are inserted between the two doctor arguments and flag.
                return dao.QueryPIIbyChargeDoctorId(chargedoctorid, ChargeDoctor, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志
        /// </summary>
        public DataSet QueryPIIbyChargeDoctorId_NotInPageNotCallBack(string chargedoctorid)
        {
            // This DataSet variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Only chargedoctorid is forwarded. The ChargeDoctor argument of the typed
                // overloads has no counterpart in this variant.
                return dao.QueryPIIbyChargeDoctorId_NotInPageNotCallBack(chargedoctorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志(时间段)
        /// </summary>
        public DataSet QueryPIIbyChargeDoctorId_NotInPageNotCallBack(string chargedoctorid, DateTime BeginDate, DateTime EndDate)
        {
            // The dated DataSet variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // chargedoctorid and both dates reach the DAO unchanged.
                return dao.QueryPIIbyChargeDoctorId_NotInPageNotCallBack(chargedoctorid, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOfficeId(string officeid, int flag)
        {
            // The office search opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // officeid and flag are forwarded unchanged.
                return dao.QueryPIIbyOfficeId(officeid, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOfficeId(string officeid, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated office search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates go between officeid and flag.
                return dao.QueryPIIbyOfficeId(officeid, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志
        /// </summary>
        public DataSet QueryPIIbyOfficeId_NotInPageNotCallBack(string officeid)
        {
            // This DataSet variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Only officeid is passed. This form takes no flag.
                return dao.QueryPIIbyOfficeId_NotInPageNotCallBack(officeid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志(时间段)
        /// </summary>
        public DataSet QueryPIIbyOfficeId_NotInPageNotCallBack(string officeid, DateTime BeginDate, DateTime EndDate)
        {
            // The dated DataSet variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // officeid and the two dates are forwarded in their declared order.
                return dao.QueryPIIbyOfficeId_NotInPageNotCallBack(officeid, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyAllOffice(int flag)
        {
            // The all-office search opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // No office filter is passed at all. flag is the only argument the DAO receives.
                return dao.QueryPIIbyAllOffice(flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyAllOffice(DateTime BeginDate,DateTime EndDate, int flag)
        {
            // The dated all-office search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // Only the two dates and flag are forwarded.
                return dao.QueryPIIbyAllOffice(BeginDate,EndDate,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志
        /// </summary>
        public DataSet QueryPIIbyAllOffice_NotInPageNotCallBack()
        {
            // This variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // No arguments are passed, so the DAO alone decides which rows are selected.
                return dao.QueryPIIbyAllOffice_NotInPageNotCallBack();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息，未包含已回收标志（按时间查询）
        /// </summary>
        public DataSet QueryPIIbyAllOffice_NotInPageNotCallBack(DateTime BeginDate, DateTime EndDate)
        {
            // The dated variant opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // BeginDate and EndDate are the only filters passed.
                return dao.QueryPIIbyAllOffice_NotInPageNotCallBack(BeginDate,EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbySicknessName(string sicknessname, int flag)
        {
            // The search by sickness name opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // sicknessname and flag are forwarded unchanged.
                return dao.QueryPIIbySicknessName(sicknessname, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbySicknessName(string sicknessname, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated search by sickness name uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates are inserted before flag.
                return dao.QueryPIIbySicknessName(sicknessname, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息,未包含已回收状态
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbySickenessCode(string sickenesscode, int flag)
        {
            // The search by sickness code opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // sickenesscode and flag are forwarded. The searches by code, name and spell
                // number differ only in the first argument they pass.
                return dao.QueryPIIbySickenessCode(sickenesscode, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息,未包含已回收状态
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbySickenessCode(string sickenesscode, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated code search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates sit between sickenesscode and flag.
                return dao.QueryPIIbySickenessCode(sickenesscode, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbySicknessSpellno(string sickenessSpellno, int flag)
        {
            // The search by spell number opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // sickenessSpellno and flag are forwarded unchanged.
                return dao.QueryPIIbySicknessSpellno(sickenessSpellno, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息.
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbySicknessSpellno(string sickenessSpellno, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated spell-number search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates are inserted before flag.
                return dao.QueryPIIbySicknessSpellno(sickenessSpellno, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOPSName(string opsname, int flag)
        {
            // The search by operation name opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // opsname and flag are forwarded unchanged.
                return dao.QueryPIIbyOPSName(opsname, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOPSName(string opsname, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated operation-name search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates sit between opsname and flag.
                return dao.QueryPIIbyOPSName(opsname, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOPSCode(string opscode, int flag)
        {
            // The search by operation code opens its own connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // opscode and flag are forwarded unchanged.
                return dao.QueryPIIbyOPSCode(opscode, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 综合查询病案首页信息
        /// </summary>
        public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOPSCode(string opscode, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // The dated operation-code search uses a fresh connection.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The dates are inserted before flag, as in the other dated QueryPII overloads.
                return dao.QueryPIIbyOPSCode(opscode, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region  病理综合查询
        /// <summary>
        /// 综合查询数量统计  
        /// </summary>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="OFFICE">科室编码</param>
        /// <param name="INHOSID">病案号</param>
        /// <param name="isInHosID">是否按病案号查询</param>
        /// <returns>数量</returns>
        public DataSet QueryComprehensive(DateTime BeginDate, DateTime EndDate, string OFFICE, string INHOSID, bool isInHosID)
        {
            // The comprehensive query opens its own connection and uses no transaction.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                // The DAO is created fresh for this call.
                EntityDAO.His.Common.EPathologicalInstorageDAO dao = new EntityDAO.His.Common.EPathologicalInstorageDAO(data);

                // The DAO's DataSet is returned as it is. isInHosID is forwarded together with
                // both OFFICE and INHOSID, so both strings reach the DAO whichever value the flag
                // has.
                return dao.QueryComprehensive(BeginDate, EndDate, OFFICE, INHOSID, isInHosID);
            }
            catch (Exception ex)
            {
                // The comprehensive query wraps its failures in LogonException, the same type
                // every other method in this class uses.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the DataSet has been obtained or after the failure has been
                // wrapped.
                data.Close();
            }
        }
        #endregion
    }
}
