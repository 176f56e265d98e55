/*
 * Exposes create, update, delete and lookup operations on parameter data by forwarding each call
 * to a new ParametersRules instance and returning its result unchanged. The class keeps no fields,
 * so calls share no state and can come in any order. Every failure inside a call is caught and
 * rethrown as LogonException, which carries the original message and holds the original exception
 * as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Performance;
namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain reach an
	/// instance by reference, through a proxy, instead of receiving a copy.
	/// </summary>
	public class ParametersFacade : MarshalByRefObject
	{
		public ParametersFacade()
		{
		
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				ParametersRules facadeRules = new ParametersRules();
				facadeRules.insertEntity(entityData);
			}
			catch (Exception systemEx)
			{
				// Callers must catch LogonException rather than the rules layer's own exception
				// types; the original is still available through InnerException.
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				ParametersRules facadeRules = new ParametersRules();
				facadeRules.updateEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ParametersRules facadeRules = new ParametersRules();
				facadeRules.deleteEntity(entityData);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ParametersRules facadeRules = new ParametersRules();
				return facadeRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}
		/// <summary>
		/// Overload for keys given as an ArrayList; overload resolution picks this one over the
		/// object form when the argument's static type is ArrayList.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				ParametersRules facadeRules = new ParametersRules();
				return facadeRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}

        public void DeleteAppconfigerInfo(string KeyValue)
        {
            try
            {
                ParametersRules facadeRules = new ParametersRules();
                facadeRules.DeleteAppconfigerInfo(KeyValue);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                ParametersRules facadeRules = new ParametersRules();
                return facadeRules.FindAll();
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }
	}
}
