/*
 * Serves inpatient refund work by delegating to InpatientRefundRules. It builds the patient and
 * office tree DataSets, loads charge and refund records for a patient (full or mid-account, with
 * or without the BarringYJ variant), submits refunds, and answers two permission checks. Each
 * method creates a new rules object, and the Get methods hand both result DataSets back through
 * out parameters filled by the rules call. Only the permission checks do work of their own,
 * reading PRIVVALUE from the first row of the returned table. Any failure, including one raised by
 * that reading, is rethrown as LogonException with the original exception inside.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// 住院医生退费服务类
	/// </summary>
	public class InpatientRefundFacade:System.MarshalByRefObject
	{
		/// <summary>
		/// There are no fields, so the constructor does nothing.
		/// </summary>
		public InpatientRefundFacade()
		{
			
		}

		#region 住院病人生成树形
		/// <summary>
		/// 生成化验的树形根据登陆人
		/// </summary>
		/// <param name="dsInHos"></param>
		/// <param name="dsOffice"></param>
		public void GetTreeDs(out DataSet dsInHos,out DataSet dsOffice,string Operator,string OperatorOffice,bool Operation,bool YJ)
		{
			try
			{
				InpatientRefundRules TreeRules = new InpatientRefundRules();
				// The out parameters go straight to the rules call, so the caller receives exactly
				// what it assigned; if that call throws, the catch rethrows and no DataSets are
				// returned.
				TreeRules.GetTreeDs(out dsInHos,out dsOffice,Operator,OperatorOffice,Operation,YJ);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion

		#region 住院收费
		/// <summary>
		/// 获取住院医嘱的收费记录与退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="dsCharge">收费记录</param>
		/// <param name="dsLeechdom">退费记录</param>
		public void GetInHosChargeInfo(string InHosID,out DataSet dsCharge,out DataSet dsLeechdom,string strOperator)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// This four-argument overload passes only the operator; the seven-argument
				// overload further down also forwards the office and the Operation and YJ flags.
				Rules.GetInHosChargeInfo(InHosID,out dsCharge,out dsLeechdom,strOperator); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 获取住院病人的诊疗退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <returns>诊疗退费记录</returns>
		public DataSet GetInHosLeechdomDataByInHosID(string InHosID)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// The rules layer's DataSet is returned unchanged; an empty result is not turned
				// into an error here.
				return Rules.GetInHosLeechdomDataByInHosID(InHosID); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 获取住院病人的医嘱退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <returns>医嘱退费记录</returns>
		public DataSet GetInHosChargeDataByInHosID(string InHosID)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				return Rules.GetInHosChargeDataByInHosID(InHosID); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 提交退费
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="dsCharge"></param>
		/// <param name="dsLeechdomRecord"></param>
		/// <param name="OperatorID"></param>
		public void postRefundInfo(string InHosID,DataSet dsCharge,DataSet dsLeechdomRecord,string OperatorID)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// Both DataSets and the operator ID go to the rules layer in one call; whether
				// they are written as one unit is up to that layer.
				Rules.postRefundInfo(InHosID,dsCharge,dsLeechdomRecord,OperatorID); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		#endregion

		#region 权限相关
		/// <summary>
		/// 判断登陆人是否有一个药品或者诊疗项目的所有执行科室的权限
		/// </summary>
		/// <param name="strOperator"></param>
		/// <param name="strPrivid"></param>
		/// <returns></returns>
		public bool QueryDataPriv(string strOperator,string strPrivid)
		{
			DataSet dsTemp = null;
			try
			{
				InpatientRefundRules itemSetRules = new InpatientRefundRules();
				// The answer is driven by this result; a null DataSet or one with no tables throws
				// on the next line and reaches the caller as LogonException rather than as false.
				dsTemp = itemSetRules.QueryDataPriv(strOperator,strPrivid);

				// No row means no matching privilege record, which counts as no permission.
				if(dsTemp.Tables[0].Rows.Count == 0)
				{
					return false;
				}

				// Only the first row is read and any further rows are ignored. The value is
				// compared as text: a stored 1 gives true, while 0, any other text, or DBNull
				// (whose ToString is empty) gives false. A table without a PRIVVALUE column throws
				// and is wrapped like any other error.
				if(dsTemp.Tables[0].Rows[0]["PRIVVALUE"].ToString() == "1")//任意药品所有执行科室
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 判断登陆人是否有一个药品或者诊疗项目的执行科室中的任意一个权限
		/// </summary>
		/// <param name="strOperator"></param>
		/// <param name="strPrivName"></param>
		/// <returns></returns>
		public bool QueryDataPrivByPrivName(string strOperator,string strPrivName)
		{
			DataSet dsTemp = null;
			try
			{
				InpatientRefundRules itemSetRules = new InpatientRefundRules();
				// The decision rule is the same as in QueryDataPriv, but the privilege is looked
				// up by name instead of by ID.
				dsTemp = itemSetRules.QueryDataPrivByPrivName(strOperator,strPrivName);

				if(dsTemp.Tables[0].Rows.Count == 0)
				{
					return false;
				}

				if(dsTemp.Tables[0].Rows[0]["PRIVVALUE"].ToString() == "1")//任意药品所有执行科室
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion


		#region 住院收费
		/// <summary>
		/// 获取住院医嘱的收费记录与退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="dsCharge">收费记录</param>
		/// <param name="dsLeechdom">退费记录</param>
		public void GetInHosChargeInfo(string InHosID,out DataSet dsCharge,out DataSet dsLeechdom,string strOperator,string OperatorOffice,bool Operation,bool YJ)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// Same loader as the four-argument overload, but it also forwards the office and
				// the two flags, which the rules layer can use to shape the records returned.
				Rules.GetInHosChargeInfo(InHosID,out dsCharge,out dsLeechdom,strOperator,OperatorOffice,Operation,YJ); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion

		#region 住院病人树形屏障药剂科。医师退药确保操作不越权
		/// <summary>
		/// 生成化验的树形根据登陆人
		/// </summary>
		/// <param name="dsInHos"></param>
		/// <param name="dsOffice"></param>
		public void GetTreeDsBarringYJ(out DataSet dsInHos,out DataSet dsOffice,string Operator,string OperatorOffice)
		{
			try
			{
				InpatientRefundRules TreeRules = new InpatientRefundRules();
				// The BarringYJ tree takes no Operation or YJ flags and forwards only the operator
				// and office.
				TreeRules.GetTreeDsBarringYJ(out dsInHos,out dsOffice,Operator,OperatorOffice);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 获取住院医嘱的收费记录与退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="dsCharge">收费记录</param>
		/// <param name="dsLeechdom">退费记录</param>
		public void GetInHosChargeInfoBarringYJ(string InHosID,out DataSet dsCharge,out DataSet dsLeechdom,string strOperator,string OperatorOffice)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// This mirrors GetInHosChargeInfo but calls the rules layer's BarringYJ query,
				// again without the two flags.
				Rules.GetInHosChargeInfoBarringYJ(InHosID,out dsCharge,out dsLeechdom,strOperator,OperatorOffice); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion

		#region 中途检索住院医嘱的收费记录与退费记录
		/// <summary>
		/// 获取中途检索住院医嘱的收费记录与退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="dsCharge">收费记录</param>
		/// <param name="dsLeechdom">退费记录</param>
		public void GetMidAccountChargeInfo(string InHosID,out DataSet dsCharge,out DataSet dsLeechdom,string strOperator,string OperatorOffice,bool Operation,bool YJ)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// The mid-account loader takes the same seven arguments as GetInHosChargeInfo but
				// calls the rules layer's mid-account query.
				Rules.GetMidAccountChargeInfo(InHosID,out dsCharge,out dsLeechdom,strOperator,OperatorOffice,Operation,YJ); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// 获取中途检索住院医嘱的收费记录与退费记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="dsCharge">收费记录</param>
		/// <param name="dsLeechdom">退费记录</param>
		public void GetMidAccountChargeInfoBarringYJ(string InHosID,out DataSet dsCharge,out DataSet dsLeechdom,string strOperator,string OperatorOffice)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// This is the BarringYJ form of the mid-account loader, forwarding operator and
				// office only.
				Rules.GetMidAccountChargeInfoBarringYJ(InHosID,out dsCharge,out dsLeechdom,strOperator,OperatorOffice); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion

		#region 中途退费
		/// <summary>
		/// 提交中途退费
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="dsCharge"></param>
		/// <param name="dsLeechdomRecord"></param>
		/// <param name="OperatorID"></param>
		public void postMidAccountRefundInfo(string InHosID,int CurrentInHosMark,DataSet dsCharge,DataSet dsLeechdomRecord,string OperatorID)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// Unlike postRefundInfo, this submit also carries CurrentInHosMark, so the caller
				// must say which admission the refund belongs to.
				Rules.postMidAccountRefundInfo(InHosID,CurrentInHosMark,dsCharge,dsLeechdomRecord,OperatorID); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion

		#region 退费信息

		public void GetInHosChargeReturnInfo(string InHosID,out DataSet dsCharge,out DataSet dsLeechdom)
		{
			try
			{
				InpatientRefundRules Rules = new InpatientRefundRules();
				// No operator or office is taken, so unlike the other charge loaders this one
				// passes no user context to the rules layer.
				Rules.GetInHosChargeReturnInfo(InHosID,out dsCharge,out dsLeechdom); 
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion
	}
}
