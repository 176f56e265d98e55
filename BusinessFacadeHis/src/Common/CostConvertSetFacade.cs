/*
 * Exposes cost-conversion setting operations by forwarding each call to a new CostConverSetRules
 * instance and returning its result unchanged. Nothing is kept between calls and no argument is
 * checked here. Any exception from the rules layer reaches the caller as LogonException with the
 * original as the inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Remotable facade over CostConverSetRules; the rules class name differs in spelling from this
    /// facade's name.
    /// </summary>
    public class CostConvertSetFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing needs setting up, because every member builds its own rules object.
        /// </summary>
        public CostConvertSetFacade()
        {
        }
        /// <summary>
        /// QueryType is forwarded unchanged; its accepted values are defined by CostConverSetRules.
        /// </summary>
        public DataSet FindAll(int QueryType)
        {
            try
            {
                // Construction sits inside the try, so even a failing CostConverSetRules
                // constructor surfaces as LogonException.
                CostConverSetRules rules = new CostConverSetRules();
                return rules.FindAll(QueryType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }       
        }
        /// <summary>
        /// 为新项目(包括药品和非药品)设置一条新的统计信息
        /// </summary>
        /// <param name="SetType">设置类型, 为1是药品项目,为2是非药品项目</param>
        public bool GetNew(int SetType)
        {
            try
            {
                CostConverSetRules rules = new CostConverSetRules();
                // Values other than 1 or 2 are not rejected here. The bool result is whatever the
                // rules layer decides.
                return rules.GetNew(SetType);
            }
            catch (Exception ex)
            {

                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
   
        }
        /// <summary>
        /// 自动更新项目类别
        /// </summary>
        public bool AutoUpdateOwnType()
        {
            try
            {
                CostConverSetRules rules = new CostConverSetRules();
                // Takes no input, so which items get a new type is chosen entirely inside the
                // rules layer.
                return rules.AutoUpdateOwnType();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 手工更新项目类别
        /// </summary>
        /// <param name="ItemID">项目ID</param>
        /// <param name="Type">项目类型, 为1是药品,为2是非药品</param>
        /// <param name="UpdateOwnType">要更新的主账号类别</param>
        public bool UpdateOwnType(string ItemID, int Type, string UpdateOwnType)
        {
            try
            {
                CostConverSetRules rules = new CostConverSetRules();
                // ItemID, Type and UpdateOwnType pass through unchecked, so a null ItemID or an
                // out-of-range Type is left to the rules layer.
                return rules.UpdateOwnType(ItemID, Type, UpdateOwnType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 手工将所有项目更新为同一项目类别
        /// </summary>
        public bool UpdateOwnType(DataTable dt)
        {
            try
            {
                CostConverSetRules rules = new CostConverSetRules();
                // This overload binds when a DataTable is passed. The table's rows, not single
                // arguments, carry what the rules layer updates.
                return rules.UpdateOwnType(dt);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
    }
}
