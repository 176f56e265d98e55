/*
 * Stores and reads medical-insurance unit prices for treatment items, one row per item and fee
 * type in T_ITEMUNITPRICE_SET, and builds per-admission charge reports from them. InsertEntity and
 * UpdateEntity write rows from a DataSet table. InsertAll seeds missing prices from each item's
 * list price, and SelectShowData reads them back for one fee type. FindTimesByInhosID,
 * FindDataByIhosID and GetReporteInfo each run two or four queries into a single DataSet with
 * named tables. Every method goes through the IDataAccess passed to the constructor.
 */
using System;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.LoggingService;
using EntityData.His.Inpatient;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Inpatient
{
    public class ItemUnitpriceSetDAO
    {
        #region Private Fields
        /// <summary>
        /// Shared by every method. Only the IDataAccess constructor sets it.
        /// </summary>
        private IDataAccess data = null;
        /// <summary>
        /// Used only by the catch blocks of InsertEntity and UpdateEntity, which log the message
        /// before rethrowing.
        /// </summary>
        private LogService log=null;
        #endregion

        #region Constructors
        public ItemUnitpriceSetDAO(IDataAccess data)
        {
            this.data = data;
            // The logger is created under the "Register" name, so messages from this class go to
            // that log.
            log = LogService.Createinstance("Register");
        }
        /// <summary>
        /// Leaves data and log null. Every method here dereferences data, so instances built this
        /// way need the field set by other means before use.
        /// </summary>
        public ItemUnitpriceSetDAO()
        { }
        #endregion

        #region InsertEntity
        /// <summary>
        /// 插入医保诊疗项目价格对照对象实例
        /// </summary>
        /// <param name="entityData">ItemUnitpriceSetData类型DataSet</param>
        public void InsertEntity(DataSet entityData)
        {

            try
            {
                // One SqlStruct is built and reused for every row. Each ParamField pairs a SQL
                // parameter name with the DataRow column it is read from.
                SqlStruct sql = new SqlStruct();
                string strSqlText = "insert into T_ITEMUNITPRICE_SET(ITEMID,FEETYPEID,MEDICAREUNITPRICE) values (@ITEMID,@FEETYPEID,@MEDICAREUNITPRICE)";
                ParamField[] paramField = new Sylatro.Data.ParamField[3];
                paramField[0] = new ParamField("@ITEMID", "ITEMID");
                paramField[1] = new ParamField("@FEETYPEID", "FEETYPEID");
                paramField[2] = new ParamField("@MEDICAREUNITPRICE", "MEDICAREUNITPRICE");
                sql.SqlString = strSqlText;
                sql.ParamFields = paramField;
                // Rows are read from the table named T_ITEMUNITPRICE_SET. If the DataSet has no
                // such table, the null table fails here and is rewrapped below. An empty table
                // sends no statements.
                foreach (DataRow rdr in entityData.Tables["T_ITEMUNITPRICE_SET"].Rows)
                {
                    // There is one statement per row. If row 3 of 5 fails, rows 1 and 2 have
                    // already been sent to the database before the exception is wrapped.
                    data.ExecuteNonQuery(rdr, sql);
                }
            }
            catch (Exception ex)
            {
                log.Info(ex.Message);
                // The exception is wrapped as a LogonException with the original as its inner
                // exception, whatever the failure was.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region UpdateEntity
        /// <summary>
        /// 更新医保诊疗项目价格对照对象实例
        /// </summary>
        /// <param name="entityData">ItemUnitpriceSetData类型DataSet</param>
        public void UpdateEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sql = new SqlStruct();
                // ITEMID plus FEETYPEID identify the row, and only the price changes. A DataRow
                // with no matching row updates nothing, and the ignored result means no error is
                // raised.
                string strSqlText = "update T_ITEMUNITPRICE_SET set MEDICAREUNITPRICE=@MEDICAREUNITPRICE where ITEMID=@ITEMID and FEETYPEID=@FEETYPEID";
                ParamField[] paramField = new Sylatro.Data.ParamField[3];
                paramField[0] = new ParamField("@ITEMID", "ITEMID");
                paramField[1] = new ParamField("@FEETYPEID", "FEETYPEID");
                paramField[2] = new ParamField("@MEDICAREUNITPRICE", "MEDICAREUNITPRICE");
                sql.SqlString = strSqlText;
                sql.ParamFields = paramField;
                foreach (DataRow rdr in entityData.Tables["T_ITEMUNITPRICE_SET"].Rows)
                {
                    data.ExecuteNonQuery(rdr, sql);
                }
            }
            catch (Exception ex)
            {
                log.Info(ex.Message);
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Fun
        public DataSet FindItemInfo()
        {
            // The joins are inner joins, so a price row appears only if its item exists in
            // D_SUMMARY_INFO and its fee type exists in S_CHARGE_KIND.
            string strSqlText = "select a.CHARGEITEM,b.MEDICAREUNITPRICE,b.ITEMID,b.FEETYPEID,c.CHARGEKIND from D_SUMMARY_INFO a,T_ITEMUNITPRICE_SET b,S_CHARGE_KIND c where a.ITEMID=b.ITEMID and c.CHARGEKINDID=b.FEETYPEID";
            DataSet ds = new DataSet();
            data.ExecuteDataset(strSqlText, ds);
            return ds;
               
        }
        public DataSet GetReporteInfo(string INHOSID, int INHOSTIMES,DateTime startetime,DateTime endtime,string CHARGEKINDID)
        {
            // FEETYPEID=@CHARGEKINDID sits in the ON clause of the price join, so charges with no
            // price for that fee type still appear, with MEDICAREUNITPRICE null. The WHERE test on
            // b.INHOSID drops charge rows that have no matching H_INHOS_RECORD row. OPERATEDATE is
            // filtered as a half-open range, so to cover a whole day pass the next midnight as
            // endtime. Rows are grouped by item, unit price, unit and insurance price. For
            // example, 2 units and 3 units of one item at the same unit price give one row with
            // AMOUNT 5.
            string strSqlText = "select f.SUMMARY,f.CHARGEITEM,sum(a.AMOUNT) as AMOUNT,a.UNITPRICE,sum(a.MONEY) as MONEY,f.UNIT,d.MEDICAREUNITPRICE from  H_INHOSCHARGE_DETAIL a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join H_BALANCE_RECORD h on a.INHOSID=h.INHOSID and a.CURRENTINHOSMARK=h.CURRENTINHOSMARK left join T_OFFICE c on b.ENTERHOSOFFICEID=c.OFFICEID left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_ITEMUNITPRICE_SET d on a.ITEMID = d.ITEMID and d.FEETYPEID=@CHARGEKINDID left join S_CHARGE_KIND e on e.CHARGEKINDID=d.FEETYPEID left join T_PATIENT_INFO g on b.DIAGNOSEID=g.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价 and a.OPERATEDATE>=@STARTTIME and a.OPERATEDATE<@ENDTIME  group by f.SUMMARY,f.CHARGEITEM,a.UNITPRICE,f.UNIT,d.MEDICAREUNITPRICE";
            DataSet ds =new DataSet ();
            QueryParameterCollection parameters = new QueryParameterCollection(6);
            parameters.Add("@INHOSID",INHOSID);
            parameters.Add("@INHOSTIMES",INHOSTIMES);
            // The charge queries exclude rows whose accountstype equals this literal. The drug
            // queries have no such filter.
            parameters.Add("@划价","划价");
            parameters.Add("@STARTTIME",startetime);
            parameters.Add("@ENDTIME",endtime);
            parameters.Add("@CHARGEKINDID",CHARGEKINDID);
            // Results go into the tables Chargeinfo, Medicineinfo, Chargeinfo1 and Medicineinfo1
            // of one DataSet. Callers look them up by those names.
            data.ExecuteDataset(strSqlText, parameters, ds,"Chargeinfo");

            string strSqlText2 = "select h.LEECHDOMCLASS,i.TRADENAME,sum(a.AMOUNT) as AMOUNT,a.UNITPRICE,sum(a.MONEY) as MONEY,i.UNIT,d.MEDICAREUNITPRICE from  h_inhosleechdom_record a left join H_INHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join T_CODEX_DETAIL i on i.LEECHDOMDETAILNO=a.LEECHDOMNO left join T_CODEX h on i.LEECHDOMNO=h.LEECHDOMNO  left join T_LEECHDOMUNITPRICE_SET d on a.LEECHDOMNO = d.LEECHDOMNO and d.FEETYPEID=@CHARGEKINDID  left join S_CHARGE_KIND e on e.CHARGEKINDID=d.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES and a.OPERATEDATE>=@STARTTIME and a.OPERATEDATE<@ENDTIME  group by h.LEECHDOMCLASS,i.TRADENAME,a.UNITPRICE,i.UNIT,d.MEDICAREUNITPRICE";
            // A new collection is built for each query because each statement has its own
            // parameter set. This one has five, with no accountstype literal.
            parameters = new QueryParameterCollection(5);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            parameters.Add("@STARTTIME", startetime);
            parameters.Add("@ENDTIME", endtime);
            parameters.Add("@CHARGEKINDID", CHARGEKINDID);
           
            data.ExecuteDataset(strSqlText2, parameters, ds, "Medicineinfo");

            // Same shape as the first query, but it reads the H_LEAVEHOSCHARGE_DETAIL and
            // H_LEAVEHOS_RECORD tables.
            string strSqlText3 = "select f.SUMMARY,f.CHARGEITEM,sum(a.AMOUNT) as AMOUNT,a.UNITPRICE,sum(a.MONEY) as MONEY,f.UNIT,d.MEDICAREUNITPRICE from  H_LEAVEHOSCHARGE_DETAIL a left join H_LEAVEHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join H_BALANCE_RECORD h on a.INHOSID=h.INHOSID and a.CURRENTINHOSMARK=h.CURRENTINHOSMARK left join T_OFFICE c on b.ENTERHOSOFFICEID=c.OFFICEID left join D_SUMMARY_INFO f on f.ITEMID=a.ITEMID left join T_ITEMUNITPRICE_SET d on a.ITEMID = d.ITEMID  and d.FEETYPEID=@CHARGEKINDID left join S_CHARGE_KIND e on e.CHARGEKINDID=d.FEETYPEID left join T_PATIENT_INFO g on b.DIAGNOSEID=g.DIAGNOSEID where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and accountstype<>@划价 and a.OPERATEDATE>=@STARTTIME and a.OPERATEDATE<@ENDTIME  group by f.SUMMARY,f.CHARGEITEM,a.UNITPRICE,f.UNIT,d.MEDICAREUNITPRICE";
            parameters = new QueryParameterCollection(6);
            parameters.Add("@INHOSID",INHOSID);
            parameters.Add("@INHOSTIMES",INHOSTIMES);
            parameters.Add("@划价","划价");
            parameters.Add("@STARTTIME",startetime);
            parameters.Add("@ENDTIME",endtime);
            parameters.Add("@CHARGEKINDID",CHARGEKINDID);
           
            data.ExecuteDataset(strSqlText3, parameters, ds,"Chargeinfo1");
            string strSqlText4 = "select h.LEECHDOMCLASS,i.TRADENAME,sum(a.AMOUNT) as AMOUNT,a.UNITPRICE,sum(a.MONEY) as MONEY,i.UNIT,d.MEDICAREUNITPRICE from  H_LEAVEHOSLEECHDOM_RECORD a left join H_LEAVEHOS_RECORD b on a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK left join T_CODEX_DETAIL i on i.LEECHDOMDETAILNO=a.LEECHDOMNO left join T_CODEX h on i.LEECHDOMNO=h.LEECHDOMNO  left join T_LEECHDOMUNITPRICE_SET d on a.LEECHDOMNO = d.LEECHDOMNO and d.FEETYPEID=@CHARGEKINDID left join S_CHARGE_KIND e on e.CHARGEKINDID=d.FEETYPEID where b.INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES and a.OPERATEDATE>=@STARTTIME and a.OPERATEDATE<@ENDTIME  group by h.LEECHDOMCLASS,i.TRADENAME,a.UNITPRICE,i.UNIT,d.MEDICAREUNITPRICE";
            parameters = new QueryParameterCollection(5);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            parameters.Add("@STARTTIME", startetime);
            parameters.Add("@ENDTIME", endtime);
            parameters.Add("@CHARGEKINDID",  CHARGEKINDID);
           
            data.ExecuteDataset(strSqlText4, parameters, ds,"Medicineinfo1");
            return ds;
        }

        public DataSet FindTimesByInhosID(string INHOSID)
        {
            // Distinct INHOSTIMES values come from both record tables. They land in the separate
            // tables inhos and outhos, and any merging is left to the caller.
            string strSqlText = "select distinct(INHOSTIMES) from H_INHOS_RECORD where INHOSID=@INHOSID";
            DataSet ds = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@INHOSID", INHOSID);
            data.ExecuteDataset(strSqlText, parameters, ds, "inhos");
            string strSqlText2= "select distinct(INHOSTIMES) from H_LEAVEHOS_RECORD where INHOSID=@INHOSID";
          
            parameters = new QueryParameterCollection(1);
            parameters.Add("@INHOSID", INHOSID);
            data.ExecuteDataset(strSqlText2, parameters, ds, "outhos");
            return ds;
        }

        public DataSet FindDataByIhosID(string INHOSID, int INHOSTIMES)
        {
             // Inner joins mean a record is returned only when its patient, charge kind and office
             // rows all exist.
             string strSqlText = "select a.TOTALCONSUMEMONEY,a.ENTERHOSDATE,a.OFFICEBEDID,c.PATIENTNAME,d.CHARGEKIND,e.OFFICE from H_INHOS_RECORD a,T_PATIENT_INFO c,S_CHARGE_KIND d, T_OFFICE e where  a.DIAGNOSEID=c.DIAGNOSEID and a.FEETYPEID=d.CHARGEKINDID and a.ENTERHOSOFFICEID=e.OFFICEID and a.INHOSID=@INHOSID and a.INHOSTIMES=@INHOSTIMES";
            DataSet ds = new DataSet();
            QueryParameterCollection parameters= new QueryParameterCollection(2);
            parameters.Add("@INHOSID",INHOSID);
            parameters.Add("@INHOSTIMES",INHOSTIMES);
            data.ExecuteDataset(strSqlText, parameters, ds, "inhosdata");
            // The leave-record version also joins H_BALANCE_RECORD on INHOSID and CURRENTINHOSMARK
            // to add LEAVEHOSDATE and INHOSDAYS. A record without a balance row is therefore not
            // returned.
            string strSqlText2 = "select a.TOTALCONSUMEMONEY,a.ENTERHOSDATE,a.OFFICEBEDID,a.LEAVEHOSDATE,b.INHOSDAYS,c.PATIENTNAME,d.CHARGEKIND,e.OFFICE from H_LEAVEHOS_RECORD a,H_BALANCE_RECORD b,T_PATIENT_INFO c,S_CHARGE_KIND d,T_OFFICE e where  a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK and a.DIAGNOSEID=c.DIAGNOSEID and a.FEETYPEID=d.CHARGEKINDID and a.ENTERHOSOFFICEID=e.OFFICEID and a.INHOSID=@INHOSID and a.INHOSTIMES=@INHOSTIMES";
            parameters = new QueryParameterCollection(2);
            parameters.Add("@INHOSID", INHOSID);
            parameters.Add("@INHOSTIMES", INHOSTIMES);
            data.ExecuteDataset(strSqlText2, parameters, ds, "outhosdata");
            return ds;
        }
        #endregion

        /// <summary>
        /// 添加还没维护的所有诊疗项目
        /// </summary>
        public void InsertAll(string FEETYPEID)
        {
            try
            {
                // This statement inserts, for the given fee type, each D_SUMMARY_INFO item that
                // has no price row yet, starting it at the item's UNITPRICE. A second call with
                // the same fee type inserts nothing. With no column list, the three selected
                // columns map by position onto the table's columns.
                string sqlText = "insert into T_ITEMUNITPRICE_SET  select ITEMID as ITEMID,@FEETYPEID as FEETYPEID,UNITPRICE as MEDICAREUNITPRICE from  D_SUMMARY_INFO where not exists (select ITEMID,FEETYPEID from T_ITEMUNITPRICE_SET where T_ITEMUNITPRICE_SET.ITEMID = D_SUMMARY_INFO.ITEMID and T_ITEMUNITPRICE_SET.FEETYPEID=@FEETYPEID)";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add("@FEETYPEID", FEETYPEID);
                data.ExecuteNonQuery(sqlText, parm);
            }
            catch (Exception e)
            {
                // Unlike InsertEntity and UpdateEntity, this catch only wraps the exception and
                // does not log it.
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet SelectShowData(string FEETYPEID)
        {
            try
            {
                // Only items that already have a price row for this fee type are returned. After
                // InsertAll with the same fee type, every D_SUMMARY_INFO item has one, provided
                // the fee type exists in S_CHARGE_KIND.
                string sqlText = "select D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.SPELLNO,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.CHARGEKINDID,T_ITEMUNITPRICE_SET.MEDICAREUNITPRICE from D_SUMMARY_INFO, T_ITEMUNITPRICE_SET,S_CHARGE_KIND  where D_SUMMARY_INFO.ITEMID=T_ITEMUNITPRICE_SET.ITEMID and T_ITEMUNITPRICE_SET.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID and T_ITEMUNITPRICE_SET.FEETYPEID=@FEETYPEID";
                DataSet ds = new DataSet();
                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add("@FEETYPEID", FEETYPEID);
                data.ExecuteDataset(sqlText, parm, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
