/*
 * Facade for OutHosLTMedOrd records. It forwards DataSet insert, update and delete, primary-key
 * lookups and two reads by InHosID to OutHosLTMedOrdRules. A new rules object is created inside
 * each method and arguments pass through unchanged, so nothing is shared between calls. Any
 * exception is rethrown as a LogonException that holds the original message and exception.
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
	/// OutHosLTMedOrd 的摘要说明。
	/// </summary>
	public class OutHosLTMedOrdFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// The constructor is empty and the class keeps no state of its own.
		/// </summary>
		public OutHosLTMedOrdFacade()
		{
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{		
				OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules();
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
				OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules();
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
				OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules();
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
				OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Several key values in one ArrayList are forwarded in their given order, with no count
		/// check.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			
			try
			{
				OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules(); 
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// This one-argument read by InHosID passes no CurrentInHosMark, unlike the overload below,
        /// so any default is left to the rules layer.
        /// </summary>
        public DataSet FindAllByInHosID(string InHosID)
        {
            try
            {
                OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules();
                return rules.FindAllByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// CurrentInHosMark is forwarded as a plain int without range checks, so any value,
        /// including zero or a negative, reaches OutHosLTMedOrdRules.
        /// </summary>
        public DataSet FindAllByInHosID(string InHosID, int CurrentInHosMark)
        {
            try
            {
                OutHosLTMedOrdRules rules = new OutHosLTMedOrdRules();
                return rules.FindAllByInHosID(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        

	}
}
