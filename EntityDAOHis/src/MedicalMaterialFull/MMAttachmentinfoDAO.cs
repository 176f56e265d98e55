/*
 * Maps rows of the MM_ATTACHMENTINFO table to MMAttachmentinfoData entities and writes entities
 * back through the IDataAccess given to the constructor. Every read path passes each row through
 * GetData, which copies the non-null columns and then calls AcceptChange. GetData never reads the
 * binary FILED column. That column is fetched on its own by GetFiledByPrimaryKey, which Update
 * also calls when the entity has no FILED bytes. Every database call is wrapped so that any
 * exception is rethrown as a LogonException with the same message and the original as its inner
 * exception.
 */
using System;
using Sylatro.Data;
using EntityData.His.MedicalMaterialFull;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;


namespace EntityDAO.His.MedicalMaterialFull
{
    public class MMAttachmentinfoDAO
    {
        /// <summary>
        /// Data access object used by every query. The constructor supplies it, and nothing in this
        /// class replaces it afterwards.
        /// </summary>
        private IDataAccess data;

        public MMAttachmentinfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        private MMAttachmentinfoData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the reader must already have been
        /// advanced by Read(). Columns holding DBNull are skipped, and the matching properties keep
        /// whatever default MMAttachmentinfoData gives them. The optional action runs after the
        /// standard columns, so it can read extra columns from a custom query or override values.
        /// AcceptChange comes last, so the action's changes are included.
        /// </summary>
        private MMAttachmentinfoData GetData(IDataReader reader, Action<IDataReader, MMAttachmentinfoData> action)
        {
            MMAttachmentinfoData entity = new MMAttachmentinfoData();
            if (reader["ATTACHMENTID"] != DBNull.Value)
            {
                entity.Attachmentid = reader["ATTACHMENTID"].ToString();
            }
            if (reader["ATTACHMENTNAME"] != DBNull.Value)
            {
                entity.Attachmentname = reader["ATTACHMENTNAME"].ToString();
            }
            if (reader["RELATIONID"] != DBNull.Value)
            {
                entity.Relationid = reader["RELATIONID"].ToString();
            }
            if (reader["RELATIONNAME"] != DBNull.Value)
            {
                entity.Relationname = reader["RELATIONNAME"].ToString();
            }
            if (reader["RELATIONTYPE"] != DBNull.Value)
            {
                entity.Relationtype = reader["RELATIONTYPE"].ToString();
            }
            if (reader["FILENO"] != DBNull.Value)
            {
                entity.Fileno = reader["FILENO"].ToString();
            }
            // Date columns go through Convert.ToDateTime and ISDISABLE goes through
            // Convert.ToInt32, so any provider type those methods accept will map. A value that
            // cannot convert throws, and the calling method turns that into a LogonException.
            if (reader["FILEENDDATE"] != DBNull.Value)
            {
                entity.Fileenddate = Convert.ToDateTime(reader["FILEENDDATE"]);
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["CREATEDATETIME"] != DBNull.Value)
            {
                entity.Createdatetime = Convert.ToDateTime(reader["CREATEDATETIME"]);
            }
            if (reader["ISDISABLE"] != DBNull.Value)
            {
                entity.Isdisable = Convert.ToInt32(reader["ISDISABLE"]);
            }
            if (reader["DISABLETIME"] != DBNull.Value)
            {
                entity.Disabletime = Convert.ToDateTime(reader["DISABLETIME"]);
            }
            if (action != null)
            {
                action(reader, entity);
            }
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Inserts one row with all twelve columns, including the binary FILED, and returns the
        /// affected-row count from ExecuteNonQuery.
        /// </summary>
        public int Insert(MMAttachmentinfoData entity)
        {
            try
            {
                string _sql = "INSERT INTO MM_ATTACHMENTINFO (ATTACHMENTID,ATTACHMENTNAME,RELATIONID,RELATIONNAME,RELATIONTYPE,FILED,FILENO,FILEENDDATE,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME) VALUES (@ATTACHMENTID,@ATTACHMENTNAME,@RELATIONID,@RELATIONNAME,@RELATIONTYPE,@FILED,@FILENO,@FILEENDDATE,@OPERATORID,@CREATEDATETIME,@ISDISABLE,@DISABLETIME)";
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@ATTACHMENTID", entity.Attachmentid);
                _params.Add("@ATTACHMENTNAME", entity.Attachmentname);
                _params.Add("@RELATIONID", entity.Relationid);
                _params.Add("@RELATIONNAME", entity.Relationname);
                _params.Add("@RELATIONTYPE", entity.Relationtype);
                // A null Filed is stored as a zero-length byte array instead of null, so the FILED
                // parameter always carries a byte array.
                if (entity.Filed == null)
                    _params.Add("@FILED", new byte[]{});
                else
                    _params.Add("@FILED", entity.Filed);
                _params.Add("@FILENO", entity.Fileno);
                _params.Add("@FILEENDDATE", entity.Fileenddate);
                _params.Add("@OPERATORID", entity.Operatorid);
                _params.Add("@CREATEDATETIME", entity.Createdatetime);
                _params.Add("@ISDISABLE", entity.Isdisable);
                _params.Add("@DISABLETIME", entity.Disabletime);
                return data.ExecuteNonQuery(_sql, _params);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Rewrites every column except the key on the row whose ATTACHMENTID matches. Returns 0
        /// when no row has that id.
        /// </summary>
        public int Update(MMAttachmentinfoData entity)
        {
            try
            {
                string _sql = "UPDATE MM_ATTACHMENTINFO SET ATTACHMENTNAME=@ATTACHMENTNAME,RELATIONID=@RELATIONID,RELATIONNAME=@RELATIONNAME,RELATIONTYPE=@RELATIONTYPE,FILED=@FILED,FILENO=@FILENO,FILEENDDATE=@FILEENDDATE,OPERATORID=@OPERATORID,CREATEDATETIME=@CREATEDATETIME,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME WHERE ATTACHMENTID=@ATTACHMENTID";
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@ATTACHMENTNAME", entity.Attachmentname);
                _params.Add("@RELATIONID", entity.Relationid);
                _params.Add("@RELATIONNAME", entity.Relationname);
                _params.Add("@RELATIONTYPE", entity.Relationtype);
                // When the entity has no bytes, the stored FILED value is first read back with a
                // separate query. This lets an entity loaded through GetData, which does not fill
                // Filed, keep the stored file. If no row exists or the read yields null, a
                // zero-length array is written instead.
                _params.Add("@FILED", entity.Filed ?? GetFiledByPrimaryKey(entity.Attachmentid) ?? new byte[]{});
                _params.Add("@FILENO", entity.Fileno);
                _params.Add("@FILEENDDATE", entity.Fileenddate);
                _params.Add("@OPERATORID", entity.Operatorid);
                _params.Add("@CREATEDATETIME", entity.Createdatetime);
                _params.Add("@ISDISABLE", entity.Isdisable);
                _params.Add("@DISABLETIME", entity.Disabletime);
                _params.Add("@ATTACHMENTID", entity.Attachmentid);
                return data.ExecuteNonQuery(_sql, _params);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the row with the given id and returns how many rows were deleted, 0 if none
        /// matched.
        /// </summary>
        public int Delete(string attachmentid)
        {
            try
            {
                string _sql = "DELETE FROM MM_ATTACHMENTINFO WHERE ATTACHMENTID=@ATTACHMENTID";
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@ATTACHMENTID", attachmentid);
                return data.ExecuteNonQuery(_sql, _params);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<MMAttachmentinfoData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// isOrderBy decides what context means: true treats it as the ORDER BY text, false as a
        /// complete replacement SELECT. For example, GetAll(true, "CREATEDATETIME") sorts the
        /// default query, while GetAll(false, sql) runs sql unsorted.
        /// </summary>
        public EntityList<MMAttachmentinfoData> GetAll(bool isOrderBy, string context)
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

        public EntityList<MMAttachmentinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMAttachmentinfoData> datas = new EntityList<MMAttachmentinfoData>();
                // A null or empty orderBy adds nothing. Otherwise " ORDER BY " plus the text is
                // appended, including after a custom sqlText.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText must return every column GetData reads by name, or mapping the
                // row fails.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ATTACHMENTID,ATTACHMENTNAME,RELATIONID,RELATIONNAME,RELATIONTYPE,FILED,FILENO,FILEENDDATE,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_ATTACHMENTINFO" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Each row becomes a separate entity. An empty table yields an empty list, not
                    // null.
                    while (reader.Read())
                    {
                        MMAttachmentinfoData entity = GetData(reader);
                        datas.Add(entity);
                    }
                }
                return datas;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<MMAttachmentinfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Uses the same isOrderBy switch as GetAll: true passes context as ORDER BY text, false as
        /// replacement SQL. whereClause is appended in both cases.
        /// </summary>
        public EntityList<MMAttachmentinfoData> Get(string whereClause, bool isOrderBy, string context)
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

        /// <summary>
        /// Builds the statement as base query + WHERE + ORDER BY, inserting both clauses as raw
        /// text rather than parameters. Example: Get("ISDISABLE=0", "CREATEDATETIME DESC", null)
        /// runs the default SELECT followed by " WHERE ISDISABLE=0 ORDER BY CREATEDATETIME DESC".
        /// </summary>
        public EntityList<MMAttachmentinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMAttachmentinfoData> datas = new EntityList<MMAttachmentinfoData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Unlike GetAll and GetByPrimaryKey, the default SELECT here leaves out FILED,
                // which GetData does not read.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ATTACHMENTID,ATTACHMENTNAME,RELATIONID,RELATIONNAME,RELATIONTYPE,FILENO,FILEENDDATE,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_ATTACHMENTINFO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MMAttachmentinfoData entity = GetData(reader);
                        datas.Add(entity);
                    }
                }
                return datas;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public MMAttachmentinfoData GetByPrimaryKey(string attachmentid)
        {
            return GetByPrimaryKey(attachmentid, null);
        }

        public MMAttachmentinfoData GetByPrimaryKey(string attachmentid, string sqlText)
        {
            try
            {
                MMAttachmentinfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ATTACHMENTID,ATTACHMENTNAME,RELATIONID,RELATIONNAME,RELATIONTYPE,FILED,FILENO,FILEENDDATE,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_ATTACHMENTINFO WHERE ATTACHMENTID=@ATTACHMENTID" : sqlText;
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@ATTACHMENTID", attachmentid);
                using (IDataReader reader = data.ExecuteReader(sqlText, _params))
                {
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
        /// Reads only the binary FILED column of one attachment, using data.GetBlob on column 0,
        /// the single column selected. Returns null when no row matches, and Update relies on that
        /// to fall back to an empty array.
        /// </summary>
        public byte[] GetFiledByPrimaryKey(string attachmentid)
        {
            try
            {
                byte[] filed = null;
                string sqlText = "SELECT FILED FROM MM_ATTACHMENTINFO WHERE ATTACHMENTID=@ATTACHMENTID";
                QueryParameterCollection _params = new QueryParameterCollection();
                _params.Add("@ATTACHMENTID", attachmentid);
                using (IDataReader reader = data.ExecuteReader(sqlText, _params))
                {
                    while (reader.Read())
                    {
                        filed = data.GetBlob(reader, 0);
                    }
                }
                return filed;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
