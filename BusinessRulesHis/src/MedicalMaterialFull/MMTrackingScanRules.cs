/*
 * Answers questions about tracked medical material, each keyed by a barcode string, by passing
 * each one to an MMTrackingScanDAO. Every public method follows the same pattern. It creates a
 * data access from the factory singleton and opens it, builds a new DAO over that connection, and
 * returns the DAO's result. It then closes the connection in finally. No state is kept between
 * calls, so the methods can be called in any order, and none of them starts a transaction.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;


namespace BusinessRules.His.MedicalMaterialFull
{
    public class MMTrackingScanRules
    {
        public MMTrackingScanRules()
        { 
        
        }

		/// <summary>
		/// 根据医消码获取对应物资已经扫过次数
		/// </summary>
		/// <param name="BarCode">医消码</param>
		/// <returns>已经扫过的次数</returns>
        public int GetGoodsCountHasScaned(string BarCode)
        {
            // Open runs before the try, so an exception thrown by Open is not wrapped in
            // LogonException, and the finally that calls Close does not run for it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MMTrackingScanDAO dao = new MMTrackingScanDAO(data);
                return dao.GetGoodsCountHasScaned(BarCode);
            }
            catch (Exception e)
            {
                // Any failure in the DAO call is rethrown as LogonException with the same message,
                // and the original exception is kept as the inner exception so the real cause is
                // still available.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

		/// <summary>
		/// 根据医消码获取该物资存在的次数
		/// </summary>
		/// <param name="BARCODE">医消码</param>
		/// <returns>次数</returns>
        public int GetGoodsCount(string BARCODE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MMTrackingScanDAO dao = new MMTrackingScanDAO(data);
                return dao.GetGoodsCount(BARCODE);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

		/// <summary>
		/// 根据物资医消码判断该物资能不能追溯
		/// </summary>
		/// <param name="BarCode">医消码</param>
		/// <param name="IsWholeTrace">当前添写是不是初始添写</param>
        public bool CheckGoodsInfo(string BarCode, ref string IsWholeTrace)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MMTrackingScanDAO dao = new MMTrackingScanDAO(data);
                // IsWholeTrace is passed on by reference, so anything the DAO assigns to it
                // reaches this method's caller along with the returned bool.
                return dao.CheckGoodsInfo(BarCode, ref IsWholeTrace);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

		/// <summary>
		/// 根据医消码获得物资信息
		/// </summary>
		/// <param name="GoodsBarcode">医消码</param>
		/// <returns>包含物资信息的Table</returns>
        public DataTable GetGoodsInfo(string GoodsBarcode)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MMTrackingScanDAO dao = new MMTrackingScanDAO(data);
                return dao.GetGoodsInfo(GoodsBarcode);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
