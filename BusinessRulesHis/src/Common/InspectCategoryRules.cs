/*
 * Wraps InspectCategoryDAO so that each public call opens its own connection and closes it in a
 * finally block before returning. The write methods begin a SingleTransaction on that connection
 * and pass the caller's DataSet to the DAO. They commit on success and roll back on any exception,
 * and insertEntity first gives each added row a zero-padded serial ID. The read methods return the
 * DAO's DataSet unchanged. Any exception inside the try blocks reaches the caller as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// InspectCategoryRules 的摘要说明。
	/// </summary>
	public class InspectCategoryRules
	{
		/// <summary>
		/// The class holds no state, so calls need no set order and share nothing between them.
		/// </summary>
		public InspectCategoryRules()
		{
		}
			/// <summary>
		/// 执行数据集中记录的增加更新删除
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity( DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// The transaction is begun on the same dataAccess that the serial lookups and the DAO
			// write below are given.
			SingleTransaction trans = new SingleTransaction( dataAccess);
			// Open and Begin come before the try, so an exception from either reaches the caller
			// as thrown, not as LogonException.
			trans.Begin();
			try
			{			
				InspectCategoryDAO dao = new InspectCategoryDAO( dataAccess);

				string strCurrentValue;
				// Only the first table is scanned; a null DataSet or one without tables throws
				// here and is rolled back and wrapped like any other failure.
				foreach ( DataRow datarow in entityData.Tables[0].Rows )
				{
					// Modified and deleted rows keep their values and still reach the DAO in the
					// single update call below.
					if ( datarow.RowState == DataRowState.Added )
					{
						//为新记录创建主键
						strCurrentValue = MaxSerialNo.GetMaxSerialNo( dataAccess , "C_INSPECTCATEGORY" );
						// PadLeft only widens: a serial of "7" becomes "0007", while "12345" keeps
						// all five characters.
						strCurrentValue = strCurrentValue.PadLeft(4,'0');
						datarow["ID"] = strCurrentValue;
						

					}
					
				}

				// Runs after the loop, so added rows reach the DAO with ID already filled.
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				// Runs after either commit or rollback, closing the connection this call opened.
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 执行表中记录的增加更新删除，不涉及主键的创建
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity( DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{
				InspectCategoryDAO dao = new InspectCategoryDAO( dataAccess);
							
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Same transaction pattern as updateEntity but through the DAO's deleteEntity; no keys are
		/// generated.
		/// </summary>
		public void deleteEntity( DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{
				InspectCategoryDAO dao = new InspectCategoryDAO( dataAccess);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键查找
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				InspectCategoryDAO dao = new InspectCategoryDAO( dataAccess);
				// The finally block runs after the DataSet is obtained, so the connection is
				// closed before the caller receives it.
				return dao.FindByPrimaryKey( strKeyValue);
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
			
		}

		/// <summary>
		/// 根据主键查找
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				InspectCategoryDAO dao = new InspectCategoryDAO( dataAccess);
				// The table's key is the single column ID, so the list's one key part is
				// passed as the key value.
				return dao.FindByPrimaryKey( KeyValue[0]);
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		/// <summary>
		/// 按照统一的规格，查找全部的数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				InspectCategoryDAO dao = new InspectCategoryDAO( dataAccess);
				
				return dao.FindAll();
			}
			catch ( Exception ex)
			{
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}
	}
}
