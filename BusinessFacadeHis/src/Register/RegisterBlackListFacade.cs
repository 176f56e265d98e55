/*
 * Forwards DataSet-based edits, key and full-table lookups, a registration count by identity
 * number, an identity-card lookup and a lock-state update to a RegisterBlackListRules instance
 * created inside each call. The class holds no fields, so no call depends on an earlier one.
 * Return values, whether a DataSet or an int, come back from the rules layer unchanged. Any
 * exception is raised again as a LogonException with the same message and the original as its
 * inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Register;

namespace BusinessFacade.His.Register
{
    /// <summary>
    /// Facade for the appointment blacklist; every method builds a new rules object and rethrows
    /// errors as LogonException.
    /// </summary>
    public class RegisterBlackListFacade : MarshalByRefObject
    {
        public RegisterBlackListFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                RegisterBlackListRules rules = new RegisterBlackListRules();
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
                RegisterBlackListRules rules = new RegisterBlackListRules();
                rules.updateEntity(entityData);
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
                RegisterBlackListRules rules = new RegisterBlackListRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The key is typed as object, so a key of the wrong type is not caught at compile time;
        /// any error the rules layer raises for it arrives as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                RegisterBlackListRules rules = new RegisterBlackListRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                RegisterBlackListRules rules = new RegisterBlackListRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns whatever the rules FindAll gives, with no paging or filtering at this layer.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                RegisterBlackListRules rules = new RegisterBlackListRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #region  统计当前患者的挂号预约数量
        /// <summary>
        /// 统计当前患者的挂号预约数量
        /// </summary>
        /// <param name="patientIdentityNo">身份证</param>
        public int CountUnOfficalRegister(string patientIdentityNo)
        {
            try
            {
                // The local named Structure_ItemRules holds a RegisterBlackListRules, as in the
                // other methods; its name does not change what is called.
                RegisterBlackListRules Structure_ItemRules = new RegisterBlackListRules();
                // The count is returned as the rules layer computes it, and the identity number is
                // not trimmed or checked first.
                return Structure_ItemRules.CountUnOfficalRegister(patientIdentityNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region
        /// <summary>
        /// 获取记录
        /// </summary>
        public DataSet FindByIdentitycard(string identitycard)
        {
            try
            {
                RegisterBlackListRules Register_BlackListRules = new RegisterBlackListRules();
                // The identity card string is forwarded as given, so spacing or case differences
                // reach the rules lookup unchanged.
                return Register_BlackListRules.FindByIdentitycard(identitycard);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新锁定状态值
        /// </summary>
        public int UpdateLockState(string identitycard, int lockstate)
        {
            try
            {
                RegisterBlackListRules Register_BlackListRules = new RegisterBlackListRules();
                // Any int lockstate is accepted, with no limit to particular values, and the int
                // the rules call returns is passed back as is.
                return Register_BlackListRules.UpdateLockState(identitycard, lockstate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
