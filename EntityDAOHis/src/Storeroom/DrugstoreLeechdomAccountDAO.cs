/*
 * Reads and writes the T_DRUGSTORELEECHDOMACCOUNT reconciliation ledger through an injected
 * IDataAccess, and sets settlement flags on related stock tables. insertEntity and deleteEntity
 * act on every row of the named DataSet table, while updateEntity replays only pending changes,
 * choosing the statement by row state. The ledger queries return either the latest row for a
 * drugstore or the opening-balance row keyed by SUMMARY and DRUGSTOREID. The SumMark methods flip
 * a 0 flag to 1 on records up to a cut-off date and return how many rows changed, so repeating a
 * call with the same arguments touches nothing new. Every failure is rethrown as LogonException,
 * with the original exception kept as the inner one.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Storeroom;
namespace EntityDAO.His.Storeroom
{
	//药房药库对账
	public class DrugstoreLeechdomAccountDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every method; no method here opens, closes or begins a transaction on it, so
		/// connection and transaction scope belong to whoever supplies it.
		/// </summary>
		private IDataAccess data;
		//构造函数
		public DrugstoreLeechdomAccountDAO(){}
		//构造函数
		public DrugstoreLeechdomAccountDAO(IDataAccess data)
		{ 
			// Every method calls through data, so instances must come from this overload; the
			// parameterless constructor leaves the field null.
			this.data=data;
		}
		#region 插入 ,修改 ,删除,根据主键查找
		// 实体添加数据
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is built once and reused for every row; each ParamField pairs a
				// command parameter with the DataRow column that supplies its value.
				SqlStruct strucSQL=new SqlStruct();
				strucSQL.SqlString="INSERT INTO T_DRUGSTORELEECHDOMACCOUNT (ACCOUNTID,VOUCHERNO,SUPPLIERSID,DRUGETYPE,DRUGSTOREID,STARTTIME,ENDTIME,SUMMARY,BORROWMONEY,LEADMONEY,BORROWING,BALANCEMONEY,OPERATEDYEAR,PAYMENTDATE,OPERATORID) values (@ACCOUNTID,@VOUCHERNO,@SUPPLIERSID,@DRUGETYPE,@DRUGSTOREID,@STARTTIME,@ENDTIME,@SUMMARY,@BORROWMONEY,@LEADMONEY,@BORROWING,@BALANCEMONEY,@OPERATEDYEAR,@PAYMENTDATE,@OPERATORID)";
					
				// Parameter names match column names one to one, so adding a column means adding
				// it both to the statement text and to this array.
				strucSQL.ParamFields=new ParamField[] {
					new ParamField("@ACCOUNTID","ACCOUNTID"),
					new ParamField("@VOUCHERNO","VOUCHERNO"),
					new ParamField("@SUPPLIERSID","SUPPLIERSID"),
					new ParamField("@DRUGETYPE","DRUGETYPE"),
					new ParamField("@DRUGSTOREID","DRUGSTOREID"),
					new ParamField("@STARTTIME","STARTTIME"),
					new ParamField("@ENDTIME","ENDTIME"),
					new ParamField("@SUMMARY","SUMMARY"),
					new ParamField("@BORROWMONEY","BORROWMONEY"),
					new ParamField("@LEADMONEY","LEADMONEY"),
					new ParamField("@BORROWING","BORROWING"),
					new ParamField("@BALANCEMONEY","BALANCEMONEY"),
					new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
					new ParamField("@PAYMENTDATE","PAYMENTDATE"),
					new ParamField("@OPERATORID","OPERATORID")};

				// Every row is inserted whatever its RowState, including unchanged ones. No
				// transaction is started here, so rows executed before a failing row stay written
				// unless the caller's transaction undoes them.
				foreach(DataRow dr in entityData.Tables["T_DRUGSTORELEECHDOMACCOUNT"].Rows)
				{
					data.ExecuteNonQuery (dr,strucSQL);  
				}
			}
			catch(Exception e)
			{
				// The message and inner exception carry the original cause; callers see
				// LogonException for any database or column-mapping error.
				throw new LogonException(e.Message,e);
			}
		}

		// 实体更新数据
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct strucSQL=new SqlStruct();
				// GetChanges yields a copy holding only Added, Deleted and Modified rows, so
				// unchanged rows are never sent, and state changes made on the copy do not reach
				// entityData.
				foreach(DataRow dr in entityData.GetChanges().Tables["T_DRUGSTORELEECHDOMACCOUNT"].Rows)
				{
					// Each case overwrites both SqlString and ParamFields on the shared SqlStruct
					// before executing, so a row never runs with the previous row's command.
					switch (dr.RowState)
					{
						case DataRowState.Added:
							strucSQL.SqlString="INSERT INTO T_DRUGSTORELEECHDOMACCOUNT (ACCOUNTID,VOUCHERNO,SUPPLIERSID,DRUGETYPE,DRUGSTOREID,STARTTIME,ENDTIME,SUMMARY,BORROWMONEY,LEADMONEY,BORROWING,BALANCEMONEY,OPERATEDYEAR,PAYMENTDATE,OPERATORID) values (@ACCOUNTID,@VOUCHERNO,@SUPPLIERSID,@DRUGETYPE,@DRUGSTOREID,@STARTTIME,@ENDTIME,@SUMMARY,@BORROWMONEY,@LEADMONEY,@BORROWING,@BALANCEMONEY,@OPERATEDYEAR,@PAYMENTDATE,@OPERATORID)";
							
							strucSQL.ParamFields=new ParamField[] {
															   new ParamField("@ACCOUNTID","ACCOUNTID"),
															   new ParamField("@VOUCHERNO","VOUCHERNO"),
															   new ParamField("@SUPPLIERSID","SUPPLIERSID"),
															   new ParamField("@DRUGETYPE","DRUGETYPE"),
															   new ParamField("@DRUGSTOREID","DRUGSTOREID"),
															   new ParamField("@STARTTIME","STARTTIME"),
															   new ParamField("@ENDTIME","ENDTIME"),
															   new ParamField("@SUMMARY","SUMMARY"),
															   new ParamField("@BORROWMONEY","BORROWMONEY"),
															   new ParamField("@LEADMONEY","LEADMONEY"),
															   new ParamField("@BORROWING","BORROWING"),
															   new ParamField("@BALANCEMONEY","BALANCEMONEY"),
															   new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
															   new ParamField("@PAYMENTDATE","PAYMENTDATE"),
															   new ParamField("@OPERATORID","OPERATORID")};
							data.ExecuteNonQuery (dr,strucSQL); 									
							break;
						case DataRowState.Deleted:
							// Deletes by key only; the other columns play no part.
							strucSQL.SqlString="DELETE\tFROM T_DRUGSTORELEECHDOMACCOUNT WHERE ACCOUNTID=@ACCOUNTID";
	
							strucSQL.ParamFields=new ParamField[] {
															   new ParamField("@ACCOUNTID","ACCOUNTID")};
							// A deleted row's values cannot be read, so this row in the copy is
							// first restored to its original values, which lets ACCOUNTID be
							// bound; entityData itself is not touched.
							dr.RejectChanges();
							data.ExecuteNonQuery (dr,strucSQL);  
							break;
						case DataRowState.Modified:
							// ACCOUNTID appears only in the WHERE clause, so the key column itself
							// is never rewritten by an update.
							strucSQL.SqlString="UPDATE T_DRUGSTORELEECHDOMACCOUNT SET VOUCHERNO=@VOUCHERNO,SUPPLIERSID=@SUPPLIERSID,DRUGETYPE=@DRUGETYPE,DRUGSTOREID=@DRUGSTOREID,STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,SUMMARY=@SUMMARY,BORROWMONEY=@BORROWMONEY,LEADMONEY=@LEADMONEY,BORROWING=@BORROWING,BALANCEMONEY=@BALANCEMONEY,OPERATEDYEAR=@OPERATEDYEAR,PAYMENTDATE=@PAYMENTDATE,OPERATORID=@OPERATORID WHERE ACCOUNTID=@ACCOUNTID";
							 
							strucSQL.ParamFields=new ParamField[] {  
															   new ParamField("@VOUCHERNO","VOUCHERNO"),
															   new ParamField("@SUPPLIERSID","SUPPLIERSID"),
															   new ParamField("@DRUGETYPE","DRUGETYPE"),
															   new ParamField("@DRUGSTOREID","DRUGSTOREID"),
															   new ParamField("@STARTTIME","STARTTIME"),
															   new ParamField("@ENDTIME","ENDTIME"),
															   new ParamField("@SUMMARY","SUMMARY"),
															   new ParamField("@BORROWMONEY","BORROWMONEY"),
															   new ParamField("@LEADMONEY","LEADMONEY"),
															   new ParamField("@BORROWING","BORROWING"),
															   new ParamField("@BALANCEMONEY","BALANCEMONEY"),
															   new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
															   new ParamField("@PAYMENTDATE","PAYMENTDATE"),
															   new ParamField("@OPERATORID","OPERATORID"),
															   new ParamField("@ACCOUNTID","ACCOUNTID")};
							data.ExecuteNonQuery (dr,strucSQL); 									
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		// 实体删除多条数据
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct strucSQL=new SqlStruct();
					// Deletes by ACCOUNTID for each row in the table regardless of RowState; a key
					// with no matching record deletes nothing and raises no error.
					strucSQL.SqlString="DELETE FROM T_DRUGSTORELEECHDOMACCOUNT WHERE ACCOUNTID=@ACCOUNTID";

					strucSQL.ParamFields=new ParamField[] {new ParamField("@ACCOUNTID","ACCOUNTID")};	
					foreach (DataRow drow in entityData.Tables["T_DRUGSTORELEECHDOMACCOUNT"].Rows) 
					{
					
						data.ExecuteNonQuery (drow,strucSQL);
					}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		// 根据主键查找单条数据
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct strucSQL=new SqlStruct();
				string sqlStr="";
				QueryParameterCollection paramList;
				DrugstoreLeechdomAccountData entityData=new DrugstoreLeechdomAccountData();				
				// Selects all fifteen columns for one ACCOUNTID into a new typed
				// DrugstoreLeechdomAccountData, using the same table name that insertEntity,
				// updateEntity and deleteEntity read.
				sqlStr="SELECT T_DRUGSTORELEECHDOMACCOUNT.ACCOUNTID,T_DRUGSTORELEECHDOMACCOUNT.VOUCHERNO,T_DRUGSTORELEECHDOMACCOUNT.SUPPLIERSID,T_DRUGSTORELEECHDOMACCOUNT.DRUGETYPE,T_DRUGSTORELEECHDOMACCOUNT.DRUGSTOREID,T_DRUGSTORELEECHDOMACCOUNT.STARTTIME,T_DRUGSTORELEECHDOMACCOUNT.ENDTIME,T_DRUGSTORELEECHDOMACCOUNT.SUMMARY,T_DRUGSTORELEECHDOMACCOUNT.BORROWMONEY,T_DRUGSTORELEECHDOMACCOUNT.LEADMONEY,T_DRUGSTORELEECHDOMACCOUNT.BORROWING,T_DRUGSTORELEECHDOMACCOUNT.BALANCEMONEY,T_DRUGSTORELEECHDOMACCOUNT.OPERATEDYEAR,T_DRUGSTORELEECHDOMACCOUNT.PAYMENTDATE,T_DRUGSTORELEECHDOMACCOUNT.OPERATORID from T_DRUGSTORELEECHDOMACCOUNT WHERE ACCOUNTID=@ACCOUNTID";
				paramList=new QueryParameterCollection(1);
				// strKeyValue is bound as given, with no type conversion here.
				paramList.Add("@ACCOUNTID",strKeyValue);
				data.ExecuteDataset(sqlStr,paramList,entityData,"T_DRUGSTORELEECHDOMACCOUNT");
				// A missing key is not treated as an error; the DataSet is returned without a row
				// for it.
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		// 根据主键查找单条数据
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct strucSQL=new SqlStruct();
				string sqlStr="";
				QueryParameterCollection paramList;
				DrugstoreLeechdomAccountData entityData=new DrugstoreLeechdomAccountData();				
				sqlStr="SELECT T_DRUGSTORELEECHDOMACCOUNT.ACCOUNTID,T_DRUGSTORELEECHDOMACCOUNT.VOUCHERNO,T_DRUGSTORELEECHDOMACCOUNT.SUPPLIERSID,T_DRUGSTORELEECHDOMACCOUNT.DRUGETYPE,T_DRUGSTORELEECHDOMACCOUNT.DRUGSTOREID,T_DRUGSTORELEECHDOMACCOUNT.STARTTIME,T_DRUGSTORELEECHDOMACCOUNT.ENDTIME,T_DRUGSTORELEECHDOMACCOUNT.SUMMARY,T_DRUGSTORELEECHDOMACCOUNT.BORROWMONEY,T_DRUGSTORELEECHDOMACCOUNT.LEADMONEY,T_DRUGSTORELEECHDOMACCOUNT.BORROWING,T_DRUGSTORELEECHDOMACCOUNT.BALANCEMONEY,T_DRUGSTORELEECHDOMACCOUNT.OPERATEDYEAR,T_DRUGSTORELEECHDOMACCOUNT.PAYMENTDATE,T_DRUGSTORELEECHDOMACCOUNT.OPERATORID from T_DRUGSTORELEECHDOMACCOUNT WHERE ACCOUNTID=@ACCOUNTID";
				paramList=new QueryParameterCollection(1);
				// Only the first element is used as the key; an empty list throws
				// ArgumentOutOfRangeException, which surfaces as LogonException.
				paramList.Add("@ACCOUNTID",KeyValue[0]);
				data.ExecuteDataset(sqlStr,paramList,entityData,"T_DRUGSTORELEECHDOMACCOUNT");
				return entityData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}
		#endregion

		#region 根据条件查找
        /// <summary>
        /// Returns the one row with the highest ACCOUNTID, in database sort order, for a single
        /// drugstore. When the drugstore has no ledger rows, no row is returned. FETCH FIRST limits
        /// the result to that one row.
        /// </summary>
        public DataSet GetLastMoneyX(string drugstoreId)
        {
            try
            {
                string sqlStr = string.Empty;
                QueryParameterCollection paramList = new QueryParameterCollection(1);
                DrugstoreLeechdomAccountData entityData = new DrugstoreLeechdomAccountData();
                // This statement and those below bind colon-prefixed parameters, unlike the
                // @-prefixed entity statements above.
                sqlStr = "SELECT * FROM T_DRUGSTORELEECHDOMACCOUNT WHERE DRUGSTOREID = :DRUGSTOREID  " +
                "ORDER BY ACCOUNTID DESC FETCH FIRST 1 ROWS ONLY";
                paramList.Add(":DRUGSTOREID", drugstoreId);
                data.ExecuteDataset(sqlStr, paramList, entityData, "T_DRUGSTORELEECHDOMACCOUNT");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 判断是否期初金额
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="pharmacyid"></param>
        /// <returns></returns>
        public bool ExistFirstSum(string summary, string pharmacyid)
        {
            try
            {
                string sql = "";
                sql = "select BALANCEMONEY from T_DRUGSTORELEECHDOMACCOUNT " +
                "where SUMMARY=:SUMMARY" +
                " and DRUGSTOREID=:DRUGSTOREID";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(2);
                paramterCollection.Add(":SUMMARY", summary);
                paramterCollection.Add(":DRUGSTOREID", pharmacyid);
                // Only presence matters: the BALANCEMONEY value that is read is discarded, and
                // true is returned whenever the scalar is not null.
                if (data.ExecuteScalar(sql, paramterCollection) != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 修改期初余额
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="pharmacyid"></param>
        /// <param name="money"></param>
        public void UpdateFirstSum(string summary, string pharmacyid, decimal money)
        {
            try
            {
                string strSql = "";
                // Sets BALANCEMONEY on every row matching both SUMMARY and DRUGSTOREID. With no
                // match, nothing is written and no row is added, so ExistFirstSum tells whether
                // there is a row to update.
                strSql = "UPDATE T_DRUGSTORELEECHDOMACCOUNT SET BALANCEMONEY=:BALANCEMONEY " +
                    "where SUMMARY=:SUMMARY" +
                    " and DRUGSTOREID=:DRUGSTOREID";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                paramterCollection.Add(":BALANCEMONEY", money);
                paramterCollection.Add(":SUMMARY", summary);
                paramterCollection.Add(":DRUGSTOREID", pharmacyid);
                data.ExecuteNonQuery(strSql, paramterCollection);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		#region 通过外加工出库科室更新出库单付款标志位
		/// <summary>
		/// Marks outbound records from outOfficeid as settled, turning SUMMARK from 0 to 1 up to
		/// endDate, and returns how many rows changed. outStorageMode sets the scope. The value 各科室
		/// covers every receiving office that is not a 药库, 药房 or 二级库, and the statement does not
		/// use pharmacyid. Any other value restricts the update to receiving unit pharmacyid with
		/// exactly that OUTSTORAGEMODE.
		/// </summary>
		public int UpdateOutStoreroomSumMark(string outOfficeid,string pharmacyid,string endDate,string outStorageMode)
		{
			try
			{
				string strSql="";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(4);
                if (outStorageMode == "各科室")//如果出库方式为各科室药剂科，则为汇总和医院汇总报表
                {
                    strSql = "UPDATE T_OUT_STOREROOM SET SUMMARK=1 " +
                        "WHERE SUMMARK=0 " +
                        "AND OUTUNITID=:OUTUNITID" +
                        " AND AUDITINGTIME <= :AUDITINGTIME" +
                        " AND ACCEPTUNITID IN (SELECT OFFICEID FROM T_OFFICE WHERE OFFICETYPE<>'药库' AND OFFICETYPE<>'药房' AND OFFICETYPE<>'二级库')";
                }
                else
                {
                    strSql = "UPDATE T_OUT_STOREROOM SET SUMMARK=1 " +
                        "WHERE SUMMARK=0 " +
                        "AND OUTUNITID=:OUTUNITID" +
                        " and ACCEPTUNITID=:ACCEPTUNITID" +
                        " AND AUDITINGTIME <= :AUDITINGTIME" +
                        " AND OUTSTORAGEMODE = :OUTSTORAGEMODE ";
                }
                paramterCollection.Add(":OUTUNITID", outOfficeid);
                paramterCollection.Add(":ACCEPTUNITID", pharmacyid);
                paramterCollection.Add(":AUDITINGTIME", endDate);
                paramterCollection.Add(":OUTSTORAGEMODE", outStorageMode);
                // Example: three unmarked matching records give 3, and calling again with the same
                // arguments gives 0, since SUMMARK=0 now excludes them.
                int intReturn = data.ExecuteNonQuery(strSql,paramterCollection);
				return intReturn;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region 根据科室更新领药单据付款标志
        /// <summary>
        /// Uses the same pattern for withdrawal documents of WITHDRAWUNITID audited at or before
        /// endDate. A DEPARTMENTID of 各科室 selects every department outside the 药房, 药库 and 二级库
        /// offices; any other value selects only that department.
        /// </summary>
        public int UpdateT_WITHDRAW_LEECHDOM_SumMark(string DEPARTMENTID, string WITHDRAWUNITID, string endDate)
		{
            try
            {
                string strSql = "";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                if (DEPARTMENTID == "各科室")//如果出库方式为各科室药剂科，则为汇总和医院汇总报表
                {
                    strSql = "UPDATE T_WITHDRAW_LEECHDOM SET SUMMARK=1 " +
                        "WHERE SUMMARK=0 " +
                        "AND DEPARTMENTID NOT IN(SELECT OFFICEID FROM T_OFFICE WHERE OFFICETYPE='药房' OR OFFICETYPE='药库' OR OFFICETYPE='二级库')" +
                        " AND WITHDRAWUNITID=:WITHDRAWUNITID" +
                        " AND AUDITINGTIME <= :AUDITINGTIME ";
                }
                else
                {
                    strSql = "UPDATE T_WITHDRAW_LEECHDOM SET SUMMARK=1 " +
                        "WHERE SUMMARK=0 " +
                        "AND DEPARTMENTID=:DEPARTMENTID" +
                        " and WITHDRAWUNITID=:WITHDRAWUNITID" +
                        " AND AUDITINGTIME <= :AUDITINGTIME  " ;
                }
                paramterCollection.Add(":DEPARTMENTID", DEPARTMENTID);
                paramterCollection.Add(":WITHDRAWUNITID", WITHDRAWUNITID);
                paramterCollection.Add(":AUDITINGTIME", endDate);
                // Returns the number of documents flagged by this call, not the total already
                // settled.
                int intReturn = data.ExecuteNonQuery(strSql, paramterCollection);
                return intReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region 通过采购/自制出库科室及入账日期 更新T_IN_STOREROOM入库账本信息
		/// <summary>
		/// Marks inbound records for one storeroom and stock unit. A null endDate drops the date
		/// condition, so every unmarked record of that pair is flagged; otherwise only records
		/// audited at or before endDate are flagged.
		/// </summary>
		public int UpdateT_IN_STOREROOM_SumMark(string STOREROOMID,string STOCKUNITID,string endDate)
		{
            try
            {
                string strSql = "";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                // Checks only for null; an empty string takes the dated branch.
                if (endDate == null)
                {
                    strSql = "UPDATE T_IN_STOREROOM SET SUMMARK=1 " +
                        "WHERE SUMMARK=0 " +
                        "AND STOREROOMID=:STOREROOMID" +
                        " and STOCKUNITID=:STOCKUNITID  " ;
                }
                else
                {
                    strSql = "UPDATE T_IN_STOREROOM SET SUMMARK=1 " +
                        "WHERE SUMMARK=0 " +
                        "AND STOREROOMID=:STOREROOMID" +
                        " and STOCKUNITID=:STOCKUNITID" +
                        " AND AUDITINGTIME <= :AUDITINGTIME  " ;
                }
                paramterCollection.Add(":STOREROOMID", STOREROOMID);
                paramterCollection.Add(":STOCKUNITID", STOCKUNITID);
                paramterCollection.Add(":AUDITINGTIME", endDate);
                int intReturn = data.ExecuteNonQuery(strSql, paramterCollection);
                return intReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}


		#region 通过报损制单科室及入账日期 更新T_DISCARD报损账本信息
		/// <summary>
		/// Flags discard records of one department audited up to endDate; only rows whose
		/// DISCARDMARK equals the argument are touched.
		/// </summary>
		public int UpdateT_DISCARD_SumMark(string DISCARDDEPTID,string endDate,string DISCARDMARK)
		{
            try
            {
                string strSql = "";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                strSql = "UPDATE T_DISCARD SET SUMMARK=1 " +
                    "WHERE SUMMARK=0 " +
                    "AND DISCARDDEPTID=:DISCARDDEPTID" +
                    " and DISCARDMARK=:DISCARDMARK" +
                    " AND AUDITINGTIME <= :AUDITINGTIME  " ;
                paramterCollection.Add(":DISCARDDEPTID", DISCARDDEPTID);
                paramterCollection.Add(":DISCARDMARK", DISCARDMARK);
                paramterCollection.Add(":AUDITINGTIME", endDate);
                int intReturn = data.ExecuteNonQuery(strSql, paramterCollection);
                return intReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#region 更新住院盘点库存付款标志
		/// <summary>
		/// Filters on INVENTORYDATE rather than AUDITINGTIME; otherwise it does the same 0-to-1
		/// flagging for one inventory department.
		/// </summary>
		public int UpdateT_DEPT_INVENTORY_SumMark(string INVENTORYDEPTID,string endDate)
		{
            try
            {
                string strSql = "";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                strSql = "UPDATE T_DEPT_INVENTORY SET SUMMARK=1 " +
                    "WHERE SUMMARK=0 " +
                    "AND INVENTORYDEPTID=:INVENTORYDEPTID" +
                    " AND INVENTORYDATE <= :INVENTORYDATE  " ;
                paramterCollection.Add(":INVENTORYDEPTID", INVENTORYDEPTID);
                paramterCollection.Add(":INVENTORYDATE", endDate);
                int intReturn = data.ExecuteNonQuery(strSql, paramterCollection);
                return intReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion
		#region 通过科室调价出库科室及入账日期 更新T_MOVE_LEECHDOM库存付款标志
		/// <summary>
		/// Move records carry two flags, INSUMMARK and OUTSUMMARK, so the same move between
		/// ORIGINALDEPTID and EXISTINGDEPTID can be settled separately for each side. This method
		/// sets INSUMMARK.
		/// </summary>
		public int UpdateT_MOVE_LEECHDOM_InSumMark(string ORIGINALDEPTID,string EXISTINGDEPTID,string endDate)
		{
            try
            {
                string strSql = "";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                strSql = "UPDATE T_MOVE_LEECHDOM SET INSUMMARK=1 " +
                    "WHERE INSUMMARK=0 " +
                    "AND ORIGINALDEPTID = :ORIGINALDEPTID" +
                    " AND EXISTINGDEPTID=:EXISTINGDEPTID" +
                    " AND AUDITINGTIME <= :AUDITINGTIME  " ;
                paramterCollection.Add(":ORIGINALDEPTID", ORIGINALDEPTID);
                paramterCollection.Add(":EXISTINGDEPTID", EXISTINGDEPTID);
                paramterCollection.Add(":AUDITINGTIME", endDate);
                int intReturn = data.ExecuteNonQuery(strSql, paramterCollection);
                return intReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

		/// <summary>
		/// Sets OUTSUMMARK for the same department pair and date cut-off and leaves INSUMMARK
		/// untouched, so the two methods are independent and can run in either order.
		/// </summary>
		public int UpdateT_MOVE_LEECHDOM_OutSumMark(string ORIGINALDEPTID,string EXISTINGDEPTID,string endDate)
		{
            try
            {
                string strSql = "";
                QueryParameterCollection paramterCollection = new QueryParameterCollection(3);
                strSql = "UPDATE T_MOVE_LEECHDOM SET OUTSUMMARK = 1 " +
                    "WHERE OUTSUMMARK = 0 " +
                    "AND ORIGINALDEPTID = :ORIGINALDEPTID" +
                    " AND EXISTINGDEPTID=:EXISTINGDEPTID" +
                    " AND AUDITINGTIME <= :AUDITINGTIME  " ;
                paramterCollection.Add(":ORIGINALDEPTID", ORIGINALDEPTID);
                paramterCollection.Add(":EXISTINGDEPTID", EXISTINGDEPTID);
                paramterCollection.Add(":AUDITINGTIME", endDate);
                int intReturn = data.ExecuteNonQuery(strSql, paramterCollection);
                return intReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
		#endregion

		#endregion
		#endregion
	}
}
