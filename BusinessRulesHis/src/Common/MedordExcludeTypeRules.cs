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
	/// MedordExcludeTypeRules 的摘要说明。
	/// </summary>
	public class MedordExcludeTypeRules
	{
		/// <summary>
		/// The class keeps no fields, so instances carry nothing between calls and can be used in
		/// any order. Every method below opens its own data access and closes it before returning.
		/// </summary>
		public MedordExcludeTypeRules()
		{
		}

		#region 系统层

        public void insertEntity(DataSet entityData)
        {
            // Open and the transaction's Begin run before the try. If either throws, the exception
            // propagates as thrown: there is no rollback, no LogonException wrapping and no Close
            // in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                // The DAO is built on the same dataAccess the transaction was begun on, and the
                // serial lookups below use it too, so the generated IDs and the inserted rows fall
                // under the one commit or rollback.
                MedordExcludeTypeDAO medordExcludeTypeDAO = new MedordExcludeTypeDAO(dataAccess);
                string excludeTypeID;
                // Only the first table is scanned. A dataset with no tables makes Tables[0] throw
                // here, inside the try, so it is rolled back and wrapped like any other failure.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a generated ID; Modified, Deleted or
                    // Unchanged rows keep whatever EXCLUDETYPEID they already carry.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Each added row makes its own serial lookup on the transaction's
                        // connection.
                        excludeTypeID = MaxSerialNo.GetMaxSerialNo(dataAccess, "S_MEDORD_EXCLUDETYPE");
                        // PadLeft makes the key five characters wide, so "37" becomes "00037". A
                        // value already five or more characters long is left as it is.
                        excludeTypeID = excludeTypeID.PadLeft(5, '0');
                        dr["EXCLUDETYPEID"] = excludeTypeID;
                    }
                }
                // The whole dataset reaches the DAO only after every added row has its ID filled
                // in.
                medordExcludeTypeDAO.insertEntity(entityData);

                tx.Commit();
            }
            catch (Exception ex)
            {
                // The rollback covers the serial lookups and any partial insert together. The
                // original exception is kept as the inner exception of the LogonException, and its
                // message is copied.
                tx.Rollback();
 				throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, after Commit or after Rollback and the rethrow.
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
				 MedordExcludeTypeDAO medordExcludeTypeDAO = new MedordExcludeTypeDAO(dataAccess);
				 medordExcludeTypeDAO.updateEntity(entityData);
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
                MedordExcludeTypeDAO medordExcludeTypeDAO = new MedordExcludeTypeDAO(dataAccess);
                medordExcludeTypeDAO.deleteEntity(entityData);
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
            // Reads run without a transaction. The returned DataSet is produced before finally
            // closes the connection, so callers receive it after the close.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedordExcludeTypeDAO medordExcludeTypeDAO = new MedordExcludeTypeDAO(dataAccess);
                return medordExcludeTypeDAO.FindByPrimaryKey(strKeyValue);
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
            // The ArrayList overload hands the list to the DAO unchanged, with no check for null
            // or for an empty list.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedordExcludeTypeDAO medordExcludeTypeDAO = new MedordExcludeTypeDAO(dataAccess);
                return medordExcludeTypeDAO.FindByPrimaryKey(KeyValue);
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

		#region 组合结果集返回类型


		public DataSet FindAll()
		{
			// Same read pattern as the key lookups: no transaction, and any failure is wrapped in
			// LogonException with the original kept as the inner exception.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedordExcludeTypeDAO medordExcludeTypeDAO = new MedordExcludeTypeDAO(dataAccess);
				return medordExcludeTypeDAO.FindAll();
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
