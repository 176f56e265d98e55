/*
 * Wraps OperPrivDAO so that each call opens its own data access, runs one DAO method and closes
 * the connection in a finally block, with no state kept in the class. The three writes each run in
 * a SingleTransaction that commits after the DAO returns and rolls back on any exception, while
 * the reads, including the per-operator menu and toolbar queries, run without one. Failures reach
 * callers as LogonException with the original message and exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// OperPrivRules 的摘要说明。
	/// </summary>
	public class OperPrivRules
	{
		/// <summary>
		/// The class holds no fields, so one instance can serve any number of calls, since each
		/// method opens its own connection.
		/// </summary>
		public OperPrivRules()
		{
		}
						
		/// <summary>
		/// The transaction is begun before the try, so Rollback only covers failures from the DAO
		/// call or Commit.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				operPrivDAO.insertEntity( entityData);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
		
		/// <summary>
		/// Same transaction pattern as insertEntity, with entityData passed to the DAO unchanged.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				operPrivDAO.updateEntity( entityData);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// The delete runs in its own transaction, and any thrown error rolls it back and is
		/// rethrown as LogonException.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			SingleTransaction singleTranscation = new SingleTransaction( idataAccess);
			singleTranscation.Begin();

			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				operPrivDAO.deleteEntity( entityData);

				singleTranscation.Commit();
			}
			catch(Exception ex)
			{
				singleTranscation.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// A single string argument binds to this object overload, since this class has no
		/// one-string overload, while two strings pick the operatorNo and privId overload below.
		/// </summary>
		public DataSet FindByPrimaryKey( object strKeyValue)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				return operPrivDAO.FindByPrimaryKey( strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// The key list is handed to the DAO as given.
		/// </summary>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				OperPrivDAO OperPrivDAO = new OperPrivDAO(idataAccess);
				return OperPrivDAO.FindByPrimaryKey( KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// Reads the menu data for one operator number, with no transaction because nothing is
		/// written.
		/// </summary>
		public DataSet GetAOperatorMenu( string operatorNo )
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				return operPrivDAO.GetAOperatorMenu( operatorNo );
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// Same read pattern as GetAOperatorMenu, but for toolbar data.
		/// </summary>
		public DataSet GetAOperatorToolBar( string operatorNo )
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				return operPrivDAO.GetAOperatorToolBar( operatorNo );
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}

		/// <summary>
		/// Looks up by operatorNo and privId together.
		/// </summary>
		public DataSet FindByPrimaryKey( string operatorNo ,string privId )
		{
			IDataAccess idataAccess = DataAccessFactory.instance.CreateDataAccess();
			idataAccess.Open();
			try
			{
				OperPrivDAO operPrivDAO = new OperPrivDAO(idataAccess);
				return operPrivDAO.FindByPrimaryKey( operatorNo,privId );
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				idataAccess.Close();
			}
		}
	}
}
