/*
 * Reads and maintains charge items and the drug and supply catalogue by building SQL text with
 * named parameters and running it through IDataAccess. Charge-item queries read D_SUMMARY_INFO,
 * sometimes joined to office, invoice-item and check-type tables. Catalogue queries join T_CODEX
 * with its T_CODEX_DETAIL rows and with a stock table for a pharmacy or office. A few methods open
 * and close their own connection from DataAccessFactory, and the rest use the data field set by
 * the constructor, so the constructor used decides which methods can run. Many public methods are
 * thin wrappers that fix the type, the catalogue selector or the search text and then call a
 * worker query. Failures are mostly rethrown as LogonException with the original kept as the inner
 * exception, but some methods throw a plain Exception that carries only the message, and some do
 * not catch at all.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common
{
    /// <summary>
    /// Data access for charge items (D_SUMMARY_INFO) and the drug and supply catalogue with stock.
    /// Methods that use the data field need the IDataAccess constructor. The methods that create
    /// their own connection also work after the parameterless one.
    /// </summary>
    public class SummaryInfoDAO
    {
        /// <summary>
        /// Shared connection for every method that does not create its own. It stays null after the
        /// parameterless constructor, so any method that reads it on such an instance fails on its
        /// first call to data. Inside a try block that failure is wrapped like any database error.
        /// Without a try block it reaches the caller unwrapped.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves the data field null. Get_SummaryInfo and the wrappers built on it,
        /// QueryLeechdomCount, both GetLeechdomInfo overloads and both FindMedicStorageInfo
        /// overloads still work, because each gets a fresh connection from DataAccessFactory. The
        /// three-argument Get_LeechdomInfo and the class-based queries read the field and need the
        /// other constructor.
        /// </summary>
        public SummaryInfoDAO()
        {
        }

        /// <summary>
        /// The caller owns this connection. Methods using it never open or close it, so it must
        /// already be usable.
        /// </summary>
        public SummaryInfoDAO(IDataAccess data)
        {
            // The reference is stored as passed. A null argument is accepted here and fails only
            // when a method later reads the field. The object is shared with the caller and is not
            // disposed by this class.
            this.data = data;
        }

        /// <summary>
        /// Worker behind the clinic, inpatient and drug list wrappers. ExecOffice has a different
        /// meaning in the two branches. For charge items it is compared with
        /// D_SUMMARY_OFFICE.EXECOFFICEID. For drugs it is compared with T_OFFICE.OFFICE, the office
        /// name. The result is the DataSet returned by ExecuteDataset for the chosen query, not the
        /// one created below.
        /// </summary>
        public DataSet Get_SummaryInfo(string ExecOffice, string Type, int YP_ZL, string FindCondition)
        {
            SqlStruct sqlStruct = new SqlStruct();
            string strSql;
            // Placeholder only. Each branch overwrites it with the DataSet that ExecuteDataset
            // returns, so what was created here is discarded on success.
            DataSet dsInfo = new DataSet();
            // A fresh connection is opened here and closed in each finally block. It shadows the
            // class field, so this method works even when the parameterless constructor left the
            // field null.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Open is called before the try blocks. If Open throws, no finally has been entered
            // yet, so Close is not called and the exception reaches the caller as it is rather
            // than as a LogonException.
            data.Open();
            // YP_ZL selects the catalogue. 0 searches billable charge items in D_SUMMARY_INFO; any
            // other value searches drugs and medical supplies with pharmacy stock. Type is used
            // only in the 0 branch, which is why the drug wrappers pass an empty string.
            if (YP_ZL == 0) //主要用于计价
            {
                try
                {
                    // An empty string selects the unfiltered list. A null FindCondition is not
                    // equal to "" and goes to the search branch, where ToLower throws inside the
                    // try. The caller then sees a LogonException, and the connection is still
                    // closed by the finally block.
                    if (FindCondition == "")
                    {
                        // The five tables are joined with comma-style inner joins. An item must
                        // have an office link, a clinic invoice item, an inpatient invoice item
                        // and a check type, or it drops out of the list. The inpatient invoice
                        // name is aliased to INHOSINVOICEITEM so that it does not collide with the
                        // clinic INVOICEITEM column.
                        strSql = " SELECT D_SUMMARY_INFO.*,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,T_CHECK_TYPE.CHECKTYPE,T_CLINICINVOICEITEM.INVOICEITEM ";
                        strSql += " ,T_INHOSINVOICEITEM.INVOICEITEM AS INHOSINVOICEITEM ";
                        strSql += " FROM D_SUMMARY_INFO,D_SUMMARY_OFFICE,T_CLINICINVOICEITEM,T_INHOSINVOICEITEM,T_CHECK_TYPE ";
                        // UNITPRICE > 0 keeps zero-priced and negative-priced items out of the
                        // pricing list.
                        strSql += " WHERE UNITPRICE>0 ";
                        // The office filter is an ID match on D_SUMMARY_OFFICE. Only items linked
                        // to this office appear, and all other offices' links are ignored.
                        strSql += " AND D_SUMMARY_OFFICE.EXECOFFICEID=:EXECOFFICEID";
                        strSql += " AND T_CHECK_TYPE.CHECKID = D_SUMMARY_INFO.ESPECIALCHECK";
                        // TYPE = 2 rows are always included alongside the requested type. A Type
                        // argument of "0" therefore returns type 0 and type 2 items, and "1"
                        // returns type 1 and type 2 items.
                        strSql += " AND (D_SUMMARY_INFO.TYPE  =:TYPE OR D_SUMMARY_INFO.TYPE=2)";
                        // This links each item to its office rows. If D_SUMMARY_OFFICE held two
                        // rows for the same item and office, the item would appear twice, because
                        // nothing here removes duplicates.
                        strSql += " AND D_SUMMARY_INFO.ITEMID=D_SUMMARY_OFFICE.ITEMID";
                        strSql += " AND  T_CLINICINVOICEITEM.INVOICEID=D_SUMMARY_INFO.CLINICINVOICEID ";
                        strSql += " AND T_INHOSINVOICEITEM.INVOICEID  =D_SUMMARY_INFO.INHOSINVOICEID ";

                        // Items 01 to 04 are excluded from the charge-item lists here and in the
                        // other queries that repeat this filter. Any new query over the same lists
                        // must exclude the same four IDs to stay consistent.
                        strSql += " AND D_SUMMARY_INFO.ITEMID <> '01' AND D_SUMMARY_INFO.ITEMID  <> '02' AND D_SUMMARY_INFO.ITEMID <> '03' AND D_SUMMARY_INFO.ITEMID <> '04'";
                        // STOPFLAG = 0 hides stopped items. A row whose STOPFLAG is null is also
                        // left out, because the comparison is not true for null.
                        strSql += " AND STOPFLAG=0 ";

                        QueryParameterCollection paraList = new QueryParameterCollection(2);
                        paraList.Add(":EXECOFFICEID", ExecOffice);
                        // Type must parse as an integer. An empty or non-numeric string throws
                        // inside the try block and surfaces as a LogonException.
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        // The returned DataSet replaces dsInfo. The return statement below runs
                        // inside the try, so the finally block still closes the connection after
                        // the rows have been read.
                        dsInfo = data.ExecuteDataset(strSql, paraList);
                    }
                    else
                    {
                        // LIKE is case-sensitive here. The search text is sent in both lower and
                        // upper case, and each column is tested against both, so "abc" and "ABC"
                        // find the same rows.
                        string strCondition1 = FindCondition.ToLower();
                        string strCondition2 = FindCondition.ToUpper();
                        // This uses the same tables, joins and filters as the empty-condition
                        // query. A block of ten LIKE tests is added, and any single match keeps
                        // the row. The join conditions appear in a different order from the other
                        // query, which does not change the result.
                        strSql = "SELECT D_SUMMARY_INFO.*,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,T_CHECK_TYPE.CHECKTYPE,T_CLINICINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.INVOICEITEM as INHOSINVOICEITEM";
                        strSql += " FROM D_SUMMARY_INFO,D_SUMMARY_OFFICE,T_CLINICINVOICEITEM,T_INHOSINVOICEITEM,T_CHECK_TYPE";
                        strSql += " WHERE UNITPRICE>0 AND T_CHECK_TYPE.CHECKID = D_SUMMARY_INFO.ESPECIALCHECK AND ";
                        strSql += "D_SUMMARY_OFFICE.EXECOFFICEID=:EXECOFFICEID";
                        strSql += " AND (D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += " AND D_SUMMARY_INFO.ITEMID <> '01' AND D_SUMMARY_INFO.ITEMID <> '02' AND D_SUMMARY_INFO.ITEMID <> '03' AND D_SUMMARY_INFO.ITEMID <> '04'";
                        strSql += " AND D_SUMMARY_INFO.STOPFLAG=0 ";
                        strSql += " AND D_SUMMARY_INFO.ITEMID=D_SUMMARY_OFFICE.ITEMID AND T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID ";
                        strSql += " AND T_INHOSINVOICEITEM.INVOICEID = D_SUMMARY_INFO.INHOSINVOICEID AND ";
                        // The parentheses around the OR block are required. Without them the ORs
                        // would bind more loosely than the ANDs before them, and a code match
                        // could bypass the office, type, price and stop filters.
                        strSql += "(";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                        // ChargeItem is searched in addition to the four code columns CODENO,
                        // SPELLNO, CUSTOMNO and STROKENO, each with both case forms.
                        strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON2)";
                        QueryParameterCollection paraList = new QueryParameterCollection(4);
                        paraList.Add(":EXECOFFICEID", ExecOffice);
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        // This branch appends only a trailing %, so charge items are matched by
                        // prefix. "zl" finds "ZL01" but not "AZL".
                        paraList.Add(":CON1", strCondition1 + "%");
                        // Example: FindCondition "Ab" binds CON1 = "ab%" and CON2 = "AB%". A row
                        // is kept when any of the five columns starts with either string.
                        paraList.Add(":CON2", strCondition2 + "%");
                        dsInfo = data.ExecuteDataset(strSql, paraList);
                    }
                    // Both search and non-search results come back here. Because the return is
                    // inside the try, the finally block runs afterwards, and the returned DataSet
                    // is an in-memory copy that remains readable after the connection closes.
                    return dsInfo;
                }
                catch (Exception e)
                {
                    // Any database error is wrapped in LogonException, keeping the original as the
                    // inner exception. Callers catch that type rather than the provider's
                    // exception.
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    // This runs on success and on failure in the charge-item branch, so each call
                    // releases the connection it opened. A second call to this method opens a new
                    // one.
                    data.Close();
                }
            }
            else //主要用于药品医材
            {
                try
                {
                    // This is the same empty-string test as the charge-item branch. A null value
                    // takes the search path, fails on ToLower there, and is wrapped in a
                    // LogonException.
                    if (FindCondition == "")
                    {
                        // The inline view renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to
                        // LEECHDOMNAME. Each packaging detail row therefore appears as its own
                        // catalogue entry, and stock is joined on the detail number.
                        // T_CODEX.SPELLNO is exposed as CODENO, which is what the outer filters
                        // search.
                        strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,s.MEDICARECLASS, T_CODEX.*,T_COUNT_STORAGE.AMOUNT, T_COUNT_STORAGE.AMOUNTLOWERLIMIT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                            + "( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                            + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                            + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                            + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                            + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                            + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                            + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE,NMEDICARETYPE,BID , "
                            + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                            + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                            + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                            + " ,T_CODEX_DETAIL.SPEC FROM T_CODEX ,T_CODEX_DETAIL "
                            + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                            + " AND T_CODEX_DETAIL.STOPFLAG <> 1 "
                            + " ) "
                            + " T_CODEX "
                            + " LEFT JOIN T_MEDICARE_CLASS ON T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE "
                            + " LEFT JOIN T_MEDICARE_CLASS S ON S.MEDICAREID = T_CODEX.NMEDICARETYPE "
                            + " WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO "
                            + " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE "
                            + " AND (BANSELL<>'1' or BANSELL is null) "
                            + " ";
                        // The query above has no AMOUNT condition, so items with zero or negative
                        // stock are listed. Only rows whose BANSELL is '1' are removed, and a null
                        // BANSELL counts as sellable. Both medicare class lookups are LEFT JOINs,
                        // so a detail without a class still appears, with null class columns.
                        QueryParameterCollection paraList = new QueryParameterCollection(1);
                        paraList.Add(":EXECOFFICE", ExecOffice);
                        // Only :EXECOFFICE is bound. Type is ignored in this branch, so the drug
                        // wrappers can pass an empty string without Convert.ToInt32 being reached.
                        dsInfo = data.ExecuteDataset(strSql, paraList);
                    }
                    else
                    {
                        // This differs from the empty-condition query: STROKENO and ALIASNO come
                        // from T_CODEX rather than T_CODEX_DETAIL, and TOPRETAILPRICE is also
                        // returned. Consumers of the two result shapes must not assume identical
                        // columns.
                        strSql = "SELECT  T_MEDICARE_CLASS.MEDICARECLASS,s.MEDICARECLASS ,T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.AMOUNTLOWERLIMIT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                            + "( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                            + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                            + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                            + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                            + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                            + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                            + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE,MEDICARETYPE, NMEDICARETYPE,BID , "
                            + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                            + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                            + " T_CODEX.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                            + " ,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPRETAILPRICE FROM T_CODEX ,T_CODEX_DETAIL "
                            + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                            + " AND T_CODEX_DETAIL.STOPFLAG <> 1 "
                            + " ) "
                            + " T_CODEX  "
                            + " LEFT JOIN T_MEDICARE_CLASS ON T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE" +
                             " LEFT JOIN T_MEDICARE_CLASS S ON S.MEDICAREID = T_CODEX.NMEDICARETYPE";
                        // Stock rows are joined to the renamed detail number, which the view
                        // exposes as T_CODEX.LEECHDOMNO. One row appears for each packaging detail
                        // that the pharmacy holds.
                        strSql += " WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO ";
                        strSql += " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE and (BANSELL<>'1' or BANSELL is null)";
                        // These are the view's columns, not the base table's. CODENO is the main
                        // entry's SPELLNO. SPELLNO and CUSTOMNO come from the detail. ALIASNO
                        // comes from the main entry in this variant. LEECHDOMNAME is the detail's
                        // trade name.
                        strSql += " AND( T_CODEX.CODENO LIKE :CON1";
                        strSql += " OR T_CODEX.CODENO LIKE :CON2";
                        strSql += " OR T_CODEX.SPELLNO LIKE :CON1";
                        strSql += " OR T_CODEX.SPELLNO LIKE :CON2";
                        strSql += " OR T_CODEX.CUSTOMNO LIKE :CON1";
                        strSql += " OR T_CODEX.CUSTOMNO LIKE :CON2";
                        strSql += " OR T_CODEX.ALIASNO LIKE :CON1";
                        strSql += " OR T_CODEX.ALIASNO LIKE :CON2";
                        strSql += " OR T_CODEX.LEECHDOMNAME LIKE :CON1";
                        strSql += " OR T_CODEX.LEECHDOMNAME LIKE :CON2)";
                        QueryParameterCollection paraList = new QueryParameterCollection(3);
                        paraList.Add(":EXECOFFICE", ExecOffice);
                        // The drug branch wraps the search text in % on both sides, so it matches
                        // anywhere in the code, pinyin, alias or name. The charge-item branch
                        // above only matches prefixes.
                        paraList.Add(":CON1", "%" + FindCondition.ToLower() + "%");
                        // Example: "amx" binds CON1 = "%amx%" and CON2 = "%AMX%". A stored name
                        // containing "AMX" anywhere, such as "XAMX10", matches through CON2.
                        paraList.Add(":CON2", "%" + FindCondition.ToUpper() + "%");
                        dsInfo = data.ExecuteDataset(strSql, paraList);
                    }
                    // This return is also inside the try, so the finally block below closes the
                    // drug-branch connection after the DataSet is produced.
                    return dsInfo;
                }
                catch (Exception e)
                {
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    data.Close();
                }
            }
        }

        /// <summary>
        /// strType is not used by the query. The charge-item half fixes TYPE to 0 or 2 itself. Any
        /// non-empty strFindCondition skips the database entirely, so no connection is needed in
        /// that case.
        /// </summary>
        public DataSet GetSummaryInfoAndLeechdom(string strExecOffice, string strType, string strFindCondition)
        {
            string sql = "";
            // Only the empty-condition case builds a query. Any non-empty search text returns
            // null, so callers must check for null before reading tables.
            if (strFindCondition == "")
            {
                // The two halves are combined with UNION ALL, so their select lists must keep the
                // same count and order of columns. Charge items are mapped onto drug column names,
                // for example CHARGEITEM as CURRENCYNAME and UNITPRICE as RETAILPRICE, so both
                // kinds can be listed in one table.
                sql = "SELECT * FROM (SELECT A.LEECHDOMNO,A.CURRENCYNAME,A.SPECS,A.CODENO,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.ALIASNO,A.GMP,"
                    + "A.LEECHDOMCLASS,A.LEECHDOMUSE,A.UNIT,A.DOSAGETYPE,A.TOXICITY,A.WORTH,A.SOURCE,A.RETAILPRICE, A.MEDICARETYPE,B.AMOUNT,B.BANSELL "
                    + "FROM T_CODEX A,T_COUNT_STORAGE B,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND C.OFFICEID=B.DRUGSTOREID "
                    + "AND C.OFFICE=:EXECOFFICE AND B.AMOUNT>0 "
                    + "UNION ALL "
                    + "SELECT ITEMID AS LEECHDOMNO,CHARGEITEM AS CURRENCYNAME,'' AS SPECS,CODENO,SPELLNO,CUSTOMNO,STROKENO,'' AS ALIASNO,'' "
                    + "AS GMP,SUMMARY AS LEECHDOMCLASS,REPORTITEM AS LEECHDOMUSE,UNIT,CHAR(TYPE) AS DOSAGETYPE,CHAR(FIXEDPRICE) AS TOXICITY,"
                    + "'' AS WORTH,'' AS SOURCE,UNITPRICE AS RETAILPRICE,CHAR(ESPECIALCHECK) AS MEDICARETYPE,DECIMAL(ROLLTYPE) AS AMOUNT,CLINICINVOICEID AS BANSELL "
                    + "FROM D_SUMMARY_INFO,D_SUMMARY_OFFICE WHERE UNITPRICE>0 AND (D_SUMMARY_INFO.TYPE=0 OR D_SUMMARY_INFO.TYPE=2) "
                    + "AND D_SUMMARY_INFO.ITEMID=D_SUMMARY_OFFICE.CHARGEITEMCODE)t";
                // The drug half keeps only positive stock at the named office. The charge-item
                // half has no office condition, no STOPFLAG filter and no exclusion of items 01 to
                // 04. It joins D_SUMMARY_OFFICE on CHARGEITEMCODE, not ITEMID, so an item with
                // several office rows appears once per row. CHAR and DECIMAL convert the type,
                // fixed-price, check and ROLLTYPE values so they fit the drug columns they share.
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // :EXECOFFICE appears only in the drug half, where it is compared with
                // T_OFFICE.OFFICE, the office name.
                parameters.Add(":EXECOFFICE", strExecOffice);
                // This uses the class field, so the instance must have been built with the
                // IDataAccess constructor. The connection is not opened or closed here.
                data.ExecuteDataset(sql, parameters, ds);
                // ds is passed into ExecuteDataset and returned afterwards, so it must be filled
                // by that call. This differs from Get_SummaryInfo, which takes the DataSet that
                // ExecuteDataset returns.
                return ds;
            }
            else
                return null;
        }

        /// <summary>
        /// This looks up the stock of one packaging detail in one pharmacy. LeechdomID is a detail
        /// number (LEECHDOMDETAILNO). The T_CODEX.* columns in the result belong to the main entry
        /// that the detail belongs to.
        /// </summary>
        public DataSet QueryLeechdomCount(string LeechdomID, string ExecOffice)
        {
            SqlStruct sqlStruct = new SqlStruct();
            string strSql;
            DataSet dsInfo = new DataSet();
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // This method uses its own connection, opened outside the try as in Get_SummaryInfo,
            // so it also works on an instance built with the parameterless constructor.
            data.Open();
            try
            {
                // Four tables are joined. The detail is joined to stock on the detail number, the
                // detail to its main entry on LEECHDOMNO, and the stock to the office on
                // DRUGSTOREID. Each matching stock row yields one result row.
                strSql = "SELECT T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL FROM T_CODEX,T_COUNT_STORAGE,T_OFFICE,T_CODEX_DETAIL ";
                strSql += "WHERE T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO ";
                // The office is matched on T_OFFICE.OFFICEID, an ID, whereas Get_SummaryInfo
                // matches T_OFFICE.OFFICE, a name. Pass the matching kind of value. Only rows with
                // positive stock are returned, so an empty result can mean either an unknown item
                // or no stock.
                strSql += "AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICEID=:EXECOFFICE AND AMOUNT>0 AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=:LEECHDOMNO";
                QueryParameterCollection paraList = new QueryParameterCollection(2);
                paraList.Add(":EXECOFFICE", ExecOffice);
                paraList.Add(":LEECHDOMNO", LeechdomID);
                // The returned DataSet replaces dsInfo. The finally block closes the connection
                // after the return value has been produced.
                dsInfo = data.ExecuteDataset(strSql, paraList);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet Get_ClinicSummaryInfo(string ExecOffice)
        {
            // Outpatient charge items: Type "0" plus the shared type 2 rows.
            return Get_SummaryInfo(ExecOffice, "0", 0, "");
        }
        /// <summary>
        /// This is the same list as the one-argument form, narrowed by a prefix search on the code
        /// columns and ChargeItem. A null FindCondition reaches the search branch and ends as a
        /// LogonException.
        /// </summary>
        public DataSet Get_ClinicSummaryInfo(string ExecOffice, string FindCondition)
        {
            return Get_SummaryInfo(ExecOffice, "0", 0, FindCondition);
        }
        public DataSet Get_LeechdomInfo(string ExecOffice)
        {
            // A YP_ZL of 1 selects the drug catalogue, and the empty Type string is never parsed
            // on that path.
            return Get_SummaryInfo(ExecOffice, "", 1, "");
        }
        /// <summary>
        /// This is a substring search over the drug catalogue of the office named by ExecOffice.
        /// The matching rules are those of the drug search branch in Get_SummaryInfo.
        /// </summary>
        public DataSet Get_LeechdomInfo(string ExecOffice, string FindCondition)
        {
            return Get_SummaryInfo(ExecOffice, "", 1, FindCondition);
        }

        /// <summary>
        /// This lists stock for one pharmacy, found by T_OFFICE.OFFICE, with one row per packaging
        /// detail. Unlike the drug branch of Get_SummaryInfo, it selects named columns, excludes
        /// '中草药' items, inner-joins T_MEDICARE_CLASS and does not filter on BANSELL.
        /// </summary>
        public DataSet GetLeechdomInfo(string ExecOffice, string FindCondition, bool IsAmount)
        {
            SqlStruct sqlStruct = new SqlStruct();
            string strSql;
            DataSet dsInfo = new DataSet();
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // The connection is opened outside the try block, as in Get_SummaryInfo. An Open
            // failure therefore skips both the LogonException wrapping and the Close call.
            data.Open();
            // When IsAmount is true, items with zero or negative stock are dropped. When false,
            // every stocked row is returned whatever its amount.
            string amont = "";
            if (IsAmount)
            {
                // The fragment is spliced into both queries between the office condition and the
                // medicare class join, and its surrounding spaces keep the SQL words apart.
                // Example: when IsAmount is false, the empty string leaves the text around it
                // unchanged, so zero-stock rows remain.
                amont = " AND AMOUNT>0 ";
            }
            try
            {
                // A null FindCondition takes the search branch, throws on ToUpper inside the try,
                // and ends as a LogonException after the connection is closed.
                if (FindCondition == "")
                {
                    // Herbal items ('中草药') are always excluded from this list. The inner join to
                    // T_MEDICARE_CLASS drops any detail row whose MEDICARETYPE has no matching
                    // class. Results are ordered by the detail number.
                    strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL, " +
                      " T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.RetailPrice, " +
                      " T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.MEDICARETYPE, " +
                      " T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO, " +
                      " T_CODEX.SPELLNO as CODENO,T_CODEX.ALIASNO,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.SPEC " +
                      " ,t_codex_detail.INHOSPITALUNIT,t_codex_detail.OUTPATIENTUNIT " +
                      " ,t_codex_detail.CHANGERATIO,T_CODEX.TOXICITY,T_CODEX.DOSAGETYPE,SPLITTYPE AS ISSPLIT,T_CODEX_DETAIL.ANTIBACTERIALLEVEL " +
                      " FROM T_COUNT_STORAGE,T_OFFICE,T_MEDICARE_CLASS,T_CODEX " +
                      " ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO " +
                      " AND T_CODEX.LEECHDOMCLASS <> '中草药' " +
                      " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE " +
                      amont +
                      " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " +
                      " AND T_CODEX_DETAIL.STOPFLAG <> 1 " +
                      " ORDER BY LEECHDOMNO";
                    // ISSPLIT is an alias of SPLITTYPE. ORDER BY LEECHDOMNO sorts by the selected
                    // alias, which is the detail number, so the details of one main entry are not
                    // necessarily listed together.
                    QueryParameterCollection paraList = new QueryParameterCollection(1);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
                else
                {
                    // This has the same columns and joins as the empty-condition query. The ten
                    // LIKE tests cover the detail and main pinyin codes, the detail custom code,
                    // the main alias code and the detail trade name. There is no ORDER BY, so the
                    // row order is left to the database.
                    strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL, " +
                        " T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.RetailPrice, " +
                        " T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.MEDICARETYPE, " +
                        " T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO, " +
                        " T_CODEX.SPELLNO as CODENO,T_CODEX.ALIASNO,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.SPEC " +
                        " ,t_codex_detail.INHOSPITALUNIT,t_codex_detail.OUTPATIENTUNIT " +
                        " ,t_codex_detail.CHANGERATIO,T_CODEX.TOXICITY,T_CODEX.DOSAGETYPE,SPLITTYPE AS ISSPLIT,T_CODEX_DETAIL.ANTIBACTERIALLEVEL " +
                        " FROM T_COUNT_STORAGE,T_OFFICE,T_MEDICARE_CLASS,T_CODEX " +
                        " ,T_CODEX_DETAIL " +
                        "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO " +
                        " AND T_CODEX.LEECHDOMCLASS <> '中草药' " +
                        " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE " +
                        amont +
                        " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE" +
                        " AND( T_CODEX_DETAIL.SPELLNO LIKE :CON1 " +
                        " OR T_CODEX_DETAIL.SPELLNO LIKE :CON2 " +
                        " OR T_CODEX.SPELLNO LIKE :CON1" +
                        " OR T_CODEX.SPELLNO LIKE :CON2" +
                        " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON1" +
                        " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON2" +
                        " OR T_CODEX.ALIASNO LIKE :CON1" +
                        " OR T_CODEX.ALIASNO LIKE :CON2" +
                        " OR T_CODEX_DETAIL.TRADENAME LIKE :CON1" +
                        " OR T_CODEX_DETAIL.TRADENAME LIKE :CON2)";
                    // The stop filter is added after the closing parenthesis of the OR block. It
                    // therefore applies to every row, not to one of the alternatives.
                    strSql += " AND T_CODEX_DETAIL.STOPFLAG <> 1 ";
                    QueryParameterCollection paraList = new QueryParameterCollection(2);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    // The upper-case form is bound to CON1 and the lower-case form to CON2 here,
                    // the reverse of the other methods. Since both parameters are tested on every
                    // column, the result is the same.
                    paraList.Add(":CON1", "%" + FindCondition.ToUpper() + "%");
                    // Example: "vc" binds CON1 = "%VC%" and CON2 = "%vc%". Both forms are tried on
                    // each of the five columns.
                    paraList.Add(":CON2", "%" + FindCondition.ToLower() + "%");
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetLeechdomInfo(string ExecOffice, string FindCondition)
        {
            // The two-argument form keeps only items with positive stock.
            return GetLeechdomInfo(ExecOffice, FindCondition, true);
        }

        /// <summary>
        /// This overload reads the data field, unlike the one- and two-argument Get_LeechdomInfo
        /// overloads, and it has no try block. Database errors reach the caller unwrapped rather
        /// than as LogonException. ExecOffice is matched on T_OFFICE.OFFICE, the office name.
        /// </summary>
        public DataSet Get_LeechdomInfo(string ExecOffice, string FindCondition, int jz_Type)
        {
            string strSql;
            DataSet dsInfo = new DataSet();
            // A jz_Type of 0 returns only medical-supply items ('医材') marked ISACCOUNT = '是'. Any
            // other value returns every sellable class. Both branches require positive stock and a
            // non-stopped, non-blocked item.
            if (jz_Type == 0)  //门诊
            {
                if (FindCondition == "")
                {
                    // The inline view is the one used in Get_SummaryInfo, with ANTIBACTERIALLEVEL
                    // added and NMEDICARETYPE removed. It is also restricted inside the view to
                    // details with ISACCOUNT = '是'. T_MEDICARE_CLASS is joined with a comma join,
                    // so details without a matching class are left out.
                    strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS, T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                    + "( select CURRENCYNAME, LEECHDOMCHEMNAME, "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                    + " ,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.ANTIBACTERIALLEVEL FROM T_CODEX ,T_CODEX_DETAIL "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " AND T_CODEX_DETAIL.STOPFLAG <> 1 AND T_CODEX_DETAIL.ISACCOUNT='是' "
                    + " ) "
                    + " T_CODEX ,T_MEDICARE_CLASS "
                    + "WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO ";
                    // Positive stock and a sale that is not blocked are both required. A null
                    // BANSELL counts as sellable.
                    strSql += "AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE AND AMOUNT>0 AND (BANSELL<>'1' or BANSELL is null)";
                    strSql += " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE ";
                    // Matching the class with LIKE '%医材%' also accepts any class name that merely
                    // contains that text.
                    strSql += "AND T_CODEX.LEECHDOMCLASS LIKE '%医材%'";
                    QueryParameterCollection paraList = new QueryParameterCollection(1);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
                else
                {
                    // The search variant also returns AMOUNTLOWERLIMIT and TOPRETAILPRICE, which
                    // the empty-condition query of this branch lacks, and it takes STROKENO from
                    // T_CODEX. Code reading the result should not assume that both queries return
                    // the same columns.
                    strSql = "SELECT  T_MEDICARE_CLASS.MEDICARECLASS,T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.AMOUNTLOWERLIMIT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                        + "( select CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE,MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                        + " ,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.ANTIBACTERIALLEVEL,T_CODEX_DETAIL.TOPRETAILPRICE FROM T_CODEX ,T_CODEX_DETAIL "
                        + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " AND T_CODEX_DETAIL.STOPFLAG <> 1 AND T_CODEX_DETAIL.ISACCOUNT='是' "
                        + " ) "
                        + " T_CODEX ,T_MEDICARE_CLASS "
                        + "WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO ";
                    strSql += "AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE AND AMOUNT>0 and (BANSELL<>'1' or BANSELL is null)";
                    strSql += " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE ";
                    // The class filter is placed before the OR block and joined with AND, so it
                    // applies to every search hit.
                    strSql += "AND T_CODEX.LEECHDOMCLASS LIKE '%医材%'";
                    // These are the view's columns. CODENO is the main entry's pinyin code,
                    // SPELLNO, CUSTOMNO and ALIASNO come from the detail, and LEECHDOMNAME is the
                    // detail trade name.
                    strSql += " AND( T_CODEX.CODENO LIKE :CON1";
                    strSql += " OR T_CODEX.CODENO LIKE :CON2";
                    strSql += " OR T_CODEX.SPELLNO LIKE :CON1";
                    strSql += " OR T_CODEX.SPELLNO LIKE :CON2";
                    strSql += " OR T_CODEX.CUSTOMNO LIKE :CON1";
                    strSql += " OR T_CODEX.CUSTOMNO LIKE :CON2";
                    strSql += " OR T_CODEX.ALIASNO LIKE :CON1";
                    strSql += " OR T_CODEX.ALIASNO LIKE :CON2";
                    strSql += " OR T_CODEX.LEECHDOMNAME LIKE :CON1";
                    strSql += " OR T_CODEX.LEECHDOMNAME LIKE :CON2)";
                    QueryParameterCollection paraList = new QueryParameterCollection(3);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    // This is a substring match. Example: "sy" binds CON1 = "%sy%" and CON2 =
                    // "%SY%".
                    paraList.Add(":CON1", "%" + FindCondition.ToLower() + "%");
                    paraList.Add(":CON2", "%" + FindCondition.ToUpper() + "%");
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
            }
            else  //急诊
            {
                // Any jz_Type other than 0 reaches this branch, including negative values. The
                // queries match the branch above except that the ISACCOUNT and '医材' conditions are
                // dropped, so every class with positive stock at the office can be returned.
                if (FindCondition == "")
                {
                    strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS, T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                    + "( select CURRENCYNAME, LEECHDOMCHEMNAME, "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                    + " ,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.ANTIBACTERIALLEVEL FROM T_CODEX ,T_CODEX_DETAIL "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " AND T_CODEX_DETAIL.STOPFLAG <> 1 "
                    + " ) T_CODEX ,T_MEDICARE_CLASS "
                    + "WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO ";
                    strSql += "AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE AND AMOUNT>0 AND (BANSELL<>'1' or BANSELL is null)";
                    strSql += " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE ";
                    QueryParameterCollection paraList = new QueryParameterCollection(1);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
                else
                {
                    // This differs from the empty-condition query in the same way as the branch
                    // above. AMOUNTLOWERLIMIT and TOPRETAILPRICE are added, and STROKENO comes
                    // from T_CODEX.
                    strSql = "SELECT  T_MEDICARE_CLASS.MEDICARECLASS,T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.AMOUNTLOWERLIMIT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                        + "( select CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE,MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                        + " ,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.ANTIBACTERIALLEVEL,T_CODEX_DETAIL.TOPRETAILPRICE FROM T_CODEX ,T_CODEX_DETAIL "
                        + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " AND T_CODEX_DETAIL.STOPFLAG <> 1 "
                        + " ) T_CODEX ,T_MEDICARE_CLASS "
                        + "WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO ";
                    strSql += "AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_OFFICE.OFFICE=:EXECOFFICE AND AMOUNT>0 and (BANSELL<>'1' or BANSELL is null)";
                    strSql += " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE ";
                    strSql += " AND( T_CODEX.CODENO LIKE :CON1";
                    strSql += " OR T_CODEX.CODENO LIKE :CON2";
                    strSql += " OR T_CODEX.SPELLNO LIKE :CON1";
                    strSql += " OR T_CODEX.SPELLNO LIKE :CON2";
                    strSql += " OR T_CODEX.CUSTOMNO LIKE :CON1";
                    strSql += " OR T_CODEX.CUSTOMNO LIKE :CON2";
                    strSql += " OR T_CODEX.ALIASNO LIKE :CON1";
                    strSql += " OR T_CODEX.ALIASNO LIKE :CON2";
                    strSql += " OR T_CODEX.LEECHDOMNAME LIKE :CON1";
                    strSql += " OR T_CODEX.LEECHDOMNAME LIKE :CON2)";
                    QueryParameterCollection paraList = new QueryParameterCollection(3);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    paraList.Add(":CON1", "%" + FindCondition.ToLower() + "%");
                    paraList.Add(":CON2", "%" + FindCondition.ToUpper() + "%");
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
            }
            // Both branches end here. The DataSet returned by ExecuteDataset is passed on as it
            // is, and the connection belongs to the caller, so it is not closed here.
            return dsInfo;
        }

        public DataSet Get_InHosSummaryInfo(string ExecOffice)
        {
            // Inpatient charge items: Type "1" plus the shared type 2 rows.
            return Get_SummaryInfo(ExecOffice, "1", 0, "");
        }
        /// <summary>
        /// This is the inpatient list narrowed by a prefix search. The matching follows the
        /// charge-item search branch of Get_SummaryInfo.
        /// </summary>
        public DataSet Get_InHosSummaryInfo(string ExecOffice, string FindCondition)
        {
            return Get_SummaryInfo(ExecOffice, "1", 0, FindCondition);
        }

        /// <summary>
        /// This searches the whole catalogue with no office, stock or stop filter, using the data
        /// field. It has no try block, so errors are not wrapped.
        /// </summary>
        public DataSet Get_UniteLeechdomInfo(string FindCondition)
        {
            string strSQL = "";
            DataSet dsInfo = new DataSet();
            // A null FindCondition goes to the search branch, and ToUpper there throws an
            // unwrapped NullReferenceException.
            if (FindCondition == "")
            {
                // Every catalogue row is repeated once per detail row, because only T_CODEX
                // columns are selected over the join. A drug with three details appears three
                // times.
                strSQL = "SELECT T_CODEX.* FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
                // The single-argument ExecuteDataset overload is used because this statement has
                // no placeholders. Its returned DataSet replaces dsInfo.
                dsInfo = data.ExecuteDataset(strSQL);
            }
            else
            {
                // The OR block below is parenthesised, so the join condition on LEECHDOMNO still
                // applies to every match instead of only the first alternative.
                strSQL = "SELECT T_CODEX.* FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
                strSQL += "AND ( ";
                strSQL += "T_CODEX.SPELLNO LIKE :CON1 ";
                strSQL += " OR T_CODEX.SPELLNO LIKE :CON2 ";
                strSQL += " OR T_CODEX_DETAIL.SPELLNO LIKE :CON1";
                strSQL += " OR T_CODEX_DETAIL.SPELLNO LIKE :CON2";
                strSQL += " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON1";
                strSQL += " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON2";
                strSQL += " OR T_CODEX.ALIASNO LIKE :CON1";
                strSQL += " OR T_CODEX.ALIASNO LIKE :CON2";
                strSQL += " OR T_CODEX_DETAIL.TRADENAME LIKE :CON1";
                strSQL += " OR T_CODEX_DETAIL.TRADENAME LIKE :CON2)";
                QueryParameterCollection paraList = new QueryParameterCollection(1);
                // The search text is matched anywhere, in both cases, across the main and detail
                // codes and the trade name.
                paraList.Add(":CON1", "%" + FindCondition.ToUpper() + "%");
                paraList.Add(":CON2", "%" + FindCondition.ToLower() + "%");
                // The capacity of 1 given to the collection does not stop both CON1 and CON2 from
                // being added.
                dsInfo = data.ExecuteDataset(strSQL, paraList);
            }
            return dsInfo;
        }
        #region 已作废
        /// <summary>
        /// 查询药品、医材的药品批次信息
        /// </summary>
        public DataSet FindMedicStorageInfo(string ExecOffice, string FindCondition)
        {
            SqlStruct sqlStruct = new SqlStruct();
            string strSql;
            DataSet dsInfo = new DataSet();
            // This method uses its own connection, opened before the try, so it works on an
            // instance built with the parameterless constructor. The finally block below closes
            // the connection whether the query succeeds or fails.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // A null condition is treated the same as an empty one. The single-argument
                // overload depends on this because it passes null.
                if (FindCondition == "" || FindCondition == null)
                {
                    // The inline view renames the detail number to LEECHDOMNO, so batch rows in
                    // T_MEDIC_STORAGE join per packaging detail. PHARMACYID ties each batch to an
                    // office, which is matched here by name. Stopped details, zero amounts and
                    // blocked items are not filtered out.
                    strSql = "SELECT T_CODEX.*,T_MEDIC_STORAGE.BATCHSERIAL,BATCHNO,PHARMACYID,AMOUNT,PERIODVALIDITY,PUTPLACE,STOCKUNITID FROM"
                        + "( select CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " ) T_CODEX,T_MEDIC_STORAGE,T_OFFICE "
                        + " WHERE T_CODEX.LEECHDOMNO=T_MEDIC_STORAGE.LEECHDOMNO "
                        + " AND T_OFFICE.OFFICEID=T_MEDIC_STORAGE.PHARMACYID "
                        + " AND T_OFFICE.OFFICE=:EXECOFFICE";
                    QueryParameterCollection paraList = new QueryParameterCollection(1);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    // This fills dsInfo in place and returns it, rather than replacing it with a
                    // returned DataSet as Get_SummaryInfo does.
                    data.ExecuteDataset(strSql, paraList, dsInfo);
                }
                else
                {
                    // This is the base query of the empty-condition branch, with the search
                    // conditions appended after the office condition.
                    strSql = "SELECT T_CODEX.*,T_MEDIC_STORAGE.BATCHSERIAL,BATCHNO,PHARMACYID,AMOUNT,PERIODVALIDITY,PUTPLACE,STOCKUNITID FROM"
                        + "( select CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " ) T_CODEX,T_MEDIC_STORAGE,T_OFFICE "
                        + " WHERE T_CODEX.LEECHDOMNO=T_MEDIC_STORAGE.LEECHDOMNO "
                        + " AND T_OFFICE.OFFICEID=T_MEDIC_STORAGE.PHARMACYID "
                        + " AND T_OFFICE.OFFICE=:EXECOFFICE";
                    // CODENO is the main entry's SPELLNO from the view. SPELLNO, CUSTOMNO and
                    // ALIASNO come from the detail, and LEECHDOMNAME is the trade name.
                    strSql += " AND( T_CODEX.CODENO LIKE :FindConditionUpper";
                    strSql += " OR T_CODEX.CODENO LIKE :FindConditionLower";
                    strSql += " OR T_CODEX.SPELLNO LIKE :FindConditionUpper";
                    strSql += " OR T_CODEX.SPELLNO LIKE :FindConditionLower";
                    strSql += " OR T_CODEX.CUSTOMNO LIKE :FindConditionUpper";
                    strSql += " OR T_CODEX.CUSTOMNO LIKE :FindConditionLower";
                    strSql += " OR T_CODEX.ALIASNO LIKE :FindConditionUpper";
                    strSql += " OR T_CODEX.ALIASNO LIKE :FindConditionLower";
                    strSql += " OR T_CODEX.LEECHDOMNAME LIKE :FindConditionUpper";
                    strSql += " OR T_CODEX.LEECHDOMNAME LIKE :FindConditionLower)";
                    QueryParameterCollection paraList = new QueryParameterCollection(1);
                    paraList.Add(":EXECOFFICE", ExecOffice);
                    // Here only a trailing % is appended, so batch searches match by prefix.
                    paraList.Add(":FindConditionUpper", FindCondition.ToUpper() + "%");
                    // Example: "pen" binds FindConditionUpper = "PEN%" and FindConditionLower =
                    // "pen%".
                    paraList.Add(":FindConditionLower", FindCondition.ToLower() + "%");
                    data.ExecuteDataset(strSql, paraList, dsInfo);
                }
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// This passes null, which the two-argument form treats like an empty string, so the whole
        /// batch list for the office is returned.
        /// </summary>
        public DataSet FindMedicStorageInfo(string ExecOffice)
        {
            return FindMedicStorageInfo(ExecOffice, null);
        }
        #endregion

        //通过itemid 检索收费项目SUMMARY信息
        public string GetSummaryByItemID(string ItemID)
        {
            // This uses the data field and has no finally block, so the connection is neither
            // opened nor closed here.
            string strSql = "";
            // This returns the SUMMARY of the item with the given ITEMID. The scalar is converted
            // with ToString, so a missing item does not yield an empty string.
            strSql = "SELECT SUMMARY FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
            QueryParameterCollection Paras = new QueryParameterCollection(1);
            Paras.Add(":ITEMID", ItemID);
            try
            {
                // A database failure, or a failure while converting the scalar, is wrapped as
                // LogonException with the original as the inner exception.
                return data.ExecuteScalar(strSql, Paras).ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Class chooses the filter. '护理项目' applies the same exclusion of items 01 to 04 used
        /// elsewhere. '检查化验' keeps only the three test and examination fee summaries. Any other
        /// value applies no class filter at all.
        /// </summary>
        public DataSet Get_SummaryInfoByClass(string Class, string Type, string FindCondition)
        {
            string strSql;
            DataSet dsInfo = new DataSet();

            // One collection serves all six branches below. Only the branch that runs fills it,
            // after clearing it.
            QueryParameterCollection paraList = new QueryParameterCollection();
            try
            {
                // A null FindCondition takes the search branch and throws on ToLower. The catch
                // wraps that failure as a LogonException.
                if (FindCondition == "")
                {
                    // Class is compared exactly. Any other value, including the same word with a
                    // trailing space, falls to the unfiltered else branch.
                    if (Class == "护理项目")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND (D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += " AND ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04' ";
                        strSql += " AND STOPFLAG=0 ";
                        // Each branch clears the shared parameter list before adding its own
                        // values, so no parameter from another branch is left bound to the
                        // statement.
                        paraList.Clear();
                        // Type must parse as an integer. The wrappers pass "0" or "1", which
                        // yields TYPE 0 or TYPE 1 items together with the shared TYPE 2 rows.
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        // There is no office condition, so the list covers items of every office,
                        // unlike Get_SummaryInfo.
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                    else if (Class == "检查化验")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND (D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        // Only items whose SUMMARY exactly equals one of the three fee names are
                        // returned. Items 01 to 04 are not excluded in this branch.
                        strSql += "AND (SUMMARY = '化验费' OR SUMMARY = '检查费' OR SUMMARY = '检验费')";
                        strSql += " AND STOPFLAG=0 ";
                        paraList.Clear();
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                    else
                    {
                        // This returns every priced, non-stopped item of the requested type plus
                        // the type 2 items, with no class filter and no exclusion of items 01 to
                        // 04.
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND (D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += " AND STOPFLAG=0 ";
                        paraList.Clear();
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                }
                else
                {
                    // These are the lower and upper forms of the search text. The branches below
                    // use each one only as a prefix.
                    string strCondition1 = FindCondition.ToLower();
                    string strCondition2 = FindCondition.ToUpper();

                    if (Class == "护理项目")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND ";
                        strSql += " STOPFLAG=0 AND";
                        strSql += "(D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        // This is the same exclusion of items 01 to 04, wrapped in its own
                        // parentheses here, followed by the search block in a separate pair of
                        // parentheses.
                        strSql += " AND (ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04') AND ( ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON2)";
                        paraList.Clear();
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        // Example: "hl" binds CON1 = "hl%" and CON2 = "HL%", which are matched
                        // against the four code columns and ChargeItem.
                        paraList.Add(":CON1", strCondition1 + "%");
                        paraList.Add(":CON2", strCondition2 + "%");
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                    else if (Class == "检查化验")
                    {
                        // This is the '检查化验' filter with the same prefix search. STOPFLAG and TYPE
                        // are tested before the fee names, which does not change the result.
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0  ";
                        strSql += " AND STOPFLAG=0 ";
                        strSql += " AND (D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += "AND (SUMMARY = '化验费' OR SUMMARY = '检查费' OR SUMMARY = '检验费') AND ( ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON2)";
                        paraList.Clear();
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        paraList.Add(":CON1", strCondition1 + "%");
                        paraList.Add(":CON2", strCondition2 + "%");
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                    else
                    {
                        // This search applies no class filter, like the empty-condition else
                        // branch, but uses the same prefix matching.
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0  ";
                        strSql += " AND STOPFLAG=0 ";
                        strSql += " AND (D_SUMMARY_INFO.TYPE=:TYPE OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += "AND ( ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON2) ";
                        paraList.Clear();
                        paraList.Add(":TYPE", Convert.ToInt32(Type));
                        paraList.Add(":CON1", strCondition1 + "%");
                        paraList.Add(":CON2", strCondition2 + "%");
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                }
                // dsInfo, filled in place by whichever branch ran, is returned. The connection is
                // left open for the caller.
                return dsInfo;
            }
            catch (Exception e)
            {
                // A Type that does not parse is also wrapped here, because Convert.ToInt32 runs
                // inside the try.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Type is fixed to 0 or 2 here. Only the two classes '检验' and '化验' are handled. Any other
        /// Class returns an empty DataSet rather than an error.
        /// </summary>
        public DataSet Get_ClinicDoctorSummaryInfoByClass(string Class, string FindCondition)
        {
            string strSql;
            DataSet dsInfo = new DataSet();
            // The collection is created empty. The empty-condition branches use the ExecuteDataset
            // overload without parameters and never touch it.
            QueryParameterCollection paraList = new QueryParameterCollection();
            try
            {
                // string.Empty == FindCondition is false for null, so a null condition takes the
                // search branch and then throws on ToLower.
                if (string.Empty == FindCondition)
                {
                    // The '检验' class keeps the SUMMARY values '检查费' and '检验费', and the '化验' class
                    // keeps '化验费' and '检查费'. '检查费' items therefore appear under both classes.
                    if (Class == "检验")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND (D_SUMMARY_INFO.TYPE=0 OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += "AND (SUMMARY = '检查费' OR SUMMARY = '检验费')";
                        strSql += " AND STOPFLAG=0 ";
                        // TYPE is fixed to 0 or 2 in the SQL text, so no parameter is bound.
                        data.ExecuteDataset(strSql, dsInfo);
                    }
                    else if (Class == "化验")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND (D_SUMMARY_INFO.TYPE=0 OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += "AND (SUMMARY = '化验费' OR SUMMARY = '检查费')";
                        strSql += " AND STOPFLAG=0 ";
                        data.ExecuteDataset(strSql, dsInfo);
                    }
                }
                else
                {
                    // These are the lower and upper copies used for the two prefix parameters.
                    // They are computed before the class test, so they are built even when the
                    // Class value matches neither branch.
                    string strCondition1 = FindCondition.ToLower();
                    string strCondition2 = FindCondition.ToUpper();

                    if (Class == "检验")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0  ";
                        strSql += " AND STOPFLAG=0 ";
                        strSql += " AND (D_SUMMARY_INFO.TYPE=0 OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += "AND (SUMMARY = '检查费' OR SUMMARY = '检验费') AND ( ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON2)";
                        // The list is still empty at this point, and clearing it does not change
                        // that. Only CON1 and CON2 are bound.
                        paraList.Clear();
                        paraList.Add(":CON1", strCondition1 + "%");
                        paraList.Add(":CON2", strCondition2 + "%");
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                    else if (Class == "化验")
                    {
                        strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 ";
                        strSql += " AND STOPFLAG=0 ";
                        strSql += " AND (D_SUMMARY_INFO.TYPE=0 OR D_SUMMARY_INFO.TYPE=2) ";
                        strSql += "AND (SUMMARY = '化验费' OR SUMMARY = '检查费') AND ( ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                        strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                        strSql += "D_Summary_Info.ChargeItem like :CON2)";
                        paraList.Clear();
                        paraList.Add(":CON1", strCondition1 + "%");
                        paraList.Add(":CON2", strCondition2 + "%");
                        data.ExecuteDataset(strSql, paraList, dsInfo);
                    }
                }
                // If Class matched neither value, no query ran and the new, empty DataSet is
                // returned.
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Inpatient: Type "1" plus the type 2 rows, with no search.
        /// </summary>
        public DataSet Get_InHosSummaryInfoByClass(string Class)
        {
            return Get_SummaryInfoByClass(Class, "1", "");
        }
        /// <summary>
        /// This is the inpatient list by class with a prefix search. A Class that matches no known
        /// value applies no class filter.
        /// </summary>
        public DataSet Get_InHosSummaryInfoByClass(string Class, string FindCondition)
        {
            return Get_SummaryInfoByClass(Class, "1", FindCondition);
        }
        public DataSet Get_ClinicSummaryInfoByClass(string Class)
        {
            // Outpatient charge items: Type "0" plus the shared type 2 rows.
            return Get_SummaryInfoByClass(Class, "0", "");
        }
        public DataSet Get_ClinicSummaryInfoByClass(string Class, string FindCondition)
        {
            return Get_SummaryInfoByClass(Class, "0", FindCondition);
        }
        /// <summary>
        /// ExecOfficeID is compared directly with DRUGSTOREID. The method uses the data field and
        /// has no try block, so errors are not wrapped. A null FindCondition goes to the search
        /// branch and throws on ToLower.
        /// </summary>
        public DataSet Get_LeechdomInfoByClass(string Class, string ExecOfficeID, string FindCondition)
        {
            string strSql;
            DataSet dsInfo = new DataSet();
            QueryParameterCollection paraList = new QueryParameterCollection();
            // The empty-string test selects the listing query, which is sorted by name. Any other
            // string, null included, takes the search query, which has no ORDER BY.
            if (FindCondition == "")
            {
                // Here ExecOfficeID is compared directly with T_COUNT_STORAGE.DRUGSTOREID, so it
                // must be an office ID, not a name. Both medicare class lookups are LEFT JOINs, so
                // items without a class are kept.
                strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,S.MEDICARECLASS,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL, " +
                    " T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.RetailPrice, " +
                    " T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.NMEDICARETYPE, " +
                    " T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.PRODUCTAREA, " +
                    " T_CODEX.SPELLNO as CODENO,T_CODEX.ALIASNO,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMCLASS,T_CODEX.TOXICITY,OUTPATIENTUNIT,T_CODEX.LEECHDOMUSE,T_CODEX.DOSAGETYPE " +
                    " FROM T_COUNT_STORAGE,T_CODEX,T_CODEX_DETAIL " +
                    " LEFT JOIN T_MEDICARE_CLASS ON T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " +
                    " LEFT JOIN T_MEDICARE_CLASS S ON S.MEDICAREID = T_CODEX_DETAIL.NMEDICARETYPE " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO" +
                    " AND T_COUNT_STORAGE.DRUGSTOREID =:EXECOFFICEID " +
                    " and T_CODEX_DETAIL.STOPFLAG <> 1" +
                    " AND (BANSELL<>'1' or BANSELL is null) ";
                // Medical supplies additionally require ISACCOUNT = '是' and a nonzero amount. The
                // other classes keep zero-stock rows. An unrecognised Class adds no class filter
                // and returns every class.
                if (Class == "医材")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '医材' and T_CODEX_DETAIL.ISACCOUNT='是' AND T_COUNT_STORAGE.AMOUNT <> 0 ";
                else if (Class == "中草药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中草药' ";
                else if (Class == "中成药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中成药' ";
                else if (Class == "西药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '西药' ";
                // ORDER BY is appended after the class filter so that it remains the last clause
                // of the statement.
                strSql += " order by LEECHDOMNAME ";
                paraList.Clear();
                paraList.Add(":EXECOFFICEID", ExecOfficeID);
                data.ExecuteDataset(strSql, paraList, dsInfo);
            }
            else
            {
                // This has the same columns, joins and LEFT JOINs as the empty-condition query.
                // The OR block is opened at the end of this string and closed by the appended
                // lines below.
                strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,S.MEDICARECLASS,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL, " +
                    " T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.RetailPrice, " +
                    " T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.NMEDICARETYPE, " +
                    " T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.PRODUCTAREA, " +
                    " T_CODEX.SPELLNO as CODENO,T_CODEX.ALIASNO,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMCLASS,T_CODEX.TOXICITY,OUTPATIENTUNIT,T_CODEX.LEECHDOMUSE,T_CODEX.DOSAGETYPE " +
                    " FROM T_COUNT_STORAGE,T_CODEX,T_CODEX_DETAIL " +
                    " LEFT JOIN T_MEDICARE_CLASS ON T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " +
                    " LEFT JOIN T_MEDICARE_CLASS S ON S.MEDICAREID = T_CODEX_DETAIL.NMEDICARETYPE " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO " +
                    " AND T_COUNT_STORAGE.DRUGSTOREID =:EXECOFFICEID AND (BANSELL<>'1' or BANSELL is null) " +
                    " and (";
                // The searched columns are the detail and main pinyin codes, the detail custom
                // code, the main alias code and the detail trade name, each tested with both case
                // forms.
                strSql += " T_CODEX_DETAIL.SPELLNO LIKE :CON1";
                strSql += " OR T_CODEX_DETAIL.SPELLNO LIKE :CON2";
                strSql += " OR T_CODEX.SPELLNO LIKE :CON1";
                strSql += " OR T_CODEX.SPELLNO LIKE :CON2";
                strSql += " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON1";
                strSql += " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON2";
                strSql += " OR T_CODEX.ALIASNO LIKE :CON1";
                strSql += " OR T_CODEX.ALIASNO LIKE :CON2";
                strSql += " OR T_CODEX_DETAIL.TRADENAME LIKE :CON1 ";
                strSql += " OR T_CODEX_DETAIL.TRADENAME LIKE :CON2) ";

                // The class filter follows the closing parenthesis of the OR block and is joined
                // with AND, so it applies to every match.
                if (Class == "医材")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '医材' and T_CODEX_DETAIL.ISACCOUNT='是' AND T_COUNT_STORAGE.AMOUNT <> 0 ";
                else if (Class == "中草药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中草药' ";
                else if (Class == "中成药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中成药' ";
                else if (Class == "西药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '西药' ";
                // The stopped-item filter is appended after the class filter. The result has no
                // ORDER BY, unlike the empty-condition branch, which sorts by LEECHDOMNAME.
                strSql += " and T_CODEX_DETAIL.STOPFLAG <> 1 ";
                paraList.Clear();
                paraList.Add(":EXECOFFICEID", ExecOfficeID);
                // Example: "xy" binds CON1 = "%xy%" and CON2 = "%XY%".
                paraList.Add(":CON1", "%" + FindCondition.ToLower() + "%");
                paraList.Add(":CON2", "%" + FindCondition.ToUpper() + "%");
                data.ExecuteDataset(strSql, paraList, dsInfo);
            }
            return dsInfo;
        }

        public DataSet Get_LeechdomInfoByClass(string Class, string ExecOfficeID)
        {
            // An empty search text takes the sorted branch with no search.
            return Get_LeechdomInfoByClass(Class, ExecOfficeID, "");
        }

        /// <summary>
        /// This uses the data field and has no try block, so database errors reach the caller
        /// unwrapped.
        /// </summary>
        public DataSet Get_SummaryInfoByItemNo(string ItemNo)
        {
            DataSet dsInfo = new DataSet();
            QueryParameterCollection paraList = new QueryParameterCollection();
            string strSql = "";
            // The parameter is named ITEMNO, but it is compared with ITEMID. There is no price or
            // stop filter, so stopped items are found too.
            strSql = "SELECT * FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMNO";
            paraList.Add(":ITEMNO", ItemNo);
            // Results are loaded into a table named D_SUMMARY_INFO, so callers can read the table
            // by that name rather than by index.
            data.ExecuteDataset(strSql, paraList, dsInfo, "D_SUMMARY_INFO");
            return dsInfo;
        }
        /// <summary>
        /// This returns the distinct SUMMARY values of every item, including stopped and
        /// zero-priced ones, with no try block.
        /// </summary>
        public DataSet GetSummary()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT distinct summary FROM D_SUMMARY_INFO";
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// This returns a subset of columns for every non-stopped item, with no price, type or
        /// office filter.
        /// </summary>
        public DataSet GetBaseSummary()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT ITEMID,CODENO,CUSTOMNO,SPELLNO,STROKENO, SUMMARY,CHARGEITEM,UNITPRICE FROM D_SUMMARY_INFO";
            strSql += " where STOPFLAG=0 ";
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;

        }

        /// <summary>
        /// 获取检验检查项目，只包括现在已有的检验检查项目
        /// </summary>
        /// <returns></returns>
        public DataSet GetCheckRollTypeSummary()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT ITEMID,CODENO,CUSTOMNO,SPELLNO,STROKENO, SUMMARY,CHARGEITEM,UNITPRICE FROM D_SUMMARY_INFO";
            // ROLLTYPE = 1 limits the list to check and test items, as the summary above states.
            strSql += " where STOPFLAG=0 and ROLLTYPE =1 ";
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// This is the same filter as the '护理项目' class, but it covers every TYPE and has no search.
        /// It uses the data field without a try block.
        /// </summary>
        public DataSet GetSummaryByHLXM()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0  ";
            strSql += " AND ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04'";
            strSql += " AND STOPFLAG=0 ";
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// This is the same fee-name filter as the '检查化验' class, without a TYPE condition or a
        /// search.
        /// </summary>
        public DataSet GetSummaryByJYHY()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 ";
            strSql += "AND  (SUMMARY = '化验费' OR SUMMARY = '检查费' OR SUMMARY = '检验费')"
                + " AND D_SUMMARY_INFO.STOPFLAG=0";
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        public DataSet GetSummaryByYC()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            // This covers every office and every class; only positive stock is required. The same
            // item appears once per pharmacy that holds it.
            strSql = "SELECT T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL FROM T_CODEX,T_COUNT_STORAGE,T_OFFICE " +
                "WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO " +
                " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID " +
                " AND AMOUNT>0 ";
            // T_OFFICE is joined only so that DRUGSTOREID must name a known office. No office
            // column is selected.
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        public DataSet FindByItemID(string ItemID)
        {
            try
            {
                DataSet dsInfo = new DataSet();
                // This is an inner join to the inpatient invoice item, so an item whose
                // INHOSINVOICEID has no match returns no row even if the ITEMID exists.
                string strSql = "SELECT D_SUMMARY_INFO.*,T_INHOSINVOICEITEM.INVOICEITEM AS INHOSINVOICEITEM FROM D_SUMMARY_INFO,T_INHOSINVOICEITEM " +
                    " WHERE ITEMID=:ITEMID AND D_SUMMARY_INFO.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":ITEMID", ItemID);
                data.ExecuteDataset(strSql, parameters, dsInfo);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This lists priced, non-stopped items linked to one office by EXECOFFICEID. The invoice
        /// and check-type joins of Get_SummaryInfo are not used, so items lacking those links still
        /// appear. TYPE is not filtered, and items 01 to 04 are not excluded.
        /// </summary>
        public DataSet FindByOfficeID(string OfficeID)
        {
            try
            {
                DataSet dsInfo = new DataSet();
                // Columns are listed explicitly rather than with *. UNIT is also returned as
                // RUNIT, so a consumer can edit one copy while keeping the other.
                string strSql = " SELECT "
                                + " D_SUMMARY_INFO.ATTITEMID,D_SUMMARY_INFO.CHARGEITEM, D_SUMMARY_INFO.CHECKITEM, "
                                + " D_SUMMARY_INFO.CLINICINVOICEID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CUSTOMNO,"
                                + " D_SUMMARY_INFO.ESPECIALCHECK,D_SUMMARY_INFO.EXPLAIN1,D_SUMMARY_INFO.EXPLAIN2,"
                                + " D_SUMMARY_INFO.EXPLAIN3,D_SUMMARY_INFO.FIXEDPRICE,D_SUMMARY_INFO.INHOSINVOICEID,"
                                + " D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.MEDICAREPRICEFIXING,"
                                + " D_SUMMARY_INFO.PERCENT,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.ROLLTYPE,"
                                + " D_SUMMARY_INFO.SPELLNO,D_SUMMARY_INFO.STOPFLAG,D_SUMMARY_INFO.STROKENO,"
                                + " D_SUMMARY_INFO.SUBJECTID,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.TYPE,"
                                + " D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.UNIT as RUNIT"
                                + " FROM D_SUMMARY_INFO,D_SUMMARY_OFFICE "
                                + " WHERE UNITPRICE>0 "
                                + " AND D_SUMMARY_OFFICE.EXECOFFICEID=:EXECOFFICEID"
                                + " AND D_SUMMARY_INFO.ITEMID=D_SUMMARY_OFFICE.ITEMID"
                                + " AND STOPFLAG=0 ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":EXECOFFICEID", OfficeID);
                data.ExecuteDataset(strSql, parameters, dsInfo);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //根据itemid 返回数据集含医保分类
        public DataSet GetMedicareTypeByItemID(string itemid)
        {
            try
            {
                DataSet dsInfo = new DataSet();
                // The LEFT OUTER JOIN keeps the item even when ESPECIALCHECK has no matching check
                // type; CHECKID and CHECKTYPE are then null.
                string strSql = "SELECT D_SUMMARY_INFO.*,T_CHECK_TYPE.CHECKID,T_CHECK_TYPE.CHECKTYPE FROM D_SUMMARY_INFO LEFT OUTER JOIN T_CHECK_TYPE "
                    + " ON D_SUMMARY_INFO.ESPECIALCHECK=T_CHECK_TYPE.CHECKID "
                    + " WHERE ITEMID=:ITEMID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":ITEMID", itemid);
                data.ExecuteDataset(strSql, parameters, dsInfo);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is an exact match on CHARGEITEM, with no filter on price, stop flag or type, so
        /// every item sharing the name is returned. There is no try block.
        /// </summary>
        public DataSet FindBySzzlf(string ChargeItem)
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "select * from D_SUMMARY_INFO where CHARGEITEM = :CHARGEITEM ";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":CHARGEITEM", ChargeItem);
            data.ExecuteDataset(strSql, parameters, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// This runs the same query as FindReportItem. This one has no try block, so errors reach
        /// the caller unwrapped.
        /// </summary>
        public DataSet GetReportItem()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT DISTINCT REPORTITEM FROM D_SUMMARY_INFO";
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// This is an exact name match that includes stopped and zero-priced items. Several items
        /// with the same name all come back.
        /// </summary>
        public DataSet FindByChargeItem(string ChargeItem)
        {
            try
            {
                DataSet dsInfo = new DataSet();
                // This is an inner join on the clinic invoice item, so charge items without a
                // matching CLINICINVOICEID are not found.
                string strSql = "SELECT D_SUMMARY_INFO.*,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,T_CLINICINVOICEITEM.INVOICEITEM "
                    + " FROM D_SUMMARY_INFO,T_CLINICINVOICEITEM WHERE T_CLINICINVOICEITEM.INVOICEID = D_SUMMARY_INFO.CLINICINVOICEID AND D_SUMMARY_INFO.CHARGEITEM=:CHARGEITEM";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":CHARGEITEM", ChargeItem);
                data.ExecuteDataset(strSql, parameters, dsInfo);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This runs the same statement as GetReportItem, but failures arrive as LogonException.
        /// </summary>
        public DataSet FindReportItem()
        {
            try
            {
                DataSet dsInfo = new DataSet();
                string strSql = "SELECT DISTINCT REPORTITEM FROM D_SUMMARY_INFO";
                data.ExecuteDataset(strSql, dsInfo);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Only chargeable (UNITPRICE &gt; 0) items with ROLLTYPE = 1 are searched, by prefix in
        /// both letter cases. A null FindCondition throws on ToLower and is wrapped in
        /// LogonException.
        /// </summary>
        public DataSet FindByCondition(string FindCondition)
        {
            try
            {
                DataSet dsInfo = new DataSet();
                QueryParameterCollection paraList = new QueryParameterCollection();
                string strCondition1 = FindCondition.ToLower();
                string strCondition2 = FindCondition.ToUpper();
                // There is no STOPFLAG or TYPE filter, so stopped items of any type can match.
                string strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 AND ";
                strSql += " D_SUMMARY_INFO.ROLLTYPE=1 ";
                strSql += "AND ( ";
                strSql += "D_SUMMARY_INFO.CODENO LIKE :CON1 OR ";
                strSql += "D_SUMMARY_INFO.CODENO LIKE :CON2 OR ";
                strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON1 OR ";
                strSql += "D_SUMMARY_INFO.SPELLNO LIKE :CON2 OR ";
                strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON1 OR ";
                strSql += "D_SUMMARY_INFO.CUSTOMNO LIKE :CON2 OR ";
                strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON1 OR ";
                strSql += "D_SUMMARY_INFO.STROKENO LIKE :CON2 OR ";
                strSql += "D_Summary_Info.ChargeItem like :CON1 OR ";
                strSql += "D_Summary_Info.ChargeItem like :CON2) ";
                paraList.Clear();
                paraList.Add(":CON1", strCondition1 + "%");
                // Example: "xcg" binds CON1 = "xcg%" and CON2 = "XCG%".
                paraList.Add(":CON2", strCondition2 + "%");
                data.ExecuteDataset(strSql, paraList, dsInfo);
                return dsInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The item counts as containing a check item when the scalar is non-null. That requires
        /// both a matching ITEMID and a CHECKITEM present in E_CHECKITEM.
        /// </summary>
        public bool IsContainCheckItem(string ItemID)
        {
            try
            {
                string strSql = " SELECT D_SUMMARY_INFO.ITEMID "
                                + " FROM D_SUMMARY_INFO,E_CHECKITEM "
                                + " WHERE D_SUMMARY_INFO.CHECKITEM = E_CHECKITEM.CHECKITEMID "
                                + " AND D_SUMMARY_INFO.ITEMID=@ITEMID ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":ITEMID", ItemID);
                // Only a null scalar counts as absent. Any returned value, whatever it is, yields
                // true.
                object aa = data.ExecuteScalar(strSql, parameters);
                if (aa == null)
                    return false;
                else
                    return true;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ExecOfficeID is matched on OFFICEID of the office stock table. The method uses the data
        /// field with no try block. The inner join to T_MEDICARE_CLASS drops details without a
        /// class. An unrecognised Class adds no class filter.
        /// </summary>
        public DataSet FindOfficeCountStorage(string Class, string ExecOfficeID, string FindCondition)
        {
            string strSql;
            DataSet dsInfo = new DataSet();
            QueryParameterCollection paraList = new QueryParameterCollection();
            // A null FindCondition goes to the search branch and throws on ToLower, unwrapped.
            if (FindCondition == "")
            {
                // This reads the office-level stock table T_OFFICECOUNT_STORAGE, not pharmacy
                // stock, and keeps only positive amounts. BANSELL is returned but not used as a
                // filter here.
                strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,T_OFFICECOUNT_STORAGE.AMOUNT,T_OFFICECOUNT_STORAGE.BANSELL, " +
                    " T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.RetailPrice, " +
                    " T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.MEDICARETYPE, " +
                    " T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX.SPELLNO as CODENO,T_CODEX.ALIASNO,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMCLASS " +
                    " FROM T_OFFICECOUNT_STORAGE,T_MEDICARE_CLASS,T_CODEX,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=T_OFFICECOUNT_STORAGE.LEECHDOMNO" +
                    " AND T_OFFICECOUNT_STORAGE.OFFICEID =:EXECOFFICEID AND AMOUNT > 0 " +
                    " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE ";
                // This is appended before the class filter. The order of these AND terms does not
                // change the result.
                strSql += " AND T_CODEX_DETAIL.STOPFLAG <> 1 ";
                // Unlike Get_LeechdomInfoByClass, '医材' adds no ISACCOUNT condition here. The
                // AMOUNT > 0 test above already applies to every class.
                if (Class == "医材")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '医材' ";
                else if (Class == "中草药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中草药' ";
                else if (Class == "中成药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中成药' ";
                else if (Class == "西药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '西药' ";
                paraList.Clear();
                paraList.Add(":EXECOFFICEID", ExecOfficeID);
                data.ExecuteDataset(strSql, paraList, dsInfo);
            }
            else
            {
                // In the search variant, STOPFLAG is part of the base string, placed before the OR
                // block.
                strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS,T_OFFICECOUNT_STORAGE.AMOUNT,T_OFFICECOUNT_STORAGE.BANSELL, " +
                    " T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.RetailPrice, " +
                    " T_CODEX_DETAIL.LEECHDOMDETAILNO as LEECHDOMNO,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.MEDICARETYPE, " +
                    " T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX.SPELLNO as CODENO,T_CODEX.ALIASNO,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMCLASS " +
                    " FROM T_OFFICECOUNT_STORAGE,T_MEDICARE_CLASS,T_CODEX,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.LEECHDOMDETAILNO=T_OFFICECOUNT_STORAGE.LEECHDOMNO" +
                    " AND T_OFFICECOUNT_STORAGE.OFFICEID =:EXECOFFICEID AND AMOUNT > 0" +
                    " AND T_CODEX_DETAIL.STOPFLAG <> 1 " +
                    " and T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE " +
                    " and (";
                // In this search, CON1 (lower case) and CON2 (upper case) are each tested against
                // a different column rather than both against every column. A match therefore
                // depends on the letter case stored in each column.
                strSql += " T_CODEX_DETAIL.SPELLNO LIKE :CON1";
                strSql += " OR T_CODEX.SPELLNO LIKE :CON2";
                strSql += " OR T_CODEX_DETAIL.CUSTOMNO LIKE :CON1";
                strSql += " OR T_CODEX.CUSTOMNO LIKE :CON2";
                strSql += " OR T_CODEX_DETAIL.ALIASNO LIKE :CON1";
                strSql += " OR T_CODEX.ALIASNO LIKE :CON2";
                strSql += " OR T_CODEX_DETAIL.TRADENAME LIKE :CON1 ";
                // The last pair searches the detail trade name with the lower-case form and the
                // main entry's CURRENCYNAME with the upper-case form.
                strSql += " OR T_CODEX.CURRENCYNAME LIKE :CON2) ";
                if (Class == "医材")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '医材' ";
                else if (Class == "中草药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中草药' ";
                else if (Class == "中成药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '中成药' ";
                else if (Class == "西药")
                    strSql += "AND T_CODEX.LEECHDOMCLASS = '西药' ";
                paraList.Clear();
                paraList.Add(":EXECOFFICEID", ExecOfficeID);
                // Example: "asp" binds CON1 = "%asp%" and CON2 = "%ASP%", each tested on its own
                // set of columns.
                paraList.Add(":CON1", "%" + FindCondition.ToLower() + "%");
                paraList.Add(":CON2", "%" + FindCondition.ToUpper() + "%");
                data.ExecuteDataset(strSql, paraList, dsInfo);
            }
            return dsInfo;
        }

        //是否存在费用Itemid
        public bool ExistsItemid(string itemid)
        {
            string strSql = "";
            QueryParameterCollection paras = new QueryParameterCollection(1);

            try
            {
                // An item counts as used once any row in one of three charge-detail tables
                // references it. The tables are checked in a fixed order, and each later query
                // runs only if the earlier ones found nothing, so a hit in the first table costs
                // one round trip.
                strSql = "select itemid from D_DETAIL_ACCOUNT where exists (select itemid from D_DETAIL_ACCOUNT where itemid=:ITEMID)fetch first 1 rows only";
                paras.Add(":ITEMID", itemid);
                // The EXISTS subquery decides whether any row is returned at all. When it is true,
                // the outer select yields one itemid from the same table, capped by FETCH FIRST 1
                // ROWS ONLY, and only the presence of that value matters.
                object obj = data.ExecuteScalar(strSql, paras);

                if (obj == null)
                {
                    // The second table is H_INHOSCHARGE_DETAIL. It is queried only when
                    // D_DETAIL_ACCOUNT had no reference.
                    strSql = "select itemid from H_INHOSCHARGE_DETAIL where exists (select ITEMID FROM H_INHOSCHARGE_DETAIL WHERE ITEMID=:ITEMID)FETCH FIRST 1 ROWS ONLY";
                    // The parameter collection is cleared before being refilled so the next
                    // statement receives exactly one :ITEMID. Without the Clear the name would be
                    // added twice.
                    paras.Clear();
                    paras.Add(":ITEMID", itemid);
                    obj = data.ExecuteScalar(strSql, paras);
                }

                if (obj == null)
                {
                    // The third table, H_LEAVEHOSCHARGE_DETAIL, is queried last and only when both
                    // earlier checks returned null.
                    strSql = "SELECT ITEMID FROM H_LEAVEHOSCHARGE_DETAIL WHERE EXISTS (SELECT ITEMID FROM H_LEAVEHOSCHARGE_DETAIL WHERE ITEMID=:ITEMID)FETCH FIRST 1 ROWS ONLY";
                    paras.Clear();
                    paras.Add(":ITEMID", itemid);
                    obj = data.ExecuteScalar(strSql, paras);
                }

                // Null means none of the three tables references the item. Callers rely on this to
                // decide whether the item may be removed with DeleteItemId.
                if (obj == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                // This rethrows a plain Exception that carries only the message, so the original
                // exception type, inner exception and stack trace are not passed on.
                throw new Exception(exc.Message);
            }
        }

        public int DeleteItemId(string itemid)
        {
            string strSql = "";
            QueryParameterCollection paras = new QueryParameterCollection(1);
            try
            {
                // This deletes every D_SUMMARY_INFO row with the given ITEMID and returns the
                // affected-row count. A count of 0 means no such item and is returned rather than
                // thrown, unlike UpdateMedicareFixingPrice.
                strSql = "DELETE FROM D_SUMMARY_INFO WHERE ITEMID=:ITEMID";
                paras.Add(":ITEMID", itemid);
                // This runs on the data field. The returned count is passed straight back to the
                // caller.
                int result = data.ExecuteNonQuery(strSql, paras);
                return result;
            }
            catch (Exception exc)
            {
                // As in ExistsItemid, only the message survives, in a plain Exception.
                throw new Exception(exc.Message);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                DataSet dsSummaryInfo = new DataSet();
                // This returns every charge item, including stopped ones and items with a zero
                // price, because there is no WHERE clause.
                string strSQL = "SELECT ITEMID,CHARGEITEM,UNIT,CODENO,SPELLNO,CUSTOMNO,STROKENO,UNITPRICE,ESPECIALCHECK,SUMMARY FROM D_SUMMARY_INFO";
                data.ExecuteDataset(strSQL, dsSummaryInfo);
                return dsSummaryInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取项目定义根据医嘱项目分类查找项目
        /// </summary>
        /// <returns></returns>
        public DataSet GetSummaryByHLXM(string info)
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0  ";
            strSql += " AND ITEMID <> '01' AND ITEMID <> '02' AND ITEMID <> '03' AND ITEMID <> '04' ";
            strSql += " AND STOPFLAG=0 ";
            // The collection is created empty so that the same ExecuteDataset call works whether
            // or not a search parameter is added.
            QueryParameterCollection paras = new QueryParameterCollection();
            // A null or empty search returns the full filtered list. Otherwise only the
            // upper-cased text is used as a prefix, so lower-case codes are not matched.
            if (!string.IsNullOrEmpty(info))
            {
                // The OR block is parenthesised, so the price, exclusion and stop filters still
                // apply. :INFO appears three times but is bound once. Example: "ab" binds "AB%".
                strSql += " AND(SPELLNO LIKE :INFO OR CUSTOMNO LIKE :INFO OR CHARGEITEM LIKE :INFO)";
                paras.Add(":INFO", info.ToUpper() + "%");
            }
            data.ExecuteDataset(strSql, paras, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// 根据医嘱项目分类查找项目
        /// </summary>
        /// <returns></returns>
        public DataSet GetSummaryByJYHY(string info)
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            strSql = "SELECT D_SUMMARY_INFO.* FROM D_SUMMARY_INFO WHERE UNITPRICE>0 ";
            strSql += "AND  (SUMMARY = '化验费' OR SUMMARY = '检查费' OR SUMMARY = '检验费')"
                + " AND D_SUMMARY_INFO.STOPFLAG=0";
            QueryParameterCollection paras = new QueryParameterCollection();
            // This uses the same optional upper-case prefix search as GetSummaryByHLXM(string),
            // over the list filtered by fee name.
            if (!string.IsNullOrEmpty(info))
            {
                strSql += " AND(SPELLNO LIKE :INFO OR CUSTOMNO LIKE :INFO OR CHARGEITEM LIKE :INFO)";
                paras.Add(":INFO", info.ToUpper() + "%");
            }
            data.ExecuteDataset(strSql, paras, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// This uses the data field. pharmacyID is an office ID compared with DRUGSTOREID. The
        /// inner join to T_MEDICARE_CLASS drops details without a class.
        /// </summary>
        public DataSet FindLeechdomInfo(string pharmacyID, string findCondition)
        {
            try
            {
                string strSql = "";
                DataSet dsInfo = new DataSet();
                QueryParameterCollection paraList = new QueryParameterCollection();
                // A null findCondition reaches the search branch, throws on ToUpper, and is
                // rethrown as a plain Exception.
                if (findCondition == "")
                {
                    // Here the pharmacy is matched by DRUGSTOREID, an ID. Stock is not required to
                    // be positive, so zero-stock items are listed as long as they are not blocked
                    // from sale.
                    strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS, T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                        + "( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO"
                        + " ,T_CODEX_DETAIL.SPEC "
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " + " AND T_CODEX_DETAIL.STOPFLAG <> 1  "
                        + " ) T_CODEX ,T_MEDICARE_CLASS "
                        + " WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO "
                        + " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_COUNT_STORAGE.DRUGSTOREID=:PHARMACYID AND (BANSELL<>'1' or BANSELL is null) "
                        + " AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE ";
                    paraList.Add(":PHARMACYID", pharmacyID);
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
                else
                {
                    // This is the base query above with a ten-test substring search over the
                    // view's CODENO, SPELLNO, CUSTOMNO, ALIASNO and LEECHDOMNAME.
                    strSql = "SELECT T_MEDICARE_CLASS.MEDICARECLASS, T_CODEX.*,T_COUNT_STORAGE.AMOUNT,T_COUNT_STORAGE.BANSELL,T_OFFICE.POSITION FROM T_COUNT_STORAGE,T_OFFICE,"
                        + "( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO"
                        + " ,T_CODEX_DETAIL.SPEC "
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " + " AND T_CODEX_DETAIL.STOPFLAG <> 1  "
                        + " ) T_CODEX ,T_MEDICARE_CLASS "
                        + " WHERE T_CODEX.LEECHDOMNO=T_COUNT_STORAGE.LEECHDOMNO "
                        + " AND T_OFFICE.OFFICEID=T_COUNT_STORAGE.DRUGSTOREID AND T_COUNT_STORAGE.DRUGSTOREID=:PHARMACYID AND (BANSELL<>'1' or BANSELL is null) "
                        + " AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX.MEDICARETYPE "
                        + " AND( T_CODEX.CODENO LIKE :CON1"
                        + " OR T_CODEX.CODENO LIKE :CON2"
                        + " OR T_CODEX.SPELLNO LIKE :CON1"
                        + " OR T_CODEX.SPELLNO LIKE :CON2"
                        + " OR T_CODEX.CUSTOMNO LIKE :CON1"
                        + " OR T_CODEX.CUSTOMNO LIKE :CON2"
                        + " OR T_CODEX.ALIASNO LIKE :CON1"
                        + " OR T_CODEX.ALIASNO LIKE :CON2"
                        + " OR T_CODEX.LEECHDOMNAME LIKE :CON1"
                        + " OR T_CODEX.LEECHDOMNAME LIKE :CON2)";
                    paraList.Add(":PHARMACYID", pharmacyID);
                    // Example: "amo" binds CON1 = "%AMO%" and CON2 = "%amo%".
                    paraList.Add(":CON1", "%" + findCondition.ToUpper() + "%");
                    paraList.Add(":CON2", "%" + findCondition.ToLower() + "%");
                    dsInfo = data.ExecuteDataset(strSql, paraList);
                }
                return dsInfo;
            }
            catch (Exception e)
            {
                // Errors are rethrown as a plain Exception carrying only the message, not wrapped
                // in LogonException.
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 获取所有项目定义信息List
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllInfo()
        {
            DataSet dsInfo = new DataSet();
            string strSql = "";
            // The first half returns items whose ESPECIALCHECK matches a check type. The second
            // returns items with none, with an empty CHECKTYPE, so uncategorised items still
            // appear. Items with a non-empty ESPECIALCHECK that has no matching type appear in
            // neither half. The sort on CHARGEITEM applies to the combined result.
            strSql = "SELECT D.*,T.CHECKTYPE FROM D_SUMMARY_INFO D,T_CHECK_TYPE T WHERE (D.ESPECIALCHECK = T.CHECKID) AND STOPFLAG <> 1 "
                + "AND D.ITEMID <> '01' AND D.ITEMID <> '02' AND D.ITEMID <> '03' AND D.ITEMID <> '04' "
                + "UNION ALL SELECT D.*,'' CHECKTYPE FROM D_SUMMARY_INFO D WHERE (D.ESPECIALCHECK = '' OR D.ESPECIALCHECK IS NULL) AND STOPFLAG <> 1 "
                + "AND D.ITEMID <> '01' AND D.ITEMID <> '02' AND D.ITEMID <> '03' AND D.ITEMID <> '04' "
                + "ORDER BY CHARGEITEM";
            // This uses the data field without a try block, so errors reach the caller unwrapped.
            data.ExecuteDataset(strSql, dsInfo);
            return dsInfo;
        }

        /// <summary>
        /// 更新医保限价
        /// </summary>
        /// <param name="itemID">计费项目ID</param>
        /// <param name="MedicareFixingPrice">医保限价</param>
        public void UpdateMedicareFixingPrice(string itemID, double MedicareFixingPrice)
        {
            string strSql = "";
            QueryParameterCollection paras = new QueryParameterCollection(1);

            try
            {
                // The parameters are added in a different order from their appearance in the SQL:
                // ITEMID first, MEDICAREPRICEFIXING second. They are matched by name, so the order
                // of the Add calls must not be relied on to line them up.
                strSql = "UPDATE D_SUMMARY_INFO SET MEDICAREPRICEFIXING = :MEDICAREPRICEFIXING WHERE ITEMID = :ITEMID";
                paras.Add(":ITEMID", itemID);
                paras.Add(":MEDICAREPRICEFIXING", MedicareFixingPrice);
                // The number of updated rows decides success. Several rows with the same ITEMID
                // would all receive the new value.
                int result = data.ExecuteNonQuery(strSql, paras);
                // Zero affected rows means no item has this ID. It is reported as an error so a
                // silent no-op cannot pass as a successful price change.
                if (result == 0)
                {
                    // This is thrown inside the try, so the catch below turns it into a plain
                    // Exception with the same message. Callers see Exception, not LogonException.
                    throw new LogonException("医保限价没有更新成功！");
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
        }

        //根据批次查找助剂医材库存
        public DataSet Get_LeechdomInfoByPlcode(string plcode, string ExecOfficeID)
        {
            string strSql;
                DataSet dsInfo = new DataSet();
                QueryParameterCollection paraList = new QueryParameterCollection();
                try
                {
                    // Each stock row comes from a batch received under the given PLCODE. Only
                    // medical supplies marked ISACCOUNT = '是', not stopped and not blocked from
                    // sale, in the given office are returned. AMOUNT is the per-batch amount from
                    // T_LISTDRUG_STORAGE, not the pharmacy total.
                    strSql = " SELECT T_INLIST_STOREROOM.PLCODE, " +
                           " T_INLIST_STOREROOM.BATCHSERIAL, " +
                           " T_CODEX_DETAIL.LEECHDOMDETAILNO, " +
                           " T_CODEX_DETAIL.TRADENAME, " +
                           " T_CODEX_DETAIL.RETAILPRICE, " +
                           " T_CODEX_DETAIL.SPECS, " +
                           " T_CODEX_DETAIL.DOSAGEUNIT, " +
                           " T_LISTDRUG_STORAGE.AMOUNT, " +
                           " T_COUNT_STORAGE.DRUGSTOREID, " +
                           " T_OFFICE.OFFICE AS EXECOFFICENAME " +
                           " FROM T_INLIST_STOREROOM, " +
                           " T_LISTDRUG_STORAGE, " +
                           " T_CODEX, " +
                           " T_CODEX_DETAIL, " +
                           " T_COUNT_STORAGE, " +
                           " T_OFFICE " +
                           " WHERE T_INLIST_STOREROOM.BATCHSERIAL = T_LISTDRUG_STORAGE.BATCHSERIAL " +
                           " AND T_INLIST_STOREROOM.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                           " AND T_INLIST_STOREROOM.LEECHDOMNO = T_COUNT_STORAGE.LEECHDOMNO " +
                           " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                           " AND T_COUNT_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                           " AND T_CODEX_DETAIL.STOPFLAG <> 1 " +
                           " AND (BANSELL<>'1' OR BANSELL IS NULL) " +
                           " AND T_CODEX.LEECHDOMCLASS = '医材' " +
                           " AND T_CODEX_DETAIL.ISACCOUNT='是'" +
                           " AND T_COUNT_STORAGE.DRUGSTOREID=:EXECOFFICEID " +
                           " AND T_INLIST_STOREROOM.PLCODE =:plcode ";
                    // The office is matched on DRUGSTOREID, an ID. A detail held in several
                    // batches under the same PLCODE yields one row per batch.
                    paraList.Add(":plcode", plcode);
                    paraList.Add(":EXECOFFICEID", ExecOfficeID);
                    this.data.ExecuteDataset(strSql, paraList, dsInfo);
                    return dsInfo;
            }
                catch (Exception e)
            {
                // Only the message survives, in a plain Exception, as in the other methods that
                // rethrow this way.
                throw new Exception(e.Message);
                }
            }
    }
}
