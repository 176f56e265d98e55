/*
 * Supplies SQL helpers for inpatient charge reports. An extension method picks the current-time
 * expression for the connected database type. A small class uses an IDataAccess to look up an
 * admission record, its charge kind and its ward office by admission ID.
 */
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 住院病人收费明细
    /// </summary>
    internal static class InpatientSpendDetailCommon
    {
        /// <summary>
        /// 得到系统当前时间的字符形式
        /// </summary>
        /// <param name="dataAccess">数据库</param>
        internal static string ToSysDateString(this IDataAccess dataAccess)
        {
            // Returns SQL text to embed in a query, not a time value. DB2 gets current TIMESTAMP,
            // Oracle gets sysdate, and every other database type falls back to GETDATE().
            if (dataAccess.DatabaseType == DatabaseType.DB2)
            {
                return "current TIMESTAMP";
            }
            else if (dataAccess.DatabaseType == DatabaseType.Oracle)
            {
                return "sysdate";
            }
            else
            {
                return "GETDATE()";
            }
        }
    }

    public class InpatientDA0
    {
        protected Sylatro.Data.IDataAccess _dataAccess;

        public InpatientDA0(Sylatro.Data.IDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
        }

        /// <summary>
        /// 住院记录查询数据
        /// </summary>
        public DataSet GetInHosRecodeData(string inhosID)
        {
            Sylatro.Data.QueryParameterCollection qp = new Sylatro.Data.QueryParameterCollection();
            qp.Add("@InHosID", inhosID);

            // string.Format inserts only the placeholder name @InHosID, so the ID itself is still
            // bound through qp and is never written into the SQL text.
            string sql = string.Format("SELECT ENTERHOSDATE,CURRENTINHOSMARK,AdvanceMoney,TOTALCONSUMEMONEY,OFFICEBEDID,B.PATIENTNAME,A.INHOSSTATE FROM H_INHOS_RECORD A, T_PATIENT_INFO B WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID={0}", "@InHosID");
            return this._dataAccess.ExecuteDataset(sql, qp);
        }

        /// <summary>
        /// 查询住院记录的费别
        /// </summary>
        public string GetFreeType(string inhosID)
        {
            Sylatro.Data.QueryParameterCollection qp = new Sylatro.Data.QueryParameterCollection();
            qp.Add("@InHosID", inhosID);

            // The scalar is cast straight to string, so CHARGEKIND must come back as text.
            return (string)this._dataAccess.ExecuteScalar(
            string.Format("SELECT CHARGEKIND  FROM H_INHOS_RECORD A, S_CHARGE_KIND B WHERE A.feetypeid=B.CHARGEKINDID AND A.INHOSID={0}",
            "@InHosID"), qp);
        }

        /// <summary>
        /// 查询住院记录的住院科室
        /// </summary>
        public string GetInHosOffice(string inhosID)
        {
            Sylatro.Data.QueryParameterCollection qp = new Sylatro.Data.QueryParameterCollection();
            qp.Add("@InHosID", inhosID);

            // Joins H_INHOS_RECORD to T_office on INHOSOFFICEID and returns the office column of
            // the first row found, cast to string.
            return (string)this._dataAccess.ExecuteScalar(string.Format("SELECT office FROM H_INHOS_RECORD ,T_office  WHERE INHOSID={0} and  officeid = INHOSOFFICEID", "@InHosID"), qp);
        }
    }
}
