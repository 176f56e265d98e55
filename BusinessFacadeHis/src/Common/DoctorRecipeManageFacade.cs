/*
 * Forwards doctor-prescription data operations and related user lookups to
 * DoctorRecipeManageRules, creating a fresh rules object on every call and returning its result
 * untouched. Two error styles coexist. The entity methods and DeleteByPrimaryKey wrap failures in
 * LogonException, while the user queries, InsertOrUpdateData and FindDoctorInfoByUserID wrap them
 * in a plain System.Exception, so a catch for LogonException alone misses the second group. Both
 * styles keep the original message and put the original exception in InnerException.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// DoctorRecipeManage 的快关平台设置医生处方的摘要说明。
	/// </summary> 
    public class DoctorRecipeManageFacade :MarshalByRefObject
    {
        /// <summary>
        /// default construction
        /// </summary>
        public DoctorRecipeManageFacade() { }
        #region 获取、保存以及删除开药方的信息

        /// <summary>
        /// Hands the DataSet to the rules insertEntity with no check on null or on which tables it
        /// holds.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                docRecipeRules.insertEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {

            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                docRecipeRules.updateEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Takes a whole DataSet, whereas DeleteByPrimaryKey below takes only a key object; both
        /// forward to rules methods of the same name.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                docRecipeRules.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Bound for any argument that is not statically typed as ArrayList, including an ArrayList
        /// stored in an object variable.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Bound when the argument's static type is ArrayList; the list goes to the rules overload
        /// unchanged.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        public System.Data.DataSet FindAll()
        {
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindAll();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 删除相应记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            // The key object is forwarded without a check; null reaches the rules call as null.
            try
            {
                DoctorRecipeManageRules roomRules = new DoctorRecipeManageRules();
                roomRules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        #endregion

        /// <summary>
        /// 查询出所有的用户信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindUserAll()
        {
            // From this method on, failures are rethrown as System.Exception rather than
            // LogonException, so catch blocks in callers must match that type.
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindUserAll();
            }
            catch (Exception exp)
            {
                throw new System.Exception(exp.Message, exp);
            }
        }
        /// <summary>
        /// 根据科室查询出所有的用户信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindUserAllByWorkKind(string Officeid, string WorkKind)
        {
            // The office id comes before the work kind, and both are strings, so a swapped call
            // compiles and is forwarded unchanged.
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindUserAllByWorkKind(Officeid, WorkKind);
            }
            catch (Exception exp)
            {
                throw new System.Exception(exp.Message, exp);
            }
        }
        /// <summary>
        /// 根据科室id、用户名、角色查询出相应的用户信息，科室id、用户名、角色可以为空
        /// </summary>
        /// <param name="office">科室id</param>
        /// <param name="role">角色id</param>
        /// <param name="userName">用户名</param>
        /// <returns>根据参数条件返回的结果集</returns>
        public DataSet FindUserByOffice(string office, string role, string userName)
        {
            // The summary allows any of the three to be empty; the facade passes them through in
            // declaration order without altering them.
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindUserByOffice(office, role, userName);
            }
            catch (Exception exp)
            {
                throw new System.Exception(exp.Message, exp);
            }
        }
        /// <summary>
        /// Returns the integer from the rules InsertOrUpdateData as is; the facade attaches no
        /// meaning to it.
        /// </summary>
        public int InsertOrUpdateData(DataSet dsdata)
        {
            try
            {
                DoctorRecipeManageRules docRecipRules = new DoctorRecipeManageRules();
                return docRecipRules.InsertOrUpdateData(dsdata);
            }
            catch (Exception exp)
            {
                throw new System.Exception(exp.Message, exp);
            }
        }

        /// <summary>
        /// 生成医生签名数据
        /// </summary>
        /// <param name="userid">医生ID</param>
        /// <returns></returns>
        public DataSet FindDoctorInfoByUserID(string userid)
        {
            // The user id is forwarded unchanged and the resulting DataSet is returned exactly as
            // the rules call gives it.
            try
            {
                DoctorRecipeManageRules docRecipeRules = new DoctorRecipeManageRules();
                return docRecipeRules.FindDoctorInfoByUserID(userid);
            }
            catch (Exception exp)
            {
                throw new System.Exception(exp.Message, exp);
            }
        }
	}
}
