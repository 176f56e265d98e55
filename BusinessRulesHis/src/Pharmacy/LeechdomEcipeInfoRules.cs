/*
 * Handles clinic prescription records and several outpatient register lookups, each call opening
 * and closing its own data access. Inserts first give every group of rows that share a short
 * provisional ECIPENUM a newly drawn number, with DETAILNO values and one timestamp, and then
 * store the DataSet in one transaction. Update and delete forward to LeechdomEcipeInfoDAO inside a
 * transaction that is rolled back on error. The finders forward to LeechdomEcipeInfoDAO or to
 * RegisterInfoDAO without a transaction. Every failure is rethrown as a LogonException that wraps
 * the original exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using EntityDAO.His.Pharmacy;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// Contains rules for Modules
    /// </summary>
    public class LeechdomEcipeInfoRules
    {
        /// <summary>
        /// Initializes the LeechdomEcipeInfoRules class
        /// </summary>
        public LeechdomEcipeInfoRules()
        {
        }

        #region insertEntity
        /// <summary>
        /// Renumbers provisional prescriptions before the insert, using only the first table of the
        /// DataSet. The number lookup and the insert share one transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Taken once from the local clock of this process, so every renumbered row gets the
            // same OPERATEDATE.
            DateTime servertime = DateTime.Now;
            string newecipenum = "";
            // This counter is never reset between groups. If two provisional groups A (two rows)
            // and B (one row) are renumbered, A gets 0001 and 0002 and B gets 0003.
            int detailno = 0;
            string ecipenum = "";

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                // Deleted rows are skipped in both loops because reading their fields throws.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    ecipenum = dr["ECIPENUM"].ToString();
                    // Any number shorter than 10 characters counts as provisional. Once a group is
                    // rewritten, its rows hold the new number, so they are not renumbered again on
                    // later passes, as long as that new number is at least 10 characters long.
                    if (ecipenum.Length < 10)
                    {
                        // Drawn through the open data access, so the number belongs to this
                        // transaction.
                        newecipenum = PharmacyMaxID.PharmacyEcipeNumMaxID(data);
                        // Scans the whole table again, including the outer row itself, and
                        // rewrites every row that shares the old provisional number.
                        foreach (DataRow drTemp in entityData.Tables[0].Rows)
                        {
                            if (drTemp.RowState == DataRowState.Deleted)
                                continue;
                            if (ecipenum == drTemp["ECIPENUM"].ToString())
                            {
                                detailno = detailno + 1;

                                // Between BeginEdit and EndEdit the three assignments are held as
                                // proposed values and applied to the row together.
                                drTemp.BeginEdit();
                                drTemp["ECIPENUM"] = newecipenum;
                                // Stored as a four-character, zero-padded string, for example 3
                                // becomes "0003". From 10000 upward the value is five characters
                                // long.
                                drTemp["DETAILNO"] = detailno.ToString().PadLeft(4, '0');
                                drTemp["OPERATEDATE"] = servertime;
                                drTemp.EndEdit();
                            }
                        }
                    }                    
                }

                // The DAO receives the DataSet only after all provisional numbers have been
                // replaced.
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
                dao.insertEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                // The rollback also discards the numbers drawn in this call. The DataRows in the
                // caller's DataSet, however, keep the values that were rewritten in memory.
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region updateEntity
        /// <summary>
        /// Forwards to the DAO's update inside a transaction that is rolled back on any error.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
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
        /// Forwards to the DAO's delete inside a transaction that is rolled back on any error.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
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
        /// A read-only primary-key lookup with no transaction. The data access is closed in finally
        /// after the result is built.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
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
        /// Same lookup, but takes an ArrayList of key values that is passed to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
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


        #region FindEcipeList
        /// <summary>
        /// 查找行程卡
        /// </summary>
        /// <returns></returns>
        public DataSet FindEcipeList(string Days)
        {
            // Passes the Days string through to the DAO as is. Any parsing or range check happens
            // there.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
                return dao.FindEcipeList(Days);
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

        /// <summary>
        /// Same as the single-argument overload, with the operator id also passed through to the
        /// DAO.
        /// </summary>
        public DataSet FindEcipeList(string Days, string operatorId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
                return dao.FindEcipeList(Days, operatorId);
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

        #region FindEcipeInfo
        /// <summary>
        /// Returns the DAO's rows for one prescription number, with no transaction.
        /// </summary>
        public DataSet FindEcipeInfo(string ecipeNum)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
                return dao.FindEcipeInfo(ecipeNum);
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

        #region FindEcipeInfoByRegisterID
        /// <summary>
        /// 根据挂号标识号，查找门诊行程卡
        /// </summary>
        /// <returns></returns>
        public DataSet FindEcipeInfoByRegisterID(string RegisterId)
        {
            // Forwards the register id to the DAO and wraps any error as LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
                return dao.FindEcipeInfoByRegisterID(RegisterId);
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


        #region FindDistinctEcipeNumByRegisterID
        /// <summary>
        /// Passes the register id to the DAO's distinct-number query and returns its DataSet.
        /// </summary>
        public DataSet FindDistinctEcipeNumByRegisterID(string strRegisterID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                LeechdomEcipeInfoDAO dao = new LeechdomEcipeInfoDAO(data);
                return dao.FindDistinctEcipeNumByRegisterID(strRegisterID);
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

        #region 查找门诊列表
        /// <summary>
        /// 查找门诊列表
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegisterList()
        {
            // Unlike the methods above, this one and the register finders below use
            // RegisterInfoDAO rather than the prescription DAO, but follow the same open, query
            // and close steps.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Register.RegisterInfoDAO dao = new EntityDAO.His.Register.RegisterInfoDAO(data);
                return dao.FindRegisterList();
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

        #region 查找门诊信息
        /// <summary>
        /// 查找门诊信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegister()
        {
            // The parameterless register lookup, forwarded to RegisterInfoDAO on a fresh data
            // access.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Register.RegisterInfoDAO dao = new EntityDAO.His.Register.RegisterInfoDAO(data);
                return dao.FindRegister();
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

        #region 查找门诊
        /// <summary>
        /// 查找门诊
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegister(string Days)
        {
            // Passes Days unchanged to RegisterInfoDAO.FindRegister.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Register.RegisterInfoDAO dao = new EntityDAO.His.Register.RegisterInfoDAO(data);
                return dao.FindRegister(Days);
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

        #region 根据门诊ID，查找门诊
        /// <summary>
        /// 根据门诊ID，查找门诊
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegisterInfoByRegisterID(string RegisterID)
        {
            // Looks up one register entry by its id through RegisterInfoDAO. The data access is
            // closed in finally even when the lookup throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Register.RegisterInfoDAO dao = new EntityDAO.His.Register.RegisterInfoDAO(data);
                return dao.FindRegisterInfoByRegisterID(RegisterID);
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
