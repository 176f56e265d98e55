/*
 * Reads and writes card reissue records in T_CARD_REISSUE through an injected Sylatro IDataAccess,
 * building each statement as SQL text plus placeholder bindings. Writes take a DataSet whose
 * T_CARD_REISSUE table holds the rows. insertEntity and deleteEntity act on every row in that
 * table, while updateEntity sends each pending change to an insert, delete or update according to
 * its row state. Lookups return DataSets found by transaction ID, by old or new card ID, or by
 * operator and date range, and one query joins card, patient, card type and mode tables to gather
 * the data a reissue starts from. Every method turns any failure into a LogonException that keeps
 * the original as its inner exception.
 */
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using EntityData.His.CardClubManager;
using Frame = Sylatro.Framework;

namespace EntityDAO.His.CardClubManager
{
    /// <summary>
    /// 数据库访问层，补发卡
    /// </summary>
    public class CardReissueDAO : Frame.IEntityDAO
    {
        /// <summary>
        /// Shared by every method and set only by the constructor that takes it. After the
        /// parameterless constructor it stays null, so any call then fails inside its try block and
        /// surfaces as a LogonException.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        public CardReissueDAO()
        { }
        public CardReissueDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }
        #region IEntityDAO 成员

        // 增加一条补发卡记录
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is built once and executed for every row. Each ParamField pairs a
                // SQL placeholder with the DataRow column of the same name.
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                ss.SqlString = "INSERT INTO T_CARD_REISSUE (CAUSE,DIAGNOSEID,NEWCARDID," +
                "OLDCARDID,OPERATIONDATE,OPERATOR,TRANSACTION_ID,ACCOUNT_ID) values " +
                "(@CAUSE,@DIAGNOSEID,@NEWCARDID,@OLDCARDID,@OPERATIONDATE,@OPERATOR,@TRANSACTION_ID,@ACCOUNT_ID)";
                Sylatro.Data.ParamField[] pf = new Sylatro.Data.ParamField[8];
                pf[0] = new Sylatro.Data.ParamField("@CAUSE", "CAUSE");
                pf[1] = new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID");
                pf[2] = new Sylatro.Data.ParamField("@NEWCARDID", "NEWCARDID");
                pf[3] = new Sylatro.Data.ParamField("@OLDCARDID", "OLDCARDID");
                pf[4] = new Sylatro.Data.ParamField("@OPERATIONDATE", "OPERATIONDATE");
                pf[5] = new Sylatro.Data.ParamField("@OPERATOR", "OPERATOR");
                pf[6] = new Sylatro.Data.ParamField("@TRANSACTION_ID", "TRANSACTION_ID");
                pf[7] = new Sylatro.Data.ParamField("@ACCOUNT_ID", "ACCOUNT_ID");
                ss.ParamFields = pf;
                // Row state is not checked, so every row in the table is inserted, unchanged ones
                // included, one statement per row. A failure partway stops the loop after the
                // earlier rows have already been executed.
                foreach (DataRow objectRow in entityData.Tables["T_CARD_REISSUE"].Rows)
                {
                    this.data.ExecuteNonQuery(objectRow, ss);
                }
            }
            catch (Exception Error)
            {
                // Only the message and the inner exception carry over, so the caller sees a
                // LogonException for any failure, including a DataSet without a T_CARD_REISSUE
                // table.
                throw new LogonException(Error.Message, Error);
            }
        }

        // 更新补发卡的记录
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for every row. Each case sets both SqlString and
                // ParamFields before it executes, so no statement keeps the previous row's
                // settings.
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                // GetChanges returns null when the DataSet has no pending changes, and then
                // there is nothing to update.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // GetChanges works on a copy, so the edits made to these rows below do not touch
                // the caller's DataSet. AcceptChanges is never called, so entityData keeps its
                // pending changes afterwards.
                foreach (DataRow objectRow in changes.Tables["T_CARD_REISSUE"].Rows)
                {
                    // Rows in any other state, such as Unchanged, match no case and are skipped.
                    switch (objectRow.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement and bindings as insertEntity.
                            ss.SqlString = "INSERT INTO T_CARD_REISSUE (CAUSE,DIAGNOSEID,NEWCARDID," +
                            "OLDCARDID,OPERATIONDATE,OPERATOR,TRANSACTION_ID,ACCOUNT_ID) values " +
                            "(@CAUSE,@DIAGNOSEID,@NEWCARDID,@OLDCARDID,@OPERATIONDATE,@OPERATOR,@TRANSACTION_ID,@ACCOUNT_ID)";
                            Sylatro.Data.ParamField[] pfAdd = new Sylatro.Data.ParamField[8];
                            pfAdd[0] = new Sylatro.Data.ParamField("@CAUSE", "CAUSE");
                            pfAdd[1] = new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID");
                            pfAdd[2] = new Sylatro.Data.ParamField("@NEWCARDID", "NEWCARDID");
                            pfAdd[3] = new Sylatro.Data.ParamField("@OLDCARDID", "OLDCARDID");
                            pfAdd[4] = new Sylatro.Data.ParamField("@OPERATIONDATE", "OPERATIONDATE");
                            pfAdd[5] = new Sylatro.Data.ParamField("@OPERATOR", "OPERATOR");
                            pfAdd[6] = new Sylatro.Data.ParamField("@TRANSACTION_ID", "TRANSACTION_ID");
                            pfAdd[7] = new Sylatro.Data.ParamField("@ACCOUNT_ID", "ACCOUNT_ID");
                            ss.ParamFields = pfAdd;
                            this.data.ExecuteNonQuery(objectRow, ss);                            
                            break;
                        case DataRowState.Deleted:
                            ss.SqlString = "DELETE T_CARD_REISSUE WHERE " +
                              "TRANSACTION_ID=@TRANSACTION_ID";
                            Sylatro.Data.ParamField[] pf = new Sylatro.Data.ParamField[1];
                            pf[0] = new Sylatro.Data.ParamField("@TRANSACTION_ID", "TRANSACTION_ID");
                            ss.ParamFields = pf;
                            // The current values of a Deleted row cannot be read. RejectChanges
                            // restores its original values and makes the row Unchanged in this
                            // copy, so its TRANSACTION_ID can be bound to the delete.
                            objectRow.RejectChanges();
                            this.data.ExecuteNonQuery(objectRow, ss);
                            break;
                        case DataRowState.Modified:
                            // Rows are matched on TRANSACTION_ID, which is bound but left out of
                            // the SET list, so this branch never rewrites a record's key.
                            ss.SqlString = "UPDATE T_CARD_REISSUE SET " +
                                            "CAUSE=@CAUSE,DIAGNOSEID=@DIAGNOSEID,NEWCARDID=@NEWCARDID" +
                                            ",OLDCARDID=@OLDCARDID,OPERATIONDATE=@OPERATIONDATE,OPERATOR=@OPERATOR" +
                                            " WHERE TRANSACTION_ID=@TRANSACTION_ID";
                            Sylatro.Data.ParamField[] pfModify = new Sylatro.Data.ParamField[8];
                            pfModify[0] = new Sylatro.Data.ParamField("@CAUSE", "CAUSE");
                            pfModify[1] = new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID");
                            pfModify[2] = new Sylatro.Data.ParamField("@NEWCARDID", "NEWCARDID");
                            pfModify[3] = new Sylatro.Data.ParamField("@OLDCARDID", "OLDCARDID");
                            pfModify[4] = new Sylatro.Data.ParamField("@OPERATIONDATE", "OPERATIONDATE");
                            pfModify[5] = new Sylatro.Data.ParamField("@OPERATOR", "OPERATOR");
                            pfModify[6] = new Sylatro.Data.ParamField("@TRANSACTION_ID", "TRANSACTION_ID");
                            pfModify[7] = new Sylatro.Data.ParamField("@ACCOUNT_ID", "ACCOUNT_ID");
                            ss.ParamFields = pfModify;
                            this.data.ExecuteNonQuery(objectRow, ss);
                            break;
                    }
                }
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }

        }

        // 删除补发卡的记录
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                ss.SqlString = "DELETE T_CARD_REISSUE WHERE " +
                                "TRANSACTION_ID=@TRANSACTION_ID";
                Sylatro.Data.ParamField[] pf = new Sylatro.Data.ParamField[1];
                pf[0] = new Sylatro.Data.ParamField("@TRANSACTION_ID", "TRANSACTION_ID");
                ss.ParamFields = pf;
                // Each row's TRANSACTION_ID is bound in turn and that record is deleted, whatever
                // the row's state.
                foreach (DataRow objectRow in entityData.Tables["T_CARD_REISSUE"].Rows)
                {
                    this.data.ExecuteNonQuery(objectRow, ss);
                }
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }

        }

        /// <summary>
        /// 根据主键查询补发卡的记录
        /// </summary>
        /// <param name="strKeyValue">TRANSACTION_ID:操作编码</param>
        /// <returns>包含补发卡记录的 DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            string strSqlString = "";
            try
            {
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                strSqlString = "SELECT T_CARD_REISSUE.CAUSE,T_CARD_REISSUE.DIAGNOSEID,T_CARD_REISSUE.NEWCARDID" +
                              ",T_CARD_REISSUE.OLDCARDID,T_CARD_REISSUE.OPERATIONDATE,T_CARD_REISSUE.OPERATOR," +
                              "T_CARD_REISSUE.TRANSACTION_ID from T_CARD_REISSUE WHERE TRANSACTION_ID=@TRANSACTION_ID";
                Sylatro.Data.QueryParameterCollection filter = new Sylatro.Data.QueryParameterCollection(1);
                filter.Add("@TRANSACTION_ID", strKeyValue);
                // The result goes into the typed CardReissueData under the table name
                // T_CARD_REISSUE, the same name the write methods read from.
                CardReissueData objectDS = new CardReissueData();
                this.data.ExecuteDataset(strSqlString, filter, objectDS, "T_CARD_REISSUE");
                return objectDS;
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }
        }

        /// <summary>
        /// 根据主键查询补发卡的记录
        /// 用在服务组件中
        /// </summary>
        /// <param name="KeyValue">TRANSACTION_ID:操作编码</param>
        /// <returns>包含补发卡记录的 DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            string strSqlString = "";
            try
            {
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                strSqlString = "SELECT T_CARD_REISSUE.CAUSE,T_CARD_REISSUE.DIAGNOSEID,T_CARD_REISSUE.NEWCARDID" +
                              ",T_CARD_REISSUE.OLDCARDID,T_CARD_REISSUE.OPERATIONDATE,T_CARD_REISSUE.OPERATOR," +
                              "T_CARD_REISSUE.TRANSACTION_ID from T_CARD_REISSUE WHERE TRANSACTION_ID=@TRANSACTION_ID";
                Sylatro.Data.QueryParameterCollection filter = new Sylatro.Data.QueryParameterCollection(1);
                // Only the first element is used as the key. An empty list throws inside the try
                // block and becomes a LogonException.
                filter.Add("@TRANSACTION_ID", KeyValue[0]);
                CardReissueData objectDS = new CardReissueData();
                this.data.ExecuteDataset(strSqlString, filter, objectDS, "T_CARD_REISSUE");
                return objectDS;
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }
        }
        #endregion

        /// <summary>
        /// 根据CardID读取补发卡未完成的记录
        /// </summary>
        public DataSet SelectPatientAndCardInfoByCardID_Reissue(string CardID)
        {
            string strSqlString = "";
            CardReissueData objectDS = new CardReissueData();
            try
            {
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                // TRANSACTION_ID is filled from the database clock with CURRENT TIMESTAMP, and the
                // card's own CARDID comes back as OLDCARDID, so each row has the shape of the
                // start of a reissue record for that card. The four tables are joined on patient,
                // type and mode, and cards whose CIRCUIT_STATE is 2 are left out. A card that has
                // no matching patient, type or mode row returns nothing.
                strSqlString = " SELECT CURRENT TIMESTAMP AS TRANSACTION_ID,TCA.CARDID AS " +
                    "OLDCARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE," +
                    "MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE," +
                    "TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID, TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX " +
                    ", TPI.AGE, TPI.EMPLOYMENT,  TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, " +
                    "TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI. IDENTITYCARD, TPI.IDENTITYNAME" +
                    ",TPI.WORKUNIT,TPI.ADDRESS, TPI. HOMEPLACE,TPI.REGISTEREDADDRESS, " +
                    " TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING" +
                    ",TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT " +
                    ",TCT.INITIAL_COST,TCT.IS_SET_PWD " +
                    " ,TCM.MODE_NAME  " +
                    " FROM T_CARD_AUTHORIZATION TCA,T_PATIENT_INFO TPI,T_CARD_TYPES TCT " +
                    ",T_CARD_AUTHORIZATION_MODE TCM " +
                    " WHERE TCA.CARDID = :CARDID " +
                    " AND TCA.DIAGNOSEID = TPI.DIAGNOSEID " +
                    " AND TCT.TYPE_NO = TCA.TYPEID " +
                    " AND TCA.MODEID=TCM.MODE_NO AND TCA.CIRCUIT_STATE <> 2 ";
                Sylatro.Data.QueryParameterCollection pfReissue = new Sylatro.Data.QueryParameterCollection(1);
                pfReissue.Add(":CARDID", CardID);
                // The rows are loaded into the T_CARD_REISSUE table of a CardReissueData.
                this.data.ExecuteDataset(strSqlString, pfReissue, objectDS, "T_CARD_REISSUE");
                return objectDS;

            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }
        }

        /// <summary>
        /// 检查该卡是否经过了补发
        /// </summary>
        public bool IsReissued(string CardID, string AccountID)
        {
            string strSqlString = "";
            try
            {
                // A card counts as reissued only for the same account. For example, a count of 1
                // for this OLDCARDID and ACCOUNT_ID returns true, and a count of 0 returns false.
                strSqlString = " SELECT COUNT(*) FROM T_CARD_REISSUE WHERE OLDCARDID=@OLDCARDID AND ACCOUNT_ID=@ACCOUNT_ID ";
                Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(2);
                qpc.Add("@OLDCARDID", CardID);
                qpc.Add("@ACCOUNT_ID", AccountID);
                //result > 0 表示已经补发过                
                int result = Convert.ToInt32(this.data.ExecuteScalar(strSqlString, qpc));
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }
        }
        /// <summary>
        /// 根据补发卡的卡标识，查看补发卡记录
        /// </summary>
        /// <param name="newcardID">新卡卡号</param>
        /// <returns>补发卡记录DataSet</returns>
        public DataSet FindByNewCardId(string newcardID)
        {
            string strSqlString = "";
            DataSet returnDs = new DataSet();
            try
            {
                // Returns a plain DataSet with every column of the table, not a CardReissueData.
                strSqlString = "SELECT * FROM T_CARD_REISSUE WHERE NEWCARDID=:NEWCARDID";
                Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(1);
                qpc.Add(":NEWCARDID", newcardID);
                this.data.ExecuteDataset(strSqlString, qpc, returnDs);
                return returnDs;
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }
        }

        /// <summary>
        /// 根据补发卡操作员标识，和操作时间段，找到所有的补发卡记录
        /// </summary>
        /// <param name="operatorID">操作员标识</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>所有的补发卡记录</returns>
        public System.Data.DataSet FindOperatorReisuueByOperateDate(string operatorID, string startTime, string endTime)
        {
            string strSqlString = "";
            DataSet returnDs = new DataSet();
            try
            {
                // The range is half-open: a record stamped exactly at startTime is included, and
                // one stamped exactly at endTime is excluded.
                strSqlString = "SELECT * FROM T_CARD_REISSUE WHERE " +
                               "OPERATIONDATE>=:STARTTIME AND OPERATIONDATE<:ENDTIME";
                // Only the exact empty string drops the operator condition. The clause and its
                // parameter are added under the same test so they stay paired.
                if (operatorID != "")
                {
                    strSqlString += " AND OPERATOR=:OPERATORID";
                }
                Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection();

                qpc.Add(":STARTTIME", startTime);
                qpc.Add(":ENDTIME", endTime);

                if (operatorID != "")
                {
                    qpc.Add(":OPERATORID", operatorID);
                }

                this.data.ExecuteDataset(strSqlString, qpc, returnDs);
                return returnDs;
            }
            catch (Exception Error)
            {
                throw new LogonException(Error.Message, Error);
            }
        }
    }
}
