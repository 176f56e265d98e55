/*
 * Forwards charge-kind maintenance and several filtered lookups to a fresh ChargeKindRules object
 * per call. The facade keeps no state and adds no validation, so results and empty sets come
 * straight from the rules layer. Every exception is rethrown as LogonException holding the
 * original message and the original exception inside it.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Derives from MarshalByRefObject so callers in another application domain reach it through a
    /// proxy.
    /// </summary>
    public class ChargeKindFacade : MarshalByRefObject
    {
        public ChargeKindFacade()
        {

        }

        /// <summary>
        /// The DataSet passes through without checks; an empty or null set reaches the rules layer
        /// unchanged.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                CRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                CRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                CRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// An argument typed as ArrayList, or a bare null literal, binds to the ArrayList overload
        /// below rather than to this object overload.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(System.Collections.ArrayList  KeyValue)
        {
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindAll()
        {
            // Returns the rules layer's set as is, with no filtering or sorting added here.
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取医保费用类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMedicareChargeKind()
        {
            // Takes no filter; what selects these kinds is decided entirely in the rules layer.
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.FindAllMedicareChargeKind();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindAllByServiceObject(string ServiceObject)
        {
            // ServiceObject is forwarded unchecked, so null or empty values reach the rules layer
            // as given.
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.FindAllByServiceObject(ServiceObject);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 从usecnfine中获取费用类型信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindChargeByUsecnfine()
        {
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.FindChargeByUsecnfine();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据费用类型名称查询费用类型ID
        /// </summary>
        /// <param name="CHARGEKIND"></param>
        /// <returns></returns>
        public DataSet HNFindKindIDByKind(string CHARGEKIND)
        {
            // Returns a DataSet rather than a single ID, so the caller reads the ID from the
            // result rows and must allow for none or several.
            try
            {
                ChargeKindRules CRules = new ChargeKindRules();
                return CRules.HNFindKindIDByKind(CHARGEKIND);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
