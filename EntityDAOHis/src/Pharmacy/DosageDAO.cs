/*
 * Reads and writes the P_DOSAGE table, which links a detail account to a pharmacy and window along
 * with a dosage state, an operator and an operate time, and runs joined report queries over it.
 * The insert, update and delete methods take a DataSet with a P_DOSAGE table and execute one
 * parameterised statement per row. The query methods bind their arguments as named parameters and
 * return a filled DataSet. Every method goes through the shared IDataAccess field, and every
 * failure, including the ones raised here when zero rows are affected, reaches the caller wrapped
 * in a LogonException.
 */
namespace EntityDAO.His.Pharmacy
{
	using System;
	using System.Data;
	using Sylatro.Data;
	using Sylatro.Framework;
    using EntityData.His.Pharmacy;
    using Sylatro.ExceptionManagement;

	/// <summary>
	/// Data-access object for P_DOSAGE rows, keyed by PHARMACYID, WINDOWID and DETAILACCOUNTID
	/// together. It holds no state apart from the IDataAccess it is given.
	/// </summary>
	public class DosageDAO:IEntityDAO
	{
		/// <summary>
		/// 数据库访问对象
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// 构造方法
		/// </summary>
		public DosageDAO()
		{
		}

		/// <summary>
		/// 构造方法
		/// </summary>
        public DosageDAO(IDataAccess data)
		{
            // Every method calls through this field, so the instance must be built with this
            // constructor. With the parameterless one, the field stays null and each call fails
            // inside its try block, which wraps the error in a LogonException.
            this.data = data;
		}
		/// <summary>
		/// 插入方法
		/// </summary>
		/// <param name="entityData">实体数据</param>
		public void insertEntity(DataSet entityData)
		{	
			// Inserts every row of the P_DOSAGE table as given, whatever its RowState. The
			// statement and parameter map are built once and reused for each row.
			try
			{
				int result;
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO P_DOSAGE "
                    + "(DETAILACCOUNTID,PHARMACYID,WINDOWID,DOSAGESTATE,OPERATORID,OPERATETIME) values "
                    + "(@DETAILACCOUNTID,@PHARMACYID,@WINDOWID,@DOSAGESTATE,@OPERATORID,@OPERATETIME)";
				// Each ParamField pairs an SQL parameter with the P_DOSAGE column of the same
				// name, and ExecuteNonQuery is handed both the row and this map. A column added to
				// the INSERT needs a matching entry here.
				sqlStruct.ParamFields=new ParamField[]
					{
                        new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                        new ParamField("@PHARMACYID","PHARMACYID"),
                        new ParamField("@WINDOWID","WINDOWID"),
                        new ParamField("@DOSAGESTATE","DOSAGESTATE"),
						new ParamField("@OPERATORID","OPERATORID"),
						new ParamField("@OPERATETIME","OPERATETIME"),
                    };

				// The DataSet must contain a table named exactly P_DOSAGE. Otherwise the indexer
				// yields null, and the resulting exception is wrapped below like any other.
				foreach(DataRow dr in entityData.Tables["P_DOSAGE"].Rows)
				{
					result=data.ExecuteNonQuery(dr,sqlStruct);
					// A statement that affects zero rows counts as a failure and stops the loop.
					// Rows already inserted earlier in the loop are not undone by this method.
					if(result==0)
					{	
						throw new Exception("数据插入失败！");
					}
				}
			}
			catch(Exception e)
			{
				// This also catches the exception thrown just above for zero affected rows. The
				// caller therefore sees a LogonException carrying the same message, with the
				// original exception as its inner exception.
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 修改方法
		/// </summary>
		/// <param name="entityData">数据源</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				int result;
				SqlStruct sqlStruct=new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows. When
				// nothing has changed it returns null, and there is then nothing to save.
				DataSet changes=entityData.GetChanges();
				if(changes==null)
				{
					return;
				}
				// Iterates the copy returned by GetChanges, not entityData. Neither the copy nor
				// the caller's DataSet has AcceptChanges called on it here, so the caller's rows
				// keep their Added, Modified or Deleted state after saving.
				foreach(DataRow dr in changes.Tables["P_DOSAGE"].Rows)
				{					
					// The row state picks the statement. Added rows are inserted, Deleted rows are
					// removed by their three key columns, Modified rows have their non-key columns
					// updated, and any other state is skipped by the default branch.
					switch(dr.RowState)
					{
						case DataRowState.Added:
							// Same INSERT text and parameter map as insertEntity, rebuilt here
							// because sqlStruct is shared across branches and each branch
							// overwrites its SqlString and ParamFields.
							sqlStruct.SqlString="INSERT INTO P_DOSAGE "
                                + "(DETAILACCOUNTID,PHARMACYID,WINDOWID,DOSAGESTATE,OPERATORID,OPERATETIME) values "
                                + "(@DETAILACCOUNTID,@PHARMACYID,@WINDOWID,@DOSAGESTATE,@OPERATORID,@OPERATETIME)";
                            sqlStruct.ParamFields = new ParamField[]
							{
                                new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
                                new ParamField("@PHARMACYID","PHARMACYID"),
                                new ParamField("@WINDOWID","WINDOWID"),
                                new ParamField("@DOSAGESTATE","DOSAGESTATE"),
                                new ParamField("@OPERATORID","OPERATORID"),
                                new ParamField("@OPERATETIME","OPERATETIME"),
							};
							 result=data.ExecuteNonQuery(dr,sqlStruct);
							if(result==0)
							{
								throw new Exception("数据插入失败！");
							}
							break;
						// The three key columns identify the row, so the delete removes only the
						// exact pharmacy, window and detail account combination.
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM P_DOSAGE WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
							sqlStruct.ParamFields=new ParamField[]
							{
								new ParamField("@PHARMACYID","PHARMACYID"),
                                new ParamField("@WINDOWID","WINDOWID"),
                                new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID")
							};
							
							// A DataRow in the Deleted state throws if its current values are
							// read. RejectChanges returns this row in the GetChanges copy to its
							// original values and the Unchanged state, so the key values can be
							// read for the WHERE clause.
							dr.RejectChanges();
							result=data.ExecuteNonQuery(dr,sqlStruct);
							if(result==0)
							{
								throw new Exception("数据删除失败！");
							}
							break;
						case DataRowState.Modified:
							// Only DOSAGESTATE, OPERATORID and OPERATETIME are written. The three
							// key columns appear only in the WHERE clause, so this statement
							// cannot change a row's key.
							sqlStruct.SqlString="UPDATE P_DOSAGE "
                                + "SET DOSAGESTATE=@DOSAGESTATE,OPERATORID=@OPERATORID,OPERATETIME=@OPERATETIME "
                                + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
							sqlStruct.ParamFields=new ParamField[]
							{
                                new ParamField("@DOSAGESTATE","DOSAGESTATE"),
                                new ParamField("@OPERATORID","OPERATORID"),
                                new ParamField("@OPERATETIME","OPERATETIME"),
                                new ParamField("@PHARMACYID","PHARMACYID"),
                                new ParamField("@WINDOWID","WINDOWID"),
								new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
 							};
							result=data.ExecuteNonQuery(dr,sqlStruct);
					
							// Zero affected rows means no row matched the three key values. The
							// resulting exception ends the loop, so rows later in the changes copy
							// are not saved.
							if(result==0)
							{
								throw new Exception("数据更新失败!");
							}
							break;
						default:
							break;
					}
				}
			}
			catch(Exception e)
			{
				// Wraps both database errors and the zero-row exceptions raised above, keeping the
				// message and the inner exception.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Deletes by key every row in the P_DOSAGE table as given, regardless of RowState, unlike
		/// the Deleted branch of updateEntity. It stops at the first row whose statement affects
		/// nothing.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				int result;
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM P_DOSAGE WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
				sqlStruct.ParamFields=new ParamField[]
				{
					new ParamField("@PHARMACYID","PHARMACYID"),
                    new ParamField("@WINDOWID","WINDOWID"),
					new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID")
				};
				// Each row's PHARMACYID, WINDOWID and DETAILACCOUNTID fill the WHERE parameters,
				// so a row that no longer exists in the database raises the delete-failed
				// exception.
				foreach(DataRow dr in entityData.Tables["P_DOSAGE"].Rows)
				{
					result=data.ExecuteNonQuery(dr,sqlStruct);
					if(result==0)
					{
						throw new Exception("数据删除失败！");
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 查询方法,通过主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{	
			// Fills a typed DosageData set under the table name P_DOSAGE and returns it. A key
			// with no match gives an empty table, not null.
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
                DosageData entityData = new DosageData();
				string strSQL="";
                strSQL = "SELECT " + "P_DOSAGE.DETAILACCOUNTID,P_DOSAGE.PHARMACYID,P_DOSAGE.WINDOWID,P_DOSAGE.DOSAGESTATE,P_DOSAGE.OPERATORID,P_DOSAGE.OPERATETIME "
                    + "from P_DOSAGE "
                    + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
				
				// The one argument is bound to all three key parameters. For example, a value of
				// "5" matches only a row whose pharmacy id, window id and detail account id are
				// all equal to "5".
				QueryParameterCollection qpc = new QueryParameterCollection(3);
				qpc.Add("@PHARMACYID", strKeyValue);
                qpc.Add("@WINDOWID", strKeyValue);
                qpc.Add("@DETAILACCOUNTID", strKeyValue);

				//执行SQL,返回数据集
				data.ExecuteDataset(strSQL,qpc,entityData,"P_DOSAGE");
				
				//返回数据集
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询方法,通过主键查询
		/// </summary>
		/// <param name="KeyValue">主键列表</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{	
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
                DosageData entityData = new DosageData();
				string strSQL="";
				strSQL="SELECT " + "P_DOSAGE.DETAILACCOUNTID,P_DOSAGE.PHARMACYID,P_DOSAGE.WINDOWID,P_DOSAGE.DOSAGESTATE,P_DOSAGE.OPERATORID,P_DOSAGE.OPERATETIME "
                    + "from P_DOSAGE "
                    + "WHERE PHARMACYID=@PHARMACYID AND WINDOWID=@WINDOWID AND DETAILACCOUNTID=@DETAILACCOUNTID";
				
				QueryParameterCollection qpc = new QueryParameterCollection(3);
				// The list must hold pharmacy id, window id and detail account id in that order. A
				// list with fewer than three items throws, and the error is wrapped as a
				// LogonException.
				qpc.Add("@PHARMACYID", KeyValue[0]);
                qpc.Add("@WINDOWID", KeyValue[1]);
                qpc.Add("@DETAILACCOUNTID", KeyValue[2]);

				//执行SQL,返回数据集
				data.ExecuteDataset(strSQL,qpc,entityData,"P_DOSAGE");
				
				//返回数据集
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 查询方法，查询病人信息
        /// </summary>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state)
        {
            // Lists detail accounts at one pharmacy window that are in the given dosage state,
            // with one summary line per account. This overload (string, string, int) also returns
            // the print state.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                DataSet dataSet = new DataSet();

                // Uses comma-style inner joins, so an account whose medicine lines lack a matching
                // patient, office or doctor user is left out. Only lines with CANCELMARK and
                // SENDLEECHDOMMARK equal to 0 are counted. NUM is the count of such lines, and
                // AMOUNT and MONEY are their sums per account, ordered by detail account id
                // ascending.
                strSql = "SELECT P_DOSAGE.DETAILACCOUNTID" + 
						",T_PATIENT_INFO.PATIENTNAME" + 	
						",OFFICE  REGISTEROFFICE" + 
						", USERNAME  DOCTOR" + 
						",COUNT(*)  NUM" + 
						",SUM(AMOUNT)  AMOUNT" + 
						",SUM(TOTALMONEY)  MONEY" +
						",P_DOSAGE.PRINTSTATE" +	
						" FROM P_DOSAGE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_OFFICE,T_USERS " +
						"WHERE P_DOSAGE.DOSAGESTATE= @DOSAGESTATE AND P_DOSAGE.PHARMACYID = @PHARMACYID " + 
						"AND P_DOSAGE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID AND CANCELMARK = 0 AND SENDLEECHDOMMARK = 0 " +
						"AND P_DOSAGE.WINDOWID = @WINDOWID AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
						"AND REGISTEROFFICEID = T_OFFICE.OFFICEID AND DOCTORID = USERID " +
						"GROUP BY P_DOSAGE.DETAILACCOUNTID,PATIENTNAME,OFFICE,USERNAME,P_DOSAGE.PRINTSTATE ORDER BY P_DOSAGE.DETAILACCOUNTID";
				
				// Parameters are added by name, so the order of these Add calls does not have to
				// follow their order in the SQL.
				qpc.Add("@DOSAGESTATE", state);
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@WINDOWID", windowId);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询方法，查询病人信息
        /// </summary>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, string detailId, int state)
        {
            // Same per-account summary, narrowed to a single detail account and returning WINDOWID
            // instead of PRINTSTATE. Its signature (string, string, string, int) differs from the
            // overload taking (string, string, int, string) only in parameter order, so swapping
            // the state and detail arguments runs a different query.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                DataSet dataSet = new DataSet();

                // The WHERE and GROUP BY use unqualified PHARMACYID and WINDOWID, which the
                // database resolves by column name across the joined tables.
                strSql = "SELECT P_DOSAGE.DETAILACCOUNTID" + 
						",T_PATIENT_INFO.PATIENTNAME" + 	
						",OFFICE  REGISTEROFFICE" + 
						", USERNAME  DOCTOR" + 
						",COUNT(*)  NUM" + 
						",SUM(AMOUNT)  AMOUNT" + 
						",SUM(TOTALMONEY)  MONEY" +
						", P_DOSAGE.WINDOWID " +
						"FROM P_DOSAGE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_OFFICE,T_USERS " +
						"WHERE P_DOSAGE.DOSAGESTATE= @DOSAGESTATE AND PHARMACYID = @PHARMACYID AND WINDOWID = @WINDOWID " +
						"AND P_DOSAGE.DETAILACCOUNTID = @DETAILACCOUNTID " + 
						"AND P_DOSAGE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID AND CANCELMARK = 0 AND SENDLEECHDOMMARK = 0 " +
						"AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
						"AND REGISTEROFFICEID = T_OFFICE.OFFICEID AND DOCTORID = USERID " +
						"GROUP BY P_DOSAGE.DETAILACCOUNTID,PATIENTNAME,OFFICE,USERNAME,WINDOWID";
				
				qpc.Add("@DOSAGESTATE", state);
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@WINDOWID", windowId);
                qpc.Add("@DETAILACCOUNTID", detailId);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询病人用药信息
        /// </summary>
        public DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                DataSet dataSet = new DataSet();

                // The inner query T totals AMOUNT and TOTALMONEY per medicine line for accounts in
                // the given state at the pharmacy window. It keeps only detail accounts with ids
                // strictly greater than detailaccountID, so passing the last id seen returns only
                // newer accounts. The outer LEFT JOINs add recipe frequency, dose, usage and
                // diagnosis, so a line without a matching prescription, usage or diagnosis is kept
                // with nulls in those columns.
                strSql = " SELECT " +
                    "t.INVOICEID" +
                    ",t.DIAGNOSEID" +
                    ",t.DETAILACCOUNTID" +
                    ",t.PATIENTNAME" +
                    ",t.TRADENAME" +
                    ",t.SPECS" +
                    ",t.UNITPRICE" +
                    ",t.PRODUCTAREA" +
                    ",t.AMOUNT" +
                    ",t.MONEY" +
                    ",t.OPERATEDATE" +
                    ",t.UNIT" +
                    ",t.PACK" +
                    ",t.CHANGERATIO" +
                    ",t.PACKAMOUNT" +
                    ",t.PACKUNITPRICE" +
                    ",t.SEX" +
                    ",t.AGE" +
                    ",t.AGEUNIT" +
                    ",F_DIAGNOSE.SICKNESSNAME1  SICKNESSNAME" +
                    ",t.DOCTOR" +
                    ",CLINICPHYSICIANRECIPE.TOHAVEMEDICINEFREQUENCY" +
                    ",C_MEDUSAGE.MEDUSAGE" +
                    ",CLINICPHYSICIANRECIPE.GROUPNUM" +
                    ",C_MEDUSAGE.TYPE  MEDUSAGETYPE" +
                    ",CLINICPHYSICIANRECIPE.DOSE" +
                    ",CLINICPHYSICIANRECIPE.DOSEUNIT" +
                    " FROM (" +
                    " SELECT D_DETAIL_ACCOUNT.INVOICEID,T_PATIENT_INFO.DIAGNOSEID,P_DOSAGE.DETAILACCOUNTID" +
                    ",T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS" +
                    ",D_ECIPE_MEDICINE.UNITPRICE,T_CODEX_DETAIL.PRODUCTAREA" +
                    ",SUM(D_ECIPE_MEDICINE.AMOUNT)  AMOUNT,SUM(D_ECIPE_MEDICINE.TOTALMONEY)  MONEY" +
                    ",D_ECIPE_MEDICINE.OPERATEDATE,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CHANGERATIO" +
                    ",''  PACKAMOUNT,0.000000  PACKUNITPRICE" +
                    ",T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_USERS.USERNAME  DOCTOR" +
                    ",D_DETAIL_ACCOUNT.CLINICRECIPEID,D_ECIPE_MEDICINE.LEECHDOMNO,D_DETAIL_ACCOUNT.REGISTERID" +
                    " FROM P_DOSAGE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_CODEX_DETAIL," +
                    " D_DETAIL_ACCOUNT LEFT JOIN T_USERS ON D_DETAIL_ACCOUNT.DOCTORID = T_USERS.USERID" +
                    " WHERE P_DOSAGE.DOSAGESTATE= @DOSAGESTATE AND P_DOSAGE.PHARMACYID = @PHARMACYID" +
                    " AND D_ECIPE_MEDICINE.DETAILACCOUNTID > @DETAILACCOUNTID" +
                    " AND P_DOSAGE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID" +
                    " AND D_ECIPE_MEDICINE.CANCELMARK = 0 AND SENDLEECHDOMMARK = 0 AND P_DOSAGE.WINDOWID = @WINDOWID" +
                    " AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID" +
                    " AND D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO" +
                    " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID" +
                    " GROUP BY D_DETAIL_ACCOUNT.INVOICEID,T_PATIENT_INFO.DIAGNOSEID,P_DOSAGE.DETAILACCOUNTID" +
                    ",T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS" +
                    ",D_ECIPE_MEDICINE.UNITPRICE,T_CODEX_DETAIL.PRODUCTAREA,D_ECIPE_MEDICINE.OPERATEDATE" +
                    ",T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CHANGERATIO" +
                    ",T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT" +
                    ",T_USERS.USERNAME" +
                    ",D_DETAIL_ACCOUNT.CLINICRECIPEID,D_ECIPE_MEDICINE.LEECHDOMNO,D_DETAIL_ACCOUNT.REGISTERID" +
                    " ) T" +
                    " LEFT JOIN CLINICPHYSICIANRECIPE ON T.CLINICRECIPEID = CLINICPHYSICIANRECIPE.CLINICRECIPEID AND T.LEECHDOMNO = CLINICPHYSICIANRECIPE.RECIPECONTENT" +
                    " LEFT JOIN C_MEDUSAGE ON CLINICPHYSICIANRECIPE.USAGEID = C_MEDUSAGE.USAGEID" +
                    " LEFT JOIN F_DIAGNOSE ON T.REGISTERID = F_DIAGNOSE.REGISTERID" +
                    " ORDER BY t.INVOICEID,CLINICPHYSICIANRECIPE.GROUPNUM,t.DETAILACCOUNTID,t.DIAGNOSEID ";
                // detailaccountID is bound as a string and compared with ">" in SQL, so the
                // ordering used is whatever the database applies to that column and parameter
                // type.
                qpc.Add("@DOSAGESTATE", state);
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@DETAILACCOUNTID", detailaccountID);
                qpc.Add("@WINDOWID", windowId);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the medicine lines of exactly one detail account, matched by equality, at the
        /// given pharmacy window and dosage state. Lines are additionally split by SERIALNO and
        /// matched to their own prescription entry, and DOSAGE and OUTPATIENTUNIT are also
        /// returned.
        /// </summary>
        public DataSet FindMedicineInfoByDetailID(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                DataSet dataSet = new DataSet();

                // SERIALNO is part of the inner GROUP BY, so two lines of the same drug with
                // different serial numbers stay separate. The CLINICPHYSICIANRECIPE join also
                // requires RECIPELISTNUM to equal SERIALNO, which keeps each line from picking up
                // another line's dose and usage.
                strSql = "select t.INVOICEID" +
                    ",t.DIAGNOSEID" +
                    ",t.DETAILACCOUNTID" +
                    ",t.PATIENTNAME" +
                    ",t.TRADENAME" +
                    ",t.SPECS" +
                    ",t.DOSAGE" +
                    ",t.UNITPRICE" +
                    ",t.PRODUCTAREA" +
                    ",t.AMOUNT" +
                    ",t.MONEY" +
                    ",t.OPERATEDATE" +
                    ",t.UNIT" +
                    ",t.PACK" +
                    ",t.CHANGERATIO" +
                    ",''  PACKAMOUNT" +
                    ",0.000000  PACKUNITPRICE" +
                    ",t.SEX" +
                    ",t.AGE" +
                    ",t.AGEUNIT" +
                    ",F_DIAGNOSE.SICKNESSNAME1  SICKNESSNAME" +
                    ",T_USERS.USERNAME  DOCTOR" +
                    ",CLINICPHYSICIANRECIPE.TOHAVEMEDICINEFREQUENCY" +
                    ",C_MEDUSAGE.MEDUSAGE" +
                    ",CLINICPHYSICIANRECIPE.GROUPNUM" +
                    ",C_MEDUSAGE.TYPE  MEDUSAGETYPE" +
                    ",OUTPATIENTUNIT" +
                    ",CLINICPHYSICIANRECIPE.DOSE" +
                    ",CLINICPHYSICIANRECIPE.DOSEUNIT" +
                    " from" +
                    "( select dd.INVOICEID,T_PATIENT_INFO.DIAGNOSEID,p.DETAILACCOUNTID" +
                    ",T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,de.UNITPRICE" +
                    ",T_CODEX_DETAIL.PRODUCTAREA,dd.DOCTORID,dd.CLINICRECIPEID,de.DOSAGE" +
                    ",SUM(de.AMOUNT)  AMOUNT" +
                    ",SUM(de.TOTALMONEY)  MONEY,de.OPERATEDATE,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CHANGERATIO" +
                    ",''  PACKAMOUNT" +
                    ",0.000000  PACKUNITPRICE,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE" +
                    ",T_PATIENT_INFO.AGEUNIT,de.LEECHDOMNO,dd.REGISTERID,T_CODEX_DETAIL.OUTPATIENTUNIT,de.SERIALNO from P_DOSAGE " +
                    " p,D_ECIPE_MEDICINE" +
                    " de,D_DETAIL_ACCOUNT dd,T_PATIENT_INFO,T_CODEX_DETAIL" +
                    " where p.DOSAGESTATE= @DOSAGESTATE" +
                    " AND p.PHARMACYID = @PHARMACYID AND p.WINDOWID = @WINDOWID " +
                    " AND de.DETAILACCOUNTID = @DETAILACCOUNTID" +
                    " and de.CANCELMARK = 0 and de.SENDLEECHDOMMARK = 0" +
                    " AND p.DETAILACCOUNTID = de.DETAILACCOUNTID" +
                    " and de.DETAILACCOUNTID = dd.DETAILACCOUNTID" +
                    " AND de.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND de.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO" +
                    " GROUP BY dd.INVOICEID,T_PATIENT_INFO.DIAGNOSEID,p.DETAILACCOUNTID" +
                    ",T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS" +
                    ",de.UNITPRICE,T_CODEX_DETAIL.PRODUCTAREA" +
                    ",de.OPERATEDATE,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.CHANGERATIO" +
                    ",T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE" +
                    ",T_PATIENT_INFO.AGEUNIT,dd.DOCTORID,dd.CLINICRECIPEID,de.LEECHDOMNO,dd.REGISTERID" +
                    ",T_CODEX_DETAIL.OUTPATIENTUNIT,de.DOSAGE,de.SERIALNO" +
                    "	" +
                    " ) T" +
                    " LEFT JOIN T_USERS ON T.DOCTORID = T_USERS.USERID" +
                    " LEFT JOIN CLINICPHYSICIANRECIPE ON T.CLINICRECIPEID = CLINICPHYSICIANRECIPE.CLINICRECIPEID" +
                    " and T.LEECHDOMNO = 	CLINICPHYSICIANRECIPE.RECIPECONTENT and CLINICPHYSICIANRECIPE.RECIPELISTNUM=t.SERIALNO" +
                    " left join C_MEDUSAGE on CLINICPHYSICIANRECIPE.USAGEID = C_MEDUSAGE.USAGEID" +
                    " left join F_DIAGNOSE on t.REGISTERID = F_DIAGNOSE.REGISTERID" +
                    " ORDER BY t.INVOICEID,CLINICPHYSICIANRECIPE.GROUPNUM,t.DETAILACCOUNTID,t.DIAGNOSEID,t.SERIALNO";
                // The rows come back ordered by invoice, prescription group number, account,
                // diagnosis and serial number, so lines from one prescription group sit together.
                qpc.Add("@DOSAGESTATE", state);
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@WINDOWID", windowId);
                qpc.Add("@DETAILACCOUNTID", detailaccountID);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询病人用药信息
        /// </summary>
        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            // Like the first summary overload, but it keeps only accounts with ids greater than
            // detailaccountID, also groups by OPERATEDATE and orders by account id descending, so
            // the newest accounts come first.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                DataSet dataSet = new DataSet();
               
                 // Because OPERATEDATE is part of the GROUP BY, an account whose lines carry
                 // different operate dates produces one summary row per date, and NUM, AMOUNT and
                 // MONEY are split between them.
                 strSql = "SELECT " + @"
                        P_DOSAGE.DETAILACCOUNTID
                        ,T_PATIENT_INFO.PATIENTNAME
                        ,OFFICE  REGISTEROFFICE
                        , USERNAME  DOCTOR
                        ,COUNT(*)  NUM
                        ,SUM(AMOUNT)  AMOUNT
                        ,SUM(TOTALMONEY)  MONEY
                        ,D_ECIPE_MEDICINE.OPERATEDATE
                        FROM P_DOSAGE,D_ECIPE_MEDICINE,T_PATIENT_INFO,T_OFFICE,T_USERS 
                        WHERE P_DOSAGE.DOSAGESTATE= @DOSAGESTATE AND P_DOSAGE.PHARMACYID = @PHARMACYID
                        AND P_DOSAGE.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID AND CANCELMARK = 0 AND SENDLEECHDOMMARK = 0 
                        AND P_DOSAGE.WINDOWID = @WINDOWID AND D_ECIPE_MEDICINE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID
                        AND REGISTEROFFICEID = T_OFFICE.OFFICEID AND DOCTORID = USERID AND D_ECIPE_MEDICINE.DETAILACCOUNTID > @DETAILACCOUNTID 
                        GROUP BY P_DOSAGE.DETAILACCOUNTID,PATIENTNAME,OFFICE,USERNAME,D_ECIPE_MEDICINE.OPERATEDATE 
                        ORDER BY P_DOSAGE.DETAILACCOUNTID DESC";
              
               
                // The parameter names inside the verbatim string must match these names exactly,
                // since binding is by name.
                qpc.Add("@DOSAGESTATE", state);
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@WINDOWID", windowId);
                qpc.Add("@DETAILACCOUNTID", detailaccountID);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询各配药窗口待调剂处方数
        /// </summary>
        public DataSet FindDosageCount(string pharmacyId, int state)
        {
            // Counts, for each open window of the given pharmacy whose type is the literal '配药',
            // the accounts waiting in the given dosage state.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                DataSet dataSet = new DataSet();
                // The state condition is in the LEFT JOIN's ON clause, not in WHERE, so a window
                // with no matching dosage rows is still listed. COUNT(DETAILACCOUNTID) skips the
                // null from the unmatched join and gives 0 for it. The ascending order puts the
                // window with the fewest waiting accounts first.
                strSql = @" SELECT P_PHARMACYWINDOW.PHARMARYWINDOWID
                            ,P_PHARMACYWINDOW.WINDOWID
                            ,COALESCE(COUNT(DETAILACCOUNTID),0)  RECIPENUM
                            FROM P_PHARMACYWINDOW LEFT JOIN P_DOSAGE 
                            ON P_PHARMACYWINDOW.PHARMACYID = P_DOSAGE.PHARMACYID AND P_PHARMACYWINDOW.WINDOWID=P_DOSAGE.WINDOWID
                            AND P_DOSAGE.DOSAGESTATE = @DOSAGESTATE
                            WHERE P_PHARMACYWINDOW.PHARMACYID = @PHARMACYID
                            AND P_PHARMACYWINDOW.OPENSTATE = 1 AND P_PHARMACYWINDOW.WINDOWTYPE = '配药'
                            GROUP BY P_PHARMACYWINDOW.PHARMARYWINDOWID,P_PHARMACYWINDOW.WINDOWID
                            ORDER BY COALESCE(COUNT(DETAILACCOUNTID),0) ";
                // The constructor here is called without a capacity, unlike the earlier queries,
                // and two named parameters are added.
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@DOSAGESTATE", state);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除药房待调剂数据
        /// </summary>
        /// <param name="pharmacyID"></param>
        /// <param name="detailAccountID"></param>
        public void DeleteDosageInfoByDetailID(string pharmacyID, string detailAccountID)
        {
            // Removes the account's rows at every window of the pharmacy, since WINDOWID is not in
            // the condition.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();

                strSql = "DELETE FROM P_DOSAGE WHERE PHARMACYID=@PHARMACYID AND DETAILACCOUNTID=@DETAILACCOUNTID";
                qpc.Add("@PHARMACYID", pharmacyID);
                qpc.Add("@DETAILACCOUNTID", detailAccountID);
                // The affected-row count is ignored, so deleting an account that has no rows
                // completes without an error, unlike deleteEntity.
                data.ExecuteNonQuery(strSql, qpc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询调剂信息
        /// </summary>
        public DataSet FindDosageInfo(string pharmacyId, string windowId, string detailId)
        {
            // Returns every column of the rows matching the full three-part key, in a plain
            // DataSet, not the typed DosageData used by FindByPrimaryKey.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                DataSet dataSet = new DataSet();
                strSql = "SELECT * FROM P_DOSAGE WHERE P_DOSAGE.PHARMACYID = @PHARMACYID AND P_DOSAGE.WINDOWID = @WINDOWID AND P_DOSAGE.DETAILACCOUNTID = @DETAILACCOUNTID";
                qpc.Add("@PHARMACYID", pharmacyId);
                qpc.Add("@WINDOWID", windowId);
                qpc.Add("@DETAILACCOUNTID", detailId);
                data.ExecuteDataset(strSql, qpc, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改打印状态
        /// </summary>
        public void UpdatePrintState(string detailId, int printState)
        {
            // Sets PRINTSTATE on every P_DOSAGE row of the detail account, across all pharmacies
            // and windows, since the WHERE clause filters on DETAILACCOUNTID alone.
            try
            {                
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                strSql = "UPDATE P_DOSAGE SET PRINTSTATE = @PRINTSTATE WHERE P_DOSAGE.DETAILACCOUNTID = @DETAILACCOUNTID";
                qpc.Add("@PRINTSTATE", printState);
                qpc.Add("@DETAILACCOUNTID", detailId);
                int result = data.ExecuteNonQuery(strSql, qpc);

                // If no row has this detail account id, the update-failed exception is raised and
                // then wrapped by the catch below.
                if (0 == result)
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
