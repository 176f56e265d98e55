/*
 * Gives the triage and queue layer one entry point per queue operation, each wrapping a single
 * call on the scheduling DAO. Every method opens its own data access, builds the DAO objects on it
 * and closes the connection in a finally block. Plain reads and the two key-based updates run with
 * no transaction. Insert, update, delete, SetExamine and UpdateQUEUEID run inside one transaction
 * that commits on success and rolls back on failure. SetExamine and UpdateQUEUEID also write
 * through the user or register-info DAO on the same connection, so those writes commit together
 * with the schedule writes. Failures are rethrown as LogonException in some methods and as plain
 * Exception in others.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

using Sylatro.Data;
using EntityDAO.His.Disjoin;
using EntityDAO.His.Common;
using EntityDAO.His.Register;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Disjoin
{
	public class SchedulRules
	{
		public SchedulRules()
		{

		}
		#region 增删改

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity (DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// The transaction is bound to this call's data access, so the DAO writes made through
			// that access are covered by Commit and Rollback.
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				schedulDAO.insertEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				// Callers see a LogonException built from the original message, with the original
				// exception attached as the inner exception.
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				schedulDAO.updateEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}

		}
		
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				schedulDAO.deleteEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		#endregion
		
		#region FindByPrimaryKey

		/// <summary>
		/// 根据关键字查找
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据关键字查找
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		/// <summary>
		/// 按诊室查询队列
		/// </summary>
		/// <param name="OfficeID"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		public DataSet ByOfficeQueryQueue(string OfficeID,DateTime dt)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// The two-argument overload passes the office and date through unchanged; any
				// trimming of the time part is left to the DAO.
				return schedulDAO.ByOfficeQueryQueue(OfficeID,dt);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 高级分诊台查询
		/// </summary>
		/// <param name="officeid"></param>
		/// <param name="queuedate"></param>
		/// <returns></returns>
		public DataSet ByOfficeQueryQueueByAdvantage(string officeid,DateTime queuedate)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.ByOfficeQueryQueueByAdvantage(officeid,queuedate);
			}
			catch(Exception er)
			{
				// Unlike the LogonException methods above, this method wraps the failure in a
				// plain Exception, so a handler that catches only LogonException will not see it.
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按诊室查询队列+检查名
		/// </summary>
		/// <param name="OfficeID"></param>
		/// <param name="dt"></param>
		/// <param name="ExaminName"></param>
		/// <returns></returns>
		public DataSet ByOfficeQueryQueue(string OfficeID,DateTime dt,string ExaminName)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.ByOfficeQueryQueue(OfficeID,dt,ExaminName);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		///<summary>
		///按诊室查询未设置排序的排班队列
		/// </summary>
		/// <returns></returns>
		public DataSet ByOfficeQueryQueue()
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// This parameterless overload takes no office or date filter of its own and
				// returns whatever the DAO's parameterless query yields.
				return schedulDAO.ByOfficeQueryQueue();
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询患者信息
		/// </summary>
		/// <param name="PatientID"></param>
		/// <returns></returns>
		public DataSet QueryPatientInfo(string PatientID)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.QueryPatientInfo(PatientID);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询诊室等待病人数
		/// </summary>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet QueryOfficeAndPatient(string officeid)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);

				return schedulDAO.QueryOfficeAndPatient(officeid);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询诊室等待病人数
		/// </summary>
		/// <returns></returns>
		public DataSet QueryOfficeAndPatient()
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);

				return schedulDAO.QueryOfficeAndPatient();
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询当天挂号的病人
		/// </summary>
		/// <param name="Datetime"></param>
		/// <param name="mark"></param>
		/// <returns></returns>
		public DataSet QueryRegisterPatient(DateTime Datetime,bool mark)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// The bool overload and the string overload below take the same date but pass
				// different second arguments, so the compiler picks the overload from the type of
				// the second argument.
				return schedulDAO.QueryRegisterPatient(Datetime,mark);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 查询当天挂号的病人 
		/// </summary>
		/// <param name="Datetime"></param>
		/// <param name="OfficeID"></param>
		/// <returns></returns>
		public DataSet QueryRegisterPatient(DateTime Datetime,string OfficeID)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.QueryRegisterPatient(Datetime,OfficeID);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 叫下一号
		/// </summary>
		/// <param name="OfficeID"></param>
		/// <param name="QueueDoctorID"></param>
		/// <param name="CallDoctorID"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		public DataSet CallNext(string OfficeID,string QueueDoctorID,string CallDoctorID ,System.DateTime date)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// No transaction is opened here, so any writes the DAO makes while calling the
				// next patient are not covered by this method's commit or rollback.
				return schedulDAO.CallNext(OfficeID,QueueDoctorID,CallDoctorID,date);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 调整队列排序
		/// </summary>
		/// <param name="RegisterID"></param>
		/// <param name="type"></param>
		public int MovePosition(string RegisterID,string type,System.DateTime  dt,string Priority)
		{
			// The return value is the flag from the DAO move call, or 0 when no move call is made.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				int flag = 0;
				// The type argument must match one of the literal labels exactly; any other string
				// falls through the switch and the method returns 0.
				switch(type)
				{
					// dt.Date drops the time of day, so for example 14:35 on a given day is passed
					// on as midnight of that day.
					case "上移":flag = schedulDAO.MovePositionUp(RegisterID,dt.Date,Priority);
						break;

					case "下移":flag = schedulDAO.MovePositionDown(RegisterID,dt.Date,Priority);
						break;

					case "置顶": break;
						//因为置顶在前台实现

					case "置尾": break;
						//因为置尾在前台实现
				}
				
				// For the top and bottom cases, and for any unknown type, flag is still 0 here.
				return flag;
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		///<summary>
		///按诊断类型和诊室查询病人信息
		/// </summary>
		/// <param name="Diagnoseid"></param>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet FindPatientbyDiagnoseidAndOfficeid(string Diagnoseid, string officeid)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.FindPatientbyDiagnoseidAndOfficeid(Diagnoseid, officeid);
			}
			catch(Exception er)
			{
				// Both FindPatientbyDiagnoseidAndOfficeid overloads rethrow a plain Exception that
				// keeps the original as its inner exception.
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按诊断类型的病人查询 
		/// </summary>
		/// <param name="Diagnoseid"></param>
		/// <returns></returns>
		public DataSet FindPatientbyDiagnoseidAndOfficeid(string Diagnoseid)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.FindPatientbyDiagnoseidAndOfficeid(Diagnoseid);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按诊室、时间、医生查询排班队列
		/// </summary>
		/// <param name="OfficeID"></param>
		/// <param name="dt"></param>
		/// <param name="DoctorID"></param>
		/// <returns></returns>
		public DataSet ByOfficeQueryQueueDoctor(string OfficeID,DateTime dt,string DoctorID)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.ByOfficeQueryQueueDoctor(OfficeID,dt,DoctorID);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键更新记录
		/// </summary>
		/// <param name="keyValue"></param>
		/// <param name="values"></param>
		public void UpdatebyKey(string keyValue,System.Collections.Hashtable values)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// Without a transaction, the DAO's update takes effect on its own and this method
				// has nothing to roll back if it fails.
				schedulDAO.UpdatebyKey(keyValue,values);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 判断该号是否为最后一个号
		/// </summary>
		/// <param name="Coordinatorid"></param>
		/// <returns></returns>
		public DataSet  WhereCancelMark(string Coordinatorid)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.WhereCancelMark(Coordinatorid);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		///查询是否有未建档的病人的当天排班
		/// </summary>
		/// <param name="operatorID"></param>
		/// <returns></returns>
		public DataSet FindAllOperateSchedul(string operatorID,System.DateTime ConfigDays)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.FindAllOperateSchedul(operatorID,ConfigDays);

			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		///  更改当前排班的最后一号的检查项目及医生的检查项目
		/// </summary>
		/// <param name="officeID"></param>
		/// <param name="doctorID"></param>
		/// <param name="dateTime"></param>
		/// <param name="examineName"></param>
		public void SetExamine(string officeID,string doctorID,System.DateTime dateTime,string examineName)
		{
			// This empty DataSet is replaced by the query result before it is used.
			DataSet binDataSet=new DataSet();
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			// A single transaction covers both the schedule rows and the user record, so the
			// examine name changes in both tables or in neither.
			transaction.Begin();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// The queue is read through the same transaction-bound access that is used for the
				// writes below.
				binDataSet=schedulDAO.ByOfficeQueryQueueDoctor(officeID,dateTime,doctorID);
				// Tables[0] must exist; when it has no rows, the schedule update is skipped and
				// only the doctor's user record is changed.
				if (binDataSet.Tables[0].Rows.Count>0)
				{
					foreach(DataRow dr in binDataSet.Tables[0].Rows)
					{
						// Every returned row gets the same examine name, for example three queue
						// rows for the doctor that day all receive the new value.
						dr["EXAMINENAME"]=examineName;
					}
					// The edited rows are written back through the same DAO before the user update
					// runs.
					schedulDAO.updateEntity(binDataSet);
					
				}

				UsersDAO userdao=new UsersDAO(dataAccess);
				Hashtable ht =new Hashtable();
				// The hashtable maps a column name to its new value; here it holds the single pair
				// EXAMINENAME to the new examine name.
				ht.Add("EXAMINENAME",examineName);
				// doctorID serves as the key of the user record, so the doctor's own examine name
				// is set in the same transaction.
				userdao.UpdatebyKey(doctorID,ht);
				
  
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}		
		}
		/// <summary>
		/// 修改队列是否空诊为是
		/// </summary>
		/// <param name="coordinatorid"></param>
		/// <param name="callState"></param>
		public void Updatestate(string coordinatorid,string callState)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// The call runs with no transaction, so its write stands on its own.
				schedulDAO.Updatestate(coordinatorid,callState);
			}
			catch(Exception er)
			{
				// Only the message is carried into the new Exception; the original exception is
				// not attached as its inner exception.
				throw new Exception(er.Message);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 综合查询病人(内科)
		/// </summary>
		/// <param name="starttime"></param>
		/// <param name="endtime"></param>
		/// <param name="officeid"></param>
		/// <param name="doctorid"></param>
		/// <param name="contagion"></param>
		/// <returns></returns>
		public DataSet GetQueryInformation(System.DateTime starttime,System.DateTime endtime,string officeid,string doctorid,string contagion,int PagBegin,int PagEnd,bool isSickness)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO dao=new SchedulDAO(dataAccess);
				// The paging bounds PagBegin and PagEnd and the isSickness flag are passed through
				// unchanged; this layer does no range checks on them.
				return dao.GetQueryInformation(starttime,endtime,officeid,doctorid,contagion,PagBegin,PagEnd,isSickness);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message, er);
			}
			finally
			{
				dataAccess.Close();
			}
			
		}

		/// <summary>
		/// 综合查询病人(外科)
		/// </summary>
		/// <param name="starttime"></param>
		/// <param name="endtime"></param>
		/// <param name="officeid"></param>
		/// <param name="doctorid"></param>
		/// <param name="BESPEAKMODE"></param>
		/// <param name="contagion"></param>
		/// <param name="isBalacned"></param>
		/// <param name="isSickness"></param>
		/// <returns></returns>
		public DataSet GetQueryInformationEm(System.DateTime starttime,System.DateTime endtime,string officeid,string doctorid,string  BESPEAKMODE,string contagion,int PagBegin,int PageEnd,bool isBalacned,bool isSickness)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO dao=new SchedulDAO(dataAccess);
				// The surgical variant adds the booking mode and the balanced flag, passing all
				// ten arguments to the DAO in the same order.
				return dao.GetQueryInformationEm(starttime,endtime,officeid,doctorid,BESPEAKMODE,contagion,PagBegin,PageEnd,isBalacned,isSickness);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message, er);
			}
			finally
			{
				dataAccess.Close();
			}
			
		}

		/// <summary>
		/// 按挂号id查找病人初始跟踪单号
		/// </summary>
		/// <param name="Register"></param>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet FindPatientbyRegisterAndOfficeid(string Register,string officeid)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO dao=new SchedulDAO(dataAccess);
				return dao.FindPatientbyRegisterAndOfficeid(Register,officeid);
				
			}
			catch(Exception er)
			{
				throw new Exception(er.Message, er);
			}
			finally
			{
				dataAccess.Close();
			}
			
		}
		/// <summary>
		/// 更新队号，跟踪单号及挂号表
		/// </summary>
		/// <param name="entityData"></param>
		/// <param name="schedultype"></param>
		public DataSet UpdateQUEUEID(DataSet entityData, string schedultype)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			// The register-info update and the queue-number update share this transaction, so a
			// failure in either one undoes both.
			transaction.Begin();
			try
			{
				SchedulDAO dao=new SchedulDAO(dataAccess);
				// Only a schedule type other than the literal "复诊" triggers the register-info
				// update; for that literal type only the queue numbers are updated.
				if(schedultype!="复诊")
				{
					RegisterInfoDAO infodao=new RegisterInfoDAO(dataAccess);
					// The REGISTERID and DOCTORID values are read from the first row of the first
					// table, so an empty table throws here and the transaction is rolled back.
					infodao.UpdateRegisterInfo(entityData.Tables[0].Rows[0]["REGISTERID"].ToString(),entityData.Tables[0].Rows[0]["DOCTORID"].ToString());
				}
				// The DataSet the DAO returns is held until after Commit, so a caller receives it
				// only once the writes have been committed.
				DataSet ds= dao.UpdateQUEUEID(entityData,schedultype);
				transaction.Commit();
				return ds;
			}
			catch(Exception er)
			{
				transaction.Rollback();
				// This rethrow keeps the original exception as its inner exception, after the
				// rollback.
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}		
		}
		/// <summary>
		/// 查询队列最后一号的号码
		/// </summary>
		/// <param name="officeid"></param>
		/// <param name="doctorid"></param>
		/// <param name="schedultype"></param>
		/// <param name="date"></param>
		/// <returns></returns>
		public int GetweitP_sql(string officeid,string doctorid,string schedultype, DateTime date,string workType)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO dao=new SchedulDAO(dataAccess);
				// The int from the DAO is returned unchanged; no transaction is opened for this
				// read.
				return dao.GetweitP_sql(officeid,doctorid,schedultype,date,workType);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message, er);
			}
			finally
			{
				dataAccess.Close();
			}	
		}
		/// <summary>
		/// 按诊断类型和病人名查询病人的队列信息
		/// </summary>
		/// <param name="Diagnoseid"></param>
		/// <param name="PName"></param>
		/// <returns></returns>
		public DataSet FindPatientbyDiagnoseidAndName(string Diagnoseid,string PName)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				return schedulDAO.FindPatientbyDiagnoseidAndName(Diagnoseid,PName);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
			
		}

		/// <summary>
		/// 按医生ID查找排班队列
		/// </summary>
		/// <param name="_DoctorID"></param>
		/// <param name="_EXECDATE"></param>
		/// <returns></returns>
		public DataSet GetSchedulInfoByDoctorID(string _DoctorID,System.DateTime _EXECDATE)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SchedulDAO schedulDAO=new SchedulDAO(dataAccess);
				// The execution date is passed through with its time part intact; any reduction to
				// the whole day is left to the DAO.
				return schedulDAO.GetSchedulInfoByDoctorID(_DoctorID,_EXECDATE);
			}
			catch(Exception er)
			{
				throw new Exception(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
