/*
 * Forwards diagnosis operations to T_DIAGNOSERules. These cover DataSet insert, update and delete,
 * delete by a code number or a key, lookups by one key or a key list, listings of all entries and
 * of special-sickness entries, and office-scoped diagnosis and office queries. As a
 * MarshalByRefObject it can be reached through a remote proxy. Each method creates its own
 * T_DIAGNOSERules and forwards its arguments unchanged, so no state lasts between calls. Failures
 * are rethrown as LogonException in the entity and key methods, and as a plain Exception in
 * deleteEntity(string) and the office queries.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ClinicDoctor;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// 说明:T_DIAGNOSE业务外观类
    /// </summary>
    public class T_DIAGNOSEFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public T_DIAGNOSEFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                rules.insertEntity(entityData);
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
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passing a string picks this overload and a DataSet picks the one below; codeno goes to
        /// the rules layer unchanged.
        /// </summary>
        public void deleteEntity(string codeno)
        {
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                rules.deleteEntity(codeno);
            }
            catch (Exception ex)
            {
                // Only ex.Message is copied into the new Exception and ex is not attached, so the
                // original exception type and stack trace are not reachable from what the caller
                // catches.
                throw new Exception(ex.Message);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                rules.deleteEntity(entityData);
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
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// An ArrayList argument binds here rather than to the object overload, because ArrayList
        /// is the more specific type.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询全部常规诊断
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Takes no filter, and T_DIAGNOSERules.FindAll decides what the full set contains.
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询特诊类型诊断
        /// </summary>
        /// <returns></returns>
        public DataSet FindSpecialSickness()
        {
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                return rules.FindSpecialSickness();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes by a key value rather than from a DataSet. The key is typed object, so any
        /// value, null included, is passed on.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                T_DIAGNOSERules rules = new T_DIAGNOSERules();
                rules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    
        /// <summary>
        /// 查询诊断信息
        /// </summary>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindAllbyOddice(string office)
        {
            try
            {

                // office is forwarded as it is, and the facade does not check it for null or
                // empty.
                return new T_DIAGNOSERules().FindAllbyOddice(office);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询诊断信息
        /// </summary>
        /// <param name="office"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindDiagnosebyOffice(string office, string condition)
        {
            try
            {

                // condition follows office as a second string, and both are passed in that order
                // without change.
                return new T_DIAGNOSERules().FindDiagnosebyOffice(office, condition);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取所有科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet Findoffice()
        {
            try
            {
                // Has no parameters and returns the rules layer's office list directly.
                return new T_DIAGNOSERules().Findoffice();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取所有科室信息 私用
        /// </summary>
        /// <param name="office"></param>
        /// <returns></returns>
        public DataSet FindAllbyOddicewu(string office)
        {
            try
            {
                // Forwards office to FindAllbyOddicewu, a separate rules method from
                // FindAllbyOddice, though both take a single office string.
                return new T_DIAGNOSERules().FindAllbyOddicewu(office);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
