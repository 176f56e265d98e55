/*
 * Inserts the rows of a DataSet through EscapeChargeMarkDAO inside one transaction on a newly
 * opened connection, rolling back if the insert throws and closing the connection in every case.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	public class EscapeChargeMarkRules
	{
		public EscapeChargeMarkRules()
		{
		}

		/// <summary>
		/// 向DataSet增加一新记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			SingleTransaction transact = new SingleTransaction(m_DataAccess);
			transact.Begin();

			try
			{
				EscapeChargeMarkDAO dao = new EscapeChargeMarkDAO(m_DataAccess);
				dao.insertEntity(entityData);
				transact.Commit();
			}
			catch(Exception owEx)
			{
				transact.Rollback();
				// The caught exception is kept as the inner exception, so callers can still reach
				// the underlying database error behind the LogonException.
				throw new LogonException(owEx.Message, owEx);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
	}
}
