/*
 * Reads and saves the in-hospital record configuration through InHosRecordConfigDAO, opening a
 * fresh data access for each call and closing it in finally; failures never reach the caller,
 * since GetAll then yields null and UpdateTrans yields false.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Inpatient
{
	public class InHosRecordConfigRules
	{
		public InHosRecordConfigRules()
		{}

		public DataSet GetAll()
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				EntityDAO.His.Inpatient.InHosRecordConfigDAO dao=new EntityDAO.His.Inpatient.InHosRecordConfigDAO(data);
				
				return dao.GetAll();
			}
			catch
			{
				// Any exception from the DAO becomes a null result, so callers must check for null
				// before using the DataSet.
				return null;
			}
			finally
			{
				data.Close();
			}

		}

		public bool UpdateTrans(DataSet ds2)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();		
			
			try
			{
				EntityDAO.His.Inpatient.InHosRecordConfigDAO dao=new EntityDAO.His.Inpatient.InHosRecordConfigDAO(data);
				if(dao.UpdateTrans(ds2)) return true;
				else return false;
					
			}
			catch 
			{
				return false;
			}
			finally
			{
				data.Close();
			}
	
		}

	}
}
