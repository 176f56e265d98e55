/*
 * Exposes insert, update, delete, save and query operations for TUsercertInfoData records, keyed
 * by the certsn string, by forwarding each call to a newly created TUsercertInfoRules object, so
 * no rules object is kept between calls. Apart from GetCertInfo, each operation comes in a pair:
 * one form without a connection argument and one that also takes a nullable
 * otherConnectionStringIndex, which is passed on unchanged. Single-entity insert, update and
 * delete return the int produced by the rules layer, while the list and Save forms return nothing.
 * Any exception from the rules layer is rethrown as a LogonException holding the original message
 * and inner exception, so callers deal with one exception type.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using BusinessRules.His.His.ErpPad;

namespace BusinessFacade.His.ErpPad
{
 public class TUsercertInfoFacade : BusinessFacadeBase
 {
  #region implement ITUsercertInfoRules interface

  #region insert


  /// <summary>
  /// Returns the int from ITUsercertInfoRules.Insert untouched; the facade adds no meaning or check
  /// of its own to that value.
  /// </summary>
  public int Insert(TUsercertInfoData entity)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Insert(entity);
   }
   catch ( Exception e )
   {
    // Passing e as the inner exception keeps the original exception type and stack trace reachable
    // through InnerException; the same wrap-and-rethrow step repeats in every method below.
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }


  /// <summary>
  /// Both null and a number are forwarded as they are; the facade neither validates the index nor
  /// falls back to the overload without it when null is given.
  /// </summary>
  public int Insert(TUsercertInfoData entity, int? otherConnectionStringIndex )
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Insert(entity, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }






  /// <summary>
  /// This list form returns void, so a caller learns of a failure only through the LogonException;
  /// whether earlier items stay written when a later one fails depends on the rules layer.
  /// </summary>
  public void Insert(EntityList<TUsercertInfoData> list)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Insert(list);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void Insert(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Insert(list, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }





  #endregion insert

  #region Updata
  /// <summary>
  /// Same pattern as the single Insert: the rules layer's int comes back unchanged.
  /// </summary>
  public int Update(TUsercertInfoData entity)
  {


   
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Update(entity);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public int Update(TUsercertInfoData entity, int? otherConnectionStringIndex )
  {
    



   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Update(entity, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void Update(EntityList<TUsercertInfoData> list)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Update(list);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// Forwards the whole list and the index in one call; no per-item loop runs in the facade.
  /// </summary>
  public void Update(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Update(list, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion update

  #region delete

  /// <summary>
  /// Deletes by the certsn key alone; the overloads further down take a whole TUsercertInfoData or
  /// a list instead, and the static type of the argument picks the overload at compile time.
  /// </summary>
  public int Delete(string certsn)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Delete(certsn);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public int Delete(string certsn, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Delete(certsn, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }







  /// <summary>
  /// Hands the whole entity to the rules layer, which decides which of its values identify the row
  /// to remove.
  /// </summary>
  public int Delete(TUsercertInfoData entity)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Delete(entity);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public int Delete(TUsercertInfoData entity, int? otherConnectionStringIndex )
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Delete(entity, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void Delete( EntityList< TUsercertInfoData > list )
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Delete(list);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  
  /// <summary>
  /// Like the other list forms, returns nothing and reports failure only by throwing.
  /// </summary>
  public void Delete( EntityList< TUsercertInfoData > list, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Delete( list, otherConnectionStringIndex );
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion delete

  #region Save(insert or update)
  /// <summary>
  /// Unlike Insert and Update, Save returns nothing, so the caller is not told whether the rules
  /// layer inserted or updated the record.
  /// </summary>
  public void Save(TUsercertInfoData entity)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Save(entity);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void Save(TUsercertInfoData entity, int? otherConnectionStringIndex )
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Save(entity, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public void Save(EntityList<TUsercertInfoData> list)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Save(list);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// The list and the connection index are forwarded together in one call, as with the other list
  /// overloads.
  /// </summary>
  public void Save(EntityList<TUsercertInfoData> list, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    rules.Save(list, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion Save(insert or update)

  #region GetAll
  /// <summary>
  /// Returns the EntityList built by the rules layer as is; the facade neither copies nor filters
  /// it.
  /// </summary>
  public EntityList<TUsercertInfoData> GetAll()
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetAll();
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public EntityList<TUsercertInfoData> GetAll(int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetAll(otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// isOrderBy and context are forwarded as a pair; how context is applied when ordering is up to
  /// the rules layer.
  /// </summary>
  public EntityList<TUsercertInfoData> GetAll(bool isOrderBy,string  context)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetAll( isOrderBy,context);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public EntityList<TUsercertInfoData> GetAll(bool isOrderBy,string  context, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetAll( isOrderBy,context, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// orderBy and sqlText are passed through as raw strings; nothing here checks or combines them.
  /// </summary>
  public EntityList<TUsercertInfoData> GetAll(string orderBy,string  sqlText)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetAll(orderBy, sqlText);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public EntityList<TUsercertInfoData> GetAll(string orderBy,string  sqlText, int? otherConnectionStringIndex)
   {
    try
    {
     ITUsercertInfoRules rules = new TUsercertInfoRules();
     return rules.GetAll( orderBy,sqlText, otherConnectionStringIndex);
    }
    catch ( Exception e )
    {
     throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
    }
   }
  #endregion GetAll

  #region Get
  /// <summary>
  /// whereClause is handed on exactly as written; the facade builds no filter of its own, so the
  /// caller supplies the whole condition text.
  /// </summary>
  public EntityList<TUsercertInfoData> Get(string whereClause )
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Get(whereClause);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public EntityList<TUsercertInfoData> Get( string whereClause, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Get(whereClause, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// Combines a filter with the bool-and-context ordering form used by GetAll(bool, string).
  /// </summary>
  public EntityList<TUsercertInfoData> Get(string whereClause ,bool isOrderBy,string context)
   {
    try
    {
     ITUsercertInfoRules rules = new TUsercertInfoRules();
     return rules.Get(whereClause ,isOrderBy,context);
    }
    catch ( Exception e )
    {
     throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
    }
   }
  
  public EntityList<TUsercertInfoData> Get(string whereClause , bool isOrderBy,string context, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Get(whereClause , isOrderBy,context, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// Combines a filter with the orderBy and sqlText strings used by GetAll(string, string); all
  /// three go through unchanged.
  /// </summary>
  public EntityList<TUsercertInfoData> Get(string whereClause ,string orderBy,string sqlText)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Get(whereClause, orderBy,sqlText);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public EntityList<TUsercertInfoData> Get(string whereClause ,string orderBy,string sqlText, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.Get(whereClause,orderBy,sqlText, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion Get

  #region GetByPrimaryKey
  /// <summary>
  /// Looks up one TUsercertInfoData by its certsn; what comes back when no row matches is decided
  /// by the rules layer and returned unchanged.
  /// </summary>
  public TUsercertInfoData GetByPrimaryKey( string certsn )
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetByPrimaryKey(certsn);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  public TUsercertInfoData GetByPrimaryKey( string certsn, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetByPrimaryKey(certsn, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }

  /// <summary>
  /// The extra sqlText string travels with the key to the rules layer; the facade does not merge
  /// the two.
  /// </summary>
  public TUsercertInfoData GetByPrimaryKey( string certsn ,string sqlText)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetByPrimaryKey(certsn, sqlText);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  
  /// <summary>
  /// The fullest lookup form: key, sqlText and connection index are all forwarded in one call.
  /// </summary>
  public TUsercertInfoData GetByPrimaryKey( string certsn ,string sqlText, int? otherConnectionStringIndex)
  {
   try
   {
    ITUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetByPrimaryKey(certsn, sqlText, otherConnectionStringIndex);
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion GetByPrimaryKey

  #endregion implement ITUsercertInfoRules interface

  #region 其他方法

  /// <summary>
  /// Declares the variable as the concrete TUsercertInfoRules rather than the ITUsercertInfoRules
  /// interface used above, because GetCertInfo is called on that class; it has no connection-index
  /// overload and returns an untyped DataSet instead of an EntityList.
  /// </summary>
  public DataSet GetCertInfo()
  {
   try
   {
    TUsercertInfoRules rules = new TUsercertInfoRules();
    return rules.GetCertInfo();
   }
   catch ( Exception e )
   {
    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
   }
  }
  #endregion
 }
}
