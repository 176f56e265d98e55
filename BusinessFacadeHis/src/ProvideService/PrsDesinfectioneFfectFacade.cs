/*
 * Gives remote callers access to PrsDesinfectioneFfect records. It can list them all, find them by
 * a single key or by a list of keys, insert, update, and delete them either from a DataSet or by
 * key. Every method builds a new PrsDesinfectioneFfectRules, passes on its argument and returns
 * that call's result if it has one, keeping no state of its own. Any exception from construction
 * or from the call is rethrown as a LogonException that holds the original as its inner exception.
 */
using System; 
using System.Data; 
using BusinessRules.His.ProvideService; 
using System.Collections; 



namespace BusinessFacade.His.ProvideService
{
    public class PrsDesinfectioneFfectFacade: MarshalByRefObject
    {

        #region FindAllPrsDesinfectioneFfect
        public DataSet FindAllPrsDesinfectioneFfect()
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                return rules.FindAllPrsDesinfectioneFfect();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region FindByPrimaryKey

        /// <summary>
        /// An ArrayList argument goes to the ArrayList form below, and so does a bare null, since
        /// ArrayList is the more specific type. Every other key type binds here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion


        #region DeleteByPrimaryKey

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region DeleteByPrimaryKey
        /// <summary>
        /// This is the second delete route. deleteEntity hands over a whole DataSet, while this
        /// method passes only the key object, and neither returns a result.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                rules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region insertEntity
        public void insertEntity(DataSet entityData)
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region UpdateEntity

        /// <summary>
        /// The DataSet is passed on as received; the facade does not check that it holds rows or
        /// changes before calling updateEntity on the rules.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                PrsDesinfectioneFfectRules rules = new PrsDesinfectioneFfectRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
