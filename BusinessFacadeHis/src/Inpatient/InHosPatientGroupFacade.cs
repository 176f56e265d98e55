/*
 * Passes inpatient group requests from callers to InHosPatientGroupRules: inserting, updating and
 * deleting group DataSets, looking up by key, querying patients and groups by office, building
 * office group reports, and answering yes/no questions about a stay. Because the class derives
 * from MarshalByRefObject, it can be called by reference through a proxy from another application
 * domain. Every public method builds a new rules object, forwards its arguments unchanged and
 * returns the rules result unchanged. No state is kept between calls, so the methods can be called
 * in any order. Any exception, including one raised while constructing the rules object, is
 * rethrown as a LogonException that keeps the original message and holds the original as its inner
 * exception.
 */
using System;
using BusinessRules.His.Inpatient;
using System.Collections;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// Keeps no fields, so an instance has nothing to initialise and calls need no particular
    /// order.
    /// </summary>
    public class InHosPatientGroupFacade : MarshalByRefObject
    {

        /// <summary>
        /// Passes the DataSet on without looking at its tables or rows, so a null or empty DataSet
        /// reaches InHosPatientGroupRules.insertEntity exactly as given.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object is created on each call, inside the try block, so a failure
                // in its constructor is wrapped like any other failure.
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ee)
            {
                // Whatever failed, callers see a LogonException. The original exception type and
                // stack trace are kept only in InnerException, so code that needs to tell errors
                // apart must look there.
                throw new LogonException(ee.Message, ee);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// This overload binds whenever the argument's compile-time type is not ArrayList,
        /// including an ArrayList held in a variable typed object.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// This overload is chosen only for an argument statically typed ArrayList, for example new
        /// ArrayList { a, b }. Each overload calls its own rules method.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 根據指定科室，查詢出該科室下所有的病人(非分組病人)
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllThisOficePatientNotInGroupByOfficeid(string OfficeID)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // OfficeID is forwarded untrimmed and unchecked, so null or an empty string goes
                // to the rules query as is.
                return rules.FindAllThisOficePatientNotInGroupByOfficeid(OfficeID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 根據指定科室，查詢出該科室下所有的組病人(已經進行分組的)
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllPatientInPatientGroupByOfficeid(string OfficeID)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                return rules.FindAllPatientInPatientGroupByOfficeid(OfficeID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 根據指定科室，查詢出該科室的指定的組名病人(已經進行分組的)
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllPatientInPatientGroupByOfficeid(string OfficeID, string strGroupid)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // Calls the two-argument rules overload. Leaving out strGroupid picks the
                // one-argument method above, which is a separate rules call rather than a default
                // value.
                return rules.FindAllPatientInPatientGroupByOfficeid(OfficeID, strGroupid);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// 指定科室後，查找出該科室存在分組情況下的所有組別信息
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindInGroupNamesForThisOffice(string OfficeID, string strInhosid, string strCurrentInhosMark)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // All three parameters are strings, so a call with strInhosid and
                // strCurrentInhosMark swapped still compiles; only position keeps them apart.
                return rules.FindInGroupNamesForThisOffice(OfficeID, strInhosid, strCurrentInhosMark);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 根据指定科室，返回取消此科室的指定的组名信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindDelInGroupForThisOffice(string strOfficeid, string strGroupId, string strInhosid, string strCurrentInhosMark, string strOutGroupDate)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // strOutGroupDate stays text here and is not parsed, so its expected format is set
                // by the rules layer.
                return rules.FindDelInGroupForThisOffice(strOfficeid, strGroupId, strInhosid, strCurrentInhosMark, strOutGroupDate);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 判断所传入的科室下指定组别是否还存在病人
        /// </summary>
        /// <param name="strOfficeid">所传入的科室ID</param>
        /// <param name="strGroupId">组别ID</param>
        /// <returns>true  为科室下指定组别不存在病人  fasle  为存在病人</returns>
        public bool FindOneGroupPatientInPatientGroupIsNull(string strOfficeid, string strGroupId)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // A failing query surfaces as a LogonException, never as a true or false value
                // from this facade.
                return rules.FindOneGroupPatientInPatientGroupIsNull(strOfficeid, strGroupId);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }


        /// <summary>
        /// 得到科室组病人信息
        /// </summary>
        /// <param name="strOfficeid">科室编号</param>
        /// <param name="strGroupId"></param>
        /// <param name="strStartDate">开始统计时间</param>
        /// <param name="strEndDate">结束统计时间</param>
        /// <returns></returns>
        public DataSet FindOfficeGroupReport(string strOfficeid, string strGroupId, string strStartDate, string strEndDate)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // In this overload the four strings carry the group id second, ahead of the start
                // and end of the date range.
                return rules.FindOfficeGroupReport(strOfficeid, strGroupId, strStartDate, strEndDate);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        
        /// <summary>
        /// 得到科室组病人信息
        /// </summary>
        /// <param name="strOfficeid">科室编号</param>
        /// <param name="strStartDate">开始统计时间</param>
        /// <param name="strEndDate">结束统计时间</param>
        /// <returns></returns>
        public DataSet FindOfficeGroupReport(string strOfficeid, string strStartDate, string strEndDate)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // A call with three strings binds to this overload, so
                // FindOfficeGroupReport(office, a, b) reads a as strStartDate and b as strEndDate,
                // never a as a group id.
                return rules.FindOfficeGroupReport(strOfficeid,  strStartDate, strEndDate);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }


        /// <summary>
        /// 查询所传入的病人住院ID是否为组别类型，是的话为True,否则为False
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public bool IsGroup(string inHosID)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                // IsGroup calls a different rules method than IsInHosPatientGroup below, though
                // both take only inHosID; neither result is derived from the other here.
                return rules.IsGroup(inHosID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }


        /// <summary>
        /// 查询所传入的病人住院ID是否为在组，是的话则返回True,否则返回False
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public bool IsInHosPatientGroup(string inHosID)
        {
            try
            {
                InHosPatientGroupRules rules = new InHosPatientGroupRules();
                return rules.IsInHosPatientGroup(inHosID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

    }
}
