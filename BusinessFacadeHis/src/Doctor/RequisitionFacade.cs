/*
 * Gives callers insert, update, delete and primary-key lookup for requisition data held in
 * DataSets by handing each call to a new RequisitionRules object. The class has no fields, so
 * calls share no state and need no set order. Each method converts any exception from the rules
 * layer into a LogonException that keeps the original message and holds the original exception as
 * its inner exception.
 */
using System;
using BusinessRules.His.Doctor;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Doctor {
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain use an instance
	/// by reference through a proxy, so the work runs where the facade object was created.
	/// </summary>
	public class RequisitionFacade:MarshalByRefObject
	{

		/// <summary>
		///  插入数据
		/// </summary>
		/// <param name="entityData">将要插入的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
                // A fresh rules object per call means nothing carries over from one call to the
                // next, and a failed call leaves no shared object in a half-used state.
                RequisitionRules iRequisitionRules = new RequisitionRules();
                iRequisitionRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
                // The catch takes every Exception, so a LogonException raised lower down is
                // wrapped a second time rather than passed through as it is.
                throw new LogonException(ex.Message, ex);
			}		
        
		}//End of insertEntity

		/// <summary>
		///  更新数据
		/// </summary>
		/// <param name="entityData">输入数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                RequisitionRules iRequisitionRules = new RequisitionRules();
                iRequisitionRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}		
        
		}//End of updateEntity

		/// <summary>
		///  删除数据
		/// </summary>
		/// <param name="entityData">输入数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                RequisitionRules iRequisitionRules = new RequisitionRules();
                iRequisitionRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}		
        
		}//End of deleteEntity

		/// <summary>
		/// 通过主键得到一个实体类
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

			try
			{          
                RequisitionRules iRequisitionRules = new RequisitionRules();
                return iRequisitionRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}	

		}//End of FindByPrimaryKey

		/// <summary>
		/// 通过主键得到一个实体类
		/// </summary>
		/// <param name="KeyValue">主键</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

			// Overload resolution picks this method only when the argument's compile-time type is
			// ArrayList. An ArrayList held in an object variable goes to the object overload
			// instead.
			try
			{          
                RequisitionRules iRequisitionRules = new RequisitionRules();
                return iRequisitionRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}	

		}//End of FindByPrimaryKey

	}
}
