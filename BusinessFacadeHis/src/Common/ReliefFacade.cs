/*
 * Passes ReliefRules operations through to remote callers. These are the usual insert, update,
 * delete and key lookups, plus a date-range query and a query taking no argument. Each method
 * makes a new rules object, forwards its arguments and returns the rules' result. Any exception is
 * rethrown as LogonException with the original kept as the inner exception. The facade holds no
 * state, so calls may come in any order.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the object be reached from another application domain
    /// through a proxy.
    /// </summary>
    public class ReliefFacade : MarshalByRefObject
    {
        public ReliefFacade()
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
                // The DataSet goes to the rules unexamined, so the rules alone decide what an
                // empty or null set does.
                ReliefRules entityRules = new ReliefRules();
                entityRules.insertEntity(entityData);			
            }
            catch(Exception ex)
            {
                // The original exception stays available as InnerException, and its message
                // becomes the new message.
                throw new LogonException(ex.Message,ex);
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
                ReliefRules entityRules = new ReliefRules();
                entityRules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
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
                ReliefRules entityRules = new ReliefRules();
                entityRules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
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
                ReliefRules entityRules = new ReliefRules();
                // A single key value of any type goes straight through; there is no FindAll in
                // this facade.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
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
                ReliefRules entityRules = new ReliefRules();
                // Several key values can be sent at once in an ArrayList, and their order is
                // preserved.
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 获取减免单
        /// </summary>
        /// <returns></returns>
        public DataSet GetReliefRecord(DateTime startTime ,DateTime endTime)
        {
            try
            {
                // Both bounds are passed as given. Nothing here checks that startTime is before
                // endTime, so a reversed range reaches the rules unchanged.
                ReliefRules entityRules = new ReliefRules();
                return entityRules.GetReliefRecord(startTime,endTime);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 获取最后打印日期单据
        /// </summary>
        /// <returns></returns>
        public DataSet GetLastReliefRecord()
        {
            try
            {
                ReliefRules entityRules = new ReliefRules();
                // This takes no parameters. Which record counts as the last one is decided inside
                // the rules.
                return entityRules.GetLastReliefRecord();
            }
            catch(Exception ex)
            {
                // This failure path is the same as every other method in the class.
                throw new LogonException(ex.Message,ex);
            }
        }
    }
}
