/*
 * Passes package stock-in record operations to
 * BusinessRules.His.ProvideService.PackageInstorageRecordRules. These are insert and update from a
 * DataSet, delete by stock-in number, lookup by key, the current highest record number, staff and
 * package stock queries, a maximum-package calculation, a query for unaudited bills, lookup by
 * stock-in number, stock-in auditing, and a query by operator and audit state. Each forwarding
 * method creates its own rules object, so the facade keeps no state between calls. Each one
 * rethrows any exception as a LogonException that holds the original message and holds the
 * original exception as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a remoting client call this facade through a proxy
	/// instead of receiving a copy.
	/// </summary>
	public class PackageInstorageRecordFacade:MarshalByRefObject
	{
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PackageInstorageRecordFacade()
		{
			
		}
        #endregion
        #region 数据操作
        #region 增加
        /// <summary>
        /// 增加备药记录信息
        /// </summary>
        /// <param name="entityData">备药数据集</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The rules object is constructed inside the try, so a constructor failure is
                // wrapped as LogonException like a failed call.
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 修改
        /// <summary>
        /// 更新备药信息
        /// </summary>
        /// <param name="entityData">备药数据集</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion 
        #region 删除
        /// <summary>
        /// 删除备药数据
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            

        }
        /// <summary>
        /// 删除备药数据
        /// </summary>
        /// <param name="inStoreageNo">备药单号</param>
        public void deleteEntity(string inStoreageNo)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                // The stock-in number is passed on as given, with no trimming or empty check here.
                Rules.deleteEntity(inStoreageNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 查询
        /// <summary>
        /// 根据备药单号查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询当前最大的备药编号
        /// </summary>
        public string FindInstoreRecordMaxNo()
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                // The highest number comes back as a string, just as the rules layer builds it.
                // This method neither increments nor reserves it.
                return Rules.FindInstoreRecordMaxNo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询员工信息
        /// </summary>
        public System.Data.DataSet FindUserInfo()
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                return Rules.FindUserInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询备药单位库存信息
        /// </summary>
        public System.Data.DataSet FindPackageInfo()
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                return Rules.FindPackageInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 计算最大可备药数
        /// </summary>
        /// <param name="packageID">备药ID</param>
        /// <param name="pharmacyID">药房ID</param>
        public List<int> CalcMaxPackageAbleNum(int packageID, string pharmacyID)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                // The list is computed by the rules layer from the package id and pharmacy id.
                // This facade passes both through and returns the list unchanged, so its length
                // and what each element means are defined there.
                return Rules.CalcMaxPackageAbleNum(packageID, pharmacyID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询未审核的入库单
        /// </summary>
        public System.Data.DataSet FindNotAuditingInstorageBill()
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                // Takes no filter, so the rules query alone decides which bills count as not
                // audited.
                return Rules.FindNotAuditingInstorageBill();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询出入库信息
        /// </summary>
        public System.Data.DataSet FindInstoreBillEntityByInstoreNo(string instoreNo)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                // The instoreNo string is passed on unchanged and the result DataSet is returned
                // as the rules layer builds it.
                return Rules.FindInstoreBillEntityByInstoreNo(instoreNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
        #region 保存
        /// <summary>
        /// 备药制剂入库审核
        /// </summary>
        public void PackageInstoreAuditing(System.Data.DataSet ds)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                // The whole DataSet goes to the rules layer in one call, and any failure during
                // auditing comes back as LogonException.
                Rules.PackageInstoreAuditing(ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion

        /// <summary>
        /// Takes an operator id string and an int audit state and passes both on unchanged, with no
        /// range check on the state. Failures are wrapped as in the other methods.
        /// </summary>
        public System.Data.DataSet FindInStorageInfo(string operatorId,int auditingState)
        {
            try
            {
                BusinessRules.His.ProvideService.PackageInstorageRecordRules Rules = new BusinessRules.His.ProvideService.PackageInstorageRecordRules();
                return Rules.FindInStorageInfo(operatorId,auditingState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion
    }
}
