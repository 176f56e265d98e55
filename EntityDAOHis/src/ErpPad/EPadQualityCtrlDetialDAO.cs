/*
 * Writes and reads rows of E_PADQUALITYCTRL_DETAIL through DataSets. The insert, update and delete
 * methods walk the table of that name in the supplied DataSet and run one parameterized statement
 * per row, with each ParamField pairing a parameter name with a column name of the row.
 * updateEntity picks INSERT, DELETE or UPDATE from each row's RowState, while insertEntity and
 * deleteEntity apply their single statement to every row whatever its state. The readers fill
 * DataSets from joined SELECTs, and the three report methods share one SELECT whose WHERE is
 * extended by caller-supplied SQL. Every method rethrows failures as LogonException with the
 * original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Data.OracleClient;
using System.Data.Common;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;


namespace EntityDAO.His.ErpPad
{
    /// <summary>
    ///质控明细的数据访问类
    /// </summary>
    public class EPadQualityCtrlDetialDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the second constructor. With the parameterless constructor it stays null,
        /// and any method that reaches a database call then throws inside its try, which surfaces
        /// as a LogonException.
        /// </summary>
        private IDataAccess data;
        
        public EPadQualityCtrlDetialDAO()
        {
        }

        public EPadQualityCtrlDetialDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        ///新增的方法。
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct_Insert = new SqlStruct();
                sqlStruct_Insert.SqlString = "INSERT INTO E_PADQUALITYCTRL_DETAIL (INHOSID,CURRENTINHOSMARK,INHOSTIMES,DIAGNOSEID,VISITTIMES,"
                    + "ENTERHOSOFFICEID,INHOSOFFICEID,CHARGEDOCTOR,CLINICDOCTOR,QUESTIONTYPE,QUESTIONMSGID,QUESTIONMSGNAME,ISSUEDBY,ISSUEDDATE,MSGSTATUS,ASKMEGDATE"
                    + ",QESTIONLEAVEL,QUESTIONCONTENT) values " + "(@INHOSID,@CURRENTINHOSMARK,@INHOSTIMES,@DIAGNOSEID,@VISITTIMES,@ENTERHOSOFFICEID,@INHOSOFFICEID,@CHARGEDOCTOR,@CLINICDOCTOR,@QUESTIONTYPE,@QUESTIONMSGID,@QUESTIONMSGNAME,@ISSUEDBY"
                    + ",@ISSUEDDATE,@MSGSTATUS,@ASKMEGDATE,@QESTIONLEAVEL,@QUESTIONCONTENT)";

                // Lists all eighteen columns in the same order as the VALUES list.
                sqlStruct_Insert.ParamFields = new ParamField[]
				{
					new ParamField("@INHOSID","INHOSID"),	
					new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new ParamField("@INHOSTIMES","INHOSTIMES"),
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@VISITTIMES","VISITTIMES"),
					new ParamField("@ENTERHOSOFFICEID","ENTERHOSOFFICEID"),
					new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),
					new ParamField("@CHARGEDOCTOR","CHARGEDOCTOR"),
					new ParamField("@CLINICDOCTOR","CLINICDOCTOR"),
					new ParamField("@QUESTIONTYPE","QUESTIONTYPE"),
					new ParamField("@QUESTIONMSGID","QUESTIONMSGID"),
					new ParamField("@QUESTIONMSGNAME","QUESTIONMSGNAME"),
					new ParamField("@ISSUEDBY","ISSUEDBY"),
					new ParamField("@ISSUEDDATE","ISSUEDDATE"),
					new ParamField("@MSGSTATUS","MSGSTATUS"),
					new ParamField("@ASKMEGDATE","ASKMEGDATE"),
					new ParamField("@QESTIONLEAVEL","QESTIONLEAVEL"),
					new ParamField("@QUESTIONCONTENT","QUESTIONCONTENT")
				};

                // Every row of the table is inserted whatever its RowState. The
                // DataTableCollection string indexer returns null for an unknown name, so a
                // DataSet without a table named E_PADQUALITYCTRL_DETAIL throws here.
                foreach (DataRow dataRow in entityData.Tables["E_PADQUALITYCTRL_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, sqlStruct_Insert);
                }



            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///更新方法。
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for every row. Each case overwrites both SqlString and
                // ParamFields before it executes, so no row runs with the statement left over from
                // a previous case.
                SqlStruct sqlStruct_Insert = new SqlStruct();

                // AcceptChanges is never called, so Added and Modified rows keep their state after
                // this method returns. Passing the same DataSet in again would repeat their
                // statements.
                foreach (DataRow dataRow in entityData.Tables["E_PADQUALITYCTRL_DETAIL"].Rows)
                {
                    // Rows in Unchanged or Detached state match no case and are skipped, so only
                    // pending changes reach the database.
                    switch (dataRow.RowState)
                    {
                        // A new row gets the same eighteen-column INSERT that insertEntity uses.
                        case DataRowState.Added:
                            sqlStruct_Insert.SqlString = "INSERT INTO E_PADQUALITYCTRL_DETAIL (INHOSID,CURRENTINHOSMARK,INHOSTIMES,"
                                + "DIAGNOSEID,VISITTIMES,ENTERHOSOFFICEID,INHOSOFFICEID,CHARGEDOCTOR,CLINICDOCTOR,QUESTIONTYPE,QUESTIONMSGID"
                                + ",QUESTIONMSGNAME,ISSUEDBY,ISSUEDDATE,MSGSTATUS,ASKMEGDATE,QESTIONLEAVEL,QUESTIONCONTENT) values " + "(@INHOSID,@CURRENTINHOSMARK,@INHOSTIMES,"
                                + "@DIAGNOSEID,@VISITTIMES,@ENTERHOSOFFICEID,@INHOSOFFICEID,@CHARGEDOCTOR,@CLINICDOCTOR,@QUESTIONTYPE,@QUESTIONMSGID,@QUESTIONMSGNAME,@ISSUEDBY"
                                + ",@ISSUEDDATE,@MSGSTATUS,@ASKMEGDATE,@QESTIONLEAVEL,@QUESTIONCONTENT)";

                            sqlStruct_Insert.ParamFields = new ParamField[]
				{
					new ParamField("@INHOSID","INHOSID"),	
					new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new ParamField("@INHOSTIMES","INHOSTIMES"),
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@VISITTIMES","VISITTIMES"),
					new ParamField("@ENTERHOSOFFICEID","ENTERHOSOFFICEID"),
					new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),
					new ParamField("@CHARGEDOCTOR","CHARGEDOCTOR"),
					new ParamField("@CLINICDOCTOR","CLINICDOCTOR"),
					new ParamField("@QUESTIONTYPE","QUESTIONTYPE"),
					new ParamField("@QUESTIONMSGID","QUESTIONMSGID"),
					new ParamField("@QUESTIONMSGNAME","QUESTIONMSGNAME"),
					new ParamField("@ISSUEDBY","ISSUEDBY"),
					new ParamField("@ISSUEDDATE","ISSUEDDATE"),
					new ParamField("@MSGSTATUS","MSGSTATUS"),
					new ParamField("@ASKMEGDATE","ASKMEGDATE"),
					new ParamField("@QESTIONLEAVEL","QESTIONLEAVEL"),
					new ParamField("@QUESTIONCONTENT","QUESTIONCONTENT")
				};

                            data.ExecuteNonQuery(dataRow, sqlStruct_Insert);
                            break;
                        case DataRowState.Deleted:
                            // A deleted row is matched on INHOSID, CURRENTINHOSMARK, QUESTIONMSGID
                            // and ISSUEDDATE, the same four columns that deleteEntity uses.
                            sqlStruct_Insert.SqlString = "DELETE FROM E_PADQUALITYCTRL_DETAIL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND QUESTIONMSGID=@QUESTIONMSGID AND ISSUEDDATE=@ISSUEDDATE";

                            sqlStruct_Insert.ParamFields = new ParamField[]
				{
					new ParamField("@INHOSID","INHOSID"),	
					new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new ParamField("@QUESTIONMSGID","QUESTIONMSGID"),
					new ParamField("@ISSUEDDATE","ISSUEDDATE")
				};
                            // The current values of a Deleted DataRow cannot be read, so
                            // RejectChanges first restores its original values. As a side effect,
                            // the row is back in the Unchanged state in the caller's DataSet after
                            // this call.
                            dataRow.RejectChanges();
                            data.ExecuteNonQuery(dataRow, sqlStruct_Insert);
                            break;
                        case DataRowState.Modified:
                            // The WHERE uses INHOSID, CURRENTINHOSMARK and ISSUEDDATE, which are
                            // not in the SET list, so those three columns never change here, but
                            // QUESTIONMSGID can. Every table row that shares those three WHERE
                            // values receives the new values.
                            sqlStruct_Insert.SqlString = "UPDATE E_PADQUALITYCTRL_DETAIL SET INHOSTIMES=@INHOSTIMES,"
                                + "VISITTIMES=@VISITTIMES,ENTERHOSOFFICEID=@ENTERHOSOFFICEID,INHOSOFFICEID=@INHOSOFFICEID,CHARGEDOCTOR=@CHARGEDOCTOR,CLINICDOCTOR=@CLINICDOCTOR"
                                + ",QUESTIONTYPE=@QUESTIONTYPE,QUESTIONMSGID=@QUESTIONMSGID,QUESTIONMSGNAME=@QUESTIONMSGNAME,ISSUEDBY=@ISSUEDBY,MSGSTATUS=@MSGSTATUS,ASKMEGDATE=@ASKMEGDATE"
                                + ",DIAGNOSEID=@DIAGNOSEID ,QESTIONLEAVEL=@QESTIONLEAVEL,QUESTIONCONTENT=@QUESTIONCONTENT "
                                + "WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK  AND ISSUEDDATE=@ISSUEDDATE ";

                            // The parameters follow the SET order and then the three WHERE
                            // columns.
                            sqlStruct_Insert.ParamFields = new ParamField[]
				{
					new ParamField("@INHOSTIMES","INHOSTIMES"),
					new ParamField("@VISITTIMES","VISITTIMES"),
					new ParamField("@ENTERHOSOFFICEID","ENTERHOSOFFICEID"),
					new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),
					new ParamField("@CHARGEDOCTOR","CHARGEDOCTOR"),
					new ParamField("@CLINICDOCTOR","CLINICDOCTOR"),
					new ParamField("@QUESTIONTYPE","QUESTIONTYPE"),
					new ParamField("@QUESTIONMSGID","QUESTIONMSGID"),
					new ParamField("@QUESTIONMSGNAME","QUESTIONMSGNAME"),
					new ParamField("@ISSUEDBY","ISSUEDBY"),
					new ParamField("@MSGSTATUS","MSGSTATUS"),
					new ParamField("@ASKMEGDATE","ASKMEGDATE"),
				    new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@QESTIONLEAVEL","QESTIONLEAVEL"),
					new ParamField("@QUESTIONCONTENT","QUESTIONCONTENT"),
					new ParamField("@INHOSID","INHOSID"),
					new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    new ParamField("@ISSUEDDATE","ISSUEDDATE")
				};

                            data.ExecuteNonQuery(dataRow, sqlStruct_Insert);
                            break;
                    }

                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

        /// <summary>
        ///删除的方法
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct_Delete = new SqlStruct();
                // Deletes using the four-column match for every row in the table, whatever its
                // RowState. Unlike updateEntity, this method has no RejectChanges step.
                sqlStruct_Delete.SqlString = "DELETE FROM E_PADQUALITYCTRL_DETAIL WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK " +
                    " AND QUESTIONMSGID=@QUESTIONMSGID AND ISSUEDDATE=@ISSUEDDATE";
                sqlStruct_Delete.ParamFields = new ParamField[]
				{
					new ParamField("@INHOSID","INHOSID"),
					new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
					new ParamField("@QUESTIONMSGID","QUESTIONMSGID"),
					new ParamField("@ISSUEDDATE","ISSUEDDATE")
				};

                foreach (DataRow dataRow in entityData.Tables["E_PADQUALITYCTRL_DETAIL"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, sqlStruct_Delete);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

        /// <summary>
        ///根据主键查询的方法
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct structFind = new SqlStruct();
                string strSelect = "";

                EPadQualityCtrlDetailData objInfo = new EPadQualityCtrlDetailData();

                // Returns all detail rows for one INHOSID, each with CODENO and SPELLNO from the
                // matching question message. The LEFT JOIN keeps detail rows that have no message
                // and leaves those two columns null.
                strSelect = "SELECT EPD.*,EPME.CODENO,EPME.SPELLNO " +
                            "FROM  E_PADQUALITYCTRL_DETAIL EPD " +
                            "LEFT JOIN E_PADQUESTION_MESG EPME ON EPD.QUESTIONMSGID=EPME.QUESTIONMSGID " +
                            "WHERE INHOSID=@INHOSID";

                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@INHOSID", strKeyValue);


                // Fills the results under the table name E_PADQUALITYCTRL_DETAIL, the same name
                // the write methods look up.
                data.ExecuteDataset(strSelect, paramCol, objInfo, "E_PADQUALITYCTRL_DETAIL");
                return objInfo;
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///根据联合主键查询的方法
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct structFind = new SqlStruct();
                string strSelect = "";

                EPadQualityCtrlDetailData objInfo = new EPadQualityCtrlDetailData();

                strSelect = "SELECT EPD.*,EPME.CODENO,EPME.SPELLNO " + 
                            "FROM  E_PADQUALITYCTRL_DETAIL EPD "+ 
                            "LEFT JOIN E_PADQUESTION_MESG EPME ON EPD.QUESTIONMSGID=EPME.QUESTIONMSGID "+
                            "WHERE  INHOSID=@INHOSID AND INHOSTIMES=@CURRENTINHOSMARK  ";

                QueryParameterCollection paramCol = new QueryParameterCollection();

                // The ArrayList needs at least two items. Item 0 binds INHOSID, and item 1 is
                // bound as @CURRENTINHOSMARK, which this WHERE compares with the INHOSTIMES
                // column. With fewer items the ArrayList indexer throws, and that is wrapped like
                // any other error.
                paramCol.Add("@INHOSID", KeyValue[0]);
                paramCol.Add("@CURRENTINHOSMARK", KeyValue[1]);

                data.ExecuteDataset(strSelect, paramCol, objInfo, "E_PADQUALITYCTRL_DETAIL");
                return objInfo;
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///按条件查询质控明细报表数据
        /// </summary>
        public DataSet GetQuilityContrlDetialReportData(string strCondition)
        {
            try
            {
                DataSet objInfo = new DataSet();
                // MSGSTATUS 0 shows as 未确认. Any other value shows as 已确认, including NULL, because
                // NULL matches no WHEN branch and falls to ELSE. TO1 supplies the office name for
                // ENTERHOSOFFICEID and TO2 for INHOSOFFICEID. A detail row repeats once for each
                // E_PADQUALITYCTRL_RECORD row that matches its three join columns. strCondition
                // follows the fixed INHOSID IS NOT NULL test, so it should begin with AND. An
                // empty condition returns every detail row that has an INHOSID.
                string strSelect = " SELECT CASE MSGSTATUS WHEN 0 THEN '未确认' ELSE '已确认' " +
                                   "END AS ASKRESULT,TO1.OFFICE AS ENTERHOSOFFICE,TO2.OFFICE AS INHOSOFFICE,EPR.CHECKEDBY,EPR.CHECKEDDATE," +
                                   "EPR.CHECKESTATUS,EPD.*,TP.* " +
                                   "FROM E_PADQUALITYCTRL_DETAIL EPD  " +
                                   "LEFT JOIN E_PADQUALITYCTRL_RECORD EPR  " +
                                   "ON EPR.INHOSID=EPD.INHOSID AND EPR.CURRENTINHOSMARK=EPD.CURRENTINHOSMARK AND EPR.VISITTIMES=EPD.VISITTIMES " +
                                   "LEFT JOIN T_PATIENT_INFO TP ON EPD.DIAGNOSEID=TP.DIAGNOSEID " +
                                   "LEFT JOIN T_OFFICE TO1 ON EPD.ENTERHOSOFFICEID=TO1.OFFICEID " +
                                   "LEFT JOIN T_OFFICE TO2 ON EPD.INHOSOFFICEID=TO2.OFFICEID " +
                                   "WHERE EPD.INHOSID IS NOT NULL "+
                                   strCondition;

                // No parameters are bound here, so strCondition must carry its values as literals.
                data.ExecuteDataset(strSelect, objInfo, "E_PADQUALITYCTRL_DETAIL");

                return objInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetQuilityContrlDetialReportDataForTabQCdeatil(DateTime issuedStartDate,DateTime issuedEndDate,DateTime askmegStartDate, DateTime askmegEndDate, string strCondition)
        {
            try
            {
                EPadQualityCtrlRecordData objInfo = new EPadQualityCtrlRecordData();
                string strSelect = " SELECT CASE MSGSTATUS WHEN 0 THEN '未确认' ELSE '已确认' " +
                                   "END AS ASKRESULT,TO1.OFFICE AS ENTERHOSOFFICE,TO2.OFFICE AS INHOSOFFICE,EPR.CHECKEDBY,EPR.CHECKEDDATE," +
                                   "EPR.CHECKESTATUS,EPD.*,TP.* " +
                                   "FROM E_PADQUALITYCTRL_DETAIL EPD  " +
                                   "LEFT JOIN E_PADQUALITYCTRL_RECORD EPR  " +
                                   "ON EPR.INHOSID=EPD.INHOSID AND EPR.CURRENTINHOSMARK=EPD.CURRENTINHOSMARK AND EPR.VISITTIMES=EPD.VISITTIMES " +
                                   "LEFT JOIN T_PATIENT_INFO TP ON EPD.DIAGNOSEID=TP.DIAGNOSEID " +
                                   "LEFT JOIN T_OFFICE TO1 ON EPD.ENTERHOSOFFICEID=TO1.OFFICEID " +
                                   "LEFT JOIN T_OFFICE TO2 ON EPD.INHOSOFFICEID=TO2.OFFICEID " +
                                   "WHERE EPD.INHOSID IS NOT NULL "+
                                   strCondition;

                QueryParameterCollection paramCol = new QueryParameterCollection();

                // A start date equal to the fixed sentinel date turns that range off, and neither
                // of its two parameters is bound. The end date is moved one day later, so an end
                // at the start of day D becomes the start of day D+1, and a strictly-less-than
                // test then covers all of day D.
                if (issuedStartDate != Convert.ToDateTime("1900-01-01"))
                {
                    paramCol.Add("@BEGINISSUEDDATE", issuedStartDate);
                    paramCol.Add("@ENDISSUEDDATE", issuedEndDate.AddDays(1));
                }

                // The ASKMEGDATE range follows the same rule and is checked independently of the
                // issued range.
                if (askmegStartDate != Convert.ToDateTime("1900-01-01"))
                {
                    paramCol.Add("@BEGINASKMEGDATE", askmegStartDate);
                    paramCol.Add("@ENDASKMEGDATE", askmegEndDate.AddDays(1));
                }
                data.ExecuteDataset(strSelect, paramCol, objInfo, "E_PADQUALITYCTRL_DETAIL");

                return objInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Runs the same report SELECT for check dates. Unlike the method above, the start and end
        /// are each bound only when they differ from the sentinel, independently of each other, and
        /// the end is used as given with no extra day.
        /// </summary>
        public DataSet GetQuilityContrlDetialReportDataforTabQCdoctor(DateTime BegincheckdDate, DateTime EndcheckdDate,string strCondition)
        {
            try
            {
                EPadQualityCtrlRecordData objInfo = new EPadQualityCtrlRecordData();
                string strSelect = " SELECT CASE MSGSTATUS WHEN 0 THEN '未确认' ELSE '已确认' " +
                                   "END AS ASKRESULT,TO1.OFFICE AS ENTERHOSOFFICE,TO2.OFFICE AS INHOSOFFICE,EPR.CHECKEDBY,EPR.CHECKEDDATE," +
                                   "EPR.CHECKESTATUS,EPD.*,TP.* " +
                                   "FROM E_PADQUALITYCTRL_DETAIL EPD  " +
                                   "LEFT JOIN E_PADQUALITYCTRL_RECORD EPR  " +
                                   "ON EPR.INHOSID=EPD.INHOSID AND EPR.CURRENTINHOSMARK=EPD.CURRENTINHOSMARK AND EPR.VISITTIMES=EPD.VISITTIMES " +
                                   "LEFT JOIN T_PATIENT_INFO TP ON EPD.DIAGNOSEID=TP.DIAGNOSEID " +
                                   "LEFT JOIN T_OFFICE TO1 ON EPD.ENTERHOSOFFICEID=TO1.OFFICEID " +
                                   "LEFT JOIN T_OFFICE TO2 ON EPD.INHOSOFFICEID=TO2.OFFICEID " +
                                   "WHERE EPD.INHOSID IS NOT NULL "+
                                   strCondition;

                QueryParameterCollection paramCol = new QueryParameterCollection();

                if (BegincheckdDate != Convert.ToDateTime("1900-01-01"))
                {
                    paramCol.Add("@BEGINCHECKDDATE", BegincheckdDate);
                }

                if (EndcheckdDate != Convert.ToDateTime("1900-01-01"))
                {
                    paramCol.Add("@ENDCHECKDDATE", EndcheckdDate);
                }
                data.ExecuteDataset(strSelect, paramCol, objInfo, "E_PADQUALITYCTRL_DETAIL");

                return objInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
      
    }
}
