/*
 * Reads and writes rows of the H_INHOSCHARGE_DETAIL_HANG table through an IDataAccess given at
 * construction. Each method builds parameterised SQL with ':'-prefixed placeholders and passes it
 * to the data layer, either with a DataRow or with a QueryParameterCollection. The IEntityDAO
 * members insert, update, delete and look up single rows. The other methods act on a whole group
 * of rows sharing one HANGID: they list open groups, load a group's lines shaped as charge-detail
 * rows, mark a group cancelled, and delete it together with the H_INHOSLEECHDOM_RECORD_HANG rows
 * that carry the same HANGID. The data field is the only shared state, and every method wraps any
 * exception in a LogonException that keeps the original as its inner exception.
 */
namespace EntityDAO.His.Inpatient
{
	using System;
	using Sylatro.Framework;
	using Sylatro.Data;
	using Sylatro.ExceptionManagement;

	using System.Data;
	using EntityData.His.Inpatient;

	/// <summary>
	/// InHosChargeDetailHangDAO Class 的摘要说明(DataAccess)。
	/// </summary>
	public class InHosChargeDetailHangDAO : IEntityDAO
	{
		/// <summary>
		/// Data access object used by every method. Only the one-argument constructor sets it, so
		/// on an instance built with the parameterless constructor every database call dereferences
		/// null and ends in a LogonException.
		/// </summary>
		private IDataAccess data;

	

		public InHosChargeDetailHangDAO()
		{
		}

        /// <summary>
        /// The usable constructor. All later calls go through the IDataAccess supplied here,
        /// including its DatabaseType, which selects the SQL dialect in SetFullDetailAccountData.
        /// </summary>
        public InHosChargeDetailHangDAO(IDataAccess data)
        {
            this.data = data;
        }

		#region IEntityDAO 成员

