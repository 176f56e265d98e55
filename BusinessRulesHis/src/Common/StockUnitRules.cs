/*
 * Wraps StockUnitDAO in a business layer that uses the same per-call pattern. Each method gets a
 * data access from DataAccessFactory.instance, opens it, uses a new DAO, and closes it in finally,
 * rethrowing any exception as a LogonException that wraps the original. insertEntity, updateEntity
 * and deleteEntity run inside a SingleTransaction that is committed on success or rolled back on
 * failure. insertEntity first stamps a zero-padded STOCKUNITID on each added row of the first
 * table, then saves the DataSet through the DAO's updateEntity, so key generation and the write
 * happen while the same transaction is open. The queries and StopStockunitIdBy run on an open
 * connection without a transaction.
 */
using System;
using System.Data ;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement ;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// StockUnitRules 的摘要说明。
	/// </summary>
	public class StockUnitRules
	{
		public StockUnitRules()
		{
		}
		#region 新增
		/// <summary>
		/// 向数据库插入记录
		/// </summary>
		/// <returns></returns>
		public void insertEntity(DataSet entityData)
		{
			// As in the other writes, Open and Begin come before the try, so their failures escape
			// without wrapping or Close.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ;
			m_dataAccess.Open() ;
			SingleTransaction Trans = new SingleTransaction(m_dataAccess);
			Trans.Begin() ;

			try
			{
                StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);

                string strStockUnitId;
                // Only Tables[0] is scanned, so rows in any other table of the DataSet get no
                // generated key here.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    strStockUnitId = string.Empty;
                    // Rows in the Modified, Deleted or Unchanged state keep their existing
                    // STOCKUNITID. Each Added row triggers its own MaxSerialNo.GetMaxSerialNo call
                    // on the same m_dataAccess that the transaction was begun on.
                    if (dr.RowState == DataRowState.Added)
                    {
                        //取最大值
                        strStockUnitId = MaxSerialNo.GetMaxSerialNo(m_dataAccess, "T_STOCK_UNIT");
                        // PadLeft only widens the value and never truncates it: a serial of "7"
                        // becomes "0007", while "12345" is left unchanged.
                        strStockUnitId = strStockUnitId.PadLeft(4, '0');
                        // Setting a column on an Added row changes its value but leaves its
                        // RowState as Added.
                        dr["STOCKUNITID"] = strStockUnitId;
                    }
                }

				// The whole DataSet, with keys now filled in, is handed to the DAO's updateEntity
				// inside the transaction. A failure here or in any earlier key lookup leads to
				// Rollback.
				m_dao.updateEntity(entityData);
				Trans.Commit();
			}
			catch(Exception ex)
			{
				Trans.Rollback();
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{				
				m_dataAccess.Close();
			}
		}
		#endregion

		#region 更新

		/// <summary>
		/// 修改数据库纪录
		/// </summary>
		/// <returns></returns>
		public void updateEntity(DataSet entityData)
		{
			// Plain transactional update with no key generation, so every row keeps the
			// STOCKUNITID the caller supplied.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 
			m_dataAccess.Open() ;
			SingleTransaction Trans = new SingleTransaction(m_dataAccess);
			Trans.Begin() ;

			try
			{
				StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
				m_dao.updateEntity(entityData);
				Trans.Commit();
			}
			catch(Exception ex)
			{
				Trans.Rollback();
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{				
				m_dataAccess.Close();
			}
		}
		#endregion

		#region 删除

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <returns></returns>
		public void deleteEntity(DataSet entityData)
		{
			// Same open, begin, DAO call, then commit or rollback sequence as the other writes,
			// but calling the DAO's deleteEntity.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 
			m_dataAccess.Open() ;
			SingleTransaction Trans = new SingleTransaction(m_dataAccess);
			Trans.Begin() ;
			try
			{
				StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
				m_dao.deleteEntity(entityData);
				Trans.Commit();
			}
			catch(Exception ex)
			{
				Trans.Rollback();
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{			
				m_dataAccess.Close();			
			}			
		}
		#endregion

		#region 查询
		/// <summary>
		/// 查询数据
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			// Read without a transaction. The key object goes to the DAO as is, and the connection
			// closes in finally.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 

			m_dataAccess.Open() ;
			
			try
			{
				StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
				return m_dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{
				m_dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据多个ID查询单位信息
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Sends the whole ArrayList of ids to the DAO in one call over a single connection.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ; 

			m_dataAccess.Open() ;
			
			try
			{
				StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
				return m_dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally
			{
				m_dataAccess.Close();
			}
		}

        /// <summary>
        /// 查询单位信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Returns the DAO's FindAll result directly. No filtering or key handling happens in
            // this layer.
            IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess();

            m_dataAccess.Open();


            try
            {
                StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
                return m_dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_dataAccess.Close();
            }
        }



		/// <summary> 
		/// find all material info
		/// </summary>
		/// <returns></returns>
		public DataSet FindMaterialAll() 
		{
			// Uses the same connection handling as FindAll, but runs the DAO's FindMaterialAll
			// query.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ;

			m_dataAccess.Open() ;


			try
			{
                StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
				return m_dao.FindMaterialAll() ;
			}
			catch (Exception ex)
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally	
		  {m_dataAccess.Close();
		  }
		}
		#endregion
		#region 修改单位启用和停用状态
		/// <summary>
		/// 修改单位启用和停用状态
		/// </summary>
		/// <param name="STOCKUNITID"></param> 单位Id
		/// <param name="flag"></param> 发生的动作， D删除  U修改
		public void StopStockunitIdBy(string STOCKUNITID,string flag)
		{
			// Unlike insertEntity, updateEntity and deleteEntity, this method begins no
			// SingleTransaction, so the DAO call runs directly on the open connection and there is
			// no Rollback step on failure.
			IDataAccess m_dataAccess = DataAccessFactory.instance.CreateDataAccess() ;
			m_dataAccess.Open() ;
			
			try 
			{
                StockUnitDAO m_dao = new StockUnitDAO(m_dataAccess);
                // STOCKUNITID and flag are passed through unchanged. This layer does not check the
                // flag value.
                m_dao.StopStockunitIdBy(STOCKUNITID, flag);

			}
			catch (Exception ex) 
			{
				throw	new LogonException(ex.Message,ex) ;
			}
			finally 
			{
				m_dataAccess.Close() ;
			}
		}
		#endregion
	}
}
