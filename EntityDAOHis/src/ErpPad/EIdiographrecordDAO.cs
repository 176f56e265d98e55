/*
 * Reads and writes rows of E_IDIOGRAPHRECORD through an injected IDataAccess, and turns each
 * result row into an EIdiographrecordData that is collected in an EntityList. The query methods
 * build their SQL from a fixed five-column SELECT, optional caller SQL text, and optional WHERE
 * and ORDER BY fragments. Each of them passes every row through the shared GetData mapper. Writes
 * and the keyed lookups bind their values as named parameters. Every public method that touches
 * the database rethrows any failure as a LogonException that keeps the original message and inner
 * exception.
 */
using EntityData.His.ErpPad;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System;
using System.Data;

namespace EntityDAO.His.ErpPad
{
    public class EIdiographrecordDAO
    {
        /// <summary>
        /// The given data access is kept for the lifetime of the object, and every query and
        /// command below uses it.
        /// </summary>
        public EIdiographrecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Removes the record with this id and returns the affected row count from ExecuteNonQuery,
        /// so 0 means no row matched.
        /// </summary>
        public int Delete(string idiographrecordid)
        {
            try
            {
                string sqlcommand = "DELETE FROM E_IDIOGRAPHRECORD WHERE IDIOGRAPHRECORDID=@IDIOGRAPHRECORDID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@IDIOGRAPHRECORDID", idiographrecordid);
                return this.data.ExecuteNonQuery(sqlcommand, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Shorthand for the mapper without a per-row callback.
        /// </summary>
        private EIdiographrecordData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Copies the five known columns into a new entity. A property is assigned only when its
        /// column is not DBNull, so a NULL column leaves that property at its default. The optional
        /// callback runs after those columns are set and before AcceptChange, so anything it fills
        /// in is covered by that call too. The reader must expose all five column names, because
        /// each is looked up by name.
        /// </summary>
        private EIdiographrecordData GetData(IDataReader reader, Action<IDataReader, EIdiographrecordData> action)
        {
            EIdiographrecordData entity = new EIdiographrecordData();
            if (reader["IDIOGRAPHDATE"] != DBNull.Value)
            {
                entity.Idiographdate = new DateTime?(Convert.ToDateTime(reader["IDIOGRAPHDATE"]));
            }
            if (reader["IDIOGRAPHDOCTORID"] != DBNull.Value)
            {
                entity.Idiographdoctorid = reader["IDIOGRAPHDOCTORID"].ToString();
            }
            if (reader["IDIOGRAPHRECORDID"] != DBNull.Value)
            {
                entity.Idiographrecordid = reader["IDIOGRAPHRECORDID"].ToString();
            }
            if (reader["ISEFFECTIVE"] != DBNull.Value)
            {
                entity.Iseffective = new int?(Convert.ToInt32(reader["ISEFFECTIVE"]));
            }
            if (reader["PADRECORDNO"] != DBNull.Value)
            {
                entity.Padrecordno = reader["PADRECORDNO"].ToString();
            }
            if (action != null)
            {
                action(reader, entity);
            }
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Same as the full overload with no ordering and the default SELECT.
        /// </summary>
        public EntityList<EIdiographrecordData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// Builds the query from up to three caller pieces and maps every returned row. whereClause
        /// and orderBy are inserted as raw SQL text.
        /// </summary>
        public EntityList<EIdiographrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EIdiographrecordData> list = new EntityList<EIdiographrecordData>();
                // Each non-empty fragment gets its keyword prefixed. For example, whereClause
                // "ISEFFECTIVE=1" with orderBy "IDIOGRAPHDATE" gives "SELECT
                // IDIOGRAPHDATE,...,PADRECORDNO FROM E_IDIOGRAPHRECORD WHERE ISEFFECTIVE=1 ORDER
                // BY IDIOGRAPHDATE".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // A non-empty sqlText replaces the default SELECT as the base, and it must return
                // the five mapped columns. When no rows match, the result is an empty list, not
                // null.
                sqlText = string.IsNullOrEmpty(sqlText) ? (("SELECT IDIOGRAPHDATE,IDIOGRAPHDOCTORID,IDIOGRAPHRECORDID,ISEFFECTIVE,PADRECORDNO FROM E_IDIOGRAPHRECORD" + whereClause) + orderBy) : (sqlText + whereClause + orderBy);
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EIdiographrecordData item = this.GetData(reader);
                        list.Add(item);
                    }
                }
                return list;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The third argument is read as the ORDER BY text when isOrderBy is true, and as the base
        /// SQL text otherwise. It is never used as both.
        /// </summary>
        public EntityList<EIdiographrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            return this.Get(whereClause, null, context);
        }

