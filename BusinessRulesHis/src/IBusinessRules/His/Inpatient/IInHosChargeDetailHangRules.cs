/*
 * Declares DataSet-based operations over hang records: whole-DataSet insert, update and delete,
 * and primary-key lookup by one object or by an ArrayList. It also declares a parameterless list
 * query and three operations keyed by a hangId string, one of which returns nothing.
 */
namespace IBusinessRules.His.Inpatient
{
    /// <summary>
    /// The public members of BusinessRules.His.Inpatient.InHosChargeDetailHangRules.
    /// </summary>
    public interface IInHosChargeDetailHangRules
    {
        void insertEntity(System.Data.DataSet entityData);
        void updateEntity(System.Data.DataSet entityData);
        void deleteEntity(System.Data.DataSet entityData);
        System.Data.DataSet FindByPrimaryKey(object strKeyValue);
        System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue);
        System.Data.DataSet GetHangList();
        System.Data.DataSet SetFullDetailAccountData(string hangId);
        System.Data.DataSet FindHangData(string hangId);
        void UpdateHangData(string hangId);
    }
}
