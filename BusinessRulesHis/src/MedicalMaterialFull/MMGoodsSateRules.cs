/*
 * Passes goods-state inserts and updates to MMGoodsSateDAO, each on a connection opened from the
 * factory and closed in finally. Neither method begins a transaction, so the DAO's bool result is
 * returned as is, and failures are only rethrown as LogonException with the original as inner.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// MMGoodsSateRules 的摘要说明。
    /// </summary>
    public class MMGoodsSateRules
    {
        public MMGoodsSateRules()
        {
        }
       
        /// <summary>
        /// 插入耗材状态数据
        /// </summary>
        public bool Insert(string GOODSSTATEID,string LEECHDOMNO,string BARCODE,string STATE,string OPERATORID,System.DateTime OPERATETIME)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MMGoodsSateDAO dao = new MMGoodsSateDAO(currentAccess);
                // The six values go through in the same order; OPERATETIME is passed as given, not
                // stamped here.
                return dao.Insert(GOODSSTATEID, LEECHDOMNO, BARCODE, STATE, OPERATORID,OPERATETIME);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }
        
        /// <summary>
        /// 更新耗材状态数据
        /// </summary>
        public bool Update(string GOODSSTATEID, string STATE, string OPERATORID,System.DateTime OPERATETIME)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                MMGoodsSateDAO dao = new MMGoodsSateDAO(currentAccess);
                // Only the id, state, operator and time are passed, and the DAO's bool comes back
                // unchanged.
                return dao.Update(GOODSSTATEID, STATE, OPERATORID,OPERATETIME);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }
    }
}
