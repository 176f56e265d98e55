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



		/// <summary>
		/// Filters charge items by both office and bed. The order of the arguments must match the
		/// DAO signature, OfficeID first.
		/// </summary>
		public System.Data.DataSet  FindRollItemByOfficeBed(string OfficeID, string BedID  )
		{
			IDataAccess oltp = DataAccessFactory.instance.CreateDataAccess();   
			oltp.Open(); 

			try
			{
				EntityDAO.His.Common.BedRollItemDAO objBedRollItemDAO = 
					new EntityDAO.His.Common.BedRollItemDAO(oltp);
				return objBedRollItemDAO.FindRollItemByOfficeBed(OfficeID,BedID) ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				oltp.Close();
			}
		}


		public DataSet FindAll() 
		{
			IDataAccess oltp = DataAccessFactory.instance.CreateDataAccess();   
			oltp.Open();
			try
			{
				EntityDAO.His.Common.BedRollItemDAO  objBedRollItemDAO =
				new EntityDAO.His.Common.BedRollItemDAO(oltp);
				return  objBedRollItemDAO.FindAll() ;
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				oltp.Close();
			}
		}


		public DataSet FindAllBedInfo() 
		{
			IDataAccess oltp = DataAccessFactory.instance.CreateDataAccess();   
			oltp.Open();
			try
			{
				EntityDAO.His.Common.BedRollItemDAO objBedRollItemDAO = 
					new EntityDAO.His.Common.BedRollItemDAO(oltp);
				return objBedRollItemDAO.FindAllBedInfo() ;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				oltp.Close();
			}
		}

		/// <summary>
		/// The name says it gets a bed ID, but it returns the DAO's DataSet for the given BedID.
		/// </summary>
		public DataSet GetBedIDbyData(string BedID)
		{
			IDataAccess oltp = DataAccessFactory.instance.CreateDataAccess();   
			oltp.Open();
			try
			{
				EntityDAO.His.Common.BedRollItemDAO  objBedRollItemDAO =
					new EntityDAO.His.Common.BedRollItemDAO(oltp);
				return  objBedRollItemDAO.GetBedIDbyData(BedID) ;
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				oltp.Close();
			}
		}
    }
}
