using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.ExceptionManagement;
using BusinessRules.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// Thin facade over TenderInformationRules for the Gys_TenderInformation records. Each method
    /// builds a new rules object per call and keeps no state between calls, so instances can be
    /// shared or discarded freely. Every method except GetBySupplyStopDate wraps the whole call in
    /// try/catch and rethrows any exception as LogonException.
    /// </summary>
    public class TenderInformationFacade : BusinessFacadeBase
    {
        #region Insert
        /// <summary>
        /// Insert a record.
        /// </summary>
        /// <param name="entity">The entity you want to insert.</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Insert(TenderInformationData entity)
        {
            try
            {
                // A new rules instance is created inside the try, so an exception from its
                // constructor is wrapped as LogonException the same way as one from the call
                // itself.
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Returns the affected-row count reported by the rules layer. This layer does not
                // check that it equals one.
                return tenderinformationRules.Insert(entity);
            }
            catch (Exception exc)
            {
                // Any failure, whether a SqlException, an argument error or a LogonException
                // already thrown below, leaves here as a new LogonException with the same message.
                // The original exception is kept as InnerException, so a caller that needs the
                // specific error type has to inspect InnerException rather than catch that type
                // directly.
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Insert a record.
        /// </summary>
        /// <param name="entity">The entity you want to insert.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Insert(TenderInformationData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // otherConnectionStringIndex is forwarded unchanged, including null. Every
                // overload pair in this class follows the same rule: the overload without the
                // index never supplies one itself and calls the rules overload that has no index
                // parameter.
                return tenderinformationRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Insert a list of record
        /// </summary>
        /// <param name="list">A List of data you want to insert.</param>
        public void Insert(EntityList<TenderInformationData> list)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // The list overloads return nothing, so a caller cannot learn from here how many
                // rows were written. Whether the list is written atomically or row by row is
                // decided by the rules layer.
                tenderinformationRules.Insert(list);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Insert a list of record
        /// </summary>
        /// <param name="list">A List of data you want to insert.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        public void Insert(EntityList<TenderInformationData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                tenderinformationRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// Update a record.
        /// </summary>
        /// <param name="entity">The entity you want to update.</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Update(TenderInformationData entity)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Returns the affected-row count from the rules layer. Zero is passed back as a
                // normal result rather than raised as an error.
                return tenderinformationRules.Update(entity);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }


        /// <summary>
        /// Update a record.
        /// </summary>
        /// <param name="entity">The entity you want to update.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Update(TenderInformationData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Update a list of record
        /// </summary>
        /// <param name="list">A List of data you want to update.</param>
        public void Update(EntityList<TenderInformationData> list)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                tenderinformationRules.Update(list);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Update a list of record
        /// </summary>
        /// <param name="list">A List of data you want to update.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        public void Update(EntityList<TenderInformationData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                tenderinformationRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete a record by given search conditions.
        /// </summary>
        /// <param name="tenderinfono">Search condition,tenderinfono of Gys_TenderInformation</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Delete(System.String tenderinfono)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Deletes by the tenderinfono key alone. The entity overload below lets the rules
                // layer decide which of the entity's values identify the row.
                return tenderinformationRules.Delete(tenderinfono);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Delete a record by given search conditions.
        /// </summary>
        /// <param name="tenderinfono">Search condition,tenderinfono of Gys_TenderInformation</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Delete(System.String tenderinfono, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.Delete(tenderinfono, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }


        /// <summary>
        /// Delete a record.
        /// </summary>
        /// <param name="entity">The entity you want to delete.</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Delete(TenderInformationData entity)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Returns the affected-row count from the rules layer. Zero is passed back as a
                // normal result rather than raised as an error.
                return tenderinformationRules.Delete(entity);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Delete a record.
        /// </summary>
        /// <param name="entity">The entity you want to delete.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>An Integer value indicating the number of records that are affected.</returns>
        public int Delete(TenderInformationData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Delete a list of record
        /// </summary>
        /// <param name="list">A List of data you want to delete.</param>
        public void Delete(EntityList<TenderInformationData> list)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // The batch delete returns nothing, so a partial or empty delete surfaces only as
                // an exception, if the rules layer raises one.
                tenderinformationRules.Delete(list);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Delete a list of record
        /// </summary>
        /// <param name="list">A List of data you want to delete.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        public void Delete(EntityList<TenderInformationData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                tenderinformationRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion


        #region Save
        /// <summary>
        /// Save a record.
        /// </summary>
        /// <param name="entity">The entity you want to save.</param>
        public void Save(TenderInformationData entity)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Save returns no count. Whether it inserts or updates is left entirely to the
                // rules layer.
                tenderinformationRules.Save(entity);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Save a record.
        /// </summary>
        /// <param name="entity">The entity you want to save.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        public void Save(TenderInformationData entity, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                tenderinformationRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Save a list of record
        /// </summary>
        /// <param name="list">A List of data you want to save.</param>
        public void Save(EntityList<TenderInformationData> list)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // An empty or null list is passed on as is. Any handling of that case happens in
                // the rules layer.
                tenderinformationRules.Save(list);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Save a list of record
        /// </summary>
        /// <param name="list">A List of data you want to save.</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        public void Save(EntityList<TenderInformationData> list, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                tenderinformationRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion


        #region GetAll
        /// <summary>
        /// Get all records of Gys_TenderInformation.
        /// </summary>
        /// <returns>A list that may contain n records.</returns>
        public EntityList<TenderInformationData> GetAll()
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // The list comes straight from the rules layer. No copy is made and no filtering
                // is done here.
                return tenderinformationRules.GetAll();
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get all records of Gys_TenderInformation.
        /// </summary>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>A list that may contain n records.</returns>
        public EntityList<TenderInformationData> GetAll(Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get all records of Gys_TenderInformation.
        /// </summary>
        /// <param name="isOrderBy">whether or not order by</param>
        /// <param name="context">how to order by</param>
        /// <returns>A list that may contain n records.</returns>
        public EntityList<TenderInformationData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // isOrderBy and context are forwarded as given. This layer does not check whether
                // context holds anything when isOrderBy is true.
                return tenderinformationRules.GetAll(isOrderBy, context);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get all records of Gys_TenderInformation.
        /// </summary>
        /// <param name="isOrderBy">whether or not order by</param>
        /// <param name="context">how to order by</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>A list that may contain n records.</returns>
        public EntityList<TenderInformationData> GetAll(bool isOrderBy, string context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// Selected over GetAll(bool, string) when the first argument is a string. Both strings go
        /// to the rules layer untouched.
        /// </summary>
        public EntityList<TenderInformationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.GetAll(orderBy, sqlText);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public EntityList<TenderInformationData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion

        #region Get By Index
        /// <summary>
        /// Get all records match the given where clause.
        /// </summary>
        /// <param name="whereClause">the where clause string</param>
        /// <returns>A list that may contain 0~n records.</returns>
        public EntityList<TenderInformationData> Get(string whereClause)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // whereClause is forwarded verbatim. The facade does not parse, validate or alter
                // it, so its syntax and contents are entirely the caller's responsibility.
                return tenderinformationRules.Get(whereClause);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get all records match the given where clause.
        /// </summary>
        /// <param name="whereClause">the where clause string</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>A list that may contain 0~n records.</returns>
        public EntityList<TenderInformationData> Get(string whereClause, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get all records match the given where clause.
        /// </summary>
        /// <param name="whereClause">the where clause string</param>
        /// <param name="isOrderBy">whether or not order by</param>
        /// <param name="context">how to order by</param>
        /// <returns>A list that may contain 0~n records.</returns>
        public EntityList<TenderInformationData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get all records match the given where clause.
        /// </summary>
        /// <param name="whereClause">the where clause string</param>
        /// <param name="isOrderBy">whether or not order by</param>
        /// <param name="context">how to order by</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>A list that may contain 0~n records.</returns>
        public EntityList<TenderInformationData> Get(string whereClause, bool isOrderBy, string context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Differs from Get(string, bool, string) only by the type of the second argument. A string
        /// picks this orderBy/sqlText form, and a bool picks the isOrderBy/context form.
        /// </summary>
        public EntityList<TenderInformationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // whereClause, orderBy and sqlText are all passed through unchanged, in this
                // order.
                return tenderinformationRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public EntityList<TenderInformationData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Same pass-through as the three-string overload, with the connection string index
                // added last.
                return tenderinformationRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// Get a record by given search conditions.
        /// </summary>
        /// <param name="tenderinfono">Search condition,tenderinfono of Gys_TenderInformation</param>
        /// <returns>The record matching the given key.</returns>
        public TenderInformationData GetByPrimaryKey(System.String tenderinfono)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Whatever the rules layer returns when no row matches the key is handed back as
                // is. There is no null check or not-found exception here.
                return tenderinformationRules.GetByPrimaryKey(tenderinfono);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get a record by given search conditions.
        /// </summary>
        /// <param name="tenderinfono">Search condition,tenderinfono of Gys_TenderInformation</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>The record matching the given key.</returns>
        public TenderInformationData GetByPrimaryKey(System.String tenderinfono, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.GetByPrimaryKey(tenderinfono, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Get a record by given search conditions.
        /// </summary>
        /// <param name="tenderinfono">Search condition,tenderinfono of Gys_TenderInformation</param>
        /// <returns>The record matching the given key.</returns>
        public TenderInformationData GetByPrimaryKey(System.String tenderinfono, string sqlText)
        {
            // This overload and GetByPrimaryKey(string, Int32?) both take a second argument that
            // can be null. A call like GetByPrimaryKey(key, null) therefore does not compile
            // because it is ambiguous, and the caller has to cast the null to string or to Int32?.
            try
            {
                // sqlText is passed through unchanged; this layer does not inspect it or combine
                // it with the key.
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                return tenderinformationRules.GetByPrimaryKey(tenderinfono, sqlText);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// Get a record by given search conditions.
        /// </summary>
        /// <param name="tenderinfono">Search condition,tenderinfono of Gys_TenderInformation</param>
        /// <param name="otherConnectionStringIndex">Connection string index</param>
        /// <returns>The record matching the given key.</returns>
        public TenderInformationData GetByPrimaryKey(System.String tenderinfono, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITenderInformationRules tenderinformationRules = new TenderInformationRules();
                // Same pass-through as GetByPrimaryKey(string, string), with the connection string
                // index forwarded as given.
                return tenderinformationRules.GetByPrimaryKey(tenderinfono, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        #endregion

        /// <summary>
        /// 进出库存：入库计价查询标书信息接口
        /// </summary>
        /// <param name="supplyStopDate">供货截至日期</param>
        public DataSet GetBySupplyStopDate(DateTime supplyStopDate)
        {
            // Unlike the other methods, the rules object is built before the try. An exception
            // thrown while constructing it reaches the caller unwrapped, not as LogonException.
            TenderInformationRules tenderinformationRules = new TenderInformationRules();
            try
            {
                // The variable is typed as the concrete TenderInformationRules rather than
                // ITenderInformationRules, so this call binds to the class. The result is a
                // DataSet, not an EntityList, and it is returned as the rules layer built it.
                return tenderinformationRules.GetBySupplyStopDate(supplyStopDate);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

    }
}
