/*
 * Forwards pharmacy dispensing work from a remotable facade to DiagSendLeechdomRules: inserts,
 * updates, deletes, resends, returns and many queries. Every public method follows one path: it
 * creates a new rules object, calls the rules method of the same name with the arguments in the
 * same order, and returns that result unchanged. The class holds no fields, so calls share no
 * state and may come in any order. Any exception on that path, construction included, is rethrown
 * as a LogonException with the same message and the original kept as its inner exception, so
 * callers only ever catch one exception type from this class.
 */
using System;
using System.Data;
using BusinessRules.His.Pharmacy;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// Deriving from MarshalByRefObject means a remoting client receives a proxy, and each call
	/// runs in the domain where the instance lives. The DataSet arguments and results cross that
	/// boundary by value, as serialized copies.
	/// </summary>
	public class DiagSendLeechdomFacade:MarshalByRefObject
	{
		/// <summary>
		/// There is nothing to set up, because each method builds its own rules object for the
		/// length of one call.
		/// </summary>
		public DiagSendLeechdomFacade()
		{
		}

		/// <summary>
		/// Returns the int produced by the rules insert unchanged; what that number means is
		/// decided there. A failed insert throws rather than returning a value.
		/// </summary>
		public int insertEntity(System.Data.DataSet entityData) 
		{
			// The rules constructor runs inside the try, so an exception from it is wrapped the
			// same way as one from the insert.
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				return diagSendLeechdomRules.insertEntity(entityData);
			}
			catch( Exception exp )
			{
				// The new exception keeps exp.Message as its message and exp as its
				// InnerException. Callers that must tell failures apart by their original type
				// have to look at InnerException.
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// This method returns nothing, so success shows only as a return without an exception. The
		/// DataSet is handed over as received, with no check here for null or empty tables.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				diagSendLeechdomRules.updateEntity(entityData);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// Works like updateEntity: the rows to delete travel inside the DataSet, and this layer
		/// neither filters nor validates them.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				diagSendLeechdomRules.deleteEntity(entityData);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// The overload is chosen by the argument's static type. A key typed as object lands here
		/// even when it holds an ArrayList at run time.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				return diagSendLeechdomRules.FindByPrimaryKey(strKeyValue);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
 
		/// <summary>
		/// An argument whose static type is ArrayList binds to this overload. A list key therefore
		/// has to be passed with that type to reach the rules method that takes an ArrayList.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				return diagSendLeechdomRules.FindByPrimaryKey(KeyValue);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}
		/// <summary>
		/// 保存门诊发药中间寄存表中中草药记录信息
		/// </summary>
		/// <param name="dsClinicLeechdomRecord"></param>
		/// <param name="operateTime"> 操作时间</param>
		/// <param name="operatorId">操作人ID</param>
		/// <returns></returns>
		public System.Data.DataSet insertSendLeeEntity(System.Data.DataSet dsClinicLeechdomRecord, 
			DateTime operateTime, string operatorId) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// operateTime and operatorId are passed along with the records. The time comes
				// from the caller rather than from a clock read here, so any time the rules layer
				// uses is the caller's value.
				return diagSendLeechdomRules.insertSendLeeEntity(dsClinicLeechdomRecord,
					operateTime, operatorId);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		///重发中间寄存表中的记录信息
		/// </summary>
		/// <param name="detailId">明细ID</param> 
		/// <param name="operatorId">操作人ID</param>
		public void ReturnLeechdomResend(string detailId,string operatorId) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				 // The call returns nothing, so a caller learns of a failed resend only through
				 // the wrapped exception.
				 diagSendLeechdomRules.ReturnLeechdomResend(detailId, operatorId);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}
		/// <summary>
		/// 通过明细ID查找保存在中间寄存表中的发药记录 
		/// </summary>
		/// <param name="DetailID">处方明细ID</param>
		public System.Data.DataSet QueryMedicinInfoByDetailID(string DetailID) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// DetailID is forwarded without trimming or a null check. Empty or null values
				// reach the rules query exactly as given.
				return diagSendLeechdomRules.QueryMedicinInfoByDetailID( DetailID ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		 
		}
		/// <summary>
		/// 输出药品
		/// </summary>
		public System.Data.DataSet QueryMedicinInfo() 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Takes no arguments. The whole result set comes from the rules layer, and nothing
				// here filters it.
				return diagSendLeechdomRules.QueryMedicinInfo() ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		 
		}
		/// <summary>
		/// 执行药品退药操作
		/// </summary>
		public int ReturnMedicine(System.Data.DataSet ecipeMedicineData, string strOP, DateTime operateTime) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The int from the rules return operation is passed back as it is. The DataSet,
				// strOP and operateTime are forwarded in that order.
				return diagSendLeechdomRules.ReturnMedicine(ecipeMedicineData, strOP, operateTime) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		 
		}
		/// <summary>
		/// 退药列表
		/// </summary>
		public System.Data.DataSet FindReturnLeechdomInfo(string operatorOfficeId ) 
		{ 
			try
			{  
				// FindReturnLeechdomInfo has four overloads in this class: (string), (string,
				// string), (string, DateTime, DateTime) and (string, string, string, string). The
				// compiler picks one by argument count and types, and each forwards to the rules
				// overload of the same shape.
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				return diagSendLeechdomRules.FindReturnLeechdomInfo(  operatorOfficeId  ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}

		/// <summary>
		/// 退药列表
		/// </summary>
		/// <returns>返回根据明细账号信息获取中药退药列表</returns>
		public System.Data.DataSet FindReturnLeechdomInfo(string DetailAccountID,string operatorOfficeId ) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// DetailAccountID comes first and operatorOfficeId second, matching the rules
				// overload. Two strings swapped by a caller would still compile.
				return diagSendLeechdomRules.FindReturnLeechdomInfo(  DetailAccountID , operatorOfficeId ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}

		/// <summary>
		/// 找出返回打印中草药发药清单时所需的信息
		/// </summary>
		/// <returns>返回发药单打印数据</returns>
		public System.Data.DataSet GetDiagnosePrintData(string DetailAccountId) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Takes the same single argument as GetDiagnosePrintDataJY below. The two methods
				// differ only in which rules method they call.
				return diagSendLeechdomRules.GetDiagnosePrintData(  DetailAccountId ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}

		/// <summary>
		/// 找出返回打印中草药发药清单时所需的信息
		/// </summary>
		/// <returns>返回发药单打印数据</returns>
		public System.Data.DataSet GetDiagnosePrintDataJY(string DetailAccountId) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The print data comes entirely from GetDiagnosePrintDataJY in the rules layer;
				// nothing is added or reshaped here.
				return diagSendLeechdomRules.GetDiagnosePrintDataJY(  DetailAccountId ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}

		/// <summary>
		/// 获取一个诊断号的发药信息
		/// </summary>
		/// <param name="diagnoseId"></param>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindDiagnoseIdSendLeeInfo(string diagnoseId, string pharmacyId)
		{
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// This is the two-argument FindDiagnoseIdSendLeeInfo. The three-argument form
				// further down adds a DateTime and reaches a different rules overload.
				return diagSendLeechdomRules.FindDiagnoseIdSendLeeInfo(  diagnoseId, pharmacyId) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}
		/// <summary>
		/// 通过处方号取处方发药明细信息
		/// </summary>
		/// <param name="DetailAccountId">明细号</param>
		/// <returns>返回该处方的发药明细信息</returns>
		public System.Data.DataSet GetDiafSendLeeByDetailAccountId(string DetailAccountId) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The account ID is passed as a string with no format check, so any validation
				// happens in the rules layer.
				return diagSendLeechdomRules.GetDiafSendLeeByDetailAccountId(  DetailAccountId ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}

		/// <summary>
		/// 通过处方号查找寄存到中间表中的记录 
		/// </summary>
		/// <param name="DetailId">处方明细ID</param>
		public System.Data.DataSet QueryReturnLeechdomByDetail(string DetailId) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Forwards a single ID to the rules query and returns its DataSet unchanged.
				return diagSendLeechdomRules.QueryReturnLeechdomByDetail( DetailId ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}
		/// <summary>
		/// 发药历史，查询
		/// </summary>
		public System.Data.DataSet FindSendLeechdomInfo( DateTime startTime, DateTime endTime ,int state ) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// FindSendLeechdomInfo has five overloads here: (DateTime, DateTime, int),
				// (string, string, DateTime), (string, string, string), (string, string, string,
				// string) and (string, int). Changing one parameter's type can quietly move
				// existing calls onto another overload.
				return diagSendLeechdomRules.FindSendLeechdomInfo(startTime , endTime  ,state) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}

		/// <summary>
		/// Forwards detailAccountId, then pharmacyId, and returns whatever DataSet the rules layer
		/// builds.
		/// </summary>
		public System.Data.DataSet FindLeechdomAmountInfo(string detailAccountId,string pharmacyId)
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				return diagSendLeechdomRules.FindLeechdomAmountInfo( detailAccountId , pharmacyId ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}

		/// <param name="LeechdomNo"></param>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <param name="Pharmacyid"></param>
		/// <returns></returns>
		public System.Data.DataSet FindAllSendLeeDetailInfo( string LeechdomNo ,string StartTime,string EndTime , string Pharmacyid)
		{
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The start and end times arrive as strings and are not parsed here. Their format
				// must be one the rules method accepts.
				return diagSendLeechdomRules.FindAllSendLeeDetailInfo( LeechdomNo ,StartTime,EndTime , Pharmacyid ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}

		/// <summary>
		/// 获取中药查询的数据
		/// </summary>
		/// <param name="detailAccountID"></param>
		/// <param name="pharmacyId"></param>
		/// <param name="InOffId"></param>
		/// <param name="WindowID"></param>
		/// <param name="sendId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet GetClinicSendLeechdomInfoByCondition(string detailAccountID,string pharmacyId,string InOffId,string WindowID,string sendId, DateTime startTime, DateTime endTime)
		{
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// All seven arguments are forwarded by position. Five of them are strings, so two
				// swapped IDs would compile and reach the rules layer unnoticed.
				return diagSendLeechdomRules.GetClinicSendLeechdomInfoByCondition(detailAccountID,pharmacyId,InOffId,WindowID ,sendId, startTime ,endTime);
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}
		/// <summary>
		/// 获取某个日期后发中药的信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>	
		public System.Data.DataSet FindSendLeechdomInfo(string pharmacyId,string startTime , DateTime endTime)
		{
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// startTime is a string while endTime is a DateTime. That mix of types is what
				// selects this overload of FindSendLeechdomInfo.
				return diagSendLeechdomRules.FindSendLeechdomInfo( pharmacyId , startTime , endTime ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}
		/// <summary>
		/// 统计发药表中退药的信息 
		/// </summary>
		/// <param name="pharmacyId"></param> 
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindSendLeechdomSumInfo(string pharmacyId ,string startTime , DateTime endTime)
		{
			try
			{   
				DiagSendLeechdomRules diagSendLeechdomRules=new DiagSendLeechdomRules();
				// Uses the same mixed string/DateTime pair as the FindSendLeechdomInfo overload
				// above, but calls the rules summary method instead.
				return diagSendLeechdomRules.FindSendLeechdomSumInfo( pharmacyId ,startTime , endTime ); 
			}
			catch( Exception exp )
			{
				throw(new LogonException(exp.Message,exp));
			}		
		}
		/// <summary>
		/// 通过明细号在查找处方明细的记录，取得中药的退药明细
		/// </summary>
		/// <param name="DetailID">老的处方明细ID</param>
		public System.Data.DataSet QuerySendLeechdomByDetailID(string DetailID) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Forwards DetailID unchanged and returns the rules result as it is.
				return diagSendLeechdomRules.QuerySendLeechdomByDetailID( DetailID ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}		
		}

		/// <summary>
		/// 根据退药时间和发药科室统计中药退药信息。
		/// </summary>
		/// <param name="operatorOfficeId">发药科室ID</param>
		/// <param name="startTime">查询开始时间</param>
		/// <param name="endTime">查询结束时间</param>
		/// <returns>返回符合条件的中药退药信息</returns>
		public System.Data.DataSet FindReturnLeechdomInfo(string  operatorOfficeId ,DateTime startTime, DateTime endTime) 
		{ 
			try
			{  
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The DateTime pair is what makes the compiler choose this overload over the
				// (string, string) one above.
				return diagSendLeechdomRules.FindReturnLeechdomInfo(  operatorOfficeId ,startTime ,endTime ) ;
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}	
		}
		/// <summary>
		/// 统计发药人的工作量
		/// </summary>
		/// <param name="operatorId">发药人ID</param>
		/// <param name="startTime">统计开始日期</param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// This form of FindLeechdomStatisticInfo passes only a start date; the
				// three-argument form below adds an end date.
				return diagSendLeechdomRules.FindLeechdomStatisticInfo( operatorId,startTime ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		
		/// <summary>
		/// 统计发药人的工作量
		/// </summary>
		/// <param name="operatorId">发药人ID</param>
		/// <param name="startTime">统计开始日期</param>
		/// <param name="endTime">统计结束日期</param>
		/// <returns></returns>
		public System.Data.DataSet FindLeechdomStatisticInfo(string operatorId,DateTime startTime,DateTime endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules=new DiagSendLeechdomRules();
				// The end date selects this overload, and both dates are forwarded without any
				// check that start comes before end.
				return diagSendLeechdomRules.FindLeechdomStatisticInfo(operatorId,startTime,endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		
		/// <summary>
		/// 查询药房药剂人员的工作量统计
		/// </summary>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <param name="Half"></param>
		/// <returns></returns>
		public System.Data.DataSet FindPharmacyOperatorWorkLoad(System.DateTime StartTime, System.DateTime EndTime, bool Half)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules=new DiagSendLeechdomRules();
				// Half is a bool passed as it is; what it changes is decided in the rules layer.
				return diagSendLeechdomRules.FindPharmacyOperatorWorkLoad( StartTime,EndTime,Half ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 重印加味单
		/// </summary>
		/// <param name="diagnoseId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindClinicSendLeeJddReprintInfo(string diagnoseId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The single ID is forwarded unchanged, and the DataSet returned comes straight
				// from the rules call.
				return diagSendLeechdomRules.FindClinicSendLeeJddReprintInfo(diagnoseId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 通过明细ID查找其病人姓名和处方号
		/// </summary>
		/// <param name="detailId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindDetailPatientInfo(string detailId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// detailId goes to the rules query as a plain string, and the result is returned
				// unchanged.
				return diagSendLeechdomRules.FindDetailPatientInfo(detailId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		///查找所有的病人信息 
		/// </summary>
		/// <param name="sendLee"></param>
		/// <returns></returns>
		public System.Data.DataSet FindPatientInfo(DateTime sendLee)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The single DateTime is the only filter handed to the rules query.
				return diagSendLeechdomRules.FindPatientInfo(sendLee); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 查询退药人，退药时间等信息
		/// </summary>
		/// <param name="detailId">处方明细ID</param>
		/// <param name="pharmacyId">药房ID</param>
		/// <returns></returns>
		public System.Data.DataSet FindReturnLeechdomPatientInfo(string detailId,string pharmacyId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// detailId then pharmacyId are forwarded in that order.
				return diagSendLeechdomRules.FindReturnLeechdomPatientInfo(detailId,pharmacyId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 查询中药重发的信息
		/// </summary>
		/// <param name="detailId"></param> 
		/// <returns></returns>
		public System.Data.DataSet FindReSendLeechdomInfo(string detailId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Forwards detailId and returns the rules DataSet without change.
				return diagSendLeechdomRules.FindReSendLeechdomInfo(detailId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		///  查询
		/// </summary>
		/// <param name="operatorId"></param> 
		/// <param name="startTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindStatisticInfo(string operatorId, DateTime startTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// This FindStatisticInfo takes a DateTime start; the overload further down takes a
				// string start and end instead.
				return diagSendLeechdomRules.FindStatisticInfo(operatorId,startTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		///  查询一个时间段的发药情况
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="pharmacyId"></param>
		public System.Data.DataSet FindSendLeechdomInfo(string startTime,string endTime,string pharmacyId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Three strings are passed here, with the pharmacy ID last, whereas the (string,
				// string, DateTime) overload takes it first.
				return diagSendLeechdomRules.FindSendLeechdomInfo(startTime,endTime,pharmacyId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// A string start and end select this overload over the DateTime one. The values are
		/// forwarded unparsed.
		/// </summary>
		public System.Data.DataSet FindStatisticInfo(string operatorId, string startTime, string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				return diagSendLeechdomRules.FindStatisticInfo(operatorId,startTime, endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 获取发药清单打印发药人信息
		/// </summary>
		/// <param name="operatorOfficeId">发药人ID</param>
		/// <param name="diagnoseId">诊断ID</param>
		/// <returns></returns>
		public System.Data.DataSet FindReturnLeeInfo(string operatorOfficeId, string diagnoseId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// operatorOfficeId and diagnoseId are forwarded in that order.
				return diagSendLeechdomRules.FindReturnLeeInfo(operatorOfficeId,diagnoseId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		
		/// <summary>
		/// 按发药人统计中药打印待发药
		/// </summary>
		/// <param name="Detailaccountid"></param>
		/// <returns></returns>
		public System.Data.DataSet QueryPatientInfo(string Detailaccountid)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Detailaccountid is forwarded as it is, and the result is returned unchanged.
				return diagSendLeechdomRules.QueryPatientInfo(Detailaccountid); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		
		
		/// <summary>
		/// 查询处方明细
		/// </summary>
		/// <param name="officeId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindClinicRecipeDetail(string officeId, string startTime, string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// officeId and the two string times pass through unparsed, in the order received.
				return diagSendLeechdomRules.FindClinicRecipeDetail(officeId,startTime,endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 查询处方统计
		/// </summary>
		/// <param name="officeId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindClinicRecipeSum(string officeId, string startTime, string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Takes the same three strings as FindClinicRecipeDetail and differs only in the
				// rules method it calls.
				return diagSendLeechdomRules.FindClinicRecipeSum(officeId,startTime,endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		
		
		/// <summary>
		/// 申请发药，留存未发
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindRequestLeechdom(string pharmacyId,string startTime, string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// pharmacyId, then the string start and end times, are forwarded without any
				// check.
				return diagSendLeechdomRules.FindRequestLeechdom(pharmacyId,startTime,endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 查询处方明细
		/// </summary>
		/// <param name="DetailAccountId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindDetailAccountIdLeechdomInfo(string DetailAccountId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Forwards the single account ID to the rules query.
				return diagSendLeechdomRules.FindDetailAccountIdLeechdomInfo(DetailAccountId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}


		/// <summary>
		/// 发药统计，限制毒性,进行查询
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="toxicity"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindPatientJmdLeechdomUseInfo (string pharmacyId, string toxicity,string startTime,string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// toxicity is a string passed through untouched; any filtering on it happens in
				// the rules layer.
				return diagSendLeechdomRules.FindPatientJmdLeechdomUseInfo(pharmacyId,toxicity,startTime,endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 门诊取药中药使用统计
		/// </summary>
		/// <param name="registerId">门诊ID</param>
		/// <param name="detailId">处方明细ID</param>
		/// <param name="state">中药使用状态</param>
		/// <param name="startTime">统计开始日期</param> 
		/// <param name="endTime">统计终止日期</param>
		/// <param name="useLeechdomType">中草药类型</param>
		/// <returns>中草药使用统计</returns>
		public System.Data.DataSet FindClinicShuYeLeechdomInfo(string registerId,string detailId,int state,string startTime,string endTime,string useLeechdomType)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// state is the only int among the six arguments. The others, the times included,
				// are strings forwarded in order.
				return diagSendLeechdomRules.FindClinicShuYeLeechdomInfo(registerId,detailId,state,startTime,endTime,useLeechdomType); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 查询发药历史单 
		/// </summary>
		/// <param name="diagnoseId">诊断ID</param>
		/// <param name="pharmacyId">药房ID</param>
		/// <returns></returns>
		public System.Data.DataSet QueryReturnLeechdomByDiagnoseId(string diagnoseId,string pharmacyId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// diagnoseId and pharmacyId are forwarded in that order.
				return diagSendLeechdomRules.QueryReturnLeechdomByDiagnoseId(diagnoseId,pharmacyId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <param name="diagnoseId"></param>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public System.Data.DataSet FindDiagnoseIdReturnLeechdomInfo(string diagnoseId,string pharmacyId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Has the same argument shape as QueryReturnLeechdomByDiagnoseId but calls a
				// different rules method.
				return diagSendLeechdomRules.FindDiagnoseIdReturnLeechdomInfo(diagnoseId,pharmacyId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 查询中药退药病人信息
		/// </summary>
		/// <param name="diagnoseId"></param>
		/// <returns></returns>
		public System.Data.DataSet QueryPatientInfoByDiagnoseId(string diagnoseId)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Forwards diagnoseId and returns the rules DataSet unchanged.
				return diagSendLeechdomRules.QueryPatientInfoByDiagnoseId(diagnoseId); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}

		}
		/// <summary>
		/// 查询发药信息
		/// </summary>
		/// <param name="pharmacyId">药房ID</param>
		/// <param name="leechdomNo">中药编码</param>
		/// <param name="startTime">统计开始时间</param>
		/// <param name="endTime">统计结束时间</param>
		/// <returns></returns>
		public System.Data.DataSet FindSendLeechdomInfo(string pharmacyId,string leechdomNo,string startTime,string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Four strings select this FindSendLeechdomInfo overload, with pharmacyId first
				// and the times last.
				return diagSendLeechdomRules.FindSendLeechdomInfo(pharmacyId,leechdomNo,startTime,endTime); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 根据药房和中药编码统计范围内的退药信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomNo"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindReturnLeechdomInfo(string pharmacyId,string leechdomNo,string startTime,string endTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Four strings select this FindReturnLeechdomInfo overload; its arguments keep the
				// same order as the matching FindSendLeechdomInfo.
				return diagSendLeechdomRules.FindReturnLeechdomInfo(pharmacyId, leechdomNo, startTime,endTime ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 根据诊断ID查找对应的发药信息
		/// </summary>
		/// <param name="diagnoseId">诊断ID</param>
		/// <param name="pharmacyId">药房ID</param>
		/// <param name="sendLeeDateTime">发药时间</param>
		/// <returns></returns>
		public System.Data.DataSet FindDiagnoseIdSendLeeInfo(string diagnoseId, string pharmacyId , DateTime sendLeeDateTime )
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The extra DateTime makes the compiler choose this FindDiagnoseIdSendLeeInfo over
				// the two-argument form.
				return diagSendLeechdomRules.FindDiagnoseIdSendLeeInfo( diagnoseId, pharmacyId ,sendLeeDateTime ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 查询处方明细和发药状态
		/// </summary>
		/// <param name="detailID">处方明细ID</param>
		/// <param name="leechdomState">发药状态</param>
		/// <returns></returns>
		public System.Data.DataSet FindSendLeechdomInfo(string detailID,int leechdomState)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The (string, int) shape selects this FindSendLeechdomInfo overload.
				return diagSendLeechdomRules.FindSendLeechdomInfo( detailID,leechdomState); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 通过诊断号来查询处方明细
		/// </summary>
		/// <param name="diagnoseID">诊断ID</param>
		/// <param name="leechdomState">发药状态</param>
		/// <param name="pharmacyID">药房</param>
		/// <returns></returns>
		public System.Data.DataSet FindSendLeechdomInfoByDiagnoseID(string diagnoseID, int leechdomState, string pharmacyID)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The diagnose ID, the int state and the pharmacy ID are forwarded in that order.
				return diagSendLeechdomRules.FindSendLeechdomInfoByDiagnoseID( diagnoseID , leechdomState, pharmacyID ) ; 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		} 
		/// <summary>
		/// 根据诊断ID请求退药
		/// </summary>
		/// <param name="pharmacyID">药房ID</param>
		/// <param name="diagnoseID">诊断ID</param>
		/// <returns></returns>
		public System.Data.DataSet FindClinicRequestReturnLeechdomInfo(string pharmacyID, string diagnoseID)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// pharmacyID comes first here.
				return diagSendLeechdomRules.FindClinicRequestReturnLeechdomInfo(pharmacyID,diagnoseID); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 根据处方号请求退药
		/// </summary>
		/// <param name="pharmacyID">药房ID</param>
		/// <param name="detailAccountID">处方明细号</param>
		/// <returns></returns>
		public System.Data.DataSet FindRequestReturnLeechdomInfoByDetail(string detailAccountID, string pharmacyID)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// detailAccountID comes first and pharmacyID second, the reverse of
				// FindClinicRequestReturnLeechdomInfo. Both reach the rules method in the order
				// received.
				return diagSendLeechdomRules.FindRequestReturnLeechdomInfoByDetail( detailAccountID, pharmacyID); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}


		/// <summary>
		/// 外用中药配置后查询
		/// </summary>
		/// <param name="pharmacyId">药房ID</param>
		/// <param name="operatorId">操作人ID</param>
		/// <returns>返回外用中药配置好的信息</returns>
		public System.Data.DataSet FindEnd5SendLeechdomInfo(string pharmacyId , string operatorId )
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// pharmacyId and operatorId are forwarded without any check.
				return diagSendLeechdomRules.FindEnd5SendLeechdomInfo(pharmacyId , operatorId ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}


		/// <summary>
		/// 发药统计，自配
		/// </summary>
		/// <param name="startTime">统计开始时间</param>
		/// <param name="endTime">统计结束时间</param>
		/// <param name="statType">统计类型:1、按科室统计 2、按医生统计</param>
		/// <param name="pharmacyID">药房ID</param>
		/// <param name="officeID">科室ID</param>
		/// <param name="doctorID">医师ID</param>		
		/// <returns>返回中药发药统计</returns>
		public System.Data.DataSet FindSendSelfLeechdomSum(string startTime,string endTime,string statType,string pharmacyID,string officeID,string doctorID)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// statType, pharmacyID, officeID and doctorID are all strings passed without
				// checks, so any value of statType, recognised or not, is left to the rules layer.
				return diagSendLeechdomRules.FindSendSelfLeechdomSum(  startTime ,  endTime ,  statType ,  pharmacyID ,  officeID ,  doctorID ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 进行重印加味单,根据诊断ID
		/// </summary>
		/// <param name="diagnoseId"></param>
		/// <param name="pharmacyId"></param>
		/// <param name="sendLeeDateTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindSendLeeInfoByDiagnoseId(string diagnoseId, string pharmacyId , DateTime sendLeeDateTime)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// Takes the same argument shape as the three-argument FindDiagnoseIdSendLeeInfo
				// but calls a different rules method.
				return diagSendLeechdomRules.FindSendLeeInfoByDiagnoseId( diagnoseId,  pharmacyId  ,sendLeeDateTime ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
		/// <summary>
		/// 根据处方明细ID进行重印加味单,
		/// </summary>
		/// <param name="DetailAccountID"></param>
		/// <returns></returns>
		public System.Data.DataSet FindSendLeeInfoByDetailAccountId(string DetailAccountID)
		{
			try
			{    
				DiagSendLeechdomRules diagSendLeechdomRules = new DiagSendLeechdomRules();
				// The last method follows the same path as the rest: a new rules object, one
				// forwarded call, and any failure rethrown as LogonException.
				return diagSendLeechdomRules.FindSendLeeInfoByDetailAccountId( DetailAccountID  ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
	}
}
