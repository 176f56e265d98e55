/*
 * Business-layer wrapper that passes each request about specialty diagnostic records to a new
 * TDiagnosticsspecDAO on its own connection. Every method creates an IDataAccess from the factory,
 * opens it, gives it to the DAO and closes it in finally, so calls share no connection or state.
 * The write methods also run inside a SingleTransaction that commits on success and rolls back on
 * any exception. Reads use no transaction. Any failure inside a try is rethrown as LogonException,
 * which keeps the original message and carries the original exception as its inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;

using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Clinic
{
	//专科诊断规则实现
	public class TDiagnosticsspecRules
	{

		/// <summary>
		/// 将数据集中的数据插入到T_DIAGNOSTICSSPEC表中
		/// </summary>
		/// <param name="entityData">待保存的数据集</param>
		public void insertEntity(DataSet  entityData)
		{
			// Open runs before the try block, so a failure to connect reaches the caller as the
			// raw exception, not as a LogonException.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction mySingleTransaction=new SingleTransaction(dataAccess);
			// Begin is also outside the try, so if it throws, no Rollback is attempted.
			mySingleTransaction.Begin();
			try
			{			
				TDiagnosticsspecDAO  tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
			    // This is the same DAO call that updateEntity below makes, so inserting and
			    // updating a DataSet follow the same persistence path; the DAO decides which rows
			    // are written.
			    tdiagnosticsspecDAO.updateTDiagspectype(entityData);
				mySingleTransaction.Commit();
			}
			catch(Exception ex) 
			{
				// Rollback undoes what the DAO wrote before the failure. The rethrow passes ex as
				// the inner exception, so the original stack trace is kept.
				mySingleTransaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}	
			finally
			{
				// This runs after Commit and after the rethrow alike, so the connection is
				// released on both paths.
				dataAccess.Close();
			}
		}
		
		/// <summary>
		/// 将数据集中的数据更新到T_DIAGNOSTICSSPEC表中
		/// </summary>
		/// <param name="entityData">待保存的数据集</param>
		public void updateEntity(DataSet  entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction mySingleTransaction=new SingleTransaction(dataAccess);
			mySingleTransaction.Begin();
			try
			{			
				TDiagnosticsspecDAO  tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
			    tdiagnosticsspecDAO.updateTDiagspectype(entityData);
				mySingleTransaction.Commit();
			}
			catch(Exception ex) 
			{
				mySingleTransaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}	
			finally
			{
				dataAccess.Close();
			}
		}
        
		

		/// <summary>
		/// 将数据集中与T_DIAGNOSTICSSPEC表对应的数据删除掉
		/// </summary>
		/// <param name="entityData">待删除的数据集</param>
		public void deleteEntity(DataSet  entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction mySingleTransaction=new SingleTransaction(dataAccess);
			mySingleTransaction.Begin();
			try
			{
				TDiagnosticsspecDAO  tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
				// Deletion goes through deleteTDiagspectype, not the update path, and uses the
				// same begin/commit/rollback pattern as the writes above.
				tdiagnosticsspecDAO.deleteTDiagspectype(entityData);
				mySingleTransaction.Commit();
			}
			catch(Exception ex) 
			{
				mySingleTransaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}	
			finally
			{
				dataAccess.Close();
			}
		}
        
		
        
	
		/// <summary>
		/// 按主键查找出一组数据
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>一个DataSet的自定义数据类型</returns>
		public DataSet  FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{			
				TDiagnosticsspecDAO  tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
				// The return value is produced before finally closes the connection, so the caller
				// gets the DataSet after this method has released the connection.
				return tdiagnosticsspecDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		
		/// <summary>
		/// 按ID查找一条数据
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>一个TDiagnostisccpec实体类</returns>
		public TDiagnostisccpec FindByID(int id)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{			
				TDiagnosticsspecDAO  tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
				// Unlike the DataSet lookups, this returns a single TDiagnostisccpec built by the
				// DAO for an int ID.
				return tdiagnosticsspecDAO.FindByID(id);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 查找表里所有的数据
		/// </summary>
		/// <returns>一个DataSet的自定义数据类型</returns>
		public DataSet  FindAll()
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{			
				TDiagnosticsspecDAO  tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
				return tdiagnosticsspecDAO.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按照专科类型ID查询
		/// </summary>
		/// <param name="spectypeID">专科类型ID</param>
		/// <returns>一张数据表</returns>
		public DataSet FindBySpectypeID(int spectypeID)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{			
				TDiagnosticsspecDAO tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
				return tdiagnosticsspecDAO.FindBySpectypeID(spectypeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询疾病诊断的个数用于导入疾病ICD10的数量判断
		/// </summary>
		/// <returns>疾病诊断的个数</returns>
		public int FindDiagnosCount()
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{			
				TDiagnosticsspecDAO tdiagnosticsspecDAO=new TDiagnosticsspecDAO(dataAccess);
				// The count comes directly from the DAO and is not cached, so each call opens and
				// closes a connection.
				return tdiagnosticsspecDAO.FindDiagnosCount();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
