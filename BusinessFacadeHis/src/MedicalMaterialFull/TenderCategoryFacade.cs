/*
 * Exposes tender-category persistence and queries by forwarding each request to
 * TenderCategoryRules. Every method creates its own rules object, makes one call with the caller's
 * arguments unchanged, and returns that call's result. Any exception is turned into a
 * LogonException that keeps the original message and wraps the original as its inner exception.
 * Most operations come in pairs: one overload without and one with a nullable
 * otherConnectionStringIndex, which is handed on as it is, null included. The class holds no
 * fields, so calls share no state and need no particular order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using BusinessRules.His.MedicalMaterialFull;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// TenderCategoryFacade 上层业务类
    /// </summary>
    public class TenderCategoryFacade:BusinessFacadeBase
    {
        #region Method
		
        #region Insert
        /// <summary>
        /// Returns whatever int the rules layer's Insert yields; the facade neither reads nor
        /// checks the entity first.
        /// </summary>
        public int Insert(TenderCategoryData entity)
        {
            try
            {
                // Typed as the interface, so the call is bound through ITenderCategoryRules; the
                // rules object lives only for this one call.
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Catches every exception type, including a LogonException thrown further down,
                // which then becomes the inner exception of a new one.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as Insert(entity) but also names a connection-string index; a null index is passed
        /// through as null, and this class does not interpret it.
        /// </summary>
        public int Insert(TenderCategoryData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Every other connection-index overload in this class follows this pattern: build
                // the rules object, then forward the same arguments plus the index.
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list form returns nothing, so a failure reaches the caller only as the wrapped
        /// exception.
        /// </summary>
        public void Insert(EntityList<TenderCategoryData> list)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list and the connection-string index go down together in one call.
        /// </summary>
        public void Insert(EntityList<TenderCategoryData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
		
        #region Update
        /// <summary>
        /// Returns the rules layer's Update result unchanged, with no check of the entity here.
        /// </summary>
        public int Update(TenderCategoryData entity)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as Update(entity), with the connection-string index passed through as given.
        /// </summary>
        public int Update(TenderCategoryData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch update. No value comes back, so success is known only by the absence of an
        /// exception.
        /// </summary>
        public void Update(EntityList<TenderCategoryData> list)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<TenderCategoryData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
		
        #region Delete
        /// <summary>
        /// Deletes by key string alone. The string is forwarded without trimming or an empty check,
        /// so an empty or null key reaches the rules layer as it is.
        /// </summary>
        public int Delete(string tendercategoryno)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Delete(tendercategoryno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string tendercategoryno, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Delete(tendercategoryno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity form of Delete. This method does not choose which of the entity's fields are used
        /// to locate the row.
        /// </summary>
        public int Delete(TenderCategoryData entity)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(TenderCategoryData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete with no return value; the whole list goes down in a single call.
        /// </summary>
        public void Delete(EntityList<TenderCategoryData> list)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<TenderCategoryData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
		
        #region Save
        /// <summary>
        /// Save returns nothing in all four overloads, unlike the single-entity Insert and Update,
        /// so the caller gets no count back.
        /// </summary>
        public void Save(TenderCategoryData entity)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(TenderCategoryData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<TenderCategoryData> list)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<TenderCategoryData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                iTenderCategoryRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
		
        #region GetAll
        /// <summary>
        /// Returns the EntityList built by the rules layer as it is; this facade neither copies nor
        /// filters it.
        /// </summary>
        public EntityList<TenderCategoryData> GetAll()
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Each GetAll variant has a twin that adds the connection-string index as its last
        /// parameter.
        /// </summary>
        public EntityList<TenderCategoryData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This overload and GetAll(string, string) differ only in the first parameter's type. A
        /// call such as GetAll(null, "x") binds to the string version, because null cannot convert
        /// to bool.
        /// </summary>
        public EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are passed on as raw strings; this method builds no query text of
        /// its own.
        /// </summary>
        public EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
		
        #region Get
        /// <summary>
        /// The where-clause text travels to the rules layer unchanged, and this method does not
        /// inspect it.
        /// </summary>
        public EntityList<TenderCategoryData> Get(string whereClause)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TenderCategoryData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload choice works as in GetAll: a bool second argument picks this method, and a
        /// string picks the overload taking three strings.
        /// </summary>
        public EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// All three strings are forwarded in the order received, so swapping orderBy and sqlText
        /// at the call site goes unnoticed here.
        /// </summary>
        public EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
		
		
        #region GetByPrimaryKey
        /// <summary>
        /// Returns the single entity that the rules layer finds for the key; what comes back when
        /// no row matches is decided by that layer.
        /// </summary>
        public TenderCategoryData GetByPrimaryKey(string tendercategoryno)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetByPrimaryKey(tendercategoryno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public TenderCategoryData GetByPrimaryKey(string tendercategoryno, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetByPrimaryKey(tendercategoryno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// A literal null second argument, as in GetByPrimaryKey("k", null), fits both this
        /// overload and the one taking int?, and the compiler rejects the call as ambiguous. Cast
        /// the null to string or int? to pick one.
        /// </summary>
        public TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetByPrimaryKey(tendercategoryno, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Combines the custom sqlText with a connection-string index; both go down unchanged
        /// together with the key.
        /// </summary>
        public TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ITenderCategoryRules iTenderCategoryRules = new TenderCategoryRules();
                return iTenderCategoryRules.GetByPrimaryKey(tendercategoryno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


		
        #endregion
		
        #endregion
    
        #region FindAll 方法集		

        /// <summary>
        /// Returns a DataSet rather than an EntityList, and it calls FindAll on the concrete
        /// TenderCategoryRules type instead of the interface.
        /// </summary>
        public DataSet FindAll()
        {
            // The rules object is created before the try block. An exception from the
            // TenderCategoryRules constructor therefore leaves this method unwrapped, unlike every
            // other method in the class, where construction sits inside the try.
            TenderCategoryRules tenderCategoryRules = new TenderCategoryRules();
            try
            {
                return tenderCategoryRules.FindAll();
            }
            catch (Exception ex)
            {
                // Only exceptions raised by the FindAll call itself reach this wrapping.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
