/*
 * Delegates creating, changing and deleting corresponding-item records, plus several lookups of
 * them, to YbjkCorrespondingItemRules. Every method constructs its own rules object, passes its
 * arguments on unchanged and hands back the DataSet or string the rules layer returns. Because no
 * field is kept, calls are independent and may come in any order. All exceptions leave as
 * LogonException with the message copied and the original attached as the inner exception.
 */
using System;
using BusinessRules.His.Medicare;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// The MarshalByRefObject base lets callers in another application domain use this facade
    /// through a proxy.
    /// </summary>
    public class YbjkCorrespondingItemFacade : MarshalByRefObject
    {
        public YbjkCorrespondingItemFacade()
        {
        }
        /// <summary>
        /// 添加对照项目信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Rethrowing as LogonException loses the original type at the catch site but not
                // the data: Message is copied and the full exception sits in InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新对照项目信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除对照项目信息
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // If FindByPrimaryKey(list) is called with list declared as ArrayList, this overload
            // runs; declare it as object and FindByPrimaryKey(object) runs instead, reaching a
            // different rules overload.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据primary_key查询数据,如果ItemType为3是检验对照
        /// </summary>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public DataSet FindByItemType(string ItemType)
        {
            // The item type string is forwarded as is; the facade does not check it against known
            // types, so any value the rules layer rejects surfaces as LogonException.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindByItemType(ItemType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据ItemType和ItemNo查询医保标准的ItemNo
        /// </summary>
        /// <param name="ItemType"></param>
        /// <param name="Itemnohis"></param>
        /// <returns></returns>
        public DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis)
        {
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindYbItemByItemnohis(ItemType, Itemnohis);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据ItemType和ItemNo查询医保标准的ItemNo(增加医院名称)
        /// </summary>
        /// <param name="ItemType"></param>
        /// <param name="Itemnohis"></param>
        /// <returns></returns>
        public DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis, string hospitalName)
        {
            // Each FindYbItemByItemnohis overload maps to the rules overload of the same shape;
            // this one adds hospitalName, so a two-argument call never reaches the code that
            // receives a hospital name.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindYbItemByItemnohis(ItemType, Itemnohis, hospitalName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据ItemType和ItemNo查询医保标准的ItemNo
        /// </summary>
        /// <param name="ItemType"></param>
        /// <param name="Itemnohis"></param>
        /// <returns></returns>
        public DataSet FindYbItemByItemnohis(string ItemType, string Itemnohis, int Itemdatahis, string flag)
        {
            // The int argument Itemdatahis selects this overload: a call such as
            // FindYbItemByItemnohis(type, no, 1, flag) lands here, while a string third argument
            // goes to the hospitalName form.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindYbItemByItemnohis(ItemType, Itemnohis, Itemdatahis, flag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据ItemType和Itemnamehis查询医保标准的ItemNo
        /// </summary>
        /// <param name="ItemType"></param>
        /// <param name="Itemnamehis"></param>
        /// <returns></returns>
        public DataSet FindYbItemByItemnamehis(string ItemType, string Itemnamehis)
        {
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindYbItemByItemnamehis(ItemType, Itemnamehis);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 处理系统初始化对照,自己调用
        /// </summary>
        public void DealSysInitial()
        {
            // DealSysInitial takes no arguments, so which records it touches is decided inside the
            // rules layer, and nothing from the caller narrows it.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                rules.DealSysInitial();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 找到MaxItemNoHis
        /// </summary>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public string FindByMaxItemNoHis(string ItemType)
        {
            // The rules layer's string is returned as is; the facade neither parses it as a number
            // nor substitutes a value when the rules return null or empty.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.FindByMaxItemNoHis(ItemType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据输入此类型的对照主键; 对科室和项目返回所有不同ItemnoHis的记录
        /// 用于更改HIS对照时; 界面上的[非已对照]标签的DataSource来源
        /// </summary>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public DataSet GetDiffenentPrihisForHis(string itemType)
        {
            // itemType is forwarded unchanged to the rules method with the same
            // GetDiffenentPrihisForHis spelling, so renaming only one side would break the call at
            // compile time.
            try
            {
                YbjkCorrespondingItemRules rules = new YbjkCorrespondingItemRules();
                return rules.GetDiffenentPrihisForHis(itemType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
