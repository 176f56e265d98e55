/*
 * Business rules over DoctorGetMoneyDAO. Each working method creates its own IDataAccess from
 * DataAccessFactory, opens it, makes one DAO call and closes it in finally, rethrowing failures as
 * LogonException. insertEntity and updateEntity run inside a SingleTransaction, committed after
 * the DAO call and rolled back on failure. deleteEntity and FindDoctorGetMoney use no transaction.
 * Both FindByPrimaryKey overloads return null without opening a connection.
 */
using System;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.Report_BaseData.DorreNo ;
using  Sylatro.Data;
using System.Data;
using EntityDAO.His.PatientCase.Report_BaseData.DorreNo;


 

namespace BusinessRules.His.PatientCase.Report_BaseData.DorreNo
{
    public class DoctorGetMoneyRules
    {
      
                #region *方法名: 插入新的医生信息数据集
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            //开始事务

            SingleTransaction tran = new SingleTransaction(data);
            // The transaction is begun before the try so the catch always has one to roll back.
            tran.Begin();
            try
            {

                DoctorGetMoneyDAO myDAO = new DoctorGetMoneyDAO(data);
                myDAO.insertEntity(entityData);
                tran.Commit();
            }
           catch (Exception ex)
            {
                //事务回滚
                tran.Rollback();
                // Rollback runs before the rethrow, and the original exception is kept as inner
                // exception.
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region * 方法名：更新数据集信息

        /// <summary>
        /// 更新数据集信息
        /// </summary>
        /// <param name="entityData">更新数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            //开始事务

            SingleTransaction tran = new SingleTransaction(data);
            // Commit happens only once the DAO update has returned. Any exception is rolled back
            // and rewrapped.
            tran.Begin();

            try
            {

                DoctorGetMoneyDAO myDAO = new DoctorGetMoneyDAO(data);
                myDAO.updateEntity(entityData);
                tran.Commit();
            } 
            catch (Exception ex)
            {
                //事务回滚
                tran.Rollback();
                //写错误日志
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        #endregion


        #region * 方法名：删除医生信息数据集

        /// <summary>
        /// 删除医生信息数据集
        /// </summary>
        /// <param name="entityData">的医生信息数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // No SingleTransaction is used here, so the DAO delete runs directly on the connection
            // and the catch has no rollback step.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();

            try
            {

                DoctorGetMoneyDAO myDAO = new DoctorGetMoneyDAO(data);
                myDAO.deleteEntity(entityData);

            }
            catch (Exception ex)
            {
                //写错误日志
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        #endregion
        #region * 方法名：根据主键得到医生信息数据集

        /// <summary>
        /// 根据主键得到医生信息数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回医生信息数据集的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This returns null for any key and reads nothing, so callers receive a null DataSet.
            return null;
        }


        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {

            // Like the single-key overload, this returns null and makes no database call.
            return null;
        }

        #endregion

        #region * 方法名：根据消费医生编号查询门诊日志医生工作量数据

        /// <summary>
        /// 查询门诊日志医生工作量数据
        /// </summary>
        /// <returns>取出规则的数据集</returns>
        public EntityData.His.PatientCase.Report_BaseData.DorreNo.DoctorGetMoneyData FindDoctorGetMoney()
        {
            // The DAO's typed DoctorGetMoneyData is returned directly. The connection is closed in
            // finally after that value is produced.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();

            try
            {

                DoctorGetMoneyDAO myDAO = new DoctorGetMoneyDAO(data);
                return myDAO.FindDoctorGetMoney();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        #endregion
    }
}