		/// <summary>
		/// 往数据库中信息数据
		/// </summary>
		/// <param name="entityData">System.Data.DataSet</param>
		/// <returns>void</returns>
		public void insertEntity(DataSet entityData)
		{
			try 
			{
			
				// 声明SQL语句及参数化字段变量
				SqlStruct sqlStruct 	= new SqlStruct();
				// The statement names all 28 columns of the table. Each ParamField pairs a
				// placeholder with the DataRow column of the same name, so the source rows must
				// carry every one of these columns.
				sqlStruct.SqlString 	= "INSERT INTO H_INHOSCHARGE_DETAIL_HANG (HANGITEMID,CURRENTINHOSMARK,DIAGNOSEID,INHOSID,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,DETAILACCOUNTID,HANGID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICE,OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,SELFMONEYPAY,CANCELMARK,HANGTIME,EXECOFFICEID,CHARGEITEM,UNIT,SUMMARY) values (:HANGITEMID,:CURRENTINHOSMARK,:DIAGNOSEID,:INHOSID,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTPAY,:DETAILACCOUNTID,:HANGID,:BILLID,:ITEMID,:UNITPRICE,:AMOUNT,:MONEY,:BILLOFOFFICEID,:EXECOFFICE,:OCCUROFFICEID,:BILLOFDOCTORID,:OPERATEDATE,:OPERATORID,:ACCOUNTSTYPE,:SELFMONEYPAY,:CANCELMARK,:HANGTIME,:EXECOFFICEID,:CHARGEITEM,:UNIT,:SUMMARY)";
				sqlStruct.ParamFields	= new ParamField[] {
								   		new ParamField( ":HANGITEMID", 	 "HANGITEMID"	),
								   		new ParamField( ":CURRENTINHOSMARK", 	 "CURRENTINHOSMARK"	),
								   		new ParamField( ":DIAGNOSEID", 	 "DIAGNOSEID"	),
								   		new ParamField( ":INHOSID", 	 "INHOSID"	),
								   		new ParamField( ":CASHDEFRAY", 	 "CASHDEFRAY"	),
								   		new ParamField( ":ACCOUNTDEFRAY", 	 "ACCOUNTDEFRAY"	),
								   		new ParamField( ":DISCOUNTPAY", 	 "DISCOUNTPAY"	),
								   		new ParamField( ":DETAILACCOUNTID", 	 "DETAILACCOUNTID"	),
								   		new ParamField( ":HANGID", 	 "HANGID"	),
								   		new ParamField( ":BILLID", 	 "BILLID"	),
								   		new ParamField( ":ITEMID", 	 "ITEMID"	),
								   		new ParamField( ":UNITPRICE", 	 "UNITPRICE"	),
								   		new ParamField( ":AMOUNT", 	 "AMOUNT"	),
								   		new ParamField( ":MONEY", 	 "MONEY"	),
								   		new ParamField( ":BILLOFOFFICEID", 	 "BILLOFOFFICEID"	),
								   		new ParamField( ":EXECOFFICE", 	 "EXECOFFICE"	),
								   		new ParamField( ":OCCUROFFICEID", 	 "OCCUROFFICEID"	),
								   		new ParamField( ":BILLOFDOCTORID", 	 "BILLOFDOCTORID"	),
								   		new ParamField( ":OPERATEDATE", 	 "OPERATEDATE"	),
								   		new ParamField( ":OPERATORID", 	 "OPERATORID"	),
								   		new ParamField( ":ACCOUNTSTYPE", 	 "ACCOUNTSTYPE"	),
								   		new ParamField( ":SELFMONEYPAY", 	 "SELFMONEYPAY"	),
								   		new ParamField( ":CANCELMARK", 	 "CANCELMARK"	),
								   		new ParamField( ":HANGTIME", 	 "HANGTIME"	),
								   		new ParamField( ":EXECOFFICEID", 	 "EXECOFFICEID"	),
								   		new ParamField( ":CHARGEITEM", 	 "CHARGEITEM"	),
								   		new ParamField( ":UNIT", 	 "UNIT"	),
								   		new ParamField( ":SUMMARY", 	 "SUMMARY"	)};
		
				int result;
				// Every row in the incoming DataSet's H_INHOSCHARGE_DETAIL table is executed,
				// whatever its RowState. If that table is absent, the indexer yields null and the
				// loop's dereference ends in a LogonException.
				foreach(DataRow drow in entityData.Tables["H_INHOSCHARGE_DETAIL"].Rows)
				{
					result	= data.ExecuteNonQuery(drow, sqlStruct);
					
					// A zero affected-row count stops the loop at that row. Earlier rows have
					// already been sent. The LogonException thrown here is caught just below and
					// wrapped again with the same message.
					if(result == 0)
					{
						throw new LogonException( "数据插入失败!");
					}
				}
			}
			catch (Exception e)
			{
				// Every failure, including the one thrown above, reaches the caller as a
				// LogonException whose inner exception is the original.
				throw new LogonException( e.Message, e);
			}
		}


