/*
 * Builds and runs read-only SQL queries over outpatient charge detail rows in D_DETAIL_ACCOUNT and
 * fills DataSets for charge review and a discount-card report. FindChargeInfoByAccountsDate runs
 * three queries in a row against one shared parameter collection. It returns a grouped summary and
 * hands detail and medicine rows back through out parameters. HealthCardDiscountReport sums
 * card-discounted charges over a date window. FindByDiagnoseID merges unsettled charge rows with
 * unsettled registration fees into one sorted list. The methods store nothing between calls and
 * wrap any failure in a LogonException carrying the original message and exception.
 */
namespace EntityDAO.His.Clinic
{
	using System;
	using Sylatro.Data;
	using System.Data;
	using Sylatro.Framework;
	using EntityData.His.Clinic;

	/// <summary>
	/// DetailAccountDAO 的摘要说明。
	/// </summary>
	public partial class DetailAccountDAO : IEntityDAO
	{
		/// <summary>
		/// 根据开发票日期查询划价信息
		/// </summary>
		/// <param name="accountsDate">收费日期</param>
		/// <param name="selectID">发票号或病历号</param>
		/// <param name="type">发票号或病历号参数类型</param>
        /// <param name="detailAccountData">明细数据</param>
        /// <param name="ecipeMedicineData">外来药明细数据</param>
		/// <returns>数据集</returns>
        public DataSet FindChargeInfoByAccountsDate(DateTime accountsDate, string selectID, string type, out DetailAccountData detailAccountData, out EcipeMedicineData ecipeMedicineData)
		{
			// The grouped invoice summary is loaded into this untyped DataSet with no table name
			// passed, and it is the method's return value. The typed detail and medicine sets
			// leave through the out parameters instead.
			DataSet myDataSet = new DataSet();
			try
			{   
				#region 发票信息

				string mySql = string.Empty;
				// Only the exact, case-sensitive string "InvoiceID" filters by invoice number. Any
				// other value, including null, makes every query in this method compare :SELECTID
				// with DIAGNOSEID instead. The same test is repeated before the detail and
				// medicine queries, so all three queries stay on the same key.
				if (type == "InvoiceID")
				{
					// Grouping includes OPERATEDATE, so money is summed per distinct operate date.
					// Detail rows of 30 and 20 on one invoice with the same OPERATEDATE yield one
					// row with MONEY 50, while different timestamps give two rows. D_SUMMARY_INFO
					// contributes no column, but its inner join still drops detail rows whose
					// ITEMID has no match. OPERATEDATE must be strictly later than accountsDate,
					// and only uncancelled rows with BALANCESTATE 1 or 3 are kept.
					mySql= " SELECT A.INVOICEID,A.DIAGNOSEID,SUM(A.MONEY) AS MONEY,SUM(A.SELFMONEY) AS SELFMONEY,A.OPERATEDATE,A.CLINICRECIPEID,"+
						"  B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,SUM(ESCAPECHARGEMARK) AS ESCAPECHARGEMARK,COALESCE(SUM(A.BILLFEE),0) AS BILLFEE," +
                        "S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR " +
						" FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E,S_CHARGE_KIND " +
						" WHERE A.OPERATEDATE > :ACCOUNTSDATE AND A.INVOICEID = :SELECTID " +
						" AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 AND (A.BALANCESTATE = 1 OR A.BALANCESTATE = 3) " +
						" AND C.OFFICEID=A.REGISTEROFFICEID AND D.ITEMID=A.ITEMID AND E.USERID=A.DOCTORID AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID " +
						" GROUP BY A.INVOICEID,A.DIAGNOSEID,A.OPERATEDATE,A.CLINICRECIPEID,B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME," +
                        "BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR " +
						" ORDER BY A.INVOICEID "+((char)32)+" DESC ";
				}
				else
				{
					// This is the same summary as the invoice branch, except that :SELECTID is
					// compared with DIAGNOSEID. One record number can therefore return several
					// invoice rows, listed with the highest INVOICEID first.
					mySql= " SELECT A.INVOICEID,A.DIAGNOSEID,SUM(A.MONEY) AS MONEY,SUM(A.SELFMONEY) AS SELFMONEY,A.OPERATEDATE,A.CLINICRECIPEID," +
						"  B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,SUM(ESCAPECHARGEMARK) AS ESCAPECHARGEMARK,COALESCE(SUM(A.BILLFEE),0) AS BILLFEE," +
                        "S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR " +
						" FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E,S_CHARGE_KIND " +
						" WHERE A.OPERATEDATE > :ACCOUNTSDATE AND A.DIAGNOSEID = :SELECTID " +
						" AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 AND (A.BALANCESTATE = 1 OR A.BALANCESTATE = 3) " +
						" AND C.OFFICEID=A.REGISTEROFFICEID AND D.ITEMID=A.ITEMID AND E.USERID=A.DOCTORID AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID " +
						" GROUP BY A.INVOICEID,A.DIAGNOSEID,A.OPERATEDATE,A.CLINICRECIPEID,B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_CHARGE_KIND.MEDICAREINTERFACENAME,BALANCESTATE,BALANCEDATE,BALANCEOPERATOR,INVOICEDATE,INVOICEOPERATOR " +
						" ORDER BY A.INVOICEID"+((char)32)+" DESC ";
				}

                // This one collection is bound to all three queries below, so every SQL text in
                // this method must use exactly the names :ACCOUNTSDATE and :SELECTID. Adding a
                // parameter here also adds it to the collection passed with the other two queries.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":ACCOUNTSDATE",accountsDate);
				parameters .Add(":SELECTID",selectID);
				
				data.ExecuteDataset(mySql,parameters,myDataSet);
				#endregion

				#region ItemID


				// EXISTINGAMOUNT and OLDMONEY copy AMOUNT and MONEY at read time, and ORDERID '0'
				// and PITCHON 'true' are constant columns. Each loaded row therefore carries its
				// starting quantity and money next to the fields of the same name. T_OFFICE is
				// joined twice: alias A supplies the execution office name as OFFICE, and alias B
				// supplies the registering office as REGISTEROFFICE.
				mySql= " SELECT ESCAPECHARGEMARK,A.OFFICE,'0'As ORDERID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_DETAIL_ACCOUNT.INVOICEID,"+
					" D_DETAIL_ACCOUNT.ITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.UNIT,D_DETAIL_ACCOUNT.AMOUNT,"+
					" D_DETAIL_ACCOUNT.AMOUNT As EXISTINGAMOUNT, D_DETAIL_ACCOUNT.MONEY ,D_DETAIL_ACCOUNT.MONEY AS OLDMONEY,D_DETAIL_ACCOUNT.DIAGNOSEID," + 
					" D_DETAIL_ACCOUNT.UNITPRICE,D_DETAIL_ACCOUNT.OPERATEDATE,D_DETAIL_ACCOUNT.OPERATORID," + 
					" D_DETAIL_ACCOUNT.OVERTYPE,D_DETAIL_ACCOUNT.BILLFEE,D_DETAIL_ACCOUNT.SELFMONEY,D_DETAIL_ACCOUNT.REGISTERID," + 
					" D_DETAIL_ACCOUNT.CARDID, D_DETAIL_ACCOUNT.EXECOFFICEID,D_DETAIL_ACCOUNT.BALANCEMARK,D_DETAIL_ACCOUNT.OPERATEORDERID," + 
					" D_DETAIL_ACCOUNT.UNITECODE, D_DETAIL_ACCOUNT.BALANCEMODE,D_DETAIL_ACCOUNT.ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.DISCOUNTDEFRAY," + 
					" D_DETAIL_ACCOUNT.CASHDEFRAY,D_DETAIL_ACCOUNT.CANCELMARK,D_DETAIL_ACCOUNT.REGISTEROFFICEID,D_DETAIL_ACCOUNT.DOCTORID,T_USERS.USERNAME AS DOCTOR,T_USERS.CODENO AS DOCTORCODENO,B.OFFICE as REGISTEROFFICE, "+
					" D_SUMMARY_INFO.SUMMARY, D_DETAIL_ACCOUNT.ECIPENUM,D_DETAIL_ACCOUNT.SICKTYPEID,D_DETAIL_ACCOUNT.MEDICARETYPE,T_CLINICINVOICEITEM.INVOICEITEM,D_SUMMARY_INFO.CODENO,D_DETAIL_ACCOUNT.CLINICRECIPEID,'true' as PITCHON "+
					" FROM T_OFFICE A,T_OFFICE B,D_DETAIL_ACCOUNT,D_SUMMARY_INFO,T_USERS,T_CLINICINVOICEITEM "; 

				// The appended WHERE clause repeats the summary query's strict date, cancellation
				// and BALANCESTATE filters. Unlike the summary query, a detail row here also needs
				// a matching execution office and a T_CLINICINVOICEITEM entry for its item.
				if (type == "InvoiceID")
				{
					mySql += " WHERE D_DETAIL_ACCOUNT.OPERATEDATE > :ACCOUNTSDATE AND D_DETAIL_ACCOUNT.INVOICEID = :SELECTID AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.CANCELMARK=0 AND (D_DETAIL_ACCOUNT.BALANCESTATE = 1 OR D_DETAIL_ACCOUNT.BALANCESTATE = 3) " +
						" AND A.OFFICEID = D_DETAIL_ACCOUNT.EXECOFFICEID AND T_USERS.USERID = D_DETAIL_ACCOUNT.DOCTORID and B.OFFICEID = D_DETAIL_ACCOUNT.REGISTEROFFICEID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID";
				}
				else
				{
					mySql += " WHERE D_DETAIL_ACCOUNT.OPERATEDATE > :ACCOUNTSDATE AND D_DETAIL_ACCOUNT.DIAGNOSEID = :SELECTID AND D_DETAIL_ACCOUNT.ITEMID=D_SUMMARY_INFO.ITEMID AND D_DETAIL_ACCOUNT.CANCELMARK=0 AND (D_DETAIL_ACCOUNT.BALANCESTATE = 1 OR D_DETAIL_ACCOUNT.BALANCESTATE = 3) " +
						" AND A.OFFICEID = D_DETAIL_ACCOUNT.EXECOFFICEID AND T_USERS.USERID = D_DETAIL_ACCOUNT.DOCTORID and B.OFFICEID = D_DETAIL_ACCOUNT.REGISTEROFFICEID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID";
				}
				// The rows fill the typed set's D_DETAIL_ACCOUNT table. The out parameter is
				// assigned only after this query succeeds; on failure the method throws instead of
				// returning.
				DetailAccountData detailAccount = new DetailAccountData();
				data.ExecuteDataset(mySql,parameters,detailAccount,"D_DETAIL_ACCOUNT");
                detailAccountData = detailAccount;
				#endregion

				#region EcipeMedicine

				// Medicine rows are the UNION ALL of two branches, so both SELECT lists must keep
				// the same number, order and types of columns. The first branch takes
				// SENDLEECHDOMMARK 0 rows from uncancelled detail accounts and keeps the stored
				// TOTALMONEY. The second takes SENDLEECHDOMMARK 1 rows with no detail CANCELMARK
				// test, removes duplicates with DISTINCT, and recomputes TOTALMONEY as
				// EXISTINGAMOUNT times UNITPRICE, e.g. 3 × 12.5 = 37.5. Duplicates across the two
				// branches are kept.
				if (type == "InvoiceID")
				{

                    #region 采购SQL

                    // In this first branch EXISTINGAMOUNT is a copy of AMOUNT, whereas the second
                    // branch reads the stored EXISTINGAMOUNT column. PACKAMOUNT divides AMOUNT by
                    // T_CODEX_DETAIL.CHANGERATIO, so AMOUNT 20 with CHANGERATIO 10 gives 2.
                    mySql  = "SELECT A.AMOUNT AS EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO AS LEECHDOMNO,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, "+
						"A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO AS PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY AS OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS AS SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO" +
						" FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.OPERATEDATE > :ACCOUNTSDATE AND C.INVOICEID = :SELECTID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=0 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (C.BALANCESTATE = 1 OR C.BALANCESTATE = 3)"+
						" UNION ALL "+
                        " SELECT DISTINCT * FROM (SELECT A.EXISTINGAMOUNT,A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, "+
						" A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO AS PACKAMOUNT,A.UNITPRICE,A.EXISTINGAMOUNT*A.UNITPRICE AS TOTALMONEY,A.TOTALMONEY AS OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS AS SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO" +
						" FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.OPERATEDATE > :ACCOUNTSDATE AND C.INVOICEID = :SELECTID AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (C.BALANCESTATE = 1 OR C.BALANCESTATE = 3) AND A.SENDLEECHDOMMARK=1 )t ";

                    #endregion
                }
				else
				{
                    #region 采购SQL
                    // This is identical to the invoice branch, except that both halves of the
                    // union compare :SELECTID with the detail row's DIAGNOSEID.
                    mySql  = "SELECT A.AMOUNT AS EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO AS LEECHDOMNO,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, "+
						"A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO AS PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY AS OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS AS SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO" +
						" FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.OPERATEDATE > :ACCOUNTSDATE AND C.DIAGNOSEID = :SELECTID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=0 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (C.BALANCESTATE = 1 OR C.BALANCESTATE = 3)"+
						" UNION ALL "+
                        " SELECT DISTINCT * FROM (SELECT A.EXISTINGAMOUNT,A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, "+
						" A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO AS PACKAMOUNT,A.UNITPRICE,A.EXISTINGAMOUNT*A.UNITPRICE AS TOTALMONEY,A.TOTALMONEY AS OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS AS SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO" +
						" FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.OPERATEDATE > :ACCOUNTSDATE AND C.DIAGNOSEID = :SELECTID AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (C.BALANCESTATE = 1 OR C.BALANCESTATE = 3) AND A.SENDLEECHDOMMARK=1 )t ";
                    #endregion
				}

				// The medicine rows are loaded into the typed set's D_ECIPE_MEDICINE table, using
				// the same two parameters as the earlier queries.
				EcipeMedicineData ecipeMedicine = new EcipeMedicineData();
				data.ExecuteDataset(mySql,parameters,ecipeMedicine,"D_ECIPE_MEDICINE");
                ecipeMedicineData = ecipeMedicine;
				#endregion
				// This return is reached only after all three queries have run, so a caller never
				// receives the summary without the detail and medicine sets.
				return myDataSet;
			}
			catch(System.Exception ex) 
			{		
				// Every failure, SQL errors included, is rethrown as LogonException with the
				// original message and the caught exception as inner exception. Callers therefore
				// need to catch that type.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}


		/// <summary>
		/// 医疗卡优惠报表（按优惠时间）
		/// </summary>
		/// <param name="startDate">开始时间</param>
		/// <param name="endDate">结束时间</param>
		/// <returns>数据集</returns> 
		public DataSet HealthCardDiscountReport(DateTime startDate,DateTime endDate)
		{
			string mySql="";
            // The typed DetailAccountData is returned as a plain DataSet, with its rows in the
            // D_DETAIL_ACCOUNT table.
            DetailAccountData myDataSet = new DetailAccountData();
			try
			{   

				// Only detail rows with a non-empty, non-null CARDID are counted, and their ITEMID
				// and SICKTYPEID must both match a T_DISCOUNTCARDS row. The window excludes
				// startDate and includes endDate. Grouping includes OPERATEDATE and DISCOUNTRATE,
				// so charges of 10 and 15 on one card and item at the same OPERATEDATE become one
				// row with MONEY 25. Separate timestamps stay as separate rows, and ACCOUNTDEFRAY
				// is summed the same way.
				mySql= " SELECT D_DETAIL_ACCOUNT.CARDID,T_PATIENT_INFO.PATIENTNAME,D_SUMMARY_INFO.CHARGEITEM,SUM(MONEY) AS MONEY,T_DISCOUNTCARDS.DISCOUNTRATE,SUM(D_DETAIL_ACCOUNT.ACCOUNTDEFRAY) AS ACCOUNTDEFRAY,D_DETAIL_ACCOUNT.OPERATEDATE " +
					" FROM D_DETAIL_ACCOUNT,T_DISCOUNTCARDS,T_PATIENT_INFO,D_SUMMARY_INFO " +
					" WHERE D_DETAIL_ACCOUNT.CARDID <> '' AND "+
					" D_DETAIL_ACCOUNT.CARDID IS NOT NULL "+
					" AND D_DETAIL_ACCOUNT.ITEMID = T_DISCOUNTCARDS.ITEMID"+
					" AND D_DETAIL_ACCOUNT.SICKTYPEID = T_DISCOUNTCARDS.FEETYPEID"+
					" AND D_DETAIL_ACCOUNT.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"+
					" AND D_DETAIL_ACCOUNT.ITEMID = D_SUMMARY_INFO.ITEMID "+
					" AND D_DETAIL_ACCOUNT.OPERATEDATE > :STARTDATE" +
					" AND D_DETAIL_ACCOUNT.OPERATEDATE <= :ENDDATE" +
					" GROUP BY D_DETAIL_ACCOUNT.CARDID,T_PATIENT_INFO.PATIENTNAME,D_SUMMARY_INFO.CHARGEITEM,T_DISCOUNTCARDS.DISCOUNTRATE,D_DETAIL_ACCOUNT.OPERATEDATE ";

                // The two names added here must match :STARTDATE and :ENDDATE in the SQL text
                // above.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":STARTDATE",startDate);
				parameters.Add(":ENDDATE",endDate);
				
				data.ExecuteDataset(mySql,parameters,myDataSet,"D_DETAIL_ACCOUNT");
				return myDataSet;
			}
			catch(System.Exception ex) 
			{		
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}
        /// <summary>
        /// 收费审核查询添加患者基本信息查询（包括划价）
        /// </summary>
        /// <param name="diagnoseID">病历号</param>
        /// <param name="endTIme">结束时间</param>
        /// <returns>数据集</returns> 
        public DataSet FindByDiagnoseID(string diagnoseID, DateTime endTIme)
        {
            try
            {
                string mySql = string.Empty;
                DataSet myDataSet = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Only an exact empty string selects the all-patients branch; null differs from
                // string.Empty and takes the per-record branch. When diagnoseID is given, endTIme
                // is not used at all and no date limit applies.
                if (diagnoseID != string.Empty)
                {
                    #region 已有数据

                    // CLINICMARK is 1 for rows from D_DETAIL_ACCOUNT and 2 for registration rows,
                    // so callers can tell the two kinds apart after the union. PITCHON, OLDORDERID
                    // and the empty-string columns are constants that keep both halves' column
                    // lists the same shape.
                    mySql = " SELECT 1 AS CLINICMARK,A.DETAILACCOUNTID,A.INVOICEID,A.DIAGNOSEID,D.SUMMARY,A.MONEY,A.SELFMONEY,A.OPERATEDATE,A.CLINICRECIPEID," +
                    "  B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,ESCAPECHARGEMARK,COALESCE(A.BILLFEE,0) AS BILLFEE," +
                    "S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,A.BALANCESTATE,A.EXECOFFICEID,A.ECIPENUM,'1' as OLDORDERID,T_CLINICINVOICEITEM.INVOICEITEM,'' as BALANCEMODE,A.REGISTEROFFICEID,"+
					"A.DOCTORID,'' AS WINDOWID,'' as UNITENAME,A.ACCOUNTDEFRAY,A.ACCOUNTBALANCE,'false' as PITCHON,A.ITEMID,D.CHARGEITEM,D.CODENO,"+
					"A.AMOUNT,A.UNITPRICE,D.UNIT,A.DISCOUNTDEFRAY,A.CASHDEFRAY,A.SICKTYPEID,A.BALANCEMARK ";

                    // Only uncancelled rows with BALANCESTATE 0 are returned. Here C joins on
                    // EXECOFFICEID, so OFFICE names the executing office. Every inner join drops
                    // rows that lack a matching patient, office, item, user, charge kind or
                    // invoice item.
                    mySql += " FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E,S_CHARGE_KIND,T_CLINICINVOICEITEM " +
                    " WHERE A.DIAGNOSEID = :DIAGNOSEID " +
                    " AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 " +
					" AND C.OFFICEID=A.EXECOFFICEID AND D.ITEMID=A.ITEMID AND E.USERID=A.DOCTORID AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID AND A.BALANCESTATE = 0 " +
					" AND D.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID ";

                    // UNION ALL needs the second SELECT to list the same number of columns in the
                    // same order, so any column added above needs a matching constant or
                    // expression below. The trailing ORDER BY DETAILACCOUNTID DESC sorts the
                    // combined result, mixing detail IDs and registration IDs in one descending
                    // order.
                    mySql += " UNION ALL ";

                    // Registration rows expose REGISTERID as DETAILACCOUNTID and use fixed text,
                    // ITEMID and SICKTYPEID literals plus AMOUNT 1. Each registration thus appears
                    // as a single item whose unit price equals its total. The fee is the sum of
                    // five registration columns wrapped in COALESCE. With REGISTERFEE 5,
                    // EXAMINEMONEY 10, CASECOST 1, CHECKFEE 0 and BESPEAKMONEY 0, MONEY,
                    // SELFMONEY, UNITPRICE and CASHDEFRAY are all 16. Office and doctor come
                    // through LEFT JOINs, so a registration with no matching office or user still
                    // appears, with empty names.
                    mySql += " SELECT 2 AS CLINICMARK,A.REGISTERID AS DETAILACCOUNTID,A.INVOICEID,A.DIAGNOSEID,'挂号费' AS SUMMARY,COALESCE(REGISTERFEE+A.EXAMINEMONEY+CASECOST+CHECKFEE+BESPEAKMONEY,0) AS MONEY," +
                    "COALESCE(REGISTERFEE+A.EXAMINEMONEY+CASECOST+CHECKFEE+BESPEAKMONEY,0) AS SELFMONEY,A.OPERATEDATE,'' AS CLINICRECIPEID," +
                    "  B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,0 AS ESCAPECHARGEMARK,0 AS BILLFEE," +
                    "'' AS CHARGEKIND,'' AS ISNOTMEDINSURANCE,A.BALANCESTATE,C.OFFICEID AS EXECOFFICEID,'' AS ECIPENUM,'1' AS OLDORDERID,'挂号费' AS INVOICEITEM,'' AS BALANCEMODE,A.REGISTEROFFICEID,"+
					"A.DOCTORID,'' AS WINDOWID,'' AS UNITENAME,0 AS ACCOUNTDEFRAY,0 AS ACCOUNTBALANCE,'FALSE' AS PITCHON,'999999999' AS ITEMID,'挂号费' AS CHARGEITEM,'' AS CODENO,"+
					"1 AS AMOUNT,COALESCE(REGISTERFEE+A.EXAMINEMONEY+CASECOST+CHECKFEE+BESPEAKMONEY,0) AS UNITPRICE,'' AS UNIT,0 AS DISCOUNTDEFRAY,COALESCE(REGISTERFEE+A.EXAMINEMONEY+CASECOST+CHECKFEE+BESPEAKMONEY,0) AS CASHDEFRAY,'0001' AS SICKTYPEID,'' AS BALANCEMARK "+
                    " FROM T_REGISTER_INFO A LEFT JOIN T_OFFICE C ON C.OFFICEID=A.REGISTEROFFICEID " +
                    " LEFT JOIN T_USERS E ON E.USERID=A.DOCTORID, " +
                    " T_PATIENT_INFO B " +
                    " WHERE A.DIAGNOSEID = :DIAGNOSEID " +
                    " AND A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 " +
                    "AND A.BALANCESTATE = 0 " +
                    " ORDER BY DETAILACCOUNTID " + ((char)32) + " DESC ";

                    // Both halves of the union refer to this single :DIAGNOSEID entry.
                    parameters.Add(":DIAGNOSEID", diagnoseID);
                    #endregion
                }
                else
                {
                    #region 显示所有的未划价处方

                    // This query has the same columns as the per-record query but no DIAGNOSEID
                    // filter. Every patient's unsettled rows are listed, limited to OPERATEDATE at
                    // or before endTIme.
                    mySql = " SELECT 1 AS CLINICMARK,A.DETAILACCOUNTID,A.INVOICEID,A.DIAGNOSEID,D.SUMMARY,A.MONEY,A.SELFMONEY,A.OPERATEDATE,A.CLINICRECIPEID," +
                    "  B.PATIENTNAME ,C.OFFICE ,E.USERNAME,A.CANCELMARK,ESCAPECHARGEMARK,COALESCE(A.BILLFEE,0) AS BILLFEE," +
                    "S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,A.BALANCESTATE,A.EXECOFFICEID,A.ECIPENUM,'1' as OLDORDERID,T_CLINICINVOICEITEM.INVOICEITEM,'' as BALANCEMODE,A.REGISTEROFFICEID,"+
					"A.DOCTORID,'' AS WINDOWID,'' as UNITENAME,A.ACCOUNTDEFRAY,A.ACCOUNTBALANCE,'false' as PITCHON,A.ITEMID,D.CHARGEITEM,D.CODENO,"+
					"A.AMOUNT,A.UNITPRICE,D.UNIT,A.DISCOUNTDEFRAY,A.CASHDEFRAY,A.SICKTYPEID,A.BALANCEMARK ";

                    mySql += " FROM D_DETAIL_ACCOUNT A,T_PATIENT_INFO B ,T_OFFICE C,D_SUMMARY_INFO D,T_USERS E,S_CHARGE_KIND,T_CLINICINVOICEITEM" +
                    " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 " +
					" AND C.OFFICEID=A.EXECOFFICEID AND D.ITEMID=A.ITEMID AND E.USERID=A.DOCTORID AND A.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID AND A.BALANCESTATE = 0 " +
					" AND D.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID AND A.OPERATEDATE <= :ENDTIME ";

                    mySql += " UNION ALL ";

                    // The registration half applies the same endTIme cut-off, so both kinds of
                    // rows share one time limit.
                    mySql += " SELECT 2 AS CLINICMARK,A.REGISTERID AS DETAILACCOUNTID,A.INVOICEID,A.DIAGNOSEID,'挂号费' AS SUMMARY,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS MONEY," +
                    "COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS SELFMONEY,A.OPERATEDATE,'' AS CLINICRECIPEID," +
                    "B.PATIENTNAME,C.OFFICE ,E.USERNAME,A.CANCELMARK,0 AS ESCAPECHARGEMARK,0 AS BILLFEE," +
                    "'' AS CHARGEKIND,'' AS ISNOTMEDINSURANCE,A.BALANCESTATE,C.OFFICEID AS EXECOFFICEID,'' AS ECIPENUM,'1' AS OLDORDERID,'挂号费' AS INVOICEITEM,'' AS BALANCEMODE,A.REGISTEROFFICEID,"+
					"A.DOCTORID,'' AS WINDOWID,'' AS UNITENAME,0 AS ACCOUNTDEFRAY,0 AS ACCOUNTBALANCE,'FALSE' AS PITCHON,'999999999' AS ITEMID,'挂号费' AS CHARGEITEM,'' AS CODENO,"+
					"1 AS AMOUNT,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS UNITPRICE,'' AS UNIT,0 AS DISCOUNTDEFRAY,COALESCE(REGISTERFEE + A.EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY,0) AS CASHDEFRAY,'0001' AS SICKTYPEID,'' AS BALANCEMARK "+
                    " FROM T_REGISTER_INFO A LEFT JOIN T_OFFICE C ON C.OFFICEID=A.REGISTEROFFICEID " +
                    " LEFT JOIN T_USERS E ON E.USERID=A.DOCTORID, " +
                    " T_PATIENT_INFO B " +
                    " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND CANCELMARK=0 " +
                    " AND A.BALANCESTATE = 0 "+
                    " AND A.OPERATEDATE <= :ENDTIME " +
                    " ORDER BY DETAILACCOUNTID " + ((char)32) + " DESC ";

                    // Only :ENDTIME is bound in this branch, because neither SQL half refers to
                    // :DIAGNOSEID here.
                    parameters.Add(":ENDTIME", endTIme);
                    #endregion
                }
                // The combined rows are loaded into a table named D_DETAIL_ACCOUNT of a plain
                // DataSet, even though the registration rows come from T_REGISTER_INFO.
                data.ExecuteDataset(mySql, parameters, myDataSet, "D_DETAIL_ACCOUNT");
                return myDataSet;
            }
            catch (System.Exception ex)
            {
                // Callers see a LogonException here too, with the caught exception kept as inner
                // exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
   
}
