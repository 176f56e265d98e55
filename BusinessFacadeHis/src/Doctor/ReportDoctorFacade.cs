/*
 * Exposes the doctor-workstation report queries as one remotable facade. These cover dispensing
 * and requisition statistics, long-term, temporary and discharge bills, bill-number lookups and
 * charge lists. Each public method creates a new ReportDoctorRules, passes its arguments through
 * unchanged and returns that object's result. The class holds no fields, so calls share no state
 * and need no order. Failures are rethrown as LogonException carrying the original message and
 * inner exception, except in the two GetOperationDrawLeechdom overloads, which wrap in
 * System.Exception. The single-argument bill queries switch their DataSet to binary remoting
 * format before returning it.
 */
namespace BusinessFacade.His.Doctor
{
	using System;
	using System.Data ;
	using System.Reflection.Emit ;
	using Sylatro.ExceptionManagement;
	using BusinessRules.His.Doctor;
	/// <summary>
	/// ReportDoctorFacade	
	///	业务类型：报表统计
	///	模块别：  医生工作站
	///	功能：	  报表统计
	/// </summary>
	public class ReportDoctorFacade: MarshalByRefObject
	{
		 //供药剂提供发药请领相关数据

		public ReportDoctorFacade()
		{
		}
	
		/// <summary>
		/// 查询药房发药数据
		/// </summary>
		/// <param name="inOfficeId">药房Id</param>
		/// <param name="startTime">搜索开始时候</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillDrawPharmacy(string inOffice, string startTime,string endTime)
		{
			// Creating the rules object is inside the try as well, so a failure while constructing
			// it goes through the same LogonException path as a failed query.
			try
			{				
				// A new ReportDoctorRules is made for every call; nothing is cached on the facade,
				// which is why any method here can be called in any order.
				ReportDoctorRules reportDoctorRu=new ReportDoctorRules();
				// All three strings go through unchanged, with no trimming, parsing or range check
				// here. startTime and endTime must already be in whatever text form the rules
				// layer accepts.
				return reportDoctorRu.FindBillDrawPharmacy(inOffice, startTime,endTime);
			}
			catch(Exception e)
			{
				// Whatever the original exception type, the caller receives LogonException. The
				// original message is copied and the original exception stays reachable as the
				// inner exception.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 查询药剂科发药数据
		/// </summary>
		/// <param name="inOfficeId">药剂科科室Id</param>
		/// <param name="startTime">搜索开始时候</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillDrawLeechdom(string inOffice, string startTime,string endTime)
		{
			// This has the same three-string shape as FindBillDrawPharmacy but calls a different
			// rules method, so calling one in place of the other returns the other report with no
			// compile error.
			try
			{				
				ReportDoctorRules reportDoctorRu=new ReportDoctorRules();
				return reportDoctorRu.FindBillDrawLeechdom(inOffice,startTime,endTime);
			}
			catch(Exception e)
			{
				// The wrapping matches every other LogonException method in this class, so callers
				// can treat a failed query here the same way.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// 查询药剂科，药房发药数据
        /// </summary>
        /// <param name="inOfficeId">药剂科Id</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="startTime">搜索开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindBillDrawLeechdom(string inOfficeId,string pharmacyId, string startTime, string endTime)
        {
            // All FindBillDrawLeechdom overloads take only strings and differ only in count, so
            // the compiler picks one by argument count alone. With four arguments the second is
            // pharmacyId; with five the second is startTime, so a value in the wrong slot still
            // compiles.
            try
            {
                ReportDoctorRules reportDoctorRu = new ReportDoctorRules();
                // The order inOfficeId, pharmacyId, startTime, endTime is kept exactly as
                // received.
                return reportDoctorRu.FindBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药剂科，药房发药数据
        /// </summary>
        /// <param name="inOfficeId">药剂科Id</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="startTime">搜索开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomType">领药类型</param>
        public DataSet FindBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType,string applyID)
        {
            // This six-string overload adds leechdomType and applyID after the time range.
            // GetBillDrawLeechdom further down has the same parameter list but calls a different
            // rules method.
            try
            {
                ReportDoctorRules reportDoctorRu = new ReportDoctorRules();
                return reportDoctorRu.FindBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime,leechdomType,applyID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药剂科发药数据
        /// </summary>
        /// <param name="inOfficeId">药剂科科室Id</param>
        /// <param name="startTime">搜索开始时候</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomType">领药类型</param>
        public DataSet FindBillDrawLeechdom(string inOffice, string startTime, string endTime, string leechdomType, string applyID)
        {
            // This five-string overload has no pharmacyId: leechdomType and applyID follow
            // endTime. For example, a call with (office, start, end, type, apply) lands here,
            // while inserting a pharmacy id before start moves it to the six-argument overload.
            try
            {
                ReportDoctorRules reportDoctorRu = new ReportDoctorRules();
                return reportDoctorRu.FindBillDrawLeechdom(inOffice, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

	
		/// <summary>
		/// 按科室查询长期医嘱账单
		/// </summary>
		/// <param name="inOffice">科室</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="isOther">false:临时医嘱，true:出院带药</param>
		/// <returns></returns>
		public DataSet FindBillLongTreatByinOffice(string inOffice, string startTime, string endTime, bool isOther)
		{
			// The isOther bool is passed straight through; no default or check for it is applied
			// at this level.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				// The rules call receives the four arguments in the same order they were received.
				return reportDoctorRules.FindBillLongTreatByinOffice(inOffice, startTime,endTime,isOther);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按病区查询长期医嘱账单
		/// </summary>
		/// <param name="inOffice">科室</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="isOther">false:临时医嘱，true:出院带药</param>
		/// <returns></returns>
		public DataSet FindBillLongTreatByinHosid(string inHosid, string startTime,string endTime, bool isOther)
		{
			// This is the counterpart of FindBillLongTreatByinOffice keyed by inHosid. Both take
			// (string, string, string, bool), so they differ only by method name.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongTreatByinHosid(inHosid, startTime,endTime,isOther);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按病区查询临时医嘱账单
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillTempTreatByinHosid(string inHosid, string startTime,string endTime, bool isOther)
		{
			// Takes the same isOther flag as the long-term variants and forwards it unchanged.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempTreatByinHosid(inHosid, startTime,endTime,isOther);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按科室查询临时医嘱账单
		/// </summary>
		/// <param name="inOffice">科室</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillTempTreatByinOffice(string inOffice, string startTime,string endTime, bool isOther)
		{
			// Office-keyed temporary bill query; all four arguments, including isOther, reach the
			// rules layer as received.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempTreatByinOffice(inOffice, startTime,endTime,isOther);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按科室查询长期中药账单
		/// </summary>
		/// <param name="inOffice">科室</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillLongChineseMedByinOffice( string inOffice, string startTime,string endTime )
		{
			// The Chinese-medicine bill queries take only an id and two time strings; this group
			// has no isOther flag.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongChineseMedByinOffice(inOffice, startTime,endTime);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按病区查询长期中药账单
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillLongChineseMedByinHosid( string inHosid, string startTime, string endTime )
		{
			// Same three-argument pass-through as the office-keyed version, keyed by inHosid.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongChineseMedByinHosid(inHosid, startTime,endTime);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按科室查询暂时中药账单
		/// </summary>
		/// <param name="inOffice">科室</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillTempChineseMedByinOffice( string inOffice, string startTime, string endTime )
		{
			// A null or empty id is not rejected here; it is handed to the rules layer as is.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempChineseMedByinOffice(inOffice, startTime,endTime);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 按病区查询暂时中药账单
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindBillTempChineseMedByinHosid( string inHosid, string startTime, string endTime )
		{
			// Ward-keyed temporary variant with the same three-argument pass-through.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempChineseMedByinHosid(inHosid, startTime,endTime);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 查询住院长期医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <returns></returns>
		public DataSet FindBillLongInDoctor(string inHosid)
		{
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				// The result is kept in a local instead of being returned directly so that its
				// serialization format can be changed first.
				DataSet ds = reportDoctorRules.FindBillLongInDoctor(inHosid);
				// Binary RemotingFormat makes the DataSet serialize in binary instead of XML when
				// it crosses a remoting boundary, as happens when this MarshalByRefObject is
				// called remotely; the data itself is unchanged. If the rules layer returned null,
				// this line throws NullReferenceException, which the catch turns into
				// LogonException, so this overload never returns null.
				ds.RemotingFormat =System.Data.SerializationFormat.Binary;
				return ds;                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院长期主表起始号</param>
		/// <param name="childNoStart">住院长期子表起始号</param>
		/// <param name="parentNoEnd">住院长期主表终止号</param>
		/// <param name="childNoEnd">住院长期子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillLongInDoctor(string inHosid, int parentNoStart,
			int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// The four ints are forwarded in the order parentNoStart, childNoStart, parentNoEnd,
			// childNoEnd, so a caller that groups starts and ends differently queries another
			// range without any error. Unlike the single-argument overload, the DataSet comes back
			// with whatever RemotingFormat the rules layer gave it.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongInDoctor(inHosid, 
					parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单,没有条码
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院长期主表起始号</param>
		/// <param name="childNoStart">住院长期子表起始号</param>
		/// <param name="parentNoEnd">住院长期主表终止号</param>
		/// <param name="childNoEnd">住院长期子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillLongInDoctorNoCh(string inHosid, int parentNoStart,
			int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Same five arguments and order as the range overload above, sent to the NoCh rules
			// method. No check here that start precedes end or that the numbers are non-negative.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongInDoctorNoCh(inHosid, 
					parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		///查询最小账单号
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <returns></returns>
		public int[] FindLongInDoctor(string inHosid)
		{
			// The int[] from the rules layer is returned as is; its length and element meaning are
			// set there, and a null array would reach the caller unchanged.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindLongInDoctor(inHosid);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <returns></returns>
		public DataSet FindBillLongOutDoctor(string inHosid)
		{
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				// As in FindBillLongInDoctor(string), the result is held in a local so the binary
				// format can be set before it is returned; a null result is wrapped as
				// LogonException.
				DataSet ds = reportDoctorRules.FindBillLongOutDoctor(inHosid);
				//序列化成二进制格式
                ds.RemotingFormat =System.Data.SerializationFormat.Binary;
				return ds;                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="inhostimes">住院次数</param>
		/// <returns></returns>
		public DataSet FindBillLongOutDoctor(string inHosid,int inhostimes)
		{
			// The int admission-count overload does not set binary format; only the
			// single-argument form is switched here.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongOutDoctor(inHosid,inhostimes);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院长期主表起始号</param>
		/// <param name="childNoStart">住院长期子表起始号</param>
		/// <param name="parentNoEnd">住院长期主表终止号</param>
		/// <param name="childNoEnd">住院长期子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillLongOutDoctor(string inHosid, int parentNoStart,
			int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Range overload for this bill group, forwarding inHosid and the four bounds in
			// parent-start, child-start, parent-end, child-end order.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongOutDoctor(inHosid, 
					parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单  没有条码
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院长期主表起始号</param>
		/// <param name="childNoStart">住院长期子表起始号</param>
		/// <param name="parentNoEnd">住院长期主表终止号</param>
		/// <param name="childNoEnd">住院长期子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillLongOutDoctorNoCh(string inHosid, int parentNoStart,
			int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// NoCh counterpart of the range overload above, with the same arguments in the same
			// order.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongOutDoctorNoCh(inHosid, 
					parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		///查询最小账单号
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <returns></returns>
		public int[] FindLongOutDoctor(string inHosid)
		{
			// This pairs with FindLongInDoctor but calls the rules layer's FindLongOutDoctor; both
			// return the rules layer's int[] untouched.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindLongOutDoctor(inHosid);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 查询住院临时医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <returns></returns>
		public DataSet FindBillTempInDoctor(string inHosid)
		{
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				// This is the third single-argument bill query that goes through a local so its
				// format can be set.
				DataSet ds =  reportDoctorRules.FindBillTempInDoctor(inHosid);
				// Binary format is set here too, so a null result from the rules layer ends up as
				// LogonException rather than a null return.
				ds.RemotingFormat =System.Data.SerializationFormat.Binary;
				return ds;                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院临时医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院临时主表起始号</param>
		/// <param name="childNoStart">住院临时子表起始号</param>
		/// <param name="parentNoEnd">住院临时主表终止号</param>
		/// <param name="childNoEnd">住院临时子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillTempInDoctor(string inHosid, 
			int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// The temporary-bill range overload forwards the four bounds in the same parent/child,
			// start/end order as the long-term ones.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempInDoctor(inHosid, 
					 parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院临时医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院临时主表起始号</param>
		/// <param name="childNoStart">住院临时子表起始号</param>
		/// <param name="parentNoEnd">住院临时主表终止号</param>
		/// <param name="childNoEnd">住院临时子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillTempInDoctorNoCh(string inHosid, 
			int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// NoCh counterpart of the range overload above, called with the same argument order.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempInDoctorNoCh(inHosid, 
					parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询最小账单号
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <returns></returns>
		public int[] FindTempInDoctor(string inHosid)
		{
			// Returns the rules layer's int[] for the temporary group without inspecting it.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindTempInDoctor(inHosid);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院长期医嘱账单(已经收费的账单)
		/// </summary>
		/// <param name="?"></param>
		/// <returns></returns>
		public DataSet FindBillLongInDoctor(string inHosid,string isDoctor)
		{
			// A call with two strings resolves here rather than to the single-argument overload.
			// It therefore skips the binary-format step and returns the DataSet as the rules layer
			// produced it.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongInDoctor(inHosid,isDoctor);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院临时医嘱账单(已经收费的账单)
		/// </summary>
		/// <param name="?"></param>
		/// <returns></returns>
		public DataSet FindBillTempInDoctor(string inHosid,string isDoctor)
		{
			// Same two-string pattern as above for the temporary bill; isDoctor is forwarded as a
			// string and is not parsed here.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempInDoctor(inHosid,isDoctor);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 查询住院出院医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <returns></returns>
		public DataSet FindBillTempOutDoctor(string inHosid)
		{
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				// Like the other single-argument bill queries, the result is held in a local so
				// the format can be changed before return; a null result throws here and is
				// wrapped.
				DataSet ds = reportDoctorRules.FindBillTempOutDoctor(inHosid);
				//序列化成二进制格式
                ds.RemotingFormat =System.Data.SerializationFormat.Binary;
				return ds;                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院出院医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="inhostimes">住院次数</param>
		/// <param name="isDoctor">是否中药账单</param>
		/// <returns></returns>
		public DataSet FindBillTempOutDoctor(string inHosid,int inhostimes,string isDoctor)
		{
			// This is the (string, int, string) overload. A call with only (string, int) resolves
			// to the two-argument overload further down, which calls a different rules method.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempOutDoctor(inHosid,inhostimes,isDoctor);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院出院长期医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="inhostimes">住院次数</param>
		/// <param name="isDoctor">是否中药账单</param>
		/// <returns></returns>
		public DataSet FindBillLongOutDoctor(string inHosid,int inhostimes,string isDoctor)
		{
			// Mirrors the three-argument FindBillTempOutDoctor for the long-term group, with the
			// same argument order inHosid, inhostimes, isDoctor.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillLongOutDoctor(inHosid,inhostimes,isDoctor);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院出院医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="inhostimes">住院次数</param>
		/// <returns></returns>
		public DataSet FindBillTempOutDoctor(string inHosid,int inhostimes)
		{
			// Two-argument overload taking the admission count as an int; the returned DataSet's
			// format is left as the rules layer set it.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempOutDoctor(inHosid,inhostimes);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院出院医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院出院主表起始号</param>
		/// <param name="childNoStart">住院出院子表起始号</param>
		/// <param name="parentNoEnd">住院出院主表终止号</param>
		/// <param name="childNoEnd">住院出院子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillTempOutDoctor(string inHosid, 
			int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// Discharge-bill range overload; the four bounds keep the parent-start, child-start,
			// parent-end, child-end order.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempOutDoctor(inHosid, 
					 parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询住院出院医嘱账单
		/// </summary>
		/// <param name="?"></param>
		/// <param name="parentNoStart">住院出院主表起始号</param>
		/// <param name="childNoStart">住院出院子表起始号</param>
		/// <param name="parentNoEnd">住院出院主表终止号</param>
		/// <param name="childNoEnd">住院出院子表终止号</param>
		/// <returns></returns>
		public DataSet FindBillTempOutDoctorNoCh(string inHosid, 
			int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
		{
			// NoCh counterpart of the range overload above, same five arguments.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindBillTempOutDoctorNoCh(inHosid, 
					parentNoStart, childNoStart,  parentNoEnd,  childNoEnd);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询最小账单号
		/// </summary>
		/// <param name="inHosid">病区</param>
		/// <returns></returns>
		public int[] FindTempOutDoctor(string inHosid)
		{
			// Returns the rules layer's int[] for the discharge group unchanged.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindTempOutDoctor(inHosid);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据病区号查询住院病人信息
		/// </summary>
		/// <param name="inHosid">病区号</param>
		/// <returns></returns>
		public DataSet FindDoctorForERP(string inHosid)
		{
			// Single-id lookup forwarded as is. No binary format is set, so the returned DataSet
			// keeps the rules layer's format.
			try
			{				
				ReportDoctorRules reportDoctorRules=new ReportDoctorRules();
				return reportDoctorRules.FindDoctorForERP(inHosid);                
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 查询药剂科请领临时医嘱和药剂科请领长期医嘱(西药)数据
        /// </summary>
        /// <param name="inOfficeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药剂科请领临时医嘱和药剂科请领长期医嘱数据</returns>
        public DataSet FindInHosLongTermMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            // inHosOfficeId and both time strings pass through unchanged. The four
            // Find...MedOrdInfo methods share this signature and differ only in the rules method
            // they call.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindInHosLongTermMedOrdInfo(inHosOfficeId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药剂科请领临时医嘱和药剂科请领长期医嘱(中药)数据
        /// </summary>
        /// <param name="inOfficeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药剂科请领临时医嘱和药剂科请领长期医嘱数据</returns>
        public DataSet FindInHosTempMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            // Same three-string signature as the method above, routed to the rules layer's
            // FindInHosTempMedOrdInfo.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindInHosTempMedOrdInfo(inHosOfficeId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询出院带药科请领临时医嘱和出院带药科请领长期医嘱(西药)数据
        /// </summary>
        /// <param name="inHosOfficeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药剂科请领临时医嘱和药剂科请领长期医嘱数据</returns>
        public DataSet FindOutHosLongTermMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            // Same signature again, routed to FindOutHosLongTermMedOrdInfo.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindOutHosLongTermMedOrdInfo(inHosOfficeId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询出院带药科请领临时医嘱和出院带药科请领长期医嘱(中药)数据
        /// </summary>
        /// <param name="inHosOfficeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药剂科请领临时医嘱和药剂科请领长期医嘱数据</returns>
        public DataSet FindOutHosTempMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            // Last of the four same-signature queries, routed to FindOutHosTempMedOrdInfo.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindOutHosTempMedOrdInfo(inHosOfficeId, startTime, endTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂科发药统计(新加中草药医嘱确认时间填报)
        /// </summary>
        /// <param name="inOfficeId">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">搜索起始时间</param>
        /// <param name="endTime">搜索结束时间</param>
        /// <param name="leechdomType">药品类型(dcllb)</param>
        /// <param name="applyID">请领单号</param>
        /// <returns>药剂科发药统计数据</returns>
        public DataSet GetBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType,string applyID)
        {
            // This has the same six string parameters as the six-argument FindBillDrawLeechdom but
            // calls the rules layer's GetBillDrawLeechdom, so the two names are not
            // interchangeable.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.GetBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 药剂科发药统计(新加中草药医嘱确认时间填报)
        /// </summary>
        /// <param name="inOfficeId">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">搜索起始时间</param>
        /// <param name="endTime">搜索结束时间</param>
        /// <param name="sign">状态(2：申请单；4：发药单；)</param>
        /// <returns>药剂科发药统计数据</returns>
        public DataSet GetBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign)
        {
            // In this five-string overload the last argument is sign rather than leechdomType and
            // applyID. sign is forwarded as text, with no check against the status codes listed
            // above.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.GetBillDrawLeechdom(inOfficeId, pharmacyId, startTime, endTime, sign);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂科申请单统计的补打
        /// </summary>
        /// <param name="pharmacyId">药剂科ID</param>
        /// <param name="inOfficeId">科室ID</param>
        /// <param name="applyId">申请单ID</param>
        /// <returns>药剂科申请单统计数据</returns>
        public DataSet FindBingQuApplyLeechdomReprint(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType, string applyID)
        {
            // Same parameter list as the six-argument FindBillDrawLeechdom and
            // GetBillDrawLeechdom, sent to a third rules method.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindBingQuApplyLeechdomReprint(inOfficeId, pharmacyId, startTime, endTime, leechdomType, applyID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取发药统计数据
        /// </summary>
        /// <param name="pharmacyId">药剂科ID</param>
        /// <param name="inOfficeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet GetOperationDrawLeechdom(string pharmacyId, string inOfficeId, string startTime, string endTime)
        {
            // pharmacyId comes before inOfficeId here, the reverse of GetBillDrawLeechdom. Both
            // are strings, so swapped arguments compile.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.GetOperationDrawLeechdom(pharmacyId, inOfficeId, startTime, endTime);
            }
            catch (Exception e)
            {
                // The GetOperationDrawLeechdom overloads wrap failures in plain System.Exception
                // instead of LogonException, so a caller that catches only LogonException will not
                // catch them.
                throw new System.Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 获取发药统计数据
        /// </summary>
        /// <param name="pharmacyId">药剂科ID</param>
        /// <param name="applyId">申请单Id</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet GetOperationDrawLeechdom(string pharmacyId, string applyId)
        {
            // Two-string overload by pharmacy id and apply id, with the same System.Exception
            // wrapping as the overload above.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.GetOperationDrawLeechdom(pharmacyId, applyId);
            }
            catch (Exception e)
            {
                // The message and inner exception are kept, but the thrown type differs from the
                // rest of this class.
                throw new System.Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂科申请单统计
        /// </summary>
        /// <param name="inOffice">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">搜索起始时间</param>
        /// <param name="endTime">搜索结束时间</param>
        /// <param name="sign">状态( 1：保存2：申请提交3：药剂确认4：申请单发药完成9：作废 11:发药撤销)</param>
        /// <param name="floor">楼层Num</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet FindBingQuApplyLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign, string floorNum)
        {
            // All six arguments are strings, including sign and floorNum, so numeric status codes
            // must already be formatted as text by the caller.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindBingQuApplyLeechdom(inOfficeId, pharmacyId, startTime, endTime, sign, floorNum);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂科申请单统计(新加中草药医嘱确认时间填报)
        /// </summary>
        /// <param name="inOfficeId">科室Id(不能为空)</param>
        /// <param name="pharmacyId">药剂科Id(空字符串为所有药剂科)</param>
        /// <param name="startTime">搜索起始时间</param>
        /// <param name="endTime">搜索结束时间</param>
        /// <param name="officeType">药品类型 1:西药 2:中药 3:西药、中药</param>
        /// <param name="execType">执行类型 2:长期2:临时</param>
        /// <param name="isJmd">类型 1:加摸单 0:普通医嘱</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet FindKfAndNotKfLeechdomApplyInfo(string officeId, string pharmacyId, string startTime, string endTime,
                                                       int officeType, string execType, int isJmd,string leechdomConfig)
        {
            // Mixed signature: officeType and isJmd are ints while execType and leechdomConfig are
            // strings. All eight are forwarded in the order received.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindKfAndNotKfLeechdomApplyInfo(officeId, pharmacyId, startTime, endTime,
                                                       officeType, execType, isJmd, leechdomConfig);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂科申请单统计
        /// </summary>
        /// <param name="inOfficeId">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">搜索起始时间</param>
        /// <param name="endTime">搜索结束时间</param>
        /// <param name="sign">状态(2：申请单；4：发药单；)</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet FindLongTermOrTempMedOrdLeechdomApplyInfo(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign, 
            int officeType, string leechdomConfig)
        {
            // sign, officeType and leechdomConfig follow the time range, and the rules call uses
            // exactly this order.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindLongTermOrTempMedOrdLeechdomApplyInfo(inOfficeId, pharmacyId, startTime, endTime, sign,
                    officeType, leechdomConfig);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 门诊挂号统计
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="inhosid">病人Id</param>
        /// <param name="statetime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        public DataSet FindCurebilling(string Officeid, string inhosid, DateTime statetime, DateTime endtime, string type, string Model, string exectype)
        {
            // This FindCurebilling takes DateTime bounds rather than strings, so the caller does
            // any time parsing. The overload without the two DateTime parameters is further down.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindCurebilling(Officeid, inhosid, statetime, endtime, type, Model, exectype);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药剂科申请单统计
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">束时间</param>
        /// 
        /// <param name="officeType">药剂科类型 西药(1),中药(2)</param>
        /// <param name="execType">收费执行类型 1:长期医嘱2:临时医嘱</param>
        /// <param name="isJmd">类型 1:加摸单 0:普通医嘱</param>
        /// <param name="sendLeeMark">状态 1:申请保存，2：申请提交，3:药剂科确认4：申请单发药完成9：作废11:发药撤销</param>
        /// <param name="leechdomSource">医嘱类型 1:不限,2:门诊,3:住院</param>
        /// <returns> 药剂科申请单统计</returns>
        public DataSet FindApplyLeechdomInfo(string officeId, string pharmacyId, string startTime, string endTime,
            int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource)
        {
            // This nine-argument form differs from the ten-argument FindApplyLeechdomInfo below
            // only by a trailing int leaveHosLeechdom, so leaving that out selects this one.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindApplyLeechdomInfo(officeId, pharmacyId, startTime, endTime,
                                                               officeType, execType, isJmd, sendLeeMark, leechdomSource);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药剂科申请单统计(供外网调用)
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">束时间</param>
        /// 
        /// <param name="officeType">药剂科类型 西药(1),中药(2)</param>
        /// <param name="execType">收费执行类型 1:长期医嘱2:临时医嘱</param>
        /// <param name="isJmd">类型 1:加摸单 0:普通医嘱</param>
        /// <param name="sendLeeMark">状态 1:申请保存，2：申请提交，3:药剂确认4：申请单发药完成9：作废11:发药撤销</param>
        /// <param name="leechdomSource">医嘱类型 1:不限,2:门诊,3:住院</param>
        /// <returns> 药剂科申请单统计及病人信息表1(供外网调用)</returns>
        public DataSet FindApplyPatientInfo(string officeId, string pharmacyId, string startTime, string endTime, int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource)
        {
            // Same nine parameters as FindApplyLeechdomInfo, sent to the rules layer's
            // FindApplyPatientInfo.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindApplyPatientInfo(officeId, pharmacyId, startTime, endTime,
                                                               officeType, execType, isJmd, sendLeeMark, leechdomSource);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 门诊挂号统计
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="inhosid">病人Id</param>
        /// <returns></returns>
        public DataSet FindCurebilling(string Officeid, string inhosid, string type, string Model, string exectype)
        {
            // This five-string overload has no time bounds; the rules layer decides how records
            // are filtered when no range is given.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindCurebilling(Officeid, inhosid, type, Model, exectype);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 门诊挂号统计
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="inhosid">病人Id</param>
        /// <param name="statetime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        public DataSet FindCurebillingTemp(string Officeid, string inhosid, DateTime statetime, DateTime endtime, string type, string Model, string exectype)
        {
            // Shares the parameter list of the seven-argument FindCurebilling but calls
            // FindCurebillingTemp.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindCurebillingTemp(Officeid, inhosid, statetime, endtime, type, Model, exectype);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 打印按钮
        /// </summary>
        /// <param name="tox"></param>
        /// <returns></returns>
        public DataSet FindAllDL(string tox)
        {
            // The single tox string is passed through unchanged.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindAllDL(tox);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询药剂科申请单号
        /// </summary>
        /// <param name="leechdomNo">申请单号</param>
        /// <returns></returns>
        public DataSet FindLeechdomNo(string leechdomNo)
        {
            // The number is forwarded as a string, so leading zeros or spaces reach the rules
            // layer exactly as typed.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindLeechdomNo(leechdomNo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询收费门诊长期医嘱
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="inhosid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindLongData(string officeid, string inhosid, DateTime starttime, DateTime endtime, string exectype)
        {
            // Takes a DateTime range plus exectype. FindTempData below has the identical signature
            // and calls the rules layer's FindTempData.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindLongData(officeid, inhosid, starttime, endtime, exectype);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询收费门诊临时医嘱
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="inhosid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet FindTempData(string officeid, string inhosid, DateTime starttime, DateTime endtime, string exectype)
        {
            // Same pass-through as FindLongData, differing only in the rules method called.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindTempData(officeid, inhosid, starttime, endtime, exectype);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药品领药统计
        /// </summary>
        /// <param name="inOfficeId">科室ID</param>
        /// <param name="pharmacyId">药剂科ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="LeechdomSign">药品领药统计标志</param>
        /// <param name="DoctorAdviceSign">缴费类型标识</param>
        /// <param name="officeType">药剂科类型 1:西药; 2:中药;</param>
        /// <returns>药品领药统计的数据</returns>
        public DataSet FindBillDrawLeechdomDetailInfo(string inOfficeId, string pharmacyId, string startTime, string endTime, string LeechdomSign, string DoctorAdviceSign, int officeType)
        {
            // Seven arguments with officeType as the only int; LeechdomSign and DoctorAdviceSign
            // stay strings.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindBillDrawLeechdomDetailInfo(inOfficeId, pharmacyId, startTime, endTime, LeechdomSign, DoctorAdviceSign, officeType);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂科申请单统计
        /// </summary>
        /// <param name="inOffice">科室Id</param>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">搜索起始时间</param>
        /// <param name="endTime">搜索结束时间</param>
        /// <param name="officeType">药剂科类型</param>
        /// <param name="execType">执行类型 长期医嘱:2；临时医嘱:3</param>
        /// <param name="isJmd">类型 1:加摸单 0:普通医嘱</param>
        /// <param name="sendLeeMark">状态 1:申请保存，2：申请提交，3:药剂科确认4：申请单发药完成9：作废 11:发药撤销</param>
        /// <param name="leechdomSource">医嘱来源</param>
        /// <param name="leaveHosLeechdom">是否带出院医嘱</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet FindApplyLeechdomInfo(string officeId, string pharmacyId, string startTime, string endTime, 
            int officeType, string execType, int isJmd, int sendLeeMark, string leechdomSource, int leaveHosLeechdom)
        {
            // This ten-argument form adds leaveHosLeechdom as an int after leechdomSource and
            // forwards all ten in order.
            try
            {
                ReportDoctorRules reportDoctorRules = new ReportDoctorRules();
                return reportDoctorRules.FindApplyLeechdomInfo(officeId, pharmacyId, startTime, endTime,
                                                               officeType, execType, isJmd, sendLeeMark, leechdomSource, leaveHosLeechdom);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询未发记录数
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <returns>药剂科申请单统计的数据</returns>
        public DataSet FindNotSendLeechdomInfo(string applyId, int state, string leechSourceType, string leechdomConfig,
            int leaveHosLeechdom, string LeechdomSign)
        {
            try
            {
                // The local is named rule here, but the pattern is the same: the six arguments are
                // forwarded in order, with state and leaveHosLeechdom as ints.
                ReportDoctorRules rule = new ReportDoctorRules();
                return rule.FindNotSendLeechdomInfo(applyId,state,leechSourceType,leechdomConfig, leaveHosLeechdom, LeechdomSign);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
