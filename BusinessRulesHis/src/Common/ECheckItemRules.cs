/*
 * Business-layer operations on check-item records. Each method opens its own connection and
 * delegates to a new ECheckItemDAO. Writes run inside a SingleTransaction that commits on success
 * and rolls back on any exception. insertEntity also assigns the record's identifiers before
 * saving. It takes the next number from the static EMaxValueDAO.GetMaxNo before this method opens
 * any connection or transaction, so that lookup is outside the insert's transaction. There are two
 * DataSet update paths and two delete paths, one taking a DataSet and one taking only the item ID.
 * Reads open and close one connection per call, and exceptions inside try blocks are rethrown as
 * LogonException.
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
    //BR层    检查项目规则

    public class ECheckItemRules
    {
        /// <summary>
        /// The class has no fields, so the empty constructor leaves instances without state.
        /// </summary>
        public ECheckItemRules()
        {
        }

        ///  <summary>
        ///  检查项目入库
        ///  </summary>
        ///' <param name="entityData">object (检查项目实体) data to added.</param>
        public void insertEntity(DataSet entityData)
        {
            // GetMaxNo is called before the try block, so if it throws, the exception escapes
            // unwrapped and no connection has been opened yet.
            string maxNo = "";
            //查出检查项目最大值
            maxNo = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_CHECKITEM");

            // The connection is opened only after the number is known, so the number lookup and
            // the insert do not share this dataAccess.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // Pads to at least four characters, so "23" becomes "0023"; values that are
                // already four or more characters stay as they are.
                maxNo = maxNo.PadLeft(4, '0');
                // Only the first row of the first table is stamped. If the table is empty, Rows[0]
                // throws inside the try, which rolls back and surfaces as LogonException. Any
                // further rows are passed on without these assignments.
                entityData.Tables[0].Rows[0]["CHECKITEMID"] = maxNo;
                // CODENO gets the same padded number as CHECKITEMID, so a newly inserted item
                // starts with equal ID and code.
                entityData.Tables[0].Rows[0]["CODENO"] = maxNo;
                // CHECKITEMMARK is set to 0 on every insert, replacing whatever the caller put in
                // the row.
                entityData.Tables[0].Rows[0]["CHECKITEMMARK"] = 0;
                // The insert goes through the DAO's insertEntity, not its updateEntity.
                mappingTablevalDAO.insertEntity(entityData);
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
        ///  更新检查项目
        ///  </summary>
        ///' <param name="entityData">object (检查项目实体)  data to added.</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // No identifiers are assigned here, so rows keep the CHECKITEMID and CODENO they
                // already hold.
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
        /// A second DataSet update path that calls the DAO's update instead of updateEntity. The
        /// difference lies in ECheckItemDAO; the transaction handling is the same as in
        /// updateEntity.
        /// </summary>
        public void update(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                mappingTablevalDAO.update(entityData);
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
        /// 删除检查项目
        /// </summary>
        /// <param name="entityData">检查项目实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // This delete takes the whole DataSet; the overload below deletes by ID alone.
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
        /// Deletes by item ID alone, without building a DataSet, inside its own transaction.
        /// </summary>
        public void deleteEntity(string checkItemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction mySingleTransaction = new SingleTransaction(dataAccess);
            mySingleTransaction.Begin();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // The ID string is passed without validation, so a null or unmatched ID is handled
                // by the DAO.
                mappingTablevalDAO.deleteEntity(checkItemID);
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
        ///  按主键查找
        ///  <param name="checkItemID">检查项目ID</param>
        ///  <returns>数据集</returns>
        ///  </summary>
        public DataSet FindByPrimaryKey(string checkItemID, int checkItemMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // Both the ID and the mark go to the DAO, which decides how the mark narrows the
                // lookup.
                return mappingTablevalDAO.FindByPrimaryKey(checkItemID,checkItemMark);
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
        /// <param name="strKeyValue">主键值</param>
        /// <returns>数据集</returns> 
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // A single key object goes to the DAO's object overload; an ArrayList typed as
                // object also arrives here.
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
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // The ArrayList overload, chosen only when the argument's compile-time type is
                // ArrayList; the list is forwarded unchanged.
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



        ///  <summary>
        ///  查找所有项目
        ///  </summary>
        ///  <returns>检查项目数据集</returns> 
        public DataSet FindCheckItem()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // The DAO decides which rows count as check items; this layer adds only the
                // connection handling.
                return mappingTablevalDAO.FindCheckItem();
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
        /// A read-only query with no parameters. Whatever separates it from FindCheckItem is done
        /// in the DAO.
        /// </summary>
        public DataSet FindCheckItemIsNotRepeat()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                return mappingTablevalDAO.FindCheckItemIsNotRepeat();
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
        /// Passes checkItemID to the DAO's FindReportByCheckItem and returns its DataSet; the
        /// connection is closed in finally after the result is built.
        /// </summary>
        public DataSet FindReportByCheckItem(string checkItemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                return mappingTablevalDAO.FindReportByCheckItem(checkItemID);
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


        ///  <summary>
        ///  按检查项目查找
        ///  </summary>
        ///  <returns>检查项目数据集</returns> 
        public DataSet FindByCHECKITEM(string CHECKITEM)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ECheckItemDAO mappingTablevalDAO = new ECheckItemDAO(dataAccess);
                // The string is passed through without trimming or validation, so matching rules
                // come from ECheckItemDAO.
                return mappingTablevalDAO.FindByCHECKITEM(CHECKITEM);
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
