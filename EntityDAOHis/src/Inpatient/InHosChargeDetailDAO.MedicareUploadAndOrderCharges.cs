/*
 * Reads inpatient charge and drug-dispensing rows for medical-insurance upload, pre-settlement
 * review, order-execution lookups, blood-bank requests, clinical-path cost totals and per-patient
 * statements, and writes back insurance type and an escape-charge flag. Each method builds SQL
 * text and a query parameter collection and hands both to the shared data field, so no other state
 * passes between calls. Several methods choose between the in-hospital tables (H_INHOS...) and the
 * discharged tables (H_LEAVEHOS...) by a patient-state string or number, and many queries exclude
 * charge item IDs '01' to '04'. Failures are rethrown with the original message, wrapped as an
 * inner exception in all methods but ChangeEscapechargemark.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
	/// InHosChargeDetailDAO 的摘要说明。
	/// </summary>
	public partial class InHosChargeDetailDAO : IEntityDAO
	{
		/// <summary>
        /// 向对应的数据表中填充未上传住院费用明细(备份数据)
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="medicareType">医保类型</param>
        /// <param name="upLoadNumber">上传条数</param>
        /// <returns>返回DataSet(含未上传收费明细)</returns>
        public DataSet FindNoUploadDetail(string inHosID, int medicareType, int upLoadNumber)
        {
            // Fills two tables in one DataSet: charge rows as H_INHOSCHARGE_DETAIL and drug rows
            // as H_INHOSLEECHDOM_RECORD. A row counts as not uploaded when its TRANSNUMBER is null
            // or empty. An empty inHosID switches to batch mode across all patients whose
            // I_BALANCE_INFO row has the given medicare type, with a row cap on each table. Any
            // other value selects one patient with no cap and adds the summary or codex-detail
            // columns. A null inHosID counts as "any other value", because null is not equal to
            // string.Empty.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlQuoteText = "";
                QueryParameterCollection parameters;
                DataSet DS = new DataSet();

                parameters = new QueryParameterCollection(3);
                parameters.Add("@INHOSID", inHosID);
                parameters.Add("@MEDICARETYPE", medicareType);
                parameters.Add("@NUM", upLoadNumber);
                if (inHosID == string.Empty)
                {
                    // The cap is written into the SQL text rather than bound as a parameter, and
                    // the oldest OPERATEDATE comes first. An upLoadNumber of 50 yields "FETCH
                    // FIRST 50 ROWS ONLY". The drug query below gets its own cap of the same size,
                    // so one call can return up to 100 rows in total.
                    sqlQuoteText = " SELECT HID.*"
                        + "  FROM H_INHOSCHARGE_DETAIL HID,I_BALANCE_INFO IBI " 
                        + "  WHERE HID.INHOSID=IBI.INHOSID  AND IBI.MEDICARETYPE=@MEDICARETYPE "
                        + "  AND (HID.TRANSNUMBER IS NULL OR HID.TRANSNUMBER='')  AND HID.ITEMID <> '01' " 
                        + "  AND HID.ITEMID <> '02'  AND HID.ITEMID <> '03'  AND HID.ITEMID <> '04' " 
                        + "  ORDER BY HID.OPERATEDATE  FETCH FIRST " + upLoadNumber.ToString()
                        + " ROWS ONLY ";
                }
                else
                {
                    // D_SUMMARY_INFO is joined with an inner join on ITEMID, so a charge whose
                    // item has no summary row is left out. The ITEMID filter keeps codes '01' to
                    // '04' out, as in the batch query.
                    sqlQuoteText  = " SELECT HID.*,D_SUMMARY_INFO.*"
                        + "  FROM H_INHOSCHARGE_DETAIL HID,D_SUMMARY_INFO "
                        + "  WHERE HID.INHOSID=@INHOSID AND HID.ITEMID = D_SUMMARY_INFO.ITEMID "
                        + "  AND (HID.TRANSNUMBER IS NULL OR HID.TRANSNUMBER='')  AND HID.ITEMID <> '01' " 
                        + "  AND HID.ITEMID <> '02'  AND HID.ITEMID <> '03'  AND HID.ITEMID <> '04' " 
                        + "  ORDER BY OPERATEDATE ";
                }
                // Callers find the charge rows under this table name. The drug query below fills a
                // second table in the same DataSet, so the order of the two calls does not matter
                // to the result.
                data.ExecuteDataset(sqlQuoteText, parameters, DS, "H_INHOSCHARGE_DETAIL");

                if (inHosID == string.Empty)
                {
                    sqlQuoteText = " SELECT HIR.*"
                        + "  FROM H_INHOSLEECHDOM_RECORD HIR,I_BALANCE_INFO IBI "
                        + "  WHERE HIR.INHOSID=IBI.INHOSID  AND IBI.MEDICARETYPE=@MEDICARETYPE "
                        + "  AND (HIR.TRANSNUMBER IS NULL OR HIR.TRANSNUMBER='') "
                        + "  ORDER BY HIR.OPERATEDATE  FETCH FIRST " + upLoadNumber.ToString() + " ROWS ONLY ";
                }
                else
                {
                    // LEECHDOMNO is inner-joined to T_CODEX_DETAIL.LEECHDOMDETAILNO, so a drug
                    // record without a matching codex detail is not returned.
                    sqlQuoteText  = " SELECT HIR.*,T_CODEX_DETAIL.*"
                        + "  FROM H_INHOSLEECHDOM_RECORD HIR,T_CODEX_DETAIL "
                        + "  WHERE HIR.INHOSID=@INHOSID AND HIR.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "  AND (HIR.TRANSNUMBER IS NULL OR HIR.TRANSNUMBER='')  ORDER BY OPERATEDATE ";
                }
                data.ExecuteDataset(sqlQuoteText, parameters, DS, "H_INHOSLEECHDOM_RECORD");

                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 为医保预结算查询收费明细
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <returns>返回查询到的收费明细</returns>
        public DataSet GetDetailForMIPreBalance(string inHosID)
        {
            // Merges charge rows and drug rows with UNION ALL into one unnamed table. Both halves
            // share Chinese column aliases for category, item name, unit price, quantity, amount
            // and upload time, so they must keep the same column count and order. Unlike
            // FindNoUploadDetail, rows come back whether or not they were uploaded, and UPLOADTIME
            // shows which. No ORDER BY is given, so the database decides the row order.
            try
            {
                DataSet DS = new DataSet();
                string sqlText = "";
                // In the charge half, category and name come from D_SUMMARY_INFO, excluding item
                // IDs '01' to '04'. In the drug half, category is T_CODEX.LEECHDOMCLASS and name
                // is T_CODEX_DETAIL.TRADENAME, reached through two inner joins. A drug record
                // missing either lookup row is dropped.
                sqlText = " SELECT DSI.SUMMARY AS 费用类别,DSI.CHARGEITEM AS 项目名称,HID.UNITPRICE AS 单价,HID.AMOUNT AS 数量,HID.MONEY AS 金额,HID.UPLOADTIME AS 上传时间"
                  + "  FROM H_INHOSCHARGE_DETAIL HID,D_SUMMARY_INFO DSI  WHERE HID.INHOSID=@INHOSID  AND DSI.ITEMID=HID.ITEMID "
                  + "  AND DSI.ITEMID<>'01'  AND DSI.ITEMID<>'02'  AND DSI.ITEMID<>'03'  AND DSI.ITEMID<>'04'"
                  + "  UNION ALL"
                  +	"  SELECT TCX.LEECHDOMCLASS AS 费用类别,TCD.TRADENAME AS 项目名称,HIR.UNITPRICE AS 单价,HIR.AMOUNT AS 数量,HIR.MONEY AS 金额,HIR.UPLOADTIME AS 上传时间"
                  + "  FROM H_INHOSLEECHDOM_RECORD HIR,T_CODEX_DETAIL TCD,T_CODEX TCX"
                    +	"  WHERE HIR.INHOSID=@INHOSID  AND HIR.LEECHDOMNO=TCD.LEECHDOMDETAILNO  AND TCD.LEECHDOMNO=TCX.LEECHDOMNO ";

                Sylatro.Data.QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@INHOSID", inHosID);

                data.ExecuteDataset(sqlText, parameters, DS);
                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新医疗类型
        /// </summary>
        /// <param name="entityData">需要更新数据的entityData</param>
		public void updateMedicareInfo(DataSet entityData)
		{
			// Writes back only rows of the H_INHOSCHARGE_DETAIL table that are in the Modified
			// state. Added, Deleted and Unchanged rows fall to the default case and are skipped.
			// Each modified row gets its own UPDATE keyed on INHOSID, CURRENTINHOSMARK and ITEMID.
			// One row's new MEDICARETYPE is therefore written to every detail row with that item
			// in that stay.
			try
			{
				int count = 0;
                SqlStruct Stru = new SqlStruct();
				// GetChanges returns null when the DataSet has no pending changes. The early
				// return makes an unchanged DataSet a no-op rather than an error.
				DataSet ds = entityData.GetChanges();
				if(ds == null)return;

				foreach( DataRow dr in ds.Tables["H_INHOSCHARGE_DETAIL"].Rows )
				{
					switch ( dr.RowState )
					{
						case System.Data.DataRowState.Modified:
							Stru.SqlString = "UPDATE H_INHOSCHARGE_DETAIL SET MEDICARETYPE=:MEDICARETYPE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND ITEMID = :ITEMID";

							// Each ParamField pairs a placeholder in the statement with the name
							// of the row column that supplies its value.
							Stru.ParamFields =new ParamField[]{
																  new ParamField(":ITEMID","ITEMID"),
																  new ParamField(":INHOSID","INHOSID"),
																  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																  new ParamField(":MEDICARETYPE","MEDICARETYPE")};

							count = data.ExecuteNonQuery(dr,Stru);

							// Zero affected rows means no detail row matched the key. The throw
							// ends the loop, so rows after this one are not updated, and the outer
							// catch wraps this exception a second time.
							if( count == 0 )
							{
								throw new LogonException( "数据更新失败!" );
							}

							break;
						default:
							break;
                    }
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 取出所有的输血单明细（未发药）
		/// </summary>
		/// <param name="inHosID">住院号(为空时查询全部)</param>
		/// <param name="inHosOffice">住院科室</param>
		/// <param name="startDate">开始时间</param>
		/// <param name="endDate">结束时间</param>
		/// <returns>返回查询到的输血单明细</returns>
		public DataSet GetBioodBankData(string inHosID, string inHosOffice, DateTime startDate, DateTime endDate)
		{
			// Returns temporary-order rows for patients of one ward office. An order is included
			// when an office whose name contains 血库 executed it and its last execution date falls
			// in the range. A non-empty inHosID narrows the result to that patient; an empty
			// string lists every matching patient in the office. Rows are ordered by INHOSID.
			try
			{
                DataSet entityData = new DataSet();
				string sqlText = "";
				if(inHosID != string.Empty)
				{
					// BETWEEN includes both ends, so an order whose LSTEXECDATE equals endDate
					// exactly is returned. Orders whose INVALIDMARK is not 0 are filtered out.
					sqlText = " SELECT A.INHOSID,A.OFFICEBEDID,B.PATIENTNAME,C.MEDORD,C.LSTEXECDATE"
					+ " FROM H_INHOS_RECORD A,T_PATIENT_INFO B,"
						+ " C_TEMPMEDORD C, T_OFFICE D"
                        + " WHERE A.INHOSID=:INHOSID"
						+ " AND A.DIAGNOSEID=B.DIAGNOSEID"
						+ " AND A.INHOSID=C.INHOSID"
						+ " AND C.EXECOFFICEID=D.OFFICEID"
						+ " AND C.LSTEXECDATE BETWEEN :STARTDATE AND :ENDDATE"
						+ " AND A.INHOSOFFICEID=:INHOSOFFICE"
                        + " AND C.INVALIDMARK=0"
						+ " AND D.OFFICE LIKE '%血库%' ORDER BY A.INHOSID";
				}
				else
				{
					// Runs the same query as above without the INHOSID filter, so every patient of
					// the office within the date range is listed.
					sqlText = " SELECT A.INHOSID,A.OFFICEBEDID,B.PATIENTNAME,C.MEDORD,C.LSTEXECDATE"
						+ " FROM H_INHOS_RECORD A,T_PATIENT_INFO B,"
						+ " C_TEMPMEDORD C, T_OFFICE D"
                        + " WHERE A.DIAGNOSEID=B.DIAGNOSEID"
						+ " AND A.INHOSID=C.INHOSID"
						+ " AND C.EXECOFFICEID=D.OFFICEID"
						+ " AND C.LSTEXECDATE BETWEEN :STARTDATE AND :ENDDATE"
						+ " AND A.INHOSOFFICEID=:INHOSOFFICE"
                        + " AND C.INVALIDMARK=0"
                        + " AND D.OFFICE LIKE '%血库%' ORDER BY A.INHOSID";
				}

				QueryParameterCollection parameters = new QueryParameterCollection(4);
				parameters.Add(":INHOSID",inHosID);
				parameters.Add(":INHOSOFFICE",inHosOffice);
				parameters.Add(":STARTDATE",startDate);
				parameters.Add(":ENDDATE",endDate);

				data.ExecuteDataset(sqlText, parameters, entityData);

				return entityData;
			}
			catch(Exception Err)
			{
				throw new LogonException( Err.Message, Err );
			}
		}

        /// <summary>
        /// 改变费用标识
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <param name="detailaccountid">明细记账ID</param>
        /// <param name="isUpdate">是否更新(true:更新;false:改标志;)</param>
        /// <param name="patientState">判断患者状态(在院；出院)</param>
        /// <returns>返回查询结果</returns>
		public DataSet ChangeEscapechargemark(string inHosid, int currentInHosMark, string detailaccountid, bool isUpdate, string patientState)
		{
			// Its behaviour depends on isUpdate. When isUpdate is true it only reads the matching
			// detail rows. When isUpdate is false it runs an UPDATE that sets ESCAPECHARGEMARK to
			// 1. A patientState of "在院" targets H_INHOSCHARGE_DETAIL and "出院" targets
			// H_LEAVEHOSCHARGE_DETAIL. Both use the key INHOSID, CURRENTINHOSMARK and
			// DETAILACCOUNTID.
			try
			{
                DataSet DS = new DataSet();
                string sqlText=string.Empty;          
                QueryParameterCollection parameters = new QueryParameterCollection();
				
                //用于判断当患者状态为在院时执行
                if (patientState == "在院")
                {
                    if (isUpdate)
                    {
                        sqlText = "select * from H_INHOSCHARGE_DETAIL where INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                    }
                    else
                    {
                        // The ESCAPECHARGEMARK <> 1 condition makes setting the flag repeatable: a
                        // second call matches no rows and changes nothing.
                        sqlText = "UPDATE H_INHOSCHARGE_DETAIL SET ESCAPECHARGEMARK = 1 WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND ESCAPECHARGEMARK <>1";
                    }
                    
                }
                //用于判断当患者状态为出院时执行
                else if (patientState == "出院")
                {
                    if (isUpdate)
                    {
                        sqlText = "select * from H_LEAVEHOSCHARGE_DETAIL where INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                    }
                    else
                    {
                        sqlText = "UPDATE H_LEAVEHOSCHARGE_DETAIL SET ESCAPECHARGEMARK = 1 WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND ESCAPECHARGEMARK <>1";
                    }
                    
                }

                parameters.Add(":INHOSID", inHosid);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":DETAILACCOUNTID", detailaccountid);

                data.ExecuteDataset(sqlText,parameters, DS);

                return DS;
			}
			catch(Exception Err)
			{
				// This catch throws a plain Exception with only the message, unlike the others.
				// The original exception is not kept as an inner exception.
				throw new Exception(Err.Message);
			}
		}
        #region 医嘱执行自动产生某住院号的未上传的明细 搜索方式是：住院号－第几次住院－医嘱主ID－医嘱子ID
        /// <summary>
        /// 医嘱执行自动产生某住院号的未上传的明细 根据住院号－第几次住院－医嘱主ID－医嘱子ID查询
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <param name="parentNo">医嘱主ID</param>
        /// <param name="childNo">医嘱子ID</param>
        /// <param name="patientState">判断患者状态(在院；出院)</param>
        /// <returns></returns>
        public DataSet FindInHosCharge(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            // Finds the charge rows created when one temporary order was executed. The execution
            // table links to charge detail by INHOSID, CURRENTINHOSMARK and DETAILACCOUNTID, and
            // PARENTNO and CHILDNO pick the order. "在院" reads C_TEMPMEDORDEXEC with
            // H_INHOSCHARGE_DETAIL, while "出院" reads C_OUTHOSTEMPMEDORDEXEC with
            // H_LEAVEHOSCHARGE_DETAIL. Each row carries price, amount, money and the item name
            // from D_SUMMARY_INFO.
            try
            {
                DataSet DS = new DataSet();
                string sqlText = string.Empty;
                //用于判断当患者状态为在院时执行
                if (patientState == "在院")
                {
                    // Every join here is an inner join, so an execution record without a matching
                    // charge or summary row yields nothing.
                    sqlText = " SELECT C.INHOSID,C.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.UNITPRICE,H.AMOUNT,H.MONEY,D.CHARGEITEM"
                        + " FROM C_TEMPMEDORDEXEC C,H_INHOSCHARGE_DETAIL H,D_SUMMARY_INFO D"
                        + " WHERE C.INHOSID=H.INHOSID AND C.CURRENTINHOSMARK=H.CURRENTINHOSMARK"
                        + " AND C.DETAILACCOUNTID=H.DETAILACCOUNTID"
                        + " AND H.ITEMID = D.ITEMID"
                        + " AND C.INHOSID = :INHOSID AND C.CURRENTINHOSMARK = :CURRENTINHOSMARK AND C.PARENTNO = :PARENTNO AND C.CHILDNO = :CHILDNO";
                }
                //用于判断当患者状态为出院时执行
                else if (patientState == "出院")
                {
                    sqlText = " SELECT C.INHOSID,C.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.UNITPRICE,H.AMOUNT,H.MONEY,D.CHARGEITEM"
                        + " FROM C_OUTHOSTEMPMEDORDEXEC C,H_LEAVEHOSCHARGE_DETAIL H,D_SUMMARY_INFO D"
                        + " WHERE C.INHOSID=H.INHOSID AND C.CURRENTINHOSMARK=H.CURRENTINHOSMARK"
                        + " AND C.DETAILACCOUNTID=H.DETAILACCOUNTID"
                        + " AND H.ITEMID = D.ITEMID"
                        + " AND C.INHOSID = :INHOSID AND C.CURRENTINHOSMARK = :CURRENTINHOSMARK AND C.PARENTNO = :PARENTNO AND C.CHILDNO = :CHILDNO";
                }
                

                Sylatro.Data.QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":PARENTNO", parentNo);
                parameters.Add(":CHILDNO", childNo);

                data.ExecuteDataset(sqlText, parameters, DS);
                return DS;
            }
            catch(Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion
        #region 医嘱执行自动产生某住院号的未上传的明细 搜索方式是：诊疗ID－第几次住院－医嘱主ID－医嘱子ID
        /// <summary>
        /// 医嘱执行自动产生某住院号的未上传的明细  根据诊疗ID－第几次住院－医嘱主ID－医嘱子ID查询
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <param name="parentNo">医嘱主ID</param>
        /// <param name="childNo">医嘱子ID</param>
        /// <param name="patientState">判断患者状态(在院；出院)</param>
        /// <returns></returns>
        public DataSet FindInHosCharge_MotherID(string inHosID, int currentInHosMark, int parentNo, int childNo, string patientState)
        {
            // Does the same lookup as FindInHosCharge, with two differences. The execution row is
            // matched to charge detail by DIAGNOSEID rather than INHOSID. The patient filter sits
            // on the charge table's INHOSID. A charge is therefore found through any execution row
            // sharing its DIAGNOSEID, stay mark, account ID and order numbers, whatever that
            // execution row's own INHOSID is.
            try
            {
                DataSet DS = new DataSet();
                string sqlText = string.Empty;
                //用于判断当患者状态为在院时执行
                if (patientState == "在院")
                {
                    sqlText = " SELECT H.INHOSID,C.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.UNITPRICE,H.AMOUNT,H.MONEY,D.CHARGEITEM"
                        + " FROM C_TEMPMEDORDEXEC C,H_INHOSCHARGE_DETAIL H,D_SUMMARY_INFO D"
                        + " WHERE C.DIAGNOSEID=H.DIAGNOSEID AND C.CURRENTINHOSMARK=H.CURRENTINHOSMARK"
                        + " AND C.DETAILACCOUNTID=H.DETAILACCOUNTID"
                        + " AND H.ITEMID = D.ITEMID"
                        + " AND H.INHOSID = :INHOSID AND C.CURRENTINHOSMARK = :CURRENTINHOSMARK AND C.PARENTNO = :PARENTNO AND C.CHILDNO = :CHILDNO";
                }
                else if (patientState == "出院")
                {
                    sqlText = " SELECT H.INHOSID,C.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.UNITPRICE,H.AMOUNT,H.MONEY,D.CHARGEITEM"
                        + " FROM C_OUTHOSTEMPMEDORDEXEC C,H_LEAVEHOSCHARGE_DETAIL H,D_SUMMARY_INFO D"
                        + " WHERE C.DIAGNOSEID=H.DIAGNOSEID AND C.CURRENTINHOSMARK=H.CURRENTINHOSMARK"
                        + " AND C.DETAILACCOUNTID=H.DETAILACCOUNTID"
                        + " AND H.ITEMID = D.ITEMID"
                        + " AND H.INHOSID = :INHOSID AND C.CURRENTINHOSMARK = :CURRENTINHOSMARK " +
                        "AND C.PARENTNO = :PARENTNO AND C.CHILDNO = :CHILDNO";
                }
                

                Sylatro.Data.QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":PARENTNO", parentNo);
                parameters.Add(":CHILDNO", childNo);

                data.ExecuteDataset(sqlText, parameters, DS);
                return DS;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region 门诊职能收费统计，通过费用统计医嘱工作量和费用明细
        /// <summary>
        ///  门诊职能收费统计，通过费用统计医嘱工作量和费用明细
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <param name="inhosState">患者状态(0:在院)</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="StatType">统计方式</param>
        /// <returns></returns>
        public DataSet FindMedExecOfficeCharge(string inHosID, int currentInHosMark, int inhosState, string startTime, string endTime, string StatType)
        {
            // An inhosState of 0 reads H_INHOSCHARGE_DETAIL for the patient and ignores
            // currentInHosMark and StatType. Any other value reads H_LEAVEHOSCHARGE_DETAIL. Only
            // charges executed by an office whose name contains 医保 are kept. The OPERATEDATE range
            // is half-open: the start is included and the end is excluded.
            try
            {
                string sqlText = string.Empty;
                DataSet DS;
                Sylatro.Data.QueryParameterCollection parameters;

                if (inhosState == 0)
                {
                    DS = new DataSet();
                    sqlText = " SELECT H_INHOSCHARGE_DETAIL.* FROM H_INHOSCHARGE_DETAIL,T_OFFICE " +
                        " WHERE INHOSID = :INHOSID " +
                        " AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID " +
                        " AND T_OFFICE.OFFICE LIKE '%医保%' AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME";

                    parameters = new QueryParameterCollection();
                    parameters.Add(":INHOSID", inHosID);
                    // Convert.ToDateTime turns a null string into DateTime.MinValue and throws
                    // FormatException on text it cannot parse. The catch below wraps that
                    // exception.
                    parameters.Add(":STARTTIME", Convert.ToDateTime( startTime));
                    parameters.Add(":ENDTIME", Convert.ToDateTime( endTime));

                    data.ExecuteDataset(sqlText, parameters, DS);
                    return DS;
                }
                else
                {
                    DS = new DataSet();
                    // When StatType is "住院标识", the stay is matched directly on the detail row's
                    // CURRENTINHOSMARK. Any other StatType joins H_LEAVEHOS_RECORD on INHOSID and
                    // CURRENTINHOSMARK and compares currentInHosMark with INHOSTIMES instead. With
                    // currentInHosMark 2, the first form keeps detail rows marked 2, and the
                    // second keeps rows whose leave record has INHOSTIMES 2.
                    if ("住院标识" == StatType)
                    {
                        sqlText = " SELECT H_LEAVEHOSCHARGE_DETAIL.* FROM H_LEAVEHOSCHARGE_DETAIL,T_OFFICE " +
                            " WHERE INHOSID = :INHOSID " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID " +
                            " AND CURRENTINHOSMARK = :CURRENTINHOSMARK " +
                            " AND T_OFFICE.OFFICE LIKE '%医保%' AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME";
                    }
                    else
                    {
                        sqlText = " SELECT H_LEAVEHOSCHARGE_DETAIL.* FROM H_LEAVEHOSCHARGE_DETAIL,T_OFFICE,H_LEAVEHOS_RECORD " +
                            " WHERE H_LEAVEHOSCHARGE_DETAIL.INHOSID = :INHOSID " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID " +
                            " AND H_LEAVEHOS_RECORD.INHOSTIMES = :CURRENTINHOSMARK " +
                            " AND T_OFFICE.OFFICE LIKE '%医保%' AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                            "AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK";
                    }

                    parameters = new QueryParameterCollection();
                    parameters.Add(":INHOSID", inHosID);
                    parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                    parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    parameters.Add(":ENDTIME", Convert.ToDateTime(endTime));

                    data.ExecuteDataset(sqlText, parameters, DS);
                    return DS;
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        /// <summary>
        /// 查询某时间段临时及长期医嘱费用
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public DataSet FindByCostLongAndTemp(DateTime start,DateTime end)
        {

            // Collects charge lines for patients who entered a clinical path in the given window.
            // Both in-hospital and discharged detail are joined to CP_PATIENTSCLINICAL on INHOSID
            // and CURRENTINHOSMARK. The window applies to INTOPATHTIME, not to the charge date,
            // and is half-open, so two consecutive midnights cover exactly one day. D_SUMMARY_INFO
            // is left-joined, so a charge without a summary row still appears, with a null
            // SUMMARY.
            try
            {
                DataSet DS = new DataSet();
                string sqlText ="select t.INHOSID,t.CURRENTINHOSMARK,t.ITEMID,t.MONEY,si.SUMMARY \r\n                                from H_INHOSCHARGE_DETAIL t\r\n                                left join D_SUMMARY_INFO si on si.ITEMID = t.ITEMID,CP_PATIENTSCLINICAL pc\r\n                                where \r\n                                t.INHOSID = pc.INHOSID and t.CURRENTINHOSMARK = pc.CURRENTINHOSMARK \r\n                                and pc.INTOPATHTIME >= @STARTTIME AND pc.INTOPATHTIME < @ENDTIME\r\n                                union all\r\n                                SELECT T.INHOSID,T.CURRENTINHOSMARK,T.ITEMID,T.MONEY,SI.SUMMARY\r\n                                FROM H_LEAVEHOSCHARGE_DETAIL T\r\n                                LEFT JOIN D_SUMMARY_INFO SI ON SI.ITEMID = T.ITEMID,CP_PATIENTSCLINICAL pc\r\n                                where\r\n                                t.INHOSID = pc.INHOSID and t.CURRENTINHOSMARK = pc.CURRENTINHOSMARK \r\n                                and pc.INTOPATHTIME >= @STARTTIME AND pc.INTOPATHTIME < @ENDTIME ";
                Sylatro.Data.QueryParameterCollection paraCollection = new QueryParameterCollection();
                paraCollection.Add("@STARTTIME", start);
                paraCollection.Add("@ENDTIME", end);
                return data.ExecuteDataset(sqlText, paraCollection);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据住院号和标记查询明细
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="mark">住院标记为-1 时查询全部</param>
        /// <returns></returns>
        public DataSet FindByCostLongAndTemp(string inhosid,int mark)
        {
            // Returns the same five columns as the date overload for one patient, across
            // in-hospital and discharged detail. The placeholder {0} occurs in both halves, and
            // string.Format fills both with the same text. A mark of 2 inserts " and
            // t.CURRENTINHOSMARK = @CURRENTINHOSMARK" twice and binds 2. A mark of -1 inserts an
            // empty string, so every stay is returned.
            try
            {
                DataSet DS = new DataSet();
                string sql = @"select t.INHOSID,t.CURRENTINHOSMARK,t.ITEMID,t.MONEY,si.SUMMARY 
                                from H_INHOSCHARGE_DETAIL t
                                left join D_SUMMARY_INFO si on si.ITEMID = t.ITEMID where 
                                t.INHOSID = @INHOSID {0}

                                union all

                                select t.INHOSID,t.CURRENTINHOSMARK,t.ITEMID,t.MONEY,si.SUMMARY 
                                from H_LEAVEHOSCHARGE_DETAIL t
                                left join D_SUMMARY_INFO si on si.ITEMID = t.ITEMID where 
                                t.INHOSID = @INHOSID {0}";
                QueryParameterCollection paraCollection = new QueryParameterCollection();
                paraCollection.Add("@INHOSID", inhosid);
                // The parameter is added only when its filter text is inserted, which keeps the
                // SQL and the parameter collection in step.
                if (mark != -1)
                {
                    sql = string.Format(sql, " and t.CURRENTINHOSMARK = @CURRENTINHOSMARK");
                    paraCollection.Add("@CURRENTINHOSMARK", mark);
                }
                else
                {
                    sql = string.Format(sql, "");
                }
                return data.ExecuteDataset(sql, paraCollection);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
           
        }
        #region  查询住院明细没有上传的医嘱 收费医嘱处用
        /// <summary>
        /// 查询住院明细没有上传的医嘱
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <returns></returns>
        public DataSet FindInHosChargeDataNotUp(string InHosID, int currentInHosMark)
        {
            // Lists one stay's in-hospital charges that have no UPLOADTIME (null or empty) and are
            // not item IDs '01' to '04'. Each row carries its summary columns, and rows are
            // ordered by DETAILACCOUNTID. Every row gets a constant ORDERID column of '1' in
            // front. Results fill the H_INHOSCHARGE_DETAIL table of a new InHosChargeDetailData,
            // which is returned as a DataSet.
            try
            {
                InHosChargeDetailData inHosChargeData = new InHosChargeDetailData();
                
                string sqlText = string.Empty;
                sqlText = "SELECT '1' ORDERID,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.* " +
                "FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID=:INHOSID " +
                " AND CURRENTINHOSMARK =:CURRENTINHOSMARK " +
                "AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                "AND (H_INHOSCHARGE_DETAIL.UPLOADTIME = '' OR H_INHOSCHARGE_DETAIL.UPLOADTIME IS NULL) " +
                "AND D_SUMMARY_INFO.ITEMID <> '01' AND D_SUMMARY_INFO.ITEMID <> '02' " +
                "AND D_SUMMARY_INFO.ITEMID <> '03' " +
                "AND D_SUMMARY_INFO.ITEMID <> '04' " +
                "ORDER BY H_INHOSCHARGE_DETAIL.DETAILACCOUNTID";
                Sylatro.Data.QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);

                // The cast passes the typed InHosChargeDetailData to the same DataSet-filling
                // overload that the other methods use. The rows land in its H_INHOSCHARGE_DETAIL
                // table.
                data.ExecuteDataset(sqlText, parameters, (DataSet)inHosChargeData, "H_INHOSCHARGE_DETAIL");

                return inHosChargeData;
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
        } 
        #endregion

        #region 查询出院时间小于某个时间没有上传的明细
        /// <summary>
        /// 查询操作时间小于某个时间没有上传的明细
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="currentInHosMark">第几次住院</param>
        /// <param name="dateTime">截止时间</param>
        /// <returns></returns>
        public DataSet FindInHosChargeDataNotUp(string InHosID, int currentInHosMark, string dateTime)
        {
            // Does the same as the two-argument overload, with one added filter, OPERATEDATE <
            // :DATETIME. Charges at exactly the cutoff are therefore left out. dateTime is bound
            // as the string passed in and is not converted to DateTime here.
            try
            {
                InHosChargeDetailData inHosChargeData = new InHosChargeDetailData();

                string sqlText = string.Empty;
                sqlText = "SELECT '1' ORDERID,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.* " +
                "FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID=:INHOSID " +
                " AND CURRENTINHOSMARK =:CURRENTINHOSMARK " +
                "AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                "AND (H_INHOSCHARGE_DETAIL.UPLOADTIME = '' OR H_INHOSCHARGE_DETAIL.UPLOADTIME IS NULL) " +
                "AND H_INHOSCHARGE_DETAIL.OPERATEDATE < :DATETIME" +
                " AND D_SUMMARY_INFO.ITEMID <> '01' AND D_SUMMARY_INFO.ITEMID <> '02' " +
                "AND D_SUMMARY_INFO.ITEMID <> '03' " +
                "AND D_SUMMARY_INFO.ITEMID <> '04' " +
                "ORDER BY H_INHOSCHARGE_DETAIL.DETAILACCOUNTID";
                Sylatro.Data.QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":DATETIME", dateTime);

                data.ExecuteDataset(sqlText, parameters, (DataSet)inHosChargeData, "H_INHOSCHARGE_DETAIL");

                return inHosChargeData;
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
        }
        #endregion
        /// <summary>
        /// 查询病人费用明细
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhoscurrentmark">第几次住院</param>
        /// <returns></returns>
        public DataSet GetPatientDetailAccountInfo(string inhosid, int inhoscurrentmark)
        {
            // Builds one statement for a stay from four sources joined by UNION ALL: in-hospital
            // charges, discharged charges, in-hospital drug records and discharged drug records.
            // All four map to the same column list, so the outer SELECT can order them together by
            // DETAILACCOUNTID. Lookups use left joins, so a missing office, operator or medicare
            // class leaves that column null instead of dropping the row. The combined rows fill a
            // table named H_INHOSCHARGE_DETAIL, drug rows included.
            try
            {
                DataSet dataset = new DataSet();
                string strSql = string.Empty;
                // In the charge halves, the ITEMID test is on the left-joined summary table B. A
                // charge with no summary row is dropped too, because its null ITEMID fails the <>
                // comparisons. In the drug halves, CHARGEITEM is the trimmed name followed by the
                // trimmed spec in angle brackets, so name "A" with spec "B" gives "A<B>".
                // OCCURDATE repeats OPERATEDATE, and the office comes from STOREROOMID instead of
                // EXECOFFICEID.
                strSql = " select *" +
                   "   from(" +
                   "   select A.INHOSID, A.CURRENTINHOSMARK, A.DETAILACCOUNTID,B.CHARGEITEM,A.UNITPRICE, A.AMOUNT, A.MONEY, A.OPERATEDATE,B.UNIT,A.OCCURDATE, " +
                   " B.SUMMARY, C.OFFICE,tof.OFFICE as BILLOFOFFICE ,D.MEDICARECLASS ,E.OPERATORNAME " +
                   " from H_INHOSCHARGE_DETAIL A " +
                   " left join T_MEDICARE_CLASS D on A.MEDICARETYPE=D.MEDICAREID " +
                   " left join D_SUMMARY_INFO B ON A.ITEMID=B.ITEMID " +
                   " left join T_OFFICE C ON A.EXECOFFICEID=C.OFFICEID " + 
                   " left join T_OFFICE tof ON A.BILLOFOFFICEID =TOF.OFFICEID " + 
                   " left join T_OPERATOR E ON A.OPERATORID=E.OPERATORID"+
                   "   where A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK and (B.ITEMID<>'01' and B.ITEMID<>'02' and B.ITEMID<>'03' and B.ITEMID<>'04') " +
                   "   union all " +
                   "   select A.INHOSID, A.CURRENTINHOSMARK, " +
                   "	A.DETAILACCOUNTID,B.CHARGEITEM, " +
                   "	A.UNITPRICE, A.AMOUNT, A.MONEY, A.OPERATEDATE,B.UNIT, " +
                   " A.OCCURDATE ," +
                   " B.SUMMARY, C.OFFICE ,tof.OFFICE as BILLOFOFFICE ,D.MEDICARECLASS,E.OPERATORNAME "+
                   " from H_LEAVEHOSCHARGE_DETAIL A " +
                   " left join T_MEDICARE_CLASS D on A.MEDICARETYPE=D.MEDICAREID " +
                   "  left join D_SUMMARY_INFO B ON A.ITEMID=B.ITEMID " +
                   " left join T_OFFICE C ON A.EXECOFFICEID=C.OFFICEID " + 
                   " left join T_OFFICE tof ON A.BILLOFOFFICEID =TOF.OFFICEID " + 
                   " left join T_OPERATOR E ON A.OPERATORID=E.OPERATORID"+
                   "   where A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK and (B.ITEMID<>'01' and B.ITEMID<>'02' and B.ITEMID<>'03' and B.ITEMID<>'04') " +
                   "   union all" +
                   "   select A.INHOSID,A.CURRENTINHOSMARK,A.DETAILACCOUNTID " +
                   "  ,RTRIM(LTRIM(B.CURRENCYNAME))||RTRIM(LTRIM('<'))||" +
                   " RTRIM(LTRIM(D.SPECS))||RTRIM(LTRIM('>')) AS CHARGEITEM, A.UNITPRICE " +
                   "   ,A.AMOUNT,A.MONEY," +
                   "	A.OPERATEDATE,D.UNIT, A.OPERATEDATE AS OCCURDATE " +
                   "    ,B.LEECHDOMCLASS AS SUMMARY,C.OFFICE,TOF.OFFICE AS BILLOFOFFICE" +
                   "   ,E.MEDICARECLASS ,F.OPERATORNAME  " +
                   "  from H_INHOSLEECHDOM_RECORD A " +
                   "  left join T_CODEX_DETAIL D ON A.LEECHDOMNO=D.LEECHDOMDETAILNO" +
                   "  left join T_CODEX B ON D.LEECHDOMNO=B.LEECHDOMNO " +
                   "  left join T_OFFICE C ON A.STOREROOMID=C.OFFICEID " + 
                   "  left join T_OFFICE TOF ON A.BILLOFOFFICEID=TOF.OFFICEID " + 
                   "  left join T_MEDICARE_CLASS E ON A.MEDICARETYPE=E.MEDICAREID" +
                   "  left join T_OPERATOR F ON A.OPERATORID=F.OPERATORID "+
                   "   where INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK     " +
                   "   union all" +
                   "   select A.INHOSID,A.CURRENTINHOSMARK,A.DETAILACCOUNTID " +
                   "   ,RTRIM(LTRIM(B.CURRENCYNAME))||RTRIM(LTRIM('<'))|| " +
                   "  RTRIM(LTRIM(D.SPECS))||RTRIM(LTRIM('>')) AS CHARGEITEM, A.UNITPRICE" +
                   "   ,A.AMOUNT,A.MONEY,  A.OPERATEDATE,D.UNIT, A.OPERATEDATE AS OCCURDATE " +
                   "    ,B.LEECHDOMCLASS AS SUMMARY,C.OFFICE,TOF.OFFICE AS BILLOFOFFICE  " +
                   "   ,E.MEDICARECLASS ,F.OPERATORNAME" +
                   " from H_LEAVEHOSLEECHDOM_RECORD A" +
                   " left join T_CODEX_DETAIL D ON A.LEECHDOMNO=D.LEECHDOMDETAILNO" +
                   " left join T_CODEX B ON D.LEECHDOMNO=B.LEECHDOMNO " +
                   "  left join T_OFFICE C ON A.STOREROOMID=C.OFFICEID " + 
                   " left join T_OFFICE TOF ON A.BILLOFOFFICEID=TOF.OFFICEID " + 
                   " left join T_MEDICARE_CLASS E ON A.MEDICARETYPE=E.MEDICAREID" +
                   " left join T_OPERATOR F ON A.OPERATORID=F.OPERATORID  " +
                   "   where INHOSID=@INHOSID AND A.CURRENTINHOSMARK=@CURRENTINHOSMARK" +
                   "   )as T " +
                   "   order by DETAILACCOUNTID"
                  ;

                Sylatro.Data.QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", inhosid);
                parameters.Add("@CURRENTINHOSMARK", inhoscurrentmark);
                data.ExecuteDataset(strSql, parameters, dataset, "H_INHOSCHARGE_DETAIL");
                return dataset;
            }
            catch (Exception Err)
            {
                throw new LogonException(Err.Message, Err);
            }
        }
    }
}
