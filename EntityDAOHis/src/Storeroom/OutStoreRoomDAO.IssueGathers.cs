/*
 * Builds and runs aggregate SQL reports over stock issued from storerooms (T_OUT_STOREROOM headers
 * joined to T_OUTLIST_STOREROOM lines), and in some of them nets off department returns from
 * T_WITHDRAW_LEECHDOM. Every method follows the same path: choose or assemble a SQL string, fill a
 * QueryParameterCollection whose keys match the placeholders in that string, and hand both to the
 * class's data member with a fresh DataSet, which is then returned. The methods share no state
 * between calls and need no call order. Every one catches any exception and rethrows it as
 * LogonException, keeping the original message and setting the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Storeroom
{
    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// Returns net consumption per receiving office and RECIPROCITY value for one storeroom.
        /// Both the issue side and the return side of the UNION ALL exclude T_CODEX rows whose
        /// LEECHDOMCLASS is '医材'. Only audited-state rows (OUTSTORAGESTATE = 1 and WITHDRAWSTATE =
        /// 1) in the half-open window [StartTime, EndTime) count. The times are bound as the raw
        /// strings, so the database must accept their format.
        /// </summary>
        public DataSet FindOfficeLeechdomSum(string StartTime, string EndTime, string officeId,string storeroomId)
        {
            string strSQL;
            DataSet dsReturn = new DataSet();
            try
            {
                QueryParameterCollection qpc = new QueryParameterCollection();
                // The literal '全科' selects the all-office report; any other value is treated as a
                // single office id.
                if ("全科" == officeId)
                {
                    // In the all-office form, receiving offices whose OFFICETYPE is '药房' or '药库'
                    // are dropped, so transfers between stock-holding units are not counted as
                    // consumption. Return rows are negated and summed with the issue rows. For
                    // example, 50 issued and 10 returned gives AMOUNT 40, and if 10 are issued and
                    // 10 returned the HAVING clause drops the group. CHAE is MONEY minus
                    // WHOLESALEMONEY and CHALU is that difference over MONEY rounded to two
                    // places. With MONEY 120 and WHOLESALEMONEY 100, CHAE is 20 and CHALU is 0.17.
                    strSQL = "SELECT OFFICEID,RECIPROCITY,ACCEPTUNIT,AMOUNT,MONEY,WHOLESALEMONEY,(MONEY - WHOLESALEMONEY)  CHAE,ROUND((MONEY - WHOLESALEMONEY)/MONEY,2)  CHALU FROM ( SELECT OFFICEID,RECIPROCITY,ACCEPTUNIT,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(WHOLESALEMONEY)  WHOLESALEMONEY FROM (SELECT T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE  ACCEPTUNIT,SUM(TL.AMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY, SUM(TL.WHOLESALEPRICE*TL.AMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND TS.OUTUNITID = @STOREROOMID AND TC.LEECHDOMCLASS <> '医材' AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME AND T_OFFICE.OFFICETYPE <> '药房' AND T_OFFICE.OFFICETYPE <> '药库' AND TS.OUTSTORAGESTATE = 1 GROUP BY T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE UNION ALL SELECT T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE  ACCEPTUNIT,-1 * SUM(TL.WITHDRAWAMOUNT)  AMOUNT, -1 *SUM(TL.MONEY)  MONEY, -1*SUM(TL.WHOLESALEPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE WHERE TW.WITHDRAWMODE = '科室退货' AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS <> '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = @STOREROOMID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND T_OFFICE.OFFICETYPE <> '药房' AND T_OFFICE.OFFICETYPE <> '药库' AND WITHDRAWSTATE = 1 GROUP BY T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE )T GROUP BY OFFICEID,RECIPROCITY,ACCEPTUNIT HAVING  SUM(AMOUNT) <> 0 ORDER BY ACCEPTUNIT,RECIPROCITY )TT";
                }
                else
                {
                    // The single-office form pins both halves to @OFFICEID (ACCEPTUNITID for
                    // issues, DEPARTMENTID for returns) and does not apply the '药房'/'药库'
                    // exclusion. Wholesale value divides by CHANGERATIO from T_CODEX_DETAIL while
                    // MONEY is taken as stored. For example, WHOLESALEPRICE 24, AMOUNT 36 and
                    // CHANGERATIO 12 give 72.
                    strSQL = "SELECT OFFICEID,RECIPROCITY,ACCEPTUNIT,AMOUNT,MONEY,WHOLESALEMONEY,(MONEY - WHOLESALEMONEY)  CHAE,ROUND((MONEY - WHOLESALEMONEY)/MONEY,2)  CHALU FROM ( SELECT OFFICEID,RECIPROCITY,ACCEPTUNIT,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(WHOLESALEMONEY)  WHOLESALEMONEY FROM (SELECT T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE  ACCEPTUNIT,SUM(TL.AMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY, SUM(TL.WHOLESALEPRICE*TL.AMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND TS.ACCEPTUNITID = @OFFICEID AND TS.OUTUNITID = @STOREROOMID AND TC.LEECHDOMCLASS <> '医材' AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME AND TS.OUTSTORAGESTATE = 1 GROUP BY T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE UNION ALL SELECT T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE  ACCEPTUNIT,-1 * SUM(TL.WITHDRAWAMOUNT)  AMOUNT, -1 *SUM(TL.MONEY)  MONEY, -1*SUM(TL.WHOLESALEPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE WHERE TW.WITHDRAWMODE = '科室退货' AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS <> '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.DEPARTMENTID = @OFFICEID AND TW.WITHDRAWUNITID = @STOREROOMID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND WITHDRAWSTATE = 1 GROUP BY T_OFFICE.OFFICEID,TC.RECIPROCITY,T_OFFICE.OFFICE )T GROUP BY OFFICEID,RECIPROCITY,ACCEPTUNIT HAVING  SUM(AMOUNT) <> 0 ORDER BY ACCEPTUNIT,RECIPROCITY )TT";
                }
                // @OFFICEID is added in both branches. The parameter names and their '@' prefix
                // must match the placeholders in the chosen SQL text.
                qpc.Add("@OFFICEID", officeId);
                qpc.Add("@STOREROOMID", storeroomId);
                qpc.Add("@STARTTIME", StartTime);
                qpc.Add("@ENDTIME", EndTime);
                // The result is requested under the table name "T_OUT_STOREROOM", so callers
                // reading the DataSet by table name depend on that string.
                data.ExecuteDataset(strSQL, qpc, dsReturn, "T_OUT_STOREROOM");
                return dsReturn;
            }
            catch (Exception ex)
            {
                // Wrapping keeps the database error text as the message, so callers catching
                // LogonException still see the original cause through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Totals the purchase, wholesale and retail value of audited issues from one storeroom in
        /// [StartTime, EndTime). Each line is rounded to two decimals before it is summed, so a
        /// total can differ by cents from rounding the sum once.
        /// </summary>
        public DataSet GetOutStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime,bool MaterialFlag)
        {			
			string strDosageType="";
            string strType = "";
            // MaterialFlag switches the grouping key. When true, rows group by LEECHDOMUSE only.
            // When false, rows group by DOSAGETYPE plus LEECHDOMCLASS. strDosageType carries its
            // own trailing comma so it can be pasted directly before strType in both the SELECT
            // list and the GROUP BY.
            if (MaterialFlag)
            {
                strType = "LEECHDOMUSE";
            }
            else
            {
                strType = "LEECHDOMCLASS";
                strDosageType = "DOSAGETYPE,";
            }            
			try
			{
				string strSQL;
				DataSet dsReturn=new DataSet();
				QueryParameterCollection qpc=new QueryParameterCollection();
				qpc.Clear();	 
				// The grouping column is always aliased LEECHDOMCLASS, so the result has the same
				// column name whichever key was chosen. Purchase and wholesale prices are divided
				// by CHANGERATIO but retail price is not. Lines whose grouping column is null are
				// excluded. This query uses ':'-prefixed placeholders, and the keys added below
				// carry the same prefix.
				strSQL="SELECT "+strDosageType+@strType+" LEECHDOMCLASS,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.BUYPRICE/CHANGERATIO,2))  购入价,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.WHOLESALEPRICE/CHANGERATIO,2))  批发价,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.RETAILPRICE,2))  零售价 FROM T_OUTLIST_STOREROOM left outer join T_CODEX_DETAIL on T_OUTLIST_STOREROOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO left outer join T_OUT_STOREROOM on T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO WHERE  OUTUNITID=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND OUTSTORAGESTATE=1  and "+strType+" is not  null GROUP BY "+strDosageType+strType;
                qpc.Add(":STOREROOMID", StoreRoomID);
				qpc.Add(":StartTime",StartTime);
				qpc.Add(":EndTime", EndTime);				
				data.ExecuteDataset(strSQL,qpc,dsReturn,"T_INOUTSTOREROOMGATHER");
				return dsReturn;
			}
			catch(Exception e)
			{throw new LogonException(e.Message,e);}
		}
		
		/// <summary>
		/// Same report as GetOutStoreRoomDataGather, with an extra filter on OUTSTORAGEMODE chosen
		/// by Mode.
		/// </summary>
		public DataSet GetOutStoreRoomDataGatherFull(string StoreRoomID, DateTime StartTime, DateTime EndTime,int Mode,bool MaterialFlag)
        {
            string strDosageType = "";
            string strType = "";
            if (MaterialFlag)
            {
                strType = "LEECHDOMUSE";
            }
            else
            {
                strType = "LEECHDOMCLASS";
                strDosageType = "DOSAGETYPE,";
            }              
            try
            {
                string strSQL;
                DataSet dsReturn = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Clear();
                strSQL = "SELECT " + strDosageType + @strType + " LEECHDOMCLASS,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.BUYPRICE/CHANGERATIO,2))  购入价,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.WHOLESALEPRICE/CHANGERATIO,2))  批发价,SUM(ROUND(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.RETAILPRICE,2))  零售价 FROM T_OUTLIST_STOREROOM left outer join T_CODEX_DETAIL on T_OUTLIST_STOREROOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO left outer join T_OUT_STOREROOM on T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO WHERE  OUTUNITID=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime ";
                // Mode 0 adds no filter. Modes 1, 2 and 3 restrict to '领用', '外售' and '捐赠'
                // respectively. Any other value matches no case and so behaves like 0.
                switch(Mode)
                {
                    case 0:
                        break;
                    case 1:
                        strSQL += " and OUTSTORAGEMODE='领用'";
                        break;
                    case 2:
                        strSQL += " and OUTSTORAGEMODE='外售'";
                        break;
                    case 3:
                        strSQL += " and OUTSTORAGEMODE='捐赠'";
                        break;
                }
                // The mode clause must be appended before this tail, because the tail ends with
                // GROUP BY and any later condition would land after it.
                strSQL += "  AND OUTSTORAGESTATE=1  and " + strType + " is not  null GROUP BY " + strDosageType + strType;

                qpc.Add(":STOREROOMID", StoreRoomID);
                qpc.Add(":StartTime", StartTime);
                qpc.Add(":EndTime", EndTime);
                data.ExecuteDataset(strSQL, qpc, dsReturn, "T_INOUTSTOREROOMGATHER");
                return dsReturn;
            }
            catch (Exception e)
            { throw new LogonException(e.Message, e); }
        }
		/// <summary>
		/// Sums issues received by one unit (ACCEPTUNITID = PharmacyID) rather than issues sent
		/// from a storeroom, grouped by DOSAGETYPE and LEECHDOMCLASS. Unlike the storeroom gathers,
		/// lines are summed without per-line rounding.
		/// </summary>
		public DataSet GetInOutPharmacyGather(string PharmacyID,DateTime StartTime,DateTime  EndTime)
		{
			
			try
			{
				string strSQL;
				DataSet dsReturn=new DataSet();
				QueryParameterCollection qpc=new QueryParameterCollection();
				qpc.Clear();	 
				// Purchase and wholesale values divide by CHANGERATIO, while retail value
				// multiplies AMOUNT by RETAILPRICE directly. Rows with a null LEECHDOMCLASS are
				// left out.
				strSQL="SELECT T_CODEX.DOSAGETYPE,LEECHDOMCLASS,SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.BUYPRICE/CHANGERATIO)  "+
					"购入价,SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.WHOLESALEPRICE"+
                    "/CHANGERATIO)  批发价,SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.RETAILPRICE)  零售价 FROM T_OUTLIST_STOREROOM"+
					" left outer join T_CODEX_DETAIL on T_OUTLIST_STOREROOM.LEECHDOMNO"+
                    "=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX"+
					" on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO left outer join"+
					" T_OUT_STOREROOM on T_OUT_STOREROOM.OUTSTORAGENO"+
					"=T_OUTLIST_STOREROOM.OUTSTORAGENO WHERE  ACCEPTUNITID=:PharmacyID and AUDITINGTIME>=:StartTime and AUDITINGTIME<"+
					":EndTime AND OUTSTORAGESTATE=1  and LEECHDOMCLASS is not  null GROUP"+
					" BY T_CODEX.DOSAGETYPE,LEECHDOMCLASS ";
				qpc.Add(":PharmacyID",PharmacyID);
				qpc.Add(":StartTime",StartTime);
				qpc.Add(":EndTime",EndTime);
				data.ExecuteDataset(strSQL,qpc,dsReturn,"T_INOUTSTOREROOMGATHER");
				return dsReturn;
			}
			catch(Exception e)
			{throw new LogonException(e.Message,e);}
		}

        /// <summary>
        /// 获取药库消耗汇总表(包含所有药房)
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                string strSQL;
                DataSet dsReturn = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Clear();
                // Covers every receiving unit at once. T_Office is comma-joined and matched to
                // ACCEPTUNITID, and only offices whose OfficeType is '药房' are kept. The result is
                // therefore the sum of the per-pharmacy report over all such offices, grouped by
                // DOSAGETYPE and LEECHDOMCLASS.
                strSQL = "SELECT T_CODEX.DOSAGETYPE,LEECHDOMCLASS,SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.BUYPRICE/CHANGERATIO)  "
                  + "购入价,SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.WHOLESALEPRICE"
                  + "/CHANGERATIO)  批发价,SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.RETAILPRICE)  零售价  FROM T_Office,T_OUTLIST_STOREROOM "
                  + " left outer join T_CODEX_DETAIL on T_OUTLIST_STOREROOM.LEECHDOMNO"
                  + "=T_CODEX_DETAIL.LEECHDOMDETAILNO  left outer join T_CODEX"
                  + " on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO  left outer join"
                  + " T_OUT_STOREROOM on T_OUT_STOREROOM.OUTSTORAGENO"
                  + "=T_OUTLIST_STOREROOM.OUTSTORAGENO  WHERE  ACCEPTUNITID=T_Office.OfficeId and T_Office.OfficeType = '药房' and AUDITINGTIME>=:StartTime and AUDITINGTIME<"
                  + ":EndTime  AND OUTSTORAGESTATE=1  and LEECHDOMCLASS is not  null GROUP"
                  + " BY T_CODEX.DOSAGETYPE,LEECHDOMCLASS ";
                // Only the two time bounds are bound because the unit filter comes from the
                // T_Office join, not from a parameter.
                qpc.Add(":StartTime", StartTime);
                qpc.Add(":EndTime", EndTime);
                data.ExecuteDataset(strSQL, qpc, dsReturn, "T_INOUTSTOREROOMGATHER");
                return dsReturn;
            }
            catch (Exception e)
            { throw new LogonException(e.Message, e); }
        }
		public DataSet GetLeechdomGather(string StoreRoomID,DateTime StartTime,DateTime  EndTime)
		{
			
			try
			{
				string strSQL;
				DataSet dsReturn=new DataSet();
				QueryParameterCollection qpc=new QueryParameterCollection();
				qpc.Clear();	 
				// Totals per LEECHDOMNO for audited issues from one storeroom in [StartTime,
				// EndTime). LEECHDOMNO is matched to T_Codex_Detail.LEECHDOMDETAILNO with inner
				// joins, so lines without a matching detail row drop out. BUYPRICE and
				// WHOLESALEPRICE are divided by CHANGERATIO before multiplying by AMOUNT, while
				// RETAILPRICE is not.
				strSQL= "SELECT T_OUTLIST_STOREROOM.LEECHDOMNO,SUM(T_OUTLIST_STOREROOM.AMOUNT*(T_OUTLIST_STOREROOM.BUYPRICE/td.CHANGERATIO))  购入价, "
                      + "SUM(T_OUTLIST_STOREROOM.AMOUNT*(T_OUTLIST_STOREROOM.WHOLESALEPRICE/td.CHANGERATIO))  批发价, "
                      + "SUM(T_OUTLIST_STOREROOM.AMOUNT*T_OUTLIST_STOREROOM.RETAILPRICE)  零售价  FROM T_OUTLIST_STOREROOM,T_OUT_STOREROOM"
                      + ",T_Codex_Detail  td WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO and T_OUTLIST_STOREROOM.LeechdomNo = td.LEECHDOMDETAILNO and OUTUNITID=:STOREROOMID"
                      + " and AUDITINGTIME>=:StartTime and AUDITINGTIME<"
					  + ":EndTime  AND OUTSTORAGESTATE=1  GROUP"
					  + " BY T_OUTLIST_STOREROOM.LEECHDOMNO ";
				qpc.Add(":STOREROOMID",StoreRoomID);
				qpc.Add(":StartTime",StartTime);
				qpc.Add(":EndTime",EndTime);
				// The result table is named "T_INOUTLEECHDOMGATHER", not the
				// "T_INOUTSTOREROOMGATHER" used by the category gathers.
				data.ExecuteDataset(strSQL,qpc,dsReturn,"T_INOUTLEECHDOMGATHER");
				return dsReturn;
			}
			catch(Exception e)
			{throw new LogonException(e.Message,e);}
		}

        /// <param name="storeroomId">药库Id</param>
        /// <param name="leechdomNo">药品Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>所有科室</returns>
        public DataSet FindOutStoreroomInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {

            try
            {
                string strSQL = string.Empty;
                DataSet dsReturn = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Lists each issue slip from one storeroom that carries one item, with the issuing
                // and receiving office names. T_OFFICE is joined twice, as C for OUTUNITID and D
                // for ACCEPTUNITID. RETAILPRICE is part of the GROUP BY, so one slip holding the
                // item at two retail prices yields two rows. Rows are sorted by receiving office
                // name.
                strSQL = "SELECT A.OUTSTORAGENO,A.ACCEPTUNITID,C.OFFICE  OUTUNIT,D.OFFICE  ACCEPUNIT,SUM(B.AMOUNT)  AMOUNT,SUM(B.MONEY)  "
                    + "MONEY,B.RETAILPRICE ,A.AUDITINGTIME FROM T_OUT_STOREROOM A,T_OUTLIST_STOREROOM  B,T_OFFICE C,T_OFFICE D WHERE A.OUTSTORAGENO  = B.OUTSTORAGENO AND A."
                    + "OUTUNITID = C.OFFICEID AND A.ACCEPTUNITID = D.OFFICEID AND A.AUDITINGTIME >= @STARTTIME AND A.AUDITINGTIME < @ENDTIME	 AND A.OUTUNITID = @STOREROOMID AND B.LEECHDOMNO = @LEECHDOMNO "
                    + " GROUP BY A.OUTSTORAGENO,A.ACCEPTUNITID,C.OFFICE,D.OFFICE,B.RETAILPRICE,A.AUDITINGTIME ORDER BY D.OFFICE";
               
                // The string times go through Convert.ToDateTime before binding. A string that
                // does not parse throws here, and the catch below rewraps that error as
                // LogonException.
                qpc.Add("@STARTTIME", Convert.ToDateTime(startTime));
                qpc.Add("@ENDTIME", Convert.ToDateTime(endTime));
                qpc.Add("@STOREROOMID", storeroomId);
                qpc.Add("@LEECHDOMNO", leechdomNo);
                // No table name is passed here, unlike the gather methods.
                data.ExecuteDataset(strSQL, qpc, dsReturn);
                return dsReturn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

           
        }

        /// <summary>
        /// 药房出库药品入库信息
        /// </summary>
        public DataSet FindPharmacyInStoreroomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string strSQL = string.Empty;
                DataSet dsReturn = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Mirror of FindOutStoreroomInfo for the receiving side. It filters on
                // ACCEPTUNITID = @PHARMACYID and audited slips only, and sorts by issuing office
                // name. BUYPRICE and RETAILPRICE are both grouped, so each distinct price pair on
                // a slip is its own row.
                strSQL = "SELECT A.OUTSTORAGENO,A.OUTUNITID,C.OFFICE  OUTUNIT,D.OFFICE  ACCEPUNIT,SUM(B.AMOUNT)  AMOUNT, SUM(B.MONEY)  MONEY"
                    + ",B.BUYPRICE,B.RETAILPRICE,A.AUDITINGTIME FROM T_OUT_STOREROOM A,T_OUTLIST_STOREROOM  B,T_OFFICE C,T_OFFICE D WHERE "
                    + "A.OUTSTORAGENO  = B.OUTSTORAGENO AND A.OUTUNITID = C.OFFICEID AND A.ACCEPTUNITID = D.OFFICEID AND A.AUDITINGTIME >= "
                    + "@STARTTIME AND A.AUDITINGTIME < @ENDTIME	 AND A.ACCEPTUNITID = @PHARMACYID AND B.LEECHDOMNO = @LEECHDOMNO AND A.OUTSTORAGESTATE = 1"
                    + " GROUP BY A.OUTSTORAGENO,A.OUTUNITID,C.OFFICE,D.OFFICE,B.BUYPRICE,B.RETAILPRICE,A.AUDITINGTIME ORDER BY C.OFFICE";
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@LEECHDOMNO", leechdomNo);
                // These times are bound as the raw strings, unlike FindOutStoreroomInfo, which
                // converts them first.
                qpc.Add("@STARTTIME", startTime);
                qpc.Add("@ENDTIME", endTime);
                data.ExecuteDataset(strSQL, qpc, dsReturn);
                return dsReturn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
           
        }
        /// <summary>
        /// 查找科室药品消耗信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        ///  <param name="endTime">结束时间</param>
        public DataSet FindOfficeLeechdomInfo(string StartTime, string EndTime)
        {
            string strSQL = "";
            DataSet dsReturn = new DataSet();
            try
            {
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Same issue-minus-return netting as FindOfficeLeechdomSum, but for all
                // storerooms. Rows are grouped by LEECHDOMCLASS, receiving office name and issuing
                // office name, with a second T_OFFICE alias T resolving OUTUNITID or
                // WITHDRAWUNITID. BUYMONEY adds the net purchase value, negated on the return side
                // just like AMOUNT, MONEY and WHOLESALEMONEY. Receivers of type '药房' or '药库' are
                // excluded, and groups that net to zero AMOUNT are dropped.
                strSQL = "SELECT LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT,AMOUNT,MONEY,WHOLESALEMONEY,(MONEY - WHOLESALEMONEY)  CHAE,ROUND((MONEY - WHOLESALEMONEY)/MONEY,2)  CHALU,BUYMONEY FROM ( SELECT LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(WHOLESALEMONEY)  WHOLESALEMONEY,SUM(BUYMONEY)  BUYMONEY FROM (SELECT TC.LEECHDOMCLASS,T_OFFICE.OFFICE  ACCEPTUNIT,T.OFFICE  OUTUNIT,SUM(TL.AMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY, SUM(TL.WHOLESALEPRICE*TL.AMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY,SUM(TL.BUYPRICE*TL.AMOUNT/TD.CHANGERATIO)  BUYMONEY FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS <> '医材' AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME AND T_OFFICE.OFFICETYPE <> '药房' AND T_OFFICE.OFFICETYPE <> '药库'AND TS.OUTSTORAGESTATE = 1 GROUP BY TC.LEECHDOMCLASS,T_OFFICE.OFFICE,T.OFFICE UNION ALL SELECT TC.LEECHDOMCLASS,T_OFFICE.OFFICE  ACCEPTUNIT,T.OFFICE  OUTUNIT,-1 * SUM(TL.WITHDRAWAMOUNT)  AMOUNT, -1 *SUM(TL.MONEY)  MONEY, -1*SUM(TL.WHOLESALEPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY,-1*SUM(TL.BUYPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO)  BUYMONEY FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE TW.WITHDRAWMODE = '科室退货' AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS <> '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND T_OFFICE.OFFICETYPE <> '药房' AND T_OFFICE.OFFICETYPE <> '药库'AND WITHDRAWSTATE = 1 GROUP BY TC.LEECHDOMCLASS,T_OFFICE.OFFICE,T.OFFICE )T GROUP BY LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT HAVING  SUM(AMOUNT) <> 0 ORDER BY LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT )TT";
                qpc.Add("@STARTTIME", StartTime);
                qpc.Add("@ENDTIME", EndTime);
                data.ExecuteDataset(strSQL, qpc, dsReturn, "T_OUT_STOREROOM");
                return dsReturn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找科室药品消耗信息
        /// </summary>
        ///<param name="officeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        ///  <param name="endTime">结束时间</param>
        public DataSet FindOfficeLeechdomInfo(string StartTime, string EndTime,string officeId)
        {
            string strSQL = "";
            DataSet dsReturn = new DataSet();
            try
            {
                QueryParameterCollection qpc = new QueryParameterCollection();
                
                // Same query as the two-argument overload, but restricted to one office through
                // TS.ACCEPTUNITID and TW.DEPARTMENTID = @OFFICEID, without the '药房'/'药库'
                // exclusion. Passing a pharmacy's id therefore still returns its rows.
                strSQL = "SELECT LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT,AMOUNT,MONEY,WHOLESALEMONEY,(MONEY - WHOLESALEMONEY)  CHAE,ROUND((MONEY - WHOLESALEMONEY)/MONEY,2)  CHALU,BUYMONEY FROM ( SELECT LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(WHOLESALEMONEY)  WHOLESALEMONEY,SUM(BUYMONEY)  BUYMONEY FROM (SELECT TC.LEECHDOMCLASS,T_OFFICE.OFFICE  ACCEPTUNIT,T.OFFICE  OUTUNIT,SUM(TL.AMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY, SUM(TL.WHOLESALEPRICE*TL.AMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY,SUM(TL.BUYPRICE*TL.AMOUNT/TD.CHANGERATIO)  BUYMONEY FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS <> '医材' AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME AND TS.ACCEPTUNITID = @OFFICEID AND TS.OUTSTORAGESTATE = 1 GROUP BY TC.LEECHDOMCLASS,T_OFFICE.OFFICE,T.OFFICE UNION ALL SELECT TC.LEECHDOMCLASS,T_OFFICE.OFFICE  ACCEPTUNIT,T.OFFICE  OUTUNIT,-1 * SUM(TL.WITHDRAWAMOUNT)  AMOUNT, -1 *SUM(TL.MONEY)  MONEY, -1*SUM(TL.WHOLESALEPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO)  WHOLESALEMONEY,-1*SUM(TL.BUYPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO)  BUYMONEY FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE TW.WITHDRAWMODE = '科室退货' AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS <> '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND TW.DEPARTMENTID = @OFFICEID AND WITHDRAWSTATE = 1 GROUP BY TC.LEECHDOMCLASS,T_OFFICE.OFFICE,T.OFFICE )T  GROUP BY LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT HAVING  SUM(AMOUNT) <> 0 ORDER BY LEECHDOMCLASS,ACCEPTUNIT,OUTUNIT )TT";
                qpc.Add("@STARTTIME", StartTime);
                qpc.Add("@ENDTIME", EndTime);
                // The placeholder appears in both halves of the UNION ALL, and the single
                // @OFFICEID entry is bound to both occurrences.
                qpc.Add("@OFFICEID", officeId);
                data.ExecuteDataset(strSQL, qpc, dsReturn, "T_OUT_STOREROOM");
                return dsReturn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
