/*
 * Runs PatientInfoHang operations through PatientInfoHangDAO on a per-call IDataAccess that is
 * opened first and closed in finally. Inserts, updates and deletes run inside a SingleTransaction
 * that commits or rolls back. Lookups by key, SetFullPatientInfoData and both GetHangList
 * overloads read without a transaction. GetHangList turns a day count given as a string into a
 * start date: today's midnight moved back that many days, which is then passed to the DAO. All
 * failures, including a day count that does not parse, reach the caller as LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using BusinessRules.His;
using IBusinessRules.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// 实现PatientInfoHang表对象的所有DataBase访问操作
	/// </summary>
	public class PatientInfoHangRules
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public PatientInfoHangRules() {}

		/// <summary>
		/// Table PatientInfoHang 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "PatientInfoHang".</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			// The transaction shares the data-access object that the DAO receives, so Commit or
			// Rollback below settles the insert.
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try
			{
				PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
				dao.insertEntity(entityData);
				// Commit is inside the try, so a failing commit is also rolled back and rethrown.
				st.Commit();
			} 
			catch(Exception ex) 
			{
				st.Rollback();
				// The original exception is kept as the inner exception of the LogonException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table PatientInfoHang 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "PatientInfoHang".</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
				// Same open, begin, commit-or-rollback and close sequence as insertEntity, with
				// the DAO's updateEntity.
				dao.updateEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table PatientInfoHang 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
		/// </summary>
		/// <param name="entityData">An DataSet of "PatientInfoHang".</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			SingleTransaction st=new SingleTransaction(da);
			st.Begin();
			try 
			{
				PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
				// Deletes use the same transactional wrapper, so a failed delete is rolled back
				// before the rethrow.
				dao.deleteEntity(entityData);
				st.Commit();
			} 
			catch(Exception ex) 
			{
				st.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// Table PatientInfoHang 按主键主键查询对象的实现方法	 
		/// </summary>
		/// <param name="strKeyValue"> object of key value</param>
		/// <returns>An DataSet of "PatientInfoHang".</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
				// Reads open no transaction. The DataSet is built before the finally closes the
				// connection and stays usable afterwards.
				return dao.FindByPrimaryKey(strKeyValue); 
			} 
			catch(Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}

		/// <summary>
		/// 根据复合键查询表PatientInfoHang记录方法
		/// </summary>
		/// <param name="KeyValue">An ArrayList include some "PatientInfoHang" values of key.</param>
		/// <returns>An DataSet of "PatientInfoHang".</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();	
			try 
			{
				PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
				// An argument typed as ArrayList selects this overload; the list goes to the DAO
				// unchanged.
				return dao.FindByPrimaryKey(KeyValue); 
			} 
			catch(Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			} 
			finally 
			{
				da.Close();
			}
		}
		

		/// <summary>
		/// 根据HangId获取挂号患者的信息
		/// </summary>
		/// <param name="hangId">病人唯一标识(挂号编码)</param>
        /// <returns>患者的信息 DateSet数据集</returns>
        public DataSet SetFullPatientInfoData(string hangId)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
                // Runs without a transaction and returns the DAO's DataSet for the given hangId.
                // hangId is not checked here.
                return dao.SetFullPatientInfoData(hangId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
		/// <summary>
		/// 取得挂号患者列表(从今天起N天内的挂号信息)
		/// </summary>
		/// <param name="Days">往前推的天数</param>
        /// <returns>患者列表 DateSet数据集</returns>
        public DataSet GetHangList(string Days)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
                // Days is parsed with Convert.ToInt32 and subtracted from DateTime.Today, the
                // local date at midnight. "3" gives midnight three days before today, "0" or null
                // gives today's midnight, and "-2" gives a date two days ahead. Text that is not
                // an integer throws FormatException inside the try, so it comes back as
                // LogonException and the connection still closes.
                return dao.GetHangList(System.DateTime.Today.AddDays(-Convert.ToInt32(Days)));
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 取得挂号患者列表(从今天起N天内的挂号信息，根据挂号人员进行分类)
        /// </summary>
        /// <param name="Days">往前推的天数</param>
        /// <param name="OperatorID">挂号人员</param>
        /// <returns>患者列表 DateSet数据集</returns>
        public DataSet GetHangList(string Days, string OperatorID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                PatientInfoHangDAO dao = new PatientInfoHangDAO(da);
                // Uses the same start-date rule as the single-argument overload. OperatorID is
                // passed to the DAO unchanged alongside the date.
                return dao.GetHangList(System.DateTime.Today.AddDays(-Convert.ToInt32(Days)),OperatorID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection closes after the list is read or after a parse or query failure.
                da.Close();
            }
        }
	}
}
