/*
 * Exposes relation lookups, edits and imports to remote callers by forwarding each call to
 * MIItemRelationYPRules. Every public method builds a fresh rules object, passes its arguments on
 * unchanged and returns whatever that call returns. Because of this, no data is shared between
 * calls apart from the log service, and the methods can be called in any order. An exception of
 * any type from the rules layer reaches the caller as a LogonException that carries the same
 * message and keeps the original as its inner exception. Only the medicare-typed import also
 * writes the message to the log before rethrowing.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Medicare;


namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// MIItemRelationYPFacade.
    /// </summary>
    public class MIItemRelationYPFacade : System.MarshalByRefObject
    {
        ///<summary>
        ///logService
        ///</summary>
        private LogService logService;

        /// <summary>
        /// The log service is created once per facade instance under the name HisServer and kept in
        /// the field. Of the methods below, only ImportNewData(int) ever writes to it.
        /// </summary>
        public MIItemRelationYPFacade()
        {
            logService = LogService.Createinstance("HisServer");
        }
        /// <summary>
        /// The whole DataSet goes to the rules layer in one call. Which tables and rows are written
        /// from it is decided there, not here.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // A new rules object is made on each call, so nothing carries over from one
                // request to the next.
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                mrules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Callers receive a LogonException whatever went wrong, so they must read
                // InnerException to find the real exception type.
                throw new LogonException(e.Message, e);
            }
        }
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                mrules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                mrules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// This overload takes one key object; the next overload takes an ArrayList of key values.
        /// Both forward the key unchanged.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue){
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue){
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// This overload has no filter. The int overload below narrows the same lookup by
        /// clinicType, a value the rules layer interprets.
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		public System.Data.DataSet FindAll(int clinicType)
		{
			try
			{
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindAll(clinicType);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// This overload returns the string produced by the rules layer for itemid. The
        /// two-argument overload adds clinicType, which is also passed on as is.
        /// </summary>
        public string GetItemIDMed(string itemid)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.GetItemIDMed(itemid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		public string GetItemIDMed(string itemid,int clinicType)
		{
			try
			{
				MIItemRelationYPRules mrules = new MIItemRelationYPRules();
				return mrules.GetItemIDMed(itemid,clinicType);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// This parameterless import is separate from ImportNewData(int) further down, and unlike
		/// that overload it logs nothing on failure.
		/// </summary>
		public void ImportNewData()
		{
			try
			{
				MIItemRelationYPRules mrules = new MIItemRelationYPRules();
				mrules.ImportNewData();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
        /// <summary>
        /// Both FindByItemIDMed variants take medicareType before itemidHis. FindByItemIDMedAllInfo
        /// calls a different rules method with the same two arguments.
        /// </summary>
        public DataSet FindByItemIDMed(int medicareType,string itemidHis)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindByItemIDMed(medicareType, itemidHis);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByItemIDMedAllInfo(int medicareType,string itemidHis)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindByItemIDMedAllInfo(medicareType, itemidHis);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindMedInfoByType(int medicareType)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindMedInfoByType(medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindMedInfoCodexByType(int medicareType)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FindMedInfoCodexByType(medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void ImportNewData(int medicareType)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                mrules.ImportNewData(medicareType);
            }
            catch (Exception e)
            {
                // The message is logged before the rethrow, so a failed import leaves a line in
                // the HisServer log even if the caller discards the exception.
                logService.Info(e.Message);
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The Codex import and lookups mirror the plain ones but call their own rules methods with
        /// the same medicareType.
        /// </summary>
        public void ImportNewCodexData(int medicareType)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                mrules.ImportNewCodexData(medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 取得所有药品对照数据
        /// </summary>
        /// <returns></returns>
        public DataSet FinAllRelation(int medicareType)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FinAllRelation(medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 取得所有药品对照数据
        /// </summary>
        /// <returns></returns>
        public DataSet FinAllCodexRelation(int medicareType)
        {
            // The summary text matches FinAllRelation, but this method calls FinAllCodexRelation
            // on the rules layer.
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                return mrules.FinAllCodexRelation(medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Here all four arguments, including medicareType, are strings, unlike the int
        /// medicareType used elsewhere in this class. They are forwarded without conversion.
        /// </summary>
        public void UpdateAuditingState(string medicareType, string hisNo, string nhNo, string auditingState)
        {
            try
            {
                MIItemRelationYPRules mrules = new MIItemRelationYPRules();
                mrules.UpdateAuditingState(medicareType, hisNo, nhNo, auditingState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
