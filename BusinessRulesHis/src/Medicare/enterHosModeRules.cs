/*
 * Business rules for admission-mode records. Each method opens its own connection, calls
 * enterHosModeDAO on it, and closes the connection in finally. insertEntity gives every new row a
 * zero-padded H_ENTHOS serial number, inside the same transaction as the insert. updateEntity,
 * update and deleteEntity also run in a SingleTransaction that rolls back on failure, while the
 * reads and DeleteById use none. Failures are rethrown as LogonException, except in DeleteById,
 * which rethrows a plain Exception.
 */
#region 命名空间
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Medicare;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
#endregion

namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// enterHosModeRules 的业务规则提供类
	/// 非http服务用于处理界面需求
	/// 注意:只能被服务类Ws_enterHosModeRules所调用.
	/// </summary>
	/// <ClassVersion>1.0.0.0</ClassVersion>  
	public class enterHosModeRules
	{
		/// <summary>
     	/// 构造函数
		/// </summary>
		public enterHosModeRules()
		{}

		
		/// <summary>
		/// 插入新实体数据
		/// </summary>
		/// <param name="entityData">实体结果集</param>
		public void insertEntity( System.Data.DataSet entityData )
		{			
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
            SingleTransaction t = new SingleTransaction(dataAccess);
            t.Begin();

			try
			{
                enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);

                // Serial numbers are drawn through the same dataAccess that holds transaction t,
                // and only Added rows are numbered. Other rows keep their existing id.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        string PID = string.Empty;
                        PID = MaxSerialNo.GetMaxSerialNo(dataAccess, "H_ENTHOS");
                        // The id is four characters with leading zeros, so serial "7" becomes
                        // "0007". A serial of four or more digits is kept unpadded.
                        PID = PID.PadLeft(4, '0');
                        dr["id"] = PID;

                    }
                }
				
                // The insert runs only after every Added row has its id, so no new row reaches the
                // DAO without one.
                enterHosModeDAOObj.insertEntity(entityData);
                t.Commit();
			}
			catch( Exception e )
			{
                // The rollback covers the DAO insert; the ids already written into the caller's
                // DataSet remain in its rows.
                t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
            }
		}

		/// <summary>
     	/// 更新实体数据
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void updateEntity( System.Data.DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
            SingleTransaction t = new SingleTransaction(dataAccess);
            t.Begin();
			try
			{
                enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);

                // Saves the DataSet through the DAO's updateEntity in its own transaction; no ids
                // are assigned here.
                enterHosModeDAOObj.updateEntity(entityData);
                t.Commit();
			}
			catch( Exception e )
			{
                t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
            }
		}

		/// <summary>
     	///  删除实体数据.
     	/// </summary>
		/// <param name="entityData">实体结果</param>
       	public void deleteEntity( DataSet entityData )
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
            SingleTransaction t = new SingleTransaction(dataAccess);
            t.Begin();
			try
			{
                enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);

                // Deletion is committed only if the DAO call completes; otherwise it is rolled
                // back before the exception is wrapped.
                enterHosModeDAOObj.deleteEntity(entityData);
                t.Commit();
			}
			catch( Exception e )
			{
                t.Rollback();
                
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
            }
      	}
		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
                enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);
					
				// A single-key lookup without a transaction; finally closes the connection after
				// the return.
				return enterHosModeDAOObj.FindByPrimaryKey( strKeyValue );
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 通过主键获取实体数据集
		/// </summary>
		/// <param name="KeyValue">主键集合</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
                enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);

                // The ArrayList of key values goes unchanged to the DAO's ArrayList overload.
                return enterHosModeDAOObj.FindByPrimaryKey(KeyValue);
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
     	/// 查询表的全部数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
       	{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();			
			
			try
			{
                enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);

				// Returns what the DAO's FindAll yields, with no transaction.
				return enterHosModeDAOObj.FindAll();
			}
			catch( Exception e )
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 更新实体数据
		/// </summary>
		/// <param name="entityData"></param>
		public void update(System.Data.DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction t = new SingleTransaction(dataAccess);
			t.Begin();

			try
			{
				enterHosModeDAO enterHosModeDAOObj = new enterHosModeDAO(dataAccess);
				
				// Calls the DAO's update rather than updateEntity. How the two DAO methods differ
				// is decided in the DAO, while the transaction handling here is the same.
				enterHosModeDAOObj.update(entityData);
				t.Commit();
			}
			catch(Exception e)
			{
				t.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
        /// <summary>
        /// 删除指定的入院方式
        /// </summary>
        /// <param name="id"></param>
        public void DeleteById(string id)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            // The delete runs without a SingleTransaction, so nothing here commits or rolls back
            // around the DAO call.
            try
            {
                enterHosModeDAO ModeDAO = new enterHosModeDAO(dataAccess);
                ModeDAO.DeleteById(id);
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a plain Exception rather than LogonException, so callers
                // that catch only LogonException will not catch errors from this method.
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
	}
}
