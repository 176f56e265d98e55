/*
 * Passes province records between callers and the province business rules without adding logic of
 * its own. Each public method builds a fresh ProvinceRules object inside a try block, forwards its
 * argument unchanged and returns whatever the rules return. The facade therefore keeps no state
 * between calls and its methods can be called in any order. Any exception is rethrown as a
 * LogonException carrying the original message, with the original exception kept as its inner
 * exception. That includes an exception thrown while building the rules object.
 */
using System;
using System.Data;
using System.IO;using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach an
    /// instance through a proxy, so each call runs where the object was created.
    /// </summary>
    public class ProvinceFacade :MarshalByRefObject
    {
        public ProvinceFacade():base()
        {
            
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The facade keeps no rules object between calls; each call builds its own, so
                // nothing held by this class links one insert, update or delete to the next.
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Callers see a LogonException for every failure here, whatever its real type; the
                // real exception stays reachable through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByCustom(string KeyValue)
        {
            try
            {
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                // Holding the string in an object variable makes the call bind to a FindByCustom
                // overload that accepts object; a null KeyValue is passed on as null.
                object condition = KeyValue;
                return rules.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.ProvinceRules rules = new BusinessRules.His.Common.ProvinceRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

    }
}
