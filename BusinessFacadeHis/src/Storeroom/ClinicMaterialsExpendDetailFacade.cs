/*
 * Routes ClinicMaterialsExpendDetail inserts, edits, deletes and many office- and date-filtered
 * queries to ClinicMaterialsExpendDetailRules. Each call constructs its own rules object, forwards
 * the arguments unchanged and returns the result directly, so the facade keeps no state and
 * requires no call order. Several query names are overloaded; an overload with an extra mark or
 * findType argument maps onto the rules overload with the same parameter list. Any exception is
 * rethrown as LogonException carrying the original message and holding the original as inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Storeroom;
namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// As a MarshalByRefObject, an instance is used remotely by reference, and since it holds no
	/// fields, one instance can serve any number of calls.
	/// </summary>
	public class ClinicMaterialsExpendDetailFacade : MarshalByRefObject
	{
		public ClinicMaterialsExpendDetailFacade()
		{
		
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
				facadeRules.insertEntity(entityData);
			}
			catch (Exception systemEx)
			{
				// The rethrow changes the exception type but keeps its message and the original as
				// InnerException, so the original stack details can still be reached.
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

        /// <summary>
        /// Kept separate from insertEntity and forwarded to insertEntityNoUpdate; both facade
        /// methods wrap the call in the same way, so the difference between them lies entirely in
        /// the rules layer.
        /// </summary>
        public void insertEntityNoUpdate(DataSet entityData)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                facadeRules.insertEntityNoUpdate(entityData);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

		public void updateEntity(DataSet entityData)
		{
			try
			{
				ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
				facadeRules.updateEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
				facadeRules.deleteEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
				return facadeRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
				return facadeRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

        /// <summary>
        /// Filters by OfficeID and the StartTime to EndTime range, while FindByOffice below takes
        /// only the office.
        /// </summary>
        public DataSet FindbyOfficeIDandDate(string OfficeID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindbyOfficeIDandDate(OfficeID, StartTime, EndTime);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindByOffice(string OfficeID)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindByOffice(OfficeID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Findallinfo has two overloads: this one adds an int mark before filter, while the one
        /// further down takes only the time range, officeID and filter; each calls the rules
        /// overload with the same arguments.
        /// </summary>
        public DataSet Findallinfo(DateTime startTime, DateTime endTime, string officeID, int mark, string filter)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.Findallinfo(startTime, endTime, officeID, mark, filter);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// retailPrice is a string, not a number, and is passed on as is; the overload further down
        /// adds findType after it.
        /// </summary>
        public DataSet FindExpendAccount(DateTime startTime, DateTime endTime, string officeID, string retailPrice)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindExpendAccount(startTime, endTime, officeID,retailPrice);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Three-argument form; the overload further down adds findType, and
        /// FindExpendFeeAccountDetail takes the same four arguments but calls a different rules
        /// method.
        /// </summary>
        public DataSet FindExpendFeeAccount(DateTime startTime, DateTime endTime, string officeID)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindExpendFeeAccount(startTime, endTime, officeID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet Findallinfo(DateTime startTime, DateTime endTime, string officeID, string filter)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.Findallinfo(startTime, endTime, officeID, filter);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindExpendFeeAccount(DateTime startTime, DateTime endTime, string officeID, string findType)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindExpendFeeAccount(startTime, endTime, officeID, findType);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindExpendFeeAccountDetail(DateTime startTime, DateTime endTime, string officeID, string findType)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindExpendFeeAccountDetail(startTime, endTime, officeID, findType);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Here officeID and the int cancelMark come before the time range, whereas most other
        /// queries in this class take the dates first.
        /// </summary>
        public DataSet FindMaterialExpendInfo(string officeID, int cancelMark, DateTime startTime, DateTime endTime)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindMaterialExpendInfo(officeID, cancelMark, startTime, endTime);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Takes a detailAccountID, an int amount and a decimal money value and returns nothing; no
        /// sign or range check is made here, so for example an amount of 0 or a negative money
        /// value reaches UpdateAmount unchanged.
        /// </summary>
        public void UpdateAmount(string detailAccountID, int amount, decimal money)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                facadeRules.UpdateAmount(detailAccountID, amount, money);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Removes data by a detailAccountID string, unlike deleteEntity, which takes a DataSet;
        /// neither method checks its input before delegating.
        /// </summary>
        public void DeleteData(string detailAccountID)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                facadeRules.DeleteData(detailAccountID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Five-argument overload; findType is the only addition to the four-argument form above
        /// and is forwarded last.
        /// </summary>
        public DataSet FindExpendAccount(DateTime startTime, DateTime endTime, string officeID, string retailPrice, string findType)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindExpendAccount(startTime, endTime, officeID, retailPrice, findType);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Takes a DataSet like updateEntity but forwards it to UpdateAuditingData instead.
        /// </summary>
        public void UpdateAuditingData(DataSet entityData)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                facadeRules.UpdateAuditingData(entityData);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Has the same startTime, endTime and officeID parameters as
        /// FindMaterialAllConsumptionInfo below; the two differ only in the rules method they call.
        /// </summary>
        public DataSet FindMaterialConsumptionDetailInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindMaterialConsumptionDetailInfo(startTime, endTime, officeID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindMaterialAllConsumptionInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindMaterialAllConsumptionInfo(startTime, endTime, officeID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Adds leechdomNo after officeID to the three-argument FindExpendFeeAccount shape and
        /// calls FindALLExpendFeeAccount, passing all four arguments through in order.
        /// </summary>
        public DataSet FindALLExpendFeeAccount(DateTime startTime, DateTime endTime, string officeID,string leechdomNo)
        {
            try
            {
                ClinicMaterialsExpendDetailRules facadeRules = new ClinicMaterialsExpendDetailRules();
                return facadeRules.FindALLExpendFeeAccount(startTime, endTime, officeID, leechdomNo);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }
    }
}
