/*
 * Provides MedordType maintenance and queries by delegating to MedordTypeDAO, each call on a
 * connection it opens and closes itself. The three write methods wrap the DAO call in a
 * SingleTransaction, committing on success and rolling back on any exception. Before the DataSet
 * is written, insertEntity fills TYPEID on added rows with a zero-padded serial taken from
 * MaxSerialNo under C_MEDORDTYPE. The query methods return the DAO's DataSet as is, including
 * FindByCustom, which forwards a condition built by the caller. Any exception inside the try
 * blocks reaches the caller as LogonException wrapping the original.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{

	public class MedordTypeRules
	{
		public MedordTypeRules()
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
			// Begun on the same dataAccess that the serial lookup and the DAO use, so key
			// generation and the write share one connection.
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{			
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);

                string strCurrentValue;
				// Rows of the first table only; each Added row gets its own key, so two new rows
				// cost two serial lookups.
				foreach ( DataRow datarow in entityData.Tables[0].Rows )
				{
					if ( datarow.RowState == DataRowState.Added )
					{
						//为新记录创建主键
						strCurrentValue = MaxSerialNo.GetMaxSerialNo( dataAccess , "C_MEDORDTYPE" );
						// "3" becomes "0003"; PadLeft does not truncate, so a five-digit serial
						// keeps all five.
						strCurrentValue = strCurrentValue.PadLeft(4,'0');
						datarow["TYPEID"] = strCurrentValue;
						

					}
					
				}

				// Placed after the loop so the DAO sees TYPEID filled on every added row; modified
				// and deleted rows travel in the same call.
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				// Rollback comes before the rethrow so the transaction ends without a commit.
				trans.Rollback();
				throw new LogonException( ex.Message , ex);
			}
			finally
			{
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
				// No keys are assigned here, so added rows go to the DAO with whatever TYPEID they
				// already hold.
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);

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

		public void deleteEntity( DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction( dataAccess);
			trans.Begin();
			try
			{			
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				// Deletion runs through the DAO's deleteEntity inside its own transaction,
				// separate from updateEntity.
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
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				
				// The connection is closed in finally after this value is produced; the DataSet
				// keeps its rows after that.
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
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				
				// The list is forwarded whole to the DAO.
				return dao.FindByPrimaryKey( KeyValue);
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
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				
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

		/// <summary>
		/// 查询医嘱类型
		/// </summary>
		/// <param name="MedordType"></param>
		/// <returns></returns>
		public DataSet FindByMedordType( string MedordType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				
				// The type string is passed unchanged, with no trimming or empty check here.
				return dao.FindByMedordType( MedordType);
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
		/// 用自定义的SQL 语句查找
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public DataSet FindByCustom( string condition)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				// The condition is forwarded as given; this class neither changes nor checks it.
				return dao.FindByCustom( condition);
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
		//根据医嘱类型查找所有的临嘱类型
		public DataSet FindAllAutoMedOrd()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedordTypeDAO dao = new MedordTypeDAO( dataAccess);
				// As with the other reads, no transaction is begun; only the connection is opened
				// and closed.
				return dao.FindAllAutoMedOrd();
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
