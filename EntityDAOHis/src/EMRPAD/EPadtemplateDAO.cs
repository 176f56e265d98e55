/*
 * Maps rows of the E_PADTEMPLATE table to EPadtemplateData entities and back, running every
 * statement through the injected IDataAccess. Insert, Update and Delete bind entity fields as
 * named @-parameters and return the affected-row count. Reads build a SELECT string, stream it
 * through an IDataReader and turn each row into an entity via GetData. The Get and GetAll
 * overloads each funnel into one worker that chooses between the default column list and
 * caller-supplied SQL. Errors raised inside each try are rethrown as LogonException, with the
 * original exception passed along.
 */
using System;
using EntityData.His.EMRPAD;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using Sylatro.Framework;

namespace EntityDAO.His.EMRPAD
{
    public class EPadtemplateDAO
    {
        /// <summary>
        /// Data-access object given to the constructor; every query and command in this class runs
        /// through it, and nothing here opens or closes it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造方法.
        /// </summary>
        /// <param name="data">Data对象注入</param>
        public EPadtemplateDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Plain row mapping with no extra columns; the reader must already be positioned on a row
        /// by Read().
        /// </summary>
        private EPadtemplateData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Copies the nine E_PADTEMPLATE columns from the current reader row; a DBNull column is
        /// skipped, so that property keeps whatever the new entity starts with. The optional action
        /// reads extra columns the caller selected, such as joined names, and runs before
        /// AcceptChange so its values are included. Every column name read here must exist in the
        /// query's result, or the reader indexer throws.
        /// </summary>
        private EPadtemplateData GetData(IDataReader reader, Action<IDataReader, EPadtemplateData> action)
        {
            EPadtemplateData data = new EPadtemplateData();
            if (reader["COMMENTARY"] != DBNull.Value)
            {
                data.Commentary = reader["COMMENTARY"].ToString();
            }
            if (reader["FILENAME"] != DBNull.Value)
            {
                data.Filename = reader["FILENAME"].ToString();
            }
            if (reader["FILEPATH"] != DBNull.Value)
            {
                data.Filepath = reader["FILEPATH"].ToString();
            }
            if (reader["OWNERID"] != DBNull.Value)
            {
                data.Ownerid = reader["OWNERID"].ToString();
            }
            if (reader["PADNAMEID"] != DBNull.Value)
            {
                data.Padnameid = reader["PADNAMEID"].ToString();
            }
            if (reader["PADOFFICEID"] != DBNull.Value)
            {
                data.Padofficeid = reader["PADOFFICEID"].ToString();
            }
            if (reader["TEMPLATEID"] != DBNull.Value)
            {
                data.Templateid = reader["TEMPLATEID"].ToString();
            }
            if (reader["TEMPLATENAME"] != DBNull.Value)
            {
                data.Templatename = reader["TEMPLATENAME"].ToString();
            }
            if (reader["TEMPLATETYPE"] != DBNull.Value)
            {
                data.Templatetype = reader["TEMPLATETYPE"].ToString();
            }
            if (action != null)
                action(reader, data);
            data.AcceptChange();
            return data;
        }
        /// <summary>
        /// 插入操作.
        /// </summary>
        /// <param name="entity">PADTEMPLATE业务对象.</param>
        /// <returns>影响行数.</returns>
        public int Insert(EPadtemplateData entity)
        {
            try
            {
                // All nine columns, TEMPLATEID included, are written from the entity; no key value
                // is generated here.
                string sqlText = "INSERT INTO E_PADTEMPLATE (COMMENTARY,FILENAME,FILEPATH,OWNERID,PADNAMEID,PADOFFICEID,TEMPLATEID,TEMPLATENAME,TEMPLATETYPE) VALUES (@COMMENTARY,@FILENAME,@FILEPATH,@OWNERID,@PADNAMEID,@PADOFFICEID,@TEMPLATEID,@TEMPLATENAME,@TEMPLATETYPE)";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@COMMENTARY", entity.Commentary);
                qpc.Add("@FILENAME", entity.Filename);
                qpc.Add("@FILEPATH", entity.Filepath);
                qpc.Add("@OWNERID", entity.Ownerid);
                qpc.Add("@PADNAMEID", entity.Padnameid);
                qpc.Add("@PADOFFICEID", entity.Padofficeid);
                qpc.Add("@TEMPLATEID", entity.Templateid);
                qpc.Add("@TEMPLATENAME", entity.Templatename);
                qpc.Add("@TEMPLATETYPE", entity.Templatetype);
                return data.ExecuteNonQuery(sqlText, qpc);
            }
            catch (Exception e)
            {
                // Any failure, including a duplicate key or a null entity, reaches callers as
                // LogonException carrying the original message and exception.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新操作.
        /// </summary>
        /// <param name="entity">PADTEMPLATE业务对象.</param>
        /// <returns>影响行数.</returns>
        public int Update(EPadtemplateData entity)
        {
            try
            {
                // TEMPLATEID is left out of SET and used only in WHERE, so the key cannot be
                // changed here; a TEMPLATEID that matches no row updates nothing and returns 0
                // without an error.
                string sqlText = "UPDATE E_PADTEMPLATE SET COMMENTARY=@COMMENTARY,FILENAME=@FILENAME,FILEPATH=@FILEPATH,OWNERID=@OWNERID,PADNAMEID=@PADNAMEID,PADOFFICEID=@PADOFFICEID,TEMPLATENAME=@TEMPLATENAME,TEMPLATETYPE=@TEMPLATETYPE WHERE TEMPLATEID=@TEMPLATEID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@COMMENTARY", entity.Commentary);
                qpc.Add("@FILENAME", entity.Filename);
                qpc.Add("@FILEPATH", entity.Filepath);
                qpc.Add("@OWNERID", entity.Ownerid);
                qpc.Add("@PADNAMEID", entity.Padnameid);
                qpc.Add("@PADOFFICEID", entity.Padofficeid);
                qpc.Add("@TEMPLATENAME", entity.Templatename);
                qpc.Add("@TEMPLATETYPE", entity.Templatetype);
                qpc.Add("@TEMPLATEID", entity.Templateid);
                return data.ExecuteNonQuery(sqlText, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除操作.
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns>影响行数.</returns>
        public int Delete(string templateid)
        {
            try
            {
                // Deletes by key alone; an unknown templateid returns 0 rather than throwing.
                string sqlText = "DELETE FROM E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@TEMPLATEID", templateid);
                return data.ExecuteNonQuery(sqlText, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 检索所有信息.
        /// </summary>
        /// <returns>PADTEMPLATE业务对象集合.</returns>
        public EntityList<EPadtemplateData> GetAll()
        {
            // No ORDER BY and the default SELECT, so every row comes back in whatever order the
            // database returns it.
            return GetAll(null, null);
        }
        /// <summary>
        /// 检索所有信息.
        /// </summary>
        /// <returns>PADTEMPLATE业务对象集合.</returns>
        public EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides how context is used: true makes it the ORDER BY text, false makes
            // it a full replacement SELECT with no ordering.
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
        /// 检索所有信息.
        /// </summary>
        /// <returns>PADTEMPLATE业务对象集合.</returns>
        public EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPadtemplateData> dataCollection = new EntityList<EPadtemplateData>();
                // Worked example: GetAll("TEMPLATENAME", null) runs "SELECT
                // COMMENTARY,...,TEMPLATETYPE FROM E_PADTEMPLATE ORDER BY TEMPLATENAME".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText the ORDER BY is appended to that text instead, so it must
                // end where an ORDER BY can follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT COMMENTARY,FILENAME,FILEPATH,OWNERID,PADNAMEID,PADOFFICEID,TEMPLATEID,TEMPLATENAME,TEMPLATETYPE FROM E_PADTEMPLATE" + orderBy : sqlText + orderBy;

                // A custom sqlText must return all nine columns GetData reads, otherwise the
                // mapping throws on the first row.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // The using block disposes the reader even when GetData throws; an empty
                    // result yields an empty list, never null.
                    while (reader.Read())
                    {
                        EPadtemplateData ePadtemplateData = GetData(reader);
                        dataCollection.Add(ePadtemplateData);
                    }
                }
                return dataCollection;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据检索条件获取PADTEMPLATE
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns>PADTEMPLATE业务对象集合.</returns>
        public EntityList<EPadtemplateData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 根据检索条件获取PADTEMPLATE
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns>PADTEMPLATE业务对象集合.</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context)
        {
            // isOrderBy true sends context as the ORDER BY text; false sends it as the replacement
            // SELECT that the WHERE clause is appended to.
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
        /// 根据检索条件获取PADTEMPLATE
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns>PADTEMPLATE业务对象集合.</returns>
        public EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPadtemplateData> dataCollection = new EntityList<EPadtemplateData>();
                // whereClause is inserted as SQL text, not as a parameter, after a WHERE keyword;
                // e.g. Get("TEMPLATETYPE='1'") runs the default SELECT followed by " WHERE
                // TEMPLATETYPE='1'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are joined as SELECT, then WHERE, then ORDER BY, so a custom sqlText
                // that already has a WHERE can only be combined with an empty whereClause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT COMMENTARY,FILENAME,FILEPATH,OWNERID,PADNAMEID,PADOFFICEID,TEMPLATEID,TEMPLATENAME,TEMPLATETYPE FROM E_PADTEMPLATE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadtemplateData ePadtemplateData = GetData(reader);
                        dataCollection.Add(ePadtemplateData);
                    }
                }
                return dataCollection;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据主键检索表,返回EPadtemplateData对象.
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns>EPadtemplateData 按主键查询返回的结果集.</returns>
        public EPadtemplateData GetByPrimaryKey(string templateid)
        {
            return GetByPrimaryKey(templateid, null);
        }
        /// <summary>
        /// 根据主键检索表,返回EPadtemplateData对象.
        /// </summary>
        /// <param name="templateid"></param>
        /// <returns>EPadtemplateData 按主键查询返回的结果集.</returns>
        public EPadtemplateData GetByPrimaryKey(string templateid, string sqlText)
        {
            try
            {
                // The local named data hides the field, which is why the reader call below goes
                // through this.data.
                EPadtemplateData data = null;
                // A custom sqlText replaces the whole query but still receives the @TEMPLATEID
                // parameter.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT COMMENTARY,FILENAME,FILEPATH,OWNERID,PADNAMEID,PADOFFICEID,TEMPLATEID,TEMPLATENAME,TEMPLATETYPE FROM E_PADTEMPLATE WHERE TEMPLATEID=@TEMPLATEID" : sqlText;
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@TEMPLATEID", templateid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, qpc))
                {
                    // If several rows come back, each overwrites the previous one and the last is
                    // returned; with no row, data stays null, so an unknown key gives null.
                    while (reader.Read())
                    {
                        data = GetData(reader);
                    }
                }
                return data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据拥有者ID、文书类型和模板类型检索符合条件的记录
        /// </summary>
        /// <param name="ownerid">拥有者ID</param>
        /// <param name="padnameid">文书类型ID</param>
        /// <param name="tamplatetype">模板类型</param>
        /// <returns>预置文件树的数据集合</returns>
        public EntityList<EPadtemplateData> GetAllByOwnerIDPadNameIDAndTamplateType(string ownerid, string padnameid, string tamplatetype)
        {
            // A null or empty ownerid becomes twenty dashes: null ?? "" gives "", and
            // "".PadRight(20, '-') gives "--------------------", which equals the literal in the
            // SQL, so the OR is true for every row and the owner filter drops out. A non-empty
            // ownerid is bound unchanged.
            if (string.IsNullOrEmpty(ownerid))
            {
                ownerid = ownerid ?? string.Empty;
                ownerid = ownerid.PadRight(20, '-');
            }

            // Same dash value for padnameid: null or empty means templates of every pad name.
            if (string.IsNullOrEmpty(padnameid))
            {
                padnameid = padnameid ?? string.Empty;
                padnameid = padnameid.PadRight(20, '-');
            }

            EntityList<EPadtemplateData> dataCollection = new EntityList<EPadtemplateData>();
            // Inner-joins E_PADTYPE and T_OFFICE on PADNAMEID and PADOFFICEID, so a template
            // without a matching type or office row is not returned; PADNAMEID is table-qualified
            // because both E_PADTEMPLATE and E_PADTYPE have it. TEMPLATETYPE has no dash value and
            // is compared directly.
            string sqlText = "SELECT COMMENTARY,FILENAME,FILEPATH,OWNERID,E_PADTEMPLATE.PADNAMEID,PADOFFICEID,TEMPLATEID,TEMPLATENAME,TEMPLATETYPE,OFFICE,PADNAME FROM E_PADTEMPLATE,T_OFFICE,E_PADTYPE " +
                "WHERE E_PADTYPE.PADNAMEID=E_PADTEMPLATE.PADNAMEID AND T_OFFICE.OFFICEID=E_PADTEMPLATE.PADOFFICEID AND (OWNERID=@OWNERID OR @OWNERID='--------------------') AND TEMPLATETYPE=@TEMPLATETYPE AND " +
                "(E_PADTEMPLATE.PADNAMEID=@PADNAMEID OR @PADNAMEID='--------------------') ORDER BY TEMPLATENAME";
            // Parameter setup sits outside the try, so only errors from executing and reading are
            // rewrapped as LogonException.
            QueryParameterCollection qpc = new QueryParameterCollection();
            qpc.Add("@OWNERID", ownerid);
            qpc.Add("@TEMPLATETYPE", tamplatetype);
            qpc.Add("@PADNAMEID", padnameid);
            try
            {
                using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
                {
                    while (reader.Read())
                    {
                        // The callback fills Office and Padname from the two joined columns, which
                        // GetData itself does not read; rows arrive ordered by TEMPLATENAME.
                        EPadtemplateData templateData = GetData(reader, (iDataReader, ePadtemplateData) =>
                            {
                                if (iDataReader["OFFICE"] != DBNull.Value)
                                {
                                    ePadtemplateData.Office = iDataReader["OFFICE"].ToString();
                                }
                                if (iDataReader["PADNAME"] != DBNull.Value)
                                {
                                    ePadtemplateData.Padname = iDataReader["PADNAME"].ToString();
                                }
                            });
                        dataCollection.Add(templateData);
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            return dataCollection;
        }
        /// <summary>
        /// 根据科室ID、文书类型和模板类型检索符合条件的记录
        /// </summary>
        /// <param name="padofficeid">科室ID</param>
        /// <param name="padnameid">文书类型ID</param>
        /// <param name="tamplatetype">模板类型</param>
        /// <returns>预置文件树的数据集合</returns>
        public EntityList<EPadtemplateData> GetAllByPadOfficeIDPadNameIDAndTamplateType(string padofficeid, string padnameid, string tamplatetype)
        {
            // Only padnameid gets the dash value here; padofficeid is bound as given, so the
            // office filter is always applied.
            if (string.IsNullOrEmpty(padnameid))
            {
                padnameid = padnameid ?? string.Empty;
                padnameid = padnameid.PadRight(20, '-');
            }

            EntityList<EPadtemplateData> dataCollection = new EntityList<EPadtemplateData>();

            // Unlike the owner query this one has no joins, so Office and Padname stay unset on
            // the returned entities.
            string sqlText = "SELECT COMMENTARY,FILENAME,FILEPATH,OWNERID,PADNAMEID,PADOFFICEID,TEMPLATEID,TEMPLATENAME,TEMPLATETYPE FROM E_PADTEMPLATE " +
                "WHERE PADOFFICEID=@PADOFFICEID AND TEMPLATETYPE=@TEMPLATETYPE AND " +
                "(PADNAMEID=@PADNAMEID OR @PADNAMEID='--------------------') ORDER BY TEMPLATENAME";
            QueryParameterCollection qpc = new QueryParameterCollection();
            qpc.Add("@PADOFFICEID", padofficeid);
            qpc.Add("@TEMPLATETYPE", tamplatetype);
            qpc.Add("@PADNAMEID", padnameid);
            try
            {
                using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
                {
                    while (reader.Read())
                    {
                        EPadtemplateData ePadtemplateData = GetData(reader);
                        dataCollection.Add(ePadtemplateData);
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            return dataCollection;
        }
    }
}
