/*
 * Passes record DataSets to MMobileEmrRules for insert, update, delete and primary-key lookup,
 * creating a new rules object inside each call. Because the class derives from MarshalByRefObject,
 * callers in another application domain work through a proxy, and each call runs where the
 * instance lives. Every method turns any failure into a LogonException that keeps the original as
 * its inner exception.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.ErpPad
{
    public class MMobileEmrFacade : MarshalByRefObject
    {
        /// <summary>
        /// The constructor does nothing and the class holds no fields, so one instance can serve
        /// any number of calls.
        /// </summary>
        public MMobileEmrFacade()
        {
        }



        /// <summary>
        /// 插入病历记录
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // BLL lives only for this call, and no rules object is cached on the facade.
                BusinessRules.His.ErpPad.MMobileEmrRules BLL = new BusinessRules.His.ErpPad.MMobileEmrRules();
                BLL.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改病历记录
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.ErpPad.MMobileEmrRules BLL = new BusinessRules.His.ErpPad.MMobileEmrRules();
                // The whole DataSet is handed over, and the rules layer decides which rows are
                // changed.
                BLL.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除病历记录
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.ErpPad.MMobileEmrRules BLL = new BusinessRules.His.ErpPad.MMobileEmrRules();
                // Which rows of entityData get deleted is decided inside MMobileEmrRules, not
                // here.
                BLL.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 色引病历记录
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.ErpPad.MMobileEmrRules BLL = new BusinessRules.His.ErpPad.MMobileEmrRules();
                // strKeyValue is typed as object, so any key value compiles here, and only the
                // rules layer checks it.
                return BLL.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 色引病历记录
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.ErpPad.MMobileEmrRules BLL = new BusinessRules.His.ErpPad.MMobileEmrRules();
                // The ArrayList is passed as the same reference. Its elements are untyped, and the
                // rules layer interprets them.
                return BLL.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

    }
}
