/*
 * Runs inserts, updates, deletes, saves and queries for EGradeData records, leaving the SQL itself
 * to EGradeDAO. Each write builds a lambda and hands it to Common, which opens the connection
 * picked by an optional connection-string index and starts one transaction. Common then runs the
 * lambda with that connection and a new DAO, commits or rolls back, and closes the connection.
 * Reads skip the transaction: they open a connection, make one DAO call and close it. Overloads
 * without an index pass null. Saves dispatch on each entity's EditState, and every insert path
 * first assigns a new Gradeid.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using EntityData.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
/// <summary>
/// EGradeRules:病历医师级别权限管理服务接口定义
/// 1、Insert       ：插入
/// 2、Update       ：更新
/// 3、Delete       ：删除
/// 4、Save         ：保存
/// 5、GetAll       ：获取所有行
/// 6、GetGrade     ：获得病历医师级别权限信息
/// 7、Get          ：条件查询
/// 8、GetByPrimaryKey：根据主键查询
/// 9、GetByMedrecIdAndPhase：根据病历ID和发生时间点查询
/// </summary>
	public class EGradeRules : BusinessRulesBase,IEGradeRules
	{
		///<summary>
		/// 通用的函数处理过程
		/// func        ：方法
		/// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EGradeDAO, int> func)
		{
			// The caller's index, or null from the short overloads, picks the connection, so one
			// call can target a different database.
			IDataAccess data= GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			// The transaction starts after Open and covers everything func does, so a batch of
			// inserts, updates or deletes commits or rolls back as one unit.
			SingleTransaction tran = new SingleTransaction (data);
			tran.Begin();

            try
            {
                EGradeDAO dao = new EGradeDAO(data);
                // Whatever func returns is passed back unchanged; the batch and save lambdas
                // always return 1, so only the single-entity Insert, Update and Delete report a
                // DAO result.
                int result = func(data, dao); //service 中调用的具体业务方法

                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, and the original exception is kept as the
                // inner exception of the LogonException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
			finally
			{
				// The finally block closes the connection on both success and failure, after
				// Commit or Rollback has run.
				data.Close();
			}
		}

		///<summary>
		/// Service接口定义:Insert：插入
		///</summary>
		public int Insert(EGradeData entity)
		{
            return Insert(entity, null);
		}

        public int Insert ( EGradeData entity, int? otherConnectionStringIndex )
        {
            Func<IDataAccess, EGradeDAO, int> func = ( data, dao ) =>
            {
                // The key is built before the insert from GetMaxNo("E_GRADE"), left-padded with
                // zeros to four characters: a returned "7" becomes "0007". A value of four or more
                // characters is left as is, since PadLeft never truncates. Any Gradeid the caller
                // set is overwritten.
                entity.Gradeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_GRADE").PadLeft(4, '0');
                int result = dao.Insert(entity);

                // AcceptChange runs inside the lambda, so the entity is marked accepted before
                // Common commits.
                entity.AcceptChange();

                return result;
            };
            return Common ( otherConnectionStringIndex, func );
        }

        ///<summary>
        /// Service接口定义：批量Insert
        ///</summary>
        public void Insert(EntityList<EGradeData> list)
        {
            Insert(list, null);
        }

        ///<summary>
        /// Service接口定义：批量Insert
        ///</summary>
        public void Insert (EntityList<EGradeData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, EGradeDAO, int> func = (data, dao ) =>
                {
                    foreach (EGradeData entity in list)
                    {
                        // Each entity gets its own GetMaxNo call inside the loop. If any insert
                        // throws, Common rolls back every row inserted earlier in the list.
                        entity.Gradeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_GRADE").PadLeft(4, '0');
                        dao.Insert(entity);
                    }

                    // AcceptChange is called once on the whole list, and only after every insert
                    // has succeeded.
                    list.AcceptChange();

                    return 1;
                };

            Common ( otherConnectionStringIndex, func );

        }

		///<summary>
		/// Service接口定义:Update：更新
		///</summary>
		public int Update(EGradeData entity)
		{
            return Update(entity, null);
		}

        public int Update ( EGradeData entity, int? otherConnectionStringIndex )
        {
            Func<IDataAccess, EGradeDAO, int> func = ( data, dao ) =>
            {
                // The count or status from dao.Update is returned to the caller through Common.
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            };

            return Common ( otherConnectionStringIndex, func );
        }

        ///<summary>
        /// Service接口定义：批量Update
        ///</summary>
        public void Update(EntityList<EGradeData> list)
		{
            Update(list, null);
		}

        ///<summary>
        /// Service接口定义：批量Update
        ///</summary>
        public void Update (EntityList<EGradeData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, EGradeDAO, int> func = (data, dao ) =>
                {

                    foreach (EGradeData entity in list)
                    {
                        // The result of each single update is discarded, so the caller cannot tell
                        // how many rows changed.
                        dao.Update(entity);
                    }

                    list.AcceptChange();

                    return 1;
                };

            Common ( otherConnectionStringIndex, func );
        }

		///<summary>
		/// Service接口定义:Delete：按主键删除
		///</summary>
		public int Delete(string gradeid)
		{
            return Delete(gradeid, null);
		}

        public int Delete ( string gradeid, int? otherConnectionStringIndex )
        {
            Func<IDataAccess, EGradeDAO, int> func = ( data, dao ) =>
            {

                // Deletion is by key alone, and no entity state is touched.
                return dao.Delete(gradeid);
            };

            return Common ( otherConnectionStringIndex, func );
        }


		///<summary>
		/// Service接口定义:Delete：按实体删除
		///</summary>
		public int Delete(EGradeData entity)
		{
			// Only Gradeid is read from the entity. This overload goes through Delete(string),
			// which passes a null index.
			return Delete(entity.Gradeid);
		}

        public int Delete ( EGradeData entity, int? otherConnectionStringIndex )
        {

            // The entity is reduced to its key and passed on with the caller's connection index.
            int result = Delete(entity.Gradeid,otherConnectionStringIndex);

            return result;
        }

        ///<summary>
        /// Service接口定义：批量删除 
        ///</summary>
		public void Delete(EntityList<EGradeData> list)
		{
            Delete(list, null);
		}

        ///<summary>
        /// Service接口定义：批量删除 
        ///</summary>
		public void Delete (EntityList<EGradeData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, EGradeDAO, int> func = (data, dao ) =>
                {

                    foreach (EGradeData entity in list)
                    {
                        // Deletes run one key at a time in a single transaction. The list and its
                        // entities are not passed to AcceptChange here.
                        dao.Delete(entity.Gradeid);
                    }

                    return 1;

                };

            Common ( otherConnectionStringIndex, func );

		}

		///<summary>
        /// Service接口定义：Save：实体保存
		///</summary>
		public void Save(EGradeData entity)
		{
            Save(entity, null);
		}

        public void Save (EGradeData entity, int? otherConnectionStringIndex )
        {
            Func<IDataAccess, EGradeDAO, int> func = ( data, dao ) =>
            {

                // UnChanged and any unlisted state return at once without AcceptChange. Modified,
                // Added and Deleted break out of the switch and fall through to AcceptChange.
                switch (entity.EditState)
                {
                    case SystemFramework.NewCommon.EntityState.UnChanged:
                        return 1;
                    case SystemFramework.NewCommon.EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Added:
                        // An Added entity always gets a fresh padded key, replacing whatever
                        // Gradeid it carried.
                        entity.Gradeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_GRADE").PadLeft(4, '0');
                        dao.Insert(entity);
                        break;

                    case SystemFramework.NewCommon.EntityState.Deleted:
                        // A Deleted entity is removed by its existing Gradeid.
                        dao.Delete(entity.Gradeid);
                        break;

                    default:
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            };

            Common ( otherConnectionStringIndex, func );

        }
        
        /// <summary>
        /// Service接口定义：批量Save
        /// </summary>
		public void Save(EntityList<EGradeData> list)
		{
            Save(list, null);
		}

        /// <summary>
        /// Service接口定义：批量Save
        /// </summary>
		public void Save (EntityList<EGradeData> list, int? otherConnectionStringIndex)
		{
            Func<IDataAccess, EGradeDAO, int> func = (data, dao ) =>
                {
                    foreach (EGradeData entity in list)
                    {
                        // This is the same dispatch as the single Save, except each case uses
                        // break rather than return, so the loop goes on to the next entity.
                        switch (entity.EditState)
                        {
                            case SystemFramework.NewCommon.EntityState.UnChanged:
                                break;
                            case SystemFramework.NewCommon.EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case SystemFramework.NewCommon.EntityState.Added:
                                entity.Gradeid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_GRADE").PadLeft(4, '0');
                                dao.Insert(entity);
                                break;

                            case SystemFramework.NewCommon.EntityState.Deleted:
                                dao.Delete(entity.Gradeid);
                                break;

                            default:
                                break;
                        }
                    }
                    // DeleteList is processed after the main loop; a null DeleteList is skipped.
                    // Its entries are deleted by Gradeid whatever their EditState.
                    if (list.DeleteList != null)
                    {
                        foreach (EGradeData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Gradeid);
                        }
                    }

                    // A single AcceptChange on the list covers both passes, and it is reached only
                    // if every update, insert and delete succeeded.
                    list.AcceptChange();

                    return 1;
                };

            Common ( otherConnectionStringIndex, func );

		}
        
        ///<summary>
        /// Service接口定义：GetAll：获取所有行
        ///</summary>
		public EntityList<EGradeData> GetAll()
		{
            return GetAll(null, null, null);
		}

        public EntityList<EGradeData> GetAll ( int? otherConnectionStringIndex )
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

		///<summary>
		/// Service接口定义：GetAll：获取所有行 
		///</summary>
		public EntityList<EGradeData> GetAll(bool isOrderBy, string context)
		{
			// The flag decides which slot context fills: GetAll(true, "X") becomes GetAll("X",
			// null, null) with "X" as orderBy, while GetAll(false, "X") becomes GetAll(null, "X",
			// null) with "X" as sqlText.
			if (isOrderBy)
			{
                return GetAll(context, null, null);
			}
			else
			{
                return GetAll(null, context, null);
			}
            
		}

        public EntityList<EGradeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// This uses the same mapping as the two-argument form, with the caller's connection
			// index passed through.
			if (isOrderBy)
			{
                return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
                return GetAll(null, context, otherConnectionStringIndex);
			}
            
		}
        ///<summary>
        /// Service接口定义：GetAll，获取所有行
        /// orderBy			：排序条件
        /// sqlText			：SQL条件语句
        ///</summary>
        public EntityList<EGradeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy,sqlText,null);;
        }

        public EntityList<EGradeData> GetAll ( string orderBy, string sqlText, int? otherConnectionStringIndex )
        {
            // Reads open a connection without a transaction. Any failure, including one during
            // Open's caller-side DAO work, surfaces as a LogonException.
            IDataAccess data = GetDataAccessByConnectionStringIndex (otherConnectionStringIndex);
            data.Open();
            try
            {

                EGradeDAO dao = new EGradeDAO(data);
                // orderBy and sqlText go to the DAO unchanged; either may be null, and the DAO
                // decides how they shape the query.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Service接口定义：GetGrade：获取病历医师级别权限信息
        /// </summary>
        public EntityList<EGradeData> GetGrade()
        {
            // GetGrade has no index overload and always passes null.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                EGradeDAO dao = new EGradeDAO(data);
                return dao.GetGrade();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
		///<summary>
		/// Service接口定义：Get：通过whereClause获取相应的对象列表
		///</summary>
		public EntityList<EGradeData> Get(string whereClause)
		{
            // Only the filter is supplied; orderBy, sqlText and the connection index are all null.
            return Get(whereClause, null, null, null);
		}

        public EntityList<EGradeData> Get ( string whereClause, int? otherConnectionStringIndex )
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<EGradeData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Just as in GetAll, the flag sends context either to orderBy (true) or to sqlText
			// (false), while whereClause is always passed through.
			if (isOrderBy)
			{
                return Get(whereClause, context, null, null);
			}
			else
			{
                return Get(whereClause,  null, context, null);
			}
            
		}
        public EntityList<EGradeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }

        }
        ///<summary>
        /// Service接口定义：Get：通过SQL语句查询
        ///</summary>
        public EntityList<EGradeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause,orderBy, sqlText, null);
        }

        public EntityList<EGradeData> Get ( string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex )
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex (otherConnectionStringIndex);
            data.Open();
            try
            {
                EGradeDAO dao = new EGradeDAO(data);
                // whereClause, orderBy and sqlText reach the DAO as given.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

		///<summary>
		/// Service接口定义：GetByPrimaryKey：按主键查询
		///</summary>
		public EGradeData GetByPrimaryKey(string gradeid)
		{
            return GetByPrimaryKey(gradeid, null, null);
		}

        public EGradeData GetByPrimaryKey ( string gradeid, int? otherConnectionStringIndex )
        {
            return GetByPrimaryKey(gradeid, null, otherConnectionStringIndex);
        }

        ///<summary>
        /// Service接口定义：GetByPrimaryKey，按主键查询
        ///</summary>
        public EGradeData GetByPrimaryKey(string gradeid, string sqlText)
        {
            return GetByPrimaryKey(gradeid, sqlText, null);
        }

        public EGradeData GetByPrimaryKey ( string gradeid, string sqlText, int? otherConnectionStringIndex )
        {
            // Lookup by key on its own connection, which the finally block closes even when the
            // DAO throws. sqlText is null in the shorter overloads.
            IDataAccess data = GetDataAccessByConnectionStringIndex (otherConnectionStringIndex);
            data.Open();
            try
            {

                EGradeDAO dao = new EGradeDAO(data);
                return dao.GetByPrimaryKey(gradeid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        
        /// <summary>
        /// Service接口定义：GetByMedrecIdAndPhase：根据病历ID和发生时间点查询
        /// </summary>
        public EntityList<EGradeData> GetByMedrecIdAndPhase(string medrecId, string phase,int? otherConnectionStringIndex)
        {
            // Only this index-taking form exists, so callers wanting the default connection pass
            // null explicitly.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EGradeDAO dao = new EGradeDAO(data);
                // Both medrecId and phase are passed to the DAO unchanged, and the DAO's list is
                // returned as is.
                return dao.GetByMedrecIdAndPhase(medrecId, phase);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
