/*
 * Wraps the product-area DAO in a business layer. Every public method opens its own connection
 * from DataAccessFactory, builds a ProductareaDAO on it, makes one DAO call and closes the
 * connection in a finally block. The three DataSet write methods also run inside a
 * SingleTransaction that commits on success and rolls back on any exception. Before writing,
 * insertEntity gives each newly added row of the first table a zero-padded serial key. Errors are
 * rethrown as LogonException carrying the original message and inner exception, except in
 * deleteProductarea, which rethrows a plain Exception and starts no transaction. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 产地管理
    /// </summary>
    public class ProductareaRules
    {
        public ProductareaRules()
        {
        }

        /// <summary>
        /// 插入一组实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
             // A fresh connection is created per call. Open and Begin run before the try, so a
             // failure in either escapes unwrapped, with no rollback and no Close.
             IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
             data.Open();
             SingleTransaction trans = new SingleTransaction(data);
             trans.Begin();
             try
             {
                 EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);

                 string strSerialNo;

                 // Only the first table's rows get keys. On a DataSet with no tables, Tables[0]
                 // throws, which lands in the catch below, rolls back and surfaces as
                 // LogonException.
                 foreach (DataRow dr in entityData.Tables[0].Rows)
                 {
                     // Rows in the Modified, Deleted or Unchanged state keep their existing
                     // PRODUCTAREAID. Only rows added since the last AcceptChanges get a new key.
                     if (dr.RowState== DataRowState.Added)
                     {
                         // The serial is fetched once per added row, on the same connection the
                         // transaction was begun on, with the T_PRODUCTAREA table name as the
                         // argument.
                         strSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, @"T_PRODUCTAREA");
                         // Left-pads to four characters: a serial of "7" becomes "0007" and "123"
                         // becomes "0123". A value already four or more characters long is left
                         // unchanged.
                         strSerialNo = strSerialNo.PadLeft(4, '0');                         
                         dr["PRODUCTAREAID"] = strSerialNo;
                     }
                 }               

                 // Added, modified and deleted rows all go to the DAO in one call, after every
                 // added row has its key, so the DAO sees complete keys.
                 productareaDAO.updateEntity(entityData);
                 trans.Commit();
             }
             catch (Exception ex)
             {
                 // Rollback comes before the rethrow so that database writes made in this
                 // transaction are undone. Keys already written into the DataSet rows in memory
                 // stay there.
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
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                // No keys are generated here, so any Added rows reach the DAO with whatever
                // PRODUCTAREAID the caller set.
                productareaDAO.updateEntity(entityData);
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
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                // One transaction wraps every delete this DAO call issues, so an exception rolls
                // them back together.
                productareaDAO.deleteEntity(entityData);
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
            // Read paths open no transaction. The DAO result is obtained before the finally block
            // closes the connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                return productareaDAO.FindByPrimaryKey(strKeyValue);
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
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                // KeyValue keeps its static type ArrayList here, so whichever DAO overload best
                // matches ArrayList is chosen. SubCategoryRules instead casts to object.
                return productareaDAO.FindByPrimaryKey(KeyValue);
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
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                return productareaDAO.FindAll();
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

        public DataSet FindMaterialAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                return productareaDAO.FindMaterialAll();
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

        public void deleteProductarea(string productareaid)
        {
            // Unlike the DataSet write methods, this delete runs without a SingleTransaction
            // around it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ProductareaDAO productareaDAO = new EntityDAO.His.Common.ProductareaDAO(data);
                productareaDAO.deleteProductarea(productareaid);               
            }
            catch (Exception ex)
            {
                // Failures come out as a plain Exception, not LogonException, so a caller catching
                // only LogonException will not catch errors from this method.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
