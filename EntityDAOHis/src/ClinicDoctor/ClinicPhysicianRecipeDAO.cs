/************************************************
 *
 * File Name   : ClinicPhysicianRecipeDAO.cs
 * Function    : 门诊医生---医嘱 Data Access Object . 
 *
 ****************************************************/
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.ClinicDoctor;
namespace EntityDAO.His.ClinicDoctor
{
	/// <summary>
	/// ClinicPhysicianRecipeDAO
	/// </summary>
	public partial class ClinicPhysicianRecipeDAO : IEntityDAO
	{
		/// <summary>
		/// Database access used by every data method below. It is set only through the constructor
		/// that takes an IDataAccess. Each call hands it SQL text plus either a DataRow with a
		/// ParamField list or a QueryParameterCollection.
		/// </summary>
		private IDataAccess data;

        #region 构造函数

		/// <summary>
		/// Leaves data null. Each data method below reads data inside its try block, so on an
		/// instance built this way every call fails with a NullReferenceException that reaches the
		/// caller as a LogonException.
		/// </summary>
		public ClinicPhysicianRecipeDAO()
		{
            
		}
		/// <param name="data">IDataAccess</param>
		public ClinicPhysicianRecipeDAO(IDataAccess data)
		{
			// The instance keeps this reference but never creates or disposes it, so the
			// connection's lifetime belongs to whoever supplied it.
			this.data = data;
		}


		#endregion

		#region 数据操作方法

