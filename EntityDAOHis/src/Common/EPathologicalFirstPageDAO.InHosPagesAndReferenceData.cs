/*
 * Data-access queries for the inpatient medical-record front page and its reference data, built as
 * SQL text with named parameters and run through the shared data object. Most lookups read both
 * the current-admission table H_INHOS_RECORD and the discharge table H_LEAVEHOS_RECORD, stitched
 * together with UNION ALL, so one patient number finds rows whether or not the patient has left.
 * ReturnSql does not run anything: it hands back a two-slot object array, SQL text in slot 0 and
 * its QueryParameterCollection in slot 1. IsFindOneInHosFirstPagePatientEntity reads the same
 * two-slot layout from ReuturnSqlForIsExist. Every public method returns a DataSet or a bool and
 * rethrows any failure as a LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using EntityData.His.Common;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : Sylatro.Framework.IEntityDAO
    {

        #region Private Method
        /// <summary>
        /// 拼返回的SQL语句
        /// </summary>
        /// <param name="OperatorWorkkind">操作权限</param>
        /// <param name="bStartUsingERP">是否启用了病案子系统</param>
        /// <param name="INHOSID">住院号</param>
        private object[] ReturnSql(string OperatorWorkkind, bool bStartUsingERP,
            string INHOSID)
        {

            string sql = string.Empty;

            // Default query, kept for every work kind the switch below does not replace. Each half
            // left-joins the admission to its front page, attached page, cost page and patient
            // record. A stay therefore still yields a row, with nulls in the EPG/EPA/EC columns,
            // when no front page exists yet. The front page is matched on A.INHOSTIMES =
            // EPG.CURRENTINHOSMARK, so its mark column holds the admission count. The discharge
            // half drops rows whose MARK is the excluded transfer value; the IS NULL test is
            // needed because MARK <> 'x' is not true for a null MARK.
            sql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,"
                 + " A.RELATION,A.RELATIONTELEPHONE,  A.ENTERHOSDATE,A.ENTEROFFICEDATE,"
                 + " A.CHARGEDOCTORID, A.CLINICDOCTORID, A.INHOSOFFICEID AS LEAVEOFFICEID,EPG.*,EPA.*,EC.*,B.*"

                 + " FROM H_INHOS_RECORD A LEFT JOIN E_PATHOLOGICALFIRSTPAGE EPG ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK"
                 + " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK "
                 + " left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK"
                 + " LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID "

                 + " WHERE A.INHOSID=@INHOSID " +
                "   UNION ALL" +
                "  SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,"
                 + " A.RELATION,A.RELATIONTELEPHONE,  A.ENTERHOSDATE,A.ENTEROFFICEDATE,"
                 + " A.CHARGEDOCTORID, A.CLINICDOCTORID, A.INHOSOFFICEID AS LEAVEOFFICEID,EPG.*,EPA.*,EC.*,B.*"

                 + " FROM H_LEAVEHOS_RECORD  A LEFT JOIN E_PATHOLOGICALFIRSTPAGE EPG ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK"
                 + " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK"
                 + " left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "
                 + " LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID "

                + " WHERE A.INHOSID=@INHOSID AND (A.MARK <>'中途结转' OR A.MARK IS NULL) ";


            // The only parameter is @INHOSID, and every SQL variant in this method refers to it
            // alone, so the one collection serves whichever text is chosen.
            QueryParameterCollection paraCol = new QueryParameterCollection(1);
            paraCol.Add("@INHOSID", INHOSID);

            // Slot 0 is the SQL string and slot 1 is the parameter collection; callers unpack them
            // by index and cast, so the order must not change.
            object[] returnValue = new object[2];

            returnValue.SetValue(sql, 0);
            returnValue.SetValue(paraCol, 1);

            // The work kind decides which SQL is returned. Only "病案" and "CHECKINHOSID" replace
            // the default. The two quality-control spellings, "临床医生" and any unlisted value fall
            // through with the default text unchanged.
            switch (OperatorWorkkind)
            {
                // For the records-room kind the query also pulls the leave office, entering
                // office, clinic doctor name and charge kind name through extra lookups. The
                // front-page columns are no longer selected.
                case "病案":
                    {//病案对病案的确认操作，因只有病案室人员及超级用户权限
                        //而且是可以打印所有病患的首页

                        if (bStartUsingERP)
                        {
                            // ERP variant: only stays whose front page has ISPIGEONHOLE 18 or 20
                            // are returned. The current-stay half needs a balance row with
                            // OPERATETYPE 1, and the discharge half one with OPERATETYPE 3.
                            // Because these balance and EPG conditions sit in WHERE, a stay with
                            // no matching balance or front-page row gives a null there and is
                            // dropped, despite the LEFT JOINs. The two halves must keep the same
                            // column count and order for UNION ALL.
                            sql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,"
                                + "A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID, A.CLINICDOCTORID,"
                                + "H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,"
                                + "C.OFFICE AS LEAVEOFFICE,"
                                + "D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,"
                                + "SCK.CHARGEKIND AS CHARGETYPEID "
                                + " FROM H_INHOS_RECORD A "

                                + " LEFT JOIN H_BALANCE_RECORD ON A.INHOSID = H_BALANCE_RECORD.INHOSID AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK"
                                + " LEFT JOIN E_PATHOLOGICALFIRSTPAGE "
                                + " EPG ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK "

                                + " LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID "
                                + "LEFT JOIN T_OFFICE C ON A.INHOSOFFICEID = C.OFFICEID "
                                + "LEFT JOIN T_OFFICE D ON A.ENTERHOSOFFICEID = D.OFFICEID "
                                + "LEFT JOIN T_USERS E ON A.CLINICDOCTORID = E.USERID "
                                + "LEFT JOIN S_CHARGE_KIND "
                                + " SCK ON (A.FEETYPEID=SCK.CHARGEKINDID)"
                                + " WHERE A.INHOSID=@INHOSID "
                                + " AND  H_BALANCE_RECORD.OPERATETYPE = 1 "
                                + " AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20)"
                                + " UNION ALL"
                                + " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,"
                                + "A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID, A.CLINICDOCTORID,"
                                + "H_BALANCE_RECORD.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,"
                                + "D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,"
                                + "SCK.CHARGEKIND AS CHARGETYPEID "
                                + " FROM H_LEAVEHOS_RECORD "

                                + " A LEFT JOIN H_BALANCE_RECORD ON  A.INHOSID = H_BALANCE_RECORD.INHOSID AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK"
                                + " LEFT JOIN E_PATHOLOGICALFIRSTPAGE "
                                + " EPG ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK"

                                + " LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID "

                                + "LEFT JOIN T_OFFICE C ON A.INHOSOFFICEID = C.OFFICEID "
                                + "LEFT JOIN T_OFFICE D ON A.ENTERHOSOFFICEID = D.OFFICEID "
                                + "LEFT JOIN T_USERS E ON A.CLINICDOCTORID = E.USERID "


                                + "LEFT JOIN S_CHARGE_KIND "
                                + " SCK ON (A.FEETYPEID=SCK.CHARGEKINDID)"
                                + " WHERE A.INHOSID=@INHOSID AND (A.MARK <>'中途结转' OR A.MARK IS NULL)"
                                + " AND H_BALANCE_RECORD.OPERATETYPE = 3 "
                                + " AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20)";
                        }
                        else
                        {
                            // Non-ERP variant: the reverse selection, returning only stays that
                            // have no front page yet, through NOT EXISTS on INHOSID plus admission
                            // count. The current-stay half takes leave date and days from the
                            // OPERATETYPE 1 balance row. The discharge half has no balance join
                            // and reads LEAVEHOSDATE and INHOSDAYS from the discharge record
                            // itself.
                            sql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN"
                               + "  ,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID"
                               + "  ,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID"
                               + "  AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR"
                               + "  ,SCK.CHARGEKIND AS CHARGETYPEID"
                               + "  FROM H_INHOS_RECORD A LEFT JOIN H_BALANCE_RECORD ON A.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK"
                               + "  AND A.INHOSID=H_BALANCE_RECORD.INHOSID"
                               + " LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID"
                               + "  LEFT JOIN "
                               + "  T_OFFICE C ON A.INHOSOFFICEID=C.OFFICEID"
                               + "  LEFT JOIN T_OFFICE D ON A.ENTERHOSOFFICEID=D.OFFICEID"
                               + "  LEFT JOIN T_USERS E ON A.CLINICDOCTORID=E.USERID"
                               + "  LEFT JOIN S_CHARGE_KIND "
                               + "  SCK ON (A.FEETYPEID=SCK.CHARGEKINDID)"
                               + "  WHERE A.INHOSID=@INHOSID"
                               + "  AND "
                               + "  H_BALANCE_RECORD.OPERATETYPE=1"
                               + "  AND NOT EXISTS(SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE"
                               + "  WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=A.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK=A.INHOSTIMES)"
                               + "  UNION ALL"
                               + "  SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN"
                               + "  ,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID"
                               + "  ,A.CLINICDOCTORID,A.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE"
                               + "  AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID"
                               + "  FROM H_LEAVEHOS_RECORD A LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID"
                               + "  LEFT JOIN T_OFFICE C ON A.INHOSOFFICEID=C.OFFICEID"
                               + "  LEFT JOIN T_OFFICE D ON A.ENTERHOSOFFICEID=D.OFFICEID"
                               + "  LEFT JOIN T_USERS E ON A.CLINICDOCTORID=E.USERID"
                               + "  LEFT JOIN S_CHARGE_KIND "
                               + "  SCK ON (A.FEETYPEID=SCK.CHARGEKINDID)"
                               + "  WHERE A.INHOSID=@INHOSID"
                               + "  AND (A.MARK <>'中途结转' OR A.MARK IS NULL) "
                               + "  AND NOT EXISTS(SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE"
                               + "  WHERE E_PATHOLOGICALFIRSTPAGE.INHOSID=A.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK=A.INHOSTIMES )";
                        }

                        break;
                    }
                // Both spellings reach the same empty branch, so either leaves the default query
                // in place.
                case "病历质控":
                case "病例质控":
                    {
                        break;
                    }
                case "临床医生":
                    {
                        break;
                    }
                // Plain existence-style lookup of the 16 admission columns with no joins to front
                // page, patient or office tables.
                case "CHECKINHOSID":
                      {

                          // The current-stay half uses an inner join to H_BALANCE_RECORD, so a
                          // stay appears only once a balance row with OPERATETYPE 1 exists. The
                          // discharge half selects unqualified columns from H_LEAVEHOS_RECORD
                          // alone. Both halves list 16 columns in the same order, which UNION ALL
                          // requires.
                          sql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,  A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,"
                     + "  A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,"
                     + "  A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,"
                     + "  A.INHOSOFFICEID AS LEAVEOFFICEID"
                     + "  FROM H_INHOS_RECORD A , H_BALANCE_RECORD"
                     + "  WHERE A.INHOSID=@INHOSID AND"
                     + " A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK"
                     + "  AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                     + "  UNION ALL"
                     + "  SELECT INHOSID,CURRENTINHOSMARK,CASEID,INHOSTIMES,AGE,AGEUNIT,LINKMAN,RELATION,"
                     + "  RELATIONTELEPHONE,ENTERHOSDATE,ENTEROFFICEDATE,CHARGEDOCTORID,CLINICDOCTORID,"
                     + "  LEAVEHOSDATE,INHOSDAYS,INHOSOFFICEID AS LEAVEOFFICEID"
                     + "  FROM H_LEAVEHOS_RECORD "

                     + "  WHERE INHOSID=@INHOSID "
                     + "  AND (MARK <>'中途结转' OR MARK IS NULL) ";
                      }
                    break;
                default:
                    break;

            }



            // These writes replace the values stored before the switch, so the returned slot 0 is
            // whatever text the chosen branch left in sql.
            returnValue.SetValue(sql, 0);
            returnValue.SetValue(paraCol, 1);

            return returnValue;
        }
        #endregion

        #region public Method
        /// <summary>
        /// 筛选要显示的常用表的字段数据
        /// </summary>
        /// <param name="strTabeName">表名</param>
        /// <returns>表的字段数据</returns>
        public DataSet FindCommonTableFieldData(string strTabeName)
        {
            // Columns are returned under the same names on both database types, so callers read
            // one shape: NAME, LENGTH, COLTYPE and CHINESENAME, in table TABLE_FIELD.
            try
            {
                string sql = " ";
                DataSet tableFieldDs = new DataSet();
                QueryParameterCollection paraCol;
                // The column catalogue differs per engine, so the query is picked from
                // data.DatabaseType. Every type other than Oracle takes the SYSIBM.SYSCOLUMNS
                // branch.
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // Oracle catalogue: only VARCHAR2 columns of the named table are listed.
                        // The LEFT JOIN keeps columns that have no dictionary entry, with
                        // CHINESENAME null. The table name is compared exactly as passed.
                        sql = " SELECT  COLUMN_NAME AS NAME,DATA_LENGTH AS LENGTH,DATA_TYPE AS COLTYPE,"
                            + "T_FIELD_DICTIONARY.CHINESENAME  FROM DBA_TAB_COLUMNS "
                            + " LEFT JOIN  T_FIELD_DICTIONARY ON "
                            + " DBA_TAB_COLUMNS.TABLE_NAME=T_FIELD_DICTIONARY.TABLENAME "
                            + " AND DBA_TAB_COLUMNS.COLUMN_NAME=T_FIELD_DICTIONARY.FIELDNAME "
                            + "  WHERE DBA_TAB_COLUMNS.TABLE_NAME =@TBNAME AND DBA_TAB_COLUMNS.DATA_TYPE ='VARCHAR2'";
                        break;
                    default:
                        // SYSIBM.SYSCOLUMNS branch: the same selection with catalogue names that
                        // already match the output aliases, restricted to COLTYPE 'VARCHAR'.
                        sql = " SELECT NAME,LENGTH,COLTYPE,T_FIELD_DICTIONARY.CHINESENAME FROM SYSIBM.SYSCOLUMNS "
                                  + "LEFT JOIN  T_FIELD_DICTIONARY ON "
                                  + " SYSIBM.SYSCOLUMNS.TBNAME=T_FIELD_DICTIONARY.TABLENAME "
                                  + " AND SYSIBM.SYSCOLUMNS.NAME=T_FIELD_DICTIONARY.FIELDNAME "
                                  + "  WHERE SYSIBM.SYSCOLUMNS.TBNAME=@TBNAME AND SYSIBM.SYSCOLUMNS.COLTYPE ='VARCHAR' ";

                        break;
                }

                // Both SQL variants use the single @TBNAME placeholder, bound here to the caller's
                // table name.
                paraCol = new QueryParameterCollection(2);
                paraCol.Add("@TBNAME", strTabeName);
                // An unknown table name or one with no matching columns is not an error;
                // TABLE_FIELD simply comes back empty.
                data.ExecuteDataset(sql, paraCol, tableFieldDs, "TABLE_FIELD");

                return tableFieldDs;
            }
            catch (Exception ex)
            {
                // Any failure, including a catalogue view the connection cannot read, surfaces as
                // LogonException wrapping the original exception.
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找药物中适用的药物
        /// </summary>
        public DataSet GetLeechdomTradename()
        {
            try
            {
                string sql = "";
                DataSet leechdomDS = new DataSet();

                // Lists each distinct trade name and spelling code from detail rows whose parent
                // T_CODEX entry is not classed '医材'. A parent with a null LEECHDOMCLASS is also
                // left out, because a <> comparison with null is not true. Detail rows without a
                // parent are dropped by the inner join.
                sql = " SELECT DISTINCT T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPELLNO "
                    + " FROM T_CODEX_DETAIL,T_CODEX "
                    + " WHERE  T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + " AND T_CODEX.LEECHDOMCLASS <> '医材' ";

                // No parameters are needed; the rows land in table t_codex_detail of the new
                // DataSet.
                data.ExecuteDataset(sql, leechdomDS, "t_codex_detail");
                return leechdomDS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找转床信息（不包括转出病区与转入病区皆为同一科室的记录）
        /// </summary>
        /// <param name="inhosid">病历号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <returns>转科记录</returns>
        public DataSet FindChangeBedInfo(string inhosid, int inhostimes)
        {
            try
            {
                DataSet ds = new DataSet();

                // Transfers are collected for the given patient and admission count from both
                // admission tables. Each transfer is tied to its stay by CURRENTINHOSMARK and
                // filtered by INHOSTIMES. Transfers within one office (out equals in) are
                // excluded. Both offices come from inner joins on T_OFFICE, so a transfer whose
                // office id is missing there is dropped. The union is wrapped in a derived table
                // so ORDER BY DEALTIME sorts the combined rows. The out-office name appears twice,
                // as OFFICE and as TRANSFEROUTOFFICE.
                string sql = " SELECT * FROM ( "
                     + " SELECT HTO.*,TOUT.SPELLNO,TOUT.OFFICEID,TOUT.STROKENO,TOUT.OFFICE,TOUT.OFFICE AS TRANSFEROUTOFFICE,TIN.OFFICE AS TRANSFERINOFFICE "
                     + " FROM H_TRANSFER_OFFICE HTO,H_INHOS_RECORD HIR,T_OFFICE TOUT,T_OFFICE TIN "
                     + " WHERE HTO.INHOSID=HIR.INHOSID AND HTO.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK "
                     + " AND HTO.TRANSFEROUTOFFICEID=TOUT.OFFICEID AND HTO.TRANSFERINOFFICEID=TIN.OFFICEID "
                     + " AND HTO.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIMES "
                     + " AND HTO.TRANSFEROUTOFFICEID<>HTO.TRANSFERINOFFICEID "
                     + " UNION ALL "
                     + " SELECT HTO.*,TOUT.SPELLNO,TOUT.OFFICEID,TOUT.STROKENO,TOUT.OFFICE,TOUT.OFFICE AS TRANSFEROUTOFFICE,TIN.OFFICE AS TRANSFERINOFFICE "
                     + " FROM H_TRANSFER_OFFICE HTO,H_LEAVEHOS_RECORD HLR,T_OFFICE TOUT,T_OFFICE TIN "
                     + " WHERE HTO.INHOSID=HLR.INHOSID AND HTO.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                     + " AND HTO.TRANSFEROUTOFFICEID=TOUT.OFFICEID AND HTO.TRANSFERINOFFICEID=TIN.OFFICEID "
                     + " AND HTO.INHOSID=@INHOSID AND HLR.INHOSTIMES=@INHOSTIMES AND HTO.TRANSFEROUTOFFICEID<>HTO.TRANSFERINOFFICEID "
                     + " ) "
                     + " T "
                     + " ORDER BY DEALTIME ";


                // Two values, the patient number as a string and the admission count as an int,
                // match the @INHOSID and @INHOSTIMES placeholders used by both union halves.
                QueryParameterCollection paraCol = new QueryParameterCollection(2);
                paraCol.Add("@INHOSID", inhosid);
                paraCol.Add("@INHOSTIMES", inhostimes);
                data.ExecuteDataset(sql, paraCol, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///病案的病历基本信息，从在院或出院记录中选择
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <returns>病案的病历基本信息表</returns>
        public DataSet GetBaseInfo(string inhosid, int inhostimes)
        {
            try

            {
                string sql;
                DataSet ds = new DataSet();

                // The literal INHOSSTATE column tells callers which table a row came from, current
                // stay or discharge. Inner joins with E_PATHOLOGICALFIRSTPAGE mean a stay without
                // a front page returns nothing. ISPIGEONHOLE and CHARGEDOCTORID are taken from the
                // front page, and the office from the admission record.
                sql = " SELECT '在院' AS INHOSSTATE, A.INHOSID,A.INHOSTIMES,B.ISPIGEONHOLE,A.INHOSOFFICEID,B.CHARGEDOCTORID "
                      + " FROM H_INHOS_RECORD A,E_PATHOLOGICALFIRSTPAGE B "
                      + " WHERE B.INHOSID = A.INHOSID AND B.CURRENTINHOSMARK = A.INHOSTIMES "
                      + " AND A.INHOSID =:INHOSID AND A.INHOSTIMES =:INHOSTIMES " +

                         " UNION ALL" +
                         " SELECT '出院' AS INHOSSTATE, A.INHOSID,A.INHOSTIMES,B.ISPIGEONHOLE,A.INHOSOFFICEID,B.CHARGEDOCTORID "
                      + " FROM H_LEAVEHOS_RECORD A,E_PATHOLOGICALFIRSTPAGE B "
                      + " WHERE B.INHOSID = A.INHOSID AND B.CURRENTINHOSMARK = A.INHOSTIMES "
                      + " AND A.INHOSID =:INHOSID AND A.INHOSTIMES =:INHOSTIMES ";


                QueryParameterCollection paraCol = new QueryParameterCollection(1);
                paraCol.Add("@INHOSID", inhosid);
                paraCol.Add("@INHOSTIMES", inhostimes);

                // Results go into table E_PATHOLOGICALFIRSTPAGE2; the filled set is then handed to
                // ClearRepeatInhosID before being returned.
                data.ExecuteDataset(sql, paraCol, ds, "E_PATHOLOGICALFIRSTPAGE2");

                ClearRepeatInhosID(ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///是否找到一个病历首页实体
        /// </summary>
        /// <param name="inhosid">病历号</param>
        /// <param name="InhosMark">住院标识</param>
        /// <returns>true or false</returns>
        public bool IsFindOneInHosFirstPagePatientEntity(string OperatorWorkkind, bool bStartUsingERP,
            string inhosid, int InhosMark)
        {
            bool bFind = false;
            try
            {
                string sql;
                EPathologicalFirstPageData dataEntity = new EPathologicalFirstPageData();

                // The SQL and its parameters come back in the two-slot array layout: text at index
                // 0 and QueryParameterCollection at index 1.
                object[] dValue = ReuturnSqlForIsExist(OperatorWorkkind, bStartUsingERP,
                  inhosid, InhosMark);

                sql = dValue.GetValue(0).ToString();
                QueryParameterCollection paraCol = (QueryParameterCollection)dValue.GetValue(1);

                // The first column of the first row is converted to int, and any count above zero
                // means found. The true/false result depends only on iCount.
                int iCount = Convert.ToInt32(data.ExecuteScalar(sql, paraCol));

                if (iCount > 0)
                {
                    bFind = true;
                }
                else
                {
                    bFind = false;
                }
                return bFind;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 输入病历号，是否找到一个在病人实体。
        /// </summary>
        /// <param name="inhosid">病历号</param>        
        /// <returns>true or false</returns>
        public bool IsFindOneInHosFirstPagePatientEntity(string inhosid)
        {
            bool bFind = false;
            try
            {
                string sql;
                EPathologicalFirstPageData dataEntity = new EPathologicalFirstPageData();

                // Counts front pages for the patient number across every admission count, limited
                // to ISPIGEONHOLE values 0, 1, 14, 15 and 18. COUNT always yields one row, so the
                // scalar is 0 rather than empty when nothing matches.
                sql = " SELECT COUNT(A.INHOSID) "
                        + " FROM E_PATHOLOGICALFIRSTPAGE A "
                        + "WHERE A.INHOSID=@INHOSID AND A.ISPIGEONHOLE IN (0,14,15,1,18) ";

                QueryParameterCollection paraCol = new QueryParameterCollection(1);
                paraCol.Add("@INHOSID", inhosid);

                // A count of 0 gives false; 1 or more gives true.
                int iCount = Convert.ToInt32(data.ExecuteScalar(sql, paraCol));

                if (iCount > 0)
                {
                    bFind = true;
                }
                else
                {
                    bFind = false;
                }
                return bFind;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 输入住院号，查找在院病人实体
        /// </summary>
        /// <param name="inhosid">住院号</param>        
        /// <returns>在院病人记录</returns>
        public DataSet FindAllInHosPatientEntity_Erp(string inhosid)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();

                // Reads only current stays, not discharge records. Patient info and the entering
                // office are inner joins, so a stay lacking either match returns no row. Every
                // column of both A and B is returned, plus the office name as ENTERHOSOFFICE.
                sql = "SELECT A.*,B.*,T_OFFICE.OFFICE AS ENTERHOSOFFICE FROM H_INHOS_RECORD A ,T_PATIENT_INFO B,T_OFFICE WHERE A.INHOSID=@INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID = T_OFFICE.OFFICEID";

                QueryParameterCollection paraCol = new QueryParameterCollection(1);
                paraCol.Add("@INHOSID", inhosid);

                data.ExecuteDataset(sql, paraCol, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取病历首页数据
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns>患者首页数据</returns>
        public DataSet FindAllInHosFirstPagePatientEntity(string inhosid)
        {
            try
            {
                string sql;
                EPathologicalFirstPageData ePathologicalFirstPage = new EPathologicalFirstPageData();
                // Front pages for the patient with ISPIGEONHOLE 0, joined to current stays on
                // INHOSID alone. Each such front page is paired with every current-stay row for
                // that patient, whatever the admission count.
                sql = "SELECT A.*,B.* FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B WHERE A.INHOSID=@INHOSID AND A.INHOSID = B.INHOSID AND A.ISPIGEONHOLE = 0";
                QueryParameterCollection paraCol = new QueryParameterCollection(1);
                paraCol.Add("@INHOSID", inhosid);

                // The rows fill the typed EPathologicalFirstPageData set under table
                // E_PATHOLOGICALFIRSTPAGE, which is returned as a plain DataSet.
                data.ExecuteDataset(sql, paraCol, ePathologicalFirstPage, "E_PATHOLOGICALFIRSTPAGE");
                return ePathologicalFirstPage;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找所有在院患者
        /// </summary>
        /// <returns>患者首页数据</returns>
        public DataSet FindAllInHosFirstPagePatientEntity()
        {
            try
            {
                string sql;
                EPathologicalFirstPageData ePathologicalFirstPage = new EPathologicalFirstPageData();
                // No filter: every front page of every patient with a current stay, joined on
                // INHOSID only and then to patient info through DIAGNOSEID. Front pages of
                // patients who are not in H_INHOS_RECORD are excluded by the inner join.
                sql = "SELECT A.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID ";
                data.ExecuteDataset(sql, ePathologicalFirstPage, "E_PATHOLOGICALFIRSTPAGE");
                return ePathologicalFirstPage;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
