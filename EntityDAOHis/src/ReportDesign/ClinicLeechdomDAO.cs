/*
 * Builds and runs three Oracle report queries over outpatient drug dispensing records. Each query
 * returns a DataSet holding one table, filled through the injected IDataAccess. Each method joins
 * fixed SQL text with optional pharmacy and office filters and adds only the named parameters
 * whose placeholders that text contains. It then runs the query and rethrows any failure as a
 * LogonException carrying the original message and inner exception. The calls share no state
 * beyond the data-access object passed to the constructor.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 药剂销售
    /// </summary>
    public class ClinicLeechdomDAO
    {
        /// <summary>
        /// Data-access object used by every query. It is set only by the constructor, so a null
        /// passed in surfaces as a LogonException on the first query.
        /// </summary>
        private IDataAccess data;

        public ClinicLeechdomDAO( IDataAccess data )
        {
            this.data = data;
        }

        /// <summary>
        /// 获取医师开药金额汇总
        /// </summary>
        /// <param name="strPharmacyId">药剂科</param>
        /// <param name="strOfficeId">门诊科室</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="IsSendTime">是否以发药时间统计(1,是。0，否)</param>
        public DataSet GetOperatorData(string strPharmacyId,string strOfficeId,DateTime StartTime,DateTime EndTime,int IsSendTime)
        {
            try
            {
                string strTimeFilter = "";
                // When IsSendTime is 0, the prescription date EcipeOperateDate must also fall in
                // (StartTime, EndTime], on top of the OPERATEDATE window that is always applied.
                // Any other value leaves only the OPERATEDATE window.
                if ( IsSendTime == 0 )
                    strTimeFilter = " AND EcipeOperateDate > :StartTime and EcipeOperateDate <= :EndTime ";
                                     
                // An empty string for either id turns its filter into the no-op " AND 1=1", so the
                // text has no placeholder for it. A null id is not equal to "" and so takes the
                // filter branch.
                string LimitCondition = (strPharmacyId==""?" AND 1=1":" AND ExecPharmacyId=:PharmacyId ")
                                     + (strOfficeId==""?" AND 1=1":" AND REGISTEROFFICEID=:OfficeId ");
                // Subquery D keeps only detail accounts whose TOTALMONEY sums above zero in the
                // window. Rows of those accounts are summed per operator, drug class and account,
                // and the outer query adds those sums into Money and counts the accounts into
                // Amount. Example: one operator with account A rows of 10 and 5 and account B row
                // of 3, all in one class, gives Money 18 and Amount 2. The pharmacy and office
                // filters restrict the outer rows only, not D.
                string sql2 = @" SELECT OPERATORID AS OperatorNo,OPERATORNAME AS OperatorName,LEECHDOMCLASS,SUM(JE) AS Money,COUNT(DETAILACCOUNTID) AS Amount " +
                              " FROM ( " +
                              " SELECT S.OPERATORID,OP.OPERATORNAME,TC.LEECHDOMCLASS,S.DETAILACCOUNTID,SUM(S.TOTALMONEY) AS JE " +
                              " FROM P_DIAGSENDLEECHDOM  S,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OPERATOR OP, " +
                              " (SELECT DETAILACCOUNTID,SUM(TOTALMONEY) FROM P_DIAGSENDLEECHDOM " +
                              " WHERE OPERATEDATE > :StartTime AND OPERATEDATE <= :EndTime " + strTimeFilter +
                              " GROUP BY DETAILACCOUNTID HAVING SUM(TOTALMONEY) > 0) D " +
                              " WHERE S.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND " +
                              " S.DETAILACCOUNTID = D.DETAILACCOUNTID AND OP.OPERATORID=S.OPERATORID " +
                              " AND S.OPERATEDATE > :StartTime AND S.OPERATEDATE <= :EndTime " + strTimeFilter + LimitCondition +
                              " GROUP BY S.OPERATORID,OP.OPERATORNAME,TC.LEECHDOMCLASS,S.DETAILACCOUNTID " +
                              " )T " +
                              " GROUP BY OPERATORID,OPERATORNAME,LEECHDOMCLASS ";
                
                DataSet ds = new DataSet();

                // The time placeholders appear several times in the SQL, but each is added once by
                // name.
                QueryParameterCollection adcollection = new QueryParameterCollection(2);
                adcollection.Add( ":StartTime",StartTime );
                adcollection.Add( ":EndTime",EndTime );
                // Filter parameters are added under the same test that put their placeholder into
                // LimitCondition, so the parameter set matches the SQL text. A null id is bound as
                // an empty string.
                if (strPharmacyId != "")
                    adcollection.Add(":PharmacyId", strPharmacyId ?? string.Empty);
                if (strOfficeId != "")
                    adcollection.Add(":OfficeId", strOfficeId ?? string.Empty);
                // Results land in a table named "OperatorData" in the returned DataSet.
                data.ExecuteDataset( sql2,adcollection,ds,"OperatorData" );
                return ds;
            }
            catch( Exception ex )
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 可收费药剂统计
        /// </summary>
        public DataSet GetLeechdomAllData( string strPharmacyId,string strOfficeId,DateTime StartTime,DateTime EndTime ,int IsSendTime)
        {
            try
            {
                string strTimeFilter = "";
                // Here the optional prescription-date window is [StartTime, EndTime), while the
                // OPERATEDATE window stays (StartTime, EndTime].
                if ( IsSendTime == 0 )              
                    strTimeFilter = " AND EcipeOperateDate >= :StartTime and EcipeOperateDate < :EndTime ";
                string LimitCondition = (strPharmacyId==""?" AND 1=1":" AND ExecPharmacyId=:PharmacyId ")
                                       + (strOfficeId==""?" AND 1=1":" AND REGISTEROFFICEID=:OfficeId ");
                // Rows are grouped per drug detail number and unit price, so one drug sold at two
                // prices yields two rows. The LEFT JOIN keeps drugs with no T_CODEX row and leaves
                // their class, alias and dosage type null. Only groups with a positive summed
                // amount are returned, ordered by class, dosage type and name. The return and sell
                // money columns are constant zero inside and are not selected by the outer query.
                string sql2 = @" SELECT LEECHDOMNO,NAME,CLASS,AMOUNT,SPECS,UNITPRICE,SENDLEECHDOMMONEY,LEECHDOMALIAS,DOSAGETYPE " +
                              " FROM ( " +
                              " SELECT  S.LEECHDOMNO,C.TRADENAME AS NAME,D.LEECHDOMCLASS AS CLASS,SUM(S.AMOUNT) AS AMOUNT, " +
                              " C.SPECS,S.UNITPRICE,SUM(S.TOTALMONEY) AS SENDLEECHDOMMONEY,0 AS RETURNLEECHDOMMONEY, " +
                              " 0 AS SELLLEECHDOMMONEY,D.LEECHDOMALIAS,D.DOSAGETYPE " +
                              " FROM P_DIAGSENDLEECHDOM S,T_CODEX_DETAIL  C LEFT JOIN T_CODEX D ON D.LEECHDOMNO=C.LEECHDOMNO " +
                              " WHERE S.LEECHDOMNO = C.LEECHDOMDETAILNO " +
                              " AND S.OPERATEDATE > :StartTime AND S.OPERATEDATE <= :EndTime " + strTimeFilter + LimitCondition +
                              " GROUP BY S.LEECHDOMNO,C.TRADENAME,S.UNITPRICE,D.LEECHDOMCLASS,C.SPECS,D.LEECHDOMALIAS,D.DOSAGETYPE " + 
                              " )T " +
                              " WHERE AMOUNT > 0 order by Class,DOSAGETYPE,Name ";

                DataSet ds = new DataSet();
                QueryParameterCollection adcollection = new QueryParameterCollection(2);
                adcollection.Add(":StartTime", StartTime);
                adcollection.Add( ":EndTime",EndTime );
                if (strPharmacyId != "")
                    adcollection.Add(":PharmacyId", strPharmacyId ?? string.Empty);
                if (strOfficeId != "")
                    adcollection.Add(":OfficeId", strOfficeId ?? string.Empty);
                // The table name "LeechdomAllData" is shared with
                // GetLeechdomAllDataForNoSendLeechdom, so callers can read both results the same
                // way.
                data.ExecuteDataset(sql2,adcollection,ds,"LeechdomAllData");
                return ds;
            }
            catch( Exception ex )
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 获取所有药剂数据
        /// </summary>
        /// <param name="strPharmacyId">药剂科</param>
        /// <param name="strOfficeId">门诊科室</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetLeechdomAllDataForNoSendLeechdom( string strPharmacyId,string strOfficeId,DateTime StartTime,DateTime EndTime )
        {
            try
            {
                // condition1 filters D_ECIPE_MEDICINE by StoreRoomId and condition2 filters
                // P_DIAGSENDLEECHDOM by ExecPharmacyId. Both bind the same :PharmacyId value.
                string condition1 = (strPharmacyId==""?" AND 1=1":" AND StoreRoomId=:PharmacyId ")
                                  + (strOfficeId==""?" AND 1=1":" AND REGISTEROFFICEID=:OfficeId ");
                string condition2 = (strPharmacyId==""?" AND 1=1":" AND ExecPharmacyId=:PharmacyId ")
                                   + (strOfficeId==""?" AND 1=1":" AND REGISTEROFFICEID=:OfficeId ");
                // Three row sets are unioned per account, drug and price. The first is unsent
                // D_ECIPE_MEDICINE rows in the window with positive money. The second is send rows
                // in state 0 or 1 whose OPERATEDATE lies outside the window but whose
                // ECIPEOPERATEDATE lies inside it. The third nets state-2 send rows, with amount
                // and money negated, against D_ECIPE_MEDICINE rows with CANCELMARK 2 and
                // SENDLEECHDOMMARK 1, and keeps a positive net amount. Example: a state-2 amount
                // of 3 and a cancelled amount of 5 net to 2, which stays. The union is joined to
                // the catalogue and summed per drug and price.
                string sql2 = @" SELECT T.LEECHDOMNO,C.TRADENAME AS NAME,A.LEECHDOMCLASS AS CLASS,SUM(AMOUNT)AS AMOUNT, " +
                              " C.SPECS,T.UNITPRICE,SUM(TOTALMONEY) AS SENDLEECHDOMMONEY,0 AS RETURNLEECHDOMMONEY, " +
                              " 0 AS SELLLEECHDOMMONEY,A.LEECHDOMALIAS,A.DOSAGETYPE " +
                              " FROM( " +
                              " SELECT DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(TOTALMONEY)AS TOTALMONEY " +
                              " FROM " +
                              " D_ECIPE_MEDICINE " +
                              " WHERE " +
                              " SENDLEECHDOMMARK = 0 " + condition1 + " AND OPERATEDATE > :StartTime AND OPERATEDATE <= :EndTime " +
                              " GROUP BY DETAILACCOUNTID,LEECHDOMNO,UNITPRICE HAVING " +
                              " SUM(TOTALMONEY) > 0 " +
                              " UNION ALL " +
                              " SELECT DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,TOTALMONEY " +
                              " FROM P_DIAGSENDLEECHDOM " +
                              " WHERE (LEECHDOMSTATE = 0 OR LEECHDOMSTATE =1) " + condition2 + " AND (OPERATEDATE <  :StartTime OR OPERATEDATE >  :EndTime) " +
                              " AND  ECIPEOPERATEDATE >= :StartTime AND ECIPEOPERATEDATE < :EndTime " +
                              " UNION ALL " +
                              " SELECT DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(TOTALMONEY) AS TOTALMONEY " +
                              " FROM (" +
                              " SELECT DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,-1*(AMOUNT) AS AMOUNT,-1*(TOTALMONEY) AS TOTALMONEY " +
                              " FROM P_DIAGSENDLEECHDOM  " +
                              " WHERE LEECHDOMSTATE = 2 " + condition2 + " AND OPERATEDATE > :StartTime AND OPERATEDATE < :EndTime " +
                              " AND  ECIPEOPERATEDATE > :StartTime AND ECIPEOPERATEDATE <= :EndTime " +
                              " UNION ALL" +
                              " SELECT DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,TOTALMONEY " +
                              " FROM D_ECIPE_MEDICINE " +
                              " WHERE CANCELMARK = 2 AND SENDLEECHDOMMARK = 1 " + condition1 + " AND OPERATEDATE > :StartTime AND OPERATEDATE <= :EndTime " +
                              " )T " +
                              " GROUP BY  " +
                              " DETAILACCOUNTID,LEECHDOMNO,UNITPRICE HAVING SUM(AMOUNT) > 0 " +
                              " )T,T_CODEX_DETAIL  C LEFT JOIN T_CODEX A ON C.LEECHDOMNO = A.LEECHDOMNO " +
                              " WHERE T.LEECHDOMNO = C.LEECHDOMDETAILNO " +
                              " GROUP BY T.LEECHDOMNO,C.TRADENAME,T.UNITPRICE,A.LEECHDOMCLASS,C.SPECS,A.LEECHDOMALIAS,A.DOSAGETYPE " +
                              " ORDER BY A.LEECHDOMCLASS,A.DOSAGETYPE,C.TRADENAME ";

                DataSet ds = new DataSet();
                QueryParameterCollection adcollection = new QueryParameterCollection(2);
                adcollection.Add(":StartTime", StartTime);
                adcollection.Add(":EndTime", EndTime);
                if (strPharmacyId != "")
                    adcollection.Add(":PharmacyId", strPharmacyId ?? string.Empty);
                if (strOfficeId != "")
                    adcollection.Add(":OfficeId", strOfficeId ?? string.Empty);
                data.ExecuteDataset(sql2, adcollection, ds, "LeechdomAllData");
                return ds;
            }
            catch ( Exception ex )
            {
                throw new LogonException(ex.Message,ex);
            }
        }
    }
}
