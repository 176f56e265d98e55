/*
 * Reads and writes card authorization rows in T_CARD_AUTHORIZATION, and runs reports over that
 * table and several joined tables, all through the one IDataAccess handle held in data. Writes go
 * two ways. DataSet-driven methods pass each DataRow with a SqlStruct that pairs SQL placeholders
 * with row columns, while single-field updates bind values into a QueryParameterCollection.
 * Lookups fill a typed or plain DataSet under a fixed table name, usually inner-joining card rows
 * with patient, card type and authorization mode rows and often leaving out CIRCUIT_STATE 2.
 * Report methods stitch UNION ALL branches over a time window into one result. Every catch rewraps
 * the error as a LogonException.
 */
using System;
using System.Data;
using Sylatro;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.CardClubManager;

namespace EntityDAO.His.CardClubManager
{
    /// <summary>
    /// Its only state is the data-access handle, so no method depends on another having run first.
    /// Every method reads data, though, so the instance has to be built with the IDataAccess
    /// constructor.
    /// </summary>
    public class CardAuthorizationDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method. It is assigned only by the constructor that takes IDataAccess
        /// and is never reassigned afterwards.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null. Any method called on an instance built this way fails when it reaches
        /// data, and the caller gets that failure wrapped as a LogonException.
        /// </summary>
        public CardAuthorizationDAO()
        {
        }
        /// <summary>
        /// Keeps the given handle exactly as passed, with no null check.
        /// </summary>
        public CardAuthorizationDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts every row of the T_CARD_AUTHORIZATION table in the given DataSet, whatever its
        /// RowState, issuing one ExecuteNonQuery per row. An empty table inserts nothing and
        /// returns normally. If the DataSet has no table by that name, Tables returns null and the
        /// loop fails inside the try.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Built once and reused for every row, because the statement and the column
                // mapping are the same for each insert.
                SqlStruct ss = new SqlStruct();

                //人员记录
                ss.SqlString = "INSERT INTO T_CARD_AUTHORIZATION (CARDID,BALANCE,PROVIDECARDDATE,CARDVALIDDATE,DIAGNOSEID,CIRCUIT_STATE,TYPEID,MODEID,AUDITING_STATE,OPERATOR,ACCOUNT_ID,LASTPASSWORDCHANGEDDATE,LASTLOGINDATE,PASSWORD,CARD_SCORE,MOTHER_CARDID,UNITID,RANDOMCODE,DEPOSIT) values (:CARDID,:BALANCE,:PROVIDECARDDATE,:CARDVALIDDATE,:DIAGNOSEID,:CIRCUIT_STATE,:TYPEID,:MODEID,:AUDITING_STATE,:OPERATOR,:ACCOUNT_ID,:LASTPASSWORDCHANGEDDATE,:LASTLOGINDATE,:PASSWORD,:CARD_SCORE,:MOTHER_CARDID,:UNITID,:RANDOMCODE,:DEPOSIT)";
                // Each ParamField pairs a placeholder with the DataRow column of the same name, so
                // each row's values feed all nineteen placeholders of the VALUES list.
                ss.ParamFields = new ParamField[] { 
				new ParamField(":CARDID",         "CARDID"),
                new ParamField(":BALANCE",        "BALANCE"),
				new ParamField(":PROVIDECARDDATE","PROVIDECARDDATE"),
				new ParamField(":CARDVALIDDATE",  "CARDVALIDDATE"),
				new ParamField(":DIAGNOSEID",     "DIAGNOSEID"),
				new ParamField(":CIRCUIT_STATE",  "CIRCUIT_STATE"),
				new ParamField(":TYPEID",         "TYPEID"),
                new ParamField(":MODEID",         "MODEID"),
				new ParamField(":AUDITING_STATE", "AUDITING_STATE"),
				new ParamField(":OPERATOR",       "OPERATOR"),
				new ParamField(":ACCOUNT_ID",     "ACCOUNT_ID"),
                new ParamField(":LASTPASSWORDCHANGEDDATE", "LASTPASSWORDCHANGEDDATE"),
                new ParamField(":LASTLOGINDATE",       "LASTLOGINDATE"),
				new ParamField(":PASSWORD",     "PASSWORD"),
                new ParamField(":CARD_SCORE",     "CARD_SCORE"),
                new ParamField(":MOTHER_CARDID",     "MOTHER_CARDID"),
                new ParamField(":UNITID",     "UNITID"),
                new ParamField(":RANDOMCODE","RANDOMCODE"),
                new ParamField(":DEPOSIT","DEPOSIT")
				};

