/*
 * Forwards create, update, delete, save and query calls for CMedrectypeData entities to
 * CMedrectypeRules, which it reaches through the ICMedrectypeRules interface. Most operations come
 * in pairs: one overload has no connection index, and the other takes a nullable
 * otherConnectionStringIndex and passes it straight on, so the rules layer alone decides which
 * connection is used. Single entities and EntityList collections follow the same path, and reads
 * come back as a single entity or as an EntityList. Each method builds a fresh rules object, keeps
 * nothing between calls and rethrows any failure as a LogonException that holds the original
 * exception.
 */
using System;

using Sylatro.ExceptionManagement;
using SystemFramework;
using SystemFramework.NewCommon;

using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// CMedrectypeFacade 
    /// 病历类别 数据操作服务接口
    /// </summary>
    public class CMedrectypeFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 新增病历类别
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <return>Insert Count</return>
        public int Insert( CMedrectypeData entity)
        {
            try
            {
                // The variable is typed as ICMedrectypeRules, so only members of that interface
                // are called. The insert count is returned unchecked, which means a count of 0
                // reaches the caller as is.
                ICMedrectypeRules iRules = new CMedrectypeRules();
                return iRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Any failure, including one from the CMedrectypeRules constructor, is rethrown as
                // a LogonException with the original as InnerException, so callers must look there
                // for the real cause.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 新增病历类别, 指定连接库
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return>Insert Count</return>
        public int Insert( CMedrectypeData entity , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // otherConnectionStringIndex is forwarded exactly as given, null included, and
                // CMedrectypeRules rather than the facade decides how null is treated.
                return iRules.Insert(entity , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 新增病历类别
        /// </summary>
        /// <param name="list">病历类别实体集合</param>
        /// <return></return>
        public void Insert(EntityList<CMedrectypeData> list)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The list overload returns nothing, so the caller gets no count and learns of
                // failure only through the wrapped exception.
                iRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 新增病历类别, 指定连接库
        /// </summary>
        /// <param name="list">病历类别实体集合</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return></return>
        public void Insert(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This works like the list insert, with the connection index passed through
                // untouched.
                iRules.Insert(list , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 编辑病历类别
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <return>Update Count</return>
        public int Update( CMedrectypeData entity)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The update count comes back from the rules layer unchanged, and a count of 0 is
                // not turned into an error here.
                return iRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 编辑病历类别, 指定连接库
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return>Update Count</return>
        public int Update( CMedrectypeData entity , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // In this connection-index variant of the single update, the facade does not
                // range-check the index value.
                return iRules.Update(entity , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 编辑病历类别
        /// </summary>
        /// <param name="list">病历类别实体集合</param>
        /// <return></return>
        public void Update(EntityList<CMedrectypeData> list)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This bulk update returns no count, so success shows only as the absence of an
                // exception.
                iRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 编辑病历类别, 指定连接库
        /// </summary>
        /// <param name="list">病历类别实体集合</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return></return>
        public void Update(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The bulk update runs against the given connection index, which is forwarded as
                // is.
                iRules.Update(list , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除病历类别
        /// </summary>
        /// <param name="medrecid">medrecid</param>
        /// <return>Delete Count</return>
        public int Delete(string medrecid)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This deletes by the string key medrecid. Null or empty keys are not rejected
                // here, and the returned count comes straight from the rules layer.
                return iRules.Delete( medrecid );
            }
            catch (Exception ex)
            {
                // Because Exception is caught broadly, any error raised for a bad key also arrives
                // as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 删除病历类别, 指定连接库
        /// </summary>
        /// <param name="medrecid">medrecid</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return>Delete Count</return>
        public int Delete(string medrecid , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // Both the key and the connection index are forwarded unchanged to the matching
                // rules overload.
                return iRules.Delete( medrecid , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 删除病历类别
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <return>Delete Count</return>
        public int Delete( CMedrectypeData entity)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // In this entity-based delete, the rules layer decides which fields of the entity
                // pick out the row.
                return iRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除病历类别, 指定连接库
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return>Delete Count</return>
        public int Delete( CMedrectypeData entity , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The entity delete runs on the given connection index, and the count is returned
                // as is.
                return iRules.Delete(entity , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

   
        /// <summary>
        /// 删除病历类别
        /// </summary>
        /// <param name="list">待删除的病历类别实体集合</param>
		/// <return></return>
        public void Delete(EntityList<CMedrectypeData> list)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // A whole EntityList is deleted in one call, and no count is returned.
                iRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 删除病历类别, 指定连接库
        /// </summary>
        /// <param name="list">待删除的病历类别实体集合</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return></return>
        public void Delete(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This bulk delete runs on the given connection index, which is passed through
                // unchanged.
                iRules.Delete(list , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 保存病历类别
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <return></return>
        public void Save(CMedrectypeData entity)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // Unlike Insert and Update, Save returns nothing, so the caller gets no row count
                // from it.
                iRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 保存病历类别, 指定连接库
        /// </summary>
        /// <param name="entity">病历类别实体</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return></return>
        public void Save(CMedrectypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This single save uses the chosen connection index, forwarded without checks.
                iRules.Save(entity , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 保存病历类别
        /// </summary>
        /// <param name="list">病历类别实体集合</param>
        /// <return></return>
        public void Save(EntityList<CMedrectypeData> list)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The whole list is saved in one call, and any failure arrives as a single
                // LogonException for that call.
                iRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 保存病历类别
        /// </summary>
        /// <param name="list">病历类别实体集合</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <return></return>
        public void Save(EntityList<CMedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This list save runs on the given connection index, passed through unchanged.
                iRules.Save(list , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的(全部属性赋值)记录.
        /// </summary>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAll()
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The EntityList built by the rules layer is returned without being copied or
                // filtered.
                return iRules.GetAll();
            }
            catch (Exception ex)
            {
                // This is the same wrapping as the other methods, so read failures cannot be told
                // apart from write failures by exception type.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 获取所有的(全部属性赋值)记录.
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAll( int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // All records are read through the given connection index.
                return iRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有的(全部属性赋值)记录.
        /// </summary>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // isOrderBy and context are passed on untouched, and the rules layer's matching
                // GetAll overload fixes what they mean.
                return iRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 获取所有的(全部属性赋值)记录.
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This is the same as the previous overload, with the connection index added as
                // the last argument.
                return iRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有的(仅包含主键属性值)记录.
        /// </summary>
        /// <param name="orderBy">排序的列ORDER BY cl1,cl2,...,DESC</param>
        /// <param name="sqlText">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The orderBy and sqlText strings go through exactly as given; the facade neither
                // adds nor strips a WHERE or ORDER BY keyword.
                return iRules.GetAll(orderBy , sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	
        /// <summary>
        /// 获取所有的(仅包含主键属性值)记录.
        /// </summary>
        /// <param name="orderBy">排序的列ORDER BY cl1,cl2,...,DESC</param>
        /// <param name="sqlText">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The same two strings and the connection index are all forwarded unchanged.
                return iRules.GetAll(orderBy , sqlText , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据条件取得记录.
        /// </summary>
        /// <param name="whereClause">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> Get( string whereClause)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // whereClause is forwarded word for word, and the facade neither adds nor removes
                // a WHERE keyword.
                return iRules.Get( whereClause);
            }
            catch (Exception ex)
            {
                // Any error from the rules layer, such as one raised while using the filter text,
                // is rethrown as a LogonException with the original inside.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件取得记录.
        /// </summary>
        /// <param name="whereClause">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> Get( string whereClause , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This filtered read runs on the chosen connection index.
                return iRules.Get( whereClause , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
		}

        /// <summary>
        /// 根据条件取得记录.
        /// </summary>
        /// <param name="whereClause">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> Get(string whereClause , bool isOrderBy, string context)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The filter, isOrderBy and context are forwarded in that order to the matching
                // rules overload.
                return iRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件取得记录.
        /// </summary>
        /// <param name="whereClause">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> Get(string whereClause, bool isOrderBy, string context , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The filter, ordering flag, context and connection index are all forwarded
                // unchanged.
                return iRules.Get(whereClause, isOrderBy, context , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
        }
        /// <summary>
        /// 根据条件取得记录.
        /// </summary>
        /// <param name="whereClause">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="orderBy">排序的列ORDER BY cl1,cl2,...,DESC</param>
        /// <param name="sqlText">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> Get(string whereClause , string orderBy , string sqlText)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // Both whereClause and sqlText are forwarded, and the rules layer decides how the
                // two are combined.
                return iRules.Get( whereClause , orderBy , sqlText );
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
		}
	
        /// <summary>
        /// 根据条件取得记录.
        /// </summary>
        /// <param name="whereClause">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="orderBy">排序的列ORDER BY cl1,cl2,...,DESC</param>
        /// <param name="sqlText">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> Get( string whereClause , string orderBy , string sqlText , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // The same three strings are forwarded, on the given connection index.
                return iRules.Get( whereClause , orderBy , sqlText , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
        }   
        /// <summary>
        /// 根据表定义中取得主键值相同的记录.
        /// </summary>
        /// <param name="medrecid">medrecid</param>
        /// <returns>病历类别实体</returns>
        public CMedrectypeData GetByPrimaryKey(string medrecid)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This returns a single CMedrectypeData, and the rules layer decides what comes
                // back when no record has this medrecid.
                return iRules.GetByPrimaryKey(medrecid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据表定义中取得主键值相同的记录.
        /// </summary>
        /// <param name="medrecid">medrecid</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体</returns>
        public CMedrectypeData GetByPrimaryKey(string medrecid , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This key lookup runs on the given connection index.
                return iRules.GetByPrimaryKey(medrecid , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
		}

        /// <summary>
        /// 根据表定义中取得主键值相同的记录.
        /// </summary>
        /// <param name="medrecid">medrecid</param>
        /// <param name="sqlText">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <returns>病历类别实体</returns>
        public CMedrectypeData GetByPrimaryKey(string medrecid , string sqlText)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This key lookup passes an extra sqlText filter along unchanged.
                return iRules.GetByPrimaryKey(medrecid , sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }    
	
        /// <summary>
        /// 根据表定义中取得主键值相同的记录.
        /// </summary>
        /// <param name="medrecid">medrecid</param>
        /// <param name="sqlText">自定义的SQL Where过滤语名，注意不要写WHERE关键字 </param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体</returns>
        public CMedrectypeData GetByPrimaryKey(string medrecid , string sqlText , int? otherConnectionStringIndex)
        {
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This key lookup forwards sqlText and the connection index unchanged.
                return iRules.GetByPrimaryKey(medrecid , sqlText , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
        }  

        /// <summary>
        /// 根据使用类型取得记录.
        /// </summary>
        /// <param name="usetype">使用类型</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetAllByUseType(string  usetype, int? otherConnectionStringIndex)
		{
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // This query exists only in the overload that takes a connection index, so callers
                // without one have to pass null explicitly.
                return iRules.GetAllByUseType( usetype, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}

        /// <summary>
        /// 根据等级取得记录.
        /// </summary>
        /// <param name="gradeId">等级</param>
        /// <param name="otherConnectionStringIndex">连接库</param>
        /// <returns>病历类别实体集合</returns>
        public EntityList<CMedrectypeData> GetByGradeId(string gradeId , int? otherConnectionStringIndex)
		{
            try
            {
                ICMedrectypeRules iRules = new CMedrectypeRules();
                // Like GetAllByUseType, this query is offered only with a connection index, and
                // gradeId is not checked here.
                return iRules.GetByGradeId(gradeId , otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
		}

    }
}
