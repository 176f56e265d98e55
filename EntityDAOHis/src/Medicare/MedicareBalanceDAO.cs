/*
 * Reads and writes medicare settlement data for one hospital stay, and builds report tables from
 * it, through the IDataAccess given to the constructor. The two insert methods take a DataSet with
 * an H_BALANCE_RECORD table and a T_MEDICAREBALANCE_DETAIL table. They update the matching balance
 * records first and then insert the detail rows, reusing one SqlStruct for both steps. The read
 * methods fill a MedicareBalanceData with a joined balance record and then load
 * T_MEDICAREBALANCE_DETAIL and H_BALANCE_DETAIL rows keyed by that record's BALANCEID. The report
 * methods run range-filtered queries into a plain DataSet. Every method that touches the database
 * rethrows any failure as a LogonException that keeps the original exception as its inner
 * exception.
 */
using System;
using System.Data;
using System.Globalization;
using Sylatro.Data;
using Sylatro.LoggingService;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// DAO for medicare balance records.
    /// </summary>
    public class MedicareBalanceDAO
    {
        /// <summary>
        /// Database gateway shared by every query. Methods that declare a local variable named data
        /// reach this field as this.data.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Written to only by insertEntity and insertBalanceEntity, on success and on failure.
        /// </summary>
        private LogService log;

        #region Constructors
        /// <summary>
        /// This constructor is the one the data methods need, because it is the only place that
        /// sets data and creates log.
        /// </summary>
        public MedicareBalanceDAO(IDataAccess data)
        {
            this.data = data;
            log = LogService.Createinstance("Register");
        }

        /// <summary>
        /// Leaves data and log null, so any method here that queries the database needs an instance
        /// built with the other constructor.
        /// </summary>
        public MedicareBalanceDAO() { }
        #endregion

        #region Methods

        /// <summary>
        /// Insert new DataSet into database.
        /// </summary>
        /// <param name="entityData">DataSet need to insert.</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //UPDATE H_BALANCE_RECORD
                SqlStruct ss = new SqlStruct();
                // OPERATETYPE appears both in SET and in WHERE with the same @OPERATETYPE value,
                // so this update never changes a record's operate type. It only matches records
                // that already have the type carried in the row.
                ss.SqlString = "UPDATE H_BALANCE_RECORD SET PERSONALACCOUNTPAY=@PERSONALACCOUNTPAY,YEARDISCOUNTPAYACCUMULATIVE=@YEARDISCOUNTPAYACCUMULATIVE,BALANCEID=@BALANCEID,OPERATETYPE=@OPERATETYPE,YEARDISCOUNTPAYMONEY=@YEARDISCOUNTPAYMONEY,STARTMONEY=@STARTMONEY,MEDICAREACCUMULATIVEMONEY=@MEDICAREACCUMULATIVEMONEY,LEAVEHOSDATE=@LEAVEHOSDATE,INHOSDAYS=@INHOSDAYS,BALANCEDATE=@BALANCEDATE,INVOICEID=@INVOICEID,TOTALCONSUMEMONEY=@TOTALCONSUMEMONEY,PAYMENTMONEY=@PAYMENTMONEY,INFACTMONEY=@INFACTMONEY,CASHRETURN=@CASHRETURN,CHEQUERETURN=@CHEQUERETURN,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,OUTHOSARREARAGE=@OUTHOSARREARAGE,CASHADVANCE=@CASHADVANCE,CHEQUEADVANCE=@CHEQUEADVANCE,PATCHMONEY=@PATCHMONEY,DISCOUNTPAY=@DISCOUNTPAY,PERSONALMONEY=@PERSONALMONEY,AGREEMENTMONEY=@AGREEMENTMONEY where INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK and OPERATETYPE = @OPERATETYPE";
                // Each ParamField pairs a placeholder with a field of the same name, and each
                // DataRow passed to ExecuteNonQuery supplies those fields. @INHOSID and
                // @CURRENTINHOSMARK are used only in WHERE, to pick the record to overwrite.
                ss.ParamFields = new ParamField[]
                        {
                            new ParamField("@PERSONALACCOUNTPAY",		        "PERSONALACCOUNTPAY"),
                            new ParamField("@YEARDISCOUNTPAYACCUMULATIVE",	    "YEARDISCOUNTPAYACCUMULATIVE"),
                            new ParamField("@BALANCEID",		                "BALANCEID"),
                            new ParamField("@OPERATETYPE",		                "OPERATETYPE"),
                            new ParamField("@INHOSID",		                    "INHOSID"),
                            new ParamField("@CURRENTINHOSMARK",	                "CURRENTINHOSMARK"),
                            new ParamField("@YEARDISCOUNTPAYMONEY",	            "YEARDISCOUNTPAYMONEY"),
                            new ParamField("@STARTMONEY",		                "STARTMONEY"),
                            new ParamField("@MEDICAREACCUMULATIVEMONEY",	    "MEDICAREACCUMULATIVEMONEY"),
                            new ParamField("@LEAVEHOSDATE",		                "LEAVEHOSDATE"),
                            new ParamField("@INHOSDAYS",	            		    "INHOSDAYS"),
                            new ParamField("@BALANCEDATE",		                "BALANCEDATE"),
                            new ParamField("@INVOICEID",		                "INVOICEID"),
                            new ParamField("@TOTALCONSUMEMONEY",		        "TOTALCONSUMEMONEY"),
                            new ParamField("@PAYMENTMONEY",		                "PAYMENTMONEY"),
                            new ParamField("@INFACTMONEY",		                "INFACTMONEY"),
                            new ParamField("@CASHRETURN",		                "CASHRETURN"),
                            new ParamField("@CHEQUERETURN",		                "CHEQUERETURN"),
                            new ParamField("@OPERATEDATE",		                "OPERATEDATE"),
                            new ParamField("@OPERATORID",		                "OPERATORID"),
                            new ParamField("@OUTHOSARREARAGE",		            "OUTHOSARREARAGE"),
                            new ParamField("@CASHADVANCE",		                "CASHADVANCE"),
                            new ParamField("@CHEQUEADVANCE",		            "CHEQUEADVANCE"),
                            new ParamField("@PATCHMONEY",		                "PATCHMONEY"),
                            new ParamField("@DISCOUNTPAY",		                "DISCOUNTPAY"),
                            new ParamField("@PERSONALMONEY",		            "PERSONALMONEY"),
                            new ParamField("@AGREEMENTMONEY",		            "AGREEMENTMONEY")
                        };
                // Sends one UPDATE per row. An empty table sends nothing. A row whose keys match
                // no stored record changes nothing and adds no record. If the DataSet has no
                // H_BALANCE_RECORD table, the indexer yields null and the resulting exception is
                // rethrown by the catch below.
                foreach (DataRow dr in entityData.Tables["H_BALANCE_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }

                
                //INSERT INTO T_MEDICAREBALANCE_DETAIL
                ss.SqlString = "INSERT INTO T_MEDICAREBALANCE_DETAIL (MEDICAREMONEY,BALANCEID,BALANCECODE,BALANCEENTRY,SELFSCALE,SELFMONEY,PUBLICVALUE,INMEDICAREMONEY,STATUS,OFFICIALASSISTANCESCALE,OFFICIALASSISTANCEMONEY) values (@MEDICAREMONEY,@BALANCEID,@BALANCECODE,@BALANCEENTRY,@SELFSCALE,@SELFMONEY,@PUBLICVALUE,@INMEDICAREMONEY,@STATUS,@OFFICIALASSISTANCESCALE,@OFFICIALASSISTANCEMONEY)";
                // The same SqlStruct is reused, so SqlString and ParamFields must both be replaced
                // before the detail loop. Leaving the update's field list in place would bind the
                // wrong placeholders. This insert writes eleven columns, including the two
                // OFFICIALASSISTANCE fields that insertBalanceEntity leaves out.
                ss.ParamFields = new ParamField[]
                        {
                            new ParamField("@MEDICAREMONEY",				"MEDICAREMONEY"),
                            new ParamField("@BALANCEID",		            "BALANCEID"),
                            new ParamField("@BALANCECODE",		            "BALANCECODE"),
                            new ParamField("@BALANCEENTRY",		            "BALANCEENTRY"),
                            new ParamField("@SELFSCALE",		            "SELFSCALE"),
                            new ParamField("@SELFMONEY",				    "SELFMONEY"),
                            new ParamField("@PUBLICVALUE",				    "PUBLICVALUE"),
                            new ParamField("@INMEDICAREMONEY",				"INMEDICAREMONEY"),
                            new ParamField("@STATUS",                       "STATUS"),
                            new ParamField("@OFFICIALASSISTANCESCALE",		"OFFICIALASSISTANCESCALE"),
                            new ParamField("@OFFICIALASSISTANCEMONEY",		"OFFICIALASSISTANCEMONEY"),
                        };
                // Detail rows are inserted only after every balance-record update has been sent.
                // An exception here leaves the earlier updates already executed by data.
                foreach (DataRow dr in entityData.Tables["T_MEDICAREBALANCE_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
                // Reached only when both loops finish without an exception.
                log.Info("DAO OK!");
            }
            catch (Exception e)
            {
                // Logs the message and then rethrows it wrapped as LogonException, so callers see
                // one exception type while the original stays available as the inner exception.
                log.Info(e.Message);
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Update database from DataSet.
        /// </summary>
        /// <param name="entityData">DataSet.</param>
        public void updateEntity(DataSet entityData)
        { }


        /// <summary>
        /// Delete data from database.
        /// </summary>
        /// <param name="entityData">DataSet need to delete.</param>
        public void deleteEntity(DataSet entityData)
        { }
        /// <summary>
        /// Find recore by primary key.
        /// </summary>
        /// <param name="KeyValue">Primary key.</param>
        /// <returns>DataSet.</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        { return null; }

        /// <summary>
        /// Find by foreign key.
        /// </summary>
        /// <param name="KeyValue">Foreign key.</param>
        /// <returns>DataSet.</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        { return null; }
        #endregion

        /// <summary>
        /// 删除该记录
        /// </summary>
        /// <param name="balanceID"></param>
        public void BalanceReturn(string balanceID)
        {
            try
            {
                string strSql;

                // A null balanceID becomes an empty literal. Each single quote is doubled, so the
                // value stays one SQL string; for example 12'3 is sent as '12''3'.
                strSql = "delete from T_MEDICAREBALANCE_DETAIL WHERE BALANCEID='" + (balanceID ?? "").Replace("'", "''") + "'";

                // Only detail rows are removed. The H_BALANCE_RECORD row with this BALANCEID is
                // left as it is.
                int i = data.ExecuteNonQuery(strSql);
            }
            catch (Exception e)
            {
                // Unlike the insert methods, this catch rethrows without writing to log.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #region 取得某个病人当前状态的结帐记录
        /// <summary>
        /// Loads the current balance record of one stay, with patient, admission, office and
        /// charge-kind fields, and then the two detail tables for that record's BALANCEID. It skips
        /// records with OPERATETYPE 4.
        /// </summary>
        public DataSet getMedicareBalance(string inHosID, int currentMark)
        {
            try
            {
                SqlStruct sqlSelect = new SqlStruct();
                string sql = "";

                // This local shadows the data field. The queries below therefore go through
                // this.data, while data here is the DataSet being filled and returned.
                EntityData.His.Medicare.MedicareBalanceData data = new EntityData.His.Medicare.MedicareBalanceData();

                // The five tables are joined in WHERE, so a balance record is returned only if its
                // admission row, patient, office and charge kind all match. OPERATETYPE <> 4 drops
                // records of that type. C.* repeats columns already listed by name.
                sql = "SELECT A.PERSONALACCOUNTPAY,A.YEARDISCOUNTPAYACCUMULATIVE,A.BALANCEID,A.OPERATETYPE,A.INHOSID,A.CURRENTINHOSMARK,A.YEARDISCOUNTPAYMONEY,A.STARTMONEY,A.MEDICAREACCUMULATIVEMONEY,A.LEAVEHOSDATE,A.INHOSDAYS,A.BALANCEDATE,A.INVOICEID,A.TOTALCONSUMEMONEY,A.PAYMENTMONEY,A.INFACTMONEY,A.CASHRETURN,A.CHEQUERETURN,A.OPERATEDATE,A.OPERATORID,A.OUTHOSARREARAGE,A.CASHADVANCE,A.CHEQUEADVANCE,A.PATCHMONEY,A.DISCOUNTPAY,A.PERSONALMONEY,A.AGREEMENTMONEY,C.PATIENTNAME,C.SEX,C.AGE,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.INHOSTIMES,B.ADVANCEMONEY,C.BIRTHDAY,C.WORKUNIT,T_OFFICE.OFFICE AS INHOSOFFICE,C.MEDICARESAFETYID,S_CHARGE_KIND.CHARGEKIND,C.* FROM H_BALANCE_RECORD A,H_INHOS_RECORD B,T_PATIENT_INFO C,T_OFFICE,S_CHARGE_KIND WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND B.DIAGNOSEID=C.DIAGNOSEID and B.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID AND T_OFFICE.OFFICEID = B.INHOSOFFICEID AND OPERATETYPE <> 4 AND A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@INHOSID", inHosID);
                queryParameters.Add("@CURRENTINHOSMARK", currentMark);
                // The third argument is the DataSet to fill and the fourth is the name of the
                // table that receives the rows.
                this.data.ExecuteDataset(sql, queryParameters, data, "H_BALANCE_RECORD");

                sql = "SELECT * FROM T_MEDICAREBALANCE_DETAIL WHERE BALANCEID=@BALANCEID ORDER BY BALANCECODE";
                queryParameters = new QueryParameterCollection(1);
                // Takes BALANCEID from the first returned row only. If no record matched, Rows[0]
                // throws and the catch rethrows it. If several matched, details are loaded only
                // for the first.
                queryParameters.Add("@BALANCEID", data.Tables["H_BALANCE_RECORD"].Rows[0]["BALANCEID"].ToString());
                this.data.ExecuteDataset(sql, queryParameters, data, "T_MEDICAREBALANCE_DETAIL");

                // Also keyed by the first row's BALANCEID, so all three tables describe the same
                // balance.
                sql = "SELECT * FROM H_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID";
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@BALANCEID", data.Tables["H_BALANCE_RECORD"].Rows[0]["BALANCEID"].ToString());
                this.data.ExecuteDataset(sql, queryParameters, data, "H_BALANCE_DETAIL");

                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
        #region 创建医保出院人次报表
        /// <summary>
        /// 创建医保出院人次报表
        /// </summary>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="rebateID">报销类型代码</param>
        /// <returns>医保出院人次报表</returns>
        public DataSet MedicareBalanceReport(string beginTime, string endTime, string rebateID)
        {
            try
            {
                SqlStruct sqlSelect = new SqlStruct();
                string sqlSelectFrom = "";
                DataSet data = new DataSet();
                // BALANCEDATE must be strictly after beginTime and at most endTime, so a balance
                // dated exactly at beginTime is left out and one at endTime is kept. The constant
                // 0.0 and 0.00 columns add named numeric columns that hold zero in every row. The
                // six-table join keeps only balances with a patient, an in/out audit row, a person
                // type and a rebate type equal to rebateID.
                sqlSelectFrom = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.BalanceID,c.WORKUNIT,c.patientname,e.PersonType,d.MedicareInhosNumber,A.INHOSDAYS,0.0 BedFee,0.00 jly,0.00 yly,0.00 zfy,0.00 tsjc,0.00 ycxcl,0.00 jczlfwf,0.00 qtzf,0.00 decwf,0.00 ylzf,0.00 dydzf,0.00 dedzf,0.00 dsdzf,A.TOTALCONSUMEMONEY,A.STARTMONEY,A.PAYMENTMONEY,A.INFACTMONEY,A.DISCOUNTPAY,A.PERSONALMONEY,d.MedicareTotal,F.BEDFEESTANDARD FROM H_BALANCE_RECORD A,h_inhos_record B,t_patient_info C,T_MEDICARE_INOUTAUDITING D,T_MediPerson_Type E,T_RebateType F WHERE A.INHOSID=B.INHOSID and A.CURRENTINHOSMARK=b.CURRENTINHOSMARK and b.DiagnoseID=c.DiagnoseID and A.INHOSID=D.INHOSID and A.CURRENTINHOSMARK=D.InHosNumber and d.PersonTypeID=e.PersonTypeID and A.BALANCEDATE>@beginTime " + "AND A.BALANCEDATE<=@endTime and D.RebateID=F.RebateID and D.RebateID=@RebateID";
                QueryParameterCollection queryParameters = new QueryParameterCollection(3);
                queryParameters.Add("@beginTime", beginTime);
                queryParameters.Add("@endTime", endTime);
                queryParameters.Add("@RebateID", rebateID);
                this.data.ExecuteDataset(sqlSelectFrom, queryParameters, data, "H_BALANCE_RECORD");

                // Selects the same rows with the same filter as the first query but a different
                // set of zero-valued columns. It stores them under H_BALANCE_RECORD_GWY, so the
                // returned DataSet holds two tables of matching balances.
                sqlSelectFrom = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.BalanceID,c.WORKUNIT,c.patientname,e.PersonType,d.MedicareInhosNumber,A.INHOSDAYS,0.00 fdzf,0.00 fdzfbzbl,0.00 fdbz,0.00 czje,0.00 czjezf,0.00 czbzbl,0.00 czbzje,0.00 cwfzf,0.00 cwfbzbl,0.00 cwfbz,A.TOTALCONSUMEMONEY,A.STARTMONEY,A.PAYMENTMONEY,A.INFACTMONEY,A.DISCOUNTPAY,A.PERSONALMONEY,d.MedicareTotal,F.BEDFEESTANDARD FROM H_BALANCE_RECORD A,h_inhos_record B,t_patient_info C,T_MEDICARE_INOUTAUDITING D,T_MediPerson_Type E,T_RebateType F WHERE A.INHOSID=B.INHOSID and A.CURRENTINHOSMARK=b.CURRENTINHOSMARK and b.DiagnoseID=c.DiagnoseID and A.INHOSID=D.INHOSID and A.CURRENTINHOSMARK=D.InHosNumber and d.PersonTypeID=e.PersonTypeID and A.BALANCEDATE>@beginTime " + "AND A.BALANCEDATE<=@endTime and D.RebateID=F.RebateID and D.RebateID=@RebateID";
                queryParameters = new QueryParameterCollection(3);
                queryParameters.Add("@beginTime", beginTime);
                queryParameters.Add("@endTime", endTime);
                queryParameters.Add("@RebateID", rebateID);
                this.data.ExecuteDataset(sqlSelectFrom, queryParameters, data, "H_BALANCE_RECORD_GWY");

                // char(BALANCEID) turns the record's key into character form for comparison with
                // the detail table's BALANCEID. This subquery joins only four tables, so it can
                // include details for balances that the two queries above drop because of a
                // missing person type or rebate type.
                sqlSelectFrom = "SELECT * FROM T_MEDICAREBALANCE_DETAIL WHERE BALANCEID in (select char(BALANCEID) from H_BALANCE_RECORD A,h_inhos_record B,t_patient_info C,T_MEDICARE_INOUTAUDITING D where A.INHOSID=B.INHOSID and A.CURRENTINHOSMARK=b.CURRENTINHOSMARK and b.DiagnoseID=c.DiagnoseID and A.INHOSID=D.INHOSID and A.CURRENTINHOSMARK=D.InHosNumber and A.BALANCEDATE>@beginTime AND A.BALANCEDATE<=@endTime and D.RebateID=@RebateID) ORDER BY BALANCECODE";
                // Reuses the collection built for the second query, which still holds @beginTime,
                // @endTime and @RebateID. The third query needs exactly those three names.
                this.data.ExecuteDataset(sqlSelectFrom, queryParameters, data, "T_MEDICAREBALANCE_DETAIL");
                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
        #region 取得某个离院结算病人的最终结帐记录
        /// <summary>
        /// 取得某个离院结算病人的最终结帐记录
        /// </summary>
        /// <param name="inHosID">病人住院号</param>
        /// <param name="currentMark">病人住院次数标识</param>
        /// <returns></returns>
        public DataSet getMedicareBalance_Leave(string inHosID, int currentMark)
        {
            try
            {
                SqlStruct sqlSelect = new SqlStruct();
                string sql = "";

                EntityData.His.Medicare.MedicareBalanceData data = new EntityData.His.Medicare.MedicareBalanceData();

                // Follows the same three-step load as getMedicareBalance, but joins
                // H_LEAVEHOS_RECORD instead of H_INHOS_RECORD and does not exclude OPERATETYPE 4.
                // It therefore returns a stay's balance after discharge whatever its operate type.
                sql = "SELECT A.PERSONALACCOUNTPAY,A.YEARDISCOUNTPAYACCUMULATIVE,A.BALANCEID,A.OPERATETYPE,A.INHOSID,A.CURRENTINHOSMARK,A.YEARDISCOUNTPAYMONEY,A.STARTMONEY,A.MEDICAREACCUMULATIVEMONEY,A.LEAVEHOSDATE,A.INHOSDAYS,A.BALANCEDATE,A.INVOICEID,A.TOTALCONSUMEMONEY,A.PAYMENTMONEY,A.INFACTMONEY,A.CASHRETURN,A.CHEQUERETURN,A.OPERATEDATE,A.OPERATORID,A.OUTHOSARREARAGE,A.CASHADVANCE,A.CHEQUEADVANCE,A.PATCHMONEY,A.DISCOUNTPAY,A.PERSONALMONEY,A.AGREEMENTMONEY,C.PATIENTNAME,C.SEX,C.AGE,B.ENTERHOSDATE,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.INHOSTIMES,B.ADVANCEMONEY,C.BIRTHDAY,C.WORKUNIT,T_OFFICE.OFFICE AS INHOSOFFICE,C.MEDICARESAFETYID,S_CHARGE_KIND.CHARGEKIND,C.* FROM H_BALANCE_RECORD A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C,T_OFFICE,S_CHARGE_KIND WHERE A.INHOSID=B.INHOSID and A.CURRENTINHOSMARK=b.CURRENTINHOSMARK and b.DiagnoseID=c.DiagnoseID and B.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID AND T_OFFICE.OFFICEID = B.INHOSOFFICEID and A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@INHOSID", inHosID);
                queryParameters.Add("@CURRENTINHOSMARK", currentMark);
                this.data.ExecuteDataset(sql, queryParameters, data, "H_BALANCE_RECORD");

                sql = "SELECT * FROM T_MEDICAREBALANCE_DETAIL WHERE BALANCEID=@BALANCEID ORDER BY BALANCECODE";
                queryParameters = new QueryParameterCollection(1);
                // Same precondition as the in-hospital variant: at least one balance row must
                // match, and only the first row's BALANCEID drives the detail queries.
                queryParameters.Add("@BALANCEID", data.Tables["H_BALANCE_RECORD"].Rows[0]["BALANCEID"].ToString());
                this.data.ExecuteDataset(sql, queryParameters, data, "T_MEDICAREBALANCE_DETAIL");

                sql = "SELECT * FROM H_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID";
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@BALANCEID", data.Tables["H_BALANCE_RECORD"].Rows[0]["BALANCEID"].ToString());
                this.data.ExecuteDataset(sql, queryParameters, data, "H_BALANCE_DETAIL");

                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
        /// <summary>
        /// 创建医保微调月报
        /// </summary>
        /// <param name="strMonth">日期</param>
        /// <param name="rebateName">报销类型名称(医保类型)</param>
        /// <returns>医保微调月报</returns>
        public DataSet ReportBofudan(string strMonth, string rebateName)
        {
            try
            {
                // strMonth is expected as year-month. For a year-month value, this gives the first
                // day of that month, which is sent unchanged as @beginDate.
                string beginDate = strMonth + "-01";
                // Convert.ToDateTime parses with the current culture. A strMonth that does not
                // form a parseable date throws here, and the catch below rethrows it. For a
                // December month, AddMonths rolls the end into January of the next year.
                DateTime tmpDate = Convert.ToDateTime(beginDate);
                tmpDate = tmpDate.AddMonths(1);
                // The end is the first day of the following month, written as yyyy-MM-dd. The
                // range runs from month "M-01" up to, but not including, the next month's first day.
                string endDate = tmpDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                // Returns a single summary row: rc counts balances, zhf sums total consumption,
                // grzf sums personal money plus start money, and tczf sums the discount pay. Only
                // balances with at least one detail row are counted. The dates are compared as
                // strings against char(a.balancedate), so the range depends on that text sorting
                // in year-month-day order.
                string sql = "select count(a.balanceid) as rc,sum(totalconsumemoney) as zhf,sum(personalmoney+startmoney) grzf,sum(discountpay) tczf from h_balance_record a,t_medicare_inoutauditing b,t_rebatetype c where a.inhosid=b.inhosid and b.inhosnumber=a.currentinhosMark and b.rebateid=c.rebateid and c.rebatename like @RebateName and char(a.balanceid) in (select distinct balanceid from t_medicarebalance_detail) and char(a.balancedate)>=@beginDate and char(a.balancedate)<@endDate";
                DataSet data = new DataSet();
                QueryParameterCollection queryParameters = new QueryParameterCollection(3);
                queryParameters.Add("@beginDate", beginDate);
                queryParameters.Add("@endDate", endDate);
                // rebateName is matched with LIKE, so a value with no wildcard characters matches
                // one rebate name exactly, and a value with wildcards can cover several rebate
                // types.
                queryParameters.Add("@RebateName", rebateName);
                this.data.ExecuteDataset(sql, queryParameters, data, "table1");
                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 创建统筹医药费用月计明细
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>统筹医药费用月计明细</returns>
        public DataSet ReportTbfymx(string beginDate, string endDate)
        {
            try
            {
                string begin = beginDate;
                string end = endDate;
                // Groups by patient name plus MedicareSafetyID, giving one row per pair. Two
                // records that share both values are merged into one row. Here grzf subtracts
                // AGREEMENTMONEY and yydf sums it. For example, personal 100, start 50 and
                // agreement 30 give grzf 120 and yydf 30. Unlike ReportBofudan, both ends of the
                // range are inclusive.
                string sql = "select c.patientname,c.MedicareSafetyID,sum(a.totalconsumemoney) as zhf,sum(personalmoney+startmoney-AGREEMENTMONEY) grzf,sum(discountpay) tczf,sum(AGREEMENTMONEY) as yydf  from h_balance_record a,h_inhos_record b,t_patient_info c,s_charge_kind d where a.inhosid=b.inhosid and a.currentinhosmark=b.currentinhosmark and b.DiagnoseID=c.DiagnoseID and b.FeeTypeID=d.chargekindID and char(a.balanceid) in (select distinct balanceid from t_medicarebalance_detail)  and char(a.balancedate)>=@beginDate and char(a.balancedate)<=@endDate group by c.patientname,c.MedicareSafetyID ";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                DataSet data = new DataSet();
                queryParameters.Add("@beginDate", begin);
                queryParameters.Add("@endDate", end);
                this.data.ExecuteDataset(sql, queryParameters, data, "table1");
                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        //医保买断用
        /// <summary>
        /// Insert new balance DataSet into database.
        /// </summary>
        /// <param name="entityData">DataSet need to insert.</param>
        public void insertBalanceEntity(DataSet entityData)
        {
            try
            {
                //update H_BALANCE_RECORD
                SqlStruct ss = new SqlStruct();
                // The WHERE clause uses the literals OPERATETYPE = 1 and MIDACCOUNTMARK = 0
                // instead of @OPERATETYPE. The SET clause still takes OPERATETYPE from the row, so
                // a row carrying a different type moves the matched record away from type 1. Once
                // that happens, getMedicareBalanceRecord no longer finds it.
                ss.SqlString = "UPDATE H_BALANCE_RECORD SET PERSONALACCOUNTPAY=@PERSONALACCOUNTPAY,YEARDISCOUNTPAYACCUMULATIVE=@YEARDISCOUNTPAYACCUMULATIVE,BALANCEID=@BALANCEID,OPERATETYPE=@OPERATETYPE,YEARDISCOUNTPAYMONEY=@YEARDISCOUNTPAYMONEY,STARTMONEY=@STARTMONEY,MEDICAREACCUMULATIVEMONEY=@MEDICAREACCUMULATIVEMONEY,LEAVEHOSDATE=@LEAVEHOSDATE,INHOSDAYS=@INHOSDAYS,BALANCEDATE=@BALANCEDATE,INVOICEID=@INVOICEID,TOTALCONSUMEMONEY=@TOTALCONSUMEMONEY,PAYMENTMONEY=@PAYMENTMONEY,INFACTMONEY=@INFACTMONEY,CASHRETURN=@CASHRETURN,CHEQUERETURN=@CHEQUERETURN,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,OUTHOSARREARAGE=@OUTHOSARREARAGE,CASHADVANCE=@CASHADVANCE,CHEQUEADVANCE=@CHEQUEADVANCE,PATCHMONEY=@PATCHMONEY,DISCOUNTPAY=@DISCOUNTPAY,PERSONALMONEY=@PERSONALMONEY,AGREEMENTMONEY=@AGREEMENTMONEY where INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK and OPERATETYPE = 1 and MIDACCOUNTMARK = 0";
                ss.ParamFields = new ParamField[]
                        {
                            new ParamField("@PERSONALACCOUNTPAY",		        "PERSONALACCOUNTPAY"),
                            new ParamField("@YEARDISCOUNTPAYACCUMULATIVE",	    "YEARDISCOUNTPAYACCUMULATIVE"),
                            new ParamField("@BALANCEID",		                "BALANCEID"),
                            new ParamField("@OPERATETYPE",		                "OPERATETYPE"),
                            new ParamField("@INHOSID",		                    "INHOSID"),
                            new ParamField("@CURRENTINHOSMARK",	                "CURRENTINHOSMARK"),
                            new ParamField("@YEARDISCOUNTPAYMONEY",	            "YEARDISCOUNTPAYMONEY"),
                            new ParamField("@STARTMONEY",		                "STARTMONEY"),
                            new ParamField("@MEDICAREACCUMULATIVEMONEY",	    "MEDICAREACCUMULATIVEMONEY"),
                            new ParamField("@LEAVEHOSDATE",		                "LEAVEHOSDATE"),
                            new ParamField("@INHOSDAYS",	            		    "INHOSDAYS"),
                            new ParamField("@BALANCEDATE",		                "BALANCEDATE"),
                            new ParamField("@INVOICEID",		                "INVOICEID"),
                            new ParamField("@TOTALCONSUMEMONEY",		        "TOTALCONSUMEMONEY"),
                            new ParamField("@PAYMENTMONEY",		                "PAYMENTMONEY"),
                            new ParamField("@INFACTMONEY",		                "INFACTMONEY"),
                            new ParamField("@CASHRETURN",		                "CASHRETURN"),
                            new ParamField("@CHEQUERETURN",		                "CHEQUERETURN"),
                            new ParamField("@OPERATEDATE",		                "OPERATEDATE"),
                            new ParamField("@OPERATORID",		                "OPERATORID"),
                            new ParamField("@OUTHOSARREARAGE",		            "OUTHOSARREARAGE"),
                            new ParamField("@CASHADVANCE",		                "CASHADVANCE"),
                            new ParamField("@CHEQUEADVANCE",		            "CHEQUEADVANCE"),
                            new ParamField("@PATCHMONEY",		                "PATCHMONEY"),
                            new ParamField("@DISCOUNTPAY",		                "DISCOUNTPAY"),
                            new ParamField("@PERSONALMONEY",		            "PERSONALMONEY"),
                            new ParamField("@AGREEMENTMONEY",		            "AGREEMENTMONEY")
                        };
                // Sends one UPDATE per row, as in insertEntity. Rows whose stay has no record with
                // OPERATETYPE 1 and MIDACCOUNTMARK 0 change nothing.
                foreach (DataRow dr in entityData.Tables["H_BALANCE_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }


                //INSERT INTO T_MEDICAREBALANCE_DETAIL
                ss.SqlString = "INSERT INTO T_MEDICAREBALANCE_DETAIL (MEDICAREMONEY,BALANCEID,BALANCECODE,BALANCEENTRY,SELFSCALE,SELFMONEY,PUBLICVALUE,INMEDICAREMONEY,STATUS) values (@MEDICAREMONEY,@BALANCEID,@BALANCECODE,@BALANCEENTRY,@SELFSCALE,@SELFMONEY,@PUBLICVALUE,@INMEDICAREMONEY,@STATUS)";
                // This field list has nine entries, with no OFFICIALASSISTANCESCALE or
                // OFFICIALASSISTANCEMONEY. The detail table passed in needs only these columns,
                // and the two left out get whatever the database supplies for an omitted column.
                ss.ParamFields = new ParamField[]
                        {
                            new ParamField("@MEDICAREMONEY",				"MEDICAREMONEY"),
                            new ParamField("@BALANCEID",		            "BALANCEID"),
                            new ParamField("@BALANCECODE",		            "BALANCECODE"),
                            new ParamField("@BALANCEENTRY",		            "BALANCEENTRY"),
                            new ParamField("@SELFSCALE",		            "SELFSCALE"),
                            new ParamField("@SELFMONEY",				    "SELFMONEY"),
                            new ParamField("@PUBLICVALUE",				    "PUBLICVALUE"),
                            new ParamField("@INMEDICAREMONEY",				"INMEDICAREMONEY"),
                            new ParamField("@STATUS",                       "STATUS")
                        };
                foreach (DataRow dr in entityData.Tables["T_MEDICAREBALANCE_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }
                log.Info("DAO OK!");
            }
            catch (Exception e)
            {
                log.Info(e.Message);
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取得某个病人当前状态的结帐记录
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareBalanceRecord(string inHosID, int currentMark)
        {
            try
            {
                SqlStruct sqlSelect = new SqlStruct();
                string sql = "";

                EntityData.His.Medicare.MedicareBalanceData data = new EntityData.His.Medicare.MedicareBalanceData();

                // Picks only records with OPERATETYPE 1 and MIDACCOUNTMARK 0, which is the same
                // filter insertBalanceEntity updates. It joins only admission and patient rows, so
                // a record is returned even without an office or charge-kind match. It also
                // selects fewer patient columns than getMedicareBalance.
                sql = "SELECT A.PERSONALACCOUNTPAY,A.YEARDISCOUNTPAYACCUMULATIVE,A.BALANCEID,A.OPERATETYPE,A.INHOSID,A.CURRENTINHOSMARK,A.YEARDISCOUNTPAYMONEY,A.STARTMONEY,A.MEDICAREACCUMULATIVEMONEY,A.LEAVEHOSDATE,A.INHOSDAYS,A.BALANCEDATE,A.INVOICEID,A.TOTALCONSUMEMONEY,A.PAYMENTMONEY,A.INFACTMONEY,A.CASHRETURN,A.CHEQUERETURN,A.OPERATEDATE,A.OPERATORID,A.OUTHOSARREARAGE,A.CASHADVANCE,A.CHEQUEADVANCE,A.PATCHMONEY,A.DISCOUNTPAY,A.PERSONALMONEY,A.AGREEMENTMONEY,c.patientname,c.sex,b.EnterHosDate,b.TotalConsumeMoney,b.InhosTimes,c.Birthday,c.WORKUNIT FROM H_BALANCE_RECORD A,h_inhos_record B,t_patient_info C WHERE A.INHOSID=B.INHOSID and A.CURRENTINHOSMARK=b.CURRENTINHOSMARK and b.DiagnoseID=c.DiagnoseID and A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK and a.OPERATETYPE = 1 and a.MIDACCOUNTMARK = 0 ";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add("@INHOSID", inHosID);
                queryParameters.Add("@CURRENTINHOSMARK", currentMark);
                this.data.ExecuteDataset(sql, queryParameters, data, "H_BALANCE_RECORD");

                sql = "SELECT * FROM T_MEDICAREBALANCE_DETAIL WHERE BALANCEID=@BALANCEID ORDER BY BALANCECODE";
                queryParameters = new QueryParameterCollection(1);
                // Needs at least one matching record; otherwise Rows[0] throws and the catch
                // rethrows it as LogonException. The BALANCEID is sent as text.
                queryParameters.Add("@BALANCEID", data.Tables["H_BALANCE_RECORD"].Rows[0]["BALANCEID"].ToString());
                this.data.ExecuteDataset(sql, queryParameters, data, "T_MEDICAREBALANCE_DETAIL");

                sql = "SELECT * FROM H_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID";
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@BALANCEID", data.Tables["H_BALANCE_RECORD"].Rows[0]["BALANCEID"].ToString());
                this.data.ExecuteDataset(sql, queryParameters, data, "H_BALANCE_DETAIL");

                return data;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
