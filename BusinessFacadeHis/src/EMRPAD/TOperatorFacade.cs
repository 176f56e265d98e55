/*
 * Exposes create, read, update, delete and save operations for TOperatorData entities by
 * forwarding each call to a TOperatorRules object used through the ITOperatorRules interface.
 * Every public method builds its own rules object, makes one call and returns that call's result
 * unchanged. The facade therefore keeps no state between calls and needs no particular call order.
 * Most operations come in pairs: one uses the default connection and the other takes a nullable
 * connection index that is passed straight through. Any exception raised below is rethrown as a
 * LogonException that copies the original message and keeps the original as its inner exception.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// Derives from BusinessFacadeBase and declares no fields of its own. Each method works only on
    /// its arguments and the rules object it creates, so one instance can serve any sequence of
    /// calls.
    /// </summary>
    public class TOperatorFacade:BusinessFacadeBase
    {
        ///<summary>
        ///新增一个实体，主键有值时按照主键值增加，主键没有值时按照自动增值方式增加
        ///</summary>
        ///<param name="entity">要增加的实体</param>
        ///<returns>新增一个实体的ID</returns>
        public int Insert(EntityData.His.EMRPAD.TOperatorData entity)
        {
            // The try block covers both building the rules object and calling it, so a failure in
            // either step reaches the catch below.
            try
            {
                // The variable is typed as the interface, so only members declared on
                // ITOperatorRules can be called through it. A new rules object is made for each
                // call and dropped when the method returns.
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The id comes straight from the rules layer. The facade neither checks it nor
                // adjusts it.
                return iTOperatorR.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every exception type, including ones unrelated to logging on, becomes a
                // LogonException here. Callers that need the original type or stack trace must
                // read InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public int Insert(EntityData.His.EMRPAD.TOperatorData entity, Nullable<Int32> otherConnectionStringIndex)
        {

            // Same as the single-argument Insert except for the extra index. The facade never
            // inspects that index, so null and out-of-range values are handled entirely by the
            // rules layer.
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // If the index is past the end of the configured list, the resulting error comes
                // back to the caller as a LogonException, not as its original type.
                return iTOperatorR.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Because the wrapping is the same everywhere, configuration errors and database
                // errors look alike to the caller except through InnerException.
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///向数据库交互时使用对象集合批量插入
        ///</summary>
        ///<param name="list">EntityList</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.TOperatorData> list)
        {
            // The whole list goes to the rules layer in one call. The facade does not loop over
            // its items and does not check for a null or empty list.
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // A batch returns nothing, so the caller learns of a failure only through the
                // thrown LogonException.
                iTOperatorR.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public void Insert(EntityList<EntityData.His.EMRPAD.TOperatorData> list, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                // Batch insert on a chosen connection. Both the list and the index pass through
                // untouched.
                ITOperatorRules iTOperatorR =new TOperatorRules();
                iTOperatorR.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  

        ///<summary>
        ///修改
        ///</summary>
        ///<param name="entity">TOperatorData</param>
        ///<returns>修改记录数</returns>
        public int Update(EntityData.His.EMRPAD.TOperatorData entity)
        {
            try
            {
                // Update returns the affected-row count exactly as the rules layer reports it. The
                // facade does not check whether that count is 0, 1 or more.
                ITOperatorRules iTOperatorR =new TOperatorRules();
                return iTOperatorR.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public int Update(EntityData.His.EMRPAD.TOperatorData entity, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Update on a chosen connection, with the same pass-through of the result and the
                // index as the plain Update.
                return iTOperatorR.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///向数据库交互时使用对象集合批量修改
        ///</summary>
        ///<param name="list">EntityList</param>
        public void Update(EntityList<EntityData.His.EMRPAD.TOperatorData> list)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The list is sent whole. Which rows are written, and in what order, is decided
                // below this facade.
                iTOperatorR.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public void Update(EntityList<EntityData.His.EMRPAD.TOperatorData> list, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Batch update on a chosen connection, with no local check of the list or the
                // index.
                iTOperatorR.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  

        ///<summary>
        ///删除方法
        ///</summary>
        ///<param name="operatorid">主键1</param>
        ///<returns>删除的记录数:当删除的是删除记录不存在时，返回-1</returns>
        public int Delete(string operatorid)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The key string is passed exactly as given, so null or empty keys are dealt with
                // by the rules layer. Whatever count comes back, including a negative value, is
                // returned unchanged.
                return iTOperatorR.Delete(operatorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public int Delete(string operatorid, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Key-based delete on a chosen connection. The index is forwarded alongside the
                // key with no range check.
                return iTOperatorR.Delete(operatorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///删除方法
        ///</summary>
        ///<param name="entity">TOperatorData</param>
        ///<returns>删除的记录数:当删除的是删除记录不存在时，返回-1</returns>
        public int Delete(EntityData.His.EMRPAD.TOperatorData entity)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Deletes by an entity instead of a key string. How the key is taken from the
                // entity is decided in the rules layer.
                return iTOperatorR.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public int Delete(EntityData.His.EMRPAD.TOperatorData entity, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Entity-based delete on a chosen connection. The returned count is passed back
                // untouched.
                return iTOperatorR.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///向数据库交互时使用对象集合批量删除
        ///</summary>
        ///<param name="list">EntityList</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.TOperatorData> list)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Batch delete hands over the whole list in one call. Nothing is returned, so
                // success is shown only by the absence of an exception.
                iTOperatorR.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public void Delete(EntityList<EntityData.His.EMRPAD.TOperatorData> list, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Batch delete on a chosen connection, with the list and index forwarded as they
                // are.
                iTOperatorR.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  

        ///<summary>
        ///保存一个实体，先判断是否存在
        ///当存在时按照主键值来修改实体
        ///当不存在时按照增加处理
        ///</summary>
        ///<param name="entity">要保存的实体</param>
        public void Save(EntityData.His.EMRPAD.TOperatorData entity)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The choice between update and insert is made inside the rules layer's Save.
                // Because Save returns nothing, the caller cannot tell from here which of the two
                // happened.
                iTOperatorR.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public void Save(EntityData.His.EMRPAD.TOperatorData entity, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Save on a chosen connection. The index reaches the rules layer as given,
                // including null.
                iTOperatorR.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///保存一个实体，先判断是否存在
        ///当存在时按照主键值来修改实体
        ///当不存在时按照增加处理
        ///</summary>
        ///<param name="list">entityList</param>
        public void Save(EntityList<EntityData.His.EMRPAD.TOperatorData> list)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Saving a list hands the whole collection to the rules layer, which makes the
                // insert-or-update decision.
                iTOperatorR.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public void Save(EntityList<EntityData.His.EMRPAD.TOperatorData> list, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // List save on a chosen connection, forwarded in a single call.
                iTOperatorR.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  

        ///<summary>
        ///取得实体表中全部记录
        ///</summary>
        ///<returns>EntityList</returns>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> GetAll()
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Returns the list object built by the rules layer. The facade adds no filtering,
                // paging or sorting of its own.
                return iTOperatorR.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> GetAll(Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // GetAll on a chosen connection. A null index is forwarded as null, not replaced
                // by a default here.
                return iTOperatorR.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  
            
              
        ///<summary>
        ///类似上面的方法,增加了两个参数:isOrderBy、context
        /// isOrderBy 代表是否需要排序
        /// context 代表排序时附加的SQL子句
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> GetAll(Boolean isOrderBy, string context)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // isOrderBy and context are forwarded as a pair. The facade does not check that
                // context is set when isOrderBy is true.
                return iTOperatorR.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///类似上面的方法,增加了三个参数:isOrderBy、context、otherConnectionStringIndex
        /// isOrderBy 代表是否需要排序
        /// context 代表排序时附加的SQL子句
        /// otherConnectionStringIndex表示连接数据库时使用的连接字符串
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> GetAll(Boolean isOrderBy, string context, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Ordered GetAll on a chosen connection, with all three arguments forwarded in
                // their given order.
                return iTOperatorR.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
                    
              
        ///<summary>
        ///类似上面的方法,增加了两个参数:orderBy、sqlText
        /// 当orderBy为null或空串时将不排序
        /// 当sqlText为null或空串时将使用默认语句执行查询操作
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> GetAll(string orderBy, string sqlText)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // orderBy and sqlText are text fragments forwarded verbatim. The facade does no
                // quoting or validation of them.
                return iTOperatorR.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///类似上面的方法,增加了三个参数:orderBy、sqlText、otherConnectionStringIndex
        /// 当orderBy为null或空串时将不排序
        /// 当sqlText为null或空串时将使用默认语句执行查询操作
        /// otherConnectionStringIndex表示连接数据库时使用的连接字符串
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> GetAll(string orderBy, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Same verbatim forwarding as the two-string GetAll, plus the connection index.
                return iTOperatorR.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///条件查询数据返回一个EntityList集合
        ///</summary>
        ///<param name="whereClause">要查询的条件</param>
        ///<returns>EntityList</returns>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> Get(string whereClause)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The where clause is forwarded exactly as written. The facade neither builds it
                // nor inspects it.
                return iTOperatorR.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
            
              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> Get(string whereClause, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Filtered query on a chosen connection. Both the clause and the index reach the
                // rules layer unchanged.
                return iTOperatorR.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
  
            
              
        ///<summary>
        ///类似上面的方法,增加了两个参数:isOrderBy、context
        /// isOrderBy 代表是否需要排序
        /// context 代表排序时附加的SQL子句
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> Get(string whereClause, Boolean isOrderBy, string context)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Combines the where clause with the boolean ordering form. All three values are
                // forwarded in the same order they arrive.
                return iTOperatorR.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///类似上面的方法,增加了三个参数:isOrderBy、context、otherConnectionStringIndex
        /// isOrderBy 代表是否需要排序
        /// context 代表排序时附加的SQL子句
        /// otherConnectionStringIndex表示连接数据库时使用的连接字符串
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> Get(string whereClause, Boolean isOrderBy, string context, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Filtered and ordered query on a chosen connection, forwarded in a single call.
                return iTOperatorR.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
                    
              
        ///<summary>
        ///类似上面的方法,增加了两个参数:orderBy、sqlText
        /// 当orderBy为null或空串时将不排序
        /// 当sqlText为null或空串时将使用默认语句执行查询操作
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> Get(string whereClause, string orderBy, string sqlText)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Combines the where clause with the string ordering form. All three strings go to
                // the rules layer unchanged.
                return iTOperatorR.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///类似上面的方法,增加了三个参数:orderBy、sqlText、otherConnectionStringIndex
        /// 当orderBy为null或空串时将不排序
        /// 当sqlText为null或空串时将使用默认语句执行查询操作
        /// otherConnectionStringIndex表示连接数据库时使用的连接字符串
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityList<EntityData.His.EMRPAD.TOperatorData> Get(string whereClause, string orderBy, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The fullest query form: clause, ordering, query text and connection index all
                // pass straight through.
                return iTOperatorR.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///按照主键查询方法
        ///</summary>
        ///<param name="operatorid">operatorid</param>
        /// <returns>TOperatorData</returns>
        public EntityData.His.EMRPAD.TOperatorData GetByPrimaryKey(string operatorid)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Looks up one entity by key. Whatever the rules layer returns when no row matches
                // reaches the caller unchanged.
                return iTOperatorR.GetByPrimaryKey(operatorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

              
        ///<summary>
        ///类似上面的方法,增加了一个参数：otherConnectionStringIndex
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityData.His.EMRPAD.TOperatorData GetByPrimaryKey(string operatorid, Nullable<Int32> otherConnectionStringIndex)
        {
            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Key lookup on a chosen connection, forwarded without any local check of the key.
                return iTOperatorR.GetByPrimaryKey(operatorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

              
        ///<summary>
        ///类似上面的方法,增加了一个参数：sqlText
        /// 当sqlText为null或空串时将使用默认语句执行查询操作
        ///</summary>
        public EntityData.His.EMRPAD.TOperatorData GetByPrimaryKey(string operatorid, string sqlText)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // The caller may supply its own query text for the key lookup. It is passed on
                // untouched together with the key.
                return iTOperatorR.GetByPrimaryKey(operatorid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        ///<summary>
        ///类似上面的方法,增加了两个参数:sqlText、otherConnectionStringIndex
        /// 当sqlText为null或空串时将使用默认语句执行查询操作
        /// otherConnectionStringIndex表示连接数据库时使用的连接字符串
        ///    传递为null时所操作的数据库连接是默认的连接
        ///    传递不为null时所操作的数据库连接是配置文件databaseConfiguration.config中dataConfiguration节中configurationName属性列表中第otherConnectionIndex的属性
        ///    传递的numberics中的大于configurationName属性列表个数的numberics值而出错
        ///</summary>
        public EntityData.His.EMRPAD.TOperatorData GetByPrimaryKey(string operatorid, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR =new TOperatorRules();
                // Key lookup with custom query text on a chosen connection. All three arguments
                // are forwarded in order.
                return iTOperatorR.GetByPrimaryKey(operatorid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// A key lookup that calls the rules layer's GetOperatorPostByPrimaryKey. It has no shorter
        /// overloads, so callers must supply the key, the query text and the connection index every
        /// time.
        /// </summary>
        public EntityData.His.EMRPAD.TOperatorData GetOperatorPostByPrimaryKey(string operatorid, string sqlText, Nullable<Int32> otherConnectionStringIndex)
        {

            try
            {
                ITOperatorRules iTOperatorR = new TOperatorRules();
                // This relies on ITOperatorRules declaring GetOperatorPostByPrimaryKey, because
                // the call goes through the interface-typed variable.
                return iTOperatorR.GetOperatorPostByPrimaryKey(operatorid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Wrapped like every other method in this class, so callers handle failures here
                // with the same LogonException catch.
                throw new LogonException(ex.Message, ex);
            }

        }
    }
}
