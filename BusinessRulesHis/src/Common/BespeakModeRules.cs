/*
 * Business-layer operations on appointment-mode records. Each method opens its own connection from
 * DataAccessFactory and delegates to a new BespeakModeDAO. Writes are wrapped in a
 * SingleTransaction that commits on success and rolls back on failure; reads only open and close
 * the connection. Insert differs from update in one step: it first stamps a key on each newly
 * added row of the first table, using a serial number fetched over the same connection, so the
 * lookup runs inside the insert's transaction. Any exception inside a try is rethrown as
 * LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    //BR层    预约方式规则

    public class BespeakModeRules
    {
        /// <summary>
        /// The class has no fields, so its instances keep no state between calls, and this
        /// constructor does nothing.
        /// </summary>
        public BespeakModeRules()
        {
        }

        ///  <summary>
        ///  添加预约方式
        ///  </summary>
        ///' <param name="entityData">object (BespeakMode实体) data to added.</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                BespeakModeDAO mappingTablevalDAO = new BespeakModeDAO(dataAccess);
                string maxNo;
                // Only Tables[0] is scanned; rows in any other table of the DataSet get no
                // generated key.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only rows still in the Added state get a new key. Modified, Deleted and
                    // Unchanged rows keep their existing BESPEAKMODEID.
                    if (row.RowState == DataRowState.Added)
                    {
                        // The number is fetched once per added row over the transaction's own
                        // dataAccess. Whether successive calls return distinct numbers depends on
                        // GetMaxSerialNo.
                        maxNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_BESPEAK_MODE");
                        // Left-pads the number to at least four characters, so "15" becomes
                        // "0015". A value that already has four or more characters is left as it
                        // is, not truncated.
                        maxNo = maxNo.PadLeft(4, '0');
                        row["BESPEAKMODEID"] = maxNo;
                    }
                }
                // The whole DataSet, including the keys just written, is passed to the DAO's
                // updateEntity, the same call that updateEntity below makes.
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
        ///  更新预约方式
        ///  </summary>
        ///' <param name="entityData">object (预约方式实体)  data to added.</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                BespeakModeDAO mappingTablevalDAO = new BespeakModeDAO(dataAccess);
                // Unlike insertEntity, no key is assigned here, so added rows reach the DAO with
                // whatever BESPEAKMODEID they already hold.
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
        /// 删除预约方式
        /// </summary>
        /// <param name="entityData">预约方式实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                BespeakModeDAO mappingTablevalDAO = new BespeakModeDAO(dataAccess);
                // The DAO removes the rows inside the transaction; if it throws, the catch rolls
                // back everything deleted so far.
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
                BespeakModeDAO mappingTablevalDAO = new BespeakModeDAO(dataAccess);
                // The connection is closed in finally after the DAO has built the returned
                // DataSet.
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
        /// 查找预约方式表
        /// </summary> 
        /// <returns>预约方式数据集</returns> 
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                BespeakModeDAO mappingTablevalDAO = new BespeakModeDAO(dataAccess);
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

        /// <summary>
        /// 查找预约方式表
        /// </summary> 
        /// <returns>预约方式数据集</returns> 
        public DataSet FindAllByBespeakMode()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                BespeakModeDAO mappingTablevalDAO = new BespeakModeDAO(dataAccess);
                // This is a different DAO query from FindAll; BespeakModeDAO defines which rows
                // each one returns.
                return mappingTablevalDAO.FindAllByBespeakMode();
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
