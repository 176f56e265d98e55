/*
 * Gives remote callers insert, update, delete and query operations on package storeroom storage
 * records. Each method creates its own PackageStoreroomStorageRules, forwards its arguments
 * unchanged and returns the rules result as is. The class has no fields, so calls can be made in
 * any order and no rules instance is shared between them. Any exception is rethrown as
 * LogonException with the message and inner exception kept. Because the class derives from
 * MarshalByRefObject, remote clients call it through a proxy and the code runs on the server side,
 * while returned DataSets travel back by value.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// PackageStoreroomStorageFacade 的摘要说明。
	/// </summary>
	public class PackageStoreroomStorageFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// The constructor does no work, so one instance can serve any number of calls.
		/// </summary>
		public PackageStoreroomStorageFacade()
		{
		}

		/// <summary>
		///插入PackageStoreroomStorageData数据集
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			// Errors are rewrapped as LogonException with the message and inner exception
			// preserved, the same pattern used by every method below.
			try
			{
				// A new rules object is built for every call, so this insert shares no rules
				// instance with any other facade call. Grouping several writes into one operation
				// cannot be arranged through this class.
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				rules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				// A LogonException raised by the rules layer is wrapped again here and ends up one
				// level deeper. The original type and stack trace stay reachable through
				// InnerException.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///更新PackageStoreroomStorageData数据集
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// The facade neither inspects the row states of the set nor calls AcceptChanges on
				// it before or after forwarding.
				rules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///删除PackageStoreroomStorageData数据集
		/// </summary>
		/// <param name="entityData">DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// The facade does not check that the set holds any rows, so an empty DataSet is
				// forwarded as it is.
				rules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///根据主键返回PackageStoreroomStorageData数据集
		/// </summary>
		/// <param name="strKeyValue">object</param>
		/// <returns>返回值</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// The key is passed through as object; its expected type is decided by the rules
			// layer.
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// Overload resolution matters here: an ArrayList argument, and also a bare null
				// literal, binds to the more specific ArrayList overload below. A string or any
				// other key binds here. For example, FindByPrimaryKey("A1") comes here, while
				// FindByPrimaryKey(new ArrayList()) goes to the list version.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///根据主键集返回PackageStoreroomStorageData数据集
		/// </summary>
		/// <param name="KeyValue">传入存放字符类型主键值的ArrayList</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// The list is passed through as is. Whether a null or empty list gives an empty
				// result or an error is decided by the rules layer.
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///返回所有PackageStoreroomStorageData数据集
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// No filtering or paging is applied at this layer, so the whole result travels to
				// the caller in one DataSet.
				return rules.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键删除PackageStoreroomStorageData数据集
		/// </summary>
		/// <param name="strKeyValue">object</param>
		/// <returns></returns>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			// Deletes by key directly, without loading a DataSet first as deleteEntity requires.
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules rules=new  BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询代储存套餐信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="strValue"></param>
        /// <returns></returns> 
		public DataSet FindPackageInfo(string storeroomId,string strValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules=new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// FindPackageInfo has overloads with one, two, three and four parameters. With
				// plain strings, the number of arguments alone decides which rules query runs.
				return packageStoreroomStorageRules.FindPackageInfo(storeroomId,strValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询代储存套餐是否已经入库
        /// </summary>
        /// <param name="packageId"></param>
        /// <returns></returns> 
		public bool FindStorageInfo(string packageId)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules=new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// Only a bool comes back, so the caller learns whether the package is stored but
				// gets none of its rows. A failure during the check reaches the caller as
				// LogonException, not as false.
				return packageStoreroomStorageRules.FindStorageInfo(packageId);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查询代储存套餐通过科管科室
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public DataSet FindPackageInfo(string storeroomId, string belongOfficeId,string strValue)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // belongOfficeId sits between storeroomId and strValue. All three are strings, so
                // swapped arguments still compile and silently run a different filter.
                return packageStoreroomStorageRules.FindPackageInfo(storeroomId, belongOfficeId,strValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询代储存套餐通过科管科室
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public DataSet FindPackageInfo(string storeroomId, string belongOfficeID, string officeId, string strValue)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // The two office identifiers are adjacent strings. Passing officeId where
                // belongOfficeID is expected compiles without error, so keep the order as
                // declared.
                return packageStoreroomStorageRules.FindPackageInfo(storeroomId, belongOfficeID, officeId, strValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 新代储物资跟踪查询
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="state"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        public DataSet FindPackageInfo(string storeroomId, string state, double days)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // This overload differs from the three-string one only in its third parameter
                // type. An int converts implicitly to double but not to string, so
                // FindPackageInfo("s1", "1", 7) lands here with days = 7.0. FindPackageInfo("s1",
                // "1", "7") goes to the office overload instead.
                return packageStoreroomStorageRules.FindPackageInfo(storeroomId,state, days);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询代储存套餐通过科室并且是否入库
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindPackageByOfficeAndID(string officeID, string PackageID)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // officeID comes first and PackageID second. The one-argument overload below keeps
                // only the office filter.
                return packageStoreroomStorageRules.FindPackageByOfficeAndID(officeID, PackageID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询代储存套餐通过科室并且是否入库
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindPackageByOfficeAndID(string officeID)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // Only officeID is forwarded; no package filter reaches the rules layer.
                return packageStoreroomStorageRules.FindPackageByOfficeAndID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询库房代储存套餐通过套餐号
        /// </summary>
        /// <param name="PackageID"></param>
        /// <returns></returns>
        public DataSet FindStoreroomPackageInfo(string storeroomId,string PackageID)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules=new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// storeroomId comes before PackageID, the reverse of the office-then-package order
				// used by FindPackageByOfficeAndID.
				return packageStoreroomStorageRules.FindStoreroomPackageInfo(storeroomId,PackageID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

 
		/// <summary>
		/// 查询库房代储存套餐通过套餐号
		/// </summary>
		/// <param name="PackageID"></param>
		/// <returns></returns>
        public DataSet FindStoreroomPackageInfo(string storeroomId, string PackageID,string belongOfficeID)
		{
			try
			{
				BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules=new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
				// Here belongOfficeID is the last argument, whereas in the FindPackageInfo
				// overloads it is the second.
				return packageStoreroomStorageRules.FindStoreroomPackageInfo(storeroomId,PackageID,belongOfficeID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
        }

        /// <summary>
        /// 查询库房代储存套餐通过套餐号
        /// </summary>
        /// <param name="PackageID"></param>
        /// <returns></returns>
        public DataSet FindStoreroomPackageInfoNoBatchserial(string storeroomId, string PackageID, string belongOfficeID)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // The signature matches the three-argument FindStoreroomPackageInfo, but a
                // different rules method is called. Only the method name selects between the two
                // queries.
                return packageStoreroomStorageRules.FindStoreroomPackageInfoNoBatchserial(storeroomId, PackageID, belongOfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询代储存套餐入库信息
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindPackageInfo(string officeID)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // The single parameter is an office ID, not the storeroom ID that comes first in
                // the other FindPackageInfo overloads.
                return packageStoreroomStorageRules.FindPackageInfo(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询代储套餐出入库总条目
        /// </summary>
        /// <param name="packageID"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindPackageStoreAmount(string packageID, string officeid)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageStoreroomStorageRules packageStoreroomStorageRules = new BusinessRules.His.ProvideService.PackageStoreroomStorageRules();
                // packageID comes first and officeid second, the opposite order to
                // FindPackageByOfficeAndID. Both are strings, so a swap is not caught at compile
                // time.
                return packageStoreroomStorageRules.FindPackageStoreAmount(packageID, officeid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
