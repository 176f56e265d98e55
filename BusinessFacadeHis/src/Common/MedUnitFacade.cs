/*
 * Exposes reads and form-driven insert, update and delete on unit-code records by handing each
 * call to a fresh MedUnitRules and returning its result unchanged. Every method has the same
 * shape: it builds the rules object inside a try, forwards its arguments, and turns any exception
 * into a LogonException that keeps the original message and carries the original as its inner
 * exception. The class holds no fields, so its calls may come in any order.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain use this object
    /// through a proxy instead of a copy.
    /// </summary>
    public class MedUnitFacade : MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor; no state is set up here because each method creates its own rules
        /// object.
        /// </summary>
        public MedUnitFacade()
        {
        }

        /// <summary>
        /// 实现对于Common_MetUnit表的"物资单位代码表"复合查询
        /// </summary>
        /// <returns>返回记录集</returns>
        public DataSet FindMaterialAll()
        {
            // The try also covers constructing MedUnitRules, so a failure while creating it is
            // wrapped the same way as a failure in the query itself.
            try
            {
                MedUnitRules rules = new MedUnitRules();
                return rules.FindMaterialAll();
            }
            catch (System.Exception ex)
            {
                // Any exception is caught, even one that is already a LogonException, which then
                // arrives nested inside a new one.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现新增所有Common_MetUnit表字段的记录(表单添加)
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try

            {
                MedUnitRules rules = new MedUnitRules();
                // The DataSet is forwarded as given; the facade neither checks nor alters it, so
                // an empty or null set reaches the rules layer unchanged.
                rules.insertEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现在Common_MetUnit表(表单修改)
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try

            {
                MedUnitRules rules = new MedUnitRules();
                rules.updateEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现对Common_MetUnit表的自定义查询
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            try

            {
                MedUnitRules rules = new MedUnitRules();
                // condition is handed over as raw text in whatever form MedUnitRules.FindByCustom
                // expects.
                return rules.FindByCustom(condition);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现删除Common_MetUnit表表的所有记录(表单删除)
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try

            {
                MedUnitRules rules = new MedUnitRules();
                rules.deleteEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现对Common_MetUnit表的主键单值查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MedUnitRules rules = new MedUnitRules();
                // strKeyValue is typed object, so this layer accepts any key type and leaves its
                // interpretation to the rules layer.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现Common_MetUnit表的全部查询
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                MedUnitRules rules = new MedUnitRules();
                // Separate from FindMaterialAll, which calls its own rules method.
                return rules.FindAll();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
