/*
 * Exposes insert, update, delete, save and query operations on YBMTApplyDetailData records by
 * handing each call to a new YBMTApplyDetailRules object, held through the IYBMTApplyDetailRules
 * interface. Nothing is stored on the facade, so calls share no state and need no set-up order.
 * Each operation comes in two forms: one without a connection index and one that adds a
 * Nullable<int> otherConnectionStringIndex, which is forwarded as given, null included. Entities,
 * lists, keys and query strings pass through untouched. Any exception is rethrown as
 * LogonException with the original message and inner exception.
 */
using System;
using System.Runtime.Remoting;

using IBusinessRules.His.Medicare;
using BusinessRules.His.Medicare;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Declares no fields or constructor of its own, so no method here depends on an earlier call
    /// made on the same instance.
    /// </summary>
    public class YBMTApplyDetailFacade:BusinessFacadeBase
    {
	
			/// <summary>
			/// Returns the int produced by the rules layer unchanged; this facade neither
			/// interprets it nor compares it with an expected row count.
			/// </summary>
			public int  Insert(YBMTApplyDetailData entity)
			{
				try
                {
                    // Because the variable is typed as the interface, only members of
                    // IYBMTApplyDetailRules can be called here; a method added only to the
                    // concrete rules class also needs adding to the interface before a facade can
                    // use it.
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Insert(entity);

               }
                catch(Exception e)
                {
                    // A failure with message M reaches the caller as a LogonException whose
                    // Message is M and whose InnerException is the original, so callers needing
                    // the real cause must read InnerException; a LogonException from below is
                    // wrapped a second time.
                    throw new LogonException(e.Message,e);
                }
            }
			/// <summary>
			/// A null index is not replaced with a default and does not fall back to the overload
			/// above; the rules overload that takes the index receives null.
			/// </summary>
			public int  Insert(YBMTApplyDetailData entity, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Insert(entity,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            
            /// <summary>
            /// The list form returns void, so unlike the single-entity Insert, no count reaches the
            /// caller and an exception is the only failure signal.
            /// </summary>
            public void Insert(EntityList<YBMTApplyDetailData> list)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Insert(list);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Same as the list Insert above, with the connection index forwarded unchanged.
            /// </summary>
            public void Insert(EntityList<YBMTApplyDetailData> list, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Insert(list,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Returns the rules layer's int as is, like the single-entity Insert.
            /// </summary>
            public int  Update(YBMTApplyDetailData entity)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Update(entity);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public int  Update(YBMTApplyDetailData entity, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Update(entity,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            
            /// <summary>
            /// Void like the list Insert, so failures show only as a LogonException.
            /// </summary>
            public void Update(EntityList<YBMTApplyDetailData> list)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Update(list);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public void Update(EntityList<YBMTApplyDetailData> list, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Update(list,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
			/// <summary>
			/// Deletes by the mtapplydetailno key string, forwarded with no null or empty check, so
			/// what an empty key matches is left to the rules layer.
			/// </summary>
			public int  Delete(	String  mtapplydetailno)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Delete(mtapplydetailno);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
			public int  Delete(	String  mtapplydetailno, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Delete(mtapplydetailno,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Entity form of Delete; alongside the key-string form, the compile-time type of the
            /// argument decides which rules overload runs.
            /// </summary>
            public int Delete(YBMTApplyDetailData entity)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                    IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Delete(entity);

                }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Entity delete with the connection index passed on unchanged, null included.
            /// </summary>
            public int  Delete(YBMTApplyDetailData entity, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Delete(entity,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            
            /// <summary>
            /// The list delete returns void, so no count comes back to the caller.
            /// </summary>
            public void Delete(EntityList<YBMTApplyDetailData> list)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Delete(list);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public void Delete(EntityList<YBMTApplyDetailData> list, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Delete(list,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Save returns void, so the caller gets no count back, unlike Insert, Update and the
            /// single-item Delete forms.
            /// </summary>
            public void Save(YBMTApplyDetailData entity)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Save(entity);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public void Save(YBMTApplyDetailData entity, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Save(entity,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            
            /// <summary>
            /// List form of Save, also void.
            /// </summary>
            public void Save(EntityList<YBMTApplyDetailData> list)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Save(list);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public void Save(EntityList<YBMTApplyDetailData> list, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

               IBRObj.Save(list,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            
            /// <summary>
            /// Returns the rules' EntityList as given, with no filtering, copying or null check at
            /// this level.
            /// </summary>
            public EntityList<YBMTApplyDetailData> GetAll()
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetAll();

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Index form of GetAll(); no filter or ordering is added, only the index is forwarded.
            /// </summary>
            public EntityList<YBMTApplyDetailData> GetAll(Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetAll(otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// GetAll(bool, string) and GetAll(string, string) differ only in the first parameter
            /// type: GetAll(true, x) lands here, GetAll("a", x) on the orderBy form, and a null
            /// first argument can bind only to the orderBy form.
            /// </summary>
            public EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy,string context)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetAll(isOrderBy,context);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy,string context, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetAll(isOrderBy,context,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// orderBy and sqlText are forwarded verbatim, with no quoting, escaping or validation
            /// at this level.
            /// </summary>
            public EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetAll(orderBy,sqlText);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Same string forwarding as above, plus the connection index.
            /// </summary>
            public EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetAll(orderBy,sqlText,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// whereClause is passed on exactly as received; this facade adds nothing to it and
            /// does not check it for null or empty.
            /// </summary>
            public EntityList<YBMTApplyDetailData> Get(string whereClause)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Get(whereClause);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public EntityList<YBMTApplyDetailData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Get(whereClause,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Combines a filter with the same isOrderBy and context pair used by GetAll(bool,
            /// string).
            /// </summary>
            public EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy,string context)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Get(whereClause,isOrderBy,context);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy,string context, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Filtered counterpart of GetAll(string, string); all three strings pass through
            /// unchanged.
            /// </summary>
            public EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Get(whereClause,orderBy,sqlText);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Returns whatever the rules layer produces for the key, including its result for a
            /// key with no match, with no null check added here.
            /// </summary>
            public YBMTApplyDetailData GetByPrimaryKey(String  mtapplydetailno)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetByPrimaryKey(mtapplydetailno);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// Key lookup with the connection index forwarded as given.
            /// </summary>
            public YBMTApplyDetailData GetByPrimaryKey(String  mtapplydetailno, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetByPrimaryKey(mtapplydetailno,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            /// <summary>
            /// This overload and GetByPrimaryKey(String, int?) both take two arguments, so
            /// GetByPrimaryKey(key, null) is ambiguous and does not compile; write (string)null or
            /// (int?)null to choose one.
            /// </summary>
            public YBMTApplyDetailData GetByPrimaryKey(String  mtapplydetailno, string sqlText)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetByPrimaryKey(mtapplydetailno,sqlText);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
            public YBMTApplyDetailData GetByPrimaryKey(String  mtapplydetailno, string sqlText, Nullable<int> otherConnectionStringIndex)
			{
				try
                {
                    IYBMTApplyDetailRules IBRObj;
                IBRObj= new YBMTApplyDetailRules();

                    return IBRObj.GetByPrimaryKey(mtapplydetailno,sqlText,otherConnectionStringIndex);

               }
                catch(Exception e)
                {
                    throw new LogonException(e.Message,e);
                }
            }
    }
}
