/*
 * Passes DataSet-based insert, update and delete requests and several lookups through to a
 * ForegiftDetailRules object created fresh inside each method, returning results unchanged. As a
 * MarshalByRefObject, an instance can be handed by reference to callers in another application
 * domain. No state is kept between calls. Every exception, including one from the rules
 * constructor, is rethrown as a LogonException that keeps the message and carries the original as
 * its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{

    public class ForegiftDetailFacade : MarshalByRefObject
    {
        /// <summary>
        /// The empty constructor needs no setup, because every method creates its own rules object.
        /// </summary>
        public ForegiftDetailFacade()
        {
        }

        /// <summary>
        /// 增加病人预交金明细资料
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The DataSet is handed over whole; its required tables and columns are defined by
            // ForegiftDetailRules and are not checked here.
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                erRules.insertEntity(entityData);
             
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改病人预交金明细资料
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                erRules.updateEntity(entityData);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除病人预交金明细资料
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                erRules.deleteEntity(entityData);
              
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键查找病人预交金明细
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                return erRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ArrayList overload of the key lookup; the key list is forwarded without being inspected.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                return erRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按病人住院号查找病人预交金表数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindByInHosID(String InHosID, int inhostimes)
        {
            // Looks up by the InHosID string plus inhostimes; both are forwarded in order without
            // validation.
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                return erRules.FindByInHosID(InHosID, inhostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the same two arguments as FindByInHosID but calls the rules layer's
        /// FindByInHosIDFirst; what sets the two results apart is decided there.
        /// </summary>
        public DataSet FindByInHosIDFirst(String InHosID, int inhostimes)
        {
            try
            {
                ForegiftDetailRules erRules = new ForegiftDetailRules();
                return erRules.FindByInHosIDFirst(InHosID, inhostimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
