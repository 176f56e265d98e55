/*
 * Reads and updates the long-term medication orders (C_LONGTERMMEDORD rows) of one inpatient stay.
 * Each finder builds one SELECT that left-joins usage, frequency, executing office and a derived
 * drug-catalogue table aliased T_CODEX onto the orders. It binds the stay ID as :INHOSID, fills a
 * new LongTermMedOrdData under the table name C_LONGTERMMEDORD, and returns it sorted by PARENTNO
 * and then CHILDNO. The finders differ only in their filters: not stopped, not invalid, confirmed
 * or unconfirmed, executed, and an optional ISAPPLICATION condition spliced in at a ~@~ marker.
 * The two update methods walk the C_LONGTERMMEDORD table of a caller's DataSet and update each
 * order by PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK. Every method runs its SQL through the
 * class's data member and rethrows any failure as LogonException with the original message and
 * inner exception.
 */
using System;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Data;

using EntityData.His.Doctor; 

namespace EntityDAO.His.Doctor
{
    public partial class LongTermMedOrdDAO : IEntityDAO
    {
        /// <summary>
        /// 按住院ID查询长期医嘱表
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns></returns>
        public DataSet FindAllMedOrdByInHosID(string InHosID)
        {
            // Any exception raised while building or running the query is caught below and
            // rethrown as LogonException, so callers see that one type for database errors as
            // well.
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                // A new typed dataset is created on each call and becomes the return value, so two
                // calls never hand back the same object.
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // This is the widest of the finders and applies no status filter, so stopped and
                // invalid orders come back too. It resolves five people by joining T_USERS twice
                // (the ordering and the stopping doctor) and T_OPERATOR three times, each under
                // its own alias, and exposes their names as MEDORDDOCTOR, MEDORDNURSE, STOPDOCTOR,
                // OPERATOR and STOPNURSE. Every join is LEFT, so an order with no matching person,
                // usage, frequency, office or drug keeps its row, with nulls in those columns.
                mySql = " SELECT C_LONGTERMMEDORD.*, T_CODEX.UNIT ,T_CODEX.ANTIBACTERIALLEVEL,"
                    + "T_CODEX.TOXICITY,T_CODEX.SPEC,C_MEDUSAGE.MEDUSAGE,"
                    + "C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,"
                    + "T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,"
                    + "T_OFFICE.POSITION , MEDICARECLASS  ,T_USERS.USERNAME AS MEDORDDOCTOR,"
                    + "T1.OPERATORNAME AS MEDORDNURSE,T2.USERNAME AS STOPDOCTOR,T3.OPERATORNAME AS OPERATOR,"
                    + "T4.OPERATORNAME AS STOPNURSE " 
                    +" FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN T_USERS ON C_LONGTERMMEDORD.MEDORDDOCTORID=T_USERS.USERID "
                    + " LEFT JOIN T_OPERATOR T1 ON C_LONGTERMMEDORD.MEDORDNURSEID = T1.OPERATORID "
                    + " LEFT JOIN T_USERS T2 ON C_LONGTERMMEDORD.STOPDOCTORID = T2.USERID "
                    + " LEFT JOIN T_OPERATOR T3 ON C_LONGTERMMEDORD.OPERATORID = T3.OPERATORID "
                    + " LEFT JOIN T_OPERATOR T4 ON C_LONGTERMMEDORD.STOPNURSEID = T4.OPERATORID "
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME,SPEC, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY ,ANTIBACTERIALLEVEL, " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + "BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO ,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " )T_CODEX ON C_LONGTERMMEDORD.ITEMNO=T_CODEX.LEECHDOMNO "
                    + " WHERE " 
                    + " INHOSID=:INHOSID " 
                    + " ORDER BY PARENTNO ASC,CHILDNO ASC ";	            
                // A capacity of one matches the single bound value; the parameter name carries the
                // same colon prefix it has in the SQL text.
                qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID",InHosID);
                // The result lands in the dataset created above under the table name
                // C_LONGTERMMEDORD, and callers that read the table by that name depend on this
                // string.
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");	
                
                return LongTermMedOrddata;	
                
            }
            catch(Exception e)
            {
                // The wrapper keeps the message text and the original exception as InnerException,
                // which is where the real failure's stack is found.
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 按住院ID查询长期医嘱表
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosID(string InHosID)
        {
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // Lists only current orders: the WHERE clause drops rows that have a stop nurse
                // (null and the empty string both count as none) and rows whose INVALIDMARK isn't
                // 0. The derived T_CODEX inner-joins catalogue, detail and medicare class rows,
                // and renames LEECHDOMDETAILNO to LEECHDOMNO as the key against ITEMNO. A drug
                // that lacks detail or class rows therefore gives null drug columns instead of
                // removing the order. Only the ordering doctor's name is joined, as USERNAME.
                mySql = " SELECT T_USERS.USERNAME,C_LONGTERMMEDORD.*,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,"
                    + "T_CODEX.UNIT ,T_CODEX.MEDICARETYPE, T_CODEX.UNIT ,T_CODEX.MEDICARETYPE,"
                    + "C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,"
                    + "C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,"
                    + "T_CODEX.CHANGERATIO,T_OFFICE.POSITION , MEDICARECLASS  " 
                    + " FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN T_USERS ON C_LONGTERMMEDORD.MEDORDDOCTORID =T_USERS.USERID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY , " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + " BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " ) " 
                    + " T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO " 
                    + " WHERE " 
                    + " INHOSID=:INHOSID " 
                    + " AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND INVALIDMARK=0 " 
                    + " ORDER BY PARENTNO,CHILDNO ASC ";
                qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID",InHosID);
                // It uses the same table name as the other finders, so callers can read the result
                // of every variant alike.
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");

                return LongTermMedOrddata;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Runs the same current-order query as the one-argument overload, plus an ISAPPLICATION
        /// filter chosen by IsApplication and inserted where the ~@~ marker sits, just before ORDER
        /// BY.
        /// </summary>
        public DataSet FindMedOrdByInHosID(string InHosID,int IsApplication)
        {
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // The ~@~ token isn't SQL; it only marks where the application condition goes and
                // has to be replaced before the text reaches the database.
                mySql = " SELECT T_USERS.USERNAME,C_LONGTERMMEDORD.*,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,"
                    + "T_CODEX.UNIT ,T_CODEX.MEDICARETYPE, T_CODEX.UNIT ,T_CODEX.MEDICARETYPE,"
                    + "C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,"
                    + "C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,"
                    + "T_CODEX.CHANGERATIO,T_OFFICE.POSITION , MEDICARECLASS  " 
                    + " FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN T_USERS ON C_LONGTERMMEDORD.MEDORDDOCTORID =T_USERS.USERID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY , " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + " BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " ) " 
                    + " T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO " 
                    + " WHERE " 
                    + " INHOSID=:INHOSID " 
                    + " AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND INVALIDMARK=0 " 
                    + " ~@~ " 
                    + " ORDER BY PARENTNO,CHILDNO ASC ";

                // The condition starts empty, so any IsApplication other than 0 or -1 removes the
                // marker and adds no condition, and orders with every ISAPPLICATION value come
                // back.
                string appcondition = "";
                if (IsApplication == 0)
                {
                    // With IsApplication 0 the bound value is 0, so this clause matches rows whose
                    // ISAPPLICATION is 0 or 1.
                    appcondition = " AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) ";
                }
                else if (IsApplication == -1)
                {
                    // With IsApplication -1 the bound value is -1, so only rows whose
                    // ISAPPLICATION equals -1 are returned.
                    appcondition = " AND ISAPPLICATION=@ISAPPLICATION ";
                }

                // This runs after the branch, so the marker is removed in every case; with
                // IsApplication 2, for example, the WHERE clause ends at INVALIDMARK=0.
                mySql = mySql.Replace("~@~", appcondition);

                qpc = new QueryParameterCollection(2);
                qpc.Add(":INHOSID", InHosID);
                // The value is bound on every call, even when the chosen condition doesn't mention
                // @ISAPPLICATION. Its name carries an @ prefix while the stay ID uses a colon,
                // each matching how it is written in the SQL text.
                qpc.Add("@ISAPPLICATION", IsApplication);
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");

                return LongTermMedOrddata;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按住院ID查询长期医嘱表,确认了的
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosIDAffirm(string InHosID)
        {
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // Uses the same joins as FindMedOrdByInHosID and adds ISAFFIRM=1, so only
                // confirmed, unstopped, valid orders are returned. FindLongMedOrdNotAffirm is its
                // counterpart with ISAFFIRM=0.
                mySql = " SELECT T_USERS.USERNAME,C_LONGTERMMEDORD.*,"
                    + " T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,"
                    + "T_CODEX.UNIT ,T_CODEX.MEDICARETYPE,"
                    + "C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,"
                    + "C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,"
                    + "T_CODEX.CHANGERATIO,T_OFFICE.POSITION , MEDICARECLASS  " 
                    + " FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN T_USERS ON T_USERS.USERID=C_LONGTERMMEDORD.MEDORDDOCTORID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY , " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + " BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " ) T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO " 
                    + " WHERE INHOSID=:INHOSID " 
                    + " AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND INVALIDMARK=0 AND ISAFFIRM=1 "
                    + " ORDER BY PARENTNO,CHILDNO ASC ";
                qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID",InHosID);
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");
                return LongTermMedOrddata;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 按住院ID查询长期医嘱表,确认了的
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns></returns>
        public DataSet FindMedOrdByInHosIDAffirm(string InHosID, int IsApplication)
        {
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // Confirmed-order query with the same ~@~ marker as the two-argument
                // FindMedOrdByInHosID. The marker sits after ISAFFIRM=1, so the application
                // condition narrows the confirmed set further.
                mySql = " SELECT T_USERS.USERNAME,C_LONGTERMMEDORD.*,"
                    + " T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,"
                    + "T_CODEX.UNIT ,T_CODEX.MEDICARETYPE,"
                    + "C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,"
                    + "C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,"
                    + "T_CODEX.CHANGERATIO,T_OFFICE.POSITION , MEDICARECLASS  " 
                    + " FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN T_USERS ON T_USERS.USERID=C_LONGTERMMEDORD.MEDORDDOCTORID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY , " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + " BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " ) T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO " 
                    + " WHERE INHOSID=:INHOSID " 
                    + " AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND INVALIDMARK=0 AND ISAFFIRM=1 " 
                    + " ~@~ " 
                    + " ORDER BY PARENTNO,CHILDNO ASC ";

                // Same mapping as the other overload: 0 gives ISAPPLICATION 0 or 1, -1 gives
                // ISAPPLICATION -1, and any other value gives no application filter.
                string appcondition = "";
                if (IsApplication == 0)
                {
                    appcondition = " AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) ";
                }
                else if (IsApplication == -1)
                {
                    appcondition = " AND ISAPPLICATION=@ISAPPLICATION ";
                }

                // This must run before execution; otherwise the literal ~@~ would be sent as part
                // of the statement.
                mySql = mySql.Replace("~@~", appcondition);

                // Two slots, one for the stay ID and one for the application value.
                qpc = new QueryParameterCollection(2);
                qpc.Add(":INHOSID", InHosID);
                qpc.Add("@ISAPPLICATION", IsApplication);
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");
                return LongTermMedOrddata;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 按住院ID查询长期医嘱表,设置了不确认的
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns></returns>
        public DataSet FindLongMedOrdNotAffirm(string InHosID)
        {
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // Unconfirmed counterpart of FindMedOrdByInHosIDAffirm, still limited to unstopped
                // rows with INVALIDMARK 0. Because the test is ISAFFIRM=0, a row whose ISAFFIRM is
                // null matches neither this query nor the confirmed one. It also returns the
                // antibacterial level, which the derived table takes from T_CODEX_DETAIL here.
                mySql = " SELECT T_USERS.USERNAME,C_LONGTERMMEDORD.*, T_CODEX.UNIT,T_CODEX.ANTIBACTERIALLEVEL,"
                    + "T_CODEX.MEDICARETYPE,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,"
                    + "C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,"
                    + "T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,"
                    + "T_OFFICE.POSITION , MEDICARECLASS  " 
                    + " FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN T_USERS ON T_USERS.USERID=C_LONGTERMMEDORD.MEDORDDOCTORID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY , " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + " BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.ANTIBACTERIALLEVEL, T_CODEX_DETAIL.CUSTOMNO,"
                    + " T_CODEX.SPELLNO AS CODENO,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " ) T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO " 
                    + " WHERE INHOSID=:INHOSID "
                    + " AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND INVALIDMARK=0 AND ISAFFIRM=0 " 
                    + " ORDER BY PARENTNO,CHILDNO ASC ";
                qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID",InHosID);
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");
                return LongTermMedOrddata;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 更新长期医嘱为不确认
        /// </summary>
        /// <param name="entityData">要更新的实体集</param>
        /// <returns>受影响的行</returns>
        public int UpdateNotIsAffirmEntity(DataSet entityData)
        {
            // Rows are updated one at a time, and this method doesn't undo earlier rows if a later
            // one fails; the failure only leaves through the catch as LogonException.
            try
            {
                // One SqlStruct is reused for every row; its text and parameter map stay the same,
                // and only the row passed to ExecuteNonQuery changes.
                SqlStruct SqlStruct1 = new SqlStruct();
                // Running total of changed rows across all input rows; it is also the value
                // returned.
                int TotalRowEffected=0;
                // The table must be named C_LONGTERMMEDORD. If the DataSet has no such table, the
                // indexer yields null, the Rows access throws, and the error surfaces as
                // LogonException. An empty table skips the loop and returns 0 without error.
                foreach(DataRow de in entityData.Tables["C_LONGTERMMEDORD"].Rows)
                {
                    // Writes the confirmation flag, time and confirming person from the matching
                    // named columns of each row, so the caller fills those columns before calling.
                    // All four WHERE keys must match an existing order, or nothing changes for
                    // that row.
                    SqlStruct1.SqlString = "UPDATE C_LONGTERMMEDORD SET ISAFFIRM=:ISAFFIRM" 
                                            + ",AFFIRMTIME=:AFFIRMTIME,AFFIRMANT=:AFFIRMANT"
                                            + " WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND" 
                                            + " INHOSID=:INHOSID AND" 
                                            + " CURRENTINHOSMARK=:CURRENTINHOSMARK";
                    // Each ParamField pairs an SQL placeholder with a column name of the row
                    // handed to ExecuteNonQuery.
                    SqlStruct1.ParamFields = new ParamField[]{
                                                 new ParamField(":ISAFFIRM","ISAFFIRM"),
                                                 new ParamField(":AFFIRMTIME","AFFIRMTIME"),
                                                 new ParamField(":AFFIRMANT","AFFIRMANT"),
                                                 new ParamField(":PARENTNO","PARENTNO"),
                                                 new ParamField(":CHILDNO","CHILDNO"),
                                                 new ParamField(":INHOSID","INHOSID"),
                                                 new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
                                             };
                    // Adds this row's count to the total; for example, rows that update 1, 0 and 1
                    // records give 2.
                    TotalRowEffected = TotalRowEffected+data.ExecuteNonQuery(de,SqlStruct1);
                    // The test is on the running total, not on this row's count, so it throws only
                    // while no earlier row has changed anything. With counts 1 then 0 the loop
                    // carries on; with 0 first it stops at once.
                    if(TotalRowEffected==0)
                    {
                        // The catch below catches this exception and wraps it again, so the caller
                        // gets a LogonException whose inner exception carries this message.
                        throw new LogonException("更新失败！");
                    }
                }
                return TotalRowEffected;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 更新首次执行医护人员
        /// </summary>
        /// <param name="entityData">要更新的实体集</param>
        /// <returns>受影响的行</returns>
        public int UpdateFirstExecEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlStruct1 = new SqlStruct();
                int TotalRowEffected=0;
                foreach(DataRow de in entityData.Tables["C_LONGTERMMEDORD"].Rows)
                {
                    // Records who first carried out the order and when, using the row's
                    // FIRSTEXECNURSEID and FIRSTEXECDATE columns, under the same four-column key
                    // as the confirmation update.
                    SqlStruct1.SqlString = "UPDATE C_LONGTERMMEDORD SET FIRSTEXECNURSEID=:FIRSTEXECNURSEID" 
                                            + ",FIRSTEXECDATE=:FIRSTEXECDATE "
                                            + " WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND" 
                                            + " INHOSID=:INHOSID AND" 
                                            + " CURRENTINHOSMARK=:CURRENTINHOSMARK";
                    SqlStruct1.ParamFields = new ParamField[]{
                                                 new ParamField(":FIRSTEXECNURSEID","FIRSTEXECNURSEID"),
                                                 new ParamField(":FIRSTEXECDATE","FIRSTEXECDATE"),
                                                 new ParamField(":PARENTNO","PARENTNO"),
                                                 new ParamField(":CHILDNO","CHILDNO"),
                                                 new ParamField(":INHOSID","INHOSID"),
                                                 new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
                                             };
                    // Uses the same accumulation and zero check as UpdateNotIsAffirmEntity, so
                    // only a leading run of rows that all match nothing raises the failure.
                    TotalRowEffected = TotalRowEffected+data.ExecuteNonQuery(de,SqlStruct1);
                    if(TotalRowEffected==0)
                    {
                        throw new LogonException("更新失败！");
                    }
                }
                return TotalRowEffected;
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 查询需要停止的长期医嘱表
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns></returns>
        public DataSet FindMedOrdForStop(string InHosID)
        {
            try
            {
                string mySql = "";
                QueryParameterCollection qpc;
                LongTermMedOrdData LongTermMedOrddata = new LongTermMedOrdData();		
                // Finds stop candidates: unstopped orders whose EXECTIMES is above 0, so orders
                // run zero times or with a null EXECTIMES are left out. Unlike the other finders,
                // it tests neither INVALIDMARK nor ISAFFIRM and joins no user or operator names.
                // Only order, usage, frequency, office and drug columns come back.
                mySql = " SELECT C_LONGTERMMEDORD.*, T_CODEX.UNIT ,"
                    + "C_MEDUSAGE.MEDUSAGE," +
                    "C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,"
                    + "T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,"
                    + "T_CODEX.CHANGERATIO,T_OFFICE.POSITION  " 
                    + " FROM C_LONGTERMMEDORD " 
                    + " LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " 
                    + " LEFT JOIN C_PERFORMFREQ " 
                    + " ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID " 
                    + " LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID " 
                    + " = T_OFFICE.OFFICEID " 
                    + " LEFT JOIN (" 
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " 
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + "DOSAGETYPE, TOXICITY , " 
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, " 
                    + " BADNESSFEEDBACK, STORAGE, " 
                    + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " 
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," 
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, " 
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " 
                    + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " 
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS " 
                    + " FROM T_CODEX ,T_CODEX_DETAIL " 
                    + " ,T_MEDICARE_CLASS " 
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND "
                    + "T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " 
                    + " ) T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO " 
                    + " WHERE " 
                    + " INHOSID=:INHOSID " 
                    + " AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND EXECTIMES>0 " 
                    + " ORDER BY PARENTNO ASC,CHILDNO ASC ";	
                qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID",InHosID);
                data.ExecuteDataset(mySql, qpc, LongTermMedOrddata, "C_LONGTERMMEDORD");	
                return LongTermMedOrddata;	
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }



    }
}
