/*
 * Reads and writes the lines of examination and lab-test requests in H_CHECKLISTS through one
 * Sylatro data-access object, with each line keyed by CHECKLISTNO plus CHECKSERIALNUM. The insert,
 * update and delete methods walk every row of the caller's H_CHECKLISTS DataTable and run one
 * parameterised statement per row. The query methods join the request lines to order-catalogue,
 * check-item, office, operator, sample and inpatient tables, and fill new DataSets. APPLYSTATE
 * serves as a shared status: UpdateApplyState sets it to -1, updataState moves a request's other
 * lines to 1, and most readers skip -1. Every data method rethrows any failure as LogonException,
 * keeping the original message and exception.
 */
namespace EntityDAO.His.Doctor
{
        public  class CheckListsDAO : Sylatro.Framework.IEntityDAO
        {
		    /// <summary>
		    /// Every statement and query in this class goes through this object. Only the
		    /// one-argument constructor sets it.
		    /// </summary>
		    private Sylatro.Data.IDataAccess data;
    		
		    /// <summary>
		    /// Leaves data null, and nothing in this class assigns it later. Each data method on
		    /// such an instance therefore fails with a NullReferenceException, which surfaces
		    /// wrapped in LogonException.
		    /// </summary>
		    public CheckListsDAO()
		    {
		    }
    		
		    /// <summary>
		    /// All calls on this instance share the object passed here. The class itself opens and
		    /// closes no connections or transactions.
		    /// </summary>
		    public CheckListsDAO(Sylatro.Data.IDataAccess data)
		    {
			    this.data = data;
		    }
    		
		    /// <summary>
		    /// Inserts each row of the DataSet's H_CHECKLISTS table as a new line, in row order and
		    /// regardless of RowState. If the DataSet has no table by that name, Tables returns
		    /// null and the loop throws. An empty table inserts nothing. No transaction is opened
		    /// here, so when a later row fails, the earlier rows have already been sent.
		    /// </summary>
		    public void insertEntity(System.Data.DataSet entityData)
		    {
			    try
			    {
				    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
				    // The 22 columns and placeholders here must stay in step with the 22
				    // ParamField entries below. Adding a column means growing the array, adding a
				    // placeholder and adding a field.
				    sqlInfo.SqlString = "INSERT INTO H_CHECKLISTS (CHECKLISTNO,CHECKSERIALNUM,CHECKOFFICEID,CHECKITEMID,CHECKPURPOSE,APPLYDOCTORID,APPLYTIME,APPLYOFFICEID,DIAGNOSEID,INHOSID,CURRENTINHOSMARK,AMMOUNT,UNITPRICE,TOTALMONEY,ISCHARGESTATE,ISPRECEDENCE,MEDORDPARENTNO,MEDORDCHILDNO,EXEMPLAR,APPLYSTATE,CHECKTYPE,REMARK) values (@CHECKLISTNO,@CHECKSERIALNUM,@CHECKOFFICEID,@CHECKITEMID,@CHECKPURPOSE,@APPLYDOCTORID,@APPLYTIME,@APPLYOFFICEID,@DIAGNOSEID,@INHOSID,@CURRENTINHOSMARK,@AMMOUNT,@UNITPRICE,@TOTALMONEY,@ISCHARGESTATE,@ISPRECEDENCE,@MEDORDPARENTNO,@MEDORDCHILDNO,@EXEMPLAR,@APPLYSTATE,@CHECKTYPE,@REMARK)";
				    Sylatro.Data.ParamField[] paramFields = new Sylatro.Data.ParamField[22];
				    // Each field pairs a SQL placeholder with the DataRow column of the same name,
				    // which supplies its value for every row passed to ExecuteNonQuery.
				    paramFields[0] = new Sylatro.Data.ParamField("@CHECKLISTNO", "CHECKLISTNO");
				    paramFields[1] = new Sylatro.Data.ParamField("@CHECKSERIALNUM", "CHECKSERIALNUM");
				    paramFields[2] = new Sylatro.Data.ParamField("@CHECKOFFICEID", "CHECKOFFICEID");
				    paramFields[3] = new Sylatro.Data.ParamField("@CHECKITEMID", "CHECKITEMID");
				    paramFields[4] = new Sylatro.Data.ParamField("@CHECKPURPOSE", "CHECKPURPOSE");
				    paramFields[5] = new Sylatro.Data.ParamField("@APPLYDOCTORID", "APPLYDOCTORID");
				    paramFields[6] = new Sylatro.Data.ParamField("@APPLYTIME", "APPLYTIME");
				    paramFields[7] = new Sylatro.Data.ParamField("@APPLYOFFICEID", "APPLYOFFICEID");
				    paramFields[8] = new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID");
				    paramFields[9] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
				    paramFields[10] = new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
				    paramFields[11] = new Sylatro.Data.ParamField("@AMMOUNT", "AMMOUNT");
				    paramFields[12] = new Sylatro.Data.ParamField("@UNITPRICE", "UNITPRICE");
				    paramFields[13] = new Sylatro.Data.ParamField("@TOTALMONEY", "TOTALMONEY");
				    paramFields[14] = new Sylatro.Data.ParamField("@ISCHARGESTATE", "ISCHARGESTATE");
				    paramFields[15] = new Sylatro.Data.ParamField("@ISPRECEDENCE", "ISPRECEDENCE");
				    paramFields[16] = new Sylatro.Data.ParamField("@MEDORDPARENTNO", "MEDORDPARENTNO");
				    paramFields[17] = new Sylatro.Data.ParamField("@MEDORDCHILDNO", "MEDORDCHILDNO");
				    paramFields[18] = new Sylatro.Data.ParamField("@EXEMPLAR", "EXEMPLAR");
				    paramFields[19] = new Sylatro.Data.ParamField("@APPLYSTATE", "APPLYSTATE");
				    paramFields[20] = new Sylatro.Data.ParamField("@CHECKTYPE", "CHECKTYPE");
				    paramFields[21] = new Sylatro.Data.ParamField("@REMARK", "REMARK");
				    sqlInfo.ParamFields = paramFields;

					foreach (System.Data.DataRow dataRow in entityData.Tables["H_CHECKLISTS"].Rows)
					{
						// Rounding writes back into the caller's own row. After the call the
						// DataSet holds the rounded TOTALMONEY, and a row that was Unchanged
						// becomes Modified.
						dataRow.BeginEdit();
						dataRow["TOTALMONEY"] = Sylatro.Framework.Common.DecimalRound.Round(System.Convert.ToDouble(dataRow["TOTALMONEY"]),2);
						dataRow.EndEdit();
						// sqlInfo is built once above and reused for each row, so each row's
						// values are bound to the same statement text.
						data.ExecuteNonQuery(dataRow, sqlInfo);
					}
		    	}
			    catch (System.Exception e)
			    {
				    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			    }
		    }
    		