		/// <summary>
		/// 实现数据集的写操作
		/// </summary>
		/// <param name="entityData">System.Data.DataSet</param>
		/// <returns>void</returns>
		public void updateEntity(DataSet entityData)
		{
			try 
			{
				// 声明SQL语句及参数化字段变量
				SqlStruct	sqlInsert 	= new SqlStruct(); // 新增操作
				SqlStruct	sqlDelete	= new SqlStruct(); // 删除操作
				SqlStruct	sqlUpdate	= new SqlStruct(); // 更新操作


				// The insert statement and its parameter list are the same as in insertEntity.
				// Added rows are written with every column.
				sqlInsert.SqlString 	= "INSERT INTO H_INHOSCHARGE_DETAIL_HANG (HANGITEMID,CURRENTINHOSMARK,DIAGNOSEID,INHOSID,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,DETAILACCOUNTID,HANGID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICE,OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,SELFMONEYPAY,CANCELMARK,HANGTIME,EXECOFFICEID,CHARGEITEM,UNIT,SUMMARY) values (:HANGITEMID,:CURRENTINHOSMARK,:DIAGNOSEID,:INHOSID,:CASHDEFRAY,:ACCOUNTDEFRAY,:DISCOUNTPAY,:DETAILACCOUNTID,:HANGID,:BILLID,:ITEMID,:UNITPRICE,:AMOUNT,:MONEY,:BILLOFOFFICEID,:EXECOFFICE,:OCCUROFFICEID,:BILLOFDOCTORID,:OPERATEDATE,:OPERATORID,:ACCOUNTSTYPE,:SELFMONEYPAY,:CANCELMARK,:HANGTIME,:EXECOFFICEID,:CHARGEITEM,:UNIT,:SUMMARY)";
				sqlInsert.ParamFields	= new ParamField[] {
								   		new ParamField( ":HANGITEMID", 	 "HANGITEMID"	),
								   		new ParamField( ":CURRENTINHOSMARK", 	 "CURRENTINHOSMARK"	),
								   		new ParamField( ":DIAGNOSEID", 	 "DIAGNOSEID"	),
								   		new ParamField( ":INHOSID", 	 "INHOSID"	),
								   		new ParamField( ":CASHDEFRAY", 	 "CASHDEFRAY"	),
								   		new ParamField( ":ACCOUNTDEFRAY", 	 "ACCOUNTDEFRAY"	),
								   		new ParamField( ":DISCOUNTPAY", 	 "DISCOUNTPAY"	),
								   		new ParamField( ":DETAILACCOUNTID", 	 "DETAILACCOUNTID"	),
								   		new ParamField( ":HANGID", 	 "HANGID"	),
								   		new ParamField( ":BILLID", 	 "BILLID"	),
								   		new ParamField( ":ITEMID", 	 "ITEMID"	),
								   		new ParamField( ":UNITPRICE", 	 "UNITPRICE"	),
								   		new ParamField( ":AMOUNT", 	 "AMOUNT"	),
								   		new ParamField( ":MONEY", 	 "MONEY"	),
								   		new ParamField( ":BILLOFOFFICEID", 	 "BILLOFOFFICEID"	),
								   		new ParamField( ":EXECOFFICE", 	 "EXECOFFICE"	),
								   		new ParamField( ":OCCUROFFICEID", 	 "OCCUROFFICEID"	),
								   		new ParamField( ":BILLOFDOCTORID", 	 "BILLOFDOCTORID"	),
								   		new ParamField( ":OPERATEDATE", 	 "OPERATEDATE"	),
								   		new ParamField( ":OPERATORID", 	 "OPERATORID"	),
								   		new ParamField( ":ACCOUNTSTYPE", 	 "ACCOUNTSTYPE"	),
								   		new ParamField( ":SELFMONEYPAY", 	 "SELFMONEYPAY"	),
								   		new ParamField( ":CANCELMARK", 	 "CANCELMARK"	),
								   		new ParamField( ":HANGTIME", 	 "HANGTIME"	),
								   		new ParamField( ":EXECOFFICEID", 	 "EXECOFFICEID"	),
								   		new ParamField( ":CHARGEITEM", 	 "CHARGEITEM"	),
								   		new ParamField( ":UNIT", 	 "UNIT"	),
								   		new ParamField( ":SUMMARY", 	 "SUMMARY"	)};
		
				// Rows are identified by the composite key HANGID plus HANGITEMID, and only those
				// two values are read from the row.
				sqlDelete.SqlString 	= "DELETE H_INHOSCHARGE_DETAIL_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
				sqlDelete.ParamFields	= new ParamField[] {new ParamField(":HANGID",  "HANGID"), 									   								   		new ParamField(":HANGITEMID",  "HANGITEMID")};

				// HANGID and HANGITEMID appear only in the WHERE clause, so this statement never
				// changes a row's key. All 26 other columns are overwritten from the row's current
				// values.
				sqlUpdate.SqlString 	= "UPDATE H_INHOSCHARGE_DETAIL_HANG SET CURRENTINHOSMARK=:CURRENTINHOSMARK,DIAGNOSEID=:DIAGNOSEID,INHOSID=:INHOSID,CASHDEFRAY=:CASHDEFRAY,ACCOUNTDEFRAY=:ACCOUNTDEFRAY,DISCOUNTPAY=:DISCOUNTPAY,DETAILACCOUNTID=:DETAILACCOUNTID,BILLID=:BILLID,ITEMID=:ITEMID,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,BILLOFOFFICEID=:BILLOFOFFICEID,EXECOFFICE=:EXECOFFICE,OCCUROFFICEID=:OCCUROFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,ACCOUNTSTYPE=:ACCOUNTSTYPE,SELFMONEYPAY=:SELFMONEYPAY,CANCELMARK=:CANCELMARK,HANGTIME=:HANGTIME,EXECOFFICEID=:EXECOFFICEID,CHARGEITEM=:CHARGEITEM,UNIT=:UNIT,SUMMARY=:SUMMARY WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
				sqlUpdate.ParamFields	= new ParamField[] {
								   		new ParamField( ":HANGITEMID", 	 "HANGITEMID"	),
								   		new ParamField( ":CURRENTINHOSMARK", 	 "CURRENTINHOSMARK"	),
								   		new ParamField( ":DIAGNOSEID", 	 "DIAGNOSEID"	),
								   		new ParamField( ":INHOSID", 	 "INHOSID"	),
								   		new ParamField( ":CASHDEFRAY", 	 "CASHDEFRAY"	),
								   		new ParamField( ":ACCOUNTDEFRAY", 	 "ACCOUNTDEFRAY"	),
								   		new ParamField( ":DISCOUNTPAY", 	 "DISCOUNTPAY"	),
								   		new ParamField( ":DETAILACCOUNTID", 	 "DETAILACCOUNTID"	),
								   		new ParamField( ":HANGID", 	 "HANGID"	),
								   		new ParamField( ":BILLID", 	 "BILLID"	),
								   		new ParamField( ":ITEMID", 	 "ITEMID"	),
								   		new ParamField( ":UNITPRICE", 	 "UNITPRICE"	),
								   		new ParamField( ":AMOUNT", 	 "AMOUNT"	),
								   		new ParamField( ":MONEY", 	 "MONEY"	),
								   		new ParamField( ":BILLOFOFFICEID", 	 "BILLOFOFFICEID"	),
								   		new ParamField( ":EXECOFFICE", 	 "EXECOFFICE"	),
								   		new ParamField( ":OCCUROFFICEID", 	 "OCCUROFFICEID"	),
								   		new ParamField( ":BILLOFDOCTORID", 	 "BILLOFDOCTORID"	),
								   		new ParamField( ":OPERATEDATE", 	 "OPERATEDATE"	),
								   		new ParamField( ":OPERATORID", 	 "OPERATORID"	),
								   		new ParamField( ":ACCOUNTSTYPE", 	 "ACCOUNTSTYPE"	),
								   		new ParamField( ":SELFMONEYPAY", 	 "SELFMONEYPAY"	),
								   		new ParamField( ":CANCELMARK", 	 "CANCELMARK"	),
								   		new ParamField( ":HANGTIME", 	 "HANGTIME"	),
								   		new ParamField( ":EXECOFFICEID", 	 "EXECOFFICEID"	),
								   		new ParamField( ":CHARGEITEM", 	 "CHARGEITEM"	),
								   		new ParamField( ":UNIT", 	 "UNIT"	),
								   		new ParamField( ":SUMMARY", 	 "SUMMARY"	)};

				// 按行状态处理变更数据
				foreach(DataRow drow in entityData.GetChanges().Tables["H_INHOSCHARGE_DETAIL_HANG"].Rows)
				{
					// The RowState of each changed row picks one of the three statements. For
					// example, a DataSet with one new row and one edited row runs one INSERT and
					// then one UPDATE, in table order. Affected-row counts are not checked in this
					// method.
					switch(drow.RowState)
					{
						case System.Data.DataRowState.Added:
							data.ExecuteNonQuery(drow, sqlInsert);
							break;

						case System.Data.DataRowState.Deleted:
							// A Deleted row's values cannot be read, so the row is first restored
							// in the GetChanges copy. This lets the delete statement read HANGID
							// and HANGITEMID. The caller's own DataSet is not touched by this
							// call.
							drow.RejectChanges();
							data.ExecuteNonQuery(drow, sqlDelete);
							break;

						case System.Data.DataRowState.Modified:
							data.ExecuteNonQuery(drow, sqlUpdate);
							break;
						// Unchanged and Detached rows send nothing to the database.
						default:
							break;

					}

				}

			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e);
			}
		}


