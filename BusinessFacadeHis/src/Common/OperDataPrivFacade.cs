/*
 * Forwards DataSet-based create, update, delete and lookup calls for operator data privilege
 * records to OperDataPrivRules, building a new rules object for each call. Every method wraps any
 * exception, including one from the rules constructor, in a LogonException with the original as
 * its inner exception, so callers catch a single type. As a MarshalByRefObject, the class can be
 * reached by reference across application domain boundaries.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common 
{
	public class OperDataPrivFacade : MarshalByRefObject
	{

		public OperDataPrivFacade()
		{
		}
		/// <summary>
		/// Inserts a new entity into the collection.
		/// </summary>
		public void insertEntity(DataSet entityData) 
		{
			try 
			{
				// No rules object is kept between calls; each method creates and drops its own.
				OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
				myOperDataPrivRules.insertEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}

		/// <summary>
		/// Updates an existing entity in the collection.
		/// </summary>
        public void updateEntity(DataSet entityData)
        {
            try 
			{
				OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
				myOperDataPrivRules.updateEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#region public void deleteEntity(DataSet entityData) 

		/// <summary>
		/// Delete existing entity from  the collection.
		/// </summary>
		public void deleteEntity(DataSet entityData) 
		{
			try 
			{
				OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
				myOperDataPrivRules.deleteEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion



		#region public DataSet FindByPrimaryKey(object strKeyValue)
		/// <summary>
		/// Returns Entity that matches the specified primary key value.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
				return myOperDataPrivRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion

		#region public DataSet FindByPrimaryKey(ArrayList KeyValue)
		/// <summary>
		/// Returns Entity that matches the specified primary key value.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
				// An ArrayList argument binds here instead of to the object overload because
				// ArrayList is more specific; a list passed as a plain object variable goes to the
				// single-key form.
				return myOperDataPrivRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion

		#region public DataSet FindAOperDataPriv(object operatorNo)
		/// <summary>
		/// 根据操作员查找用户对应的数据权限类型
		/// </summary>
		public DataSet FindAOperDataPriv(object operatorNo) 
		{
			try
			{
				OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
				// operatorNo is typed object and passed on unchanged, so any value type or string
				// reaches the rules layer without conversion.
				return myOperDataPrivRules.FindAOperDataPriv(operatorNo);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion

        #region  public DataSet FindOperatorPrivilege(string operatorID, string privilege)
        /// <summary>
        ///  根据操作员编码和权限编码查询是否有某访问权限
        /// </summary>
        public DataSet FindOperatorPrivilege(string operatorID, string privilege)
        {
            try
            {
                OperDataPrivRules myOperDataPrivRules = new OperDataPrivRules();
                // The answer comes back as a DataSet rather than a bool; the rules layer decides
                // how the presence of a privilege is shown in it.
                return myOperDataPrivRules.FindOperatorPrivilege(operatorID, privilege);
            }

            catch (System.Exception e)
            {
                // This is the fully qualified name of the same LogonException used elsewhere, and
                // catching System.Exception here is the same as catching Exception above.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
