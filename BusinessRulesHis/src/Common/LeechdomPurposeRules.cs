/*
 * Business layer over LeechdomPurposeDAO and MaxSerialNo that numbers new rows with serials
 * requested under the name T_LEECHDOM_PURPOSE and offers many lookups by name, code and class
 * code. Every method creates, opens and finally closes its own data access. Insert, update and
 * delete wrap the DAO call in a SingleTransaction that commits on success and rolls back on
 * failure, while lookups and the static GetLeechdomMaxValue run without a transaction. Exceptions
 * raised inside the try blocks are rethrown as LogonException with the original as inner
 * exception. No field is kept on the instance, so calls are independent of one another.
 */
using System;
using Sylatro.Data;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 功效主治
    /// </summary>
    public class LeechdomPurposeRules
    {
        /// <summary>
        /// Has no fields to set up; an instance is only a handle for calling the methods below.
        /// </summary>
        public LeechdomPurposeRules()
        { }

        /// <summary>
        /// 插入功效主治
        /// </summary>
        /// <param name="leechPurData">记录的集合</param>
        public void insertEntity(System.Data.DataSet leechPurData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Stays empty unless at least one added row exists, and is overwritten for each
                // such row.
                string maxSerial = string.Empty;
                // Only the first table of the DataSet is scanned; a DataSet with no tables throws
                // here, inside the try, so the transaction is rolled back and a LogonException is
                // raised.
                foreach (DataRow dr in leechPurData.Tables[0].Rows)
                {
                    // Rows that are unchanged, modified or deleted keep their existing
                    // LEECHDOMPURPOSENO; only rows in the Added state get a new number.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // A serial is requested once per added row through the same data access,
                        // and so inside the open transaction; whether two requests give different
                        // values is up to MaxSerialNo.
                        maxSerial = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PURPOSE");
                        // PadLeft pads to at least four characters and never truncates: "7"
                        // becomes "0007", "123" becomes "0123", and "12345" stays "12345".
                        maxSerial = maxSerial.PadLeft(4, '0');
                        // Setting a column on an Added row leaves its RowState as Added, so the
                        // insert below still sees it as a new row.
                        dr["LEECHDOMPURPOSENO"] = maxSerial;
                    }
                }
                // The DAO receives the whole DataSet after numbering; if the table has no added
                // rows, it is still called with no new keys assigned.
                leechdomPurposeDAO.insertEntity(leechPurData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Close follows Commit or Rollback, never precedes them.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于更新.
        /// </summary>
        /// <param name="entityData">被更新的记录的集合</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Unlike insertEntity, no key is generated here; keys on the rows are left as the
                // caller set them.
                leechdomPurposeDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有可用记录.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public DataSet FindUseAll()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // What counts as usable is decided by the DAO; this method adds only connection
                // handling and exception wrapping.
                return leechdomPurposeDAO.FindUseAll();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取该类前缀为LeechdomNo的最大值
        /// </summary>
        /// <param name="LeechdomNo">类的编码,该编码为前缀</param>
        /// <returns>最大值</returns>
        public static string GetLeechdomMaxValue(string LeechdomNo)
        {
            // Static, so it can be called without an instance; it opens its own data access and
            // starts no transaction.
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // The argument order here is prefix first and data access second, the reverse of
                // the GetMaxSerialNo calls above.
                return MaxSerialNo.GetLeechdomMaxValue(LeechdomNo, dataAccess);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Closed in finally even when MaxSerialNo throws, after the exception is wrapped.
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 用于删除
        /// </summary>
        /// <param name="entityData">被删除的记录的集合</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // The DAO gets the DataSet as passed; no row state check or key handling happens
                // here before deletion.
                leechdomPurposeDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 主键查找.
        /// </summary>
        /// <param name="strKeyValue">需要查找的关键字</param>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Single-key overload; an argument typed as ArrayList goes to the overload below
                // instead.
                return leechdomPurposeDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于主键查找的方法.
        /// </summary>
        /// <param name="KeyValue">需要查找的关键字列表</param>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Key list passed through unchanged; an empty or null list is left to the DAO, and
                // any exception it throws returns as LogonException.
                return leechdomPurposeDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查找所有记录的方法.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindAll()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // FindAll, FindUseAll, FindAllData, FindMaterialAll and FindMaterialData share the
                // same wrapper and differ only in the DAO method called, so their row sets are
                // defined in the DAO.
                return leechdomPurposeDAO.FindAll();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找所有应用科室功效主治记录的方法.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindMaterialAll()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // The connection is closed only after the DAO has built and returned the DataSet.
                return leechdomPurposeDAO.FindMaterialAll();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查找所有功效主治记录的方法.
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindAllData()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                return leechdomPurposeDAO.FindAllData();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找应用科室功效主治记录
        /// </summary>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindMaterialData()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                return leechdomPurposeDAO.FindMaterialData();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 根据名称查询功效主治
        /// </summary>
        /// <param name="name">功效主治名称</param>
        /// <returns>功效主治ID</returns>
        public string GetIDByName(string name)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Returns the DAO's string as is; what comes back when no record matches the name
                // depends on the DAO, not on this method.
                return leechdomPurposeDAO.GetIDByName(name);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据名称获取功效主治类编码
        /// </summary>
        /// <param name="name">功效主治名称或者类的名称</param>
        /// <returns>功效主治类编码</returns>
        public string GetClassNoByName(string name)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Like GetIDByName, the lookup string goes straight to the DAO, which here yields
                // a class code rather than an ID.
                return leechdomPurposeDAO.GetClassNoByName(name);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据名称查询功效
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>DataSet</returns>
        public DataSet FindByName(string name)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Returns all matches as a DataSet rather than a single value, unlike GetIDByName.
                return leechdomPurposeDAO.FindByName(name);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据编码查询功效
        /// </summary>
        /// <param name="No">编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindByNo(string No)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // The code is forwarded unchanged; this method applies no padding or trimming.
                return leechdomPurposeDAO.FindByNo(No);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据名称查询所属类
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>返回类NO</returns>
        public string FindClassByPurName(string name)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Gives the owning class code for a purpose name as a single string.
                return leechdomPurposeDAO.FindClassByPurName(name);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据类编码查询所属类的所有功效主治
        /// </summary>
        /// <param name="classNo">类编码</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByClassNo(string classNo)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPurposeDAO leechdomPurposeDAO = new LeechdomPurposeDAO(dataAccess);
                // Takes a class code, for example one returned by FindClassByPurName or
                // GetClassNoByName, and returns the rows the DAO associates with it.
                return leechdomPurposeDAO.FindByClassNo(classNo);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Closing here runs after the return value is computed, so the DataSet reaches the
                // caller even though the connection is closed.
                dataAccess.Close();
            }

        }
    } 
}
