/*
 * Business-layer wrapper over the account subject DAO: each public method creates its own data
 * access from the factory, opens it, builds a new DAO on it, delegates one call and closes the
 * connection in a finally block, so calls share no state. Insert, update and delete run inside a
 * SingleTransaction that is committed after the DAO call or rolled back in the catch. Inserting
 * also stamps an ID on every newly added row from a serial-number lookup before saving. Reads use
 * no transaction and most wrap failures in HisException; FindSubject and FindSubjectId rethrow a
 * plain Exception instead.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using HisException = Sylatro.ExceptionManagement.LogonException;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields, so an instance can be reused freely or created per call.
    /// </summary>
    public class AccountSubjectRules
    {
        public AccountSubjectRules() 
        {
        }
        /// <summary>
        /// Gives every added row of the first table an ID, then saves the whole DataSet in one
        /// transaction; the ID lookups use the same dataAccess, so they run on the connection that
        /// holds that transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Open is called before the try, so Close in the finally block only covers failures
            // that happen after the transaction has begun.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 插入数据。
                EntityDAO.His.Common.AccountSubjectDAO dao = new EntityDAO.His.Common.AccountSubjectDAO(dataAccess);
                string seri;
                // Only Tables[0] is scanned; a DataSet with no tables throws here and the
                // transaction is rolled back. Rows in any state other than Added keep their
                // existing ID.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    //判断此行是否新增状态
                    if (dr.RowState == DataRowState.Added)
                    {
                        
                        //获取id最大值
                        seri = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "T_ACCOUNTSUBJECT");
                        // PadLeft only widens: a serial of "7" becomes "0007", while "12345" stays
                        // five characters and is not cut. A null serial throws here and rolls
                        // back.
                        seri = seri.PadLeft(4, '0');//顺序号
                        //ID 赋值 
                        dr["ID"] = seri;
                    }
                }
                // The whole DataSet, not only the added rows, is handed to the DAO's updateEntity
                // inside this transaction.
                dao.updateEntity(entityData);
                
                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback undoes the database work, but IDs already written into the in-memory
                // rows stay in the caller's DataSet.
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
        /// 功能:修改
        /// 入参:修改科目对象
        /// </summary>
        /// <remarks>修改</remarks>
        public void updateEntity(DataSet entityData)
        {
            // No IDs are assigned here, so any added rows reach the DAO with whatever ID they
            // already carry.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 更新数据。
                EntityDAO.His.Common.AccountSubjectDAO dao = new
                        EntityDAO.His.Common.AccountSubjectDAO(dataAccess);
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
        /// 功能:删除
        /// 入参:删除科目对象
        /// </summary>
        /// <remarks>删除</remarks>
        public void deleteEntity(DataSet entityData)
        {
            // The whole DataSet goes to the DAO's delete call in one transaction; which rows it
            // removes is decided by the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 删除数据。
                EntityDAO.His.Common.AccountSubjectDAO dao = new EntityDAO.His.Common.AccountSubjectDAO(dataAccess);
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
        /// 功能:主键查询
        /// </summary>
        /// <remarks>主键查询</remarks>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read path without a transaction; the DAO result is computed before finally closes
            // the connection, and any failure is rethrown as HisException with the original as
            // inner exception.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.AccountSubjectDAO dao = new
                        EntityDAO.His.Common.AccountSubjectDAO(dataAccess);

                // 获取、返回结果集。
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// Same read pattern; the code number is passed through unchanged.
        /// </summary>
        public DataSet FindByCodeNO(string CodeNO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.AccountSubjectDAO dao = new
                        EntityDAO.His.Common.AccountSubjectDAO(dataAccess);

                // 获取、返回结果集。
                return dao.FindByCodeNO(CodeNO);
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
        /// 功能:主键查询
        /// </summary>
        /// <remarks>主键查询</remarks>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Overload taking a list of key values, forwarded as is to the DAO's matching
            // overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.AccountSubjectDAO dao = new
                        EntityDAO.His.Common.AccountSubjectDAO(dataAccess);

                // 获取、返回结果集。
                return dao.FindByPrimaryKey(KeyValue);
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
        /// The key value is forwarded unchanged; how it filters rows is up to the DAO.
        /// </summary>
        public DataSet FindByCustom(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.AccountSubjectDAO dao = new
                        EntityDAO.His.Common.AccountSubjectDAO(dataAccess);

                // 获取、返回结果集。
                return dao.FindByCustom(strKeyValue);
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
        /// 功能:查询所有
        /// </summary>
        /// <remarks>查询所有</remarks>
        public DataSet FindAll()
        {

            // Returns everything the DAO's FindAll yields, using the same open, read, close
            // pattern.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.AccountSubjectDAO dao = new EntityDAO.His.Common.AccountSubjectDAO(dataAccess);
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
        /// 功能:查询[06级科目]
        /// </summary>
        public DataSet FindSubject()
        {
            // Failures here are rethrown as a plain Exception carrying only the message, with no
            // inner exception, so callers catching HisException will not catch them.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {                
                EntityDAO.His.Common.AccountSubjectDAO subjectdao = new EntityDAO.His.Common.AccountSubjectDAO(dataAccess);
                return subjectdao.FindSubject();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 功能:获取[06级科目]
        /// </summary>
        public DataSet FindSubjectId(string subjectid)
        {
            // Same plain-Exception failure handling as FindSubject; the subject id is passed
            // straight to the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.AccountSubjectDAO subjectdao = new EntityDAO.His.Common.AccountSubjectDAO(dataAccess);
                return subjectdao.FindSubjectId(subjectid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
     }
}
