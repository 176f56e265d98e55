/*
 * Passes gathering-detail inserts, updates, deletes and lookups from callers to
 * GatheringDetailRules, and returns that layer's results unchanged. Each method builds its own
 * GatheringDetailRules inside a try block, makes one call and drops the object, so the facade
 * keeps no state and its methods can be called in any order. Any exception from construction or
 * from the call is rethrown as a LogonException built from the original message and exception.
 * Deriving from MarshalByRefObject lets remoting give callers in another application domain a
 * proxy to this object rather than a copy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Clinic;	
namespace BusinessFacade.His.Clinic
{
	/// <summary>
	/// GatheringDetail 实体 facade
	/// </summary>
	public class GatheringDetailFacade:MarshalByRefObject
	{
		public GatheringDetailFacade()
		{
        }		
        #region 插入操作
        /// <summary>
        /// The DataSet is handed over as is. Its tables and columns must match what
        /// GatheringDetailRules reads, and nothing here checks them first.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Clinic.GatheringDetailRules rules = new BusinessRules.His.Clinic.GatheringDetailRules();
				rules.insertEntity(entityData);
            }
			catch (Exception objEx)
			{
				// After wrapping, callers see a LogonException whatever went wrong, so a handler
				// must look at the exception object passed in to learn the real cause. An
				// exception that is already a LogonException is wrapped once more.
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 更新操作
        public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Clinic.GatheringDetailRules rules = new BusinessRules.His.Clinic.GatheringDetailRules();
				rules.updateEntity(entityData);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }

        #endregion

        #region 删除操作
        public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Clinic.GatheringDetailRules rules = new BusinessRules.His.Clinic.GatheringDetailRules();
				rules.deleteEntity(entityData);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        #endregion

        #region 主键查询
        /// <summary>
        /// 查询(单表)实体(SingleTableData)，根据主键值返回记录
        /// </summary>
        /// <param name="strKeyValue">主键值:其实类型为:System.Object.ToString()</param>
        /// <returns>DataSet(表名=查询类型名+Data)</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// Overloads are chosen at compile time. An ArrayList argument binds to the
				// overload below because ArrayList is the more specific parameter type, and every
				// other key, string or not, comes here.
				BusinessRules.His.Clinic.GatheringDetailRules rules = new BusinessRules.His.Clinic.GatheringDetailRules();
				return rules.FindByPrimaryKey(strKeyValue);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }
        /// <summary>
        /// 查询(单表)实体(SingleTableData)，根据主键值返回记录
        /// </summary>
        /// <param name="KeyValue">System.Collections.ArrayList,第一个元素为主键key，第二个为value</param>
        /// <returns>DataSet(表名=查询类型名+Data)</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				// The ArrayList goes through as given, and its element count and order are not
				// checked at this layer.
				BusinessRules.His.Clinic.GatheringDetailRules rules = new BusinessRules.His.Clinic.GatheringDetailRules();
				return rules.FindByPrimaryKey(KeyValue);
            }
			catch (Exception objEx)
			{
				LogonException logEx = new LogonException(objEx.Message, objEx);
				throw logEx;
			}
        }

        #endregion

        #region 自定义查询方法

        /// <summary>
        /// 根据会计科目ID查询 
        /// </summary>
        /// <param name="gatheringID">会计科目ID</param>
        /// <param name="operatorID">操作员ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindByOperatorID(string gatheringID, string operatorID)
        {
            try
            {
                BusinessRules.His.Clinic.GatheringDetailRules rules = new BusinessRules.His.Clinic.GatheringDetailRules();
                // Both parameters are strings, so passing operatorID first still compiles. The
                // rules method receives the values in exactly the order written here.
                return rules.FindByOperatorID(gatheringID, operatorID);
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
