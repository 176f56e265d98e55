/*
 * Thin remotable facade over LeechdomCopeRecordRules for inserting, updating, deleting and looking
 * up records. Each method creates a new rules object, forwards its arguments unchanged and
 * rethrows any failure as LogonException, with the original exception kept as the inner one.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
    public class LeechdomCopeRecordFacade : MarshalByRefObject
    {
        public LeechdomCopeRecordFacade()
        {

        }


        // insert a entity into database
        public void insertEntity(DataSet entityData)
        {
            try
            {
                LeechdomCopeRecordRules entityRules = new LeechdomCopeRecordRules();
                // Nothing is returned, so success is known only from the absence of an exception.
                entityRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        public void updateEntity(DataSet entityData)
        {

            try
            {
                LeechdomCopeRecordRules entityRules = new LeechdomCopeRecordRules();
                entityRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }


        public void deleteEntity(DataSet entityData)
        {

            try
            {
                LeechdomCopeRecordRules entityRules = new LeechdomCopeRecordRules();
                entityRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        // load entity by primary key
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                LeechdomCopeRecordRules entityRules = new LeechdomCopeRecordRules();
                return entityRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        // load entity by primary key
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                LeechdomCopeRecordRules entityRules = new LeechdomCopeRecordRules();
                // An ArrayList argument binds to this overload rather than the Object one, because
                // overload resolution prefers the more specific parameter type.
                return entityRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByStockUnitAndLeechdomType(string stockUnitID, string leechdomType)
        {

            try
            {
                LeechdomCopeRecordRules entityRules = new LeechdomCopeRecordRules();
                // Both filters are strings, so swapping stockUnitID and leechdomType would compile
                // but send the wrong values; the order must match the rules method.
                return entityRules.FindByStockUnitAndLeechdomType(stockUnitID, leechdomType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


    }
}
