/*
 * Each method hands an office-group call to a newly created OfficeGroupRules object and returns
 * its DataSet, or nothing, unchanged. The calls cover entity edits, key lookups and several
 * queries by office ID or over the whole group table. The class has no fields, so callers may use
 * the methods in any order without setup. Every method catches any exception and throws a
 * LogonException built from the original message and the caught exception. MarshalByRefObject lets
 * remoting callers in another AppDomain reach an instance through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;
using System.Data.OleDb;
using BusinessRules.His.Inpatient;
namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Class OfficeGroupFacade.
	/// </summary>
	public class OfficeGroupFacade : MarshalByRefObject
	{
		/// <summary>
		/// No initialisation is needed, because each method creates and drops its own rules object.
		/// </summary>
		public OfficeGroupFacade()
		{
			
		}
		#region Public methods

		/// <summary>
		/// Insert the data of the specified fields into the table in the database.
		/// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
				// A fresh rules object per call; nothing it holds survives into the next call on
				// this facade.
				OfficeGroupRules businessRules = new OfficeGroupRules();
				businessRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original exception's type is not exposed; callers see only LogonException,
                // with the caught exception passed as the second argument.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// Updates the data of the specified fields.
		/// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
				OfficeGroupRules businessRules = new OfficeGroupRules();
				businessRules.updateEntity(entityData);				
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Delete the data of the specified fields in the table.
		/// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
				OfficeGroupRules businessRules = new OfficeGroupRules();
				businessRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Finds by the primary key.
		/// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
				OfficeGroupRules businessRules = new OfficeGroupRules();
				return businessRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Finds by the primary key.
		/// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
				OfficeGroupRules businessRules = new OfficeGroupRules();
                // The ArrayList overload exists for multi-part keys. Overload choice follows the
                // argument's declared type, so an ArrayList passed as an object variable goes to
                // the single-value overload above.
                return businessRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		//在科室组表中通过科室ID查询科室组信息
		public DataSet FindOfficeGroup(string strOfficeId)
		{
			try
			{
				OfficeGroupRules businessRules = new OfficeGroupRules();
				// strOfficeId goes to the rules object as given. Nothing here trims it or checks
				// for null, so an empty or null ID reaches the rules layer unchanged.
				return businessRules.FindOfficeGroup(strOfficeId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		//查询科室组表里的所有列
		public DataSet FindOfficeGroup()
		{
			try
			{
				OfficeGroupRules businessRules = new OfficeGroupRules();
				// The parameterless overload passes nothing to narrow the query; the overload with
				// the string is the one that takes an office ID.
				return businessRules.FindOfficeGroup();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This takes the same office-ID string as FindOfficeGroup(string) but calls a different
		/// rules method, so the two can return differently shaped DataSets.
		/// </summary>
		public DataSet FindOfficeInfoByOfficeID(string strOfficeId)
		{
			try
			{
				OfficeGroupRules businessRules = new OfficeGroupRules();
				return businessRules.FindOfficeInfoByOfficeID(strOfficeId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindOfficeGroupInfo()
		{
			try
			{
				OfficeGroupRules businessRules = new OfficeGroupRules();
				// No argument is passed, so the result depends only on the rules object's own
				// query.
				return businessRules.FindOfficeGroupInfo();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion 
	}
}
