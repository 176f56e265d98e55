/*
 * Business-layer operations for bonus allocation records. Each method gets a fresh IDataAccess
 * from the factory, hands it to BonusAllotDAO (and, on insert, also BonusAllotMonthDAO), then
 * closes it in a finally block. Writes and most queries run inside a SingleTransaction on that
 * same connection; FindByPrimaryKey and FindBonusAllotInfo_SH open none. Insertion stamps one
 * newly generated bonus ID onto both the record and detail tables before saving, then records a
 * settle date taken from the first record row, all in one transaction. An exception from a try
 * block is rethrown as LogonException with the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.Performance;
using EntityDAO.His.Performance;

namespace BusinessRules.His.Performance
{
    public class BonusAllotRules
    {
        public BonusAllotRules()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Both DAOs created below share this connection, so the inserted rows and the
            // settle-date update commit or roll back together.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            string temp = "";
           
    
            try
            {
                string cur_Time = "";
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                BonusAllotMonthDAO amDAO = new BonusAllotMonthDAO(m_DataAccess);
				// The time is read once so that all record rows share one value; converting it to
				// text and back drops any fraction of a second.
				cur_Time = DateTime.Now.ToString();
                // Sequence number fetched through the same connection as the inserts; if this
                // throws, the catch block rolls back and rewraps the error.
                temp = PerformanceMaxId.GetMaxID(m_DataAccess, "BONUSALLOT", "奖金信息明细序号");
                // Left-pads the number with zeros to ten characters and prefixes BA, so 123
                // becomes BA0000000123; a number of ten or more digits is neither padded nor cut.
                temp = "BA" + temp.PadLeft(10, '0');
                // Every record row gets the same BONUSID and operate time. If the DataSet has no
                // table of this name, Tables returns null, the loop throws, and the insert rolls
                // back.
                foreach (DataRow dr in entityData.Tables["PER_BONUSALLOT_RECORD"].Rows)
                {
                    dr["BONUSID"] = temp;
				    dr["OPERATEDATE"] = Convert.ToDateTime(cur_Time);
                }
                // Detail rows get only the shared bonus ID, which links them to the record rows;
                // they receive no operate time.
                foreach (DataRow ddr in entityData.Tables["PER_BONUSALLOT_DETAIL"].Rows)
                {
                    ddr["BONUSID"] = temp;
                }   
                // Saved only after the IDs and times are set, so the DAO sees the stamped values.
                m_DAO.insertEntity(entityData);
                // Month, bonus object code, form ID and end time come from the first record row
                // only, so the record table must hold at least one row; an empty table throws on
                // Rows[0] and the whole insert rolls back. FORMSID and ENDTIME must convert to int
                // and DateTime, and the settle call receives a fresh DateTime.Now rather than the
                // operate time stamped above.
                amDAO.SetPerformanceSettleDate(entityData.Tables["PER_BONUSALLOT_RECORD"].Rows[0]["BGMONTH"].ToString(), entityData.Tables["PER_BONUSALLOT_RECORD"].Rows[0]["BONUSOBJECTCODE"].ToString(),
                            Convert.ToInt32(entityData.Tables["PER_BONUSALLOT_RECORD"].Rows[0]["FORMSID"]), Convert.ToDateTime(entityData.Tables["PER_BONUSALLOT_RECORD"].Rows[0]["ENDTIME"]), DateTime.Now);
                m_Tran.Commit();
                
            }
            catch (Exception e)
            {
                // Rollback discards the inserted rows and any settle-date change made before the
                // failure.
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();

            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                m_DAO.updateEntity(entityData);
                m_Tran.Commit();
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();

            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                m_DAO.deleteEntity(entityData);

                m_Tran.Commit();
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                BonusAllotData m_Data = new BonusAllotData();
                // Reads without a transaction; a DAO result of another type raises
                // InvalidCastException, which is rethrown as LogonException.
                m_Data = (BonusAllotData)m_DAO.FindByPrimaryKey(strKeyValue);
                return m_Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }        
        }

        /// <summary>
        /// 取得是否过审方法
        /// </summary>
        /// <param name="FormsID">方案ID</param>
        /// <param name="BgMonth">奖金月份</param>
        /// <returns></returns>
        public bool FindBonusAllotInfo_SH(int FormsID, string BgMonth)
        {
            // Read-only check with no transaction; the DAO's boolean is returned as is and the
            // connection closes in finally.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                return m_DAO.FindBonusAllotInfo_SH(FormsID, BgMonth);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 形成奖金分配情况
        /// </summary>
        /// <param name="FormsID">方案ID</param>
        /// <param name="BonusObject">奖金对象</param>
        /// <param name="ObjectType">奖金对象类型</param>
        /// <returns></returns>
        public DataSet BuildBonusAllotInfo(int FormsID, string BonusObject, int ObjectType)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Runs inside a transaction even though it only returns a DataSet; on success, the
            // commit in finally runs after the DAO result is computed and before the caller
            // receives it.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                return m_DAO.BuildBonusAllotInfo(FormsID, BonusObject, ObjectType);
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_Tran.Commit();
                m_DataAccess.Close();
            } 
        }

        /// <summary>
        /// 取得奖金分配数据方法By需审核人ID
        /// </summary>
        /// <param name="OperatorID">审核人ID</param>
        /// <returns></returns>
        public DataSet FindBonusAllotInfoByOperatorID(string OperatorID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Same transaction pattern as BuildBonusAllotInfo: on success, the commit in finally
            // follows the query.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                return m_DAO.FindBonusAllotInfoByOperatorID(OperatorID);
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_Tran.Commit();
                m_DataAccess.Close();
            } 
        }

        /// <summary>
        /// 取得奖金分配数据方法By科室ID
        /// </summary>
        /// <param name="OfficeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindBonusAllotInfoByOfficeID(string OfficeID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Same pattern again, filtered by office ID instead of operator ID.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                return m_DAO.FindBonusAllotInfoByOfficeID(OfficeID);
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_Tran.Commit();
                m_DataAccess.Close();
            } 
        }

        /// <summary>
        /// 取得奖金明细数据by奖金分配号
        /// </summary>
        /// <param name="BonusID">奖金分配号</param>
        /// <returns></returns>
        public DataSet FindBonusAllotDataByBonusID(string BonusID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Same pattern, returning the data for one bonus allocation number.
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                return m_DAO.FindBonusAllotDataByBonusID(BonusID);
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_Tran.Commit();
                m_DataAccess.Close();
            } 
        }

        /// <summary>
        /// 修改奖金分配数据方法
        /// </summary>
        /// <param name="BonusID">奖金分配号</param>
        /// <param name="Person">操作人ID</param>
        /// <param name="OperateState">操作状态</param>
        public void UpdateBonusAllotCommitInfo(string BonusID, string Person, string OperateState)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                // The operate time comes from the server clock here, not from the caller.
                m_DAO.UpdateBonusAllotCommitInfo(BonusID, Person, DateTime.Now, OperateState);
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Unlike insertEntity, the commit sits in finally, so a successful update is
                // committed once the try block completes.
                m_Tran.Commit();
                m_DataAccess.Close();
            } 
        }

        /// <summary>
        /// 自动计算奖金分配规则
        /// </summary>
        /// <param name="FormsID">方案ID</param>
        /// <param name="HeadID">头模式ID</param>
        /// <param name="StartTime">统计开始日期</param>
        /// <param name="EndTime">统计末日</param>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="ExpID">表达式ID</param>
        /// <returns></returns>
        public ArrayList AutoCalcBonusAllot(int FormsID, int HeadID, DateTime StartTime, DateTime EndTime, string OperatorID, int ExpID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
            m_Tran.Begin();
            try
            {
                BonusAllotDAO m_DAO = new BonusAllotDAO(m_DataAccess);
                // Returns the DAO's ArrayList unchanged; any work the calculation does on this
                // connection is committed in finally once it returns.
                return m_DAO.AutoCalcBonusAllot(FormsID, HeadID, StartTime, EndTime, OperatorID, ExpID);
            }
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_Tran.Commit();
                m_DataAccess.Close();
            } 
        }
    }
}
