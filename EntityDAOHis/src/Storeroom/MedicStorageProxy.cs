/*
 * Passes medicine storage queries, inserts and stock updates on to MedicStorageDAO, which is
 * always built over the IDataAccess handle given to the constructor. With the parameterless
 * constructor that handle stays null, and every DAO is built with null. The two insert methods
 * share one DAO that is created on first use and kept in a field. Each query and update method
 * creates its own DAO for that call. The two stock update methods rethrow any failure as a
 * LogonException.
 */
using System;

using System.Data;

using Sylatro.Data ;
using Sylatro.Framework ;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
    public class MedicStorageProxy : IEntityDAO
    {
        /// <summary>
        /// Created by whichever of insertEntity or insertInitializeEntity runs first, then reused
        /// by both. Methods that declare a local named dao hide this field and leave it untouched.
        /// </summary>
        private MedicStorageDAO dao;
        /// <summary>
        /// Set only by the constructors and never changed afterwards, so every DAO made by this
        /// proxy gets the same handle.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 普通模式模式进行业务操作
        /// </summary>
        public MedicStorageProxy()
        {
        }


        /// <summary>
        /// 事务模式进行业务操作
        /// </summary>
        /// <param name="Data">事务句柄</param>
        public MedicStorageProxy(IDataAccess Data)
        {
            data = Data;
        }

        /// <summary>
        /// 事务模式进行业务操作
        /// </summary>
        /// <param name="Data">事务句柄</param>
        /// <param name="NewBatchSerial">是否需要新的批次号</param>
        public MedicStorageProxy(IDataAccess Data, Boolean NewBatchSerial)
        {
            data = Data;
        }

        #region IEntityDAO 成员

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public void insertEntity(DataSet entityData)
        {
            // Lazy creation means a proxy that only runs queries never builds this shared DAO.
            if (dao == null)
                dao = new MedicStorageDAO(data);

            dao.insertEntity(entityData);
        }

        public void updateEntity(DataSet entityData)
        {
        }

        public void deleteEntity(DataSet entityData)
        {
        }
        #endregion

        public DataSet FindByCustom(string strValue, string ykID)
        {
            // Each call builds a new DAO on the shared handle, so queries never use or create the
            // cached dao field.
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindbyCustom(strValue, ykID);
        }
        /// <summary>
        /// The stop flag and the zero-amount switch go to the DAO unchanged. Whether zero-stock
        /// rows are included depends on the DAO's query.
        /// </summary>
        public DataSet FindByCustom(string strValue, string ykID, string stopFlag,bool needZeroAmount)
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindbyCustom(strValue, ykID, stopFlag, needZeroAmount);
        }
        public DataSet FindCodexInfo(string strValue, string ykID)
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            DataSet ds= AMedicProxy.FindCodexInfo(strValue, ykID);
            // Binary remoting format makes the DataSet serialize in binary rather than XML when it
            // is sent through remoting or a binary serializer. This line throws
            // NullReferenceException if the DAO returned null.
            ds.RemotingFormat = SerializationFormat.Binary;
            return ds;

        }
        public DataSet FindAdjustPricebyCustom(string strValue, string ykID)
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindAdjustPricebyCustom(strValue, ykID);
        }

        public DataSet FindforStockPlan()//查找所有库存不为0的记录
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindforStockPlan();
        }

        public DataSet FindAmountZeroforStockPlan()//查找库存等于0的记录
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindAmountZeroforStockPlan();
        }

        public DataSet FindUPforStockPlan(string str)//按照条件str查找库存不为0的记录
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindUPforStockPlan(str);
        }
        /// <summary>
        /// 根据库房ID和药品ID查询
        /// </summary>
        /// <param name="pharmacyid">库房ID</param>
        /// <param name="leechdomno">药品ID</param>
        /// <returns></returns>
        public DataSet FindMedicStorage(string pharmacyid, string leechdomno)
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            return AMedicProxy.FindMedicStorage(pharmacyid, leechdomno);
        }
        /// <summary>
        /// 取药品的某个批次的库存数量
        /// </summary>
        /// <param name="leechdomNo">药品ID</param>
        /// <param name="batchSerial">批次</param>
        /// <param name="pharmacyid">库房ID</param>
        /// <returns></returns>
        public Int32 getStorageAmount(string leechdomNo, string batchSerial, string pharmacyid)
        {
            MedicStorageDAO AMedicProxy = new MedicStorageDAO(data);
            // The DAO's Int32 result is returned as is, with no wrapping of errors, unlike the
            // update methods below.
            return AMedicProxy.getStorageAmount(leechdomNo, batchSerial, pharmacyid);
        }
        //修改药品材料的库存
        public int UpdateMedicStorageAmout(string pharmacyid, string leechdomno, string batchserial, decimal amount)
        {
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                return dao.UpdateMedicStorageAmout(pharmacyid, leechdomno, batchserial, amount);
            }
            catch (Exception e)
            {
                // Every exception is replaced by a LogonException that keeps the original message
                // and holds the original as its inner exception. Callers therefore cannot catch
                // the DAO's own exception types directly.
                throw new LogonException(e.Message, e);
            }
        }

         /// <summary>
        /// 修改药品实际库存
        /// </summary>
        /// <param name="pharmacyid"></param>
        /// <param name="leechdomno"></param>
        /// <param name="batchserial"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public int UpdateMedicStorageFactStorage(string pharmacyid, string leechdomno, string batchserial, decimal amount)
        {
            try
            {
                MedicStorageDAO dao = new MedicStorageDAO(data);
                // Same pattern as UpdateMedicStorageAmout: a local DAO on the shared handle, with
                // the DAO's int result passed straight back.
                return dao.UpdateMedicStorageFactStorage(pharmacyid, leechdomno, batchserial, amount);
            }
            catch (Exception e)
            {
                // Wrapped the same way as above, so both update paths give callers a single
                // exception type.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 增加库存
        /// </summary>
        /// <param name="entityData"></param>
        public void insertInitializeEntity(DataSet entityData)
        {
            // Shares the cached DAO with insertEntity, so a mix of the two insert kinds on one
            // proxy goes through the same DAO instance.
            if (dao == null)
                dao = new MedicStorageDAO(data);

            dao.insertInitializeEntity(entityData);
        }
     
        public DataSet FindStoreroomLeechdom(string storeroomId)
        {
            MedicStorageDAO dao = new MedicStorageDAO(data);

            return dao.FindStoreroomLeechdom(storeroomId);
        }

        public DataSet FindStoreroomLeechdomInfo(string storeroomId)
        {
            MedicStorageDAO dao = new MedicStorageDAO(data);

            return dao.FindStoreroomLeechdomInfo(storeroomId);
        }

        public DataSet FindAllLeechdomStorage(string strValue, string ykID)
        {
            // Arguments go through unchanged; the meaning of strValue and ykID is left entirely to
            // the DAO.
            MedicStorageDAO dao = new MedicStorageDAO(data);
            return dao.FindAllLeechdomStorage(strValue, ykID);
        }
    }
}