                int returnValue;
                foreach (DataRow dr in entityData.Tables["T_CARD_AUTHORIZATION"].Rows)
                {
                    // ExecuteNonQuery reports the affected-row count. An insert that reports 0
                    // stops the loop, and this method issues no rollback, so rows inserted earlier
                    // in the same call stay in place.
                    returnValue = data.ExecuteNonQuery(dr, ss);
                    if (returnValue == 0)
                        throw new LogonException("数据插入失败!");
                }
            }
            catch (System.Exception error)
            {
                // Every exception is wrapped in a new LogonException with the same message,
                // including the LogonException raised just above. Callers therefore see a single
                // exception type, with the cause kept as InnerException.
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// Writes only pending changes. It walks the copy returned by GetChanges and picks an
        /// INSERT, DELETE or UPDATE from each row's RowState. GetChanges returns null when nothing
        /// is pending, so a DataSet without changes ends in a LogonException rather than a no-op.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row. Each case sets both SqlString and ParamFields
                // before executing, so a previous row's statement never carries over to the next.
                SqlStruct ss = new SqlStruct();
                foreach (DataRow dr in entityData.GetChanges().Tables["T_CARD_AUTHORIZATION"].Rows)
                {
                    // Any RowState other than the three handled cases runs no statement.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                             // Same insert as insertEntity, but here the affected-row count is not
                             // checked, so a zero-row result passes silently.
                             ss.SqlString = "INSERT INTO T_CARD_AUTHORIZATION (CARDID,BALANCE,PROVIDECARDDATE,CARDVALIDDATE,DIAGNOSEID,CIRCUIT_STATE,TYPEID,MODEID,AUDITING_STATE,OPERATOR,ACCOUNT_ID,LASTPASSWORDCHANGEDDATE,LASTLOGINDATE,PASSWORD,CARD_SCORE,MOTHER_CARDID,UNITID,RANDOMCODE,DEPOSIT) values (:CARDID,:BALANCE,:PROVIDECARDDATE,:CARDVALIDDATE,:DIAGNOSEID,:CIRCUIT_STATE,:TYPEID,:MODEID,:AUDITING_STATE,:OPERATOR,:ACCOUNT_ID,:LASTPASSWORDCHANGEDDATE,:LASTLOGINDATE,:PASSWORD,:CARD_SCORE,:MOTHER_CARDID,:UNITID,:RANDOMCODE,:DEPOSIT)";
                             ss.ParamFields = new ParamField[] { 
				new ParamField(":CARDID",         "CARDID"),
                new ParamField(":BALANCE",        "BALANCE"),
				new ParamField(":PROVIDECARDDATE","PROVIDECARDDATE"),
				new ParamField(":CARDVALIDDATE",  "CARDVALIDDATE"),
				new ParamField(":DIAGNOSEID",     "DIAGNOSEID"),
				new ParamField(":CIRCUIT_STATE",  "CIRCUIT_STATE"),
				new ParamField(":TYPEID",         "TYPEID"),
                new ParamField(":MODEID",         "MODEID"),
				new ParamField(":AUDITING_STATE", "AUDITING_STATE"),
				new ParamField(":OPERATOR",       "OPERATOR"),
				new ParamField(":ACCOUNT_ID",     "ACCOUNT_ID"),
                new ParamField(":LASTPASSWORDCHANGEDDATE", "LASTPASSWORDCHANGEDDATE"),
                new ParamField(":LASTLOGINDATE",       "LASTLOGINDATE"),
				new ParamField(":PASSWORD",     "PASSWORD"),
                new ParamField(":CARD_SCORE",     "CARD_SCORE"),
                new ParamField(":MOTHER_CARDID",     "MOTHER_CARDID"),
                new ParamField(":UNITID",     "UNITID"),
                new ParamField(":RANDOMCODE","RANDOMCODE"),
                new ParamField(":DEPOSIT","DEPOSIT")
				};
                            data.ExecuteNonQuery(dr, ss);                            
                            break;
                        // Deletes by ACCOUNT_ID.
                        case DataRowState.Deleted:
                            ss.SqlString = "DELETE T_CARD_AUTHORIZATION WHERE ACCOUNT_ID=@ACCOUNT_ID";
                            ss.ParamFields = new ParamField[] { 
				new ParamField("@ACCOUNT_ID","ACCOUNT_ID")};
                            // Reading current values from a Deleted row throws, so RejectChanges
                            // must run before ExecuteNonQuery; it restores the original values and
                            // makes ACCOUNT_ID readable for the WHERE clause. The row belongs to
                            // the GetChanges copy, so the caller's DataSet still shows its
                            // deletion as pending.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, ss);
                            break;
                        // ACCOUNT_ID is both set and matched from the row's current value, so the
                        // row is found only when ACCOUNT_ID was left unedited. CARDID is listed
                        // among the parameters, but the SET clause never names it, so an edited
                        // card number is not written.
                        case DataRowState.Modified:
                            //更新 (不考虑专科门诊发生)
                            ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET BALANCE =:BALANCE,PROVIDECARDDATE=:PROVIDECARDDATE,CARDVALIDDATE=:CARDVALIDDATE,DIAGNOSEID=:DIAGNOSEID,CIRCUIT_STATE=:CIRCUIT_STATE,TYPEID=:TYPEID,MODEID=:MODEID,AUDITING_STATE=:AUDITING_STATE,OPERATOR=:OPERATOR,ACCOUNT_ID=:ACCOUNT_ID,LASTPASSWORDCHANGEDDATE=:LASTPASSWORDCHANGEDDATE,LASTLOGINDATE=:LASTLOGINDATE,PASSWORD=:PASSWORD,CARD_SCORE=:CARD_SCORE, MOTHER_CARDID=:MOTHER_CARDID ,UNITID=:UNITID,RANDOMCODE=:RANDOMCODE,DEPOSIT=:DEPOSIT WHERE ACCOUNT_ID=:ACCOUNT_ID";
                            ss.ParamFields = new ParamField[] { 
				 new ParamField(":CARDID",        "CARDID"),
                new ParamField(":BALANCE",        "BALANCE"),
				new ParamField(":PROVIDECARDDATE","PROVIDECARDDATE"),
				new ParamField(":CARDVALIDDATE",  "CARDVALIDDATE"),
				new ParamField(":DIAGNOSEID",     "DIAGNOSEID"),
				new ParamField(":CIRCUIT_STATE",  "CIRCUIT_STATE"),
				new ParamField(":TYPEID",         "TYPEID"),
                new ParamField(":MODEID",         "MODEID"),
				new ParamField(":AUDITING_STATE", "AUDITING_STATE"),
				new ParamField(":OPERATOR",       "OPERATOR"),
				new ParamField(":ACCOUNT_ID",     "ACCOUNT_ID"),
                 new ParamField(":LASTPASSWORDCHANGEDDATE", "LASTPASSWORDCHANGEDDATE"),
                new ParamField(":LASTLOGINDATE",       "LASTLOGINDATE"),
				new ParamField(":PASSWORD",     "PASSWORD"),
                 new ParamField(":CARD_SCORE",     "CARD_SCORE"),
                new ParamField(":MOTHER_CARDID",     "MOTHER_CARDID"),
                 new ParamField(":UNITID",       "UNITID"),
                new ParamField(":RANDOMCODE","RANDOMCODE"),
                new ParamField(":DEPOSIT","DEPOSIT")
                    
				};
                            // As with inserts, the affected count is not checked, so an update
                            // that matches no row goes unnoticed.
                            data.ExecuteNonQuery(dr, ss);
                            break;
                    }
                }

            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        //当患者信息发生变化时更新(目前信息变化由 发卡模块 病人信息更新功能调用)



        public void updateEntity_Modify(DataSet entityData)
        {
            // Updates every row in the table, whatever its RowState, keyed by ACCOUNT_ID. Unlike
            // the Modified case of updateEntity, neither ACCOUNT_ID nor CARDID is in the SET list,
            // so the key cannot be rewritten and the stored card number stays as it is.
            try
            {
                //更新 (不考虑专科门诊发生)
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET BALANCE =:BALANCE,PROVIDECARDDATE=:PROVIDECARDDATE,CARDVALIDDATE=:CARDVALIDDATE,DIAGNOSEID=:DIAGNOSEID,CIRCUIT_STATE=:CIRCUIT_STATE,TYPEID=:TYPEID,MODEID=:MODEID,AUDITING_STATE=:AUDITING_STATE,OPERATOR=:OPERATOR,LASTPASSWORDCHANGEDDATE=:LASTPASSWORDCHANGEDDATE,LASTLOGINDATE=:LASTLOGINDATE,PASSWORD=:PASSWORD,CARD_SCORE=:CARD_SCORE, MOTHER_CARDID=:MOTHER_CARDID,UNITID=:UNITID,RANDOMCODE=:RANDOMCODE,DEPOSIT=:DEPOSIT WHERE ACCOUNT_ID=:ACCOUNT_ID";
                // The array follows the statement's placeholder order: the seventeen SET columns
                // first, then ACCOUNT_ID for the WHERE clause.
                ss.ParamFields = new ParamField[] { 
				new ParamField(":BALANCE",        "BALANCE"),
				new ParamField(":PROVIDECARDDATE","PROVIDECARDDATE"),
				new ParamField(":CARDVALIDDATE",  "CARDVALIDDATE"),
				new ParamField(":DIAGNOSEID",     "DIAGNOSEID"),
				new ParamField(":CIRCUIT_STATE",  "CIRCUIT_STATE"),
				new ParamField(":TYPEID",         "TYPEID"),
                new ParamField(":MODEID",         "MODEID"),
				new ParamField(":AUDITING_STATE", "AUDITING_STATE"),
				new ParamField(":OPERATOR",       "OPERATOR"),
				new ParamField(":LASTPASSWORDCHANGEDDATE", "LASTPASSWORDCHANGEDDATE"),
                new ParamField(":LASTLOGINDATE",       "LASTLOGINDATE"),
				new ParamField(":PASSWORD",     "PASSWORD"),
                new ParamField(":CARD_SCORE",     "CARD_SCORE"),
                new ParamField(":MOTHER_CARDID",     "MOTHER_CARDID"),
                new ParamField(":UNITID",       "UNITID"),
                new ParamField(":RANDOMCODE","RANDOMCODE"),
                new ParamField(":DEPOSIT","DEPOSIT"),
                new ParamField(":ACCOUNT_ID",     "ACCOUNT_ID")
				};
                int returnValue;
                // Every row is sent whether or not it changed, so callers should pass only the
                // rows they want rewritten.
                foreach (DataRow dr in entityData.Tables["T_CARD_AUTHORIZATION"].Rows)
                {
                    // A count of 0 means no stored row has that ACCOUNT_ID. The loop stops there,
                    // and rows updated earlier in the same call stay updated.
                    returnValue = data.ExecuteNonQuery(dr, ss);
                    if (returnValue == 0)
                        throw new LogonException("病人信息更新失败！");
                }

            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


        /// <summary>
        /// Deletes one card record per row of the table, matched by the row's ACCOUNT_ID. An
        /// ACCOUNT_ID that matches nothing stops the loop with an exception after the earlier
        /// deletes have already run.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "DELETE FROM T_CARD_AUTHORIZATION WHERE ACCOUNT_ID=:ACCOUNT_ID";
                ss.ParamFields = new ParamField[] { 
				new ParamField(":ACCOUNT_ID","ACCOUNT_ID")
				};
                int returnValue;
                // Each DELETE can remove several stored rows if they share the ACCOUNT_ID; only a
                // result of zero counts as a failure.
                foreach (DataRow dr in entityData.Tables["T_CARD_AUTHORIZATION"].Rows)
                {
                    returnValue = data.ExecuteNonQuery(dr, ss);
                    if (returnValue == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// Treats ACCOUNT_ID as the key and returns a plain DataSet with one table named
        /// T_CARD_AUTHORIZATION holding all columns. Rows in every CIRCUIT_STATE are included, and
        /// the table is empty when nothing matches.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            string SqlStr = "";
            DataSet rds = new DataSet();
            try
            {
                SqlStruct ss = new SqlStruct();
                //人员记录
                SqlStr = "SELECT * FROM T_CARD_AUTHORIZATION WHERE ACCOUNT_ID=:ACCOUNT_ID";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":ACCOUNT_ID", strKeyValue);

                // ExecuteDataset fills rds in place, so the DataSet created before the try is the
                // one returned.
                data.ExecuteDataset(SqlStr, col, rds, "T_CARD_AUTHORIZATION");
                return rds;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// 按卡号查找卡记录是否唯一
        /// </summary>
        public bool FindCardidIsUnique(string CARDID)
        {
            // Returns true when at least one card row with this CARDID has a CIRCUIT_STATE other
            // than 2, and false when none does. A card number whose only rows are in state 2
            // therefore gives false.
            string SqlStr = string.Empty;
            bool ret = false;
            try
            {
                DataSet rds = new DataSet();
                SqlStruct ss = new SqlStruct();
                SqlStr = "SELECT CARDID from T_CARD_AUTHORIZATION WHERE CARDID =:CARDID AND CIRCUIT_STATE <> 2 ";
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":CARDID", CARDID);
                data.ExecuteDataset(SqlStr, col, rds, "T_CARD_AUTHORIZATION");
                // Tables[0] is the table just filled, since rds starts empty.
                if (rds.Tables[0].Rows.Count > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID(string Accountid)
        {
            // Inner-joins the card with its patient, card type and authorization mode, so a card
            // missing any of those three partner rows is not returned. Cards in CIRCUIT_STATE 2
            // are left out. The result is a CardAuthorizationData filled under the table name
            // T_CARD_AUTHORIZATION.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT, TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE, TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCM.MODE_NAME,TPI.REGISTEREDADDRESS   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE TCA.ACCOUNT_ID = :ACCOUNT_ID  AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO AND TCA.CIRCUIT_STATE <> 2 ";

                QueryParameterCollection col = new QueryParameterCollection(1);
                // The account id travels as a bound parameter, not as text inside the SQL.
                col.Add(":ACCOUNT_ID", Accountid);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        //根据卡号查询
        public System.Data.DataSet FindAllByCardID(string carid)
        {
            // Looks a card up by CARDID with its patient and type rows. It has no mode join and no
            // MODE_NAME, and adds extra patient columns from RANK to UNITPOSTCODE. State 2 is
            // excluded, so several rows come back only if the number appears on cards in other
            // states.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {

                // The \r\n and \t escapes only lay out the SQL text and do not change the query.
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT, \t\t\t\t\r\n                 TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE,\r\n                 TPI.RANK,TPI.SICKTYPE,TPI.SECRECYCLASS,TPI.SPELLNO,TPI.COMPACTUNIT,TPI.NATIONALITY,TPI.UNITPOSTCODE,\r\n                 TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TPI.REGISTEREDADDRESS  \r\n                 FROM T_CARD_AUTHORIZATION TCA,T_PATIENT_INFO TPI,T_CARD_TYPES TCT \r\n                 WHERE TCA.CARDID = :CARDID AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  \r\n                 AND TCA.CIRCUIT_STATE <> 2";
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":CARDID", carid);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        //根据患者ID查到T_CARD_AUTHORIZATION TPI，TCT表中信息
        public System.Data.DataSet FinAllByDiagNo(string DiagID)
        {
            // Returns every card of one patient (DIAGNOSEID) except those in state 2, with the
            // same columns as FindAllByCardID. No order is imposed; FinFinalCardInfoByDiagNo is
            // the variant that sorts newest first.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {

                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT, \t\t\t\t\r\n                 TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE,\r\n                 TPI.RANK,TPI.SICKTYPE,TPI.SECRECYCLASS,TPI.SPELLNO,TPI.COMPACTUNIT,TPI.NATIONALITY,TPI.UNITPOSTCODE,\r\n                 TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TPI.REGISTEREDADDRESS  \r\n                 FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT  \r\n                 WHERE TCA.DIAGNOSEID = :DIAGNOSEID AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  \r\n                 AND TCA.CIRCUIT_STATE <> 2";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":DIAGNOSEID", DiagID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet SelectPatientAndCardInfoByDiagIDandRound(string diagid, string round)
        {
            // Requires both the patient's DIAGNOSEID and the card's RANDOMCODE to match, narrowing
            // a patient's cards to the ones carrying that code. Like the account lookup, it joins
            // the mode table for MODE_NAME and excludes state 2.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {                
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT, TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE, TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCM.MODE_NAME,TPI.REGISTEREDADDRESS   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE TCA.DIAGNOSEID = :DIAGNOSEID AND TCA.RANDOMCODE=:RANDOMCODE  AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO AND TCA.CIRCUIT_STATE <> 2 ";
                
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":DIAGNOSEID", diagid);
                col.Add(":RANDOMCODE", round);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        // 根据卡号及流通状态查询
        public System.Data.DataSet SelectPatientAndCardInfoByCard_ID(string CARD_ID, int CIRCUIT_STATE)
        {
            // Here the caller picks the exact CIRCUIT_STATE, so passing 2 returns rows that most
            // other lookups exclude. Patient ADDRESS and REGISTEREDADDRESS are not among the
            // selected columns.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT,TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE, TPI.POSTALCODE, TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCM.MODE_NAME   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE TCA.CARDID=:CARDID AND TCA.DIAGNOSEID=TPI.DIAGNOSEID AND TCT.TYPE_NO=TCA.TYPEID AND TCA.CIRCUIT_STATE=:CIRCUIT_STATE AND TCA.MODEID=TCM.MODE_NO";

                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add(":CARDID", CARD_ID);
                col.Add(":CIRCUIT_STATE", CIRCUIT_STATE);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID_Audit(string ACCOUNT_ID)
        {
            // Returns every card with AUDITING_STATE 1 whose card type has INTERNAL_AUDITING 0,
            // joined with patient, type and mode. It adds the card type's activation dates,
            // ACTIVE_CONDITION and IS_FEECHARGING_CARD. No CIRCUIT_STATE filter applies, so cards
            // in any state are listed.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT,  TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE, TPI.POSTALCODE,  TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCT.ACTIVE_CONDITION,TCT. CREATE_DT,TCT.ACTIVE_DT,TCT. FIRE_DT,TCT.IS_FEECHARGING_CARD,TCM.MODE_NAME  FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE  TCA.AUDITING_STATE=1 AND TCT.INTERNAL_AUDITING = 0 AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO " ;
                QueryParameterCollection col = new QueryParameterCollection(1);                                                                                                          
                col.Add(":ACCOUNT_ID", ACCOUNT_ID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        ///查找所有待审核的记录
        public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID_Audit()
        {
            // Same SQL text as the one-argument version. It is run through the ExecuteDataset call
            // that takes no parameter collection.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID, TCA.RANDOMCODE,TCA.DEPOSIT, TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE, TPI.POSTALCODE,  TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCT.ACTIVE_CONDITION,TCT. CREATE_DT,TCT.ACTIVE_DT,TCT. FIRE_DT,TCT.IS_FEECHARGING_CARD,TCM.MODE_NAME  FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE  TCA.AUDITING_STATE=1 AND TCT.INTERNAL_AUDITING = 0 AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO ";
                data.ExecuteDataset(SqlStr, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        //根据account_ID从患者卡授权表中更新AUDITING_STATE=新的值
        public void updateAUDITING_STATEbyAccount_ID(string ACCOUNT_ID, int AUDITING_STATE)
        {
            // Sets AUDITING_STATE on every row with this ACCOUNT_ID. A zero affected count raises
            // an exception, so an unknown account fails instead of passing quietly.
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET AUDITING_STATE =:AUDITING_STATE WHERE ACCOUNT_ID=:ACCOUNT_ID";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add(":ACCOUNT_ID", ACCOUNT_ID);
                col.Add(":AUDITING_STATE", AUDITING_STATE);
                int returnValue;
                // The SqlStruct only carries the SQL text. This ExecuteNonQuery call takes the
                // text with a parameter collection rather than a DataRow mapping.
                returnValue = data.ExecuteNonQuery(ss.SqlString, col);
                if (returnValue == 0)
                    throw new LogonException("数据更新失败!");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public void UpdateCardStatusByCardID(string cardID, int circuitStatus)
        {
            // Sets CIRCUIT_STATE on every row sharing this CARDID. The WHERE has no state filter,
            // so rows already in state 2 change too, and zero matches raise an exception.
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET CIRCUIT_STATE =:CIRCUIT_STATE WHERE CARDID=:CARDID";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add(":CIRCUIT_STATE", circuitStatus);
                col.Add(":CARDID", cardID);
                int returnValue;
                returnValue = data.ExecuteNonQuery(ss.SqlString, col);
                if (returnValue == 0)
                    throw new LogonException("数据更新失败!");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet SelectPatientAndCardInfoByUNITID(int UNITID)
        {
            // Fills two tables in one CardAuthorizationData. The first holds the unit's cards in
            // CIRCUIT_STATE 0 with patient, type and mode data, under T_CARD_AUTHORIZATION. The
            // second holds the distinct card types among those same cards, under T_CARD_TYPES.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {                
                // RANDOMCODE and patient ADDRESS are not selected in this query.
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.DEPOSIT,TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE, TPI.POSTALCODE, TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCM.MODE_NAME   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE TCA.UNITID = :UNITID  AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO AND TCA.CIRCUIT_STATE=0";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":UNITID", UNITID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");

                // Uses the same joins and filters as the first query, so T_CARD_TYPES lists
                // exactly the types present among the card rows. MODE_NAME is part of the DISTINCT
                // list, so one type issued under two modes yields two rows. The parameter
                // collection is reused because :UNITID is the only placeholder.
                SqlStr = " SELECT  DISTINCT TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD ,TCM.MODE_NAME   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT ,T_CARD_AUTHORIZATION_MODE  TCM  WHERE TCA.UNITID = :UNITID  AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID  AND TCA.MODEID=TCM.MODE_NO AND TCA.CIRCUIT_STATE=0";
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_TYPES");

                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet RegionFilterByUnitidAndTypeid(int UNITID,int TYPEID)
        {
            // Finds the unit's card-section records whose TAKECARD_DATETIME equals the
            // PROVIDECARDDATE of at least one of its cards of the given type in CIRCUIT_STATE 0.
            // DISTINCT collapses the repeats: three such cards issued at the same moment give one
            // record row, not three.
            string SqlStr = "";
            Card_AuthUnit_RecordData ret = new Card_AuthUnit_RecordData();
            try
            {
                SqlStr = " SELECT DISTINCT TAR.UNITID,TAR.TAKECARD_DATETIME,TAR.CARDSECTION_FROM,TAR.CARDSECTION_TO  FROM T_CARD_AUTHORIZATION  TCA,T_CARD_AUTHUNIT_RECORD  TAR  WHERE TCA.UNITID= :UNITID  AND TCA.TYPEID = :TYPEID AND TAR.UNITID = TCA.UNITID AND TCA.CIRCUIT_STATE=0  AND TAR.TAKECARD_DATETIME = TCA.PROVIDECARDDATE ";

                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add(":UNITID", UNITID);
                col.Add(":TYPEID", TYPEID);
                // Rows land under the table name T_CARD_AUTHUNIT_RECOR, and readers of the result
                // must use that exact name.
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHUNIT_RECOR");
                return ret;

            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public System.Data.DataSet SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(string Accountid)
        {
            // Fills a CardFreezeThawData built with the table name T_CARD_FREEZE_THAW_ATHU, and
            // passes the same name to ExecuteDataset so the rows go into that table. There is no
            // mode join, so a card is returned even when its MODEID has no row in
            // T_CARD_AUTHORIZATION_MODE. State 2 is excluded.
            string SqlStr = "";
            CardFreezeThawData ret = new CardFreezeThawData("T_CARD_FREEZE_THAW_ATHU");
            try
            {
                SqlStruct ss = new SqlStruct();
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT, TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE,TPI.REGISTEREDADDRESS, TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT   WHERE TCA.ACCOUNT_ID = :ACCOUNT_ID  AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID   AND TCA.CIRCUIT_STATE <> 2 ";
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":ACCOUNT_ID", Accountid);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_FREEZE_THAW_ATHU");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion
        public string GetDiagnoseidByAccount_ID(string Account_ID)
        {
            // Returns the patient id and the card type's IS_FEECHARGING_CARD flag joined by a
            // pipe, taken from the first matching row of any circuit state. For example,
            // DIAGNOSEID 1001 with flag 1 gives "1001|1". A null flag prints as an empty string
            // through DBNull.ToString, giving "1001|". No matching row raises an exception.
            string SqlStr = "";
            string returnValue = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                SqlStruct ss = new SqlStruct();
                SqlStr = " SELECT  DIAGNOSEID,IS_FEECHARGING_CARD  FROM T_CARD_AUTHORIZATION    TCA,T_CARD_TYPES    TCT WHERE TCA.ACCOUNT_ID = :ACCOUNT_ID AND TCA.TYPEID=TCT.TYPE_NO";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":ACCOUNT_ID", Account_ID);
                data.ExecuteDataset(SqlStr, col, ds, "T_CARD_AUTHORIZATION");
                // Tables[0] and Tables["T_CARD_AUTHORIZATION"] are the same table here, because ds
                // starts empty and is filled once.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    returnValue = ds.Tables["T_CARD_AUTHORIZATION"].Rows[0]["DIAGNOSEID"].ToString() + "|" + ds.Tables["T_CARD_AUTHORIZATION"].Rows[0]["IS_FEECHARGING_CARD"].ToString();
                    return returnValue;
                }
                else
                    throw new Exception("没有找到相应的发卡记录.");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        public DataSet GetFEECHARGINGByDIAGNOSEID(string _DIAGNOSEID)
        {
            // Returns one row per card of the patient, in any circuit state, each with its type's
            // IS_FEECHARGING_CARD. The caller gets the raw DataSet and decides how to treat a
            // patient with several cards.
            string SqlStr = "";
            try
            {
                DataSet ds = new DataSet();
                SqlStr = " SELECT  DIAGNOSEID,IS_FEECHARGING_CARD  FROM T_CARD_AUTHORIZATION  TCA,T_CARD_TYPES   TCT WHERE TCA.DIAGNOSEID = :DIAGNOSEID AND TCA.TYPEID=TCT.TYPE_NO";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":DIAGNOSEID", _DIAGNOSEID);
                data.ExecuteDataset(SqlStr, col, ds, "T_CARD_AUTHORIZATION");
                return ds;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public decimal getBalanceByAccount_ID(string ACCOUNT_ID)
        {
            // Reads BALANCE from the first row for the account. When no row exists, Rows[0]
            // throws, and the caller gets a LogonException rather than zero.
            string SqlStr = "";
            decimal returnValue = new decimal(0);
            try
            {
                DataSet ds = new DataSet();
                SqlStr = " SELECT  BALANCE FROM T_CARD_AUTHORIZATION WHERE ACCOUNT_ID = :ACCOUNT_ID";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":ACCOUNT_ID", ACCOUNT_ID);
                data.ExecuteDataset(SqlStr, col, ds, "T_CARD_AUTHORIZATION");
                // A NULL BALANCE is reported as 0 and anything else is converted to decimal, so a
                // stored 12.50 returns 12.50m and NULL returns 0m.
                returnValue = ds.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BALANCE"] == System.DBNull.Value ? new decimal(0) : Convert.ToDecimal(ds.Tables["T_CARD_AUTHORIZATION"].Rows[0]["BALANCE"]);
                return returnValue;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public void updateBalanceByAccount_ID(string ACCOUNT_ID, decimal BALANCE)
        {
            // Overwrites BALANCE with the value given rather than adding to it, so the caller
            // computes the new balance first. Zero matched rows raise an exception.
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET BALANCE =:BALANCE WHERE ACCOUNT_ID=:ACCOUNT_ID";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@ACCOUNT_ID", ACCOUNT_ID);
                col.Add("@BALANCE", BALANCE);
                int returnValue;
                returnValue = data.ExecuteNonQuery(ss.SqlString, col);
                if (returnValue == 0)
                    throw new LogonException("数据更新失败!");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public void updateCARDIDByAccount_ID(string ACCOUNT_ID, string NEWCARDID)
        {
            // Replaces the card number and, in the same statement, resets CIRCUIT_STATE to 0 for
            // every row of the account. A zero affected count raises an exception.
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET CARDID =:NEWCARDID,CIRCUIT_STATE=0 WHERE ACCOUNT_ID=:ACCOUNT_ID";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@ACCOUNT_ID", ACCOUNT_ID);
                col.Add("@NEWCARDID", NEWCARDID);
                int returnValue;
                returnValue = data.ExecuteNonQuery(ss.SqlString, col);
                if (returnValue == 0)
                    throw new LogonException("数据更新失败!");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public void updatePasswordByAccount_ID(string ACCOUNT_ID, string NEWPASSWORD)
        {
            // Writes NEWPASSWORD exactly as given, without transforming it.
            // LASTPASSWORDCHANGEDDATE is not touched by this method. Zero matched rows raise an
            // exception.
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET PASSWORD =:NEWPASSWORD WHERE ACCOUNT_ID=:ACCOUNT_ID";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@ACCOUNT_ID", ACCOUNT_ID);
                col.Add("@NEWPASSWORD", NEWPASSWORD);
                int returnValue;
                returnValue = data.ExecuteNonQuery(ss.SqlString, col);
                if (returnValue == 0)
                    throw new LogonException("数据更新失败!");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public void updateCIRCUIT_STATEbyAccount_ID(string ACCOUNT_ID, int CIRCUIT_STATE)
        {
            // Account-keyed counterpart of UpdateCardStatusByCardID. It sets CIRCUIT_STATE on
            // every row with this ACCOUNT_ID, whatever their current state, and raises when none
            // match.
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE T_CARD_AUTHORIZATION SET CIRCUIT_STATE =:CIRCUIT_STATE WHERE ACCOUNT_ID=:ACCOUNT_ID";
                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add("@CIRCUIT_STATE", CIRCUIT_STATE);
                col.Add("@ACCOUNT_ID", ACCOUNT_ID);
                int returnValue;
                returnValue = data.ExecuteNonQuery(ss.SqlString, col);
                if (returnValue == 0)
                    throw new LogonException("数据更新失败!");
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet getCardStatus(string ACCOUNT_ID)
        {
            // Returns the status-related columns of the account's card rows in every circuit
            // state, without BALANCE or PASSWORD.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStruct ss = new SqlStruct();
                SqlStr = " SELECT  TCA.CARDID,TCA.ACCOUNT_ID,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.CIRCUIT_STATE,TCA.MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID,TCA.RANDOMCODE,TCA.DEPOSIT,TCA.OPERATOR FROM T_CARD_AUTHORIZATION  TCA WHERE TCA.ACCOUNT_ID = :ACCOUNT_ID ";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":ACCOUNT_ID", ACCOUNT_ID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet getCardStatusByAccount_ID(string CARDID)
        {
            // Looks up by card number: returns every column of the rows with this CARDID that are
            // not in state 2.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStruct ss = new SqlStruct();
                SqlStr = " SELECT *  FROM T_CARD_AUTHORIZATION  TCA WHERE TCA.CARDID = :CARDID AND TCA.CIRCUIT_STATE <> 2 ";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":CARDID", CARDID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet getCardStatusAndPassWord(string Account_ID)
        {
            // Like getCardStatus, but adds PASSWORD and the last password-change and login dates.
            // It still covers every circuit state and leaves out BALANCE.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStruct ss = new SqlStruct();
                SqlStr = " SELECT  TCA.CARDID,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.CIRCUIT_STATE,TCA.MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.RANDOMCODE,TCA.DEPOSIT  FROM T_CARD_AUTHORIZATION  TCA WHERE TCA.ACCOUNT_ID = :ACCOUNT_ID ";

                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":ACCOUNT_ID", Account_ID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public string GetMaxSerialNo(string OperationMarkName)
        {
            // Allocates the next number for an operation mark in T_SERIALNO in three steps. It
            // increments first, creates the row at 1 if the increment touched nothing, then reads
            // the stored value back. A new mark returns "1" on its first call and "2" on the next;
            // a stored 41 becomes "42".
            try
            {
                string MaxSerialNo;
                string strSQL = "UPDATE T_SERIALNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK= @OPERATIONMARK ";
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add("@OPERATIONMARK", OperationMarkName);
                int i = data.ExecuteNonQuery(strSQL, col);
                // A count of 0 means no row exists yet for this mark, which is the only way to
                // reach the INSERT.
                if (i == 0)
                {
                    strSQL = "INSERT INTO T_SERIALNO(OPERATIONMARK,MAXVALUE)";
                    strSQL += " VALUES(@OPERATIONMARK, 1)";
                    // The INSERT reuses the same collection because it needs only @OPERATIONMARK.
                    data.ExecuteNonQuery(strSQL, col);
                }
                strSQL = "SELECT MAXVALUE FROM T_SERIALNO WHERE OPERATIONMARK=@OPERATIONMARK";
                // The value is read back in a separate statement after the increment, and ToString
                // turns it into the returned text.
                MaxSerialNo = data.ExecuteScalar(strSQL, col).ToString();
                return MaxSerialNo;
            }
            catch (System.Exception error)
            {
                // The fixed prefix sets numbering failures apart from other LogonExceptions, and
                // the original message follows after a line break.
                throw new LogonException("获取最大序列号失败！原因：\r\n" + error.Message, error);
            }
        }
        public string SetMaxSerialNo(string OperationMarkName)
        {
            // Runs the same increment, insert-if-missing and read-back steps as GetMaxSerialNo, so
            // a call to either method advances the counter by one. Calling both for one mark moves
            // it twice, for example from 5 to 7.
            try
            {
                string MaxSerialNo;
                string strSQL = "UPDATE T_SERIALNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK= @OPERATIONMARK ";
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add("@OPERATIONMARK", OperationMarkName);
                int i = data.ExecuteNonQuery(strSQL, col);
                if (i == 0)
                {
                    strSQL = "INSERT INTO T_SERIALNO(OPERATIONMARK,MAXVALUE)";
                    strSQL += " VALUES(@OPERATIONMARK, 1)";
                    data.ExecuteNonQuery(strSQL, col);
                }
                strSQL = "SELECT MAXVALUE FROM T_SERIALNO WHERE OPERATIONMARK=@OPERATIONMARK";
                MaxSerialNo = data.ExecuteScalar(strSQL, col).ToString();
                return MaxSerialNo;
            }
            catch (System.Exception error)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + error.Message, error);
            }
        }
        public DataSet QueryToPatentFromCard(string type,string id)
        {
            // Finds patients by identity document: type is matched against IDENTITYNAME and id
            // against IDENTITYCARD. Newest ACCESSIONTIME comes first, so Rows[0] is the latest
            // registration for that document.
            string SqlStr = "";
            DataSet ds = new DataSet();
            try
            {
                SqlStruct ss = new SqlStruct();
                SqlStr = " SELECT * FROM T_PATIENT_INFO WHERE IDENTITYCARD=:IDENTITYCARD AND IDENTITYNAME=:IDENTITYNAME ORDER BY ACCESSIONTIME DESC";

                QueryParameterCollection col = new QueryParameterCollection(2);
                col.Add(":IDENTITYCARD", id);
                col.Add(":IDENTITYNAME", type);
                data.ExecuteDataset(SqlStr, col, ds, "T_PATIENT_INFO");
                return ds;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet OperatorSendCardSta(string operatorID, DateTime startTime, DateTime endTime, string mode)
        {
            // Builds one of two per-operator reports on card issuing for the window after
            // startTime up to and including endTime. Mode "明细" lists single events and mode "汇总"
            // totals them per operator and card type. An empty operatorID covers all operators;
            // any other mode leaves SqlStr empty when it reaches ExecuteDataset.
            string SqlStr = "";
            DataSet ret = new DataSet();
            try
            {
                if (mode == "明细")
                {
                    // Issued cards come from T_CARD_AUTHORIZATION by PROVIDECARDDATE. The UNION
                    // ALL half adds logouts from T_CARD_LOGOUT by LOGOUTDATE with FEES and DEPOSIT
                    // negated and CARD_SCORE 0, so summing a column nets issues against logouts. A
                    // card issued with FEES 5 and DEPOSIT 20, then logged out in the same window,
                    // shows as +5/+20 and -5/-20.
                    SqlStr = " SELECT TR.OPERATORID,TR.OPERATORNAME,TC.PROVIDECARDDATE,TY.TYPE_NAME,TC.CARDID,TP.PATIENTNAME,TP.AGE,TP.SEX,TY.FEES,TC.DEPOSIT,TC.CARD_SCORE,TC.CIRCUIT_STATE " +
                             " FROM T_CARD_AUTHORIZATION  TC,T_PATIENT_INFO  TP,T_OPERATOR  TR,T_CARD_TYPES  TY " +
                             " WHERE TC.DIAGNOSEID=TP.DIAGNOSEID AND TC.OPERATOR=TR.OPERATORID AND TC.TYPEID=TY.TYPE_NO " +
                             " AND TC.PROVIDECARDDATE>:STARTTIME AND TC.PROVIDECARDDATE<=:ENDTIME ";
                    // The filter is added to each half separately. The issue half checks the
                    // card's OPERATOR, while the logout half checks the logout record's OPERATOR.
                    if (operatorID != "")
                    {
                        SqlStr += " AND TC.OPERATOR=:OPERATORID ";
                    }
                    // Logout lines are credited to the operator who logged the card out, who may
                    // differ from the issuer. The LOGOUTDATE is shown in the PROVIDECARDDATE
                    // column so both halves line up.
                    SqlStr += " UNION ALL "+
                        " SELECT TR.OPERATORID,TR.OPERATORNAME,T_CARD_LOGOUT.LOGOUTDATE as PROVIDECARDDATE,TY.TYPE_NAME,TC.CARDID,TP.PATIENTNAME,TP.AGE,TP.SEX,TY.FEES * -1 as FEES,T_CARD_LOGOUT.DEPOSIT * -1 as DEPOSIT,0 as CARD_SCORE,TC.CIRCUIT_STATE "+
                        " FROM T_CARD_AUTHORIZATION  TC,T_PATIENT_INFO  TP,T_OPERATOR  TR,T_CARD_TYPES  TY,T_CARD_LOGOUT  " +
                        " WHERE TC.DIAGNOSEID=TP.DIAGNOSEID AND T_CARD_LOGOUT.OPERATOR=TR.OPERATORID AND TC.TYPEID=TY.TYPE_NO " +
                        " AND TC.CARDID = T_CARD_LOGOUT.CARDID "+
                        " AND T_CARD_LOGOUT.LOGOUTDATE>:STARTTIME AND T_CARD_LOGOUT.LOGOUTDATE<=:ENDTIME ";
                    if (operatorID != "")
                    {
                        SqlStr += " AND T_CARD_LOGOUT.OPERATOR=:OPERATORID ";
                    }
                    // ORDER BY applies to the whole UNION ALL result, so all lines of one operator
                    // sit together.
                    SqlStr += " ORDER BY OPERATORID ";
                }
                else if (mode == "汇总")
                {
                    // The inner query groups issues and logouts separately by operator and type,
                    // and the outer query adds the two groups together. For example, 3 issued
                    // cards of a type with FEES 5 and one logout of that type with DEPOSIT 10 give
                    // FEES 15 - 5 = 10, AMOUNT 3 + 0 = 3, and DEPOSIT equal to the issue deposits
                    // minus 10.
                    SqlStr = " SELECT OPERATORID,OPERATORNAME,TYPE_NAME,SUM(FEES) AS FEES,SUM(AMOUNT) AS AMOUNT,SUM(DEPOSIT) AS DEPOSIT,sum(RESENDAMOUNT) AS RESENDAMOUNT " +
                             " FROM (" +
                             " SELECT TR.OPERATORID,TR.OPERATORNAME,TY.TYPE_NAME,SUM(TY.FEES) AS FEES,COUNT(*) AS AMOUNT,SUM(TC.DEPOSIT) AS DEPOSIT,sum(CARD_SCORE) AS RESENDAMOUNT " +
                             " FROM T_CARD_AUTHORIZATION  TC,T_CARD_TYPES  TY,T_OPERATOR  TR " +
                             " WHERE TC.OPERATOR=TR.OPERATORID AND TC.TYPEID=TY.TYPE_NO " +
                             " AND TC.PROVIDECARDDATE>:STARTTIME AND TC.PROVIDECARDDATE<=:ENDTIME ";
                    if (operatorID != "")
                    {
                        SqlStr += " AND TC.OPERATOR=:OPERATORID";
                    }
                    SqlStr += " GROUP BY TR.OPERATORID,TR.OPERATORNAME,TY.TYPE_NAME " +
                             " UNION ALL " +
                             " SELECT TR.OPERATORID,TR.OPERATORNAME,TY.TYPE_NAME,SUM(TY.FEES) * -1 AS FEES,0 AS AMOUNT,SUM(T_CARD_LOGOUT.DEPOSIT) * -1 AS DEPOSIT,0 as RESENDAMOUNT  " +
                             " FROM T_CARD_AUTHORIZATION  TC,T_CARD_TYPES  TY,T_OPERATOR  TR,T_CARD_LOGOUT  " +
                             " WHERE T_CARD_LOGOUT.OPERATOR=TR.OPERATORID AND TC.TYPEID=TY.TYPE_NO " +
                             " AND TC.CARDID = T_CARD_LOGOUT.CARDID "+
                             " AND T_CARD_LOGOUT.LOGOUTDATE>:STARTTIME AND T_CARD_LOGOUT.LOGOUTDATE<=:ENDTIME ";
                    if (operatorID != "")
                    {
                        SqlStr += " AND T_CARD_LOGOUT.OPERATOR=:OPERATORID";
                    }
                    // The derived table is aliased A so the outer query can regroup it by operator
                    // and type name.
                    SqlStr += " GROUP BY TR.OPERATORID,TR.OPERATORNAME,TY.TYPE_NAME " +
                             " ) A " +
                             " GROUP BY OPERATORID,OPERATORNAME,TYPE_NAME " +
                             " ORDER BY OPERATORID ";
                }
                QueryParameterCollection col = new QueryParameterCollection();
                col.Add(":STARTTIME",startTime);
                col.Add(":ENDTIME", endTime);
                col.Add(":OPERATORID", operatorID);
                data.ExecuteDataset(SqlStr,col, ret);
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet FindReSendCardInfoByOperateDate(string operatorID, string startTime, string endTime)
        {
            string SqlStr = "";
            DataSet ret = new DataSet();
            try
            {
                // Lists reissue records from T_CARD_REISSUE with the type name of the new card,
                // matched through NEWCARDID. The window runs from startTime inclusive to endTime
                // exclusive, the reverse of the boundaries used by the other reports, and both
                // bounds are bound as the strings given.
                SqlStr = " SELECT TC.*,TY.TYPE_NAME FROM T_CARD_REISSUE  TC,T_CARD_AUTHORIZATION  TD,T_CARD_TYPES  TY  WHERE TC.NEWCARDID=TD.CARDID AND TD.TYPEID=TY.TYPE_NO  AND TC.OPERATIONDATE>=:STARTTIME AND TC.OPERATIONDATE<:ENDTIME ";
                if (operatorID != "")
                {
                    SqlStr += " AND TC.OPERATOR=:OPERATORID";
                }

                QueryParameterCollection col = new QueryParameterCollection();
                col.Add(":STARTTIME", startTime);
                col.Add(":ENDTIME", endTime);
                // :OPERATORID is bound only when the SQL names it, keeping the statement and the
                // parameter list in step.
                if(operatorID != "")
                {
                    col.Add(":OPERATORID", operatorID);
                }
                data.ExecuteDataset(SqlStr, col, ret);
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet GetCardInfo(string diagnoseID, int circuitState)
        {
            // Returns every column of a patient's cards in exactly the given circuit state.
            // Passing 2 reaches rows that most lookups here exclude.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            QueryParameterCollection col = new QueryParameterCollection();
            try
            {
                SqlStr = " SELECT * FROM T_CARD_AUTHORIZATION  TCA WHERE TCA.DIAGNOSEID = :DIAGNOSEID AND TCA.CIRCUIT_STATE = :CIRCUITSTATE";
                col.Add(":DIAGNOSEID",diagnoseID);
                col.Add(":CIRCUITSTATE", circuitState);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet StoredCardStatic(DateTime startTime, DateTime endTime)
        {
            // Produces a one-row summary for the window after startTime up to endTime. It covers
            // counts of issued and logged-out cards, top-ups from two BUSINESSTYPE values, prepaid
            // and cash payments, and account and pooled payments split between two
            // MEDICAREINTERFACENAME values.
            string SqlStr = "";
            DataSet ret = new DataSet();
            QueryParameterCollection col = new QueryParameterCollection();
            try
            {
                #region  计算政策支付，省医保账户支付，省免统筹支付，西安市银海账户支付，银海市统筹支付
                // Each UNION ALL branch fills one measure and puts 0 in the others, so the outer
                // SUMs collapse everything into one row. The zeros also keep totals off NULL: a
                // branch with no rows gives SUM NULL, the outer SUM skips it and adds the other
                // branches' zeros, and the result is 0. Total income is prepaid deductions plus
                // cash plus the four insurance payments, and card balance is top-ups minus
                // deductions. Top-ups 500, deductions 120 and cash 80 give income 200 and balance
                // 380.
                SqlStr = " SELECT SUM(SENDNUM) AS 发卡数量,SUM(LOGOUTNUM) AS 注销卡数量,SUM(ADDSUMMONEY) AS 预交金,SUM(ADDPAY) AS 扣预交金 "+
                         " ,SUM(CASHPAY) AS 现金,SUM(SZACCOUNTDEFRAY) 省直医保账户支付,SUM(SZDISCOUNTDEFRAY) 省直医保统筹支付,SUM(SYBACCOUNTDEFRAY) 市医保账户支付,SUM(SYBDISCOUNTDEFRAY) 市医保统筹支付, SUM(ADDPAY) + SUM(CASHPAY)+SUM(SZACCOUNTDEFRAY)+SUM(SZDISCOUNTDEFRAY)+SUM(SYBACCOUNTDEFRAY)+SUM(SYBDISCOUNTDEFRAY) AS 总收入 "+
                         " ,SUM(ADDSUMMONEY) - SUM(ADDPAY) AS 卡余额 "+
                         " FROM ( "+
                         " SELECT COUNT(*) AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,0 SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM T_CARD_AUTHORIZATION "+
                         " WHERE PROVIDECARDDATE> :STARTTIME "+
                         " AND PROVIDECARDDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,COUNT(*) AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,0 SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM T_CARD_LOGOUT "+
                         " WHERE LOGOUTDATE> :STARTTIME "+
                         " AND LOGOUTDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,SUM(ADDMONEY) AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,0 SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM T_CARD_SAVING "+
                         " WHERE (T_CARD_SAVING.BUSINESSTYPE='充值' OR T_CARD_SAVING.BUSINESSTYPE='退款') "+
                         " AND ADDMONEYDATE>:STARTTIME "+
                         " AND ADDMONEYDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,SUM(MONEY) AS ADDPAY,0 AS CASHPAY,0 SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM D_CLINICBALANCE "+
                         " WHERE BALANCEMODE = '预交金' "+
                         " AND OPERATEDATE>:STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,SUM(MONEY) AS CASHPAY,0 SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM D_CLINICBALANCE "+
                         " WHERE BALANCEMODE = '现金' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 CASHPAY,SUM(MONEY) AS SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM D_CLINICBALANCE,S_CHARGE_KIND "+
                         " WHERE D_CLINICBALANCE.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID and S_CHARGE_KIND.MEDICAREINTERFACENAME = '陕西省直接口' AND BALANCEMODE = '账户支付' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         "UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 CASHPAY,0 AS SZACCOUNTDEFRAY,SUM(MONEY) SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM D_CLINICBALANCE,S_CHARGE_KIND "+
                         " WHERE D_CLINICBALANCE.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID and S_CHARGE_KIND.MEDICAREINTERFACENAME = '陕西省直接口' AND BALANCEMODE = '统筹支付' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 CASHPAY,0 AS SZACCOUNTDEFRAY,0 SZDISCOUNTDEFRAY,SUM(MONEY)SYBACCOUNTDEFRAY,0 SYBDISCOUNTDEFRAY "+
                         " FROM D_CLINICBALANCE,S_CHARGE_KIND "+
                         " WHERE D_CLINICBALANCE.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID and S_CHARGE_KIND.MEDICAREINTERFACENAME = '西安银海医保接口' AND BALANCEMODE = '账户支付' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " UNION ALL "+
    	                 " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 CASHPAY,0 AS SZACCOUNTDEFRAY, 0 SZDISCOUNTDEFRAY,0 SYBACCOUNTDEFRAY,SUM(MONEY) SYBDISCOUNTDEFRAY "+
                         " FROM D_CLINICBALANCE,S_CHARGE_KIND "+
                         " WHERE D_CLINICBALANCE.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID and S_CHARGE_KIND.MEDICAREINTERFACENAME = '西安银海医保接口' AND BALANCEMODE = '统筹支付' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " ) T ";
                #endregion

                // Both placeholders are bound once and serve every branch that names them.
                col.Add(":STARTTIME", startTime);
                col.Add(":ENDTIME", endTime);

                data.ExecuteDataset(SqlStr, col, ret);
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet StoredCardStaticTS(DateTime startTime, DateTime endTime)
        {
            // A variant of StoredCardStatic with no per-interface split. Cash counts only charge
            // kinds whose ISNOTMEDINSURANCE differs from '不打票'. For kinds equal to that value,
            // payments of every balance mode go into MEDPAY, which is reported outside total
            // income. Total income here is prepaid deductions plus cash, so deductions 120 and
            // cash 80 give 200 whatever MEDPAY is.
            string SqlStr = "";
            DataSet ret = new DataSet();
            QueryParameterCollection col = new QueryParameterCollection();
            try
            {
                // The cash and MEDPAY branches inner-join S_CHARGE_KIND, so a payment whose
                // SICKTYPEID has no charge kind row drops out of both.
                SqlStr = " SELECT SUM(SENDNUM) AS 发卡数量,SUM(LOGOUTNUM) AS 注销卡数量,SUM(ADDSUMMONEY) AS 预交金,SUM(ADDPAY) AS 扣预交金 "+
                         " ,SUM(CASHPAY) AS 现金,SUM(ADDPAY) + SUM(CASHPAY) AS 总收入,SUM(ADDSUMMONEY) - SUM(ADDPAY) AS 卡余额,SUM(MEDPAY) AS 医保收入 "+
                         " FROM ( "+
                         " SELECT COUNT(*) AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,0 AS MEDPAY "+
                         " FROM T_CARD_AUTHORIZATION "+
                         " WHERE PROVIDECARDDATE> :STARTTIME "+
                         " AND PROVIDECARDDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,COUNT(*) AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,0 AS MEDPAY "+
                         " FROM T_CARD_LOGOUT "+
                         " WHERE LOGOUTDATE> :STARTTIME "+
                         " AND LOGOUTDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,SUM(ADDMONEY) AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,0 AS MEDPAY "+
                         " FROM T_CARD_SAVING "+
                         " WHERE (T_CARD_SAVING.BUSINESSTYPE='充值' OR T_CARD_SAVING.BUSINESSTYPE='退款') "+
                         " AND ADDMONEYDATE>:STARTTIME "+
                         " AND ADDMONEYDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,SUM(MONEY) AS ADDPAY,0 AS CASHPAY,0 AS MEDPAY "+
                         " FROM D_CLINICBALANCE "+
                         " WHERE BALANCEMODE = '预交金' "+
                         " AND OPERATEDATE>:STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,SUM(MONEY) AS CASHPAY,0 AS MEDPAY "+
                         " FROM D_CLINICBALANCE,S_CHARGE_KIND "+
                         " WHERE BALANCEMODE = '现金' "+
                         " AND D_CLINICBALANCE.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID "+
                         " AND S_CHARGE_KIND.ISNOTMEDINSURANCE <> '不打票' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME "+
                         " UNION ALL "+
                         " SELECT 0 AS SENDNUM,0 AS LOGOUTNUM,0 AS ADDSUMMONEY,0 AS ADDPAY ,0 AS CASHPAY,SUM(MONEY) AS MEDPAY "+
                         " FROM D_CLINICBALANCE,S_CHARGE_KIND "+
                         " WHERE D_CLINICBALANCE.SICKTYPEID = S_CHARGE_KIND.CHARGEKINDID "+
                         " AND S_CHARGE_KIND.ISNOTMEDINSURANCE = '不打票' "+
                         " AND OPERATEDATE> :STARTTIME "+
                         " AND OPERATEDATE<= :ENDTIME) T ";
                col.Add(":STARTTIME", startTime);
                col.Add(":ENDTIME", endTime);
                data.ExecuteDataset(SqlStr, col, ret);
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        public System.Data.DataSet FinFinalCardInfoByDiagNo(string DiagID)
        {
            // Returns a patient's cards in CIRCUIT_STATE 0 or 1 only, newest PROVIDECARDDATE
            // first, so Rows[0] is the most recently issued such card. It uses the same column set
            // as FinAllByDiagNo, and an empty table means the patient has no card in either state.
            string SqlStr = "";
            CardAuthorizationData ret = new CardAuthorizationData();
            try
            {
                SqlStr = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE,MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID,TCA.UNITID,TCA.RANDOMCODE,TCA.DEPOSIT,  TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD, TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE,  TPI.RANK,TPI.SICKTYPE,TPI.SECRECYCLASS,TPI.SPELLNO,TPI.COMPACTUNIT,TPI.NATIONALITY,TPI.UNITPOSTCODE,  TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD,TPI.REGISTEREDADDRESS  FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT WHERE TCA.DIAGNOSEID = :DIAGNOSEID AND TCA.DIAGNOSEID = TPI.DIAGNOSEID AND TCT.TYPE_NO = TCA.TYPEID AND (CIRCUIT_STATE = 0 OR CIRCUIT_STATE = 1)  ORDER BY PROVIDECARDDATE DESC";
                QueryParameterCollection col = new QueryParameterCollection(1);
                col.Add(":DIAGNOSEID", DiagID);
                data.ExecuteDataset(SqlStr, col, ret, "T_CARD_AUTHORIZATION");
                return ret;
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
    }
}
