/*
 * Reads and writes obstetric record rows in table M_TEND_OBSTETRICS as MTendObstetricsData
 * entities. All reads go through GetData, which copies the 20 columns onto a new entity, then runs
 * an optional hook and calls AcceptChange. Insert takes a new TENDID from EMaxValueDAO before
 * binding parameters, while Update and Delete find the row by TENDID. The list readers build their
 * SELECT by appending optional WHERE and ORDER BY text to the default or a caller-supplied
 * statement. Database errors are rethrown as LogonException carrying the original message and
 * inner exception.
 */
using System;
using System.Data;
using EntityData.His.MobileDoctor;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.MobileDoctor
{
    /// <summary>
    /// 产科记录单DAO
    /// </summary>
    public class MTendObstetricsDAO
    {
        /// <summary>
        /// Access object given to the constructor and used by every statement here; it is not
        /// checked for null, so a null one fails on first use.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public MTendObstetricsDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private MTendObstetricsData GetData(IDataReader reader)
        {
            // A null hook means only the 20 standard columns are mapped.
            return GetData(reader, null);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private MTendObstetricsData GetData(IDataReader reader, Action<IDataReader, MTendObstetricsData> action)
        {
            // Each column is read by name, so the reader must expose all 20 columns even when a
            // custom query is used, or the indexer fails; DBNull columns are skipped, leaving the
            // entity's own default for that property.
            MTendObstetricsData entity = new MTendObstetricsData();

            if (reader["TENDID"] != DBNull.Value)
            {
                // Values are stored through ToString, so numeric or date columns arrive as their
                // string form.
                entity.Tendid = reader["TENDID"].ToString();
            }

            if (reader["TENDDETAILID"] != DBNull.Value)
            {
                entity.Tenddetailid = reader["TENDDETAILID"].ToString();
            }
            if (reader["TENDTYPE"] != DBNull.Value)
            {
                entity.Tendtype = reader["TENDTYPE"].ToString();
            }
            if (reader["PALACEEND"] != DBNull.Value)
            {
                entity.Palaceend = reader["PALACEEND"].ToString();
            }
            if (reader["UTREUSTEXTURE"] != DBNull.Value)
            {
                entity.Utreustexture = reader["UTREUSTEXTURE"].ToString();
            }
            if (reader["LIMB"] != DBNull.Value)
            {
                entity.Limb = reader["LIMB"].ToString();
            }
            if (reader["LACTATION"] != DBNull.Value)
            {
                entity.Lactation = reader["LACTATION"].ToString();
            }
            if (reader["LOCHIANORMAL"] != DBNull.Value)
            {
                entity.Lochianormal = reader["LOCHIANORMAL"].ToString();
            }
            if (reader["LOCHIA"] != DBNull.Value)
            {
                entity.Lochia = reader["LOCHIA"].ToString();
            }
            if (reader["FETALHEART"] != DBNull.Value)
            {
                entity.Fetalheart = reader["FETALHEART"].ToString();
            }
            if (reader["FETALMOVEMENT"] != DBNull.Value)
            {
                entity.Fetalmovement = reader["FETALMOVEMENT"].ToString();
            }
            if (reader["CONTRACTIONSDEGREE"] != DBNull.Value)
            {
                entity.Contractionsdegree = reader["CONTRACTIONSDEGREE"].ToString();
            }
            if (reader["CONTRACTIONSINTERMITTENT"] != DBNull.Value)
            {
                entity.Contractionsintermittent = reader["CONTRACTIONSINTERMITTENT"].ToString();
            }
            if (reader["CONTRACTIONSCONTINUED"] != DBNull.Value)
            {
                entity.Contractionscontinued = reader["CONTRACTIONSCONTINUED"].ToString();
            }
            if (reader["CERVIX"] != DBNull.Value)
            {
                entity.Cervix = reader["CERVIX"].ToString();
            }
            if (reader["VAGINAWATERCOLOR"] != DBNull.Value)
            {
                entity.Vaginawatercolor = reader["VAGINAWATERCOLOR"].ToString();
            }
            if (reader["VAGINAWATERMEASURE"] != DBNull.Value)
            {
                entity.Vaginawatermeasure = reader["VAGINAWATERMEASURE"].ToString();
            }
            if (reader["VAGINABLEEDINGCOLOR"] != DBNull.Value)
            {
                entity.Vaginableedingcolor = reader["VAGINABLEEDINGCOLOR"].ToString();
            }
            if (reader["VAGINABLEEDINGMEASURE"] != DBNull.Value)
            {
                entity.Vaginableedingmeasure = reader["VAGINABLEEDINGMEASURE"].ToString();
            }
            if (reader["PERINEALWOUND"] != DBNull.Value)
            {
                entity.Perinealwound = reader["PERINEALWOUND"].ToString();
            }

            // Runs after the standard mapping, so a hook can read extra columns from a custom
            // query or overwrite any mapped value.
            if (action != null)
            {
                action(reader, entity);
            }
            // Called last so that values set by the hook are included as well as the mapped ones.
            entity.AcceptChange();
            return entity;
        }



        /// <summary>
        /// 添加产科记录单数据
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>操作成功，返回1，否则返回0</returns>
        public int Insert(MTendObstetricsData entity)
        {
            try
            {
                string sqlInsert = "INSERT INTO M_TEND_OBSTETRICS (TENDID,TENDDETAILID,TENDTYPE,PALACEEND,UTREUSTEXTURE,LIMB,LACTATION,LOCHIANORMAL,LOCHIA,FETALHEART,FETALMOVEMENT,CONTRACTIONSDEGREE,CONTRACTIONSINTERMITTENT,CONTRACTIONSCONTINUED,CERVIX,VAGINAWATERCOLOR,VAGINAWATERMEASURE,VAGINABLEEDINGCOLOR,VAGINABLEEDINGMEASURE,PERINEALWOUND) "
                    + "VALUES (@TENDID,@TENDDETAILID,@TENDTYPE,@PALACEEND,@UTREUSTEXTURE,@LIMB,@LACTATION,@LOCHIANORMAL,@LOCHIA,@FETALHEART,@FETALMOVEMENT,@CONTRACTIONSDEGREE,@CONTRACTIONSINTERMITTENT,@CONTRACTIONSCONTINUED,@CERVIX,@VAGINAWATERCOLOR,@VAGINAWATERMEASURE,@VAGINABLEEDINGCOLOR,@VAGINABLEEDINGMEASURE,@PERINEALWOUND)";
                QueryParameterCollection param = new QueryParameterCollection();

                // A caller-supplied TENDID is discarded and replaced by the next number for this
                // table. The new id is written back onto the entity so the caller can read it
                // afterwards, and it stays there even if the INSERT below fails.
                entity.Tendid = EMaxValueDAO.GetMaxNo("M_TEND_OBSTETRICS");
                param.Add("@TENDID", entity.Tendid);
                param.Add("@TENDDETAILID", entity.Tenddetailid);
                param.Add("@TENDTYPE", entity.Tendtype);
                param.Add("@PALACEEND", entity.Palaceend);
                param.Add("@UTREUSTEXTURE", entity.Utreustexture);
                param.Add("@LIMB", entity.Limb);
                param.Add("@LACTATION", entity.Lactation);
                param.Add("@LOCHIANORMAL", entity.Lochianormal);
                param.Add("@LOCHIA", entity.Lochia);
                param.Add("@FETALHEART", entity.Fetalheart);
                param.Add("@FETALMOVEMENT", entity.Fetalmovement);
                param.Add("@CONTRACTIONSDEGREE", entity.Contractionsdegree);
                param.Add("@CONTRACTIONSINTERMITTENT", entity.Contractionsintermittent);
                param.Add("@CONTRACTIONSCONTINUED", entity.Contractionscontinued);
                param.Add("@CERVIX", entity.Cervix);
                param.Add("@VAGINAWATERCOLOR", entity.Vaginawatercolor);
                param.Add("@VAGINAWATERMEASURE", entity.Vaginawatermeasure);
                param.Add("@VAGINABLEEDINGCOLOR", entity.Vaginableedingcolor);
                param.Add("@VAGINABLEEDINGMEASURE", entity.Vaginableedingmeasure);
                param.Add("@PERINEALWOUND", entity.Perinealwound);
                // Returns the affected-row count from ExecuteNonQuery, 1 for a successful insert.
                return data.ExecuteNonQuery(sqlInsert, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 修改产科记录单数据
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>操作成功，返回1，否则返回0</returns>
        public int Update(MTendObstetricsData entity)
        {
            try
            {
                // TENDID appears only in the WHERE clause, so Update can never change a record's
                // id; if no row has that id, nothing is written and the count is 0.
                string sqlUpdate = "UPDATE M_TEND_OBSTETRICS SET TENDDETAILID=@TENDDETAILID,TENDTYPE=@TENDTYPE,PALACEEND=@PALACEEND,UTREUSTEXTURE=@UTREUSTEXTURE,LIMB=@LIMB,LACTATION=@LACTATION,LOCHIANORMAL=@LOCHIANORMAL,LOCHIA=@LOCHIA,FETALHEART=@FETALHEART,FETALMOVEMENT=@FETALMOVEMENT,CONTRACTIONSDEGREE=@CONTRACTIONSDEGREE,CONTRACTIONSINTERMITTENT=@CONTRACTIONSINTERMITTENT,CONTRACTIONSCONTINUED=@CONTRACTIONSCONTINUED,CERVIX=@CERVIX,VAGINAWATERCOLOR=@VAGINAWATERCOLOR,VAGINAWATERMEASURE=@VAGINAWATERMEASURE,VAGINABLEEDINGCOLOR=@VAGINABLEEDINGCOLOR,VAGINABLEEDINGMEASURE=@VAGINABLEEDINGMEASURE,PERINEALWOUND=@PERINEALWOUND WHERE TENDID=@TENDID";

                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@TENDDETAILID", entity.Tenddetailid);
                param.Add("@TENDTYPE", entity.Tendtype);
                param.Add("@PALACEEND", entity.Palaceend);
                param.Add("@UTREUSTEXTURE", entity.Utreustexture);
                param.Add("@LIMB", entity.Limb);
                param.Add("@LACTATION", entity.Lactation);
                param.Add("@LOCHIANORMAL", entity.Lochianormal);
                param.Add("@LOCHIA", entity.Lochia);
                param.Add("@FETALHEART", entity.Fetalheart);
                param.Add("@FETALMOVEMENT", entity.Fetalmovement);
                param.Add("@CONTRACTIONSDEGREE", entity.Contractionsdegree);
                param.Add("@CONTRACTIONSINTERMITTENT", entity.Contractionsintermittent);
                param.Add("@CONTRACTIONSCONTINUED", entity.Contractionscontinued);
                param.Add("@CERVIX", entity.Cervix);
                param.Add("@VAGINAWATERCOLOR", entity.Vaginawatercolor);
                param.Add("@VAGINAWATERMEASURE", entity.Vaginawatermeasure);
                param.Add("@VAGINABLEEDINGCOLOR", entity.Vaginableedingcolor);
                param.Add("@VAGINABLEEDINGMEASURE", entity.Vaginableedingmeasure);
                param.Add("@PERINEALWOUND", entity.Perinealwound);
                // Added last only to match the statement's order; binding is by name.
                param.Add("@TENDID", entity.Tendid);
                return data.ExecuteNonQuery(sqlUpdate, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除产科记录单数据
        /// </summary>
        /// <param name="tendid">tendid</param>
        /// <returns>操作成功，返回1，否则返回0</returns>
        public int Delete(String tendid)
        {
            try
            {
                // Removes at most the rows whose TENDID matches; an unknown id gives a count of 0.
                string sqlDelete = "DELETE FROM M_TEND_OBSTETRICS WHERE TENDID=@TENDID";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@TENDID", tendid);
                return data.ExecuteNonQuery(sqlDelete, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取产科记录单的全部数据
        /// </summary>
        /// <returns>EntityList<产科记录单></returns>
        public EntityList<MTendObstetricsData> GetAll()
        {
            // No ordering and no custom text, so the default SELECT of the whole table is used.
            return GetAll(null, null);
        }

        /// <summary>
        /// isOrderBy decides what context means. For example, GetAll(true, "TENDID") reads the
        /// whole table ORDER BY TENDID, while GetAll(false, someSql) runs someSql as written with
        /// no ordering.
        /// </summary>
        public EntityList<MTendObstetricsData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        public EntityList<MTendObstetricsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendObstetricsData> entityList = new EntityList<MTendObstetricsData>();

                // Null or empty gives no ORDER BY; otherwise the text is added after " ORDER BY "
                // as written.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Custom sqlText fully replaces the default SELECT, but ORDER BY is still
                // appended, so the custom text must not end in its own ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,PALACEEND,UTREUSTEXTURE,LIMB,LACTATION,LOCHIANORMAL,LOCHIA,FETALHEART,FETALMOVEMENT,CONTRACTIONSDEGREE,CONTRACTIONSINTERMITTENT,CONTRACTIONSCONTINUED,CERVIX,VAGINAWATERCOLOR,VAGINAWATERMEASURE,VAGINABLEEDINGCOLOR,VAGINABLEEDINGMEASURE,PERINEALWOUND FROM M_TEND_OBSTETRICS" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when GetData throws partway through the
                // rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MTendObstetricsData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按条件获取产科记录单信息
        /// </summary>
        /// <param name="whereClause">SQL的where子句</param>
        /// <returns>EntityList<产科记录单></returns>
        public EntityList<MTendObstetricsData> Get(string whereClause)
        {
            // Default SELECT, filtered only by whereClause, with no ordering.
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 按条件获取产科记录单信息
        /// </summary>
        /// <param name="whereClause">SQL的where子句</param>
        /// <param name="isOrderBy">是否根据context参数进行Order by排序</param>
        /// <param name="context">orderBy或sqlText</param>
        /// <returns>EntityList<产科记录单></returns>
        public EntityList<MTendObstetricsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as GetAll: context becomes the ORDER BY text when isOrderBy is true,
            // otherwise the full SQL statement.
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
        /// 按条件获取产科记录单信息
        /// </summary>
        /// <param name="whereClause">SQL的where子句</param>
        /// <param name="orderBy">SQL的orderBy子句</param>
        /// <param name="sqlText">自定义SQL语句</param>
        /// <returns>EntityList<产科记录单></returns>
        public EntityList<MTendObstetricsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendObstetricsData> entityList = new EntityList<MTendObstetricsData>();
                // The clause is added as written after " WHERE "; null or empty reads every row.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Example: Get("TENDTYPE='1'", "TENDID", null) runs "SELECT ...20 columns... FROM
                // M_TEND_OBSTETRICS WHERE TENDTYPE='1' ORDER BY TENDID". With custom sqlText, the
                // WHERE and ORDER BY are appended to it the same way, so that text must end where
                // a WHERE clause can follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,PALACEEND,UTREUSTEXTURE,LIMB,LACTATION,LOCHIANORMAL,LOCHIA,FETALHEART,FETALMOVEMENT,CONTRACTIONSDEGREE,CONTRACTIONSINTERMITTENT,CONTRACTIONSCONTINUED,CERVIX,VAGINAWATERCOLOR,VAGINAWATERMEASURE,VAGINABLEEDINGCOLOR,VAGINABLEEDINGMEASURE,PERINEALWOUND FROM M_TEND_OBSTETRICS" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MTendObstetricsData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据主键，获取产科记录单信息
        /// </summary>
        /// <param name="tendid">tendid</param>
        /// <returns>产科记录单</returns>
        public MTendObstetricsData GetByPrimaryKey(String tendid)
        {
            // Uses the default single-row SELECT keyed on @TENDID.
            return GetByPrimaryKey(tendid, null);
        }
        /// <summary>
        /// 根据主键，获取产科记录单信息
        /// </summary>
        /// <param name="tendid">tendid</param>
        /// <param name="sqlText">sqlText</param>
        /// <returns>产科记录单</returns>
        public MTendObstetricsData GetByPrimaryKey(String tendid, string sqlText)
        {
            try
            {
                MTendObstetricsData entity = null;

                // The @TENDID parameter is bound whether or not custom text is supplied, so a
                // custom statement should filter by that parameter name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,PALACEEND,UTREUSTEXTURE,LIMB,LACTATION,LOCHIANORMAL,LOCHIA,FETALHEART,FETALMOVEMENT,CONTRACTIONSDEGREE,CONTRACTIONSINTERMITTENT,CONTRACTIONSCONTINUED,CERVIX,VAGINAWATERCOLOR,VAGINAWATERMEASURE,VAGINABLEEDINGCOLOR,VAGINABLEEDINGMEASURE,PERINEALWOUND FROM M_TEND_OBSTETRICS WHERE TENDID=@TENDID" : sqlText;
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@TENDID", tendid);
                using (IDataReader reader = data.ExecuteReader(sqlText, param))
                {
                    // Every returned row is mapped, and only the last one is kept; with no rows,
                    // the method returns null.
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

    }
}
