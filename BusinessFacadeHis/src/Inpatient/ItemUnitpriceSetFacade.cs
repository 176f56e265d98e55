/*
 * Relays daily item unit price maintenance and patient fee report queries to
 * ItemUnitpriceSetRules, from a MarshalByRefObject that can be reached by reference from another
 * application domain. Each method creates its own rules object, passes its arguments through in
 * the same order and returns whatever the rules method returns. The report methods take DateTime
 * and int parameters, so converting dates and stay counts from text is the caller's job before the
 * call. Every exception is rethrown as a LogonException carrying the original message, with the
 * original exception as its inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
    public class ItemUnitpriceSetFacade : MarshalByRefObject
    {
        /// <summary>
        /// 每日单价设置持久类
        /// </summary>
        public ItemUnitpriceSetFacade()
        {
            
        }
        /// <summary>
        /// The method names here are InsertEntity and UpdateEntity with a capital first letter,
        /// unlike insertEntity and updateEntity in the other inpatient facades; callers must match
        /// this casing.
        /// </summary>
        public void InsertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is created inside try, so a constructor failure is also
                // reported as a LogonException.
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                rules.InsertEntity(entityData);
            }
            catch (Exception ee)
            {
                // Callers only ever catch LogonException from this class; the underlying cause is
                // in InnerException.
                throw new LogonException(ee.Message, ee);
            }
        }

        public void UpdateEntity(DataSet entityData)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                rules.UpdateEntity(entityData);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 每日单价维护时选中项目
        /// </summary>
        public DataSet FindItemInfo()
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                // Takes no filter, so whatever item set the rules layer selects is returned whole.
                return rules.FindItemInfo();
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 患者费用信息报表查询
        /// </summary>
        public DataSet GetReporteInfo(string INHOSID, int INHOSTIMES, DateTime startetime, DateTime endtime, string CHARGEKINDID)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                // startetime and endtime arrive as DateTime values and are forwarded without
                // checking that start comes before end; an empty range is left to the rules query.
                return rules.GetReporteInfo(INHOSID,INHOSTIMES,startetime,endtime, CHARGEKINDID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 患者在院详细费用查看
        /// </summary>
        public DataSet InhosDetailReporte(string INHOSID, int INHOSTIMES, DateTime startetime, DateTime endtime,string CHARGEKINDID)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                // Same five arguments in the same order as GetReporteInfo, but routed to a
                // different rules method.
                return rules.InhosDetailReporte(INHOSID, INHOSTIMES, startetime, endtime,CHARGEKINDID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 通过住院ID和次数查询病人基本信息
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
        public DataSet FindDataByIhosID(string INHOSID, int INHOSTIMES)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                // Needs both INHOSID and the int INHOSTIMES, whereas FindTimesByInhosID below
                // takes only the id.
                return rules.FindDataByIhosID(INHOSID,INHOSTIMES);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
        /// <summary>
        /// 通过住院ID查询病人基本信息
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet FindTimesByInhosID(string INHOSID)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                return rules.FindTimesByInhosID(INHOSID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }

        /// <summary>
        /// Shares the exact signature of InhosDetailReporte and differs only in the rules method it
        /// calls, so mixing the two up still compiles.
        /// </summary>
        public DataSet OuthosDetailReporte(string INHOSID, int INHOSTIMES, DateTime startetime, DateTime endtime, string CHARGEKINDID)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                return rules.OuthosDetailReporte(INHOSID, INHOSTIMES, startetime, endtime, CHARGEKINDID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }

        }

        public void InsertAll(string FEETYPEID)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                // Returns nothing, so success is known only from the absence of a LogonException.
                rules.InsertAll(FEETYPEID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }

        }

        public DataSet SelectShowData(string FEETYPEID)
        {
            try
            {
                ItemUnitpriceSetRules rules = new ItemUnitpriceSetRules();
                // Takes the same FEETYPEID key that InsertAll accepts and returns the rules
                // DataSet unchanged.
                return rules.SelectShowData(FEETYPEID);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
        }
    }
}
