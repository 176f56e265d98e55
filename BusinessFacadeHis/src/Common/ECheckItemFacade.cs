/*
 * Forwards check-item inserts, updates, deletes and lookups to ECheckItemRules, creating a new
 * rules object on every call and returning its result unchanged. Several operations have overloads
 * that differ only in argument types, so the compile-time types at the call site pick the rules
 * method that runs. No state is shared between methods, and any exception leaves as LogonException
 * with the original message and the original exception as inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    public class ECheckItemFacade : MarshalByRefObject
    {
        public ECheckItemFacade()
        {

        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                CheckItemRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// updateEntity and update below call different rules methods, so choosing between them
        /// chooses the rules behaviour, not just a name.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                CheckItemRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="entityData"></param>
        public void update(DataSet entityData)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                CheckItemRules.update(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// A DataSet argument binds here and a string binds to the ID overload below; a bare null
        /// literal matches both equally and does not compile without a cast.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                CheckItemRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by the ID string alone, with no null or empty check before the rules call.
        /// </summary>
        public void deleteEntity(string checkItemID)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules(); ;
                CheckItemRules.deleteEntity(checkItemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Sends the ID and checkItemMark together; a call with just one string binds to the object
        /// overload instead, since this one needs both arguments.
        /// </summary>
        public DataSet FindByPrimaryKey(string checkItemID, int checkItemMark)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindByPrimaryKey(checkItemID, checkItemMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Binds for ArrayList-typed arguments and for a bare null literal, which prefers ArrayList
        /// over object as the more specific type.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList  KeyValue)
        {
            try
            {
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 获取全部诊断单内容
        /// </summary>
        /// <returns></returns>
        public DataSet FindCheckItem()
        {
            try
            {
                // Takes no filter, so the whole result is shaped by the rules layer.
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindCheckItem();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取全部诊断单内容，只取CheckItemMark值为1，且重复的CheckItemID只返回一行
        /// </summary>
        /// <returns></returns>
        public DataSet FindCheckItemIsNotRepeat()
        {
            try
            {
                // The mark filter and duplicate removal named above are done by the rules layer;
                // this call passes no arguments to steer them.
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindCheckItemIsNotRepeat();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取检验单项目对应的报告单
        /// </summary>
        /// <param name="checkItemID"></param>
        /// <returns></returns>
        public DataSet FindReportByCheckItem(string checkItemID)
        {
            try
            {
                // checkItemID goes through unchecked, so an unknown ID produces whatever the rules
                // layer returns, not an error raised here.
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindReportByCheckItem(checkItemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取CHECKITEM信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindByCHECKITEM(string CHECKITEM)
        {
            try
            {
                // CHECKITEM is forwarded as given; matching against it happens in the rules layer.
                ECheckItemRules CheckItemRules = new ECheckItemRules();
                return CheckItemRules.FindByCHECKITEM(CHECKITEM);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
