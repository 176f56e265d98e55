/*
 * Reads and writes rows of the T_SECT_MONEY_SETTINT table through the IDataAccess object given to
 * the constructor. Each write method builds a SqlStruct holding SQL text plus ParamField pairs
 * that tie each SQL placeholder to a DataRow column. It then runs that SqlStruct once per row
 * through data.ExecuteNonQuery and treats zero affected rows as a failure. The query methods fill
 * a new SectMoneySettingData under the table name "T_SECT_MONEY_SETTINT" and return it. Every
 * exception raised inside a method is rethrown as a LogonException carrying the original message,
 * including failures from a null data field when the parameterless constructor was used.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// 数据访问对象类 : SectMoneySettingDAO
	///</summary>
	public class SectMoneySettingDAO : IEntityDAO
	{
		#region 构造函数
		/// <summary>
		/// 默认构造函数
		/// </summary>
        public SectMoneySettingDAO()
		{
		}
		/// <summary>
		/// 带有数据访问层对象的构造函数
		/// </summary>	
		/// <param name="data">数据访问层对象</param>
        public SectMoneySettingDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Shared by every method; it must be set through the second constructor before any insert,
		/// update, delete or query is called.
		/// </summary>
		private IDataAccess data;
		#endregion

		#region 插入方法
		/// <summary>
		///构建向数据库增加记录的方法。
		/// </summary>
		/// <param name="entityData">需要更新的DataSet。</param>
		public void insertEntity(DataSet entityData)
		{
			try 
			{
				//构建插入的SQL语句和参数，并且初始化
				SqlStruct insertSql = new SqlStruct();
                // Only the column name is spliced into the SQL text, so only the column list
                // differs by database type, while the bound placeholder stays @COMMENT1 in both
                // cases.
                string fieldname = "";
                //根据不同的数据库类型，处理可能存在的关键字，以适合SQL语句
                if (data.DatabaseType == DatabaseType.MsAccess)
                    fieldname = "\"COMMENT\"";
                else
                    fieldname = "COMMENT";
                insertSql.SqlString = "INSERT INTO T_SECT_MONEY_SETTINT (ID,REBATEID," + fieldname + ",STOPMONEY,SELFRATE,SHAREPUBLICSCALE) values (@ID,@REBATEID,@COMMENT1,@STOPMONEY,@SELFRATE,@SHAREPUBLICSCALE)";
				
				// Each ParamField names a placeholder and the DataRow column it takes its value
				// from, so @COMMENT1 reads the COMMENT column; the entries follow the
				// placeholders' order in the VALUES list.
				insertSql.ParamFields = new ParamField[]{new ParamField("@ID","ID"),
															new ParamField("@REBATEID","REBATEID"),
															new ParamField("@COMMENT1","COMMENT"),
															new ParamField("@STOPMONEY","STOPMONEY"),
                                                            new ParamField("@SELFRATE", "SELFRATE"),
                                                            new ParamField("@SHAREPUBLICSCALE", "SHAREPUBLICSCALE")
												
			};

				// Every row of the named table is inserted whatever its RowState; if the DataSet
				// has no table by that name, Tables returns null and the loop throws, which the
				// catch below wraps.
				foreach(DataRow row in entityData.Tables["T_SECT_MONEY_SETTINT"].Rows)
				{
					int count = data.ExecuteNonQuery(row,insertSql);
					// A failure here stops the loop, but rows already written by earlier
					// iterations are not undone by this method.
					if(count==0) 
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			} 
			catch (Exception e)
			{
				// This also catches the LogonException thrown inside the loop, so the caller
				// receives a LogonException wrapping another LogonException with the same message.
				throw new LogonException(e.Message,e);
			}
			
		}

		#endregion

		#region 更新方法
		/// <summary>
		///构建向数据库更新记录的方法。
		/// </summary>
		/// <param name="entityData">需要更新的DataSet。</param>
		public void updateEntity(DataSet entityData)
		{
			try 
			{
				//构建SQL语句和参数，并且初始化
				SqlStruct insertSql = new SqlStruct();
                string fieldname = "";
                //根据不同的数据库类型，处理可能存在的关键字，以适合SQL语句
                if (data.DatabaseType == DatabaseType.MsAccess)
                    fieldname = "\"COMMENT\"";
                else
                    fieldname = "COMMENT";
				// GetChanges returns a copy holding only Added, Deleted and Modified rows, or null
				// when nothing changed; a null result makes this line throw, which ends up as a
				// LogonException. Row states in the caller's DataSet are not accepted here.
				foreach(DataRow row in entityData.GetChanges().Tables["T_SECT_MONEY_SETTINT"].Rows)
				{
					//根据不同的记录状态可以执行不同的方法
					switch(row.RowState)
					{
						// Added rows get the same INSERT and parameter mapping as insertEntity; a
						// row in any other state matches no case and is skipped.
						case DataRowState.Added:
                            insertSql.SqlString = "INSERT INTO T_SECT_MONEY_SETTINT (ID,REBATEID," + fieldname + ",STOPMONEY,SELFRATE,SHAREPUBLICSCALE) values (@ID,@REBATEID,@COMMENT1,@STOPMONEY,@SELFRATE,@SHAREPUBLICSCALE)";
							
							insertSql.ParamFields = new ParamField[]{new ParamField("@ID","ID"),
																	 new ParamField("@REBATEID","REBATEID"),
																	 new ParamField("@COMMENT1","COMMENT"),
																	 new ParamField("@STOPMONEY","STOPMONEY"),
                                                                     new ParamField("@SELFRATE", "SELFRATE"),
                                                                     new ParamField("@SHAREPUBLICSCALE", "SHAREPUBLICSCALE")
															
							};   
							int ins_count = data.ExecuteNonQuery(row,insertSql);
							if(ins_count==0) 
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							insertSql.SqlString = "DELETE FROM T_SECT_MONEY_SETTINT WHERE ID=@ID";							
							insertSql.ParamFields = new ParamField[]{
																		new ParamField("@ID","ID")
																	 };   
							// A Deleted row's current values cannot be read, so RejectChanges
							// restores the row in the GetChanges copy to its original values. That
							// makes the ID column readable for @ID, so it must run before
							// ExecuteNonQuery.
							row.RejectChanges();
							int del_count = data.ExecuteNonQuery(row,insertSql);
							if(del_count==0) 
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
                            // Modified rows are matched by ID and all other columns are
                            // overwritten; @ID is listed last in ParamFields to match its place
                            // after the SET list.
                            insertSql.SqlString = "UPDATE T_SECT_MONEY_SETTINT SET REBATEID=@REBATEID," + fieldname + "=@COMMENT1,STOPMONEY=@STOPMONEY,SELFRATE=@SELFRATE,SHAREPUBLICSCALE=@SHAREPUBLICSCALE WHERE ID=@ID";							
							insertSql.ParamFields = new ParamField[]{
																		new ParamField("@REBATEID","REBATEID"),
																		new ParamField("@COMMENT1","COMMENT"),
																		new ParamField("@STOPMONEY","STOPMONEY"),
                                                                        new ParamField("@SELFRATE", "SELFRATE"),
                                                                        new ParamField("@SHAREPUBLICSCALE", "SHAREPUBLICSCALE"),
																		new ParamField("@ID","ID")
																	 };   
							int up_count = data.ExecuteNonQuery(row,insertSql);
							if(up_count==0) 
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}

				}
			} 
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			
		}
		#endregion

		#region 删除方法
		/// <summary>
		///构建向数据库删除记录的方法。
		/// </summary>
		/// <param name="entityData">需要更新的DataSet。</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				sql.SqlString="DELETE FROM T_SECT_MONEY_SETTINT WHERE ID=@ID";
				sql.ParamFields = new ParamField[]{
														new ParamField("@ID","ID")
				};
				// Every row in the table is deleted by its ID regardless of its RowState, with one
				// statement per row.
				foreach(DataRow row in entityData.Tables["T_SECT_MONEY_SETTINT"].Rows)
				{
					int i = data.ExecuteNonQuery(row,sql);
					if(i==0) 
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			} 
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}    
		#endregion

		#region 按主键查询记录的方法
		/// <summary>
		///按主键执行查询的方法,返回一个DataSet。
		/// </summary>
		/// <param name="strKeyValue">主键值。</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string mySQL = "";
				QueryParameterCollection cmdParms;
				EntityData.His.Common.SectMoneySettingData MyEntitySet = new EntityData.His.Common.SectMoneySettingData();
                mySQL = "SELECT T_SECT_MONEY_SETTINT.ID,T_SECT_MONEY_SETTINT.REBATEID,T_SECT_MONEY_SETTINT.COMMENT,T_SECT_MONEY_SETTINT.STOPMONEY,T_SECT_MONEY_SETTINT.SELFRATE,T_SECT_MONEY_SETTINT.SHAREPUBLICSCALE from T_SECT_MONEY_SETTINT WHERE ID=@ID";
				cmdParms = new QueryParameterCollection(1); 
				// The key value is bound as given, so its type must be one the ID column
				// comparison accepts.
				cmdParms.Add("@ID",strKeyValue);
				data.ExecuteDataset(mySQL, cmdParms,MyEntitySet,"T_SECT_MONEY_SETTINT");
				return MyEntitySet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		///按主键执行查询的方法,返回一个DataSet。
		/// </summary>
		/// <param name="KeyValue">主键值的一维数组。</param>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string mySQL = "";
				QueryParameterCollection cmdParms;
				EntityData.His.Common.SectMoneySettingData MyEntitySet = new EntityData.His.Common.SectMoneySettingData();
                mySQL = "SELECT T_SECT_MONEY_SETTINT.ID,T_SECT_MONEY_SETTINT.REBATEID,T_SECT_MONEY_SETTINT.COMMENT,T_SECT_MONEY_SETTINT.STOPMONEY,T_SECT_MONEY_SETTINT.SELFRATE,T_SECT_MONEY_SETTINT.SHAREPUBLICSCALE from T_SECT_MONEY_SETTINT WHERE ID=@ID";
				cmdParms = new QueryParameterCollection(1); 
				// Only the first element of the list is used as the ID; an empty list makes the
				// indexer throw ArgumentOutOfRangeException, which is wrapped below.
				cmdParms.Add("@ID",KeyValue[0]);
				data.ExecuteDataset(mySQL, cmdParms,MyEntitySet,"T_SECT_MONEY_SETTINT");
				return MyEntitySet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// 查询 
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                EntityData.His.Common.SectMoneySettingData MyEntitySet = new EntityData.His.Common.SectMoneySettingData();
                // The join is written as a WHERE condition, so a setting whose REBATEID has no row
                // in T_REBATETYPE is left out. Each returned row also carries the rebate type's
                // name in an extra REBATE column.
                strSql = "SELECT T_SECT_MONEY_SETTINT.*,T_REBATETYPE.REBATENAME As REBATE FROM T_SECT_MONEY_SETTINT,T_REBATETYPE where T_SECT_MONEY_SETTINT.REBATEID = T_REBATETYPE.REBATEID";
                // No placeholders appear in this query, so the overload without a parameter
                // collection is used.
                data.ExecuteDataset(strSql, MyEntitySet, "T_SECT_MONEY_SETTINT");
                return MyEntitySet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		/// <summary>
		///按REBATEID执行查询的方法,返回一个DataSet。
		/// </summary>
		/// <param name="rebateID">REBATEID的值。</param>
        public DataSet FindByRebateID(string rebateID)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
				string mySQL = "";
				QueryParameterCollection cmdParms;
				EntityData.His.Common.SectMoneySettingData MyEntitySet = new EntityData.His.Common.SectMoneySettingData();
                // The rows come back in ascending STOPMONEY order for the given REBATEID, and only
                // the six table columns are selected, without the REBATE name column that FindAll
                // adds.
                mySQL = "SELECT T_SECT_MONEY_SETTINT.ID,T_SECT_MONEY_SETTINT.REBATEID,T_SECT_MONEY_SETTINT.COMMENT,T_SECT_MONEY_SETTINT.STOPMONEY,T_SECT_MONEY_SETTINT.SELFRATE,T_SECT_MONEY_SETTINT.SHAREPUBLICSCALE  from T_SECT_MONEY_SETTINT WHERE REBATEID=@REBATEID ORDER BY STOPMONEY";
				cmdParms = new QueryParameterCollection(1); 
                cmdParms.Add("@REBATEID", rebateID);
                data.ExecuteDataset(mySQL, cmdParms, MyEntitySet, "T_SECT_MONEY_SETTINT");
				return MyEntitySet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
	}
}
