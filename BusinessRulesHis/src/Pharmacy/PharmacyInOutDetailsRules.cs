/*
 * Declares the business-rules class for pharmacy stock-in and stock-out detail rows. As shown, the
 * insert, update and delete methods accept a DataSet and perform no work, and every lookup returns
 * null without opening any data access.
 */
using System;
using System.Data;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// 药入库出库明细业务处理类
    /// </summary>
    public class PharmacyInOutDetailsRules
    {
        public PharmacyInOutDetailsRules()
        {
        }


        public void insertEntity(DataSet entityData)
        {
        }

        public void updateEntity(DataSet entityData)
        {
        }

        public void deleteEntity(DataSet entityData)
        {
        }

        /// <summary>
        /// The object-key and ArrayList-key overloads both return null, whatever key is passed.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
                return null;
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
                return null;
        }

        public DataSet FindByPharmacyID(string PharmacyID)
        {
                return null;
        }

        public DataSet FindByLeechdomNO(string LeechdomNO)
        {
                return null;
        }

        /// <summary>
        /// Callers get null for any start and end time, so they must check the result before
        /// reading its tables.
        /// </summary>
        public DataSet FindPharmacyInoutdetailsMoney(DateTime startTime, DateTime endTime)
        {
            return null;
        }

        public DataSet FindEndTime(string pharmacyID, string voucherType)
        {
            return null;
        }
    }
}
