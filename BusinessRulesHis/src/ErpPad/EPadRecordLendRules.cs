/*
 * Wraps each EPadRecordLendDAO operation in a connection of its own: an access object comes from
 * the factory, is opened, is handed to a new DAO, and is closed in finally whatever happens. The
 * DataSet writes, DeleteLend and CheckLend also begin a SingleTransaction on that access, commit
 * after the DAO call and roll back on any exception. The lookups, ExistLend, the FindAllLend
 * family, EpadBackReport and CleanOvertime run without a transaction. Every failure inside a try
 * is rethrown as LogonException carrying the original message, with the original exception as
 * inner. The class has no fields, so each call stands alone.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ErpPad;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// EPadRecordLendRules 的摘要说明。
    /// </summary>
    public class EPadRecordLendRules
    {
        /// <summary>
        /// Holds no state; each method builds its own connection, so one instance can serve any
        /// number of calls.
        /// </summary>
        public EPadRecordLendRules()
        {
        }

        /// <summary>
        /// 保存到数据库中
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A new access is made per call, so no two methods here ever share a connection or a
            // transaction.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            // Open sits before the try, so a connection failure reaches the caller as the original
            // exception, not as LogonException, and no Close runs for it.
            currentAccess.Open();

            // The transaction is bound to currentAccess, and the DAO below is built on the same
            // access, which is how its statements fall inside this Begin and Commit.
            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                dao.insertEntity(entityData);

                // Commit is inside the try, so a failing commit also leads to Rollback and a
                // LogonException.
                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                // If the DAO throws partway through the DataSet's rows, the rollback undoes what
                // it already wrote through this access.
                currentTransaction.Rollback();

                // Callers catching LogonException can still reach the database error through
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after the commit or after the rethrow alike, releasing the connection
                // opened above.
                currentAccess.Close();
            }

        }

        /// <summary>
        /// 更新到数据库中
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Same connection and transaction steps as insertEntity, with the DAO's update taking
            // the whole DataSet in one call.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);
                dao.updateEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 删除从数据库中
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Delete follows the same steps, so a failure leaves no partial delete made through
            // this access.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);
                dao.deleteEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A read, so no transaction is begun; only Open and Close bracket the DAO call.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                // The DataSet is returned before finally closes the connection; being an in-memory
                // object, it stays usable after Close.
                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload for a key of several values; the ArrayList goes to the DAO unchanged.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                return dao.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// Takes the three values in place of a DataSet and passes them to the DAO in the same
        /// order, inside a transaction, so the change is committed or rolled back as one.
        /// </summary>
        public void DeleteLend(string inhosid, int inhostimes, string doctorid)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                dao.DeleteLend(inhosid, inhostimes, doctorid);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// Same shape as DeleteLend with the DAO's CheckLend, which this method treats as a write:
        /// it commits on success and rolls back on failure.
        /// </summary>
        public void CheckLend(string inhosid, int inhostimes, string doctorid)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                dao.CheckLend(inhosid, inhostimes, doctorid);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 标记是否已经借阅
        /// </summary>
        public int ExistLend(string inhosid, int inhostimes, string doctorid)
        {
            // Returns the DAO's int unchanged; as a read it opens no transaction.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                return dao.ExistLend(inhosid, inhostimes, doctorid);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 获取某个医生借阅的病历
        /// </summary>
        public DataSet FindAllLendbyUser(string doctorid)
        {
            // Equal to FindAllLend(doctorid, -1): the state argument is fixed at -1.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                return dao.FindAllLend(doctorid, -1);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 获取某个状态的病历
        /// </summary>
        public DataSet FindAllLendbyState(int state)
        {
            // Equal to FindAllLend("", state): the doctor argument is fixed at an empty string.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);

                return dao.FindAllLend("", state);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// No SingleTransaction is begun, so this method neither commits nor rolls back whatever
        /// the DAO's CleanOvertime changes; an error is only wrapped and the connection closed.
        /// </summary>
        public void CleanOvertime()
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {
                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);
                dao.CleanOvertime();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// The general form behind FindAllLendbyUser and FindAllLendbyState, taking both filters
        /// from the caller.
        /// </summary>
        public DataSet FindAllLend(string doctorid, int state)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);
                return dao.FindAllLend(doctorid, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 获取指定科室、时间段内Epad病历归还情况
        /// </summary>
        /// <param name="officeID">科室编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截止时间</param>
        public DataSet EpadBackReport(string officeID,DateTime startTime,DateTime endTime)
        {
            // startTime and endTime are not checked or reordered here, so an end before the start
            // reaches the DAO as given.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                EPadRecordLendDAO dao = new EPadRecordLendDAO(currentAccess);
                return dao.EpadBackReport(officeID,startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }
    }
}
