/*
 * Passes corporation information queries and DataSet inserts and updates through to
 * CorporationInfoRules, creating a new rules object in each method and returning its result
 * unchanged. Failures raised inside the try blocks are rethrown as LogonException instances built
 * from the original message and exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;	
using BusinessRules;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// CorporationInfo 实体(brd_corporationinfo) facade
	/// </summary>
	public class CorporationInfoFacade:MarshalByRefObject
	{
		public CorporationInfoFacade()
		{
        }		
        #region 根据自定义条件查询
        /// <summary>
        /// strValue is typed as object and forwarded as is, so its accepted forms are whatever
        /// FindByCustom takes.
        /// </summary>
        public DataSet FindByCustom(object strValue)
		{
			// The rules object is constructed before the try block, so an exception from its
			// constructor reaches the caller unwrapped rather than as a LogonException. The same
			// ordering holds in every method of this class.
			CorporationInfoRules rule = new CorporationInfoRules();
			try
			{
				return rule.FindByCustom(strValue);
			}
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 无条件查询去全部集合
        public DataSet FindAll()
        {
            CorporationInfoRules rule = new CorporationInfoRules();
            try
            {
                return rule.FindAll();
            }
            catch (Exception objEx)
            {
                LogonException logEx = new LogonException(objEx.Message, objEx);
                throw logEx;
            }
        }
        #endregion

        #region 插入操作
        public void InsertEntity(System.Data.DataSet EntityData)
		{
            CorporationInfoRules rules = new CorporationInfoRules();
			try
			{
                rules.InsertEntity(EntityData);
			}
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 更新操作
        public void UpdateEntity(System.Data.DataSet EntityData)
		{
            CorporationInfoRules rules = new CorporationInfoRules();
			try
			{
                rules.UpdateEntity(EntityData);
			}
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion
    }
}