        /// <summary>
        /// 数据插入方法--医嘱
        /// </summary>
        /// <param name="entityData">插入数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Building the SQL also sits inside the try. Any failure, such as a missing
            // CLINICPHYSICIANRECIPE table making the loop throw, therefore reaches the caller as a
            // LogonException.
            try
            {
                /// 构造new SQL语句
                SqlStruct SqlInsertString = new SqlStruct();
                /// 构造SQL Insert 方法
                SqlInsertString.SqlString =
                    " INSERT INTO CLINICPHYSICIANRECIPE (CLINICRECIPEID,RECIPELISTNUM,DIAGNOSEID,"
                    + "RECIPECONTENT  ,CARDID,USAGEID,REGISTEROFFICEID,DOSE,REGISTERID,DOSEUNIT,DOSECOUNT,"
                    + "AMOUNT,UNITPRICE  ,TOTALMONEY,EXECOFFICEID,DOCTORID,OPERATETIME,OPERATORID,"
                    +"RECIPESTATE,RECIPETYPE,TOTALAMOUNT  ,TOHAVEMEDICINEFREQUENCY,"
                    +"COMPAGESID,COMPAGESMARKER,REQUISITIONSTATE,WARN,REMARK,USEDAYS,ADVICE,COORDINATORID,EXEDOCTORID,EXEOPERATETIME,APPLYDOCNO,GROUPNUM,USETYPE) "
                    +" VALUES (@CLINICRECIPEID  ,"
                    +"@RECIPELISTNUM,@DIAGNOSEID,"
                    +"@RECIPECONTENT,@CARDID,@USAGEID,@REGISTEROFFICEID,"
                    +"@DOSE  ,@REGISTERID,@DOSEUNIT,@DOSECOUNT,@AMOUNT,@UNITPRICE,"
                    +"@TOTALMONEY,@EXECOFFICEID,@DOCTORID  ,@OPERATETIME,@OPERATORID,"
                    +"@RECIPESTATE,@RECIPETYPE,@TOTALAMOUNT,@TOHAVEMEDICINEFREQUENCY  ,@COMPAGESID,@COMPAGESMARKER,@REQUISITIONSTATE,"
                    +"@WARN,@REMARK,@USEDAYS,@ADVICE,@COORDINATORID,@EXEDOCTORID,@EXEOPERATETIME,@APPLYDOCNO,@GROUPNUM,@USETYPE) ";
                /// 构造参数组
                SqlInsertString.ParamFields = new ParamField[] 
				{       new ParamField("@CLINICRECIPEID","CLINICRECIPEID"),       
				new ParamField("@RECIPELISTNUM","RECIPELISTNUM"),       
				new ParamField("@DIAGNOSEID","DIAGNOSEID"),       
				new ParamField("@RECIPECONTENT","RECIPECONTENT"),       
				new ParamField("@CARDID","CARDID"),       
				new ParamField("@USAGEID","USAGEID"),       
				new ParamField("@REGISTEROFFICEID","REGISTEROFFICEID"),       
				new ParamField("@DOSE","DOSE"),       
				new ParamField("@REGISTERID","REGISTERID"),       
				new ParamField("@DOSEUNIT","DOSEUNIT"),       
				new ParamField("@DOSECOUNT","DOSECOUNT"),       
				new ParamField("@AMOUNT","AMOUNT"),       
				new ParamField("@UNITPRICE","UNITPRICE"),       
				new ParamField("@TOTALMONEY","TOTALMONEY"),       
				new ParamField("@EXECOFFICEID","EXECOFFICEID"),       
				new ParamField("@DOCTORID","DOCTORID"),       
				new ParamField("@OPERATETIME","OPERATETIME"),       
				new ParamField("@OPERATORID","OPERATORID"),       
				new ParamField("@RECIPESTATE","RECIPESTATE"),       
				new ParamField("@RECIPETYPE","RECIPETYPE"),       
				new ParamField("@TOTALAMOUNT","TOTALAMOUNT"),       
				new ParamField("@TOHAVEMEDICINEFREQUENCY","TOHAVEMEDICINEFREQUENCY"),       
				new ParamField("@COMPAGESID","COMPAGESID"),       
				new ParamField("@COMPAGESMARKER","COMPAGESMARKER"),       
				new ParamField("@REQUISITIONSTATE","REQUISITIONSTATE"),       
				new ParamField("@WARN","WARN"),	
 				new ParamField("@REMARK","REMARK"),
   				new ParamField("@USEDAYS","USEDAYS"),
   				new ParamField("@ADVICE","ADVICE"),
                new ParamField("@COORDINATORID","COORDINATORID"),
                new ParamField("@EXEDOCTORID", "EXEDOCTORID"),
                new ParamField("@EXEOPERATETIME", "EXEOPERATETIME"),
                new ParamField("@APPLYDOCNO", "APPLYDOCNO"),
                new ParamField("@GROUPNUM", "GROUPNUM" ),
                new ParamField("@USETYPE","USETYPE")

				};

                // Holds the affected-row count of the latest INSERT; it is only compared, never
                // returned.
                int iReturnCode;
                // Every row that is not Deleted is inserted, whatever its state, so Unchanged and
                // Modified rows are sent as new rows too. The same SqlInsertString serves every
                // row.
                foreach (DataRow dataRow in entityData.Tables["CLINICPHYSICIANRECIPE"].Rows)
                {
                    // A Deleted row's current values cannot be read, so the row is passed over
                    // instead of being inserted.
                    if (DataRowState.Deleted == dataRow.RowState) continue;
                    // A null field yields DBNull, whose ToString is an empty string, so both null
                    // and "" become -1 here. For example, a row with COMPAGESMARKER null is
                    // written with -1. The change is made on the caller's own row, which keeps -1
                    // after the call, and an Unchanged row becomes Modified by it.
                    if (string.IsNullOrEmpty(dataRow["COMPAGESMARKER"].ToString()) == true)
                        dataRow["COMPAGESMARKER"] = -1;
                    // The row goes to ExecuteNonQuery together with the parameter list, and the
                    // returned affected-row count feeds the check below.
                    iReturnCode = this.data.ExecuteNonQuery(dataRow, SqlInsertString);

                    // A count of zero or less stops the loop with an exception. Rows inserted
                    // earlier in the same call are not undone by this method.
                    if (iReturnCode <= 0)
                        throw new Exception("数据插入失败！");
                }
            }
            catch (Exception error)
            {
                // The original exception is kept as the inner exception and its message is reused,
                // so callers see the database or validation text under the LogonException type.
                throw new LogonException(error.Message, error);
            }
        }

