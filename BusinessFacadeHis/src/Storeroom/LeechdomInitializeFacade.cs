/*
 * Gives remote callers DataSet-based insert, update and delete, plus primary-key and filter
 * lookups that return DataSets and one lookup that returns a decimal total, all forwarded to
 * LeechdomInitializeRules. Every method creates its own rules object, so calls share no state and
 * can come in any order. Any exception is rethrown as LogonException holding the original message
 * and exception. Deriving from MarshalByRefObject lets callers in another application domain use
 * the instance through a remoting proxy.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Storeroom;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// LeechdomInitializeFacade 的摘要说明。
	/// </summary>
	public class LeechdomInitializeFacade : MarshalByRefObject
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public LeechdomInitializeFacade()
		{
		}
		#region 插入、删除、修改一条数据
		/// <summary>
		/// 插入一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The DataSet goes to the rules layer as is; which tables and row states it must
				// hold is defined there, not in this facade.
				LeechdomInitializeRules rules=new LeechdomInitializeRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更改药品系数表数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				LeechdomInitializeRules rules=new LeechdomInitializeRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除药品系数表数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				LeechdomInitializeRules rules=new LeechdomInitializeRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion 

		#region 查询函数
		/// <summary>
		/// 主键查询 
		/// </summary>
		/// <param name="strKeyValue">String </param>
		/// <returns>DataSet </returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// Any single key object is accepted here, but an argument whose static type is
				// ArrayList binds to the overload below instead.
				LeechdomInitializeRules rules=new LeechdomInitializeRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据查询条件主键查询 
		/// </summary>
		/// <param name="KeyValue">String </param>
		/// <returns>DataSet </returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			try
			{
				LeechdomInitializeRules rules=new LeechdomInitializeRules();
				// The whole list of key values is passed in one call; an empty list is forwarded
				// unchanged rather than rejected here.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 通过药房流水号查询所有药品信息
        /// </summary>
        /// <param name="DrugstoreID"></param>
        /// <returns></returns>
        public DataSet FindByDrugstoreID(string DrugstoreID)
        {
            try
            {
                LeechdomInitializeRules rules = new LeechdomInitializeRules();
                // DrugstoreID goes through unchecked, so null or empty values are left to the
                // rules layer.
                return rules.FindByDrugstoreID(DrugstoreID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询期初库存总金额
        /// </summary>
        /// <param name="year"></param>
        /// <param name="pharmacyid"></param>
        /// <returns></returns>
        public decimal GetFirstSum(string year, string pharmacyid)
        {
            try
            {
                LeechdomInitializeRules rules = new LeechdomInitializeRules();
                // The decimal comes straight from the rules layer; a failure does not yield 0 but
                // surfaces as LogonException, so callers cannot mistake an error for an empty
                // total.
                return rules.GetFirstSum(year, pharmacyid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 功能函数
        /// <summary>
        /// 药剂科初始化库存信息初始查找
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInitializeInfo(string officeId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                LeechdomInitializeRules rules = new LeechdomInitializeRules();
                // startTime and endTime are strings, not DateTime, so the facade does no date
                // parsing or range check; the text reaches the rules layer exactly as given.
                return rules.FindInitializeInfo(officeId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

		#endregion 
    }
}
