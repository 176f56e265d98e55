/*
 * Maps rows of the I_BALANCE_INFODETAIL table to IBalanceInfodetailData entities and back through
 * the IDataAccess passed to the constructor. Writes bind entity properties as named parameters.
 * Reads run a SELECT, walk the IDataReader and turn each row into an entity through the shared
 * GetData mapper. Update, Delete and GetByPrimaryKey all match on the four columns MEDICARETYPE,
 * BALANCEID, MEDTYPE and DETAILID. GetBalanceTotal joins these detail rows with I_BALANCE_INFO to
 * build a summary DataSet.
 */
namespace EntityDAO.His.Medicare
{
    using System;
    using System.Text;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using EntityData.His.Medicare;

    /// <summary>
    /// IBalanceInfodetailDAO。
    /// 本类由代码生成工具生成。
    /// 操作表IBalanceInfodetail数据库对象。
    /// 创建日期：2010-11-5 15:10:24
    /// </summary> 
    public class IBalanceInfodetailDAO
    {
        /// <summary>
        /// 初始化Data,数据库访问对象。
        /// </summary>
        private IDataAccess data;

        /// <summary>  
        /// 构造器，实例化Data。  
        /// </summary>  
        public IBalanceInfodetailDAO(IDataAccess data)
        {
            // Stored as given with no null check, so a null argument only surfaces when a method
            // first calls through it.
            this.data = data;
        }

        /// <summary>
        /// 使用数据集过滤生成实体。
        /// </summary>
        ///<param name="reader">数据集</param>
        ///<returns>返回实体</returns>
        private IBalanceInfodetailData GetData(IDataReader reader)
        {
            // Mapping with no extra callback; GetAll, Get and GetByPrimaryKey use this for every
            // row they read.
            return GetData(reader, null);
        }

