/*
 * Passes insert, update, delete and lookup calls for NHInfo data straight to NHInfoRules, creating
 * a new rules object in each method so nothing is kept between calls. Any failure, whether from
 * constructing the rules object or from the call itself, is caught and rethrown as a
 * LogonException carrying the original message and exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.Medicare ;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// As a MarshalByRefObject, an instance can be reached across application domains through a
	/// proxy.
	/// </summary>
	public class NHInfoFacade: MarshalByRefObject
	{
		public NHInfoFacade()
		{}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				NHInfoRules rule=new NHInfoRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
                NHInfoRules rule = new NHInfoRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                NHInfoRules rule = new NHInfoRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                NHInfoRules rule = new NHInfoRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                NHInfoRules rule = new NHInfoRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindAll()
		{
			try
			{
                NHInfoRules rule = new NHInfoRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Takes no arguments, so which rows are removed is decided wholly inside
        /// NHInfoRules.DeleteAll; the facade forwards the call unchanged.
        /// </summary>
        public void DeleteAll()
        {
            try
            {
                NHInfoRules rule = new NHInfoRules();
                rule.DeleteAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

	}
}
