/*
 * Facade for NoExecLog data. It forwards DataSet-based insert, update and delete, key lookups by
 * one value or an ArrayList of values, the GetDistinctNoExecDate query for one InHosID, and a
 * query of all entries for one office ID. Each call uses a new NoExecLogRules, passes its
 * arguments unchanged and returns the rules' DataSet. Any exception is wrapped in a
 * LogonException, with the original kept as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// NoExecLog 的摘要说明。
	/// </summary>
	public class NoExecLogFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// No fields are kept, so each method call is independent of earlier ones.
		/// </summary>
		public NoExecLogFacade()
		{
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{		
				NoExecLogRules rules = new NoExecLogRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 修改记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{		
				NoExecLogRules rules = new NoExecLogRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{		
				NoExecLogRules rules = new NoExecLogRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 根据主键查询记录
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{ 
			try
			{
				NoExecLogRules rules = new NoExecLogRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// This is the composite-key overload. The list is forwarded as given, so an empty or null
		/// list reaches the rules layer without any check here.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			
			try
			{
				NoExecLogRules rules = new NoExecLogRules(); 
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 获取未执行医嘱执行日期
        /// </summary>
        public DataSet GetDistinctNoExecDate(string InHosID)
        {
            try
            {
                NoExecLogRules rules = new NoExecLogRules();
                return rules.GetDistinctNoExecDate(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The office ID is not validated here; the query itself is built in
        /// NoExecLogRules.FindAllByOfficeID.
        /// </summary>
        public DataSet FindAllByOfficeID(string officeID)
        {
            try
            {
                NoExecLogRules rules = new NoExecLogRules();
                return rules.FindAllByOfficeID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }
        }

	}
}
