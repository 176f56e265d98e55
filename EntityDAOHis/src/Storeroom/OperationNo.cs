/*
 * Hands out sequential numbers per named mark kept in T_OPERATIONNO. Each call increments the
 * stored MAXVALUE, creates the row with 1 if the update touched nothing, and reads the value back
 * as a string. For example, the first call for a new mark inserts 1 and returns "1"; the next
 * returns "2". One overload runs on the caller's IDataAccess with no lock. The other opens its own
 * connection and serializes callers in this process through s_NoLock.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
	public class OperationNo
	{
		#region 公用静态方法

		/// <summary>
		/// Static, so every caller of the parameterless-access overload in the process shares one
		/// lock.
		/// </summary>
		private static readonly object s_NoLock=new object();
		
		public OperationNo()
		{
		}

		
		/// <summary>
		/// 得到下一个编号
		/// </summary>
		/// <param name="data">dataaccess</param>
		/// <param name="OperationMarkName">编号类型</param>
		/// <returns>下一个编号</returns>
		public static string GetMaxOperationNo(IDataAccess data,string OperationMarkName)
		{
			int iMaxValue=0;
			string strSql=null;

			// 创建当前类型的编号
			try
			{
				strSql="UPDATE T_OPERATIONNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK=:OPERATIONMARK";
				QueryParameterCollection Params=new QueryParameterCollection();
				Params.Add(":OPERATIONMARK",OperationMarkName);
				// The update's affected-row count tells whether the mark already exists: 0 means
				// no row matched.
				int iReturn=data.ExecuteNonQuery(strSql,Params);
				// 如果当前编号不存在，先创建
				if(iReturn==0)
				{
					strSql="INSERT INTO T_OPERATIONNO (OPERATIONMARK,MAXVALUE) VALUES (:OPERATIONMARK,1)";
					// Params is reused because the insert uses the same :OPERATIONMARK name.
					data.ExecuteNonQuery(strSql,Params);
				}
				strSql="SELECT MAXVALUE FROM T_OPERATIONNO WHERE OPERATIONMARK=:OPERATIONMARK";
				// The value is read after the write, so it includes this call's increment.
				iMaxValue=Convert.ToInt32(data.ExecuteScalar(strSql,Params));
				return iMaxValue.ToString();

			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 得到下一个编号
		/// </summary>
		/// <param name="OperationMarkName">编号类型</param>
		/// <returns>下一个编号</returns>
		public static string GetMaxOperationNo(string OperationMarkName)
		{
			int iMaxValue=0;
			string strSql=null;
			// The connection is opened before the lock and the try. A failure in Open therefore
			// escapes unwrapped and never reaches the finally.
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// 创建当前类型的编号
			lock(s_NoLock)
			try
			{
				strSql="UPDATE T_OPERATIONNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK=:OPERATIONMARK";
				QueryParameterCollection Params=new QueryParameterCollection();
				Params.Add(":OPERATIONMARK",OperationMarkName);
				int iReturn=data.ExecuteNonQuery(strSql,Params);
				// 如果当前编号不存在，先创建
				if(iReturn==0)
				{
					strSql="INSERT INTO T_OPERATIONNO (OPERATIONMARK,MAXVALUE) VALUES (:OPERATIONMARK,1)";
					data.ExecuteNonQuery(strSql,Params);
				}
				strSql="SELECT MAXVALUE FROM T_OPERATIONNO WHERE OPERATIONMARK=:OPERATIONMARK";
				iMaxValue=Convert.ToInt32(data.ExecuteScalar(strSql,Params));
				return iMaxValue.ToString();

			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion

		
	}
}
