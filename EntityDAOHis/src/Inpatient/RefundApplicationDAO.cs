/*
 * Stores and looks up refund application records in H_REFUNDAPPLICATION_RECORD through an
 * IDataAccess object, and runs joined queries that pull the inpatient charge details and drug
 * dispensing rows those records point at. The IEntityDAO members turn DataSet rows into
 * parameterised INSERT, UPDATE and DELETE statements and throw when a statement changes no row.
 * The other methods each build one SQL string, bind parameters and fill a new DataSet, or run a
 * single UPDATE. The data field is the only state, and only the constructor sets it. Application
 * records link to charge and drug rows through INHOSID, CURRENTINHOSMARK and DETAILACCOUNTID, and
 * many queries keep only records with APPLICATIONMARK 0.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// HIS2.0家庭病床住院退费DAO
	/// </summary>
	public class RefundApplicationDAO:IEntityDAO
	{
		/// <summary>
		/// Data-access object that every query and update in this class goes through. Only the
		/// one-argument constructor assigns it, so an instance built with the parameterless
		/// constructor has it unset.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// 构造方法
		/// </summary>
		public RefundApplicationDAO()
		{
		}
		/// <summary>
		/// Takes the data-access object that all later calls use; the instance holds on to it and
		/// does not create its own.
		/// </summary>
		public RefundApplicationDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region IEntityDAO 成员

	
		/// <summary>
		/// Inserts every row of the H_REFUNDAPPLICATION_RECORD table in the given DataSet, whatever
		/// each row's RowState is, one statement per row.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The SqlStruct pairs the statement text with a list of placeholder-to-column
				// bindings, and the same struct is reused for every row in the loop.
				SqlStruct sqlstruct=new SqlStruct();//存放Sql语句的结构
				// Writes ten columns. APPLICATIONCANCELID and APPLICATIONCANCELTIME, which the
				// Modified branch of updateEntity sets, are not part of this insert.
				sqlstruct.SqlString="INSERT INTO H_REFUNDAPPLICATION_RECORD "
					+ "(APPLICATIONID,APPLICATIONDETAILID,INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,CANCELMARK,APPLICANTID,APPLICATIONTIME,REFUNDTIME,APPLICATIONMARK) "
					+ "values (@APPLICATIONID,@APPLICATIONDETAILID,@INHOSID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@CANCELMARK,@APPLICANTID,@APPLICATIONTIME,@REFUNDTIME,@APPLICATIONMARK)";
							// Each ParamField pairs an SQL placeholder with the DataRow column
							// whose value fills it. ExecuteNonQuery(row, sqlstruct) reads those
							// columns from the row it is given.
							sqlstruct.ParamFields=new ParamField[]{
								new ParamField("@APPLICATIONID","APPLICATIONID"),
								new ParamField("@APPLICATIONDETAILID","APPLICATIONDETAILID"),
								new ParamField("@INHOSID","INHOSID"),
								new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
								new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
								new ParamField("@CANCELMARK","CANCELMARK"),
							  new ParamField("@APPLICANTID","APPLICANTID"),
								new ParamField("@APPLICATIONTIME","APPLICATIONTIME"),
								new ParamField("@REFUNDTIME","REFUNDTIME"),
								new ParamField("@APPLICATIONMARK","APPLICATIONMARK"),

							};

					int RowEffect;
				// The table is looked up by name, so the caller's DataSet must contain a table
				// named exactly H_REFUNDAPPLICATION_RECORD.
				foreach(DataRow myRow in entityData.Tables["H_REFUNDAPPLICATION_RECORD"].Rows)
				{
					// The return value is the number of database rows the statement affected.
					RowEffect=data.ExecuteNonQuery(myRow,sqlstruct);//开始更新
							// Zero affected rows is treated as a failed insert. The throw stops
							// the loop, and this method does not itself undo rows it inserted
							// earlier in the loop.
							if(RowEffect==0)//查看更新是否成功
							{
								throw new LogonException("新增没有成功");
							}
					
				}



			}
			catch(Exception e) 
			{
				// Any exception, including the LogonException thrown inside the loop, is wrapped
				// again. Callers always get a LogonException with the same message and the
				// original as its inner exception.
				throw new LogonException(e.Message,e);
			}

		}


		/// <summary>
		/// Writes back only the pending changes in the DataSet. Each changed row is sent as an
		/// INSERT, DELETE or UPDATE according to its RowState.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves every row. Each case sets both SqlString and ParamFields
				// before executing, so nothing left over from the previous row's case is used.
				SqlStruct sqlstruct=new SqlStruct();//存放Sql语句的结构

				// Holds the affected-row count of the statement just run. Each branch checks it
				// against zero before moving to the next changed row.
				int RowEffect;
				// GetChanges returns a new DataSet holding only the Added, Deleted and Modified
				// rows. The loop therefore acts on that copy, and the caller's DataSet keeps its
				// own row states.
				foreach(DataRow RowChanged in entityData.GetChanges().Tables["H_REFUNDAPPLICATION_RECORD"].Rows)
				{
					//识别此行是新增的还是删除的还是修改过的
					switch (RowChanged.RowState)
					{
						// Added rows get the same ten-column INSERT and bindings that insertEntity
						// uses.
						case DataRowState.Added:
							//新增时候所使用的Sql语句
							sqlstruct.SqlString="INSERT INTO H_REFUNDAPPLICATION_RECORD "
								+ "(APPLICATIONID,APPLICATIONDETAILID,INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,CANCELMARK,APPLICANTID,APPLICATIONTIME,REFUNDTIME,APPLICATIONMARK) "
                   + "values (@APPLICATIONID,@APPLICATIONDETAILID,@INHOSID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@CANCELMARK,@APPLICANTID,@APPLICATIONTIME,@REFUNDTIME,@APPLICATIONMARK)";
										sqlstruct.ParamFields=new ParamField[]{
											new ParamField("@APPLICATIONID","APPLICATIONID"),
											new ParamField("@APPLICATIONDETAILID","APPLICATIONDETAILID"),
											new ParamField("@INHOSID","INHOSID"),
											new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
											new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
											new ParamField("@CANCELMARK","CANCELMARK"),
											new ParamField("@APPLICANTID","APPLICANTID"),
											new ParamField("@APPLICATIONTIME","APPLICATIONTIME"),
											new ParamField("@REFUNDTIME","REFUNDTIME"),
											new ParamField("@APPLICATIONMARK","APPLICATIONMARK"),

										};
													// The row's current values fill the placeholders. A
													// result of zero aborts the remaining changes with a
													// LogonException.
													RowEffect=data.ExecuteNonQuery(RowChanged,sqlstruct);//开始更新
													if(RowEffect==0)//查看更新是否成功
													{
														throw new LogonException("新增没有成功");
													}
									break;
					// Deleted rows are removed by the composite key APPLICATIONID plus
					// APPLICATIONDETAILID.
					case DataRowState.Deleted:
													//删除时候所使用的Sql语句
										sqlstruct.SqlString="DELETE H_REFUNDAPPLICATION_RECORD WHERE APPLICATIONID=@APPLICATIONID AND APPLICATIONDETAILID=@APPLICATIONDETAILID";
										sqlstruct.ParamFields=new ParamField[]{
																					new ParamField("@APPLICATIONID","APPLICATIONID"),
																					new ParamField("@APPLICATIONDETAILID","APPLICATIONDETAILID")
																			};
													// A row in Deleted state has no current version, and
													// reading its columns throws. RejectChanges restores
													// the original values so the key columns can be read
													// for the DELETE. The row lives in the GetChanges
													// copy, so reverting it does not touch the caller's
													// DataSet.
													RowChanged.RejectChanges();//把此行的状态恢复成原来的状态
													// The DELETE runs after the revert, so the key
													// values bound here are the row's original,
													// pre-deletion values.
													RowEffect=data.ExecuteNonQuery(RowChanged,sqlstruct);//开始删除
													// Zero affected rows means no record with that key
													// pair existed, and the method throws.
													if(RowEffect==0)//查看删除是否成功
													{
														throw new LogonException("删除没有成功");
													}
									break;

						// Modified rows update every non-key column, including the two cancel
						// columns that the INSERT does not write. The key columns only appear in
						// the WHERE clause, so this branch cannot change a record's key.
						case DataRowState.Modified:
									//修改时候所使用的Sql语句
							sqlstruct.SqlString="UPDATE H_REFUNDAPPLICATION_RECORD SET INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,DETAILACCOUNTID=@DETAILACCOUNTID,CANCELMARK=@CANCELMARK,APPLICANTID=@APPLICANTID,APPLICATIONTIME=@APPLICATIONTIME,REFUNDTIME=@REFUNDTIME,APPLICATIONMARK=@APPLICATIONMARK,APPLICATIONCANCELID=@APPLICATIONCANCELID,APPLICATIONCANCELTIME=@APPLICATIONCANCELTIME WHERE APPLICATIONID=@APPLICATIONID AND APPLICATIONDETAILID=@APPLICATIONDETAILID";
											// The bindings list the SET placeholders first and the
											// two WHERE keys last. All are bound by name, so the
											// order here only has to cover every placeholder in
											// the statement.
											sqlstruct.ParamFields=new ParamField[]{								
																							new ParamField("@INHOSID","INHOSID"),
																							new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
																							new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																							new ParamField("@CANCELMARK","CANCELMARK"),
																							new ParamField("@APPLICANTID","APPLICANTID"),
																							new ParamField("@APPLICATIONTIME","APPLICATIONTIME"),
																							new ParamField("@REFUNDTIME","REFUNDTIME"),
																							new ParamField("@APPLICATIONMARK","APPLICATIONMARK"),
																							new ParamField("@APPLICATIONCANCELID","APPLICATIONCANCELID"),
																							new ParamField("@APPLICATIONCANCELTIME","APPLICATIONCANCELTIME"),
																							new ParamField("@APPLICATIONID","APPLICATIONID"),
																							new ParamField("@APPLICATIONDETAILID","APPLICATIONDETAILID")
																					};
													// Key values come from the row's current version. If
													// a caller edited APPLICATIONID or
													// APPLICATIONDETAILID in the DataSet, the WHERE
													// clause looks for the edited key, not the stored
													// one.
													RowEffect=data.ExecuteNonQuery(RowChanged,sqlstruct);//开始更新
													// Zero affected rows, for example when the key pair
													// no longer exists in the database, raises a
													// LogonException and skips the remaining changes.
													if(RowEffect==0)//查看更新是否成功
													{
														throw new LogonException("更新没有成功");
													}
									break;
					}
				}
			}
			catch(Exception e) 
			{
				// Any failure, including the per-row checks above, reaches the caller as a
				// LogonException that wraps the original exception.
				throw new LogonException(e.Message,e);
			}

		}


		/// <summary>
		/// Deletes one database record for each row in the DataSet's H_REFUNDAPPLICATION_RECORD
		/// table. Each record is matched by APPLICATIONID and APPLICATIONDETAILID read from the
		/// row's current values.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlstruct=new SqlStruct();//存放Sql语句的结构
				// The statement and its two bindings are built once, before the loop, because
				// every row uses the same shape.
				sqlstruct.SqlString="DELETE H_REFUNDAPPLICATION_RECORD WHERE APPLICATIONID=@APPLICATIONID AND APPLICATIONDETAILID=@APPLICATIONDETAILID";
				sqlstruct.ParamFields=new ParamField[]{
															new ParamField("@APPLICATIONID","APPLICATIONID"),
															new ParamField("@APPLICATIONDETAILID","APPLICATIONDETAILID")
													};
				int RowEffect;
				// The loop goes over all rows in the table, not just those marked for deletion, so
				// the caller passes exactly the rows to remove.
				foreach(DataRow RowDeleted in entityData.Tables["H_REFUNDAPPLICATION_RECORD"].Rows)
				{
					RowEffect=data.ExecuteNonQuery(RowDeleted, sqlstruct);//开始删除

					// A row whose key matches nothing affects zero rows and stops the loop with a
					// LogonException. Rows deleted before it are not restored here.
					if(RowEffect==0)//查看删除是否成功
					{
						throw new LogonException("删除没有成功");
					}
				}

			}
			catch(Exception e) 
			{
				// Failures are rethrown as LogonException with the original exception kept as the
				// inner exception.
				throw new LogonException(e.Message,e);
			}

		}


		/// <summary>
		/// Returns every record whose APPLICATIONID equals the given key. One application can hold
		/// several APPLICATIONDETAILID rows, so the result can have more than one row.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

			try
			{
				SqlStruct sqlstruct=new SqlStruct();//存放Sql语句的结构

				string strSQL="";
				QueryParameterCollection pc;
                  
					// The result is the typed RefundApplicationData DataSet rather than a plain
					// DataSet. The fill targets its table named H_REFUNDAPPLICATION_RECORD.
					EntityData.His.Inpatient.RefundApplicationData DataSetFindByPrimaryKey=new EntityData.His.Inpatient.RefundApplicationData();
					// Selects the same ten columns the insert writes. The two cancel columns are
					// not loaded.
					strSQL="SELECT H_REFUNDAPPLICATION_RECORD.APPLICATIONID,H_REFUNDAPPLICATION_RECORD.APPLICATIONDETAILID,H_REFUNDAPPLICATION_RECORD.INHOSID,"
						+"H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK,H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID,H_REFUNDAPPLICATION_RECORD.CANCELMARK,H_REFUNDAPPLICATION_RECORD.APPLICANTID,H_REFUNDAPPLICATION_RECORD.APPLICATIONTIME,H_REFUNDAPPLICATION_RECORD.REFUNDTIME,H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK"
						+" from H_REFUNDAPPLICATION_RECORD WHERE APPLICATIONID=@APPLICATIONID"; 

					pc=new QueryParameterCollection(1);

					// The key object is bound as given. Its type must suit the APPLICATIONID
					// column.
					pc.Add("@APPLICATIONID",strKeyValue);

				// Fills the named table of the typed set. If nothing matches, the table stays
				// empty and is still returned.
				data.ExecuteDataset(strSQL,pc,DataSetFindByPrimaryKey ,"H_REFUNDAPPLICATION_RECORD");

				return DataSetFindByPrimaryKey;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Looks up a single record by its full composite key. KeyValue[0] must hold APPLICATIONID
		/// and KeyValue[1] APPLICATIONDETAILID.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlstruct=new SqlStruct();//存放Sql语句的结构

				string strSQL="";
				QueryParameterCollection pc;
                  
				// A fresh typed DataSet is created per call, so results from separate calls never
				// share rows.
				EntityData.His.Inpatient.RefundApplicationData DataSetFindByPrimaryKey=new EntityData.His.Inpatient.RefundApplicationData();
				strSQL="SELECT H_REFUNDAPPLICATION_RECORD.APPLICATIONID,H_REFUNDAPPLICATION_RECORD.APPLICATIONDETAILID,H_REFUNDAPPLICATION_RECORD.INHOSID,"
					+"H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK,H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID,H_REFUNDAPPLICATION_RECORD.CANCELMARK,H_REFUNDAPPLICATION_RECORD.APPLICANTID,H_REFUNDAPPLICATION_RECORD.APPLICATIONTIME,H_REFUNDAPPLICATION_RECORD.REFUNDTIME,H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK"
					+" from H_REFUNDAPPLICATION_RECORD WHERE APPLICATIONID=@APPLICATIONID AND APPLICATIONDETAILID=@APPLICATIONDETAILID"; 

				// The collection is sized for the two key parameters bound below.
				pc=new QueryParameterCollection(2);

				// An ArrayList with fewer than two elements throws ArgumentOutOfRangeException at
				// these indexers. That exception reaches the caller as a LogonException.
				pc.Add("@APPLICATIONID",KeyValue[0]);
				pc.Add("@APPLICATIONDETAILID",KeyValue[1]);
				// Because both key columns are bound, at most one record is expected in the filled
				// table.
				data.ExecuteDataset(strSQL,pc,DataSetFindByPrimaryKey ,"H_REFUNDAPPLICATION_RECORD");

				return DataSetFindByPrimaryKey;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region HIS家庭病床
		/// <summary>
		/// 判断带退费申请ID是否存在记录
		/// </summary>
		/// <param name="refundApplicationID">带退费申请ID</param>
		/// <returns>True:存在记录，Flase：不存在记录</returns>
		public bool IsHaveRecord(string refundApplicationID)
		{
			try
			{
				bool result;
				string strSQL="";
				QueryParameterCollection pc;
				DataSet ds=new DataSet();
				// Reports whether an application has any record with APPLICATIONMARK 0. Records
				// with any other mark are ignored, so an application whose rows all carry another
				// mark yields false.
				strSQL="SELECT distinct APPLICATIONID from H_REFUNDAPPLICATION_RECORD WHERE APPLICATIONID=@APPLICATIONID AND APPLICATIONMARK=0"; 
				pc=new QueryParameterCollection(1);
				pc.Add("@APPLICATIONID",refundApplicationID);
				data.ExecuteDataset(strSQL,pc,ds ,"H_REFUNDAPPLICATION_RECORD");
				// Only the row count matters. One or more rows gives true, none gives false.
				if(ds.Tables["H_REFUNDAPPLICATION_RECORD"].Rows.Count==0)
				{
					result=false;
				}
				else
				{
					result=true;
				}
				return result;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		
		}

		/// <summary>
		/// 根据退费申请单号查询H_INHOSCHARGE_DETAIL，获取数据
		/// </summary>
		/// <param name="refundApplicationID">退费申请号</param>
		/// <returns>H_INHOSCHARGE_DETAIL表的数据集</returns>
		public DataSet GetInHosChargeInfo(string refundApplicationID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection pc=new QueryParameterCollection(1);
				DataSet ds=new DataSet();

								// Joins the application's records to their charge detail rows on
								// INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID and CANCELMARK. It
								// adds the item name and unit from D_SUMMARY_INFO and the
								// executing office name from T_OFFICE. MIDACCOUNTMARK is a
								// constant 0 column added to every result row.
								strSQL=" SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE " 
								+ " FROM H_INHOSCHARGE_DETAIL,H_REFUNDAPPLICATION_RECORD,D_SUMMARY_INFO,T_OFFICE "										 
								+ " WHERE H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
								+ " AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK"
								+ " AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID"
								+ " AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
								+ " AND H_INHOSCHARGE_DETAIL.EXECOFFICEID=T_OFFICE.OFFICEID "
								+ " AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 "
								+ " AND H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
								+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
								+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0";
				// The same application ID is compared against
				// H_REFUNDAPPLICATION_RECORD.APPLICATIONID in the join, so only that application's
				// linked charges come back.
				pc.Add("@APPLICATIONID",refundApplicationID);
				// Results land in a table named H_INHOSCHARGE_DETAIL, even though the row shape
				// includes joined columns.
				data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据退费申请单号查询H_INHOSCHARGE_DETAIL，获取数据
		/// </summary>
		/// <param name="refundApplicationID">退费申请号</param>
		/// <param name="strOperator">操作员id；为空是没有条件，是表头的退费；不为空，是病房的退费</param>		
		/// <param name="OperatorOffice">操作员科室id；为空是没有条件，是表头的退费；不为空，是病房的退费</param>		
		/// <param name="Operation">操作的条件：true：诊疗科目状态为开医嘱时 false：诊疗科目状态为即时验收时"</param>
		/// <param name="YJ">true:非药学部的科目；false：药学部的科目</param>
		/// <returns></returns>
		public DataSet GetInHosChargeInfo(string refundApplicationID,string strOperator,string OperatorOffice,bool Operation,bool YJ)
		{
			try
			{
				// Chooses one of six queries. Operation selects the OCCUROFFICEID rule: false
				// keeps rows where it is null or empty. Then both operator and office null means
				// no operator filter; a non-null strOperator filters on OPERATORID; otherwise
				// OperatorOffice filters an office column. YJ is read only when Operation is false
				// and only strOperator is null.
				DataSet ds=new DataSet();
				string strSQL;
				QueryParameterCollection pc;
				//诊疗科目状态为即时验收操作
				if (!Operation)
				{
					//表头退费
					if(OperatorOffice==null&&strOperator==null)
					{
						strSQL="";
						// With no operator or office given, every linked, uncancelled charge row
						// of the application is returned, except those whose ACCOUNTSTYPE contains
						// the fixed text in the LIKE pattern. T_OPERATOR is joined to supply
						// OPERATORNAME.
						strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
							+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
							+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
							+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
							+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
							+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
							+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
							+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
							+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
							+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
							+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
							+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
							+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
						pc=new QueryParameterCollection(1);
						// This branch binds only the application ID, because its query has no
						// operator or office condition.
						pc.Add(":APPLICATIONID",refundApplicationID);
						data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
					}
						//病区退费
					else
					{
						//操作主任
						if(strOperator==null)
						{
							// With YJ true, OperatorOffice is compared with the executing office
							// (EXECOFFICEID). With YJ false, it is compared with the billing
							// office (BILLOFOFFICEID).
							if(YJ)
							{
								strSQL="";
								// Filters by executing office and keeps only charge rows whose
								// OCCUROFFICEID is null or empty.
								strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
									+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
									+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
									+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
									+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID=:OPERATOROFFICE "
									+ "AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') "
									+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
									+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
									+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
									+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
									+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
									+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
									+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "							
									+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
									+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
								pc=new QueryParameterCollection(2);
								pc.Add(":APPLICATIONID",refundApplicationID);
								// OperatorOffice is bound to the office placeholder. It is
								// non-null here, because the both-null case was taken earlier.
								pc.Add(":OPERATOROFFICE",OperatorOffice);
								data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
							}
							else
							{
								strSQL="";
								// Same as the YJ branch except that OperatorOffice is matched
								// against BILLOFOFFICEID.
								strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
									+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
									+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
									+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
									+ "AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID=:OPERATOROFFICE "
									+ "AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') "
									+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
									+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
									+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
									+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
									+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
									+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
									+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
									+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
									+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
								pc=new QueryParameterCollection(2);
								pc.Add(":APPLICATIONID",refundApplicationID);
								pc.Add(":OPERATOROFFICE",OperatorOffice);
								data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
							}
						}
						else
						{
							// A non-null strOperator always takes this branch, whatever
							// OperatorOffice holds. The office value is then not used at all.
							strSQL="";
							// Keeps charge rows entered by the given operator (OPERATORID) that
							// have no OCCUROFFICEID.
							strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
								+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
								+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
								+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
								+ "AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR "
								+ "AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') "
								+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
								+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
								+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
								+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
								+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
								+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
								+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
								+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
								+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
							pc=new QueryParameterCollection(2);
							pc.Add(":APPLICATIONID",refundApplicationID);
							// The operator ID fills the operator placeholder. No office parameter
							// is added in this branch.
							pc.Add(":OPERATOR",strOperator);
							data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
						}
					}
				}
					//诊疗科目状态为开医嘱操作
				else
				{
					//表头退费
					if(OperatorOffice==null&&strOperator==null)
					{
						strSQL="";
						// With Operation true and neither operator nor office given, the
						// OCCUROFFICEID condition is written as IS NOT NULL OR <> '' in place of
						// the null-or-empty test used when Operation is false.
						strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
							+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
							+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
							+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
							+ "AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') "
							+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
							+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
							+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
							+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
							+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
							+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
							+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
							+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
							+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
						pc=new QueryParameterCollection(1);
						pc.Add(":APPLICATIONID",refundApplicationID);
						data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
					}	
						//病区退费
					else
					{
						//操作主任
						if(strOperator==null)
						{
							strSQL="";
							// OperatorOffice is matched against OCCUROFFICEID here, not against
							// the executing or billing office.
							strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
								+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
								+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
								+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
								+ "AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID=:OPERATOROFFICE "
								+ "AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') "
								+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
								+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
								+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
								+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
								+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
								+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
								+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
								+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
								+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
							pc=new QueryParameterCollection(2);
							pc.Add(":APPLICATIONID",refundApplicationID);
							pc.Add(":OPERATOROFFICE",OperatorOffice);
							data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
						}
						else
						{
							strSQL="";
							// Operator filter, with the same OPERATORID condition as the
							// Operation-false case but the OCCUROFFICEID test of this group.
							strSQL="SELECT 0 AS MIDACCOUNTMARK,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE AS EXECOFFICE,OPERATORNAME "
								+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
								+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
								+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
								+ "AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR "
								+ "AND (OCCUROFFICEID IS NOT NULL OR OCCUROFFICEID <> '') "
								+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
								+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
								+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
								+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
								+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
								+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "						
								+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "						
								+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
								+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0"; 	
							pc=new QueryParameterCollection(2);
							pc.Add(":APPLICATIONID",refundApplicationID);
							pc.Add(":OPERATOR",strOperator);
							data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
						}
					}
				}
				// Exactly one branch runs, so the returned DataSet holds one H_INHOSCHARGE_DETAIL
				// table filled by that branch's query.
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据退费申请单号查询H_INHOSCHARGE_DETAIL，不含医技科室的科目
		/// </summary>
		/// <param name="refundApplicationID">退费申请号</param>
		/// <param name="strOperator">操作员id；为空是没有条件，是表头的退费；不为空，是病房的退费</param>
		/// <param name="OperatorOffice">操作员科室id；为空是没有条件，是表头的退费；不为空，是病房的退费</param>
		/// <returns>H_INHOSCHARGE_DETAIL表的数据集</returns>
		public DataSet GetInHosChargeByInHosIDBarringYJ(string refundApplicationID,string strOperator,string OperatorOffice)
		{
			try
			{
				// Uses the same three-way choice as the Operation-false path of
				// GetInHosChargeInfo: no filter, billing office, or operator. Every variant also
				// drops rows whose executing office has the OFFICETYPE given in the literal.
				DataSet ds=new DataSet();
				string strSQL;
				QueryParameterCollection pc;
				//表头退费
				if(OperatorOffice==null&&strOperator==null)
				{
					strSQL="";
					// The header variant has no OCCUROFFICEID condition, unlike the two ward
					// variants below. T_OFFICE.OFFICE AS EXECOFFICE comes before the detail
					// columns here, so the column order differs from GetInHosChargeInfo.
					strSQL="SELECT 0 AS MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME "
						+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
						+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
						+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
						+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
						+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
						+ "AND T_OFFICE.OFFICETYPE <> '医技' "
						+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
						+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
						+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
						+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
						+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "
						+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
						+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0";
					pc=new QueryParameterCollection(1);
					pc.Add(":APPLICATIONID",refundApplicationID);
					data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
				}
					//病区退费
				else
				{
					//操作主任
					if(strOperator==null)
					{
						strSQL="";
						// Matches OperatorOffice against BILLOFOFFICEID and requires an empty or
						// null OCCUROFFICEID, as well as the OFFICETYPE exclusion.
						strSQL="SELECT 0 AS MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME "
							+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
							+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
							+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
							+ "AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID=:OPERATOROFFICE "
							+ "AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') "
							+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
							+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
							+ "AND T_OFFICE.OFFICETYPE <> '医技' "
							+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
							+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
							+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
							+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
							+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "
							+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
							+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0";
						pc=new QueryParameterCollection(2);
						pc.Add(":APPLICATIONID",refundApplicationID);
						pc.Add(":OPERATOROFFICE",OperatorOffice);
						data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
					}
					else
					{
						strSQL="";
						// Matches strOperator against OPERATORID. The OCCUROFFICEID and OFFICETYPE
						// conditions are the same as in the office branch.
						strSQL="SELECT 0 AS MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME "
							+ "from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR,H_REFUNDAPPLICATION_RECORD "
							+ "WHERE H_INHOSCHARGE_DETAIL.CANCELMARK=0 "
							+ "And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID "
							+ "AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR "
							+ "AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') "
							+ "AND ACCOUNTSTYPE NOT LIKE '%滚动%' "
							+ "AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID "
							+ "AND T_OFFICE.OFFICETYPE <> '医技' "
							+ "AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID "
							+ "AND H_INHOSCHARGE_DETAIL.INHOSID=H_REFUNDAPPLICATION_RECORD.INHOSID "
							+ "AND  H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
							+ "AND  H_INHOSCHARGE_DETAIL.DETAILACCOUNTID=H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
							+ "AND  H_INHOSCHARGE_DETAIL.CANCELMARK=H_REFUNDAPPLICATION_RECORD.CANCELMARK "
							+ "AND  H_REFUNDAPPLICATION_RECORD.APPLICATIONID=@APPLICATIONID "
							+ " AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0";
						pc=new QueryParameterCollection(2);
						pc.Add(":APPLICATIONID",refundApplicationID);
						pc.Add(":OPERATOR",strOperator);
						data.ExecuteDataset(strSQL,pc,ds,"H_INHOSCHARGE_DETAIL");
					}
				}
				// Returns a DataSet with one H_INHOSCHARGE_DETAIL table from whichever branch ran.
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 获取库存药品
		/// </summary>
		/// <param name="refundApplicationID">退费申请号</param>
		/// <returns>数据集</returns>
		public DataSet GetLeechdomInfo(string refundApplicationID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection pc=new QueryParameterCollection(1);
				DataSet ds=new DataSet();



				// Stacks three SELECTs with UNION ALL, all for records with APPLICATIONMARK 0. The
				// first takes H_INHOSLEECHDOM_RECORD rows with LEECHDOMSTATE 0 and
				// SENDLEECHDOMMARK 0. The second takes P_INHOSSENDLEECHDOM rows with LEECHDOMSTATE
				// 1, and the third those with LEECHDOMSTATE 0. SENDSTATE carries one fixed label
				// for the first two parts and another for the third.
				strSQL=" SELECT '未发' AS SENDSTATE,H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY, "
					+" H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.EXECTYPE, "
					+ " H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE "
					+" FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_REFUNDAPPLICATION_RECORD "
					+" WHERE H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
					+" AND H_INHOSLEECHDOM_RECORD.INHOSID =H_REFUNDAPPLICATION_RECORD.INHOSID "
					+" AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK =H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
					+" AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID =H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
					+" AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0 "
					+" AND H_REFUNDAPPLICATION_RECORD.APPLICATIONID = @APPLICATIONID "
					+" UNION ALL "
					+" SELECT '未发' AS SENDSTATE,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,P_INHOSSENDLEECHDOM.LEECHDOMNO,P_INHOSSENDLEECHDOM.UNITPRICE,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.MONEY, "
					+" P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.BILLOFOFFICEID,P_INHOSSENDLEECHDOM.BILLOFDOCTORID,P_INHOSSENDLEECHDOM.EXECPHARMACYID as STOREROOMID,P_INHOSSENDLEECHDOM.EXECTYPE, "
					+" P_INHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE "
					+" FROM P_INHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_REFUNDAPPLICATION_RECORD "
					+" WHERE P_INHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
					+" AND P_INHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND LEECHDOMSTATE=1 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
					+" AND P_INHOSSENDLEECHDOM.INHOSID =H_REFUNDAPPLICATION_RECORD.INHOSID "
					+" AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK =H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
					+" AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID =H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
					+" AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0 "
					+" AND H_REFUNDAPPLICATION_RECORD.APPLICATIONID = @APPLICATIONID "
					+" UNION ALL "
					+" SELECT '已发' AS SENDSTATE,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,P_INHOSSENDLEECHDOM.LEECHDOMNO,P_INHOSSENDLEECHDOM.UNITPRICE,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.MONEY, "
					+" P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.BILLOFOFFICEID,P_INHOSSENDLEECHDOM.BILLOFDOCTORID,P_INHOSSENDLEECHDOM.EXECPHARMACYID as STOREROOMID,P_INHOSSENDLEECHDOM.EXECTYPE, "
					+" P_INHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE "
					+" FROM P_INHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_REFUNDAPPLICATION_RECORD "
					+" WHERE P_INHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
					+" AND P_INHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND LEECHDOMSTATE=0 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
					+" AND P_INHOSSENDLEECHDOM.INHOSID =H_REFUNDAPPLICATION_RECORD.INHOSID "
					+" AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK =H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK "
					+" AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID =H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
					+" AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK=0 "
					+" AND H_REFUNDAPPLICATION_RECORD.APPLICATIONID = @APPLICATIONID ";

				// One @APPLICATIONID parameter serves all three occurrences of the placeholder
				// across the union.
				pc.Add("@APPLICATIONID",refundApplicationID);
				// The combined rows are stored under the table name H_INHOSLEECHDOM_RECORD, even
				// though two of the three parts read P_INHOSSENDLEECHDOM.
				data.ExecuteDataset(strSQL,pc,ds,"H_INHOSLEECHDOM_RECORD");
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		#endregion
		#region HIS静脉临时补充药品
		/// <summary>
		/// 检索需要来更改状态的静脉补充药品申请(带回药的不更新)
		/// </summary>
		/// <returns></returns>
		public DataSet FindApplicationLeechdom()
		{
			try
			{
				SqlStruct sqlstruct=new SqlStruct();//存放Sql语句的结构
				string strSQL="";
				DataSet DataSetFindByPrimaryKey=new DataSet();

				// Takes no filter on application ID or APPLICATIONMARK, so it covers all refund
				// records. It keeps dispensing rows with LEECHDOMSTATE 0 whose executing
				// pharmacy's OFFICE name equals the fixed literal. Joining C_LTMEDORDEXEC on the
				// same three columns supplies PARENTNO. A detail with several matching
				// C_LTMEDORDEXEC rows appears once per match.
				strSQL="select P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,P_INHOSSENDLEECHDOM.AMOUNT,"
						+"P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.MONEY,C_LTMEDORDEXEC.PARENTNO from H_REFUNDAPPLICATION_RECORD,P_INHOSSENDLEECHDOM,T_CODEX_DETAIL,t_office,C_LTMEDORDEXEC where "
						+"P_INHOSSENDLEECHDOM.INHOSID = H_REFUNDAPPLICATION_RECORD.INHOSID and "
						+"P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK and "
						+"P_INHOSSENDLEECHDOM.DETAILACCOUNTID = H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID and "
						+"P_INHOSSENDLEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and "
						+"P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0 and "
						+"P_INHOSSENDLEECHDOM.EXECPHARMACYID = t_office.OFFICEID and "
						+"t_office.OFFICE = '静脉配置中心' and "
						+"P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID and "
						+"P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and "
						+"P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID";

				// No parameters and no table name are passed. The whole result comes from the
				// fixed SQL text.
				data.ExecuteDataset(strSQL,DataSetFindByPrimaryKey);
				return DataSetFindByPrimaryKey;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region 补充类

		/// <summary>
		/// 查询记录是否已经存在
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="crrentInhosMark">当前次住院号</param>
		/// <param name="detailAccountID">费用明细ID</param>
		/// <returns>true - 存在；false - 不存在</returns>
		public bool FindIsHaveRecord(string inHosID, string crrentInhosMark, string detailAccountID)
		{
			try
			{
				bool result;
				// The admission-number string is converted to an int before binding. For example,
				// "2" becomes 2, a null string becomes 0, and non-numeric text throws
				// FormatException, which surfaces as a LogonException.
				int currentInhosMark = Convert.ToInt32(crrentInhosMark);
				string strSQL="";
				QueryParameterCollection pc;
				DataSet ds=new DataSet();

				// Reports whether an APPLICATIONMARK 0 record exists for one charge detail of one
				// admission. Records with any other mark do not count.
				strSQL="SELECT * from H_REFUNDAPPLICATION_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND APPLICATIONMARK=0"; 
				pc=new QueryParameterCollection(3);

				pc.Add("@INHOSID",inHosID);
				pc.Add("@CURRENTINHOSMARK",currentInhosMark);
				pc.Add("@DETAILACCOUNTID",detailAccountID);

				data.ExecuteDataset(strSQL,pc,ds ,"H_REFUNDAPPLICATION_RECORD");
				// Any returned row means true. The row contents are not used.
				if(ds.Tables["H_REFUNDAPPLICATION_RECORD"].Rows.Count==0)
				{
					result=false;
				}
				else
				{
					result=true;
				}
				return result;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 查询需拒收的静脉药信息
		/// </summary>
		/// <param name="applicationID">退费申请号</param>
		/// <returns>数据集</returns>
		public DataSet FindApplicationLeechdom(string applicationID)
		{
			try
			{
				string strSQL="";
				DataSet ds=new DataSet();
				QueryParameterCollection pc=new QueryParameterCollection(1);

				// Lists INHOSID and DETAILACCOUNTID for each record of the application that has a
				// P_INHOSSENDLEECHDOM row with LEECHDOMSTATE 0. There is no DISTINCT and no
				// APPLICATIONMARK or CANCELMARK filter, so one detail can appear several times.
				strSQL="SELECT H_REFUNDAPPLICATION_RECORD.INHOSID,H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID FROM H_REFUNDAPPLICATION_RECORD,P_INHOSSENDLEECHDOM where "
						+"H_REFUNDAPPLICATION_RECORD.APPLICATIONID=:APPLICATIONID and "
						+"H_REFUNDAPPLICATION_RECORD.INHOSID = P_INHOSSENDLEECHDOM.INHOSID and "
						+"H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK = P_INHOSSENDLEECHDOM.CURRENTINHOSMARK and "
						+"H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID = P_INHOSSENDLEECHDOM.DETAILACCOUNTID and "
						+"P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0";
					pc.Add(":APPLICATIONID",applicationID);
				// This overload fills the DataSet without naming the target table.
				data.ExecuteDataset(strSQL,pc,ds);
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 检索退费申请中的科目信息
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <returns>数据集</returns>
		public DataSet FindApplicationInfoByInHosID(string inHosID)
		{
			try
			{
				string strSQL="";
				DataSet ds=new DataSet();
				QueryParameterCollection pc=new QueryParameterCollection(1);

				// Combines two lists for one patient's APPLICATIONMARK 0 records. The first part
				// gives charge items whose ITEMID is not one of the four listed codes. The second
				// part gives drug lines from H_INHOSLEECHDOM_RECORD, with TRADENAME standing in as
				// CHARGEITEM and amounts taken from the drug record. Both parts join only on
				// INHOSID and DETAILACCOUNTID, not CURRENTINHOSMARK.
				strSQL="SELECT A.APPLICATIONID,B.INHOSID,A.DETAILACCOUNTID,A.APPLICATIONTIME,B.OPERATEDATE,C.CHARGEITEM,B.AMOUNT,B.MONEY FROM H_REFUNDAPPLICATION_RECORD "
									+" A,H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO C WHERE A.INHOSID = :INHOSID  AND B.CANCELMARK = 0 AND B.ITEMID NOT IN ('01','02','03','04') "
									+" AND A.INHOSID = B.INHOSID AND A.DETAILACCOUNTID = B.DETAILACCOUNTID "
									+" AND B.ITEMID = C.ITEMID AND A.APPLICATIONMARK = 0  "
									+" UNION ALL "
									+" SELECT A.APPLICATIONID,B.INHOSID,A.DETAILACCOUNTID,A.APPLICATIONTIME,B.OPERATEDATE,C.TRADENAME AS CHARGEITEM,D.AMOUNT,D.MONEY FROM H_REFUNDAPPLICATION_RECORD "
									+" A,H_INHOSCHARGE_DETAIL B,T_CODEX_DETAIL C,H_INHOSLEECHDOM_RECORD D WHERE A.INHOSID = :INHOSID  AND A.INHOSID = B.INHOSID AND B.INHOSID = D.INHOSID"
									+" AND A.DETAILACCOUNTID = B.DETAILACCOUNTID AND B.DETAILACCOUNTID = D.DETAILACCOUNTID "
									+" AND B.CANCELMARK = 0 AND D.LEECHDOMNO = C.LEECHDOMDETAILNO AND A.APPLICATIONMARK=0";
				// One :INHOSID parameter fills the patient condition in both halves of the union.
				pc.Add(":INHOSID",inHosID);
				data.ExecuteDataset(strSQL,pc,ds);
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 修改取消标志
		/// </summary>
		/// <param name="refundApplicationID">退费申请号</param>
		public void UpdateCancelmark(string refundApplicationID, DateTime refundTime, string inhosid, string detailaccountid)
		{
			try
			{
				// Marks the matching records as cancelled and stamps REFUNDTIME. The match uses
				// application ID, INHOSID and DETAILACCOUNTID, without CURRENTINHOSMARK.
				string strSQL="";
				QueryParameterCollection pc=new QueryParameterCollection(4);
				strSQL="UPDATE H_REFUNDAPPLICATION_RECORD SET CANCELMARK = 1,REFUNDTIME=:REFUNDTIME WHERE APPLICATIONID = :APPLICATIONID and INHOSID=:INHOSID and DETAILACCOUNTID=:DETAILACCOUNTID ";
				pc.Add(":REFUNDTIME",refundTime);
				pc.Add(":APPLICATIONID",refundApplicationID);
				pc.Add(":INHOSID",inhosid);
				pc.Add(":DETAILACCOUNTID",detailaccountid);
				// The affected-row count is discarded, so a call that matches no record completes
				// without any signal.
				data.ExecuteNonQuery(strSQL,pc);
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}			
		}

		/// <summary>
		/// 查询退药申请记录
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="crrentInhosMark">当前次住院号</param>
		/// <param name="detailAccountID">费用明细ID</param>
		/// <returns></returns>
		public DataSet FindRefundapplication(string inHosID,string crrentInhosMark,string detailAccountID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection pc;
				DataSet ds=new DataSet();

				// Returns every record for the admission and charge detail, whatever its
				// APPLICATIONMARK. Unlike FindIsHaveRecord, it passes CURRENTINHOSMARK as the
				// string received, without converting to int.
				strSQL="SELECT * from H_REFUNDAPPLICATION_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID"; 
				pc=new QueryParameterCollection(3);

				pc.Add("@INHOSID",inHosID);
				pc.Add("@CURRENTINHOSMARK",crrentInhosMark);
				pc.Add("@DETAILACCOUNTID",detailAccountID);

				data.ExecuteDataset(strSQL,pc,ds ,"H_REFUNDAPPLICATION_RECORD");

				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 按生效标志查询退药申请记录
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="crrentInhosMark">当前次住院号</param>
		/// <param name="detailAccountID">费用明细ID</param>
		/// <param name="applicationMark">退费申请的生效标志</param>
		/// <returns>数据集</returns>
		public DataSet FindRefundapplication(string inHosID,string crrentInhosMark,string detailAccountID, string applicationMark)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection pc;
				// Fills the typed RefundApplicationData set, while the three-argument overload
				// returns a plain DataSet.
				EntityData.His.Inpatient.RefundApplicationData DataSetFindByPrimaryKey=new EntityData.His.Inpatient.RefundApplicationData();

				// Same lookup as the three-argument overload, further narrowed to the
				// APPLICATIONMARK value supplied by the caller.
				strSQL="SELECT * from H_REFUNDAPPLICATION_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND APPLICATIONMARK=@APPLICATIONMARK"; 
				pc=new QueryParameterCollection(4);

				pc.Add("@INHOSID",inHosID);
				pc.Add("@CURRENTINHOSMARK",crrentInhosMark);
				pc.Add("@DETAILACCOUNTID",detailAccountID);
				// applicationMark is bound as a string, and the comparison with the stored mark is
				// left to the database.
				pc.Add("@APPLICATIONMARK",applicationMark);

				data.ExecuteDataset(strSQL,pc,DataSetFindByPrimaryKey ,"H_REFUNDAPPLICATION_RECORD");


				return DataSetFindByPrimaryKey;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		public bool IsLeechdomBack(string inHosID, string currentInhosMark, string detailAccountID)
		{
			try
			{
				// Returns true when at least one P_INHOSSENDLEECHDOM row for the admission and
				// detail has LEECHDOMSTATE 1. The rows are read into the typed set's
				// H_REFUNDAPPLICATION_RECORD table, and only their count is used.
				bool result;
				string strSQL="";
				QueryParameterCollection pc;
				EntityData.His.Inpatient.RefundApplicationData DataSetFindByPrimaryKey=new EntityData.His.Inpatient.RefundApplicationData();

				strSQL="SELECT * FROM P_INHOSSENDLEECHDOM WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND LEECHDOMSTATE=1"; 
				pc=new QueryParameterCollection(3);

				pc.Add("@INHOSID",inHosID);
				pc.Add("@CURRENTINHOSMARK",currentInhosMark);
				pc.Add("@DETAILACCOUNTID",detailAccountID);

				data.ExecuteDataset(strSQL,pc,DataSetFindByPrimaryKey ,"H_REFUNDAPPLICATION_RECORD");
				// Only the count is checked, so the column shape of the dispensing rows loaded
				// into that table does not affect the result.
				if(DataSetFindByPrimaryKey.Tables["H_REFUNDAPPLICATION_RECORD"].Rows.Count==0)
				{
					result=false;
				}
				else
				{
					result=true;
				}
				return result;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 药库退费申请拒收检索（输入药房ID）
		/// </summary>
		/// <param name="applicationID">退费申请号</param>
		/// <param name="pharmacyId">药房ID</param>
		/// <returns>数据集</returns>
		public DataSet FindApplicationLeechdom(string applicationID, string pharmacyId)
		{
			try
			{
				string strSQL="";
				DataSet ds=new DataSet();
				// The collection is created without a size. The two parameters added below define
				// its contents.
				QueryParameterCollection pc=new QueryParameterCollection();
				// Narrows the LEECHDOMSTATE 0 match to one executing pharmacy. It also requires
				// CANCELMARK 0 and APPLICATIONMARK 0 on the refund record. DISTINCT collapses
				// duplicate INHOSID and DETAILACCOUNTID pairs that the other
				// FindApplicationLeechdom(string) overload can return.
				strSQL="SELECT DISTINCT H_REFUNDAPPLICATION_RECORD.INHOSID,H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID "
									+" FROM H_REFUNDAPPLICATION_RECORD,P_INHOSSENDLEECHDOM "
									+" WHERE H_REFUNDAPPLICATION_RECORD.APPLICATIONID=:APPLICATIONID"
									+" AND H_REFUNDAPPLICATION_RECORD.INHOSID = P_INHOSSENDLEECHDOM.INHOSID "
									+" AND H_REFUNDAPPLICATION_RECORD.CURRENTINHOSMARK = P_INHOSSENDLEECHDOM.CURRENTINHOSMARK "
									+" AND H_REFUNDAPPLICATION_RECORD.DETAILACCOUNTID = P_INHOSSENDLEECHDOM.DETAILACCOUNTID "
									+" AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0"
									+" AND EXECPHARMACYID = :PHARMACYID "
									+" AND H_REFUNDAPPLICATION_RECORD.CANCELMARK = 0 "
									+"AND H_REFUNDAPPLICATION_RECORD.APPLICATIONMARK = 0";
				pc.Add(":APPLICATIONID",applicationID);
				pc.Add(":PHARMACYID",pharmacyId);
				// Fills an unnamed table. Callers read the result by position or by the default
				// table name that the data layer assigns.
				data.ExecuteDataset(strSQL,pc,ds);
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 【移动服务】查询退费申请中的相关信息
		/// </summary>
		/// <param name="refundApplicationID">退费申请号</param>
		/// <returns></returns>
		public DataSet QueryRecordByRefundApplicationID(string refundApplicationID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection pc;
				DataSet ds=new DataSet();


				// For one application's APPLICATIONMARK 0 records, returns the linked uncancelled
				// charge rows with patient name, item summary and name, executing office, price,
				// amount and date. Patient data is joined through DIAGNOSEID. Only charges with a
				// non-zero ESCAPECHARGEMARK are kept.
				strSQL=" SELECT HID.INHOSID,HID.CURRENTINHOSMARK,HID.DETAILACCOUNTID,TPI.PATIENTNAME,DSI.SUMMARY,DSI.CHARGEITEM,HID.UNITPRICE,HID.AMOUNT,HID.MONEY,TOF.OFFICE,HID.OPERATEDATE " +
					" FROM H_REFUNDAPPLICATION_RECORD HRR,H_INHOSCHARGE_DETAIL HID,T_PATIENT_INFO TPI,D_SUMMARY_INFO DSI,T_OFFICE TOF " +
					" WHERE HRR.DETAILACCOUNTID=HID.DETAILACCOUNTID " +
					" AND HRR.INHOSID=HID.INHOSID " +
					" AND HRR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK " +
					" AND HID.DIAGNOSEID=TPI.DIAGNOSEID " +
					" AND HID.ITEMID=DSI.ITEMID " +
					" AND HID.EXECOFFICEID=TOF.OFFICEID " +
					" AND HRR.APPLICATIONMARK=0 " +
					" AND HID.CANCELMARK=0 " +
					" AND HID.ESCAPECHARGEMARK<>0 " +
					" AND HRR.APPLICATIONID=@APPLICATIONID ";


				pc=new QueryParameterCollection(1);
				// The application ID is the only parameter. All other conditions in the query are
				// fixed.
				pc.Add("@APPLICATIONID",refundApplicationID);

				data.ExecuteDataset(strSQL,pc,ds);
				return ds;
			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 更新HIS收费明细表自动退药冲函标志的方法
		/// </summary>
		/// <param name="detailAccountID">费用明细ID</param>
		/// <param name="inhosID">住院号ID</param>
		/// <param name="currentInhosMark">当前次住院号</param>
		/// <returns>受影响的行数</returns>
		public int UpdateEscapeChargeMarkByDetailAccountID(string detailAccountID,string inhosID,int currentInhosMark)
		{
			string strSQL="";
			try
			{
				// Sets ESCAPECHARGEMARK to 0 on the charge row identified by detail, INHOSID and
				// CURRENTINHOSMARK. After that, the row no longer meets the ESCAPECHARGEMARK<>0
				// condition in QueryRecordByRefundApplicationID.
				strSQL="UPDATE H_INHOSCHARGE_DETAIL SET ESCAPECHARGEMARK=0 WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
				QueryParameterCollection pc=new QueryParameterCollection(3);
				pc.Add("@DETAILACCOUNTID",detailAccountID);
				pc.Add("@INHOSID",inhosID);
				pc.Add("@CURRENTINHOSMARK",currentInhosMark);
				// Returns the affected-row count as it is: 0 when no charge row matched, and the
				// caller decides what that means.
				return data.ExecuteNonQuery(strSQL,pc);


			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 检索申请记录
		/// </summary>
		/// <param name="applicationID">退费申请号</param>
		/// <returns></returns>
		public DataSet FindAllInfo(string applicationID)
		{
			try
			{
				string strSQL="";
				QueryParameterCollection pc=new QueryParameterCollection(1);
				EntityData.His.Inpatient.RefundApplicationData DataSetFindByPrimaryKey=new EntityData.His.Inpatient.RefundApplicationData();

				// Loads every column of every record for the application, whatever its
				// APPLICATIONMARK. FindByPrimaryKey(object) uses the same filter but loads only
				// ten named columns.
				strSQL="SELECT * FROM H_REFUNDAPPLICATION_RECORD WHERE APPLICATIONID=@APPLICATIONID"; 
				pc.Add("@APPLICATIONID",applicationID);

				// Results go into the typed set's H_REFUNDAPPLICATION_RECORD table, so the cancel
				// columns that FindByPrimaryKey leaves out are present here.
				data.ExecuteDataset(strSQL,pc,DataSetFindByPrimaryKey ,"H_REFUNDAPPLICATION_RECORD");
				return DataSetFindByPrimaryKey;



			}
			catch(Exception e) 
			{
				throw new LogonException(e.Message,e);
			}
		}

				#endregion
	}
}
