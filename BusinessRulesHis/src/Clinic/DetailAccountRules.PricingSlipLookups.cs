using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Clinic
{
	/// <summary>
	/// This class object provides the methods for the dynamic queries. Normally you don't need to change this class.
	/// </summary>
	public partial class DetailAccountRules
	{	
		/// <summary>
		/// 按处方查询发票
		/// </summary>
		/// <param name="recipeID">处方ID</param>
		/// <returns></returns>
		public DataSet FindInvoiceIDByRecipeID(string recipeID)
		{

			// Creates the object of IDataAccess according to config file and returns the data.
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			// Open runs before the try, so if it throws, Close in the finally is never reached and
			// the exception escapes as it is, not wrapped in LogonException.
			data.Open();
			try 
			{
				//Create the Object of DataAccess.
				EntityDAO.His.Clinic.DetailAccountDAO objMaster=new EntityDAO.His.Clinic.DetailAccountDAO(data);
				// The DAO shares this one connection, so the returned DataSet must be fully filled
				// before Close runs in the finally.
				return objMaster.FindInvoiceIDByRecipeID(recipeID);
			} 
			catch(Exception err) 
			{
				// Every failure, including ones unrelated to logon, reaches the caller as
				// LogonException; the original exception stays available as the inner exception.
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				// Runs on both success and failure, so each call opens and closes its own
				// connection and holds nothing between calls.
				data.Close();
			}
		}
        /// <summary>
        /// 按执行人、执行科室、划价科室、划价时间查询划价单信息
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="regofficeid"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindCheckWorkInfo(string operatorid, string exeofficeid, string regofficeid, DateTime startTime,DateTime endTime)
        {

            // Creates the object of IDataAccess according to config file and returns the data.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //Create the Object of DataAccess.
                EntityDAO.His.Clinic.DetailAccountDAO objMaster = new EntityDAO.His.Clinic.DetailAccountDAO(data);
                // Both time bounds are passed through unchanged; whether they are inclusive is
                // decided by the DAO query.
                return objMaster.FindCheckWorkInfo(operatorid,exeofficeid,regofficeid,startTime,endTime);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按切口信息查询划价单
        /// </summary>
        /// <param name="diagnoseid"></param>
        /// <returns></returns>
        public DataSet getDetailAccountByDiagnoseid(string diagnoseid)
        {

            // Creates the object of IDataAccess according to config file and returns the data.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                //Create the Object of DataAccess.
                EntityDAO.His.Clinic.DetailAccountDAO objMaster = new EntityDAO.His.Clinic.DetailAccountDAO(data);
                return objMaster.getDetailAccountByDiagnoseid(diagnoseid);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
		/// <summary>
		/// 按划价单明细ID查询划价信息
		/// </summary>
		/// <param name="DetailID"></param>
		/// <returns></returns>
		public DataSet FindDetailBydetailID(string DetailID)
		{

			// Creates the object of IDataAccess according to config file and returns the data.
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				//Create the Object of DataAccess.
				EntityDAO.His.Clinic.DetailAccountDAO objMaster=new EntityDAO.His.Clinic.DetailAccountDAO(data);
				// The detail ID is passed through as given; no trimming or null check happens
				// here.
				return objMaster.FindDetailBydetailID(DetailID);
			} 
			catch(Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// 按存货编码、销售日期查询销售数量，End
		/// </summary>
		/// <param name="leechdomno">存货编码</param>
		/// <param name="sDate">开始时间</param>
		/// <param name="eDate">结束时间</param>
		/// <returns></returns>
		public DataSet FindSellAmount(string leechdomno,DateTime sDate,DateTime eDate)
		{

			// Creates the object of IDataAccess according to config file and returns the data.
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				//Create the Object of DataAccess.
				EntityDAO.His.Clinic.DetailAccountDAO objMaster=new EntityDAO.His.Clinic.DetailAccountDAO(data);
				// The two dates are forwarded in start, end order; swapping them here would
				// silently change the queried range.
				return objMaster.FindSellAmount(leechdomno,sDate,eDate);
			} 
			catch(Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// 划价单退费标志
		/// </summary>
		/// <param name="DetailAccountID"></param>
		/// <param name="cancelMark"></param>
		/// <param name="InvoiceID"></param>
		/// <returns></returns>
		public bool IsEscapechargeMark(string DetailAccountID, int cancelMark, string InvoiceID)
		{

			// Creates the object of IDataAccess according to config file and returns the data.
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				//Create the Object of DataAccess.
				EntityDAO.His.Clinic.DetailAccountDAO objMaster=new EntityDAO.His.Clinic.DetailAccountDAO(data);
				// Runs on a plain connection with no transaction, so whatever the DAO writes for
				// the mark is not grouped with any other change by this layer.
				return objMaster.IsEscapechargeMark(DetailAccountID,cancelMark,InvoiceID);
			} 
			catch(Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}
	}
}
