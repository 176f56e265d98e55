/*
 * Exposes laundry-order data to remote callers by passing each call to a new
 * BusinessRules.His.ProvideService.LaunderRules instance. It covers insert, update and delete from
 * a DataSet, key lookups, order queries by office and state or by order number, deletion by order
 * number, order auditing and issue, and an update of ward stock-in data. The facade keeps no state
 * and imposes no order on calls. Every method rethrows any exception as a LogonException with the
 * original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a remoting client hold a proxy to this facade, with
	/// each call running where the instance lives.
	/// </summary>
	public class LaunderFacade:MarshalByRefObject
	{
        public LaunderFacade()
		{
		}

        #region 洗衣数据操作
        #region 增加
        /// <summary>
        /// 增加洗衣数据操作
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // Creating the rules object inside the try means a constructor failure is also
                // reported as LogonException.
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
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
        /// 更新洗衣数据操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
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
        /// 删除洗衣数据操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 按洗衣单号查询洗衣数据
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按洗衣单号查询洗衣数据
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                // The compiler binds this overload only for an argument statically typed
                // ArrayList. Other values go to the object overload above.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询洗衣单据
        /// </summary>
        /// <param name="officeId">科室编号</param>
        /// <param name="state">状态</param>
        public System.Data.DataSet FindLaunderInfo(string officeId, int state)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                // The two FindLaunderInfo overloads are told apart by argument count. A string
                // plus an int selects this one, and a single string selects the order-number
                // version below. The state is passed on as a raw int with no range check.
                return Rules.FindLaunderInfo(officeId, state);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        /// <summary>
        /// 查询洗衣单据
        /// </summary>
        /// <param name="launderNo">洗衣单号</param>
        public System.Data.DataSet FindLaunderInfo(string launderNo )
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                return Rules.FindLaunderInfo(launderNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 根据主键删除洗衣数据
        /// </summary>
        /// <param name="launderNo">洗衣单号</param>
        public void DeleteLaunderInfo(string launderNo)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                // Deletes by an order-number string, unlike deleteEntity, which takes a DataSet.
                // The two go to different rules methods, so each decides separately what happens
                // when the order is missing.
                Rules.DeleteLaunderInfo(launderNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion

        /// <summary>
        /// 洗衣单审核发放
        /// </summary>
        public void LanuderAuditing(System.Data.DataSet lanuderData)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                // The whole DataSet goes to the rules layer in one call, and any failure reaches
                // the caller as LogonException.
                Rules.LanuderAuditing(lanuderData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        /// <summary>
        /// 更新洗衣制品病区入库信息
        /// </summary>
        /// <param name="entityData">洗衣制品病区入库信息</param>
        public void UpdateLaunderData(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.ProvideService.LaunderRules Rules = new BusinessRules.His.ProvideService.LaunderRules();
                // This path is separate from updateEntity and goes to the rules layer's
                // UpdateLaunderData, so the two update paths can apply different logic to the
                // DataSet they receive.
                Rules.UpdateLaunderData(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }

}
