using System;
using System.Data;
using IBusinessRules.His.Medicare;
using BusinessRules.His.Medicare;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// This is a thin pass-through over YBMTApplyChangeRules. Every public member builds a new
    /// rules object per call and forwards its arguments unchanged, so the facade keeps no state
    /// between calls. Every member uses the same try and wrap shape, and a new member should follow
    /// it so callers see a single exception type.
    /// </summary>
    public class YBMTApplyChangeFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>Insert the data object to the data source</summary>
        /// <param name="entity">EntityData.His.Medicare.YBMTApplyChangeData to insert</param>
        /// <returns>number of records inserted.</returns> 
        public int Insert(YBMTApplyChangeData entity)
        {
            // The rules object is created inside the try. That way an exception from its
            // constructor is wrapped exactly like one from the call itself. Moving the
            // construction above the try would let constructor errors escape unwrapped.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every failure leaves this facade as a LogonException, whatever its real type. It
                // keeps the same Message and carries the caught exception as InnerException. A
                // caller that must tell a database error from any other kind has to inspect
                // InnerException, because a catch on the original type never matches here.
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Insert the data object to the data source</summary>
        /// <param name="entity">EntityData.His.Medicare.YBMTApplyChangeData to insert</param>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <returns>number of records inserted.</returns> 
        public int Insert(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                // otherConnectionStringIndex is passed on as received, including null. Which
                // connection a given index or null selects is settled entirely below this class.
                return YBMTApplyChange.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Insert the entity list to the data source</summary>
        public void Insert(EntityList<YBMTApplyChangeData> list)
        {
            // This returns nothing, so a caller learns of a failed list insert only through the
            // wrapped exception. No transaction is opened here. Whether rows written before a
            // failure remain depends on the rules layer.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Insert the entity list to the data source</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public void Insert(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
        #endregion 
     
        #region Update

        /// <summary>Update the data object in the data source</summary>
        /// <param name="entity">EntityData.His.Medicare.YBMTApplyChangeData to update</param>
        /// <returns>number of records updated.</returns> 
        public int Update(YBMTApplyChangeData entity)
        {
            // The count comes straight from the rules layer. Zero rows updated is not treated as
            // an error here, so a caller that expects the row to exist must test for zero itself.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Update the data object in the data source</summary>
        /// <param name="entity">EntityData.His.Medicare.YBMTApplyChangeData to update</param>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <returns>number of records updated.</returns> 
        public int Update(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Update the entity list to the data source</summary>
        public void Update(EntityList<YBMTApplyChangeData> list)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Update the entity list to the data source</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public void Update(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
        #endregion 
     
        #region Delete

        /// <summary>Delete the entity from the data source</summary>
        public int Delete(string ybmtapplychangeno)
        {
            // A bare Delete(null) does not compile, because null fits the string, entity and list
            // overloads equally. The key is forwarded as given. This method raises nothing when
            // zero rows are removed, so a caller that needs the row to have existed must check the
            // returned count.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Delete(ybmtapplychangeno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Delete the entity from the data source</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public int Delete(string ybmtapplychangeno, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Delete(ybmtapplychangeno,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
        /// <summary>Delete the entity from the data source</summary>
        public int Delete(YBMTApplyChangeData entity)
        {
            // This deletes by entity rather than by key. There is no null check here, so a null
            // entity reaches the rules layer, and any resulting failure comes back wrapped as
            // LogonException.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Delete the entity from the data source</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public int Delete(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Delete the entity list from the data source</summary>
        public void Delete(EntityList<YBMTApplyChangeData> list)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Delete the entity list from the data source</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public void Delete(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
        #endregion 
     
        #region Save
     
        /// <summary>Save the data object to the data source</summary>
        /// <param name="entity">EntityData.His.Medicare.YBMTApplyChangeData to save</param>
        public void Save(YBMTApplyChangeData entity)
        {
            // Save returns no count. Unlike Insert and Update, the caller cannot tell from the
            // result how many rows changed.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Save the data object to the data source</summary>
        /// <param name="entity">EntityData.His.Medicare.YBMTApplyChangeData to save</param>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public void Save(YBMTApplyChangeData entity, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Save the entity list to the data source</summary>
        public void Save(EntityList<YBMTApplyChangeData> list)
        {
            // This is the list form of Save. As with the other list members, a failure part-way is
            // reported only by the exception, and nothing here undoes earlier items.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Save the entity list to the data source</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        public void Save(EntityList<YBMTApplyChangeData> list, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                YBMTApplyChange.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion 
     
        #region Get By TABLES 

        /// <summary>Retrieves all the data</summary>
        /// <description>Be used by UITypeEditor</description>
        public EntityList<YBMTApplyChangeData> GetAll()
        {
            // This loads every row with no filter and returns the list exactly as the rules layer
            // built it. For large tables a Get overload with a where clause keeps the result
            // smaller.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <description>Be used by UITypeEditor</description>
        public EntityList<YBMTApplyChangeData> GetAll(int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves All the data with the orderby or decsorderby</summary>
        /// <param name="isOrderBy">true - use order by . false - use desc order by</param>
        /// <param name="context">seperate with ,  use as order by tex..append " " in order to use DESC</param>
        public EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy and context are forwarded unchanged. The column list in context is not
            // validated here, so a bad column name fails at query time and arrives wrapped.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves All the data with the orderby or decsorderby</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <param name="isOrderBy">true - use order by . false - use desc order by</param>
        /// <param name="context">seperate with ,  use as order by tex..append " " in order to use DESC</param>
        public EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="orderBy">OrderBy string e.g Id,Name. If you want to use DESC, Please append " DESC". e.g Id DESC</param>
        /// <param name="sqlText">return records conform to the SQl</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> GetAll(string orderBy,string sqlText)
        {
            // orderBy and sqlText are passed on as text without change or check. What sqlText must
            // contain is defined by the rules layer.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetAll(orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <param name="orderBy">OrderBy string e.g Id,Name. If you want to use DESC, Please append " DESC". e.g Id DESC</param>
        /// <param name="sqlText">return records conform to the SQl</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> GetAll(string orderBy,string sqlText, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetAll(orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="whereClause">where clause to filter the entitys. Format SQL where text directly</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> Get(string whereClause)
        {
            // whereClause is forwarded unchanged as SQL text. This facade neither escapes nor
            // inspects it, so quoting any values placed inside it is the caller's job.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <param name="whereClause">where clause to filter the entitys. Format SQL where text directly</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Get(whereClause,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="whereClause">where clause to filter the entitys. Format SQL where text directly</param>
        /// <param name="isOrderBy">true - use order by . false - use desc order by</param>
        /// <param name="context">seperate with ,  use as order by tex..append " " in order to use DESC</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // This combines a filter with ordering. whereClause and context follow the same
            // forwarding rules as in the single-clause Get and the ordered GetAll.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Get(whereClause,isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <param name="whereClause">where clause to filter the entitys. Format SQL where text directly</param>
        /// <param name="isOrderBy">true - use order by . false - use desc order by</param>
        /// <param name="context">seperate with ,  use as order by tex..append " " in order to use DESC</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="orderBy">OrderBy string e.g Id,Name. If you want to use DESC, Please append " DESC". e.g Id DESC</param>
        /// <param name="sqlText">return records conform to the SQl</param>
        /// <param name="whereClause">where clause to filter the entitys. Format SQL where text directly</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Three strings are matched by position as whereClause, orderBy, then sqlText.
            // Swapping any two still compiles, since all are strings, but it silently changes the
            // query.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Get(whereClause,orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Retrieves all the data from DB</summary>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <param name="whereClause">where clause to filter the entitys. Format SQL where text directly</param>
        /// <param name="orderBy">OrderBy string e.g Id,Name. If you want to use DESC, Please append " DESC". e.g Id DESC</param>
        /// <param name="sqlText">return records conform to the SQl</param>
        /// <returns></returns>
        public EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Get the data object from the data source</summary>
        /// <param name="ybmtapplychangeno">Primary Key</param>
        /// <returns>EntityData.His.Medicare.YBMTApplyChangeData</returns>
        public YBMTApplyChangeData GetByPrimaryKey(string ybmtapplychangeno)
        {
            // The key is passed as given. No handling for a missing row is added here, so the
            // result for an unknown key is whatever the rules layer returns.
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetByPrimaryKey(ybmtapplychangeno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Get the data object from the data source</summary>
        /// <param name="ybmtapplychangeno">Primary Key</param>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <returns>EntityData.His.Medicare.YBMTApplyChangeData</returns>
        public YBMTApplyChangeData GetByPrimaryKey(string ybmtapplychangeno, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetByPrimaryKey(ybmtapplychangeno,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Get the data object from the data source</summary>
        /// <param name="ybmtapplychangeno">Primary Key</param>
        /// <param name="sqlText">specity your SQL text</param>
        /// <returns>EntityData.His.Medicare.YBMTApplyChangeData</returns>
        public YBMTApplyChangeData GetByPrimaryKey(string ybmtapplychangeno, string sqlText)
        {
            // A literal null as the second argument is ambiguous, because it matches both the
            // string and the int? overload, and the call fails to compile. Cast it, as
            // (string)null or (int?)null, to pick one. Note also that the second string here is
            // sqlText, not an order-by as in GetAll(string, string).
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetByPrimaryKey(ybmtapplychangeno,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
     
                
        /// <summary>Get the data object from the data source</summary>
        /// <param name="ybmtapplychangeno">Primary Key</param>
        /// <param name="otherConnectionStringIndex">Other connectionstring index</param>
        /// <param name="sqlText">specity your SQL text</param>
        /// <returns>EntityData.His.Medicare.YBMTApplyChangeData</returns>
        public YBMTApplyChangeData GetByPrimaryKey(string ybmtapplychangeno, string sqlText, int? otherConnectionStringIndex)
        {
            try 
            {
                IYBMTApplyChangeRules YBMTApplyChange = new YBMTApplyChangeRules();
                return YBMTApplyChange.GetByPrimaryKey(ybmtapplychangeno,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion 


        #region 自定义方法
        /// <summary>
        /// 得到登记单信息
        /// </summary>
        /// <param name="Applyno"></param>
        /// <returns></returns>
        public DataSet getApplyChageMain(string Applyno,DateTime StartDate,DateTime EndDate)
        {
            // Applyno, StartDate and EndDate are forwarded exactly as received. Nothing here
            // checks that Applyno is non-null or that StartDate is not after EndDate. Any such
            // rule has to be enforced by the caller or the rules layer.
            try
            {
                // This is the only member that holds the concrete YBMTApplyChangeRules instead of
                // IYBMTApplyChangeRules. Switching it to the interface compiles only if that
                // interface also declares getApplyChageMain.
                YBMTApplyChangeRules rules = new YBMTApplyChangeRules();
                return rules.getApplyChageMain(Applyno, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                // This uses the same wrapping as the generated members, so the DataSet query's
                // errors also reach callers only as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        
    }
}
