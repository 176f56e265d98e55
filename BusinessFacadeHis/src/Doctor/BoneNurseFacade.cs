/*
 * Passes bone-care nursing record requests, which arrive as DataSet objects, a key or an inpatient
 * id, to BoneNurseRules and returns its results unchanged. Each method builds its own rules
 * object, so the facade keeps no state and its calls can come in any order. Because it derives
 * from MarshalByRefObject, it can be called by reference across application domain boundaries.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Doctor;
using BusinessRules.His.Doctor;
namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// BoneNurseFacade 的摘要说明。
    /// </summary>
    public class BoneNurseFacade : System.MarshalByRefObject
    {
        public BoneNurseFacade()
        {
        }

        #region Insert 操作
        /// <summary>
        /// 插入骨科护理记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {	
            try
            {
                // Building the rules object inside the try means a failure in its constructor is
                // wrapped the same way as a failure in the call.
                BoneNurseRules rules=new BoneNurseRules();
                rules.insertEntity(entityData);

            }
            catch (Exception ex)
            {
                // Whatever type the rules layer throws, the caller receives a LogonException built
                // from the same message and the caught exception, so callers must catch that type.
                throw new LogonException(ex.Message,ex);
            }
        }
        #endregion

        #region Update操作
        /// <summary>
        /// 更新骨科护理记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            { 
                BoneNurseRules rules=new BoneNurseRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }


        #endregion

        #region Delete操作
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BoneNurseRules rules=new BoneNurseRules();
                rules.deleteEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        #endregion

        #region Query  操作
        /// <summary>
        /// 获取单个骨科护理记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BoneNurseRules rules=new BoneNurseRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }

        }
        /// <summary>
        /// The overload is chosen at compile time. An expression typed as ArrayList comes here,
        /// while the same list held in an object variable goes to the object overload above.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BoneNurseRules rules=new BoneNurseRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }

        }
        #endregion

        #region 补充查询
        /// <summary>
        /// 根据就诊流水号 查询 骨科护理记录
        /// </summary>
        /// <param name="InhosID"></param>
        /// <returns></returns>
        public DataSet FindBoneNurseInfo(string InhosID)
        {
            try
            {
                BoneNurseRules rules = new BoneNurseRules();
                // InhosID goes through unchanged, and any null or empty value is handled by the
                // rules layer.
                return rules.FindBoneNurseInfo(InhosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
