/*
 * Exposes the MI_ITEM_YP operations as a remotable object. Each public method builds a new
 * MIItemYPRules, forwards its arguments unchanged and returns whatever that rules object returns.
 * No field is kept, so calls share no state and may come in any order. Any exception from the
 * rules layer is caught and rethrown as a LogonException with the same message, and the original
 * is kept as the inner exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Medicare;
namespace BusinessFacade.His.Medicare 
{
	/// <summary>
	/// Business facade层保存表[MI_ITEM_YP]
	/// </summary>
	public class MIItemYPFacade : System.MarshalByRefObject
	{
		#region 构造方法
		/// <summary>
		/// 构造方法
		/// </summary>
		public MIItemYPFacade ()
        {
		}
		
		#endregion 
		#region 保存方法
		/// <summary>
		/// 向数据库插入一条记录，如果该表作为插入字段的键是自动增加，则在插入成功后将该字段值赋值为自动增加的值
		/// </summary>
		/// <param name="entityData">表[MI_ITEM_YP]的记录实体</param>
		public void insertEntity(DataSet entityData)
        {
			// No argument is checked before the rules call, so a null or empty DataSet goes
			// through as it is and any failure surfaces only as the wrapped exception.
			try
			{
				MIItemYPRules rules = new MIItemYPRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Catching Exception also catches a LogonException thrown further down, which then
				// gets wrapped a second time, so callers who need the root cause must walk
				// InnerException.
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 向数据库更新一条记录
		/// </summary>
		/// <param name="entityData">表[MI_ITEM_YP]的记录实体</param>
		public void updateEntity(DataSet entityData)
        {
			try
			{
				MIItemYPRules rules = new MIItemYPRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 向数据库删除表[MI_ITEM_YP]记录
		/// </summary>
		/// <param name="entityData">表[MI_ITEM_YP]的记录实体</param>
		public void deleteEntity(DataSet entityData)
        {
			try
			{
				MIItemYPRules rules = new MIItemYPRules();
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
		/// 根据指定主键取表[MI_ITEM_YP]的记录
		/// </summary>
		/// <returns>表[MI_ITEM_YP]的记录实体</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
        {
			try
			{
				// Overload resolution picks by static type: an ArrayList held in an object-typed
				// variable lands here, not in the ArrayList overload below.
				MIItemYPRules rules = new MIItemYPRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 根据指定主键取表[MI_ITEM_YP]的记录
		/// </summary>
		/// <returns>表[MI_ITEM_YP]的记录实体</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
			try
			{
				MIItemYPRules rules = new MIItemYPRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		/// <summary>
		/// 取表[MI_ITEM_YP]的全部记录
		/// </summary>
		/// <returns>表[MI_ITEM_YP]的全部实体列表</returns>
		public DataSet FindAll()
        {
			try
			{
				MIItemYPRules rules = new MIItemYPRules();
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException ( ex.Message , ex ) ;
			}
		}
		#endregion 
        #region 其他方法

        /// <summary>
        /// 根据品种编号获取报销类比
        /// </summary>
        /// <returns>报销类比</returns>
        public double GetPayRate(string ItemID)
        {
            try
            {
                MIItemYPRules rules = new MIItemYPRules();
                // The rate comes back as a double straight from the rules layer, with no rounding
                // or range check added here.
                return rules.GetPayRate(ItemID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion 
	}
}
