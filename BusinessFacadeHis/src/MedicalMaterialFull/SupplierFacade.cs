/*
 * Passes supplier create, read, update, delete and save requests from callers to a SupplierRules
 * object and hands back whatever that object returns. Every method builds its own rules instance,
 * so calls share no state, and any order of calls works. Most methods come in pairs: one without
 * and one with a nullable otherConnectionStringIndex, which is forwarded unchanged. Any exception
 * from the rules layer is rethrown as a LogonException that copies the original message and keeps
 * the original as its inner exception. No argument is checked or changed on the way through.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using EntityData.His.MedicalMaterialFull;

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// Adds no fields, so one instance can serve many calls; the only thing each method keeps is
    /// the local rules object it creates and drops when it returns.
    /// </summary>
    public  class SupplierFacade:SystemFramework.NewCommon.BusinessFacadeBase
    {
      #region        
        /// <summary>
        /// Returns the int that the rules Insert yields for one supplier record; this layer neither
        /// reads nor adjusts that number. A null entity is not rejected here and reaches the rules
        /// layer as it is.
        /// </summary>
        public int Insert(SupplierData entity)
        {
	    try
	    {
	        // A new rules object is created on every call inside the try block, so even a failure
	        // while constructing it ends up wrapped as a LogonException.
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Insert(entity);
	    }
	    catch(Exception ex)
	    {
		// Callers looking for a specific database or validation error must check InnerException,
		// because the thrown type is always LogonException whatever the rules layer raised.
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }        

        /// <summary>
        /// Same as the single-entity Insert, but passes otherConnectionStringIndex through; a null
        /// index is forwarded as null, and its meaning is decided by the rules layer.
        /// </summary>
        public int Insert(SupplierData entity, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Insert(entity,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }    
      #endregion

      #region Insert List
        /// <summary>
        /// Inserts a whole EntityList in one call to the rules layer and returns nothing. If the
        /// call fails partway, the caller only sees the wrapped exception, and this layer reports
        /// no per-item result.
        /// </summary>
        public void Insert( SystemFramework.NewCommon.EntityList<SupplierData> list)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Insert(list);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
        /// <summary>
        /// List insert with the connection index passed through unchanged, so batch writes can
        /// target the same store as the other indexed overloads.
        /// </summary>
        public void Insert( SystemFramework.NewCommon.EntityList<SupplierData> list,int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Insert(list,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
      #endregion	
        
      #region
        /// <summary>
        /// Returns the int from the rules Update for one entity; how the entity is matched to a
        /// stored row is left entirely to the rules layer.
        /// </summary>
        public int Update(SupplierData entity)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Update(entity);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }        

        /// <summary>
        /// Indexed form of the single-entity Update; the index is handed over exactly as received,
        /// including null.
        /// </summary>
        public int Update(SupplierData entity, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Update(entity,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }       
      #endregion


      #region Update List
        /// <summary>
        /// Updates every entity in the list through one rules call and, like the other list
        /// methods, returns void rather than a count.
        /// </summary>
        public void Update( SystemFramework.NewCommon.EntityList<SupplierData> list)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Update(list);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
        public void Update( SystemFramework.NewCommon.EntityList<SupplierData> list,int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Update(list,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
      #endregion	
       
      #region Delete	
        /// <summary>
        /// Deletes by the supplierno key string and returns the rules layer's int unchanged. Null
        /// or empty keys are not filtered out before the call.
        /// </summary>
        public int Delete( string supplierno)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Delete(supplierno);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Key-based delete with a connection index, forwarded as given.
        /// </summary>
        public int Delete( string supplierno,int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Delete(supplierno,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Deletes by passing the whole entity instead of the key string; which of its values
        /// identify the row is decided by the rules layer.
        /// </summary>
        public int Delete(SupplierData entity)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Delete(entity);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        public int Delete(SupplierData entity,int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Delete(entity,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
      #endregion
      
      #region Delete List
        /// <summary>
        /// Deletes each entity in the list through one rules call and returns nothing, so callers
        /// cannot tell from here how many rows went.
        /// </summary>
        public void Delete( SystemFramework.NewCommon.EntityList<SupplierData> list)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Delete(list);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        public void Delete( SystemFramework.NewCommon.EntityList<SupplierData> list,int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Delete(list,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
      #endregion

        
      #region        
        /// <summary>
        /// Save takes one entity and returns void. Whether it inserts or updates is decided in the
        /// rules layer, not here.
        /// </summary>
        public void Save(SupplierData entity)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Save(entity);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }        

        public void Save(SupplierData entity, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Save(entity,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }    
      #endregion

      #region Save List
        /// <summary>
        /// List form of Save; the whole list goes to the rules layer in a single call.
        /// </summary>
        public void Save( SystemFramework.NewCommon.EntityList<SupplierData> list)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Save(list);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
        public void Save( SystemFramework.NewCommon.EntityList<SupplierData> list,int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        Supplier.Save(list,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
      #endregion	  
        #region GetAll
        
        /// <summary>
        /// Returns the full EntityList from the rules layer. The returned list is handed back as
        /// is, with no filtering or copying in this class.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> GetAll()
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetAll();
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Same as GetAll but with the connection index passed through.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> GetAll(int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetAll(otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Passes isOrderBy and context straight through, so how context is used to sort when
        /// isOrderBy is true is defined only in the rules layer.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> GetAll(bool isOrderBy,string context)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetAll(isOrderBy,context);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Ordered GetAll that also takes a connection index.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetAll(isOrderBy,context,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Takes orderBy and sqlText as raw strings and forwards them untouched; any quoting or
        /// escaping has to happen before this call.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> GetAll(string orderBy, string sqlText)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetAll(orderBy,sqlText);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Indexed form of the orderBy and sqlText GetAll.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetAll(orderBy,sqlText,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
        #endregion

        #region Get
        /// <summary>
        /// Filters with the whereClause string exactly as the caller wrote it; this layer adds no
        /// parameters and does no escaping.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> Get(string whereClause)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Get(whereClause);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Filtered Get with the connection index forwarded.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> Get(string whereClause, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Get(whereClause,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Combines the filter with the isOrderBy and context pair used by GetAll, passing all
        /// three in their original order.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> Get(string whereClause,bool isOrderBy,string context)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Get(whereClause, isOrderBy,context);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Filter, ordering flag, context and connection index, all passed through in order.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> Get(string whereClause,bool isOrderBy,string context, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Get(whereClause, isOrderBy,context,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Filter plus raw orderBy and sqlText strings, forwarded unchanged in that order.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> Get(string whereClause,string orderBy, string sqlText)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Get(whereClause, orderBy ,sqlText);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Widest Get overload: filter, raw ordering, sqlText and connection index.
        /// </summary>
        public  SystemFramework.NewCommon.EntityList<SupplierData> Get(string whereClause,string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.Get(whereClause, orderBy , sqlText,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }
        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// Returns a single SupplierData for the key; whether an unknown key yields null or an
        /// error is up to the rules layer.
        /// </summary>
        public  EntityData.His.MedicalMaterialFull.SupplierData GetByPrimaryKey(string supplierno)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetByPrimaryKey(supplierno);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Key lookup with the connection index forwarded.
        /// </summary>
        public  EntityData.His.MedicalMaterialFull.SupplierData GetByPrimaryKey(string supplierno, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetByPrimaryKey(supplierno,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Key lookup that also forwards a caller-supplied sqlText string, untouched.
        /// </summary>
        public  EntityData.His.MedicalMaterialFull.SupplierData GetByPrimaryKey(string supplierno, string sqlText)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetByPrimaryKey(supplierno,sqlText);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

        /// <summary>
        /// Key lookup with sqlText and connection index.
        /// </summary>
        public  EntityData.His.MedicalMaterialFull.SupplierData GetByPrimaryKey(string supplierno, string sqlText, int? otherConnectionStringIndex)
        {
	    try
	    {
	        IBusinessRules.His.MedicalMaterialFull.ISupplierRules Supplier = new BusinessRules.His.MedicalMaterialFull.SupplierRules();

 	        return Supplier.GetByPrimaryKey(supplierno,sqlText,otherConnectionStringIndex);
	    }
	    catch(Exception ex)
	    {
		throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
	    }
        }

      #endregion

        /// <summary>
        /// Unlike the methods above, returns an untyped DataSet rather than an EntityList, and
        /// calls the rules object through the concrete SupplierRules type instead of the interface.
        /// </summary>
        public DataSet FindAll()
        {
            // The rules object is built before the try block here, so an exception thrown while
            // constructing it escapes unwrapped rather than as LogonException.
            BusinessRules.His.MedicalMaterialFull.SupplierRules oRule = new BusinessRules.His.MedicalMaterialFull.SupplierRules();
            try
            {
                return oRule.FindAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Passes permitEndDate to the rules layer and returns its DataSet; how the date is
        /// compared to stored permit end dates is decided in the rules layer.
        /// </summary>
        public DataSet GetByPermitEndDate(DateTime permitEndDate)
        {
            // As in FindAll, construction sits outside the try, so only failures inside
            // GetByPermitEndDate itself are wrapped.
            BusinessRules.His.MedicalMaterialFull.SupplierRules oRule = new BusinessRules.His.MedicalMaterialFull.SupplierRules();
            try
            {
                return oRule.GetByPermitEndDate(permitEndDate);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
