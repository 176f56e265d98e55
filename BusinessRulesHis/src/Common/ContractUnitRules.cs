/*
 * Provides the business-layer entry points for contract unit records by pairing a ContractUnitDAO
 * with a per-call IDataAccess. Each method creates and opens its own connection and closes it in
 * finally. The write methods also begin a SingleTransaction, commit after the DAO call and roll
 * back on failure, while FindByPrimaryKey and FindAll read without a transaction. Before
 * inserting, new rows are given CONTRACTUNITID values from the S_CONTRACTUNIT serial source.
 * Errors leave as LogonException wrapping the original exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using DataEntity=EntityData.His.Common;
using DataAccess=EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    public class ContractUnitRules
    {
        public ContractUnitRules()
        {
        }
        /// <summary>
        /// 对业务实体的新增操作
        /// </summary>
        /// <param name="entityData">需要新增的数据的DataSet</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction wraps the same data object that the DAO and the serial lookups
            // receive, so it must be created after Open and before the DAO work.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.ContractUnitDAO dao = new DataAccess.ContractUnitDAO(data);
                string strID = string.Empty;
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // strID is reset on every row, so a value assigned for one Added row is not
                    // carried to the next. Rows in any other state are skipped and keep their
                    // CONTRACTUNITID.
                    strID = string.Empty;
                    if (row.RowState == DataRowState.Added)
                    {
                        // A lookup is made for each added row on the transaction's connection, so
                        // three added rows cause three lookups.
                        strID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "S_CONTRACTUNIT");
                        // This left-pads with zeros to four characters, so "45" becomes "0045".
                        // Longer serials pass through unchanged.
                        strID = strID.PadLeft(4, '0');
                        row["CONTRACTUNITID"] = strID;
                    }
                }
                // This is called once after all keys are filled. If it throws, the catch rolls
                // back and no row is committed.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 对业务实体的更新操作
        /// </summary>
        /// <param name="entityData">需要更新的数据的DataSet</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.ContractUnitDAO dao = new DataAccess.ContractUnitDAO(data);
                // No keys are generated on update; the DataSet reaches the DAO exactly as passed.
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 对业务实体的删除操作
        /// </summary>
        /// <param name="entityData">需要删除的数据的DataSet</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.ContractUnitDAO dao = new DataAccess.ContractUnitDAO(data);
                // Which rows are removed is decided by the DAO from the DataSet. This method only
                // supplies the transaction around the call.
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
        /// </summary>
        /// <param name="strKeyValue">需要查询的主键</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                DataAccess.ContractUnitDAO dao = new DataAccess.ContractUnitDAO(data);
                // This is a read-only call, so no transaction is started, and the connection is
                // closed in finally whether the lookup returns or throws.
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// 根据主键获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
        /// </summary>
        /// <param name="KeyValue">ArrayList类型，包含需要查询的主键</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                DataAccess.ContractUnitDAO dao = new DataAccess.ContractUnitDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 获取所有的合同单位信息
        /// </summary>
        /// <returns>所有的合同单位数据</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                DataAccess.ContractUnitDAO dao = new DataAccess.ContractUnitDAO(data);
                // The DataSet returned is the DAO's result, handed back after the connection is
                // closed by the finally block.
                return dao.FindAll();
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
    }
}
