/*
 * Exposes insurance settlement audit records by handing each request to a new
 * INHOSAUDITINGINFORules instance and returning its result unchanged. The class has no fields, so
 * calls share no state and may come in any order. Because it derives from MarshalByRefObject, a
 * caller in another application domain works with it through a proxy. Any exception from a rules
 * call, including from building the rules object, is rethrown as a LogonException that keeps the
 * same message and holds the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// 医保结算审核Facade
	/// </summary>
	public class InhosAuditingFacade : MarshalByRefObject
	{
		/// <summary>
		/// The DataSet goes to the rules layer as given; the facade does not check it for null or
		/// look at its tables.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				INHOSAUDITINGINFORules rule = new INHOSAUDITINGINFORules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void UpdataEntity(DataSet entityData)
		{
			try
			{
				INHOSAUDITINGINFORules rule = new INHOSAUDITINGINFORules();
				rule.updataEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The lookup key is the pair INHOSID and INHOSTIMES. Whatever the rules layer returns when
		/// nothing matches reaches the caller unchanged.
		/// </summary>
		public DataSet SelectEntity(string INHOSID, int INHOSTIMES)
		{
			try
			{
				INHOSAUDITINGINFORules rule = new INHOSAUDITINGINFORules();
				return rule.SelectEntity(INHOSID,INHOSTIMES);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 得到病人类别，如果该病人有医保结算信息则优先医保，否则以经济类型为准
		/// </summary>
		/// <returns>1：医保  -1：自费</returns>
		public DataSet GetPersontype(string INHOSID)
		{
			try
			{
				INHOSAUDITINGINFORules rule = new INHOSAUDITINGINFORules();
				return rule.GetPersontype(INHOSID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 得到病人类别，如果该病次有医保结算信息则优先医保，否则以经济类型为准
        /// </summary>
        /// <returns>1：医保  -1：自费</returns>
        public DataSet GetPersontype(string INHOSID, int INHOSTIMES)
        {
            try
            {
                INHOSAUDITINGINFORules rule = new INHOSAUDITINGINFORules();
                // Arity picks the overload. This one adds INHOSTIMES to the rules call; the one
                // above passes INHOSID alone.
                return rule.GetPersontype(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
}
