/*
 * Routes create, change, delete and lookup calls for DisinfectUnit data to DisinfectUnitRules.
 * Every method makes its own rules instance, calls one matching rules method and hands back the
 * result. Nothing is cached, and calls may come in any order. Exceptions leave only as
 * Sylatro.ExceptionManagement.LogonException, with the original as InnerException.
 */
using BusinessRules.His.Operation;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Operation
{
    public class DisinfectUnitFacade : MarshalByRefObject
    {
        /// <summary>
        /// The empty constructor sets no state; all work happens per call through newly created
        /// rules objects.
        /// </summary>
        public DisinfectUnitFacade()
        { }

        #region 常用方法
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //添加手术器械消毒单元信息
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching Exception means even errors from creating the rules object are
                // rewrapped, so callers cannot tell construction failures from data failures by
                // type alone.
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                //修改手术器械消毒单元信息
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //删除手术器械消毒单元信息
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                //指定主键查询手术器械消毒单元信息                 
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                // Returns the rules' DataSet as is, including null if that is what the rules
                // produce.
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                //指定（多个）主键查询手术器械消毒单元信息
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                // Bound at compile time: an argument typed ArrayList comes here, while the same
                // list typed as object goes to the single-key overload.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        #endregion
        #region 特有方法
        public DataSet FindByDISINFECTUNIT(Object DISINFECTUNIT)
        {
            try
            {
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                // The DISINFECTUNIT value is passed as an object with no conversion, so its
                // runtime type must suit the rules method.
                return Rules.FindByDISINFECTUNIT(DISINFECTUNIT);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }


        public DataSet FindAll()
        {
            try
            {
                DisinfectUnitRules Rules = new DisinfectUnitRules();
                return Rules.FindAll();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion


    }
}
