/*
 * Wraps OperationModRecordDAO calls, opening a new connection from DataAccessFactory.instance on
 * each call and closing it in finally. insertEntity, updateEntity and deleteEntity run inside a
 * SingleTransaction that commits on success or rolls back on error. insertEntity also writes a
 * second DataSet through OperationApplicationDAO in that same transaction, so both tables commit
 * or roll back together. The find methods and DeleteByPrimaryKey run without a SingleTransaction.
 * Every exception is rethrown as a LogonException that keeps the original as its inner exception.
 */
using EntityDAO.His.Doctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Doctor
{
 
    public class OperationModRecordRules
    {

        /// <summary>
        /// 构造器
        /// </summary>
        public OperationModRecordRules()
        {
        }

        /// <summary>
        /// 新增OperationModRecord数据
        /// </summary>
        /// <param name="entityData">待处理的实体数据集</param>
        public void insertEntity(DataSet entityData, DataSet OperationApplicationData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
                // Every row in Tables[0] gets a new LID, whatever its RowState.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // One serial is fetched for each row on the open transaction's connection. It
                    // is left-padded with zeros to at least ten characters, so "57" becomes
                    // "0000000057".
                    dr["LID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "O_OPERATION_MODRECORD").PadLeft(10, '0');
                    dr.EndEdit();
                }

                // The DAO receives the rows only after all of their LID values have been set.
                dao.insertEntity(entityData);

                #region 暂存期闭环领域
                OperationApplicationDAO Operationapplicationdao = new OperationApplicationDAO(dataAccess);
                // The second DataSet is written on the same dataAccess. If this update fails, the
                // modification records inserted above are rolled back as well.
                Operationapplicationdao.updateEntity(OperationApplicationData);
                #endregion

                trans.Commit();
            }
            catch (Exception e)
            {
                // Rolls back both the record insert and the application update before wrapping the
                // error.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 修改OperationModRecord数据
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
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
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
        /// 删除OperationModRecord数据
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
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
                // Deletion is delegated to the DAO with the whole DataSet, inside a single
                // transaction.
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
        /// 重主键查询OperationModRecord的单表验证数据
        /// </summary>
        /// <param name="strKeyValue">字符串主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
                // A single key object is passed through unchanged.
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
        /// 根据联合主键查询OperationModRecord的单表验证数据
        /// </summary>
        /// <param name="KeyValue">联合主键值集合</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
                // The ArrayList of key parts is passed to the DAO as it stands. The order of its
                // elements must match what the DAO expects.
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 查询OperationModRecord的数据
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
                // Returns the DAO's full DataSet without a transaction.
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

        /// <summary>
        /// 重主键删除OperationModRecord的单表验证数据
        /// </summary>
        /// <param name="strKeyValue">待删除字符串主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // No SingleTransaction is begun here, so there is no explicit Commit or Rollback.
            // Whatever the DAO writes depends only on this connection. Failures are still wrapped
            // in LogonException.
            try
            {
                OperationModRecordDAO dao = new OperationModRecordDAO(dataAccess);
                dao.DeleteByPrimaryKey(strKeyValue);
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
