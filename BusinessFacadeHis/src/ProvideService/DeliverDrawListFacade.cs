/*
 * Gives callers in another process or application domain access to DeliverDrawListRules by
 * reference, because the class is a MarshalByRefObject. Each method creates a new
 * DeliverDrawListRules, passes its arguments through and returns the rules' result. Any exception
 * becomes a LogonException that keeps the original as its inner exception. No state is kept
 * between calls.
 */
using System;
using System.Collections;
using BusinessRules.His.ProvideService;
using System.Data;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// DeliverDrawListFacade 的摘要说明。
	/// </summary>
	public class DeliverDrawListFacade:System.MarshalByRefObject
	{
		/// <summary>
		/// Empty constructor; the facade has no fields to set up.
		/// </summary>
		public DeliverDrawListFacade()
		{
		}


		///<summary>
		///功能：插入新记录
		///参数：
		///@entityData：插入的记录
		///返回：无
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
		    {
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				// The DataSet is handed over as the caller built it; the rules decide which tables
				// and rows it must contain.
				iRule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}

		///<summary>
		///功能：更新记录
		///参数：
		///@entityData：更新记录
		///返回：无
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				iRule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}

		///<summary>
		///功能：删除记录
		///参数：
		///@entityData：删除记录
		///返回：无
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				iRule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		

		}

		///<summary>
		///功能：根据指定的主键id返回数据集合
		///参数：
		///@strKeyValue：主键id
		///返回：DataSet：待返回的数据集合
		///</summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
		    {
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				return iRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}

		///<summary>
		///功能：用联合主键的话，根据联合主键查询用户信息集合
		///参数：
		///@KeyValue：联合主键
		///返回：DataSet：返回的集合
		///</summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				// This is a composite-key lookup. The ArrayList of key values goes to the rules'
				// ArrayList overload as is.
				return iRule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}

		///<summary>
		///功能：根据发药处方号
		///参数：
		///@deliverNo：发药处方号
		///@officeId：科室
		///返回：DataSet：待返回的数据集合
		///</summary>
		public DataSet FindDeliverInfo(string deliverNo,string officeId)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				// Both the number and the office id are strings forwarded unchanged; the rules do
				// the filtering by them.
				return iRule.FindDeliverInfo(deliverNo,officeId);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}
		
		///<summary>
		///功能：根据发药处方号查询发药单信息包含已删除记录
		///参数：
		///@drawNo：单号
		///@drawState：状态
		///返回：DataSet：待返回的数据集合
		///</summary>
		public DataSet FindDeliverPackageInfo(string drawNo,int drawState)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				// drawState is an int passed straight through, so its allowed values are those the
				// rules accept.
				return iRule.FindDeliverPackageInfo(drawNo,drawState);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		///<summary>
		///功能：根据单号查询发药单信息
		///参数：
		///@drawNo：单号
		///返回：DataSet：待返回的数据集合
		///</summary>
		public DataSet FindDrawInfo(string drawNo)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				// Looks up by draw number only, with no office or state filter at this layer.
				return iRule.FindDrawInfo(drawNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}

		/// <summary>
		/// 皮试结果修改
		/// </summary>
		/// <param name="deliverDrawListData"></param>
		public void UpdateDrawData(DataSet deliverDrawListData)
		{
			try
			{
				DeliverDrawListRules iRule=new DeliverDrawListRules();
				// Forwards the DataSet, as the caller changed it, to UpdateDrawData in the rules,
				// which is separate from the general updateEntity path.
				iRule.UpdateDrawData(deliverDrawListData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		
		}
	}
}
