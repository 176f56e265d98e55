/*
 * Provides insert, update, delete and lookup calls for package storeroom storage records, acting
 * as a business layer over PackageStoreroomStorageDAO. Each public method follows the same steps.
 * It gets an IDataAccess from DataAccessFactory.instance, opens it, builds a DAO on that
 * connection, calls the matching DAO method, and closes the connection in a finally block. The
 * three DataSet writers (insertEntity, updateEntity and deleteEntity) also wrap the DAO call in a
 * SingleTransaction, which commits on success and rolls back on any exception. Any exception
 * raised inside a try block is rethrown as Sylatro.ExceptionManagement.LogonException, keeping the
 * original message and the original exception as inner. No state is kept between calls, and each
 * call uses its own connection.
 */
using System;
using System.Collections; 
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement; 
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;
namespace BusinessRules.His.ProvideService
{
	/// <summary>
	/// The class has no fields, so an instance carries no state and one instance can serve any
	/// sequence of calls.
	/// </summary>
	public class PackageStoreroomStorageRules
	{
		public PackageStoreroomStorageRules()
		{
		}
		/// <summary>
		/// Fills STOREROOMID on every row of the first table, then hands the whole DataSet to the
		/// DAO inside one transaction. An empty first table skips the numbering loop but still
		/// calls the DAO insert. A DataSet with no tables fails at Tables[0], and that error is
		/// wrapped like any other.
		/// </summary>
		public void insertEntity(DataSet entityData)//插入,添加
		{
		IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
		// Open and Begin run before the try, so if either throws, the exception reaches the caller
		// unwrapped and the finally block does not close the connection.
		dataAccess.Open();
		SingleTransaction sTransaction=new SingleTransaction(dataAccess); 
		sTransaction.Begin();
		try
		{
		PackageStoreroomStorageDAO  sDao=new PackageStoreroomStorageDAO(dataAccess); 
		foreach(DataRow drCase in entityData.Tables[0].Rows)
		{
			drCase.BeginEdit();
			// For each row, asks MaxSerialNo for a serial on the same dataAccess the transaction
			// uses, then left-pads it with '0' to 10 characters. For example, "37" becomes
			// "0000000037", while a value of 10 or more characters is left as it is. BeginEdit and
			// EndEdit make the assignment one row edit.
			drCase["STOREROOMID"] = MaxSerialNo.GetMaxSerialNo(dataAccess,"PRS_PACKAGESTOREROOMSTORAGE").PadLeft(10, '0');
			drCase.EndEdit();
		}
		// The DAO receives the rows with their new keys. Rollback acts only on database work, so
		// it does not revert the STOREROOMID values written into the caller's rows above.
		sDao.insertEntity(entityData);
		sTransaction.Commit();
		}
		catch(Exception objException)
		{
		// Rollback runs before the rethrow, so work done through this transaction is discarded
		// before the caller sees the error.
		sTransaction.Rollback(); 
		// The original exception is kept as InnerException, so the DAO's error type and stack
		// trace stay reachable through the wrapper.
		throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
		}
		finally
		{
		// Runs after Commit on success and after Rollback on failure, so the connection closes on
		// every path that got past Open.
		dataAccess.Close();
		}
	}
		/// <summary>
		/// Passes the DataSet straight to the DAO with no key generation. Success commits; any
		/// error rolls back and is rethrown wrapped.
		/// </summary>
		public void updateEntity(DataSet entityData)//修改
		{
		IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
		dataAccess.Open();
		SingleTransaction sTransaction=new SingleTransaction(dataAccess); 
		sTransaction.Begin();
		try
		{
		PackageStoreroomStorageDAO  sDao=new PackageStoreroomStorageDAO(dataAccess); 
		sDao.updateEntity(entityData);
		sTransaction.Commit();
		}
		catch(Exception objException)
		{
		sTransaction.Rollback(); 
		throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
		}
		finally
		{
		dataAccess.Close();
		}
	}


