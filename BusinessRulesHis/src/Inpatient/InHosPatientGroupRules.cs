/*
 * Exposes inpatient grouping operations (insert, update, delete, lookups, reports and membership
 * checks) by passing each call straight to InHosPatientGroupDAO, with IsGroup also consulting
 * InHosRecordDAO and OfficeGroupDAO. Every public method opens its own connection from
 * DataAccessFactory, builds the DAOs on that connection and closes it in a finally block, so no
 * connection or state is shared between calls. The three write methods also wrap the DAO call in a
 * SingleTransaction that is committed on success and rolled back on failure. Every caught
 * exception is rethrown as LogonException, with the original kept as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;

namespace BusinessRules.His.Inpatient
{	
	/// <summary>
	/// 执行病人分组业务规则
	/// </summary>
	public class InHosPatientGroupRules{
		/// <summary>
		/// Holds no fields, so one instance can serve any number of calls, and calls do not depend
		/// on one another's order.
		/// </summary>
		public InHosPatientGroupRules(){
		}
		
		#region 增删改
		/// <summary>
		/// The transaction is created on the connection only after it is opened, and the DAO
		/// receives that same connection. Commit runs only if the DAO call returns normally.
		/// </summary>
		public void insertEntity(DataSet entityData){
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();
			
			try{
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				dao.insertEntity(entityData);
				st.Commit();
			}catch(Exception ex){		
				// Rollback comes before the rethrow so a failed insert leaves nothing committed.
				// The finally block then closes the connection whether the transaction was
				// committed or rolled back.
				st.Rollback();
				// Callers see a LogonException for any failure here, including database errors.
				// The message is copied from the original, and the original is kept as the inner
				// exception.
				throw new LogonException(ex.Message, ex);
			}finally{
				data.Close();
			}					
		}
		
		/// <summary>
		/// Follows the same open, begin, commit or roll back, and close sequence as insertEntity,
		/// differing only in the DAO method called.
		/// </summary>
		public void updateEntity(DataSet entityData){
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();
			
			try{
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				dao.updateEntity(entityData);
				st.Commit();
			}catch(Exception ex){		
				st.Rollback();
				throw new LogonException(ex.Message, ex);
			}finally{
				data.Close();
			}					
		}
		
		/// <summary>
		/// Follows the same transactional sequence as insertEntity and updateEntity.
		/// </summary>
		public void deleteEntity(DataSet entityData){
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();
			
			try{
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				dao.deleteEntity(entityData);
				st.Commit();
			}catch(Exception ex){		
				st.Rollback();
				throw new LogonException(ex.Message, ex);
			}finally{
				data.Close();
			}					
		}
		#endregion	
		
		#region 查找
		/// <summary>
		/// Reads run without a transaction. The returned DataSet is produced before the finally
		/// block closes the connection.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Object strKeyValue){        
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try{
				InHosPatientGroupDAO dao= new InHosPatientGroupDAO(data);
				return  dao.FindByPrimaryKey(strKeyValue);   
			}catch(Exception ex){
				throw new LogonException(ex.Message,ex);
			}finally{
				data.Close();
			}
		}
		
		/// <summary>
		/// Overload resolution uses the static type. An ArrayList held in a variable typed as
		/// object goes to the object overload above, not to this one.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue){        
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try{
				InHosPatientGroupDAO dao= new InHosPatientGroupDAO(data);
				return  dao.FindByPrimaryKey(KeyValue);   
			}catch(Exception ex){
				throw new LogonException(ex.Message,ex);
			}finally{
				data.Close();
			}
		}


		/// <summary>
		/// 查询某一科室所有并未加入组的病人，按床位号进行排序
		/// </summary>
		/// <param name="strOfficeid"></param>
		/// <returns></returns>
		public DataSet FindAllThisOficePatientNotInGroupByOfficeid(string strOfficeid)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DataSet result =new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindAllThisOficePatientNotInGroupByOfficeid(strOfficeid);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
	
		}

		
		/// <summary>
		/// 查询某一科室所有属于组里的病人，按组排序
		/// </summary>
		/// <param name="strOfficeid"></param>
		/// <returns></returns>
		public DataSet FindAllPatientInPatientGroupByOfficeid(string strOfficeid)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DataSet result =new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindAllPatientInPatientGroupByOfficeid(strOfficeid);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}


		/// <summary>
		/// 查询某一组内的病人
		/// </summary>
		/// <param name="strGroupid"></param>
		/// <returns></returns>
		public DataSet FindAllPatientInPatientGroupByOfficeid(string strOfficeid,string strGroupid)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DataSet result =new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindAllPatientInPatientGroupByOfficeid(strOfficeid,strGroupid);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查询已设分组人员
		/// </summary>
		/// <returns></returns>
		public DataSet FindInGroupNamesForThisOffice(string strOfficeid,string strInHosid,string strCurrentInhosMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DataSet result =new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindInGroupNamesForThisOffice(strOfficeid,strInHosid,strCurrentInhosMark);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Passes the five string filters to the DAO unchanged and in the same order, so argument
		/// order must match the DAO signature.
		/// </summary>
		public DataSet FindDelInGroupForThisOffice(string strOfficeid,string strGroupId,string strInhosid,string strCurrentInhosMark,string strOutGroupDate)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				DataSet result =new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindDelInGroupForThisOffice(strOfficeid,strGroupId,strInhosid,strCurrentInhosMark,strOutGroupDate);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 查询某一科室的某一组是否出现了无法设置组别的病人
		/// </summary>
		/// <returns></returns>
		public bool FindOneGroupPatientInPatientGroupIsNull(string strOfficeid,string  strGroupId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				// The DAO's boolean is returned as is, with no extra check at this layer.
				return dao.FindOneGroupPatientInPatientGroupIsNull(strOfficeid,strGroupId);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 组统计
		/// </summary>
		/// <param name="strOfficeid"></param>
		/// <param name="strGroupId"></param>
		/// <param name="strStartDate"></param>
		/// <param name="strEndDate"></param>
		/// <returns></returns>
		public DataSet FindOfficeGroupReport(string strOfficeid,string strGroupId,string strStartDate,string strEndDate)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try
			{
				DataSet result=new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindOfficeGroupReport(strOfficeid,strGroupId,strStartDate,strEndDate);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}


		/// <summary>
		/// 科室统计
		/// </summary>
		/// <param name="strOfficeid"></param>
		/// <param name="strStartDate"></param>
		/// <param name="strEndDate"></param>
		/// <returns></returns>
		public DataSet FindOfficeGroupReport(string strOfficeid,string strStartDate,string strEndDate)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try
			{
				DataSet result=new DataSet();
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				result = dao.FindOfficeGroupReport(strOfficeid,strStartDate,strEndDate);
				return result; 
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		#endregion

		/// <summary>
		/// The patient's office is found first. If that office has no rows in the office group
		/// table, the result is true without consulting patient groups. For example, a patient in
		/// an office with no group setup gets true, while one in an office that has groups gets
		/// whatever dao.IsGroup returns.
		/// </summary>
		public bool IsGroup(string inHosID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try
			{
				DataSet dsOffice = new DataSet();//科室
				DataSet dsPatient = new DataSet();//病人
				InHosRecordDAO inHosRecordDao = new InHosRecordDAO(data);
				// All three DAOs share this one connection without a transaction, so the reads are
				// independent queries.
				dsPatient = inHosRecordDao.FindInHosNonAccountBalancePatientInfo(inHosID);
				OfficeGroupDAO officeGroupDao = new OfficeGroupDAO(data);
				// Reads INHOSOFFICEID from the first row of the first table. An empty patient
				// result makes Rows[0] throw, and that surfaces as a LogonException through the
				// catch below.
				dsOffice= officeGroupDao.FindOfficeGroup(dsPatient.Tables[0].Rows[0]["INHOSOFFICEID"].ToString());
				if(dsOffice.Tables[0].Rows.Count > 0)
				{
					InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
					return dao.IsGroup(inHosID);
				}
				else
				{
					// When the office has no group configuration, the patient counts as grouped.
					return true;
				}
            }
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 病人是否属于某一个组
		/// </summary>
		/// <param name="inHosID">病人住院号</param>
		/// <returns>true:是,false:不是</returns>
		public bool IsInHosPatientGroup(string inHosID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try
			{
				
				InHosPatientGroupDAO dao = new InHosPatientGroupDAO(data);
				return dao.IsGroup(inHosID);
				
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
	
	}
}
