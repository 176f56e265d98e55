/*
 * Stores and reads inpatient deposit rows in H_ADVANCE_RECORD and builds deposit totals and
 * reports that also draw on H_DEAL_ADVANCE, the stay, discharge, patient, office, operator,
 * charge-type and invoice tables. Every SQL statement runs through the one shared IDataAccess
 * field. The three write methods walk the rows of the DataSet's "H_ADVANCE_RECORD" table and bind
 * each row to the statement's ':'-prefixed placeholders through ParamField pairs, treating zero
 * affected rows as a failure. The read methods pass values in a QueryParameterCollection and fill
 * either a typed AdvanceRecordData or a plain DataSet, or they return a single scalar. Each public
 * method catches any exception, its own LogonException included, and rethrows it as a new
 * LogonException that keeps the message and the inner exception.
 */
namespace EntityDAO.His.Inpatient
{
	using System;
	using System.Data;
	using System.Collections;
	using Sylatro.Data;
	using Sylatro.Framework;
	using Sylatro.ExceptionManagement;
	using EntityDAO.His.Common;

	/// <summary>
	/// 类名：AdvanceRecordDAO
	/// 描述：预交记录业务实体
	/// </summary>
	public class AdvanceRecordDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every method below and set only by the one-argument constructor. None of the
		/// methods checks it, so an instance built with the parameterless constructor fails on its
		/// first query, and that failure reaches the caller wrapped as a LogonException.
		/// </summary>
		private IDataAccess data;

		#region 构造函数
		/// <summary>
		/// 初始化<see>AdvanceRecordDAO</see>类的实例。
		/// </summary>
		public AdvanceRecordDAO()
		{
		}
		/// <summary>
		/// Keeps the caller's data-access object. GetChargeMoney and GetChequeMoney hand the same
		/// object on to ChargeTypeDAO, so their lookup and the sum that follows run through one
		/// connection object.
		/// </summary>
		public AdvanceRecordDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion

