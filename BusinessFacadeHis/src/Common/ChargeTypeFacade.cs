/*
 * Exposes charge-type storage and lookups as a remotable facade. Each public method creates a
 * fresh ChargeTypeRules, passes its arguments on unchanged and returns whatever that object gives
 * back. No field is kept between calls, so the methods can be called in any order. Any exception
 * raised inside a call is caught and rethrown as Sylatro.ExceptionManagement.LogonException, built
 * from the original message and exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using IBusinessRules.His.Common;
using EntityData.His.Common;


namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain, or over
	/// remoting, hold a proxy to this object so that calls run where the object lives rather than
	/// on a copy.
	/// </summary>
	public class ChargeTypeFacade : System.MarshalByRefObject
	{
		public ChargeTypeFacade()
		{
		}
		#region insert

		public void insertEntity(DataSet entityData)
		{		
			try
			{
				ChargeTypeRules rules=new ChargeTypeRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}

		#endregion

		#region update

		public void updateEntity(DataSet entityData)
		{
			try
			{
				ChargeTypeRules rules=new ChargeTypeRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}


		#endregion

		#region delete

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ChargeTypeRules rules=new ChargeTypeRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}


		#endregion

		#region FindByPrimaryKey

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ChargeTypeRules rules=new ChargeTypeRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The compiler picks this overload when the argument's static type is ArrayList. Every
		/// other argument goes to the object overload above, and that includes an ArrayList held in
		/// a variable typed as object.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				ChargeTypeRules rules=new ChargeTypeRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region FindAll
		public DataSet FindAll()
		{
			try
			{
				ChargeTypeRules rules=new ChargeTypeRules();
				return rules.FindAll();
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		public string FindIDByName(string ChargeType)
		{
			try
			{
				ChargeTypeRules rules = new ChargeTypeRules();
				return rules.FindIDByName(ChargeType);
			}
			catch(Exception ex)
			{
                throw new  Sylatro.ExceptionManagement.LogonException(ex.Message,ex);

			}
		}
	}
}
