/*
 * Reads and writes material-usage records in H_MEDMATERIALS_ACCOUNT and settlement summaries in
 * T_MATERIAL_ACCOUNT, all through the one IDataAccess given to the constructor. The entity methods
 * take a DataSet whose H_MEDMATERIALS_ACCOUNT table supplies parameter values column by column.
 * The query methods build parameterized SQL, sometimes adding optional clauses, and fill either a
 * typed MedMaterialsAccountData or a plain DataSet. Usage rows move through states: while
 * INHOSSTATE is 0 they can be changed by UpdateAmount or removed by DeleteData, and
 * UpdateAuditingData moves them to 1 and stamps AUDITINGTIME, which the consumption reports then
 * read. Settlement rows are written per office, listed by period, and then read or deleted by
 * their exact end date.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// Each method catches any failure and rethrows it as LogonException with the original message,
	/// so callers only see that type; most methods also keep the original exception as the inner
	/// exception.
	/// </summary>
	public class MedMaterialsAccountDAO : IEntityDAO
	{
		/// <summary>
		/// Every method uses this connection object, and nothing reassigns it after construction.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Leaves data unset, so any method called on this instance fails and the failure reaches
		/// the caller as a LogonException.
		/// </summary>
		public MedMaterialsAccountDAO()
		{
		}
		/// <summary>
		/// The constructor to use when the methods must run, because each query and command goes
		/// through the given IDataAccess.
		/// </summary>
		public MedMaterialsAccountDAO(IDataAccess data)
		{
			this.data = data;
		}
        /// <summary>
        /// 增加
        /// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{			
				SqlStruct oraSql = new SqlStruct();
				// Inserts every listed column, BATCHSERIAL included; the same statement is built
				// again in the Added case of updateEntity, so any change to the column list must
				// be made in both places.
				oraSql.SqlString = "INSERT INTO H_MEDMATERIALS_ACCOUNT (ID,AMOUNT,CURRENTINHOSMARK,DIAGNOSEID,EXECOFFICEID,INHOSID,INHOSSTATE,LEECHDOMNO,\r\nOPERATEDATE,OPERATORID,UNITPRICE,BATCHSERIAL) values (@ID,@AMOUNT,@CURRENTINHOSMARK,@DIAGNOSEID,@EXECOFFICEID,@INHOSID,@INHOSSTATE,@LEECHDOMNO,\r\n@OPERATEDATE,@OPERATORID,@UNITPRICE,@BATCHSERIAL)";
				// Each ParamField pairs a placeholder in the SQL with a column name of the same
				// spelling; data.ExecuteNonQuery is handed each row together with these pairs.
				oraSql.ParamFields = new ParamField[]{new ParamField("@ID","ID"),new ParamField("@AMOUNT","AMOUNT"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField("@DIAGNOSEID","DIAGNOSEID"),new ParamField("@EXECOFFICEID","EXECOFFICEID"),new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSSTATE","INHOSSTATE"),new ParamField("@LEECHDOMNO","LEECHDOMNO"),new ParamField("@OPERATEDATE","OPERATEDATE"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@UNITPRICE","UNITPRICE"),new ParamField("@BATCHSERIAL","BATCHSERIAL")};
				// Every row in the table is inserted whatever its RowState, unlike updateEntity,
				// which acts only on changed rows; the table must be named exactly
				// H_MEDMATERIALS_ACCOUNT.
				foreach(DataRow dr in entityData.Tables["H_MEDMATERIALS_ACCOUNT"].Rows)
				{
					data.ExecuteNonQuery(dr,oraSql);
				}
			}
			catch(System.Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 更新
        /// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for every row, so each case below sets both SqlString
				// and ParamFields before executing, and no statement carries over from the
				// previous row.
				SqlStruct oraSql = new SqlStruct();
				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// unchanged rows are skipped, and row changes made inside the loop affect only the
				// copy, not the caller's DataSet.
				foreach(DataRow dr in entityData.GetChanges().Tables["H_MEDMATERIALS_ACCOUNT"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added: 
						oraSql.SqlString = "INSERT INTO H_MEDMATERIALS_ACCOUNT (ID,AMOUNT,CURRENTINHOSMARK,DIAGNOSEID,EXECOFFICEID,INHOSID,INHOSSTATE,LEECHDOMNO,\r\nOPERATEDATE,OPERATORID,UNITPRICE,BATCHSERIAL) values (@ID,@AMOUNT,@CURRENTINHOSMARK,@DIAGNOSEID,@EXECOFFICEID,@INHOSID,@INHOSSTATE,@LEECHDOMNO,\r\n@OPERATEDATE,@OPERATORID,@UNITPRICE,@BATCHSERIAL)";
						oraSql.ParamFields = new ParamField[]{new ParamField("@ID","ID"),new ParamField("@AMOUNT","AMOUNT"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField("@DIAGNOSEID","DIAGNOSEID"),new ParamField("@EXECOFFICEID","EXECOFFICEID"),new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSSTATE","INHOSSTATE"),new ParamField("@LEECHDOMNO","LEECHDOMNO"),new ParamField("@OPERATEDATE","OPERATEDATE"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@UNITPRICE","UNITPRICE"),new ParamField("@BATCHSERIAL","BATCHSERIAL")};
						data.ExecuteNonQuery(dr,oraSql);
						break;
						case DataRowState.Deleted:
						oraSql.SqlString = "DELETE from H_MEDMATERIALS_ACCOUNT WHERE ID=@ID";
						oraSql.ParamFields = new ParamField[]{new ParamField("@ID","ID")};
						// A row in the Deleted state cannot be read through its current values;
						// RejectChanges returns this copied row to its original values so the ID
						// column can fill @ID.
						dr.RejectChanges();
						data.ExecuteNonQuery(dr,oraSql);
						break;
						case DataRowState.Modified:
						// ID is used only in the WHERE clause, so this statement never changes a
						// row's key; every other column is overwritten with the row's current
						// value.
						oraSql.SqlString = "UPDATE H_MEDMATERIALS_ACCOUNT SET AMOUNT=@AMOUNT,CURRENTINHOSMARK=@CURRENTINHOSMARK,DIAGNOSEID=@DIAGNOSEID,\r\nEXECOFFICEID=@EXECOFFICEID,INHOSID=@INHOSID,INHOSSTATE=@INHOSSTATE,LEECHDOMNO=@LEECHDOMNO,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,UNITPRICE=@UNITPRICE ,\r\nBATCHSERIAL=@BATCHSERIAL WHERE ID=@ID";
						oraSql.ParamFields = new ParamField[]{new ParamField("@AMOUNT","AMOUNT"),new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField("@DIAGNOSEID","DIAGNOSEID"),new ParamField("@EXECOFFICEID","EXECOFFICEID"),new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSSTATE","INHOSSTATE"),new ParamField("@LEECHDOMNO","LEECHDOMNO"),new ParamField("@OPERATEDATE","OPERATEDATE"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@UNITPRICE","UNITPRICE"),new ParamField("@BATCHSERIAL","BATCHSERIAL"),new ParamField("@ID","ID")};
						data.ExecuteNonQuery(dr,oraSql);
						break;
					}		
				}
			}
			catch(System.Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 删除
        /// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct oraSql = new SqlStruct();
				// Each row in the table is removed by its ID alone; no other column in the row has
				// any effect.
				oraSql.SqlString = "DELETE from H_MEDMATERIALS_ACCOUNT WHERE ID=@ID";
				oraSql.ParamFields = new ParamField[]{new ParamField("@ID","ID")};
				foreach(DataRow dr in entityData.Tables["H_MEDMATERIALS_ACCOUNT"].Rows)
				{
					data.ExecuteNonQuery(dr,oraSql);
				}
			}
			catch(System.Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 根据主键取得一张表
        /// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct oraSql = new SqlStruct();
				string oraQuery = "";
				QueryParameterCollection parameters;
				EntityData.His.Storeroom.MedMaterialsAccountData ds = new EntityData.His.Storeroom.MedMaterialsAccountData();
                // Looks up one record by ID; the select list names its columns one by one rather
                // than using M.*.
                oraQuery = "SELECT H_MEDMATERIALS_ACCOUNT.AMOUNT,H_MEDMATERIALS_ACCOUNT.CURRENTINHOSMARK,H_MEDMATERIALS_ACCOUNT.DIAGNOSEID,H_MEDMATERIALS_ACCOUNT.EXECOFFICEID,H_MEDMATERIALS_ACCOUNT.ID,H_MEDMATERIALS_ACCOUNT.INHOSID,H_MEDMATERIALS_ACCOUNT.INHOSSTATE,H_MEDMATERIALS_ACCOUNT.LEECHDOMNO,H_MEDMATERIALS_ACCOUNT.OPERATEDATE,H_MEDMATERIALS_ACCOUNT.OPERATORID,H_MEDMATERIALS_ACCOUNT.UNITPRICE from H_MEDMATERIALS_ACCOUNT WHERE ID=@ID";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@ID", strKeyValue);
				// Results go into the table named H_MEDMATERIALS_ACCOUNT inside the typed
				// MedMaterialsAccountData that is returned.
				data.ExecuteDataset(oraQuery,parameters,ds,"H_MEDMATERIALS_ACCOUNT");
				
				return ds;
			}
			catch(System.Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
        /// 根据主键集合、取得一张表
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct oraSql = new SqlStruct();
				string oraQuery = "";
				QueryParameterCollection parameters;
				EntityData.His.Storeroom.MedMaterialsAccountData ds = new EntityData.His.Storeroom.MedMaterialsAccountData();
                oraQuery = "SELECT H_MEDMATERIALS_ACCOUNT.AMOUNT,H_MEDMATERIALS_ACCOUNT.CURRENTINHOSMARK,H_MEDMATERIALS_ACCOUNT.DIAGNOSEID,H_MEDMATERIALS_ACCOUNT.EXECOFFICEID,H_MEDMATERIALS_ACCOUNT.ID,H_MEDMATERIALS_ACCOUNT.INHOSID,H_MEDMATERIALS_ACCOUNT.INHOSSTATE,H_MEDMATERIALS_ACCOUNT.LEECHDOMNO,H_MEDMATERIALS_ACCOUNT.OPERATEDATE,H_MEDMATERIALS_ACCOUNT.OPERATORID,H_MEDMATERIALS_ACCOUNT.UNITPRICE from H_MEDMATERIALS_ACCOUNT WHERE ID=@ID";
				parameters = new QueryParameterCollection(1);
				// Only the first element of the list is used as the ID, so the other elements are
				// ignored and an empty list ends in a LogonException.
				parameters.Add("@ID",KeyValue[0]);
				data.ExecuteDataset(oraQuery,parameters,ds,"H_MEDMATERIALS_ACCOUNT");

				return ds;
			}
			catch(System.Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
 
        /// <summary>
        /// 获取某科室所有材料
        /// </summary>
        public DataSet FindByOffice(string officeid)
        {
            try
            {
                string oraQuery = "";
                QueryParameterCollection parameters;
                EntityData.His.Storeroom.MedMaterialsAccountData ds
                    = new EntityData.His.Storeroom.MedMaterialsAccountData();
                // Returns every record of one executing office with no date limit, newest
                // OPERATEDATE first. Only catalogue entries of class 医材 with ISACCOUNT = 否 are
                // included. The patient is left-joined, so a record with no matching DIAGNOSEID
                // still appears with a null PATIENTNAME. The office, operator, catalogue and
                // medicare-class joins are inner joins, so a record with no match in any of them
                // is dropped.
                oraQuery = " SELECT P.PATIENTNAME , T_CODEX_DETAIL.NMEDICARETYPE,CURRENCYNAME, LEECHDOMCHEMNAME,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, T_CODEX_DETAIL.MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.REMARK,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,MEDICARECLASS  ,O.OFFICE,R.OPERATORNAME ,M.* FROM T_MEDICARE_CLASS ,T_CODEX,T_CODEX_DETAIL,H_MEDMATERIALS_ACCOUNT M left join T_PATIENT_INFO P on ( M.DIAGNOSEID = P.DIAGNOSEID) ,T_OFFICE O,T_OPERATOR R  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  AND T_CODEX.LEECHDOMCLASS = '医材'  AND T_CODEX_DETAIL.ISACCOUNT='否'  AND T_CODEX_DETAIL.LEECHDOMDETAILNO=M.LEECHDOMNO  AND M.EXECOFFICEID=@EXECOFFICEID  AND M.EXECOFFICEID= O.OFFICEID  AND M.OPERATORID = R.OPERATORID  ORDER BY OPERATEDATE DESC ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@EXECOFFICEID", officeid);
                data.ExecuteDataset(oraQuery, parameters, ds, "H_MEDMATERIALS_ACCOUNT");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取某科室本月材料使用明细
        /// </summary>
        /// <param name="officeId">科室编码</param>
        public DataSet FindByOfficeId(string officeId)
        {
            try
            {
                string oraQuery = "";
                QueryParameterCollection parameters = new QueryParameterCollection();
                EntityData.His.Storeroom.MedMaterialsAccountData ds
                    = new EntityData.His.Storeroom.MedMaterialsAccountData();
                // Applies the same catalogue filters as FindByOfficeAndTime, but limits
                // OPERATEDATE to the window computed below instead of taking dates from the
                // caller.
                oraQuery = "SELECT P.PATIENTNAME,M.*,O.OFFICE,TD.TRADENAME,TD.SPECS,TC.RECIPROCITY,TD.UNIT,TD.PRODUCTAREA,TD.CHANGERATIO FROM T_CODEX TC,T_CODEX_DETAIL TD,H_MEDMATERIALS_ACCOUNT M LEFT JOIN T_PATIENT_INFO P ON ( M.DIAGNOSEID = P.DIAGNOSEID),T_OFFICE O WHERE TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = M.LEECHDOMNO AND M.EXECOFFICEID = O.OFFICEID	AND TC.LEECHDOMCLASS = '医材'  AND TD.ISACCOUNT='否' AND M.EXECOFFICEID = @EXECOFFICEID AND OPERATEDATE BETWEEN @FIRSTERDATE AND @ENDDATE  ORDER BY OPERATEDATE DESC";
                // This is midnight at the start of the first day of the current month. On the
                // 17th, for example, it goes back 16 days to the 1st. Records made at any time
                // on the 1st fall inside the range.
                parameters.Add("@FIRSTERDATE", DateTime.Today.AddDays(-DateTime.Today.Day + 1));
                // The window ends at the present instant, and BETWEEN includes both ends, so a
                // record stamped at this exact moment is still included.
                parameters.Add("@ENDDATE", DateTime.Now);
                parameters.Add("@EXECOFFICEID", officeId);
                data.ExecuteDataset(oraQuery, parameters, ds, "H_MEDMATERIALS_ACCOUNT");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过科室编码和时间获取材料使用集合
        /// </summary>
        /// <param name="officeId">科室编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="filter">助记码过滤字符</param>
        public DataSet FindByOfficeAndTime(string officeId, DateTime startTime, DateTime endTime, string filter)
        {
            try
            {
                string oraQuery = "";
                // filter must not be null. It is upper-cased before use, and an empty string means
                // no code filter is applied.
                filter = filter.ToUpper();
                QueryParameterCollection parameters = new QueryParameterCollection();
                EntityData.His.Storeroom.MedMaterialsAccountData ds
                    = new EntityData.His.Storeroom.MedMaterialsAccountData();
                oraQuery = " SELECT P.PATIENTNAME,M.*,O.OFFICE,TD.TRADENAME,TD.SPECS,TC.RECIPROCITY,TD.UNIT,TD.PRODUCTAREA  ,TD.CHANGERATIO,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,M.AMOUNT*M.UNITPRICE AS TOTALMONEY  ,TC.SPELLNO,TC.CUSTOMNO,TC.STROKENO  FROM T_CODEX TC,T_CODEX_DETAIL TD,H_MEDMATERIALS_ACCOUNT M LEFT JOIN T_PATIENT_INFO P  ON ( M.DIAGNOSEID=P.DIAGNOSEID),T_OFFICE O  WHERE TC.LEECHDOMNO=TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO=M.LEECHDOMNO AND M.EXECOFFICEID  =O.OFFICEID AND TC.LEECHDOMCLASS='医材' AND TD.ISACCOUNT='否' AND M.EXECOFFICEID=@EXECOFFICEID AND OPERATEDATE  BETWEEN @STARTTIME AND @ENDTIME ";
                // The clause and its @FILTER parameter are added under the same test, so the query
                // text and the parameter list stay in agreement.
                if (filter != string.Empty)
                {
                    oraQuery += "AND (TC.SPELLNO LIKE @FILTER OR TC.CUSTOMNO LIKE @FILTER OR TC.STROKENO LIKE @FILTER) ";
                }
                oraQuery += " ORDER BY OPERATEDATE DESC ";
                parameters.Add("@EXECOFFICEID", officeId);
                parameters.Add("@STARTTIME", startTime);
                parameters.Add("@ENDTIME", endTime);
                if (filter != string.Empty)
                {
                    // The filter matches anywhere in the code: "ab" becomes "%AB%", which matches
                    // the SPELLNO values "XABY" and "AB1" alike.
                    parameters.Add("@FILTER", "%" + filter + "%");
                }
                data.ExecuteDataset(oraQuery, parameters, ds, "H_MEDMATERIALS_ACCOUNT");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找所有的科室耗材消耗情况
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindMaterialAllConsumptionInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            string sqlWhere = "";
            string strSql = string.Empty;
            DataSet ds = new DataSet();

            // The literal 全部科室 means every office: no office clause is added here, and the
            // matching check further down adds no :OFFICEID parameter. Both checks must compare
            // against the same literal.
            if ("全部科室" == officeID)
            {
                sqlWhere = "";
            }
            else
            {
                sqlWhere = " AND T.OFFICEID = :OFFICEID";
            }

            // Only rows with INHOSSTATE = 1 count, and they are selected by AUDITINGTIME in the
            // half-open range [start, end). Rows are grouped by material, office and unit price,
            // so one material sold at two prices gives two rows. For example, amounts 2 and 3 at
            // UNITPRICE 5 become one row with AMOUNT 5 and TOTALMONEY 25.
            strSql = @"SELECT TD.TRADENAME,T.OFFICE,TD.SPELLNO,TC.STROKENO,TD.CUSTOMNO,SUM(A.AMOUNT) AS AMOUNT,td.BUYPRICE,a.INHOSSTATE,A.EXECOFFICEID,A.LEECHDOMNO,A.UNITPRICE AS RETAILPRICE,SUM(A.UNITPRICE * a.AMOUNT) AS TOTALMONEY,td.WHOLESALEPRICE FROM H_MEDMATERIALS_ACCOUNT AS A,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE AS T WHERE TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMNO AND A.EXECOFFICEID = T.OFFICEID AND A.INHOSSTATE = 1" + sqlWhere + " AND A.AUDITINGTIME >= :STARTTIME AND A.AUDITINGTIME < :ENDTIME GROUP BY TD.TRADENAME,T.OFFICE,TD.SPELLNO,TC.STROKENO,TD.CUSTOMNO, td.BUYPRICE,A.INHOSSTATE,A.EXECOFFICEID,A.LEECHDOMNO,A.UNITPRICE,td.WHOLESALEPRICE ORDER BY TD.TRADENAME";

            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                if ("全部科室" != officeID)
                {
                    parameters.Add(":OFFICEID", officeID);
                }
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                // No table name is passed, so the caller reads the result from the DataSet's first
                // table rather than by name.
                data.ExecuteDataset(strSql, parameters, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message);
            }
        }
        /// <summary>
        /// FindMaterialConsumptionDetailInfo
        /// </summary>
        public DataSet FindMaterialConsumptionDetailInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            string sqlWhere = "";
            string strSql = string.Empty;
            DataSet ds = new DataSet();

            if ("全部科室" == officeID)
            {
                sqlWhere = "";
            }
            else
            {
                sqlWhere = " AND T.OFFICEID = :OFFICEID";
            }
            // Gives one row per audited record instead of group sums, with the line total rounded
            // to 2 decimals. The inner join on T_operator through AUDITINGPERSONID leaves out any
            // record whose auditor matches no operator. Rows are ordered by trade name and then by
            // operate date.
            strSql = @"SELECT TD.TRADENAME,T.OFFICE,TD.SPELLNO,TC.STROKENO,TD.CUSTOMNO,A.AMOUNT,A.BATCHSERIAL,td.BUYPRICE,a.INHOSSTATE,A.EXECOFFICEID,A.LEECHDOMNO,A.OPERATEDATE,A.UNITPRICE AS RETAILPRICE,Round(A.UNITPRICE * a.AMOUNT,2) as totalMoney,td.WHOLESALEPRICE,a.AUDITINGTIME,tp.OPERATORNAME FROM H_MEDMATERIALS_ACCOUNT AS A,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE AS T,T_operator as tp WHERE TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMNO AND A.EXECOFFICEID = T.OFFICEID AND A.INHOSSTATE = 1 and a.AUDITINGPERSONID = tp.OPERATORID" + sqlWhere + " AND A.AUDITINGTIME >= :STARTTIME AND A.AUDITINGTIME < :ENDTIME  ORDER BY TD.TRADENAME,A.OPERATEDATE";
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                if ("全部科室" != officeID)
                {
                    parameters.Add(":OFFICEID", officeID);
                }
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSql, parameters, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message);
            }
        }
        /// <summary>
        /// GetMaterialAccountReportInfo
        /// </summary>
		public DataSet GetMaterialAccountReportInfo(string outOfficeID, DateTime endDate)
		{
            string oraQuery = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            DataSet ds = new DataSet();

			try
			{
                // ENDDATE is compared for exact equality, so endDate must be the same value that
                // InsertMaterialAccountReport stored, for example one taken from
                // GetMaterialAccountReportDate. The office name comes back in a column aliased 科室,
                // and a row with no matching office still appears with a null name.
                oraQuery = "SELECT M.*,T.OFFICE as 科室  FROM T_MATERIAL_ACCOUNT M LEFT JOIN T_OFFICE T ON M.OFFICEID=T.OFFICEID WHERE OUTOFFICEID=@OUTOFFICEID AND ENDDATE=@ENDDATE ORDER BY T.OFFICE ";
                parameters.Add("@OUTOFFICEID", outOfficeID);
                parameters.Add("@ENDDATE", endDate);
                data.ExecuteDataset(oraQuery, parameters, ds, "table");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 材料统计结算数据插入
        /// </summary>
        public void InsertMaterialAccountReport(DataSet ds, string OutOfficeID, DateTime startTime, DateTime endTime, string operatorID)
        {
            string oraQuery = "";
            // Taken once before the loop, so every row of one call gets the same STATISTICTIME.
            DateTime date = DateTime.Now;

            try
            {
                oraQuery = "INSERT INTO T_MATERIAL_ACCOUNT (ACCOUNTID,OFFICEID,YBMONEY,TSMONEY,VIRTUALMONEY,STARTDATE,ENDDATE,STATISTICTIME,OPERATORID,OUTOFFICEID,  LASTOFFICETSMONEY,LASTVIRTUALMONEY,CANUSEOFFICETSMONEY,USETSMONEY ) VALUES(@ACCOUNTID,@OFFICEID,@YBMONEY,@TSMONEY,@VIRTUALMONEY,@STARTDATE,@ENDDATE,@STATISTICTIME,@OPERATORID,@OUTOFFICEID,  @LASTOFFICETSMONEY,@LASTVIRTUALMONEY,@CANUSEOFFICETSMONEY,@USETSMONEY)";
                QueryParameterCollection parameters;

                // One settlement row is inserted for each row of the first table, which must hold
                // OFFICEID, YBMONEY, TSMONEY, VIRTUALMONEY, LASTOFFICETSMONEY, LASTVIRTUALMONEY,
                // CANUSEOFFICETSMONEY and USETSMONEY; an empty table inserts nothing and raises no
                // error.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    parameters = new QueryParameterCollection();
                    // A fresh ACCOUNTID is requested from OperationNo for each row, with the
                    // prefix argument "MR". The parameter collection is rebuilt on every pass, so
                    // no values carry over from the previous row.
                    parameters.Add("@ACCOUNTID", OperationNo.GetMaxOperationNo(data, "MR"));
                    parameters.Add("@OFFICEID", dr["OFFICEID"]);
                    parameters.Add("@YBMONEY", dr["YBMONEY"]);
                    parameters.Add("@TSMONEY", dr["TSMONEY"]);
                    parameters.Add("@VIRTUALMONEY", dr["VIRTUALMONEY"]);
                    parameters.Add("@STARTDATE", startTime);
                    parameters.Add("@ENDDATE", endTime);
                    parameters.Add("@STATISTICTIME", date);
                    parameters.Add("@OPERATORID", operatorID);
                    parameters.Add("@OUTOFFICEID", OutOfficeID);
                    parameters.Add("@LASTOFFICETSMONEY", dr["LASTOFFICETSMONEY"]);
                    parameters.Add("@LASTVIRTUALMONEY", dr["LASTVIRTUALMONEY"]);
                    parameters.Add("@CANUSEOFFICETSMONEY", dr["CANUSEOFFICETSMONEY"]);
                    parameters.Add("@USETSMONEY", dr["USETSMONEY"]);

                    int x = data.ExecuteNonQuery(oraQuery, parameters);
                    // An insert that affects no rows throws, which stops the loop at that row;
                    // later rows are not attempted.
                    if (0 == x)
                    {
                        throw new Exception("数据添加失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// GetMaterialAccountReportDate
        /// </summary>
        public DataSet GetMaterialAccountReportDate(string OutOfficeID)
        {
            string oraQuery = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            DataSet ds = new DataSet();

            try
            {
                // Gives one row per stored period of this issuing office, newest end date first.
                // TimeSpan is a display label made of the start and end dates, each cast to text
                // and joined by " ---  ". ENDDATE is the key that GetMaterialAccountReportInfo and
                // DelMaterialAccountReportInfo expect.
                oraQuery = "SELECT distinct ENDDATE,STARTDATE,(CAST(STARTDATE AS varchar(19)) || ' ---  ' || CAST(ENDDATE AS VARCHAR(19))) AS  TimeSpan from T_MATERIAL_ACCOUNT where OUTOFFICEID=@OUTOFFICEID order by ENDDATE desc";
                parameters.Add("@OUTOFFICEID", OutOfficeID);
                data.ExecuteDataset(oraQuery, parameters, ds, "table");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// DelMaterialAccountReportInfo
        /// </summary>
		public void DelMaterialAccountReportInfo(string outOfficeID, DateTime endDate)
		{
			string oraQuery="";
            QueryParameterCollection parameters = new QueryParameterCollection();
		
			try
			{
                oraQuery = "DELETE FROM T_MATERIAL_ACCOUNT WHERE OUTOFFICEID=@OUTOFFICEID AND ENDDATE=@ENDDATE";
                parameters.Add("@OUTOFFICEID", outOfficeID);
                parameters.Add("@ENDDATE", endDate);

				int x=data.ExecuteNonQuery(oraQuery, parameters);
                // Deleting a period with no stored rows counts as a failure and throws, so a
                // second delete of the same period raises an error.
                if (0 == x)
                {
                    throw new Exception("数据删除失败！");
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 查询药剂部所有耗材消耗信息--主界面生成药剂汇总单调用
        /// </summary>
        /// <param name="officeID">科室编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="LeechdomNo">药品编码</param>
        public DataSet FindALLMaterialExpendInfo(string officeID, DateTime startTime, DateTime endTime, string LeechdomNo)
        {
            string oraQuery = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            DataSet ds = new DataSet();

            string masterCondition = "";//主表的附加sql
            string detailCondition = "";//从表的附加sql

            try
            {
                // A null or empty LeechdomNo adds no material clause. Otherwise the same
                // :LEECHDOMNO value filters LEECHDOMNO in the account table and LEECHDOMDETAILNO
                // in the detail table.
                if (LeechdomNo != null && LeechdomNo.Length > 0)
                {
                    masterCondition = " AND LEECHDOMNO=:LEECHDOMNO ";
                    detailCondition = " AND LEECHDOMDETAILNO=:LEECHDOMNO ";
                }
                // Sums usage per material for one office from two sources: audited account rows
                // (INHOSSTATE = 1) and detail rows with CANCELMARK = 1, both in the half-open
                // OPERATEDATE range. The outer query adds the two together, so 4 from one table
                // and 6 from the other give a single row with AMOUNT 10. UNION ALL matters here,
                // because plain UNION would merge two identical inner rows and drop one amount.
                oraQuery = " SELECT EXECOFFICEID,SUM(AMOUNT) AS AMOUNT ,LEECHDOMNO FROM "
                + " (  SELECT EXECOFFICEID,SUM(AMOUNT) AS AMOUNT,LEECHDOMNO FROM H_MEDMATERIALS_ACCOUNT "
                + " WHERE  INHOSSTATE = 1 AND OPERATEDATE >= :STARTTIME AND EXECOFFICEID=:OFFICEID AND OPERATEDATE < :ENDTIME " + masterCondition + " GROUP BY EXECOFFICEID,LEECHDOMNO "
                + " UNION ALL "
                + " SELECT DRUGSTOREID AS EXECOFFICEID,SUM(AMOUNT) AS AMOUNT,LEECHDOMDETAILNO AS LEECHDOMNO FROM C_MATERIALSEXPEND_DETAIL "
                + " WHERE  CANCELMARK = 1 AND OPERATEDATE >= :STARTTIME AND DRUGSTOREID=:OFFICEID  AND OPERATEDATE < :ENDTIME " + detailCondition + " GROUP BY DRUGSTOREID,LEECHDOMDETAILNO "
                + " ) AS T "
                + " GROUP BY EXECOFFICEID,LEECHDOMNO "
                + " ORDER BY LEECHDOMNO ";

                // :OFFICEID, :STARTTIME and :ENDTIME each appear twice in the query text but are
                // added to the collection only once.
                parameters.Add(":OFFICEID", officeID);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                if (LeechdomNo != null && LeechdomNo.Length > 0)
                {
                    parameters.Add(":LEECHDOMNO", LeechdomNo);
                }
                data.ExecuteDataset(oraQuery, parameters, ds, "table");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
        /// 查询药剂部所有耗材消耗信息
        /// </summary>
        public DataSet FindMaterialExpendInfo(string officeID, int inhosState, DateTime startTime, DateTime endTime)
		{
            string oraQuery="";
            QueryParameterCollection parameters = new QueryParameterCollection();
			EntityData.His.Storeroom.MedMaterialsAccountData ds
				= new EntityData.His.Storeroom.MedMaterialsAccountData();
            try
            {
                // Lists one office's records in a single INHOSSTATE (0 is unaudited, 1 is audited,
                // per UpdateAuditingData), oldest first, with MONEY = AMOUNT × UNITPRICE. Only
                // records whose LEECHDOMNO matches a catalogue detail row appear.
                oraQuery = "SELECT H.*,T.OFFICE,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,TD.BUYPRICE,TD.WHOLESALEPRICE,H.AMOUNT * UNITPRICE AS MONEY  FROM H_MEDMATERIALS_ACCOUNT AS H,t_OFFICE AS T,T_CODEX_DETAIL AS TD WHERE H.EXECOFFICEID = :OFFICEID AND H.INHOSSTATE = :INHOSSTATE AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND H.EXECOFFICEID = T.OFFICEID AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME ORDER BY H.OPERATEDATE ";
                parameters.Add(":OFFICEID", officeID);
                parameters.Add(":INHOSSTATE", inhosState);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                data.ExecuteDataset(oraQuery, parameters, ds, "H_MEDMATERIALS_ACCOUNT");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
        /// <summary>
        /// UpdateAmount
        /// </summary>
        public void UpdateAmount(string ID, int amount)
        {
            string oraQuery = "";
            QueryParameterCollection parameters = new QueryParameterCollection();

            try
            {
                // Only unaudited rows (INHOSSTATE = 0) can change. An unknown ID, or a row already
                // moved to 1 by UpdateAuditingData, updates nothing and leads to the exception
                // below.
                oraQuery = "UPDATE H_MEDMATERIALS_ACCOUNT SET AMOUNT = :AMOUNT WHERE ID = :ID AND INHOSSTATE = 0";
                parameters.Add(":ID", ID);
                parameters.Add(":AMOUNT", amount);

                int x = data.ExecuteNonQuery(oraQuery, parameters);
                if (0 == x)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// DeleteData
        /// </summary>
        public void DeleteData(string ID)
        {
            string oraQuery = "";
            QueryParameterCollection parameters = new QueryParameterCollection();

            try
            {
                // As with UpdateAmount, only an unaudited row can be removed; zero rows deleted is
                // reported as a failure.
                oraQuery = "DELETE FROM H_MEDMATERIALS_ACCOUNT WHERE ID = :ID AND INHOSSTATE = 0";
                parameters.Add(":ID", ID);

                int x = data.ExecuteNonQuery(oraQuery, parameters);
                if (0 == x)
                {
                    throw new Exception("数据删除失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// FindCountSorageOfficeInfo
        /// </summary>
        public DataSet FindCountSorageOfficeInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            string strSql = "";
            string amountCondition = "";
            string classCondition = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            DataSet ds = new DataSet();

            try
            {
                // Picks either the 医材 catalogue class or every other class, so one call never
                // returns both groups.
                if (isMaterial == true)
                {
                    classCondition = " AND LEECHDOMCLASS = '医材'";
                }
                else
                {
                    classCondition = " AND LEECHDOMCLASS <> '医材'";
                }

                //是否显示数量为0的药品
                if (isShow0Amount == false)
                {
                    // When zero-stock rows are hidden, only rows with AMOUNT above 0 are returned.
                    amountCondition = " AND AMOUNT > 0";
                }

                // The two query texts are the same up to the WHERE clause and must be kept in
                // step. An empty or null strValue lists all stock of the store; a non-empty one
                // adds the search clause with its four parameters.
                if (strValue == null || "" == strValue)
                {
                    strSql = " SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.STORAGEUPERLIMIT,B.CURRENCYNAME " +
                        ",B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,B.BUYPRICE" + "," +
                        "  B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE " +
                        ",A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL,  A.PUTPLACE,B.BATCHCALCULATE," +
                        "SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, " +
                        " B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG " +
                        " FROM " +
                        " T_COUNT_STORAGE  AS A LEFT JOIN T_LEECHDOM_QUOTA AS C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ( " +
                        " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, " +
                        " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                        " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, " +
                        " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                        " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                        " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                        " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                        " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                        " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                        " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                        " FROM T_CODEX ,T_CODEX_DETAIL " +
                        " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " 
                        + classCondition
                        + " ) as B " +
                        " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID " + amountCondition +

                        " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
                }
                else
                {
                    // T_COUNT_STORAGE holds the stock amounts. The quota table is left-joined, so
                    // a material with no quota for this store still appears, with null limits.
                    // PACKRETAILPRICE = RETAILPRICE × CHANGERATIO and MONEY = RETAILPRICE ×
                    // AMOUNT; for example, 2 × 10 gives 20 per pack, and a stock of 35 gives MONEY
                    // 70.
                    strSql = " SELECT B.DOSAGETYPE,A.LEECHDOMNO,B.LEECHDOMNAME,A.STORAGEUPERLIMIT,B.CURRENCYNAME " +
                            ",B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,B.BUYPRICE" + "," +
                            "  B.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE " +
                            ",A.AMOUNT,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT, B.ISSETVIRTUAL,  A.PUTPLACE,B.BATCHCALCULATE," +
                            "SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, " +
                            " B.RETAILPRICE*A.AMOUNT AS MONEY,B.LEECHDOMCLASS,B.BARCODE,B.RECIPROCITY ,B.STOPFLAG " +
                            " FROM " +
                            " T_COUNT_STORAGE  AS A LEFT JOIN T_LEECHDOM_QUOTA AS C ON " +
                            " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID, ( " +
                            " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,ISSETVIRTUAL, " +
                            " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                            " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,STOPFLAG, " +
                            " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                            " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                            " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                            " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                            " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                            "  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                            " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                            " FROM T_CODEX ,T_CODEX_DETAIL " +
                            " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                            classCondition +
                            " ) as B " +
                            " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID AND (A.LEECHDOMNO = :UPPERVALUE OR A.LEECHDOMNO = :LOWERVALUE" +
                            " OR B.CODENO LIKE :UPPERLIKE" +
                            " OR B.CODENO LIKE :LOWERLIKE" +
                            " OR B.SPELLNO LIKE :UPPERLIKE" +
                            " OR B.SPELLNO LIKE :LOWERLIKE" +
                            " OR B.CUSTOMNO LIKE :UPPERLIKE" +
                            " OR B.CUSTOMNO LIKE :LOWERLIKE" +
                            " OR B.STROKENO LIKE :UPPERLIKE" +
                            " OR B.STROKENO LIKE :LOWERLIKE" +
                            " OR B.ALIASNO LIKE :UPPERLIKE" +
                            " OR B.ALIASNO LIKE :LOWERLIKE" +
                            " OR B.BARCODE LIKE :UPPERLIKE" +
                            " OR B.BARCODE LIKE :LOWERLIKE)" + amountCondition +

                            " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
                    // The value is tried in both cases: "ab" matches LEECHDOMNO "AB" or "ab"
                    // exactly, or any code that starts with "AB%" or "ab%". So "ABC1" matches and
                    // "XAB" does not, unlike the anywhere match in FindByOfficeAndTime.
                    parameters.Add(":UPPERVALUE", strValue.ToUpper());
                    parameters.Add(":LOWERVALUE", strValue.ToLower());
                    parameters.Add(":UPPERLIKE", strValue.ToUpper() + "%");
                    parameters.Add(":LOWERLIKE", strValue.ToLower() + "%");
                }

                // Added after the branch because both query texts use :DRUGSTOREID.
                parameters.Add(":DRUGSTOREID", ykID);
                data.ExecuteDataset(strSql, parameters, ds, "T_COUNT_STORAGE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 手术审核保存处理
        /// </summary>
        /// <param name="ID">药品消耗ID</param>
        /// <param name="auditingOperatorID">审核人</param>
        /// <param name="auditingTime">审核时间</param>
        public void UpdateAuditingData(string ID, string auditingOperatorID, DateTime auditingTime)
        {
            string oraQuery = "";
            QueryParameterCollection parameters = new QueryParameterCollection();

            try
            {
                // Records the auditor and audit time and moves the row from state 0 to 1 in one
                // statement. Because of the INHOSSTATE = 0 condition, auditing the same ID a
                // second time updates nothing. The AUDITINGTIME stored here is the time that
                // FindMaterialAllConsumptionInfo and FindMaterialConsumptionDetailInfo filter on.
                oraQuery = "UPDATE H_MEDMATERIALS_ACCOUNT SET AUDITINGPERSONID = :AUDITINGPERSONID, AUDITINGTIME = :AUDITINGTIME, INHOSSTATE = 1 WHERE ID = :ID AND INHOSSTATE = 0";
                parameters.Add(":ID", ID);
                parameters.Add(":AUDITINGPERSONID", auditingOperatorID);
                parameters.Add(":AUDITINGTIME", auditingTime);

                // Zero rows updated means the ID does not exist or was already audited, and either
                // case is reported as a failure.
                int x = data.ExecuteNonQuery(oraQuery, parameters);
                if (0 == x)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
