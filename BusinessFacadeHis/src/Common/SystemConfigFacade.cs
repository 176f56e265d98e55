/*
 * Forwards system configuration reads and writes to SystemConfigRules, creating a new rules object
 * for every call so that nothing is shared between calls. Most methods take or return DataSets and
 * wrap any exception in a LogonException that keeps the original as its inner exception.
 * GetDBInfo, FindValueByTypeAndContext and UpdateValueByTypeAndContent have no try block, so their
 * exceptions, including any from the rules constructor, reach the caller with their original type.
 * Deriving from MarshalByRefObject lets callers in another application domain use an instance
 * through a proxy.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using System.Management;
using System.Timers;

namespace BusinessFacade.His.Common 
{
	public class SystemConfigFacade : MarshalByRefObject
	{

		public SystemConfigFacade()
		{
		}
		/// <summary>
		/// Inserts a new entity into the collection.
		/// </summary>
		public void insertEntity(DataSet entityData) 
		{
			try 
			{
				SystemConfigRules mySystemConfigRules = new SystemConfigRules();
				// The DataSet goes to the rules layer as given; the facade does not check which
				// tables it contains.
				mySystemConfigRules.insertEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}

		public void updateEntity(DataSet entityData)
        {
            try 
			{
				SystemConfigRules mySystemConfigRules = new SystemConfigRules();
				mySystemConfigRules.updateEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}

		#region public void deleteEntity(DataSet entityData) 

		/// <summary>
		/// Delete existing entity from  the collection.
		/// </summary>
		public void deleteEntity(DataSet entityData) 
		{
			try 
			{
				SystemConfigRules mySystemConfigRules = new SystemConfigRules();
				mySystemConfigRules.deleteEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion
		
		#region public DataSet FindByPrimaryKey(object strKeyValue)
		/// <summary>
		/// Returns Entity that matches the specified primary key value.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SystemConfigRules mySystemConfigRules = new SystemConfigRules();
				return mySystemConfigRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
        #endregion

        #region public DataSet FindAll()
        /// <summary>
        /// Obtains all the Entitys in the collection.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                SystemConfigRules mySystemConfigRules = new SystemConfigRules();
                return mySystemConfigRules.FindAll();
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion

        #region public DataSet GetOptionalPara()
        /// <summary>
        /// 取得可选系统配置参数
        /// </summary>
        public DataSet GetOptionalPara()
        {
            try
            {
                SystemConfigRules mySystemConfigRules = new SystemConfigRules();
                // Takes no parameters; SystemConfigRules decides which settings count as optional.
                return mySystemConfigRules.GetOptionalPara();
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }

        }
        #endregion
        /// <summary>
        /// GetDetail takes no arguments and returns the rules layer's DataSet as is, wrapped like
        /// the other finders.
        /// </summary>
        public DataSet GetDetail()
        {
            try
            {
                SystemConfigRules mySystemConfigRules = new SystemConfigRules();
                return mySystemConfigRules.GetDetail();
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
		#region public DataSet FindByType(string condition)
		/// <summary>
		/// 根据类型查找存在
		/// </summary>
		public DataSet FindByType(string condition)
		{
			try
			{
				SystemConfigRules mySystemConfigRules = new SystemConfigRules();
				// The condition string is forwarded unchanged; the rules layer decides how it is
				// matched against the type.
				return mySystemConfigRules.FindByType(condition);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion

        #region public DataSet FindAllType()
        /// <summary>
        /// 遍历所有类型
        /// </summary>
        public DataSet FindAllType()
        {
            try
            {
                SystemConfigRules mySystemConfigRules = new SystemConfigRules();
                // FindAllType takes no filter and returns whatever set of types the rules layer
                // lists.
                return mySystemConfigRules.FindAllType();
            }
            catch (Exception myexception)
            {
                throw new LogonException(myexception.Message, myexception);
            }
        }
        #endregion
        #region   public string GetDBInfo()
        public string GetDBInfo()
        {
                // The rules object is built outside any try block, so a failure here or in
                // GetDBInfo reaches the caller as the original exception, not as a LogonException.
                SystemConfigRules mySystemConfigRules = new SystemConfigRules();
                return mySystemConfigRules.GetDBInfo();
        }
        #endregion


        public string FindValueByTypeAndContext(string setType, string setContext)
        {
            SystemConfigRules mySystemConfigRules = new SystemConfigRules();
            // Returns a single string value looked up by setType and setContext; the rules layer
            // decides what comes back when nothing matches.
            return mySystemConfigRules.FindValueByTypeAndContext(setType, setContext);
        }

        public int UpdateValueByTypeAndContent(string setType, string setConetent, string newValue)
        {
            SystemConfigRules mySystemConfigRules = new SystemConfigRules();
            // The int result is returned unchanged. setType, setConetent and newValue are passed
            // to the rules method in the same order.
            return mySystemConfigRules.UpdateValueByTypeAndContent(setType, setConetent, newValue);
        }
    }
}
