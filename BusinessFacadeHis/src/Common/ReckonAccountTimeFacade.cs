/*
 * Exposes settlement-time queries and updates by forwarding each call to ReckonAccountsTimeRules.
 * The queries look up settlement periods by operator, type, mark, start or end time and day count.
 * The updates change settlement marks, settle in batches over a time range and cancel a
 * settlement. Each method that reaches the rules creates its own rules object inside a try block,
 * passes its arguments through unchanged and returns the rules' result. The facade therefore holds
 * no state and imposes no call order. Failures surface as LogonException, keeping the original
 * message and carrying the original exception inside.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 
	/// </summary>
	public class ReckonAccountTimeFacade : MarshalByRefObject
	{
		/// <summary>
		/// 
		/// </summary>
		public ReckonAccountTimeFacade()
		{
			
		}




        /// <summary>
        /// 
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The DataSet goes to the rules untouched, so its shape must match what the rules'
            // insertEntity expects.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                rules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                // Any failure, including one while constructing the rules object, becomes a
                // LogonException with the original kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindCustomByOperatorAndDays(string OperatorID, string ReckonAccountType, string Days)
        {
            // The day count arrives as a string and is forwarded without parsing, so this facade
            // accepts any text and leaves checking it to the rules.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                return rules.FindCustomByOperatorAndDays(OperatorID, ReckonAccountType, Days);
            }
            catch (Exception ex)
            {
                // Because query failures arrive as LogonException, code that must tell one kind of
                // error from another has to inspect InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找指定日期之前未结算的账目时间,
        /// 指定日期为null代表查找所有的没有结算的账目时间信息
        /// </summary>
        public System.Data.DataSet FindReckonAccountInfo(string reckonAccountType, DateTime balanceDate, int accountMark)
        {
            // The three arguments keep their order; overload resolution picks this version from
            // the string, DateTime, int argument types.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                return rules.FindReckonAccountInfo(reckonAccountType,balanceDate, accountMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查找最后结算时间
        /// </summary>
        public System.Data.DataSet FindReckonAccountInfo(string reckonAccountType, int accountMark)
        {
            // Leaving out the date picks this two-argument overload, which passes only the type
            // and mark to the rules.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                return rules.FindReckonAccountInfo(reckonAccountType, accountMark);            
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找最后结算时间
        /// </summary>
        public System.Data.DataSet FindReckonAccountInfoByStartTime(DateTime startTime, string operatorID,string reckonAccountType)
        {
            // Parameters here run time first, then operator, then type, and the rules' method of
            // the same name receives them in that order.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                return rules.FindReckonAccountInfoByStartTime(startTime, operatorID, reckonAccountType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 找开始时间和结束时间
        /// </summary>
        public DataSet FindOperatorReckonAccountInfo(string operatorId, int accountMark)
        {
            try
            {
                // Only the operator and the mark reach the rules; no settlement type is given in
                // this lookup.
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                return rules.FindOperatorReckonAccountInfo(operatorId, accountMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新结算标志
        /// </summary>
        public void UpdateReckonAccountMark(string operatorId, string reckonAccountsType, DateTime pharmacyBalanceTime)
        {
            // Nothing is returned, so a caller learns of a failed update only through the
            // LogonException thrown below.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                rules.UpdateReckonAccountMark(operatorId,reckonAccountsType,pharmacyBalanceTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet FindAllSettleDateByDays(string Days, string Settletype)
        {
            try
            {
                // The day count and the settle type are both strings; neither is parsed here.
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();

                return rules.FindAllSettleDateByDays(Days, Settletype);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 找开始和结束时间
        /// </summary>
        public System.Data.DataSet FindReckonAccountInfo(DateTime endTime, string operatorID, string reckonAccountType)
        {
            // A DateTime first argument selects this overload over the string-first ones, so
            // callers passing an end time must keep it in first position.
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                return rules.FindReckonAccountInfo(endTime, operatorID, reckonAccountType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 找最后一次进行预结算的数据
        /// </summary>
        /// <param name="reckonAccountType"></param>
        /// <returns></returns>
        public System.Data.DataSet FindReckonAccountInfoByPreview(string reckonAccountType)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // Only the settlement type is supplied; which row counts as the latest preview is
                // decided entirely by the rules.
                return rules.FindReckonAccountInfoByPreview(reckonAccountType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        

        /// <summary>
        /// 查找指定时间点之前结算的账目时间列表
        /// </summary>
        /// <param name="reckonAccountType"></param>
        /// <param name="operatorId"></param>
        /// <param name="accountMark"></param>
        /// <returns></returns>
        public DataSet FindReckonAccountInfo(string reckonAccountType, string operatorId, int accountMark)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // This has the same parameter types as FindAllReckonAccountInfo below; the two
                // differ only in which rules method they call.
                return rules.FindReckonAccountInfo(reckonAccountType, operatorId, accountMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查找指定时间点之前结算的账目时间列表(包括取消结算的数据)
        /// </summary>
        /// <param name="reckonAccountType"></param>
        /// <param name="operatorId"></param>
        /// <param name="accountMark"></param>
        /// <returns></returns>
        public DataSet FindAllReckonAccountInfo(string reckonAccountType, string operatorId, int accountMark)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // Calls the rules' FindAllReckonAccountInfo with the same three arguments, so the
                // wider result described above comes from the rules, not from any merging here.
                return rules.FindAllReckonAccountInfo(reckonAccountType, operatorId, accountMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 入院处每天进行结算,从login中edit传过来参数
        /// </summary>
        public System.Data.DataSet FindAccountInfo(string reckonAccountType, string operatorId, string  dateTime)
        {

                // The date travels as a string, forwarded unchanged; its format must be one the
                // rules can handle.
                try
                {
                    BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                    return rules.FindAccountInfo(reckonAccountType, operatorId, dateTime);
                }
                catch (Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }

        }

        public DateTime GetEndTime(string operatorID, string reckonAccountType)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // The rules' DateTime is returned as is; this facade supplies no fallback date,
                // because every exception is rethrown rather than swallowed.
                DateTime dtTime= rules.GetEndTime(operatorID,reckonAccountType);
                return dtTime;
               
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找结算表中还没进结算表格的最近的一次结算
        /// </summary>
        public DataSet QueryAccountInfoNotInMiddleTable(string reckonAccountType)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // Returns the rules' DataSet directly, with the settlement type as the only filter
                // passed in.
                return rules.QueryAccountInfoNotInMiddleTable(reckonAccountType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 门诊划价的结账明细接口，用来批量结账
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        public void BatchSettleAccounts(string operatorid, string starttime, string endtime)
        {
            try
            {
                // The void return means a completed call is the only sign the batch ran; any error
                // arrives wrapped as LogonException.
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // Start and end times are strings passed straight through; the facade does not
                // compare or parse them.
                rules.BatchSettleAccounts(operatorid,starttime,endtime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  门诊主划价结账明细批量结账
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        public void BatchSettleAccounts_Clinic(string operatorid, string starttime, string endtime)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // This has the same argument shape as BatchSettleAccounts but calls the rules'
                // Clinic variant, so the rules method chosen is what keeps the two batches apart.
                rules.BatchSettleAccounts_Clinic(operatorid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///updateflag = 1
        /// </summary>
        public void ReckonAccountCancel(string operatorID, string reckonAccountType, DateTime endSettleDate, string cancelOperatorID, bool deleteAll)
        {
             try
            {
                BusinessRules.His.Common.ReckonAccountsTimeRules rules = new BusinessRules.His.Common.ReckonAccountsTimeRules();
                // All five values, including the deleteAll flag and the id of the operator doing
                // the cancel, reach the rules in the order received.
                rules.ReckonAccountCancel(operatorID, reckonAccountType, endSettleDate, cancelOperatorID, deleteAll);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


    }
}
