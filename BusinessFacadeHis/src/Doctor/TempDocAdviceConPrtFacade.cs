/*
 * Passes requests for TempDocAdviceConPrt records to TempDocAdviceConPrtRule. It creates a new
 * rule object for each call and wraps any exception in a LogonException built from the original
 * message and exception. The facade holds no state and, as a MarshalByRefObject, can be used
 * through a remoting proxy. Inserts take a DataTable, while updates and deletes take a DataSet.
 * Deletions can go by a whole DataSet, by a single key value, or by inhosid together with an int
 * mark through deletemost.
 */
using System;
using BusinessRules.His.Doctor;
using System.Data;

namespace BusinessFacade.His.Doctor
{
    public class TempDocAdviceConPrtFacade : MarshalByRefObject
    {
        public TempDocAdviceConPrtFacade()
        { }

        /// <summary>
        /// Callers must pass a DataTable here, not the DataSet that updateEntity and deleteEntity
        /// take.
        /// </summary>
        public void insertEntity(DataTable table)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                // The table goes to the rule object unchanged; an empty table is not filtered out
                // at this layer.
                objRule.insertEntity(table);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                objRule.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                objRule.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                return objRule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                return objRule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// CURRENTINHOSMARK is a string here, while deletemost takes its mark as an int, so a
        /// caller using both converts between them, e.g. 3 becomes "3".
        /// </summary>
        public DataSet FindAll(string inhosid, string CURRENTINHOSMARK)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                return objRule.FindAll(inhosid, CURRENTINHOSMARK);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                // Deletes by a single key value without building a DataSet first, unlike
                // deleteEntity.
                objRule.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public void deletemost(string inhosid, int currentInHosMark)
        {
            try
            {
                TempDocAdviceConPrtRule objRule = new TempDocAdviceConPrtRule();
                // Both arguments go straight to the rule object; which rows are removed is decided
                // there, not here.
                objRule.deletemost(inhosid, currentInHosMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

    }
}
