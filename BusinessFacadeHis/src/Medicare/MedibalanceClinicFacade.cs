/*
 * Gives callers access to MEDIBALANCE_CLINIC records through MedibalanceClinicRules: saving,
 * lookup, an invoice-existence check and report queries. Every method creates a fresh rules
 * object, passes its arguments through untouched and returns that object's result, so the class
 * holds no state and needs no call order. Failures of any kind are rethrown as LogonException with
 * the original message, and the original exception becomes the inner exception. Deriving from
 * MarshalByRefObject lets another application domain call these methods through a proxy rather
 * than on a copy.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare 
{
	/// <summary>
	/// Business facade层保存表[MEDIBALANCE_CLINIC]
	/// </summary>
	public class MedibalanceClinicFacade : System.MarshalByRefObject
	{
		#region 构造方法
		/// <summary>
		/// 构造方法
		/// </summary>
		public MedibalanceClinicFacade()
		{
		}
		
		#endregion 

		#region 保存方法
		/// <summary>
		/// 向数据库插入一条记录，如果该表作为插入字段的键是自动增加，则在插入成功后将该字段值赋值为自动增加的值
		/// </summary>
		/// <param name="entityData">表[MEDIBALANCE_CLINIC]的记录实体</param>
		public void insertEntity(DataSet entityData)
		{
			// The DataSet is handed over untouched, and which rows get inserted is decided by
			// MedibalanceClinicRules, not here.
			try
			{
				MedibalanceClinicRules rules = new MedibalanceClinicRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 向数据库更新一条记录
		/// </summary>
		/// <param name="entityData">表[MEDIBALANCE_CLINIC]的记录实体</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				MedibalanceClinicRules rules = new MedibalanceClinicRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 向数据库删除表[MEDIBALANCE_CLINIC]记录
		/// </summary>
		/// <param name="entityData">表[MEDIBALANCE_CLINIC]的记录实体</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				MedibalanceClinicRules rules = new MedibalanceClinicRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		#endregion 
		#region 查询方法
		/// <summary>
		/// 根据指定主键取表[MEDIBALANCE_CLINIC]的记录
		/// </summary>
		/// <returns>表[MEDIBALANCE_CLINIC]的记录实体</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// If the keys are passed in an ArrayList variable, the compiler picks the
				// ArrayList overload below. The same list cast to object arrives here instead.
				MedibalanceClinicRules rules = new MedibalanceClinicRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 根据指定主键取表[MEDIBALANCE_CLINIC]的记录
		/// </summary>
		/// <returns>表[MEDIBALANCE_CLINIC]的记录实体</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				MedibalanceClinicRules rules = new MedibalanceClinicRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
        #endregion 	

        #region 检查方法
        /// <summary>
        /// 检查该发票号是否已经存在，对销账而言
        /// </summary>
        /// <param name="invoiceID">发票号</param>
        /// <returns>已经存在返回TRUE 否则返回FALSE</returns>
        public bool checkValid(string invoiceID)
        {
            try
            {
                // The invoice number reaches the rules layer without being trimmed or checked for
                // null or empty.
                MedibalanceClinicRules rules = new MedibalanceClinicRules();
                return rules.checkValid(invoiceID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion 
        #region 统计方法
        /// <summary>
        /// 获取统计报表数据 医保门诊病人费用明细表
        /// </summary>
        /// <param name="beginDate">日期起始</param>
        /// <param name="endDate">终止日期</param>
        /// <returns>统计记录</returns>
        public DataSet ReportFymx(string beginDate, string endDate)
        {
            try
            {
                // The date bounds stay strings and the facade does no parsing, so their format and
                // whether beginDate comes before endDate are left to the rules layer.
                MedibalanceClinicRules rules = new MedibalanceClinicRules();
                return rules.ReportFymx(beginDate, endDate);
            }
            catch (Exception ex)
            {
                // Report errors reach the caller only as LogonException, and the specific
                // exception type is available only through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按人员获取统计报表数据 医保门诊病人费用明细表
        /// </summary>
        /// <param name="beginDate">日期起始</param>
        /// <param name="endDate">终止日期</param>
        ///  <param name="personType">人员类型</param>
        /// <returns>统计记录</returns>
        public DataSet ReportFymx(string beginDate, string endDate, string personType)
        {
            try
            {
                // This works like the two-argument report, with personType passed as a third
                // argument to the rules call.
                MedibalanceClinicRules rules = new MedibalanceClinicRules();
                return rules.ReportFymx(beginDate, endDate, personType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取统计报表数据 统保门诊收支汇总表
        /// </summary>
        /// <param name="beginDate">日期起始</param>
        /// <param name="endDate">终止日期</param>
        /// <returns>统计记录</returns>
        public DataSet ReportTbzchzb(string beginDate, string endDate)
        {
            try
            {
                // The DataSet comes back exactly as the rules layer builds it, with no filtering
                // or post-processing.
                MedibalanceClinicRules rules = new MedibalanceClinicRules();
                return rules.ReportTbzchzb(beginDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion 

	}
}
