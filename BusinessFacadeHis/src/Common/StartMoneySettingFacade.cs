/*
 * Forwards insert, update, delete and query calls to StartMoneySettingRules and returns their
 * DataSet results unchanged, adding no checks of its own. Every method creates a new rules object
 * inside its try block and drops it after one call. The class therefore carries no state, and its
 * methods can be called in any order. Failures from construction or from the call are rethrown as
 * a LogonException holding the original message and exception. The start-money lookups differ only
 * in which rules method or overload they reach and which arguments they pass.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// With AutoDual, COM clients bind to a class interface generated from these public methods, so
    /// changing any signature changes that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class StartMoneySettingFacade : MarshalByRefObject
    {
        /// <summary>
        /// Because the class derives from MarshalByRefObject, a caller in another application
        /// domain works through a proxy, and each method's arguments and DataSet results cross that
        /// boundary.
        /// </summary>
        public StartMoneySettingFacade() { }

        /// <summary>
        /// 插入实体表数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                bcStartMoneySetting.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // The rules layer's exception is kept as the inner exception, so code that needs
                // its real type must look at InnerException.
                throw new LogonException(e.Message, e);
            }


        }

        /// <summary>
        /// 更新实体表数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {

                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();

                bcStartMoneySetting.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }


        }
        /// <summary>
        /// 删除实体表数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();

                bcStartMoneySetting.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据主键查询表数据
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                // strKeyValue is typed object and handed through as is; the facade checks neither
                // its type nor null.
                return bcStartMoneySetting.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 根据主键查询表数据
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                return bcStartMoneySetting.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }



        }

        /// <summary>
        /// 查询表所有数据
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                return bcStartMoneySetting.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 得到门诊起付线的数量
        /// </summary>
        /// <param name="rebateID">医保医保病人标识</param>
        public DataSet GetClinicStartMoney(string rebateID)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                // rebateID goes to the rules layer unchanged, so a null or empty value is handled,
                // or not, by GetClinicStartMoney in the rules class.
                return bcStartMoneySetting.GetClinicStartMoney(rebateID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 得到住院用户的起付线
        /// </summary>
        /// <param name="rebateID">医保医保病人标识</param>
        /// <param name="inHosTimes">入院次数</param>
        public DataSet GetInHosStartMoney(string rebateID, int inHosTimes)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                // Both arguments are forwarded without range checks, so a zero or negative
                // inHosTimes reaches the rules layer as given.
                return bcStartMoneySetting.GetInHosStartMoney(rebateID, inHosTimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }


        }
        /// <summary>
        /// 根据医保医保病人标识 获取其起付线信息
        /// </summary>
        public DataSet GetInHosStartMoney(string rebateID)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                // This one-argument overload reaches the rules overload that takes only rebateID,
                // and the facade applies no admission count of its own.
                return bcStartMoneySetting.GetInHosStartMoney(rebateID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 根据医保医保病人标识 获取其起付线主要信息
        /// </summary>
        public DataSet GetInHosStartMoneyMaster(string rebateID, int inHosTimes)
        {
            try
            {
                StartMoneySettingRules bcStartMoneySetting = new StartMoneySettingRules();
                // This method takes the same rebateID and inHosTimes pair as
                // GetInHosStartMoney(string, int) but calls a different rules method,
                // GetInHosStartMoneyMaster.
                return bcStartMoneySetting.GetInHosStartMoneyMaster(rebateID,inHosTimes);
            }
            catch (Exception e)
            {
                // As in every method here, a failure from the constructor or the call leaves as
                // LogonException.
                throw new LogonException(e.Message, e);
            }

        }
    }
}
