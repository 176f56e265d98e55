/*
 * Hands YbjkCenterItem records to YbjkCenterItemRules. It covers DataSet insert, update and
 * delete, deletion by item type and item number, lookups by key or by item type, and a query for
 * the largest item number of a type. Each call builds a new rules object and keeps nothing, so
 * calls need no particular order. Every failure is rethrown as LogonException, with the original
 * message and exception inside.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Remoting;
using Sylatro.ExceptionManagement;

using EntityData.His.Medicare;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Derives from MarshalByRefObject, so remote callers work on this instance through a proxy
    /// instead of a copy.
    /// </summary>
    public class YbjkCenterItemFacade : MarshalByRefObject
    {
        public YbjkCenterItemFacade()
        {
        }

        //前台业务逻辑层
        public void insertEntity(DataSet entityData)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Exceptions of any type, a LogonException from the rules layer included, are
                // wrapped in a new LogonException that keeps the same message.
                throw new LogonException(e.Message, e);
            }
        }

        //前台业务逻辑层
        public void updateEntity(DataSet entityData)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //前台业务逻辑层
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        //业务逻辑层，用于删除同类型重复的医保项目
        public void deleteByItemNoYB(string ITEMTYPE, string ITEMNOYB)
        {
            try
            {
                YbjkCenterItemRules Rules = new YbjkCenterItemRules();

                // Item type comes first and item number second, in the same order the rules
                // receive them; both are strings, so swapped arguments still compile and simply
                // reach the rules in the wrong roles.
                Rules.deleteByItemNoYB(ITEMTYPE, ITEMNOYB);
            }
            catch (Exception Exp)
            {
                throw new LogonException(Exp.Message, Exp);
            }
        }
        //业务逻辑层
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Overloads are picked at compile time: one string argument lands here as object,
                // a null argument goes to the ArrayList form, and two strings go to the (ItemType,
                // ItemID) form.
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层        
        public DataSet FindByPrimaryKey(string ItemType, string ItemID)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                return rules.FindByPrimaryKey(ItemType, ItemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层
        public DataSet FindByItemType(string ItemType)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                return rules.FindByItemType(ItemType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层
        public DataSet FindByItemType(string ItemType, string hospitalName)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                // hospitalName is forwarded unchanged next to ItemType; the one-argument form
                // above passes no hospital name at all.
                return rules.FindByItemType(ItemType, hospitalName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层
        public string FindByMaxItemNoYb(string ItemType)
        {
            try
            {
                YbjkCenterItemRules rules = new YbjkCenterItemRules();
                // Returns the rules layer's string as is; for a type with no items the caller gets
                // whatever the rules return, with no default substituted here.
                return rules.FindByMaxItemNoYb(ItemType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
