/*
 * Reads and writes rows of PER_BONUSGATHER_DETAIL through the IDataAccess given to the
 * constructor, using ADO.NET DataSets. Write methods pair each SQL parameter with a DataRow column
 * through ParamField, then run the statement once per row of the DataSet table named
 * PER_BONUSGATHER_DETAIL. Read methods fill a new BonusGatherDetailData set under that same table
 * name. Rows are identified by four columns: FORMSNAME, BONUSMONTH, BONUSOBJECTCODE and FORMSHEAD.
 * One query instead totals audited rows of PER_BONUS_ALLOT into rows of the same shape, and every
 * method rewraps any exception as a LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;


namespace EntityDAO.His.Performance
{
	public class BonusGatherDetailDAO : IEntityDAO
	{
		/// <summary>
		/// Every method uses this field, and the parameterless constructor leaves it null, so each
		/// call on such an instance fails and comes out as a LogonException.
		/// </summary>
		private IDataAccess data;
		public BonusGatherDetailDAO()
		{
		}

		public BonusGatherDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员
		/// <summary>
		/// Inserts every row of the table whatever its RowState, including Unchanged rows, and
		/// ignores the affected-row counts; if the set has no such table, Tables[...] gives null
		/// and the loop throws.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct SqlObj = new SqlStruct();
				
				
				SqlObj.SqlString = @"INSERT INTO PER_BONUSGATHER_DETAIL (FORMSNAME,BONUSMONTH,BONUSOBJECTCODE,FORMSHEAD,ITEMBONUS,ITEMSUM,BONUSSUM) 
							 VALUES (@FORMSNAME,@BONUSMONTH,@BONUSOBJECTCODE,@FORMSHEAD,@ITEMBONUS,@ITEMSUM,@BONUSSUM) ";


				// The column list leaves out BONUSGATHERID, which FindAll sorts by, so this insert
				// never sets it.
				SqlObj.ParamFields = new ParamField[]{
														 new ParamField(@"@FORMSNAME","FORMSNAME"),
														 new ParamField(@"@BONUSMONTH","BONUSMONTH"),
														 new ParamField(@"@BONUSOBJECTCODE","BONUSOBJECTCODE"),
														 new ParamField(@"@FORMSHEAD","FORMSHEAD"),
														 new ParamField(@"@ITEMBONUS","ITEMBONUS"),
														 new ParamField(@"@ITEMSUM","ITEMSUM"),
														 new ParamField(@"@BONUSSUM","BONUSSUM")};


				//执行数据库操作
				foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(dr, SqlObj);
				}
			}
			catch (Exception ex)
			{
				// Keeps the message and makes the caught exception the inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Applies a DataSet's pending changes row by row: Modified rows are updated, Added rows
		/// inserted, Deleted rows deleted, and Unchanged rows skipped. A statement that affects
		/// zero rows ends the loop with an exception, so earlier rows are already written to the
		/// database and later ones are not.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct SqlObj = new SqlStruct();
				
				// The WHERE clause reuses the SET parameters, so the stored row is matched on the
				// DataRow's current key values.
				SqlObj.SqlString = @"UPDATE PER_BONUSGATHER_DETAIL SET FORMSNAME=@FORMSNAME,BONUSMONTH=@BONUSMONTH,BONUSOBJECTCODE=@BONUSOBJECTCODE,
						   					     FORMSHEAD=@FORMSHEAD,ITEMBONUS=@ITEMBONUS,ITEMSUM=@ITEMSUM,BONUSSUM=@BONUSSUM 
							   WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND FORMSHEAD=@FORMSHEAD";

				//定义参数
				SqlObj.ParamFields = new ParamField[]{
														 new ParamField(@"@FORMSNAME","FORMSNAME"),
														 new ParamField(@"@BONUSMONTH","BONUSMONTH"),
														 new ParamField(@"@BONUSOBJECTCODE","BONUSOBJECTCODE"),
														 new ParamField(@"@FORMSHEAD","FORMSHEAD"),
														 new ParamField(@"@ITEMBONUS","ITEMBONUS"),
														 new ParamField(@"@ITEMSUM","ITEMSUM"),
														 new ParamField(@"@BONUSSUM","BONUSSUM")};


				int iRow;
				//执行数据库操作
				foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_DETAIL"].Rows)
				{
					if ( dr.RowState == DataRowState.Modified ) 
					{ 
						iRow = data.ExecuteNonQuery(dr, SqlObj);
						// Zero means no stored row has these four key values; the outer catch
						// wraps this exception again, so the caller gets a LogonException whose
						// inner exception is this one.
						if ( iRow == 0 ) 
						{
							throw new LogonException( "奖金信息没有更新成功UPDATE--" );
						}
					} 

					if ( dr.RowState == DataRowState.Added ) 
					{
						SqlStruct SqlObj1 = new SqlStruct();
						SqlObj1.SqlString = @"INSERT INTO PER_BONUSGATHER_DETAIL (FORMSNAME,BONUSMONTH,BONUSOBJECTCODE,FORMSHEAD,ITEMBONUS,ITEMSUM,BONUSSUM) 
							 VALUES (@FORMSNAME,@BONUSMONTH,@BONUSOBJECTCODE,@FORMSHEAD,@ITEMBONUS,@ITEMSUM,@BONUSSUM) ";
						// The insert shares the update's parameter array, because both bind the
						// same seven columns.
						SqlObj1.ParamFields = SqlObj.ParamFields;
						iRow = data.ExecuteNonQuery(dr, SqlObj1);
						if ( iRow == 0 ) 
						{
							throw new LogonException( "奖金信息没有更新成功INSERT--" );
						}
					}
					//执行数据库操作
					if ( dr.RowState == DataRowState.Deleted )
					{
						// RejectChanges below turns the deleted row back into an Unchanged row
						// with its original values, so its key columns can be read for the DELETE;
						// afterwards the DataSet no longer marks that row as deleted.
						SqlStruct SqlObj2 = new SqlStruct();
						SqlObj2.SqlString = @"DELETE FROM PER_BONUSGATHER_DETAIL  WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND FORMSHEAD=@FORMSHEAD ";
						dr.RejectChanges(); //不加这个语句出错：删除记录时在参数赋值时出现“该行已从该表中删除”
						//定义参数
						SqlObj2.ParamFields = new ParamField[]{
																  new ParamField(@"@FORMSNAME","FORMSNAME"),
																  new ParamField(@"@BONUSMONTH","BONUSMONTH"),
																  new ParamField(@"@BONUSOBJECTCODE","BONUSOBJECTCODE"),
																  new ParamField(@"@FORMSHEAD","FORMSHEAD")};
						iRow = data.ExecuteNonQuery( dr, SqlObj2 );
						if ( iRow == 0 ) 
						{
							throw new LogonException( "奖金信息没有更新成功DELETE--" );
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes by key every row of the table, whatever its RowState, and ignores the counts, so
		/// a row with no stored match raises no error.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{

			try
			{
				SqlStruct SqlObj = new SqlStruct();
				
				SqlObj.SqlString = @"DELETE FROM PER_BONUSGATHER_DETAIL  WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH AND BONUSOBJECTCODE=@BONUSOBJECTCODE AND FORMSHEAD=@FORMSHEAD ";

				//定义参数
				SqlObj.ParamFields = new ParamField[]{
														 new ParamField(@"@FORMSNAME","FORMSNAME"),
														 new ParamField(@"@BONUSMONTH","BONUSMONTH"),
														 new ParamField(@"@BONUSOBJECTCODE","BONUSOBJECTCODE"),
														 new ParamField(@"@FORMSHEAD","FORMSHEAD")};
				//执行数据库操作
				foreach (DataRow dr in entityData.Tables["PER_BONUSGATHER_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(dr, SqlObj);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlObj = new SqlStruct();

				string strSQL="";
				QueryParameterCollection paramtercoll;
				EntityData.His.Performance.BonusGatherDetailData entitydata = new EntityData.His.Performance.BonusGatherDetailData();
				// The single argument is the form name, the leading key column: every detail row
				// of that form is returned.
				strSQL = "SELECT * FROM PER_BONUSGATHER_DETAIL WHERE FORMSNAME=@FORMSNAME ";
				paramtercoll=new QueryParameterCollection(1);
				paramtercoll.Add("@FORMSNAME",strKeyValue);
				data.ExecuteDataset(strSQL,paramtercoll,entitydata,"PER_BONUSGATHER_DETAIL");

				return entitydata;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 返回所有数据实体
		/// </summary>
		/// <returns>返回数据集对象</returns>
		public DataSet FindAll()
		{
			try
			{
				EntityData.His.Performance.BonusGatherDetailData entitydata = new EntityData.His.Performance.BonusGatherDetailData();
				// Returns the whole table with no filter, sorted by BONUSGATHERID.
				string strSQL = "SELECT * FROM PER_BONUSGATHER_DETAIL ORDER BY BONUSGATHERID";
				
				data.ExecuteDataset(strSQL,entitydata,"PER_BONUSGATHER_DETAIL");

				return entitydata;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        public DataSet Find()
        {
            try
            {
                EntityData.His.Performance.BonusGatherDetailData entitydata = new EntityData.His.Performance.BonusGatherDetailData();
                // 1=2 is never true, so the query returns no rows; rows a caller later adds to the
                // returned table are in Added state, and updateEntity inserts those.
                string strSQL = "SELECT * FROM PER_BONUSGATHER_DETAIL WHERE 1=2";

                data.ExecuteDataset(strSQL, entitydata, "PER_BONUSGATHER_DETAIL");

                return entitydata;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 汇总奖金汇总--按照奖金层和效益发生科室分组
		/// </summary>
		/// <returns>返回数据集对象</returns>
		public DataSet BonusGatherDetailGroup(string formsName, string bonusMonth)
		{
			try
			{
				EntityData.His.Performance.BonusGatherDetailData entitydata = new EntityData.His.Performance.BonusGatherDetailData();
				// Counts only PER_BONUS_ALLOT rows whose AUDITINGTIME and AUDITINGUSER are both
				// set. In each group ITEMSUM and BONUSSUM are summed, BONUSTIME1 takes the
				// earliest value and BONUSTIME2 the latest. For example, two audited rows for one
				// object and item bonus, with BONUSSUM 100 and 50, give one row with 150.
				// ITEMBONUS is a grouping column, so rows that differ in it stay separate.
				string strSQL = @"SELECT FORMSNAME,BONUSMONTH,BONUSOBJECTCODE,BONUSOBJECTNAME,FORMSHEAD,
									 SUM(ITEMSUM) ITEMSUM,ITEMBONUS,MIN(BONUSTIME1) BONUSTIME1,
                                     MAX(BONUSTIME2) BONUSTIME2,SUM(BONUSSUM) BONUSSUM
									 FROM PER_BONUS_ALLOT
									 WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH AND (AUDITINGTIME IS NOT NULL AND AUDITINGUSER IS NOT NULL) GROUP BY FORMSNAME,BONUSMONTH,BONUSOBJECTCODE,BONUSOBJECTNAME,FORMSHEAD,ITEMBONUS ";
				QueryParameterCollection paramtersColl;
				paramtersColl = new QueryParameterCollection(2);
				paramtersColl.Add("@FORMSNAME",formsName);
				paramtersColl.Add("@BONUSMONTH",bonusMonth);
				// The rows are read from PER_BONUS_ALLOT but loaded under the name
				// PER_BONUSGATHER_DETAIL, so they carry all seven columns the insert binds, plus
				// BONUSOBJECTNAME and the two time columns, which no write here stores.
				data.ExecuteDataset(strSQL, paramtersColl, (DataSet)entitydata, "PER_BONUSGATHER_DETAIL");
				return entitydata;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindBonusGatherDetail(string formsName, string bonusMonth)
		{
			try
			{
				EntityData.His.Performance.BonusGatherDetailData entitydata = new EntityData.His.Performance.BonusGatherDetailData();
				// Selects the same set of rows that deleteGatherMonthDetail removes for this form
				// and month.
				string strSQL = @"SELECT * FROM PER_BONUSGATHER_DETAIL WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH";
				QueryParameterCollection paramtersColl;
				paramtersColl = new QueryParameterCollection(2);
				paramtersColl.Add("@FORMSNAME",formsName);
				paramtersColl.Add("@BONUSMONTH",bonusMonth);
				data.ExecuteDataset(strSQL, paramtersColl, (DataSet)entitydata, "PER_BONUSGATHER_DETAIL");
				return entitydata;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Removes every detail row of one form and month in one statement; if no stored row has
		/// that pair, the zero count makes the call throw instead of doing nothing.
		/// </summary>
		public void deleteGatherMonthDetail(string formsName, string bonusMonth)
		{
			try
			{
				int iRow=0;
				string strSQL="";
				QueryParameterCollection paramtersColl=new QueryParameterCollection(2);
				strSQL = @"DELETE FROM PER_BONUSGATHER_DETAIL  WHERE FORMSNAME=@FORMSNAME AND BONUSMONTH=@BONUSMONTH ";
				paramtersColl.Add("@FORMSNAME",formsName);
				paramtersColl.Add("@BONUSMONTH",bonusMonth);
				iRow=data.ExecuteNonQuery(strSQL, paramtersColl);
				if (iRow==0)
				{
					throw new LogonException( "删除没有成功" );
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
