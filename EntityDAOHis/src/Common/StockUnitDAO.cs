/*
 * Maintains T_STOCK_UNIT rows for a StockUnitData dataset through an IDataAccess supplied at
 * construction. Writes pair a statement with placeholder-to-column mappings in a SqlStruct and
 * send each DataRow to ExecuteNonQuery. Each write checks the returned count and throws on zero,
 * which stops the loop at that row. Queries fill a new StockUnitData under the table name
 * T_STOCK_UNIT: the variants filter on CUSTOMNO, match a prefix across four code columns, or find
 * one unit by name. StopStockunitIdBy changes only DELETEFLAG. Every failure, including the
 * zero-count checks, reaches the caller as a LogonException.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	public class StockUnitDAO:IEntityDAO
	{
		/// <summary>
		/// Set only by the constructor taking IDataAccess; the parameterless constructor leaves it
		/// unset, so that constructor must be used before any call.
		/// </summary>
		private IDataAccess data;
		#region 构造函数
		public StockUnitDAO()
		{
		}
		public StockUnitDAO(IDataAccess data)
		{
			this.data=data;
		}
		#endregion

		#region 接口实现部分
		/// <summary>
		/// 向数据源添加数据
		/// </summary>
		/// <param name="entityData">需要进行更新的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The column list, the values list and the nineteen ParamField pairs below must
				// stay aligned by name; adding a column means editing all three together.
				SqlStruct modify=new SqlStruct();
				
				//向数据源插数据
				//insert表T_STOCK_UNIT，注意：inset语句字段需要对应于数据表的实际字段
				modify.SqlString="INSERT INTO T_STOCK_UNIT" +
					" (STOCKUNITID,CODENO,SPEELNO,CUSTOMNO,STROKENO,UNITNAME,PERMITNO,PERMITTIMELIMIT,BUSNESSPERMIT,PATENTTIMELIMIT,TAXNO,UNITADD,UNITPHONE,POSTNO,BANK,ACCOUNTS,LINKMAN,LINKPHONE,ARCHIVESTIME)"+
					" values (:STOCKUNITID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:UNITNAME,:PERMITNO,:PERMITTIMELIMIT,:BUSNESSPERMIT,:PATENTTIMELIMIT,:TAXNO,:UNITADD,:UNITPHONE,:POSTNO,:BANK,:ACCOUNTS,:LINKMAN,:LINKPHONE,:ARCHIVESTIME)";

				//映射参数
				modify.ParamFields=new ParamField[19]
				{
					new ParamField(":STOCKUNITID","STOCKUNITID"),new ParamField(":CODENO","CODENO"),new ParamField(":SPEELNO","SPEELNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":UNITNAME","UNITNAME"),new ParamField(":PERMITNO","PERMITNO"),new ParamField(":PERMITTIMELIMIT","PERMITTIMELIMIT"),new ParamField(":BUSNESSPERMIT","BUSNESSPERMIT"),new ParamField(":PATENTTIMELIMIT","PATENTTIMELIMIT"),new ParamField(":TAXNO","TAXNO"),new ParamField(":UNITADD","UNITADD"),new ParamField(":UNITPHONE","UNITPHONE"),new ParamField(":POSTNO","POSTNO"),new ParamField(":BANK","BANK"),new ParamField(":ACCOUNTS","ACCOUNTS"),new ParamField(":LINKMAN","LINKMAN"),new ParamField(":LINKPHONE","LINKPHONE"),new ParamField(":ARCHIVESTIME","ARCHIVESTIME")
				};
				//增加新增记录的CODE
                int InsertCode;
                foreach (DataRow row in entityData.Tables["T_STOCK_UNIT"].Rows)
                {
                    // Only Added rows are inserted, and Unchanged, Modified and Deleted rows are
                    // skipped, so a whole loaded dataset can be passed in.
                    if (row.RowState == DataRowState.Added)
                    {
						
                        //执行增加
                        InsertCode = data.ExecuteNonQuery(row, modify);
                        // A count of 0 means the statement ran but wrote no row. The exception
                        // thrown here is caught below and wrapped again with the same message, and
                        // rows after this one are not sent.
                        if (InsertCode == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 从数据源更改数据
		/// </summary>
		/// <param name="entityData">需要进行更改的数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct modify=new SqlStruct();
				
				// GetChanges returns null when the dataset holds no Added, Deleted or Modified
				// rows; the Tables access then throws NullReferenceException, reported as a
				// LogonException.
				foreach(DataRow row in entityData.GetChanges().Tables["T_STOCK_UNIT"].Rows)
				{
					// Each case resets SqlString and ParamFields on the shared SqlStruct before
					// executing, so a case never runs with the previous row's statement.
					switch(row.RowState)
					{
							//增加记录
						case DataRowState.Added:
							//向数据源插数据
							//insert表T_STOCK_UNIT，注意：inset语句字段需要对应于数据表的实际字段
                            modify.SqlString = "INSERT INTO T_STOCK_UNIT" +
								" (STOCKUNITID,CODENO,SPEELNO,CUSTOMNO,STROKENO,UNITNAME,PERMITNO,PERMITTIMELIMIT,BUSNESSPERMIT,PATENTTIMELIMIT,TAXNO,UNITADD,UNITPHONE,POSTNO,BANK,ACCOUNTS,LINKMAN,LINKPHONE,ARCHIVESTIME)" +
								" values (:STOCKUNITID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:UNITNAME,:PERMITNO,:PERMITTIMELIMIT,:BUSNESSPERMIT,:PATENTTIMELIMIT,:TAXNO,:UNITADD,:UNITPHONE,:POSTNO,:BANK,:ACCOUNTS,:LINKMAN,:LINKPHONE,:ARCHIVESTIME)";
							//映射参数
                            modify.ParamFields = new ParamField[19]{
															   new ParamField(":STOCKUNITID","STOCKUNITID"),new ParamField(":CODENO","CODENO"),new ParamField(":SPEELNO","SPEELNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":UNITNAME","UNITNAME"),new ParamField(":PERMITNO","PERMITNO"),new ParamField(":PERMITTIMELIMIT","PERMITTIMELIMIT"),new ParamField(":BUSNESSPERMIT","BUSNESSPERMIT"),new ParamField(":PATENTTIMELIMIT","PATENTTIMELIMIT"),new ParamField(":TAXNO","TAXNO"),new ParamField(":UNITADD","UNITADD"),new ParamField(":UNITPHONE","UNITPHONE"),new ParamField(":POSTNO","POSTNO"),new ParamField(":BANK","BANK"),new ParamField(":ACCOUNTS","ACCOUNTS"),new ParamField(":LINKMAN","LINKMAN"),new ParamField(":LINKPHONE","LINKPHONE"),new ParamField(":ARCHIVESTIME","ARCHIVESTIME")
														   };

                            int InsertCode = data.ExecuteNonQuery(row, modify);
                            // As in insertEntity, zero affected rows for an added row aborts the
                            // loop; later rows in the change set are not sent.
                            if (InsertCode == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
							break;
							//删除记录
						case DataRowState.Deleted:
							modify.SqlString="DELETE FROM T_STOCK_UNIT WHERE STOCKUNITID=:STOCKUNITID";
							// RejectChanges restores the deleted row's original values in the
							// GetChanges copy so STOCKUNITID can be read; the caller's dataset is
							// not touched.
							modify.ParamFields=new ParamField[1]{new ParamField(":STOCKUNITID","STOCKUNITID")};
							//恢复被删除的记录的方法
							row.RejectChanges();
							//执行删除记录
                            int DeleteCode = data.ExecuteNonQuery(row, modify);
                            // Zero means no row in the table had this STOCKUNITID.
                            if (DeleteCode == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
							break;
							//修改记录
						case DataRowState.Modified:
							// All eighteen non-key columns are rewritten from the row's current
							// values, keyed on STOCKUNITID.
							modify.SqlString="UPDATE T_STOCK_UNIT SET CODENO=:CODENO,SPEELNO=:SPEELNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,UNITNAME=:UNITNAME,PERMITNO=:PERMITNO,PERMITTIMELIMIT=:PERMITTIMELIMIT,BUSNESSPERMIT=:BUSNESSPERMIT,PATENTTIMELIMIT=:PATENTTIMELIMIT,TAXNO=:TAXNO,UNITADD=:UNITADD,UNITPHONE=:UNITPHONE,POSTNO=:POSTNO,BANK=:BANK,ACCOUNTS=:ACCOUNTS,LINKMAN=:LINKMAN,LINKPHONE=:LINKPHONE,ARCHIVESTIME=:ARCHIVESTIME"+
								" WHERE STOCKUNITID=:STOCKUNITID";
							// STOCKUNITID comes last, matching its placeholder's position after
							// the SET list.
							modify.ParamFields=new ParamField[19]{
															   new ParamField(":CODENO","CODENO"),new ParamField(":SPEELNO","SPEELNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":STROKENO","STROKENO"),new ParamField(":UNITNAME","UNITNAME"),new ParamField(":PERMITNO","PERMITNO"),new ParamField(":PERMITTIMELIMIT","PERMITTIMELIMIT"),new ParamField(":BUSNESSPERMIT","BUSNESSPERMIT"),new ParamField(":PATENTTIMELIMIT","PATENTTIMELIMIT"),new ParamField(":TAXNO","TAXNO"),new ParamField(":UNITADD","UNITADD"),new ParamField(":UNITPHONE","UNITPHONE"),new ParamField(":POSTNO","POSTNO"),new ParamField(":BANK","BANK"),new ParamField(":ACCOUNTS","ACCOUNTS"),new ParamField(":LINKMAN","LINKMAN"),new ParamField(":LINKPHONE","LINKPHONE"),new ParamField(":ARCHIVESTIME","ARCHIVESTIME"),new ParamField(":STOCKUNITID","STOCKUNITID")
														   };
							//执行更新
                            int UpdateCode = data.ExecuteNonQuery(row, modify);
							// Zero means no row matched the STOCKUNITID, and the loop stops at
							// this row.
							if(UpdateCode==0)
							{
								throw new LogonException("记录没有更新成功！");
							}
                            break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 从数据源删除数据
		/// </summary>
		/// <param name="entityData">需要进行删除的数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct modify=new SqlStruct();
				
				//向数据源删除数据
				//delete表T_STOCK_UNIT，注意：delete语句字段需要对应于数据表的实际字段
				modify.SqlString="DELETE FROM T_STOCK_UNIT WHERE STOCKUNITID=:STOCKUNITID";
				//映射参数
				modify.ParamFields=new ParamField[1]{new ParamField(":STOCKUNITID","STOCKUNITID")};
                int DeleteCode;
                // Every row is deleted by STOCKUNITID whatever its RowState; the first key that
                // matches no row throws, and the remaining rows are not attempted.
                foreach (DataRow row in entityData.Tables["T_STOCK_UNIT"].Rows)
                {
                    //执行删
                    DeleteCode = data.ExecuteNonQuery(row, modify);
                    if (DeleteCode == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }


			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查找并返回数据
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>返回得到的数据集</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string strSql="";
				//select表T_STOCK_UNIT，注意：select语句字段需要和数据表的实际字段一致
				strSql ="SELECT T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.CODENO,T_STOCK_UNIT.SPEELNO,T_STOCK_UNIT.CUSTOMNO,T_STOCK_UNIT.STROKENO,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.PERMITNO,T_STOCK_UNIT.PERMITTIMELIMIT,T_STOCK_UNIT.BUSNESSPERMIT,T_STOCK_UNIT.PATENTTIMELIMIT,T_STOCK_UNIT.TAXNO,T_STOCK_UNIT.UNITADD,T_STOCK_UNIT.UNITPHONE,T_STOCK_UNIT.POSTNO,T_STOCK_UNIT.BANK,T_STOCK_UNIT.ACCOUNTS,T_STOCK_UNIT.LINKMAN,T_STOCK_UNIT.LINKPHONE,T_STOCK_UNIT.ARCHIVESTIME from T_STOCK_UNIT WHERE STOCKUNITID=:STOCKUNITID";

				//若有参数加入到QueryParameterCollection中去，若需要映射的话用ParamFields映射到QueryParameterCollection中去
				QueryParameterCollection p = new QueryParameterCollection(1);
				// The key is bound as passed, with no conversion, so its type has to suit the
				// STOCKUNITID column.
				p.Add(":STOCKUNITID",strKeyValue);
				
				StockUnitData ds=new StockUnitData();
				data.ExecuteDataset(strSql,p,ds,"T_STOCK_UNIT");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据主键查询查找并返回数据
		/// </summary>
		/// <param name="KeyValue">主键</param>
		/// <returns>返回得到的数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string strSql="";
				//select表T_STOCK_UNIT，注意：select语句字段需要和数据表的实际字段一致
				strSql ="SELECT T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.CODENO,T_STOCK_UNIT.SPEELNO,T_STOCK_UNIT.CUSTOMNO,T_STOCK_UNIT.STROKENO,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.PERMITNO,T_STOCK_UNIT.PERMITTIMELIMIT,T_STOCK_UNIT.BUSNESSPERMIT,T_STOCK_UNIT.PATENTTIMELIMIT,T_STOCK_UNIT.TAXNO,T_STOCK_UNIT.UNITADD,T_STOCK_UNIT.UNITPHONE,T_STOCK_UNIT.POSTNO,T_STOCK_UNIT.BANK,T_STOCK_UNIT.ACCOUNTS,T_STOCK_UNIT.LINKMAN,T_STOCK_UNIT.LINKPHONE,T_STOCK_UNIT.ARCHIVESTIME from T_STOCK_UNIT WHERE STOCKUNITID=:STOCKUNITID";

				//若有参数加入到QueryParameterCollection中去，若需要映射的话用ParamFields映射到QueryParameterCollection中去
                QueryParameterCollection p = new QueryParameterCollection(1);
                // Only the first element is used; an empty list makes the indexer throw
                // ArgumentOutOfRangeException, reported as a LogonException.
                p.Add(":STOCKUNITID", KeyValue[0]);
				StockUnitData ds=new StockUnitData();
				data.ExecuteDataset(strSql,p,ds,"T_STOCK_UNIT");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 向数据库发送查询语句并返回得到的数据集
		/// </summary>
		/// <returns>返回得到的数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				//Select语句要和表的实际字段一致
				string strSql="SELECT * FROM T_STOCK_UNIT WHERE   CUSTOMNO<>'04'  and   CUSTOMNO<>'11' AND CUSTOMNO<>'12'";
				StockUnitData ds=new StockUnitData();
				data.ExecuteDataset(strSql,ds,"T_STOCK_UNIT");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 注射药品供应商 2005-05-19
		/// </summary>
		/// <returns></returns>
		public DataSet FindMaterialAll()
		{
			try
			{
				//Select语句要和表的实际字段一致
				string strSql="SELECT * FROM T_STOCK_UNIT WHERE CUSTOMNO='04'";
				StockUnitData ds=new StockUnitData();
				data.ExecuteDataset(strSql,ds,"T_STOCK_UNIT");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 向数据库发送查询语句并返回得到的数据集
		/// </summary>
		/// <param name="strValue">查询条件</param>	
		/// <returns>返回得到的数据集</returns>
		public DataSet FindAll(string strValue)
		{
			try
			{
				string strSql="";
				// An empty string returns the whole table with no CUSTOMNO filter, unlike
				// FindAll(). A null argument is not equal to "" and fails at ToUpper below, which
				// is reported as a LogonException.
				if(strValue=="")
				{
					strSql="SELECT * FROM T_STOCK_UNIT";
					StockUnitData ds=new StockUnitData();
					data.ExecuteDataset(strSql,ds,"T_STOCK_UNIT");
					return ds;
				}
				else
				{
					QueryParameterCollection p = new QueryParameterCollection(2);
					// The value becomes a prefix pattern in both cases. For example, "ab" gives
					// "AB%" and "ab%", so "ABC" and "abc" match but "Abc" matches neither. Any %
					// or _ inside the value acts as a LIKE wildcard.
					p.Add(":UPPERVALUE",strValue.ToUpper()+"%");
					p.Add(":LOWERVALUE",strValue.ToLower()+"%");

					//Select语句要和表的实际字段一致
					strSql="SELECT * FROM T_STOCK_UNIT WHERE ";
					// A row is returned when any of CODENO, SPEELNO, CUSTOMNO or STROKENO starts
					// with either pattern; the same two parameters are reused by every LIKE.
					strSql=strSql+"CODENO LIKE :UPPERVALUE";
					strSql=strSql+" OR CODENO LIKE :LOWERVALUE";
					// The column here is SPEELNO, the same one the insert and update statements
					// write.
					strSql=strSql+" OR SPEELNO LIKE :UPPERVALUE";
					strSql=strSql+" OR SPEELNO LIKE :LOWERVALUE";
					strSql=strSql+" OR CUSTOMNO LIKE :UPPERVALUE";
					strSql=strSql+" OR CUSTOMNO LIKE :LOWERVALUE";
					strSql=strSql+" OR STROKENO LIKE :UPPERVALUE";
					strSql=strSql+" OR STROKENO LIKE :LOWERVALUE";
					StockUnitData ds=new StockUnitData();
					data.ExecuteDataset(strSql,p,ds,"T_STOCK_UNIT");
					return ds;
				}
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion 


		/// <summary>
		/// Matches the literal anywhere in UNITNAME and returns the first row's STOCKUNITID,
		/// trimmed. With several matches and no ORDER BY, the database decides which row comes
		/// first.
		/// </summary>
		public string FindStockunitIdByInit()
		{
			string strStockunitId="";
			try
			{
				string sql="SELECT STOCKUNITID FROM T_STOCK_UNIT where UNITNAME LIKE '%初始%'";
				DataSet day=new DataSet();
				data.ExecuteDataset(sql,day);
				// No match raises an exception carrying its message, which the catch wraps as a
				// LogonException, so the empty starting value is never returned.
				if(day.Tables[0].Rows.Count>0)
				strStockunitId=day.Tables[0].Rows[0]["STOCKUNITID"].ToString().Trim();
				else 
					throw new Exception("请在进货单位代码中维护初始录入编号!");
				return strStockunitId;
			}
			catch(Exception ex)
			{
				throw new  LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 启用停用单位 2005-09-22
		/// </summary>
		/// <param name="STOCKUNITID"></param>
		/// <param name="flag"></param>
		public void StopStockunitIdBy(string STOCKUNITID, string flag)
		{
			try
			{
				QueryParameterCollection parameterCollection = new QueryParameterCollection();
				string SqlText = string.Empty;
				// Only a flag exactly equal to the literal sets DELETEFLAG to 3; any other value,
				// including null, sets it to 0.
				if(flag == "停用")
				{
					SqlText =  "update   T_STOCK_UNIT   set   DELETEFLAG =3   WHERE STOCKUNITID=:STOCKUNITID";
				}
				else
				{
					SqlText =  "update   T_STOCK_UNIT   set   DELETEFLAG =0   WHERE STOCKUNITID=:STOCKUNITID";
				}
				parameterCollection.Add(":STOCKUNITID", STOCKUNITID);
				int delCode = data.ExecuteNonQuery(SqlText, parameterCollection);
				// A count of 0 means no unit has this STOCKUNITID; a matching row counts even if
				// DELETEFLAG already held the new value.
				if (delCode == 0)
				{   
					throw new LogonException("记录没有停用！");
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		
		}
	}
}
