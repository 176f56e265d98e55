/*
 * Passes create, update, delete, save and query requests for MMUseData records straight through to
 * the MMUseRules business-rules class. Every public method takes the same path: it builds a new
 * MMUseRules typed as IMMUseRules, hands its arguments unchanged to the rules overload with the
 * same name and parameter shape, and returns whatever that call returns. The class holds no
 * fields, so calls share no state and may come in any order. Any exception raised while building
 * the rules object or during the call is caught and rethrown as a Sylatro LogonException made from
 * the original message and exception.
 */
namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// Derives from BusinessFacadeBase, but the methods below call no base member. Each operation
    /// comes in pairs, one without and one with a nullable connection-string index. Both halves of
    /// a pair call separate rules overloads rather than one delegating to the other, so a change to
    /// one half does not reach its partner.
    /// </summary>
    public class MMUseFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region Methods :

        #region Method - Insert(EntityData.His.MedicalMaterialFull.MMUseData entity)
        /// <summary>
        /// Insert MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        /// <returns>int</returns>
        public int Insert(EntityData.His.MedicalMaterialFull.MMUseData entity)
        {
            // The try covers both building the rules object and the call itself, so a failure in
            // either one reaches the catch below.
            try
            {
                // A new rules object is made on every call and dropped afterwards, so nothing from
                // an earlier insert or query is carried over through this facade.
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The int produced by the rules layer is returned untouched; this method gives it
                // no meaning of its own and does not check it.
                return rules.Insert(entity);

            }
            catch (System.Exception ex)
            {
                // Every System.Exception is replaced, whatever its type, by a LogonException built
                // from its message and the exception itself. Callers that catch specific exception
                // types therefore see only LogonException from this facade.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Insert(EntityData.His.MedicalMaterialFull.MMUseData entity)

        #region Method - Insert(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Insert MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        /// <returns>int</returns>
        public int Insert(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                // Built the same way as in the one-argument Insert; the connection-string index
                // plays no part in choosing or building the rules object.
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The nullable index goes straight to the rules overload. A null value stays null,
                // and the facade picks no default index of its own.
                return rules.Insert(entity, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                // Errors tied to the chosen connection are wrapped like any other, so they too
                // surface only as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Insert(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The whole list goes to the rules layer in one call. The facade does not loop
                // over it, so the handling of an empty list, or of a failure part way through, is
                // left to IMMUseRules.Insert.
                rules.Insert(list);

            }
            catch (System.Exception ex)
            {
                // The list overloads return nothing, so a thrown LogonException is the only
                // failure signal a caller gets from them.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)

        #region Method - Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Both arguments are passed in the same order the rules overload declares them:
                // list first, index second.
                rules.Insert(list, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                // The wrapping is the same as in the single-entity overloads, so callers can
                // handle list and entity failures with one catch.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Update(EntityData.His.MedicalMaterialFull.MMUseData entity)
        /// <summary>
        /// Update MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        /// <returns>int</returns>
        public int Update(EntityData.His.MedicalMaterialFull.MMUseData entity)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Like the single-entity Insert, this returns the rules layer's int unchanged.
                // Both methods have the same signature shape, so only the method name decides
                // which rules operation runs.
                return rules.Update(entity);

            }
            catch (System.Exception ex)
            {
                // The message is copied from the caught exception, so the text a caller sees is
                // whatever the rules or data layer produced.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Update(EntityData.His.MedicalMaterialFull.MMUseData entity)

        #region Method - Update(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Update MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        /// <returns>int</returns>
        public int Update(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The index is forwarded next to the entity. Switching between the one- and
                // two-argument Update is the only way this facade offers to target another
                // connection.
                return rules.Update(entity, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                // The original exception is passed into the wrapper, so its details travel with
                // the new LogonException instead of being dropped.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Update(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Returns nothing even though the single-entity Update returns an int; any
                // per-item result the rules layer computes is not surfaced here.
                rules.Update(list);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)

        #region Method - Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Rows in the list and the index are forwarded together in one call; the facade
                // adds no transaction or batching of its own.
                rules.Update(list, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Delete(string useid)
        /// <summary>
        /// Delete MMUseData
        /// </summary>
        /// <param name="useid">string</param>
        /// <returns>int</returns>
        public int Delete(string useid)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The key string is forwarded as received. Null or empty keys are not checked here
                // and reach the rules layer unchanged.
                return rules.Delete(useid);

            }
            catch (System.Exception ex)
            {
                // A missing or bad key that makes the rules layer throw still reaches the caller
                // as LogonException, not as an argument exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Delete(string useid)

        #region Method - Delete(string useid, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Delete MMUseData
        /// </summary>
        /// <param name="useid">string</param>
        /// <returns>int</returns>
        public int Delete(string useid, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Uses the same key handling as the one-argument Delete; only the extra index
                // differs.
                return rules.Delete(useid, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Delete(string useid, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Delete(EntityData.His.MedicalMaterialFull.MMUseData entity)
        /// <summary>
        /// Delete MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        /// <returns>int</returns>
        public int Delete(EntityData.His.MedicalMaterialFull.MMUseData entity)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Deletes by passing the whole entity rather than its key; which of the entity's
                // fields the rules layer reads to find the record is decided there.
                return rules.Delete(entity);

            }
            catch (System.Exception ex)
            {
                // A LogonException here may come from either the constructor or the Delete call;
                // the wrapper does not mark which.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Delete(EntityData.His.MedicalMaterialFull.MMUseData entity)

        #region Method - Delete(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Delete MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        /// <returns>int</returns>
        public int Delete(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Entity and index are handed on together; the returned int comes back unchanged,
                // as in the key-based overload.
                return rules.Delete(entity, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Delete(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Hands the full list to the rules layer; the facade never calls the single-entity
                // Delete for each item itself.
                rules.Delete(list);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)

        #region Method - Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Forwards list and index in one call; nothing is returned, so success is known
                // only by the absence of an exception.
                rules.Delete(list, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Save(EntityData.His.MedicalMaterialFull.MMUseData entity)
        /// <summary>
        /// Save MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        public void Save(EntityData.His.MedicalMaterialFull.MMUseData entity)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Unlike the single-entity Insert and Update, Save returns nothing, so the caller
                // gets no count back. The choice between inserting and updating, if any, is made
                // by the rules layer, not here.
                rules.Save(entity);

            }
            catch (System.Exception ex)
            {
                // As with every method here, the catch sits after both steps, so even a failure to
                // build MMUseRules is reported as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Save(EntityData.His.MedicalMaterialFull.MMUseData entity)

        #region Method - Save(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Save MMUseData
        /// </summary>
        /// <param name="entity">EntityData.His.MedicalMaterialFull.MMUseData</param>
        public void Save(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The entity and nullable index are forwarded exactly as given; no default
                // connection is applied when the index is null.
                rules.Save(entity, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Save(EntityData.His.MedicalMaterialFull.MMUseData entity, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // One call covers the whole list; per-item handling is left to IMMUseRules.Save.
                rules.Save(list);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list)

        #region Method - Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The last write overload, with the same wrap-and-rethrow pattern as the others;
                // the list-and-index pair is passed in declared order.
                rules.Save(list, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list, System.Nullable<int> otherConnectionStringIndex)

        #region Method - GetAll()
        /// <summary>
        /// Get MMUseData By SQL statement
        /// </summary>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll()
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Returns the same EntityList object the rules layer returns, without filtering,
                // sorting or copying it here.
                return rules.GetAll();

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetAll()

        #region Method - GetAll(System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By SQL statement
        /// </summary>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The list comes back as produced for the given index; null and non-null indexes
                // take the same path through this method.
                return rules.GetAll(otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetAll(System.Nullable<int> otherConnectionStringIndex)

        #region Method - GetAll(bool isOrderBy, string context)
        /// <summary>
        /// Get MMUseData By SQL statement
        /// </summary>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Both values are passed in order. How isOrderBy and context shape the query is
                // fixed by the rules overload, not by this facade.
                return rules.GetAll(isOrderBy, context);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetAll(bool isOrderBy, string context)

        #region Method - GetAll(bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By SQL statement
        /// </summary>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Has the same forwarding as the two-argument form, plus the index as the third
                // argument.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetAll(bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)

        #region Method - GetAll(string orderBy, string sqlText)
        /// <summary>
        /// Get MMUseData By SQL statement
        /// </summary>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The overload is picked by parameter types: a bool first argument reaches the
                // isOrderBy form, while a string reaches this one. Changing a call from true to a
                // string therefore runs a different rules method. Both strings are forwarded
                // verbatim.
                return rules.GetAll(orderBy, sqlText);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetAll(string orderBy, string sqlText)

        #region Method - GetAll(string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By SQL statement
        /// </summary>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The order of the arguments matters: orderBy, then sqlText, then the index,
                // matching the rules overload.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetAll(string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Get(string whereClause)
        /// <summary>
        /// Get MMUseData By SQL WHERE CLAUSE
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The where-clause text is passed through verbatim; this method builds no part of
                // the query itself and adds nothing to the string.
                return rules.Get(whereClause);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Get(string whereClause)

        #region Method - Get(string whereClause, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By SQL WHERE CLAUSE
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Get(whereClause, null) is unambiguous here, since this is the only two-argument
                // Get; the null goes on as the index.
                return rules.Get(whereClause, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Get(string whereClause, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Get(string whereClause, bool isOrderBy, string context)
        /// <summary>
        /// Get MMUseData By SQL WHERE CLAUSE
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Like GetAll, the type of the second argument, bool or string, decides between
                // this overload and the orderBy/sqlText one.
                return rules.Get(whereClause, isOrderBy, context);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Get(string whereClause, bool isOrderBy, string context)

        #region Method - Get(string whereClause, bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By SQL WHERE CLAUSE
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // All four arguments are forwarded in declared order, with the index last, as in
                // every index-taking overload here.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Get(string whereClause, bool isOrderBy, string context, System.Nullable<int> otherConnectionStringIndex)

        #region Method - Get(string whereClause, string orderBy, string sqlText)
        /// <summary>
        /// Get MMUseData By SQL WHERE CLAUSE
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // In a call such as Get(w, null, null), the first null cannot be a bool, so the
                // compiler picks this string overload.
                return rules.Get(whereClause, orderBy, sqlText);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Get(string whereClause, string orderBy, string sqlText)

        #region Method - Get(string whereClause, string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By SQL WHERE CLAUSE
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Returns the list the rules layer builds from the where clause, order text, SQL
                // text and index, without changes.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - Get(string whereClause, string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex)

        #region Method - GetByPrimaryKey(string useid)
        /// <summary>
        /// Get MMUseData By useid
        /// </summary>
        /// <param name="useid">string</param>
        /// <returns>EntityData.His.MedicalMaterialFull.MMUseData</returns>
        public EntityData.His.MedicalMaterialFull.MMUseData GetByPrimaryKey(string useid)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // Returns a single MMUseData rather than a list. Whatever the rules layer returns
                // when no row matches comes back here unchanged.
                return rules.GetByPrimaryKey(useid);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetByPrimaryKey(string useid)

        #region Method - GetByPrimaryKey(string useid, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By useid
        /// </summary>
        /// <param name="useid">string</param>
        /// <returns>EntityData.His.MedicalMaterialFull.MMUseData</returns>
        public EntityData.His.MedicalMaterialFull.MMUseData GetByPrimaryKey(string useid, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // A literal null second argument, as in GetByPrimaryKey(id, null), matches both
                // this int? overload and the string sqlText overload. C# reports that call as
                // ambiguous, so callers must cast the null.
                return rules.GetByPrimaryKey(useid, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetByPrimaryKey(string useid, System.Nullable<int> otherConnectionStringIndex)

        #region Method - GetByPrimaryKey(string useid, string sqlText)
        /// <summary>
        /// Get MMUseData By useid
        /// </summary>
        /// <param name="useid">string</param>
        /// <returns>EntityData.His.MedicalMaterialFull.MMUseData</returns>
        public EntityData.His.MedicalMaterialFull.MMUseData GetByPrimaryKey(string useid, string sqlText)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The sqlText is forwarded next to the key untouched; how the two are combined
                // into a lookup is decided in the rules layer.
                return rules.GetByPrimaryKey(useid, sqlText);

            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetByPrimaryKey(string useid, string sqlText)

        #region Method - GetByPrimaryKey(string useid, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        /// <summary>
        /// Get MMUseData By useid
        /// </summary>
        /// <param name="useid">string</param>
        /// <returns>EntityData.His.MedicalMaterialFull.MMUseData</returns>
        public EntityData.His.MedicalMaterialFull.MMUseData GetByPrimaryKey(string useid, string sqlText, System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IMMUseRules rules = new BusinessRules.His.MedicalMaterialFull.MMUseRules();
                // The fullest lookup form: key, SQL text and index all go on in that order.
                return rules.GetByPrimaryKey(useid, sqlText, otherConnectionStringIndex);

            }
            catch (System.Exception ex)
            {
                // This wrapping ends the facade's pattern: every method rethrows failures as
                // LogonException, so callers never receive the raw exception type from here.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Method - GetByPrimaryKey(string useid, string sqlText, System.Nullable<int> otherConnectionStringIndex)

        #endregion Methods :
    }
}
