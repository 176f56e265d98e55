/*
 * Manages sub-category rows through SubCategoryDAO. Each method opens its own connection, makes
 * one DAO call and closes the connection in a finally block. The three DataSet write methods run
 * inside a SingleTransaction that rolls back on any exception. insertEntity first stamps each
 * added row of the first table with a four-character serial key in the ID column. All failures are
 * rethrown as LogonException wrapping the original exception. Both FindByPrimaryKey overloads end
 * in the same object-typed DAO method.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 明细表
    /// </summary>
    public class SubCategoryRules
    {
        public SubCategoryRules()
        {
        }

        /// <summary>
        /// 插入一组实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
             // Open and Begin happen before the try, so a failure in either is neither rolled
             // back, wrapped nor followed by Close.
             IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
             data.Open();
             SingleTransaction trans = new SingleTransaction(data);
             trans.Begin();
             try
             {
                 EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);

                 string strSerialNo;

                 // Only Tables[0] is scanned. A DataSet with no tables throws here and takes the
                 // rollback path below.
                 foreach (DataRow dr in entityData.Tables[0].Rows)
                 {
                     // Only rows the caller added get a new key; modified, deleted and unchanged
                     // rows keep their ID.
                     if (dr.RowState== DataRowState.Added)
                     {
                         // One serial lookup is made per added row, on this transaction's
                         // connection, with the C_SUBCATEGORY table name as its argument.
                         strSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, @"C_SUBCATEGORY");
                         // A serial of "42" becomes "0042". Values of four or more characters pass
                         // through unchanged.
                         strSerialNo = strSerialNo.PadLeft(4, '0');                         
                         dr["ID"] = strSerialNo;
                     }
                 }               

                 // The DAO receives the whole DataSet only after every added row has its key, so
                 // inserts, updates and deletes go out together.
                 subCategoryDAO.updateEntity(entityData);
                 trans.Commit();
             }
             catch (Exception ex)
             {
                 // The database work is rolled back, but IDs already assigned to the in-memory
                 // rows remain set when the exception reaches the caller.
                 trans.Rollback();
                 throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
             }
             finally
             {
                 data.Close();
             }
        }

        /// <summary>
        /// 更新一组实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);
                // No key is generated on this path; added rows keep whatever ID the caller gave
                // them.
                subCategoryDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除一组实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);
                // All deletes this DAO call issues share one transaction and roll back together on
                // an exception.
                subCategoryDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查询实体
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);
                // This read opens no transaction; the result is taken before the finally block
                // closes the connection.
                return subCategoryDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查询实体
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);
                // The cast to object picks the same DAO overload used by the object version above,
                // so the list arrives at the DAO typed as object.
                return subCategoryDAO.FindByPrimaryKey((object)KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);
                return subCategoryDAO.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindByInspectType(string insType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.SubCategoryDAO subCategoryDAO = new EntityDAO.His.Common.SubCategoryDAO(data);
                // insType is passed through unchanged; any filtering is done by the DAO.
                return subCategoryDAO.FindByInspectType(insType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }            
        }
    }
}
