/*
 * Exposes medicare item relation operations as a MarshalByRefObject facade. Each method builds a
 * new MIItemRelationZLRules, forwards its arguments and returns that object's result. The only
 * state is a LogService created once per facade instance in the constructor. Of all the methods,
 * only ImportNewData(int) writes to it, logging the exception message before rethrowing. Every
 * failure reaches the caller as LogonException with the original exception kept inside.
 */
using System;
using System.Data;

using BusinessRules.His.Medicare;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    public class MIItemRelationZLFacade : MarshalByRefObject
    {

        #region 构造函数
        /// <summary>
        /// The logger is set once in the constructor and never reassigned, so every call on one
        /// facade instance uses the same logger.
        /// </summary>
        private LogService logService;
        public MIItemRelationZLFacade()
        {
            // The logger is created with the name HisServer. If Createinstance throws,
            // construction fails and no facade instance exists, even though only
            // ImportNewData(int) uses the logger afterwards.
            logService = LogService.Createinstance("HisServer");
        }
        #endregion

        #region 数据保存

        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="entityData">待添加的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // The DataSet is forwarded as is; the facade does not check whether it holds any
                // rows.
                rule.insertEntity(entityData); 
            }
            catch (Exception ex)
            {
                // All exceptions, including a LogonException raised below, are wrapped again, so
                // the root cause may sit several InnerException levels deep.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entityData">待修改的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {

            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据一个主键查询
        /// </summary>
        /// <param name="strKeyValue">字符串类型的主键</param>
        /// <returns>返回Dataset</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // A string key binds to this object overload. An ArrayList argument binds to the
                // more specific overload below instead.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据多个主键查询
        /// </summary>
        /// <param name="KeyValue">主键值集合（按顺序）</param> 
        /// <returns>记录集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // The key values are forwarded in the list's own order; the facade does not check
                // how many keys the list holds.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // This overload takes no arguments. The overload below adds an int clinicType that
                // is passed through as given.
                return rule.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(int clinicType)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // clinicType is not range-checked here, so any int reaches the rules layer.
                return rule.FindAll( clinicType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据医院项目编码查询到医保编码
        /// </summary>
        /// <returns></returns>
        public string GetItemID(string itemid)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // The string result is returned without a null or empty check. Whatever the rule
                // returns for an unmatched itemid reaches the caller directly.
                return rule.GetItemID(itemid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医院项目编码查询到医保编码
        /// </summary>
        /// <returns></returns>
        public string GetItemID(string itemid,int clinicType)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // This version narrows the lookup by clinicType. Otherwise it behaves exactly like
                // the one-argument GetItemID above.
                return rule.GetItemID(itemid, clinicType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 倒数据
        /// </summary>
        public void ImportNewData()
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // Unlike ImportNewData(int) further down, this parameterless import does not log
                // on failure; it only rethrows.
                rule.ImportNewData();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医保药品对照表
        /// </summary>
        /// <param name="medicareType">医保类型</param>
        /// <param name="itemidHis">医院项目编码</param>
        /// <returns></returns>
        public DataSet FindByItemIDMed(int medicareType, string itemidHis)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // FindByItemIDMed and FindByItemIDMedAllInfo take the same two arguments in the
                // same order. Choosing between them only picks which rules method runs.
                return rule.FindByItemIDMed(medicareType, itemidHis);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询医保药品对照表
        /// </summary>
        /// <param name="medicareType">医保类型</param>
        /// <param name="itemidHis">医院项目编码</param>
        /// <returns></returns>
        public DataSet FindByItemIDMedAllInfo(int medicareType, string itemidHis)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                return rule.FindByItemIDMedAllInfo(medicareType, itemidHis);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医保类型查询
        /// </summary>
        /// <param name="medicareType"></param>
        /// <returns></returns>
        public DataSet FindMedInfoByType(int medicareType)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // medicareType is forwarded as an int with no validation here.
                return rule.FindMedInfoByType(medicareType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="medicareType">医保类型</param>
        public void ImportNewData(int medicareType)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // This overload passes medicareType through; the parameterless ImportNewData above
                // passes nothing.
                rule.ImportNewData(medicareType);
            }
            catch (Exception ex)
            {
                // The message is logged before the throw, so it is recorded on the server even if
                // the caller discards the wrapped exception. If Info itself throws, that exception
                // escapes instead of LogonException.
                logService.Info(ex.Message);
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询全部对照
        /// </summary>
        /// <param name="medicareType">医保类型</param>
        /// <returns></returns>
        public DataSet FinAllRelation(int medicareType)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // FinAllRelation forwards medicareType and returns the rule's DataSet unchanged.
                return rule.FinAllRelation(medicareType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医院已对照医保未对照，医保已对照医院未对照，医保已对照医院已对照未审核
        /// </summary>
        /// <param name="medicareType">医保类型</param>
        /// <param name="hisNo">医院编码</param>
        /// <param name="nhNo">医保编码</param>
        /// <param name="auditingState">0 医院已对照医保未对照，1医保已对照医院未对照，2医保已对照医院已对照未审核</param>
        public void UpdateAuditingState(string medicareType, string hisNo, string nhNo, string auditingState)
        {
            try
            {
                MIItemRelationZLRules rule = new MIItemRelationZLRules();
                // All four arguments here are strings, unlike the int medicareType the other
                // lookups take. The facade does not check auditingState against the three values
                // listed above, so any string reaches the rules layer.
                rule.UpdateAuditingState(medicareType, hisNo, nhNo,auditingState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
