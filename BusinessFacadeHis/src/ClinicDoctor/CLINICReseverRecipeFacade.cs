using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// Defines the CLINICReseverRecipeFacade class.
    /// </summary>
    public class CLINICReseverRecipeFacade : MarshalByRefObject
    {
        /// <summary>
        /// Inserts the entity data
        /// </summary>
        public Int32 Insert(CLINICReseverRecipeData entity)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Insert(entity);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Inserts the entity data
        /// </summary>
        public Int32 Insert(CLINICReseverRecipeData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Inserts the data list
        /// </summary>
        public void Insert(EntityList<CLINICReseverRecipeData> list)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Insert(list);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Inserts the data list
        /// </summary>
        public void Insert(EntityList<CLINICReseverRecipeData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Updates the entity data
        /// </summary>
        public Int32 Update(CLINICReseverRecipeData entity)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Update(entity);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Updates the entity data
        /// </summary>
        public Int32 Update(CLINICReseverRecipeData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Updates the data list
        /// </summary>
        public void Update(EntityList<CLINICReseverRecipeData> list)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Update(list);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Updates the data list
        /// </summary>
        public void Update(EntityList<CLINICReseverRecipeData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes the entity data
        /// </summary>
        public Int32 Delete(String clinicrecipeid,String reserveid)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Delete(clinicrecipeid,reserveid);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes the entity data
        /// </summary>
        public Int32 Delete(String clinicrecipeid,String reserveid, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Delete(clinicrecipeid,reserveid, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }



        /// <summary>
        /// Deletes the entity data 
        /// </summary>
        public Int32 Delete(CLINICReseverRecipeData entity)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Delete(entity);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes the entity data 
        /// </summary>
        public Int32 Delete(CLINICReseverRecipeData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes the data list
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<CLINICReseverRecipeData> list)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Delete(list);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes the data by the reserve id
        /// </summary>
        public Int32 MyDelete(string reserveid)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                Int32 intRes = objAccess.MyDelete(reserveid);
                return intRes;
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Deletes the data list
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<CLINICReseverRecipeData> list,Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// Saves the entity data
        /// </summary>
        public void Save(CLINICReseverRecipeData entity)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Save(entity);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Saves the entity data
        /// </summary>
        public void Save(CLINICReseverRecipeData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Saves the data list
        /// </summary>
        public void Save(EntityList<CLINICReseverRecipeData> list)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Save(list);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Saves the data list
        /// </summary>
        public void Save(EntityList<CLINICReseverRecipeData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                objAccess.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// Gets the all CLINICReseverRecipeData list
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll()
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetAll();
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Gets the all CLINICReseverRecipeData list
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        ///  Gets the all  CLINICReseverRecipeData list
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetAll(isOrderBy, context);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        ///  Gets the all  CLINICReseverRecipeData list
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(Boolean isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// Gets the all CLINICReseverRecipeData list
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetAll(orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Gets the all CLINICReseverRecipeData list
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        /// Gets the CLINICReseverRecipeData list by the whereClause
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(String whereClause)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Get(whereClause);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        /// Gets the CLINICReseverRecipeData list by the whereClause
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(String whereClause, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        ///  Gets the CLINICReseverRecipeData list by the whereClause
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        ///  Gets the CLINICReseverRecipeData list by the whereClause
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(String whereClause, Boolean isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public EntityList<CLINICReseverRecipeData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public EntityList<CLINICReseverRecipeData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        /// Gets the CLINICReseverRecipeData by the primary key
        /// </summary>
        public CLINICReseverRecipeData GetByPrimaryKey(String clinicrecipeid,String reserveid)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetByPrimaryKey(clinicrecipeid,reserveid);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        /// Gets the CLINICReseverRecipeData by the primary key
        /// </summary>
        public CLINICReseverRecipeData GetByPrimaryKey(String clinicrecipeid,String reserveid, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetByPrimaryKey(clinicrecipeid,reserveid, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary> 
        /// Gets the CLINICReseverRecipeData by the primary key
        /// </summary>
        public CLINICReseverRecipeData GetByPrimaryKey(String clinicrecipeid,String reserveid, String sqlText)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetByPrimaryKey(clinicrecipeid,reserveid, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Gets the CLINICReseverRecipeData by the primary key with sql
        /// </summary>
        public CLINICReseverRecipeData GetByPrimaryKey(String clinicrecipeid,String reserveid, String sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules objAccess = new CLINICReseverRecipeRules();
                return objAccess.GetByPrimaryKey(clinicrecipeid,reserveid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

    }
}
