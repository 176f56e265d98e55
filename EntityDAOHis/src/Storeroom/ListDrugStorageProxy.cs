/*
 * Forwards drug-storeroom stock operations to ListDrugStorageDAO, passing along the IDataAccess
 * given at construction. Callers use it through IEntityDAO for finding, inserting, updating and
 * deleting by DataSet, or through the extra methods for searching drugs and changing stock
 * amounts. The four IEntityDAO members share one cached DAO, while every other method builds a new
 * DAO per call over the same data access. The update methods rewrap any failure as LogonException;
 * the query methods let the DAO's exceptions pass through as they are.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 药库库存表数据代理
    /// </summary>
    public class ListDrugStorageProxy : IEntityDAO
    {        
        /// <summary>
        /// Created lazily and then reused by the four IEntityDAO members; the other methods build a
        /// new DAO on every call.
        /// </summary>
        private IEntityDAO dao=null;
        /// <summary>
        /// Assigned only by the constructor and handed to every ListDrugStorageDAO this proxy
        /// creates, so the cached DAO and the per-call DAOs all run over this one instance.
        /// </summary>
        private IDataAccess data=null;

        /// <summary>
        /// With this constructor, data stays null and every DAO gets a null data access.
        /// </summary>
        public ListDrugStorageProxy()
        {
        }
        public ListDrugStorageProxy(IDataAccess Data)
        {
            // No null check here: a null argument ends up in each DAO, just as with the
            // parameterless constructor.
            this.data=Data;
        }

        #region IEntityDAO 成员
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The first of the four IEntityDAO members to be called creates the cached DAO; the
            // later calls reuse it.
            if (dao == null)
            {
                dao = new ListDrugStorageDAO(this.data);
            }
            // The key object goes to the DAO unchanged, and so does its DataSet result.
            return dao.FindByPrimaryKey(strKeyValue);
        }

        public void insertEntity(DataSet entityData)
        {
            if (dao == null)
            {
                dao = new ListDrugStorageDAO(this.data);
            }
            // The caller's DataSet is handed over as is; this proxy neither copies nor checks it.
            dao.insertEntity(entityData);
        }

        public void updateEntity(DataSet entityData)
        {
            if (dao == null)
            {
                dao = new ListDrugStorageDAO(this.data);
            }
            dao.updateEntity(entityData);
        }

        public void deleteEntity(DataSet entityData)
        {
            if (dao == null)
            {
                dao = new ListDrugStorageDAO(this.data);
            }
            dao.deleteEntity(entityData);
        }

        /// <summary>
        /// 根据药品编码或药品名称查询药品及库存信息
        /// </summary>
        /// <param name="strValue">药品名字或编码</param>
        /// <param name="ykID">药库库房ID</param>
        public DataSet FindByCustom(string strValue, string ykID)
        {
            // Unlike the IEntityDAO members, this method ignores the cached dao field and builds a
            // fresh DAO for each call.
            ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

            return dalListDrugStorage.FindByCustom(strValue, ykID);
        }

        /// <summary>
        /// stopFlag and needZeroAmount are passed through unchanged to
        /// ListDrugStorageDAO.FindByCustom.
        /// </summary>
        public DataSet FindByCustom(string strValue, string ykID, string stopFlag, bool needZeroAmount)
        {
            ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

            // Any exception from the DAO reaches the caller unwrapped, because this method has no
            // try/catch.
            return dalListDrugStorage.FindByCustom(strValue, ykID, stopFlag, needZeroAmount);
        }

        /// <summary>
        /// 根据药品编码或药品名称查询药典
        /// </summary>
        /// <param name="strValue">药品名字或编码</param>
        /// <param name="ykID">药库库房ID</param>
        public DataSet FindCodexInfo(string strValue, string ykID)
        {
            ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

            // The codex search gets the same arguments as FindByCustom but calls a different DAO
            // method.
            return dalListDrugStorage.FindCodexInfo(strValue, ykID);
        }
        #endregion


        /// <summary>
        /// 更新药库库存实际发放量
        /// </summary>
        /// <param name="drugstoreid">药库库房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">供药厂家(暂不使用)</param>
        /// <param name="amount">药品数量</param>
        public int UpdateListdrugStorageAmoutSend(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            // The four update methods wrap their calls in try/catch, so a caller sees
            // LogonException here rather than the DAO's own exception type, with the original kept
            // as the inner exception.
            try
            {
                ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

                // The int count the DAO returns is passed back unchanged.
                return dalListDrugStorage.UpdateListdrugStorageAmoutSend(drugstoreid, leechdomno, batchserial, amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新药库库存可发放量
        /// </summary>
        /// <param name="drugstoreid">药库库房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">供药厂家(暂不使用)</param>
        /// <param name="amount">药品数量</param>
        public int UpdateListdrugStorageAmout(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            try
            {
                ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

                // An int amount binds to this overload, and the call goes on to the DAO's int
                // overload.
                return dalListDrugStorage.UpdateListdrugStorageAmout(drugstoreid, leechdomno, batchserial, amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品库存信息
        /// </summary>
        /// <param name="drugstoreid">药库库房ID</param>
        /// <param name="leechdomno">药品编码</param>
        public DataSet FindListStorage(string drugstoreid, string leechdomno)
        {
            ListDrugStorageDAO dal = new ListDrugStorageDAO(this.data);

            // Both identifiers go to the DAO as given; this proxy does not reject null or empty
            // values.
            return dal.FindListStorage(drugstoreid, leechdomno);
        }



        /// <summary>
        /// 更新药库库存可发放量
        /// </summary>
        /// <param name="drugstoreid">药库库房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">供药厂家(暂不使用)</param>
        /// <param name="amount">药品数量</param>
        public int UpdateListdrugStorageAmout(string drugstoreid, string leechdomno, string batchserial, decimal amount)
        {
            // A decimal amount binds to this overload and reaches the DAO's decimal overload. For
            // example, 2.5m comes here, while a literal 2 goes to the int overload above.
            try
            {
                ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

                return dalListDrugStorage.UpdateListdrugStorageAmout(drugstoreid, leechdomno, batchserial, amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新药库库存实际入库量
        /// </summary>
        /// <param name="drugstoreid">药库库房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">供药厂家(暂不使用)</param>
        /// <param name="amount">药品数量</param>
        public int UpdateListdrugStorageFactStorage(string drugstoreid, string leechdomno, string batchserial, decimal amount)
        {
            try
            {
                ListDrugStorageDAO dalListDrugStorage = new ListDrugStorageDAO(this.data);

                // This updates a different quantity from the two UpdateListdrugStorageAmout
                // overloads; the arguments are passed through in the same order.
                return dalListDrugStorage.UpdateListdrugStorageFactStorage(drugstoreid, leechdomno, batchserial, amount);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 报损时获取药品数量
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <param name="batchSerial"></param>
        /// <param name="pharmacyid"></param>
        public int getDrugStoreAmount(string leechdomNo, string batchSerial, string pharmacyid)
        {
            // This local dao hides the cached field of the same name, so this call always works on
            // a new DAO, never the cached one.
            ListDrugStorageDAO dao = new ListDrugStorageDAO(this.data);
            return dao.getDrugStoreAmount(leechdomNo, batchSerial, pharmacyid);
        }

        /// <summary>
        /// 根据药品编码或药品名称查询药品及至少有一条库存信息,包括药品名称，规格，主键，剂型，等信息
        /// </summary>
        /// <param name="strValue">药品名字或编码</param>
        /// <param name="ykID">药库库房ID</param>
        public DataSet FindAllLeechdomStorage(string strValue, string ykID)
        {
            ListDrugStorageDAO dal = new ListDrugStorageDAO(this.data);
            // Like the other query methods, it has no exception wrapping, so DAO errors reach the
            // caller unchanged.
            return dal.FindAllLeechdomStorage(strValue, ykID);
        }
    }
}
