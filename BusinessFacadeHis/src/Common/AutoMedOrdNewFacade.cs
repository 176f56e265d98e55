/*
 * Forwards DataSet-based insert, update, delete and lookup requests to an AutoMedOrdNewRules
 * object made for each call. No fields are kept, so calls share no state here and can come in any
 * order. Deriving from MarshalByRefObject lets a caller in another application domain hold an
 * instance by reference. Any exception is rethrown as a LogonException with the original message,
 * keeping the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 医嘱自动转抄的ByPass层负责处理从外部端对数据层进行调用的相关事务。
    /// </summary>
    public class AutoMedOrdNewFacade : MarshalByRefObject
    {
        /// <summary>
        /// 新建无参数构造的AutoMedOrdNewFacade类对象实例,无任何相关操作。
        /// </summary>
        public AutoMedOrdNewFacade()
        {
        }

        /// <summary>
        /// 创建实体表中的一条新记录。
        /// </summary>
        /// <param name="entityData">用于对实体表创建新记录的数据集。</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改实体表中的一条记录。
        /// </summary>
        /// <param name="entityData">用于修改实体表中的一条记录的数据集。</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改实体表中的一条记录。
        /// </summary>
        /// <param name="entityData">用于修改实体表中的一条记录的数据集。</param>
        public void updateEntityAutoMedord(DataSet entityData)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                // Both update methods take the same DataSet type but call different rules methods.
                // Which one applies is the caller's choice; the facade does not inspect the data
                // to decide.
                rules.updateEntityAutoMedord(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除实体表中的一条记录。
        /// </summary>
        /// <param name="entityData">用于删除一条实体记录的数据集。</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据元数据表的键值查找元数据表的记录。
        /// </summary>
        /// <param name="strKeyValue">作为元数据表查询条件的键值。</param>
        /// <returns>含查询到的元数据表记录的数据集。</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据键值对象数组查询符合条件的记录。
        /// </summary>
        /// <param name="KeyValue">包含键值对象的数组。</param>
        /// <returns>含查询到的记录的数据集。</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                // A bare null literal, or a value statically typed ArrayList, binds to this
                // overload. An ArrayList stored in an object variable goes to
                // FindByPrimaryKey(object) instead, since binding happens at compile time.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAll()
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                // This parameterless FindAll returns whatever the rules layer's own FindAll
                // yields, with no argument to narrow it.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		        /// <summary>
        /// 根据条件查询数据表中的所有数据记录。
        /// </summary>
        /// <param name="ExecOffice">执行科室。</param>
        /// <param name="UsageID">用法编码。</param>
        /// <param name="ItemNO">项目编号。</param>
        /// <returns>含所有记录的数据集。</returns>
        public DataSet FindAll(string ExecOffice, string UsageID, string ItemNO)
        {
            try
            {
                AutoMedOrdNewRules rules = new AutoMedOrdNewRules();

                // The three filter strings go to the rules layer in the order ExecOffice, UsageID,
                // ItemNO. Because all are strings, swapping them still compiles, so keep this
                // order.
                return rules.FindAll(ExecOffice, UsageID, ItemNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