		#region 数据行操作
		/// <summary>
		/// 增加一行数据
		/// </summary>
		public void insertEntity( DataSet entityData )
		{
			// Inserts only rows whose RowState is Added. Rows that are Modified, Deleted or
			// Unchanged are skipped silently, so edits to existing rows need updateEntity. The
			// method calls neither AcceptChanges nor anything else that changes row state, so the
			// caller's rows stay Added after a successful call.
			try
			{
				// 构造执行插入操作的SQL
				SqlStruct sqlStru = new SqlStruct();
				// Takes all twelve columns, ADVANCEID and CANCELMARK included, from the row, so
				// the caller must fill the key before the insert. The statement is built once and
				// reused for every row.
				sqlStru.SqlString =  "INSERT INTO H_ADVANCE_RECORD " +
							"(OFFICEID,ADVANCEID,INHOSID,RECEIPTID,CURRENTINHOSMARK,PAYMONEY,PAYMODEID," +
							"CHEQUEID,BUSINESSBANK,OPERATEDATE,OPERATORID,CANCELMARK) " +
							"values " +
							"(:OFFICEID,:ADVANCEID,:INHOSID,:RECEIPTID,:CURRENTINHOSMARK,:PAYMONEY,:PAYMODEID," +
							":CHEQUEID,:BUSINESSBANK,:OPERATEDATE,:OPERATORID,:CANCELMARK) ";
		
				// 构造执行插入操作的参数
				ParamField[] paramFieldArray = new ParamField[12];
				// Each ParamField pairs a SQL placeholder with the same-named column of the row.
				// The array length of 12 must match the number of placeholders, so adding a column
				// means growing the array as well as the SQL.
				paramFieldArray[0] = new ParamField(":OFFICEID", "OFFICEID");
				paramFieldArray[1] = new ParamField(":ADVANCEID", "ADVANCEID");
				paramFieldArray[2] = new ParamField(":INHOSID", "INHOSID");
				paramFieldArray[3] = new ParamField(":RECEIPTID", "RECEIPTID");
				paramFieldArray[4] = new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK");
				paramFieldArray[5] = new ParamField(":PAYMONEY", "PAYMONEY");
				paramFieldArray[6] = new ParamField(":PAYMODEID", "PAYMODEID");
				paramFieldArray[7] = new ParamField(":CHEQUEID", "CHEQUEID");
				paramFieldArray[8] = new ParamField(":BUSINESSBANK", "BUSINESSBANK");
				paramFieldArray[9] = new ParamField(":OPERATEDATE", "OPERATEDATE");
				paramFieldArray[10] = new ParamField(":OPERATORID", "OPERATORID");
				paramFieldArray[11] = new ParamField(":CANCELMARK", "CANCELMARK");
				sqlStru.ParamFields = paramFieldArray;
				int nResult = 0;
				// The table name is fixed. If the DataSet has no "H_ADVANCE_RECORD" table, Tables
				// returns null and the loop throws. That exception is then wrapped like any other
				// failure.
				foreach(DataRow entityRow in entityData.Tables["H_ADVANCE_RECORD"].Rows)
				{	
					if (entityRow.RowState == DataRowState.Added)
					{
						// This method opens no transaction of its own. If the third of five Added
						// rows fails, the first two are already executed when the exception leaves
						// the loop.
						nResult = data.ExecuteNonQuery( entityRow, sqlStru );
						// An insert that reports zero affected rows counts as a failure and stops
						// the loop at that row.
						if (nResult == 0)
						{
							throw new LogonException("数据插入失败!");
						}
					}
				}
			}
			catch (Exception e)
			{
				// Also catches the LogonException thrown just above. The caller therefore gets a
				// LogonException whose inner exception is the original one and whose message is
				// the same text.
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 增加、修改、删除数据
		/// </summary>
		public void updateEntity( DataSet entityData )
		{
			// Applies every pending change in the DataSet, choosing INSERT, DELETE or UPDATE from
			// each row's RowState. The rows come from GetChanges(), which returns a separate copy.
			// The caller's own rows keep their states afterwards, so the caller must call
			// AcceptChanges itself if it wants them cleared.
			try
			{
				int nResult = 0;
				// 构造执行插入操作的SQL
				SqlStruct sqlStru = new SqlStruct();
				// GetChanges() returns null when nothing in the DataSet has changed. With no
				// pending change this line throws, and the caller receives a LogonException
				// instead of a silent no-op.
				foreach(DataRow entityRow in entityData.GetChanges().Tables["H_ADVANCE_RECORD"].Rows)
				{	
					// One SqlStruct serves every row. Each case therefore sets both SqlString and
					// ParamFields before executing, because otherwise the previous row's statement
					// would be reused.
					switch (entityRow.RowState)
					{
						case DataRowState.Added:
							// Same statement and parameter set as insertEntity, so a change to the
							// column list has to be made in both places.
							sqlStru.SqlString =  "INSERT INTO H_ADVANCE_RECORD (OFFICEID,ADVANCEID,INHOSID,RECEIPTID,CURRENTINHOSMARK,PAYMONEY,PAYMODEID," +
								"CHEQUEID,BUSINESSBANK,OPERATEDATE,OPERATORID,CANCELMARK) " +
								"values (:OFFICEID,:ADVANCEID,:INHOSID,:RECEIPTID,:CURRENTINHOSMARK,:PAYMONEY,:PAYMODEID," +
								":CHEQUEID,:BUSINESSBANK,:OPERATEDATE,:OPERATORID,:CANCELMARK) ";

							// 构造执行插入操作的参数
							ParamField[] paramFieldArray = new ParamField[12];
							// paramFieldArray is declared in this case but is in scope for the
							// whole switch. The Deleted and Modified cases assign it a new array
							// before use instead of declaring their own.
							paramFieldArray[0] = new ParamField(":OFFICEID", "OFFICEID");
							paramFieldArray[1] = new ParamField(":ADVANCEID", "ADVANCEID");
							paramFieldArray[2] = new ParamField(":INHOSID", "INHOSID");
							paramFieldArray[3] = new ParamField(":RECEIPTID", "RECEIPTID");
							paramFieldArray[4] = new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK");
							paramFieldArray[5] = new ParamField(":PAYMONEY", "PAYMONEY");
							paramFieldArray[6] = new ParamField(":PAYMODEID", "PAYMODEID");
							paramFieldArray[7] = new ParamField(":CHEQUEID", "CHEQUEID");
							paramFieldArray[8] = new ParamField(":BUSINESSBANK", "BUSINESSBANK");
							paramFieldArray[9] = new ParamField(":OPERATEDATE", "OPERATEDATE");
							paramFieldArray[10] = new ParamField(":OPERATORID", "OPERATORID");
							paramFieldArray[11] = new ParamField(":CANCELMARK", "CANCELMARK");
							sqlStru.ParamFields = paramFieldArray;
							nResult = data.ExecuteNonQuery( entityRow, sqlStru );
							if (nResult == 0)
							{
								throw new LogonException("数据插入失败!");
							}
							break;
						// The delete is keyed on the pair ADVANCEID and CANCELMARK, not on
						// ADVANCEID alone.
						case DataRowState.Deleted:
							// 构造执行删除操作的SQL
							sqlStru.SqlString =  "DELETE FROM H_ADVANCE_RECORD WHERE ADVANCEID=:ADVANCEID AND CANCELMARK=:CANCELMARK";
							// 构造执行删除操作的参数
							paramFieldArray = new ParamField[2];
							paramFieldArray[0] = new ParamField(":ADVANCEID", "ADVANCEID");
							paramFieldArray[1] = new ParamField(":CANCELMARK", "CANCELMARK");
							sqlStru.ParamFields = paramFieldArray;
							// Values of a row in the Deleted state cannot be read as the current
							// version. RejectChanges returns this copy of the row to its original
							// values, so the ADVANCEID and CANCELMARK bound below are the ones
							// loaded from the database. Because this is the GetChanges copy, the
							// caller's row stays Deleted.
							entityRow.RejectChanges();
							// A row that is no longer in the database, or whose stored CANCELMARK
							// differs from the loaded value, affects zero rows and throws below.
							nResult = data.ExecuteNonQuery( entityRow, sqlStru );
							if (nResult == 0)
							{
								throw new LogonException("数据删除失败!");
							}
							break;
						// The WHERE clause fixes CANCELMARK=0 as a literal, so only records still
						// stored as not cancelled can be updated. For example, a stored record
						// with CANCELMARK 0 edited to 1 is updated once. Any later update of the
						// same ADVANCEID matches nothing and throws "数据更新失败!".
						case DataRowState.Modified:
							// 构造执行修改操作的SQL
							sqlStru.SqlString =  "UPDATE H_ADVANCE_RECORD SET OFFICEID=:OFFICEID,INHOSID=:INHOSID,RECEIPTID=:RECEIPTID,CURRENTINHOSMARK=:CURRENTINHOSMARK,PAYMONEY=:PAYMONEY," +
								"PAYMODEID=:PAYMODEID,CHEQUEID=:CHEQUEID,BUSINESSBANK=:BUSINESSBANK,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,CANCELMARK=:CANCELMARK" +
								" WHERE ADVANCEID=:ADVANCEID AND CANCELMARK=0";
							// 构造执行修改操作的参数
							paramFieldArray = new ParamField[12];
							// ADVANCEID is bound only for the WHERE clause and does not appear in
							// SET, so this statement can never change a record's key. The new
							// CANCELMARK goes into SET, while the match uses the literal 0.
							paramFieldArray[0] = new ParamField(":OFFICEID", "OFFICEID");
							paramFieldArray[1] = new ParamField(":INHOSID", "INHOSID");
							paramFieldArray[2] = new ParamField(":RECEIPTID", "RECEIPTID");
							paramFieldArray[3] = new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK");
							paramFieldArray[4] = new ParamField(":PAYMONEY", "PAYMONEY");
							paramFieldArray[5] = new ParamField(":PAYMODEID", "PAYMODEID");
							paramFieldArray[6] = new ParamField(":CHEQUEID", "CHEQUEID");
							paramFieldArray[7] = new ParamField(":BUSINESSBANK", "BUSINESSBANK");
							paramFieldArray[8] = new ParamField(":OPERATEDATE", "OPERATEDATE");
							paramFieldArray[9] = new ParamField(":OPERATORID", "OPERATORID");
							paramFieldArray[10] = new ParamField(":CANCELMARK", "CANCELMARK");
							paramFieldArray[11] = new ParamField(":ADVANCEID", "ADVANCEID");
							sqlStru.ParamFields = paramFieldArray;
							nResult = data.ExecuteNonQuery( entityRow, sqlStru );
							if (nResult == 0)
							{
								throw new LogonException("数据更新失败!");
							}
							break;
						// GetChanges returns only Added, Deleted and Modified rows, so this branch
						// is reached at most by states those cases do not cover.
						default:
							break;
					}
				}
			}
			catch (Exception e)
			{
				// Wraps both the row-count failures above and any data-layer error. Statements
				// that ran before the failing row are not undone by this method.
				throw new LogonException( e.Message, e );
			}
		}


		/// <summary>
		/// 删除数据
		/// </summary>
		public void deleteEntity( DataSet entityData )
		{
			// Issues a DELETE for every row of the table whatever its RowState, so a row that was
			// only loaded and never changed is deleted too. An empty table executes nothing and
			// returns normally.
			try
			{
				int nResult = 0;
				// 构造执行删除操作的SQL
				SqlStruct sqlStru = new SqlStruct();
				// Matches on ADVANCEID and CANCELMARK together. A row whose CANCELMARK in the
				// DataSet differs from the stored value deletes nothing.
				sqlStru.SqlString =  "DELETE FROM H_ADVANCE_RECORD WHERE ADVANCEID=:ADVANCEID AND CANCELMARK=:CANCELMARK";
		
				// 构造执行删除操作的参数
				ParamField[] FieldArray = new ParamField[2];
				FieldArray[0] = new ParamField(":ADVANCEID", "ADVANCEID");
				FieldArray[1] = new ParamField(":CANCELMARK", "CANCELMARK");
				sqlStru.ParamFields = FieldArray;
				// Unlike updateEntity, this reads the table itself rather than GetChanges(), so it
				// works even when the DataSet has no pending changes.
				foreach(DataRow entityRow in entityData.Tables["H_ADVANCE_RECORD"].Rows)
				{	
					nResult = data.ExecuteNonQuery( entityRow, sqlStru );
					// Zero affected rows means the record was not found with that key pair. The
					// loop stops there, and rows deleted earlier in the loop stay deleted.
					if (nResult == 0)
					{
						throw new LogonException("数据删除失败!");
					}
				}
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}


		/// <summary>
		/// 返回一个住院号下所有预交记录DataSet
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Despite its name, this overload does not search by ADVANCEID. A null argument
			// returns every deposit record, and any other value is matched against INHOSID,
			// returning all deposits of that stay number, cancelled ones included. Both branches
			// fill the "H_ADVANCE_RECORD" table of a new AdvanceRecordData.
			try
			{
				// Only a null reference takes the unfiltered branch. An empty string goes to the
				// INHOSID filter and matches only rows whose INHOSID equals it.
				if (strKeyValue == null)
				{
					string strSql = "";
					EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
					strSql="SELECT H_ADVANCE_RECORD.OFFICEID,H_ADVANCE_RECORD.ADVANCEID,H_ADVANCE_RECORD.INHOSID,H_ADVANCE_RECORD.RECEIPTID," +
						"H_ADVANCE_RECORD.CURRENTINHOSMARK,H_ADVANCE_RECORD.PAYMONEY,H_ADVANCE_RECORD.PAYMODEID,H_ADVANCE_RECORD.CHEQUEID," +
						"H_ADVANCE_RECORD.BUSINESSBANK,H_ADVANCE_RECORD.OPERATEDATE,H_ADVANCE_RECORD.OPERATORID,H_ADVANCE_RECORD.CANCELMARK  " +
						"FROM H_ADVANCE_RECORD";
					// The unfiltered branch uses the ExecuteDataset overload without parameters,
					// because its SQL has no placeholder.
					data.ExecuteDataset(strSql , reasonableData, "H_ADVANCE_RECORD");
					return reasonableData;
				}
				else
				{
					// 构造查询病人基本信息的SQL
					SqlStruct sqlStru = new SqlStruct();
					string strSql = "";
					EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
					strSql="SELECT H_ADVANCE_RECORD.OFFICEID,H_ADVANCE_RECORD.ADVANCEID,H_ADVANCE_RECORD.INHOSID,H_ADVANCE_RECORD.RECEIPTID," +
						"H_ADVANCE_RECORD.CURRENTINHOSMARK,H_ADVANCE_RECORD.PAYMONEY,H_ADVANCE_RECORD.PAYMODEID,H_ADVANCE_RECORD.CHEQUEID," +
						"H_ADVANCE_RECORD.BUSINESSBANK,H_ADVANCE_RECORD.OPERATEDATE,H_ADVANCE_RECORD.OPERATORID,H_ADVANCE_RECORD.CANCELMARK  " +
						"FROM H_ADVANCE_RECORD WHERE INHOSID=:INHOSID";
					QueryParameterCollection paraColl = new QueryParameterCollection(1);
					// The value is passed as the object it is, with no conversion. No match gives
					// an empty table, not null.
					paraColl.Add(":INHOSID",strKeyValue);

					data.ExecuteDataset(strSql,paraColl, reasonableData, "H_ADVANCE_RECORD");  
					return reasonableData;
				}

			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 返回主键值为ArrayList中所指定的值的DataSet
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)              
		{
			// KeyValue[0] is the ADVANCEID and KeyValue[1] the CANCELMARK, the same key pair that
			// updateEntity and deleteEntity use. A list with fewer than two items throws
			// ArgumentOutOfRangeException, which arrives wrapped. Both values are passed
			// unconverted, unlike InvoiceDataSet, which converts the mark with Convert.ToInt32.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
				strSql="SELECT H_ADVANCE_RECORD.OFFICEID,H_ADVANCE_RECORD.ADVANCEID,H_ADVANCE_RECORD.INHOSID,H_ADVANCE_RECORD.RECEIPTID," +
					"H_ADVANCE_RECORD.CURRENTINHOSMARK,H_ADVANCE_RECORD.PAYMONEY,H_ADVANCE_RECORD.PAYMODEID,H_ADVANCE_RECORD.CHEQUEID," +
					"H_ADVANCE_RECORD.BUSINESSBANK,H_ADVANCE_RECORD.OPERATEDATE,H_ADVANCE_RECORD.OPERATORID,H_ADVANCE_RECORD.CANCELMARK  " +
					"FROM H_ADVANCE_RECORD WHERE ADVANCEID=:ADVANCEID AND CANCELMARK=:CANCELMARK";

				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":ADVANCEID",KeyValue[0]);
				paraColl.Add(":CANCELMARK",KeyValue[1]);
				data.ExecuteDataset(strSql, paraColl, reasonableData, "H_ADVANCE_RECORD");
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 查询一个时间段的预交总额
		/// </summary>
		public DataSet FindAdvanceMoney(string StarteTime, string EndTime)
		{
			// Adds deposits from H_ADVANCE_RECORD and settled deposits from H_DEAL_ADVANCE whose
			// OPERATEDATE is after StarteTime and at or before EndTime. For example, payments of
			// 100 and 50 in the first table and 30 in the second give one row with ADVANCEMONEY
			// 180. When neither table has rows in range, both inner sums are NULL and the single
			// row holds DBNull, not 0. Cancelled records are not excluded.
			try
			{
				// UNION ALL keeps the two inner sums even when they are equal. Plain UNION would
				// collapse two sums of 50 into one and give 50 instead of 100.
				string strSql = " select sum(ADVANCEMONEY) as ADVANCEMONEY from (select sum(PAYMONEY) as ADVANCEMONEY from H_ADVANCE_RECORD where OPERATEDATE >:StarteTime1 and  OPERATEDATE<=:EndTime1 " +
								"union all select sum(MONEY) as ADVANCEMONEY from H_DEAL_ADVANCE where OPERATEDATE >:StarteTime2 and  OPERATEDATE<=:EndTime2 ) a ";
				QueryParameterCollection paraColl = new QueryParameterCollection();
				DataSet ds = new DataSet();
				// Each table's date test has its own pair of placeholder names, suffixed 1 and 2.
				// The same two strings are therefore added twice.
				paraColl.Add(":StarteTime1",StarteTime);
				paraColl.Add(":EndTime1",EndTime);
				paraColl.Add(":StarteTime2",StarteTime);
				paraColl.Add(":EndTime2",EndTime);
				data.ExecuteDataset(strSql,paraColl,ds);
				return ds;

			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 返回主键值为ArrayList中所指定的值的DataSet，增加收据种类入口
		/// </summary>
		public DataSet FindByCustom(ArrayList KeyValue)              
		{
			// Returns the deposits of one stay number, taking KeyValue[0] as INHOSID and
			// KeyValue[1] as CANCELMARK. The inner join with H_CHARGE_TYPE adds the pay mode's
			// CHARGETYPE under the alias PAYMODE. Any deposit whose PAYMODEID has no matching
			// charge type is left out of the result.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
				strSql="SELECT H_ADVANCE_RECORD.*,CHARGETYPE as PAYMODE FROM H_ADVANCE_RECORD,H_CHARGE_TYPE WHERE INHOSID=:INHOSID AND CANCELMARK=:CANCELMARK AND PAYMODEID = CHARGETYPEID";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":INHOSID",KeyValue[0]);
				paraColl.Add(":CANCELMARK",KeyValue[1]);
				data.ExecuteDataset(strSql, paraColl, reasonableData, "H_ADVANCE_RECORD");
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 返回主键值为ArrayList中所指定的值的DataSet，入口FilterQueryWhereParam
		/// </summary>
		public DataSet FindList(ArrayList KeyValue,string strOperator)               
		{
			// Lists one stay number's deposits with the patient name, operator name and charge
			// type, ordered by OPERATEDATE, cancelled records included. Only KeyValue[0] is read.
			// All five tables are inner-joined, so a deposit appears only when its stay row
			// (matched on INHOSID and CURRENTINHOSMARK), that stay's patient, its operator and its
			// charge type all exist.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				DataSet reasonableData = new DataSet();
				// A null strOperator returns every operator's deposits. Any other value, the empty
				// string included, keeps only deposits with that OPERATORID.
				if(strOperator==null)
				{
					strSql="SELECT A.*,C.PATIENTNAME,O.OPERATORNAME,H.CHARGETYPE FROM H_ADVANCE_RECORD A,H_INHOS_RECORD B,T_PATIENT_INFO C,T_OPERATOR O,H_CHARGE_TYPE H WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.OPERATORID=O.OPERATORID AND B.DIAGNOSEID=C.DIAGNOSEID  AND A.PAYMODEID=H.CHARGETYPEID AND A.INHOSID=:INHOSID  order by A.OPERATEDATE";
					paraColl = new QueryParameterCollection(1);
					paraColl.Add(":INHOSID",KeyValue[0]);
					// This fills a plain DataSet with no table name, unlike the methods that fill
					// AdvanceRecordData under "H_ADVANCE_RECORD".
					data.ExecuteDataset(strSql,paraColl, reasonableData);
				}
				else
				{
					strSql="SELECT A.*,C.PATIENTNAME,O.OPERATORNAME,H.CHARGETYPE FROM H_ADVANCE_RECORD A,H_INHOS_RECORD B,T_PATIENT_INFO C,T_OPERATOR O,H_CHARGE_TYPE H WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.OPERATORID=O.OPERATORID AND B.DIAGNOSEID=C.DIAGNOSEID AND A.PAYMODEID=H.CHARGETYPEID AND A.INHOSID=:INHOSID  AND A.OPERATORID=:OPERATORID order by A.OPERATEDATE";
					paraColl = new QueryParameterCollection(2);
					paraColl.Add(":INHOSID",KeyValue[0]);
					paraColl.Add(":OPERATORID",strOperator);
					data.ExecuteDataset(strSql,paraColl, reasonableData);	
				}
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}


		/// <summary>
		/// 返回主键值为ArrayList中所指定的值且未作废的DataSet，入口FilterQueryWhereParam
		/// </summary>
		public DataSet FindListFilter(ArrayList KeyValue,string strOperator)
		{
			// Same joins, ordering and operator rule as FindList, plus A.CANCELMARK = 0. Only
			// records not marked as cancelled are returned.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				DataSet reasonableData = new DataSet();
				// A null strOperator returns all operators' records. Any other value restricts the
				// result to that OPERATORID.
				if(strOperator==null)
				{
					strSql="SELECT A.*,C.PATIENTNAME,O.OPERATORNAME,H.CHARGETYPE FROM H_ADVANCE_RECORD A,H_INHOS_RECORD B,T_PATIENT_INFO C,T_OPERATOR O,H_CHARGE_TYPE H WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.OPERATORID=O.OPERATORID AND B.DIAGNOSEID=C.DIAGNOSEID  AND A.PAYMODEID=H.CHARGETYPEID AND A.INHOSID=:INHOSID  and   A.CANCELMARK =0 order by A.OPERATEDATE";
					paraColl = new QueryParameterCollection(1);
					paraColl.Add(":INHOSID",KeyValue[0]);
					data.ExecuteDataset(strSql,paraColl, reasonableData);
				}
				else
				{
					strSql="SELECT A.*,C.PATIENTNAME,O.OPERATORNAME,H.CHARGETYPE FROM H_ADVANCE_RECORD A,H_INHOS_RECORD B,T_PATIENT_INFO C,T_OPERATOR O,H_CHARGE_TYPE H WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.OPERATORID=O.OPERATORID AND B.DIAGNOSEID=C.DIAGNOSEID AND A.PAYMODEID=H.CHARGETYPEID AND A.INHOSID=:INHOSID  AND A.OPERATORID=:OPERATORID and   A.CANCELMARK =0 order by A.OPERATEDATE";
					paraColl = new QueryParameterCollection(2);
					paraColl.Add(":INHOSID",KeyValue[0]);
					paraColl.Add(":OPERATORID",strOperator);
					data.ExecuteDataset(strSql,paraColl, reasonableData);	
				}
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 获取病人预交记录
		/// </summary>
		/// <param name="InHosID">住院编号</param>
		/// <param name="CurrentInHosMark">在院标志</param>
		/// <returns>成功返回预交集</returns>
		public DataSet GetInHosPatientAdvance(string InHosID,int CurrentInHosMark)
		{
			// Returns the deposits of one stay, identified by the INHOSID and CURRENTINHOSMARK
			// pair, each with its operator name and charge type. Cancelled records are included. A
			// deposit whose operator or pay mode is missing from T_OPERATOR or H_CHARGE_TYPE drops
			// out through the inner joins.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
				strSql="SELECT H_ADVANCE_RECORD.*,T_OPERATOR.OPERATORNAME, H_CHARGE_TYPE.CHARGETYPE " +
					"FROM H_ADVANCE_RECORD,H_CHARGE_TYPE,T_OPERATOR WHERE " +
					"H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID AND H_ADVANCE_RECORD.INHOSID=:INHOSID AND H_ADVANCE_RECORD.CURRENTINHOSMARK=:CURRENTINHOSMARK AND T_OPERATOR.OPERATORID=H_ADVANCE_RECORD.OPERATORID";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":INHOSID",InHosID);
				paraColl.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				// Fills the typed dataset's "H_ADVANCE_RECORD" table. The extra OPERATORNAME and
				// CHARGETYPE columns come back with the deposit columns.
				data.ExecuteDataset(strSql, paraColl, reasonableData, "H_ADVANCE_RECORD");
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 获取预交款票据信息
		/// </summary>
		/// <param name="KeyValue">预交编号、作废标志</param>
		/// <returns>成功返回票据信息集</returns>
		public DataSet InvoiceDataSet(ArrayList KeyValue)
		{
			// Gathers the fields a deposit receipt shows for one record. Office name, patient
			// name, sex and age and the charge type come through the stay, and the charge kind
			// comes from the stay's FEETYPEID matched to S_CHARGE_KIND. KeyValue[0] is the
			// ADVANCEID and KeyValue[1] the CANCELMARK. A missing row in any of the six joined
			// tables gives an empty table.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				DataSet	reasonableData = new DataSet();
				strSql=" SELECT E.CHARGEKIND,A.OFFICEID,D.OFFICE,A.ADVANCEID,A.INHOSID,A.RECEIPTID "+
                " ,A.CURRENTINHOSMARK,A.PAYMONEY,A.PAYMODEID,A.CHEQUEID,A.BUSINESSBANK "+
                " ,A.OPERATEDATE,A.OPERATORID,A.CANCELMARK,C.PATIENTNAME,C.SEX,C.AGE,H.CHARGETYPE "+
                " FROM H_ADVANCE_RECORD A,H_INHOS_RECORD B,T_PATIENT_INFO C,T_OFFICE D "+
                " ,S_CHARGE_KIND E,H_CHARGE_TYPE H "+
                " WHERE A.OFFICEID = D.OFFICEID AND A.INHOSID=B.INHOSID "+
                " AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND B.DIAGNOSEID=C.DIAGNOSEID "+
                " AND B.FEETYPEID=E.CHARGEKINDID AND A.PAYMODEID=H.CHARGETYPEID "+
                " AND A.ADVANCEID=:ADVANCEID AND A.CANCELMARK=:CANCELMARK ";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":ADVANCEID",KeyValue[0]);
				// Convert.ToInt32 accepts either an int or a numeric string such as "1". A
				// non-numeric string throws FormatException, and a null item becomes 0.
				paraColl.Add(":CANCELMARK",Convert.ToInt32(KeyValue[1]));
				// The result table is named "AdvanceInvoice", so callers must read it under that
				// name, not "H_ADVANCE_RECORD".
				data.ExecuteDataset(strSql, paraColl, reasonableData, "AdvanceInvoice");
				
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}



		#endregion

		#region 公共函数
		/// <summary>
		/// 更新病人档案中的预交总额
		/// </summary>
		/// <param name="InHosNo">住院编号</param>
		/// <param name="AdvanceMoney">预交款额度</param>
		public void UpdateBrda(string InHosNo,string AdvanceMoney)
		{
			// Adds the amount to both ADVANCEMONEY and BALANCEMONEY of the stay record, so a
			// negative amount lowers both. The WHERE clause uses INHOSID only, without
			// CURRENTINHOSMARK, so every H_INHOS_RECORD row with that number is changed.
			try
			{
				string strSql = "";
				// 构造查询病人档案更新的SQL
				strSql="UPDATE H_INHOS_RECORD SET ADVANCEMONEY=ADVANCEMONEY+:ADVANCEMONEY1, " + 
					"BALANCEMONEY = BALANCEMONEY+:ADVANCEMONEY2 WHERE INHOSID=:INHOSID";

				QueryParameterCollection paraColl = new QueryParameterCollection(3);
				// The amount arrives as a string and Convert.ToDecimal parses it with the current
				// culture. A non-numeric string throws FormatException before any SQL runs. The
				// value is added twice because each placeholder in the statement has its own name.
				paraColl.Add(":ADVANCEMONEY1",Convert.ToDecimal(AdvanceMoney));
				paraColl.Add(":ADVANCEMONEY2",Convert.ToDecimal(AdvanceMoney));
				paraColl.Add(":INHOSID",InHosNo);
				int nResult = data.ExecuteNonQuery( strSql, paraColl);
				// Zero affected rows means no stay row has this INHOSID. That case is reported as
				// a failure rather than ignored.
				if (nResult == 0)
				{
					throw new LogonException("病人档案信息更新失败!");
				}
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 更新病人担保额度和预交总额
		/// </summary>
		/// <param name="InHosNo">住院编号</param>
		/// <param name="AdvanceMoney">预交款额度</param>
		/// <param name="Allowarrearage">担保比例</param>
		public void UpdateBrda(string InHosNo,decimal AdvanceMoney, decimal Allowarrearage)
		{
			// Adds the amount to ADVANCEMONEY and BALANCEMONEY, like the string overload, and also
			// raises the stored guarantee by Allowarrearage times the amount. The guarantee is not
			// allowed to drop below zero. It takes two statements, a read of ALLOWARREARAGEMONEY
			// and then one UPDATE, both keyed on INHOSID alone.
			try
			{
				string strSql = "";
				// 构造查询病人档案更新的SQL
				QueryParameterCollection paraColl = null;

				// This collection serves only the read, with the placeholder :INHOSID1. The update
				// below builds its own collection.
				paraColl = new QueryParameterCollection(1);

				// The amount is scaled by the ratio. For example, a ratio of 0.5 on a deposit of
				// 1000 gives 500.
				decimal decAllowarrearage = Allowarrearage * AdvanceMoney;
				String strSql1 = "select ALLOWARREARAGEMONEY from H_INHOS_RECORD where INHOSID=:INHOSID1 ";
				paraColl.Add(":INHOSID1",InHosNo);
				// The stored guarantee is read first so that the new amount is added to it. No
				// row, or NULL, will not give 0 here in every case, so the record is expected to
				// exist with a value.
				decimal decResult = Convert.ToDecimal(data.ExecuteScalar( strSql1, paraColl));

		        decAllowarrearage = decResult + decAllowarrearage;
		        // For example, a stored guarantee of 200 with a deposit of 1000 at ratio 0.5
		        // becomes 200 + 500 = 700. A refund of -1000 at the same ratio gives 200 - 500 =
		        // -300, which is clamped to 0 here.
		        if(decAllowarrearage <0)
					{
					decAllowarrearage = 0;

					}


				// A fresh collection with four entries, so the update carries only its own
				// placeholders and not the :INHOSID1 used for the read.
				paraColl = new QueryParameterCollection(4);

				// The deposit and balance columns are incremented in SQL, while the guarantee
				// column is overwritten with the value computed in C#.
				strSql="UPDATE H_INHOS_RECORD SET ADVANCEMONEY=ADVANCEMONEY+:ADVANCEMONEY1, " + 
					"BALANCEMONEY = BALANCEMONEY+:ADVANCEMONEY2,ALLOWARREARAGEMONEY=:ALLOWARREARAGEMONEY WHERE INHOSID=:INHOSID2";

				paraColl.Add(":ADVANCEMONEY1",AdvanceMoney);
				paraColl.Add(":ADVANCEMONEY2",AdvanceMoney);
				// ALLOWARREARAGEMONEY is set to the stored guarantee plus the computed amount,
				// while the deposit and balance columns are incremented.
				paraColl.Add(":ALLOWARREARAGEMONEY", decAllowarrearage);
				paraColl.Add(":INHOSID2",InHosNo);

				int nResult = data.ExecuteNonQuery( strSql, paraColl);
				// Zero affected rows means no stay row has this INHOSID. This can only happen if
				// the row vanished after the read, because a missing row would already have made
				// the read fail.
				if (nResult == 0)
				{
					throw new LogonException("病人档案信息更新失败!");
				}
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}
		/// <summary>
		/// 根据支付方式返回某次住院某种支付方式下的预交款总额
		/// </summary>
		public double GetAdvanceMoneyByPayModeID(string InHosNo, int CurrentInHosMark, string PAYMODEID)
		{
			// Sums PAYMONEY for one stay, the INHOSID and CURRENTINHOSMARK pair, and one pay mode,
			// without excluding cancelled records. For example, deposits of 300 and 200 in the
			// same pay mode return 500.0. The result is a double, while the statistics methods
			// below return decimal.
			try
			{
				string strSql = "";
				strSql = "SELECT SUM(PAYMONEY) As PAYMONEY FROM H_ADVANCE_RECORD " + 
					" WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PAYMODEID=:PAYMODEID";
				QueryParameterCollection paraColl = new QueryParameterCollection(3);
				paraColl.Add(":INHOSID",InHosNo);
				paraColl.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				paraColl.Add(":PAYMODEID",PAYMODEID);
				Object obj = data.ExecuteScalar(strSql, paraColl);
				
				double dblResult;
				if (obj == System.DBNull.Value) dblResult = 0;
				else dblResult = Convert.ToDouble(obj);
				return dblResult;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 返回某次住院现金预交款总额
		/// </summary>
		public double GetChargeMoney(string InHosNo, int CurrentInHosMark)
		{
			try
			{
				// Uses a ChargeTypeDAO built on the same data object to turn the charge-type name
				// into its ID. That ID is then passed to GetAdvanceMoneyByPayModeID.
				ChargeTypeDAO ctdDAO = new ChargeTypeDAO(data);
				// The lookup is by the exact stored name "现金". A different spelling in
				// H_CHARGE_TYPE changes which ID is passed on.
				return GetAdvanceMoneyByPayModeID(InHosNo,CurrentInHosMark,ctdDAO.FindIDByName("现金"));
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		///<summary>
		///返回某次住院支票预交款总额
		///</summary>
		public double GetChequeMoney(string InHosNo, int CurrentInHosMark)
		{
			try
			{
				// Same pattern as GetChargeMoney, with the charge-type name "支票".
				ChargeTypeDAO ctdDAO = new ChargeTypeDAO(data);
				return GetAdvanceMoneyByPayModeID(InHosNo,CurrentInHosMark,ctdDAO.FindIDByName("支票"));
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		///<summary>
		///返回某次住院预交款统计
		///</summary>
		public double GetSumPremeditatedMoney(string InHosNo, int CurrentInHosMark)
		{
			// Totals every deposit of one stay, whatever the pay mode and including cancelled
			// records. Unlike GetAdvanceMoneyByPayModeID, the empty case is handled in SQL.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
				strSql = "SELECT COALESCE(SUM(H_ADVANCE_RECORD.PAYMONEY),0) AS MONEY " +
					"FROM H_ADVANCE_RECORD WHERE H_ADVANCE_RECORD.INHOSID=:INHOSID AND H_ADVANCE_RECORD.CURRENTINHOSMARK=:CURRENTINHOSMARK";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":INHOSID",InHosNo);
				paraColl.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				
				return Convert.ToDouble(data.ExecuteScalar(strSql, paraColl));
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}
		#endregion

		/// <summary>
		/// 根据开始日期结束日期查询预交款统计
		/// </summary>
		public decimal QuaryAdvanceStatic(DateTime StartTime, DateTime EndTime)
		{
			// Totals deposits over a range that includes both ends, because BETWEEN is inclusive.
			// FindAdvanceMoney and the three-argument overload below exclude the start. The result
			// is a decimal, and 0 when nothing matches.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				DataSet reasonableData = new DataSet();
				// A deposit counts only when its stay row exists in H_INHOS_RECORD, and a settled
				// deposit only when its discharge row exists in H_LEAVEHOS_RECORD, both matched on
				// INHOSID and CURRENTINHOSMARK. :STARTTIME and :ENDTIME each appear in both
				// branches but are added to the collection once.
				strSql = " SELECT COALESCE(SUM(MONEY),0) FROM " + 
					"( " +
					"SELECT PAYMONEY AS MONEY FROM H_ADVANCE_RECORD,H_INHOS_RECORD WHERE H_ADVANCE_RECORD.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND " + 
					"H_ADVANCE_RECORD.INHOSID = H_INHOS_RECORD.INHOSID AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
					"UNION ALL " + 
					"SELECT MONEY FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD WHERE H_DEAL_ADVANCE.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND " + 
					"H_DEAL_ADVANCE.INHOSID = H_LEAVEHOS_RECORD.INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
					") T";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":STARTTIME",StartTime);
				paraColl.Add(":ENDTIME",EndTime);
				return Convert.ToDecimal(data.ExecuteScalar(strSql, paraColl));
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		///  根据开始日期结束日期查询出院结算预交款统计
		/// </summary>
		public decimal QuaryOutHosAdvanceStatic(DateTime StartTime, DateTime EndTime)
		{
			// Sums settled deposits by the discharge record's LEAVEHOSTRANSACTDATE, not by the
			// deposit's OPERATEDATE. A deposit paid before StartTime is therefore counted when the
			// discharge it belongs to falls in the range. Both ends are inclusive, and no match
			// gives 0.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				DataSet reasonableData = new DataSet();
				strSql = " SELECT COALESCE(SUM(MONEY),0) FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD WHERE H_DEAL_ADVANCE.INHOSID = H_LEAVEHOS_RECORD.INHOSID AND " +
						 " H_DEAL_ADVANCE.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK AND LEAVEHOSTRANSACTDATE BETWEEN :STARTTIME AND :ENDTIME";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":STARTTIME",StartTime);
				paraColl.Add(":ENDTIME",EndTime);
				return Convert.ToDecimal(data.ExecuteScalar(strSql, paraColl));
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		#region 从预交记录中查询出院人数和住院收入、退款（每日预交款统计表）
		/// <summary>
		/// 查询出院人数和住院收入、退款（每日预交款统计表）
		/// </summary>
		public DataSet FindInHosPatientAdvanceDaySum(DateTime startTime,DateTime endTime)
		{
			// Builds one row per office with the total amount and the number of receipts across
			// both deposit tables. Dates are compared with inclusive BETWEEN, and cancelled
			// records are not excluded. The inner query groups each table by office, and the outer
			// query adds the two groups together. For example, an office with three deposits
			// totalling 900 and one settled deposit of 200 gives PAYMONEY 1100 and SJZS 4.
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				QueryParameterCollection paraColl = new QueryParameterCollection(2);
                // COUNT(RECEIPTID) counts only rows whose RECEIPTID is not NULL. An office with
                // rows in only one table still gets one output row, because UNION ALL keeps the
                // single group.
                strSql = "SELECT OFFICEID,OFFICE,SUM(PAYMONEY) AS PAYMONEY,SUM(SJZS) AS SJZS " +
                        "FROM ( "+
						"SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,SUM(PAYMONEY) AS PAYMONEY,COUNT(RECEIPTID) AS SJZS " +
						"FROM H_ADVANCE_RECORD AS HA,T_OFFICE " +
						"WHERE HA.OFFICEID = T_OFFICE.OFFICEID AND HA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE " +
						"UNION ALL " +
						"SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,SUM(MONEY) AS PAYMONEY,COUNT(RECEIPTID) AS SJZS " +
						"FROM H_DEAL_ADVANCE AS HA,T_OFFICE " +
						"WHERE HA.OFFICEID = T_OFFICE.OFFICEID AND HA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
						"GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE " +
                        ") T "+
                        "GROUP BY OFFICEID,OFFICE";
				paraColl.Add(":STARTTIME",startTime);
				paraColl.Add(":ENDTIME",endTime);
				data.ExecuteDataset(strSql,paraColl,ds);
				return ds;
			}
			catch ( Exception e )
			{
				throw new LogonException( e.Message, e );
			}
		}

		#endregion
		
		/// <summary>
		/// 获取病人预交记录
		/// </summary>
		/// <param name="InHosID">住院编号</param>
		/// <param name="CurrentInHosMark">在院标志</param>
		/// <returns>成功返回预交集</returns>
		public DataSet GetLeaveHosPatientAdvance(string InHosID,int CurrentInHosMark)
		{
			// Reads settled deposits from H_DEAL_ADVANCE for one stay, with operator name and
			// charge type, through inner joins that drop rows missing either. The rows are still
			// loaded into the typed dataset's table named "H_ADVANCE_RECORD".
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				EntityData.His.Inpatient.AdvanceRecordData reasonableData = new EntityData.His.Inpatient.AdvanceRecordData();
				strSql="SELECT H_DEAL_ADVANCE.*,T_OPERATOR.OPERATORNAME,H_CHARGE_TYPE.CHARGETYPE " +
					"FROM H_DEAL_ADVANCE,H_CHARGE_TYPE,T_OPERATOR WHERE " +
					"H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID AND H_DEAL_ADVANCE.INHOSID=:INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK=:CURRENTINHOSMARK AND T_OPERATOR.OPERATORID=H_DEAL_ADVANCE.OPERATORID";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":INHOSID",InHosID);
				paraColl.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				// Callers must read these settled rows under "H_ADVANCE_RECORD".
				// GetOutHosPatientAdvance returns similar rows under "H_DEAL_ADVANCE" instead.
				data.ExecuteDataset(strSql, paraColl, reasonableData, "H_ADVANCE_RECORD");
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}


		/// <summary>
		/// Lists individual receipts, not a total, from both deposit tables. Each row carries
		/// receipt number, office, amount, operator and charge type. OPERATEDATE must be after
		/// StartTime and at or before EndTime. The whole union is ordered by RECEIPTID. Cancelled
		/// records are included.
		/// </summary>
		public DataSet QuaryAdvanceStatic(DateTime StartTime, DateTime EndTime,string operatorid)
		{
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				QueryParameterCollection paraColl = new QueryParameterCollection(3);
				// The string "0" means all operators. Any other value, the empty string included,
				// filters both branches to that OPERATORID.
				if(operatorid=="0")
				{
					// Rows are kept only when both the office and the pay mode resolve, because
					// both tables are inner-joined. The settled table's MONEY is renamed PAYMONEY
					// so that both branches share one column set.
					strSql = " SELECT RECEIPTID,T_OFFICE.OFFICE,PAYMONEY,OPERATORID,H_CHARGE_TYPE.CHARGETYPE "+
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE "+
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID "+
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID "+
						" AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "+
						"UNION ALL " +
						" SELECT RECEIPTID,T_OFFICE.OFFICE,MONEY AS PAYMONEY,OPERATORID,H_CHARGE_TYPE.CHARGETYPE "+
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE "+
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID "+
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID "+
						" AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "+
						" ORDER BY RECEIPTID ";
				}
				else
				{
					strSql = " SELECT RECEIPTID,T_OFFICE.OFFICE,PAYMONEY,OPERATORID,H_CHARGE_TYPE.CHARGETYPE "+
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE "+
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID "+
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID "+
						" AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "+
						" AND H_ADVANCE_RECORD.OPERATORID = :OPERATORID "+
						"UNION ALL " +
						" SELECT RECEIPTID,T_OFFICE.OFFICE,MONEY AS PAYMONEY,OPERATORID,H_CHARGE_TYPE.CHARGETYPE "+
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE "+
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID "+
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID "+
						" AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "+
						" AND H_DEAL_ADVANCE.OPERATORID = :OPERATORID "+
						" ORDER BY RECEIPTID ";
				}
				// :OPERATORID is added in both branches, including the "0" branch, whose SQL has
				// no such placeholder.
				paraColl.Add(":STARTTIME",StartTime);
				paraColl.Add(":ENDTIME",EndTime);
				paraColl.Add(":OPERATORID",operatorid);
				data.ExecuteDataset(strSql,paraColl,ds);
				return ds;
			}
			catch ( Exception e )
			{
				throw new LogonException( e.Message, e );
			}
		}


		/// <summary>
		/// Builds one row per office with CASHMONEY and CHEQUEMONEY totals for discharge
		/// settlement. A pay mode counts as cheque only when its CHARGETYPE is exactly "支票", and
		/// every other charge type counts as cash. The string "0" for operatorid means all
		/// operators.
		/// </summary>
		public DataSet LeaveAdvanceStatic(DateTime StartTime, DateTime EndTime,string operatorid)
		{
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				QueryParameterCollection paraColl = new QueryParameterCollection(3);
				// Each branch fills one money column and puts 0 in the other, and the outer query
				// groups by office. For example, cash discharges of 1000, a cheque discharge of
				// 500 and a cash row of 200 on an invoice in state 2 give CASHMONEY 800 and
				// CHEQUEMONEY 500.
				if(operatorid=="0")
				{
					// Twelve UNION ALL branches in six cash/cheque pairs. The first pair takes
					// settled deposits by the discharge date in H_LEAVEHOS_RECORD. The rest match
					// deposits through H_BALANCE_RECORD or H_BALANCE_RETURN to T_INVOICEUSEDETAIL
					// by OLDINVOICE and use that table's OPERATEDATE. Rows whose INVOICESTATE is 2
					// or 3 enter multiplied by -1, and rows whose INVOICESTATE is 0 enter
					// positive. COALESCE gives 0 for a column with no rows in an office.
					strSql = " SELECT OFFICE,COALESCE(SUM(CASHMONEY),0) AS CASHMONEY,COALESCE(SUM(CHEQUEMONEY),0) AS CHEQUEMONEY " +
						" FROM ( " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,T_OFFICE,H_CHARGE_TYPE " +
						" WHERE H_DEAL_ADVANCE.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,T_OFFICE,H_CHARGE_TYPE " +
						" WHERE H_DEAL_ADVANCE.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY * -1 AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY * -1 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY * -1 AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY * -1 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_ADVANCE_RECORD.PAYMONEY AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_ADVANCE_RECORD.PAYMONEY AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_ADVANCE_RECORD.PAYMONEY * -1 AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_ADVANCE_RECORD.PAYMONEY * -1 AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" )T " +
						" GROUP BY OFFICE ";
				}
				else
				{
					// Same twelve branches as above, each with an operator filter. The two
					// discharge branches test H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID, and the ten
					// invoice branches test T_INVOICEUSEDETAIL.OPERATORID. The deposit's own
					// OPERATORID is never used here.
					strSql = " SELECT OFFICE,COALESCE(SUM(CASHMONEY),0) AS CASHMONEY,COALESCE(SUM(CHEQUEMONEY),0) AS CHEQUEMONEY " +
						" FROM ( " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,T_OFFICE,H_CHARGE_TYPE " +
						" WHERE H_DEAL_ADVANCE.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,T_OFFICE,H_CHARGE_TYPE " +
						" WHERE H_DEAL_ADVANCE.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY * -1 AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY * -1 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_DEAL_ADVANCE.MONEY * -1 AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_DEAL_ADVANCE.MONEY * -1 AS CHEQUEMONEY " +
						" FROM H_DEAL_ADVANCE,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_DEAL_ADVANCE.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_DEAL_ADVANCE.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_DEAL_ADVANCE.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_DEAL_ADVANCE.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_ADVANCE_RECORD.PAYMONEY AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_ADVANCE_RECORD.PAYMONEY AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RECORD.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,H_ADVANCE_RECORD.PAYMONEY * -1 AS CASHMONEY,0 AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE <> '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
						" UNION ALL " +
						" SELECT T_OFFICE.OFFICE,0 AS CASHMONEY,H_ADVANCE_RECORD.PAYMONEY * -1 AS CHEQUEMONEY " +
						" FROM H_ADVANCE_RECORD,T_OFFICE,H_CHARGE_TYPE,H_BALANCE_RETURN,T_INVOICEUSEDETAIL " +
						" WHERE H_ADVANCE_RECORD.OFFICEID = T_OFFICE.OFFICEID " +
						" AND H_ADVANCE_RECORD.PAYMODEID = H_CHARGE_TYPE.CHARGETYPEID " +
						" AND H_CHARGE_TYPE.CHARGETYPE = '支票' " +
						" AND H_ADVANCE_RECORD.INHOSID = H_BALANCE_RETURN.INHOSID " +
						" AND H_ADVANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_RETURN.CURRENTINHOSMARK " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID)T " +
						" GROUP BY OFFICE ";
				}
				// All branches share one :STARTTIME, :ENDTIME and :OPERATORID. :OPERATORID is
				// added even for "0", where the SQL does not use it.
				paraColl.Add(":STARTTIME",StartTime);
				paraColl.Add(":ENDTIME",EndTime);
				paraColl.Add(":OPERATORID",operatorid);
				data.ExecuteDataset(strSql,paraColl,ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		/// <summary>
		/// 查询票据号段内的预交金额合计
		/// </summary>
		/// <param name="startInvoiceId">开始票据编号</param>
		/// <param name="endInvoiceId">结束票据编号</param>
		/// <param name="operatorId">操作员Id</param>
		public DataSet FindMoneyInfo(string startInvoiceId,string endInvoiceId,string operatorId)
		{
			// Sums non-cancelled amounts from both deposit tables whose RECEIPTID lies between the
			// two receipt numbers, both ends included, for one operator only. The result is one
			// row with column MONEY. It holds DBNull when neither table has a match, because the
			// outer SUM of two NULL sums is NULL.
			try
			{
				string strSql = string.Empty;
				DataSet dstMoneyInfo = new DataSet();
				QueryParameterCollection parms = new QueryParameterCollection();
				// Each of the three placeholders appears in both inner queries and is added once.
				// UNION ALL keeps both inner sums even when they are equal, so the outer SUM adds
				// them both.
				strSql = "SELECT SUM(MONEY) AS MONEY FROM " +
						 "(SELECT SUM(PAYMONEY) AS MONEY FROM H_ADVANCE_RECORD WHERE RECEIPTID >= :STARTINVOICEID AND RECEIPTID <= :ENDINVOICEID " +
						 "AND CANCELMARK = 0 and OPERATORID = :OPERATORID UNION ALL " + 
						 "SELECT SUM(MONEY) AS MONEY FROM H_DEAL_ADVANCE WHERE RECEIPTID >= :STARTINVOICEID AND RECEIPTID <= :ENDINVOICEID" + 
						 "	AND CANCELMARK = 0 and OPERATORID = :OPERATORID )T";
				parms.Add(":STARTINVOICEID",startInvoiceId);
				parms.Add(":ENDINVOICEID",endInvoiceId);
				parms.Add(":OPERATORID",operatorId);
				data.ExecuteDataset(strSql,parms,dstMoneyInfo);
				return dstMoneyInfo;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message ,e);
			}
		}

		#region 查询病人的出院预交款记录

		/// <summary>
		/// 获取病人出院预交记录
		/// </summary>
		/// <param name="InHosID">住院编号</param>
		/// <param name="CurrentInHosMark">在院标志</param>
		/// <returns>成功返回预交集</returns>
		public DataSet GetOutHosPatientAdvance(string InHosID,int CurrentInHosMark)
		{
			// Returns the settled deposits of one stay with the charge-type name, in a plain
			// DataSet table named "H_DEAL_ADVANCE". Unlike GetLeaveHosPatientAdvance, there is no
			// operator join here. Rows are dropped only when their PAYMODEID has no charge type.
			try
			{
				// 构造查询病人基本信息的SQL
				SqlStruct sqlStru = new SqlStruct();
				string strSql = "";
				QueryParameterCollection paraColl;
				DataSet reasonableData = new DataSet();
				strSql=" SELECT H_DEAL_ADVANCE.*,H_CHARGE_TYPE.CHARGETYPE " +
					" FROM H_DEAL_ADVANCE,H_CHARGE_TYPE " +
					" WHERE H_DEAL_ADVANCE.PAYMODEID=H_CHARGE_TYPE.CHARGETYPEID AND H_DEAL_ADVANCE.INHOSID" +
					" =:INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK=:CURRENTINHOSMARK ";
				paraColl = new QueryParameterCollection(2);
				paraColl.Add(":INHOSID",InHosID);
				paraColl.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				// The table name given here is what callers index into. No matching stay gives an
				// empty "H_DEAL_ADVANCE" table, not null.
				data.ExecuteDataset(strSql,paraColl,reasonableData, "H_DEAL_ADVANCE");
				return reasonableData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e );
			}
		}

		#endregion
	}

}
