/*
 * Reads and writes rows of P_LEECHDOMCHANGE, where each row pairs an old drug number with a new
 * drug number and the two columns together identify the row. Every method goes through the
 * IDataAccess passed to the constructor, so that constructor has to be used before any method is
 * called. Writes come either as DataSets whose table is named P_LEECHDOMCHANGE, with columns bound
 * to parameters by ParamField, or as explicit values in a QueryParameterCollection. The queries
 * join T_CODEX_DETAIL, and in one case T_CODEX, to add trade name, specs and price. Any exception,
 * including the method's own "no rows affected" errors, is rethrown as a LogonException that keeps
 * the original message and inner exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
	/// <summary>
	/// 药品对换信息数据访问类
	/// </summary>
	public class LeechdomChangeDAO:Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// 管理连接数据库类
		/// </summary>
		private IDataAccess data;	
		/// <summary>
		/// Leaves data null, so any method called on an instance built this way fails on its first
		/// database call, and that failure reaches the caller as a LogonException.
		/// </summary>
		public LeechdomChangeDAO()
		{	
		}	
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data"></param>
		public LeechdomChangeDAO(IDataAccess data)
		{	
			// The same IDataAccess serves every later call, so a connection or transaction it
			// holds is shared by all of them.
			this.data=data;
		}

		#region IEntityDAO Members
		/// <summary>
		/// 插入药品对换数据
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			// Holds the affected-row count of the last statement; 0 means the row was not
			// inserted.
			int i=0;
			try
			{
				//创建对数据库操作实体对象
				SqlStruct st=new SqlStruct();
				//定义插入药品对换的SQL字符串
				st.SqlString="INSERT INTO P_LEECHDOMCHANGE (OLDLEECHDOMNO,NEWLEECHDOMNO) values (@OLDLEECHDOMNO,@NEWLEECHDOMNO)";
				//参数数组
				ParamField[] fields=new ParamField[2];
				//字符串与数据列表的关系
				fields[0]=new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO");
				fields[1]=new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO");
				//赋值参数结构变量值
				st.ParamFields=fields;
			    //循环插入每条记录
				foreach(DataRow row in entityData.Tables["P_LEECHDOMCHANGE"].Rows)
				{
					// Each row's OLDLEECHDOMNO and NEWLEECHDOMNO columns fill the two parameters;
					// if a row affects 0 rows, the loop stops at once, and this method opens no
					// transaction of its own to undo the rows already inserted.
					i=data.ExecuteNonQuery(row,st);
					if(i==0)
					{
						//数据库插入记录失败
						throw new Exception("数据插入失败！");
					}
				}				
			}
			catch(Exception e)
			{
				// This also catches the "数据插入失败！" exception thrown above, so callers only ever see
				// a LogonException.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 更新药品对换信息
		/// </summary>
		/// <param name="entityData">dataset</param>
		public void updateEntity(DataSet entityData)
		{
			int i=0;
			
			try
			{	
				//创建对数据库CRUD操作实体对象
				SqlStruct st=new SqlStruct();
				
				//循环参与更新的记录
				if(!entityData.HasChanges())
				{
					return;
				}
				// GetChanges returns a copy that holds only Added, Deleted and Modified rows, so
				// Unchanged rows are never visited and the switch needs no default case. Because
				// it works on a copy and never calls AcceptChanges, entityData keeps its pending
				// changes after this method returns.
				foreach(DataRow row in entityData.GetChanges().Tables["P_LEECHDOMCHANGE"].Rows)
				{
					switch(row.RowState)
					{ 
						// The one SqlStruct is reused for every row, so each case sets both
						// SqlString and ParamFields again before it executes.
						case DataRowState.Added:
							//定义插入数据库的SQL语句
							st.SqlString="INSERT INTO P_LEECHDOMCHANGE (OLDLEECHDOMNO,NEWLEECHDOMNO) values (@OLDLEECHDOMNO,@NEWLEECHDOMNO)";
							//参数数组
							ParamField[] p=new ParamField[2];
							//字符串与数据列表的关系
							p[0]=new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO");
							p[1]=new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO");
							//赋值参数结构变量值
							st.ParamFields=p;
							//数据库连接执行CRUD操作
							i=data.ExecuteNonQuery(row,st);
							if(i==0)
							{
								//数据库插入记录失败
								throw new Exception("数据插入失败！");
							}
							break;
						// A Deleted row throws if its current values are read. RejectChanges on
						// the copy restores the original values, so the ParamField bindings can
						// read the key of the row to delete.
						case DataRowState.Deleted:
							//定义删除数据库的SQL语句
							st.SqlString="DELETE FROM P_LEECHDOMCHANGE WHERE OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
							//参数数组
							ParamField[] p2=new ParamField[2];
							//字符串与数据列表的关系
							p2[0]=new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO");
							p2[1]=new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO");
							//赋值参数结构变量值
							st.ParamFields=p2;
							//恢复已删除行的值以便取得删除参数
							row.RejectChanges();
							//数据库连接执行CRUD操作
							i=data.ExecuteNonQuery(row,st);
							if(i==0)
							{
								//数据库删除记录失败
								throw new Exception("数据删除失败！");
							}
							break;
						// Both key columns may have changed, so the SET clause takes the Current
						// values and the WHERE clause takes the Original values. For example, a
						// row changed from (A1,B1) to (A1,B2) runs SET OLDLEECHDOMNO=A1,
						// NEWLEECHDOMNO=B2 WHERE OLDLEECHDOMNO=A1 AND NEWLEECHDOMNO=B1.
						case DataRowState.Modified:
							//定义修改数据库的SQL语句
							string strSql = ""; 
							//表参数集合，长度为一个行表的参数个数
							QueryParameterCollection parameters = new QueryParameterCollection(4);  
							//定义修改数据库的SQL语句
							strSql = "UPDATE P_LEECHDOMCHANGE SET OLDLEECHDOMNO=@OLDLEECHDOMNO,NEWLEECHDOMNO=@NEWLEECHDOMNO "
								+" WHERE OLDLEECHDOMNO=@OLDLEECHDOMNO1 AND NEWLEECHDOMNO=@NEWLEECHDOMNO1";
							//赋值参数结构变量值							
							parameters.Add("@OLDLEECHDOMNO",row["OLDLEECHDOMNO",DataRowVersion.Current].ToString().Trim());
							parameters.Add("@NEWLEECHDOMNO",row["NEWLEECHDOMNO",DataRowVersion.Current].ToString().Trim());
							// The values are trimmed strings, so the WHERE clause only matches
							// stored keys that equal the trimmed original text.
							parameters.Add("@OLDLEECHDOMNO1",row["OLDLEECHDOMNO",DataRowVersion.Original].ToString().Trim());
							parameters.Add("@NEWLEECHDOMNO1",row["NEWLEECHDOMNO",DataRowVersion.Original].ToString().Trim());
							//执行sql语句i为影响记录数，为0更新失败
							i=data.ExecuteNonQuery(strSql,parameters);
							if(i==0)
							{
								//数据库修改记录失败
								throw new Exception("数据更新失败!");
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
		/// 更新药品对换的新药品
		/// </summary>
		/// <param name="oldno">老药品id</param>
		/// <param name="newno">原新药品id</param>
		/// <param name="newWetNo">替换后的新药品id</param>
		public void updateInfo(string oldno,string newno,string newWetNo)
		{
			try
			{	
				//定义update的字符串
				string stm = ""; 
				// Changes the new drug of the pair (oldno, newno) to newWetNo and leaves the old
				// drug number as it is.
				stm = "UPDATE P_LEECHDOMCHANGE SET NEWLEECHDOMNO=@NEWLEECHDOMNO1 " 
					+" WHERE OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				//表参数集合，长度为一个行表的参数个数
				QueryParameterCollection parameters = new QueryParameterCollection(3);  
				//赋值参数结构变量值
				parameters.Add("@OLDLEECHDOMNO",oldno);
				parameters.Add("@NEWLEECHDOMNO",newno);
				parameters.Add("@NEWLEECHDOMNO1",newWetNo);
				// The affected-row count is not checked here, so a pair that does not exist
				// changes nothing and raises no error.
				data.ExecuteNonQuery(stm,parameters);
            }
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 删除药品对换数据
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				//创建对数据库操作实体对象
				SqlStruct st=new SqlStruct();
				//定义删除药品对换的SQL字符串
				st.SqlString="DELETE FROM P_LEECHDOMCHANGE WHERE OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				//参数数组
				ParamField[] fields=new ParamField[2];
				//字符串与数据列表的关系
				fields[0]=new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO");
				fields[1]=new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO");
				//赋值参数结构变量值
				st.ParamFields=fields;

				//数据库连接执行CRUD操作
				foreach(DataRow row in entityData.Tables["P_LEECHDOMCHANGE"].Rows)
				{
					// The result is not checked, so a row with no match in the table is skipped
					// without an error, unlike in insertEntity. Every row in the table is used,
					// whatever its RowState.
					data.ExecuteNonQuery(row,st);
				}					
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion		
		#region IEntityDAO Members

		/// <summary>
		/// 按主键键查询返回dataset
		/// </summary>
		/// <param name="strKeyValue">string 单主键</param>
		/// <returns>System.Data.DataSet </returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				//创建对数据库操作实体对象
				SqlStruct st=new SqlStruct();
				string strSql="";
				//数据库参数
				QueryParameterCollection parameters;
				//创建数据构造对象
				LeechdomChangeData myData=new LeechdomChangeData();

				strSql="SELECT P_LEECHDOMCHANGE.OLDLEECHDOMNO,P_LEECHDOMCHANGE.NEWLEECHDOMNO from P_LEECHDOMCHANGE "
					+" WHERE OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				parameters=new QueryParameterCollection(2);
				parameters.Add("@OLDLEECHDOMNO",strKeyValue);
				parameters.Add("@NEWLEECHDOMNO",strKeyValue);
				//数据填充DataSet
				data.ExecuteDataset(strSql,parameters,myData,"P_LEECHDOMCHANGE");
				return myData;
			}
			catch(Exception e)
			{
				//数据库连接异常
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 按主键键查询返回dataset
		/// </summary>
		/// <param name="KeyValue">ArrayList 主键</param>
		/// <returns>对应数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				//创建对数据库操作实体对象
				SqlStruct st=new SqlStruct();
				string strSql="";
				//数据库参数
				QueryParameterCollection parameters;
				//创建数据构造对象
				LeechdomChangeData myData=new LeechdomChangeData();
				strSql="SELECT P_LEECHDOMCHANGE.OLDLEECHDOMNO,P_LEECHDOMCHANGE.NEWLEECHDOMNO from P_LEECHDOMCHANGE "
					+" WHERE OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				parameters=new QueryParameterCollection(2);
				// KeyValue must hold at least two items: index 0 is the old drug number and index
				// 1 the new one. With fewer items the indexer throws, and the caller gets a
				// LogonException.
				parameters.Add("@OLDLEECHDOMNO",KeyValue[0]);
				parameters.Add("@NEWLEECHDOMNO",KeyValue[1]);
				//数据填充DataSet
				data.ExecuteDataset(strSql,parameters,myData,"P_LEECHDOMCHANGE");
				return myData;
			}
			catch(Exception e)
			{
				//数据库连接异常
				throw new LogonException(e.Message,e);
			}
		}
		#endregion		
		#region IEntityDAO Members

		/// <summary>
		/// 查询所有的对换信息
		/// </summary>
		/// <returns>所有的对换信息</returns>
		public DataSet FindAllInfo()
		{
			try
			{
				// T_CODEX_DETAIL is joined twice: alias T gives the old drug's name, specs and
				// price, and T1 gives the same for the new drug. Because these are inner joins, a
				// pair is left out if either drug number has no detail row.
				string sql=string.Empty;
				//创建数据构造对象
				LeechdomChangeData myData=new LeechdomChangeData();
				//得到新老药品的名称、规格和零售价
				sql = "SELECT P.OLDLEECHDOMNO,T.TRADENAME  OLDLEECHDOMNAME,T.SPECS  OLDLEECHDOMSPECS, " 
					+ " P.NEWLEECHDOMNO,T1.TRADENAME  NEWLEECHDOMNAME,T1.SPECS  NEWLEECHDOMSPECS, " 
					+ " T.RETAILPRICE  OLDLEECHDOMUNITPRICE,T1.RETAILPRICE  NEWLEECHDOMUNITPRICE " 
					+ " FROM P_LEECHDOMCHANGE P,T_CODEX_DETAIL T,T_CODEX_DETAIL  T1 "
					+ " WHERE P.OLDLEECHDOMNO = T.LEECHDOMDETAILNO " 
					+ " AND P.NEWLEECHDOMNO = T1.LEECHDOMDETAILNO";
				data.ExecuteDataset(sql, myData, "P_LEECHDOMCHANGE");
				return myData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 获得一条药品对换信息
		/// </summary>
		/// <returns>药品对换信息</returns>
		public DataSet FindChangeInfo(string oldLeechdomNo,string newLeechdomNo)
		{
			try
			{
				string sql = string.Empty;
				QueryParameterCollection sqlParam = new QueryParameterCollection(2);
				DataSet ds=new DataSet();
				//查询sql语句
				sql = "SELECT * FROM P_LEECHDOMCHANGE " + 
					  "WHERE OLDLEECHDOMNO = :OLDLEECHDOMNO AND NEWLEECHDOMNO = :NEWLEECHDOMNO";
				// Both numbers must match, so the result holds at most the rows of this one pair,
				// and every column comes from P_LEECHDOMCHANGE alone.
				sqlParam.Add(":OLDLEECHDOMNO",oldLeechdomNo);
				sqlParam.Add(":NEWLEECHDOMNO",newLeechdomNo);
				data.ExecuteDataset(sql,  sqlParam, ds, "P_LEECHDOMCHANGE");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询药品对照信息
		/// </summary>
		/// <param name="oldLeechdomNo">老药品药品id</param>
		/// <returns>一个药品id所有的对换药品信息</returns>
		public DataSet FindChangeInfo(string oldLeechdomNo)
		{
			try
			{
				//定义一个字符串
				string sql = string.Empty;
				//创建一个数据集
				DataSet ds=new DataSet();
				//创建一个参数数组
				QueryParameterCollection sqlParam = new QueryParameterCollection(1);	
				
				// Each pair for the given old drug is joined through TD, the new drug's detail, to
				// TC, its codex row. The "\t" keeps the last two clauses apart in the SQL text. No
				// table name is passed, so the result table gets whatever default name
				// ExecuteDataset gives it.
				sql = "SELECT P.*,TC.LEECHDOMCLASS,TC.CURRENCYNAME,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,"
					+ "TD.RETAILPRICE,TD.CHANGERATIO,TD.MEDICARETYPE "
					+ "FROM P_LEECHDOMCHANGE P,T_CODEX TC,T_CODEX_DETAIL TD "
					+ "WHERE OLDLEECHDOMNO = :OLDLEECHDOMNO "
					+ "AND P.NEWLEECHDOMNO = TD.LEECHDOMDETAILNO"
					+ "\tAND TC.LEECHDOMNO = TD.LEECHDOMNO";

				sqlParam.Add(":OLDLEECHDOMNO",oldLeechdomNo);
				//数据库连接执行CRUD操作
				data.ExecuteDataset(sql,  sqlParam, ds);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 查询药品对照信息
		/// </summary>
		/// <returns>所有的对换药品信息</returns>
		public DataSet FindChangeInfo()
		{
			try
			{
				//定义一个字符串
				string sql = string.Empty;
				//创建一个数据集
				DataSet ds=new DataSet();

				// Only the new drug's detail is joined here. A pair whose new drug number has no
				// T_CODEX_DETAIL row is left out of the result.
				sql = "SELECT P.OLDLEECHDOMNO,P.NEWLEECHDOMNO,T.TRADENAME,T.SPECS,T.RETAILPRICE "
					+ "FROM P_LEECHDOMCHANGE P,T_CODEX_DETAIL T WHERE P.NEWLEECHDOMNO = T.LEECHDOMDETAILNO";
				//数据库连接执行CRUD操作
				data.ExecuteDataset(sql,ds);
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
