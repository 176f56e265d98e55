/*
 * Sits over ClinicCheckRequisitionReportDAO. Each method opens its own connection from the Sylatro
 * factory, builds the DAO on it, makes one DAO call and closes the connection in finally. Insert,
 * update and delete run inside a SingleTransaction that is committed after the DAO returns and
 * rolled back on any exception. insertEntity also replaces a placeholder BillID in the first row
 * with the next number from the CLINICCHECKREQUISITIONREPORT counter kept by ClinicOperationNoDAO,
 * and GetMaxSerialNo reads that same counter on its own. Most methods rethrow failures as
 * LogonException, but the two FindClinicCheckRequisitionReport overloads and the two Find methods
 * after them throw a plain Exception instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EntityDAO.His.ClinicDoctor;
using Sylatro.Data;

namespace BusinessRules.His.ClinicDoctor
{
    public class ClinicCheckRequisitionReportRules
    {
        public ClinicCheckRequisitionReportRules() { }


        #region 插入一条数据
        /// <summary>
        /// Numbers the bill if needed, then inserts it, all on one connection and inside one
        /// transaction. If numbering, the insert or the commit fails, the transaction is rolled
        /// back and the failure surfaces as a LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A fresh connection is made for each call, and nothing is shared with the other
            // methods.
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                // Only row 0 is examined. If its BillID text contains the character 新, the bill is
                // treated as not yet numbered; any other rows keep their BillID as given. A DBNull
                // BillID becomes an empty string and is left unchanged. An empty Tables[0] or a
                // missing BillID column throws here, which rolls back the transaction.
                if (entityData.Tables[0].Rows[0]["BillID"].ToString().IndexOf("新") > -1)
                {
                    ClinicOperationNoDAO operationNODao = new ClinicOperationNoDAO(dbConnection);
                    // The counter value is read through the same connection the transaction was
                    // begun on, before the insert. It is turned into text and left-padded with
                    // zeros to ten characters, so 4521 becomes "0000004521". PadLeft never
                    // truncates, so a value longer than ten digits is kept whole.
                    string strBillID = operationNODao.GetMaxSerialNo("CLINICCHECKREQUISITIONREPORT").ToString().PadLeft(10, '0');
                    // The new number is written into the caller's DataSet, so the caller can read
                    // the assigned BillID from row 0 after the call. The row keeps that value even
                    // if the insert then fails and rolls back.
                    entityData.Tables[0].Rows[0]["BillID"] = strBillID;
                }
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                // The DAO receives the DataSet with the final BillID already in place.
                ClinicCheckRequisitionReportDAO.insertEntity(entityData);//调用ClinicCheckRequisitionReportDAO的insertEntity方法
                singleTransaction.Commit();//提交数据库事务
            }
            catch (Exception exception)
            {
                // Rollback also runs when Commit itself throws, because Commit is inside the same
                // try block.
                singleTransaction.Rollback();//回滚数据库事务
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion

        /// <summary>
        /// Produces a BillID in the same ten-character form that insertEntity uses, from the same
        /// counter key, but on its own connection and without a transaction. If a caller writes
        /// this value into BillID, insertEntity keeps it, because only BillIDs that contain 新 are
        /// renumbered.
        /// </summary>
        public string GetMaxSerialNo()
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();
            try
            {
                ClinicOperationNoDAO operationNODao = new ClinicOperationNoDAO(dbConnection);
                string strBillID = operationNODao.GetMaxSerialNo("CLINICCHECKREQUISITIONREPORT").ToString().PadLeft(10, '0');
                return strBillID;
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }


        #region 根据DATASET修改某个实体
        /// <summary>
        /// A transactional update like insertEntity, but BillID is never renumbered here. The
        /// DataSet goes to the DAO unchanged.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象

                ClinicCheckRequisitionReportDAO.updateEntity(entityData);//调用ClinicCheckRequisitionReportDAO的updateEntity方法

                singleTransaction.Commit();//提交数据库事务
            }
            catch (Exception exception)
            {
                singleTransaction.Rollback();//回滚数据库事务
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion


        #region 根据主键删除某个实体,输入DATASET
        /// <summary>
        /// Deletes through the DAO in one transaction using the keys in the DataSet. The
        /// transaction is committed only after the DAO call returns, and rolled back and rewrapped
        /// as LogonException otherwise.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                ClinicCheckRequisitionReportDAO.deleteEntity(entityData);//调用ClinicCheckRequisitionReportDAO的deleteEntity方法
                singleTransaction.Commit();//提交数据库事务
            }
            catch (Exception exception)
            {
                singleTransaction.Rollback();//回滚数据库事务
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion


        #region 按照主键查找单条信息
        /// <summary>
        /// A read-only lookup by a single key object, with no transaction. The connection is closed
        /// in finally once the DAO has filled the DataSet.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        #endregion

        /// <summary>
        /// This overload forwards an ArrayList of key values to the DAO as it is. Its length and
        /// contents are not checked here.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        #region 检查申请汇总表
        /// <summary>
        /// Passes strDate and doctorid through as strings. No date parsing or format check happens
        /// at this layer.
        /// </summary>
        public DataSet getRequisitionReport(string strDate, string doctorid)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.getRequisitionReport(strDate, doctorid);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        #endregion

        #region 按照挂号ID,检查状态查询
        /// <summary>
        /// Forwards checkFlag as an int with no range check here, so any value reaches the DAO.
        /// </summary>
        public DataSet getRequisitionReportByRegisterid(string registerID, int checkFlag)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.getRequisitionReportByRegisterid(registerID, checkFlag);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion

        /// <summary>
        /// Unlike the methods above, this one rewraps failures as a plain Exception with the
        /// original as InnerException. A caller that catches only LogonException will not catch
        /// these failures.
        /// </summary>
        public DataSet FindClinicCheckRequisitionReport(string Diagnoseid, string checkitemid, string clinicrecipeid)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.FindClinicCheckRequisitionReport(Diagnoseid, checkitemid, clinicrecipeid);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        /// <summary>
        /// This overload adds billid as a fourth filter value. It has the same connection handling
        /// and plain-Exception wrapping as the three-argument form.
        /// </summary>
        public DataSet FindClinicCheckRequisitionReport(string Diagnoseid, string checkitemid, string clinicrecipeid, string billid)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.FindClinicCheckRequisitionReport(Diagnoseid, checkitemid, clinicrecipeid, billid);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        /// <summary>
        /// Filters by an int state and a doctor id. It is read-only, uses no transaction, and
        /// throws a plain Exception on failure.
        /// </summary>
        public DataSet FindClinicCheckRequisitionReportbystate(int state, string doctorid)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.FindClinicCheckRequisitionReportbystate(state, doctorid);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }


        /// <summary>
        /// The four strings are forwarded to the DAO in the order given. Here the second argument
        /// is exeofficeid and the check item comes last, which differs from the argument order of
        /// FindClinicCheckRequisitionReport.
        /// </summary>
        public DataSet FindClinicCheckRequisitionReportbyInformation(string Diagnoseid, string exeofficeid, string clinicrecipeid, string checkItem)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                ClinicCheckRequisitionReportDAO ClinicCheckRequisitionReportDAO = new ClinicCheckRequisitionReportDAO(dbConnection);//创建ClinicCheckRequisitionReportDAO对象
                return ClinicCheckRequisitionReportDAO.FindClinicCheckRequisitionReportbyInformation(Diagnoseid, exeofficeid, clinicrecipeid, checkItem);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
    }
}
