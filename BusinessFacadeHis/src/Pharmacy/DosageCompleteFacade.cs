/*
 * Passes dosage-completion queries and entity writes through to DosageCompleteRules: each method
 * builds a new rules object, forwards its arguments in the same order, and hands back the returned
 * DataSet or count untouched. Nothing is cached between calls, so the facade adds no ordering
 * requirement of its own. Any exception raised during a call is replaced by a LogonException with
 * the same message and the original as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;
namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// As a MarshalByRefObject, remote or cross-domain callers hold a proxy, and each method runs
	/// where the object itself lives.
	/// </summary>
	public class DosageCompleteFacade : MarshalByRefObject
	{
		public DosageCompleteFacade()
		{
		
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				DosageCompleteRules facadeRules = new DosageCompleteRules();
				facadeRules.insertEntity(entityData);
			}
			catch (Exception systemEx)
			{
				// The wrapper keeps the original message text, so logging only Message still shows
				// the rules layer's error.
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				DosageCompleteRules facadeRules = new DosageCompleteRules();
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
				DosageCompleteRules facadeRules = new DosageCompleteRules();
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
				DosageCompleteRules facadeRules = new DosageCompleteRules();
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
				DosageCompleteRules facadeRules = new DosageCompleteRules();
				return facadeRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

        /// <summary>
        /// None of the arguments is checked here; the state flag and the dateTime string reach
        /// FindPatientInfoList exactly as given.
        /// </summary>
        public DataSet FindPatientInfoList(string pharmacyId, string windowId, int state, string dateTime)
        {
            try
            {
                DosageCompleteRules facadeRules = new DosageCompleteRules();
                return facadeRules.FindPatientInfoList(pharmacyId, windowId, state, dateTime);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindDosageInfo(string detailID)
        {
            try
            {
                DosageCompleteRules facadeRules = new DosageCompleteRules();
                return facadeRules.FindDosageInfo(detailID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// FindPatientInfo is overloaded: this form takes only a detail ID, while the four-argument
        /// form below also takes pharmacy, window and state, and each calls the matching rules
        /// overload.
        /// </summary>
        public DataSet FindPatientInfo(string detailID)
        {
            try
            {
                DosageCompleteRules facadeRules = new DosageCompleteRules();
                return facadeRules.FindPatientInfo(detailID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// The count from the rules layer is returned directly as an int; when the call fails, no
        /// count comes back and a LogonException is thrown instead.
        /// </summary>
        public int FindNoSendPharmacyCount(string pharmacyId, string PharmarywindowId)
        {
            try
            {
                DosageCompleteRules facadeRules = new DosageCompleteRules();
                return facadeRules.FindNoSendPharmacyCount(pharmacyId, PharmarywindowId);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        /// <summary>
        /// Uses the same pharmacy, window and state filters as FindPatientInfoList, with a detail
        /// account ID in place of the date string; the arguments are forwarded in declaration
        /// order.
        /// </summary>
        public DataSet FindMedicineInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            try
            {
                DosageCompleteRules facadeRules = new DosageCompleteRules();
                return facadeRules.FindMedicineInfo(pharmacyId, windowId, state, detailaccountID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindPatientInfo(string pharmacyId, string windowId, int state, string detailaccountID)
        {
            try
            {
                DosageCompleteRules facadeRules = new DosageCompleteRules();
                return facadeRules.FindPatientInfo(pharmacyId, windowId, state, detailaccountID);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }
	}
}
