/*
 * Forwards every YBZLInfo data operation to a new BusinessRules.His.Medicare.YBZLInfoRules
 * instance and returns its result, so the class acts as a COM-visible (ProgId) and remotable
 * (MarshalByRefObject) front for the rules layer. The class declares no fields, so calls are
 * independent and the facade imposes no order of calls. Data goes in as DataSet, object,
 * ArrayList, int or string arguments and comes back as DataSets. Each data method wraps any
 * failure in a LogonException that keeps the original Message and holds the original exception as
 * InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Summary description for YBZLInfoFacade.
    /// </summary>
    // Remark:这个一定要生成COM，否则无法访问数据库

    [System.Runtime.InteropServices.ProgId("BusinessFacade_His.Medicare.YBZLInfoFacade")]

    public class YBZLInfoFacade : MarshalByRefObject
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public YBZLInfoFacade()
        {
        }

        /// <summary>
        /// 向数据库表中添加数据
        /// </summary>
        /// <param name="entityData">要保存的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // The rules object is created for this call only and then dropped, so nothing is
            // shared between calls; the DataSet is passed on as given, with no null or empty-table
            // check here.
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                clinicAccountRule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching Exception also catches a LogonException thrown below, which is then
                // wrapped a second time, so the root cause may sit more than one InnerException
                // deep.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }


        /// <summary>
        /// 更新数据库表中的数据
        /// </summary>
        /// <param name="entityData">要更新的DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                clinicAccountRule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 从数据库中删除对应的信息
        /// </summary>
        /// <param name="entityData">要删除的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // A null literal argument binds to this overload rather than deleteEntity(int),
                // because null cannot convert to int.
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                clinicAccountRule.deleteEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }


        /// <summary>
        /// 通过主键找到相应对象的索引信息
        /// </summary>
        /// <param name="strKeyValue">主键的结构</param>
        /// <returns>返回包含该主键的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                // The overload is chosen at compile time from the static type: an ArrayList-typed
                // variable goes to the ArrayList overload below, while the same list held in an
                // object variable lands here as a single key value.
                return clinicAccountRule.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }



        /// <summary>
        /// Forwards the whole ArrayList unchanged to the rules layer's ArrayList overload; the
        /// count and order of its entries are not checked here.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                return clinicAccountRule.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }




        /// <summary> 
        /// 返回所有
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                return clinicAccountRule.FindAll();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }




        /// <summary>
        /// 删除有关结算的数据
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                // With no argument, the facade offers no way to limit what is removed; the scope
                // is set entirely inside YBZLInfoRules.deleteEntity().
                clinicAccountRule.deleteEntity();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }


        /// <summary>
        /// 根据医保类型返回项目
        /// </summary>
        public DataSet FindAll(int medicareType)
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                // medicareType is forwarded without a range check, so zero or negative values
                // reach the rules layer as they are.
                return clinicAccountRule.FindAll(medicareType);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }



        /// <summary>
        /// 删除有关结算的数据
        /// </summary>
        public void deleteEntity(int medicareType)
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                // An int argument such as deleteEntity(medicareType) binds here; the parameterless
                // and DataSet forms reach different rules methods.
                clinicAccountRule.deleteEntity(medicareType);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }




        /// <summary>
        /// 根据项目编码获得项目名称
        /// </summary>
        public DataSet GetYBZLInfoByXMBM(int medicareType, string XMBM)
        {
            try
            {
                BusinessRules.His.Medicare.YBZLInfoRules clinicAccountRule = new BusinessRules.His.Medicare.YBZLInfoRules();
                // Both arguments are forwarded untouched; a null or empty XMBM is not rejected at
                // this level.
                return clinicAccountRule.GetYBZLInfoByXMBM(medicareType, XMBM);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }
    }
}
