/*
 * Wraps MMobileEmrDAO calls, each on its own freshly opened connection that finally closes. Writes
 * run in a SingleTransaction that is committed after the DAO returns and rolled back on any
 * exception, which is rethrown as LogonException with the original as inner. insertEntity works as
 * an upsert: it looks up the first row's key inside the same transaction and then inserts or
 * updates depending on whether a row came back. The lookups only open and close the connection.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ErpPad;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// MMobileEmrRules 的摘要说明。
    /// </summary>
    public class MMobileEmrRules
    {
        public MMobileEmrRules()
        {
        }

        /// <summary>
        /// 保存到数据库中
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                //验证数据是否已存在,如果不存在就插入，否则就更新
                MMobileEmrDAO dao = new MMobileEmrDAO(currentAccess);

                // Only row 0 of table 0 is checked, and its INHOSID, INHOSTIMES and PADRECORDNO
                // form the key, so a DataSet whose rows carry different keys is inserted or
                // updated as a whole according to the first row alone. An empty table, a missing
                // column or an INHOSTIMES that Convert.ToInt32 cannot read, such as DBNull, throws
                // here inside the try, so it is rolled back and wrapped.
                DataSet ds = dao.FindByPrimaryKey(entityData.Tables[0].Rows[0]["INHOSID"].ToString(),
                                                                        Convert.ToInt32(entityData.Tables[0].Rows[0]["INHOSTIMES"]),
                                                                        entityData.Tables[0].Rows[0]["PADRECORDNO"].ToString());

                // A null result or zero rows means no match: for key ("A1", 2, "P1") with no
                // stored row the DataSet goes to insertEntity, while one stored row sends the
                // whole DataSet to updateEntity.
                if (ds == null || ds.Tables[0].Rows.Count <= 0)
                {
                    dao.insertEntity(entityData);
                }
                else
                {
                    dao.updateEntity(entityData);
                }

                // The lookup and the write share this transaction, so the check and the write are
                // committed together.
                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }

        }

        /// <summary>
        /// 更新到数据库中
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Updates without the existence check that insertEntity makes; the DAO gets the
            // DataSet as it is.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                MMobileEmrDAO dao = new MMobileEmrDAO(currentAccess);
                dao.updateEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 删除从数据库中
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                MMobileEmrDAO dao = new MMobileEmrDAO(currentAccess);
                dao.deleteEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // No transaction for reads; finally closes the connection after the DataSet is
            // returned.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MMobileEmrDAO dao = new MMobileEmrDAO(currentAccess);

                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Passes the multi-value key through to the DAO unchanged.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MMobileEmrDAO dao = new MMobileEmrDAO(currentAccess);

                return dao.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }
    }
}
