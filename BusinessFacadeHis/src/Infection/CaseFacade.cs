/*
 * Gives access to case records held as DataSets by forwarding each call to a new CaseRules object
 * and returning its result unchanged. Deriving from MarshalByRefObject lets instances be used by
 * reference through a proxy across application-domain boundaries, for example with .NET Remoting.
 * Each method builds its own CaseRules and keeps no fields. Any exception from construction or
 * from the call is wrapped in a LogonException with the same message and the original as its inner
 * exception.
 */
using System;
using System.Data;
using BusinessRules.His.Infection;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Infection
{
    public class CaseFacade : MarshalByRefObject
    {
        /// <summary>
        /// 增加病例基本信息
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The whole DataSet goes to the rules layer unchanged; the tables and rows it must
            // contain are defined by CaseRules.insertEntity and are not checked here.
            try
            {
                CaseRules erRules = new CaseRules();
                erRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改病例基本信息
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                CaseRules erRules = new CaseRules();
                erRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除病例基本信息
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                CaseRules erRules = new CaseRules();
                erRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键查找病例基本信息
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                CaseRules erRules = new CaseRules();
                return erRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload that takes the key values as an ArrayList; the list is passed on without being
        /// read or checked here.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                CaseRules erRules = new CaseRules();
                return erRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll() {
            try
            {
                CaseRules erRules = new CaseRules();
                return erRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes directly by key value, unlike deleteEntity, which takes a DataSet.
        /// </summary>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            try
            {
                CaseRules erRules = new CaseRules();
                erRules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The integer case type is forwarded as is, with no range check in this layer.
        /// </summary>
        public DataSet FindByCaseType(int type) 
        {
            try
            {
                CaseRules erRules = new CaseRules();
                return erRules.FindByCaseType(type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both rid and type go to CaseRules.FindByReportID in the same order they arrive.
        /// </summary>
        public DataSet FindByReportID(int rid, int type) 
        {
            try
            {
                CaseRules erRules = new CaseRules();
                return erRules.FindByReportID(rid,type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
