/*
 * Gives callers insert, update, delete and primary-key lookup for EZkzbinfo data by forwarding
 * each call to a fresh EZkzbinfoRules object, so no state survives between calls. Because it
 * derives from MarshalByRefObject, it can be reached by reference from another application domain.
 * Exceptions from the rules layer, including from its constructor, come back as
 * Sylatro.ExceptionManagement.LogonException wrapping the original.
 */
using System.Runtime;
using System.Collections;
using System.Data;
using System;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class EZkzbinfoFacade : MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)     //新增
        {
            try
            {
                // The rules object is constructed inside the try, so a failure while creating it
                // is wrapped the same way as a failure in the insert itself.
                EZkzbinfoRules rules = new EZkzbinfoRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)   //修改
        {
            try
            {
                EZkzbinfoRules rules = new EZkzbinfoRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)   //删除
        {
            try
            {
                EZkzbinfoRules rules = new EZkzbinfoRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)  //根据主键查找
        {
            try
            {
                EZkzbinfoRules rules = new EZkzbinfoRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// A literal null argument binds to this overload rather than the object one, because
        /// ArrayList is the more specific type.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)  //根据主键链表查找
        {
            try
            {
                EZkzbinfoRules rules = new EZkzbinfoRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