		/// <summary>
		/// 实现数据集的删除操作
		/// </summary>
		/// <param name="entityData">System.Data.DataSet</param>
		/// <returns>void</returns>
		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				// 声明SQL语句及参数化字段变量
				SqlStruct sqlStruct 	= new SqlStruct();
				// Deletes by the same composite key as the update path. A row whose key matches
				// nothing is silently ignored because the row count is not checked.
				sqlStruct.SqlString 	= "DELETE H_INHOSCHARGE_DETAIL_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
				sqlStruct.ParamFields	= new ParamField[] {
								   		new ParamField( ":HANGID",  "HANGID"	),
								   		new ParamField( ":HANGITEMID",  "HANGITEMID"	)};

				// 删除数据
				foreach(DataRow drow in entityData.Tables["H_INHOSCHARGE_DETAIL_HANG"].Rows)
				{
					//调用delete
					data.ExecuteNonQuery(drow, sqlStruct);
				}
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e);
			}
		}

		/// <summary>
		/// 按主键   查询数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try 
			{
				// 声明SQL语句及参数化字段变量
				SqlStruct sqlStruct 	= new SqlStruct();
				string	  strSql		= "";
				QueryParameterCollection queryPC;
				// A fresh typed dataset is always returned when no exception occurs, so callers
				// get a non-null DataSet even when no row matches.
				InHosChargeDetailHangData entityData = new InHosChargeDetailHangData();
				strSql = "SELECT H_INHOSCHARGE_DETAIL_HANG.HANGITEMID,H_INHOSCHARGE_DETAIL_HANG.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL_HANG.DIAGNOSEID,H_INHOSCHARGE_DETAIL_HANG.INHOSID,H_INHOSCHARGE_DETAIL_HANG.CASHDEFRAY,H_INHOSCHARGE_DETAIL_HANG.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL_HANG.DISCOUNTPAY,H_INHOSCHARGE_DETAIL_HANG.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL_HANG.HANGID,H_INHOSCHARGE_DETAIL_HANG.BILLID,H_INHOSCHARGE_DETAIL_HANG.ITEMID,H_INHOSCHARGE_DETAIL_HANG.UNITPRICE,H_INHOSCHARGE_DETAIL_HANG.AMOUNT,H_INHOSCHARGE_DETAIL_HANG.MONEY,H_INHOSCHARGE_DETAIL_HANG.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL_HANG.EXECOFFICE,H_INHOSCHARGE_DETAIL_HANG.OCCUROFFICEID,H_INHOSCHARGE_DETAIL_HANG.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL_HANG.OPERATEDATE,H_INHOSCHARGE_DETAIL_HANG.OPERATORID,H_INHOSCHARGE_DETAIL_HANG.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL_HANG.SELFMONEYPAY,H_INHOSCHARGE_DETAIL_HANG.CANCELMARK,H_INHOSCHARGE_DETAIL_HANG.HANGTIME,H_INHOSCHARGE_DETAIL_HANG.EXECOFFICEID,H_INHOSCHARGE_DETAIL_HANG.CHARGEITEM,H_INHOSCHARGE_DETAIL_HANG.UNIT,H_INHOSCHARGE_DETAIL_HANG.SUMMARY from H_INHOSCHARGE_DETAIL_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
				queryPC = new QueryParameterCollection(2);
				queryPC.Add(":HANGID",strKeyValue);
				queryPC.Add(":HANGITEMID",strKeyValue);
				// The result is loaded into the typed dataset under the table name
				// H_INHOSCHARGE_DETAIL_HANG, the name the other entity methods read.
				data.ExecuteDataset(strSql, queryPC, entityData, "H_INHOSCHARGE_DETAIL_HANG");
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e);
			}
		}

		/// <summary>
		/// 按主键 组合 查询数据
		/// </summary>
		/// <param name="KeyValue">ArrayList</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try 
			{
				// 声明SQL语句及参数化字段变量
				SqlStruct sqlStruct 	= new SqlStruct();
				string	  strSql		= "";
				QueryParameterCollection queryPC;
				InHosChargeDetailHangData entityData = new InHosChargeDetailHangData();
				strSql = "SELECT H_INHOSCHARGE_DETAIL_HANG.HANGITEMID,H_INHOSCHARGE_DETAIL_HANG.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL_HANG.DIAGNOSEID,H_INHOSCHARGE_DETAIL_HANG.INHOSID,H_INHOSCHARGE_DETAIL_HANG.CASHDEFRAY,H_INHOSCHARGE_DETAIL_HANG.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL_HANG.DISCOUNTPAY,H_INHOSCHARGE_DETAIL_HANG.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL_HANG.HANGID,H_INHOSCHARGE_DETAIL_HANG.BILLID,H_INHOSCHARGE_DETAIL_HANG.ITEMID,H_INHOSCHARGE_DETAIL_HANG.UNITPRICE,H_INHOSCHARGE_DETAIL_HANG.AMOUNT,H_INHOSCHARGE_DETAIL_HANG.MONEY,H_INHOSCHARGE_DETAIL_HANG.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL_HANG.EXECOFFICE,H_INHOSCHARGE_DETAIL_HANG.OCCUROFFICEID,H_INHOSCHARGE_DETAIL_HANG.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL_HANG.OPERATEDATE,H_INHOSCHARGE_DETAIL_HANG.OPERATORID,H_INHOSCHARGE_DETAIL_HANG.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL_HANG.SELFMONEYPAY,H_INHOSCHARGE_DETAIL_HANG.CANCELMARK,H_INHOSCHARGE_DETAIL_HANG.HANGTIME,H_INHOSCHARGE_DETAIL_HANG.EXECOFFICEID,H_INHOSCHARGE_DETAIL_HANG.CHARGEITEM,H_INHOSCHARGE_DETAIL_HANG.UNIT,H_INHOSCHARGE_DETAIL_HANG.SUMMARY from H_INHOSCHARGE_DETAIL_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
				queryPC = new QueryParameterCollection(2);
				// KeyValue must hold HANGID at index 0 and HANGITEMID at index 1. A list with
				// fewer than two elements throws from the ArrayList indexer, and that surfaces as
				// a LogonException.
				queryPC.Add(":HANGID",KeyValue[0]);
				queryPC.Add(":HANGITEMID",KeyValue[1]);
				data.ExecuteDataset(strSql, queryPC, entityData, "H_INHOSCHARGE_DETAIL_HANG");
				// Like the other overload, this returns the new typed dataset even when the key
				// pair matches no row.
				return entityData;
			}
			catch (Exception e)
			{
				throw new LogonException( e.Message, e);
			}
		}

		#endregion
		
		
		/// <summary>
		/// Returns one DataSet holding two tables, INHOSOFFICE and INHOSLIST, filled by two queries
		/// run in that order on the same instance.
		/// </summary>
		public DataSet GetHangList()
		{
			string strSql=String.Empty;
			
			try 
			{
				DataSet ds=new DataSet();
				
				// Lists each office, with its name, that has at least one hang line with
				// CANCELMARK=0. Lines are joined to H_INHOS_RECORD through DIAGNOSEID, and
				// DISTINCT collapses the repeats caused by several lines per office.
				strSql="SELECT DISTINCT INHOSOFFICEID,T_OFFICE.OFFICE FROM H_INHOSCHARGE_DETAIL_HANG,H_INHOS_RECORD,T_OFFICE WHERE H_INHOSCHARGE_DETAIL_HANG.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND T_OFFICE.OFFICEID = INHOSOFFICEID and CANCELMARK=0";		
				this.data.ExecuteDataset (strSql,ds,"INHOSOFFICE");
				
				// Lists one row for each distinct combination of hang group, patient, bed and
				// office, with the newest HANGID first. Groups cancelled by UpdateHangData are
				// left out by the CANCELMARK=0 filter.
				strSql="SELECT DISTINCT HANGID,H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID,T_OFFICE.OFFICE FROM H_INHOSCHARGE_DETAIL_HANG,T_PATIENT_INFO ,H_INHOS_RECORD,T_OFFICE WHERE H_INHOSCHARGE_DETAIL_HANG.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_INHOSCHARGE_DETAIL_HANG.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_OFFICE.OFFICEID = INHOSOFFICEID and CANCELMARK=0 ORDER BY HANGID DESC";		
				this.data.ExecuteDataset (strSql,ds,"INHOSLIST");
				
				return ds;
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
		}
		
		
		
		/// <summary>
		/// 添加冲销表中冲销数据
		/// </summary>
		/// <param name="hangId">冲销号</param>
		/// <returns></returns>
		public DataSet SetFullDetailAccountData(string hangId)
		{
			string  strSql = string.Empty;
			InHosChargeDetailData myDataSet = new InHosChargeDetailData();
			
			try
			{
				// The two queries differ only in how HANGITEMID is converted to a number and back.
				// The Sybase branch uses INT and CHAR, and any other database gets to_number and
				// to_char.
				if( data.DatabaseType == Sylatro.Data.DatabaseType.Sybase )
				{
					// ORDERID is HANGITEMID plus one, returned as text; for example, a HANGITEMID
					// of '4' yields ORDERID '5'. ESCAPECHARGEMARK is the constant 0, and
					// MEDICARETYPE comes from D_SUMMARY_INFO.ESPECIALCHECK. The inner join with
					// D_SUMMARY_INFO drops any line whose ITEMID has no entry there, and rows come
					// back ordered by DETAILACCOUNTID.
					strSql = @"SELECT 0 AS ESCAPECHARGEMARK,HANGID,CHAR(INT(HANGITEMID)+1) AS ORDERID,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,H_INHOSCHARGE_DETAIL_HANG.ITEMID,H_INHOSCHARGE_DETAIL_HANG.UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICE,OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK, EXECOFFICEID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE FROM H_INHOSCHARGE_DETAIL_HANG,D_SUMMARY_INFO WHERE HANGID=:HANGID AND H_INHOSCHARGE_DETAIL_HANG.ITEMID = D_SUMMARY_INFO.ITEMID ORDER BY DETAILACCOUNTID";
				}
				else
				{
					strSql = @"SELECT 0 AS ESCAPECHARGEMARK,HANGID,to_CHAR(to_number(HANGITEMID)+1) AS ORDERID,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,DETAILACCOUNTID,BILLID,H_INHOSCHARGE_DETAIL_HANG.ITEMID,H_INHOSCHARGE_DETAIL_HANG.UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,EXECOFFICE,OCCUROFFICEID,BILLOFDOCTORID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,CANCELMARK, EXECOFFICEID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE FROM H_INHOSCHARGE_DETAIL_HANG,D_SUMMARY_INFO WHERE HANGID=:HANGID AND H_INHOSCHARGE_DETAIL_HANG.ITEMID = D_SUMMARY_INFO.ITEMID ORDER BY DETAILACCOUNTID";
				}
				
				QueryParameterCollection paraCol = new QueryParameterCollection(1);
				paraCol.Add(":HANGID",hangId);
				// The lines are loaded into an InHosChargeDetailData under the table name
				// H_INHOSCHARGE_DETAIL, so the group's lines come back shaped as charge-detail
				// rows rather than as hang rows.
				this.data.ExecuteDataset(strSql,paraCol,myDataSet,"H_INHOSCHARGE_DETAIL");
				
				// Every row of the dataset's first table gets PITCHON set to false. That column is
				// not in the SELECT list, so it must already exist in the typed dataset's schema.
				foreach(DataRow myRow in myDataSet.Tables[0].Rows)
				{
					myRow.BeginEdit();
					myRow["PITCHON"] = false;
					myRow.EndEdit();
				}
				
				return myDataSet;
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// 冲销作废，删除数据
		/// </summary>
		/// <param name="hangId">冲销号</param>
		public void DeleteHangData(string hangId)
		{
			string strSql = string.Empty;
			try
			{
				int reVal = 0;				
				
				// Removes every line of the group from the hang detail table, whatever its
				// CANCELMARK.
				strSql = "DELETE FROM H_INHOSCHARGE_DETAIL_HANG WHERE HANGID=:HANGID ";
				QueryParameterCollection paraCol = new QueryParameterCollection(1);
				paraCol.Add(":HANGID",hangId);
				reVal = this.data.ExecuteNonQuery(strSql,paraCol);
				
				// A second, separate statement removes the group's rows from
				// H_INHOSLEECHDOM_RECORD_HANG. Neither row count is checked, so a HANGID with no
				// rows in either table completes without error.
				strSql = "DELETE FROM H_INHOSLEECHDOM_RECORD_HANG WHERE HANGID=:HANGID ";				
				QueryParameterCollection paraCol2 = new QueryParameterCollection(1);
				paraCol2.Add(":HANGID",hangId);
				reVal = this.data.ExecuteNonQuery(strSql,paraCol2);
				
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// 按冲销号查询数据
		/// </summary>
		/// <param name="hangId">冲销号</param>
		/// <returns></returns>
		public DataSet FindHangData(string hangId)
		{
			try
			{
				string strSql = "select * from H_INHOSCHARGE_DETAIL_HANG where HANGID=@HANGID union all select * from H_INHOSLEECHDOM_RECORD_HANG where HANGID=@HANGID";				
				// The DataSet is untyped and no table name is passed, so the name of the result
				// table is left to the data layer.
				DataSet ds = new DataSet();
				
				QueryParameterCollection paraCol = new QueryParameterCollection(1);
				paraCol.Add(":HANGID",hangId);
				this.data.ExecuteDataset(strSql,paraCol,ds);
				return ds;
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		
		
		/// <summary>
		/// 更新冲销数据
		/// </summary>
		/// <param name="hangId">冲销号</param>
		public void UpdateHangData(string hangId)
		{
			try
			{
				int val = 0;
				
				// Setting CANCELMARK to 1 hides the group from both queries in GetHangList, which
				// keep only rows with CANCELMARK=0. The rows themselves stay in the table, unlike
				// in DeleteHangData.
				string strSql = "update H_INHOSCHARGE_DETAIL_HANG set CANCELMARK=1 where HANGID=@HANGID";
			
				QueryParameterCollection paraCol = new QueryParameterCollection(1);
				paraCol.Add(":HANGID",hangId);
				val = this.data.ExecuteNonQuery(strSql,paraCol);				
				
				// The matching H_INHOSLEECHDOM_RECORD_HANG rows get LEECHDOMSTATE=1 in a second
				// statement, and a fresh parameter collection is built for it. As in
				// DeleteHangData, neither row count is checked.
				strSql = "update H_INHOSLEECHDOM_RECORD_HANG set LEECHDOMSTATE=1 where HANGID=@HANGID";
				paraCol = new QueryParameterCollection(1);
				paraCol.Add(":HANGID",hangId);
				val = this.data.ExecuteNonQuery(strSql,paraCol);				
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

    }
}
