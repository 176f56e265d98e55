/*
 * Wraps each MIBalanceRecordDAO call for the medicare balance record table in a short-lived
 * database session. Every method gets a new IDataAccess from DataAccessFactory.instance, opens it,
 * builds a DAO on it and closes it in a finally block, whether the call succeeds or throws. The
 * insert, update, delete, refund and balance methods also begin a SingleTransaction on that
 * connection, commit after the DAO work and roll back on any exception; the lookups and
 * UpdateMedicareInfo run without one. Every failure reaches the caller as a LogonException that
 * carries the original exception as its inner exception. Refund and SetBalance chain several DAO
 * calls inside one transaction, so their writes commit or roll back together, and no state is kept
 * between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{

	/// <summary>
	/// 医保结算记录表业务处理类
	/// </summary>
	public class MIBalanceRecordRules
	{
		/// <summary>
		/// The class has no fields, since each method builds its own connection, so one instance
		/// can be reused across calls.
		/// </summary>
		public MIBalanceRecordRules()
		{
		}

		/// <summary>
		/// 保存实体  新增
		/// </summary>
		/// <param name="entityData">实体集</param>
		public void insertEntity(DataSet entityData)
		{
			// The connection is created and opened before the try block, so a failure in
			// CreateDataAccess or Open reaches the caller unwrapped and without the finally Close.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
                dao.insertEntity(entityData);
				transaction.Commit();	
			}
			catch (Exception e)
			{
				// Rollback runs before the rethrow, so nothing the DAO wrote for this DataSet is
				// committed when any step fails.
				transaction.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{		
				// Close runs after Commit or Rollback on every path through the try, so the
				// transaction is finished before the connection is released.
				dataAccess.Close();	
			}	
		}

		/// <summary>
		/// 保存实体 修改
		/// </summary>
		/// <param name="entityData">实体集</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
				// The DataSet is passed through untouched; which rows are written is decided by
				// the DAO, not by this layer.
				dao.updateEntity(entityData);
				transaction.Commit();			
			}
			catch (Exception e)
			{
				transaction.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{		
				dataAccess.Close();	
			}	
		}

		/// <summary>
		/// 保存实体 删除
		/// </summary>
		/// <param name="entityData">实体集</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
				// The delete is wrapped in the same commit-or-rollback pattern as insert and
				// update.
				dao.deleteEntity(entityData);
				transaction.Commit();			
			}
			catch (Exception e)
			{
				transaction.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{		
				dataAccess.Close();	
			}	
		}

		/// <summary>
		/// 按主键查询医保结算记录
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>医保结算记录</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{	

			// Lookups use no transaction; the DataSet is returned from inside try, and the finally
			// block closes the connection after the return value has been obtained.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();			    
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);			
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 多联合主键查询
		/// </summary>
		/// <param name="KeyValue">ArrayList主键1,主键2...</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
				// The ArrayList holds the parts of a composite key and goes to the DAO as given,
				// so its order and count must match what the DAO expects.
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e1)
			{
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 按结算号查询医保结算记录
		/// </summary>
		/// <param name="strKeyValue">结算号</param>
		/// <returns>医保结算记录</returns>
		public DataSet FindByBalanceID(object strKeyValue)
		{	

			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();			    
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);			
                return dao.FindByBalanceID(strKeyValue);
			}
			catch(Exception e1)
			{
                throw new LogonException(e1.Message, e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 通过查询医疗卡号
        /// </summary>
        /// <param name="MedicareNo">医疗卡号</param>
        /// <returns>当前病人的信息</returns>
        public DataSet FindByMedicareNo(string MedicareNo,int ClinicType,int BalanceSign)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // ClinicType and BalanceSign are forwarded unchanged as filters next to the card
                // number, and this layer gives them no defaults or range checks.
                return dao.FindByMedicareNo(MedicareNo,ClinicType,BalanceSign);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过住院流水号查询
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <returns>当前病人的信息</returns>
        public DataSet FindInHosInfoByInHosID(string InHosID, int ClinicType, int BalanceSign)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // This lookup takes the same ClinicType and BalanceSign filters as
                // FindByMedicareNo, but keys on the inpatient serial number.
                return dao.FindInHosInfoByInHosID(InHosID, ClinicType, BalanceSign);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        
		/// <summary>
		/// 更新划价单号
		/// </summary>
		/// <param name="strOldValue">原值</param>
		/// <param name="strNewValue">新值</param>
		public void updateBalanceID(object strOldValue , object strNewValue)
		{	
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction=new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);				
                // The old and new values go to one DAO call inside the transaction, so the change
                // from strOldValue to strNewValue either completes or is rolled back as a whole.
                dao.updateBalanceID(strOldValue, strNewValue);
				transaction.Commit();
			}
			catch(Exception e1)
			{
				transaction.Rollback();
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 已医保结算记录 退费操作业务
		/// </summary>
		/// <param name="miBalanceRecordData">已医保结算记录DataSet</param>
		/// <param name="OperatorID">操作员ID</param>
		public void Refund(DataSet miBalanceRecordData,object OperatorID)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction=new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
				// Only the first row of the first table is read or edited, so Tables[0] must hold
				// at least one row, or indexing throws and the transaction rolls back. The first
				// step marks the original record as refunded with REFUNDSIGN 1 and saves it
				// through updateEntity.
				miBalanceRecordData.Tables[0].Rows[0].BeginEdit();
				miBalanceRecordData.Tables[0].Rows[0]["REFUNDSIGN"]=1;
				miBalanceRecordData.Tables[0].Rows[0].EndEdit();
				dao.updateEntity(miBalanceRecordData);

				// The second step reuses the same row as a reversal record. It sets TRANTYPE -1,
				// the current time and operator, and clears REFUNDSIGN to 0. Each amount is
				// negated and the row is then inserted, so for each amount column the original and
				// the reversal add up to zero. For example, CASHPAY 120.5 and ACCOUNTPAY 30 become
				// -120.5 and -30.
				miBalanceRecordData.Tables[0].Rows[0].BeginEdit();
				miBalanceRecordData.Tables[0].Rows[0]["TRANTYPE"]=-1;
				miBalanceRecordData.Tables[0].Rows[0]["Operatedate"]=DateTime.Now;
				miBalanceRecordData.Tables[0].Rows[0]["OperatorID"]=OperatorID;
				miBalanceRecordData.Tables[0].Rows[0]["REFUNDSIGN"]=0;
				miBalanceRecordData.Tables[0].Rows[0]["CASHPAY"]=-1*Convert.ToDouble(miBalanceRecordData.Tables[0].Rows[0]["CASHPAY"]);
				miBalanceRecordData.Tables[0].Rows[0]["ACCOUNTPAY"]=-1*Convert.ToDouble(miBalanceRecordData.Tables[0].Rows[0]["ACCOUNTPAY"]);
				miBalanceRecordData.Tables[0].Rows[0]["MEDICAREPAY"]=-1*Convert.ToDouble(miBalanceRecordData.Tables[0].Rows[0]["MEDICAREPAY"]);
				miBalanceRecordData.Tables[0].Rows[0]["PREPAY1"]=-1*Convert.ToDouble(miBalanceRecordData.Tables[0].Rows[0]["PREPAY1"]);
				miBalanceRecordData.Tables[0].Rows[0]["PREPAY2"]=-1*Convert.ToDouble(miBalanceRecordData.Tables[0].Rows[0]["PREPAY2"]);
				miBalanceRecordData.Tables[0].Rows[0].EndEdit();
				// The caller's DataSet is edited in place and keeps every edit made before any
				// failure, even when the transaction rolls back.
				dao.insertEntity(miBalanceRecordData);
				transaction.Commit();
			}
			catch(Exception e1)
			{
				transaction.Rollback();
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 通过医保结算记录BalanceID删除医保结算记录
		/// </summary>
		/// <param name="strBalanceID">医保结算记录BalanceID 主键</param>
		public void deleteBalanceID(object strBalanceID )
		{	
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction=new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
				// This delete is keyed by the balance ID value alone instead of a DataSet of rows,
				// and runs in its own transaction.
				dao.deleteBalanceID(strBalanceID);
				transaction.Commit();
			}
			catch(Exception e1)
			{
				transaction.Rollback();
				throw new LogonException(e1.Message,e1);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 通过病人入院号住院召回业务处理记录（医保处方记录与医保结算记录）
        /// </summary>
        /// <param name="InHosID">病人住院流水号</param>
        /// <returns>医保处方记录</returns>
        public DataSet FindLastFee(string InHosID)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // Unlike FindInHosInfoByInHosID, only the inpatient serial number is passed, with
                // no clinic type or balance sign filter.
                return dao.FindLastFee(InHosID);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }

        }
		/// <summary>
		/// 查询结算信息报表
		/// </summary>
		/// <param name="MedicareNO">医疗卡号</param>
		/// <returns>医保结算记录信息报表</returns>
		public DataSet GetInfoByMedicareNo(string MedicareNO)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();  
			try
			{
				MIBalanceRecordDAO dao=new MIBalanceRecordDAO(dataAccess);
				return dao.GetInfoByMedicareNo(MedicareNO);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{	
				dataAccess.Close();	
			}	
		}

        /// <summary>
        /// 医保预结算
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="inHosID"></param>
        /// <param name="currentInhosMark"></param>
        public void SetBalance(DataSet entityData,string inHosID,string currentInhosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                // The medicare balance DAO and both inpatient DAOs share the one dataAccess, so
                // every write below belongs to the same transaction and commits or rolls back
                // together.
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                EntityDAO.His.Inpatient.AccountBalanceDAO accountBalanceDAO =
                    new EntityDAO.His.Inpatient.AccountBalanceDAO(dataAccess);
                EntityDAO.His.Inpatient.LeaveHosRecordDAO leaveHosRecordDAO =
                    new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
                DataSet retSet = new DataSet();
                // This is an upsert keyed by REGISTERNO and REGISTERTIMES from the first row. If
                // IsSeted returns any row, updateSetInfo overwrites the record; otherwise the row
                // is inserted. A second call with the same pair therefore goes to updateSetInfo
                // instead of insertEntity.
                retSet = dao.IsSeted(entityData.Tables[0].Rows[0]["REGISTERNO"].ToString(), entityData.Tables[0].Rows[0]["REGISTERTIMES"].ToString());
                if (retSet.Tables[0].Rows.Count > 0)
                {
                    dao.updateSetInfo(entityData);
                }
                else
                {
                    dao.insertEntity(entityData);
                }
                // currentInhosMark must be a numeric string. Otherwise Convert.ToInt32 throws
                // FormatException and the balance record written above is rolled back; a null
                // string converts to 0.
                DataSet accountBalanceSet = accountBalanceDAO.FindAccountBalanceInfo(inHosID, Convert.ToInt32(currentInhosMark));
                // With no account balance row, only the medicare record is written before the
                // commit.
                if (accountBalanceSet.Tables[0].Rows.Count > 0)
                {
                    // Only the first matching account balance row receives the medicare amounts,
                    // even if the query returns more.
                    DataRow dr = accountBalanceSet.Tables[0].Rows[0];
                    dr.BeginEdit();
                    dr["DISCOUNTPAY"] = entityData.Tables[0].Rows[0]["MEDICAREPAY"];
                    dr["PERSONALMONEY"] = entityData.Tables[0].Rows[0]["CASHPAY"];
                    dr["PERSONALACCOUNTPAY"] = entityData.Tables[0].Rows[0]["ACCOUNTPAY"];
                    dr["SPECIALMONEY"] = entityData.Tables[0].Rows[0]["PREPAY1"];
                    dr.EndEdit();

                    // The leave-hospital record is updated only when OPERATETYPE trims to "3". The
                    // amount passed is CASHPAY plus PREPAY1 as decimals; for example, CASHPAY 300
                    // and PREPAY1 50 pass 350. A DBNull in either value throws and rolls
                    // everything back.
                    if (dr["OPERATETYPE"].ToString().Trim() == "3")
                    { 
                        leaveHosRecordDAO.updateAfterabateMoeny(inHosID,Convert.ToInt32(currentInhosMark),Convert.ToDecimal(entityData.Tables[0].Rows[0]["CASHPAY"]) + Convert.ToDecimal(entityData.Tables[0].Rows[0]["PREPAY1"]));
                    }
                    
                    // The edited account balance row is saved only here, after the conditional
                    // leave-hospital update, and still inside the same transaction.
                    accountBalanceDAO.updateEntity(accountBalanceSet);
                }
                transaction.Commit();
            }
            catch (Exception e1)
            {
                transaction.Rollback();
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新病人卡内信息
        /// </summary>
        /// <param name="balanceid"></param>
        /// <param name="medicareInfo"></param>
        public void UpdateMedicareInfo(string balanceid, string medicareInfo, string medicareType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // No SingleTransaction is begun here, so this method issues no Commit or Rollback
                // around the DAO call. Exceptions are still wrapped and the connection is still
                // closed.
                dao.UpdateMedicareInfo(balanceid, medicareInfo, medicareType);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过发票ID查询医疗结算信息
        /// </summary>
        /// <param name="invoiceID">发票ID</param>
        /// <returns>医疗结算信息</returns>
        public DataSet FindMedChargeinfoByInvoiceID(string invoiceID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                return dao.FindMedChargeinfoByInvoiceID(invoiceID);              
                
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }


        }

        /// <summary>
        /// 统计病人个人负担的费用
        /// </summary>
        /// <returns></returns>
        public DataSet FindChargeSort()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // No filter parameters are taken, so any scope of the query is fixed inside the
                // DAO.
                return dao.FindChargeSort();
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }


        }

        /// <summary>
        /// 取药品划价信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetYPInfoFromYB()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // Like FindChargeSort, this takes no arguments and returns whatever the DAO query
                // yields.
                return dao.GetYPInfoFromYB();
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        public string ClinicCountRep(string _startTime, string _endTime,string _medType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // The result is a string rather than a DataSet, and the times and medicare type
                // are passed through as strings with no parsing or validation here.
                return dao.ClinicCountRep(_startTime, _endTime,_medType);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }
        
        }

        public DataSet ClinicAndInhosMedicareRpt(int _rptType, string _startTime, string _endTime,string _medType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MIBalanceRecordDAO dao = new MIBalanceRecordDAO(dataAccess);
                // _rptType is forwarded as is, so which report it selects is decided by the DAO,
                // together with the time range and medicare type.
                return dao.ClinicAndInhosMedicareRpt(_rptType, _startTime, _endTime,_medType);
            }
            catch (Exception e1)
            {
                throw new LogonException(e1.Message, e1);
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
}