        /// <summary>
        /// 使用数据集过滤生成实体。
        /// </summary>
        ///<param name="reader">数据集</param>
        ///<param name="action">自定义过滤方法</param>
        ///<returns>返回实体</returns>
        private IBalanceInfodetailData GetData(IDataReader reader, Action<IDataReader, IBalanceInfodetailData> action)
        {
            // The entity starts with its default values. Any column holding DBNull is skipped
            // below, so the matching property keeps that default instead of being set.
            IBalanceInfodetailData entity = new IBalanceInfodetailData();
            // Each column is read by name, so any query handed to this mapper, including a custom
            // sqlText, must return all 28 columns listed here or the reader lookup fails.
            if (reader["MEDICARETYPE"] != DBNull.Value)
            {
                entity.Medicaretype = Convert.ToInt32(reader["MEDICARETYPE"]);
            }
            if (reader["BALANCEID"] != DBNull.Value)
            {
                entity.Balanceid = reader["BALANCEID"].ToString();
            }
            if (reader["MEDTYPE"] != DBNull.Value)
            {
                entity.Medtype = reader["MEDTYPE"].ToString();
            }
            if (reader["DETAILID"] != DBNull.Value)
            {
                entity.Detailid = reader["DETAILID"].ToString();
            }
            if (reader["ITEM1"] != DBNull.Value)
            {
                entity.Item1 = reader["ITEM1"].ToString();
            }
            if (reader["ITEM4"] != DBNull.Value)
            {
                entity.Item4 = reader["ITEM4"].ToString();
            }
            if (reader["ITEM5"] != DBNull.Value)
            {
                entity.Item5 = reader["ITEM5"].ToString();
            }
            if (reader["ITEM6"] != DBNull.Value)
            {
                entity.Item6 = reader["ITEM6"].ToString();
            }
            if (reader["ITEM7"] != DBNull.Value)
            {
                entity.Item7 = reader["ITEM7"].ToString();
            }
            if (reader["ITEM8"] != DBNull.Value)
            {
                entity.Item8 = reader["ITEM8"].ToString();
            }
            if (reader["ITEM9"] != DBNull.Value)
            {
                entity.Item9 = reader["ITEM9"].ToString();
            }
            if (reader["ITEM10"] != DBNull.Value)
            {
                entity.Item10 = Convert.ToInt32(reader["ITEM10"]);
            }
            if (reader["ITEM2"] != DBNull.Value)
            {
                entity.Item2 = reader["ITEM2"].ToString();
            }
            if (reader["ITEM3"] != DBNull.Value)
            {
                entity.Item3 = reader["ITEM3"].ToString();
            }
            if (reader["ITEM12"] != DBNull.Value)
            {
                entity.Item12 = Convert.ToInt32(reader["ITEM12"]);
            }
            if (reader["ITEM13"] != DBNull.Value)
            {
                entity.Item13 = Convert.ToDouble(reader["ITEM13"]);
            }
            if (reader["ITEM14"] != DBNull.Value)
            {
                entity.Item14 = Convert.ToDouble(reader["ITEM14"]);
            }
            if (reader["ITEM15"] != DBNull.Value)
            {
                entity.Item15 = reader["ITEM15"].ToString();
            }
            if (reader["DETAILTYPE"] != DBNull.Value)
            {
                entity.Detailtype = reader["DETAILTYPE"].ToString();
            }
            if (reader["ITEM11"] != DBNull.Value)
            {
                entity.Item11 = Convert.ToInt32(reader["ITEM11"]);
            }
            if (reader["ITEM16"] != DBNull.Value)
            {
                entity.Item16 = reader["ITEM16"].ToString();
            }
            if (reader["ITEM17"] != DBNull.Value)
            {
                entity.Item17 = reader["ITEM17"].ToString();
            }
            if (reader["ITEM18"] != DBNull.Value)
            {
                entity.Item18 = reader["ITEM18"].ToString();
            }
            if (reader["ITEM19"] != DBNull.Value)
            {
                entity.Item19 = reader["ITEM19"].ToString();
            }
            if (reader["ITEM20"] != DBNull.Value)
            {
                entity.Item20 = Convert.ToDouble(reader["ITEM20"]);
            }
            if (reader["ITEM21"] != DBNull.Value)
            {
                entity.Item21 = reader["ITEM21"].ToString();
            }
            if (reader["ITEM22"] != DBNull.Value)
            {
                entity.Item22 = reader["ITEM22"].ToString();
            }
            if (reader["ITEM23"] != DBNull.Value)
            {
                entity.Item23 = reader["ITEM23"].ToString();
            }
            // The optional callback runs after the standard columns are mapped, so it can
            // overwrite them or read further columns from the same row.
            if (action != null) action(reader, entity);
            // AcceptChange is called last so that it follows every assignment, including any made
            // by the callback.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 插入方法
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>影响行数</returns>
        public int Insert(IBalanceInfodetailData entity)
        {
            try
            {
                // A column added to the table has to appear in three places here: the column list,
                // the VALUES clause and the parameters below.
                string insertSql = "INSERT INTO I_BALANCE_INFODETAIL (MEDICARETYPE,BALANCEID,MEDTYPE,DETAILID,ITEM1,ITEM4,ITEM5,ITEM6,ITEM7,ITEM8,ITEM9,ITEM10,ITEM2,ITEM3,ITEM12,ITEM13,ITEM14,ITEM15,DETAILTYPE,ITEM11,ITEM16,ITEM17,ITEM18,ITEM19,ITEM20,ITEM21,ITEM22,ITEM23) VALUES (@MEDICARETYPE,@BALANCEID,@MEDTYPE,@DETAILID,@ITEM1,@ITEM4,@ITEM5,@ITEM6,@ITEM7,@ITEM8,@ITEM9,@ITEM10,@ITEM2,@ITEM3,@ITEM12,@ITEM13,@ITEM14,@ITEM15,@DETAILTYPE,@ITEM11,@ITEM16,@ITEM17,@ITEM18,@ITEM19,@ITEM20,@ITEM21,@ITEM22,@ITEM23)";
                QueryParameterCollection parm = new QueryParameterCollection();
				parm.Add("@MEDICARETYPE", entity.Medicaretype);
				parm.Add("@BALANCEID", entity.Balanceid);
				parm.Add("@MEDTYPE", entity.Medtype);
				parm.Add("@DETAILID", entity.Detailid);
				parm.Add("@ITEM1", entity.Item1);
				parm.Add("@ITEM4", entity.Item4);
				parm.Add("@ITEM5", entity.Item5);
				parm.Add("@ITEM6", entity.Item6);
				parm.Add("@ITEM7", entity.Item7);
				parm.Add("@ITEM8", entity.Item8);
				parm.Add("@ITEM9", entity.Item9);
				parm.Add("@ITEM10", entity.Item10);
				parm.Add("@ITEM2", entity.Item2);
				parm.Add("@ITEM3", entity.Item3);
				parm.Add("@ITEM12", entity.Item12);
				parm.Add("@ITEM13", entity.Item13);
				parm.Add("@ITEM14", entity.Item14);
				parm.Add("@ITEM15", entity.Item15);
				parm.Add("@DETAILTYPE", entity.Detailtype);
				parm.Add("@ITEM11", entity.Item11);
				parm.Add("@ITEM16", entity.Item16);
				parm.Add("@ITEM17", entity.Item17);
				parm.Add("@ITEM18", entity.Item18);
				parm.Add("@ITEM19", entity.Item19);
				parm.Add("@ITEM20", entity.Item20);
				parm.Add("@ITEM21", entity.Item21);
				parm.Add("@ITEM22", entity.Item22);
				parm.Add("@ITEM23", entity.Item23);
                // Returns the affected row count that ExecuteNonQuery reports.
                return data.ExecuteNonQuery(insertSql, parm);
            }
            catch (Exception ex)
            {
                // Any failure reaches callers as LogonException, with the message copied and the
                // original exception kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入方法(多个实体对象)
        /// </summary>
        /// <param name="entitys">实体对象</param>
        ///  <returns>int 0失败</returns>
        public int Insert(EntityList<IBalanceInfodetailData> entitys)
        {
            try
            {
                // Running total of the counts reported by each insert; an empty list skips the
                // loop and returns 0.
                int rowCount = 0;
                string insertSql = "INSERT INTO I_BALANCE_INFODETAIL (MEDICARETYPE,BALANCEID,MEDTYPE,DETAILID,ITEM1,ITEM4,ITEM5,ITEM6,ITEM7,ITEM8,ITEM9,ITEM10,ITEM2,ITEM3,ITEM12,ITEM13,ITEM14,ITEM15,DETAILTYPE,ITEM11,ITEM16,ITEM17,ITEM18,ITEM19,ITEM20,ITEM21,ITEM22,ITEM23) VALUES (@MEDICARETYPE,@BALANCEID,@MEDTYPE,@DETAILID,@ITEM1,@ITEM4,@ITEM5,@ITEM6,@ITEM7,@ITEM8,@ITEM9,@ITEM10,@ITEM2,@ITEM3,@ITEM12,@ITEM13,@ITEM14,@ITEM15,@DETAILTYPE,@ITEM11,@ITEM16,@ITEM17,@ITEM18,@ITEM19,@ITEM20,@ITEM21,@ITEM22,@ITEM23)";
                foreach (IBalanceInfodetailData entity in entitys)
                {
                    // A fresh parameter collection is built for each entity so no value from the
                    // previous row is carried over; only the SQL text is shared.
                    QueryParameterCollection parm = new QueryParameterCollection();
                    parm.Add("@MEDICARETYPE", entity.Medicaretype);
                    parm.Add("@BALANCEID", entity.Balanceid);
                    parm.Add("@MEDTYPE", entity.Medtype);
                    parm.Add("@DETAILID", entity.Detailid);
                    parm.Add("@ITEM1", entity.Item1);
                    parm.Add("@ITEM4", entity.Item4);
                    parm.Add("@ITEM5", entity.Item5);
                    parm.Add("@ITEM6", entity.Item6);
                    parm.Add("@ITEM7", entity.Item7);
                    parm.Add("@ITEM8", entity.Item8);
                    parm.Add("@ITEM9", entity.Item9);
                    parm.Add("@ITEM10", entity.Item10);
                    parm.Add("@ITEM2", entity.Item2);
                    parm.Add("@ITEM3", entity.Item3);
                    parm.Add("@ITEM12", entity.Item12);
                    parm.Add("@ITEM13", entity.Item13);
                    parm.Add("@ITEM14", entity.Item14);
                    parm.Add("@ITEM15", entity.Item15);
                    parm.Add("@DETAILTYPE", entity.Detailtype);
                    parm.Add("@ITEM11", entity.Item11);
                    parm.Add("@ITEM16", entity.Item16);
                    parm.Add("@ITEM17", entity.Item17);
                    parm.Add("@ITEM18", entity.Item18);
                    parm.Add("@ITEM19", entity.Item19);
                    parm.Add("@ITEM20", entity.Item20);
                    parm.Add("@ITEM21", entity.Item21);
                    parm.Add("@ITEM22", entity.Item22);
                    parm.Add("@ITEM23", entity.Item23);
                    // Each entity is its own INSERT. If one throws, this method itself does not
                    // undo rows inserted in earlier iterations, and the running count is lost with
                    // the exception.
                    rowCount = rowCount + data.ExecuteNonQuery(insertSql, parm);
                }
                return rowCount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>影响行数</returns>
        public int Update(IBalanceInfodetailData entity)
        {
            try
            {
                // Only the 24 non-key columns are set. MEDICARETYPE, BALANCEID, MEDTYPE and
                // DETAILID only select the row, so changing a key property on the entity updates
                // whichever row matches the new values, or none, rather than renaming the row.
                string updateSql = "UPDATE I_BALANCE_INFODETAIL SET ITEM1=@ITEM1,ITEM4=@ITEM4,ITEM5=@ITEM5,ITEM6=@ITEM6,ITEM7=@ITEM7,ITEM8=@ITEM8,ITEM9=@ITEM9,ITEM10=@ITEM10,ITEM2=@ITEM2,ITEM3=@ITEM3,ITEM12=@ITEM12,ITEM13=@ITEM13,ITEM14=@ITEM14,ITEM15=@ITEM15,DETAILTYPE=@DETAILTYPE,ITEM11=@ITEM11,ITEM16=@ITEM16,ITEM17=@ITEM17,ITEM18=@ITEM18,ITEM19=@ITEM19,ITEM20=@ITEM20,ITEM21=@ITEM21,ITEM22=@ITEM22,ITEM23=@ITEM23 WHERE MEDICARETYPE=@MEDICARETYPE AND BALANCEID=@BALANCEID AND MEDTYPE=@MEDTYPE AND DETAILID=@DETAILID";
                QueryParameterCollection parm = new QueryParameterCollection();
                parm.Add("@ITEM1", entity.Item1);
				parm.Add("@ITEM4", entity.Item4);
				parm.Add("@ITEM5", entity.Item5);
				parm.Add("@ITEM6", entity.Item6);
				parm.Add("@ITEM7", entity.Item7);
				parm.Add("@ITEM8", entity.Item8);
				parm.Add("@ITEM9", entity.Item9);
				parm.Add("@ITEM10", entity.Item10);
				parm.Add("@ITEM2", entity.Item2);
				parm.Add("@ITEM3", entity.Item3);
				parm.Add("@ITEM12", entity.Item12);
				parm.Add("@ITEM13", entity.Item13);
				parm.Add("@ITEM14", entity.Item14);
				parm.Add("@ITEM15", entity.Item15);
				parm.Add("@DETAILTYPE", entity.Detailtype);
				parm.Add("@ITEM11", entity.Item11);
				parm.Add("@ITEM16", entity.Item16);
				parm.Add("@ITEM17", entity.Item17);
				parm.Add("@ITEM18", entity.Item18);
				parm.Add("@ITEM19", entity.Item19);
				parm.Add("@ITEM20", entity.Item20);
				parm.Add("@ITEM21", entity.Item21);
				parm.Add("@ITEM22", entity.Item22);
				parm.Add("@ITEM23", entity.Item23);
				// The four key values feed the WHERE clause.
				parm.Add("@MEDICARETYPE", entity.Medicaretype);
				parm.Add("@BALANCEID", entity.Balanceid);
				parm.Add("@MEDTYPE", entity.Medtype);
				parm.Add("@DETAILID", entity.Detailid);
                // Returns 0 when no row matches the key.
                return data.ExecuteNonQuery(updateSql, parm);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <returns>影响行数</returns>
        public int Delete(int medicaretype, string balanceid, string medtype, string detailid)
        {
            try
            {
                // Removes the rows matching all four key parts and returns how many were removed,
                // 0 if none matched.
                string deleteSql = "DELETE FROM I_BALANCE_INFODETAIL WHERE MEDICARETYPE=@MEDICARETYPE AND BALANCEID=@BALANCEID AND MEDTYPE=@MEDTYPE AND DETAILID=@DETAILID";
                QueryParameterCollection parm = new QueryParameterCollection();
                parm.Add("@MEDICARETYPE", medicaretype);
                parm.Add("@BALANCEID", balanceid);
                parm.Add("@MEDTYPE", medtype);
                parm.Add("@DETAILID", detailid);
                return data.ExecuteNonQuery(deleteSql, parm);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="balanceId"></param>
        /// <param name="medtype"></param>
        public void DeleteInfoDetail(string balanceId, string medtype)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                // Matches on BALANCEID and MEDTYPE only, so every detail row of that balance and
                // MEDTYPE goes, whatever its MEDICARETYPE, DETAILID or DETAILTYPE. The affected
                // row count is not returned.
                str.Append("DELETE FROM I_BALANCE_INFODETAIL  where BALANCEID=@BALANCEID and MEDTYPE=@MEDTYPE");
                // Capacity 2 matches the two parameters added below.
                QueryParameterCollection parm = new QueryParameterCollection(2);
                parm.Add("@BALANCEID", balanceId);
                parm.Add("@MEDTYPE", medtype);
                data.ExecuteNonQuery(str.ToString(), parm); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>EntityList Of IBalanceInfodetail</returns>
        public EntityList<IBalanceInfodetailData> GetAll()
        {
            // Null literals pick the string overload, giving the default column list with no ORDER
            // BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 查询全部数据；可按OrderBy排序；可自定义SqlText、WhereClause
        /// </summary>
        /// <param name="isOrderBy">是否排序,boolean型</param>
        /// <param name="context">orderby子句,string型</param>
        /// <returns>EntityList Of IBalanceInfodetail</returns>
        public EntityList<IBalanceInfodetailData> GetAll(bool isOrderBy, string context)
        {
            // The one string means different things by flag. With true it is an ORDER BY
            // expression; with false it replaces the whole SELECT. For example, GetAll(true,
            // "DETAILID") sorts the default query by DETAILID, while GetAll(false, someSelect)
            // runs someSelect unsorted.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 查询全部数据；可按OrderBy排序；可自定义SqlText、WhereClause
        /// </summary>
        /// <param name="orderBy">orderby子句,string型</param> 
        /// <param name="sqlText">sqlText语句,string型</param>
        /// <returns>EntityList Of IBalanceInfodetail</returns>
        public EntityList<IBalanceInfodetailData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<IBalanceInfodetailData> entites = new EntityList<IBalanceInfodetailData>();
                // The ORDER BY keyword is added here, so callers pass only the expression; null or
                // empty means no sorting.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT but still gets the ORDER BY
                // appended. Its result must carry every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MEDICARETYPE,BALANCEID,MEDTYPE,DETAILID,ITEM1,ITEM4,ITEM5,ITEM6,ITEM7,ITEM8,ITEM9,ITEM10,ITEM2,ITEM3,ITEM12,ITEM13,ITEM14,ITEM15,DETAILTYPE,ITEM11,ITEM16,ITEM17,ITEM18,ITEM19,ITEM20,ITEM21,ITEM22,ITEM23 FROM I_BALANCE_INFODETAIL" + orderBy : sqlText + orderBy;
                // The using block disposes the reader before the list is returned, and also when
                // mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        IBalanceInfodetailData entity = GetData(reader);
                        entites.Add(entity);
                    }
                }
                return entites;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据指定的条件和排序读取数据集
        /// </summary>
        /// <param name="whereClause">where子句,string型</param>
        /// <returns>EntityList Of IBalanceInfodetail</returns>
        public EntityList<IBalanceInfodetailData> Get(string whereClause)
        {
            // Uses the default SELECT with no ORDER BY; a null or empty whereClause returns every
            // row, as GetAll does.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据指定的条件和排序读取数据集；可按OrderBy排序
        /// </summary>
        /// <param name="whereClause">where子句,string型</param>
        /// <param name="isOrderBy">是否排序,boolean型</param>
        /// <param name="context">orderby子句,string型</param>
        /// <returns>EntityList Of IBalanceInfodetail</returns>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll, the flag decides whether context is an ORDER BY expression or a full
            // replacement SELECT; whereClause is appended in both cases.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }

        }

        /// <summary>
        /// 根据指定的条件和排序读取数据集；可按OrderBy排序；可自定义SqlText、WhereClause
        /// </summary>
        /// <param name="whereClause">where子句,string型</param>
        /// <param name="orderBy">orderby子句,string型</param> 
        /// <param name="sqlText">sqlText语句,string型</param>
        /// <returns>EntityList Of IBalanceInfodetail</returns>
        public EntityList<IBalanceInfodetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<IBalanceInfodetailData> entites = new EntityList<IBalanceInfodetailData>();
                // The WHERE and ORDER BY keywords are prefixed here. With whereClause
                // "BALANCEID='B1'" and orderBy "DETAILID", the default text ends in FROM
                // I_BALANCE_INFODETAIL WHERE BALANCEID='B1' ORDER BY DETAILID.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText gets the WHERE and ORDER BY appended after it. It must
                // therefore end where a WHERE clause can follow, and must not carry a WHERE of its
                // own when whereClause is given.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MEDICARETYPE,BALANCEID,MEDTYPE,DETAILID,ITEM1,ITEM4,ITEM5,ITEM6,ITEM7,ITEM8,ITEM9,ITEM10,ITEM2,ITEM3,ITEM12,ITEM13,ITEM14,ITEM15,DETAILTYPE,ITEM11,ITEM16,ITEM17,ITEM18,ITEM19,ITEM20,ITEM21,ITEM22,ITEM23 FROM I_BALANCE_INFODETAIL" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        IBalanceInfodetailData entity = GetData(reader);
                        entites.Add(entity);
                    }
                }
                return entites;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询某条数据
        /// </summary>
		/// <param name="medicaretype">字段说明:</param>
		/// <param name="balanceid">字段说明:</param>
		/// <param name="medtype">字段说明:</param>
		/// <param name="detailid">字段说明:</param>
        /// <returns>IBalanceInfodetail实体</returns>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid)
        {
            return GetByPrimaryKey(medicaretype, balanceid, medtype, detailid, null);
        }

        /// <summary>
        /// 根据主键查询数据；可自定义SqlText
        /// </summary>
		/// <param name="medicaretype">字段说明:</param>
		/// <param name="balanceid">字段说明:</param>
		/// <param name="medtype">字段说明:</param>
		/// <param name="detailid">字段说明:</param> 
        /// <param name="sqlText">sqlText语句,string型</param>
        /// <returns>IBalanceInfodetail实体</returns>
        public IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, string sqlText)
        {
            try
            {
                IBalanceInfodetailData entity = null;
                // A custom sqlText replaces the whole statement but is still run with the four key
                // parameters, so it can refer to @MEDICARETYPE, @BALANCEID, @MEDTYPE and
                // @DETAILID.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MEDICARETYPE,BALANCEID,MEDTYPE,DETAILID,ITEM1,ITEM4,ITEM5,ITEM6,ITEM7,ITEM8,ITEM9,ITEM10,ITEM2,ITEM3,ITEM12,ITEM13,ITEM14,ITEM15,DETAILTYPE,ITEM11,ITEM16,ITEM17,ITEM18,ITEM19,ITEM20,ITEM21,ITEM22,ITEM23 FROM I_BALANCE_INFODETAIL WHERE MEDICARETYPE=@MEDICARETYPE AND BALANCEID=@BALANCEID AND MEDTYPE=@MEDTYPE AND DETAILID=@DETAILID" : sqlText;
                QueryParameterCollection parm = new QueryParameterCollection();
				parm.Add("@MEDICARETYPE", medicaretype);
				parm.Add("@BALANCEID", balanceid);
				parm.Add("@MEDTYPE", medtype);
				parm.Add("@DETAILID", detailid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parm))
                {
                    // Every row read overwrites entity, so if the query returns several rows the
                    // last one is returned. When there is no row, the result stays null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到统计资料
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="Sbbh"></param>
        /// <param name="QSType"></param>
        /// <param name="dtStartDate"></param>
        /// <param name="dtEndDate"></param>
        /// <returns></returns>
        public DataSet GetBalanceTotal(string whereClause,string Sbbh ,string QSType , DateTime dtStartDate, DateTime dtEndDate)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection param ;
                DataSet ds= new DataSet();
                // Inner query AA sums ITEM13 and ITEM14 per BALANCEID over detail rows whose
                // DETAILTYPE equals the literal and whose ITEM1 and ITEM9 equal the two filters.
                // BB takes I_BALANCE_INFO rows with BALANCESIGN '2' and OPERATEDATE in the
                // inclusive date range. The outer query joins them on BALANCEID and sums BB's
                // TOTALMONEY and PERSONMONEY alongside the AA sums. Because ITEM1 and ITEM9 are
                // fixed by equality, grouping on SBJG and QSLB yields at most one row.
                strSql = " SELECT SBJG ykb037,QSLB yka316,SUM(TOTALMONEY) yka055,SUM(SBJJ) yka107,SUM(GRZH) yka065,SUM(PERSONMONEY) XJZF FROM \r\n"
                        +"                        (SELECT ITEM1 SBJG,ITEM9 QSLB,BALANCEID,SUM(ITEM13) SBJJ ,SUM(ITEM14) GRZH \r\n"
                        + "                        FROM I_BALANCE_INFODETAIL WHERE DETAILTYPE = '结算' AND ITEM1 =@SBBH AND ITEM9 =@QSType GROUP BY ITEM1,ITEM9,BALANCEID) AS AA,\r\n"
                        +"                        (SELECT * FROM I_BALANCE_INFO WHERE BALANCESIGN ='2' AND OPERATEDATE >= @STARTDATE AND OPERATEDATE<= @ENDDATE) BB\r\n"
                        +"                        WHERE AA.BALANCEID= BB.BALANCEID\r\n"
                        +"                        GROUP BY SBJG,QSLB";
                
                param = new QueryParameterCollection(4);
                param.Add("@SBBH", Sbbh);
                param.Add("@QSType", QSType);
                // Both dates are bound as given, so a time part on dtEndDate limits the upper
                // bound. An end value at midnight excludes later times on that day.
                param.Add("@STARTDATE", dtStartDate);
                param.Add("@ENDDATE", dtEndDate);
                data.ExecuteDataset(strSql, param, ds);

                // An empty result returns null instead of an empty DataSet, so callers must check
                // for null before reading Tables[0].
                if (ds.Tables[0].Rows.Count > 0)
                    return ds;
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
