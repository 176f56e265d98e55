/*
 * Forwards insert, update, delete and key lookup requests for DataSet-based records to a
 * RequestInvalidRecordRules object created for each call. Any failure is rethrown as a
 * LogonException that keeps the original message and inner exception. The class derives from
 * MarshalByRefObject, so callers across an application-domain or remoting boundary hold a proxy,
 * and each call runs where the object lives.
 */
#region Using
using System;
using System.Collections;
using System.Data ;
using BusinessRules.His.Storeroom ;
using IBusinessRules.His.Storeroom ;
using SystemFramework.NewCommon;
#endregion

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// <Para description="摘要">类名：RequestInvalidRecordFacade</Para>
	/// <Para description="摘要">类功能描述; 名：药品有效记录业务外观类。</Para>
	/// <Para description="摘要">该类对药品有效记录表‘请领有效表’进行操作</Para>
	/// </summary> 
	public class RequestInvalidRecordFacade : MarshalByRefObject			
	{	
	/// <summary>
	/// Nothing to set up, because each method creates its own rules object and the facade holds no
	/// state.
	/// </summary>
	public RequestInvalidRecordFacade(){}
	

		#region -插-
		/// <summary>
		/// The DataSet and the type string go to the rules unchanged. Which values type may take is
		/// decided there.
		/// </summary>
		public void insertEntity(DataSet entityData,string type)
		{
			try
			{
                RequestInvalidRecordRules rule = new BusinessRules.His.Storeroom.RequestInvalidRecordRules();
                rule.insertEntity(entityData, type);
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}
		#endregion


		#region -改-
 
		/// <summary>
		/// Nothing is returned, so success shows only as the absence of an exception.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{

                RequestInvalidRecordRules rule = new BusinessRules.His.Storeroom.RequestInvalidRecordRules();
                rule.updateEntity(entityData);
			}
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}
		#endregion


		#region -删-
        /// <summary>
        /// The DataSet is passed to the rules unchanged. Which rows are removed is decided there.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                RequestInvalidRecordRules rule = new BusinessRules.His.Storeroom.RequestInvalidRecordRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		#endregion


		#region -查-

        /// <summary>
        /// The key is typed as object, so any value is accepted here and checked only by the rules.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                RequestInvalidRecordRules rule = new BusinessRules.His.Storeroom.RequestInvalidRecordRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The overload for several key values, which are passed on in the order the ArrayList
        /// holds them.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                RequestInvalidRecordRules rule = new BusinessRules.His.Storeroom.RequestInvalidRecordRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		#endregion
	}
}
