/*
 * Makes the CardRegisterRules operations reachable through a remotable facade. Insert, update,
 * delete and each lookup build a fresh rules object, pass the argument straight through and return
 * the result. Errors from the rules come back as LogonException, with the original as the inner
 * exception. No method keeps state, so every call is independent of the others.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain invoke these
    /// methods through a proxy.
    /// </summary>
    public class CardRegisterFacade : MarshalByRefObject
    {
        public CardRegisterFacade()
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
                // A new rules object is made on every call, so this facade never reuses anything
                // left by an earlier call.
                CardRegisterRules entityRules = new CardRegisterRules();
                entityRules.insertEntity(entityData);			
            }
            catch(Exception ex)
            {
                // Every method here converts failures the same way. Callers only need to catch
                // LogonException and read InnerException to find the cause.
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
                CardRegisterRules entityRules = new CardRegisterRules();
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
                CardRegisterRules entityRules = new CardRegisterRules();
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
                // The key is typed object, not string. A caller holding an ArrayList binds to the
                // ArrayList overload below at compile time, because that overload is the more
                // specific match.
                CardRegisterRules entityRules = new CardRegisterRules();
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
                // Several key values travel together in one ArrayList, and their order reaches the
                // rules untouched.
                CardRegisterRules entityRules = new CardRegisterRules();
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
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
                // The rules' DataSet is returned as it is, so an empty result and a null are both
                // handed back without change.
                CardRegisterRules entityRules = new CardRegisterRules();
                return entityRules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

    }
}
