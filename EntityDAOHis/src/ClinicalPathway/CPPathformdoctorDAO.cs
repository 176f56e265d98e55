/*
 * Maps rows of the CP_PATHFORMDOCTOR table to CPPathformdoctorData entities and back, through the
 * IDataAccess passed to the constructor. The write methods build parameterized INSERT, UPDATE and
 * DELETE statements and return the affected-row count from ExecuteNonQuery. The read methods build
 * a SELECT from a default column list or from caller-supplied text, add optional WHERE and ORDER
 * BY text, and pass each row to the private GetData mapper. The shorter read overloads all forward
 * to one three-argument form per read kind. Every data-touching method rethrows any failure as a
 * LogonException that keeps the original message and the original exception as its inner
 * exception.
 */
namespace EntityDAO.His.ClinicalPathway
{
    using EntityData.His.ClinicalPathway;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Data;
    using SystemFramework.NewCommon;

    public class CPPathformdoctorDAO
    {
        /// <summary>
        /// Shared by every query method and set only by the constructor, which does not check it; a
        /// null here fails at the first call, and that failure is rethrown as a LogonException.
        /// </summary>
        private IDataAccess data;

        public CPPathformdoctorDAO(IDataAccess data)
        {
            this.data = data;
        }

        private CPPathformdoctorData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Expects the reader to be positioned on a row that exposes all ten column names. A DBNull
        /// column is skipped, so that property keeps the value from the entity's constructor. The
        /// optional action runs after the standard columns, so it can read extra columns or
        /// overwrite mapped values. AcceptChange runs last, so it sees the fully populated entity,
        /// including anything the action set. In this class, only the one-argument overload calls
        /// this, and it passes null.
        /// </summary>
        private CPPathformdoctorData GetData(IDataReader reader, Action<IDataReader, CPPathformdoctorData> action)
        {
            CPPathformdoctorData data = new CPPathformdoctorData();
            if (reader["CLINICALPATHID"] != DBNull.Value)
            {
                data.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            }
            if (reader["CONTENT"] != DBNull.Value)
            {
                data.Content = reader["CONTENT"].ToString();
            }
            if (reader["DICID"] != DBNull.Value)
            {
                data.Dicid = reader["DICID"].ToString();
            }
            if (reader["DICNAME"] != DBNull.Value)
            {
                data.Dicname = reader["DICNAME"].ToString();
            }
            if (reader["ISOPTIONAL"] != DBNull.Value)
            {
                data.Isoptional = Convert.ToInt32(reader["ISOPTIONAL"]);
            }
            if (reader["MEDORDTYPE"] != DBNull.Value)
            {
                data.Medordtype = reader["MEDORDTYPE"].ToString();
            }
            if (reader["PATHFORMDOCTORID"] != DBNull.Value)
            {
                data.Pathformdoctorid = reader["PATHFORMDOCTORID"].ToString();
            }
            if (reader["PATHSCHEDULEID"] != DBNull.Value)
            {
                data.Pathscheduleid = Convert.ToInt32(reader["PATHSCHEDULEID"]);
            }
            if (reader["REMARK"] != DBNull.Value)
            {
                data.Remark = reader["REMARK"].ToString();
            }
            if (reader["SORTNUMBER"] != DBNull.Value)
            {
                // The value is converted to text before parsing. A stored 7 becomes "7" and then
                // 7, but a value whose text has a fractional part, such as 2.5, makes Convert
                // throw a FormatException.
                data.Sortnumber = Convert.ToInt32(reader["SORTNUMBER"].ToString());
            }
            if (action != null)
            {
                action(reader, data);
            }
            data.AcceptChange();
            return data;
        }

        public int Insert(CPPathformdoctorData entity)
        {
            int num;
            try
            {
                // The key PATHFORMDOCTORID is taken from the entity as given, so the caller must
                // set it before inserting.
                string sqlText = "INSERT INTO CP_PATHFORMDOCTOR (CLINICALPATHID,CONTENT,DICID,DICNAME,ISOPTIONAL,MEDORDTYPE,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK,SORTNUMBER) VALUES (@CLINICALPATHID,@CONTENT,@DICID,@DICNAME,@ISOPTIONAL,@MEDORDTYPE,@PATHFORMDOCTORID,@PATHSCHEDULEID,@REMARK,@SORTNUMBER)";
                QueryParameterCollection parameters = new QueryParameterCollection {
                    { "@CLINICALPATHID", entity.Clinicalpathid },
                    { "@CONTENT", entity.Content },
                    { "@DICID", entity.Dicid },
                    { "@DICNAME", entity.Dicname },
                    { "@ISOPTIONAL", entity.Isoptional },
                    { "@MEDORDTYPE", entity.Medordtype },
                    { "@PATHFORMDOCTORID", entity.Pathformdoctorid },
                    { "@PATHSCHEDULEID", entity.Pathscheduleid },
                    { "@REMARK", entity.Remark },
                    { "@SORTNUMBER", entity.Sortnumber }
                };
                num = this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                // Rethrown as LogonException with the original exception kept as inner, so callers
                // catch one type whatever the database error was.
                throw new LogonException(exception.Message, exception);
            }
            return num;
        }

