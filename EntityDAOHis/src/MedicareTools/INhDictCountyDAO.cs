/*
 * Maintains I_NH_DICT_COUNTY rows through the injected IDataAccess, keyed by COUNTYID, and reads
 * them back joined to T_OPERATOR so each entity also carries the operator's name. Writes cover the
 * nine table columns, while reads go through GetData, which also needs the joined OperatorName
 * column. The built-in list queries keep only rows with A.IS_ENABLE=1, and both list readers
 * always sort first on A.SERIALNO with caller text appended after it. The single-row lookup
 * applies neither the filter nor the sort. Any exception from a database call is rethrown as a
 * LogonException that wraps the original.
 */
namespace EntityDAO.His.MedicareTools
{
    using EntityData.His.MedicareTools;
    using SystemFramework.NewCommon;
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;

    public class INhDictCountyDAO
    {
        /// <summary>
        /// Database access shared by every query here; the constructor sets it once and nothing
        /// reassigns it.
        /// </summary>
        private IDataAccess data;

        public INhDictCountyDAO(IDataAccess data)
        {
            this.data = data;
        }

        private INhDictCountyData GetData(System.Data.IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Fills a new entity from the current row's ten columns by name and skips DBNull ones.
        /// Every query read here must therefore return OperatorName from the join as well as the
        /// nine table columns. DiscountRate is read as a decimal. The optional callback runs last
        /// on the same row, before AcceptChange.
        /// </summary>
        private INhDictCountyData GetData(System.Data.IDataReader reader, System.Action<System.Data.IDataReader, INhDictCountyData> action)
        {
            INhDictCountyData entity = new INhDictCountyData();

            if (reader["COUNTYID"] != System.DBNull.Value)
            {
                entity.CountyID = reader["COUNTYID"].ToString();
            }

            if (reader["SERIALNO"] != System.DBNull.Value)
            {
                entity.SerialNo = System.Convert.ToInt32(reader["SERIALNO"]);
            }

            if (reader["COUNTYNAME"] != System.DBNull.Value)
            {
                entity.CountyName = reader["COUNTYNAME"].ToString();
            }

            if (reader["NAME_PYJM"] != System.DBNull.Value)
            {
                entity.Name_Pyjm = reader["NAME_PYJM"].ToString();
            }

            if (reader["DISCOUNTRATE"] != System.DBNull.Value)
            {
                entity.DiscountRate = System.Convert.ToDecimal(reader["DISCOUNTRATE"]);
            }

            if (reader["IS_ENABLE"] != System.DBNull.Value)
            {
                entity.Is_Enable = System.Convert.ToInt32(reader["IS_ENABLE"]);
            }

            if (reader["OPERATORID"] != System.DBNull.Value)
            {
                entity.OperatorID = reader["OPERATORID"].ToString();
            }

            if (reader["OperatorName"] != System.DBNull.Value)
            {
                entity.OperatorName = reader["OperatorName"].ToString();
            }

            if (reader["CREATEDATE"] != System.DBNull.Value)
            {
                entity.CreateDate = System.Convert.ToDateTime(reader["CREATEDATE"]);
            }

            if (reader["OPERATEDATE"] != System.DBNull.Value)
            {
                entity.OperateDate = System.Convert.ToDateTime(reader["OPERATEDATE"]);
            }

            if (action != null)
            {
                action(reader, entity);
            }

            entity.AcceptChange();

            return entity;
        }

        public int Insert(INhDictCountyData entity)
        {
            try
            {
                // OperatorName is not written because it comes from T_OPERATOR and is only joined
                // in on reads.
                string insertSql = "INSERT INTO I_NH_DICT_COUNTY (COUNTYID,COUNTYNAME,CREATEDATE,DISCOUNTRATE,IS_ENABLE,NAME_PYJM,OPERATEDATE,OPERATORID,SERIALNO) VALUES (@COUNTYID,@COUNTYNAME,@CREATEDATE,@DISCOUNTRATE,@IS_ENABLE,@NAME_PYJM,@OPERATEDATE,@OPERATORID,@SERIALNO)";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@COUNTYID", entity.CountyID);
                ps.Add("@COUNTYNAME", entity.CountyName);
                ps.Add("@CREATEDATE", entity.CreateDate);
                ps.Add("@DISCOUNTRATE", entity.DiscountRate);
                ps.Add("@IS_ENABLE", entity.Is_Enable);
                ps.Add("@NAME_PYJM", entity.Name_Pyjm);
                ps.Add("@OPERATEDATE", entity.OperateDate);
                ps.Add("@OPERATORID", entity.OperatorID);
                ps.Add("@SERIALNO", entity.SerialNo);
                return data.ExecuteNonQuery(insertSql, ps);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(INhDictCountyData entity)
        {
            try
            {
                // COUNTYID is only the match key and is never changed. All eight other columns are
                // overwritten, and a return of 0 means the id was not found.
                string updateSql = "UPDATE I_NH_DICT_COUNTY SET COUNTYNAME=@COUNTYNAME,CREATEDATE=@CREATEDATE,DISCOUNTRATE=@DISCOUNTRATE,IS_ENABLE=@IS_ENABLE,NAME_PYJM=@NAME_PYJM,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,SERIALNO=@SERIALNO WHERE COUNTYID=@COUNTYID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@COUNTYNAME", entity.CountyName);
                ps.Add("@CREATEDATE", entity.CreateDate);
                ps.Add("@DISCOUNTRATE", entity.DiscountRate);
                ps.Add("@IS_ENABLE", entity.Is_Enable);
                ps.Add("@NAME_PYJM", entity.Name_Pyjm);
                ps.Add("@OPERATEDATE", entity.OperateDate);
                ps.Add("@OPERATORID", entity.OperatorID);
                ps.Add("@SERIALNO", entity.SerialNo);
                ps.Add("@COUNTYID", entity.CountyID);
                return data.ExecuteNonQuery(updateSql, ps);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by COUNTYID and returns the number of rows removed.
        /// </summary>
        public int Delete(string countyid)
        {
            try
            {
                string deleteSql = "DELETE FROM I_NH_DICT_COUNTY WHERE COUNTYID=@COUNTYID";
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@COUNTYID", countyid);
                return data.ExecuteNonQuery(deleteSql, ps);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<INhDictCountyData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// True makes context extra sort text after A.SERIALNO, and false makes it a replacement
        /// SELECT.
        /// </summary>
        public EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context)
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
        
        public EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<INhDictCountyData> col = new EntityList<INhDictCountyData>();
                // The SERIALNO sort is always present and caller text follows it with nothing in
                // between, so that text must continue the list: ", A.COUNTYNAME" gives " ORDER BY
                // A.SERIALNO , A.COUNTYNAME".
                orderBy = string.IsNullOrEmpty(orderBy) ? " ORDER BY A.SERIALNO " : " ORDER BY A.SERIALNO " + orderBy;
                // Only the built-in query filters on A.IS_ENABLE=1. A caller query gets just the
                // ORDER BY appended, so it must alias the county table as A and return the columns
                // GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT A.COUNTYID, A.SERIALNO, A.COUNTYNAME, A.NAME_PYJM, A.DISCOUNTRATE, A.IS_ENABLE, A.OPERATORID, B.OperatorName, A.CREATEDATE, A.OPERATEDATE FROM I_NH_DICT_COUNTY A left join T_OPERATOR B on A.OperatorID=B.OperatorID where A.IS_ENABLE=1 " + orderBy : sqlText + orderBy;
                using (System.Data.IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        INhDictCountyData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<INhDictCountyData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        public EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<INhDictCountyData> col = new EntityList<INhDictCountyData>();
                // The IS_ENABLE filter is always added, even to a caller query, and the caller's
                // condition follows it directly, so the condition must start with a connector:
                // "AND A.SERIALNO > 5" gives " WHERE A.IS_ENABLE=1 AND A.SERIALNO > 5".
                whereClause = string.IsNullOrEmpty(whereClause) ? " WHERE A.IS_ENABLE=1 " : " WHERE A.IS_ENABLE=1 " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? " ORDER BY A.SERIALNO " : " ORDER BY A.SERIALNO " + orderBy;
                // A caller query here must not carry its own WHERE or ORDER BY, since the ones
                // built above are appended to its end.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT A.COUNTYID, A.SERIALNO, A.COUNTYNAME, A.NAME_PYJM, A.DISCOUNTRATE, A.IS_ENABLE, A.OPERATORID, B.OperatorName, A.CREATEDATE, A.OPERATEDATE FROM I_NH_DICT_COUNTY A left join T_OPERATOR B on A.OperatorID=B.OperatorID " + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (System.Data.IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        INhDictCountyData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public INhDictCountyData GetByPrimaryKey(string countyid)
        {
            return GetByPrimaryKey(countyid, null);
        }

        public INhDictCountyData GetByPrimaryKey(string countyid, string sqlText)
        {
            try
            {
                INhDictCountyData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT A.COUNTYID, A.SERIALNO, A.COUNTYNAME, A.NAME_PYJM, A.DISCOUNTRATE, A.IS_ENABLE, A.OPERATORID, B.OperatorName, A.CREATEDATE, A.OPERATEDATE FROM I_NH_DICT_COUNTY A left join T_OPERATOR B on A.OperatorID=B.OperatorID  WHERE A.COUNTYID=@COUNTYID" : sqlText;
                QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@COUNTYID", countyid);
                using (System.Data.IDataReader reader = data.ExecuteReader(sqlText, ps))
                {
                    // Each row overwrites entity, so the last match wins, and no match returns
                    // null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
