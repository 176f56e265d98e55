/*
 * Wraps the bonus allotment plan data access object so that each call opens its own data access,
 * does its work and closes it again, even when the call fails. Writes run inside a
 * SingleTransaction on that same data access. On any exception the transaction is rolled back and
 * the error is rethrown as a LogonException that keeps the original as its inner exception. Reads
 * skip the transaction and only wrap errors. Inserts first draw a new PLANID for each row from
 * PerformanceMaxId, on the same connection, before the DAO stores the DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using EntityDAO.His.Performance;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Performance
{
    /// <summary>
    /// Contains rules for Modules
    /// </summary>
    public class BonusAllotPlansRules
    {
        /// <summary>
        /// Initializes the BonusAllotPlansRules class
        /// </summary>
        public BonusAllotPlansRules()
        {
        }

        #region insertEntity
        /// <summary>
        /// Numbers every row of the PER_BONUSALLOT_PLANS table and then inserts the whole DataSet,
        /// all in one transaction, so the numbers are only kept if the insert commits.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is bound to the same data access that the id lookup and the DAO use.
            // This is what lets a failed insert also roll back the ids drawn for it.
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            // Declared outside the try so the catch block can put the last drawn id into the error
            // text. It stays empty if the failure comes before the first id is drawn.
            string MaxId = string.Empty;
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                foreach (DataRow drTemp in entityData.Tables["PER_BONUSALLOT_PLANS"].Rows)
                {
                    // One lookup per row, so a table with three rows makes three GetMaxID calls,
                    // each on the open transaction. A missing PER_BONUSALLOT_PLANS table throws
                    // here and ends up in the catch below.
                    MaxId = PerformanceMaxId.GetMaxID(data, "PER_BONUSALLOT_PLANS", "绩效考核目标计划序号");
                    // The id comes back as a string. A non-numeric value makes Convert.ToInt32
                    // throw, which rolls the insert back.
                    drTemp["PLANID"] = Convert.ToInt32(MaxId);
                }

                // The DAO gets the whole DataSet after every row has its PLANID set.
                dao.insertEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so that nothing from this call stays written.
                // The new message appends the failed-insert text and the last drawn id to the
                // original message.
                ta.Rollback();
                throw new LogonException(ex.Message + "绩效考核目标计划插入失败！" + MaxId, ex);

            }
            finally
            {
                // Runs after a commit, after a rollback, and after the rethrow, so the data access
                // is never left open.
                data.Close();
            }
        }
        #endregion

        #region updateEntity
        /// <summary>
        /// Passes the DataSet to the DAO inside a transaction. Any failure rolls back all of the
        /// DAO's changes together.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                dao.updateEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region deleteEntity
        /// <summary>
        /// Same transaction and rollback pattern as updateEntity, but hands the DataSet to the
        /// DAO's delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                dao.deleteEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// A read-only lookup with no transaction. The finally block closes the data access once
        /// the DAO has built the returned DataSet.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// Same as the single-key overload, but passes the ArrayList of key values to the DAO
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 根据计划编号删除奖金分配计划及计划指标内容
        /// </summary>
        public void DeleteBonusAllotPlanInfo(int PlanID)
        {
            // Deletes by plan number through the DAO inside one transaction, so a failure part way
            // leaves nothing deleted.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                dao.DeleteBonusAllotPlanInfo(PlanID);

                ta.Commit();
            }
            catch (Exception ex)
            {
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询奖金分配计划表
        /// </summary>
        /// <returns>返回查询数据集</returns>
        public DataSet FindAll()
        {
            // Returns whatever DataSet the DAO's FindAll builds, with errors wrapped as
            // LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                BonusAllotPlansDAO dao = new BonusAllotPlansDAO(data);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
