/*
 * Exposes the antimicrobial drug use application operations as thin pass-throughs. Each public
 * method creates its own AntimicrobialDrugsUseApplyRules, forwards its arguments unchanged and in
 * the same order, and returns the rules result as is. The class has no fields, so calls share no
 * state and this layer imposes no call order. Any exception raised while creating or calling the
 * rules object is rethrown as LogonException, with the original message and the original exception
 * passed to its constructor.
 */
namespace BusinessFacade.His.Doctor
{
    using BusinessRules.His.Doctor;
    using EntityData.His.Doctor;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Data;

    /// <summary>
    /// Deriving from MarshalByRefObject means that when an instance is hosted across an application
    /// domain or remoting boundary, callers hold a proxy. Each call then runs on the hosting side,
    /// so the rules objects and their work are created there.
    /// </summary>
    public class AntimicrobialDrugsUseApplyFacade : MarshalByRefObject
    {

        /// <summary>
        /// 插入申请表方法
        /// </summary>
        /// <param name="entityData">表数据</param>

        public int insertEntity(CAntimicrobialdrugsuseapplyData entityData)
        {
            try
            {
                // A fresh rules object per call keeps calls independent, since nothing is cached
                // between them; the int from the rules layer comes back untouched.
                AntimicrobialDrugsUseApplyRules rules = new AntimicrobialDrugsUseApplyRules();
                return rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // catch (Exception) takes every failure, including ones unrelated to logging on,
                // so callers only ever see LogonException and must look at the wrapped exception
                // for the real cause.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// id, parentNo, childNo and span reach selectCount in this order; childNo and span are
        /// both int, so swapping them still compiles but asks for a different query.
        /// </summary>
        public DataSet count(string id, int parentNo, int childNo, int span)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.selectCount(id, parentNo, childNo, span);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet count(string id, int parentNo)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.selectCount(id, parentNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过权限表Sys_Role获取具有审批抗菌药物权限的医师
        /// </summary>
        /// <returns>RoleId</returns>
        public DataSet selectRoleDoctor()
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.selectRoleDoctor();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过权限表Sys_Role获取具有审批某一抗菌药物权限的医师
        /// </summary>
        /// <returns>RoleId</returns>
        public DataSet selectRoleDoctor(string id, DateTime time)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.selectRoleDoctor(id, time);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// All six advice parameters are strings, so passing them in the wrong order gives no
        /// compile error; they, result, id and time keep their positions in the rules call.
        /// </summary>
        public int updateResult(string advice1, string advice2, string advice3, string advice4, string advice5, string advice6, int result, string id, DateTime time)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.updateResult(advice1, advice2, advice3, advice4, advice5, advice6, result, id, time);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet selectInfoList(string userid)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.selectInfoList(userid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet selectInfoList(DateTime dt1, DateTime dt2, string userid)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                return rule.selectInfoList(dt1, dt2, userid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public int updateEntity(CAntimicrobialdrugsuseapplyData entityData)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rules = new AntimicrobialDrugsUseApplyRules();
                return rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取特殊级原因信息
        /// </summary>
        /// <param name="inhosID">住院号</param>
        /// <param name="parentNo">医嘱号</param>
        /// <param name="childNo">子医嘱号</param>
        /// <param name="longortemp">长临类型</param>
        /// <returns></returns>
        public DataSet selectSpecialResorn(string inhosID, string parentNo, string childNo, string longortemp)
        {
            try
            {
                AntimicrobialDrugsUseApplyRules rule = new AntimicrobialDrugsUseApplyRules();
                // parentNo and childNo are strings here but int in count, so a caller holding the
                // int values must convert them first.
                return rule.selectSpecialResorn(inhosID, parentNo, childNo, longortemp);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
