/*
 * Gives callers one entry point for BonusGatherMaster records and for the month-based gather,
 * detail, audit and allot operations that BonusGatherMasterRules implements. Each method creates a
 * new rules object, makes a single call with its arguments unchanged and returns the result as is.
 * The facade therefore holds no state and imposes no call order of its own. Any exception from the
 * rules layer or its construction reaches callers as Sylatro.ExceptionManagement.LogonException,
 * with the original message copied and the original exception kept as InnerException.
 */
using BusinessRules.His.Performance;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Performance
{
    /// <summary>
    /// A MarshalByRefObject subclass, so remote callers work through a proxy and every call runs in
    /// the facade's own domain.
    /// </summary>
    public class BonusGatherMasterFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor is empty and no rules object is kept as a field, which is why every
        /// method builds its own.
        /// </summary>
        public BonusGatherMasterFacade()
        { }

        #region 常用方法
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Each call gets a new BonusGatherMasterRules, so nothing set on one instance is
                // visible to a later call.
                Rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Message text is copied into the LogonException, so callers showing ex.Message
                // see the original wording.
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // The cast to object fixes overload resolution at compile time. The rules'
                // FindByPrimaryKey taking object is called even if the rules class also has an
                // ArrayList overload, so the whole list arrives as that single object argument.
                return Rules.FindByPrimaryKey((object)KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindAll()
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                return Rules.FindAll();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        #endregion
        #region 特有方法
        public DataSet Find()
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Find takes no arguments, so any filtering comes from the rules layer alone.
                return Rules.Find();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }


        /// <summary>
        /// 查询汇总方案
        /// </summary>
        /// <param name="AutType">方案类型</param>
        /// <param name="AccountType">核算类型</param>
        /// <returns></returns>
        public DataSet FindBonusGather(string AutType, string AccountType)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // AutType and AccountType are forwarded unchecked, and null or empty strings are
                // left to the rules.
                return Rules.FindBonusGather(AutType, AccountType);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 绩效汇总历史明细打印数据
        /// </summary>
        /// <param name="BonusGatherID"></param>
        /// <returns></returns>
        public DataSet BonusGatherDetailPrintData(string BonusGatherID)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // BonusGatherID is a string here, and no format check happens before the rules
                // call.
                return Rules.BonusGatherDetailPrintData(BonusGatherID);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }


        /// <summary>
        /// 查询已汇总的数据
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <returns></returns>
        public DataSet FindBonusGatherRecord(string BgMonth)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // BgMonth is passed as text in whatever form the caller supplies; the facade does
                // not parse or validate it.
                return Rules.FindBonusGatherRecord(BgMonth);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 获取绩效汇总表中所有的月份
        /// </summary>
        /// <returns></returns>
        public ArrayList GetBgMonthAllFromBonusGatherTable()
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Returns the rules' ArrayList directly, so its element types are whatever the
                // rules put in it.
                return Rules.GetBgMonthAllFromBonusGatherTable();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }


        /// <summary>
        /// 查询月份汇总的表单名
        /// </summary>
        /// <param name="BgMonth"></param>
        public DataSet GetFormsAllFromBonusGatherTableByBgMonth(string BgMonth)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Same BgMonth pass-through as FindBonusGatherRecord; the result is the rules'
                // DataSet unchanged.
                return Rules.GetFormsAllFromBonusGatherTableByBgMonth(BgMonth);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 删除没有核算成功的月份
        /// </summary>
        /// <param name="formsName"></param>
        /// <param name="bonusMonth"></param>
        public void deleteGatherMonthMaster(string formsName, string bonusMonth)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // formsName and bonusMonth go straight to the rules delete, and the facade does
                // not check that the month exists.
                Rules.deleteGatherMonthMaster(formsName, bonusMonth);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 查询是否有二级部门核算体系的方案
        /// </summary>
        /// <returns></returns>
        public bool FindBonusGatherGroupInfo_SH()
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // The bool comes straight from the rules. If the rules throw, the caller gets a
                // LogonException instead of false.
                return Rules.FindBonusGatherGroupInfo_SH();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        #region 二级部门的方法
        /// <summary>
        /// 获取明细数据
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DataSet GetBonusDetailDataByBgmonthFormsID(string BgMonth, int FormsID)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // FormsID is an int here while the month stays a string, and both are forwarded in
                // the same order.
                return Rules.GetBonusDetailDataByBgmonthFormsID(BgMonth, FormsID);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
       /// <summary>
        /// 获取绩效历史明细数据
       /// </summary>
       /// <param name="BgMonth"></param>
       /// <param name="FormsID"></param>
       /// <returns></returns>
        public DataSet GetBonusRecordDataByBgmonthFormsID(string BgMonth, int FormsID)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Same argument shape as GetBonusDetailDataByBgmonthFormsID, but this calls the
                // rules' record method rather than the detail one.
                return Rules.GetBonusRecordDataByBgmonthFormsID(BgMonth, FormsID);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 获取绩效汇总表中指定月份指定部门的数据
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DataSet GetBonusGatherDataFromBonusGatherTable(string BgMonth, int FormsID)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Returns the DataSet for the given month and FormsID exactly as the rules build
                // it.
                return Rules.GetBonusGatherDataFromBonusGatherTable(BgMonth, FormsID);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 获取绩效汇总表中指定月份指定部门的二级部门统计数据
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        /// <returns></returns>
        public DataSet GetBonusGatherSummaryDataFromBonusGatherTable(string BgMonth, int FormsID)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Same month and FormsID inputs as the gather query above, routed to the rules'
                // summary method.
                return Rules.GetBonusGatherSummaryDataFromBonusGatherTable(BgMonth, FormsID);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// Forwards BonusGatherID and AuditingPerson without checking either, so calling it twice
        /// for the same ID makes two rules calls.
        /// </summary>
        public void AuditingEntity(string BonusGatherID, string AuditingPerson)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                Rules.AuditingEntity(BonusGatherID, AuditingPerson);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion


        #region 绩效分配方案
        /// <summary>
        /// 绩效分配方案执行
        /// </summary>
        /// <param name="BgMonth"></param>
        /// <param name="FormsID"></param>
        public void ExecBonusAllotPlans(string BgMonth, int FormsID)
        {
            try
            {
                BonusGatherMasterRules Rules = new BonusGatherMasterRules();
                // Returns nothing, so success is known only by the absence of a LogonException.
                Rules.ExecBonusAllotPlans(BgMonth, FormsID);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion
        #endregion


    }

}
