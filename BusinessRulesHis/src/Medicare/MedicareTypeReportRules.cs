/*
 * Business layer over MedicareTypeReportDAO for the uploaded medicare settlement history table and
 * its reports. Each method opens a fresh IDataAccess, runs the DAO work and closes the connection
 * in finally. Insert, update and delete run inside a SingleTransaction that is rolled back on
 * failure. insertEntity first obtains a serial number and stores it as ReportID on the first row
 * before inserting, so callers need not supply that key. All errors reach the caller as
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{

	/// <summary>
	/// 上传医保结算历史表业务处理类
	/// </summary>
	public class MedicareTypeReportRules
	{
		public MedicareTypeReportRules()
		{
		}

		/// <summary>
		/// 保存实体  新增
		/// </summary>
		/// <param name="entityData">实体集</param>
		public void insertEntity(DataSet entityData)
		{
			// The connection is opened before try, so failures there skip both the LogonException
			// wrapping and Close.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				// GetMaxSerialNo is a static call that receives no dataAccess, so it is not handed
				// the connection or transaction opened above.
				string getNo=MedicareOperationNoDAO.GetMaxSerialNo("3");
                // Tables[0] must hold at least one row. Only that row gets the ReportID,
                // overwriting any value the caller set, and any further rows go to the DAO
                // unchanged.
                entityData.Tables[0].Rows[0]["ReportID"] = getNo;
				MedicareTypeReportDAO dao=new MedicareTypeReportDAO(dataAccess);
				dao.insertEntity(entityData);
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
				MedicareTypeReportDAO dao=new MedicareTypeReportDAO(dataAccess);
				// Update and delete take the caller's DataSet as is, with no key generation, under
				// the same commit-or-rollback pattern.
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
				MedicareTypeReportDAO dao=new MedicareTypeReportDAO(dataAccess);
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
		/// 上传医保结算历史表 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>上传医保结算历史记录</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{	

			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();			    
			try
			{
				MedicareTypeReportDAO dao=new MedicareTypeReportDAO(dataAccess);			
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
				MedicareTypeReportDAO dao=new MedicareTypeReportDAO(dataAccess);
				// This is the composite-key form of FindByPrimaryKey; the list's order and count
				// must match what the DAO expects.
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
		/// 医疗业务统计报表数据查询
		/// </summary>
		/// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="medicareType">医保类型</param>
        /// <returns>医疗业务统计报表DataSet</returns>
		public DataSet MedicareReport(string beginDate,string endDate,string medicareType)
		{	

			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();			    
			try
			{
				MedicareTypeReportDAO dao=new MedicareTypeReportDAO(dataAccess);			
				// The dates and medicare type are passed as strings without parsing, so their
				// format must match what the DAO expects.
				return dao.MedicareReport(beginDate,endDate,medicareType);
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
        /// 根据住院流水号查询主治医生医保业务报表
        /// </summary>
        /// <param name="inHosID">住院流水号</param>
        /// <param name="currentInhosMark">本次住院次数</param>
        /// <returns>主治医生医保业务报表DataSet</returns>
        public DataSet MedicareReportByInHosID(string inHosID, int currentInhosMark)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicareTypeReportDAO dao = new MedicareTypeReportDAO(dataAccess);
                // Both values are forwarded unchanged, and this lookup runs without a transaction
                // like the other queries.
                return dao.MedicareReportByInHosID(inHosID,currentInhosMark);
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
