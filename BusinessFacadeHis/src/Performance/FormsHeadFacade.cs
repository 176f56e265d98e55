/*
 * Passes performance form-header operations straight through to FormsHeadRules: each method
 * creates a new rules object, forwards its arguments unchanged and returns its result, if any. The
 * class keeps no state, so calls are independent and need no particular order. Any exception from
 * the rules layer is caught and rethrown as a LogonException that carries the original message and
 * exception.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// Inheriting MarshalByRefObject lets cross-domain or remote callers use the object through a
	/// proxy instead of a serialized copy.
	/// </summary>
	public class FormsHeadFacade : MarshalByRefObject
	{
		public FormsHeadFacade()
		{
		}

		// typeInsertCode
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();

				theFormsHeadRules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				// Every error is wrapped the same way, so callers get one exception type with the
				// first cause attached.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		// typeUpdateCode
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();

				theFormsHeadRules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		// typeDeleteCode
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();

				theFormsHeadRules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		// typeGetByPKCode
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		// typeGetByPKForArrayListCode
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// The cast to object makes the compiler bind to the rules FindByPrimaryKey that takes
			// object. The list therefore travels as a single key argument, even if an
			// ArrayList-typed overload also exists.
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindByPrimaryKey((object)KeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This deletes by expCode and serialNo rather than by a DataSet. The two strings are
		/// forwarded in that order with no check for null or empty values.
		/// </summary>
		public void DeleteFormsHeadsInfo(string expCode, string serialNo)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				theFormsHeadRules.DeleteFormsHeadInfo(expCode, serialNo);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		// typeGetAllCode
		public DataSet FindAll()
		{
			// This method takes no filter, and whatever the rules FindAll returns comes back
			// unchanged.
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindAll();
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public DataSet FindFormsAll(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindFormsAll(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The type string goes through untouched alongside the key; which values it accepts is
		/// decided in the rules layer.
		/// </summary>
		public DataSet FindFormsAccountAll(object strKeyValue, string type)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindFormsAccountAll(strKeyValue,type);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The three-string form sends formsName, formsHead and BonusMonth; the two-string overload
		/// below leaves out formsHead.
		/// </summary>
		public void updateBonusMonth(string formsName, string formsHead, string BonusMonth)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				theFormsHeadRules.updateBonusMonth(formsName, formsHead, BonusMonth);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void updateBonusMonth(string formsName,  string BonusMonth)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				theFormsHeadRules.updateBonusMonth(formsName, BonusMonth);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Dates travel as strings, not DateTime, so no parsing or range check happens here. The
		/// result is a string from the rules layer, not a DataSet.
		/// </summary>
		public string FindNuresingSum(string startDaste, string endDate, string itemName, string office)
		{
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindNuresingSum(startDaste, endDate, itemName, office);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		#region 由FormsID查询FormsHead

		public DataSet FindFormsHeadAllByFormsID(int formsID)
		{
			// Because formsID is typed int, a non-numeric key cannot reach the rules layer through
			// this method, unlike the object key of FindFormsAll.
			try
			{
				BusinessRules.His.Performance.FormsHeadRules theFormsHeadRules = new BusinessRules.His.Performance.FormsHeadRules();
				return theFormsHeadRules.FindFormsHeadAllByFormsID(formsID);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion //---------由FormsID查询FormsHead---
	}
}
