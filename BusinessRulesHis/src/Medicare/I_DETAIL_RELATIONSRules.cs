/*
 * Wraps the I_DETAIL_RELATIONSDAO data-access object with connection and transaction handling for
 * DataSet-based records. Each public method opens its own connection from
 * DataAccessFactory.instance, hands it to a new DAO, and closes it in a finally block, so no
 * connection or DAO outlives a call. insertEntity, updateEntity and deleteEntity run inside a
 * SingleTransaction that commits on success and rolls back on any exception; the lookups and
 * DeleteByPrimaryKey begin no transaction. Every failure is rethrown as a LogonException carrying
 * the original message and exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EntityDAO.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    ///I_DETAIL_RELATIONSRules ///业务逻辑层
    /// </summary>
    public class I_DETAIL_RELATIONSRules
    {
        
        public I_DETAIL_RELATIONSRules()
        {
            
        }
        /// <summary>
        /// 插入方法
        /// </summary>
        /// <param name="entityData">待插入的实体</param>
        public void insertEntity( System.Data.DataSet entityData )
        {
            // The connection is opened before the try block so the transaction can be begun on it;
            // the finally block below closes it whether the commit or the rollback ran.
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            SingleTransaction tran = new SingleTransaction(AccessObj);
            tran.Begin();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                // Only the first table of the DataSet is stamped. A null DataSet or one with no
                // tables throws here, inside the try, so it is rolled back and surfaces as a
                // LogonException. An empty table stamps nothing but still reaches
                // DAL.insertEntity.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // Each row gets its own serial number, fetched on the same connection and so
                    // inside the open transaction, then left-padded with zeros to ten characters:
                    // a serial of "123" becomes "0000000123". It overwrites whatever OPTYPE the
                    // caller supplied.
                    row["OPTYPE"] = MaxSerialNo.GetMaxSerialNo(AccessObj, "I_DETAIL_RELATIONS").PadLeft(10, '0');
                    row.EndEdit();
                }
                // The DAO runs only after every row is stamped, so it sees the OPTYPE values
                // written above.
                DAL.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="entityData">待更新的实体</param>
        public void updateEntity( System.Data.DataSet entityData )
        {
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            SingleTransaction tran = new SingleTransaction(AccessObj);
            tran.Begin();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                // The whole DataSet goes to the DAO unchanged; this layer adds only the connection
                // and the transaction around it.
                DAL.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData">待删除的实体</param>
        public void deleteEntity( System.Data.DataSet entityData )
        {
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            SingleTransaction tran = new SingleTransaction(AccessObj);
            tran.Begin();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                DAL.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }

        /// <summary>
        /// 按主键进行查询
        /// </summary>
        /// <param name="strKeyValue">关键字（多个ID时，用逗号分隔）</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey( Object strKeyValue )
        {
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                // Returning inside try still runs the finally block, so the connection is closed
                // after the DAO has built the DataSet and before the caller receives it.
                return DAL.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }

        /// <summary>
        /// 按关键值查询列表
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                // Same flow as the single-key overload, but the whole ArrayList of key values goes
                // to the DAO in one call on one connection.
                return DAL.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }
        /// <summary>
        /// 查询全部记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                return DAL.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="strKeyValue">关键字（多个ID时，用逗号分隔）</param>
        public void DeleteByPrimaryKey( Object strKeyValue )
        {
            IDataAccess AccessObj;
            AccessObj = DataAccessFactory.instance.CreateDataAccess();
            AccessObj.Open();
            try
            {
                I_DETAIL_RELATIONSDAO DAL = new I_DETAIL_RELATIONSDAO(AccessObj);
                // Unlike deleteEntity, no SingleTransaction is begun here, so the DAO call runs
                // directly on the open connection and this method rolls nothing back if it fails.
                DAL.DeleteByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                AccessObj.Close();
            }
        }
    }
}
