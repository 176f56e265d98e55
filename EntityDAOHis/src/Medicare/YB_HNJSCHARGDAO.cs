/*
 * Writes and reads YB_HNJSCHARG rows, each keyed by inpatient id, stay mark, item and detail
 * account and carrying a medicare type id and a fee type id. It also builds the DataSet of invoice
 * data. The write methods take a DataSet and run one parameterised statement per row, where each
 * ParamField names the row column that fills its parameter. GetInvoiceInfo runs six queries into
 * one DataSet, each filling a separately named table. Insert and update failures are logged to the
 * "Register" log service before being rethrown as LogonException.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using SystemFramework.NewCommon;
using EntityDAO.His.Medicare;

namespace EntityDAO.His.Medicare
{
    /// <summary> 
    /// YB_HNJSCHARGDAO
    /// </summary>
    public class YB_HNJSCHARGDAO
    {
        /// <summary>
        /// Used by every method; set only by the constructor that takes it.
        /// </summary>
        private IDataAccess data;
        private LogService log;
        public YB_HNJSCHARGDAO(IDataAccess data)
        {
            this.data = data;
            // Instances built with this constructor write to the log service named "Register".
            log = LogService.Createinstance("Register");
        }
        /// <summary>
        /// Leaves both fields null; every other method reads data, and insert and update also read
        /// log.
        /// </summary>
        public YB_HNJSCHARGDAO()
        { }
        public void InsertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct inserSql = new SqlStruct();
                inserSql.SqlString = "insert into  YB_HNJSCHARG (INHOSID,CURRENTINHOSMARK,ITEMID,FEETYPEID,MEDICARETYPEID,DETAILACCOUNTID) values (@INHOSID,@CURRENTINHOSMARK,@ITEMID,@FEETYPEID,@MEDICARETYPEID,@DETAILACCOUNTID)";
                // Each ParamField pairs a parameter with the DataRow column of the same name, so
                // the table must contain all six columns.
                inserSql.ParamFields = new ParamField[]
		        {
		        new ParamField("@INHOSID","INHOSID"),
                new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                new ParamField("@ITEMID","ITEMID"),
                new ParamField("@FEETYPEID","FEETYPEID"),
                new ParamField("@MEDICARETYPEID","MEDICARETYPEID"),
                new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID")
		        };
                // Only the table named YB_HNJSCHARG is read, and rows are sent one at a time; if a
                // row fails, the loop stops, and this method does not undo the rows already
                // executed.
                foreach (DataRow drow in entityData.Tables["YB_HNJSCHARG"].Rows)
                {
                    data.ExecuteNonQuery(drow, inserSql);
                }
            }
            catch (Exception exception)
            {
                // Only the message text is logged; the full exception travels on as the inner
                // exception of the LogonException.
                log.Info(exception.Message);
                throw new LogonException(exception.Message, exception);
            }
 
        }
        public void UpdateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct insersql = new SqlStruct();
                // Only MEDICARETYPEID is written; the other five columns are matched against the
                // row's values, so a row whose key values match no stored record changes nothing,
                // and no count is returned.
                insersql.SqlString = "update YB_HNJSCHARG set MEDICARETYPEID=@MEDICARETYPEID where INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK and ITEMID=@ITEMID and DETAILACCOUNTID=@DETAILACCOUNTID and FEETYPEID=@FEETYPEID";
                insersql.ParamFields = new ParamField[]
		        {
		        new ParamField("@INHOSID","INHOSID"),
                new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                new ParamField("@ITEMID","ITEMID"),
                new ParamField("@FEETYPEID","FEETYPEID"),
                new ParamField("@MEDICARETYPEID","MEDICARETYPEID"),
                new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID")
		        };
                foreach (DataRow drow in entityData.Tables["YB_HNJSCHARG"].Rows)
                {
                    data.ExecuteNonQuery(drow, insersql);
                }
            }
            catch (Exception exception)
            {
                log.Info(exception.Message);
                throw new LogonException(exception.Message, exception);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct deleteSql = new SqlStruct();
                // Each row deletes every record with its INHOSID and CURRENTINHOSMARK, whatever
                // the item or detail account; a later row with the same pair finds nothing left to
                // delete.
                deleteSql.SqlString = "DELETE from YB_HNJSCHARG WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                deleteSql.ParamFields = new ParamField[]
		        {
		        new ParamField("@INHOSID","INHOSID"),
                new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK")
		        };
                // Unlike insert and update, this reads the DataSet's first table whatever its
                // name, and uses only its INHOSID and CURRENTINHOSMARK columns.
                foreach (DataRow drow in entityData.Tables[0].Rows)
                {
                    data.ExecuteNonQuery(drow, deleteSql);
                }
            }
            catch (Exception exception)
            {
                // Unlike insert and update, nothing is logged before rethrowing.
                throw new LogonException(exception.Message, exception);
            }
        }
        public DataSet SelectEntity(string InhosID ,int CURRENTINHOSMARK)
        {
            try
            {
                // Returns all columns of every record for one inpatient id and stay mark.
                string sql = "select * from YB_HNJSCHARG WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                DataSet resultDs = new DataSet();

                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add("@INHOSID", InhosID);
                qpc.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);

                data.ExecuteDataset(sql, qpc, resultDs);

                return resultDs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // Loads the whole table with no filter or ordering.
                string sql = "select * from YB_HNJSCHARG";
                DataSet resultDs = new DataSet();

                data.ExecuteDataset(sql, resultDs);

                return resultDs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询发票信息
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
        public DataSet GetInvoiceInfo(string INHOSID, int INHOSTIMES)
        {
            //住院费用
            string sql = "select * from  H_INHOSCHARGE_DETAIL a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join YB_HNJSCHARG c on c.INHOSID=a.INHOSID and c.CURRENTINHOSMARK=b.CURRENTINHOSMARK and c.DETAILACCOUNTID=a.DETAILACCOUNTID left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_CHECK_TYPE d on d.CHECKID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID left join T_PATIENT_INFO g on g.DIAGNOSEID=b.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价";
            // There is no try block here, so a failure in any of the six queries reaches the
            // caller unwrapped, and the tables already filled are lost with the unreturned
            // DataSet.
            DataSet resultDs = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection(3);
            qpc.Add("@INHOSID", INHOSID);
            qpc.Add("@INHOSTIMES", INHOSTIMES);
            // The parameter holds the literal 划价, so charge details whose accountstype equals it
            // are left out of both charge tables.
            qpc.Add("@划价", "划价");
            // Chargeinfo holds every joined column of each charge detail for the stay; the left
            // joins keep details that have no YB_HNJSCHARG, check type or charge kind match, with
            // those columns null.
            data.ExecuteDataset(sql, qpc, resultDs, "Chargeinfo");

            // Rows are grouped by check type, charge kind, summary, item, unit and unit price. For
            // example, two details of one item at unit price 5, with amounts 2 and 3 and money 10
            // and 15, become one row with AMOUNT 5 and MONEY 25.
            sql = @"select sum(a.MONEY) as MONEY ,d.CHECKTYPE,f.SUMMARY,f.CHARGEITEM,e.CHARGEKIND,f.UNIT,a.UNITPRICE,sum(a.AMOUNT) as AMOUNT from  H_INHOSCHARGE_DETAIL a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join YB_HNJSCHARG c on c.INHOSID=a.INHOSID and c.CURRENTINHOSMARK=b.CURRENTINHOSMARK and c.DETAILACCOUNTID=a.DETAILACCOUNTID left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_CHECK_TYPE d on d.CHECKID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID left join T_PATIENT_INFO g on g.DIAGNOSEID=b.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价 group by d.CHECKTYPE,e.CHARGEKIND,f.SUMMARY,f.CHARGEITEM,f.UNIT,a.UNITPRICE";
            // Each query gets a fresh parameter collection rather than reusing the previous one.
            qpc = new QueryParameterCollection(3);
            qpc.Add("@INHOSID", INHOSID);
            qpc.Add("@INHOSTIMES", INHOSTIMES);
            qpc.Add("@划价", "划价");
            data.ExecuteDataset(sql, qpc, resultDs, "Chargeinfo1");


            //住院医嘱费用
            sql = @"select sum(a.MONEY) as MONEY,d.MEDICARECLASS,h.LEECHDOMCLASS,i.TRADENAME,i.SPECS,sum(a.AMOUNT) as AMOUNT,a.UNITPRICE from  h_inhosleechdom_record a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join H_INHOSCHARGE_DETAIL f on a.INHOSID=f.INHOSID and a.CURRENTINHOSMARK=f.CURRENTINHOSMARK and a.DETAILACCOUNTID=f.DETAILACCOUNTID left join D_SUMMARY_INFO g on f.ITEMID=g.ITEMID  left join T_CODEX_DETAIL i on i.LEECHDOMDETAILNO=a.LEECHDOMNO left join T_CODEX h on i.LEECHDOMNO=h.LEECHDOMNO  left join YB_HNJSMED c on c.LEECHDOMNO=a.LEECHDOMNO and c.FEETYPEID=b.FEETYPEID and c.DETAILACCOUNTID=a.DETAILACCOUNTID and a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES  group by d.MEDICARECLASS,h.LEECHDOMCLASS,i.TRADENAME,i.SPECS,a.UNITPRICE";
            qpc = new QueryParameterCollection(2);
            qpc.Add("@INHOSID", INHOSID);
            qpc.Add("@INHOSTIMES", INHOSTIMES);
            // Medicineinfo sums medicine records per medicare class, medicine class, trade name,
            // spec and unit price. Unlike the charge queries it has no accountstype filter, and
            // YB_HNJSMED is matched on the stay record's fee type.
            data.ExecuteDataset(sql, qpc, resultDs, "Medicineinfo");
            sql = @"select * from  h_inhosleechdom_record a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join H_INHOSCHARGE_DETAIL f on a.INHOSID=f.INHOSID and a.CURRENTINHOSMARK=f.CURRENTINHOSMARK and a.DETAILACCOUNTID=f.DETAILACCOUNTID left join D_SUMMARY_INFO g on f.ITEMID=g.ITEMID  left join T_CODEX_DETAIL i on i.LEECHDOMDETAILNO=a.LEECHDOMNO left join T_CODEX h on i.LEECHDOMNO=h.LEECHDOMNO  left join YB_HNJSMED c on c.LEECHDOMNO=a.LEECHDOMNO and c.FEETYPEID=b.FEETYPEID and c.DETAILACCOUNTID=a.DETAILACCOUNTID and a.INHOSID=c.INHOSID and a.CURRENTINHOSMARK=c.CURRENTINHOSMARK left join T_MEDICARE_CLASS d on d.MEDICAREID = c.MEDICARETYPEID left join S_CHARGE_KIND e on e.CHARGEKINDID=c.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            qpc = new QueryParameterCollection(2);
            qpc.Add("@INHOSID", INHOSID);
            qpc.Add("@INHOSTIMES", INHOSTIMES);
            // Medicineinfo1 holds the same joined medicine records without grouping.
            data.ExecuteDataset(sql, qpc, resultDs, "Medicineinfo1");


            // UNION ALL keeps duplicates, so a name found in both T_CHECK_TYPE and
            // T_MEDICARE_CLASS appears twice in MEDICARETYPE; this query takes no parameters.
            sql = @"select CHECKTYPE as MEDICARETYPE from T_CHECK_TYPE union all select MEDICARECLASS as MEDICARETYPE from T_MEDICARE_CLASS";
            data.ExecuteDataset(sql, resultDs, "MEDICARETYPE");

            // INHOSTIMES is matched against the audit record's INHOSNUMBER and, through it,
            // CURRENTINHOSMARK, and only balance records with the fixed OPERATETYPE and
            // MIDACCOUNTMARK values shown are kept; with inner joins throughout, PersonInfo is
            // empty unless every table has a match.
            sql = @"SELECT A.MEDICARESAFETYID,A.PATIENTNAME,A.SEX,A.AGE,A.TELEPHONE,A.UNITPOSTCODE,A.MEDICARESAFETYID,A.ADDRESS,A.IDENTITYCARD,A.WORKUNIT,B.INHOSTIMES,B.INHOSID,B.OFFICEBEDID,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.DIAGNOSEID,C.OFFICE,E.PERSONALMONEY,E.TOTALCONSUMEMONEY,D.PERSONTYPE,E.INHOSDAYS,E.LEAVEHOSDATE,E.BALANCEID,F.MEDICARETOTAL,F.MEDICAREINHOSNUMBER,F.INHOSDIAGNOSE,F.DIAGNOSECARDID,F.OUTHOSDIAGNOSE,F.HEALCOMPLEXION,F.C_COMMUNITYNAME,F.C_COMMUNITYNUM,F.C_HOUSEHOLDCARDNUM,F.C_TIMEJOINMEDICARE,F.R_TREATMENT,F.R_RELATIVETEL,F.SINGLEDISEASEID 
 FROM T_PATIENT_INFO A,H_INHOS_RECORD B,T_OFFICE C,T_MEDIPERSON_TYPE D, H_BALANCE_RECORD E,T_MEDICARE_INOUTAUDITING F
 WHERE F.PERSONTYPEID = D.PERSONTYPEID AND F.INHOSID = @INHOSID AND F.INHOSNUMBER = @INHOSTIMES AND F.INHOSID = B.INHOSID AND F.INHOSNUMBER = B.CURRENTINHOSMARK AND F.DIAGNOSEID = A.DIAGNOSEID AND B.INHOSOFFICEID = C.OFFICEID 
 AND E.INHOSID = B.INHOSID AND F.INHOSNUMBER = E.CURRENTINHOSMARK and E.OPERATETYPE = 1 and E.MIDACCOUNTMARK = 0 ";
            qpc = new QueryParameterCollection(2);
            qpc.Add("@INHOSID", INHOSID);
            qpc.Add("@INHOSTIMES", INHOSTIMES);
            data.ExecuteDataset(sql, qpc, resultDs, "PersonInfo");

            // The caller receives one DataSet holding Chargeinfo, Chargeinfo1, Medicineinfo,
            // Medicineinfo1, MEDICARETYPE and PersonInfo.
            return resultDs;
        }
    }
}
