/*
 * Forwards insert, update, delete and lookup calls to a new LongDocAdviceConPrtRule object per
 * call, wrapping any exception in a LogonException that keeps the original message and inner
 * exception. It holds no fields and needs no call order. It derives from MarshalByRefObject, so
 * remote callers reach it through a proxy.
 */
using System.Collections;
using System;
using System.Data;
using EntityData.His.Doctor;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
	public class LongDocAdviceConPrtFacade : System.MarshalByRefObject 
	{
		public LongDocAdviceConPrtFacade()
		{
		}

		/// <summary>
		/// Inserts and updates take a single DataTable, while deleteEntity below takes a whole
		/// DataSet. Callers must pass the matching container type.
		/// </summary>
		public void insertEntity(DataTable table)
		{
			try
			{
				new LongDocAdviceConPrtRule().insertEntity(table);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataTable table)
		{
			try
			{
				new LongDocAdviceConPrtRule ().updateEntity(table);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				new LongDocAdviceConPrtRule().deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
 
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				return new LongDocAdviceConPrtRule().FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Passing an ArrayList through an Object-typed variable selects the Object overload above.
		/// The static type of the argument decides which overload runs.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				return new LongDocAdviceConPrtRule().FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll(string inhosid, string CURRENTINHOSMARK)
		{
			try
			{
				return new LongDocAdviceConPrtRule().FindAll(inhosid, CURRENTINHOSMARK);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Deletes one row by its five key values, an ArrayList in FindByPrimaryKey's order.
		/// deletemost below instead removes rows for an inpatient ID and admission mark.
		/// </summary>
		public void DeleteByPrimaryKey(Object strKeyValue)
		{
			try
			{
				new LongDocAdviceConPrtRule().DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// inhosid and currentInHosMark go to the rules unchanged. This facade does no checks, so
		/// an empty ID or zero mark is forwarded as is.
		/// </summary>
		public void deletemost(string inhosid, int currentInHosMark)
		{
			try
			{
				new LongDocAdviceConPrtRule().deletemost(inhosid, currentInHosMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
