// 版本: 1.0.0 
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 售价的业务类
	/// </summary>
	public class OutSaleUnitRules
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public OutSaleUnitRules()
		{

		}
		/// <summary>
		/// 插入新建数据到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin precede the try, so a failure in either escapes without rollback,
            // wrapping or Close.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                // The DAO and the serial lookups below share dataAccess, so the numbers drawn and
                // the insert are committed or rolled back together.
                OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
                // Unlike the other inserts here, every row of the first table gets a new
                // OUTSALEUNITID whatever its RowState, so Modified or Unchanged rows in the
                // dataset are renumbered too.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The serial value is stored as returned, with no padding, and each row makes
                    // one lookup. A dataset with no tables throws at Tables[0] inside the try and
                    // is rolled back and wrapped.
                    row["OUTSALEUNITID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_OUTSALE_UNIT");
                }
                // IDs are assigned before this call, so the DAO receives the dataset with every
                // row already numbered.
                outSaleUnitDAO.insertEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                // The rollback discards both the drawn serials and any partial insert before the
                // error is rewrapped as a LogonException.
                tx.Rollback();
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }			
		}

		/// <summary>
		/// 保存更新数据到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
                // No keys are generated on update; rows keep the OUTSALEUNITID the caller
                // supplies.
                outSaleUnitDAO.updateEntity(entityData);
                // Commit is inside the try, so a failing commit is also rolled back and wrapped.
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }			
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
                // Delete runs inside its own transaction, which is committed only if the DAO call
                // returns normally.
                outSaleUnitDAO.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }			
		}

		#region override method

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值,格式: value 或者  value,value2,value3</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Lookups begin no transaction, and the DataSet is returned after finally has closed
            // the connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
                return outSaleUnitDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
            
		}

		/// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="KeyValue">主键数据集合，主键顺序不能调整</param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
                // The key list is forwarded in the caller's order, without checks.
                return outSaleUnitDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
            
		}

		#endregion

		/// <summary>
		/// 通过001:获取全部记录  
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllInfo()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
				// Returns the DAO's full listing; no filtering and no transaction are applied
				// here.
				return outSaleUnitDAO.FindAllInfo();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();                
			}
            
		}

		/// <summary>
		/// 查找收费模式
		/// </summary>
		/// <param name="outSaleUnitId"></param>
		/// <returns></returns>
		public DataSet FindOutSaleUnit(string outSaleUnitId)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
				// outSaleUnitId is passed unchanged. A null or unknown ID yields whatever the DAO
				// returns, or whatever it throws wrapped in a LogonException.
				return outSaleUnitDAO.FindOutSaleUnit(outSaleUnitId);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();                
			}
		}

		/// <summary>
		/// 查找计费单位和入库单位一致的记录
		/// </summary>
		/// <returns>收费模式标识、收费模式名称、数量默认值、是否本位、入库单位、计价单位</returns>
		public DataSet FindMaterialOutSaleUnit()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
				// The summary and the return columns describe the DAO's query; this method only
				// manages the connection and the error wrapping around it.
				return outSaleUnitDAO.FindMaterialOutSaleUnit();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();                
			}			
		}

		/// <summary>
		/// 查找计费单位和入库单位一致的记录
		/// </summary>
		/// <returns>计费单位ＩＤ、计费单位名称、计费数量</returns>
		public DataSet FindMaterialUnit()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OutSaleUnitDAO outSaleUnitDAO = new OutSaleUnitDAO(dataAccess);
				// Same shape as FindMaterialOutSaleUnit but calls the DAO's FindMaterialUnit; both
				// open and close a connection per call.
				return outSaleUnitDAO.FindMaterialUnit();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();                
			}		
		}
	}
}
