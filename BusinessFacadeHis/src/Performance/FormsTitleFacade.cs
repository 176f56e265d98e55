/*
 * Exposes form-title operations as a remotable facade: each public method builds a fresh
 * FormsTitleRules, passes its arguments through unchanged and returns the rules' result as it
 * comes. The class keeps no fields, so calls share no state and may be made in any order. Every
 * method catches whatever the rules layer throws and rethrows it as a LogonException with the same
 * message and the original as inner exception, so callers handle one exception type for all
 * failures.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// FormsTitleFacade 的摘要说明。
	/// </summary>
	public class FormsTitleFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor does nothing. Because the class derives from MarshalByRefObject, a
		/// caller in another application domain works through a proxy to this instance rather than
		/// a copy of it.
		/// </summary>
		public FormsTitleFacade()
		{
		}

		/// <summary>
		/// Inserts a new Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be inserted.</param>
		public void insertEntity(DataSet entityData)
		{
			// Arguments are not checked here, so a null DataSet reaches the rules layer. Any
			// failure there, including in the rules constructor since it also runs inside the try,
			// surfaces as LogonException.
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules
					= new BusinessRules.His.Performance.FormsTitleRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Updates an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be updated.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules
					= new BusinessRules.His.Performance.FormsTitleRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Deletes an Entity.
		/// </summary>
		/// <param name="entityData">The Entity to be deleted.</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules
					= new BusinessRules.His.Performance.FormsTitleRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a particular record.
		/// </summary>
		/// <param name="strKeyValue">The key identifying the record.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Finds a set of record.
		/// </summary>
		/// <param name="KeyValue">The keys identifying the records.</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				// The cast to object binds the call to the rules' object-key overload, even if an
				// ArrayList overload exists. The whole list therefore goes in as one key value.
				return rules.FindByPrimaryKey((object)KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 删除指定表单绩效计算公式
		/// </summary>
		/// <param name="formsId">删除指定表单绩效计算公式KEY值</param>
		public  void  DeleteExpressionsInfo(string formsId)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				 // The formsId is handed to the rules' DeleteFormsTitleInfo. Nothing is returned,
				 // so a caller learns of a failure only through the LogonException.
				 rules.DeleteFormsTitleInfo(formsId);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex );
			}
		}


		/// <summary>
		/// Finds all the record.
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Delegates to the rules' FindTitleAll, a query separate from FindAll above, and returns
		/// its DataSet unchanged.
		/// </summary>
		public DataSet FindTitleAll()
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindTitleAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询表单是否为按月测评表单
		/// </summary>
		/// <param name="forms"></param>
		/// <returns></returns>
		public int FindFormsType(string forms)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindFormsType(forms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Takes the same form argument as FindFormsType but returns the rules' string result
		/// instead of the int.
		/// </summary>
		public string FindFormsType2(string forms)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindFormsType2(forms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public DataSet FindTitle(string FormsClass)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindTitle(FormsClass);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The month string, time range and form id pass straight to the rules' InsertCheckData.
		/// Nothing here checks that the start time precedes the end time.
		/// </summary>
		public void InsertCheckData(string BGMONTH,DateTime STARTTIME, DateTime ENDTIME,int FORMSID )
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				rules.InsertCheckData(BGMONTH,STARTTIME,ENDTIME,FORMSID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns whatever string the rules build for the given form id; an empty or null result
		/// is passed back as is.
		/// </summary>
		public string FindFormsInfo(int formsID)
		{
			try
			{
				BusinessRules.His.Performance.FormsTitleRules rules =
					new BusinessRules.His.Performance.FormsTitleRules();
				return rules.FindFormsInfo(formsID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
