/*
 * Forwards clinic check-requisition report operations to ClinicCheckRequisitionReportRules. These
 * cover DataSet insert, update and delete, lookups by a single key or a list of keys, report
 * queries by date, doctor, register or state, and the current highest serial number. As a
 * MarshalByRefObject it can be called through a remote proxy. Every method builds its own rules
 * object and forwards its arguments unchanged, so calls share no state. The first eight methods
 * rethrow failures as LogonException, while the four FindClinicCheckRequisitionReport queries
 * rethrow a plain Exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ClinicDoctor;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// BusinessFacade_T_CLINICCHECKREQUISITIONREPORT的摘要说明
    /// </summary>
    public class ClinicCheckRequisitionReportFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ClinicCheckRequisitionReportFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                ClinicCheckRequisitionReportRules rules = new ClinicCheckRequisitionReportRules();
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
                ClinicCheckRequisitionReportRules rules = new ClinicCheckRequisitionReportRules();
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
                ClinicCheckRequisitionReportRules rules = new ClinicCheckRequisitionReportRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ClinicCheckRequisitionReportRules rules = new ClinicCheckRequisitionReportRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passing an ArrayList binds to this overload rather than the object one because ArrayList
        /// is the more specific type. The whole list is forwarded, and the rules layer decides how
        /// its elements form a key.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                ClinicCheckRequisitionReportRules rules = new ClinicCheckRequisitionReportRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// strDate is a string, so its date format is whatever ClinicCheckRequisitionReportRules
        /// expects; doctorid is forwarded alongside it unchanged.
        /// </summary>
        public DataSet getRequisitionReport(string strDate,string doctorid)
        {
            try
            {
                ClinicCheckRequisitionReportRules rules = new ClinicCheckRequisitionReportRules();
                return rules.getRequisitionReport(strDate, doctorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet getRequisitionReportByRegisterid(string registerID, int checkFlag)
        {
            try
            {
                // checkFlag is an int forwarded without a range check, so the rules layer decides
                // which values it accepts.
                return new ClinicCheckRequisitionReportRules().getRequisitionReportByRegisterid(registerID, checkFlag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取T_CLINICCHECKREQUISITIONREPORT发送单最大的序号
        /// </summary>
        /// <returns></returns>
        public string GetMaxSerialNo()
        {
            // The maximum serial number comes back as a string, not a number, so the caller must
            // parse it before doing any arithmetic.
            try
            {
                return new ClinicCheckRequisitionReportRules().GetMaxSerialNo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询检快速开立检书--查询所有检查项目信息
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <returns></returns>
        public DataSet FindClinicCheckRequisitionReport(string Diagnoseid, string checkitemid, string clinicrecipeid)
        {
            try
            {

                // These query methods wrap failures in a plain Exception rather than
                // LogonException, so error handlers that filter on the LogonException type miss
                // them.
                return new ClinicCheckRequisitionReportRules().FindClinicCheckRequisitionReport(Diagnoseid, checkitemid, clinicrecipeid);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
        }

        /// <summary>
        /// 查询检快速开立检书--查询所有检查项目信息
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <returns></returns>
        public DataSet FindClinicCheckRequisitionReport(string Diagnoseid, string checkitemid, string clinicrecipeid, string billid)
        {
            try
            {
                // billid is the only addition over the three-argument overload. All four strings
                // share a type, so they must be passed in the declared order.
                return new ClinicCheckRequisitionReportRules().FindClinicCheckRequisitionReport(Diagnoseid, checkitemid, clinicrecipeid, billid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
        }

        public DataSet FindClinicCheckRequisitionReportbystate(int state,string doctorid)
        {
            try
            {
                // state comes first as an int and doctorid second as a string, and both are
                // forwarded unchanged.
                return new ClinicCheckRequisitionReportRules().FindClinicCheckRequisitionReportbystate(state,doctorid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
        }

        public DataSet FindClinicCheckRequisitionReportbyInformation(string Diagnoseid, string exeofficeid, string clinicrecipeid, string checkItem)
        {
            try
            {
                // Takes exeofficeid where the other report queries take checkitemid, and checkItem
                // last; the four strings are passed in exactly this order.
                return new ClinicCheckRequisitionReportRules().FindClinicCheckRequisitionReportbyInformation(Diagnoseid, exeofficeid, clinicrecipeid, checkItem);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex);
            }
        }
    }
}
