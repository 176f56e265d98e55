/*
 * Business-layer wrapper over the medicare class DAO: each method opens its own data access,
 * builds a DAO, delegates one call and closes the connection in finally. Insert, update and delete
 * use a SingleTransaction committed on success and rolled back before rethrowing as HisException.
 * Insert fills MEDICAREID on newly added rows from a serial lookup and saves through the DAO's
 * updateEntity. Several reads forward one string argument, such as a filter condition or a class
 * name, straight to the DAO.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using HisException = Sylatro.ExceptionManagement.LogonException;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Stateless; nothing is kept between calls.
    /// </summary>
    public class MedicareClassRules
    {
        public MedicareClassRules()
        {
        }

        /// <summary>
        /// Stamps MEDICAREID on added rows of the first table, then saves the DataSet; lookups and
        /// save share one transaction.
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
                EntityDAO.His.Common.MedicareClassDAO dao = new EntityDAO.His.Common.MedicareClassDAO(dataAccess);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Reset for each row and only filled for added rows, so other rows never use
                    // it.
                    string seri = string.Empty;
                    //判断此行是否新增状态
                    if (dr.RowState == DataRowState.Added)
                    {
                          //获取id最大值
                        seri = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "T_MEDICARE_CLASS");                       
                        // "3" becomes "0003"; a serial of five or more characters is kept
                        // unchanged.
                        seri = seri.PadLeft(4, '0');
                        //ID 赋值 
                        dr["MEDICAREID"] = seri;
                       
                    }
                 }
                // The whole DataSet goes to the DAO's updateEntity, not insertEntity, after IDs
                // are stamped.
                dao.updateEntity(entityData);
                
           
                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                // Undoes the database writes; MEDICAREID values already set stay in the caller's
                // DataSet.
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        //根据 filter条件查询 返回查询结果
        public DataSet FindByCustom(string condition)
        {
            // The condition string is handed to the DAO unchanged, and no transaction is used for
            // this read.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                 // 查询数据。
                EntityDAO.His.Common.MedicareClassDAO dao = new EntityDAO.His.Common.MedicareClassDAO(dataAccess);
                
                // 获取、返回结果集。
               return dao.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// Rows reach the DAO as supplied; no IDs are assigned on this path.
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
                EntityDAO.His.Common.MedicareClassDAO dao = new
                        EntityDAO.His.Common.MedicareClassDAO(dataAccess);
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
        /// Delete runs in one transaction; which rows go is decided by the DAO.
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
                EntityDAO.His.Common.MedicareClassDAO dao = new EntityDAO.His.Common.MedicareClassDAO(dataAccess);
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
        /// Read without a transaction; the result is computed before finally closes the connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MedicareClassDAO dao = new
                        EntityDAO.His.Common.MedicareClassDAO(dataAccess);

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
        /// Overload for a list of key values, forwarded unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.MedicareClassDAO dao = new
                        EntityDAO.His.Common.MedicareClassDAO(dataAccess);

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

            // Returns the DAO's full result set, wrapping any failure in HisException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MedicareClassDAO dao = new EntityDAO.His.Common.MedicareClassDAO(dataAccess);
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
        /// The argument is passed straight to the DAO's FindCodexAndMED.
        /// </summary>
        public DataSet FindCodexAndMED(string _LEECHDOMDETAILNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MedicareClassDAO dao = new EntityDAO.His.Common.MedicareClassDAO(dataAccess);
                return dao.FindCodexAndMED(_LEECHDOMDETAILNO);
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
        /// 根据医保类型名称获取它对应的id
        /// </summary>
        public DataSet FindMedIDBYName(string MEDICARECLASS)
        {
            // Returns a DataSet rather than a single id; what an unknown name yields depends on
            // the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.MedicareClassDAO dao = new EntityDAO.His.Common.MedicareClassDAO(dataAccess);
                return dao.FindMedIDBYName(MEDICARECLASS);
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
