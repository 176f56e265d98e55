/*
 * Business-layer operations on the combined Chinese and Western diagnosis dictionary. Each method
 * opens its own connection and delegates to a new CTranConceitDAO. Writes run inside a
 * SingleTransaction that commits on success and rolls back on any exception. Insert first gives
 * each newly added row in the first table an ID from a serial number read over the same
 * connection, then saves through the DAO's update path. Lookups accept either a single key object
 * or an ArrayList of keys. Failures inside a try are rethrown as LogonException with the original
 * as its inner exception.
 */
using System;
using System.Data;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessRules.His.Common
{
    //BR层    中西医诊断字典库规则

    public class CTranConceitRules
    {
        /// <summary>
        /// The class has no fields, so the empty constructor leaves nothing to set up and instances
        /// are interchangeable.
        /// </summary>
        public CTranConceitRules()
        {
        }

        ///  <summary>
        ///  添加中西医诊断字典库
        ///  </summary>
        ///' <param name="entityData">object (CTranConceit实体) data to added.</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                CTranConceitDAO mappingTablevalDAO = new CTranConceitDAO(dataAccess);
                string maxNo;
                // Only Tables[0] is scanned; rows in other tables keep whatever ID they already
                // have.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Rows that are not in the Added state keep their current ID, so an update
                    // mixed into the same DataSet does not receive a new key.
                    if (row.RowState == DataRowState.Added)
                    {
                        // The serial number is read over this method's dataAccess, so it is read
                        // inside the open transaction, once for each added row.
                        maxNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "C_TRANCONCEIT");
                        // Pads to four characters, so "7" becomes "0007". Longer values pass
                        // through unchanged because PadLeft never truncates.
                        maxNo = maxNo.PadLeft(4, '0');
                        row["ID"] = maxNo;
                    }
                }
                // The DAO's updateEntity receives the whole DataSet, including the newly stamped
                // rows and any rows in other states.
                mappingTablevalDAO.updateEntity(entityData);
                mySingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                mySingleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        ///  <summary>
        ///  更新中西医诊断字典库
        ///  </summary>
        ///' <param name="entityData">object (中西医诊断字典库实体)  data to added.</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                CTranConceitDAO mappingTablevalDAO = new CTranConceitDAO(dataAccess);
                // No ID is generated here, so added rows are saved with the ID they already carry.
                mappingTablevalDAO.updateEntity(entityData);
                mySingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                mySingleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 删除中西医诊断字典库
        /// </summary>
        /// <param name="entityData">中西医诊断字典库实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                CTranConceitDAO mappingTablevalDAO = new CTranConceitDAO(dataAccess);
                // Runs inside the transaction; a failure partway through rolls back any rows the
                // DAO had already deleted.
                mappingTablevalDAO.deleteEntity(entityData);
                mySingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                mySingleTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据集</returns> 
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CTranConceitDAO mappingTablevalDAO = new CTranConceitDAO(dataAccess);
                // A single key object is passed straight to the DAO. An ArrayList passed with
                // static type object also arrives here, because C# picks overloads by compile-time
                // type.
                return mappingTablevalDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按主键查找
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>数据集</returns> 
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CTranConceitDAO mappingTablevalDAO = new CTranConceitDAO(dataAccess);
                // The list is forwarded unchanged to the DAO's ArrayList overload. This overload
                // is chosen only when the argument's compile-time type is ArrayList.
                return mappingTablevalDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找中西医诊断字典库表
        /// </summary> 
        /// <returns>中西医诊断字典库数据集</returns> 
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CTranConceitDAO mappingTablevalDAO = new CTranConceitDAO(dataAccess);
                // The connection is opened and closed once per call, with no transaction, because
                // only a read is made.
                return mappingTablevalDAO.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
