/*
 * Forwards drug-preparation payment records to a new LeechdomPaymentRules instance made inside
 * each method: insert, update, delete, primary-key lookup, prescription-slip queries, the highest
 * bill number and payment auditing. It derives from MarshalByRefObject and has no fields, so calls
 * share no state. Every method wraps any exception in LogonException with the original message.
 * The primary-key lookup is the only method that returns a typed LeechdomPaymentData rather than a
 * plain DataSet, and it gets that type by casting the rules layer's result.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	///LeechdomPaymentFacade 的摘要说明。
	/// </summary>
	public class LeechdomPaymentFacade : MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LeechdomPaymentFacade()
		{
		}

		/// <summary>
		/// 插入药品制剂付款记录
		/// </summary>
		/// <param name="entityData">药品制剂付款记录实体数据集</param>
		public void insertLeechdomPayment(DataSet entityData)
		{
			// The try also covers constructing the rules object, so a failure there surfaces as
			// LogonException too.
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule =new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				rule.insertLeechdomPayment(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新药品制剂付款记录
		/// </summary>
		/// <param name="entityData">药品制剂付款记录实体数据集</param>
		public void updateLeechdomPayment(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				rule.updateLeechdomPayment(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	
	
		/// <summary>
		/// 删除药品制剂付款记录
		/// </summary>
		/// <param name="entityData">药品制剂付款记录实体数据集</param>
		public void deleteLeechdomPayment(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				// Deletes the rows carried by the dataset; there is no delete-by-key overload.
				rule.deleteLeechdomPayment(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	

		/// <summary>
		/// 由主键获取药品制剂付款记录实体数据
		/// </summary>
		public EntityData.His.Storeroom.LeechdomPaymentData FindByPrimaryKey(object strValue)
		{
			// The cast below sits inside the try, so if the rules layer returns some other type,
			// the InvalidCastException is rethrown as LogonException like any other failure.
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				// The explicit cast narrows the rules layer's result to LeechdomPaymentData; a
				// null result passes through the cast unchanged.
				return (EntityData.His.Storeroom.LeechdomPaymentData)rule.FindByPrimaryKey(strValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 查询配方单
		/// </summary>
		public DataSet FindLeechdomCope() 
		{
			try
			{
               BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
			   // Unfiltered form; the overload below narrows the query by slip type.
			   return rule.FindLeechdomCope();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据配方类别查询配方单
		/// </summary>
		/// <param name="unitType">单据类别</param>
		public DataSet FindLeechdomCope(string unitType)
		{
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				// The type string is forwarded unchecked; null or empty values go to the rules
				// layer.
				return rule.FindLeechdomCope(unitType);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询最大的付款单号
		/// </summary>
		public DataSet FindBillNo()
		{
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				// Returns the result as a DataSet; reading the number out of it and deriving the
				// next one is left to the caller.
				return rule.FindBillNo();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 审核付款单
		/// </summary>
		public void AuditingLeechdomPayment(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Storeroom.LeechdomPaymentRules rule=new BusinessRules.His.Storeroom.LeechdomPaymentRules();
				// Auditing takes the whole DataSet, and the rules layer decides which rows change.
				rule.AuditingLeechdomPayment(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
	}
}
