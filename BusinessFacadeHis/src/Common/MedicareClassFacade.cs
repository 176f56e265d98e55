/*
 * Passes insert, update, delete and several lookup calls for MedicareClass data to
 * MedicareClassRules, with DataSet used for input and results. Each method creates its own rules
 * object, forwards its argument unchanged and returns the rules' result directly. Any exception is
 * caught and rethrown as LogonException, keeping the original as the inner exception. No state is
 * kept between calls, so the methods can be used in any order.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets instances be used by reference across
    /// application-domain or remoting boundaries.
    /// </summary>
    public class MedicareClassFacade:System.MarshalByRefObject
    {
        public MedicareClassFacade() { }
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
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
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByCustom(string condition)
        {
            try
            {
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                // The condition string is forwarded verbatim, and its expected form is set by the
                // rules; the facade does not check it.
                return rule.FindByCustom(condition);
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
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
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
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                // Overload choice uses the compile-time type: a variable declared as ArrayList
                // binds to this overload, but the same ArrayList held in an object variable binds
                // to the object overload above.
                return rule.FindByPrimaryKey(KeyValue);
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
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                return rule.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindCodexAndMED(string _LEECHDOMDETAILNO)
        {
            try
            {
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                // The _LEECHDOMDETAILNO value is passed on untouched, and the DataSet from the
                // rules is returned without filtering.
                return rule.FindCodexAndMED(_LEECHDOMDETAILNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        //附一： 从医保类别名称获得医保ID
        public DataSet FindMedIDBYName(string MEDICARECLASS )
        {
            try
            {
                BusinessRules.His.Common.MedicareClassRules rule = new BusinessRules.His.Common.MedicareClassRules();
                // A whole DataSet comes back rather than a single value, so the caller reads the
                // ID from its tables; what an unmatched name returns is decided by the rules.
                return rule.FindMedIDBYName(MEDICARECLASS);
            }
            catch (Exception ex)
            {
                // This is the same wrapping as in the other methods, so an exception here reaches
                // the caller only as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
