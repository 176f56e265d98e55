/*
 * Exposes pad-type operations to callers through a MarshalByRefObject. Each public method creates
 * a new EPadTypeRules, forwards its arguments unchanged and returns whatever that call returns.
 * The class keeps no fields, so calls need no set order and concurrent calls share no rules
 * instance. Any exception raised inside a try block, including one from the EPadTypeRules
 * constructor, is rethrown as LogonException with the original message and the original exception
 * as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	///  About：门诊护士工作站业务外观
	/// </summary>
	public class EPadTypeFacade : MarshalByRefObject
	{
		/// <summary>
		/// Needed for remoting activation. It holds no state, since every method creates its own
		/// EPadTypeRules.
		/// </summary>
		public EPadTypeFacade()
		{
		}
		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The rules object is built inside the try, so a failure in its constructor is
				// wrapped as well.
				EPadTypeRules rules = new EPadTypeRules();
				rules.insertEntity(entityData);
			}

			catch (Exception  exc) {
				
                // Catching bare Exception means every failure type leaves as LogonException, not
                // only logon failures. The original stays reachable through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///更改一条记录 返回 操作结果
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				rules.updateEntity(entityData);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///删除一条记录 返回 操作结果
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				rules.deleteEntity(entityData);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///根据 主键 查询一条记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				// The key is passed as object, so what type it must have is decided by
				// EPadTypeRules, not here.
				return rules.FindByPrimaryKey(strKeyValue);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 主键 查询所记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				// A caller passing an ArrayList binds to this overload at compile time, so the two
				// FindByPrimaryKey methods never compete for the same call.
				return  rules.FindByPrimaryKey(KeyValue);
			}

			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///查询所有记录 返回 操作结果
		///</summary>
		public DataSet FindAll()
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				return  rules.FindAll();
			}
			catch (Exception exc) {
				
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 根据单据标识查询单据名称。
		/// </summary>
		/// <returns></returns>
		public DataSet FindPadTypeName(string padTypeID)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				return rules.FindPadTypeName(padTypeID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据单据标识查询单据名称。
		/// </summary>
		/// <returns></returns>
		public DataSet FindPadTypeByInHosIDAndPadTypeID(string inHosID,string padTypeID,int inHosTimes)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				// inHosTimes is forwarded as given, with no range check, so zero or negative
				// values reach the rules layer unchanged.
				return rules.FindPadTypeByInHosIDAndPadTypeID(inHosID,padTypeID,inHosTimes);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据是否固定单据，单据类型，查询单据内药品明细
		/// </summary>
		/// <returns></returns>
		public DataSet FindPadTypeByIsFixed(int isFixed,string padTypeID)
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				// isFixed is forwarded as a plain int. Any meaning of its values lives in
				// EPadTypeRules.
				return rules.FindPadTypeByIsFixed(isFixed,padTypeID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取下拉科室列表。
		/// </summary>
		/// <returns></returns>
		public DataSet GetEpadListName()
		{
			try
			{
				EPadTypeRules rules = new EPadTypeRules();
				// The DataSet comes back without inspection, so a null or empty result reaches the
				// caller as it stands.
				return rules.GetEpadListName();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
