/*
 * Exposes scheduling and queue operations by handing each request to a new SchedulRules object and
 * returning its result unchanged. The class has no fields, so nothing carries over between calls
 * and no call order is needed. Every method catches any exception and throws a new one that holds
 * the original message, with the original as inner exception. The methods up to MovePosition use
 * LogonException, except ByOfficeQueryQueueByAdvantage. That one and every method from
 * FindPatientbyDiagnoseidAndOfficeid onward use plain Exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules;
using BusinessRules.His.Disjoin;
namespace BusinessFacade.His.Disjoin
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets code in another application domain call this object
	/// through a proxy, so each call runs where the instance lives instead of on a copy.
	/// </summary>
	public class SchedulFacade: System.MarshalByRefObject
	{
 
		#region Constructor

		public SchedulFacade()
		{
		}



		#endregion
 
		#region Methods

		#region Insert,Update,Delete Methods

		/// <summary>
		/// 插入一个实体
		/// </summary>
		/// <param name="entityData">要插入的实体</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				
				// A rules object is built per call and dropped afterwards, which is why the facade
				// needs no constructor setup or stored state.
				SchedulRules rule = new SchedulRules();
				//插入这个实体	
				rule.insertEntity(entityData);
			}
			catch (Exception errWhy)
			{
				// Wrapping keeps the root cause reachable through InnerException; callers that
				// catch LogonException receive failures from insert, update and delete alike.
				throw new LogonException( errWhy.Message, errWhy);;
			}
		}

		/// <summary>
		/// 更新一个实体
		/// </summary>
		/// <param name="entityData">要更新的实体</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				
				SchedulRules rule = new SchedulRules();
				//更新这个实体
				rule.updateEntity(entityData);
			}
			catch (Exception errWhy)
			{  
				throw new LogonException( errWhy.Message, errWhy);;
			}
		}

		/// <summary>
		/// 删除一个实体
		/// </summary>
		/// <param name="entityData">要删除的实体</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SchedulRules rule = new SchedulRules();
				//删除这个实体
				rule.deleteEntity(entityData);
			}
			catch (Exception errWhy)
			{   
				throw new LogonException( errWhy.Message, errWhy);;
			}
		}

		#endregion

		#region Retrieve Methods

		/// <summary>
		///用主键的内容返回这个实体
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Any argument whose compile-time type is not ArrayList binds to this overload,
			// including a single key value of any type.
			try
			{
				SchedulRules ruleSchedul = new SchedulRules();
				return ruleSchedul.FindByPrimaryKey(strKeyValue); 
 
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		/// <summary>
		/// 用主键的数组返回一个实体的数据集
		/// </summary>
		/// <param name="KeyValue">主键的值</param>
		/// <returns>符合这个主键值实体的数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// C# picks this overload over the object one whenever the argument's compile-time type
			// is ArrayList, since the more specific parameter wins; an ArrayList held in an object
			// variable goes to the other overload instead.
			try
			{
				SchedulRules rule = new	SchedulRules();
				return rule.FindByPrimaryKey(KeyValue);
 
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}
		#endregion
		/// <summary>
		/// There are three ByOfficeQueryQueue overloads (office and date; office, date and
		/// ExaminName; no arguments), and each passes its arguments unchanged to the SchedulRules
		/// overload with the same parameters.
		/// </summary>
		public DataSet ByOfficeQueryQueue(string OfficeID, DateTime dt)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.ByOfficeQueryQueue(OfficeID,dt);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		public DataSet ByOfficeQueryQueueByAdvantage(string officeid,DateTime queuedate)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.ByOfficeQueryQueueByAdvantage(officeid,queuedate);
			}
			catch(Exception ex)
			{
				// Unlike the ByOfficeQueryQueue overloads, this one rethrows plain Exception, so a
				// handler catching only LogonException does not see its failures.
				throw new Exception( ex.Message, ex);
			}
		}

		public DataSet ByOfficeQueryQueue(string OfficeID, DateTime dt, string ExaminName)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.ByOfficeQueryQueue(OfficeID,dt,ExaminName);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		public DataSet ByOfficeQueryQueueDoctor(string OfficeID, DateTime dt,string DoctorID)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.ByOfficeQueryQueueDoctor(OfficeID,dt,DoctorID);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		/// <summary>
		/// No office or date is passed, so whatever filtering applies is decided inside
		/// SchedulRules.
		/// </summary>
		public DataSet ByOfficeQueryQueue()
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.ByOfficeQueryQueue();
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}
		public DataSet QueryPatientInfo(string PatientID)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.QueryPatientInfo(PatientID);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		public DataSet QueryOfficeAndPatient()
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.QueryOfficeAndPatient();
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		public DataSet QueryOfficeAndPatient(string officeid)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.QueryOfficeAndPatient(officeid);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		public DataSet QueryRegisterPatient(DateTime Datatime, bool mark)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.QueryRegisterPatient(Datatime,mark);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		/// <summary>
		/// Overload choice rests on the second argument: a bool goes to the other version and a
		/// string comes here; a null literal also lands here, since null converts to string but not
		/// to bool.
		/// </summary>
		public DataSet QueryRegisterPatient(DateTime Datatime, String OfficeID)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.QueryRegisterPatient(Datatime,OfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}
		
		/// <summary>
		/// QueueDoctorID and CallDoctorID are both strings passed in this order, so swapping them
		/// at a call site still compiles and changes which ID plays which role.
		/// </summary>
		public DataSet CallNext(string OfficeID, string QueueDoctorID, string CallDoctorID, DateTime date)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.CallNext(OfficeID,QueueDoctorID,CallDoctorID, date);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		/// <summary>
		/// Returns the int from SchedulRules unchanged; RegisterID, type and Priority are all
		/// strings, so the compiler does not check their order.
		/// </summary>
		public int MovePosition(string RegisterID, string type, DateTime dt, string Priority)
		{
			try
			{
				SchedulRules rule		=	new SchedulRules();
				return rule.MovePosition(RegisterID, type, dt, Priority);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		public DataSet FindPatientbyDiagnoseidAndOfficeid(String Diagnoseid,String officeid)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.FindPatientbyDiagnoseidAndOfficeid(Diagnoseid,officeid);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);
			}
		}

		/// <summary>
		/// This overload takes only Diagnoseid and forwards no office ID, despite sharing its name
		/// with the two-argument version.
		/// </summary>
		public DataSet FindPatientbyDiagnoseidAndOfficeid(string Diagnoseid)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.FindPatientbyDiagnoseidAndOfficeid(Diagnoseid);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键更新一个实体
		/// </summary>
		public void UpdatebyKey(string keyValue, Hashtable values)
		{
			// The caller's Hashtable instance is handed on as is; this facade neither reads,
			// copies nor checks its contents.
			try
			{
				SchedulRules rule		=	new SchedulRules();
				rule.UpdatebyKey(keyValue,values);
			}
			catch (Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}
		public DataSet WhereCancelMark(string Coordinatorid)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.WhereCancelMark(Coordinatorid);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}

		public DataSet FindAllOperateSchedul(string operatorID, DateTime ConfigDays)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.FindAllOperateSchedul(operatorID, ConfigDays);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}

		/// <summary>
		/// 更新呼叫状态
		/// </summary>
		public void Updatestate(string coordinatorid,string callState)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				rule.Updatestate(coordinatorid,callState);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}

		public void SetExamine(string officeID, string doctorID, DateTime dateTime, string examineName)
		{
			// SetExamine returns nothing, so the only sign of failure is the rethrown Exception.
			try
			{
				SchedulRules rule=new SchedulRules();
				rule.SetExamine(officeID, doctorID, dateTime, examineName);

			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}

		public DataSet GetQueryInformation(DateTime starttime, DateTime endtime, string officeid, string doctorid, string contagion, int PagBegin, int PagEnd, bool isSickness)
		{
			// Paging bounds go through without any range check here; for example, PagBegin 20 with
			// PagEnd 10 reaches SchedulRules exactly as given.
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.GetQueryInformation(starttime,endtime, officeid, doctorid, contagion, PagBegin, PagEnd, isSickness);

			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}


		public DataSet GetQueryInformationEm(DateTime starttime, DateTime endtime, string officeid, string doctorid,string BESPEAKMODE, string contagion, int PagBegin, int PageEnd,bool isBalacned, bool isSickness)
		{
			// Ten arguments are forwarded in declaration order: BESPEAKMODE sits between doctorid
			// and contagion, and isBalacned comes before isSickness; swapping those two adjacent
			// bools compiles without warning.
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.GetQueryInformationEm(starttime,endtime, officeid, doctorid,BESPEAKMODE,contagion, PagBegin, PageEnd,isBalacned, isSickness);

			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);;
			}
		}

		public DataSet FindPatientbyRegisterAndOfficeid(string Register,String officeid)
		{
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.FindPatientbyRegisterAndOfficeid(Register,officeid);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);
			}
		}

		public DataSet UpdateQUEUEID(DataSet entityData ,string schedultype)
		{
			// Returns the DataSet that SchedulRules gives back, with schedultype forwarded
			// unchanged alongside entityData.
			try
			{
				
				SchedulRules rule = new SchedulRules();
				//更新这个实体
				return rule.UpdateQUEUEID(entityData,schedultype);
			}
			catch (Exception errWhy)
			{  
				throw new Exception( errWhy.Message, errWhy);;
			}
		}

		public int GetweitP_sql(string officeid,string doctorid,string schedultype, DateTime date, string workType)
		{
			// The int result comes straight from SchedulRules; five arguments, four of them
			// strings, are forwarded in declaration order.
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.GetweitP_sql(officeid,doctorid,schedultype,date, workType);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);
			}
		}

		public DataSet FindPatientbyDiagnoseidAndName(string Diagnoseid,string PName)
		{
			try
			{
				
				SchedulRules rule=new SchedulRules();
				return rule.FindPatientbyDiagnoseidAndName(Diagnoseid,PName);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);
			}
		}
		
		public DataSet GetSchedulInfoByDoctorID( String _DoctorID, DateTime _EXECDATE )
		{
			// Both parameters are forwarded unchanged; a default DateTime for _EXECDATE is passed
			// on as is, not treated as missing here.
			try
			{
				SchedulRules rule=new SchedulRules();
				return rule.GetSchedulInfoByDoctorID(_DoctorID, _EXECDATE);
			}
			catch(Exception ex)
			{
				throw new Exception( ex.Message, ex);
			}
		}

		#endregion
	}
}
