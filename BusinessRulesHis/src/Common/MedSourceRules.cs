/*
 * Wraps MedSourceDAO calls so that each public method uses its own database connection. The method
 * gets a new IDataAccess from DataAccessFactory.instance, opens it, gives it to a fresh
 * MedSourceDAO and closes it in finally. The three write methods also run inside a
 * SingleTransaction, which commits on success and rolls back on any exception; the three reads use
 * no transaction. Every exception is rethrown as a LogonException that carries the original
 * message and keeps the original as its inner exception. No state is kept between calls, so the
 * methods can be called in any order.
 */
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;
namespace BusinessRules.His.Common
{
 
    public class MedSourceRules
    {

        /// <summary>
        /// 构造器
        /// </summary>
        public MedSourceRules()
        {
        }

        /// <summary>
        /// 新增MedSource数据
        /// </summary>
        /// <param name="entityData">待处理的实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The connection must be open before the SingleTransaction is built on it. The DAO
            // created below uses this same dataAccess, so its writes fall inside that transaction.
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                MedSourceDAO dao = new MedSourceDAO(dataAccess);

                string id;
                // Only Tables[0] is scanned, and only rows whose RowState is Added get a new key.
                // Modified or deleted rows in the same table keep their existing LEEDOMSOURCEID
                // and reach the DAO unchanged.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == System.Data.DataRowState.Added)
                    {
                        // One serial is fetched for each added row on the same dataAccess, so the
                        // lookups run while the transaction is open. PadLeft gives a minimum width
                        // of four: "12" becomes "0012", while a value of four or more characters
                        // is left as it is.
                        id = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_SOURCE");
                        id = id.PadLeft(4, '0');
                        dr["LEEDOMSOURCEID"] = id;
                    }

                }
                // The keys have to be written into the rows before this call, because the DAO
                // receives the DataSet exactly as it stands at this point.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the wrap, so no part of the batch is committed. The caller
                // sees only a LogonException whose inner exception is the original error.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on every path, after a normal return as well as after the rethrow, so the
                // connection opened at the start is always closed.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 条件查询查询MedSource的数据
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedSourceDAO dao = new MedSourceDAO(dataAccess);
                // The condition string is passed to the DAO unchanged, and the result is returned
                // without a transaction.
                return dao.FindByCustom(condition);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 修改MedSource数据
        /// </summary>
        /// <param name="entityData">待处理的实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                MedSourceDAO dao = new MedSourceDAO(dataAccess);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除MedSource数据
        /// </summary>
        /// <param name="entityData">待处理的实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                MedSourceDAO dao = new MedSourceDAO(dataAccess);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 重主键查询MedSource的单表验证数据
        /// </summary>
        /// <param name="strKeyValue">字符串主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedSourceDAO dao = new MedSourceDAO(dataAccess);
                // The key is passed through as an object without any conversion here, so its type
                // must be one the DAO accepts.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查询MedSource的数据
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedSourceDAO dao = new MedSourceDAO(dataAccess);
                // Like the other reads, this returns the DAO's DataSet directly; the connection is
                // closed in finally after the return value has been produced.
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