		    /// <summary>
		    /// Rewrites every non-key column of the stored line whose CHECKLISTNO and
		    /// CHECKSERIALNUM match each row, so the key itself cannot be changed this way. Unlike
		    /// insertEntity, TOTALMONEY is saved exactly as the row holds it, without rounding. The
		    /// method does not check how many lines each statement changed.
		    /// </summary>
		    public void updateEntity(System.Data.DataSet entityData)
		    {
			    try
			    {
				    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
				    // APPLYSTATE is also taken from the row. A row carrying -1 or 1 therefore sets
				    // that state directly, without going through UpdateApplyState or updataState.
				    sqlInfo.SqlString = "UPDATE H_CHECKLISTS SET CHECKOFFICEID=@CHECKOFFICEID,CHECKITEMID=@CHECKITEMID,CHECKPURPOSE=@CHECKPURPOSE,APPLYDOCTORID=@APPLYDOCTORID,APPLYTIME=@APPLYTIME,APPLYOFFICEID=@APPLYOFFICEID,DIAGNOSEID=@DIAGNOSEID,INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,AMMOUNT=@AMMOUNT,UNITPRICE=@UNITPRICE,TOTALMONEY=@TOTALMONEY,ISCHARGESTATE=@ISCHARGESTATE,ISPRECEDENCE=@ISPRECEDENCE,MEDORDPARENTNO=@MEDORDPARENTNO,MEDORDCHILDNO=@MEDORDCHILDNO,EXEMPLAR=@EXEMPLAR,APPLYSTATE=@APPLYSTATE,CHECKTYPE=@CHECKTYPE,REMARK=@REMARK WHERE CHECKLISTNO=@CHECKLISTNO AND CHECKSERIALNUM=@CHECKSERIALNUM";
				    Sylatro.Data.ParamField[] paramFields = new Sylatro.Data.ParamField[22];
				    paramFields[0] = new Sylatro.Data.ParamField("@CHECKOFFICEID", "CHECKOFFICEID");
				    paramFields[1] = new Sylatro.Data.ParamField("@CHECKITEMID", "CHECKITEMID");
				    paramFields[2] = new Sylatro.Data.ParamField("@CHECKPURPOSE", "CHECKPURPOSE");
				    paramFields[3] = new Sylatro.Data.ParamField("@APPLYDOCTORID", "APPLYDOCTORID");
				    paramFields[4] = new Sylatro.Data.ParamField("@APPLYTIME", "APPLYTIME");
				    paramFields[5] = new Sylatro.Data.ParamField("@APPLYOFFICEID", "APPLYOFFICEID");
				    paramFields[6] = new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID");
				    paramFields[7] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
				    paramFields[8] = new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
				    paramFields[9] = new Sylatro.Data.ParamField("@AMMOUNT", "AMMOUNT");
				    paramFields[10] = new Sylatro.Data.ParamField("@UNITPRICE", "UNITPRICE");
				    paramFields[11] = new Sylatro.Data.ParamField("@TOTALMONEY", "TOTALMONEY");
				    paramFields[12] = new Sylatro.Data.ParamField("@ISCHARGESTATE", "ISCHARGESTATE");
				    paramFields[13] = new Sylatro.Data.ParamField("@ISPRECEDENCE", "ISPRECEDENCE");
				    paramFields[14] = new Sylatro.Data.ParamField("@MEDORDPARENTNO", "MEDORDPARENTNO");
				    paramFields[15] = new Sylatro.Data.ParamField("@MEDORDCHILDNO", "MEDORDCHILDNO");
				    paramFields[16] = new Sylatro.Data.ParamField("@EXEMPLAR", "EXEMPLAR");
				    paramFields[17] = new Sylatro.Data.ParamField("@APPLYSTATE", "APPLYSTATE");
				    paramFields[18] = new Sylatro.Data.ParamField("@CHECKTYPE", "CHECKTYPE");
				    paramFields[19] = new Sylatro.Data.ParamField("@REMARK", "REMARK");
				    // The two key fields come last, in the same order as in the WHERE clause. The
				    // other fields follow the order of the SET list.
				    paramFields[20] = new Sylatro.Data.ParamField("@CHECKLISTNO", "CHECKLISTNO");
				    paramFields[21] = new Sylatro.Data.ParamField("@CHECKSERIALNUM", "CHECKSERIALNUM");
				    sqlInfo.ParamFields = paramFields;

					foreach (System.Data.DataRow dataRow in entityData.Tables["H_CHECKLISTS"].Rows)
					{
						data.ExecuteNonQuery(dataRow, sqlInfo);
					}
		    	}
			    catch (System.Exception e)
			    {
				    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			    }
		    }
    		
