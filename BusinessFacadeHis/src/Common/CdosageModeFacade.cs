/*
 * Forwards the CdosageModeRules operations to remote callers. The three writes each take a
 * DataSet, and the lookups each return one. Two extra queries, FindAllDosageType and
 * FindAllDosageBatch, also go straight to the rules. Each call constructs its own rules object and
 * wraps any failure in a LogonException that holds the original error. The facade itself stores no
 * data.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the class be used across application domain boundaries
    /// through a proxy.
    /// </summary>
    public class CdosageModeFacade : MarshalByRefObject
    {
        public CdosageModeFacade()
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
                // The DataSet is passed to the rules without inspection, so an empty or null set
                // is handled only by the rules.
                CdosageModeRules entityRules = new CdosageModeRules();
                entityRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Both the message and the original exception are kept. Callers see a single
                // exception type whatever failed underneath.
                throw new LogonException(ex.Message, ex);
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
                CdosageModeRules entityRules = new CdosageModeRules();
                entityRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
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

                // Each write uses its own rules instance. Insert, update and delete therefore
                // share no state through the facade, and any grouping into one unit of work must
                // happen in the rules.
                CdosageModeRules entityRules = new CdosageModeRules();
                entityRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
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
                CdosageModeRules entityRules = new CdosageModeRules();
                // This overload is chosen for any single key value whose static type is not
                // ArrayList.
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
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
                CdosageModeRules entityRules = new CdosageModeRules();
                // A list of key values goes through in the order the caller built it.
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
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
                CdosageModeRules entityRules = new CdosageModeRules();
                // Whatever the rules return is passed back unchanged, including an empty DataSet.
                return entityRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //* <summary>
        //* 查找所有剂型信息
        //*</summary>
        //*<returns></returns>
        public DataSet FindAllDosageType()
        {
            try
            {
                // This query takes no argument and forwards straight to the rules. Its filtering,
                // if any, lives entirely there.
                CdosageModeRules entityRules = new CdosageModeRules();
                return entityRules.FindAllDosageType();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询所有配药台
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllDosageBatch()
        {
            try
            {
                // This also forwards straight to the rules with no parameters. Like every other
                // method here, a failure surfaces as LogonException.
                CdosageModeRules entityRules = new CdosageModeRules();
                return entityRules.FindAllDosageBatch();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
