/*
 * Manages disinfection records for supply packages. The plain insert, update and delete methods
 * pass a DataSet to DesinfectionManageDAO inside a transaction, and the finders read by key or by
 * package filters. insertDesinfectionData books a disinfection run in three steps: it lowers each
 * package's storeroom stock, deducts the durable materials that make up each package from the
 * medical material stock, and inserts rows built by CreatDesinfectionManage, all on one connection
 * and one SingleTransaction. A failure in any step, including a material stock update that touches
 * no row, rolls back the whole run and reaches the caller as LogonException.
 */
#region

using System;
using System.Collections;
using System.Data;
using EntityData.His.ProvideService;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Storeroom;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

#endregion

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// Holds no fields; each public method creates and closes its own connection.
    /// </summary>
    public class DesinfectionManageRules
    {
        #region 根据消毒管理表基本数据对数据库表进行增删查操作,包括插入、更新、删除和按主键值查询数据等方法
        /// <summary>
        /// 插入数据的方法
        /// </summary>
        /// <param name="entityData">待插入的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                da.insertEntity(entityData);
                // Commit runs only once the DAO insert has returned; a failure in either rolls
                // back.
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// 更新数据的方法
        /// </summary>
        /// <param name="entityData">待更新的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();
            try
            {
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                da.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// 删除数据的方法
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            // Unlike some other rules classes, the delete here is wrapped in a transaction, so a
            // failing multi-row delete is rolled back as a whole.
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();
            try
            {
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                da.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// 按主键查找数据的方法
        /// </summary>
        /// <param name="strKeyValue">主键数据</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                // The DataSet is fully built before the finally block closes the connection and
                // remains readable afterwards.
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                return da.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// 按主键集合查找数据的方法
        /// </summary>
        /// <param name="KeyValue">主键数据集合</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                return da.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }
        #endregion

        #region 预留扩展接口
        /// <summary>
        /// 查询供应品包信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindPackageInfo(string storeroomId, int packState, string strValue, int addState)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                // All four filters reach the DAO unchanged; this method adds no defaults or
                // checks.
                return da.FindPackageInfo(storeroomId, packState, strValue, addState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }
        #region 插入消毒信息
        /// <summary>
        /// 插入一条消毒信息
        /// </summary>
        /// <param name="entityData">待插入的数据集</param>
        public void insertDesinfectionData(DataSet entityData)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            // One transaction covers package stock, material stock and the new disinfection rows,
            // so a failure in a later step undoes the earlier ones.
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();
            try
            {
                DesinfectionManageDAO da = new DesinfectionManageDAO(db);
                // Every DAO here is constructed on the same db, and so shares the transaction
                // begun above.
                PackageStoreroomStorageDAO packStorageDAO = new PackageStoreroomStorageDAO(db);
                ProvideServicePackedDetailDAO packDAO = new ProvideServicePackedDetailDAO(db);
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(db);
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // AMOUNT is negated before the call: a row with AMOUNT 3 passes -3 for its
                    // storeroom, package and batch. A DBNull AMOUNT makes Convert.ToInt32 throw,
                    // which rolls everything back.
                    packStorageDAO.UpdateStoreroomAmount(row["STOREROOMID"].ToString(), row["PACKAGEID"].ToString(),
                        row["BATCHSERIAL"].ToString(),
                        -1 * Convert.ToInt32(row["AMOUNT"]));
                }
                //更新供应室医材库存信息
                int MaterialAmount = 0;		//单位数量
                int UpdateNumber = 0;		//更新是否成功
                string MinBatchserial = "";
                DataSet MaterialInfo = null;
                // Second pass over the same rows; it starts only after every package stock update
                // in the first pass has succeeded.
                foreach (DataRow Detailrow in entityData.Tables[0].Rows)
                {
                    // Fetches the materials recorded for this package, one row per material, each
                    // with its per-package AMOUNT, MATERIALTYPE and LEECHDOMNO.
                    MaterialInfo = packDAO.FindAllInfo(Detailrow["PACKAGEID"].ToString());
                    foreach (DataRow Materialrow in MaterialInfo.Tables[0].Rows)
                    {
                        // Only materials whose type equals "耐用品" are deducted; rows of any other
                        // type are skipped.
                        if ("耐用品" == Materialrow["MATERIALTYPE"].ToString())
                        {
                            //先根据包单位数量和包数量之积得出所用医材的扣除数量
                            MaterialAmount = Convert.ToInt32(Materialrow["AMOUNT"]) * Convert.ToInt32(Detailrow["AMOUNT"]);
                            // The deduction targets the smallest batch serial found for this
                            // storeroom and material, so each material is taken from a single
                            // batch per input row.
                            MinBatchserial = medicStorageDAO.FindMinBatchserial(Detailrow["STOREROOMID"].ToString(), Materialrow["LEECHDOMNO"].ToString());
                            // MaterialAmount is passed without negation, unlike the package amount
                            // above; with a per-package amount of 2 and 3 packages it is 6.
                            UpdateNumber = medicStorageDAO.UpdateMedicStorageAmout(Detailrow["STOREROOMID"].ToString(), Materialrow["LEECHDOMNO"].ToString(), MinBatchserial, MaterialAmount);
                            // A zero count from the DAO means no stock row was updated; throwing
                            // here sends control to the catch, which rolls back both stock passes.
                            if (0 == UpdateNumber)
                            {
                                throw (new Exception("更新编号为：" + Materialrow["LEECHDOMNO"].ToString() + " 的医材库存时没有成功！"));
                            }
                        }
                    }
                }
                // The disinfection rows are built and inserted last, in the same transaction,
                // after all stock changes have succeeded.
                da.insertEntity(CreatDesinfectionManage(entityData, db));
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                db.Close();
            }
        }
        #endregion
        #endregion

        #region 自定义方法
        /// <summary>
        /// 生成消毒管理数据集的方法
        /// </summary>
        /// <param name="ds">来自数据表PRS_DESINFECTIONPACKAGE的数据集，包含当前的供应品包购入消毒信息</param>
        /// <param name="data">数据访问对象</param>
        /// <returns>消毒管理实体集</returns>
        private DesinfectionManageData CreatDesinfectionManage(DataSet ds, IDataAccess data)
        {
            string MaxID = "";
            int intSmallNo = 0;
            DataRow row = null;

            // Rows are added to the PRS_DESINFECTION_MANAGE table of a new DesinfectionManageData.
            DesinfectionManageData _DesinfectManage = new DesinfectionManageData();
            // One timestamp is taken before the loop, so every row of this run shares the same
            // OPERATEDATE.
            DateTime operateDate = System.DateTime.Now;
            #region 赋值消毒管理数据集
            // One number is fetched for the whole run and reused on every row; GetMaxID receives
            // the caller's connection, so this lookup happens inside insertDesinfectionData's
            // transaction.
            MaxID = ProvideServiceMaxID.GetMaxID(data, "消毒管理表最大号", "");		//求消毒界面消毒单的最大号
            foreach (DataRow Detailrow in ds.Tables[0].Rows)
            {
                // Incrementing before use numbers rows from 1: three input rows get small numbers
                // 1, 2 and 3 under the same DESINFECTIONNO.
                intSmallNo = intSmallNo + 1;
                row = _DesinfectManage.Tables["PRS_DESINFECTION_MANAGE"].NewRow();
                row["DESINFECTIONNO"] = MaxID;
                row["DESINFECTIONSMALLNO"] = intSmallNo;
                // The source row must contain AMOUNT, STOREROOMID, BELONGOFFICEID,
                // DESINFECTIONPRICE, PACKAGEID and PROVIDEPRICE; a missing column makes the
                // indexer throw.
                row["AMOUNT"] = Detailrow["AMOUNT"].ToString();
                row["STOREROOMID"] = Detailrow["STOREROOMID"].ToString();
                row["BELONGOFFICEID"] = Detailrow["BELONGOFFICEID"].ToString();
                row["DESINFECTIONPRICE"] = Detailrow["DESINFECTIONPRICE"].ToString();
                // MONEY, PACKSTATE and ADDSTATE start at 0 on every new row, whatever the input
                // holds.
                row["MONEY"] = 0;
                row["OPERATEDATE"] = operateDate;
                row["PACKAGEID"] = Detailrow["PACKAGEID"].ToString();
                row["PACKSTATE"] = 0;
                row["PROVIDEPRICE"] = Detailrow["PROVIDEPRICE"].ToString();
                row["ADDSTATE"] = 0;
                _DesinfectManage.Tables["PRS_DESINFECTION_MANAGE"].Rows.Add(row);
            }
            #endregion
            // With an empty input table the result has no rows, but a number was still fetched
            // above.
            return _DesinfectManage;
        }

        #endregion
    }
}
