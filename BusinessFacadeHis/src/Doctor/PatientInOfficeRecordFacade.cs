/*
 * Gives callers one entry point for patient-in-office records. It offers batch insert, update and
 * delete of a DataSet, and lookup by a single key or by an ArrayList of keys. Each method creates
 * a fresh PatientInOfficeRecordRules, passes its argument straight to the same-named method there
 * and returns its result, so no state is kept between calls. Any exception, including one raised
 * while constructing the rules object, is rethrown as LogonException with the original message and
 * the original as inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data ;
using BusinessRules.His.Doctor;
using System.Reflection.Emit ;
using System.Collections ;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// PatientInOfficeRecordFacade。
	/// 此类提供对外接口，以满足用户需求。
	/// </summary>
	public class PatientInOfficeRecordFacade : MarshalByRefObject
	{
		public PatientInOfficeRecordFacade()
		{
		}
		#region 采用dataset,可以批量操作

		/// <summary>
		/// The whole DataSet goes to the rules layer in one call, so which rows are written is
		/// decided there, not here.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Doctor.PatientInOfficeRecordRules entityRules = new BusinessRules.His.Doctor.PatientInOfficeRecordRules();
				entityRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Doctor.PatientInOfficeRecordRules entityRules = new BusinessRules.His.Doctor.PatientInOfficeRecordRules();
				entityRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Doctor.PatientInOfficeRecordRules entityRules = new BusinessRules.His.Doctor.PatientInOfficeRecordRules();
				entityRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		// 根据主键查询数据
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Doctor.PatientInOfficeRecordRules entityRules = new BusinessRules.His.Doctor.PatientInOfficeRecordRules();
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// The ArrayList is forwarded as given, so its order and contents must match what the rules
		/// layer expects for a key.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Doctor.PatientInOfficeRecordRules entityRules = new BusinessRules.His.Doctor.PatientInOfficeRecordRules();
				return entityRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
