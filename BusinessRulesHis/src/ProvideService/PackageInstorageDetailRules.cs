using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityDAO.His.ProvideService;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 套餐药品明细业务逻辑层类
    /// </summary>
    /// <FuncName>
    /// 套餐药品明细业务逻辑层类
    /// </FuncName>
    /// <CreatDate>
    /// 2009-10-13
    /// </CreatDate>
    public class PackageInstorageDetailRules
    {
        public PackageInstorageDetailRules()
        {
        }

        /// <summary>
        /// 插入送入库单明细信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            // The DAO insert shares this transaction and is committed only if it returns normally.
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();
            try
            {
                PackageInstorageDetailDAO PICDDAO = new PackageInstorageDetailDAO(conn);
                PICDDAO.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// 修改送入库单明细信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // A transaction is begun and committed here, the connection is closed, and no DAO
            // call is made.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                SingleTransaction trans = new SingleTransaction(conn);
                trans.Begin();
                trans.Commit();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 删除送入库单明细信息
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // As in updateEntity, this opens a connection and begins a transaction without using
            // either, then commits and closes them.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                SingleTransaction trans = new SingleTransaction(conn);
                trans.Begin();
                trans.Commit();
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 通过申领单号查询申请明细信息
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Lookup by key runs without a transaction and closes the connection in finally.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                PackageInstorageDetailDAO PICDDAO = new PackageInstorageDetailDAO(conn);
                return PICDDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
