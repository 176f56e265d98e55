/*
 * Reads and writes the PER_EXPRESSIONS table, where one expression is identified by EXPID and made
 * of numbered rows told apart by SERIALNO. insertEntity, updateEntity and deleteEntity take a
 * DataSet and run one parameterised statement per row of its PER_EXPRESSIONS table. The finders
 * run fixed SELECT or scalar queries. All of these go through the IDataAccess held in the data
 * field. Each method does its database work inside a try block whose catch rethrows the failure as
 * a LogonException, with the original as the inner exception.
 */
using System;
using System.Data;
using System.Data.SqlTypes;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Performance;

namespace EntityDAO.His.Performance
{
	/// <summary>
    /// ExpressionsDAO 的摘要说明。
    /// 其他计费表达式
	/// </summary>
	public class ExpressionsDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every method. The parameterless constructor leaves it null, so with that
		/// constructor each data call throws a NullReferenceException, which the catch blocks turn
		/// into a LogonException.
		/// </summary>
		private IDataAccess data;
		public ExpressionsDAO(IDataAccess data)
		{
			this.data = data;
		}
		public ExpressionsDAO()
		{
		}

		/// <summary>
		/// 新增一条数据记录记录
		/// </summary>
		/// <param name="entityData">Entity DataSet</param>		
		public void insertEntity(System.Data.DataSet entityData)
		{
			try 
			{
				SqlStruct sql = new SqlStruct();
				// The row key is the pair EXPID plus SERIALNO, so one EXPID can be inserted many
				// times as long as each row has a different SERIALNO.
				sql.SqlString = "INSERT INTO PER_EXPRESSIONS (EXPID,SERIALNO,EXPNAME,EXPDETAIL,CUSTOMNO,SPELLNO,STROKENO,EXPCLASS,CODENO,COMMENTARY) "+
					"VALUES (@EXPID,@SERIALNO,@EXPNAME,@EXPDETAIL,@CUSTOMNO,@SPELLNO,@STROKENO,@EXPCLASS,@CODENO,@COMMENTARY)";
				// Each ParamField pairs a placeholder in the SQL text with a column name of the
				// same spelling, and the DataRow passed with sql supplies the value for that
				// column.
				ParamField[] para = new ParamField[10];
				para[0] = new ParamField("@EXPID","EXPID");
				para[1] = new ParamField("@SERIALNO","SERIALNO");
				para[2] = new ParamField("@EXPNAME","EXPNAME");
				para[3] = new ParamField("@EXPDETAIL","EXPDETAIL");
				para[4] = new ParamField("@CUSTOMNO","CUSTOMNO");
				para[5] = new ParamField("@SPELLNO","SPELLNO");
				para[6] = new ParamField("@STROKENO","STROKENO");
				para[7] = new ParamField("@EXPCLASS","EXPCLASS");
				para[8] = new ParamField("@CODENO","CODENO");
				para[9] = new ParamField("@COMMENTARY","COMMENTARY");

				sql.ParamFields = para;
				// If the DataSet has no table named PER_EXPRESSIONS, the indexer returns null and
				// the loop throws. An empty table runs no statement and raises no error.
				foreach(DataRow dr in entityData.Tables["PER_EXPRESSIONS"].Rows)
				{
					// Rows are sent one statement at a time, in table order. A failure stops the
					// loop at that row and is rethrown below.
					data.ExecuteNonQuery(dr,sql);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新一条数据记录记录
		/// </summary>
		/// <param name="entityData">Entity DataSet</param>	
		public void updateEntity(System.Data.DataSet entityData)
		{
			try 
			{
				SqlStruct sql = new SqlStruct();
				// EXPID and SERIALNO appear only in the WHERE clause, so this statement can never
				// move a row to a new key. A row whose key matches nothing updates zero rows, and
				// the row count returned is not checked.
				sql.SqlString = "UPDATE PER_EXPRESSIONS "+
					"SET EXPNAME=@EXPNAME,EXPDETAIL=@EXPDETAIL,"+
					"CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,"+
					"STROKENO=@STROKENO,EXPCLASS=@EXPCLASS,CODENO=@CODENO,COMMENTARY=@COMMENTARY "+
					"WHERE EXPID=@EXPID AND SERIALNO=@SERIALNO ";
				ParamField[] para = new ParamField[10];
				para[0] = new ParamField("@EXPNAME","EXPNAME");
				para[1] = new ParamField("@EXPDETAIL","EXPDETAIL");
				para[2] = new ParamField("@CUSTOMNO","CUSTOMNO");
				para[3] = new ParamField("@SPELLNO","SPELLNO");
				para[4] = new ParamField("@STROKENO","STROKENO");
				para[5] = new ParamField("@EXPCLASS","EXPCLASS");
				para[6] = new ParamField("@CODENO","CODENO");
				para[7] = new ParamField("@COMMENTARY","COMMENTARY");
				// The two key parameters come last, in the same order as their placeholders in the
				// statement text.
				para[8] = new ParamField("@EXPID","EXPID");
				para[9] = new ParamField("@SERIALNO","SERIALNO");

				sql.ParamFields = para;
				foreach(DataRow dr in entityData.Tables["PER_EXPRESSIONS"].Rows)
				{
					data.ExecuteNonQuery(dr,sql);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除一条数据记录记录
		/// </summary>
		/// <param name="entityData">Entity DataSet</param>	
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try 
			{
				SqlStruct sql = new SqlStruct();
				// The rows are matched on the full key, so each DataRow removes at most the one
				// stored row with the same EXPID and SERIALNO.
				sql.SqlString = "DELETE FROM PER_EXPRESSIONS WHERE "+
					" EXPID=@EXPID AND SERIALNO=@SERIALNO ";
				ParamField[] para = new ParamField[2];
				para[0] = new ParamField("@EXPID","EXPID");
				para[1] = new ParamField("@SERIALNO","SERIALNO");
				
				sql.ParamFields = para;
				foreach(DataRow dr in entityData.Tables["PER_EXPRESSIONS"].Rows)
				{
					data.ExecuteNonQuery(dr,sql);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 通过主键查询数据
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>PER_EXPRESSIONS DataSet</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try 
			{
				SqlStruct sql = new SqlStruct();
				string searchSql = "";
				QueryParameterCollection para;
				BonusAllotPlansData res = new BonusAllotPlansData();

				// Only EXPID is matched, so every SERIALNO row of the expression comes back. For
				// example, an EXPID stored with serials 1, 2 and 3 yields three rows.
				searchSql = "SELECT * FROM PER_EXPRESSIONS WHERE EXPID=@EXPID; ";

				para = new QueryParameterCollection(2);
				para.Add("@EXPID",strKeyValue);
				
				data.ExecuteDataset(searchSql,para,res,"PER_EXPRESSIONS");

				return res;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询所有表达式公式的排列信息
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				ExpressionsData ExpressionsData = new ExpressionsData();

				// Sorting by EXPID and then SERIALNO keeps the rows of one expression together, in
				// ascending serial order.
				string searchSql=
					"SELECT * FROM PER_EXPRESSIONS " +
					"ORDER BY EXPID,SERIALNO";
				
				data.ExecuteDataset(searchSql,ExpressionsData,"PER_EXPRESSIONS");

				return ExpressionsData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 分组查询表达式公式的基本信息
		/// </summary>
		/// <returns>DataSet</returns>
		public System.Data.DataSet FindGroupAll()
		{
			try 
			{
				DataSet res = new DataSet();
				// SERIALNO and EXPDETAIL are left out, so the rows of one expression collapse into
				// one row when their other columns agree. An EXPID whose rows differ in, say,
				// EXPNAME still yields one row per distinct value.
				string searchSql = "SELECT DISTINCT EXPID,EXPNAME,EXPCLASS,CUSTOMNO,SPELLNO,STROKENO,CODENO FROM PER_EXPRESSIONS ORDER BY EXPID";
				data.ExecuteDataset(searchSql,res,"PER_EXPRESSIONS");
				return res;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询最大的序号
		/// </summary>
		/// <param name="expCode">公式全拼码</param>
		/// <returns>string</returns>
		public string FindSerialMax(string expCode)
		{
			try
			{
				string selectSql = "";
				string result = "";
				QueryParameterCollection collection = new QueryParameterCollection();
				// SQL MAX over zero matching rows yields NULL, not 0, so a new EXPID gives no
				// numeric maximum to add to.
				selectSql = "SELECT MAX(SERIALNO) FROM PER_EXPRESSIONS WHERE EXPID=@EXPID";
				collection.Add("@EXPID",expCode);
				result = data.ExecuteScalar(selectSql,collection).ToString();
				return result;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//通过公式名称及序号删除表达式公式
		/// <summary>
		/// 通过公式名称及序号删除表达式公式
		/// </summary>
		/// <param name="expCode">表达式编号</param>
		/// <param name="serialNo">公式序号</param>
		public void DeleteExpressionsInfo(string expCode,string serialNo)
		{
			try
			{
				int rs = 0;
				string deleteSql = "";
				QueryParameterCollection collection=new QueryParameterCollection(2);
				deleteSql = "DELETE FROM PER_EXPRESSIONS WHERE EXPID=@EXPID AND SERIALNO=@SERIALNO ";
				collection.Add("@EXPID",expCode);
				collection.Add("@SERIALNO",serialNo);
				rs = data.ExecuteNonQuery(deleteSql,collection);
				// This exception is thrown inside the try, so the catch below wraps it again. The
				// caller gets a LogonException whose inner exception carries this message.
				if(rs==0)
				{
					throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#region 得到表达式

		/// <returns>表达式的特征文本</returns>
		public string GetExpressionOrder(int ExpID)
		{
			string strQueryOrders=
				"SELECT EXPDETAIL FROM PER_EXPRESSIONS WHERE EXPID=@EXPID; ";
			
			QueryParameterCollection para=new  QueryParameterCollection(1);
			para.Add("@EXPID",ExpID);
			try
			{
				// The query has no ORDER BY and can match several SERIALNO rows, so the SQL does
				// not fix which row's EXPDETAIL is returned.
				return data.ExecuteScalar(strQueryOrders,para).ToString();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}

		#endregion
	}
}
