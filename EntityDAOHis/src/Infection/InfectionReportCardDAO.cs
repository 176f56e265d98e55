/*
 * Reads and writes infectious-disease report cards in the IF_INFECTIONREPORTCARD table through the
 * injected IDataAccess object, passing data in and out as DataSets. The write methods take a
 * DataSet whose IF_INFECTIONREPORTCARD table holds the rows to save, and run one parameterized
 * statement per row. The read methods fill a new DataSet, or an InfectionReportCardData, often
 * joined to patient, province, city, operator and user tables, and most of them leave out cards
 * whose STATE is -1. Two methods count cases and deaths per illness over a date range. Every
 * method catches any exception and rethrows it as a LogonException that keeps the original message
 * and inner exception, so callers only need to handle that one type.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Infection;


namespace EntityDAO.His.Infection
{
    /// <summary>
    /// The class keeps no state except the access object, so several calls can go through one
    /// instance in any order. Apart from FindMaxReportID, no method depends on another having been
    /// called first.
    /// </summary>
    public class InfectionReportCardDAO
    {
        /// <summary>
        /// Every query and statement in the class goes through this object, and the class never
        /// replaces it after construction.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// INFECTIONREPORTCARD 的构造函数
        /// </summary>
        /// <param name="IDataAccess data">DataAccess</param>
        public InfectionReportCardDAO(IDataAccess data)
		{
            // The constructor does not check data for null. A null value only shows up on the
            // first method call, where it surfaces as a LogonException wrapping a
            // NullReferenceException, because every call into data sits inside a try block.
            this.data = data;
		}



        /// <summary>
        /// 添加新的纪录 INFECTIONREPORTCARD
        /// </summary>
        /// <param name="entityData">INFECTIONREPORTCARD</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The statement is built once per call and reused for every row. Each ParamField
                // pairs an @ placeholder with the DataRow column of the same name, so the source
                // table must have a column for each of the 33 names. REPORTID is written as given,
                // so the caller must already have assigned it, for example from FindMaxReportID.
                SqlStruct sqlCode = new SqlStruct();
                sqlCode.SqlString = @"INSERT INTO IF_INFECTIONREPORTCARD (REPORTID, REPORTTYPE, INFECTIONTYPE, CARDCODE, CARDTYPE, DIAGNOSEID, FULLAGE, BIRTHDAY, FULLAGEUNIT, UNIT, PHONE, PROVINCEID, CITYID, COUNTY, VILLAGE, HAMLET, GATESIGN, BETAKENBADDATE, DIAGNOSEDATE, DIEDATE, OTHERILLNESS, CORRECTILLNAME, UNTREADREASON, REPORTUNIT, REPORTUNITPHONE, PARENTNAME, OPERATORID, REPORTDATE, REPORTSTATE, MEMO, STATE ,ATTRIBUTE,REPORTDOCTORID) " +
                    " values " +
                    @"(@REPORTID, @REPORTTYPE, @INFECTIONTYPE, @CARDCODE, @CARDTYPE, @DIAGNOSEID, @FULLAGE, @BIRTHDAY, @FULLAGEUNIT, @UNIT, @PHONE, @PROVINCEID, @CITYID, @COUNTY, @VILLAGE, @HAMLET, @GATESIGN, @BETAKENBADDATE, @DIAGNOSEDATE, @DIEDATE, @OTHERILLNESS, @CORRECTILLNAME, @UNTREADREASON, @REPORTUNIT, @REPORTUNITPHONE, @PARENTNAME, @OPERATORID, @REPORTDATE, @REPORTSTATE, @MEMO, @STATE,@ATTRIBUTE,@REPORTDOCTORID)";
                // 参数区
                sqlCode.ParamFields = new ParamField[]{
                       new ParamField("@REPORTTYPE","REPORTTYPE")
                       ,new ParamField("@INFECTIONTYPE","INFECTIONTYPE")
                       ,new ParamField("@CARDCODE","CARDCODE")
                       ,new ParamField("@CARDTYPE","CARDTYPE")
                       ,new ParamField("@DIAGNOSEID","DIAGNOSEID")
                       ,new ParamField("@FULLAGE","FULLAGE")
                       ,new ParamField("@BIRTHDAY","BIRTHDAY")
                       ,new ParamField("@FULLAGEUNIT","FULLAGEUNIT")
                       ,new ParamField("@UNIT","UNIT")
                       ,new ParamField("@PHONE","PHONE")
                       ,new ParamField("@PROVINCEID","PROVINCEID")
                       ,new ParamField("@CITYID","CITYID")
                       ,new ParamField("@COUNTY","COUNTY")
                       ,new ParamField("@VILLAGE","VILLAGE")
                       ,new ParamField("@HAMLET","HAMLET")
                       ,new ParamField("@GATESIGN","GATESIGN")
                       ,new ParamField("@BETAKENBADDATE","BETAKENBADDATE")
                       ,new ParamField("@DIAGNOSEDATE","DIAGNOSEDATE")
                       ,new ParamField("@DIEDATE","DIEDATE")
                       ,new ParamField("@OTHERILLNESS","OTHERILLNESS")
                       ,new ParamField("@CORRECTILLNAME","CORRECTILLNAME")
                       ,new ParamField("@UNTREADREASON","UNTREADREASON")
                       ,new ParamField("@REPORTUNIT","REPORTUNIT")
                       ,new ParamField("@REPORTUNITPHONE","REPORTUNITPHONE")
                       ,new ParamField("@PARENTNAME","PARENTNAME")
                       ,new ParamField("@OPERATORID","OPERATORID")
                       ,new ParamField("@REPORTDATE","REPORTDATE")
                       ,new ParamField("@REPORTSTATE","REPORTSTATE")
                       ,new ParamField("@MEMO","MEMO")
                       ,new ParamField("@STATE","STATE")
                       ,new ParamField("@ATTRIBUTE","ATTRIBUTE")
                       ,new ParamField("@REPORTDOCTORID","REPORTDOCTORID")
                       ,new ParamField("@REPORTID","REPORTID")
                        };
                // The string indexer returns null when the DataSet has no table with this name,
                // and the foreach then throws a NullReferenceException, which is wrapped below. An
                // empty table runs no statement.
                foreach (DataRow dr in entityData.Tables["IF_INFECTIONREPORTCARD"].Rows)
                {

                    // Each row goes to the database in its own call, and this method opens no
                    // transaction of its own. If the third row fails, the first two have already
                    // been sent before the exception propagates.
                    data.ExecuteNonQuery(dr, sqlCode);
                }
            }
            catch (Exception he)
            {
                // Any failure, including a bad table name or a database error, is rethrown as
                // LogonException with he as the inner exception. Callers can unwrap it to find the
                // real cause.
                throw new LogonException(he.Message, he);
            }

        }


        /// <summary>
        /// 更新  INFECTIONREPORTCARD
        /// </summary>
        /// <param name="DataSet entityData">INFECTIONREPORTCARD</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlCode = new SqlStruct();
                // Every column except REPORTID is overwritten from the row, and REPORTID is used
                // only in the WHERE clause to find the card. A row whose REPORTID matches no card
                // updates nothing, and no error is raised here.
                sqlCode.SqlString = "UPDATE IF_INFECTIONREPORTCARD " +
                    " SET REPORTTYPE=@REPORTTYPE,INFECTIONTYPE=@INFECTIONTYPE,CARDCODE=@CARDCODE,CARDTYPE=@CARDTYPE, " +
                    " DIAGNOSEID=@DIAGNOSEID,FULLAGE=@FULLAGE,BIRTHDAY=@BIRTHDAY,FULLAGEUNIT=@FULLAGEUNIT,UNIT=@UNIT, " +
                    " PHONE=@PHONE,PROVINCEID=@PROVINCEID,CITYID=@CITYID, COUNTY=@COUNTY,VILLAGE=@VILLAGE,HAMLET=@HAMLET,GATESIGN=@GATESIGN,BETAKENBADDATE=@BETAKENBADDATE, " +
                    " DIAGNOSEDATE=@DIAGNOSEDATE,DIEDATE=@DIEDATE,OTHERILLNESS=@OTHERILLNESS,CORRECTILLNAME=@CORRECTILLNAME, " +
                    " UNTREADREASON=@UNTREADREASON,REPORTUNIT=@REPORTUNIT,REPORTUNITPHONE=@REPORTUNITPHONE,PARENTNAME=@PARENTNAME,OPERATORID=@OPERATORID,REPORTDATE=@REPORTDATE,REPORTSTATE=@REPORTSTATE, " +
                    " MEMO=@MEMO,STATE=@STATE,ATTRIBUTE=@ATTRIBUTE,REPORTDOCTORID=@REPORTDOCTORID where  REPORTID=@REPORTID ";
                // The parameter list matches the insert list, so each row must carry every column.
                sqlCode.ParamFields = new ParamField[]{  
                        new ParamField("@REPORTTYPE","REPORTTYPE")
                       ,new ParamField("@INFECTIONTYPE","INFECTIONTYPE")
                       ,new ParamField("@CARDCODE","CARDCODE")
                       ,new ParamField("@CARDTYPE","CARDTYPE")
                       ,new ParamField("@DIAGNOSEID","DIAGNOSEID")
                       ,new ParamField("@FULLAGE","FULLAGE")
                       ,new ParamField("@BIRTHDAY","BIRTHDAY")
                       ,new ParamField("@FULLAGEUNIT","FULLAGEUNIT")
                       ,new ParamField("@UNIT","UNIT")
                       ,new ParamField("@PHONE","PHONE")
                       ,new ParamField("@PROVINCEID","PROVINCEID")
                       ,new ParamField("@CITYID","CITYID")
                       ,new ParamField("@COUNTY","COUNTY")
                       ,new ParamField("@VILLAGE","VILLAGE")
                       ,new ParamField("@HAMLET","HAMLET")
                       ,new ParamField("@GATESIGN","GATESIGN")
                       ,new ParamField("@BETAKENBADDATE","BETAKENBADDATE")
                       ,new ParamField("@DIAGNOSEDATE","DIAGNOSEDATE")
                       ,new ParamField("@DIEDATE","DIEDATE")
                       ,new ParamField("@OTHERILLNESS","OTHERILLNESS")
                       ,new ParamField("@CORRECTILLNAME","CORRECTILLNAME")
                       ,new ParamField("@UNTREADREASON","UNTREADREASON")
                       ,new ParamField("@REPORTUNIT","REPORTUNIT")
                       ,new ParamField("@REPORTUNITPHONE","REPORTUNITPHONE")
                       ,new ParamField("@PARENTNAME","PARENTNAME")
                       ,new ParamField("@OPERATORID","OPERATORID")
                       ,new ParamField("@REPORTDATE","REPORTDATE")
                       ,new ParamField("@REPORTSTATE","REPORTSTATE")
                       ,new ParamField("@MEMO","MEMO")
                       ,new ParamField("@STATE","STATE")
                       ,new ParamField("@ATTRIBUTE","ATTRIBUTE")
                       ,new ParamField("@REPORTDOCTORID","REPORTDOCTORID")
                       ,new ParamField("@REPORTID","REPORTID")
                        
                        };

                // Rows are updated one by one in table order, and an empty table updates nothing.
                foreach (DataRow dr in entityData.Tables["IF_INFECTIONREPORTCARD"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlCode);
                }
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }

        }

        /// <summary>
        /// 删除  INFECTIONREPORTCARD
        /// </summary>
        /// <param name="DataSet entityData"> INFECTIONREPORTCARD</param>

        public void deleteEntity(DataSet entityData)
        {

            try
            {

                SqlStruct sqlCode = new SqlStruct();
                // Only the REPORTID column of each row is read. The card is physically removed,
                // not marked with STATE -1, so it disappears from every finder, including
                // FindByPrimaryKey.
                sqlCode.SqlString = "DELETE FROM IF_INFECTIONREPORTCARD  " +
                    " where REPORTID=@REPORTID  ";
                sqlCode.ParamFields = new ParamField[]{  
                        new ParamField("@REPORTID","REPORTID")};

                // Each row is deleted in its own call, the same way as in insertEntity, so rows
                // before a failing one have already been sent.
                foreach (DataRow dr in entityData.Tables["IF_INFECTIONREPORTCARD"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlCode);
                }
            }

            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }

        }

       

        /// <summary>
        /// 按照主键查询 INFECTIONREPORTCARD
        /// </summary>
        /// <param name="KeyValue">整型数：REPORTID</param>
        /// <returns>INFECTIONREPORTCARD</returns>


        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {

                string strSql = string.Empty;
                QueryParameterCollection paramCodes;
                DataSet ds = new DataSet();
                // STATE is not filtered here, so a card marked -1 is still returned, unlike in
                // FindAll or FindEvery. The result is a plain DataSet with a single table named
                // IF_INFECTIONREPORTCARD, which is empty when no card matches.
                strSql = "SELECT IF_INFECTIONREPORTCARD.* " +
                    "from IF_INFECTIONREPORTCARD WHERE REPORTID=@REPORTID";
                paramCodes = new QueryParameterCollection(1);
                // Only the first element of the list is used, and any further elements are
                // ignored. An empty list throws ArgumentOutOfRangeException and a null list throws
                // NullReferenceException, both wrapped as LogonException.
                paramCodes.Add("@REPORTID", KeyValue[0]);
                data.ExecuteDataset(strSql, paramCodes, ds, "IF_INFECTIONREPORTCARD");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 按照主键查询 INFECTIONREPORTCARD
        /// </summary>
        /// <param name="Object strKeyValue | 整型数：REPORTID">主键值</param>
        /// <returns>INFECTIONREPORTCARD</returns>

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {

                string strSql = string.Empty;
                strSql = "SELECT IF_INFECTIONREPORTCARD.*" +
                    " FROM IF_INFECTIONREPORTCARD " +
                    " WHERE " +
                    " REPORTID=@REPORTID";


                QueryParameterCollection paramCodes = new QueryParameterCollection(1);

                // The key is passed through as an object without conversion. This overload gives
                // the same result as the ArrayList one, but the caller does not have to build a
                // list.
                paramCodes.Add("@REPORTID", strKeyValue);

                DataSet Ods = new DataSet();
                data.ExecuteDataset(strSql, paramCodes, Ods, "IF_INFECTIONREPORTCARD");
                return Ods;

            }

            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }

        }

        /// <summary>
        /// 返回所有记录 
        /// </summary>
        /// <returns>DataSet IF_INFECTIONREPORTCARD</returns>

        public DataSet FindAll()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Cards with STATE -1 are left out, and all other STATE values are returned with
                // no joins.
                strSql = "SELECT IF_INFECTIONREPORTCARD.*  from IF_INFECTIONREPORTCARD where STATE != -1";
                data.ExecuteDataset(strSql, ds, "IF_INFECTIONREPORTCARD");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 通过主键删除 INFECTIONREPORTCARD
        /// </summary>
        /// <param name="strKeyValue">INFECTIONREPORTCARD主键值</param>

        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            try
            {

                string strSql = string.Empty;
                // This deletes the card with the given key straight away, without needing a
                // DataSet. Deleting a key that does not exist affects no row and raises no error
                // here.
                strSql = "Delete FROM IF_INFECTIONREPORTCARD " +
                    " WHERE " +
                    " REPORTID=@REPORTID";


                QueryParameterCollection paramCodes = new QueryParameterCollection(1);

                paramCodes.Add("@REPORTID", strKeyValue);

                data.ExecuteNonQuery(strSql, paramCodes);

            }

            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }

        }

        /// <summary>
        /// 返回上报卡的最大ID 
        /// </summary>
        /// <returns>最大REPORTID，无记录时为1</returns>

        public int FindMaxReportID()
        {
            try
            {
                int result;
                string strSql = string.Empty;
                // On an empty table MAX returns NULL, which arrives here as DBNull.Value, so the
                // method returns 1. Otherwise it returns the current highest REPORTID, for example
                // 57, so a caller that wants a new key must add one itself. Cards with STATE -1
                // are included in the maximum.
                strSql = "SELECT MAX(REPORTID) FROM IF_INFECTIONREPORTCARD";
                if (data.ExecuteScalar(strSql) == DBNull.Value)
                {
                    result = 1;
                }
                else
                {
                    // Reaching this line runs the query a second time, and only the value from
                    // this second run is converted and returned.
                    result = System.Convert.ToInt32(data.ExecuteScalar(strSql));
                }

                return result;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 返回所有记录 
        /// </summary>
        /// <returns>DataSet IF_INFECTIONREPORTCARD</returns>

        public DataSet FindAllReports()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // This uses the same SQL and table name as FindAll, so both methods return the
                // same rows.
                strSql = "SELECT IF_INFECTIONREPORTCARD.*  from IF_INFECTIONREPORTCARD where STATE != -1";
                data.ExecuteDataset(strSql, ds, "IF_INFECTIONREPORTCARD");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// This overload takes an int and filters on STATE, while the string overload below filters
        /// on DIAGNOSEID, so the argument type decides which one runs.
        /// </summary>
        public DataSet FindAllReportCards(int sign)
        {
            try
            {
                string strSql = string.Empty;
                InfectionReportCardData ds = new InfectionReportCardData();
                // The joins are inner joins written in the WHERE clause, so a card with no
                // matching patient, province, city, operator or user row is left out of the
                // result. Because STATE must both differ from -1 and equal @sign, passing sign -1
                // always returns an empty table. The rows are sorted by REPORTID.
                strSql = "SELECT IF_INFECTIONREPORTCARD.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.SEX,  "
                    + " T_PROVINCE.PROVINCE,T_CITY.CITY,T_OPERATOR.OPERATORNAME,T_USERS.USERNAME " 
                        + " FROM " 
                            + " IF_INFECTIONREPORTCARD,T_PATIENT_INFO,T_PROVINCE,T_CITY,T_OPERATOR,T_USERS "
                            + " where " 
                            + " T_PATIENT_INFO.DIAGNOSEID = IF_INFECTIONREPORTCARD.DIAGNOSEID and T_PROVINCE.PROVINCEID = IF_INFECTIONREPORTCARD.PROVINCEID "
                            + " and T_CITY.CITYID = IF_INFECTIONREPORTCARD.CITYID and T_OPERATOR.OPERATORID = IF_INFECTIONREPORTCARD.OPERATORID "
                            + " and T_USERS.USERID = IF_INFECTIONREPORTCARD.REPORTDOCTORID and IF_INFECTIONREPORTCARD.STATE != -1 and IF_INFECTIONREPORTCARD.STATE = @sign ORDER BY IF_INFECTIONREPORTCARD.REPORTID";
                QueryParameterCollection para = new QueryParameterCollection(1);
                para.Add("@sign", sign);
                data.ExecuteDataset(strSql, para, ds, "IF_INFECTIONREPORTCARD");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// Loads one card and its related rows as five separate queries into one DataSet, each
        /// filling its own named table. If a later query fails, the exception is wrapped and the
        /// DataSet built so far is not returned.
        /// </summary>
        public DataSet FindEvery(string rid)
        {
            DataSet ds = new DataSet();

            try
            {
                string strSql = string.Empty;
                QueryParameterCollection para = new QueryParameterCollection(1);

                // The first two queries exclude cards with STATE -1 and join on DIAGNOSEID, so for
                // such a card both tables come back empty. The rid string is passed as given for
                // REPORTID.
                strSql = "SELECT IF_INFECTIONREPORTCARD.*,T_PATIENT_INFO.SEX,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.IDENTITYCARD " +
                           " FROM IF_INFECTIONREPORTCARD,T_PATIENT_INFO  " +
                           "where T_PATIENT_INFO.DIAGNOSEID = IF_INFECTIONREPORTCARD.DIAGNOSEID " +
                           " and IF_INFECTIONREPORTCARD.REPORTID = @REPORTID and STATE != -1";
                para.Add("@REPORTID", rid);
                data.ExecuteDataset(strSql, para, ds, "IF_INFECTIONREPORTCARD");
                // The same parameter collection is reused for every query, so it is cleared and
                // @REPORTID is added again each time. Without the Clear, a second parameter with
                // the same name would be added.
                para.Clear();

                strSql = "SELECT T_PATIENT_INFO.*  " +
                           " FROM IF_INFECTIONREPORTCARD,T_PATIENT_INFO  " +
                           "where T_PATIENT_INFO.DIAGNOSEID = IF_INFECTIONREPORTCARD.DIAGNOSEID " +
                           " and IF_INFECTIONREPORTCARD.REPORTID = @REPORTID and STATE != -1";
                para.Add("@REPORTID", rid);
                data.ExecuteDataset(strSql, para, ds, "T_PATIENT_INFO");
                para.Clear();

                // The province, city and user queries do not check STATE, so they can return rows
                // for a card that the first two queries skipped.
                strSql = "SELECT T_PROVINCE.* " +
                          "FROM T_PROVINCE,IF_INFECTIONREPORTCARD " +
                          " where T_PROVINCE.PROVINCEID = IF_INFECTIONREPORTCARD.PROVINCEID and IF_INFECTIONREPORTCARD.REPORTID = @REPORTID";
                para.Add("@REPORTID", rid);
                data.ExecuteDataset(strSql, para, ds, "T_PROVINCE");
                para.Clear();

                strSql = "SELECT T_CITY.* " +
                         "FROM T_CITY,IF_INFECTIONREPORTCARD " +
                         "where IF_INFECTIONREPORTCARD.CITYID = T_CITY.CITYID " +
                         " and IF_INFECTIONREPORTCARD.REPORTID = @REPORTID";
                para.Add("@REPORTID", rid);
                data.ExecuteDataset(strSql, para, ds, "T_CITY");
                para.Clear();

                strSql = "SELECT T_USERS.*" +
                       " FROM T_USERS,IF_INFECTIONREPORTCARD" +
                       " where T_USERS.USERID = IF_INFECTIONREPORTCARD.REPORTDOCTORID" +
                       " and IF_INFECTIONREPORTCARD.REPORTID = @REPORTID";
                para.Add("@REPORTID", rid);
                data.ExecuteDataset(strSql, para, ds, "T_USERS");
                para.Clear();

                // The result holds five tables, IF_INFECTIONREPORTCARD, T_PATIENT_INFO,
                // T_PROVINCE, T_CITY and T_USERS, and each one is empty when nothing matched.
                return ds;
            }

            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 传染病报告卡月报表
        /// </summary>
        /// <param name="type">传染病的类型：甲类1、乙类2、丙类3 </param>
        /// <returns>DataSet IF_INFECTIONREPORTCARD</returns>

        public DataSet FindReportByInfectionType(int type, string beginTime, string endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // The query returns one row per illness in IF_INFECTIOUSILL with two counts.
                // FABING counts IF_SUFFERILL rows with PARTICIPANTSTAT 1 whose card has no
                // DIEDATE, and SIWANG counts the same rows whose card has a DIEDATE. Both counts
                // only take cards whose BETAKENBADDATE is on or after @BeginTime and strictly
                // before @EndTime, so a card dated exactly at endTime is left out. Card STATE is
                // not checked.
                strSql = " SELECT A.ICD_10,A.ILLNAME,"
                    + "(SELECT COUNT(*) FROM IF_SUFFERILL B INNER JOIN IF_INFECTIONREPORTCARD C ON C.REPORTID=B.REPORTID " +
                           "AND B.ILLCODE=A.ILLCODE AND C.DIEDATE IS NULL AND b.PARTICIPANTSTAT=1 " +
                           " and c.BETAKENBADDATE >= @BeginTime and c.BETAKENBADDATE < @EndTime ) AS FABING,"
                    + "(SELECT COUNT(*) FROM IF_SUFFERILL B INNER " +
                           " JOIN IF_INFECTIONREPORTCARD C ON C.REPORTID=B.REPORTID AND B.ILLCODE=A.ILLCODE AND C.DIEDATE IS NOT NULL AND b.PARTICIPANTSTAT=1 " +
                           "  and c.BETAKENBADDATE >= @BeginTime and c.BETAKENBADDATE < @EndTime ) AS SIWANG " +
                           " FROM IF_INFECTIOUSILL A WHERE A.ILLTYPE = @TYPE or @TYPE = -1";
                QueryParameterCollection paraCollection = new QueryParameterCollection(3);
                // A type of -1 makes the WHERE clause true for every illness, so all types are
                // listed. Any other value lists only illnesses with that ILLTYPE, for example 2
                // for class B, and an illness with no cases in range still appears with zero
                // counts.
                paraCollection.Add("@TYPE", type);
                paraCollection.Add("@BeginTime", beginTime);
                paraCollection.Add("@EndTime", endTime);
                // No table name is given here, so the result table gets the data layer's default
                // name rather than IF_INFECTIONREPORTCARD.
                data.ExecuteDataset(strSql, paraCollection, ds);

                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 按疾病编码统计传染病报告卡
        /// </summary>
        /// <param name="illName">疾病编码，'0000000000'表示全部</param>
        /// <param name="reportTime">开始时间</param>
        /// <param name="rTime">结束时间</param>
        /// <returns>DataSet IF_INFECTIONREPORTCARD</returns>

        public DataSet FindReportInfectionByILLName(string illName, DateTime reportTime, DateTime rTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // The counting is the same as in FindReportByInfectionType, but it selects by
                // illness code instead of type, and the range runs from @ReportTime up to, but not
                // including, @EndTime. The times are DateTime parameters here rather than strings.
                strSql = " SELECT A.ICD_10,A.ILLNAME,"
                    + "(SELECT COUNT(*) FROM IF_SUFFERILL B INNER JOIN IF_INFECTIONREPORTCARD C ON C.REPORTID=B.REPORTID " +
                           "AND B.ILLCODE=A.ILLCODE AND C.DIEDATE IS NULL AND b.PARTICIPANTSTAT=1 " +
                           " and c.BETAKENBADDATE >= @ReportTime and c.BETAKENBADDATE < @EndTime ) AS FABING,"
                    + "(SELECT COUNT(*) FROM IF_SUFFERILL B INNER " +
                           " JOIN IF_INFECTIONREPORTCARD C ON C.REPORTID=B.REPORTID AND B.ILLCODE=A.ILLCODE AND C.DIEDATE IS NOT NULL AND b.PARTICIPANTSTAT=1 " +
                           "  and c.BETAKENBADDATE >= @ReportTime and c.BETAKENBADDATE < @EndTime ) AS SIWANG " +

                           " FROM IF_INFECTIOUSILL A WHERE A.ILLCODE=@Code or @Code= '0000000000'";
                QueryParameterCollection paraCollection = new QueryParameterCollection(3);
                paraCollection.Add("@ReportTime", reportTime);
                paraCollection.Add("@EndTime", rTime);
                // When illName is '0000000000', every illness is listed with its counts. Any other
                // code lists at most one illness, or none if no illness has that code.
                paraCollection.Add("@Code", illName);
                data.ExecuteDataset(strSql, paraCollection, ds);

                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }


        /// <summary>
        /// Returns joined card rows with a given STATE and REPORTSTATE whose BETAKENBADDATE falls
        /// in a date range. Its SQL uses the same joins and sort order as FindAllReportCards(int).
        /// </summary>
        public DataSet FindByTimeAndType(string beginTime, string endTime, int type, int sign)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection paras;
                InfectionReportCardData ds = new InfectionReportCardData();
                // Cards missing any joined row drop out, and a sign of -1 yields no rows because
                // of the STATE != -1 test. The date range includes beginTime and excludes endTime.
                strSql = " SELECT IF_INFECTIONREPORTCARD.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.IDENTITYCARD,  "
                    + " T_PATIENT_INFO.SEX,T_PROVINCE.PROVINCE,T_CITY.CITY,T_OPERATOR.OPERATORNAME, "
                    + " T_USERS.USERNAME "
                    + " FROM IF_INFECTIONREPORTCARD,T_PATIENT_INFO,T_PROVINCE,T_CITY,T_OPERATOR,T_USERS " +
                    " WHERE T_PATIENT_INFO.DIAGNOSEID=IF_INFECTIONREPORTCARD.DIAGNOSEID AND T_PROVINCE.PROVINCEID=IF_INFECTIONREPORTCARD.PROVINCEID " +
                    " AND T_CITY.CITYID=IF_INFECTIONREPORTCARD.CITYID AND T_OPERATOR.OPERATORID=IF_INFECTIONREPORTCARD.OPERATORID " +
                    " AND T_USERS.USERID=IF_INFECTIONREPORTCARD.REPORTDOCTORID AND IF_INFECTIONREPORTCARD.STATE !=-1 AND IF_INFECTIONREPORTCARD.STATE= @SIGN "
                    + "and IF_INFECTIONREPORTCARD.BETAKENBADDATE >= @BeginTime and IF_INFECTIONREPORTCARD.BETAKENBADDATE < @EndTime "
                    + "and  (IF_INFECTIONREPORTCARD.REPORTSTATE =@TYPE or @TYPE = -1) "
                    + " ORDER BY IF_INFECTIONREPORTCARD.REPORTID";
                paras = new QueryParameterCollection(4);
                paras.Add("@SIGN", sign);
                // A type of -1 turns off the REPORTSTATE filter, so every report state is
                // returned. Any other value, for example 1, keeps only cards with REPORTSTATE 1.
                paras.Add("@TYPE", type);
                paras.Add("@BeginTime", beginTime);
                paras.Add("@EndTime", endTime);
                data.ExecuteDataset(strSql, paras, ds, "IF_INFECTIONREPORTCARD");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 一个就诊下的多个 报卡
        /// </summary>
        /// <param name="DIAGNOSEID"></param>
        /// <returns></returns>
        public DataSet FindAllReportCards(string _DIAGNOSEID)
        {
            try
            {
                string strSql = string.Empty;
                InfectionReportCardData ds = new InfectionReportCardData();
                // The joins and columns are the same as in the int overload, but the rows are
                // filtered by DIAGNOSEID, so all live cards for one diagnose id come back sorted
                // by REPORTID. An unknown id returns an empty table.
                strSql = "SELECT IF_INFECTIONREPORTCARD.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.SEX,  "
                    + " T_PROVINCE.PROVINCE,T_CITY.CITY,T_OPERATOR.OPERATORNAME,T_USERS.USERNAME "
                    + " FROM "
                    + " IF_INFECTIONREPORTCARD,T_PATIENT_INFO,T_PROVINCE,T_CITY,T_OPERATOR,T_USERS "
                    + " where "
                    + " T_PATIENT_INFO.DIAGNOSEID = IF_INFECTIONREPORTCARD.DIAGNOSEID and T_PROVINCE.PROVINCEID = IF_INFECTIONREPORTCARD.PROVINCEID "
                    + " and T_CITY.CITYID = IF_INFECTIONREPORTCARD.CITYID and T_OPERATOR.OPERATORID = IF_INFECTIONREPORTCARD.OPERATORID "
                    + " and T_USERS.USERID = IF_INFECTIONREPORTCARD.REPORTDOCTORID and IF_INFECTIONREPORTCARD.STATE != -1 and IF_INFECTIONREPORTCARD.DIAGNOSEID = @DIAGNOSEID ORDER BY IF_INFECTIONREPORTCARD.REPORTID";
                QueryParameterCollection para = new QueryParameterCollection(1);
                para.Add("@DIAGNOSEID", _DIAGNOSEID);
                data.ExecuteDataset(strSql, para, ds, "IF_INFECTIONREPORTCARD");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 按病案号查询报卡
        /// </summary>
        /// <param name="InHosID">病案号</param>
        /// <returns></returns>
        public DataSet FindRIDbyInHosID(string InHosID)
        {
            try
            {
                string strSql = string.Empty;
                InfectionReportCardData ds = new InfectionReportCardData();
                // SELECT * returns every column of both joined tables in one row per card. Cards
                // with STATE -1 are left out, and the rows are matched on the patient's
                // CASENUMBER.
                strSql = " SELECT *   " +
                          " FROM IF_INFECTIONREPORTCARD,T_PATIENT_INFO  " +
                          "WHERE T_PATIENT_INFO.DIAGNOSEID = IF_INFECTIONREPORTCARD.DIAGNOSEID " +
                          " AND STATE != -1  AND T_PATIENT_INFO.CASENUMBER=:CASENUMBER ";
                QueryParameterCollection para = new QueryParameterCollection(1);

                para.Add("@CASENUMBER", InHosID);


                // The rows are loaded into the table named T_PATIENT_INFO of the typed DataSet,
                // not IF_INFECTIONREPORTCARD, so callers must read that table.
                data.ExecuteDataset(strSql, para, ds, "T_PATIENT_INFO");
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
    }
}
