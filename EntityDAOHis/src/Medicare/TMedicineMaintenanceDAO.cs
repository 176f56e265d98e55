/*
 * Maps rows of T_MEDICINE_MAINTENANCE to TMedicineMaintenanceData entities and writes entities
 * back through the injected IDataAccess. Writes bind CHARGETYPEID, MEDICINEID and MEDICINETYPEID
 * as parameters. Reads build SQL text, open a reader and turn each row into an entity through
 * GetData, which tolerates queries that lack the optional columns. The updates find a row by
 * MEDICINEID together with CHARGETYPEID, while Delete and GetByPrimaryKey use MEDICINEID alone.
 * Every database call rethrows failures as LogonException with the original as its inner
 * exception.
 */
namespace EntityDAO.His.Medicare
{
    using System;
    using System.Data;
    using EntityData.His.Medicare;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;

    public  class TMedicineMaintenanceDAO
    {
        private IDataAccess data;
  
        public TMedicineMaintenanceDAO (IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Calls the mapper with no extra step; every read method in this class goes through here.
        /// </summary>
        private TMedicineMaintenanceData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so it must only be called after Read()
        /// has returned true.
        /// </summary>
        private TMedicineMaintenanceData GetData(IDataReader reader, Action<IDataReader, TMedicineMaintenanceData> action)
        {
            TMedicineMaintenanceData data = new TMedicineMaintenanceData ();
            // CHARGETYPEID, MEDICINEID and MEDICINETYPEID are read without protection, so any
            // query fed through here must select them. A NULL value leaves the property at its
            // default.
            if (reader["CHARGETYPEID"] != DBNull.Value)
            {
                data.Chargetypeid  = reader["CHARGETYPEID"].ToString();
            }

            if (reader["MEDICINEID"] != DBNull.Value)
            {
                data.Medicineid  = reader["MEDICINEID"].ToString();
            }

            if (reader["MEDICINETYPEID"] != DBNull.Value)
            {
                data.Medicinetypeid  = reader["MEDICINETYPEID"].ToString();
            }
            // TRADENAME, CHARGEKIND and MEDICARECLASS are each read inside a try whose catch
            // ignores any exception. A query without one of these columns leaves that property
            // unset instead of failing, and the default SELECTs return none of them.
            try
            {
                if (reader["TRADENAME"] != DBNull.Value)
                {
                    data.Tradename = reader["TRADENAME"].ToString();
                }
            }
            catch
            { }

            try
            {
                if (reader["CHARGEKIND"] != DBNull.Value)
                {
                    data.Chargekind = reader["CHARGEKIND"].ToString();
                }
            }
            catch
            { }
            try
            {
                if (reader["MEDICARECLASS"] != DBNull.Value)
                {
                    data.Medicareclass = reader["MEDICARECLASS"].ToString();
                }
            }
            catch
            { }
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

        public int Insert(TMedicineMaintenanceData entity)
        {
            try
            {                 
                // All three ids are inserted exactly as the entity holds them; nothing here looks
                // for an existing row first.
                const string sqlText = @"INSERT INTO T_MEDICINE_MAINTENANCE (CHARGETYPEID,MEDICINEID,MEDICINETYPEID) VALUES (@CHARGETYPEID,@MEDICINEID,@MEDICINETYPEID)";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CHARGETYPEID", entity.Chargetypeid);
                parameters.Add("@MEDICINEID", entity.Medicineid);
                parameters.Add("@MEDICINETYPEID", entity.Medicinetypeid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Update(TMedicineMaintenanceData entity)
        {
            try
            { 
                // CHARGETYPEID is set to the same value it is matched on, so in effect only
                // MEDICINETYPEID changes. Moving a row to another charge type goes through
                // UpdateOne.
                const string sqlText = @"UPDATE T_MEDICINE_MAINTENANCE SET CHARGETYPEID=@CHARGETYPEID,MEDICINETYPEID=@MEDICINETYPEID WHERE MEDICINEID=@MEDICINEID and CHARGETYPEID=@CHARGETYPEID ";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CHARGETYPEID", entity.Chargetypeid);
                parameters.Add("@MEDICINETYPEID", entity.Medicinetypeid);
                parameters.Add("@MEDICINEID", entity.Medicineid);
  
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int UpdateOne(TMedicineMaintenanceData entity, string strid)
        {
            try
            { 
                // strid is the row's current charge type, bound as the old-type parameter, and the
                // entity supplies the new charge type and medicine type. Returns the affected row
                // count.
                const string sqlText = @"UPDATE T_MEDICINE_MAINTENANCE SET CHARGETYPEID=@CHARGETYPEID,MEDICINETYPEID=@MEDICINETYPEID WHERE MEDICINEID=@MEDICINEID and CHARGETYPEID=@oldCHARGETYPEID ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OLDCHARGETYPEID", strid);
                parameters.Add("@CHARGETYPEID", entity.Chargetypeid);
                parameters.Add("@MEDICINETYPEID", entity.Medicinetypeid);
                parameters.Add("@MEDICINEID", entity.Medicineid);
  
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Delete(string medicineid)
        {
            try
            {
                // Removes every row with this medicine id, whatever its charge type.
                const string sqlText = @"DELETE FROM T_MEDICINE_MAINTENANCE WHERE MEDICINEID=@MEDICINEID";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@MEDICINEID", medicineid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EntityList<TMedicineMaintenanceData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The bool decides how context is used: true treats it as the ORDER BY expression for the
        /// default query, and false treats it as a complete replacement query with no ordering.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context)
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

        public EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText)
        {
            try
            {                  
                EntityList<TMedicineMaintenanceData> datas = new EntityList<TMedicineMaintenanceData>();

                // orderBy is passed without the keyword, so "MEDICINEID" becomes " ORDER BY
                // MEDICINEID"; null or empty adds nothing.
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;

                // A custom sqlText is used as is, with only the ORDER BY text appended. It must
                // therefore not end in its own ORDER BY, and it must select the three columns that
                // GetData reads unprotected.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHARGETYPEID,MEDICINEID,MEDICINETYPEID FROM T_MEDICINE_MAINTENANCE" + orderBy : sqlText + orderBy;
                // Each entity is fully built inside the loop, because the reader is disposed when
                // the using block ends.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TMedicineMaintenanceData entity = GetData(reader);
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

        public EntityList<TMedicineMaintenanceData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Splits context the same way as GetAll(bool, string); the where clause is applied in both
        /// cases.
        /// </summary>
        public EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TMedicineMaintenanceData> datas = new EntityList<TMedicineMaintenanceData>();
                // whereClause is a bare condition, so "MEDICINETYPEID='1'" becomes " WHERE
                // MEDICINETYPEID='1'". It is appended after either the default SELECT or a custom
                // sqlText, so such a text must not already contain a WHERE.
                whereClause = String.IsNullOrEmpty(whereClause) ? String.Empty : " WHERE " + whereClause;
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;

                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHARGETYPEID,MEDICINEID,MEDICINETYPEID FROM T_MEDICINE_MAINTENANCE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TMedicineMaintenanceData entity = GetData(reader);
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

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid)
        {
            return GetByPrimaryKey(medicineid, null);
        }

        public TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText)
        {
            try
            {
                TMedicineMaintenanceData entity = null;

                // A custom sqlText replaces the whole query but still receives the @MEDICINEID
                // parameter, so it is expected to filter on it.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT CHARGETYPEID,MEDICINEID,MEDICINETYPEID FROM T_MEDICINE_MAINTENANCE WHERE MEDICINEID=@MEDICINEID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MEDICINEID", medicineid);                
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
