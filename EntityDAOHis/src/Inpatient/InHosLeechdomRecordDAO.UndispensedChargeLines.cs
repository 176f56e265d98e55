/*
 * Loads the charge detail rows of one inpatient whose LEECHDOMSTATE is 0, using a single
 * parameterized query. The rows are joined with drug codex, codex detail and office data for
 * names, units, specs and storeroom office. They come back in a new DataSet under the table name
 * H_INHOSLEECHDOM_RECORD. Any failure is rethrown as a LogonException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Inpatient
{
    ///<summary>
    ///Description:住院患者费用明细记录,表名:H_INHOSLEECHDOM_RECORD。
    ///</summary>
    public partial class InHosLeechdomRecordDAO : Sylatro.Framework.IEntityDAO
    {
        #region 业务相关DAO方法

        #region 住院发药相关DAO方法
        /// <summary>
        /// 根据住院号查找未发药的费用明细
        /// </summary>
        /// <param name="InHosID">查询条件</param>
        /// <returns></returns>
        public DataSet GetInHosLeechdomRecordByInHosID(string InHosID)
        {
            string strSql = "";
            try
            {
                DataSet ds = new DataSet();
                // The comma joins act as inner joins, so a record whose LEECHDOMNO has no
                // T_CODEX_DETAIL match, or whose STOREROOMID has no T_OFFICE row, is left out of
                // the result. Ordering by DETAILACCOUNTID keeps the rows in a fixed order across
                // calls.
                strSql = " SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID " +
                         " ,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE " +
                         " ,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY,H_INHOSLEECHDOM_RECORD.DOSAGE " +
                         " ,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID " +
                         " ,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE,H_INHOSLEECHDOM_RECORD.OPERATORID " +
                         " ,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD.SERIALNO " +
                         " ,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.UNIT,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.SPECS " +
                         " ,T_OFFICE.OFFICE,H_INHOSLEECHDOM_RECORD.MEDICARETYPE,H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK " +
                         " ,H_INHOSLEECHDOM_RECORD.LEECHSOURCETYPE,H_INHOSLEECHDOM_RECORD.EXECTYPE " +
                         " FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL " +
                         " WHERE INHOSID=:INHOSID AND (LEECHDOMSTATE=0) AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO " +
                         " =T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID " +
                         " AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO " +
                         " ORDER BY H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // The InHosID value is bound to the :INHOSID placeholder rather than pasted into
                // the SQL text.
                parameters.Add(":INHOSID", InHosID);
                // Rows go into a table named H_INHOSLEECHDOM_RECORD inside the new DataSet. If no
                // record matches, an empty DataSet comes back rather than null.
                data.ExecuteDataset(
                    strSql,
                    parameters,
                    ds,
                    "H_INHOSLEECHDOM_RECORD"
                    );
                return ds;
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so the database error
                // detail is not lost.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #endregion

    }
}
