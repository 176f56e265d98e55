/*
 * Exposes insert, update, delete and lookup operations on DataSet records by forwarding each call
 * to NH_ZLANDYP_INFORules. Every method creates a new rules object, passes its arguments through
 * unchanged and returns the result. Because of this, the facade keeps no state and its methods can
 * be called in any order. Any exception is replaced by a LogonException that carries the original
 * message and exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain use an instance
	/// through a proxy, so each call runs where the object lives.
	/// </summary>
	public class NH_ZLANDYP_INFOFacade:MarshalByRefObject 
	{
		public NH_ZLANDYP_INFOFacade()
		{
		}
		public void insertEntity( DataSet entityData)
		{
			try
			{
				// A new rules object is created for each call, so nothing carries over from one
				// facade call to the next.
				NH_ZLANDYP_INFORules Rules  = new NH_ZLANDYP_INFORules();
				Rules.insertEntity(entityData);
			}
			catch( Exception e )
			{
				// Every failure reaches the caller as a LogonException, whatever its original
				// type, with the first exception passed as the second argument.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public void updateEntity( DataSet entityData)
		{
			try
			{
				NH_ZLANDYP_INFORules Rules  = new NH_ZLANDYP_INFORules();
				Rules.updateEntity(entityData);
			}
			catch( Exception e )
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public void deleteEntity( DataSet entityData)
		{
			try
			{
				NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
				Rules.deleteEntity( entityData );
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException( e.Message , e );
			}
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{ 
				NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
				return Rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// This overload is chosen only when the argument's compile-time type is ArrayList. An
		/// ArrayList held in an object variable goes to the object overload above.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{ 
				NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
				return Rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
				Rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public DataSet FindAll()
		{
			try
			{
				NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
				return Rules.FindAll();
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public DataSet FindHISAll()
		{
			try
			{
				NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
				return Rules.FindHISAll();
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

        public void updateNHEntity(DataSet Insertds, DataSet Updateds)
        {
            try
            {
                NH_ZLANDYP_INFORules Rules = new NH_ZLANDYP_INFORules();
                // Both DataSets go to the rules in one call, the insert set first and the update
                // set second. Both parameters have the same type, so swapped arguments compile
                // without complaint.
                Rules.updateNHEntity(Insertds, Updateds);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
	}
}
