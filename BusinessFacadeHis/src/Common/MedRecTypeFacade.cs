/*
 * Exposes the medical-record type operations of BusinessRules.His.Common.MedRecTypeRules to
 * callers, and because the class derives from MarshalByRefObject it can be called by reference
 * across remoting boundaries. Every method other than the constructor builds a fresh rules object
 * inside a try block, forwards its arguments unchanged and returns the rules result as is. No
 * state is kept between calls, and no call order is needed. Any exception, whether from building
 * the rules object or from the call, is rethrown as a LogonException that carries the original
 * message and the original exception.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 病历管理Facade类
	/// </summary>
	public class MedRecTypeFacade : MarshalByRefObject
	{
		public MedRecTypeFacade()
		{
		}
		/// <summary>
		/// Hands the whole DataSet to the rules layer; the facade inspects no rows, so what makes
		/// the data valid is decided by MedRecTypeRules.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
				rules.insertEntity(entityData);
			}
			catch (Exception e)
			{
				// Wrapping gives callers one exception type at this boundary, while the inner
				// exception keeps the original type and stack.
				throw new LogonException(e.Message, e);
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
				rules.updateEntity(entityData);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
				rules.deleteEntity(entityData);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// Single-key lookup; the ArrayList overload below takes several key values. C# picks
		/// between them by the argument's static type, so an ArrayList held in an object variable
		/// lands here.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
                return rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// The usertype string goes through unchanged, null and empty values included.
        /// </summary>
        public DataSet FindAllbyType(string usertype)
        {
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
				return rules.FindAllbyType(usertype);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 通过传入的病人信息查找已经书写完成了的表单
		/// </summary>
		/// <param name="inHosID">病人住院号</param>
		/// <param name="inHosTimes">病人住院次数</param>
		/// <returns>都书写的固定表单、浮动表单</returns>
        public DataSet FindWritedPadAndFixedPadByInHosID(string inHosID,int inHosTimes)
		{
			try
			{
				BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
                // Takes the same admission number and admission count as FindWritedPadByInHosID
                // but calls a different rules method, so choosing between the two changes only
                // which rules query runs.
                return rules.FindWritedPadAndFixedPadByInHosID(inHosID, inHosTimes);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// 查找全部病历表单
        /// </summary>
        /// <returns></returns>
		public DataSet FindMedRecTypeByIsFixed( int isFixed)
		{
			try
			{
                BusinessRules.His.Common.MedRecTypeRules Rules = new BusinessRules.His.Common.MedRecTypeRules();
				return Rules.FindMedRecTypeByIsFixed(isFixed);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 通过传入的病人信息查找已经书写完成了的表单
		/// </summary>
		/// <param name="inHosID">病人住院号</param>
		/// <param name="inHosTimes">病人住院次数</param>
		/// <returns>都书写的固定表单、浮动表单</returns>
        public DataSet FindWritedPadByInHosID(string inHosID, int inHosTimes)
		{
			try
			{
                BusinessRules.His.Common.MedRecTypeRules rules = new BusinessRules.His.Common.MedRecTypeRules();
                return rules.FindWritedPadByInHosID(inHosID, inHosTimes);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
