/*
 * Exposes charge-report persistence and an average-clinic-data query as a MarshalByRefObject, so a
 * remote caller can hold a proxy while each call runs where the object lives. Every method builds
 * a fresh ChargeReportRules, forwards its arguments unchanged, and rethrows any failure as a
 * LogonException built from the original message and exception. No state is kept between calls,
 * and no call order is required.
 */
using System;
using System.Data;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
    /// <summary>
    /// 说明:ChargeReport业务外观类
    /// </summary>
    public class ChargeReportFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ChargeReportFacade()
        {
        }

        /// <summary>
        /// The DataSet goes to the rules layer as it is, and the rules layer decides which rows are
        /// written.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ChargeReportRules rules = new ChargeReportRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                ChargeReportRules rules = new ChargeReportRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ChargeReportRules rules = new ChargeReportRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The key is typed object, so any key type, null included, reaches the rules layer
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ChargeReportRules rules = new ChargeReportRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both bounds are forwarded unchanged, and nothing here checks that starttime comes before
        /// endtime.
        /// </summary>
        public DataSet GetAvgClinicData(DateTime starttime, DateTime endtime)
        {
            try
            {
                ChargeReportRules rules = new ChargeReportRules();
                return rules.GetAvgClinicData(starttime,endtime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
