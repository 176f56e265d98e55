/*
 * Forwards insert, update, delete and lookup calls to SpiceActionRules, with one public method per
 * rules method taking the same arguments and returning the same value. Each method builds a new
 * SpiceActionRules inside its try block, makes one call and returns that call's result. The class
 * has no fields, so nothing is cached or shared between calls. Any exception, including one from
 * the rules constructor, is rethrown as a LogonException that keeps the original message and holds
 * the original as its inner exception.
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
    /// AutoDual makes COM generate a dual class interface from the public members, so renaming,
    /// reordering or changing the signature of a public method changes what COM clients see.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SpiceActionFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing is set up here because every method creates its own rules object.
        /// </summary>
        public SpiceActionFacade() { }

        /// <summary>
        /// 插入实体表数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SpiceActionRules bcSpiceAction = new SpiceActionRules();
                bcSpiceAction.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Callers only ever see LogonException from this class and must read
                // InnerException to get the rules layer's exception type; a LogonException thrown
                // below is wrapped again rather than passed through.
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

                SpiceActionRules bcSpiceAction = new SpiceActionRules();

                bcSpiceAction.updateEntity(entityData);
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
                SpiceActionRules bcSpiceAction = new SpiceActionRules();

                bcSpiceAction.deleteEntity(entityData);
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
                SpiceActionRules bcSpiceAction = new SpiceActionRules();
                return bcSpiceAction.FindByPrimaryKey(strKeyValue);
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
                SpiceActionRules bcSpiceAction = new SpiceActionRules();
                // The compiler picks this overload from the argument's static type, so an
                // ArrayList held in an object variable goes to the object overload instead.
                return bcSpiceAction.FindByPrimaryKey(KeyValue);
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
                SpiceActionRules bcSpiceAction = new SpiceActionRules();
                return bcSpiceAction.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 根据执行科室id查询出执行科室医嘱
        /// </summary>
        public DataSet FindItemByActionID(string ITEMID)
        {
            try
            {
                SpiceActionRules bcSpiceAction = new SpiceActionRules();
                // ITEMID is forwarded unchanged, and null or empty values are not rejected here,
                // so their handling depends on the rules class.
                return bcSpiceAction.FindItemByActionID(ITEMID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
