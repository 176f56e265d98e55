/*
 * Forwards medical materials account operations to MedMaterialsAccountRules. Every method other
 * than the constructor builds a new rules object inside a try block, passes its arguments through
 * unchanged and returns the rules' result if there is one. Any exception is rethrown as
 * LogonException, with the original message and the original exception as its inner exception. The
 * class keeps no fields, so calls share nothing, and nothing here ties the report methods to one
 * another; any order between them is left to callers and the rules. As a MarshalByRefObject it can
 * be called through a remoting proxy.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
    public class MedMaterialsAccountFacade : MarshalByRefObject
    {
        public MedMaterialsAccountFacade()
        {

        }


        // insert a entity into database
        public void insertEntity(DataSet entityData)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // insertEntity and insertEntityNoUpdate take the same DataSet but reach different
                // rules methods, so the caller chooses between them.
                entityRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        // insert a entity into database
        public void insertEntityNoUpdate(DataSet entityData)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                entityRules.insertEntityNoUpdate(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        // ²åÈë¶©³ö×ÙõÙ¼ÇÂ¼
        public void updateEntity(DataSet entityData)
        {

            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // The whole DataSet goes to the rules; no rows are filtered in this layer.
                entityRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        public void deleteEntity(DataSet entityData)
        {

            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                entityRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        // load entity by primary key
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // The key is typed as Object and forwarded without a null or type check.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        // load entity by primary key
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }



        public DataSet FindByOffice(string officeid)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // FindByOffice and FindByOfficeId take the same single string yet call different
                // rules methods, so they are not interchangeable even though their arguments
                // match.
                return entityRules.FindByOffice(officeid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByOfficeId(string officeId)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                return entityRules.FindByOfficeId(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        public void InsertMedMaterialAccount(DataSet entityData)
        {

            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // InsertMedMaterialAccount is a separate entry point from insertEntity; both take
                // a DataSet, but each calls its own rules method.
                entityRules.InsertMedMaterialAccount(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        public DataSet FindByOfficeAndTime(string officeId, System.DateTime startTime, System.DateTime endTime, string filter)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // filter is a string passed straight through; this layer neither builds nor checks
                // it, so its syntax is whatever the rules expect.
                return entityRules.FindByOfficeAndTime(officeId, startTime, endTime, filter);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }



        public DataSet FindMaterialAllConsumptionInfo(System.DateTime startTime, System.DateTime endTime, string officeID)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // Here the times come first and officeID last, while FindByOfficeAndTime puts
                // officeId first; the compiler catches a swap between a string and a DateTime, but
                // not between two DateTimes.
                return entityRules.FindMaterialAllConsumptionInfo(startTime, endTime, officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        public DataSet FindMaterialConsumptionDetailInfo(System.DateTime startTime, System.DateTime endTime, string officeID)
        {

            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // The arguments and their order are the same as in FindMaterialAllConsumptionInfo,
                // but they go to the rules' detail method.
                return entityRules.FindMaterialConsumptionDetailInfo(startTime, endTime, officeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// »ñÈ¡ÎïÁÏ×ÛºÏ±¨±íÐÅÏ¢
        /// </summary>
        public DataSet GetMaterialAccountReportInfo(string outOfficeID, System.DateTime endDate)
        {
            try
            {
                MedMaterialsAccountRules rules = new MedMaterialsAccountRules();
                // Only an end date is given with the office id; no start date is taken.
                return rules.GetMaterialAccountReportInfo(outOfficeID, endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public void InsertMaterialAccountReport(DataSet ds, string OutOfficeID, System.DateTime startTime, System.DateTime endTime, string operatorID)
        {
            try
            {
                MedMaterialsAccountRules rules = new MedMaterialsAccountRules();
                // ds, the office id, both times and operatorID reach the rules in the same order
                // they arrive, and nothing is returned.
                rules.InsertMaterialAccountReport(ds, OutOfficeID, startTime, endTime, operatorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// »ñÈ¡ÎïÁÏ×ÛºÏ±¨±íÐÅÏ¢
        /// </summary>
        public DataSet GetMaterialAccountReportDate(string outOfficeID)
        {
            try
            {
                MedMaterialsAccountRules rules = new MedMaterialsAccountRules();
                // Takes only the office id and no date, unlike GetMaterialAccountReportInfo.
                return rules.GetMaterialAccountReportDate(outOfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Éú³ÉÎïÁÏ×ÛºÏ±¨±í
        /// </summary>
        public void DelMaterialAccountReportInfo(string outOfficeID, System.DateTime endDate)
        {
            try
            {
                MedMaterialsAccountRules rules = new MedMaterialsAccountRules();
                // The removal is keyed by outOfficeID and endDate, the same pair that
                // GetMaterialAccountReportInfo takes.
                rules.DelMaterialAccountReportInfo(outOfficeID, endDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }





        // ÐÞ¸Äºó²ÉÓÃºóÃæµÄ·½·¨
        public DataSet FindALLMaterialExpendInfo(string officeID, DateTime startTime, DateTime endTime, string leechdomNo)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // Four filters are forwarded unchanged: the office, the start and end times, and
                // leechdomNo.
                return entityRules.FindALLMaterialExpendInfo(officeID, startTime, endTime, leechdomNo);

            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);

            }
        }




        // ÐÂ»ñÈ¡ÎïÁÏÏûºÄÐÅÏ¢µÄ·½·¨
        public DataSet FindMaterialExpendInfo(string officeID, int inhosState, DateTime startTime, DateTime endTime)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // inhosState is an int forwarded unchanged between officeID and the time range;
                // its values are defined by the rules.
                return entityRules.FindMaterialExpendInfo(officeID, inhosState, startTime, endTime);

            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);

            }
        }






        public void UpdateAmount(string ID, int amount)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // ID and amount go to the rules as given; amount is not range-checked here, so
                // zero or negative values pass through.
                entityRules.UpdateAmount(ID, amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// É¾³ýÒ»ÌõÊäÒºÊý¾Ý
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteData(string ID)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // The row is identified by ID alone, and nothing is returned to confirm the
                // deletion.
                entityRules.DeleteData(ID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ½«Õû¸ö¼ÆÁ¿µ¥ÉÏ×ÊÁÏ±£´æ
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateAuditingData(DataSet entityData)
        {
            try
            {
                MedMaterialsAccountRules entityRules = new MedMaterialsAccountRules();
                // The whole DataSet is forwarded in one call, so how its rows are saved is decided
                // by the rules.
                entityRules.UpdateAuditingData(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

    }
}
