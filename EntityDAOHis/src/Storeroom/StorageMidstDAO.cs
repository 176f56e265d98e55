/*
 * Reads and writes rows of the T_STORAGEMIDST table through the IDataAccess passed to the
 * constructor, mapping DataRow columns onto colon-prefixed named parameters. Rows are identified
 * by the four columns OFFICEID, LEECHDOMNO, BATCHSERIAL and PERIOD, which form every WHERE clause
 * here. insertEntity and deleteEntity run one statement for each row of the DataSet's
 * T_STORAGEMIDST table, while updateEntity picks INSERT, DELETE or UPDATE per changed row from its
 * RowState. Each method wraps any failure, including a statement that affects zero rows, in a
 * LogonException carrying the original message.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// StorageMidstDAO 的摘要说明。
	/// </summary>
	public class StorageMidstDAO : Sylatro.Framework.IEntityDAO
	{		
		/// <summary>
		/// Set only by the parameterised constructor; with the parameterless one it stays null, and
		/// every method then fails on its first database call, reported as a LogonException.
		/// </summary>
		private IDataAccess data;
		
		public StorageMidstDAO()
		{
		}
		public StorageMidstDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region Entity操作
			
			/// <summary>
			/// 插入Entity类
			/// </summary>
			/// <param name="entityData">StorageMidstData</param>
			public void insertEntity(DataSet entityData)
			{
				try
				{
					
					SqlStruct sqlStruct = new SqlStruct();
					// Each :NAME placeholder is filled per row from the column named in the
					// matching ParamField, so the SQL column list and the ParamField array must be
					// kept in step when a column is added or removed.
					sqlStruct.SqlString = "INSERT INTO T_STORAGEMIDST (ENDTIME,OFFICEID,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,UPAMOUNT,INAMOUNT,OUTAMOUNT,DISCARDAMOUNT,WITHDRAWINAMOUNT,WITHDRAWOUTAMOUNT,MOVEINAMOUNT,MOVEOUTAMOUNT,ADJUSTAMOUNT,DOWMAMOUNT,PERIOD,UPTIME) values (:ENDTIME,:OFFICEID,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:UPAMOUNT,:INAMOUNT,:OUTAMOUNT,:DISCARDAMOUNT,:WITHDRAWINAMOUNT,:WITHDRAWOUTAMOUNT,:MOVEINAMOUNT,:MOVEOUTAMOUNT,:ADJUSTAMOUNT,:DOWMAMOUNT,:PERIOD,:UPTIME)";
					sqlStruct.ParamFields = new ParamField[]
					{new ParamField(":ENDTIME","ENDTIME"),
					 new ParamField(":OFFICEID","OFFICEID"),
					 new ParamField(":LEECHDOMNO","LEECHDOMNO"),
					 new ParamField(":BATCHSERIAL","BATCHSERIAL"),
					 new ParamField(":BATCHNO","BATCHNO"),
					 new ParamField(":BUYPRICE","BUYPRICE"),
					 new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
					 new ParamField(":RETAILPRICE","RETAILPRICE"),
					 new ParamField(":UPAMOUNT","UPAMOUNT"),
					 new ParamField(":INAMOUNT","INAMOUNT"),
					 new ParamField(":OUTAMOUNT","OUTAMOUNT"),
					 new ParamField(":DISCARDAMOUNT","DISCARDAMOUNT"),
					 new ParamField(":WITHDRAWINAMOUNT","WITHDRAWINAMOUNT"),
					 new ParamField(":WITHDRAWOUTAMOUNT","WITHDRAWOUTAMOUNT"),
					 new ParamField(":MOVEINAMOUNT","MOVEINAMOUNT"),
					 new ParamField(":MOVEOUTAMOUNT","MOVEOUTAMOUNT"),
					 new ParamField(":ADJUSTAMOUNT","ADJUSTAMOUNT"),
					 new ParamField(":DOWMAMOUNT","DOWMAMOUNT"),
					 new ParamField(":PERIOD","PERIOD"),
					 new ParamField(":UPTIME","UPTIME")
					};

					int iRet;
					// The table must be named T_STORAGEMIDST in the DataSet; if it is absent the
					// Tables indexer returns null, the loop throws, and the error surfaces as a
					// LogonException.
					foreach(DataRow dataRow in entityData.Tables["T_STORAGEMIDST"].Rows)
					{
						// Row values reach the statement through the ParamField mapping, and the
						// returned count is checked so a row that inserts nothing is treated as an
						// error.
						iRet = data.ExecuteNonQuery(dataRow,sqlStruct);
						// A zero count stops the loop at that row; rows already inserted before it
						// are not undone by this method.
						if (iRet==0)
						{
							throw new LogonException("插入没有成功");
						}
					}

				}
				catch(Exception e)
				{
					// Rewraps everything, so the LogonException thrown just above arrives nested
					// inside another LogonException with the same message.
					throw new LogonException(e.Message,e);
				}
			}
			
			/// <summary>
			/// 更新Entity类
			/// </summary>
			/// <param name="entityData">StorageMidstData</param>
			public void updateEntity(DataSet entityData)
			{
				try
				{
					SqlStruct sqlStruct = new SqlStruct();
					ParamField[] paramFields;
					int iRet = 0;
					// GetChanges returns a separate copy holding the changed rows, or null when
					// nothing has changed, in which case nothing is sent to the database.
					DataSet changes = entityData.GetChanges();
					if (changes == null)
					{
						return;
					}
					foreach(DataRow dataRow in changes.Tables["T_STORAGEMIDST"].Rows)
					{				
						// Rows in any state not listed fall through with no statement; sqlStruct
						// is shared across rows, so each case sets both SqlString and ParamFields
						// before executing.
						switch (dataRow.RowState)
						{
							case DataRowState.Added :
									
								// Same statement and parameter mapping as insertEntity, rebuilt
								// here for each added row.
								sqlStruct.SqlString = "INSERT INTO T_STORAGEMIDST (ENDTIME,OFFICEID,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,UPAMOUNT,INAMOUNT,OUTAMOUNT,DISCARDAMOUNT,WITHDRAWINAMOUNT,WITHDRAWOUTAMOUNT,MOVEINAMOUNT,MOVEOUTAMOUNT,ADJUSTAMOUNT,DOWMAMOUNT,PERIOD,UPTIME) values (:ENDTIME,:OFFICEID,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:UPAMOUNT,:INAMOUNT,:OUTAMOUNT,:DISCARDAMOUNT,:WITHDRAWINAMOUNT,:WITHDRAWOUTAMOUNT,:MOVEINAMOUNT,:MOVEOUTAMOUNT,:ADJUSTAMOUNT,:DOWMAMOUNT,:PERIOD,:UPTIME)";; 
								paramFields = new ParamField[]
								{
						
									 new ParamField(":ENDTIME","ENDTIME"),
									 new ParamField(":OFFICEID","OFFICEID"),
									 new ParamField(":LEECHDOMNO","LEECHDOMNO"),
									 new ParamField(":BATCHSERIAL","BATCHSERIAL"),
									 new ParamField(":BATCHNO","BATCHNO"),
									 new ParamField(":BUYPRICE","BUYPRICE"),
									 new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
									 new ParamField(":RETAILPRICE","RETAILPRICE"),
									 new ParamField(":UPAMOUNT","UPAMOUNT"),
									 new ParamField(":INAMOUNT","INAMOUNT"),
									 new ParamField(":OUTAMOUNT","OUTAMOUNT"),
									 new ParamField(":DISCARDAMOUNT","DISCARDAMOUNT"),
									 new ParamField(":WITHDRAWINAMOUNT","WITHDRAWINAMOUNT"),
									 new ParamField(":WITHDRAWOUTAMOUNT","WITHDRAWOUTAMOUNT"),
									 new ParamField(":MOVEINAMOUNT","MOVEINAMOUNT"),
									 new ParamField(":MOVEOUTAMOUNT","MOVEOUTAMOUNT"),
									 new ParamField(":ADJUSTAMOUNT","ADJUSTAMOUNT"),
									 new ParamField(":DOWMAMOUNT","DOWMAMOUNT"),
									 new ParamField(":PERIOD","PERIOD"),
									 new ParamField(":UPTIME","UPTIME")
								};
								sqlStruct.ParamFields = paramFields;
								iRet = data.ExecuteNonQuery(dataRow,sqlStruct);
								if (iRet==0)
								{
									throw new LogonException("插入没有成功");
								}
								break;
							// Removes the stored row whose four key values match the deleted row's
							// original values.
							case DataRowState.Deleted:
								sqlStruct.SqlString = "DELETE T_STORAGEMIDST "
									+ "WHERE OFFICEID=:OFFICEID "
									+ "AND LEECHDOMNO=:LEECHDOMNO "
									+ "AND BATCHSERIAL=:BATCHSERIAL "
									+ "AND PERIOD=:PERIOD";
			
								paramFields = new ParamField[]
								{
									new ParamField(":OFFICEID","OFFICEID"),
									new ParamField(":LEECHDOMNO","LEECHDOMNO"),
									new ParamField(":BATCHSERIAL","BATCHSERIAL"),
									new ParamField(":PERIOD","PERIOD")
								};
								sqlStruct.ParamFields = paramFields;
								// ADO.NET does not allow reading the current values of a Deleted
								// row, and RejectChanges restores this row to its original values
								// so the key columns can be bound. Only the copy from GetChanges
								// is altered, not the caller's DataSet.
								dataRow.RejectChanges();
								iRet = data.ExecuteNonQuery(dataRow,sqlStruct);
								if (iRet==0)
								{
									throw new LogonException("删除没有成功");
								}
								break;
							case DataRowState.Modified :
			
								// The four key columns appear only in the WHERE clause, so this
								// UPDATE never changes a row's identity; every other column is
								// overwritten with the row's values.
								sqlStruct.SqlString = "UPDATE T_STORAGEMIDST SET ENDTIME=:ENDTIME,BATCHNO=:BATCHNO,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,UPAMOUNT=:UPAMOUNT,INAMOUNT=:INAMOUNT,OUTAMOUNT=:OUTAMOUNT,DISCARDAMOUNT=:DISCARDAMOUNT,WITHDRAWINAMOUNT=:WITHDRAWINAMOUNT,WITHDRAWOUTAMOUNT=:WITHDRAWOUTAMOUNT,MOVEINAMOUNT=:MOVEINAMOUNT,MOVEOUTAMOUNT=:MOVEOUTAMOUNT,ADJUSTAMOUNT=:ADJUSTAMOUNT,DOWMAMOUNT=:DOWMAMOUNT,UPTIME=:UPTIME "
									+ "WHERE OFFICEID=:OFFICEID "
									+ "AND LEECHDOMNO=:LEECHDOMNO "
									+ "AND BATCHSERIAL=:BATCHSERIAL "
									+ "AND PERIOD=:PERIOD";
			
								paramFields = new ParamField[]
								{
			
									 new ParamField(":ENDTIME","ENDTIME"),
									 new ParamField(":BATCHNO","BATCHNO"),
									 new ParamField(":BUYPRICE","BUYPRICE"),
									 new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
									 new ParamField(":RETAILPRICE","RETAILPRICE"),
									 new ParamField(":UPAMOUNT","UPAMOUNT"),
									 new ParamField(":INAMOUNT","INAMOUNT"),
									 new ParamField(":OUTAMOUNT","OUTAMOUNT"),
									 new ParamField(":DISCARDAMOUNT","DISCARDAMOUNT"),
									 new ParamField(":WITHDRAWINAMOUNT","WITHDRAWINAMOUNT"),
									 new ParamField(":WITHDRAWOUTAMOUNT","WITHDRAWOUTAMOUNT"),
									 new ParamField(":MOVEINAMOUNT","MOVEINAMOUNT"),
									 new ParamField(":MOVEOUTAMOUNT","MOVEOUTAMOUNT"),
									 new ParamField(":ADJUSTAMOUNT","ADJUSTAMOUNT"),
									 new ParamField(":DOWMAMOUNT","DOWMAMOUNT"),
									 new ParamField(":UPTIME","UPTIME"),
									 new ParamField(":OFFICEID","OFFICEID"),
									 new ParamField(":LEECHDOMNO","LEECHDOMNO"),
									 new ParamField(":BATCHSERIAL","BATCHSERIAL"),
									 new ParamField(":PERIOD","PERIOD")
								};
			
								sqlStruct.ParamFields = paramFields;
								iRet = data.ExecuteNonQuery(dataRow,sqlStruct);
								// Zero rows updated means no stored row matched the four key
								// values, and the whole call fails at this row.
								if (iRet==0)
								{
									throw new LogonException("更新没有成功");
								}
								break;
						}
					}
					
				}
				catch(Exception e)
				{
					throw new LogonException(e.Message,e);
				}
			}
				
			/// <summary>
			/// 删除Entity类
			/// </summary>
			/// <param name="entityData">StorageMidstData</param>
			public void deleteEntity(DataSet entityData)
			{
				try
				{
					SqlStruct sqlStruct = new SqlStruct();
					// Deletes by the same four-column key as updateEntity, but ignores RowState
					// and sends a statement for every row present in the table.
					sqlStruct.SqlString = "DELETE T_STORAGEMIDST "
						+ "WHERE OFFICEID=:OFFICEID "
						+ "AND LEECHDOMNO=:LEECHDOMNO "
						+ "AND BATCHSERIAL=:BATCHSERIAL "
						+ "AND PERIOD=:PERIOD";
			
					sqlStruct.ParamFields = new ParamField[]
					{
						new ParamField(":OFFICEID","OFFICEID"),
						new ParamField(":LEECHDOMNO","LEECHDOMNO"),
						new ParamField(":BATCHSERIAL","BATCHSERIAL"),
						new ParamField(":PERIOD","PERIOD")
					};

					int iRet;
					foreach(DataRow dataRow in entityData.Tables["T_STORAGEMIDST"].Rows)
					{
						iRet = data.ExecuteNonQuery(dataRow,sqlStruct);
						if (iRet==0)
						{
							throw new LogonException("更新没有成功");
						}
					}

				}
				catch(Exception e)
				{
					throw new LogonException(e.Message,e);
				}
			}
		#endregion

		#region 获得DataSet

		/// <summary>
		/// FindByPrimaryKey(主键查询)
		/// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{

			// The single value is bound to all four key parameters, so a row matches only where
			// OFFICEID, LEECHDOMNO, BATCHSERIAL and PERIOD all equal it.
			try
			{           
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = ""; 
			
				QueryParameterCollection parm;
				EntityData.His.Storeroom.StorageMidstData ds = new EntityData.His.Storeroom.StorageMidstData();
			
				strSql="SELECT T_STORAGEMIDST.ENDTIME,T_STORAGEMIDST.OFFICEID,T_STORAGEMIDST.LEECHDOMNO,T_STORAGEMIDST.BATCHSERIAL,T_STORAGEMIDST.BATCHNO,T_STORAGEMIDST.BUYPRICE,T_STORAGEMIDST.WHOLESALEPRICE,T_STORAGEMIDST.RETAILPRICE,T_STORAGEMIDST.UPAMOUNT,T_STORAGEMIDST.INAMOUNT,T_STORAGEMIDST.OUTAMOUNT,T_STORAGEMIDST.DISCARDAMOUNT,T_STORAGEMIDST.WITHDRAWINAMOUNT,T_STORAGEMIDST.WITHDRAWOUTAMOUNT,T_STORAGEMIDST.MOVEINAMOUNT,T_STORAGEMIDST.MOVEOUTAMOUNT,T_STORAGEMIDST.ADJUSTAMOUNT,T_STORAGEMIDST.DOWMAMOUNT,T_STORAGEMIDST.PERIOD,T_STORAGEMIDST.UPTIME from T_STORAGEMIDST WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND PERIOD=:PERIOD";
				parm = new QueryParameterCollection(4);
			
				parm.Add(":OFFICEID",strKeyValue);
				parm.Add(":LEECHDOMNO",strKeyValue);
				parm.Add(":BATCHSERIAL",strKeyValue);
				parm.Add(":PERIOD",strKeyValue);
			
				// Results fill the typed StorageMidstData under the table name T_STORAGEMIDST, the
				// same name the write methods look up.
				data.ExecuteDataset(strSql,parm,ds,"T_STORAGEMIDST");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
			
		/// <summary>
		/// FindByPrimaryKey(主键查询)
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{

			try
			{          
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = ""; 
			
				QueryParameterCollection parm;
				EntityData.His.Storeroom.StorageMidstData ds = new EntityData.His.Storeroom.StorageMidstData();
			
				strSql="SELECT T_STORAGEMIDST.ENDTIME,T_STORAGEMIDST.OFFICEID,T_STORAGEMIDST.LEECHDOMNO,T_STORAGEMIDST.BATCHSERIAL,T_STORAGEMIDST.BATCHNO,T_STORAGEMIDST.BUYPRICE,T_STORAGEMIDST.WHOLESALEPRICE,T_STORAGEMIDST.RETAILPRICE,T_STORAGEMIDST.UPAMOUNT,T_STORAGEMIDST.INAMOUNT,T_STORAGEMIDST.OUTAMOUNT,T_STORAGEMIDST.DISCARDAMOUNT,T_STORAGEMIDST.WITHDRAWINAMOUNT,T_STORAGEMIDST.WITHDRAWOUTAMOUNT,T_STORAGEMIDST.MOVEINAMOUNT,T_STORAGEMIDST.MOVEOUTAMOUNT,T_STORAGEMIDST.ADJUSTAMOUNT,T_STORAGEMIDST.DOWMAMOUNT,T_STORAGEMIDST.PERIOD,T_STORAGEMIDST.UPTIME from T_STORAGEMIDST WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND PERIOD=:PERIOD";
				parm = new QueryParameterCollection(4);
			
				// KeyValue must hold at least four items in the order OFFICEID, LEECHDOMNO,
				// BATCHSERIAL, PERIOD. A shorter list throws ArgumentOutOfRangeException, which is
				// rethrown as a LogonException.
				parm.Add(":OFFICEID",KeyValue[0]);
				parm.Add(":LEECHDOMNO",KeyValue[1]);
				parm.Add(":BATCHSERIAL",KeyValue[2]);
				parm.Add(":PERIOD",KeyValue[3]);
			
				data.ExecuteDataset(strSql,parm,ds,"T_STORAGEMIDST");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
	}
}
