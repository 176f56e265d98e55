/*
 * Forwards each operator work-setting request to a new WorksettingRules object and returns its
 * result unchanged. The requests cover insert, update and delete by entity, lookups by operator,
 * listing, and DataSet-based save and delete. Every method has the same shape: build the rules
 * object, make one call, and on any exception throw a LogonException that carries the original
 * message and keeps the caught exception as its inner exception. The facade holds no fields, so
 * its methods can be called in any order and share nothing between calls.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject means a caller in another application domain receives a
    /// proxy, and each call runs on this instance rather than on a copy.
    /// </summary>
    public class WorksettingFacade:MarshalByRefObject
    {
        /// <summary>
        /// Nothing is set up here: the class keeps no state, and every method builds its own rules
        /// object.
        /// </summary>
        public WorksettingFacade()
        {
        }

        /// <summary>
        /// 操作员个人设置表插入数据
        /// </summary>
        /// <returns></returns>
        public void insertWorksetting(EntityData.His.Common.WorksettingData data)
        {
            try
            {
                // A fresh rules object per call carries nothing from one call to the next; the
                // same pattern repeats in every method below.
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                bizLogic.insertEntity(data);
            }
            catch (Exception e)
            {
                // Every exception is wrapped again, including one that is already a
                // LogonException, so callers see only LogonException and must read InnerException
                // to reach the original type.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 操作员个人设置表更新数据
        /// </summary>
        /// <returns></returns>
        public void updateWorksetting(EntityData.His.Common.WorksettingData data)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                bizLogic.updateEntity(data);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 操作员个人设置表删除数据
        /// </summary>
        /// <returns></returns>
        public void deleteWorksetting(EntityData.His.Common.WorksettingData data)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                bizLogic.deleteEntity(data);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据操作员编码查询操作员个人工作设置信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string OPERATORID)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // No check happens here; a null or empty OPERATORID reaches the rules layer as it
                // is.
                return bizLogic.FindByPrimaryKey(OPERATORID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 检查操作员编码是否已存在
        /// </summary>
        /// <returns></returns>
        public bool FindOPERATORID(object OPERATORID)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // The parameter is typed object rather than string, so any value, boxed numbers
                // included, is handed to the rules layer without conversion.
                return bizLogic.FindOPERATORID(OPERATORID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 操作员个人设置表初始化
        /// </summary>
        /// <returns></returns>
        public DataSet Initial()
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // The DataSet built by the rules layer is returned as it is; the facade adds no
                // tables or rows.
                return bizLogic.Initial();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询未设置个人工作信息的操作员
        /// </summary>
        /// <returns></returns>
        public DataSet FindOPERATORNO()
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                return bizLogic.FindOPERATORNO();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询操作员个性化的科室，项目，病区权限
        /// </summary>
        /// <param name="OperatorID">操作员</param>
        /// <param name="Attribute">0-科室，1-项目，2-病区</param>
        /// <returns></returns>
        public DataSet FindOperatorSettingByOperatorID(string OperatorID, string Attribute)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // Attribute is a string code passed through untranslated; the 0, 1 and 2 values
                // listed above are not checked here, so any other text also reaches the rules
                // layer.
                return bizLogic.FindOperatorSettingByOperatorID(OperatorID, Attribute);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 重载的方法,修改TS
        /// </summary>
        /// <returns></returns>
        public bool FindOPERATORNO(object OPERATORNO)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // This overload is chosen whenever an argument is passed, even null, because the
                // other FindOPERATORNO takes none. It returns a bool, while the parameterless one
                // returns a DataSet.
                return bizLogic.FindOPERATORNO(OPERATORNO);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询操作员个人工作设置所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                return bizLogic.FindAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 更新操作员个人工作设置数据,如果不存在则插入
        /// </summary>
        /// <returns></returns>
        public int NewUpdateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // The int from the rules layer is returned untouched, so its meaning comes from
                // there.
                return bizLogic.NewUpdateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 操作员个人工作设置插入数据
        /// </summary>
        /// <returns></returns>
        public void NewInsertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                 // Unlike NewUpdateEntity and NewDeleteEntity this returns nothing, so a caller
                 // learns of failure only through the thrown LogonException.
                 bizLogic.NewInsertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 操作员个人工作设置删除数据
        /// </summary>
        /// <returns></returns>
        public int NewDeleteEntity(string operatorID)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                return bizLogic.NewDeleteEntity(operatorID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询操作员个人工作设置数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataSetByOperatorID(string operatorID)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                // Both DataSet lookups return the rules layer's result as it is, keyed by
                // operatorID here and by codeNO in GetDataSetByOperatorCodeNo, with no empty-key
                // check at this level.
                return bizLogic.GetDataSetByOperatorID(operatorID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询操作员个人工作设置数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataSetByOperatorCodeNo(string codeNO)
        {
            try
            {
                BusinessRules.His.Common.WorksettingRules bizLogic = new BusinessRules.His.Common.WorksettingRules();

                return bizLogic.GetDataSetByOperatorCodeNo(codeNO);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
