/*
 * Gives callers access to price-adjustment records through AdjustPriceRules. It covers entering,
 * editing, deleting and auditing adjustment data, looking records up by several kinds of key, and
 * running detail and summary queries over a date range. Each method builds its own rules object,
 * forwards its arguments and returns the rules result, so no state is shared between calls. The
 * audit overloads return a DataSet and a voucher number through out parameters filled by the rules
 * layer. Failures surface as a LogonException wrapping the original, except where the rules object
 * is built outside the try block.
 */
using System;
using System.Data;
using IBusinessRules.His.Storeroom;
using EntityData.His.Storeroom;
using BusinessRules.His.Storeroom;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Storeroom
{
    public class AdjustPriceFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor does nothing, because every method creates its own AdjustPriceRules.
        /// </summary>
        public AdjustPriceFacade()
        {
        }
        public void InsertWithDrawLeechdom(DataSet adjustPriceData)
        {
            // This object is built before the try, so an exception from the AdjustPriceRules
            // constructor reaches the caller unwrapped. Only failures inside insertEntity become a
            // LogonException.
            AdjustPriceRules adjustPriceRule = new AdjustPriceRules();
            try
            {
                // The DataSet is handed to insertEntity, and nothing in this method reads its
                // tables.
                adjustPriceRule.insertEntity(adjustPriceData);

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The other FindByPrimaryKey overloads take two arguments, so a one-argument call with a
        /// string key can only bind here.
        /// </summary>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            try
            {
                AdjustPriceRules adjustOverflowRules = new AdjustPriceRules();
                return adjustOverflowRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询库房和药剂科下的 调价记录表
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <param name="officeName"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue, string officeName)
        {
            try
            {
                AdjustPriceRules adjustOverflowRules = new AdjustPriceRules();
                return adjustOverflowRules.FindByPrimaryKey(strKeyValue, officeName);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// A string followed by an int binds here, while a string followed by a string binds to the
        /// object-and-officeName overload, so the static type of the second argument picks the
        /// query.
        /// </summary>
        public DataSet FindByPrimaryKey(string adjustNo, int newAddMark)
        {
            try
            {
                AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                return adjustPriceRules.FindByPrimaryKey(adjustNo, newAddMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 节点加载方法
        /// </summary>
        public DataSet FindAdjustPriceNo(string operatorid)
        {
            try
            {
                AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                return adjustPriceRules.FindAdjustPriceNo(operatorid);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 节点加载方法
        /// </summary>
        public DataSet FindAdjustPriceNo(string officeID, bool falg)
        {
            try
            {
                AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                // The bool only separates this overload from the operator-id one; its value is
                // passed to the rules layer without being read here.
                return adjustPriceRules.FindAdjustPriceNo(officeID, falg);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// The rules call assigns drugStoreAccountDetailsData and VoucherNO. When it throws, the
        /// caller gets a LogonException and no values from them.
        /// </summary>
        public void AuditAdjustPriceData( DataSet adjustPriceData, out DataSet drugStoreAccountDetailsData, out string VoucherNO)
        {
            try
            {
                AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                adjustPriceRules.AuditAdjustPriceData( adjustPriceData, out drugStoreAccountDetailsData, out VoucherNO);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// Audits by adjustment number and operator id instead of by DataSet, and the out DataSet
        /// and voucher number come back from the rules layer in the same way.
        /// </summary>
        public void AuditAdjustPriceData (string adjustNo,string  operatorId,out DataSet OutAccountDetailsData,out string VoucherNO)
        {
            try
            {
                AdjustPriceRules ajustpricerule = new AdjustPriceRules();
                ajustpricerule.AuditAdjustPriceData(adjustNo, operatorId, out OutAccountDetailsData, out VoucherNO);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查于价格调整详细信息
        /// </summary>
        /// <param name="storeroomId">库房</param>
        /// <param name="leechdomNo">药品条码</param>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns></returns>
        public DataSet FindAjustPriceInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // Dates arrive as strings and are neither parsed nor validated here, so their format
            // is left to the rules layer.
            try
            {
                AdjustPriceRules adjustOverflowRules = new AdjustPriceRules();
                return adjustOverflowRules.FindAjustPriceInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindAllByID(string ykID)
        {
            try
            {
                AdjustPriceRules adjustOverflowRules = new AdjustPriceRules();
                return adjustOverflowRules.FindAllByID(ykID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// UpdateAdjustEntity and EditSave both take a DataSet and differ only in which rules
        /// method they call.
        /// </summary>
        public void UpdateAdjustEntity(DataSet entityData)
        {
            try
            {
                AdjustPriceRules rule = new AdjustPriceRules();
                rule.UpdateAdjustEntity(entityData);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public void EditSave(DataSet ds)
        {
            try
            {
                AdjustPriceRules rule = new AdjustPriceRules();
                rule.EditSave(ds);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletion is keyed by the adjustment number alone, and the facade does not check that the
        /// number exists.
        /// </summary>
        public void DeleteAdjustPriceData(string adjustNo)
        {
            try
            {
                AdjustPriceRules rule = new AdjustPriceRules();
                rule.DeleteAdjustPriceData(adjustNo);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 汇总统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindAjustPriceSumInfo(string  startTime, string endTime)
        {
            try
            {
                AdjustPriceRules adjustOverflowRules = new AdjustPriceRules();
                return adjustOverflowRules.FindAjustPriceSumInfo(startTime, endTime);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据库房查询汇总统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="stockUnitId"></param>
        /// <param name="isAllStockUnit">是否汇总所有库房数据</param>
        /// <returns></returns>
        public DataSet FindAjustPriceByStockUnitSumInfo(string startTime, string endTime, string stockUnitId, bool isAllStockUnit)
        {
            // isAllStockUnit is forwarded along with stockUnitId, and the facade neither clears
            // nor checks stockUnitId when the flag is set.
            try
            {
                AdjustPriceRules rules = new AdjustPriceRules();
                return rules.FindAjustPriceByStockUnitSumInfo(startTime, endTime, stockUnitId, isAllStockUnit);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 在其他库房是否存在正在移动的当前药品
        /// </summary>
        /// <param name="medNo"></param>
        /// <param name="buinessType"></param>
        /// <returns></returns>
        public bool ExistsUnCheckedLeechdomBuiness(string medNo, int buinessType)
        {
            // The bool result comes straight from the rules layer, and a failure produces a
            // LogonException rather than false.
            try
            {
                AdjustPriceRules rules = new AdjustPriceRules();
                return rules.ExistsUnCheckedLeechdomBuiness(medNo, buinessType);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