        public int Update(CPPathformdoctorData entity)
        {
            int num;
            try
            {
                // Every column except the key is overwritten from the entity. The key appears only
                // in the WHERE clause, so a key with no matching row updates nothing and the
                // method returns 0.
                string sqlText = "UPDATE CP_PATHFORMDOCTOR SET CLINICALPATHID=@CLINICALPATHID,CONTENT=@CONTENT,DICID=@DICID,DICNAME=@DICNAME,ISOPTIONAL=@ISOPTIONAL,MEDORDTYPE=@MEDORDTYPE,PATHSCHEDULEID=@PATHSCHEDULEID,REMARK=@REMARK ,SORTNUMBER=@SORTNUMBER WHERE PATHFORMDOCTORID=@PATHFORMDOCTORID";
                QueryParameterCollection parameters = new QueryParameterCollection {
                    { "@CLINICALPATHID", entity.Clinicalpathid },
                    { "@CONTENT", entity.Content },
                    { "@DICID", entity.Dicid },
                    { "@DICNAME", entity.Dicname },
                    { "@ISOPTIONAL", entity.Isoptional },
                    { "@MEDORDTYPE", entity.Medordtype },
                    { "@PATHSCHEDULEID", entity.Pathscheduleid },
                    { "@REMARK", entity.Remark },
                    { "@PATHFORMDOCTORID", entity.Pathformdoctorid },
                    { "@SORTNUMBER", entity.Sortnumber }
                };
                num = this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            return num;
        }

        /// <summary>
        /// Removes at most the row with this key and returns 0 when it does not exist.
        /// </summary>
        public int Delete(string pathformdoctorid)
        {
            int num;
            try
            {
                string sqlText = "DELETE FROM CP_PATHFORMDOCTOR WHERE PATHFORMDOCTORID=@PATHFORMDOCTORID";
                QueryParameterCollection parameters = new QueryParameterCollection {
                    { "@PATHFORMDOCTORID", pathformdoctorid }
                };
                num = this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            return num;
        }

        /// <summary>
        /// Removes every row that belongs to one schedule within one path, so the returned count
        /// can be greater than 1.
        /// </summary>
        public int Delete(string clinicalpathid, int pathscheduleid)
        {
            int num;
            try
            {
                string sqlText = "DELETE FROM CP_PATHFORMDOCTOR WHERE CLINICALPATHID=@CLINICALPATHID AND PATHSCHEDULEID=@PATHSCHEDULEID";
                QueryParameterCollection parameters = new QueryParameterCollection {
                    { "@CLINICALPATHID", clinicalpathid },
                    { "@PATHSCHEDULEID", pathscheduleid }
                };
                num = this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            return num;
        }

        /// <summary>
        /// Removes the path's rows across all of its schedules in one statement.
        /// </summary>
        public int DeletePath(string clinicalpathid)
        {
            int num;
            try
            {
                string sqlText = "DELETE FROM CP_PATHFORMDOCTOR WHERE CLINICALPATHID=@CLINICALPATHID";
                QueryParameterCollection parameters = new QueryParameterCollection {
                    { "@CLINICALPATHID", clinicalpathid }
                };
                num = this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            return num;
        }

        public EntityList<CPPathformdoctorData> GetAll()
        {
            return this.GetAll(null, null);
        }

        /// <summary>
        /// isOrderBy decides what context means. GetAll(true, "SORTNUMBER") treats it as an ORDER
        /// BY expression and gives "...FROM CP_PATHFORMDOCTOR ORDER BY SORTNUMBER". GetAll(false,
        /// text) treats it as replacement SELECT text.
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            return this.GetAll(null, context);
        }

        public EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPPathformdoctorData> list = new EntityList<CPPathformdoctorData>();
                // The expression is appended exactly as written after " ORDER BY ", so it must
                // already be valid SQL for the target database.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // Caller-supplied text replaces the whole default SELECT, and any ORDER BY is
                // added after it. GetData reads all ten columns by name, so that text must return
                // each of them.
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT CLINICALPATHID,CONTENT,DICID,DICNAME,ISOPTIONAL,MEDORDTYPE,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK ,SORTNUMBER FROM CP_PATHFORMDOCTOR" + orderBy) : (sqlText + orderBy);
                // The using block closes the reader even when mapping a row throws partway through
                // the loop.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPPathformdoctorData item = this.GetData(reader);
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

        public EntityList<CPPathformdoctorData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// The same switch as in GetAll, except that the where clause is passed on in both
        /// branches.
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            return this.Get(whereClause, null, context);
        }

        public EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPPathformdoctorData> list = new EntityList<CPPathformdoctorData>();
                // Get("CLINICALPATHID='P1'", "SORTNUMBER", null) produces "SELECT ... FROM
                // CP_PATHFORMDOCTOR WHERE CLINICALPATHID='P1' ORDER BY SORTNUMBER". With custom
                // sqlText, " WHERE ..." is added directly after that text, so the text must not
                // already end in its own WHERE clause.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT CLINICALPATHID,CONTENT,DICID,DICNAME,ISOPTIONAL,MEDORDTYPE,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK ,SORTNUMBER FROM CP_PATHFORMDOCTOR" + whereClause + orderBy) : (sqlText + whereClause + orderBy);
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPPathformdoctorData item = this.GetData(reader);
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

        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid)
        {
            return this.GetByPrimaryKey(pathformdoctorid, null);
        }

        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText)
        {
            try
            {
                CPPathformdoctorData data = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONTENT,DICID,DICNAME,ISOPTIONAL,MEDORDTYPE,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK,SORTNUMBER FROM CP_PATHFORMDOCTOR WHERE PATHFORMDOCTORID=@PATHFORMDOCTORID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection {
                    { "@PATHFORMDOCTORID", pathformdoctorid }
                };
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read overwrites data, so the last matching row is returned when
                    // several match, and null is returned when none match.
                    while (reader.Read())
                    {
                        data = this.GetData(reader);
                    }
                }
                return data;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
