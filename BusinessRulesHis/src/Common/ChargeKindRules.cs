/*
 * Business rules for charge kind records. Each method opens a data access object from the factory,
 * builds a ChargeKindDAO on it, delegates, and closes the connection in finally. Writes run in a
 * SingleTransaction, which commits on success and rolls back on failure; reads run without one.
 * insertEntity also assigns IDs: each Added row in the first table gets a value from MaxSerialNo
 * for S_CHARGE_KIND, left-padded with zeros to four characters, before the set is saved. An
 * exception inside a try comes back out as a LogonException that wraps the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// ChargeKind业务逻辑类文件
	/// </summary>
	public class ChargeKindRules
	{
		public ChargeKindRules(){}

		/// <summary>
		/// 通过DataSet增加数据库记录
		/// </summary>
		/// <param name="entityData">要增加的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			// Open and Begin sit outside the try, so a failure in them is neither wrapped nor
			// rolled back.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran = new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
				string sql;
				// Only rows whose RowState is Added get a new CHARGEKINDID; modified, unchanged or
				// deleted rows in the same set keep theirs. sql is reset on each pass but is only
				// read inside the if.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					sql=String.Empty;
					if(dr.RowState==DataRowState.Added)
					{
						// Despite its name, sql holds an ID value here, not SQL text. The call
						// goes through the same dataAccess as the transaction and is made once for
						// each added row, so three added rows mean three calls.
						sql=MaxSerialNo.GetMaxSerialNo(dataAccess,"S_CHARGE_KIND");
						// PadLeft only widens: "7" becomes "0007", while a value of four or more
						// characters, such as "12345", is kept as is.
						sql=sql.PadLeft(4,'0');
						dr["CHARGEKINDID"]=sql;
					}
				}
				// The whole set, now carrying the new IDs, goes to the DAO's updateEntity. That is
				// the same DAO call the updateEntity method below makes.
				chargekindDAO.updateEntity(entityData);
				// Commit runs only after every ID is assigned and the save returns; an exception
				// at any earlier step leads to Rollback.
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();
				// The original exception becomes InnerException of the LogonException.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}

		/// <summary>
		/// 修改数据库中对应表中的记录
		/// </summary>
		/// <param name="entityData">Dataset数据集</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran = new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
				// Plain delegation: the set is passed to the DAO as is, with no row changes here.
				chargekindDAO.updateEntity(entityData);
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();	
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}

		/// <summary>
		/// 从数据库中删除(状态为删除的)一些记录
		/// </summary>
		/// <param name="entityData">Dataset数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			// Same transaction pattern as updateEntity; the full set is handed over and the DAO
			// deletes from it.
			dataAccess.Open();
			SingleTransaction singleTran = new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
				chargekindDAO.deleteEntity(entityData);
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();	
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}
		
		/// <summary>
		/// 根据主键获取数据
		/// </summary>
		/// <param name="strKeyValue">要获取的数据的主键值</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Lookup by a single key, without a transaction; the connection is closed in finally
			// before the DataSet is returned.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
				return chargekindDAO.FindByPrimaryKey(strKeyValue);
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
		/// 根据主键获取记录
		/// </summary>
		/// <param name="KeyValue">要获取的数据的主键值</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// The ArrayList of key values is passed unchanged to the DAO's ArrayList overload.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
				return chargekindDAO.FindByPrimaryKey(KeyValue);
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
		/// 查询所有数据的方法
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindAll()
		{
			// Unfiltered read with the same open, delegate and close steps.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
				return chargekindDAO.FindAll();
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
		/// 获得所有医保费用类型的Kind项
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindAllMedicareChargeKind()
		{
			// The choice of which kinds count as medicare kinds is made inside the DAO method;
			// this layer adds only connection handling and exception wrapping.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ChargeKindDAO myChargeKindDAO = new ChargeKindDAO(dataAccess);
				return myChargeKindDAO.FindAllMedicareChargeKind();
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
		/// 根据服务对象获取所对应的费用类型
		/// </summary>
		/// <param name="ServiceObject"></param>
		/// <returns></returns>
        public DataSet FindAllByServiceObject(string ServiceObject)
        {
            // ServiceObject reaches the DAO unchanged, with no null or empty check here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
                return chargekindDAO.FindAllByServiceObject(ServiceObject);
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
		/// Parameterless read that delegates to the DAO method of the same name, with the same
		/// open, close and LogonException wrapping.
		/// </summary>
		public DataSet FindChargeByUsecnfine()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				ChargeKindDAO chargekindDAO=new ChargeKindDAO(dataAccess);
				return chargekindDAO.FindChargeByUsecnfine();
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

//根据CHARGEKind返回费用周转类别ID
        public DataSet HNFindKindIDByKind(string CHARGEKIND)
        {
            // The CHARGEKIND string goes straight to the DAO, and the caller gets a DataSet back,
            // not a single ID value.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ChargeKindDAO charegekindDAO = new ChargeKindDAO(dataAccess);
                return charegekindDAO.HNFindKindIDByKind(CHARGEKIND);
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
