/*
 * Business rules for performance bonus gather records, which are a master table with detail rows,
 * plus the bonus-allot and form-head updates tied to them. Each public method opens its own
 * connection from the data-access factory, builds one or more DAOs over it, delegates to them and
 * closes the connection in finally; no fields are kept between calls. insertEntity gives a new
 * gather id to every master and detail row, inserts them, then updates allot commit info and month
 * check state, all in one SingleTransaction. deleteGatherMonthMaster clears master, detail and the
 * form's bonus month in one transaction, and updateEntity and deleteEntity wrap a single DAO call
 * the same way. AuditingEntity, ExecBonusAllotPlans and the lookups run without a transaction, and
 * every caught error is rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Performance;
using EntityData.His.Performance;
namespace BusinessRules.His.Performance
{
	/// <summary>
	/// BusinessRules.His.Performance 模块的摘要说明。
	/// </summary>
	public class BonusGatherMasterRules
	{
		#region 事物规则

		public BonusGatherMasterRules()
		{
		}

		#region 保存，修改，删除

		/// <summary>
		/// Expects the DataSet to hold PER_BONUSGATHER_RECORD and PER_BONUSGATHER_DETAIL tables. If
		/// either is missing, the name indexer returns null, the loop throws, and the transaction
		/// is rolled back.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			// Open and Begin sit before the try, so failures there are not wrapped as
			// LogonException and skip the Close in finally.
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			tx.Begin();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);
				
				//获取最大主键
				string str_MaxId=EntityDAO.His.Performance.PerformanceMaxId.GetMaxID(m_DataAccess,"BONUSGATHER","绩效考核汇总信息");
				
				#region 规范化数据集中的数据
				// Builds the id as BG plus the number left-padded with zeros to ten characters, so
				// a returned 123 gives BG0000000123. PadLeft never shortens, so a number longer
				// than ten digits is kept whole and the id grows past twelve characters.
				str_MaxId="BG"+str_MaxId.PadLeft(10,'0');;
				// Every master row gets the same id. OPERATEDATE reads the clock once per row, so
				// rows can differ by the time the loop takes.
				foreach(DataRow drBonusGatherMasterData in entityData.Tables["PER_BONUSGATHER_RECORD"].Rows)
				{
					drBonusGatherMasterData["OPERATEDATE"]=DateTime.Now;
					drBonusGatherMasterData["BONUSGATHERID"]=str_MaxId;
				}
				// Detail rows get the same id as the master rows, so every detail row carries the
				// gather id of this insert.
				foreach(DataRow drBonusGatherDetailData in entityData.Tables["PER_BONUSGATHER_DETAIL"].Rows)
				{
					drBonusGatherDetailData["BONUSGATHERID"]=str_MaxId;
				}
				#endregion
			
				// The insert runs only after both loops, so the DAO sees the assigned ids rather
				// than whatever the caller put in BONUSGATHERID.
				m_BonusGatherMasterDAO.insertEntity(entityData);

                // The allot DAO is built over the same connection, so a failure in either update
                // below reaches the same rollback as the insert.
                BonusAllotDAO m_BonusAllotDAO = new BonusAllotDAO(m_DataAccess);
                // Takes BGMONTH and OPERATOR from the first master row only, so an empty master
                // table throws here and the insert is rolled back. DateTime.Now is read again, so
                // the commit time can differ slightly from the OPERATEDATE values set above, and a
                // fixed label string is passed with it.
                m_BonusAllotDAO.UpdateBonusAllotCommitInfo(entityData.Tables["PER_BONUSGATHER_RECORD"].Rows[0]["BGMONTH"].ToString(),
                                                           entityData.Tables["PER_BONUSGATHER_RECORD"].Rows[0]["OPERATOR"].ToString(),
                                                           DateTime.Now,"汇总");

                #region 描述：产初初绩效明显信息后，更新职能科室的绩效考核各表单的汇总状态
                // FORMSID from the first master row goes through Convert.ToInt32. A DBNull there
                // throws InvalidCastException, and the whole insert is rolled back.
                m_BonusAllotDAO.UpdateBonusMonthCheckState(entityData.Tables["PER_BONUSGATHER_RECORD"].Rows[0]["BGMONTH"].ToString(),
                                                            Convert.ToInt32(entityData.Tables["PER_BONUSGATHER_RECORD"].Rows[0]["FORMSID"]));
                #endregion

				// Commit covers the insert and both allot updates together; if any of them threw,
				// control never reaches this line.
				tx.Commit();
			}
			catch(Exception ee)
			{
                // Rollback comes before wrapping, so callers get a LogonException only after the
                // transaction has been undone.
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Unlike insertEntity, no id is assigned and no allot state is touched: the DataSet goes
		/// to the DAO's update as the caller built it, inside its own transaction.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			tx.Begin();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				m_BonusGatherMasterDAO.updateEntity(entityData);

				tx.Commit();
			}
			catch(Exception ee)
			{
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Passes the DataSet to the DAO's delete inside one transaction, with no other DAO called.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			tx.Begin();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				m_BonusGatherMasterDAO.deleteEntity(entityData);

				tx.Commit();
			}
			catch(Exception ee)
			{
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		#endregion

		#region 查询

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);
				BonusGatherMasterData m_BonusGatherMasterData = new BonusGatherMasterData();

				// The DAO result is cast to BonusGatherMasterData. If the result is another
				// DataSet type, the cast throws InvalidCastException, which is wrapped like any
				// other error.
				m_BonusGatherMasterData = (BonusGatherMasterData)m_BonusGatherMasterDAO.FindByPrimaryKey(strKeyValue);
				return m_BonusGatherMasterData;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		
		public DataSet FindAll()
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
				BonusGatherMasterData m_BonusGatherMasterData = new BonusGatherMasterData();
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				// Same cast as FindByPrimaryKey, applied to the DAO's FindAll result; no
				// transaction is used for reads.
				m_BonusGatherMasterData = (BonusGatherMasterData)m_BonusGatherMasterDAO.FindAll();
				return m_BonusGatherMasterData;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet Find()
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
				BonusGatherMasterData m_BonusGatherMasterData = new BonusGatherMasterData();
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				m_BonusGatherMasterData = (BonusGatherMasterData)m_BonusGatherMasterDAO.Find();
				return m_BonusGatherMasterData;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindBonusGather(string AutType,string AccountType)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
				BonusGatherMasterData m_BonusGatherMasterData = new BonusGatherMasterData();
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				// Both filter strings go to the DAO unchanged, and their meaning is decided there.
				m_BonusGatherMasterData = (BonusGatherMasterData)m_BonusGatherMasterDAO.FindBonusGather(AutType,AccountType);
				return m_BonusGatherMasterData;
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet BonusGatherDetailPrintData(string BonusGatherID)
		{
			IDataAccess m_DataAccess = null;
			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				// Returns the DAO's DataSet without the cast used by the lookups above, so
				// whatever DataSet type the DAO builds passes through.
				return m_BonusGatherMasterDAO.BonusGatherDetailPrintData(BonusGatherID);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindBonusGatherRecord(string BgMonth)
		{
			IDataAccess m_DataAccess = null;
			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);
                return m_BonusGatherMasterDAO.FindBonusGatherRecord(BgMonth);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public ArrayList GetBgMonthAllFromBonusGatherTable()
		{
			IDataAccess m_DataAccess = null;
			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				// Returns the DAO's ArrayList as is; the connection is closed after the return
				// value has been computed.
				return m_BonusGatherMasterDAO.GetBgMonthAllFromBonusGatherTable();
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public DataSet GetFormsAllFromBonusGatherTableByBgMonth(string BgMonth)
		{
			IDataAccess m_DataAccess = null;
			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

				return m_BonusGatherMasterDAO.GetFormsAllFromBonusGatherTableByBgMonth(BgMonth);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 删除绩效考核数据
		/// </summary>
		/// <param name="formsName">表单名</param>
		/// <param name="bonusMonth">考核月</param>
		public void deleteGatherMonthMaster(string formsName,string bonusMonth)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			// Master rows are deleted first, then detail rows, then the form head's bonus month is
			// reset, all in one transaction, so a failure at any step reaches the rollback below.
			tx.Begin();
			try
			{
				BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                          m_BonusGatherMasterDAO.deleteGatherMonthMaster(formsName, bonusMonth);

				// The detail DAO and form-head DAO are built over the same connection as the
				// master DAO, so all three steps share the transaction begun above.
				BonusGatherDetailDAO m_BonusGatherDetailDAO = new BonusGatherDetailDAO(m_DataAccess);
				m_BonusGatherDetailDAO.deleteGatherMonthDetail(formsName,bonusMonth);

				FormsHeadDAO m_FormsHeadDAO = new FormsHeadDAO(m_DataAccess);
				// Clears the bonus month on the form head named by formsName by writing an empty
				// string rather than null.
				m_FormsHeadDAO.updateBonusMonth(formsName,"");

				tx.Commit();
			}
			catch(Exception ee)
			{
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

        /// <summary>
        /// 描述本方法主要是要在进行汇总之前，判断要汇总的绩效科室是既有经济核算，又有业务核算，
        /// 如果是这样的话，不允许有进行汇总；
        /// </summary>
        /// <returns>返回值本true表示可以进行汇总，返回false表示不可以进行汇总</returns>
        public bool FindBonusGatherGroupInfo_SH()
        {
            IDataAccess m_DataAccess = null;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                return m_BonusGatherMasterDAO.FindBonusGatherGroupInfo_SH();
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据考核月，表单ID，取关于奖金考核明细表中信息
        /// </summary>
        /// <param name="BgMonth">考核月</param>
        /// <param name="FormsID">绩效科室ID</param>
        /// <returns>返回绩效考核的一个科室 在考核明细表中的数据</returns>
        public DataSet GetBonusDetailDataByBgmonthFormsID(string BgMonth, int FormsID)
        {
            IDataAccess m_DataAccess = null;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                // BgMonth is passed as a string and FormsID as an int, the same shapes
                // insertEntity reads from BGMONTH and FORMSID.
                return m_BonusGatherMasterDAO.GetBonusDetailDataByBgmonthFormsID(BgMonth, FormsID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据考核月，表单ID，取关于绩效考核记录表中信息
        /// </summary>
        /// <param name="BgMonth">考核月</param>
        /// <param name="FormsID">绩效科室ID</param>
        /// <returns>返回绩效考核的一个科室 在绩效考核记录表中的数据</returns>
        public DataSet GetBonusRecordDataByBgmonthFormsID(string BgMonth, int FormsID)
        {
            IDataAccess m_DataAccess = null;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                return m_BonusGatherMasterDAO.GetBonusRecordDataByBgmonthFormsID(BgMonth, FormsID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据考核月，表单ID从绩效考核汇总表取数据
        /// </summary>
        /// <param name="BgMonth">考核月</param>
        /// <param name="FormsID">绩效科室ID</param>
        /// <returns>绩效考核汇总表数据</returns>
        public DataSet GetBonusGatherDataFromBonusGatherTable(string BgMonth, int FormsID)
        {
            IDataAccess m_DataAccess = null;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                return m_BonusGatherMasterDAO.GetBonusGatherDataFromBonusGatherTable(BgMonth, FormsID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据考核月，表单ID从绩效考核汇总明细表取数据
        /// </summary>
        /// <param name="BgMonth">考核月</param>
        /// <param name="FormsID">绩效科室ID</param>
        /// <returns>绩效考核汇总明细表数据</returns>
        public DataSet GetBonusGatherSummaryDataFromBonusGatherTable(string BgMonth, int FormsID)
        {
            IDataAccess m_DataAccess = null;
            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                return m_BonusGatherMasterDAO.GetBonusGatherSummaryDataFromBonusGatherTable(BgMonth, FormsID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 绩效汇总审核操作
        /// </summary>
        /// <param name="BonusGatherID">绩效汇总ID</param>
        /// <param name="AuditingPerson">审核人</param>
        public void AuditingEntity(string BonusGatherID, string AuditingPerson)
        {
            IDataAccess m_DataAccess = null;

            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            // Runs without a SingleTransaction, so this method issues no rollback if the DAO
            // fails. The audit time is taken from the clock at the moment of the call.
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                m_BonusGatherMasterDAO.AuditingEntity(BonusGatherID, AuditingPerson, DateTime.Now);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// 执行奖励方案
        /// </summary>
        /// <param name="BgMonth">考核月</param>
        /// <param name="FormsID">表单ID</param>
        public void ExecBonusAllotPlans(string BgMonth,int FormsID)
        {
            IDataAccess m_DataAccess = null;

            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            // Also runs without a transaction, so whatever the DAO executes for this month and
            // form is not rolled back by this method on failure.
            try
            {
                BonusGatherMasterDAO m_BonusGatherMasterDAO = new BonusGatherMasterDAO(m_DataAccess);

                m_BonusGatherMasterDAO.ExecBonusAllotPlans(BgMonth,FormsID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
		#endregion

		#endregion

	}
}
