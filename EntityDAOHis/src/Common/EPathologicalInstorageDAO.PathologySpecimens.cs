/*
 * Reads pathology archiving records. Each method builds SQL text with colon-prefixed placeholders,
 * passes it with a QueryParameterCollection to data.ExecuteDataset, and returns the filled DataSet
 * or EPathologicalInstorageData under a fixed table name. Several queries join, with UNION ALL,
 * rows from H_LEAVEHOS_RECORD and rows from H_INHOS_RECORD joined to H_BALANCE_RECORD with
 * OPERATETYPE = 1. That way a stay is found whether it already has a leave record or is still in
 * the in-hospital table with a settlement. Each method builds its own parameters and keeps no
 * state between calls. All methods but one wrap any failure in a LogonException that carries the
 * original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 病理归档数据访问类。
    /// </summary>
    public partial class EPathologicalInstorageDAO:Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// 查询病理归档业务信息
        /// </summary>
        public DataSet QueryComprehensive(DateTime BeginDate,DateTime EndDate,string OFFICE,string INHOSID,bool isInHosID)
        {        
            string sqlCommand="";
            // condition stays empty unless an office filter is wanted; when set, it is spliced
            // into all four SELECTs of the date-range query.
            string condition="";
            DataSet ds = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(4); 
            param.Add(":OFFICE",OFFICE);
            param.Add(":BEGINDATE",BeginDate);
            param.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            param.Add(":INHOSID",INHOSID);
            try
            {
                // isInHosID picks the search mode. False searches by a date range with an optional
                // office. True looks up one INHOSID and applies no date or office limit.
                if(!isInHosID)
                {
                    // An OFFICE value of "0" means all offices: no condition is added and no
                    // :OFFICE parameter is bound.
                    if(OFFICE != "0")
                    {
                        condition = " AND E.OFFICEID=:OFFICE ";
                    }
                    // The collection is rebuilt to hold only the placeholders this SQL text
                    // contains, so :OFFICE is added only when condition references it.
                    param = new QueryParameterCollection(3); 
                    param.Add(":BEGINDATE", BeginDate);
                    // Any time of day on EndDate becomes 23:59:59 of that day, so records from the
                    // last day still pass the <= bound. BeginDate is used as given, so a time part
                    // on it drops earlier records of that first day.
                    param.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    if(OFFICE != "0")
                    {
                        param.Add(":OFFICE", OFFICE);
                    }
                    // Four SELECTs share one column list. Part one: in-hospital stays
                    // (INHOSSTATE=1) whose settlement date is in range. Part two: leave records in
                    // range with an empty or null MARK. Both need no matching
                    // E_PATHOLOGICALFIRSTPAGE row (INHOSTIMES against CURRENTINHOSMARK) and get
                    // status '未回收'. Parts three and four are first pages with status '已回收', dated
                    // by EP.LEAVEHOSDATE or by the settlement date. E is joined to
                    // ENTERHOSOFFICEID in parts one and two but to EP.LEAVEOFFICEID in parts three
                    // and four, so the office filter checks a different office for each status.
                    sqlCommand = " SELECT '未回收' AS STATUS, A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,  D.LEAVEHOSDATE,B.PATIENTNAME,  B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,E.OFFICE AS OUTOFFICE,  A.ENTERHOSDATE  FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E " +
                        " WHERE D.LEAVEHOSDATE>=:BEGINDATE AND D.LEAVEHOSDATE<=:ENDDATE AND A.INHOSSTATE=1 " + condition + " AND D.OPERATETYPE = 1 "+
                        " AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK "+
                        " AND  A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID  "+
                        " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE  "+
                        " WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)  "+
                        " UNION ALL  SELECT '未回收' AS STATUS, A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,  "+
                        " A.LEAVEHOSDATE,B.PATIENTNAME,  "+
                        " B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,E.OFFICE AS OUTOFFICE,  "+
                        " A.ENTERHOSDATE  FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+
                        " WHERE A.LEAVEHOSDATE>=:BEGINDATE AND A.LEAVEHOSDATE<=:ENDDATE  " + condition + " AND A.DIAGNOSEID=B.DIAGNOSEID  "+
                        " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID   "+
                        " AND (A.MARK='' OR A.MARK IS NULL)  "+
                        " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE  "+
                        " WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " UNION ALL  SELECT '已回收' AS STATUS, EP.INHOSID,EP.CURRENTINHOSMARK,EP.CASEID,EP.CURRENTINHOSMARK AS INHOSTIMES,EP.ADDRESS,EP.LEAVEHOSDATE,  "+
                        " T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,  "+
                        " EP.LEAVEOFFICE AS OUTOFFICE,EP.ENTERHOSDATE  FROM H_LEAVEHOS_RECORD "+
                        " H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T ,T_OFFICE E  "+
                        " WHERE EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE " + condition +
                        " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES "+
                        " AND H.DIAGNOSEID = T.DIAGNOSEID AND EP.LEAVEOFFICEID=E.OFFICEID  "+
                        " AND (H.MARK<>'中途结转' OR H.MARK IS NULL)  "+
                        " UNION ALL "+
                        " SELECT '已回收' AS STATUS, EP.INHOSID,EP.CURRENTINHOSMARK,EP.CASEID,EP.CURRENTINHOSMARK AS INHOSTIMES,EP.ADDRESS,EP.LEAVEHOSDATE,  "+
                        " T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,  "+
                        " EP.LEAVEOFFICE AS OUTOFFICE,EP.ENTERHOSDATE  FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T ,T_OFFICE E  "+
                        " WHERE  EP.INHOSID = HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES  "+
                        " AND HIR.INHOSID=HBR.INHOSID AND HIR.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK "+
                        " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND EP.LEAVEOFFICEID=E.OFFICEID  "+
                        " AND HBR.OPERATETYPE = 1 AND HBR.LEAVEHOSDATE >= :BEGINDATE AND HBR.LEAVEHOSDATE <= :ENDDATE " + condition;



                }
                else
                {
                    // Only :INHOSID is bound here, because this SQL text has no date or office
                    // placeholder.
                    param = new QueryParameterCollection(1); 
                    param.Add(":INHOSID",INHOSID);
                    // Same four-part union and status labels as the date-range query, but each
                    // part filters on the given INHOSID instead of dates. Every stay of that
                    // INHOSID in any period comes back, and UNION ALL keeps rows that more than
                    // one part yields.
                    sqlCommand = " SELECT '未回收' AS STATUS, A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,  D.LEAVEHOSDATE,B.PATIENTNAME,  B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,E.OFFICE AS OUTOFFICE,  A.ENTERHOSDATE  FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E " +
                        " WHERE A.INHOSID=:INHOSID AND A.INHOSSTATE=1  AND D.OPERATETYPE = 1 "+
                        " AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK "+
                        " AND  A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID  "+
                        " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE  "+
                        " WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)  "+
                        " UNION ALL  SELECT '未回收' AS STATUS, A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,  "+
                        " A.LEAVEHOSDATE,B.PATIENTNAME,  "+
                        " B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,E.OFFICE AS OUTOFFICE,  "+
                        " A.ENTERHOSDATE  FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E "+
                        " WHERE A.INHOSID=:INHOSID AND  A.DIAGNOSEID=B.DIAGNOSEID  "+
                        " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID   "+
                        " AND (A.MARK='' OR A.MARK IS NULL)  "+
                        " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE  "+
                        " WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " UNION ALL  SELECT '已回收' AS STATUS, EP.INHOSID,EP.CURRENTINHOSMARK,EP.CASEID,EP.CURRENTINHOSMARK AS INHOSTIMES,EP.ADDRESS,EP.LEAVEHOSDATE,  "+
                        " T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,  "+
                        " EP.LEAVEOFFICE AS OUTOFFICE,EP.ENTERHOSDATE  FROM H_LEAVEHOS_RECORD "+
                        " H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T ,T_OFFICE E  "+
                        " WHERE EP.INHOSID=:INHOSID  AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES "+
                        " AND H.DIAGNOSEID = T.DIAGNOSEID AND EP.LEAVEOFFICEID=E.OFFICEID  "+
                        " AND (H.MARK<>'中途结转' OR H.MARK IS NULL)  "+
                        " UNION ALL "+
                        " SELECT '已回收' AS STATUS, EP.INHOSID,EP.CURRENTINHOSMARK,EP.CASEID,EP.CURRENTINHOSMARK AS INHOSTIMES,EP.ADDRESS,EP.LEAVEHOSDATE,  "+
                        " T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,  "+
                        " EP.LEAVEOFFICE AS OUTOFFICE,EP.ENTERHOSDATE  FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T ,T_OFFICE E  "+
                        " WHERE  EP.INHOSID = HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES  "+
                        " AND HIR.INHOSID=HBR.INHOSID AND HIR.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK "+
                        " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND EP.LEAVEOFFICEID=E.OFFICEID  "+
                        " AND HBR.OPERATETYPE = 1 AND EP.INHOSID=:INHOSID ";                    
                }
                // The rows land in a table named E_PATHOLOGICAL_INSTORAGE inside ds, whichever
                // branch built the SQL.
                data.ExecuteDataset(sqlCommand,param,ds,"E_PATHOLOGICAL_INSTORAGE");         
                return ds;
            }	
            catch( Exception e )
            {
                // Any exception from building or running the query is rethrown as a LogonException
                // that keeps the message and holds the original as inner exception.
                throw(new LogonException(e.Message,e));
            }			
        }
        /// <summary>
        /// 获取全部病理标本数据
        /// </summary>
        public DataSet GetPathologicalList(string workkind,bool usingerp)
        {          
            string sqlCommand="";
            DataSet ds = new DataSet();
            try
            {
                // Lists office names from T_OFFICE for first pages whose INHOSID has some leave
                // record, joined on the first page's leave office. DISTINCT leaves one row per
                // office name. Only INHOSID is matched, not the stay number.
                sqlCommand = "SELECT DISTINCT T.OFFICE FROM E_PATHOLOGICALFIRSTPAGE E,H_LEAVEHOS_RECORD H,T_OFFICE T WHERE E.INHOSID=H.INHOSID AND E.LEAVEOFFICEID=T.OFFICEID ";
                // No parameters are bound; the result goes into a table named PATHOLOGICALOFFICE.
                data.ExecuteDataset(sqlCommand,ds,"PATHOLOGICALOFFICE");         
                return ds;
            }	
            catch( Exception e )
            {
                throw(new LogonException(e.Message,e));
            }			
        }
        /// <summary>
        /// 根据科室ID获取病理标本数据
        /// </summary>
        public DataSet GetPathologicalList(string iOffice,string workkind,bool usingerp)
        {            
            string sqlCommand="";
            DataSet ds = new DataSet();
            // :OFFICE is compared with the office name T_o.OFFICE, not an office id. So the caller
            // passes a name, such as one of those returned by the overload above.
            QueryParameterCollection param = new QueryParameterCollection(1);
            param.Add(":OFFICE",iOffice);
            // usingerp chooses which first pages are listed: false keeps ISPIGEONHOLE = 0, true
            // keeps ISPIGEONHOLE = 1. The two SQL texts differ only in that value.
            if(!usingerp)
            {
                // Part one takes first pages matched to a leave record on INHOSID, stay number and
                // CASEID, leaving out MARK '中途结转'. Part two takes first pages matched to an
                // in-hospital stay with an OPERATETYPE = 1 settlement. The office in both parts is
                // the stay's INHOSOFFICEID. PATHOLOGICALNUM is H.CASEID in part one and EP.CASEID
                // in part two.
                sqlCommand = "SELECT E.INHOSID,E.CURRENTINHOSMARK,H.DIAGNOSEID,H.INHOSOFFICEID,H.CASEID AS PATHOLOGICALNUM,T.PATIENTNAME,T.SEX,T_o.OFFICE" +
                    " FROM E_PATHOLOGICALFIRSTPAGE E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE T_o" +
                    " WHERE E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND E.CASEID = H.CASEID AND H.DIAGNOSEID=T.DIAGNOSEID" +
                    " AND H.INHOSOFFICEID=T_o.OFFICEID AND E.ISPIGEONHOLE = 0 " +
            " AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "+
                    " AND T_o.OFFICE=:OFFICE "+
                    " UNION ALL "+
                    " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,HIR.DIAGNOSEID,HIR.INHOSOFFICEID,EP.CASEID AS PATHOLOGICALNUM,T.PATIENTNAME,T.SEX,T_o.OFFICE" +
                    " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T,T_OFFICE T_o " +
                    " WHERE EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID" +
                    " AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND EP.ISPIGEONHOLE = 0 " +
                    " AND HIR.INHOSOFFICEID=T_o.OFFICEID AND HBR.OPERATETYPE = 1 "+
                    " AND T_o.OFFICE=:OFFICE ";
            }
            else
            {
                sqlCommand = "SELECT E.INHOSID,E.CURRENTINHOSMARK,H.DIAGNOSEID,H.INHOSOFFICEID,H.CASEID AS PATHOLOGICALNUM,T.PATIENTNAME,T.SEX,T_o.OFFICE" +
                    " FROM E_PATHOLOGICALFIRSTPAGE E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE T_o" +
                    " WHERE E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND E.CASEID = H.CASEID AND H.DIAGNOSEID=T.DIAGNOSEID" +
                    " AND H.INHOSOFFICEID=T_o.OFFICEID AND E.ISPIGEONHOLE = 1 " +
                    " AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "+
                    " AND T_o.OFFICE=:OFFICE "+
                     " UNION ALL "+
                    " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,HIR.DIAGNOSEID,HIR.INHOSOFFICEID,EP.CASEID AS PATHOLOGICALNUM,T.PATIENTNAME,T.SEX,T_o.OFFICE" +
                    " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T,T_OFFICE T_o" +
                    " WHERE EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID" +
                    " AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND EP.ISPIGEONHOLE = 1 " +
                    " AND HIR.INHOSOFFICEID=T_o.OFFICEID AND HBR.OPERATETYPE = 1 "+
                    " AND T_o.OFFICE=:OFFICE ";
            }
            // This method has no try/catch, so a database error reaches the caller as thrown, not
            // wrapped in a LogonException.
            data.ExecuteDataset(sqlCommand,param,ds,"PATHOLOGICALLIST");         
            return ds;
        }
        /// <summary>
        /// 根据标本编码获取病理归档信息
        /// </summary>
        public EPathologicalInstorageData FindPathologicalInfoByPathologicalNum(string strPathologicalNum,int intDqLs) 
        {	
            string sqlCommand="";
            // The typed dataset is filled under its E_PATHOLOGICAL_INSTORAGE table. Aliases such
            // as CASENUMBER, INHOSDATE, OUTHOSDATE and OUTHOSOFFICE rename source columns to the
            // names the result carries.
            EPathologicalInstorageData dsPathologicalInstorage = new EPathologicalInstorageData();		
            QueryParameterCollection param = new QueryParameterCollection(2); 
            try
            {			
                // Searches only leave-hospital records by H.CASEID, so a stay still held only in
                // H_INHOS_RECORD is not found. MARK '中途结转' is excluded, and the nine diagnosis
                // columns LEAVEHOSDIAGNOSE_0 to _8 come from the first page.
                sqlCommand = "SELECT H.CASEID AS CASENUMBER,H.INHOSID,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,H.CURRENTINHOSMARK,H.LEAVEHOSDATE AS OUTHOSDATE,T_o.OFFICE AS OUTHOSOFFICE,"+
                    " E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,"+
                    " E.LEAVEHOSDIAGNOSE_5,E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8"+
                    " FROM E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE T_o"+
                    " WHERE E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK=H.INHOSTIMES"+
                    " AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_o.OFFICEID"+
                    " AND H.CASEID = :PATHOLOGICALNUM "+
                    " AND E.ISPIGEONHOLE = :INTDQLS"+
                    " AND (H.MARK<>'中途结转' OR H.MARK IS NULL) ";    
                        
                param.Add(":PATHOLOGICALNUM",strPathologicalNum);
                // intDqLs is compared with E.ISPIGEONHOLE. Passing 0 or 1 gives the same split
                // that usingerp makes in GetPathologicalList.
                param.Add(":INTDQLS",intDqLs);      
          
                data.ExecuteDataset(sqlCommand,param,dsPathologicalInstorage,"E_PATHOLOGICAL_INSTORAGE");            
                return dsPathologicalInstorage;
            }	
            catch( Exception e )
            {
                throw(new LogonException(e.Message,e));
            }			
        }
        /// <summary>
        /// Returns archive details for one stay, given INHOSID, stay number and ISPIGEONHOLE value,
        /// from both the leave-record and the in-hospital-with-settlement sources. It also returns
        /// REGISTEREDADDRESS and TELEPHONE.
        /// </summary>
        public EPathologicalInstorageData FindPathologicalInfoByInhosidAndMark(string strInhosid,int iCurrentInhosMark,int intDqLs) 
        {	
            string sqlCommand="";
            EPathologicalInstorageData dsPathologicalInstorage = new EPathologicalInstorageData();		
            QueryParameterCollection param = new QueryParameterCollection(3); 
            try
            {			
                // UNION ALL pairs columns by position, so both SELECTs list columns in the same
                // order. In the second part OUTHOSDATE comes from HBR.BALANCEDATE, because that
                // stay has no leave record to give a LEAVEHOSDATE.
                sqlCommand = "SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,H.CURRENTINHOSMARK,H.LEAVEHOSDATE AS OUTHOSDATE,"+
                    " E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,"+
                    " E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,"+
                    " E.LEAVEHOSDIAGNOSE_8,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,"+
                    " T.REGISTEREDADDRESS,T.TELEPHONE,T_o.OFFICE AS OUTHOSOFFICE"+
                    " FROM E_PATHOLOGICALFIRSTPAGE E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE T_o"+
                    " WHERE E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND E.CASEID = H.CASEID"+
                    " AND H.DIAGNOSEID=T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"+
                    " AND H.INHOSOFFICEID=T_o.OFFICEID AND E.INHOSID= :INHOSID AND E.CURRENTINHOSMARK =:CURRENTINHOSMARK AND E.ISPIGEONHOLE = :INTDQLS "+
                    " UNION ALL "+
                    " SELECT EP.CASEID AS CASENUMBER,HIR.INHOSID,HIR.INHOSTIMES,HIR.ENTERHOSDATE AS INHOSDATE,HIR.CURRENTINHOSMARK,"+
                    " HBR.BALANCEDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0,EP.LEAVEHOSDIAGNOSE_1,EP.LEAVEHOSDIAGNOSE_2,"+
                    " EP.LEAVEHOSDIAGNOSE_3,EP.LEAVEHOSDIAGNOSE_4,EP.LEAVEHOSDIAGNOSE_5,EP.LEAVEHOSDIAGNOSE_6,"+
                    " EP.LEAVEHOSDIAGNOSE_7,EP.LEAVEHOSDIAGNOSE_8,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,"+
                    " T.REGISTEREDADDRESS,T.TELEPHONE,T_o.OFFICE AS OUTHOSOFFICE"+
                    " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T,T_OFFICE T_o"+
                    " WHERE EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES"+
                    " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK"+
                    " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND EP.INHOSID= :INHOSID AND EP.CURRENTINHOSMARK =:CURRENTINHOSMARK AND EP.ISPIGEONHOLE = :INTDQLS"+
                    " AND HIR.INHOSOFFICEID=T_o.OFFICEID AND HBR.OPERATETYPE = 1 ";





                // Each of these placeholders occurs in both parts of the union but is added once
                // here.
                param.Add(":INHOSID",strInhosid);
                param.Add(":CURRENTINHOSMARK",iCurrentInhosMark);
                param.Add(":INTDQLS",intDqLs);    
          
                data.ExecuteDataset(sqlCommand,param,dsPathologicalInstorage,"E_PATHOLOGICAL_INSTORAGE");            
                return dsPathologicalInstorage;
            }	
            catch( Exception e )
            {
                throw(new LogonException(e.Message,e));
            }			
        }
        /// <summary>
        /// 根据病理编码查询病理归档信息
        /// </summary>
        public EPathologicalInstorageData FindInstoragePathologicalInfoByPathologicalNum(string strPathologicalNum) 
        {	
            string sqlCommand="";
            EPathologicalInstorageData dsPathologicalInstorage = new EPathologicalInstorageData();		
            QueryParameterCollection param = new QueryParameterCollection(1); 
            try
            {			
                // Reads saved archive rows (E_PATHOLOGICAL_INSTORAGE, every column through E.*)
                // instead of first pages. They are matched on CASENUMBER = CASEID, INHOSID and
                // CURRENTINHOSMARK = INHOSTIMES. The first part uses leave records without MARK
                // '中途结转' and their LEAVEHOSDATE. The second part uses in-hospital records with
                // TRANSACTDATE as OUTHOSDATE, has no settlement join and no MARK filter. Neither
                // part filters on ISPIGEONHOLE.
                sqlCommand = "SELECT E.*,H.INHOSID,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,H.INHOSTIMES,"+
                    "H.ENTERHOSDATE AS INHOSDATE,H.LEAVEHOSDATE AS OUTHOSDATE,T_o.OFFICE AS OUTHOSOFFICE"+
                    " FROM E_PATHOLOGICAL_INSTORAGE E,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE T_o"+
                    " WHERE E.CASENUMBER=H.CASEID AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES "+
                    " AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_o.OFFICEID "+
                    " AND H.CASEID = :PATHOLOGICALNUM "+
                    " AND (H.MARK<>'中途结转' or H.MARK IS NULL) union all "+
                    " SELECT E.*,H.INHOSID,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,H.INHOSTIMES,"+
                    " H.ENTERHOSDATE AS INHOSDATE,H.TRANSACTDATE AS OUTHOSDATE,T_o.OFFICE AS OUTHOSOFFICE"+
                    " FROM E_PATHOLOGICAL_INSTORAGE E,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE T_o"+
                    " WHERE E.CASENUMBER=H.CASEID AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES "+
                    " AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_o.OFFICEID "+
                    " AND H.CASEID = :PATHOLOGICALNUM ";                               
                param.Add(":PATHOLOGICALNUM",strPathologicalNum);        
                data.ExecuteDataset(sqlCommand,param,dsPathologicalInstorage, "E_PATHOLOGICAL_INSTORAGE");            
                return dsPathologicalInstorage;
            }	
            catch( Exception e )
            {
                throw(new LogonException(e.Message,e));
            }			
        }
        /// <summary>
        /// Returns CASENUMBER, INHOSID and CURRENTINHOSMARK of archive rows with STORAGEMARK = 0
        /// whose first page matches the given stay and ISPIGEONHOLE value. Only these three columns
        /// are filled in the typed table.
        /// </summary>
        public EPathologicalInstorageData FindPathologicalInfoByInhosidAndMarkForRecall(string strInhosid,int iCurrentInhosMark,int intDqLs) 
        {	
            string sqlCommand="";
            EPathologicalInstorageData dsPathologicalInstorage = new EPathologicalInstorageData();		
            QueryParameterCollection param = new QueryParameterCollection(3); 
            try
            {		          
                // E_PATHOLOGICAL_INSTORAGE is joined to the first page on INHOSID and
                // CURRENTINHOSMARK alone, with no leave or in-hospital record involved. A stay
                // with several such archive rows returns one row for each.
                sqlCommand = "SELECT E.CASENUMBER AS CASENUMBER,E.INHOSID ,E.CURRENTINHOSMARK FROM "+
                    " E_PATHOLOGICALFIRSTPAGE EP,E_PATHOLOGICAL_INSTORAGE E WHERE EP.INHOSID=E.INHOSID"+
                    " AND EP.CURRENTINHOSMARK = E.CURRENTINHOSMARK AND EP.INHOSID= :INHOSID AND EP.CURRENTINHOSMARK =:CURRENTINHOSMARK"+
                    " AND EP.ISPIGEONHOLE = :INTDQLS AND E.STORAGEMARK =0 ";
                    

                param.Add(":INHOSID",strInhosid);
                param.Add(":CURRENTINHOSMARK",iCurrentInhosMark);
                param.Add(":INTDQLS",intDqLs);      
          
                // The result uses the same table name as the other lookups, so callers read it
                // from E_PATHOLOGICAL_INSTORAGE whichever query filled it.
                data.ExecuteDataset(sqlCommand,param,dsPathologicalInstorage,"E_PATHOLOGICAL_INSTORAGE");            
                return dsPathologicalInstorage;
            }	
            catch( Exception e )
            {
                throw(new LogonException(e.Message,e));
            }			
        }
    }
}
