/*
 * Business-layer wrapper over the class purpose DAO, following the same per-call pattern: create
 * and open a data access, build a DAO on it, delegate, then close it in finally. Insert, update
 * and delete run inside a SingleTransaction that is committed on success or rolled back before the
 * error is rethrown as HisException. Here the DataSet goes to the DAO's insertEntity as supplied,
 * with no ID assignment. The remaining methods are reads, two of which return a single string
 * looked up by purpose ID.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using HisException = Sylatro.ExceptionManagement.LogonException;
namespace BusinessRules.His.Common
{
   /// <summary>
   /// Holds no fields; every method opens and closes its own connection.
   /// </summary>
   public  class ClassPurposeRules
    {
       public ClassPurposeRules()
        {
        }

       /// <summary>
       /// Rows are saved as the caller built them, so any key values must already be set before
       /// this call.
       /// </summary>
       public void insertEntity(DataSet entityData)
       {
           // Open is outside the try, so a failure in Open or Begin never reaches the Rollback or
           // Close below.
           IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
           dataAccess.Open();
           // 建立事务。
           SingleTransaction st = new SingleTransaction(dataAccess);
           st.Begin();

           try
           {
               // 插入数据。
               EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
                // The DAO's insert and the commit share the transaction begun above; if the insert
                // throws, nothing is committed.
                dao.insertEntity(entityData);
                

               // 成功提交事务。
               st.Commit();
           }
           catch (Exception ex)
           {
               // Rollback comes before the rethrow so the DAO's partial writes are undone; the
               // caller then sees HisException with the original error inside.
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
       /// Passes the whole DataSet to the DAO's updateEntity inside one transaction.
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
               EntityDAO.His.Common.ClassPurposeDAO dao = new
                       EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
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
       /// Passes the whole DataSet to the DAO's delete call inside one transaction.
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
               EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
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
       /// Read with no transaction; the result is built before finally closes the connection.
       /// </summary>
       public DataSet FindByPrimaryKey(object strKeyValue)
       {
           IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
           dataAccess.Open();
           try
           {
               EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);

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
       /// Overload for a list of key values, forwarded unchanged.
       /// </summary>
       public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
       {
           IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
           dataAccess.Open();

           try
           {
               EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);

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

        // 查找所有。
       public DataSet FindAll()
       {

           // Returns the DAO's full result set under the same open, read, close pattern.
           IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
           dataAccess.Open();
           try
           {
               EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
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
       /// Returns the DAO's string unchanged; what comes back when no row matches is decided by the
       /// DAO.
       /// </summary>
       public string GetClassIDByPurID(string PurPoseID)
       {
               IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
               dataAccess.Open();
            try
            {
                EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
                return dao.GetClassIDByPurID(PurPoseID);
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
       /// Same pattern as GetClassIDByPurID but returns the DAO's class purpose string for the
       /// given purpose ID.
       /// </summary>
       public string GetClassPurByPurID(string PurPoseID)
       {
           IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
           dataAccess.Open();
           try
           {
               EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
               return dao.GetClassPurByPurID(PurPoseID);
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
        /// 根据药品用途Id查找药品分类+用途+药品用途Id
        /// </summary>
        /// <param name="PurPoseID">药品用途Id</param>
        /// <returns>药品分类+用途+药品用途Id</returns>
        public DataSet FindAllByPurID(string PurPoseID)
        {

            // Failures, including those from Open inside this method, surface only from this point
            // if they happen inside the try; Open itself is outside it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
               dataAccess.Open();
               try
               {
                   EntityDAO.His.Common.ClassPurposeDAO dao = new EntityDAO.His.Common.ClassPurposeDAO(dataAccess);
                   return dao.FindAllByPurID(PurPoseID);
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
