/*
 * Returns DataTable query results for goods, suppliers, offices and a summary by forwarding each
 * call to a newly created MMMonthCheckOutRules instance. Deriving from MarshalByRefObject lets
 * callers in another application domain use the facade through a proxy, so each call runs where
 * the object was created. The methods keep no state between calls and need no particular order.
 * Each one turns any exception from the rules layer into a LogonException that carries the same
 * message and keeps the original as InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.MedicalMaterialFull;

namespace BusinessFacade.His.MedicalMaterialFull
{
    public class MMMonthCheckOutFacade:MarshalByRefObject
    {
        public DataTable GetGoodsInfo()
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetGoodsInfo();
            }
            catch (Exception ex)
            {
                // Because every failure is wrapped here, callers only ever catch LogonException.
                // The specific exception type raised by the rules layer can only be recovered
                // through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataTable GetCanCheckOutSuplier()
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetCanCheckOutSuplier();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Type and SuppierID are handed to the rules layer unchanged. This method does no null or
        /// range check on either value.
        /// </summary>
        public DataTable GetCanCheckOutGoodsBySuplier(int Type, string SuppierID)
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetCanCheckOutGoodsBySuplier(Type,SuppierID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataTable GetCanCheckOutOffice()
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetCanCheckOutOffice();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataTable GetCanCheckOutGoodsByOffice(string OfficeID)
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetCanCheckOutGoodsByOffice(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataTable GetCanCheckOutGoods()
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetCanCheckOutGoods();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// GoodsID is forwarded exactly as given, with no null, empty or format check in this
        /// method.
        /// </summary>
        public DataTable GetCanCheckOutGoodsByGoodsID(string GoodsID)
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetCanCheckOutGoodsByGoodsID(GoodsID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public DataTable GetSummary()
        {
            try
            {
                MMMonthCheckOutRules rules = new MMMonthCheckOutRules();

                return rules.GetSummary();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
    }
}
