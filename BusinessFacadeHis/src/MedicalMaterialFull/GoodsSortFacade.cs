/*
 * Exposes create, update, delete, save and read operations for goods sort records, handled as
 * single GoodsSortData entities or as EntityList collections. Each call is forwarded to a new
 * GoodsSortRules object. Almost every operation has two overloads, one with a trailing nullable
 * otherConnectionStringIndex and one without, and each passes its arguments unchanged to the
 * matching rules overload. The standard operations hold the rules object through the
 * IGoodsSortRules interface, while the three DataSet queries at the end use the concrete class.
 * Rules failures are rethrown as LogonException with the same message and inner exception.
 */
using System;
using System.Data;

using EntityData;
using SystemFramework;
using SystemFramework.NewCommon;
using BusinessRules;
using Sylatro.ExceptionManagement;
//商品排序Facade

namespace BusinessFacade.His.MedicalMaterialFull
{
	/// <summary>
	/// The class holds no fields of its own, and every method builds its rules object locally, so
	/// concurrent calls share nothing declared in this class.
	/// </summary>
	public class GoodsSortFacade: BusinessFacadeBase
    {
        #region 商品排序编辑

        #region 新增

        /// <summary>
        /// Single-entity insert; the int from the rules Insert is returned untouched, so its
        /// meaning is whatever the rules layer reports.
        /// </summary>
        public int Insert(EntityData.His.MedicalMaterialFull.GoodsSortData entity)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Insert(entity);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Same as the overload above, except that otherConnectionStringIndex is forwarded; a null
        /// index is passed on as null and is not replaced here.
        /// </summary>
        public int Insert(EntityData.His.MedicalMaterialFull.GoodsSortData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Insert(entity,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Bulk insert of an EntityList with no return value; the list is not split or iterated
        /// here but handed over in one rules call.
        /// </summary>
        public void Insert(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    BusRules.Insert(list);
                }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Bulk insert with the extra connection index forwarded as given, so the whole list
		/// targets the same index.
		/// </summary>
		public void Insert(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list,int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    BusRules.Insert(list,otherConnectionStringIndex);
                }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
        #endregion

        #region 更新数据

        /// <summary>
        /// Update of one entity, returning the int from the rules Update unchanged.
        /// </summary>
        public int Update(EntityData.His.MedicalMaterialFull.GoodsSortData entity)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Update(entity);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Connection-index variant of the single update; the entity and the index reach the rules
        /// layer together in one call.
        /// </summary>
        public int Update(EntityData.His.MedicalMaterialFull.GoodsSortData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Update(entity,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Bulk update; like the bulk insert, the list is passed whole and nothing is returned to
        /// the caller.
        /// </summary>
        public void Update(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    BusRules.Update(list);
                }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Bulk update with the connection index, which applies to every entity in the list because
		/// there is one rules call.
		/// </summary>
		public void Update(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list,int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    BusRules.Update(list,otherConnectionStringIndex);
                }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
        #endregion

        #region 删除数据

        /// <summary>
        /// Deletes by the sortlistno key string alone, so the caller need not load the entity
        /// first; null or empty keys are not screened here.
        /// </summary>
        public int Delete(string sortlistno)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Delete(sortlistno);               
			}
                catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
        /// <summary>
        /// Key-based delete with the connection index forwarded; the int result comes back exactly
        /// as the rules layer returns it.
        /// </summary>
        public int Delete(string sortlistno,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Delete(sortlistno,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by passing a whole entity instead of just its key, returning the rules result
        /// unchanged.
        /// </summary>
        public int Delete(EntityData.His.MedicalMaterialFull.GoodsSortData entity)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Delete(entity);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Entity-based delete with the connection index forwarded unchanged alongside the entity.
        /// </summary>
        public int Delete(EntityData.His.MedicalMaterialFull.GoodsSortData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
			    return BusRules.Delete(entity,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Bulk delete of a list in one rules call; unlike the single-item deletes, no int comes
        /// back.
        /// </summary>
        public void Delete(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                BusRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Bulk delete with the connection index, again with no result returned.
        /// </summary>
        public void Delete(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                BusRules.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 保存数据

        /// <summary>
        /// Save returns nothing, unlike Insert and Update, so success is signalled only by the
        /// absence of a LogonException.
        /// </summary>
        public void Save(EntityData.His.MedicalMaterialFull.GoodsSortData entity)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                BusRules.Save(entity);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Connection-index variant of the single save; failures surface the same way, as a
		/// LogonException.
		/// </summary>
		public void Save(EntityData.His.MedicalMaterialFull.GoodsSortData entity,int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                BusRules.Save(entity,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Saves a whole EntityList in one rules call, without iterating over it here.
		/// </summary>
		public void Save(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                BusRules.Save(list);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// List save with the connection index forwarded as given for the entire list.
		/// </summary>
		public void Save(EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> list,int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                BusRules.Save(list,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		#endregion

        #region 获取数据
        /// <summary>
        /// Reads the goods sort records as an EntityList; no filter or ordering argument is
        /// supplied from this overload.
        /// </summary>
        public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> GetAll()
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetAll();
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Unfiltered read against the given connection index; a null index is forwarded as null.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> GetAll(int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetAll(otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }

		}
		/// <summary>
		/// isOrderBy and context are passed to the rules GetAll unchanged, and this facade does not
		/// interpret them.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> GetAll(bool isOrderBy, string context)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetAll(isOrderBy,context);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Ordered read with the connection index added after the isOrderBy and context pair.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetAll(isOrderBy,context,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// orderBy and sqlText are caller-built strings forwarded as given to the rules GetAll.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> GetAll(string orderBy, string sqlText)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetAll(orderBy,sqlText);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Same string pass-through as the overload above, with the connection index appended last.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// whereClause is a caller-built string handed to the rules Get without any change, so its
		/// syntax is entirely the caller's responsibility.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> Get(string whereClause)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Get(whereClause);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Filtered read with the connection index forwarded after the whereClause.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> Get(string whereClause, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Get(whereClause,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Combines the raw whereClause with the isOrderBy and context pair, all forwarded in the
		/// same order.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> Get(string whereClause, bool isOrderBy, string context)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Get(whereClause,isOrderBy,context);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Filtered and ordered read with the connection index as the last argument.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// The whereClause, orderBy and sqlText strings all reach the rules Get unaltered and in
		/// this order.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> Get(string whereClause, string orderBy, string sqlText)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Get(whereClause,orderBy,sqlText);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// The string-based filtered read, with the connection index added at the end.
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsSortData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
		}
		/// <summary>
		/// Fetches a single entity by its sortlistno key and returns exactly what the rules
		/// GetByPrimaryKey produces.
		/// </summary>
		public EntityData.His.MedicalMaterialFull.GoodsSortData GetByPrimaryKey(string sortlistno)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetByPrimaryKey(sortlistno);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key lookup with the connection index forwarded unchanged.
        /// </summary>
        public EntityData.His.MedicalMaterialFull.GoodsSortData GetByPrimaryKey(string sortlistno, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetByPrimaryKey(sortlistno, otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The key lookup also takes a sqlText string, passed through without change.
        /// </summary>
        public EntityData.His.MedicalMaterialFull.GoodsSortData GetByPrimaryKey(string sortlistno, string sqlText)
        {
         try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetByPrimaryKey(sortlistno,sqlText);
             }
            catch (Exception ex)
            {
	             throw new LogonException(ex.Message, ex);
            }
         }       
        /// <summary>
        /// Key lookup with sqlText and the connection index, forwarded in that order.
        /// </summary>
        public EntityData.His.MedicalMaterialFull.GoodsSortData GetByPrimaryKey(string sortlistno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.MedicalMaterialFull.IGoodsSortRules BusRules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
                return BusRules.GetByPrimaryKey(sortlistno, sqlText,otherConnectionStringIndex);
             }
            catch (Exception ex)
            {
	            throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
        #endregion

        #region 自定义方法
        /// <summary>
        /// 获取所有的商品信息
        /// </summary>
        public DataSet FindAll()
        {
            // The rules object is built before the try, so an exception from its constructor
            // propagates unwrapped, unlike failures of the query itself.
            BusinessRules.His.MedicalMaterialFull.GoodsSortRules rules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
            try
            {
                // Returns a DataSet rather than an EntityList, so callers receive untyped rows.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The three type codes are forwarded by position, so swapped arguments change the query
        /// without any error at this layer.
        /// </summary>
        public DataSet FindDiffrData(string MAINTYPENO, string MEDIUMTYPENO, string MANAGERTYPE)
        {
            BusinessRules.His.MedicalMaterialFull.GoodsSortRules rules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
            try
            {
                // Only failures of the query are wrapped as LogonException, because the
                // constructor call sits outside the try.
                return rules.FindDiffrData(MAINTYPENO, MEDIUMTYPENO, MANAGERTYPE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This two-filter variant omits MANAGERTYPE and calls a separate rules overload instead of
        /// passing a default value.
        /// </summary>
        public DataSet FindDiffrData(string MAINTYPENO, string MEDIUMTYPENO)
        {
            BusinessRules.His.MedicalMaterialFull.GoodsSortRules rules = new BusinessRules.His.MedicalMaterialFull.GoodsSortRules();
            try
            {
                return rules.FindDiffrData(MAINTYPENO, MEDIUMTYPENO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	   #endregion
    }    
}
