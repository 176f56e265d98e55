/*
 * Serves pharmacy in/out gathering: entity writes and key lookups, the last gather time and gather
 * spans for an office, detail rows for one office or for all offices, print tables, and deleting
 * gathered data up to an end time. Most calls go to the storeroom-level InOutStoreroomGatherRules,
 * while the two detail queries use BusinessRules.His.Pharmacy.InOutPharmacyGatherRules instead.
 * Each method makes its own rules object, so no state is shared between calls. Every method except
 * GetLastGatherTime rethrows failures as LogonException, keeping the original exception as its
 * inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Storeroom;
namespace BusinessFacade.His.Pharmacy
{
	public class  InOutPharmacyGatherFacade : MarshalByRefObject
	{
		public InOutPharmacyGatherFacade()
		{			
		}

		public  void  insertEntity(DataSet entityData)
		{
			try
			{
                // Entity writes go to the gather rules in the Storeroom namespace, because this
                // facade has no pharmacy-specific rules class for them.
                BusinessRules.His.Storeroom.InOutStoreroomGatherRules currentRule = new BusinessRules.His.Storeroom.InOutStoreroomGatherRules();
				currentRule.insertEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public  void  updateEntity(DataSet entityData)
		{
			try
			{
                BusinessRules.His.Storeroom.InOutStoreroomGatherRules currentRule = new BusinessRules.His.Storeroom.InOutStoreroomGatherRules();
				currentRule.updateEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public  void  deleteEntity(DataSet entityData)
		{
			try
			{
                BusinessRules.His.Storeroom.InOutStoreroomGatherRules currentRule = new BusinessRules.His.Storeroom.InOutStoreroomGatherRules();
				currentRule.deleteEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
                BusinessRules.His.Storeroom.InOutStoreroomGatherRules currentRule = new BusinessRules.His.Storeroom.InOutStoreroomGatherRules();
				return currentRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

    
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
                BusinessRules.His.Storeroom.InOutStoreroomGatherRules currentRule = new BusinessRules.His.Storeroom.InOutStoreroomGatherRules();
				return currentRule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
        /// <summary>
        /// GetLastGatherTime
        /// </summary>
        public DateTime GetLastGatherTime(string OfficeID)
        {
            // Unlike the other methods, this one has no try/catch, so exceptions reach the caller
            // unwrapped.
            InOutStoreroomGatherRules currentRule = new InOutStoreroomGatherRules();
            object objDateTime = currentRule.GetLastGatherTime(OfficeID);
            // When the rules layer returns DBNull for the office, the time from
            // CommonFacade.GetServerDateTime is used instead. For example, an office ID whose
            // query yields DBNull gets the current time as its last gather time.
            if (objDateTime is System.DBNull)
            {
                objDateTime = (new BusinessFacade.His.Common.CommonFacade()).GetServerDateTime();
            }
            // The unboxing cast requires a boxed DateTime here, and any other value that is not
            // DBNull throws InvalidCastException.
            return (DateTime)objDateTime;

        }
        /// <summary>
        /// GetGatherTimeSpan
        /// </summary>
        public DataSet GetGatherTimeSpan(string OfficeID)
        {
            try
            {
                InOutStoreroomGatherRules currentRule = new InOutStoreroomGatherRules();
                // The rules layer's DataSet for the office is returned as is, and OfficeID is not
                // checked at this level.
                return currentRule.GetGatherTimeSpan(OfficeID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
            }
        }
        /// <summary>
        /// GetDetailData
        /// </summary>
        public DataSet GetDetailData(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID)
        {
            try
            {
                BusinessRules.His.Pharmacy.InOutPharmacyGatherRules currentRule = new BusinessRules.His.Pharmacy.InOutPharmacyGatherRules();
                // The current time is fetched from CommonFacade.GetServerDateTime at each call and
                // passed to the rules as a fifth argument, rather than read from this machine's
                // clock.
                return currentRule.GetDetailData(OfficeID, StartTime, EndTime, OperatorID, (new BusinessFacade.His.Common.CommonFacade()).GetServerDateTime());
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
            }
        }
        /// <summary>
        /// GetAllOfficeDetailData
        /// </summary>
        public DataSet GetAllOfficeDetailData(DateTime StartTime, DateTime EndTime, string OperatorID)
        {
            try
            {
                BusinessRules.His.Pharmacy.InOutPharmacyGatherRules currentRule = new BusinessRules.His.Pharmacy.InOutPharmacyGatherRules();
                // Works like GetDetailData but without an office filter, and the current time is
                // again fetched from CommonFacade on each call.
                return currentRule.GetAllOfficeDetailData(StartTime, EndTime, OperatorID, (new BusinessFacade.His.Common.CommonFacade()).GetServerDateTime());
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
            }
        }
        /// <summary>
        /// GetPrintDataTable
        /// </summary>
        public DataTable GetPrintDataTable(string StoreRoomID, DateTime EndTime)
        {
            try
            {
                InOutStoreroomGatherRules currentRule = new InOutStoreroomGatherRules();
                // Uses two steps on one rules object: first it loads the raw DataSet for the
                // storeroom up to EndTime, then it shapes that into one print table labelled with
                // the fixed string "药房". The value false selects the non-material variant in both
                // steps.
                DataSet ds = currentRule.GetPrintDataTable(StoreRoomID, EndTime, false);
                return currentRule.GetPrintDataTable(ds, false, "药房");
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {

            }
        }

        /// <summary>
        /// GetPrintMaterialDataTable
        /// </summary>
        public DataTable GetPrintMaterialDataTable(string StoreRoomID, DateTime EndTime)
        {
            try
            {
                InOutStoreroomGatherRules currentRule = new InOutStoreroomGatherRules();
                // Mirrors GetPrintDataTable but sets the flag to true in both steps, so the load
                // and the shaping use the same material variant.
                DataSet ds = currentRule.GetPrintDataTable(StoreRoomID, EndTime, true);
                return currentRule.GetPrintDataTable(ds, true, "药房");
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {

            }
        }

        /// <summary>
        /// GetPrintDataTable
        /// </summary>
        public DataTable GetPrintDataTable(DataSet ds, bool MaterialFlag)
        {
            try
            {
                InOutStoreroomGatherRules currentRule = new InOutStoreroomGatherRules();
                // Lets a caller shape a DataSet it already holds without a second load, using the
                // same shaping call and fixed label as the two methods above.
                return currentRule.GetPrintDataTable(ds, MaterialFlag, "药房");
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {

            }
        }
        /// <summary>
        /// 出库汇总
        /// </summary>
        public int deleteEntity(string StoreRoomID, DateTime EndTime)
        {
            try
            {
                InOutStoreroomGatherRules currentRule = new InOutStoreroomGatherRules();
                // This overload takes a storeroom ID and an end time instead of a DataSet, and it
                // returns the rules layer's integer result unchanged.
                return currentRule.deleteEntity(StoreRoomID,EndTime);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
            }
        }
	}
}
