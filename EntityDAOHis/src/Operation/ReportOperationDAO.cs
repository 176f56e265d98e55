/*
 * Runs read-only reports over inpatient drug charge records and returns them as DataSets filled
 * through an injected IDataAccess. Two FindOperationBillDrawLeechdom overloads build SQL text with
 * bound parameters: one is limited to an operate-date range, and the other covers all dates but
 * leaves out items classed 医材. GetAllInfoByDate instead calls the stored procedure PH_HOCUSREPORT.
 * Every method rethrows any failure as LogonException with the original as its inner exception. On
 * an instance made with the parameterless constructor, the data field is still null when a query
 * runs, so the resulting NullReferenceException also surfaces wrapped in LogonException.
 */
using System;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.Operation 
{
    public class ReportOperationDAO
    {
        /// <summary>
        /// The only data-access object used by every query here; only the one-argument constructor
        /// assigns it.
        /// </summary>
        private IDataAccess data;

        public ReportOperationDAO(IDataAccess data)
        {
            this.data = data;
        }

        public ReportOperationDAO()
        {
            
        }

        /// <summary>
        /// 查询 按照药品科查询药品材料 入账记录
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="occurofficeID">药品科室编码</param>        
        /// <returns>药品材料（药品名称 药品科室 规格 开账价 数量 总金额）</returns>
        public DataSet FindOperationBillDrawLeechdom(DateTime startTime, DateTime endTime,string occurofficeID)
        {
            try
            {
                string sql;

                DataSet myDataSet = new System.Data.DataSet();
                // Totals per drug and storeroom office are taken only from rows entered in the
                // period with SENDLEECHDOMMARK = 0. The outer MONEY<>0 drops drugs whose charges net to zero,
                // for example +5 then -5. Because of coalesce, a drug whose MONEY is all null
                // gives 0 and is dropped as well.
                sql =" select * from " 
                   + " (select coalesce(sum(H_INHOSLEECHDOM_RECORD.UNITPRICE),0) As UNITPRICE, "
                   + " sum(H_INHOSLEECHDOM_RECORD.AMOUNT) As AMOUNT, "
                   + " coalesce(sum(H_INHOSLEECHDOM_RECORD.MONEY),0) As MONEY, "
                   + " H_INHOSLEECHDOM_RECORD.LEECHDOMNO,OFFICE,T_CODEX_DETAIL.TRADENAME As LEECHDOMNAME,T_CODEX_DETAIL.SPECS "
                   + " from H_INHOSLEECHDOM_RECORD,T_OFFICE,T_CODEX_DETAIL "
                   + " where H_INHOSLEECHDOM_RECORD.OPERATEDATE between :STARTTIME and :ENDTIME "
                   + " and H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = :OCCUROFFICEID  "
                   + " and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 "
                   + " and H_INHOSLEECHDOM_RECORD.STOREROOMID = T_OFFICE.OFFICEID "
                   + " and T_CODEX_DETAIL.LEECHDOMDETAILNO = H_INHOSLEECHDOM_RECORD.LEECHDOMNO "
                   + " group by H_INHOSLEECHDOM_RECORD.LEECHDOMNO,OFFICE,T_CODEX_DETAIL.TRADENAME,SPECS order by office) T "
                   +" where  MONEY<>0";

                // The three names must match the :STARTTIME, :ENDTIME and :OCCUROFFICEID
                // placeholders in the text. BETWEEN includes both ends, so a record stamped
                // exactly at endTime is counted. UNITPRICE is summed rather than grouped, so three
                // rows priced 2 give UNITPRICE 6.
                QueryParameterCollection myParam = new QueryParameterCollection(3);
                myParam.Add(":STARTTIME", startTime);
                myParam.Add(":ENDTIME", endTime);
                myParam.Add(":OCCUROFFICEID", occurofficeID);

                data.ExecuteDataset(sql, myParam, myDataSet);

                return myDataSet;
            }
            catch (Exception ex)
            {
                // Any failure, from building the parameters or from the database, reaches callers
                // as LogonException carrying the original message and inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询 按照药品科查询药品（不含医材） 入账记录
        /// </summary>
        /// <param name="occurofficeID">药品科室编码</param>        
        /// <returns>药品（药品名称 药品科室 剂型 规格 开账价 数量 总金额）</returns>
        public DataSet FindOperationBillDrawLeechdom(string occurofficeID)
        {
            string sql = string.Empty;

            DataSet myDataSet = new System.Data.DataSet();
            try
            {
                 
                // UNITPRICE is a group key here rather than a sum, so one drug charged at 2.00 and
                // at 2.50 gives two rows. The join to T_CODEX is what allows the 医材 class to be
                // excluded. MONEY has no coalesce, so a group whose MONEY sums to null fails
                // MONEY<>0 and is dropped. Rows are ordered by OFFICE, then CUSTOMNO.
                sql =" SELECT *"
                   + " FROM  (SELECT H_INHOSLEECHDOM_RECORD.UNITPRICE, "
                   + " SUM(H_INHOSLEECHDOM_RECORD.AMOUNT) AS AMOUNT, "
                    + " SUM(H_INHOSLEECHDOM_RECORD.MONEY) AS MONEY, "
                     + " H_INHOSLEECHDOM_RECORD.LEECHDOMNO,OFFICE,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPECS, "
                       + " T_CODEX.LEECHDOMALIAS,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.CUSTOMNO "
                  + " FROM H_INHOSLEECHDOM_RECORD,T_OFFICE,T_CODEX_DETAIL,T_CODEX "
                 + " WHERE H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = :OCCUROFFICEID   AND H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 "
                 + " AND H_INHOSLEECHDOM_RECORD.STOREROOMID = T_OFFICE.OFFICEID "
                + " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO and T_CODEX.LEECHDOMCLASS <> '医材'  AND T_CODEX_DETAIL.LEECHDOMDETAILNO = H_INHOSLEECHDOM_RECORD.LEECHDOMNO "
                 + " GROUP BY H_INHOSLEECHDOM_RECORD.LEECHDOMNO,OFFICE,T_CODEX_DETAIL.TRADENAME,SPECS,H_INHOSLEECHDOM_RECORD.UNITPRICE,T_CODEX.LEECHDOMALIAS,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.CUSTOMNO ORDER BY OFFICE,CUSTOMNO) T "
                +" WHERE  MONEY<>0";
                QueryParameterCollection myParam = new QueryParameterCollection(1);
                myParam.Add(":OCCUROFFICEID", occurofficeID);

                data.ExecuteDataset(sql, myParam, myDataSet);

                return myDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetAllInfoByDate(DateTime startDate, DateTime endDate)
        {
            QueryParameterCollection myParam = new QueryParameterCollection(2);
            QueryParameter param = null;
            DataSet myDataSet = new DataSet();
            try
            {
                // Stored-procedure parameters carry an explicit TIMESTAMP type and input
                // direction, and their names have no colon prefix. They are added in startdate,
                // enddate order.
                param = new QueryParameter("startdate", startDate, "TIMESTAMP", ParameterDirection.Input);
                myParam.Add(param);
                param = new QueryParameter("enddate", endDate, "TIMESTAMP", ParameterDirection.Input);
                myParam.Add(param);
                data.ExecuteDataset(CommandType.StoredProcedure, "PH_HOCUSREPORT", myParam,
                    myDataSet);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // The DataSet holds whatever result tables PH_HOCUSREPORT returned, possibly none.
            return myDataSet;
        }
    }
}
