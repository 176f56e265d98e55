/*
 * Gives remote callers access to packed service detail data. insertEntity, FindByPrimaryKey, the
 * three lookups and GetPackedDetailID each create a new ProvideServicePackedDetailRules, pass on
 * their argument if they have one and return the rules result. Nothing is stored on the facade, so
 * calls are independent of one another. Exceptions raised inside those methods reach the caller as
 * a LogonException that wraps the original.
 */
using System;
using System.Data;
using BusinessRules.His.ProvideService;

namespace BusinessFacade.His.ProvideService
{
    public class ProvideServicePackedDetailFacade : MarshalByRefObject
    {
        #region insertEntity
        /// <summary>
        /// No result is returned, so the caller learns of success only from the absence of a
        /// LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ProvideServicePackedDetailRules rules = new ProvideServicePackedDetailRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region UpdateEntity

        public void updateEntity(DataSet entityData)
        {
           
        }
        #endregion

        #region deleteEntity

        public void deleteEntity(DataSet entityData)
        {
           
        }
        #endregion


        #region FindByPrimaryKey
 
        /// <summary>
        /// The key is typed as object, so any value compiles. The type it really needs is whatever
        /// the rules layer's FindByPrimaryKey accepts.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ProvideServicePackedDetailRules rules = new ProvideServicePackedDetailRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region FindAllInfo
        public DataSet FindAllInfo()
        {
            try
            {
                ProvideServicePackedDetailRules rules = new ProvideServicePackedDetailRules();
                return rules.FindAllInfo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region FindMaterialInfo
        public DataSet FindMaterialInfo()
        {
            try
            {
                ProvideServicePackedDetailRules rules = new ProvideServicePackedDetailRules();
                return rules.FindMaterialInfo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// QueryMaterialInfo and FindMaterialInfo both take no arguments but call different rules
        /// methods. The facade handles them the same way, so any difference in the returned DataSet
        /// comes from the rules layer.
        /// </summary>
        public DataSet QueryMaterialInfo()
        {
            try
            {
                ProvideServicePackedDetailRules rules = new ProvideServicePackedDetailRules();
                return rules.QueryMaterialInfo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #region GetPackedDetailID

        public int GetPackedDetailID(int PackageID)
        {
            try
            {
                // Builds the rules object inline and returns its integer at once. PackageID is
                // passed on as given, with no range check here.
                return new ProvideServicePackedDetailRules().GetPackedDetailID(PackageID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
