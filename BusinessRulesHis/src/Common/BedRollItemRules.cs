/*
 * Read-only lookups of bed roll items. Each method opens its own connection, hands it to a fresh
 * BedRollItemDAO and closes it in its finally block. No state is kept between calls, so the
 * methods can be called in any order. Any exception raised inside the try is rethrown as a
 * LogonException that carries the original message and the inner exception.
 */
using Sylatro.Data; 
using System.Data;  
using System;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// BedRollItemRules 的摘要说明。
	/// </summary>
	public class BedRollItemRules
	{
		public BedRollItemRules()
		{
		} 



		public System.Data.DataSet  FindRollItemByOfficeBed(string OfficeID, string BedID  )
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			// Open sits before the try, so a failure to open the connection reaches the caller
			// unwrapped and without a Close.
			data.Open(); 

			try
			{
				EntityDAO.His.Common.BedRollItemDAO objBedRollItemDAO = 
					new EntityDAO.His.Common.BedRollItemDAO(data);
				// Office and bed IDs go to the DAO exactly as given; nothing here trims them or
				// checks them for null.
				return objBedRollItemDAO.FindRollItemByOfficeBed(OfficeID,BedID) ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				// The finally block runs after the DAO call has produced the return value, so the
				// DataSet is handed back only once the connection is closed.
				data.Close();
			}
		}


		public DataSet FindAll() 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.BedRollItemDAO  objBedRollItemDAO =
				new EntityDAO.His.Common.BedRollItemDAO(data);
				return  objBedRollItemDAO.FindAll() ;
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}


		public DataSet FindAllBedInfo() 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.BedRollItemDAO objBedRollItemDAO = 
					new EntityDAO.His.Common.BedRollItemDAO(data);
				return objBedRollItemDAO.FindAllBedInfo() ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet GetBedIDbyData(string BedID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
				EntityDAO.His.Common.BedRollItemDAO  objBedRollItemDAO =
					new EntityDAO.His.Common.BedRollItemDAO(data);
				return  objBedRollItemDAO.GetBedIDbyData(BedID) ;
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
    }
}
