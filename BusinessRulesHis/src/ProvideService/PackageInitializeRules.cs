/*
 * Records an initial stock of disinfection packages for an office and, in the same transaction,
 * brings the package count storage and package batch storage tables in line with it. insertEntity
 * takes an initialisation number and a batch number from ProvideServiceMaxID and stamps them,
 * together with the operate time, onto the first PRS_PACKAGEINITIALIZE row. It then inserts that
 * row and derives one count row and one batch row from it through the two Creat helpers. Update
 * and delete touch only the initialisation data through its DAO inside a transaction. The lookups,
 * including FindAll for an office, read without one. Failures roll back and are rethrown as
 * LogonException.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.ProvideService;
using EntityData.His.ProvideService;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 功能：消毒初始业务类
    /// </summary>
    public class PackageInitializeRules
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PackageInitializeRules()
        {
            
        }
        #endregion

        #region 新增单条数据
        /// <summary>
        /// 新增单条数据
        /// </summary>
        /// <param name="recordEntity">供应包初始化信息</param>
        public void insertEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // All four DAOs below are built on this one connection.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            // Numbering, the insert and both storage writes are inside one transaction, so a
            // failure in either storage write also undoes the inserted initialisation row.
            try
            {
                //生成操作数据实体的DAO实例
                PackageInitializeDAO DAO = new PackageInitializeDAO(pDataAccess);
                // The count and batch storage DAOs share pDataAccess with the initialisation DAO,
                // which keeps their writes under the same transaction.
                PackageCountStorageDAO PackageCountStorageDAO = new PackageCountStorageDAO(pDataAccess);
                PackageListStorageDAO PackageListStorageDAO = new PackageListStorageDAO(pDataAccess);
                // Takes the next initialisation number from ProvideServiceMaxID on the open
                // connection.
                string initializeNo = ProvideServiceMaxID.GetMaxID(pDataAccess, "初始单号","科室消毒包初始单号");
                // Formats the number as CS followed by eight digits, so a value of 123 becomes
                // CS00000123. PadLeft never shortens a string, so a value with more than eight
                // digits is kept whole.
                initializeNo = "CS" + initializeNo.PadLeft(8, '0');

                string BATCH_SERIAL, str;
                // The date string, formatted yyyyMMdd, is both the key passed to GetMaxID and the
                // prefix of the batch number.
                str = DateTime.Now.Date.ToString("yyyyMMdd");
                BATCH_SERIAL = ProvideServiceMaxID.GetMaxID(pDataAccess, str, "");
                // A counter value of 7 gives the eight-digit date followed by 007, eleven
                // characters in all. A value of 1000 or more keeps all its digits, which makes the
                // result longer.
                BATCH_SERIAL = str + BATCH_SERIAL.PadLeft(3, '0');

                // Only row 0 of PRS_PACKAGEINITIALIZE is stamped. Any further rows keep whatever
                // OPERATEDATE, INITIALIZENO and BATCHSERIAL they already held.
                entityData.Tables["PRS_PACKAGEINITIALIZE"].Rows[0]["OPERATEDATE"] = DateTime.Now;
                entityData.Tables["PRS_PACKAGEINITIALIZE"].Rows[0]["INITIALIZENO"] = initializeNo;
                // BATCHSERIAL has to be set before CreatPackageListStorageData runs, because that
                // helper copies it from the first row.
                entityData.Tables["PRS_PACKAGEINITIALIZE"].Rows[0]["BATCHSERIAL"] = BATCH_SERIAL;
                //执行数据实体的更新
                DAO.insertEntity(entityData);
                // Both helpers read Tables[0] rather than looking the table up by name. The
                // stamped values reach the storage rows only when PRS_PACKAGEINITIALIZE is the
                // first table of the data set.
                PackageCountStorageDAO.UpdateOrInsertEntity(CreatPackageCountStorageData(entityData));
                // The batch row built here carries the BATCH_SERIAL generated above.
                PackageListStorageDAO.UpdateOrInsertEntity(CreatPackageListStorageData(entityData));
                //事务提交
                pSingleTransaction.Commit();
            }
            catch(Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // The rollback covers the initialisation insert and both storage writes made so
                // far.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the shared connection after the commit or the rollback.
                pDataAccess.Close();
            }
        }

        #region 创建PACKAGECOUNT数据集
        /// <summary>
        /// 创建PACKAGECOUNT数据集
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <returns></returns>
        public DataSet CreatPackageCountStorageData(DataSet ds)
        {
            // Builds a one-row PackageCountStorageData from the first row of the first table. An
            // empty first table makes Rows[0] throw.
            DataRow PackageCountStorage_row=null;
            PackageCountStorageData ret = new PackageCountStorageData();

            DataRow row = ds.Tables[0].Rows[0];
            
            // NewRow takes its schema from the typed data set's first table. The row only becomes
            // part of that table at Rows.Add.
            PackageCountStorage_row = ret.Tables[0].NewRow();
            // ToString turns a DBNull office or package ID into an empty string instead of leaving
            // it null.
            PackageCountStorage_row["OFFICEID"] = row["OFFICEID"].ToString();
            PackageCountStorage_row["PACKAGEID"] = row["PACKAGEID"].ToString();
            // AMOUNT is copied as the same object, with no conversion.
            PackageCountStorage_row["AMOUNT"] = row["AMOUNT"];
            // A new count row starts with both storage limits at 0 and an empty put-away place.
            PackageCountStorage_row["STORAGEUPERLIMIT"] = 0;
            PackageCountStorage_row["STORAGELOWERLIMIT"] = 0;
            PackageCountStorage_row["PUTPLACE"] = "";
            ret.Tables[0].Rows.Add(PackageCountStorage_row);
            return ret;
        }
        #endregion

        #region 创建PACKAGELIST数据集
        /// <summary>
        /// 创建PACKAGELIST数据集
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <returns></returns>
        public DataSet CreatPackageListStorageData(DataSet ds)
        {
            // Builds a one-row PackageListStorageData from the first row of the first table. It
            // copies the office, package, batch serial, amount, both prices, owning office and
            // validity date.
            DataRow Row_PackageListStorage = null;
            DataRow row = ds.Tables[0].Rows[0];
            PackageListStorageData ret = new PackageListStorageData();

            Row_PackageListStorage = ret.Tables[0].NewRow();
            Row_PackageListStorage["OFFICEID"] = row["OFFICEID"].ToString();
            Row_PackageListStorage["PACKAGEID"] = row["PACKAGEID"].ToString();
            // This reads the batch serial that insertEntity wrote into row 0 just before calling
            // this helper.
            Row_PackageListStorage["BATCHSERIAL"] = row["BATCHSERIAL"].ToString();
            Row_PackageListStorage["AMOUNT"] = row["AMOUNT"];
            // The two prices are copied as objects, so DBNull stays DBNull.
            Row_PackageListStorage["PROVIDEPRICE"] = row["PROVIDEPRICE"];
            Row_PackageListStorage["DESINFECTIONPRICE"] = row["DESINFECTIONPRICE"];
            Row_PackageListStorage["BELONGOFFICEID"] = row["BELONGOFFICEID"].ToString();
            // VALIDITYDATE is passed as its string form. If the value is a DateTime, it is
            // formatted with the current culture before it is assigned.
            Row_PackageListStorage["VALIDITYDATE"] = row["VALIDITYDATE"].ToString();
            ret.Tables[0].Rows.Add(Row_PackageListStorage);
            return ret;

        }
        #endregion

        #endregion
        #region 修改数据
        /// <summary>
        /// Updates only the initialisation data. Unlike insertEntity, it leaves the count and batch
        /// storage tables as they are.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                PackageInitializeDAO DAO = new PackageInitializeDAO(pDataAccess);
                //执行数据实体的更新
                DAO.updateEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Rolled back and rethrown as LogonException with the original exception inside.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="recordEntity"></param>
        /// <returns></returns>
        public void deleteEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Delete also touches only the initialisation data through its DAO and does not adjust
            // the storage tables.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                PackageInitializeDAO DAO = new PackageInitializeDAO(pDataAccess);
                //执行数据实体的更新
                DAO.deleteEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        #endregion

        #region 通过主键查询某一条数据
        /// <summary>
        /// 通过主键查询某一条数据
        /// </summary>
        /// <param name="KeyValue">键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Read-only lookup with no transaction. The connection is closed in finally after the
            // result is obtained.
            pDataAccess.Open();
            try
            {
                PackageInitializeDAO DAO = new PackageInitializeDAO(pDataAccess);
                return DAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        /// <summary>
        /// ArrayList key overload that hands the list to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            try
            {
                PackageInitializeDAO DAO = new PackageInitializeDAO(pDataAccess);
                return DAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        /// <summary>
        /// 查找全部供应包
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <returns>供应包信息</returns>
        public DataSet FindAll(string officeId) 
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Lists the packages for the given office ID, passed to the DAO unchanged.
            pDataAccess.Open();
            try
            {
                PackageInitializeDAO DAO = new PackageInitializeDAO(pDataAccess);
                return DAO.FindAll(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection whether FindAll returned or threw.
                pDataAccess.Close();
            }
        }
        #endregion
    }
}
