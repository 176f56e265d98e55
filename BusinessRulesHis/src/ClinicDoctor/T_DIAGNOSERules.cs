/*
 * Sits over T_DIAGNOSEDAO. Each method opens a connection of its own from the Sylatro factory,
 * builds the DAO on it, makes one DAO call and closes the connection in finally. insertEntity,
 * updateEntity and deleteEntity(DataSet) run inside a SingleTransaction, and insertEntity first
 * gives every row a fresh CODENO from the MaxSerialNo counter for T_DIAGNOSE.
 * deleteEntity(string), DeleteByPrimaryKey and all lookups run without a transaction. Most methods
 * report failures as LogonException, but deleteEntity(string), FindAllbyOddice,
 * FindDiagnosebyOffice, Findoffice and FindAllbyOddicewu throw a plain Exception, and two of these
 * pass on only the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Sylatro.Data;

namespace BusinessRules.His.ClinicDoctor
{
    public class T_DIAGNOSERules
    {
        public T_DIAGNOSERules() { }


        #region 插入一条数据
        /// <summary>
        /// Numbers every row and then inserts them all in one transaction. If numbering, the insert
        /// or the commit fails, the whole transaction is rolled back and the failure is rethrown as
        /// LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务
            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                // Every row in Tables[0] is given a code, and any CODENO it already had is
                // overwritten. For an empty table the loop is skipped and the DAO is still called.
                foreach (DataRow addRow in entityData.Tables[0].Rows)//循环插入
                {
                    // BeginEdit and EndEdit bracket the assignment, so the new value is applied to
                    // the row as one edit.
                    addRow.BeginEdit();
                    // Makes one counter call per row, on the same connection after Begin. The
                    // result is zero-padded to ten characters, so a counter value of "17" gives
                    // the row "0000000017". A value longer than ten characters is kept whole.
                    addRow["CODENO"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dbConnection, "T_DIAGNOSE").PadLeft(10, '0');
                    addRow.EndEdit();
                }
                // The DAO sees the rows with their new CODENO values. The caller's DataSet still
                // holds those values after the method returns, including after a rollback.
                T_DIAGNOSEDAO.insertEntity(entityData);//调用T_DIAGNOSEDAO的insertEntity方法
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


        #region 根据DATASET修改某个实体
        /// <summary>
        /// Passes the DataSet to the DAO unchanged inside a transaction. Unlike insertEntity, it
        /// assigns no CODENO.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象

                T_DIAGNOSEDAO.updateEntity(entityData);//调用T_DIAGNOSEDAO的updateEntity方法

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
        /// Deletes through the DAO using the keys in the DataSet, in one transaction. The
        /// transaction is committed only when the DAO call returns normally.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
 
            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                T_DIAGNOSEDAO.deleteEntity(entityData);//调用T_DIAGNOSEDAO的deleteEntity方法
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

        /// <summary>
        /// Deletes by a single code number with no SingleTransaction, so the DAO call stands on its
        /// own. Failures come back as a plain Exception with the original as InnerException, not as
        /// a LogonException.
        /// </summary>
        public void deleteEntity(string codeno)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                T_DIAGNOSEDAO.deleteEntity(codeno);//调用T_DIAGNOSEDAO的deleteEntity方法
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion


        #region 按照主键查找单条信息
        /// <summary>
        /// A read-only lookup by one key object, with no transaction.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindByPrimaryKey(strKeyValue);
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
        /// This overload forwards an ArrayList of key values unchanged to the DAO's matching
        /// overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindByPrimaryKey(KeyValue);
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


        //加载所有门诊常用疾病
        public DataSet FindAll()
        {
            // A read that takes no arguments and uses no transaction. The connection is closed
            // after the DAO has filled the DataSet and before the caller receives it.
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindAll();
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

        /// <summary>
        /// 加载门诊常用特殊病种
        /// </summary>
        /// <returns></returns>
        public DataSet FindSpecialSickness()
        {
            // Follows the same pattern as FindAll, with the access object held in dbHelper. It is
            // closed in finally in the same way.
            IDataAccess dbHelper = DataAccessFactory.instance.CreateDataAccess();
            dbHelper.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbHelper);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindSpecialSickness();
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbHelper.Close();//关闭数据库连接
            }
        }


        //根据主键删除库中的数据
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Runs the delete without a transaction, unlike deleteEntity(DataSet). Errors are
            // wrapped as LogonException, whereas deleteEntity(string) throws a plain Exception.
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                T_DIAGNOSEDAO.DeleteByPrimaryKey(strKeyValue);//根据主键删除库中的数据					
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

        //根据科室人员查询疾病信息表
        public DataSet FindAllbyOddice(string office)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindAllbyOddice(office);
            }

            catch (Exception exception)
            {
                // Only the message is passed on. The original exception is not attached as
                // InnerException, so its type and stack trace do not reach the caller.
                throw new Exception(exception.Message);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }

        /// <summary>
        /// Forwards office and condition to the DAO unchanged. Failures come back as a plain
        /// Exception that keeps the original as InnerException.
        /// </summary>
        public DataSet FindDiagnosebyOffice(string office, string condition)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            dbConnection.Open();//打开数据库连接
            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindDiagnosebyOffice(office, condition);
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
        /// A parameterless read with no transaction. Failures are rethrown as a plain Exception
        /// that keeps the original as InnerException.
        /// </summary>
        public DataSet Findoffice()
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            dbConnection.Open();//打开数据库连接
            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.Findoffice();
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
        /// Has the same shape as FindAllbyOddice but calls the DAO's FindAllbyOddicewu. It also
        /// passes on only the exception message, with no InnerException.
        /// </summary>
        public DataSet FindAllbyOddicewu(string office)
        {
            IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO T_DIAGNOSEDAO = new EntityDAO.His.ClinicDoctor.T_DIAGNOSEDAO(dbConnection);//创建T_DIAGNOSEDAO对象
                return T_DIAGNOSEDAO.FindAllbyOddicewu(office);
            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
    }
}
