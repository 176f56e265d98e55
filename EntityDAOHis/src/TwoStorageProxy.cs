/*
 * Forwards drug second-level storage operations to TwoStorageDAO over the IDataAccess given to the
 * constructor. The IEntityDAO members and FindByPrimaryKey create one TwoStorageDAO on first use
 * and keep reusing it from the dao field. The other lookups and updates build a fresh
 * TwoStorageDAO on each call over the same data. With the parameterless constructor, data stays
 * null, and that null is what every TwoStorageDAO receives. The update methods and
 * FindAllLeechdomStorage wrap failures in LogonException; the remaining methods let exceptions
 * pass unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His
{
    namespace Storeroom
    {
        /// <summary>
        /// 药品二级库存Proxy
        /// </summary>
        public class TwoStorageProxy : IEntityDAO
        {
            /// <summary>
            /// Created on the first IEntityDAO call, then shared by insert, update, delete and
            /// FindByPrimaryKey. It is typed as the interface, so only those members are reached
            /// through it.
            /// </summary>
            private IEntityDAO dao = null;
            /// <summary>
            /// Set only by the IDataAccess constructor; every TwoStorageDAO built here is handed
            /// this instance.
            /// </summary>
            private IDataAccess data;

            public TwoStorageProxy()
            { }

            public TwoStorageProxy(IDataAccess Data)
            {
                data = Data;
            }

            #region IEntityDAO 成员

            public void insertEntity(DataSet entityData)
            {
                // The null check builds the cached DAO once; later calls reuse it, independent of
                // the per-call instances other methods create.
                if (dao == null) dao = new TwoStorageDAO(data);
                dao.insertEntity(entityData);
            }

            public void updateEntity(DataSet entitydata)
            {
                if (dao == null) dao = new TwoStorageDAO(data);
                dao.updateEntity(entitydata);
            }

            public void deleteEntity(System.Data.DataSet entitydata)
            {
                if (dao == null) dao = new TwoStorageDAO(data);
                dao.deleteEntity(entitydata);
            }

            public DataSet FindByCustom(string strValue, string yfID)

            {
                // A local TwoStorageDAO serves this call, and its name hides the cached dao field.
                TwoStorageDAO dao = new TwoStorageDAO(this.data);
                return dao.FindbyCustom(strValue, yfID);
            }

            public DataSet FindByCustom(string strValue, string yfID, string stopFlag, bool needZeroAmount)
            {
                TwoStorageDAO dao = new TwoStorageDAO(this.data);
                return dao.FindbyCustom(strValue, yfID, stopFlag, needZeroAmount);
            }

            public DataSet FindCodexInfo(string strValue, string yfID)
            {
                TwoStorageDAO dao = new TwoStorageDAO(this.data);
                return dao.FindCodexInfo(strValue, yfID);
            }

            public DataSet FindByPrimaryKey(object strKeyValue)
            {
                if (dao == null) dao = new TwoStorageDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }

            /// <summary>
            /// 修改 发药扣库存 d_revoke_drug_detail_temp
            /// </summary>
            /// <param name="drugstoreid"></param>
            /// <param name="leechdomno"></param>
            /// <param name="batchserial"></param>
            /// <param name="amount"></param>
            /// <returns></returns>
            public int UpdateTwoStorageAmout(string drugstoreid, string leechdomno, string batchserial, int amount)
            {
                try
                {
                    // amount is an int here; the argument's type decides whether this overload or
                    // the decimal one below runs, and each forwards to the matching TwoStorageDAO
                    // overload.
                    TwoStorageDAO _dao = new TwoStorageDAO(this.data);
                    return _dao.UpdateTwoStorageAmout(drugstoreid, leechdomno, batchserial, amount);
                }
                catch (Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }

            /// <summary>
            /// 查询 库存信息 d_revoke_drug_detail_temp
            /// </summary>
            /// <param name="drugstoreid"></param>
            /// <param name="leechdomno"></param>
            /// <returns></returns>
            public DataSet FindTwoStorage(string drugstoreid, string leechdomno)
            {
                // There is no try block here, so exceptions from the DAO reach the caller without
                // being wrapped.
                TwoStorageDAO dao = new TwoStorageDAO(this.data);
                return dao.FindTwoStorage(drugstoreid, leechdomno);
            }
            /// <summary>
            /// 获取二级库房药品库存量
            /// </summary>
            /// <param name="leechdomNo"></param>
            /// <param name="batchSerial"></param>
            /// <param name="drugstoreid"></param>
            /// <returns></returns>
            public int getTwoStorageAmount(string leechdomNo, string batchSerial, string drugstoreid)
            {
                // Like FindTwoStorage, this has no wrapping: the DAO's result and any exception
                // pass straight through.
                TwoStorageDAO dao = new TwoStorageDAO(this.data);
                return dao.getTwoStorageAmount(leechdomNo, batchSerial, drugstoreid);
            }
            /// <summary>
            /// 门诊输液划价扣二级药房库存
            /// </summary>
            /// <param name="drugstoreid"></param>
            /// <param name="leechdomno"></param>
            /// <param name="batchserial"></param>
            /// <param name="amount"></param>
            /// <returns></returns>
            public int UpdateTwoStorageAmout(string drugstoreid, string leechdomno, string batchserial, decimal amount)
            {
                try
                {
                    TwoStorageDAO _dao = new TwoStorageDAO(this.data);
                    return _dao.UpdateTwoStorageAmout(drugstoreid, leechdomno, batchserial, amount);
                }
                catch (Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }

            public int UpdateTwoStorageFactStorage(string drugstoreid, string leechdomno, string batchserial, decimal amount)
            {
                try
                {
                    // Follows the same pattern as the decimal UpdateTwoStorageAmout but forwards
                    // to UpdateTwoStorageFactStorage; failures come back as LogonException
                    // wrapping the original.
                    TwoStorageDAO _dao = new TwoStorageDAO(this.data);
                    return _dao.UpdateTwoStorageFactStorage(drugstoreid, leechdomno, batchserial, amount);
                }
                catch (Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }

            /// <summary>
            /// 查找指定药库药剂科所有药品库存量
            /// </summary>
            /// <param name="strValue">收费项目名称 or 药品名称 or 助记码 or DEACODE</param>
            /// <param name="ykID">药库</param>
            /// <returns></returns>
            public DataSet FindAllLeechdomStorage(string strValue, string ykID)
            {
                try
                {
                    // Built per call like the other lookups, but unlike FindByCustom and
                    // FindCodexInfo, failures here are wrapped in LogonException.
                    TwoStorageDAO dao = new TwoStorageDAO(this.data);
                    return dao.FindAllLeechdomStorage(strValue, ykID);
                }
                catch (Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }


            #endregion
        }
    }

}
