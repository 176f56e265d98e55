/*
 * A remotable facade for ILLSub records under Infection that forwards DataSet-based insert,
 * update, delete and lookups to BusinessRules.His.Infection.ILLSubRules. Each method creates a
 * fresh rules object, makes a single call and returns its result unchanged, so no state lives in
 * the facade. Any exception is rethrown as Sylatro.ExceptionManagement.LogonException, with the
 * original kept as InnerException.
 */
using System;
namespace BusinessFacade.His.Infection
{
	/// <summary>
	/// ILLSubFacade 的摘要说明。
	/// </summary>
	public class ILLSubFacade: MarshalByRefObject 
	{
        #region IBaseMethod 成员

        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // Construction happens inside the try block, so even a failure creating
                // ILLSubRules reaches the caller as LogonException.
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                rule.insertEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                rule.updateEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                rule.deleteEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region IBaseMethod 成员

        /// <summary>
        /// Takes the key as object and does not inspect it. An ArrayList passed with compile-time
        /// type object lands here, not in the ArrayList overload below.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region IBaseMethod 成员


        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no arguments and returns the rules layer's DataSet directly, with no filtering or
        /// paging added by the facade.
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                return rule.FindAll();
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by key value alone, unlike deleteEntity, which takes a DataSet. The key is
        /// forwarded without any check and nothing is returned, so the caller gets no count from
        /// the facade.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                rule.DeleteByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// 根据条件查询
        /// </summary>
        public System.Data.DataSet FindByILLCode(string illCode)
        {
            // illCode is forwarded verbatim, and the facade does not check for null or empty
            // codes, leaving that to ILLSubRules.
            try
            {
                BusinessRules.His.Infection.ILLSubRules rule = new BusinessRules.His.Infection.ILLSubRules();
                return rule.FindByILLCode(illCode);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
