/*
 * Lets remote callers read and save drugstore count data through CountDrugstoreRules: two update
 * paths, a search by value within a store room, and two lookups by store room ID. Each method
 * creates its own rules object and rethrows any exception as a LogonException carrying the
 * original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Pharmacy
{
    public class CountDrugstoreFacade : MarshalByRefObject
    {
        public CountDrugstoreFacade()
        {

        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.CountDrugstoreRules rule = new BusinessRules.His.Pharmacy.CountDrugstoreRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateMedicEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.CountDrugstoreRules rule = new BusinessRules.His.Pharmacy.CountDrugstoreRules();
                // This is a second DataSet update alongside updateEntity, and the two reach
                // different rules methods. The facade passes the DataSet along without checking
                // which kind of rows it holds.
                rule.updateMedicEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public DataSet FindByCustom(string strValue,string StoreRoomID)
        {
            try
            {
                BusinessRules.His.Pharmacy.CountDrugstoreRules rule = new BusinessRules.His.Pharmacy.CountDrugstoreRules();
                // strValue and StoreRoomID are forwarded in that order. Both are strings, so a
                // call with the two swapped still compiles.
                return rule.FindByCustom(strValue,StoreRoomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAllByStoreRoomID(string storeRoomID)
        {
            try
            {
                BusinessRules.His.Pharmacy.CountDrugstoreRules rule = new BusinessRules.His.Pharmacy.CountDrugstoreRules();
                return rule.FindAllByStoreRoomID(storeRoomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAllByMedicStoreRoomID(string storeRoomID)
        {
            try
            {
                BusinessRules.His.Pharmacy.CountDrugstoreRules rule = new BusinessRules.His.Pharmacy.CountDrugstoreRules();
                // This takes the same store room ID as FindAllByStoreRoomID but calls
                // FindAllByMedicStoreRoomID in the rules layer.
                return rule.FindAllByMedicStoreRoomID(storeRoomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
