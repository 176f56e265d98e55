/*
 * Passes invoice-use-detail requests through to GatheringInvoiceUseDetailRules. Every public
 * method builds a fresh rules object, hands its arguments over unchanged, and returns the
 * resulting DataSet, or nothing for insert, update and delete. The class holds no fields, so calls
 * share no state here and can come in any order. Any exception is rethrown as LogonException with
 * the same message and the original as its inner exception. Deriving from MarshalByRefObject lets
 * a caller in another application domain use the object by reference.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
	/// <summary>
	/// GatheringInvoiceUseDetailFacade 的摘要说明。
	/// </summary>
	public class GatheringInvoiceUseDetailFacade:MarshalByRefObject 
	{
		public GatheringInvoiceUseDetailFacade()
		{
		}
		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// Construction sits inside the try, so a failure while creating the rules object is
			// wrapped the same way as a failure in the insert itself.
			try 
			{
				//对传入的dataset进行添加操作
				GatheringInvoiceUseDetailRules rules = new GatheringInvoiceUseDetailRules();	
				rules.insertEntity(entityData);
			}		
		
			catch (Exception ex) 
			{
				// Callers see LogonException rather than the original type, and must read
				// InnerException to recover the original exception.
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行修改操作
				GatheringInvoiceUseDetailRules  rules = new GatheringInvoiceUseDetailRules();
				rules.updateEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行删除操作
				GatheringInvoiceUseDetailRules rules = new GatheringInvoiceUseDetailRules();
				rules.deleteEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 按info里有的给的主键查询
		/// </summary>
		/// <param name="strKeyValue"></param>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try 
			{
				//查询表的信息
				GatheringInvoiceUseDetailRules  rules = new GatheringInvoiceUseDetailRules();
				// The choice between the two FindByPrimaryKey overloads follows the static
				// argument type, so an ArrayList held in an object variable reaches this overload
				// and not the list one.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 按多个Key
		/// </summary>
		/// <param name="KeyValue"></param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
				//查询表的信息
				GatheringInvoiceUseDetailRules  rules = new GatheringInvoiceUseDetailRules();
				// A literal null argument binds here, because ArrayList is more specific than
				// Object.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}		

		#region 应用服务器端新增接口

		// 按业务员查找，发票领取登记查询时使用,查找没退领用的发票
		public DataSet FindByOperatorID(String gatheringID,String operatorID)
		{
			try 
			{
				//查询表的信息
				GatheringInvoiceUseDetailRules  rules = new GatheringInvoiceUseDetailRules();
				// Both ids reach the rules in the order they arrive; since both are strings, a
				// call that swaps them still compiles.
				return rules.FindByOperatorID(gatheringID,operatorID);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 发票核销业务中，按收款业务员查找领取及其未领取的发票信息
		/// </summary>
		/// <param name="gatheringID">发票类型；为空时，表示全部类型</param>
		/// <param name="operatorID">业务员ID</param>
		/// <returns>领取及其余额发票信息</returns>
		public DataSet FindInvoiceByOperatorID(String gatheringID,String operatorID)
		{
			try 
			{
				//查询表的信息
				GatheringInvoiceUseDetailRules  rules = new GatheringInvoiceUseDetailRules();
				return rules.FindInvoiceByOperatorID(gatheringID,operatorID);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}

        /// <summary>
        /// 按操作员及时间段查找发票
        /// </summary>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet FindInvoiceByOperatorID(String OperatorID, DateTime startTime, DateTime endTime)
        {
            try
            {
                //查询表的信息
                GatheringInvoiceUseDetailRules rules = new GatheringInvoiceUseDetailRules();
                // This overload is chosen by its DateTime pair and passes no invoice-type id; the
                // time range goes through as given.
                return rules.FindInvoiceByOperatorID(OperatorID,startTime,endTime);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
            
        }
		
		#endregion		
	}
}