		/// <summary>
		/// Same transactional shape as updateEntity, with deleteEntity as the DAO call.
		/// </summary>
		public void deleteEntity(DataSet entityData) //删除
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction sTransaction=new SingleTransaction(dataAccess); 
			sTransaction.Begin();
			try
			{
				PackageStoreroomStorageDAO  sDao=new PackageStoreroomStorageDAO(dataAccess); 
				sDao.deleteEntity(entityData);
				sTransaction.Commit();
			}
			catch(Exception objException)
			{
				sTransaction.Rollback(); 
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Single-key lookup. The key is typed as object and passed through unchanged, so the DAO
		/// decides which types it accepts.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)	 //通过ID查找
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO  sDao=new PackageStoreroomStorageDAO(dataAccess); 
				// The return value is computed before the finally block runs, so the DataSet is
				// produced while the connection is open, and the connection closes afterwards.
				return   sDao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Overload that takes the key values in an ArrayList and passes the list to the DAO
		/// unchanged.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)		//通过ID查找
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO  sDao=new PackageStoreroomStorageDAO(dataAccess); 
				return   sDao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Reads without a transaction, like every lookup in this class.
		/// </summary>
		public DataSet FindAll()//查询所有信息
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO sDao =new PackageStoreroomStorageDAO(dataAccess);   
				DataSet objDataSet=sDao.FindAll();
				return objDataSet;
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Unlike deleteEntity, this opens no SingleTransaction, so no Rollback is issued on
		/// failure; the exception is only wrapped and rethrown.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)//删除
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO sDao=new PackageStoreroomStorageDAO	(dataAccess);   
				sDao.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException); 
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 查询当前库房中满足查询条件的物品的信息
		/// </summary>
		/// <param name="storeroomId">当前库房</param>
		/// <param name="strValue">查询条件</param>
		/// <returns>物品的信息列表</returns>
		public DataSet FindPackageInfo(String storeroomId, String strValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO  sDAO = new PackageStoreroomStorageDAO(dataAccess); 
				// The current storeroom and the search condition string both go to the DAO
				// untouched.
				return sDAO.FindPackageInfo(storeroomId, strValue);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	
		/// <summary>
		/// 查询该套置包是否有库存
		/// </summary>
		/// <param name="packageId"></param>
		/// <returns></returns>
		public Boolean FindStorageInfo(String packageId)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO  sDAO = new PackageStoreroomStorageDAO(dataAccess); 
				// The Boolean comes straight from the DAO; this method adds no interpretation of
				// it.
				return sDAO.FindStorageInfo(packageId);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
        /// 查询出所有出库中心可领用包的信息
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="belongOfficeId"></param>
		/// <param name="strValue"></param>
		/// <returns></returns>
        public DataSet FindPackageInfo(String storeroomId, String belongOfficeId, String strValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Three-string overload that adds belongOfficeId. The (string, string, double)
                // overload below also takes three arguments, so a numeric third argument binds
                // there instead of here.
                return sDAO.FindPackageInfo(storeroomId, belongOfficeId, strValue);
            }
            catch (Exception objException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        public DataSet FindPackageInfo(String storeroomId, String belongOfficeID, String officeId, String strValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Four-string overload that adds officeId between belongOfficeID and the search
                // text, in the same order as the DAO parameters.
                return sDAO.FindPackageInfo(storeroomId, belongOfficeID, officeId, strValue);
            }
            catch (Exception objException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		public DataSet FindPackageInfo(String storeroomId,String state,double days)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO  sDAO = new PackageStoreroomStorageDAO(dataAccess); 
				// The double type of days is the only thing separating this overload from the
				// three-string one. The state and days values reach the DAO unchanged.
				return sDAO.FindPackageInfo(storeroomId,state,days);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}


        //根据科室号和包编码查询出相应的置包库存信息
        public DataSet FindPackageByOfficeAndID(String officeID, String PackageID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Filters by both office id and package id; the one-argument overload below
                // filters by office id only.
                return sDAO.FindPackageByOfficeAndID(officeID, PackageID);
            }
            catch (Exception objException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        //根据科室代码信息查询置包信息
        public DataSet FindPackageByOfficeAndID(String officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Office-only variant of the lookup above, passing the single id straight through.
                return sDAO.FindPackageByOfficeAndID(officeID);
            }
            catch (Exception objException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
            finally
            {
                dataAccess.Close();
            }
        }

		public DataSet FindStoreroomPackageInfo(string storeroomId,string PackageID)//out warehouse
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Two-key variant. The three-argument overload below adds belongOfficeID.
                return sDAO.FindStoreroomPackageInfo(storeroomId, PackageID);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 根据保管库房所属医疗机构id，库房ID和包ID查找库存信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="PackageID"></param>
        /// <param name="belongOfficeID"></param>
        /// <returns></returns>
        public DataSet FindStoreroomPackageInfo(String storeroomId, String PackageID, String belongOfficeID)//out warehouse
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Passes storeroomId, PackageID and belongOfficeID to the DAO in that order.
                return sDAO.FindStoreroomPackageInfo(storeroomId, PackageID, belongOfficeID);
            }
            catch (Exception objException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 无包批号,置包出库针对置包出库本中心没有该物品库存，查询其他出库中心存库信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="PackageID"></param>
        /// <param name="belongOfficeID"></param>
        /// <returns></returns>
		public DataSet FindStoreroomPackageInfoNoBatchserial(String storeroomId,String PackageID,String belongOfficeID)//out warehouse
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
                // Takes the same arguments as the three-argument FindStoreroomPackageInfo but
                // calls a separate DAO query, FindStoreroomPackageInfoNoBatchserial.
                return sDAO.FindStoreroomPackageInfoNoBatchserial(storeroomId, PackageID, belongOfficeID);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据医疗机构查找置包信息
		/// </summary>
		/// <param name="officeID"></param>
		/// <returns></returns>
		public DataSet FindPackageInfo(string officeID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO sDAO = new PackageStoreroomStorageDAO(dataAccess);
				// Single-string overload of FindPackageInfo, which passes only the office id.
				return sDAO.FindPackageInfo(officeID);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据置包编码与医疗机构查找置包总库存
		/// </summary>
		/// <param name="packageID"></param>
		/// <param name="officeid"></param>
		/// <returns></returns>
		public DataSet FindPackageStoreAmount(String packageID, string officeid)//根据置包编码与医疗机构查找置包库存
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PackageStoreroomStorageDAO  sDAO = new PackageStoreroomStorageDAO(dataAccess); 
				// Package id comes first and office id second, matching the DAO parameter order.
				return sDAO.FindPackageStoreAmount(packageID, officeid);
			}
			catch(Exception objException)
			{
				throw new Sylatro.ExceptionManagement.LogonException(objException.Message, objException);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
