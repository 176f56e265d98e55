/*
 * Manages operation goods records by delegating each request to OperationGoodsDAO over a
 * connection that lives for that one call. Every public method gets an IDataAccess from the
 * factory, opens it, builds the DAO on it, and closes it in a finally block. Insert, update and
 * delete also run inside a SingleTransaction that is committed on success and rolled back on any
 * exception. Reads run without a transaction. Every failure is rethrown as LogonException, keeping
 * the original message and the inner exception. Insert first stamps a generated goods number on
 * each new row and then hands the whole DataSet to the DAO.
 */
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Operation;
using EntityDAO.His.Common;
namespace BusinessRules.His.Operation
{
	/// <summary>
	/// OperationGoodsRules 的摘要说明。
	/// </summary>
	public class OperationGoodsRules
	{
		public OperationGoodsRules()
		{
		}
		#region 成员方法
		/// <summary>
		/// 在数据库中插入实体
		/// </summary>
		/// <param name="entityData">手术物品实体类</param>
		public void insertEntity(DataSet entityData)
		{
            // The connection is opened before the SingleTransaction is built on it and begun, so
            // every write below, including the serial-number lookups, goes through this one
            // connection.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				string strMaxGoodsNo;
				// Only the first table of the DataSet is scanned; any other tables are passed to
				// the DAO unnumbered.
				foreach (DataRow drRecord in entityData.Tables[0].Rows)
				{
					// Only rows in the Added state get a new number. Modified or unchanged rows
					// keep the OPERATIONGOODSNO they already have.
					if(drRecord.RowState == DataRowState.Added)
					{
						// A fresh serial is fetched for each added row through the same
						// transactional connection, so two new rows trigger two lookups.
						strMaxGoodsNo = MaxSerialNo.GetMaxSerialNo(da,"O_OPERATIONGOODS");
						// The serial is left-padded with zeros to five characters, e.g. "42"
						// becomes "00042". A value already five or more characters long is left as
						// it is.
						strMaxGoodsNo = strMaxGoodsNo.PadLeft(5,'0');
						drRecord["OPERATIONGOODSNO"] = strMaxGoodsNo;
					}
				}
				// Numbering has to finish before this call, because the DAO receives the DataSet
				// with the numbers already in its rows.
				operationGoodsEntity.insertEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                // Rolling back undoes the serial lookups and any partial insert before the
                // exception is wrapped and rethrown.
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                // This runs on both success and failure, so the connection is closed even after a
                // rollback.
                da.Close();
            }
		}

		/// <summary>
		/// 数据库更新实体
		/// </summary>
		/// <param name="entityData">手术物品实体类</param>
		public   void updateEntity(DataSet entityData)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				operationGoodsEntity.updateEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		
		/// <summary>
		/// 数据库删除实体
		/// </summary>
		/// <param name="entityData">手术物品实体集</param>
		public   void deleteEntity(DataSet entityData)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				operationGoodsEntity.deleteEntity(entityData);
                st.Commit();
			}
			catch(Exception e)
			{
                st.Rollback();
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 取得ALLDATATYPES数据集
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public   DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Lookups only read, so no transaction is started. The finally block still closes the
            // connection after the return value has been computed.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				return operationGoodsEntity.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// 取得ALLDATATYPES数据集
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
        public   DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            // This overload passes an ArrayList of key values straight to the DAO's matching
            // overload.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				return operationGoodsEntity.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		/// <summary>
		/// 取得ALLDATATYPES数据集
		/// </summary>
		/// <returns></returns>
		public   DataSet FindAll()
		{
            // Returns whatever the DAO's FindAll produces for this connection. No filtering
            // happens at this layer.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				return operationGoodsEntity.FindAll();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}

		/// <summary>
		/// Forwards the type string unchanged to the DAO. The same open, delegate, close and wrap
		/// pattern applies.
		/// </summary>
		public   DataSet FindByType(string type)
		{
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
			try
			{
				OperationGoodsDAO operationGoodsEntity = new OperationGoodsDAO(da);
				return operationGoodsEntity.FindByType(type);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e); 
			}
            finally
            {
                da.Close();
            }
		}
		#endregion

	}
}
