/*
 * Routes template record maintenance and lookups through IEmrTemplateRules, creating a new
 * EmrTemplateRules for every call. Callers pass in CEmrTemplateData entities or EntityList
 * collections and get back integers or EntityList results exactly as the rules layer returns them.
 * The rules object lives only in a local variable, so the facade carries no state and its methods
 * can be called in any order. Each method rethrows any failure as a LogonException built from the
 * original message and exception.
 */
using System;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using SystemFramework.NewCommon;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 模板维护实体(CEmrTemplate) facade
    /// </summary>
    public class CEmrTemplateFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 添加CEMrTempateData
        /// </summary>
        /// <param name="entity">实体Data</param>
        /// <returns>int</returns>
        public int Insert(CEmrTemplateData entity)
        {
            try
            {
                // The local is typed as the interface, so only IEmrTemplateRules members are
                // reachable from it. Changing the implementation means editing the constructor
                // call in every method of this class.
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.Insert(entity);
            }
            catch (Exception objEx)
            {
                // Wrapping gives callers a single exception type, and the original exception
                // object travels along for handlers that need the real cause.
                throw new LogonException(objEx.Message, objEx);
            }
        }
        /// <summary>
        /// 添加EemrTemplateData集合
        /// </summary>
        /// <param name="entity">模板数据集合</param>
        public void Insert(EntityList<CEmrTemplateData> entity)
        {
            try
            {
                // Unlike the single-entity Insert, this overload returns nothing, so the caller
                // gets no count or result back from the rules call.
                IEmrTemplateRules rule = new EmrTemplateRules();
                rule.Insert(entity);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message,objEx);
            }
        }

        /// <summary>
        /// 更新CEmrTemplateData
        /// </summary>
        /// <param name="entity">CEmrTemplate实体Data</param>
        /// <returns>int</returns>
        public int Update(CEmrTemplateData entity)
        {
            try
            {
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.Update(entity);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

        /// <summary>
        /// 删除CEmrTemplateData
        /// </summary>
        /// <param name="id">模板ID</param>
        /// <returns>int</returns>
        public int Delete(string id)
        {
            try
            {
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.Delete(id);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
        /// <summary>
        /// The three strings are forwarded by position as operatorid, strname and userid. Because
        /// all three are strings, a wrong order compiles and silently changes the query inputs.
        /// </summary>
        public EntityList<CEmrTemplateData> GetAll(string operatorid, string strname, string userid)
        {
            try
            {
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.GetAll(operatorid, strname, userid);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
        /// <summary>
        /// A one-argument call binds here. A two-argument call binds to the overload below, which
        /// also hands operatorid to the rules layer.
        /// </summary>
        public EntityList<CEmrTemplateData> GetByType(string tempType)
        {
            try
            {
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.GetByType(tempType);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }

        }
        public EntityList<CEmrTemplateData> GetByType(string tempType, string operatorid)
        {
            try
            {
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.GetByType(tempType, operatorid);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
        /// <summary>
        /// userid, officeid and filters reach GetForDoctor unchanged. filters is passed as raw text
        /// and is not checked at this layer.
        /// </summary>
        public EntityList<CEmrTemplateData> GetForDoctor(string userid, string officeid,string filters)
        {
            try
            {
                IEmrTemplateRules rule = new EmrTemplateRules();
                return rule.GetForDoctor(userid, officeid, filters);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
    }
}
