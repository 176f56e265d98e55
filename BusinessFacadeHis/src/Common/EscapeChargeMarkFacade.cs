/*
 * Passes a DataSet to EscapeChargeMarkRules for insertion; as a MarshalByRefObject, an instance
 * can be called through a proxy from another application domain.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;


namespace BusinessFacade.His.Common
{
    public class EscapeChargeMarkFacade:MarshalByRefObject
    {
        public EscapeChargeMarkFacade()
        { }

        /// <summary>
        /// 插入相应的实体信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                EscapeChargeMarkRules rules = new EscapeChargeMarkRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Callers see only LogonException; the caught exception is kept as its inner
                // exception.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


    }
}
