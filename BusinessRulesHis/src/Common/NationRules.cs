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
	/// NationRules 的摘要说明。
	/// </summary>
	public class NationRules
	{
		/// <summary>
		/// No fields are kept; each method creates, uses and closes its own data access.
		/// </summary>
		public NationRules()
		{
		}

		#region System

        public void insertEntity(DataSet entityData)
        {
            // Open and Begin sit before the try, so a failure in either bypasses the rollback, the
            // wrapping and the Close.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                string nationID;
                // The DAO shares dataAccess with tx and with the serial lookups below.
                NationDAO nationDAO = new NationDAO(dataAccess);
                 foreach (DataRow dr in entityData.Tables[0].Rows)
				 {
						 // Only Added rows receive a new NATIONID; rows in any other state keep
						 // their current value.
						 if (dr.RowState == DataRowState.Added)
						 {
							 // Each added row triggers its own serial lookup on the transaction's
							 // connection.
							 nationID = MaxSerialNo.GetMaxSerialNo(dataAccess,"T_NATION");
							 // The value is padded to four characters, so "7" becomes "0007".
							 // Longer values pass through unchanged.
							 nationID = nationID.PadLeft(4,'0');
							 dr["NATIONID"] = nationID;
						 }
				 }
                // The filled-in dataset is passed to the DAO's updateEntity, the same DAO call
                // that the updateEntity method below makes.
                nationDAO.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                // The rollback discards the serial lookups and the write together before the
                // exception is rethrown as a LogonException with the original as its inner
                // exception.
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
		/// <param name="entityData">数据集</param>
		public void updateEntity(DataSet entityData)
		{
			 IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			 dataAccess.Open();

			 SingleTransaction tx = new SingleTransaction(dataAccess);
			 tx.Begin();
			 try
			 {
				 NationDAO nationDAO = new NationDAO(dataAccess);
				 // Update and delete add nothing to the DAO call itself. What they add is the
				 // transaction, the commit or rollback, and the Close in finally.
				 nationDAO.updateEntity(entityData);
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
		/// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                NationDAO nationDAO = new NationDAO(dataAccess);
                // Same wrapping as updateEntity, with the DAO's deleteEntity run inside the
                // transaction.
                nationDAO.deleteEntity(entityData);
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
		/// <param name="strKeyValue">主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Key lookups open no transaction, and the DataSet is returned after finally has
            // closed dataAccess.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                NationDAO nationDAO = new NationDAO(dataAccess);
                return nationDAO.FindByPrimaryKey(strKeyValue);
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
		/// <param name="KeyValue">主键值</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The key list is forwarded unchanged, with no null or count check here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                NationDAO nationDAO = new NationDAO(dataAccess);
                return nationDAO.FindByPrimaryKey(KeyValue);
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

		#endregion

		#region My Functions

		/// <summary>
		/// 取出所有民族信息，按民族编码升序排列
		/// </summary>
		public DataSet FindAllByID()
		{
			// The ordering by ID named in the summary is left to the DAO's FindAllByID; nothing
			// here sorts the result.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				NationDAO nationDAO = new NationDAO(dataAccess);
				return nationDAO.FindAllByID();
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

	}
}
