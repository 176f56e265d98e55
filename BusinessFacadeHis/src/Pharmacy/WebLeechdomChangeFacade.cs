/*
 * Passes drug-change operations to BusinessRules.His.Pharmacy.WebLeechdomChangeRules. These are
 * insert, update and delete from a DataSet, key lookups, and three FindChangeInfo overloads that
 * take no drug number, an old number, or an old and a new number. There is also an update keyed by
 * three numbers and a full listing. Each call creates a fresh rules object, so the facade carries
 * no state between calls. Any exception is rethrown as LogonException with the same message and
 * the original as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets remoting clients call this facade by reference through
	/// a proxy.
	/// </summary>
	public class WebLeechdomChangeFacade:MarshalByRefObject
	{
        public WebLeechdomChangeFacade()
		{
		}
        #region 数据操作
        #region 增加
        /// <summary>
        /// 增加药品换药操作
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The rules object is built inside the try, so constructor failures are wrapped
                // like call failures.
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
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
        /// 更新药品换药操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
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
        /// 删除药品换药操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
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
        /// 按药品换药主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按药品换药主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                // This overload is chosen when the argument is statically typed ArrayList. An
                // ArrayList typed as object goes to the object overload instead.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询药品换药情况
        /// </summary>
        public System.Data.DataSet FindChangeInfo()
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                // The three FindChangeInfo overloads differ only in how many strings they take.
                // The compiler picks one by argument count, and each passes its arguments to the
                // matching rules overload.
                return Rules.FindChangeInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品换药情况
        /// </summary>
        public System.Data.DataSet FindChangeInfo(string oldLeechdomNo)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                return Rules.FindChangeInfo(oldLeechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新医保药品目录
        /// </summary>
        public void updateInfo(string oldno, string newno,string newWetNo)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                // All three numbers are passed on as given and in the same order. Nothing here
                // checks that they are non-empty or distinct, so a swapped oldno and newno would
                // reach the rules layer unchanged.
                Rules.updateInfo(oldno, newno, newWetNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品换药情况
        /// </summary>
        public System.Data.DataSet FindChangeInfo(string oldLeechdomNo,string newLeechdomNo)
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                // Both numbers are passed by position, so the old number must come first and the
                // new one second.
                return Rules.FindChangeInfo(oldLeechdomNo,newLeechdomNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 浏览全部在职员工
        /// </summary>
        public System.Data.DataSet FindAllInfo()
        {
            try
            {
                BusinessRules.His.Pharmacy.WebLeechdomChangeRules Rules = new BusinessRules.His.Pharmacy.WebLeechdomChangeRules();
                // Takes no filter and returns whatever DataSet the rules layer's FindAllInfo
                // produces, with the same exception wrapping as the other methods.
                return Rules.FindAllInfo();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
    }
}
