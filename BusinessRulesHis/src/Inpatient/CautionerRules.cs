/*
 * Business logic for deposit records. Each public method opens a connection from
 * DataAccessFactory, works through CautionerDAO and, where needed, InHosRecordDAO on that same
 * connection, and closes it in finally. insertEntity, both updateEntity overloads and deleteEntity
 * run in a SingleTransaction. In insertEntity and the three-argument updateEntity, this lets the
 * deposit rows and the inpatient record changed through UpdateCautioner commit or roll back
 * together. The refund, DeleteCautioner and lookup calls run without a transaction. New rows get
 * an ID from the H_CAUTIONER serial number padded to four characters, plus the current time as
 * OPERATEDATE. Exceptions inside each try are rethrown as LogonException wrapping the original.
 */
#region
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using BusinessRules;

using EntityDAO.His.Inpatient;

using EntityData.His.Inpatient;

#endregion

/************************************************
 * 文件名称：  CautionerRules.cs
 * 
 * 功能描述：  押金 业务逻辑类 
 * 
 **********************************************/

namespace BusinessRules.His.Inpatient
{
    public class CautionerRules
    {
        public CautionerRules()
        {
        }

        #region 插入 押金 信息

        /// <summary>
        /// 插入 押金 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Both DAOs below are built on this one connection, which is what lets the single
            // transaction cover the deposit insert and the inpatient-record update.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                InHosRecordDAO InHosDAO = new InHosRecordDAO(dataAccess);

                #region 设置预交金ID为流水号

                // Only rows in the Added state get a new ID and timestamp; Unchanged or Modified
                // rows in the same table keep their values.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        string maxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "H_CAUTIONER");
                        // PadLeft(4, '0') turns a serial of "7" into "0007" and leaves "12345" at
                        // five characters, since it never shortens the value.
                        maxSerialNo = maxSerialNo.PadLeft(4, '0');

                        row["ID"] = maxSerialNo;
                        // OPERATEDATE is taken from the local clock of the machine running this
                        // code at the moment the row is prepared.
                        row["OPERATEDATE"] = System.DateTime.Now;
                    }
                }
                #endregion

                //更新住院表
                InHosDAO.UpdateCautioner(entityData.Tables[0].Rows[0]["INHOSID"].ToString(),
                    entityData.Tables[0].Rows[0]["CAUTIONERID"].ToString());

                // Before this insert, the inpatient record is updated from the first row's INHOSID
                // and CAUTIONERID. The table therefore needs at least one row: an empty table
                // throws IndexOutOfRangeException, which is rolled back and rethrown. Values in
                // later rows are not passed to UpdateCautioner.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 更新 押金 信息

        /// <summary>
        /// 更新 押金 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // The DataSet goes to the DAO untouched. Added rows get no ID or OPERATEDATE here,
                // and the inpatient record is not changed.
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新 押金 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void updateEntity(DataSet entityData, string inhosID, string currentinhosmark)
        {
            // This overload fills in new rows the same way as insertEntity and saves all changes.
            // It then checks whether the stay chosen by inhosID and currentinhosmark still has any
            // deposit rows.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        string maxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "H_CAUTIONER");
                        maxSerialNo = maxSerialNo.PadLeft(4, '0');

                        row["ID"] = maxSerialNo;
                        row["OPERATEDATE"] = System.DateTime.Now;
                    }
                }
                // The update runs before the check, so the query below sees this call's inserts
                // and deletions within the same transaction.
                dao.updateEntity(entityData);

                // The cast to CautionerData throws InvalidCastException if the DAO returns another
                // DataSet type. That exception is caught, rolled back and rethrown like any other
                // error.
                CautionerData data = (CautionerData)dao.FindPatientAssureInfo(inhosID, currentinhosmark);
                // If no deposit rows remain for the stay, for example after entityData deletes the
                // last one, the inpatient record's deposit reference is set to an empty string. If
                // one or more rows remain, the record is left as it was.
                if (data.Tables[0].Rows.Count <= 0)
                {
                    InHosRecordDAO hosDAO = new InHosRecordDAO(dataAccess);
                    hosDAO.UpdateCautioner(inhosID, "");
                }

                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 删除 押金 信息

        /// <summary>
        /// 删除 押金 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // Unlike the three-argument updateEntity, the inpatient record is not cleared
                // here, even when the last deposit of a stay is removed.
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 查询 押金 信息

        /// <summary>
        /// 查询 押金 信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // The DataSet is filled before finally closes the connection and, being an
                // in-memory container, stays usable after Close.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 多主键查询 押金 信息

        /// <summary>
        /// 多主键查询 押金 信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // The ArrayList is handed to the DAO unchanged; how its entries map to key columns
                // is decided there.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion

        #region 归还病人预交金
        /// <summary>
        /// 归还病人预交金 
        /// <returns>decimal</returns>
        /// </summary>
        public decimal ReturnPatientAssureMoney(string InHosID, string CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // Runs without a SingleTransaction and returns the DAO's decimal for this stay as
                // it is, with no rounding or sign check here.
                return dao.ReturnPatientAssureMoney(InHosID, CurrentInHosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 归还其它预交金
        /// <summary>
        /// 归还其它预交金 
        /// <returns>decimal</returns>
        /// </summary>
        public decimal ReturnAssureMoney(string UserID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // Same pattern as ReturnPatientAssureMoney, but keyed by UserID alone rather than
                // by a stay.
                return dao.ReturnAssureMoney(UserID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 删除病人预交金
        /// <summary>
        /// 删除病人预交金 
        /// </summary>
        public void DeleteCautioner(string InHosID, int Currentinhosmark, string UserID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                InHosRecordDAO InHosDAO = new InHosRecordDAO(dataAccess);
                // The inpatient record's deposit reference is cleared before the deposit rows are
                // deleted. Both calls run without a SingleTransaction, so no Rollback is issued
                // here if DeleteCautioner throws after the first call has run.
                InHosDAO.UpdateCautioner(InHosID, "");
                dao.DeleteCautioner(InHosID, Currentinhosmark, UserID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 查询病人预交金

        /// <summary>
        /// 查询病人预交金 
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindPatientAssureInfo(string InHosID, string CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CautionerDAO dao = new CautionerDAO(dataAccess);
                // This is the same DAO query that the three-argument updateEntity uses to decide
                // whether a stay still has deposits; an empty first table means none remain.
                return dao.FindPatientAssureInfo(InHosID, CurrentInHosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion
    }
}
