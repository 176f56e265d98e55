/*
 * Keeps the drug stock totals and records drug dispensing. The four IEntityDAO calls go to one
 * CountDrugstoreDAO, created on first use, while the custom queries and the single-amount update
 * make a new CountDrugstoreDAO on each call. Each Minus* method takes AMOUNT from a dispensing row
 * off the stock total and has ListDrugStorageDAO deduct it from the detailed stock. The records
 * that step returns are then stored as clinic, inpatient or discharge dispensing detail and passed
 * on to a charge or account DAO. All DAOs get the IDataAccess given to the constructor, and
 * failures inside each try come back as LogonException with the original message and exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Clinic;
using EntityDAO.His.Inpatient;
using EntityData.His.Storeroom;
using EntityData.His.Clinic;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 药库--药品实际库存维护表
    /// </summary>
    public class CountDrugstoreProxy : IEntityDAO
    {
        /// <summary>
        /// Created on the first call to insert, update, delete or FindByPrimaryKey and reused
        /// afterwards; it keeps whatever `data` held at that moment.
        /// </summary>
        IEntityDAO dao;                //对数据源的访问引用
        /// <summary>
        /// Stays null when the parameterless constructor is used; every DAO built here receives
        /// this value as it is.
        /// </summary>
        IDataAccess data;              //数据源对象
        /// <summary>
        /// 药品实际库存业务代理的默认构造函数
        /// </summary>
        public CountDrugstoreProxy()
        {

        }

        /// <summary>
        /// 药品实际库存业务代理的构造函数
        /// </summary>
        /// <param name="Data">数据源对象</param>
        public CountDrugstoreProxy(IDataAccess Data)
        {
            data = Data;
        }

        /// <summary>
        /// The four IEntityDAO members share this lazy creation, so whichever of them runs first
        /// builds the cached DAO.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            if (dao == null)
                dao = new CountDrugstoreDAO(data);
            dao.insertEntity(entityData);
        }
        public void updateEntity(DataSet entityData)
        {
            if (dao == null)
                dao = new CountDrugstoreDAO(data);
            dao.updateEntity(entityData);
        }
        public void deleteEntity(DataSet entityData)
        {
            if (dao == null)
                dao = new CountDrugstoreDAO(data);
            dao.deleteEntity(entityData);
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            if (dao == null)
                dao = new CountDrugstoreDAO(data);
            return dao.FindByPrimaryKey(strKeyValue);
        }

        /// <summary>
        /// 根据自定义查询条件查询药品实际库存信息
        /// </summary>
        /// <param name="strValue">自定义查询串</param>
        public DataSet FindByCustom(string strValue, string ykID)
        {

            // Uses a fresh DAO instead of the cached field; the result comes unchanged from
            // CountDrugstoreDAO.FindByCustom.
            CountDrugstoreDAO CDDao = new CountDrugstoreDAO(data);
            return CDDao.FindByCustom(strValue, ykID);
        }

        /// <summary>
        /// 根据自定义查询条件查询药品实际库存信息
        /// </summary>
        /// <param name="strValue">自定义查询串</param>
        /// <param name="stopFlag">药品停用标志</param>
        /// <param name="needZeroAmount">是否显示数量为零的药品</param>
        public DataSet FindByCustom(string strValue, string ykID, string stopFlag, bool needZeroAmount)
        {

            CountDrugstoreDAO CDDao = new CountDrugstoreDAO(data);
            // stopFlag and needZeroAmount are passed through untouched for the DAO to filter on.
            return CDDao.FindByCustom(strValue, ykID, stopFlag, needZeroAmount);
        }

        /// <summary>
        /// 诊间处方发药扣减库存表
        /// </summary>
        /// <param name="drEcipeMedicine"></param>
        public void MinusClinicStore(DataRow drEcipeMedicine)
        {
            // The row must hold STOREROOMID, LEECHDOMNO and AMOUNT; a null or non-numeric AMOUNT
            // throws in Convert.ToInt32 before the try block, so that error is not wrapped in
            // LogonException.
            string strDrugstoreid = drEcipeMedicine["STOREROOMID"].ToString().Trim();
            string strLeechdomNo = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
            int AccountCount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            try
            {
                //更新库存表
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                // Negating turns the shared additive update into a deduction: an AMOUNT of 3 is
                // sent as -3 and lowers the stock total by 3.
                CD.UpdateCountStorageAmout(strDrugstoreid, strLeechdomNo, AccountCount * -1);

                //更新处方明细表
                ListDrugStorageDAO LD = new ListDrugStorageDAO(data);
                // The returned DataSet feeds the next two steps; it is cast to EcipeDetailData
                // when passed to UpdataStorageMidst, so it must be of that type or the cast
                // throws.
                DataSet dsNowRecord = LD.MinusClinicListStore(drEcipeMedicine);

                EcipeDetailDAO EcipeDAO = new EcipeDetailDAO(data);
                EcipeDAO.insertEntity(dsNowRecord);

                DetailAccountDAO daoAccount = new DetailAccountDAO(data);
                daoAccount.UpdataStorageMidst((EcipeDetailData)dsNowRecord);
            }
            catch (Exception ex)
            {
                // Steps already done before the failure are not undone in this method; keeping
                // them all-or-nothing depends on any transaction open on data.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 诊间处方发药扣减库存表
        /// </summary>
        /// <param name="drEcipeMedicine"></param>
        public void MinusClinicStore(DataRow drEcipeMedicine, DateTime operateTime)
        {
            // Same sequence as the overload above, except that operateTime is passed to the detail
            // deduction.
            string strDrugstoreid = drEcipeMedicine["STOREROOMID"].ToString().Trim();
            string strLeechdomNo = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
            int AccountCount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            try
            {
                //更新库存表
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                CD.UpdateCountStorageAmout(strDrugstoreid, strLeechdomNo, AccountCount * -1);

                //更新处方明细表
                ListDrugStorageDAO LD = new ListDrugStorageDAO(data);
                // operateTime goes only to this step; the stock total update takes no time.
                DataSet dsNowRecord = LD.MinusClinicListStore(drEcipeMedicine, operateTime);

                EcipeDetailDAO EcipeDAO = new EcipeDetailDAO(data);
                EcipeDAO.insertEntity(dsNowRecord);

                DetailAccountDAO daoAccount = new DetailAccountDAO(data);
                daoAccount.UpdataStorageMidst((EcipeDetailData)dsNowRecord);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 门诊病房发药扣减库存表
        /// </summary>
        /// <param name="drInHosLeechdomRecord"></param>
        public void MinusInHosStore(DataRow drInHosLeechdomRecord)
        {
            string strDrugstoreid = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string strLeechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            int AccountCount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            try
            {
                ListDrugStorageDAO LD = new ListDrugStorageDAO(data);
                // In this overload the detail deduction runs before the total is updated, while
                // the other Minus* methods update the total first; both still run before the
                // detail insert.
                DataSet dsNowRecord = LD.MinusInHosListStore(drInHosLeechdomRecord);//扣减数量
                //更新库存表
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                // AMOUNT 2 is sent as -2, lowering the ward stock total by 2.
                CD.UpdateCountStorageAmout(strDrugstoreid, strLeechdomNo, AccountCount * -1);

                //更新药品明细表
                InHosLeechdomDetailDAO InHosLeechdomDAO = new InHosLeechdomDetailDAO(data);
                // The records returned by the deduction are stored as inpatient dispensing detail
                // and then handed, without a cast, to the charge DAO.
                InHosLeechdomDAO.insertEntity(dsNowRecord);
                InHosChargeDetailDAO InHosChargeDAO = new InHosChargeDetailDAO(data);
                InHosChargeDAO.UpdataStorageMidst(dsNowRecord);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 门诊病房发药扣减库存表
        /// </summary>
        /// <param name="drInHosLeechdomRecord"></param>
        public void MinusInHosStore(DataRow drInHosLeechdomRecord, DateTime operateTime)
        {
            string strDrugstoreid = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string strLeechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            int AccountCount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            try
            {
                //更新库存表
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                CD.UpdateCountStorageAmout(strDrugstoreid, strLeechdomNo, AccountCount * -1);

                //更新药品明细表
                ListDrugStorageDAO LD = new ListDrugStorageDAO(data);
                // operateTime is used only by the detail deduction, as in the clinic overload.
                DataSet dsNowRecord = LD.MinusInHosListStore(drInHosLeechdomRecord, operateTime);//扣减数量

                InHosLeechdomDetailDAO InHosLeechdomDAO = new InHosLeechdomDetailDAO(data);
                InHosLeechdomDAO.insertEntity(dsNowRecord);
                InHosChargeDetailDAO InHosChargeDAO = new InHosChargeDetailDAO(data);
                InHosChargeDAO.UpdataStorageMidst(dsNowRecord);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量出院发药扣减库存表
        /// </summary>
        /// <param name="drLeaveHosLeechdomRecord"></param>
        public void MinusLeaveHosStore(DataRow drLeaveHosLeechdomRecord)
        {
            string strDrugstoreid = drLeaveHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string strLeechdomNo = drLeaveHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            int AccountCount = Convert.ToInt32(drLeaveHosLeechdomRecord["AMOUNT"]);

            try
            {
                //更新库存表
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                CD.UpdateCountStorageAmout(strDrugstoreid, strLeechdomNo, AccountCount * -1);

                //更新药品明细表
                ListDrugStorageDAO LD = new ListDrugStorageDAO(data);
                // The discharge path stores detail through LeaveHosLeechdomDetailDAO but updates
                // charges through the same InHosChargeDetailDAO as the inpatient path.
                DataSet dsNowRecord = LD.MinusLeaveHosListStore(drLeaveHosLeechdomRecord);//扣减数量

                LeaveHosLeechdomDetailDAO LeaveHosLeechdomDAO = new LeaveHosLeechdomDetailDAO(data);
                LeaveHosLeechdomDAO.insertEntity(dsNowRecord);
                InHosChargeDetailDAO InHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                InHosChargeDetailDAO.UpdataStorageMidst(dsNowRecord);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 批量出院发药扣减库存表
        /// </summary>
        /// <param name="drLeaveHosLeechdomRecord"></param>
        public void MinusLeaveHosStore(DataRow drLeaveHosLeechdomRecord, DateTime operateTime)
        {
            string strDrugstoreid = drLeaveHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string strLeechdomNo = drLeaveHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            int AccountCount = Convert.ToInt32(drLeaveHosLeechdomRecord["AMOUNT"]);

            try
            {
                //更新库存表
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                CD.UpdateCountStorageAmout(strDrugstoreid, strLeechdomNo, AccountCount * -1);

                //更新药品明细表
                ListDrugStorageDAO LD = new ListDrugStorageDAO(data);
                // Same steps as the overload above, with operateTime passed to the detail
                // deduction.
                DataSet dsNowRecord = LD.MinusLeaveHosListStore(drLeaveHosLeechdomRecord, operateTime);//扣减数量

                LeaveHosLeechdomDetailDAO LeaveHosLeechdomDAO = new LeaveHosLeechdomDetailDAO(data);
                LeaveHosLeechdomDAO.insertEntity(dsNowRecord);
                InHosChargeDetailDAO InHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                InHosChargeDetailDAO.UpdataStorageMidst(dsNowRecord);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 单条记录更新调拨时候的实际库存
        /// </summary>
        /// <param name="drugstoreid">药库ID</param>
        /// <param name="leechdomno">药品ID</param>
        /// <param name="amount">要增加的数量</param>
        /// <returns></returns>
        public int UpdateCountStorageAmout(string drugstoreid, string leechdomno, decimal amount)
        {
            // amount is added as given, so a positive value raises the stock and a negative one
            // lowers it; the return value is whatever the DAO reports.
            try
            {
                CountDrugstoreDAO CD = new CountDrugstoreDAO(data);
                return CD.UpdateCountStorageAmout(drugstoreid, leechdomno, amount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
