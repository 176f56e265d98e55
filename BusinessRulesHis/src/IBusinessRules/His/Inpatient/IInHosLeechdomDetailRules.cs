/*
 * Declares DataSet-based insert, update, delete and key lookup for leechdom detail rows. Three
 * queries return DataSets: two are filtered by a pharmacy id, an office id and a DateTime range,
 * and one by a LEECHDOMNO and BATCHSERIAL pair.
 */
using System;
using System.Data;
using System.Collections;

namespace IBusinessRules.His.Inpatient
{
    /// <summary>
    /// The public members of BusinessRules.His.Inpatient.InHosLeechdomDetailRules.
    /// </summary>
    public interface IInHosLeechdomDetailRules
    {
        void  insertEntity(DataSet entityData);
        void  updateEntity(DataSet entityData);
        void  deleteEntity(DataSet entityData);
        DataSet  FindByPrimaryKey (object strKeyValue);
        DataSet  FindByPrimaryKey (ArrayList KeyValue);
        DataSet FindInHosLeechdomInfo(string pharmacyId, string OfficeId,DateTime startedate,DateTime enddate);
        DataSet FindInHosLeechdomInfoByStoreRoom(string pharmacyId, string OfficeId,DateTime startedate, DateTime enddate);
        DataSet FindDateTimeByLeechdomAndBatchserial(string LEECHDOMNO, string BATCHSERIAL);
    }
}
