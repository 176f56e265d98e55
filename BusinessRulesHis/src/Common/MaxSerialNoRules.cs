/*
 * Fetches a new serial number for the named operation through MaxSerialNo, on a connection opened
 * and closed within the call. No transaction is begun here, and failures come back as
 * LogonException.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 这个类提供创建新的主键的方法
	/// </summary>
	public class MaxSerialNoRules
	{
		public string GetMaxSerialNo( string OperationMarkName )
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MaxSerialNo daMaxSerialNo = new MaxSerialNo( dataAccess );
				return daMaxSerialNo.GetMaxSerialNo( OperationMarkName );
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
