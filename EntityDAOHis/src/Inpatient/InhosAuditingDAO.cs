/*
 * Stores and looks up admission-audit rows of H_INHOSAUDITING, identified by the INHOSID and
 * INHOSTIMES pair, through an injected data-access object. The insert, update and delete methods
 * run one statement per row of the DataSet's H_INHOSAUDITING table, whatever that row's RowState.
 * The lookups join office, rebate-type, patient and sickness names onto audit rows, either into a
 * new InhosAuditingData or into a plain DataSet. Failures are rethrown as LogonException with the
 * original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;//DataAccess.dll
using Sylatro.Framework;//Sylatro.Framework.dll
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;//EntityData.His.dll

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// InhosAuditingDAO 的摘要说明。
    /// </summary>
	public class InhosAuditingDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the second constructor; with the parameterless one it stays null, and any
		/// call that reaches it fails with a NullReferenceException that surfaces as
		/// LogonException.
		/// </summary>
		private IDataAccess data;


        /// <summary>
        /// 默认构造函数
        /// </summary>
        public InhosAuditingDAO()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data">IDataAccess</param>
		public InhosAuditingDAO(IDataAccess data)
		{
			this.data =data ;
		}

        #region IEntityDAO 成员

        /// <summary>
        /// 插入一条H_INHOSAUDITING记录。
        /// </summary>
        /// <param name="entityData">InhosAuditingData</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();

                // Fourteen placeholders, each paired below with the row column of the same name.
                sql.SqlString = "INSERT INTO H_INHOSAUDITING (AUDITNO,CHARGEDOCTOR,DIAGNOSEID,ENTERHOSOFFICEID,FAMILYID,INHOSAUDITDATE,INHOSID,INHOSSTATE,INHOSTIMES,MEDICALID,MEDTYPE,REBATEID,ISTOTAL,DISEASECODE) values (@AUDITNO,@CHARGEDOCTOR,@DIAGNOSEID,@ENTERHOSOFFICEID,@FAMILYID,@INHOSAUDITDATE,@INHOSID,@INHOSSTATE,@INHOSTIMES,@MEDICALID,@MEDTYPE,@REBATEID,@ISTOTAL,@DISEASECODE)";

                sql.ParamFields = new ParamField[14];
                sql.ParamFields[0] = new ParamField("@AUDITNO", "AUDITNO");
                sql.ParamFields[1] = new ParamField("@CHARGEDOCTOR", "CHARGEDOCTOR");
                sql.ParamFields[2] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
                sql.ParamFields[3] = new ParamField("@ENTERHOSOFFICEID", "ENTERHOSOFFICEID");
                sql.ParamFields[4] = new ParamField("@FAMILYID", "FAMILYID");
                sql.ParamFields[5] = new ParamField("@INHOSAUDITDATE", "INHOSAUDITDATE");
                sql.ParamFields[6] = new ParamField("@INHOSID", "INHOSID");
                sql.ParamFields[7] = new ParamField("@INHOSSTATE", "INHOSSTATE");
                sql.ParamFields[8] = new ParamField("@INHOSTIMES", "INHOSTIMES");
                sql.ParamFields[9] = new ParamField("@MEDICALID", "MEDICALID");
                sql.ParamFields[10] = new ParamField("@MEDTYPE", "MEDTYPE");
                sql.ParamFields[11] = new ParamField("@REBATEID", "REBATEID");
                sql.ParamFields[12] = new ParamField("@ISTOTAL", "ISTOTAL");
                sql.ParamFields[13] = new ParamField("@DISEASECODE", "DISEASECODE");
                // Every row is inserted whatever its RowState; an empty table issues nothing.
                foreach (DataRow row in entityData.Tables["H_INHOSAUDITING"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);

                }

            }
            catch (Exception ex)
            {

                // Rows written before a failing one are not undone by this method.
                throw new LogonException(ex.Message , ex);
            }
        }

        /// <summary>
        /// 更新一条H_INHOSAUDITING记录
        /// </summary>
        /// <param name="entityData">InhosAuditingData</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();

                // INHOSID and INHOSTIMES appear only in the WHERE clause, so a stored key is never
                // changed; RowState is not consulted, so unedited rows are rewritten with their
                // same values.
                sql.SqlString = "UPDATE H_INHOSAUDITING SET AUDITNO=@AUDITNO,CHARGEDOCTOR=@CHARGEDOCTOR,DIAGNOSEID=@DIAGNOSEID,ENTERHOSOFFICEID=@ENTERHOSOFFICEID,FAMILYID=@FAMILYID,INHOSAUDITDATE=@INHOSAUDITDATE,INHOSSTATE=@INHOSSTATE,MEDICALID=@MEDICALID,MEDTYPE=@MEDTYPE,REBATEID=@REBATEID,ISTOTAL=@ISTOTAL,DISEASECODE=@DISEASECODE WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";

                sql.ParamFields = new ParamField[14];
                sql.ParamFields[0] = new ParamField("@AUDITNO", "AUDITNO");
                sql.ParamFields[1] = new ParamField("@CHARGEDOCTOR", "CHARGEDOCTOR");
                sql.ParamFields[2] = new ParamField("@DIAGNOSEID", "DIAGNOSEID");
                sql.ParamFields[3] = new ParamField("@ENTERHOSOFFICEID", "ENTERHOSOFFICEID");
                sql.ParamFields[4] = new ParamField("@FAMILYID", "FAMILYID");
                sql.ParamFields[5] = new ParamField("@INHOSAUDITDATE", "INHOSAUDITDATE");
                sql.ParamFields[6] = new ParamField("@INHOSSTATE", "INHOSSTATE");
                sql.ParamFields[7] = new ParamField("@MEDICALID", "MEDICALID");
                sql.ParamFields[8] = new ParamField("@MEDTYPE", "MEDTYPE");
                sql.ParamFields[9] = new ParamField("@INHOSID", "INHOSID");
                sql.ParamFields[10] = new ParamField("@INHOSTIMES", "INHOSTIMES");
                sql.ParamFields[11] = new ParamField("@REBATEID", "REBATEID");
                sql.ParamFields[12] = new ParamField("@ISTOTAL", "ISTOTAL");
                sql.ParamFields[13] = new ParamField("@DISEASECODE", "DISEASECODE");
                foreach (DataRow row in entityData.Tables["H_INHOSAUDITING"].Rows)
                {
                    data.ExecuteNonQuery(row, sql);

                }

            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message , ex);
            }
        }

        /// <summary>
        /// 删除一条H_INHOSAUDITING记录
        /// </summary>
        /// <param name="entityData">InhosAuditingData</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();

                // Matching on both columns removes only that one admission's audit; other
                // admissions with the same INHOSID stay.
                sql.SqlString = "DELETE FROM H_INHOSAUDITING WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
                sql.ParamFields = new ParamField[2];
                sql.ParamFields[0] = new ParamField("@INHOSID", "INHOSID");
                sql.ParamFields[1] = new ParamField("@INHOSTIMES", "INHOSTIMES");
                foreach (DataRow row in entityData.Tables["H_INHOSAUDITING"].Rows)
                {
                    data.ExecuteNonQuery(row,sql);   
                }

            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message , ex);
            }
        }

        /// <summary>
        /// 根据主键查询H_INHOSAUDITING记录
        /// </summary>
        /// <param name="strKeyValue">InhosAuditingData</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection param;
                InhosAuditingData objInhosAuditingData = new InhosAuditingData();
                // Filters on INHOSID alone, so audits for every INHOSTIMES of that id are
                // returned. LEFT JOINs keep audits with no matching rebate type or office, leaving
                // REBATENAME or OFFICE null. The CASE turns INHOSSTATE codes 1, 2, 3 and 9 into a
                // label column INHOSSTATUS; any other code, or null, gives a null label.
                sqlString = " SELECT HI.*,TF.OFFICE,TR.REBATENAME,  CASE WHEN INHOSSTATE=1 THEN '危' WHEN INHOSSTATE=2 THEN '急' WHEN INHOSSTATE=3  THEN '一般' WHEN INHOSSTATE=9 THEN ' 其它' END AS INHOSSTATUS  FROM H_INHOSAUDITING HI  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID=HI.REBATEID  LEFT JOIN T_OFFICE TF ON TF.OFFICEID=HI.ENTERHOSOFFICEID WHERE HI.INHOSID=@INHOSID";
                param = new QueryParameterCollection(1);
                param.Add("@INHOSID", strKeyValue);

                data.ExecuteDataset(sqlString, param, objInhosAuditingData, "H_INHOSAUDITING");


                return objInhosAuditingData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据住院流水号,住院次数查询住院登记内容。
        /// </summary>
        /// <param name="INHOSID">住院流水号</param>
        /// <param name="INHOSTIMES">住院次数</param>
        /// <returns>DataSet（InhosAuditingData.H_INHOSAUDITING）</returns>
        public DataSet FindByPrimaryKey(string INHOSID, string INHOSTIMES)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection param;
                InhosAuditingData objInhosAuditingData = new InhosAuditingData();

                // With both key columns fixed, ORDER BY and FETCH only matter when several rows
                // share the pair; at most one row comes back. Unlike the single-key overload, no
                // INHOSSTATUS column is produced.
                sqlString = "select HI.*,TF.OFFICE,TR.REBATENAME FROM H_INHOSAUDITING HI left join T_REBATETYPE TR on TR.REBATEID=HI.REBATEID left join T_OFFICE TF on TF.OFFICEID=HI.ENTERHOSOFFICEID WHERE HI.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIMES order by INHOSTIMES DESC FETCH FIRST 1 ROWS ONLY";
                param = new QueryParameterCollection(2);
                param.Add("@INHOSID", INHOSID);
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                // non-numeric text, rethrown as LogonException.
                param.Add("@INHOSTIMES", Convert.ToInt32(INHOSTIMES));

                data.ExecuteDataset(sqlString, param, objInhosAuditingData, "H_INHOSAUDITING");
                return objInhosAuditingData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院流水号查询非汇总的审核记录
        /// </summary>
        /// <param name="INHOSID">住院流水号</param>
        /// <returns></returns>
        public DataSet FindMostAduiting(string INHOSID)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection param;
                // A plain DataSet, not InhosAuditingData, so the joined PATIENTNAME and OFFICE
                // columns fit whatever table the fill creates.
                DataSet objInhosAuditingData = new DataSet();

                // ISTOTAL<>1 also drops rows whose ISTOTAL is null, since a comparison with null
                // is never true. LEFT JOINs keep audits lacking a patient or office match.
                sqlString = " SELECT HI.*, TP.PATIENTNAME,TF.OFFICE FROM H_INHOSAUDITING HI  LEFT JOIN T_PATIENT_INFO TP ON HI.DIAGNOSEID=TP.DIAGNOSEID  LEFT JOIN T_OFFICE TF ON TF.OFFICEID=HI.ENTERHOSOFFICEID  WHERE INHOSID=@INHOSID AND ISTOTAL<>1 " ;
                param = new QueryParameterCollection(1);
                param.Add("@INHOSID", INHOSID);
                data.ExecuteDataset(sqlString, param,objInhosAuditingData);
                return objInhosAuditingData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据时间段查询出审核病例全流程
        /// </summary>
        /// <param name="starttime">开始时间(开区间)</param>
        /// <param name="endtime">结束日期(闭区间)</param>
        /// <returns></returns>
        public DataSet FindInhosnohelist(DateTime starttime, DateTime endtime)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection param;
                DataSet objInhosAuditingData = new DataSet();
                // The window is open at the start and closed at the end: with start at midnight of
                // one day and end at midnight of the next, an audit at the first midnight is
                // excluded and one at the second is included. The halves reach fee types through
                // H_INHOS_RECORD and H_LEAVEHOS_RECORD; inner joins drop audits missing a patient,
                // sickness, record or rebate type. UNION ALL keeps duplicates, so an audit found
                // in both record tables, or a fee type with several rebate types, appears more
                // than once.
                sqlString = " SELECT A.* FROM  (  SELECT TR.REBATENAME,TP.PATIENTNAME,SS.SICKNESSNAME,HI.*  FROM H_INHOSAUDITING HI  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=HI.DIAGNOSEID  INNER JOIN S_SICKNESSCODE SS ON SS.SICKNESSID = HI.DISEASECODE  INNER  JOIN H_INHOS_RECORD H ON H.INHOSID=HI.INHOSID AND H.INHOSTIMES =HI.INHOSTIMES  INNER JOIN T_REBATETYPE TR ON TR.CHARGKINDID= H.FEETYPEID  WHERE INHOSAUDITDATE>@STARTTIME AND INHOSAUDITDATE<=@ENDTIME  UNION ALL  SELECT TR.REBATENAME,TP.PATIENTNAME,SS.SICKNESSNAME,HI.*  FROM H_INHOSAUDITING HI  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=HI.DIAGNOSEID  INNER JOIN S_SICKNESSCODE SS ON SS.SICKNESSID = HI.DISEASECODE  INNER  JOIN H_LEAVEHOS_RECORD H ON H.INHOSID=HI.INHOSID AND H.INHOSTIMES =HI.INHOSTIMES  INNER JOIN T_REBATETYPE TR ON TR.CHARGKINDID= H.FEETYPEID  WHERE INHOSAUDITDATE>@STARTTIME AND INHOSAUDITDATE<=@ENDTIME  ) A  ORDER BY REBATENAME ";

                param = new QueryParameterCollection(2);
                param.Add("@STARTTIME", starttime);
                param.Add("@ENDTIME", endtime);
                data.ExecuteDataset(sqlString, param, objInhosAuditingData);
                return objInhosAuditingData;
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
