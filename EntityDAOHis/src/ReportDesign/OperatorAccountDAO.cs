/*
 * Reads an operator's registration and invoice records for a reporting window, each method running
 * one fixed SQL query bound to the operator ID and two times. All four bind the same three
 * colon-prefixed parameters, and the times pass through unchanged, so the caller decides whether
 * they carry a time of day. The window edges differ: the register queries take BALANCEDATE from
 * start inclusive to end exclusive, while GetInvoicesUseDetail takes OPERATEDATE after start up to
 * end inclusive. Errors raised inside each try come back as LogonException wrapping the original.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    public class OperatorAccountDAO
    {
        /// <summary>
        /// Set once by the constructor and used by every query method.
        /// </summary>
        private IDataAccess data;

        public OperatorAccountDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 护士操作员日报表

        /// <summary>
        /// 获得操作员的挂号信息
        /// </summary>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns></returns>
        public DataSet GetRegisterInfo(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet dataSet = new DataSet();

                // Rows match on BALANCEOPERATOR within [StartTime, EndTime), so a record balanced
                // exactly at EndTime falls into the next window instead.
                string strSql = " SELECT * FROM T_REGISTER_INFO " +
                                " WHERE BALANCEOPERATOR = :OPERATORID AND BALANCEDATE >= :STARTTIME AND BALANCEDATE < :ENDTIME";

                QueryParameterCollection parms = new QueryParameterCollection(3);
                parms.Add(":OPERATORID", OperatorID);
                parms.Add(":STARTTIME", StartTime);
                parms.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(strSql, parms, dataSet);

                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获得操作员的挂号信息
        /// </summary>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns></returns>
        public DataSet GetRegisterInfoClinicBalance(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet dataSet = new DataSet();

                // Inner join on INVOICEID: register rows without a matching D_CLINICBALANCE
                // invoice drop out, and an invoice with several balance rows repeats its register
                // row once per match, with SELECT * returning the columns of both tables.
                string strSql = " SELECT * FROM T_REGISTER_INFO,D_CLINICBALANCE " +
                                " WHERE BALANCEOPERATOR = :OPERATORID AND BALANCEDATE >= :STARTTIME AND BALANCEDATE < :ENDTIME AND T_REGISTER_INFO.INVOICEID = D_CLINICBALANCE.INVOICEID";

                QueryParameterCollection parms = new QueryParameterCollection(3);
                parms.Add(":OPERATORID", OperatorID);
                parms.Add(":STARTTIME", StartTime);
                parms.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(strSql, parms, dataSet);

                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获得发票使用详细
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns></returns>
        public DataSet GetInvoicesUseDetail(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet dataSet = new DataSet();

                // DISTINCT collapses identical rows, and OLDINVOICE is returned twice, once under
                // its own name and once as INVOICEID. The window here is (StartTime, EndTime], so
                // a use logged exactly at StartTime is left out while one at EndTime is kept.
                string strSql = " SELECT DISTINCT CURRENTINVOICE,OLDINVOICE,OLDINVOICE INVOICEID,INVOICESTATE,INVOICETYPE FROM T_INVOICEUSEDETAIL " +
                                " WHERE OPERATORID=:OPERATORID " +
                                " AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME ";

                QueryParameterCollection parms = new QueryParameterCollection(3);
                parms.Add(":OPERATORID", OperatorID);
                parms.Add(":STARTTIME", StartTime);
                parms.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(strSql, parms, dataSet);

                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取操作员结算并发生作废退款退费的发票号
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns></returns>
        public DataSet GetInvoiceInfo(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet dataSet = new DataSet();

                // UNION merges invoice numbers from register balancing and from invoice-use rows
                // of one fixed type, removing duplicates so each number appears once. Both
                // branches use the same three parameters, added once below, and the empty-string
                // exclusion applies only to the first branch.
                string strSql = " SELECT INVOICEID " +
                                " FROM T_REGISTER_INFO " +
                                " WHERE (CANCELMARK=0 OR CANCELMARK=1) AND BALANCEOPERATOR = :OPERATORID AND BALANCEDATE >= :STARTTIME AND BALANCEDATE < :ENDTIME " +
                                " AND INVOICEID <> '' " +
                                " UNION " +
                                " SELECT OLDINVOICE AS INVOICEID " +
                                " FROM T_INVOICEUSEDETAIL " +
                                " WHERE INVOICETYPE='挂号发票' AND (INVOICESTATE=0 OR INVOICESTATE=1) " +
                                " AND OPERATORID = :OPERATORID AND OPERATEDATE >=:STARTTIME AND OPERATEDATE < :ENDTIME ";

                QueryParameterCollection parms = new QueryParameterCollection(3);
                parms.Add(":OPERATORID", OperatorID);
                parms.Add(":STARTTIME", StartTime);
                parms.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(strSql, parms, dataSet);

                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
