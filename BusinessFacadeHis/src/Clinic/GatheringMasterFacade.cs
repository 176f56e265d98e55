/*
 * Forwards inserts, updates, deletes and queries on payment-gathering DataSets to
 * GatheringMasterRules and hands back whatever that object returns, adding no checks or logic of
 * its own. Each method builds a fresh rules object inside its try block, so nothing is kept
 * between calls and the methods can be called in any order. Every exception is rethrown as
 * LogonException with the original message and the original exception as inner exception,
 * including one thrown by the rules constructor. Inheriting MarshalByRefObject lets a caller in
 * another application domain use an instance through a proxy rather than a copy.
 */
using System;
using System.Data;
using BusinessRules.His.Clinic;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; all data travels in arguments
    /// and return values.
    /// </summary>
    public class GatheringMasterFacade : MarshalByRefObject
    {
        public GatheringMasterFacade()
        {

        }

        /// <summary>
        /// The DataSet is handed over as given, with no table, row or null check, so an empty or
        /// null set reaches the rules layer unchanged.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Catching the base Exception type means callers see LogonException for every
                // failure; the original type and stack trace survive only in InnerException.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Takes the master, detail and invoice-use sets together and passes all three to the rules
        /// layer in one call, rather than through three calls of the single-set overload.
        /// </summary>
        public void insertEntity(DataSet gatheringMasterData,DataSet gatheringDetailData,DataSet gatheringInvoiceUseDetailData) 
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                rules.insertEntity(gatheringMasterData, gatheringDetailData, gatheringInvoiceUseDetailData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }



        public void updateEntity(DataSet entityData)
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Takes one key as object; an argument typed as ArrayList binds to the overload below
        /// instead, and a bare null literal also goes there because ArrayList is the more specific
        /// type.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(System.Collections.ArrayList  KeyValue)
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据开单人员ID进行查询
        /// </summary>
        /// <param name="OperatorID">开单人员ID</param>
        /// <returns>dataset</returns>
        public DataSet FindByOperatorID(string OperatorID)
        {
            try
            {
                GatheringMasterRules rules = new GatheringMasterRules();
                return rules.FindByOperatorID(OperatorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 财务报表的门诊部分
        /// </summary>
        /// <param name="strOperatorID">操作员代码</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="DetailMark">明细表</param>
        public DataSet FinancingReportAll(string strOperatorID, DateTime startTime, DateTime endTime, int DetailMark)
        {
            try
            {
                // DetailMark is forwarded as an int with no range check; the rules layer decides
                // what each value means.
                GatheringMasterRules rules = new GatheringMasterRules();
                return rules.FinancingReportAll(strOperatorID, startTime, endTime, DetailMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按起始时间查询全部
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindByOperatorIDAndTime(DateTime startDate, DateTime endDate, string operatorId)
        {
            try
            {
                // Dates come before the operator ID here, the reverse of FinancingReportAll, but
                // swapped arguments fail to compile because the types differ by position.
                GatheringMasterRules rules = new GatheringMasterRules();
                return rules.FindByOperatorIDAndTime(startDate, endDate, operatorId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按起始时间查询 员工收款
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindByOperatorIDAndTime(DateTime startDate, string operatorId)
        {
            try
            {
                // Only a start date is given; how the end of the range is found is left to the
                // matching rules overload.
                GatheringMasterRules rules = new GatheringMasterRules();
                return rules.FindByOperatorIDAndTime(startDate, operatorId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 收款员交回数据 主表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="dsMaster"></param>
        /// <param name="dsInvoiceDetail"></param>
        public void insertGathering(DateTime startDate, DateTime endDate, DataSet dsMaster, DataSet dsInvoiceDetail)
        {
            try
            {
                // Neither DataSet nor the order of startDate and endDate is checked here, so a
                // reversed range reaches the rules layer as is.
                GatheringMasterRules rules = new GatheringMasterRules();
                rules.insertGathering(startDate,endDate,dsMaster,dsInvoiceDetail);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

    }
}
