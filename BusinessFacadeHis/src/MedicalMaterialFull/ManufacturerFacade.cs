/*
 * Exposes manufacturer records through a thin layer in which every public method creates a fresh
 * ManufacturerRules, forwards its arguments unchanged to the method of the same name, and returns
 * that method's result. The class keeps no fields, so calls share no state here and need no
 * particular order; any connection or transaction handling happens inside the rules object. Most
 * operations come in pairs, one plain and one that also takes the nullable connection index, and
 * that index is handed on as given. Any exception raised inside a try block is replaced by a
 * LogonException that carries the original message and the original exception, so callers see one
 * exception type whatever the cause.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using SystemFramework.NewCommon;

using EntityData.His.MedicalMaterialFull; 
using Sylatro.ExceptionManagement;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// Manufacturer業務介面。
    /// </summary>
    public class ManufacturerFacade : BusinessFacadeBase
    {	
        /// <summary>
        /// 實作Base Insert業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <returns>新增筆數。</returns>
        public int Insert(ManufacturerData entity)
        {	
            // Every failure inside this block is caught and rethrown as a LogonException, whether
            // it comes from building the rules object or from the call itself. Every method in
            // this class follows the same shape except FindAll and GetByProductionEndDate, which
            // create the rules object before the try.
            try
            {
                // A new rules object is made for each call and dropped afterward, so nothing one
                // call builds up is seen by the next. It is held through IManufacturerRules, so
                // only members of that interface are reachable on this line.
                IManufacturerRules rules = new ManufacturerRules();
                // The count comes straight from the rules layer. No check here requires it to be
                // one or more, so a zero result reaches the caller as is.
                return rules.Insert(entity);
            }
            catch (Exception ex)
            {
                // The original exception is handed to the new one together with its message. A
                // caller catching a specific type, such as SqlException, will not match here,
                // because only a LogonException leaves this method.
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Insert業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString	</param>
        /// <returns>新增筆數。</returns>
        public int Insert(ManufacturerData entity,int? otherConnectionStringIndex)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // The connection index is forwarded without any range check. A null, or any value
                // not listed in the parameter notes, is left for the rules layer to handle.
                return rules.Insert( entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Batch Insert業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>的EntityList。</param>		
        public void Insert(EntityList<ManufacturerData> list)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // The batch form returns nothing, so a caller that needs row counts must use the
                // single-entity overload for each item. If the rules layer fails part way through
                // the list, the failure reaches the caller here as one LogonException.
                rules.Insert( list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Batch Insert業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>的EntityList。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        public void Insert(EntityList<ManufacturerData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This works like the batch insert above, with the caller's connection choice
                // passed along.
                rules.Insert( list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Update業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <returns>異動筆數。</returns>
        public int Update(ManufacturerData entity)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // The affected-row count is returned untouched. This layer does not treat a zero
                // as an error.
                return rules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Update業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>異動筆數。</returns>
        public int Update(ManufacturerData entity,int? otherConnectionStringIndex)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Entity and connection index pass through together, and the count comes back from
                // the rules layer unchanged.
                return rules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Batch Update業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>的EntityList。</param>			
        public void Update(EntityList<ManufacturerData> list)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // A batch update gives no per-item counts; the only sign of a problem is a
                // LogonException raised from the rules layer.
                rules.Update( list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Batch Update業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>的EntityList。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString	</param>
        public void Update(EntityList<ManufacturerData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the batch update with the connection index passed along as given.
                rules.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Delete業務邏輯。
        /// </summary>
        /// <param name="manufacturerno">傳入Tablie ManufacturerNo。</param>
        /// <returns>刪除筆數。</returns>
        public int Delete(string manufacturerno)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Deletes by the key string alone, without needing a loaded entity. The key is
                // forwarded as given, so an empty or null key reaches the rules layer unchecked.
                return rules.Delete(manufacturerno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Delete業務邏輯。
        /// </summary>
        /// <param name="manufacturerno">傳入Tablie ManufacturerNo。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>刪除筆數。</returns>
        public int Delete(string manufacturerno,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the delete by key with a connection choice added. The returned count
                // lets the caller see whether any row went.
                return rules.Delete(manufacturerno,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Delete業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <returns>刪除筆數。</returns>
        public int Delete(ManufacturerData entity)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Deletes using a whole entity instead of its key. The rules layer decides which
                // of the entity's fields identify the row.
                return rules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }
		
        /// <summary>
        /// 實作Base Delete業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>刪除筆數。</returns>
        public int Delete(ManufacturerData entity,int? otherConnectionStringIndex)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the entity delete with the connection index forwarded.
                return rules.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Delete 的EntityList業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>的EntityList。</param>
        public void Delete(EntityList<ManufacturerData> list)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Deletes a list of entities and reports no count. A failure on any item comes
                // back as one LogonException.
                rules.Delete( list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Delete 的EntityList業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>的EntityList。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        public void Delete(EntityList<ManufacturerData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the list delete with the connection index passed along.
                rules.Delete( list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Save(Delete, Update, Insert) 的EntityList業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        public void Save(ManufacturerData entity)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // The rules layer decides which of delete, update or insert runs for this entity.
                // This method only forwards the call and wraps errors, and returns no count.
                rules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Save(Delete, Update, Insert) 的EntityList業務邏輯。
        /// </summary>
        /// <param name="entity">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        public void Save(ManufacturerData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Same as the single-entity save, with the connection choice forwarded.
                rules.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Save(Delete, Update, Insert) 的EntityList業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        public void Save(EntityList<ManufacturerData> list)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Each entity in the list is saved by the rules layer, and no count is returned.
                rules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 實作Base Save(Delete, Update, Insert) 的EntityList業務邏輯。
        /// </summary>
        /// <param name="list">傳入Entity Value Object<see cref="ManufacturerData"/>。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        public void Save(EntityList<ManufacturerData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the list save with the connection index passed along.
                rules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 取得所有Manufacturer的EntityList。
        /// </summary>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> GetAll()
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Returns the list produced by the rules layer, which may be empty. This method
                // neither filters nor changes it.
                return rules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 取得所有Manufacturer的EntityList。
        /// </summary>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> GetAll(int? otherConnectionStringIndex)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // GetAll(null) resolves to this overload, because no other one-argument GetAll
                // exists.
                return rules.GetAll( otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="isOrderBy">是否傳入Order by array條件。</param>
        /// <param name="context">傳入特殊業務邏輯條件。</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> GetAll(bool isOrderBy,string context)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Overload choice matters here. GetAll(true, x) picks this overload, while two
                // strings pick the orderBy and sqlText form below. A null first argument can only
                // match that string form, because bool is not nullable.
                return rules.GetAll( isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="isOrderBy">是否傳入Order by array條件。</param>
        /// <param name="context">傳入特殊業務邏輯條件。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This adds the connection index to the flag-and-context query.
                return rules.GetAll( isOrderBy,context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="orderBy">SQL Order By 條件。</param>
        /// <param name="sqlText">SQL command Text。</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> GetAll(string orderBy, string sqlText)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // orderBy and sqlText are forwarded unchanged. This layer neither checks nor
                // combines them; how they shape the query is left to the rules layer.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="orderBy">SQL Order By 條件。</param>
        /// <param name="sqlText">SQL command Text。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {	
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the same string-driven query with a connection choice.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的SQL Where條件取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="whereClause">傳入的SQL Where條件。</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> Get(string whereClause)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // The where clause is passed on without inspection. An empty or null value is
                // interpreted by the rules layer, not here.
                return rules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的SQL Where條件取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="whereClause">傳入的SQL Where條件。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> Get(string whereClause,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Get(where, null) resolves to this overload, because no other two-argument Get
                // exists, so a literal null here means no connection index is given.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的SQL Where條件取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="whereClause">傳入的SQL Where條件。</param>
        /// <param name="isOrderBy">是否傳入Order by array條件</param>
        /// <param name="context">傳入特殊業務邏輯條件。</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> Get(string whereClause,bool isOrderBy,string context)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // A bool in the second position selects this overload over the orderBy and sqlText
                // form. Get(where, null, null) can only match that string form.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的SQL Where條件取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="whereClause">傳入的SQL Where條件。</param>
        /// <param name="isOrderBy">是否傳入Order by array條件。</param>
        /// <param name="context">傳入特殊業務邏輯條件。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the flag-and-context filter with the connection index added.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的SQL Where條件取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="whereClause">傳入的SQL Where條件。</param>
        /// <param name="orderBy">SQL Order By條件。</param>
        /// <param name="sqlText">SQL command Text。</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // where, orderBy and sqlText are all forwarded as given, and their combination is
                // the rules layer's concern.
                return rules.Get(whereClause,orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的SQL Where條件取得Manufacturer的EntityList。
        /// </summary>
        /// <param name="whereClause">傳入的SQL Where條件。</param>
        /// <param name="orderBy">SQL Order By條件。</param>
        /// <param name="sqlText">SQL command Text。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object的EntityList<see cref="ManufacturerData"/>。</returns>
        public EntityList<ManufacturerData> Get(string whereClause,string orderBy, string sqlText, int? otherConnectionStringIndex )
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This is the three-string query with the connection index passed along.
                return rules.Get(whereClause,orderBy, sqlText, otherConnectionStringIndex );
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的參數條件取得Manufacturer的Entity Value Object。
        /// </summary>
        /// <param name="manufacturerno">傳入Table的主key欄位ManufacturerNo。</param>
        /// <returns>傳回Entity value Object<see cref="ManufacturerData"/>。</returns>

        public ManufacturerData GetByPrimaryKey(string manufacturerno)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Returns whatever single object the rules layer yields for the key. Whether a
                // missing key gives null or an error is decided there, not here.
                return rules.GetByPrimaryKey( manufacturerno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的參數條件取得Manufacturer的Entity Value Object。
        /// </summary>
        /// <param name="manufacturerno">傳入Table的主key欄位ManufacturerNo。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object<see cref="ManufacturerData"/>。</returns>
        public ManufacturerData GetByPrimaryKey(string manufacturerno,int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // GetByPrimaryKey(key, null) does not compile, because a literal null fits both
                // this int? overload and the string sqlText overload below. Cast the null to int?
                // or to string to choose one.
                return rules.GetByPrimaryKey( manufacturerno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的參數條件取得Manufacturer的Entity Value Object。
        /// </summary>
        /// <param name="manufacturerno">傳入Table的主key欄位ManufacturerNo。</param>
        /// <param name="sqlText">SQL command Text。</param>
        /// <returns>傳回Entity value Object<see cref="ManufacturerData"/>。</returns>
        public ManufacturerData GetByPrimaryKey(string manufacturerno, string sqlText)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // Key and SQL text pass through unchanged to the rules layer.
                return rules.GetByPrimaryKey(manufacturerno, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 依傳入的參數條件取得Manufacturer的Entity Value Object。
        /// </summary>
        /// <param name="manufacturerno">傳入Table的主key欄位ManufacturerNo。</param>
        /// <param name="sqlText">SQL command Text。</param>
        /// <param name="otherConnectionStringIndex">None:Auto, 0:ConnectionString,1:HISConnectionString,2:CommonConnectionString,3:ReportConnectionString</param>
        /// <returns>傳回Entity value Object<see cref="ManufacturerData"/>。</returns>
        public ManufacturerData GetByPrimaryKey(string manufacturerno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IManufacturerRules rules = new ManufacturerRules();
                // This key lookup has all three inputs forwarded, and it has no overload that
                // could make a call ambiguous.
                return rules.GetByPrimaryKey(manufacturerno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }
        /// <summary>
        /// 查詢Manufacturer資料並轉成DataSet後傳回。
        /// </summary>
        /// <returns>傳回database 資料內容轉成的DataSet。</returns>
        public DataSet FindAll()
        {
            // Unlike the methods above, the rules object here is typed as the concrete
            // ManufacturerRules and is created before the try block. An exception from its
            // constructor therefore passes out unwrapped rather than as a LogonException.
            ManufacturerRules rules = new ManufacturerRules();
            try
            { 
                // Returns a DataSet instead of an EntityList, which gives callers tables and rows
                // rather than entity objects.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// Returns, as a DataSet, what the rules layer yields for the given production end date.
        /// The DateTime, including any time part, is forwarded unchanged, so any reduction to whole
        /// days would happen in the rules layer.
        /// </summary>
        public DataSet GetByProductionEndDate(DateTime productionEndDate)
        {
            // It is created outside the try for the same effect as in FindAll: a constructor
            // failure escapes without being wrapped.
            ManufacturerRules rules = new ManufacturerRules();
            try
            {
                return rules.GetByProductionEndDate(productionEndDate);
            }
            catch (Exception ex)
            {
                // Failures from the date query itself are still wrapped like everywhere else in
                // this class.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
