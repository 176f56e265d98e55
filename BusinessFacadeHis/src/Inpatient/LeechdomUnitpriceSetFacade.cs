/*
 * Forwards price-setting inserts, updates and queries to LeechdomUnitpriceSetRules, creating a new
 * rules object in every method so nothing carries over between calls. Results come back unchanged,
 * and every exception, including one from the rules constructor, is rethrown as LogonException
 * with the original as its inner exception.
 */
using System;
using BusinessRules.His.Inpatient;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
    public class LeechdomUnitpriceSetFacade : MarshalByRefObject
    {
        public LeechdomUnitpriceSetFacade()
        {
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entityData"></param>
        public void InsertEntity(DataSet entityData)
        {
            try
            {
                LeechdomUnitpriceSetRules rules = new LeechdomUnitpriceSetRules();
                rules.InsertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Wrapping keeps the message text, so a caller showing ex.Message sees the rules
                // layer's message, while catch blocks keyed on other exception types no longer
                // match.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateEntity(DataSet entityData)
        {
            try
            {
                LeechdomUnitpriceSetRules rules = new LeechdomUnitpriceSetRules();
                rules.UpdateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 查询价格设置信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindLeechdomInfo()
        {
            try
            {
                LeechdomUnitpriceSetRules rules = new LeechdomUnitpriceSetRules();
                return rules.FindLeechdomInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 增加设置价格
        /// </summary>
        /// <returns></returns>
        public void InsertAll(DataSet entityData)
        {
            // InsertAll and InsertEntity both take a DataSet but reach different rules methods, so
            // the caller chooses the behaviour by which one it calls; the facade never inspects
            // the DataSet to decide.
            try
            {
                LeechdomUnitpriceSetRules rules = new LeechdomUnitpriceSetRules();
                rules.InsertAll(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询出输入显示的警示值
        /// </summary>
        /// <param name="FEETYPEID"></param>
        /// <returns></returns>
        public DataSet SelectShowData(string FEETYPEID)
        {
            // FEETYPEID is passed through as given, and handling of null or empty values belongs
            // to the rules layer.
            try
            {
                LeechdomUnitpriceSetRules rules = new LeechdomUnitpriceSetRules();
                return rules.SelectShowData(FEETYPEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
