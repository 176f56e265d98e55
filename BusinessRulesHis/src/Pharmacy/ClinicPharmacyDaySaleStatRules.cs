/*
 * Stores and queries pharmacy daily sales summaries through ClinicPharmacyDaySaleStatDAO, opening
 * a separate connection for each call and closing it in a finally block. Insert, update and delete
 * run inside a SingleTransaction that is rolled back on any exception. Before inserting, the
 * insert gives each row of the first table a fresh ID from PharmacyMaxID. The three
 * FindAccountInfo overloads, FindAccountSumInfo and UpdateSumMark all run on a plain connection
 * without a transaction. Failures reach the caller as LogonException wrapping the original
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Pharmacy;
using BusinessRules.His;
using BusinessRules.His.Pharmacy;
using Sylatro.ExceptionManagement;
using System.Data.Common;

namespace BusinessRules.His.Pharmacy
{
    public class ClinicPharmacyDaySaleStatRules
    {
        public ClinicPharmacyDaySaleStatRules() { }

        /// <summary>
        /// 插入个人汇总
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The insert runs in one transaction: new IDs are assigned to the rows, then the DAO
            // inserts the whole DataSet, and Commit follows only if both steps succeed.
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    ClinicPharmacyDaySaleStatDAO dsdop = new ClinicPharmacyDaySaleStatDAO(objIDAReadWrite);
                    // Only the first table of the DataSet is given IDs. If that table is empty,
                    // the loop does nothing and the DAO insert is still called.
                    foreach (DataRow objDataRow in entityData.Tables[0].Rows)
                    {
                        // Any ID already in the row is overwritten, and PharmacyMaxID is called
                        // once per row. For three rows, GetClinicPharmacyDaySaleStatId is called
                        // three times before anything is inserted.
                        objDataRow["ID"] = PharmacyMaxID.GetClinicPharmacyDaySaleStatId();
                    }
                    dsdop.insertEntity(entityData);
                    // If ID generation or the insert throws, nothing is committed, but the
                    // in-memory rows keep whatever IDs were assigned before the failure.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // The original exception is kept as the inner exception, and the rollback
                    // above has already run.
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                // The connection is closed on success and on failure alike.
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 更新个人汇总
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    ClinicPharmacyDaySaleStatDAO dsdop = new ClinicPharmacyDaySaleStatDAO(objIDAReadWrite);
                    // Unlike insertEntity, the update leaves the ID column exactly as the caller
                    // set it.
                    dsdop.updateEntity(entityData);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 删除个人汇总
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    ClinicPharmacyDaySaleStatDAO dsdop = new ClinicPharmacyDaySaleStatDAO(objIDAReadWrite);
                    // The DataSet is passed to the DAO unchanged, inside its own transaction.
                    dsdop.deleteEntity(entityData);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                ClinicPharmacyDaySaleStatDAO dsdop = new ClinicPharmacyDaySaleStatDAO(objIDARead);
                // Lookups open a connection without a transaction and close it in finally once the
                // result has been obtained.
                return dsdop.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 按照组合主键查询
        /// </summary>
        /// <param name="KeyValue">主键组合项列值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                ClinicPharmacyDaySaleStatDAO dsdop = new ClinicPharmacyDaySaleStatDAO(objIDARead);
                // The ArrayList holds the values of the composite key and is handed to the DAO as
                // is.
                return dsdop.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 查询药房汇总信息（按人员查询）
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="operatorId">发药人</param>
        /// <param name="date">汇总日期</param>
        /// <returns>药房汇总信息</returns>
        public DataSet FindAccountInfo(string pharmacyId, string operatorId, string date)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();

            try
            {
                ClinicPharmacyDaySaleStatDAO dsDAO = new ClinicPharmacyDaySaleStatDAO(objIDARead);

                // This overload filters by pharmacy, operator and date. The date is passed as a
                // string and is not parsed here.
                return dsDAO.FindAccountInfo(pharmacyId, operatorId, date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 查询药房汇总信息（药房汇总）
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="date">汇总日期</param>
        /// <returns>药房汇总信息</returns>
        public DataSet FindAccountInfo(string pharmacyId, string date)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();

            try
            {
                ClinicPharmacyDaySaleStatDAO dsDAO = new ClinicPharmacyDaySaleStatDAO(objIDARead);

                // This is the same query without the operator argument; C# picks among the
                // overloads by argument count and types.
                return dsDAO.FindAccountInfo(pharmacyId, date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 查询每天的销售统计信息
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="sumDateTime">日期</param>
        /// <param name="sumMark">标志</param>
        /// <returns>每天的销售统计信息</returns>
        public DataSet FindAccountInfo(string pharmacyId, string sumDateTime, int sumMark)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();

            try
            {
                ClinicPharmacyDaySaleStatDAO dsDAO = new ClinicPharmacyDaySaleStatDAO(objIDARead);

                // The int sumMark makes this a separate overload. A call with two strings and an
                // int lands here, not on the operator overload, which takes three strings.
                return dsDAO.FindAccountInfo(pharmacyId, sumDateTime, sumMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }

        }
        /// <summary>
        /// 查询管理员模块的销售统计信息
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="sumDateTime">日期</param>
        /// <param name="sumMark">标志</param>
        /// <returns>管理员模块的销售统计信息</returns>
        public DataSet FindAccountSumInfo(string pharmacyId, string sumDateTime, int sumMark)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();

            try
            {
                ClinicPharmacyDaySaleStatDAO dsDAO = new ClinicPharmacyDaySaleStatDAO(objIDARead);

                // This passes the same three arguments as the previous overload, but to
                // FindAccountSumInfo instead of FindAccountInfo.
                return dsDAO.FindAccountSumInfo(pharmacyId, sumDateTime, sumMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 月结操作
        /// </summary>
        /// <param name="pharmacyId">药房编码</param>
        /// <param name="sumDateTime">月结日期</param>
        public DataSet UpdateSumMark(string pharmacyId, string sumDateTime)
        {
            // No SingleTransaction is started here, so this method issues no commit or rollback of
            // its own around UpdateSumMark; the DataSet the DAO returns is passed back to the
            // caller.
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();

            try
            {
                ClinicPharmacyDaySaleStatDAO dsDAO = new ClinicPharmacyDaySaleStatDAO(objIDARead);

                return dsDAO.UpdateSumMark(pharmacyId, sumDateTime);
            }
            catch (Exception ex)
            {
                // As elsewhere, a failure surfaces as LogonException, and the finally block closes
                // the connection.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
    }
}