        public EntityList<EIdiographrecordData> GetAll()
        {
            return this.GetAll(null, null);
        }

        /// <summary>
        /// Like the filtered Get but with no WHERE part. A non-empty sqlText is used as the base,
        /// and only the ORDER BY is appended.
        /// </summary>
        public EntityList<EIdiographrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EIdiographrecordData> list = new EntityList<EIdiographrecordData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT IDIOGRAPHDATE,IDIOGRAPHDOCTORID,IDIOGRAPHRECORDID,ISEFFECTIVE,PADRECORDNO FROM E_IDIOGRAPHRECORD" + orderBy) : (sqlText + orderBy);
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EIdiographrecordData item = this.GetData(reader);
                        list.Add(item);
                    }
                }
                return list;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Same routing as the flag overload of Get: context becomes the ordering when isOrderBy is
        /// true, and the base query otherwise.
        /// </summary>
        public EntityList<EIdiographrecordData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            return this.GetAll(null, context);
        }

        public EntityList<EIdiographrecordData> GetByPadRecordNO(string padRecordNO)
        {
            try
            {
                EntityList<EIdiographrecordData> list = new EntityList<EIdiographrecordData>();
                // SELECT * works here because GetData reads columns by name, so any extra columns
                // are ignored.
                string sqlText = "SELECT * FROM E_IDIOGRAPHRECORD WHERE PADRECORDNO = @PADRECORDNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PADRECORDNO", padRecordNO);
                // Unlike Get, this path passes the value as a parameter instead of placing text
                // inside the SQL.
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        EIdiographrecordData item = this.GetData(reader);
                        list.Add(item);
                    }
                }
                return list;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public EIdiographrecordData GetByPrimaryKey(string idiographrecordid)
        {
            return this.GetByPrimaryKey(idiographrecordid, null);
        }

        public EIdiographrecordData GetByPrimaryKey(string idiographrecordid, string sqlText)
        {
            try
            {
                // Stays null when nothing matches, and that null is what the caller receives.
                EIdiographrecordData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT IDIOGRAPHDATE,IDIOGRAPHDOCTORID,IDIOGRAPHRECORDID,ISEFFECTIVE,PADRECORDNO FROM E_IDIOGRAPHRECORD WHERE IDIOGRAPHRECORDID=@IDIOGRAPHRECORDID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@IDIOGRAPHRECORDID", idiographrecordid);
                // The id parameter is always added, so a custom sqlText should refer to
                // @IDIOGRAPHRECORDID.
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // Each returned row overwrites the previous one, so with several matches the
                    // last row read wins.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Writes all five properties, including the id, and returns the number of rows inserted.
        /// </summary>
        public int Insert(EIdiographrecordData entity)
        {
            try
            {
                string sqlcommand = "INSERT INTO E_IDIOGRAPHRECORD (IDIOGRAPHDATE,IDIOGRAPHDOCTORID,IDIOGRAPHRECORDID,ISEFFECTIVE,PADRECORDNO) VALUES (@IDIOGRAPHDATE,@IDIOGRAPHDOCTORID,@IDIOGRAPHRECORDID,@ISEFFECTIVE,@PADRECORDNO)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@IDIOGRAPHDATE", entity.Idiographdate);
                parameters.Add("@IDIOGRAPHDOCTORID", entity.Idiographdoctorid);
                parameters.Add("@IDIOGRAPHRECORDID", entity.Idiographrecordid);
                parameters.Add("@ISEFFECTIVE", entity.Iseffective);
                parameters.Add("@PADRECORDNO", entity.Padrecordno);
                return this.data.ExecuteNonQuery(sqlcommand, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public int Update(EIdiographrecordData entity)
        {
            try
            {
                // Rows are matched by doctor id and pad record number rather than by
                // IDIOGRAPHRECORDID, and only the date and the effective flag change. Every row
                // sharing that pair is updated, and the return value is their count.
                string sqlcommand = "UPDATE E_IDIOGRAPHRECORD SET IDIOGRAPHDATE=@IDIOGRAPHDATE,ISEFFECTIVE=@ISEFFECTIVE WHERE IDIOGRAPHDOCTORID=@IDIOGRAPHDOCTORID AND PADRECORDNO=@PADRECORDNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@IDIOGRAPHDATE", entity.Idiographdate);
                parameters.Add("@ISEFFECTIVE", entity.Iseffective);
                parameters.Add("@IDIOGRAPHDOCTORID", entity.Idiographdoctorid);
                parameters.Add("@PADRECORDNO", entity.Padrecordno);
                return this.data.ExecuteNonQuery(sqlcommand, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Set once by the constructor. It is private, so callers cannot swap the connection
        /// afterwards.
        /// </summary>
        private IDataAccess data { get; set; }
    }
}
