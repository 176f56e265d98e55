/*
 * Maps rows of T_CHARGEITEM_MAINTENANCE to TChargeitemMaintenanceData entities and writes entities
 * back through the injected IDataAccess. Writes bind the entity's three id properties as
 * parameters. Reads build SQL text, open a reader and turn each row into an entity through
 * GetData, which also takes caller-supplied queries that return extra columns. The update
 * statements find a row by CHARGEITEMID together with CHARGETYPEID, while Delete and
 * GetByPrimaryKey use CHARGEITEMID alone. Every database call rethrows failures as LogonException
 * with the original as its inner exception.
 */
namespace EntityDAO.His.Medicare
{
    using System;
    using System.Data;
    using EntityData.His.Medicare;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;

    public  class TChargeitemMaintenanceDAO
    {
        private IDataAccess data;
  
        public TChargeitemMaintenanceDAO (IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Calls the mapper with no extra step; every read method in this class goes through here.
        /// </summary>
        private TChargeitemMaintenanceData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so it must only be called after Read()
        /// has returned true.
        /// </summary>
        private TChargeitemMaintenanceData GetData(IDataReader reader, Action<IDataReader, TChargeitemMaintenanceData> action)
        {
            TChargeitemMaintenanceData data = new TChargeitemMaintenanceData ();
            // CHARGEITEMID, CHARGEITEMTYPEID and CHARGETYPEID are read without a column check, so
            // any query fed through here must select them. A NULL value leaves the property at its
            // default.
            if (reader["CHARGEITEMID"] != DBNull.Value)
            {
                data.Chargeitemid  = reader["CHARGEITEMID"].ToString();
            }

            if (reader["CHARGEITEMTYPEID"] != DBNull.Value)
            {
                data.Chargeitemtypeid  = reader["CHARGEITEMTYPEID"].ToString();
            }

            if (reader["CHARGETYPEID"] != DBNull.Value)
            {
                data.Chargetypeid  = reader["CHARGETYPEID"].ToString();
            }

            // These three columns are optional. The default SELECTs do not return them, so
            // HasColumn lets a custom sqlText that selects CHARGEITEM, CHARGEKIND or CHECKTYPE
            // fill them, while other queries skip them.
            if (DataRecordColumns.HasColumn(reader, "CHARGEITEM") && reader["CHARGEITEM"] != DBNull.Value)
            {
                data.Chargeitem  = reader["CHARGEITEM"].ToString();
            }
            if (DataRecordColumns.HasColumn(reader, "CHARGEKIND") && reader["CHARGEKIND"] != DBNull.Value)
            {
                data.Chargekind = reader["CHARGEKIND"].ToString();
            }
            if (DataRecordColumns.HasColumn(reader, "CHECKTYPE") && reader["CHECKTYPE"] != DBNull.Value)
            {
                data.Checktype = reader["CHECKTYPE"].ToString();
            }
            // The optional action runs after the built-in mapping, so it can read further columns
            // or overwrite values set above.
            if (action != null)
            {
                action(reader, data);
            }
            // AcceptChange runs last, after the action, so it covers every value set on the
            // entity.
            data.AcceptChange();
            return data;
        }

        public int Insert(TChargeitemMaintenanceData entity)
        {
            try
            {                 
                // All three ids are inserted exactly as the entity holds them; nothing here looks
                // for an existing row first.
                const string sqlText = @"INSERT INTO T_CHARGEITEM_MAINTENANCE (CHARGEITEMID,CHARGEITEMTYPEID,CHARGETYPEID) VALUES (@CHARGEITEMID,@CHARGEITEMTYPEID,@CHARGETYPEID)";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CHARGEITEMID", entity.Chargeitemid);
                parameters.Add("@CHARGEITEMTYPEID", entity.Chargeitemtypeid);
                parameters.Add("@CHARGETYPEID", entity.Chargetypeid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Update(TChargeitemMaintenanceData entity)
        {
            try
            { 
                // CHARGETYPEID appears only in the WHERE clause, so this can change
                // CHARGEITEMTYPEID but never moves a row to another charge type; UpdateOne does
                // that. Returns the affected row count, which is 0 when nothing matched.
                const string sqlText = @"UPDATE T_CHARGEITEM_MAINTENANCE SET CHARGEITEMTYPEID=@CHARGEITEMTYPEID WHERE CHARGEITEMID=@CHARGEITEMID and CHARGETYPEID=@CHARGETYPEID";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CHARGEITEMTYPEID", entity.Chargeitemtypeid);
                parameters.Add("@CHARGETYPEID", entity.Chargetypeid);
                parameters.Add("@CHARGEITEMID", entity.Chargeitemid);
  
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int UpdateOne(TChargeitemMaintenanceData entity, string strid)
        {
            try
            { 
                // strid is the row's current charge type and entity.Chargetypeid is its new one.
                // For example, strid '1' with Chargetypeid '2' rewrites the row keyed by the item
                // id and '1', so afterwards it is keyed by the item id and '2'.
                const string sqlText = @"UPDATE T_CHARGEITEM_MAINTENANCE SET CHARGEITEMTYPEID=@CHARGEITEMTYPEID,CHARGETYPEID=@CHARGETYPEID WHERE CHARGEITEMID=@CHARGEITEMID and CHARGETYPEID=@OLDCHARGETYPEID ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OLDCHARGETYPEID", strid);
                parameters.Add("@CHARGEITEMTYPEID", entity.Chargeitemtypeid);
                parameters.Add("@CHARGETYPEID", entity.Chargetypeid);
                parameters.Add("@CHARGEITEMID", entity.Chargeitemid);
  
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Delete(string chargeitemid)
        {
            try
            {
                // Removes every row with this item id, whatever its charge type.
                const string sqlText = @"DELETE FROM T_CHARGEITEM_MAINTENANCE WHERE CHARGEITEMID=@CHARGEITEMID";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CHARGEITEMID", chargeitemid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TChargeitemMaintenanceData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The bool decides how context is used: true treats it as the ORDER BY expression for the
        /// default query, and false treats it as a complete replacement query with no ordering.
        /// </summary>
        public EntityList<TChargeitemMaintenanceData> GetAll(bool isOrderBy, string context)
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

        public EntityList<TChargeitemMaintenanceData> GetAll(string orderBy, string sqlText)
        {
            try
            {                  
                EntityList<TChargeitemMaintenanceData> datas = new EntityList<TChargeitemMaintenanceData>();

                // orderBy is passed without the keyword, so "CHARGEITEMID" becomes " ORDER BY
                // CHARGEITEMID"; null or empty adds nothing.
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;

                // A custom sqlText is used as is, with only the ORDER BY text appended. It must
                // therefore not end in its own ORDER BY, and it must select the three columns that
                // GetData reads without a check.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHARGEITEMID,CHARGEITEMTYPEID,CHARGETYPEID FROM T_CHARGEITEM_MAINTENANCE" + orderBy : sqlText + orderBy;
                // Each entity is fully built inside the loop, because the reader is disposed when
                // the using block ends.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TChargeitemMaintenanceData entity = GetData(reader);
                        datas.Add(entity);
                    }
                }
                return datas;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TChargeitemMaintenanceData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Splits context the same way as GetAll(bool, string); the where clause is applied in both
        /// cases.
        /// </summary>
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TChargeitemMaintenanceData> datas = new EntityList<TChargeitemMaintenanceData>();
                // whereClause is a bare condition, so "CHARGETYPEID='1'" becomes " WHERE
                // CHARGETYPEID='1'". It is appended after either the default SELECT or a custom
                // sqlText, so such a text must not already contain a WHERE.
                whereClause = String.IsNullOrEmpty(whereClause) ? String.Empty : " WHERE " + whereClause;
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;

                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHARGEITEMID,CHARGEITEMTYPEID,CHARGETYPEID FROM T_CHARGEITEM_MAINTENANCE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TChargeitemMaintenanceData entity = GetData(reader);
                        datas.Add(entity);
                    }
                }
                return datas;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid)
        {
            return GetByPrimaryKey(chargeitemid, null);
        }

        public TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, string sqlText)
        {
            try
            {
                TChargeitemMaintenanceData entity = null;

                // A custom sqlText replaces the whole query but still receives the @CHARGEITEMID
                // parameter, so it is expected to filter on it.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHARGEITEMID,CHARGEITEMTYPEID,CHARGETYPEID FROM T_CHARGEITEM_MAINTENANCE WHERE CHARGEITEMID=@CHARGEITEMID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CHARGEITEMID", chargeitemid);                
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read overwrites entity. With several rows for the id (one per
                    // charge type) the last one returned wins, and with no rows the method returns
                    // null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
   }
}
