/*
 * Wraps SectMoneySettingRules for remote use. The usual insert, update, delete, key lookups and
 * FindAll are joined by a lookup on a rebate identifier. Every method creates its own rules
 * object, forwards the arguments untouched and returns the result. Failures are rethrown as
 * LogonException carrying the original error, and no state is shared between calls.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets this class be used through a proxy from another
    /// application domain.
    /// </summary>
    public class SectMoneySettingFacade : MarshalByRefObject
    {
        public SectMoneySettingFacade()
        {
        }


        //* <summary>
        //* 添加Entity
        //*</summary>
        //*<param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The DataSet is handed over unchecked, so the rules handle an empty or null set.
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                entityRules.insertEntity(entityData);

            }
            catch (Exception ex)
            {
                // Callers receive LogonException whatever went wrong, with the real cause in
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        //* <summary>
        //* Update Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                entityRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //* <summary>
        //* Delete Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {

                // A separate rules instance per call means a delete does not see anything a
                // previous insert or update left in this facade.
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                entityRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //* <summary>
        //* 根据主键查找
        //*</summary>
        //*<param name="System.Object[]">主键值(object类型数组)</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                // This overload binds for any single key whose static type is not ArrayList.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //* <summary>
        //* 根据主键查找
        //*</summary>
        //*<param name="System.Object[]">主键值(object类型数组)</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                // Composite keys travel in an ArrayList, and their order is kept.
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //* <summary>
        //* 查找所有
        //*</summary>
        //*<returns></returns>
        public DataSet FindAll()
        {
            try
            {
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                // The rules' DataSet is returned as is, including an empty one.
                return entityRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //* <summary>
        //* 查找回扣信息
        //*</summary>
        //*<returns></returns>

        public DataSet FindByRebateID(string rebateID)
        {
            try
            {
                SectMoneySettingRules entityRules = new SectMoneySettingRules();
                // The rebateID string is not checked for null or empty before it reaches the
                // rules.
                return entityRules.FindByRebateID(rebateID);
            }
            catch (Exception ex)
            {
                // This rethrow keeps the original exception as the inner one, like every other
                // method in the class.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
