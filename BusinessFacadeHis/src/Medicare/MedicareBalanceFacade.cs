/*
 * Forwards Medicare balance operations to a new MedicareBalanceRules object per call:
 * DataSet-based insert, update and delete, key lookups, per-stay balance queries, a balance return
 * and several reports. No state is kept between calls. Each method catches any failure and
 * rethrows it as a LogonException with the original inside, so callers see one exception type.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Deriving from MarshalByRefObject means that a caller in another application domain gets a
    /// proxy to this object through .NET remoting, and its calls run here, rather than receiving a
    /// serialized copy.
    /// </summary>
    public class MedicareBalanceFacade : MarshalByRefObject
    {
        /// <summary>
        /// Has an empty body; no setup is needed because each method creates its own rules object.
        /// </summary>
        public MedicareBalanceFacade()
        {
        }

        /// <summary>
        /// The DataSet is handed to MedicareBalanceRules.insertEntity as the same reference; what
        /// gets written from it is decided there.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                rule.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Every exception, including one that is already a LogonException, is wrapped
                // again. The message is copied and the original is kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                rule.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Overloads are picked at compile time. A key whose static type is object binds here even
        /// if it holds an ArrayList at run time, while one typed as ArrayList binds to the overload
        /// below.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The list of key values is forwarded as a whole; the facade does not read or count its
        /// items.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// inHosID and currentMark reach getMedicareBalance in the same order, and the resulting
        /// DataSet is returned without change.
        /// </summary>
        public DataSet getMedicareBalance(string inHosID,int currentMark)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.getMedicareBalance(inHosID,currentMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The begin and end times arrive as strings and are passed on unparsed; any format or
        /// range handling happens in MedicareBalanceRules.
        /// </summary>
        public DataSet MedicareBalanceReport(string beginTime,string endTime,string rebateID)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.MedicareBalanceReport(beginTime, endTime, rebateID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet getMedicareBalance_Leave(string inHosID, int currentMark)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.getMedicareBalance_Leave(inHosID,currentMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// balanceID and inhosID are both strings, so passing them in swapped order still compiles.
        /// </summary>
        public void BalanceReturn(string balanceID, string inhosID, int currentMark)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                rule.BalanceReturn(balanceID, inhosID,currentMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// ReportBofudan takes the month and rebate name as strings and returns the rules layer's
        /// DataSet directly.
        /// </summary>
        public DataSet ReportBofudan(string strMonth, string rebateName)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.ReportBofudan(strMonth, rebateName);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Forwards the two date strings to ReportTbfymx in the order given.
        /// </summary>
        public DataSet ReportTbfymx(string beginDate, string endDate)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.ReportTbfymx(beginDate, endDate);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #region 2016-3-18：日结出院结账用
        //2016-3-18：日结出院结账用
        public void insertBalanceEntity(DataSet entityData)
        {
            // Same try and wrap pattern as insertEntity, but it calls
            // MedicareBalanceRules.insertBalanceEntity instead.
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                rule.insertBalanceEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Takes the same inHosID and currentMark pair as getMedicareBalance, but forwards them to
        /// getMedicareBalanceRecord.
        /// </summary>
        public DataSet getMedicareBalanceRecord(string inHosID, int currentMark)
        {
            try
            {
                BusinessRules.His.Medicare.MedicareBalanceRules rule = new BusinessRules.His.Medicare.MedicareBalanceRules();
                return rule.getMedicareBalanceRecord(inHosID, currentMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
