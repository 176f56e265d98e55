/*
 * Exposes create, update, delete, save and query operations on CLINICReseverRecipeData records,
 * one entity or an EntityList at a time, by handing every call to a CLINICReseverRecipeRules
 * object. Each public method follows one pattern: build a new rules object inside a try block,
 * forward the arguments unchanged, return whatever the rules object returns, and rethrow any
 * exception as a LogonException. The class holds no fields, so calls share no state and need no
 * particular order. Deriving from MarshalByRefObject lets an instance be used across application
 * domain boundaries through a proxy rather than being copied.
 */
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
            // The try block also covers construction of the rules object, so a failure while
            // creating it is wrapped the same way as a failure inside the delegated call.
            try
            {
                // A new rules object is created on every call and dropped afterwards, so nothing
                // is cached or reused between calls on the same facade instance.
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The Int32 result comes straight from the rules layer. The facade neither checks
                // nor changes it, so its meaning is whatever the rules layer defines.
                return rules.Insert(entity);
            }
            catch (System.Exception exp)
            {
                // Every exception type is turned into a LogonException with the same message and
                // the original as its inner exception. Callers can therefore catch only
                // LogonException here and must read InnerException to learn the real type and
                // stack trace.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Inserts the entity data
        /// </summary>
        public Int32 Insert(CLINICReseverRecipeData entity, Int32? otherConnectionStringIndex)
        {
            // The overloads taking otherConnectionStringIndex differ from their partners only by
            // passing that nullable index on. The facade does not test it for null or range.
            try
            {
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The index, including a null value, reaches the rules layer exactly as the caller
                // supplied it. Which connection it selects is decided there.
                return rules.Insert(entity, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The whole list goes to the rules layer in one call. This overload returns
                // nothing, so the caller gets no count and learns of failure only through a
                // LogonException.
                rules.Insert(list);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This matches the list insert above, with the connection index forwarded as well.
                rules.Insert(list, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The update result is relayed unchanged, just as it is for insert.
                return rules.Update(entity);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the same single-entity update as above, with the connection index passed
                // along untouched.
                return rules.Update(entity, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The list update has no return value. A partly processed list is not reported
                // here beyond any exception that comes up.
                rules.Update(list);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the list update with the connection index forwarded, and it follows the
                // same try, delegate and wrap pattern.
                rules.Update(list, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // Both key parts are plain strings, so the compiler cannot catch swapped
                // arguments. The call must keep clinicrecipeid first and reserveid second,
                // matching the parameter order.
                return rules.Delete(clinicrecipeid,reserveid);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the two-part key delete plus the connection index. Calling Delete(null,
                // null) does not compile, because it matches this overload's two-string form, the
                // entity overload and the list overload equally.
                return rules.Delete(clinicrecipeid,reserveid, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This deletes by entity rather than by key strings. Which fields of the entity
                // identify the row is left to the rules layer.
                return rules.Delete(entity);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The entity and the connection index are forwarded as given.
                return rules.Delete(entity, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The fully qualified SystemFramework.NewCommon.EntityList is the same type that
                // the using directive imports, so this overload takes the same list type as Insert
                // and Update.
                rules.Delete(list);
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
                // Unlike the other deletes, MyDelete takes only reserveid and calls a separately
                // named rules method. Its single argument cannot be confused with the two-part key
                // overloads.
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                Int32 intRes = rules.MyDelete(reserveid);
                // The local variable only holds the rules result before returning it, so the
                // behaviour is the same as returning the call directly.
                return intRes;
            }
            catch (System.Exception exp)
            {
                // Exceptions from MyDelete are wrapped in the same way as in every other member.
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the list delete with the connection index. It still returns nothing even
                // though the single-entity deletes return an Int32.
                rules.Delete(list, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // Save has no return value for either the entity or the list form. Whether it
                // inserts or updates is decided entirely in the rules layer.
                rules.Save(entity);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The entity save forwards the connection index with no checks at this level.
                rules.Save(entity, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The whole list is handed over in one call, as with the list insert and update.
                rules.Save(list);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This list save also takes the connection index. It is the last of the write
                // operations before the query methods begin.
                rules.Save(list, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The EntityList built by the rules layer is returned as is. The facade does not
                // copy, filter or sort it.
                return rules.GetAll();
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the unfiltered query against the connection chosen by the index.
                return rules.GetAll(otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The isOrderBy flag and the context string are forwarded as a pair. How context
                // is read when the flag is false is left to the rules layer.
                return rules.GetAll(isOrderBy, context);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The ordering flag, the context and the connection index all pass through
                // unchanged.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The orderBy and sqlText strings are passed through word for word. This overload
                // and GetAll(Boolean, String) are told apart by the first argument's type, since
                // Boolean cannot be null.
                return rules.GetAll(orderBy, sqlText);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the string-based ordering query plus the connection index.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The whereClause text reaches the rules layer unchanged, because the facade
                // builds and checks no part of the query.
                return rules.Get(whereClause);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the filtered query on another connection, forwarded with both arguments.
                return rules.Get(whereClause, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The filter, the ordering flag and the context are forwarded together in the
                // order declared.
                return rules.Get(whereClause, isOrderBy, context);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the four-argument filtered query, and it follows the same wrapping rule
                // as the rest.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Runs a filtered query with string ordering and custom SQL text. Like every other member,
        /// it creates a fresh rules object and wraps any failure in a LogonException.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Has the same behaviour as the three-string Get above, with the nullable connection index
        /// passed to the rules layer.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The single record returned by the rules layer is passed back unchanged. The
                // facade adds no not-found check of its own.
                return rules.GetByPrimaryKey(clinicrecipeid,reserveid);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // This is the key lookup on the connection chosen by the index.
                return rules.GetByPrimaryKey(clinicrecipeid,reserveid, otherConnectionStringIndex);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // Both this overload and the connection-index overload take a third argument that
                // can be null. So GetByPrimaryKey(a, b, null) does not compile, and a caller must
                // write (String)null or (Int32?)null to pick one.
                return rules.GetByPrimaryKey(clinicrecipeid,reserveid, sqlText);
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
                ICLINICReseverRecipeRules rules = new CLINICReseverRecipeRules();
                // The sqlText and the connection index are forwarded together with both key parts,
                // in the declared order.
                return rules.GetByPrimaryKey(clinicrecipeid,reserveid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception exp)
            {
                // This is the final wrap, the same as every other member: the message is copied
                // and the original exception is kept as the inner exception.
                throw new LogonException(exp.Message, exp);
            }
        }

    }
}
