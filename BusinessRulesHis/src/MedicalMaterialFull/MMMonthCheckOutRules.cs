/*
 * Read-only wrappers over MMMonthCheckOutDAO queries, each returning the DAO's DataTable. Every
 * method opens a fresh connection from the factory, builds the DAO on it, returns the result and
 * closes the connection in finally, and none begins a transaction. Exceptions inside the try are
 * rethrown as LogonException with the original as inner.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// MMMonthCheckOutRules 的摘要说明。
    /// </summary>
    public class MMMonthCheckOutRules : SystemFramework.NewCommon.BusinessRulesBase
    {
        public MMMonthCheckOutRules()
        {
        }

        /// <summary>
        /// Takes no arguments, and the DAO's table is returned unchanged.
        /// </summary>
        public DataTable GetGoodsInfo()
        {
            // Open sits before the try, so a connection failure escapes unwrapped and is not
            // followed by Close.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetGoodsInfo();
            }
            catch (Exception ex)
            {
                // The original exception stays as inner, so callers can still reach the database
                // error.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after the return value is computed, so the table is already in hand
                // when the connection goes.
                currentAccess.Close();
            }
        }

        /// <summary>
        /// Same shape as GetGoodsInfo, returning the DAO's GetCanCheckOutSuplier table.
        /// </summary>
        public DataTable GetCanCheckOutSuplier()
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetCanCheckOutSuplier();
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
        /// Type and SuppierID go to the DAO in that order without checks, so a null SuppierID is
        /// passed on as null.
        /// </summary>
        public DataTable GetCanCheckOutGoodsBySuplier(int Type, string SuppierID)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetCanCheckOutGoodsBySuplier(Type, SuppierID);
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
        /// Same shape as GetCanCheckOutSuplier, with the DAO's GetCanCheckOutOffice.
        /// </summary>
        public DataTable GetCanCheckOutOffice()
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetCanCheckOutOffice();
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
        /// OfficeID is passed through unchecked.
        /// </summary>
        public DataTable GetCanCheckOutGoodsByOffice(string OfficeID)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetCanCheckOutGoodsByOffice(OfficeID);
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
        /// Takes no filter, unlike the ByOffice, BySuplier and ByGoodsID forms, each of which
        /// passes one or two values to the DAO.
        /// </summary>
        public DataTable GetCanCheckOutGoods()
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetCanCheckOutGoods();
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
        /// GoodsID goes to the DAO unchecked.
        /// </summary>
        public DataTable GetCanCheckOutGoodsByGoodsID(string GoodsID)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetCanCheckOutGoodsByGoodsID(GoodsID);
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
        /// Returns the DAO's GetSummary table; the DataTable stays usable after the connection
        /// closes in finally.
        /// </summary>
        public DataTable GetSummary()
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();
            try
            {
                MMMonthCheckOutDAO dao = new MMMonthCheckOutDAO(currentAccess);
                return dao.GetSummary();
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
