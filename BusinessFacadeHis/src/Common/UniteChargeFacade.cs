/*
 * Serves UniteChargeRules to remote callers. It offers the usual writes and key lookups, plus
 * several queries filtered by subsystem, code and operator. Each method builds a new rules object,
 * forwards its arguments in the same order and returns the rules' DataSet. Any exception becomes a
 * LogonException holding the original error. Several methods are overloads that differ only in how
 * many strings they take, so the argument count decides which rules query runs.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 联合收费业务层
    /// </summary>
    public class UniteChargeFacade : MarshalByRefObject
    {
        /// <summary>
        /// There is nothing to set up, because the facade keeps no state and every method creates
        /// what it needs.
        /// </summary>
        public UniteChargeFacade()
		{
		}
		
		
        //* <summary>
        //* 添加Entity
        //*</summary>
        //*<param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The DataSet goes to the rules without inspection.
                UniteChargeRules entityRules = new UniteChargeRules();
                entityRules.insertEntity(entityData);			
            }
            catch(Exception ex)
            {
                // The original exception is kept as InnerException, so the caller can still find
                // the real cause.
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* Update Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                entityRules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* Delete Entity
        //*</summary>
        //*<param name="EntityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                entityRules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 根据主键查找
        //*</summary>
        //*<param name="System.Object[]">主键值(object类型数组)</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // A single key value of any type binds here. An ArrayList argument binds to the
                // overload below instead, because that match is more specific.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
		
        //* <summary>
        //* 根据主键查找
        //*</summary>
        //*<param name="System.Object[]">主键值(object类型数组)</param>
        //*<returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // Several key values are passed together, and their order is preserved.
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 查找所有
        //*</summary>
        //*<returns></returns>
        public DataSet FindAll()
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // This returns the rules' DataSet unchanged, including an empty one.
                return entityRules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        //* <summary>
        //* 按条件查找
        //*</summary>
        //*<returns></returns>
        public DataSet FindByCustom(object strValue)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // The condition is typed object and reaches the rules unconverted. Its form is
                // whatever UniteChargeRules.FindByCustom expects.
                return entityRules.FindByCustom(strValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        //* <summary>
        //* 返回不重复的子系统数据，从从UniteCharge表中返回
        //*</summary>
        //*<returns></returns>
        public DataSet GetDistinctUsingSubSys()
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // This takes no parameters, and any distinct filtering is done by the rules.
                return entityRules.GetDistinctUsingSubSys();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 按子系统和联合码查询联合表
        /// </summary>
        /// <param name="uniteCode"></param>
        /// <returns></returns>
        public DataSet GetUnionInfo(String uniteCode, string UsingSubSys)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // The united code comes first and the subsystem second. Both are strings, so
                // swapping them still compiles but queries with the values reversed.
                return entityRules.GetUnionInfo(uniteCode, UsingSubSys);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据子系统为条件查询联合表的列
        /// </summary>
        /// <param name="UsingSubSys"></param>
        /// <returns></returns>
        public DataSet GetUnionInfo(string UsingSubSys)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // This one-argument overload filters by subsystem only.
                return entityRules.GetUnionInfo(UsingSubSys);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 查询联合表中的所有列
        /// </summary>
        /// <returns></returns>
        public DataSet GetUnionInfo()
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // The parameterless overload applies neither the subsystem filter nor the code
                // filter at this layer.
                return entityRules.GetUnionInfo();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 获取匹配联合码DataSet
        /// </summary>
        /// <param name="UsingSubSys"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCode(string UsingSubSys)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // This takes the subsystem as its only argument. Compare GetDistinctUniteCodeUI,
                // which takes the same argument but calls a different rules method.
                return entityRules.GetDistinctUniteCode(UsingSubSys);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 获取匹配联合码DataSet-界面端所需
        /// </summary>
        /// <param name="UsingSubSys"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeUI(string UsingSubSys)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // This takes the same input as GetDistinctUniteCode(string) but reaches a separate
                // rules method. Which result layout comes back depends on which of the two is
                // called.
                return entityRules.GetDistinctUniteCodeUI(UsingSubSys);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// The two-string overload puts the code first and the subsystem second. This is the
        /// reverse of the one-string overload, where the lone string is the subsystem.
        /// </summary>
        public DataSet GetDistinctUniteCode(string strCode, string UsingSubSys)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                return entityRules.GetDistinctUniteCode(strCode,UsingSubSys);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据操作员获取有权限的联合码
        /// </summary>
        /// <param name="strOperatorID"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByOperatorID(string UsingSubSys , string strOperatorID)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                // Here the subsystem comes first and the operator second. The parameter order is
                // passed on unchanged, so callers must not swap them.
                return entityRules.GetDistinctUniteCodeByOperatorID(UsingSubSys ,strOperatorID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// This three-string overload adds the operator as the last argument. The order is code,
        /// subsystem, operator, and all three go to the rules as given.
        /// </summary>
        public DataSet GetDistinctUniteCode(string strCode, string UsingSubSys,string  strOperatorID)
        {
            try
            {
                UniteChargeRules entityRules = new UniteChargeRules();
                return entityRules.GetDistinctUniteCode(strCode,UsingSubSys,strOperatorID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        
    }
}
