/*
 * Business-layer wrapper over the material cost DAO with the same per-call pattern: create and
 * open a data access, build a DAO, delegate, close in finally. Insert, update and delete run in a
 * SingleTransaction committed on success and rolled back before rethrowing as HisException. Insert
 * stamps MATERIACOSTID on newly added rows from a serial lookup and then saves through the DAO's
 * insertEntity. Reads, including a lookup by two IDs, run without a transaction.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using HisException = Sylatro.ExceptionManagement.LogonException;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// Stateless; each call works on its own connection.
    /// </summary>
    public class MateriaCostRules
    {
        public MateriaCostRules()
        {
        }
        /// <summary>
        /// Stamps IDs on added rows of the first table, then inserts the DataSet in the same
        /// transaction as the lookups.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 插入数据。
                EntityDAO.His.Common.MateriaCostDAO dao = new EntityDAO.His.Common.MateriaCostDAO(dataAccess);

                // Only Tables[0] is scanned; rows in any other state are left untouched.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                         // The serial is requested under the key "T_MATERIA_COST" on the
                         // connection holding this transaction.
                         string seri = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "T_MATERIA_COST");
                        // "9" becomes "0009"; serials of four or more characters are kept
                        // unchanged.
                        seri = seri.PadLeft(4, '0');
                            //ID 赋值 
                            dr["MATERIACOSTID"] = seri;
                        
                    }
                  }
                // Saves through the DAO's insertEntity, not updateEntity, after every added row
                // has been given an ID.
                dao.insertEntity(entityData);


                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back the database writes; IDs already set on the in-memory rows stay in
                // the caller's DataSet.
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// No ID assignment; the DataSet goes to the DAO's updateEntity as supplied.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 更新数据。
                EntityDAO.His.Common.MateriaCostDAO dao = new
                        EntityDAO.His.Common.MateriaCostDAO(dataAccess);
                dao.updateEntity(entityData);

                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }

            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// Delete runs in one transaction; the DAO chooses which rows to remove.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 删除数据。
                EntityDAO.His.Common.MateriaCostDAO dao = new EntityDAO.His.Common.MateriaCostDAO(dataAccess);
                dao.deleteEntity(entityData);

                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }

            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// Read path without a transaction; the result is produced before the connection is closed.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MateriaCostDAO dao = new
                        EntityDAO.His.Common.MateriaCostDAO(dataAccess);

                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload for a list of key values, passed through unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MateriaCostDAO dao = new
                        EntityDAO.His.Common.MateriaCostDAO(dataAccess);

                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        //查找所有
        public DataSet FindAll()
        {

            // Returns the DAO's full result set under the same open, read, close pattern.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MateriaCostDAO dao = new EntityDAO.His.Common.MateriaCostDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// Both IDs are forwarded in the same order, rebateID first; how they combine in the query
        /// is up to the DAO.
        /// </summary>
        public DataSet FindByMateriaID(string rebateID,string materiaID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MateriaCostDAO dao = new EntityDAO.His.Common.MateriaCostDAO(dataAccess);
                return dao.FindByMateriaID(rebateID, materiaID);
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