		    /// <summary>
		    /// Deletes, for each row of the caller's H_CHECKLISTS table, the one stored line with
		    /// that CHECKLISTNO and CHECKSERIALNUM. Other lines of the same request stay. This
		    /// removes the line outright, whereas UpdateApplyState only marks it -1 and leaves it
		    /// in the table.
		    /// </summary>
		    public void deleteEntity(System.Data.DataSet entityData)
		    {
			    try
			    {
				    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
				    sqlInfo.SqlString = "DELETE FROM H_CHECKLISTS WHERE CHECKLISTNO=@CHECKLISTNO AND CHECKSERIALNUM=@CHECKSERIALNUM";
					Sylatro.Data.ParamField[] paramFields = new Sylatro.Data.ParamField[2];
					paramFields[0] = new Sylatro.Data.ParamField("@CHECKLISTNO", "CHECKLISTNO");
					paramFields[1] = new Sylatro.Data.ParamField("@CHECKSERIALNUM", "CHECKSERIALNUM");
					sqlInfo.ParamFields = paramFields;

					// Rows are processed regardless of RowState, so the table should hold only the
					// lines meant to be removed.
					foreach (System.Data.DataRow dataRow in entityData.Tables["H_CHECKLISTS"].Rows)
					{
						data.ExecuteNonQuery(dataRow, sqlInfo);
					}
		    	}
		    		
			    catch (System.Exception e)
			    {
				    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			    }
		    }
            /// <summary>
            /// 将hcl更改为已经处理过状态
            /// </summary>
            /// <param name="checklistno"></param>
            public void updataState(string checklistno)
            {
                try
                {
                    // This sets APPLYSTATE to 1, meaning handled, on every line that shares the
                    // request number, whatever its CHECKSERIALNUM is. Lines already at -1 are
                    // left cancelled.
                    string strSql = "UPDATE H_CHECKLISTS HC SET HC.APPLYSTATE=1 WHERE HC.CHECKLISTNO=@CHECKLISTNO AND HC.APPLYSTATE<>-1";
                    // The collection is sized for its single parameter, @CHECKLISTNO.
                    Sylatro.Data.QueryParameterCollection par = new  Sylatro.Data.QueryParameterCollection(1);
                    par.Add("@CHECKLISTNO",checklistno);
                    // Nothing is returned. A request number with no lines, or with only -1 lines,
                    // gives the caller no sign that nothing changed.
                    data.ExecuteNonQuery(strSql,par);
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
            /// <summary>
            /// 获得当前检验和检查的状态
            /// </summary>
            /// <param name="checklistno"></param>
            /// <returns></returns>
            public string GetStateByChecklistno(string checklistno)
            {
                // Reads APPLYSTATE for every line of one request, including lines at -1, and
                // returns only the first row's value as text. The query has no ORDER BY, so when a
                // request mixes states, for example one line at 1 and one at -1, the database
                // decides which value comes back.
                try
                {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    string strSql ="SELECT APPLYSTATE FROM H_CHECKLISTS"+" WHERE CHECKLISTNO=@CHECKLISTNO";
                    Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection(1);
                    par.Add("@CHECKLISTNO", checklistno);
                    data.ExecuteDataset(strSql, par, ds, "APPLYSTATE");
                    // A request number with no lines returns "0". Callers therefore cannot tell an
                    // unknown request from one whose first line is in state 0.
                    if (ds.Tables["APPLYSTATE"].Rows.Count > 0)
                    {
                        // A NULL APPLYSTATE comes back as an empty string, because DBNull.ToString
                        // gives "".
                        return ds.Tables["APPLYSTATE"].Rows[0]["APPLYSTATE"].ToString();
                    }
                    else
                    {
                        return "0";
                    }
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
		    /// <summary>
		    /// Fills a new CheckListsData set's H_CHECKLISTS table with every column of the
		    /// request's lines, including lines at -1. A number that matches nothing leaves the
		    /// table without rows rather than raising an error.
		    /// </summary>
		    public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		    {
			    try
			    {
				    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
				    string strSql="";
				    Sylatro.Data.QueryParameterCollection par;
				    EntityData.His.Doctor.CheckListsData dsEntityData = new EntityData.His.Doctor.CheckListsData();
				    strSql = "SELECT H_CHECKLISTS.CHECKLISTNO,H_CHECKLISTS.CHECKSERIALNUM,H_CHECKLISTS.CHECKOFFICEID,H_CHECKLISTS.CHECKITEMID,H_CHECKLISTS.CHECKPURPOSE,H_CHECKLISTS.APPLYDOCTORID,H_CHECKLISTS.APPLYTIME,H_CHECKLISTS.APPLYOFFICEID,H_CHECKLISTS.DIAGNOSEID,H_CHECKLISTS.INHOSID,H_CHECKLISTS.CURRENTINHOSMARK,H_CHECKLISTS.AMMOUNT,H_CHECKLISTS.UNITPRICE,H_CHECKLISTS.TOTALMONEY,H_CHECKLISTS.ISCHARGESTATE,H_CHECKLISTS.ISPRECEDENCE,H_CHECKLISTS.MEDORDPARENTNO,H_CHECKLISTS.MEDORDCHILDNO,H_CHECKLISTS.EXEMPLAR,H_CHECKLISTS.APPLYSTATE,H_CHECKLISTS.CHECKTYPE,H_CHECKLISTS.REMARK from H_CHECKLISTS WHERE CHECKLISTNO=@CHECKLISTNO";
				    par = new Sylatro.Data.QueryParameterCollection(1);
				    
					// This overload takes only the request number, so every line of that request
					// is returned, whatever its CHECKSERIALNUM is.
					par.Add("@CHECKLISTNO",strKeyValue);

				    data.ExecuteDataset(strSql, par, dsEntityData, "H_CHECKLISTS");
				    return dsEntityData;
			    }
			    catch (System.Exception e)
			    {
				    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			    }
		    }

		    public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		    {
			    try
			    {
				    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
				    string strSql="";
				    Sylatro.Data.QueryParameterCollection par;
				    EntityData.His.Doctor.CheckListsData dsEntityData = new EntityData.His.Doctor.CheckListsData();
				    strSql = "SELECT H_CHECKLISTS.CHECKLISTNO,H_CHECKLISTS.CHECKSERIALNUM,H_CHECKLISTS.CHECKOFFICEID,H_CHECKLISTS.CHECKITEMID,H_CHECKLISTS.CHECKPURPOSE,H_CHECKLISTS.APPLYDOCTORID,H_CHECKLISTS.APPLYTIME,H_CHECKLISTS.APPLYOFFICEID,H_CHECKLISTS.DIAGNOSEID,H_CHECKLISTS.INHOSID,H_CHECKLISTS.CURRENTINHOSMARK,H_CHECKLISTS.AMMOUNT,H_CHECKLISTS.UNITPRICE,H_CHECKLISTS.TOTALMONEY,H_CHECKLISTS.ISCHARGESTATE,H_CHECKLISTS.ISPRECEDENCE,H_CHECKLISTS.MEDORDPARENTNO,H_CHECKLISTS.MEDORDCHILDNO,H_CHECKLISTS.EXEMPLAR,H_CHECKLISTS.APPLYSTATE,H_CHECKLISTS.CHECKTYPE,H_CHECKLISTS.REMARK from H_CHECKLISTS WHERE CHECKLISTNO=@CHECKLISTNO AND CHECKSERIALNUM=@CHECKSERIALNUM";
				    par = new Sylatro.Data.QueryParameterCollection(2);
				    
					par.Add("@CHECKLISTNO",KeyValue[0]);
					par.Add("@CHECKSERIALNUM",KeyValue[1]);

                    data.ExecuteDataset(strSql, par, dsEntityData, "H_CHECKLISTS");
				    return dsEntityData;
			    }
			    catch (System.Exception e)
			    {
				    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			    }
		    }
            /// <summary>
            /// check or inspect
            /// 根据检验或检查类别和诊断ID查询病人所开检查或检验的信息
            /// </summary>
            /// <param name="type"></param>检验或检查
            /// <param name="id"></param>诊断ID
            /// <returns></returns>病人所开的检查或检验的所有信息
            public System.Data.DataSet FindByTypeOrID(string type, string id)
            {
                try
                {
                    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
                    string strSql = "";
                    Sylatro.Data.QueryParameterCollection par;
                    System.Data.DataSet ds=new System.Data.DataSet();
                    // Only the exact string "1" selects the first query, for CHECKTYPE '检查'. Any
                    // other value, null included, runs the second query, for '检验'.
                    if (type == "1")
                    {
                        // The inner joins drop any line whose CHECKITEMID has no S_MEDORD_MAIN
                        // entry or whose APPLYDOCTORID has no T_OPERATOR row. The two office names
                        // come from scalar subqueries, so a missing office gives a NULL name
                        // instead of dropping the line.
                        strSql = " SELECT A.*,B.INSPECTCATEGORY,B.SUBCATEGORY,B.MEDORDNAME,"
                            + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.CHECKOFFICEID) AS CHECKOFFICE,"
                            + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.APPLYOFFICEID) AS APPLYOFFICE,"
                            + "C.OPERATORNAME FROM H_CHECKLISTS A ,S_MEDORD_MAIN B,T_OPERATOR C "
                            + "WHERE A.CHECKITEMID=B.MEDORDID AND A.APPLYDOCTORID=C.OPERATORID AND A.CHECKTYPE='检查' AND A.APPLYSTATE<>-1 AND A.DIAGNOSEID=@DIAGNOSEID";
                        par = new Sylatro.Data.QueryParameterCollection(1);
                        par.Add("@DIAGNOSEID", id);
                    }
                    else
                    {
                        // This branch also inner-joins C_EXEMPLAR on A.EXEMPLAR and adds
                        // D.EXEMPLAR to the output. A lab-test line with no matching sample record
                        // is left out, even though it would appear in FindAllByOperatorID.
                        strSql = " SELECT A.*,B.INSPECTCATEGORY,B.SUBCATEGORY,B.MEDORDNAME,"
                            + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.CHECKOFFICEID) AS CHECKOFFICE,"
                            + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.APPLYOFFICEID) AS APPLYOFFICE,"
                            + "C.OPERATORNAME,D.EXEMPLAR FROM H_CHECKLISTS A ,S_MEDORD_MAIN B,T_OPERATOR C ,C_EXEMPLAR D "
                            + "WHERE A.CHECKITEMID=B.MEDORDID AND A.APPLYDOCTORID=C.OPERATORID AND A.EXEMPLAR=D.ID AND A.CHECKTYPE='检验' AND A.APPLYSTATE<>-1 AND A.DIAGNOSEID=@DIAGNOSEID";
                        par = new Sylatro.Data.QueryParameterCollection(1);
                        par.Add("@DIAGNOSEID", id);
                    }
                

                    // Both branches fill a table named H_CHECKLISTS in a plain, untyped DataSet.
                    data.ExecuteDataset(strSql, par, ds, "H_CHECKLISTS");
                    return ds;
                }
                catch (System.Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }
            /// <summary>
            /// 医生开检验/检查医嘱页面显示病人检验检查申请信息方法
            /// </summary>
            /// <param name="id"></param>病人申请医嘱人ID
            /// <param name="startTime"></param>起始时间
            /// <param name="endTime"></param>终止时间
            /// <returns></returns>
            public System.Data.DataSet FindAllByOperatorID(string id,System.DateTime startTime,System.DateTime endTime)
            {
                try
                {
                    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
                    string strSql = "";
                    Sylatro.Data.QueryParameterCollection par;
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // The order-catalogue, check-item, operator and sample tables are left-joined,
                    // so a missing entry only leaves those columns NULL. The comma join to
                    // H_INHOS_RECORD, however, keeps only lines whose INHOSID and CURRENTINHOSMARK
                    // both match an inpatient record.
                    strSql = "SELECT HIR.OFFICEBEDID,HIR.INHOSID,HIR.CURRENTINHOSMARK,HIR.INHOSOFFICEID,A.*,B.INSPECTCATEGORY,B.SUBCATEGORY,B.MEDORDNAME,"
                        + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.CHECKOFFICEID) AS CHECKOFFICE, "
                        + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.APPLYOFFICEID) AS APPLYOFFICE,"
                        + "C.OPERATORNAME ,D.EXEMPLAR,EC.CHECKITEMNAME "
                        + "FROM H_CHECKLISTS A "
                        + "LEFT JOIN S_MEDORD_MAIN B ON A.CHECKITEMID=B.MEDORDID "
                        + "LEFT JOIN E_CHECKITEM EC ON B.CHECKITEMID=EC.CHECKITEMID "
                        + "LEFT JOIN T_OPERATOR C ON A.APPLYDOCTORID=C.OPERATORID "
                        + "LEFT JOIN C_EXEMPLAR D ON A.EXEMPLAR=D.ID ,H_INHOS_RECORD HIR "
                        + "WHERE HIR.INHOSID=A.INHOSID AND HIR.CURRENTINHOSMARK=A.CURRENTINHOSMARK AND A.APPLYSTATE<>-1 AND A.APPLYDOCTORID=@APPLYDOCTORID AND A.APPLYTIME>@STARTTIME AND A.APPLYTIME<@ENDTIME ORDER BY A.CHECKLISTNO DESC";
                    par = new Sylatro.Data.QueryParameterCollection(3);
                    par.Add("@APPLYDOCTORID", id);
                    // Both time bounds are exclusive. With startTime 08:00 and endTime 18:00, a
                    // line applied at exactly 08:00 or exactly 18:00 is not returned.
                    par.Add("@STARTTIME", startTime);
                    par.Add("@ENDTIME", endTime);

                    data.ExecuteDataset(strSql, par, ds, "H_CHECKLISTS");
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
            /// <summary>
            /// 检验室打印检验/检查单方法
            /// </summary>
            /// <param name="id"></param>病人申请医嘱科室ID
            /// <param name="startTime"></param>起始时间
            /// <param name="endTime"></param>终止时间
            /// <returns></returns>
            public System.Data.DataSet FindAllByOfficeID(string id, System.DateTime startTime, System.DateTime endTime)
            {
                try
                {
                    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
                    string strSql = "";
                    Sylatro.Data.QueryParameterCollection par;
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // Uses the same columns and joins as FindAllByOperatorID, but filters on
                    // APPLYOFFICEID and also inner-joins C_TEMPMEDORD by INHOSID, parent number
                    // and child number. EXECTIMES, written without a table alias, must equal 1. If
                    // several order rows match one line, that line is returned once per match.
                    strSql = "SELECT HIR.OFFICEBEDID,HIR.INHOSID,HIR.CURRENTINHOSMARK,HIR.INHOSOFFICEID,A.*,B.INSPECTCATEGORY,B.SUBCATEGORY,B.MEDORDNAME,"
                        + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.CHECKOFFICEID) AS CHECKOFFICE, "
                        + "(SELECT TOF.OFFICE FROM T_OFFICE TOF WHERE TOF.OFFICEID=A.APPLYOFFICEID) AS APPLYOFFICE,"
                        + "C.OPERATORNAME ,D.EXEMPLAR,EC.CHECKITEMNAME "
                        + "FROM H_CHECKLISTS A "
                        + "LEFT JOIN S_MEDORD_MAIN B ON A.CHECKITEMID=B.MEDORDID "
                        + "LEFT JOIN E_CHECKITEM EC ON B.CHECKITEMID=EC.CHECKITEMID "
                        + "LEFT JOIN T_OPERATOR C ON A.APPLYDOCTORID=C.OPERATORID "
                        + "LEFT JOIN C_EXEMPLAR D ON A.EXEMPLAR=D.ID ,H_INHOS_RECORD HIR , C_TEMPMEDORD CT "
                        + "WHERE HIR.INHOSID=A.INHOSID AND HIR.CURRENTINHOSMARK=A.CURRENTINHOSMARK AND A.APPLYSTATE<>-1 AND A.APPLYOFFICEID=@APPLYOFFICEID AND A.APPLYTIME>@STARTTIME AND A.APPLYTIME<@ENDTIME "
                        + "AND A.INHOSID=CT.INHOSID AND A.MEDORDPARENTNO=CT.PARENTNO  AND A.MEDORDCHILDNO=CT.CHILDNO "
                        + "AND EXECTIMES=1 ORDER BY A.CHECKLISTNO DESC";
                    par = new Sylatro.Data.QueryParameterCollection(3);
                    par.Add("@APPLYOFFICEID", id);
                    // As in FindAllByOperatorID, both time bounds are exclusive.
                    par.Add("@STARTTIME", startTime);
                    par.Add("@ENDTIME", endTime);
                    data.ExecuteDataset(strSql, par, ds, "H_CHECKLISTS");
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }

            /// <summary>
            /// 根据医嘱ID获得检查名称
            /// </summary>
            /// <param name="medordID"></param>医嘱ID
            /// <returns></returns>检查名称
            public System.Data.DataSet GetCheckNameByMedord(string medordID)
            {
                try
                {
                    Sylatro.Data.SqlStruct sqlInfo = new Sylatro.Data.SqlStruct();
                    string strSql = "";
                    Sylatro.Data.QueryParameterCollection par;
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // Reads only the catalogue and check-item tables, not H_CHECKLISTS. Because of
                    // the inner join, a MEDORDID whose CHECKITEMID has no E_CHECKITEM row gives a
                    // CHECKITEMNAME table with no rows.
                    strSql = "SELECT SMM.CHECKITEMID,SMM.MEDORDID,EC.CHECKITEMID,EC.CHECKITEMNAME FROM S_MEDORD_MAIN SMM,E_CHECKITEM EC WHERE SMM.CHECKITEMID=EC.CHECKITEMID AND SMM.MEDORDID=@MEDORDID";
                    par = new Sylatro.Data.QueryParameterCollection(1);
                    par.Add("@MEDORDID", medordID);
                    data.ExecuteDataset(strSql, par, ds, "CHECKITEMNAME");
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }

            /// <summary>
            /// 根据住院记录id获得检查名称
            /// </summary>
            /// <param name="inhosid"></param>住院记录id
            /// <returns></returns>
            public System.Data.DataSet GetCheckItemByInhosid(string inhosid)
            {
                try
                {
                    try
                    {
                        string strSql = "";
                        Sylatro.Data.QueryParameterCollection par;
                        System.Data.DataSet ds = new System.Data.DataSet();
                        // DISTINCT applies to the whole selected row, not just CHECKLISTNO. A
                        // request whose two lines point to different check items yields two rows
                        // with the same CHECKLISTNO, while two lines for the same item collapse
                        // into one. Only lines with APPLYSTATE 0 are listed, so a request moved to
                        // 1 by updataState drops out of this list.
                        strSql = "SELECT DISTINCT(HC.CHECKLISTNO), "
                + "EC.CHECKITEMID,EC.CHECKITEMNAME ,HC.CHECKTYPE "
                + "FROM H_CHECKLISTS HC,S_MEDORD_MAIN SMM, E_CHECKITEM EC "
                + "WHERE HC.CHECKITEMID=SMM.MEDORDID AND SMM.CHECKITEMID=EC.CHECKITEMID AND HC.INHOSID=@INHOSID AND HC.APPLYSTATE=0  AND HC.APPLYSTATE<>-1 ORDER BY HC.CHECKLISTNO DESC";
                        par = new Sylatro.Data.QueryParameterCollection(1);
                        par.Add("@INHOSID", inhosid);
                        // No table name is passed here, unlike most readers in this class.
                        data.ExecuteDataset(strSql, par, ds);
                        return ds;
                    }
                    catch (System.Exception exp)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                    }
                }
                catch (System.Exception exp)
                {
                    // An error from the inner block is wrapped there and then wrapped again here.
                    // The caller's LogonException therefore has another LogonException as its
                    // inner exception, with the original error beneath that.
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
           }
            /// <summary>
            /// 点击检验/检查tree节点时根据住院id与申请单号查询病人所开检查/检验医嘱的详细信息
            /// </summary>
            /// <param name="inhosid"></param>住院记录id
            /// <param name="checklistno"></param>申请单号
            /// <returns></returns>病人检验/检查详细信息
            public System.Data.DataSet GetTreeByInhosidAndCheckListNo(string inhosid, string checklistno)
            {
                try
                {
                    Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection(2);
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // Returns the same distinct rows as GetCheckItemByInhosid, but for one request
                    // and any state except -1, so a request already at 1 still appears. Both
                    // INHOSID and CHECKLISTNO must match.
                    string strSql = "SELECT DISTINCT(HC.CHECKLISTNO),EC.CHECKITEMID,EC.CHECKITEMNAME ,HC.CHECKTYPE FROM H_CHECKLISTS HC,S_MEDORD_MAIN SMM,E_CHECKITEM EC WHERE HC.CHECKITEMID=SMM.MEDORDID AND SMM.CHECKITEMID=EC.CHECKITEMID AND HC.APPLYSTATE<>-1 AND HC.INHOSID=@INHOSID AND HC.CHECKLISTNO=@CHECKLISTNO ORDER BY HC.CHECKLISTNO DESC";
                    par.Add("@INHOSID", inhosid);
                    par.Add("@CHECKLISTNO", checklistno);
                    data.ExecuteDataset(strSql, par, ds);
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }

            /// <summary>
            /// 根据点击的检查项查出一条记录
            /// </summary>
            /// <param name="checklistno"></param>检查申请单号
            /// <returns></returns>
            public System.Data.DataSet GetAllPatientInfoByInhosidAndCheckID(string checklistno)
            {
                try
                {
                    string strSql = "";
                    Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection(1);
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // The catalogue, subcategory, sample, check-item and category lookups are left
                    // joins. The checking office, applying office, patient record found by
                    // DIAGNOSEID, inpatient record and applying operator are comma joins, so a
                    // missing one removes the line. Rows come out ordered by the line's order id.
                    strSql = "SELECT "
                    + "EC.CHECKITEMID,HC.CHECKLISTNO,HC.CHECKITEMID AS MEDORD,HC.INHOSID,EC.CHECKITEMNAME,HC.DIAGNOSEID,HC.INHOSID,HC.TOTALMONEY,HC.CHECKTYPE,HC.CHECKPURPOSE,HC.APPLYSTATE,HC.ISPRECEDENCE, "
                    + "HC.APPLYTIME,HC.CHECKSERIALNUM, TOF.OFFICE AS MEDOFFICE,TOFF.OFFICE AS APPLYOFFICE,HC.UNITPRICE,"
                    + "CS.SUBCATEGORY,SMM.MEDORDNAME,TPI.PATIENTNAME,TPI.SEX,TPI.AGE,TPI.AGEUNIT ,TPI.BIRTHDAY,HIR.OFFICEBEDID,TOR.OPERATORNAME,HIR.BESPEAKID,CE.EXEMPLAR,"
                    + "TOR.CODENO AS DOCTORCODENO, CIN.INSPECTCATEGORY,TIN.INSPECTIONCATE "
                    + "FROM H_CHECKLISTS HC "
                    + "LEFT JOIN  S_MEDORD_MAIN SMM ON HC.CHECKITEMID=SMM.MEDORDID "
                    + "LEFT JOIN C_SUBCATEGORY CS ON SMM.SUBCATEGORY=CS.ID "
                    + "LEFT JOIN C_EXEMPLAR CE ON HC.EXEMPLAR=CE.ID "
                    + "LEFT JOIN E_CHECKITEM EC  ON SMM.CHECKITEMID=EC.CHECKITEMID "
                    + "LEFT JOIN C_INSPECTCATEGORY CIN ON SMM.INSPECTCATEGORY=CIN.ID "
                    + "LEFT JOIN T_INSPECTIONCATEGORY  TIN ON SMM.INSPECTCATEGORY=TIN.INSPECTIONID,"
                    + "T_OFFICE TOF ,T_OFFICE TOFF,T_PATIENT_INFO TPI,H_INHOS_RECORD HIR ,T_OPERATOR TOR "
                    + "WHERE HC.CHECKOFFICEID=TOF.OFFICEID AND HC.APPLYOFFICEID=TOFF.OFFICEID AND HC.DIAGNOSEID=TPI.DIAGNOSEID "
                    + "AND HIR.INHOSID=HC.INHOSID AND HC.APPLYDOCTORID=TOR.OPERATORID AND HC.APPLYSTATE<>-1 AND HC.CHECKLISTNO=@CHECKLISTNO "
                    + "ORDER BY HC.CHECKITEMID";
                    par.Add("@CHECKLISTNO", checklistno);
                    data.ExecuteDataset(strSql, par, ds, "PATIENTINFO");
                    // If no line with state other than -1 survives the joins, this is reported as
                    // a LogonException with its own message. The catch below wraps it again,
                    // keeping that message.
                    if (ds.Tables["PATIENTINFO"].Rows.Count == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("没有该病人信息!");
                    }
                    // The request's detail rows go into a second table of the same DataSet,
                    // ZHUSUTIZHENG, in DETAILSERIALNUM order, alongside PATIENTINFO. This query
                    // does not check APPLYSTATE. par is reused because the query needs only the
                    // same single @CHECKLISTNO value.
                    strSql = "SELECT HCD.CHECKLISTNO,HCD.DETAILSERIALNUM,HCD.CHECKNODENAME,HCD.CHECKNODECONTENT FROM H_CHECKLISTSDETAIL HCD "
                    +"WHERE HCD.CHECKLISTNO=@CHECKLISTNO ORDER BY HCD.DETAILSERIALNUM";
                    data.ExecuteDataset(strSql, par, ds, "ZHUSUTIZHENG");
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }

            public System.Data.DataSet GetAllPatientInfoShowReport(string checklistno)
            {
                try
                {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection(1);
                    // Runs the same query as GetAllPatientInfoByInhosidAndCheckID, plus the
                    // checking office's OFFICEADDRESS and without the ORDER BY, so the database
                    // chooses the order of the PATIENTINFO rows.
                    string strSql = "SELECT "
                    + "EC.CHECKITEMID,HC.CHECKLISTNO,HC.CHECKITEMID AS MEDORD,HC.INHOSID,EC.CHECKITEMNAME,HC.DIAGNOSEID,HC.INHOSID,HC.TOTALMONEY,HC.CHECKTYPE,HC.CHECKPURPOSE,HC.APPLYSTATE,HC.ISPRECEDENCE, "
                    + "HC.APPLYTIME,HC.CHECKSERIALNUM, TOF.OFFICE AS MEDOFFICE,TOFF.OFFICE AS APPLYOFFICE,HC.UNITPRICE,"
                    + "CS.SUBCATEGORY,SMM.MEDORDNAME,TPI.PATIENTNAME,TPI.SEX,TPI.AGE,TPI.AGEUNIT ,TPI.BIRTHDAY,HIR.OFFICEBEDID,TOR.OPERATORNAME,TOF.OFFICEADDRESS AS OFFICEADDRESS,HIR.BESPEAKID,CE.EXEMPLAR,"
                    + "TOR.CODENO AS DOCTORCODENO, CIN.INSPECTCATEGORY,TIN.INSPECTIONCATE "
                    + "FROM H_CHECKLISTS HC "
                    + "LEFT JOIN  S_MEDORD_MAIN SMM ON HC.CHECKITEMID=SMM.MEDORDID "
                    + "LEFT JOIN C_SUBCATEGORY CS ON SMM.SUBCATEGORY=CS.ID "
                    + "LEFT JOIN C_EXEMPLAR CE ON HC.EXEMPLAR=CE.ID "
                    + "LEFT JOIN E_CHECKITEM EC  ON SMM.CHECKITEMID=EC.CHECKITEMID "
                    + "LEFT JOIN C_INSPECTCATEGORY CIN ON SMM.INSPECTCATEGORY=CIN.ID "
                    + "LEFT JOIN T_INSPECTIONCATEGORY  TIN ON SMM.INSPECTCATEGORY=TIN.INSPECTIONID,"
                    + "T_OFFICE TOF ,T_OFFICE TOFF,T_PATIENT_INFO TPI,H_INHOS_RECORD HIR ,T_OPERATOR TOR "
                    + "WHERE HC.CHECKOFFICEID=TOF.OFFICEID AND HC.APPLYOFFICEID=TOFF.OFFICEID AND HC.DIAGNOSEID=TPI.DIAGNOSEID "
                    + "AND HIR.INHOSID=HC.INHOSID AND HC.APPLYDOCTORID=TOR.OPERATORID AND HC.APPLYSTATE<>-1 AND HC.CHECKLISTNO=@CHECKLISTNO";
                    par.Add("@CHECKLISTNO", checklistno);
                    data.ExecuteDataset(strSql, par, ds, "PATIENTINFO");
                    // Like the method above, an empty PATIENTINFO table stops the call before the
                    // detail rows are loaded, and nothing is returned.
                    if (ds.Tables["PATIENTINFO"].Rows.Count == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("没有该病人信息!");
                    }
                    strSql = "SELECT HCD.CHECKLISTNO,HCD.DETAILSERIALNUM,HCD.CHECKNODENAME,HCD.CHECKNODECONTENT FROM H_CHECKLISTSDETAIL HCD "
                    + "WHERE HCD.CHECKLISTNO=@CHECKLISTNO ORDER BY HCD.DETAILSERIALNUM";
                    data.ExecuteDataset(strSql, par, ds, "ZHUSUTIZHENG");
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
            /// <summary>
            /// 根据checklistno查找出申请记录和医嘱ID
            /// </summary>
            /// <param name="checklistno">申请记录checklistno</param>
            /// <returns></returns>
            public System.Data.DataSet GetCheckListYiJiByNo(string checklistno)
            {
                try
                {
                    Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection();
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // Because this is a left join, a line whose CHECKITEMID has no S_MEDORD_MAIN
                    // entry still appears, with NULL MEDORDID and CHECKITEMID. Lines at -1 are
                    // skipped, so a fully marked request gives no rows.
                    string strSql = "SELECT HC.CHECKLISTNO,SMM.MEDORDID,SMM.CHECKITEMID FROM H_CHECKLISTS HC LEFT JOIN "
                             + "S_MEDORD_MAIN SMM ON HC.CHECKITEMID=SMM.MEDORDID "
                             + "WHERE HC.APPLYSTATE<>-1 AND HC.CHECKLISTNO=@CHECKLISTNO";
                    par.Add("@CHECKLISTNO", checklistno);
                    data.ExecuteDataset(strSql, par, ds);
                    return ds;
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
            /// <summary>
            /// Marks as -1 every line that matches all four values (inpatient id, stay mark, and
            /// the order's parent and child numbers), whichever request number the lines belong to.
            /// Those lines then drop out of every reader that filters APPLYSTATE&lt;&gt;-1 and are
            /// skipped by updataState. Within this class, only updateEntity, which writes
            /// APPLYSTATE from a row, can set them back. The method returns what
            /// data.ExecuteNonQuery returns.
            /// </summary>
            public int UpdateApplyState(string inhosid, string currentmark, string parentno,string childno)
            {
                try
                {
                     string strSql=string.Empty;
                     strSql = " UPDATE H_CHECKLISTS HC SET HC.APPLYSTATE=-1 "
                         + " WHERE HC.INHOSID=@INHOSID AND HC.CURRENTINHOSMARK=@CURRENTINHOSMARK "
                        + "AND HC.MEDORDPARENTNO=@MEDORDPARENTNO AND HC.MEDORDCHILDNO=@MEDORDCHILDNO";
                     Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection();
                     par.Add("@INHOSID", inhosid);
                     par.Add("@CURRENTINHOSMARK", currentmark);
                     par.Add("@MEDORDPARENTNO",parentno);
                     par.Add("@MEDORDCHILDNO", childno);
                     return data.ExecuteNonQuery(strSql, par);
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
            /// <summary>
            /// Lists the '检验' lines of one inpatient stay applied on a given day, with office,
            /// order and operator names taken from left joins. Unlike most readers in this class,
            /// it keeps lines at -1.
            /// </summary>
            public System.Data.DataSet FindSomeInfoCheck(string inhosid,string selectTime)
            {
                try
                {
                    string strSql = string.Empty;
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // DATE(H.APPLYTIME) is compared with selectTime exactly as passed, so the
                    // string must be in a date form the database accepts for that comparison.
                    strSql = "SELECT H.APPLYTIME,H.CHECKLISTNO,T.OFFICE AS CHECKOFFICENAME ,S.MEDORDNAME,U.OPERATORNAME,O.OFFICE AS APPLYOFFICE"
                    + " FROM H_CHECKLISTS H LEFT JOIN S_MEDORD_MAIN S ON H.CHECKITEMID=S.MEDORDID"
                    + " LEFT JOIN T_OFFICE T ON H.CHECKOFFICEID=T.OFFICEID LEFT JOIN T_OFFICE O ON H.APPLYOFFICEID=O.OFFICEID"
                    + " LEFT JOIN T_OPERATOR U ON H.APPLYDOCTORID=U.OPERATORID WHERE H.INHOSID=:INHOSID AND DATE(H.APPLYTIME)=:APPLYTIME AND H.CHECKTYPE='检验'";
                    Sylatro.Data.QueryParameterCollection par = new Sylatro.Data.QueryParameterCollection();
                    par.Add("@INHOSID", inhosid);
                    par.Add("@APPLYTIME", selectTime);
                    // Returns whatever ExecuteDataset gives back, not ds directly.
                    return data.ExecuteDataset(strSql, par, ds);
                }
                catch (System.Exception exp)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
                }
            }
		}
}
