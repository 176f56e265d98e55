/*
 * Hands out the next serial number for a named operation by adding one to CURRENTVALUE in
 * T_MEDICARE_OPERATIONNO and reading the new value back, on its own connection and in its own
 * transaction.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Medicare
{
	public class MedicareOperationNoDAO
	{
		#region IEntityDAO members
		public MedicareOperationNoDAO()
		{
		}
		/// <summary>
		/// 获取最大号
		/// </summary>
		public static string  GetMaxSerialNo(string OperationMarkName)
		{
			string ret;
			string strupdate,strSelect;
			IDataAccess dbData=DataAccessFactory.instance.CreateDataAccess();
			dbData.Open();
			SingleTransaction singleTrans= new SingleTransaction(dbData);
			singleTrans.Begin();
			try
			{
				//首先更新记录集,如果更新不成功，则表明没有该记录
				strupdate = "UPDATE T_MEDICARE_OPERATIONNO SET CURRENTVALUE=CURRENTVALUE+1 WHERE OPERATIONNO=:OPERATIONNO";
				QueryParameterCollection paramsup = new QueryParameterCollection(1);
				paramsup.Add(":OPERATIONNO",OperationMarkName);
				// Zero affected rows means no counter exists for the name. The throw reaches the
				// catch, which rolls back and rethrows with its prefix. Otherwise 41 becomes 42
				// and "42" is returned.
				int iEffect=dbData.ExecuteNonQuery(strupdate,paramsup);
				if(iEffect==0)
				{
					throw new LogonException("更新没有成功");
				}
				strSelect="SELECT CURRENTVALUE FROM T_MEDICARE_OPERATIONNO WHERE OPERATIONNO=:OPERATIONNO";
				ret=dbData.ExecuteScalar(strSelect,paramsup).ToString();
				singleTrans.Commit();
				return ret;
			}
			catch(Exception e)
			{
				singleTrans.Rollback();
				throw new LogonException("获取最大序列号失败！原因：\r\n"+e.Message,e);
			}
			finally
			{
				dbData.Close();
			}
		}
		#endregion
	}
}
