/*
 * Serves refund applications for inpatient charges through a remotable facade. It covers insert,
 * update and delete of application DataSets, lookups by key, by application ID or by inpatient
 * identifiers, several checks that return bool, and an update that returns an int. Every method
 * creates its own RefundApplicationRules, forwards the arguments unchanged and hands back the
 * result or out parameters from that object. The class keeps no fields, so its methods can be
 * called in any order. Any exception from the rules layer is rethrown as a LogonException that
 * carries the original message and keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;
namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// RefundApplicationFacade
	/// </summary>
	/// 退费申请单
	public class RefundApplicationFacade : MarshalByRefObject
	{
		#region constructor
		public RefundApplicationFacade()
		{}
		#endregion

		#region methods
		/// <summary>
		/// refundAppID is assigned by RefundApplicationRules.insertEntity. If that call throws, the
		/// exception propagates as LogonException and the caller gets no ID.
		/// </summary>
		public void insertEntity(DataSet entityData,out string refundAppID)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				rules.insertEntity(entityData,out refundAppID);
			}
			catch(Exception ex)
			{
				// Wrapping replaces the exception type the caller sees, so code that needs the
				// underlying error must inspect InnerException.
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查看是否已经申请过退若已申请过则不能重复申请
		/// </summary>
		public bool IsHaveRecord(string refundApplicationID)
		{
			try
			{
				// The rules layer's bool is returned directly. The facade adds no caching, so each
				// repeated call reaches RefundApplicationRules again.
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.IsHaveRecord(refundApplicationID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 得到住院病人待退费信息加上退费申请单
		/// </summary>
		public void GetInHosChargeInfo(string refundApplicationID,out DataSet inHosChargeDetailData,out DataSet inHosLeechdomRecord, string strOperator, string OperatorOffice, bool Operation, bool YJ)
		{
			try
			{
				// Both DataSets come back through out parameters set by the rules call. The
				// operator ID, the operator office and the two flags are passed through without
				// any check here.
				RefundApplicationRules rules = new RefundApplicationRules();
                rules.GetInHosChargeInfo(refundApplicationID, out inHosChargeDetailData, out inHosLeechdomRecord, strOperator, OperatorOffice, Operation, YJ);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 所有住院病人待退费信息
		/// </summary>
		public void GetInHosChargeInfo(string refundApplicationID,out DataSet dsCharge)
		{
			try
			{
				// This overload fills a single DataSet and takes no operator or flag arguments.
				RefundApplicationRules rules = new RefundApplicationRules();
				rules.GetInHosChargeInfo(refundApplicationID,out dsCharge);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 特殊修带药嘱费用问题
        /// </summary>
        /// <param name="strOperator">管理员ID</param>
        /// <param name="OperatorOffice">管理员科室</param>
        public void GetInHosChargeInfoBarringYJ(string refundApplicationID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator, string OperatorOffice)
        {
            try
            {
                // Has the same out-parameter shape as the seven-argument GetInHosChargeInfo but
                // lacks the Operation and YJ flags. Both DataSets are produced by
                // GetInHosChargeInfoBarringYJ in the rules layer.
                RefundApplicationRules rules = new RefundApplicationRules();
                rules.GetInHosChargeInfoBarringYJ(refundApplicationID, out dsCharge, out dsLeechdom, strOperator, OperatorOffice);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 根据申请单查询退费记录明细
		/// </summary>
		public DataSet FindApplicationLeechdom()
		{
			// The parameterless overload forwards no filter, so
			// RefundApplicationRules.FindApplicationLeechdom() alone decides which rows come back.
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindApplicationLeechdom();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 判断退费申请单是否已全部退费
		/// </summary>
		public bool FindIsHaveRecord(string inHosID,string crrentInhosMark,string detailAccountID)
		{
			// crrentInhosMark is a string here, while UpdateEscapeChargeMarkByDetailAccountID and
			// DetailChargeKindFacade.deleteAll take their inpatient mark as int. Callers may need
			// to convert between the two.
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindIsHaveRecord(inHosID,crrentInhosMark,detailAccountID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据申请单查询退费记录明细
		/// </summary>
		public DataSet FindApplicationLeechdom(string applicationID)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindApplicationLeechdom(applicationID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据申请单查询退费记录明细
		/// </summary>
		public DataSet FindApplicationInfoByInHosID(string inHosID)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindApplicationInfoByInHosID(inHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 检查申请单是否有记录
		/// </summary>
		public DataSet FindRefundapplication(string inHosID,string crrentInhosMark,string detailAccountID)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindRefundapplication(inHosID,crrentInhosMark,detailAccountID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Adds applicationMark to the filter of the three-argument FindRefundapplication. Both
		/// overloads return the rules layer's DataSet unchanged.
		/// </summary>
		public DataSet FindRefundapplication(string inHosID,string crrentInhosMark,string detailAccountID,string applicationMark)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindRefundapplication(inHosID,crrentInhosMark,detailAccountID,applicationMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 判断是否已全部退费
		/// </summary>
		public bool IsLeechdomBack(string inHosID,string currentInhosMark,string detailAccountID)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.IsLeechdomBack(inHosID,currentInhosMark,detailAccountID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// This is the third FindApplicationLeechdom overload; it narrows the applicationID lookup
		/// with pharmacyId and is chosen by argument count.
		/// </summary>
		public DataSet FindApplicationLeechdom(string applicationID,string pharmacyId)
		{
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindApplicationLeechdom(applicationID,pharmacyId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet QueryRecordByRefundApplicationID(string refundApplicationID)
		{
			try
			{
				RefundApplicationRules refundApplicationBIZ = new RefundApplicationRules();
				return refundApplicationBIZ.QueryRecordByRefundApplicationID(refundApplicationID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 锁定费用
		/// </summary>
		public int UpdateEscapeChargeMarkByDetailAccountID(string detailAccountID,string inhosID,int currentInhosMark)
		{
			// The int result is the rules layer's return value, passed back unchanged; the facade
			// does not interpret it.
			try
			{
				RefundApplicationRules tmpRefundApplicationBIZ = new RefundApplicationRules();
				return tmpRefundApplicationBIZ.UpdateEscapeChargeMarkByDetailAccountID(detailAccountID,inhosID,currentInhosMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询所有信息
		/// </summary>
		public DataSet FindAllInfo(string applicationID)
		{
			// Returns the DataSet from RefundApplicationRules.FindAllInfo for one applicationID,
			// with nothing added.
			try
			{
				RefundApplicationRules rules = new RefundApplicationRules();
				return rules.FindAllInfo(applicationID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		#endregion
	}
}
