/*
 * Forwards clinic cash collection operations to ClinicCashCollectRules: inserts, updates and
 * deletes, plus queries by key, by date range, by operator and by a count. Each method builds a
 * fresh rules object, passes its arguments through untouched and returns the rules result
 * directly. The class has no fields, so nothing carries over between calls and they may come in
 * any order. Exceptions of any type are caught and rethrown as LogonException with the original
 * message and the original exception as inner exception. Callers therefore see one exception type
 * for every failure and must inspect InnerException for the real cause.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// As a MarshalByRefObject, the facade can be used across application domain boundaries through
    /// a proxy.
    /// </summary>
    public class ClinicCashCollectFacade:MarshalByRefObject
    {
        public ClinicCashCollectFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Building the rules object inside the try means a constructor failure is wrapped
                // exactly like a failure in insertEntity.
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ClinicCashCollectRules rules= new ClinicCashCollectRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>根据主键获取实体</summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// The list overload passes the ArrayList unchanged; no check is made here on its length or
        /// on null entries.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        public DataSet FindAll()
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// The value comes back as a string, and the facade does no parsing or incrementing of it
        /// before returning.
        /// </summary>
        public string FindMaxCollectNO()
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindMaxCollectNO();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }
        /// <summary>
        /// Both bounds are forwarded as given; nothing here checks that StarTime is earlier than
        /// EndTime, and bound inclusiveness is set in the rules layer.
        /// </summary>
        public DataSet FindAllByDate(DateTime StarTime, DateTime EndTime)
        {

            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindAllByDate(StarTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// Takes an operator id together with the same kind of start and end range, and forwards
        /// all three unchanged.
        /// </summary>
        public DataSet FindDetail(string Operatorid, DateTime StarTime, DateTime EndTime)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindDetail(Operatorid, StarTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        public DataSet FindByOperatorid(string Operatorid)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindByOperatorid(Operatorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// The result is a string rather than a DateTime, so a caller that needs a date must parse
        /// it itself.
        /// </summary>
        public string FindOperationFirstTime(string operatorID)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindOperationFirstTime(operatorID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// The num argument is forwarded without any range check, together with opetatorID as
        /// given.
        /// </summary>
        public DataSet FindAllTime(string opetatorID, int num)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.FindAllTime(opetatorID, num);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// A failed query raises LogonException instead of returning false, so a false result
        /// always comes from the rules layer itself.
        /// </summary>
        public bool IsHaveRecord(string operatorID, DateTime startTime, DateTime endTime)
        {
            try
            {
                ClinicCashCollectRules rules = new ClinicCashCollectRules();
                return rules.IsHaveRecord(operatorID, startTime, endTime);
            }
            catch (Exception e)
            {

                // The catch variable is named e here rather than ex, but the wrap is the same:
                // message kept and the original exception attached as inner exception.
                throw new LogonException(e.Message, e);
            }

        }
    }
}
