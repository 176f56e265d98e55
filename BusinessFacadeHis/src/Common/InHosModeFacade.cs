/*
 * Passes insert, update, delete and lookup calls for InHosMode data to InHosModeRules, with
 * DataSet used both for input and for results. Each method creates its own rules object, forwards
 * its argument and returns the rules' DataSet unchanged. Any exception is rethrown as
 * LogonException with the original as the inner exception. Nothing is kept between calls.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, an instance can be handed across
    /// application-domain or remoting boundaries by reference, so calls run where the object was
    /// created.
    /// </summary>
    public class InHosModeFacade : System.MarshalByRefObject
    {
        public InHosModeFacade() { }
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The concrete rules class is created directly rather than through an interface,
                // so substituting another implementation requires editing each method.
                BusinessRules.His.Common.InHosModeRules rule = new BusinessRules.His.Common.InHosModeRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.InHosModeRules rule = new BusinessRules.His.Common.InHosModeRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.InHosModeRules rule = new BusinessRules.His.Common.InHosModeRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.InHosModeRules rule = new BusinessRules.His.Common.InHosModeRules();
                // The key is typed object and passed on as is; which key type is valid is decided
                // by the rules.
                return rule.FindByPrimaryKey(strKeyValue);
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
                BusinessRules.His.Common.InHosModeRules rule = new BusinessRules.His.Common.InHosModeRules();
                return rule.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