		/// <summary>
		/// 数据修改方法
		/// </summary>
		/// <param name="entityData">更新数据集</param>
		public  void updateEntity(DataSet entityData)
		{
            // The whole change set is handled inside one try, so the first failing row ends the
            // loop and later rows are never sent.
            try
            {
                // 构造new SQL语句
                SqlStruct SqlString = new SqlStruct();
                // Row count from the latest statement. The Added, Deleted and Modified cases all
                // treat 0 as failure.
                int iReturnCode;
                // Only changed rows are sent, in the row order of the change set. GetChanges
                // returns null when nothing changed, and then there is nothing to send.
                DataSet changes = entityData.GetChanges();
                if (changes == null) return;
                // Unchanged rows do not appear in the change set, so only Added, Deleted and
                // Modified rows reach the switch. Edits made to these rows, such as the -1 marker
                // or RejectChanges, touch this copy and not entityData.
                foreach (DataRow dataRow in changes.Tables["CLINICPHYSICIANRECIPE"].Rows)
                {
					// Any state other than the three handled below matches no case, and the row is
					// skipped.
					switch (dataRow.RowState)
					{
						// Same INSERT and parameter list as insertEntity, so a column added to the
						// table has to be added in both places.
						case DataRowState.Added:
                            /// 构造SQL Insert 方法
                    SqlString.SqlString =
                    " INSERT INTO CLINICPHYSICIANRECIPE (CLINICRECIPEID,RECIPELISTNUM,DIAGNOSEID,"
                    + "RECIPECONTENT  ,CARDID,USAGEID,REGISTEROFFICEID,DOSE,REGISTERID,DOSEUNIT,DOSECOUNT,"
                    + "AMOUNT,UNITPRICE  ,TOTALMONEY,EXECOFFICEID,DOCTORID,OPERATETIME,OPERATORID,"
                    +"RECIPESTATE,RECIPETYPE,TOTALAMOUNT  ,TOHAVEMEDICINEFREQUENCY,"
                    +"COMPAGESID,COMPAGESMARKER,REQUISITIONSTATE,WARN,REMARK,USEDAYS,ADVICE,COORDINATORID,EXEDOCTORID,EXEOPERATETIME,APPLYDOCNO,GROUPNUM,USETYPE) "
                    +" VALUES (@CLINICRECIPEID  ,"
                    +"@RECIPELISTNUM,@DIAGNOSEID,"
                    +"@RECIPECONTENT,@CARDID,@USAGEID,@REGISTEROFFICEID,"
                    +"@DOSE  ,@REGISTERID,@DOSEUNIT,@DOSECOUNT,@AMOUNT,@UNITPRICE,"
                    +"@TOTALMONEY,@EXECOFFICEID,@DOCTORID  ,@OPERATETIME,@OPERATORID,"
                    +"@RECIPESTATE,@RECIPETYPE,@TOTALAMOUNT,@TOHAVEMEDICINEFREQUENCY  ,@COMPAGESID,@COMPAGESMARKER,@REQUISITIONSTATE,"
                    +"@WARN,@REMARK,@USEDAYS,@ADVICE,@COORDINATORID,@EXEDOCTORID,@EXEOPERATETIME,@APPLYDOCNO,@GROUPNUM,@USETYPE) ";
                    /// 构造参数组
                    SqlString.ParamFields = new ParamField[] 
				{       
				new ParamField("@CLINICRECIPEID","CLINICRECIPEID"),       
				new ParamField("@RECIPELISTNUM","RECIPELISTNUM"),       
				new ParamField("@DIAGNOSEID","DIAGNOSEID"),       
				new ParamField("@RECIPECONTENT","RECIPECONTENT"),       
				new ParamField("@CARDID","CARDID"),       
				new ParamField("@USAGEID","USAGEID"),       
				new ParamField("@REGISTEROFFICEID","REGISTEROFFICEID"),       
				new ParamField("@DOSE","DOSE"),       
				new ParamField("@REGISTERID","REGISTERID"),       
				new ParamField("@DOSEUNIT","DOSEUNIT"),       
				new ParamField("@DOSECOUNT","DOSECOUNT"),       
				new ParamField("@AMOUNT","AMOUNT"),       
				new ParamField("@UNITPRICE","UNITPRICE"),       
				new ParamField("@TOTALMONEY","TOTALMONEY"),       
				new ParamField("@EXECOFFICEID","EXECOFFICEID"),       
				new ParamField("@DOCTORID","DOCTORID"),       
				new ParamField("@OPERATETIME","OPERATETIME"),       
				new ParamField("@OPERATORID","OPERATORID"),       
				new ParamField("@RECIPESTATE","RECIPESTATE"),       
				new ParamField("@RECIPETYPE","RECIPETYPE"),       
				new ParamField("@TOTALAMOUNT","TOTALAMOUNT"),       
				new ParamField("@TOHAVEMEDICINEFREQUENCY","TOHAVEMEDICINEFREQUENCY"),       
				new ParamField("@COMPAGESID","COMPAGESID"),       
				new ParamField("@COMPAGESMARKER","COMPAGESMARKER"),       
				new ParamField("@REQUISITIONSTATE","REQUISITIONSTATE"),       
				new ParamField("@WARN","WARN"),	
 				new ParamField("@REMARK","REMARK"),
   				new ParamField("@USEDAYS","USEDAYS"),
   				new ParamField("@ADVICE","ADVICE"),
				new ParamField("@COORDINATORID","COORDINATORID"),
                new ParamField("@EXEDOCTORID", "EXEDOCTORID"),
                new ParamField("@EXEOPERATETIME", "EXEOPERATETIME"),
                new ParamField("@APPLYDOCNO", "APPLYDOCNO"),
                new ParamField("@GROUPNUM", "GROUPNUM"),
                new ParamField("@USETYPE","USETYPE")
				};

                            // Same empty-to-minus-one rule as insertEntity. Here it changes the
                            // copy returned by GetChanges, so the caller's entityData row keeps
                            // its empty value.
                            if (string.IsNullOrEmpty(dataRow["COMPAGESMARKER"].ToString()) == true)
                                dataRow["COMPAGESMARKER"] = -1;

                            // The SQL and parameter list are rebuilt for each Added row because
                            // the Deleted and Modified cases overwrite the shared SqlString.
                            iReturnCode = this.data.ExecuteNonQuery(dataRow, SqlString);

                            // Only an exact 0 counts as failure in this case.
                            if (iReturnCode == 0)
                                 throw new Exception("数据插入失败！");

                            break;
						// A deleted line is first checked against the stored lines and only then
						// removed by its two-part key.
						case DataRowState.Deleted:
							// Counts stored lines with the same recipe ID and line number whose
							// RECIPESTATE is not 0. A NULL state does not satisfy <> 0 and is not
							// counted.
							SqlString.SqlString = "SELECT COUNT(1) FROM CLINICPHYSICIANRECIPE "
							+"WHERE CLINICRECIPEID=@CLINICRECIPEID AND RECIPELISTNUM=@RECIPELISTNUM AND RECIPESTATE<> 0";
							// A Deleted row's values cannot be read, so the change is rejected on
							// this copy to bring back its original values for the key parameters.
							// The row becomes Unchanged here, yet the statement that follows still
							// deletes the stored line.
							dataRow.RejectChanges();
							QueryParameterCollection pamars = new QueryParameterCollection(2);
							pamars.Add("@CLINICRECIPEID", dataRow["CLINICRECIPEID"] );
							// Convert.ToInt32 turns a line number such as 3 or "3" into 3. A null
							// line number throws InvalidCastException here, before any SQL is
							// sent.
							pamars.Add("@RECIPELISTNUM", Convert.ToInt32(dataRow["RECIPELISTNUM"]));
							// ExecuteScalar runs with this explicit collection, so the ParamFields
							// left on SqlString by an earlier case play no part in this query.
							object obj = this.data.ExecuteScalar(SqlString.SqlString, pamars );
                            // The starting value of -1 never survives. TryParse sets iScount to 0
                            // when the text does not parse, and to the count when it does.
                            int iScount = -1;
                            int.TryParse(obj.ToString(),out iScount);
                            // Example: one stored line with RECIPESTATE 1 gives a count of 1, so
                            // the delete is refused and nothing is removed; a count of 0 lets the
                            // DELETE run.
                            if (iScount > 0)
                            {
                                // This throw ends the whole call, so rows already processed in
                                // this change set stay applied.
                                throw new Exception("该处方已经收费不能删除，请重新查询！");
                            }
                            /// 构造SQL Delete 方法
							SqlString.SqlString = 
								"DELETE FROM CLINICPHYSICIANRECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID AND RECIPELISTNUM=@RECIPELISTNUM";

							/// 构造参数组
							SqlString.ParamFields = new ParamField[]
							{
								new ParamField("@CLINICRECIPEID","CLINICRECIPEID"),				
								new ParamField("@RECIPELISTNUM","RECIPELISTNUM")

							};

							// The key parameters come from the restored original values, so the
							// DELETE targets the line as it was loaded.
							iReturnCode = this.data.ExecuteNonQuery(dataRow, SqlString);

							// A line that is already gone from the table affects 0 rows and raises
							// this exception.
							if (iReturnCode == 0)
								throw new Exception("数据删除失败！");


							break;
						// An edited line is rewritten in full: every non-key column is set from
						// the row's current value.
						case DataRowState.Modified:
                            // The key columns are left out of SET and used only in WHERE, with the
                            // row's current values. A row whose CLINICRECIPEID or RECIPELISTNUM
                            // was edited is therefore looked up under its new key. If no line
                            // matches, 0 rows are affected and the check below throws.
                            SqlString.SqlString =
                    " UPDATE CLINICPHYSICIANRECIPE SET "
                    + "DIAGNOSEID=@DIAGNOSEID,RECIPECONTENT=@RECIPECONTENT  ,CARDID=@CARDID,"
                    + "USAGEID=@USAGEID,REGISTEROFFICEID=@REGISTEROFFICEID,DOSE=@DOSE,REGISTERID  =@REGISTERID,"
                    + "DOSEUNIT=@DOSEUNIT,DOSECOUNT=@DOSECOUNT,AMOUNT=@AMOUNT,TOTALAMOUNT=@TOTALAMOUNT  ,UNITPRICE=@UNITPRICE,"
                    + "TOTALMONEY=@TOTALMONEY,EXECOFFICEID=@EXECOFFICEID,DOCTORID=  @DOCTORID,"
                    + "OPERATETIME=@OPERATETIME,OPERATORID=@OPERATORID,RECIPESTATE=@RECIPESTATE,TOHAVEMEDICINEFREQUENCY=@TOHAVEMEDICINEFREQUENCY "
                    + " ,RECIPETYPE=@RECIPETYPE,COMPAGESID=@COMPAGESID,COMPAGESMARKER=@COMPAGESMARKER,REQUISITIONSTATE  =@REQUISITIONSTATE,"
                    +"WARN=@WARN ,REMARK=@REMARK ,USEDAYS=@USEDAYS ,ADVICE =@ADVICE,COORDINATORID=@COORDINATORID,EXEDOCTORID=@EXEDOCTORID,EXEOPERATETIME=@EXEOPERATETIME,APPLYDOCNO=@APPLYDOCNO,GROUPNUM=@GROUPNUM,USETYPE=@USETYPE "
                    +" WHERE CLINICRECIPEID=@CLINICRECIPEID AND RECIPELISTNUM=@RECIPELISTNUM ";

                            /// 构造参数组
                            SqlString.ParamFields = new ParamField[]
							{       
								new ParamField("@DIAGNOSEID","DIAGNOSEID"),       
								new ParamField("@RECIPECONTENT","RECIPECONTENT"),       
								new ParamField("@CARDID","CARDID"),       
								new ParamField("@USAGEID","USAGEID"),       
								new ParamField("@REGISTEROFFICEID","REGISTEROFFICEID"),       
								new ParamField("@DOSE","DOSE"),       
								new ParamField("@REGISTERID","REGISTERID"),       
								new ParamField("@DOSEUNIT","DOSEUNIT"),       
								new ParamField("@DOSECOUNT","DOSECOUNT"),       
								new ParamField("@AMOUNT","AMOUNT"),       
								new ParamField("@TOTALAMOUNT","TOTALAMOUNT"),       
								new ParamField("@UNITPRICE","UNITPRICE"),       
								new ParamField("@TOTALMONEY","TOTALMONEY"),       
								new ParamField("@EXECOFFICEID","EXECOFFICEID"),       
								new ParamField("@DOCTORID","DOCTORID"),       
								new ParamField("@OPERATETIME","OPERATETIME"),       
								new ParamField("@OPERATORID","OPERATORID"),       
								new ParamField("@RECIPESTATE","RECIPESTATE"),       
								new ParamField("@TOHAVEMEDICINEFREQUENCY","TOHAVEMEDICINEFREQUENCY"),       
								new ParamField("@RECIPETYPE","RECIPETYPE"),       
								new ParamField("@COMPAGESID","COMPAGESID"),       
								new ParamField("@COMPAGESMARKER","COMPAGESMARKER"),       
								new ParamField("@REQUISITIONSTATE","REQUISITIONSTATE"),       
								new ParamField("@WARN","WARN"),	
 								new ParamField("@REMARK","REMARK"),
   								new ParamField("@USEDAYS","USEDAYS"),
   								new ParamField("@ADVICE","ADVICE"),
   								new ParamField("@COORDINATORID","COORDINATORID"),
                                new ParamField("@EXEDOCTORID", "EXEDOCTORID"),
                                new ParamField("@EXEOPERATETIME", "EXEOPERATETIME"),
                                new ParamField("@APPLYDOCNO", "APPLYDOCNO"),
                                new ParamField("@GROUPNUM", "GROUPNUM"),
                                new ParamField("@USETYPE","USETYPE"),

								new ParamField("@CLINICRECIPEID","CLINICRECIPEID"),				
								new ParamField("@RECIPELISTNUM","RECIPELISTNUM")

							};

							// The parameter list ends with the two key fields that the WHERE
							// clause needs.
							iReturnCode = this.data.ExecuteNonQuery(dataRow, SqlString);

							if (iReturnCode == 0)
								throw new Exception("数据更新失败！");

							break;
					}
				}
            }
            catch (Exception error)
            {
                // Exceptions thrown on purpose above are wrapped as well, so the message about a
                // charged line reaches the caller as the LogonException message.
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
		/// 数据删除方法
		/// </summary>
		/// <param name="entityData">删除数据集</param>
		public void deleteEntity(DataSet entityData)
		{		
			// The statement and its parameter mapping are built once and reused for every row.
			try
			{
				// 构造new SQL语句
				SqlStruct SqlDeleteString = new SqlStruct();

				/// 构造SQL Delete 方法
				SqlDeleteString.SqlString = 
					"DELETE FROM CLINICPHYSICIANRECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID AND RECIPELISTNUM=@RECIPELISTNUM";
				/// 构造参数组
				SqlDeleteString.ParamFields = new ParamField[]
				{
					new ParamField("@CLINICRECIPEID","CLINICRECIPEID"),				
					new ParamField("@RECIPELISTNUM","RECIPELISTNUM")
			
				};
				int iReturnCode;
				// Every row of the table is used, whatever its RowState, and each one issues its
				// own DELETE by recipe ID and line number.
				foreach (DataRow dataRow in entityData.Tables["CLINICPHYSICIANRECIPE"].Rows)
				{
					iReturnCode = this.data.ExecuteNonQuery(dataRow, SqlDeleteString);

					// A key that matches no stored line stops the loop here, and lines deleted
					// earlier in the loop are not undone. No RECIPESTATE check is made, unlike the
					// Deleted case of updateEntity.
					if (iReturnCode == 0)
						throw new Exception("数据删除失败！");
				}
			}
			catch(Exception error)
			{   
				throw new LogonException(error.Message, error);
			}
		}

        /// <summary>
        /// 删除处方
        /// </summary>
        /// <param name="Applydocno"></param>
        public void deleteByApplydocno(string Applydocno) 
        {
            // Removes every line carrying the given APPLYDOCNO in one statement, whatever its
            // recipe ID or state.
            try
            {
                string queryString = "DELETE FROM CLINICPHYSICIANRECIPE WHERE APPLYDOCNO=@APPLYDOCNO";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@APPLYDOCNO", Applydocno);
                // The affected-row count is ignored, so a number with no lines deletes nothing and
                // the method returns normally.
                this.data.ExecuteNonQuery(queryString, param);

            }
            catch (Exception error)
            {
                // Same wrapping as the other methods: the message is kept and the cause becomes
                // the inner exception.
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 检索待发送的处方
        /// </summary>
        /// <param name="Applydocno"></param>
        /// <param name="Recipecontent"></param>
        /// <returns></returns>
        public DataSet FindRecipeByApplydocno(string Applydocno, string Recipecontent)
        {
            // Both filters must match. The result holds the lines of one APPLYDOCNO whose
            // RECIPECONTENT equals the given value.
            try
            {
                // This local named data hides the field, so this.data below is the field while the
                // local is the typed set that gets filled and returned. No match still returns
                // this object, not null.
                ClinicPhysicianRecipeData data = new ClinicPhysicianRecipeData();
                // SELECT * returns every column of the table, unlike FindByPrimaryKey, which picks
                // columns and adds drug fields from joins.
                string queryString = "SELECT * FROM CLINICPHYSICIANRECIPE WHERE APPLYDOCNO=@APPLYDOCNO AND RECIPECONTENT=@RECIPECONTENT";

                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@APPLYDOCNO", Applydocno);
                param.Add("@RECIPECONTENT", Recipecontent);
                this.data.ExecuteDataset(queryString, param, data, "CLINICPHYSICIANRECIPE");
                return data;
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }

        }
        
         

		/// <summary>
		/// 数据查询方法根据主键
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>查询结果数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Matches on CLINICRECIPEID only, so every line number of that recipe is returned.
			try
			{
				// 构造new SQL语句
				SqlStruct SqlSelectString = new SqlStruct();

                string queryString = "";


                // The drug columns come from outer joins to T_CODEX_DETAIL and T_CODEX, so a line
                // without a matching drug is still returned.
                queryString = "SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,"
                + "CLINICPHYSICIANRECIPE.DIAGNOSEID,CLINICPHYSICIANRECIPE.RECIPECONTENT,T_CODEX.LEECHDOMNAME,"
                +"T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,CLINICPHYSICIANRECIPE.CARDID,CLINICPHYSICIANRECIPE.USAGEID,CLINICPHYSICIANRECIPE.REGISTEROFFICEID,"
                +"CLINICPHYSICIANRECIPE.DOSE,CLINICPHYSICIANRECIPE.REGISTERID,CLINICPHYSICIANRECIPE.DOSEUNIT,"
                +"CLINICPHYSICIANRECIPE.DOSECOUNT,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE,"
                +"CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.EXECOFFICEID,CLINICPHYSICIANRECIPE.DOCTORID,"
                +"CLINICPHYSICIANRECIPE.OPERATETIME,CLINICPHYSICIANRECIPE.OPERATORID,"
                +"CLINICPHYSICIANRECIPE.RECIPESTATE,CLINICPHYSICIANRECIPE.RECIPETYPE,"
                +"TOHAVEMEDICINEFREQUENCY,COMPAGESID,COMPAGESMARKER,REQUISITIONSTATE,WARN,ADVICE,CLINICPHYSICIANRECIPE.COORDINATORID,"
                +"APPLYDOCNO,USETYPE"
                + " from CLINICPHYSICIANRECIPE LEFT JOIN T_CODEX_DETAIL ON CLINICPHYSICIANRECIPE.RECIPECONTENT=T_CODEX_DETAIL.LEECHDOMDETAILNO"
                + " LEFT JOIN T_CODEX ON T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO"
                + " WHERE CLINICPHYSICIANRECIPE.CLINICRECIPEID=@CLINICRECIPEID";
                // strKeyValue goes into the parameter as given, so its type is whatever the caller
                // passes.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@CLINICRECIPEID", strKeyValue);

				// The result is filled under the table name CLINICPHYSICIANRECIPE, the same name
				// the insert, update and delete methods read.
				ClinicPhysicianRecipeData ClinicPhysicianRecipeData = new ClinicPhysicianRecipeData();
                this.data.ExecuteDataset(queryString, param, ClinicPhysicianRecipeData, "CLINICPHYSICIANRECIPE");
				return ClinicPhysicianRecipeData;
			}
			catch (Exception error)
			{
				throw new LogonException(error.Message, error);
			}
		}
        
		/// <summary>
        /// 数据查询方法根据主键
        /// </summary>
        /// <param name="KeyValue">KeyValue.Add(strCLINICRECIPEID),KeyValue.Add(strRECIPELISTNUM)</param>
        /// <returns>查询结果数据集</returns>
        public  DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The key list is read by position: index 0 is the recipe ID and index 1 the line
            // number. A list with fewer than two items throws ArgumentOutOfRangeException, which
            // reaches the caller as a LogonException.
            try
            {
                // 构造new SQL语句
                SqlStruct SqlSelectString = new SqlStruct();

                string queryString = "";


                // Same columns and joins as the single-key overload; the two must be changed together.
                queryString = "SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,"
                + "CLINICPHYSICIANRECIPE.DIAGNOSEID,CLINICPHYSICIANRECIPE.RECIPECONTENT,T_CODEX.LEECHDOMNAME,"
                + "T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,CLINICPHYSICIANRECIPE.CARDID,CLINICPHYSICIANRECIPE.USAGEID,CLINICPHYSICIANRECIPE.REGISTEROFFICEID,"
                + "CLINICPHYSICIANRECIPE.DOSE,CLINICPHYSICIANRECIPE.REGISTERID,CLINICPHYSICIANRECIPE.DOSEUNIT,"
                + "CLINICPHYSICIANRECIPE.DOSECOUNT,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE,"
                + "CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.EXECOFFICEID,CLINICPHYSICIANRECIPE.DOCTORID,"
                + "CLINICPHYSICIANRECIPE.OPERATETIME,CLINICPHYSICIANRECIPE.OPERATORID,"
                + "CLINICPHYSICIANRECIPE.RECIPESTATE,CLINICPHYSICIANRECIPE.RECIPETYPE,"
                + "TOHAVEMEDICINEFREQUENCY,COMPAGESID,COMPAGESMARKER,REQUISITIONSTATE,WARN,ADVICE,CLINICPHYSICIANRECIPE.COORDINATORID,"
                + "APPLYDOCNO,USETYPE"
                + " from CLINICPHYSICIANRECIPE LEFT JOIN T_CODEX_DETAIL ON CLINICPHYSICIANRECIPE.RECIPECONTENT=T_CODEX_DETAIL.LEECHDOMDETAILNO"
                + " LEFT JOIN T_CODEX ON T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO"
                + " WHERE CLINICPHYSICIANRECIPE.CLINICRECIPEID=@CLINICRECIPEID AND CLINICPHYSICIANRECIPE.RECIPELISTNUM=@RECIPELISTNUM";
                QueryParameterCollection param = new QueryParameterCollection(2);
                // Both values go in unconverted, so their types must suit the columns they are
                // compared with.
                param.Add("@CLINICRECIPEID", KeyValue[0]);
                param.Add("@RECIPELISTNUM", KeyValue[1]);

                ClinicPhysicianRecipeData ClinicPhysicianRecipeData = new ClinicPhysicianRecipeData();
                this.data.ExecuteDataset(queryString, param, ClinicPhysicianRecipeData, "CLINICPHYSICIANRECIPE");
                return ClinicPhysicianRecipeData;
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


        /// <summary>
        /// 数据检索(医生工作站查询患者处方)
        /// </summary>
        /// <param name="registerId"></param>
        /// <returns></returns>
        public DataSet FindAllRecipe(string registerId)
        {
            string queryString = string.Empty;
            // The DataSet is created before the try but returned only when the query succeeds. On
            // failure the caller gets the exception instead.
            DataSet ds = new DataSet();
            try
            {
                // The joins are written in the WHERE clause, so they are inner joins: a line is
                // returned only when it has a matching office, usage and drug detail. The subquery
                // renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to LEECHDOMNAME. As a
                // result, RECIPECONTENT is matched against the detail number, and the output
                // column RECIPECONTENT carries that detail's trade name instead of the stored
                // code. Only the two RECIPETYPE literals at the end pass the filter.
                queryString =
                    "SELECT A.RECIPETYPE,C.LEECHDOMNAME AS RECIPECONTENT,C.SPECS,A.DOSEUNIT,B.OFFICE,"
                    +"A.UNITPRICE,A.AMOUNT,A.TOTALMONEY,D.MEDUSAGE,A.TOHAVEMEDICINEFREQUENCY,A.DOSE,A.DOSEUNIT,A.ADVICE,A.USETYPE "
                    + "FROM CLINICPHYSICIANRECIPE A,T_OFFICE B,C_MEDUSAGE D,"
                    + "( select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, "
                    +"RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, "
                    + "LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, "
                    +"RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, "
                    +"WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    +" BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO "
                    +" FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) C "
                    +" WHERE A.EXECOFFICEID=B.OfficeID AND A.RECIPECONTENT=C.LEECHDOMNO AND A.USAGEID=D.USAGEID "
                    +"AND A.REGISTERID = :REGISTERID and (A.RECIPETYPE='药品费' OR A.RECIPETYPE='中草药')";
                // This query uses the :REGISTERID placeholder form instead of @, and the
                // collection key is written the same way.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":REGISTERID", registerId);
                // No table name is passed here, unlike the typed lookups, and the plain DataSet is
                // returned as filled.
                this.data.ExecuteDataset(queryString, param, ds);
                return ds;
            }
            catch (Exception error)
            {

                // Failures are wrapped the same way as in the write methods.
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// Lists the distinct pairs of recipe ID and type for one registration, leaving out lines
        /// whose RECIPESTATE is 2.
        /// </summary>
        public DataSet FindRecipeIdByRegisterId(string registerId)
        {
            string queryString = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                // DISTINCT applies to the pair, so a recipe ID with lines of two types appears
                // twice. Lines whose RECIPESTATE is NULL fail <> 2 and are left out as well.
                // Results come in ascending CLINICRECIPEID order.
                queryString = "SELECT DISTINCT CLINICRECIPEID,RECIPETYPE FROM CLINICPHYSICIANRECIPE WHERE REGISTERID = :REGISTERID AND RECIPESTATE <> 2 ORDER BY CLINICRECIPEID ASC";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":REGISTERID", registerId);
                this.data.ExecuteDataset(queryString, param, ds);
                return ds;
            }
            catch (Exception error)
            {
                // Any query or parameter error reaches the caller as a LogonException with the
                // original as its inner exception.
                throw new LogonException(error.Message, error);
            }
        }
		#endregion
    }
}
