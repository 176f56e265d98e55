/*
 * Maintains the pad record transfer records by passing each request to PadRecordTransDAO, or to
 * EPatientPadRecordDAO for the main doctor update. Every method creates and opens its own data
 * access, runs its DAO call on it and closes it in finally. The insert, update and delete methods
 * also begin a SingleTransaction on that connection. They commit after the DAO returns and roll
 * back on any exception. The lookups and the two doctor-transfer methods run without a
 * transaction, and every caught exception is rethrown as LogonException carrying the original
 * message and the original exception as inner.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// PadRecord的摘要说明。
	/// </summary>
	public class PadRecordTransRules
	{
		/// <summary>
		/// 模型默认构造函数
		/// </summary>
		public PadRecordTransRules()
		{
		}
		/// <summary>
		/// 新增单条记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// A fresh data access is made on each call; the class has no fields, so no connection
			// is kept between calls.
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
          
			SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
			// Begin is called before the try, so the transaction covers both the serial-number
			// lookups and the insert below.
			m_SingleTran.Begin();
			try
			{     
				PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);				

				//考虑到添加多行的问题
				string strMaxSerialNo ;

				// Only rows in the Added state get a new key, and rows in any other state keep
				// their PADRECORDTRANSID. Each added row calls GetMaxSerialNo separately, on the
				// same data access, so a DataSet with three new rows makes three lookups.
				foreach (DataRow dr in entityData.Tables[0].Rows)
				{
					if(dr.RowState == DataRowState.Added)
					{
						strMaxSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(m_DataAccess,"E_PADRECORD_TRANS");
						dr["PADRECORDTRANSID"]	= strMaxSerialNo;
					}
				}

				// The keys are assigned first so that the DataSet handed to the DAO already
				// carries them.
				m_PadRecordDAO.insertEntity(entityData);
				
				m_SingleTran.Commit(); 
			}
			catch(Exception ex)
			{
				// Rolling back undoes any part of the insert already run on this connection; the
				// wrapped exception keeps ex as its inner exception.
				m_SingleTran.Rollback();
				
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				// Close runs on success and on failure alike.
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 修改单条记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
		  
			SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
            m_SingleTran.Begin();
			try
			{
                PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);
                // The DataSet goes to the DAO as it came in; this layer sets no keys for updates.
                m_PadRecordDAO.updateEntity(entityData);
				
                m_SingleTran.Commit();
			}
			catch(Exception ex)
			{
                m_SingleTran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 删除单条记录
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			SingleTransaction m_SingleTran = new SingleTransaction(m_DataAccess);
			m_SingleTran.Begin();	
			try
			{
				PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);
				// The DataSet is passed through unchanged inside the transaction.
				m_PadRecordDAO.deleteEntity(entityData);
                
				m_SingleTran.Commit();
			}
			catch(Exception ex)
			{
				m_SingleTran.Rollback();
                
				throw new LogonException(ex.Message,ex);
			}
			finally
			{				
				m_DataAccess.Close();
			}
		}
		/// <summary>
		/// 由关键字获取单条记录
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
				PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);
				// Reads open no transaction; finally still closes the connection after the return
				// value is taken.
				return m_PadRecordDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 由关键字获取单条记录
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
				PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);
				// Same as the object overload, but the whole ArrayList of key values goes to the
				// DAO.
				return m_PadRecordDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// 由住院号和时间获取单条记录
		/// </summary>
		public DataSet FindByInHosidInhostime(string inhosid, string inhostime)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
                PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);
				// The lookup by inpatient number and time is left entirely to the DAO.
				return m_PadRecordDAO.FindByInHosidInhostime(inhosid, inhostime);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

        /// <summary>
		/// 由住院号和时间转移住院收费医生
		/// </summary>
		public void TranInhosChargeDoc(string inhosid, string inhostime, string docUserid)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
                PadRecordTransDAO m_PadRecordDAO = new PadRecordTransDAO(m_DataAccess);
				// Runs without a SingleTransaction, so whatever the DAO writes here is not wrapped
				// in a transaction by this method.
				m_PadRecordDAO.TranInhosChargeDoc(inhosid, inhostime, docUserid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
        }

        /// <summary>
		/// 由住院号和时间更新主管医生
		/// </summary>
		public void TranEPadChargeDoc(string inhosid, string inhostime, string docOpterid)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			
			try
			{
                // Uses a different DAO from every other method in this class,
                // EPatientPadRecordDAO, and calls UpdateMainDoctor with the given operator id.
                EPatientPadRecordDAO m_PadRecordDAO = new EPatientPadRecordDAO(m_DataAccess);
                m_PadRecordDAO.UpdateMainDoctor(inhosid, inhostime, docOpterid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message ,ex);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
	}
}
