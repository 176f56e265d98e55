/*
 * Exposes data-set based insert, update, delete and lookup for YBFWSSInfoRules as a
 * MarshalByRefObject facade, plus a parameterless delete and a FindAll filtered by medicareType.
 * Each method constructs a new YBFWSSInfoRules, forwards its arguments and returns any result.
 * Nothing is kept between calls. Any exception is rethrown as LogonException with the same message
 * and the original as the inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    public class YBFWSSInfoFacade : MarshalByRefObject
    {
        #region 构造函数
        public YBFWSSInfoFacade()
        {
        }
        #endregion

        #region 数据保存

        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="entityData">待添加的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                // The DataSet is forwarded as is; the facade does not check whether it holds any
                // rows.
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every exception is wrapped, including a LogonException thrown below, so the root
                // cause can be more than one InnerException deep.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entityData">待修改的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {

            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                // This overload acts on the rows in the given DataSet. The overload without
                // arguments further down calls a different rules method.
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据一个主键查询
        /// </summary>
        /// <param name="strKeyValue">字符串类型的主键</param>
        /// <returns>返回Dataset</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                // A single string key binds to this object overload; an ArrayList argument goes to
                // the overload below.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据多个主键查询
        /// </summary>
        /// <param name="KeyValue">主键值集合（按顺序）</param> 
        /// <returns>记录集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                // Key values are forwarded in list order without a count check.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        ///  清空重新下数据
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                // This method has the same name as the DataSet delete above. Dropping the argument
                // at a call site still compiles and silently calls this version instead.
                rule.deleteEntity();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(int medicareType)
        {
            try
            {
                YBFWSSInfoRules rule = new YBFWSSInfoRules();
                // medicareType is forwarded with no range check, so any int reaches the rules
                // layer.
                return rule.FindAll(medicareType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
