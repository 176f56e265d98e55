/*
 * Forwards DataSet inserts and updates to T_TCQDRules, creating a new rules object on every call
 * so no state is kept between calls. Any failure is rethrown as a LogonException built from the
 * original message and exception. Deriving from MarshalByRefObject lets callers in another
 * application domain reach it through a proxy.
 */
using System;
using System.Data;
using System.Data.Common;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    public class T_TCQDFacade : MarshalByRefObject
    {
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Rules construction sits inside the try, so a failure while creating the object is
            // wrapped as well.
            try
            {
                BusinessRules.His.Medicare.T_TCQDRules rules = new BusinessRules.His.Medicare.T_TCQDRules();
                rules.insertEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void UpdataEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.T_TCQDRules rules = new BusinessRules.His.Medicare.T_TCQDRules();
                rules.updataEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
