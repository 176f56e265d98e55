/*
 * Reads report data for medicines sent to inpatients from P_INHOSSENDLEECHDOM and returns it as
 * DataSets. A query can cover one account, one apply batch, or one pharmacy and office at a send
 * time. Every query keeps only send lines with LEECHDOMSTATE 0 and links each line to the drug
 * catalogue through its detail number, so drug name, specs and unit come from T_CODEX_DETAIL. Each
 * method builds its SQL text, adds named values to a new QueryParameterCollection, fills a new
 * DataSet through the shared data field and returns it. Any failure is rethrown as LogonException
 * with the original message and inner exception, including a failed argument conversion.
 */
namespace EntityDAO.His.Pharmacy
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Data;
    using Sylatro.Framework;

    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// Returns the send lines of one inpatient account and detail account. Each line is widened
        /// with the patient's name, sex, age and bed, the drug catalogue columns, the operator, the
        /// executing pharmacy, the medicare class, the billing office and the billing doctor's user
        /// name. Every join is inner, so a line is left out when its operator, pharmacy, medicare
        /// type, billing office or billing doctor has no matching row.
        /// </summary>
        public DataSet GetReportData(string inHosId, string detailAccountId)
        {
            try
            {
                string queryString = "";
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                // T_OFFICE is joined twice: as TF for the executing pharmacy, returned as
                // EXECPHARMACY, and unaliased for the billing office, returned as OFFICE. P.*
                // returns every send column, so the result's columns follow the table. Ordering by
                // SERIALNO keeps the lines in their stored sequence.
                queryString = "SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.MEDICARETYPE,TD.UNIT,P.*,TP.OPERATORNAME,TF.OFFICE  EXECPHARMACY,TM.MEDICARECLASS,TD.CHANGERATIO,TD.INHOSPITALUNIT,TD.PACK,T_OFFICE.OFFICE,TU.USERNAME FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OPERATOR  TP,T_OFFICE  TF,T_MEDICARE_CLASS  TM,H_INHOS_RECORD  H,T_PATIENT_INFO,T_OFFICE,T_USERS  TU WHERE  P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.OPERATORID = TP.OPERATORID AND P.EXECPHARMACYID = TF.OFFICEID AND TD.MEDICARETYPE = TM.MEDICAREID AND P.INHOSID = H.INHOSID AND H.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND P.INHOSID = :INHOSID AND P.DETAILACCOUNTID = :DETAILACCOUNTID AND P.LEECHDOMSTATE = 0 AND P.BILLOFOFFICEID = T_OFFICE.OFFICEID AND P.BILLOFDOCTORID = TU.USERID ORDER BY P.SERIALNO";
                parms = new QueryParameterCollection(2);
                parms.Add(":inHosId", inHosId);
                parms.Add(":detailAccountId", detailAccountId);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                // Callers see LogonException for SQL and connection failures as well; the original
                // exception stays available as the inner exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Summarises one apply batch: lines are grouped by drug, unit price, pharmacy and operate
        /// date, and AMOUNT and MONEY are summed. Example: two lines of the same drug at price 1.5
        /// with amounts 2 and 3 give one row with AMOUNT 5. The same drug at a different price
        /// stays a separate row.
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID)
        {
            try
            {
                string queryString = "";
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                // The inline view T renames LEECHDOMDETAILNO to LEECHDOMNO, so L.LeechdomNo is
                // matched against the catalogue detail number, not the parent drug number.
                // T_Operator is joined but none of its columns are selected, so its only effect is
                // to drop lines whose operator has no row. Grouping by OPERATEDATE gives each send
                // time in the batch its own rows, ordered by drug name and specs.
                queryString = "SELECT T.LeechdomClass,T.LeechdomName,T.Specs,T.MedicareType,T.UNIT,sum(L.Amount)  Amount,sum(L.Money)  Money,L.UnitPrice,L.ExecPharmacyID,TF.OFFICE  ExecPharmacy,L.APPLYID,L.OPERATEDATE FROM P_INHOSSENDLEECHDOM  L,T_Operator  P,T_OFFICE  TF,( select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) T  WHERE  L.LeechdomNo = T.LeechdomNo AND L.LeechdomState = 0 AND L.OperatorID = P.OperatorID  AND L.ExecPharmacyID = TF.OFFICEID and L.APPLYID=:APPLYID group by T.LeechdomClass,T.LeechdomName,T.Specs,T.MedicareType,T.UNIT,L.UnitPrice,L.ExecPharmacyID,TF.OFFICE ,L.APPLYID,L.OPERATEDATE order by T.LeechdomName,T.Specs";
                parms = new QueryParameterCollection(1);
                parms.Add(":APPLYID", applyID);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Narrows the batch summary to one send time and adds execution type, dosage form,
        /// toxicity, pack, change ratio and inpatient unit. OPERATEDATE must equal sendLeeTime
        /// exactly, so the caller has to pass the stored timestamp; a value that differs by one
        /// second matches nothing.
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID, DateTime sendLeeTime)
        {
            try
            {
                string queryString = "";
                QueryParameterCollection parms = new QueryParameterCollection();
                DataSet dataSet = new DataSet();
                // Rows are sorted by drug class, execution type and dosage form before name and
                // specs, so drugs of one class and route are listed together.
                queryString = "SELECT TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TC.TOXICITY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.MEDICARETYPE,TD.UNIT,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT,SUM(L.AMOUNT)  AMOUNT,SUM(L.MONEY)  MONEY,L.UNITPRICE,L.EXECPHARMACYID,TF.OFFICE  EXECPHARMACY,L.APPLYID,L.OPERATEDATE FROM P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE  L.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID  AND L.EXECPHARMACYID = TF.OFFICEID AND L.APPLYID=:APPLYID AND L.OPERATEDATE = :SENDLEETIME GROUP BY TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TC.TOXICITY,TD.TRADENAME,TD.SPECS,TD.MEDICARETYPE,TD.UNIT,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT,L.UNITPRICE,L.EXECPHARMACYID,TF.OFFICE,L.APPLYID,L.OPERATEDATE  ORDER BY TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME,TD.SPECS";
                parms.Add(":APPLYID", applyID);
                parms.Add(":SENDLEETIME", sendLeeTime);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Same result as the send-time overload, plus a filter on LEAVEHOSLEECHDOM: 0 and 1 keep
        /// only rows with that value, and 2 adds no filter.
        /// </summary>
        public DataSet GetReportDataByApplyID(string applyID, DateTime sendLeeTime, int leaveHosLeechdom)
        {
            try
            {
                string sql = "";
                string queryString = "";
                QueryParameterCollection parms = new QueryParameterCollection();
                DataSet dataSet = new DataSet();
                // Any value other than 0, 1 or 2 also leaves sql empty, so it behaves like 2 and
                // returns rows of both kinds.
                if (0 == leaveHosLeechdom)
                {
                    sql = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    sql = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    sql = "";
                }
                // sql is spliced in before GROUP BY, so the extra condition becomes part of the
                // WHERE clause. Its text is always one of the fixed strings chosen above, never
                // text from the caller.
                queryString = "SELECT TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TC.TOXICITY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.MEDICARETYPE,TD.UNIT,SUM(L.AMOUNT)  AMOUNT,SUM(L.MONEY)  MONEY,L.UNITPRICE,L.EXECPHARMACYID,TF.OFFICE  EXECPHARMACY,L.APPLYID,L.OPERATEDATE,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT FROM P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE  L.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID  AND L.EXECPHARMACYID = TF.OFFICEID AND L.APPLYID=:APPLYID AND L.OPERATEDATE = :SENDLEETIME" + sql + " GROUP BY TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TC.TOXICITY,TD.TRADENAME,TD.SPECS,TD.MEDICARETYPE,TD.UNIT,L.UNITPRICE,L.EXECPHARMACYID,TF.OFFICE,L.APPLYID,L.OPERATEDATE,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT  ORDER BY TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TC.DOSAGETYPE,TD.TRADENAME,TD.SPECS";
                parms.Add(":APPLYID", applyID);
                // For SQL Server the time is formatted to whole seconds and parsed back, which
                // drops the fraction. Example: 10:05:30.750 becomes 10:05:30, and that value must
                // then equal the stored OPERATEDATE. Other database types get sendLeeTime
                // unchanged.
                if (this.data.DatabaseType == DatabaseType.SqlServer)
                {
                    parms.Add(":SENDLEETIME", Convert.ToDateTime(sendLeeTime.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else
                {
                    parms.Add(":SENDLEETIME", sendLeeTime);
                }
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询药品处方汇总统计报表
        /// </summary>
        /// <param name="sendTime">日期时间</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="state">病人来源</param>
        public DataSet FindOfficeReportInfo(DateTime sendTime, string officeId,
                                            string pharmacyId,int state)
        {
            // An inner grouped query is wrapped in an outer SELECT that projects the listed
            // columns. The inner GROUP BY also includes TP.PATIENTNAME, so lines of different
            // patients stay in separate rows even though the name is not returned.
            try
            {
                string mySql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(2);
                // Counts only lines whose in-hospital record has INHOSSTATE 0, whose executing
                // pharmacy is pharmacyId and whose OPERATEDATE equals sendTime exactly. AMOUNT and
                // MONEY are summed per drug, price, bed, frequency and apply ID.
                mySql = " SELECT LEECHDOMNO,LEECHDOMNAME,SPECS,UNITPRICE,PRODUCTAREA,OfficeBedid,"+
                        " AMOUNT,MONEY,CHANGERATIO,FREQ,APPLYID,SEX,AGE,PACK from "+
                        " (SELECT P.LEECHDOMNO,TD.TRADENAME  LEECHDOMNAME,TD.SPECS, P.UNITPRICE,"+
                        " TD.PRODUCTAREA,H_INHOS_RECORD.OFFICEBEDID  OfficeBedid,SUM(P.AMOUNT)  AMOUNT,"+
                        " SUM(P.MONEY)  MONEY,TD.CHANGERATIO,P.FREQ,P.APPLYID,TP.SEX,TP.AGE,td.PACK"+
                        " FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD,T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD"+
                        " WHERE P.LEECHDOMSTATE = 0 AND P.INHOSID = H_INHOS_RECORD.INHOSID AND"+
                        " P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                        " AND H_INHOS_RECORD.DIAGNOSEID = TP.DIAGNOSEID"+
                        " AND H_INHOS_RECORD.INHOSSTATE = 0 " +
                        " AND P.EXECPHARMACYID = :PHARMACYID " +
                        " AND P.OPERATEDATE = :SENDTIME" ;
                // state decides which office column is compared with officeId: 0 matches the
                // billing office, 1 matches the billing office only where no occurring office is
                // set, and 2 matches the occurring office. Any other value appends nothing, so
                // lines from every office are returned.
                switch (state)
                {
                    case 0:
                        mySql = mySql + " AND P.BILLOFOFFICEID = :OFFICEID";
                        break;
                    case 1:
                        // The two tests together cover an occurring office stored either as an
                        // empty string or as NULL.
                        mySql = mySql + " AND P.BILLOFOFFICEID = :OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)";
                        break;
                    case 2:
                        mySql = mySql + " AND P.OCCUROFFICEID = :OFFICEID";
                        break;
                }
                // The closing parenthesis here ends the inline view T opened in the base text, so
                // the state condition has to be appended before this step or it would fall outside
                // the view.
                mySql = mySql + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA, "+
                                " H_INHOS_RECORD.OFFICEBEDID,TD.CHANGERATIO,P.FREQ,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,td.PACK ) T"+
                                " order by LEECHDOMNO";

                parms.Add(":OFFICEID", officeId);
                parms.Add(":PHARMACYID", pharmacyId);
                // sendTime is bound unchanged here, with no whole-second rounding, so it must
                // match the stored OPERATEDATE to the fraction.
                parms.Add(":SENDTIME", sendTime);
                this.data.ExecuteDataset(mySql, parms, ds);
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询药品处方汇总统计详细报表
        /// </summary>
        /// <param name="sendTime">日期时间</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="state">病人来源</param>
        public DataSet FindOfficeBYDReportInfo(DateTime sendTime, string officeId,
                                                string pharmacyId, int state)
        {
            // Applies the same filters as FindOfficeReportInfo but with no outer wrapper. It also
            // returns patient name, dose, dose unit and drug unit, so each bed and patient gets
            // separate rows.
            try
            {
                string mySql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(2);
                mySql = "SELECT P.LEECHDOMNO,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,P.UNITPRICE, TD.PRODUCTAREA,"+
                        " H_INHOS_RECORD.OFFICEBEDID,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,TD.CHANGERATIO,"+
                        " P.FREQ,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,P.DOSE,P.DOSEUNIT,TD.UNIT"+
                        " FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD,T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD"+
                        " WHERE  P.LEECHDOMSTATE = 0 AND P.INHOSID = H_INHOS_RECORD.INHOSID AND" +
                        " P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                        " AND H_INHOS_RECORD.DIAGNOSEID = TP.DIAGNOSEID" +
                        " AND P.EXECPHARMACYID = :PHARMACYID " +
                        " AND P.OPERATEDATE = :SENDTIME" +
                        " AND H_INHOS_RECORD.INHOSSTATE = 0";

                // The state values have the same meaning as in FindOfficeReportInfo; a value
                // outside 0 to 2 leaves the office unfiltered.
                switch (state)
                {
                    case 0:
                        mySql = mySql + " AND P.BILLOFOFFICEID = :OFFICEID";
                        break;
                    case 1:
                        mySql = mySql + " AND P.BILLOFOFFICEID = :OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)";
                        break;
                    case 2:
                        mySql = mySql + " AND P.OCCUROFFICEID = :OFFICEID";
                        break;
                }
                // Grouping includes DOSE and DOSEUNIT, so one drug given to one patient in two
                // dose sizes gives two rows. Rows are sorted only by OFFICEBEDID, so the order of
                // rows within a bed is left to the database.
                mySql = mySql + " GROUP BY H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,TP.SEX,TP.AGE,P.LEECHDOMNO,TD.TRADENAME,TD.SPECS,P.UNITPRICE," +
                                " TD.PRODUCTAREA,TD.CHANGERATIO,P.FREQ,P.APPLYID,P.DOSE,P.DOSEUNIT,TD.UNIT ORDER BY H_INHOS_RECORD.OFFICEBEDID ASC";
                parms.Add(":OFFICEID", officeId);
                parms.Add(":PHARMACYID", pharmacyId);
                parms.Add(":SENDTIME", sendTime);
                this.data.ExecuteDataset(mySql, parms, ds);
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        
        /// <summary>
        /// Long-term orders, non-oral only. The filter keeps orders whose ExecType is not '口服'.
        /// Rows with a NULL ExecType fail the != test and are excluded as well. The order row is
        /// matched on account, detail account and CurrentInHosMark, as in the oral queries.
        /// </summary>
        public DataSet GetLongTermMedOrdNoKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // CurrentInhosMark is converted before the query runs. Text that is not a number
            // throws FormatException inside the try and reaches the caller as LogonException; null
            // converts to 0.
            try
            {
                string queryString = "";
                int inHosMark = Convert.ToInt32(CurrentInhosMark);
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                // Unlike the oral queries, no patient or bed tables are joined. The rows carry
                // drug, account, amount, money, price, operate date, operator and pharmacy only.
                queryString = "SELECT T.LeechdomClass,T.LeechdomName,T.Specs,T.MedicareType,L.InHosId,L.DetailAccountId,L.Amount,L.Money,L.UnitPrice,L.OperateDate,L.ExecPharmacyID,P.OperatorName,TF.OFFICE  ExecPharmacy FROM C_LTMedOrdExec  A,P_INHOSSENDLEECHDOM  L,T_Operator  P,T_OFFICE  TF,( select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  T  WHERE  A.ExecType != '口服' AND A.InHosID = L.InHosID AND A.DetailAccountID = L.DetailAccountID AND A.CurrentInHosMark = L.CurrentInHosMark AND L.LeechdomNo = T.LeechdomNo AND L.LeechdomState = 0 AND L.OperatorID = P.OperatorID AND L.InHosID = :INHOSID AND L.DETAILACCOUNTID = :DETAILACCOUNTID AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK AND TF.OFFICEID = L.ExecPharmacyID";
                parms = new QueryParameterCollection(3);
                parms.Add(":inHosId", inHosId);
                parms.Add(":detailAccountId", detailAccountId);
                // The mark is bound as an integer, so CURRENTINHOSMARK is compared as a number,
                // not as text.
                parms.Add(":CURRENTINHOSMARK", inHosMark);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// This mirrors the long-term non-oral query but reads temporary orders. The join and the
        /// filters are the same.
        /// </summary>
        public DataSet GetTempMedOrdNoKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            try
            {
                string queryString = "";
                // Conversion works as in the long-term method: null becomes 0 and text that is not
                // a number fails before any query is sent.
                int inHosMark = Convert.ToInt32(CurrentInhosMark);
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                // Only the order table differs from the long-term query. The pharmacy join is
                // written with its sides swapped, which does not change the rows returned.
                queryString = "SELECT T.LeechdomClass,T.LeechdomName,T.Specs,T.MedicareType,L.InHosId,L.DetailAccountId,L.Amount,L.Money,L.UnitPrice,L.OperateDate,L.ExecPharmacyID,P.OperatorName,TF.OFFICE  ExecPharmacy FROM C_TempMedOrdExec  A,P_INHOSSENDLEECHDOM  L,T_Operator  P,T_OFFICE  TF,( select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  T  WHERE A.ExecType != '口服' AND A.InHosID = L.InHosID AND A.DetailAccountID = L.DetailAccountID AND A.CurrentInHosMark = L.CurrentInHosMark AND L.LeechdomNo = T.LeechdomNo AND L.LeechdomState = 0 AND L.OperatorID = P.OperatorID AND L.InHosID = :INHOSID AND L.DETAILACCOUNTID = :DETAILACCOUNTID AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK AND L.ExecPharmacyID = TF.OFFICEID";
                parms = new QueryParameterCollection(3);
                parms.Add(":inHosId", inHosId);
                parms.Add(":detailAccountId", detailAccountId);
                parms.Add(":CURRENTINHOSMARK", inHosMark);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Oral counterpart of the long-term query: it keeps order rows whose EXECTYPE equals '口服'.
        /// Each line also carries patient name, sex, age, bed, billing office, frequency, dose,
        /// dose unit, dosage and medicare class.
        /// </summary>
        public DataSet GetLongTermMedOrdOnlyKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            try
            {
                string queryString = "";
                // The same conversion rule as in the non-oral queries applies: null becomes 0 and
                // text that is not a number surfaces as LogonException.
                int inHosMark = Convert.ToInt32(CurrentInhosMark);
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                // The patient and the bed are found through the order row's DIAGNOSEID, not
                // through L.INHOSID as in GetReportData. The inline view also inner-joins
                // T_MEDICARE_CLASS, so a drug whose MEDICARETYPE has no class row is left out.
                queryString = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,A.EXECTYPE,L.BILLOFOFFICEID,  L.FREQ,L.DOSE,L.DOSEUNIT,L.DOSAGE,T.MEDICARECLASS,  T.LEECHDOMCLASS,T.LEECHDOMNAME,T.SPECS,T.MEDICARETYPE,L.INHOSID,L.DETAILACCOUNTID,  L.AMOUNT,L.MONEY,L.UNITPRICE,L.OPERATEDATE,L.EXECPHARMACYID,P.OPERATORNAME,TF.OFFICE  EXECPHARMACY  FROM C_LTMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_PATIENT_INFO,H_INHOS_RECORD  H,(  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MEDICARECLASS,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID  )  T  WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID  AND A.EXECTYPE = '口服' AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK  AND L.LEECHDOMNO = T.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID  AND L.INHOSID = :INHOSID AND L.DETAILACCOUNTID = :DETAILACCOUNTID AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK  AND L.EXECPHARMACYID = TF.OFFICEID AND A.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND A.DIAGNOSEID=H.DIAGNOSEID ";
                parms = new QueryParameterCollection(3);
                parms.Add(":inHosId", inHosId);
                parms.Add(":detailAccountId", detailAccountId);
                parms.Add(":CURRENTINHOSMARK", inHosMark);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Same columns and filters as GetLongTermMedOrdOnlyKouFuData, but the orders are read from
        /// C_TEMPMEDORDEXEC.
        /// </summary>
        public DataSet GetTempMedOrdOnlyKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            try
            {
                string queryString = "";
                int inHosMark = Convert.ToInt32(CurrentInhosMark);
                QueryParameterCollection parms;
                DataSet dataSet = new DataSet();
                // As in the long-term oral query, the medicare class comes through the inline
                // view, and patient and bed are found through the order row's DIAGNOSEID. The
                // result is not grouped or sorted, so each matching pair of order row and send
                // line is its own row.
                queryString = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,A.EXECTYPE,L.BILLOFOFFICEID,  L.FREQ,L.DOSE,L.DOSEUNIT,L.DOSAGE,T.MEDICARECLASS,  T.LEECHDOMCLASS,T.LEECHDOMNAME,T.SPECS,T.MEDICARETYPE,L.INHOSID,L.DETAILACCOUNTID,L.AMOUNT,  L.MONEY,L.UNITPRICE,L.OPERATEDATE,L.EXECPHARMACYID,P.OPERATORNAME,TF.OFFICE  EXECPHARMACY  FROM C_TEMPMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_PATIENT_INFO,H_INHOS_RECORD  H,(  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MEDICARECLASS,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS   WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID  )  T  WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID  AND A.EXECTYPE = '口服' AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK  AND L.LEECHDOMNO = T.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID  AND L.InHosID = :inHosId AND L.DETAILACCOUNTID = :detailAccountId AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK AND TF.OFFICEID = L.EXECPHARMACYID AND A.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND A.DIAGNOSEID=H.DIAGNOSEID";
                parms = new QueryParameterCollection(3);
                parms.Add(":inHosId", inHosId);
                parms.Add(":detailAccountId", detailAccountId);
                parms.Add(":CURRENTINHOSMARK", inHosMark);
                this.data.ExecuteDataset(queryString, parms, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
