/*
 * Passes DataSet inserts, updates and deletes, plus a full read, through to WorkDeparteRules for
 * callers that reach the class by reference via MarshalByRefObject. Each call uses a new rules
 * object and rethrows any exception as a LogonException built from the original message and
 * exception.
 */
using System;
using BusinessRules.His.Medicare;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    public class WorkDeparteFacade:MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)
        {
            try
            {
                WorkDeparteRules rules = new WorkDeparteRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                WorkDeparteRules rules = new WorkDeparteRules();
                // The rules method here is UpdateEntity with a capital U, unlike the lower-case
                // insertEntity and deleteEntity beside it.
                rules.UpdateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                WorkDeparteRules rules = new WorkDeparteRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
         }

        public DataSet FindAll()
        {
            try
            {
                WorkDeparteRules rules = new WorkDeparteRules();
                // Returns the rules layer's DataSet as is, with no filter applied at this level.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
