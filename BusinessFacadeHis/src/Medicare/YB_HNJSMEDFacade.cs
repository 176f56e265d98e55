/*
 * Forwards insert, update, delete and query calls to YB_HNJSMEDRules, using a new rules object per
 * call. Results are passed back unchanged, and every exception is rewrapped as
 * Sylatro.ExceptionManagement.LogonException. No state is shared between calls.
 */
using BusinessRules.His.Medicare;
using System;
using System.Data;

namespace BusinessFacade.His.Medicare
{
    public class YB_HNJSMEDFacade : MarshalByRefObject
    {
        /// <summary>
        /// Declared before the region, but follows the same create, call and rewrap pattern as the
        /// methods inside it.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                YB_HNJSMEDRules rules = new YB_HNJSMEDRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        
        #region 常用方法


        /// <summary>
        /// The facade exposes this as updataEntity while forwarding to the rules' UpdateEntity, so
        /// callers must use the facade's own spelling.
        /// </summary>
        public void updataEntity(DataSet entityData)
        {
            try
            {
                YB_HNJSMEDRules rules = new YB_HNJSMEDRules();
                rules.UpdateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                YB_HNJSMEDRules rules = new YB_HNJSMEDRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 读卡返回信息
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        /// <returns></returns>
        public DataSet SelectEntity(string InhosID, int CURRENTINHOSMARK)
        {
            try
            {
                YB_HNJSMEDRules rules = new YB_HNJSMEDRules();
                // Both arguments pass through unchecked, so an empty InhosID or any
                // CURRENTINHOSMARK value is left for the rules layer to handle.
                return rules.SelectEntity(InhosID, CURRENTINHOSMARK);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindAll()
        {
            try
            {
                YB_HNJSMEDRules rules = new YB_HNJSMEDRules();
                // Takes no filter, so the result is whatever set the rules' FindAll produces.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion
    }
}
