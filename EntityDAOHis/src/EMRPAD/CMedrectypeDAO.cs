/*
 * Maps rows of the C_MEDRECTYPE table to CMedrectypeData entities and back, through the
 * IDataAccess passed to the constructor. Writes build parameterized INSERT, UPDATE and DELETE
 * statements keyed on MEDRECID. Reads run a SELECT, pass each row to GetData to build an entity,
 * and gather the entities into an EntityList. The read methods come in overload chains that end in
 * one method holding the SQL logic. Every public method that runs SQL rethrows any failure as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace EntityDAO.His.EMRPAD
{
    public class CMedrectypeDAO
    {
        /// <summary>
        /// Shared by every query method; the class never opens, closes or disposes it, so its
        /// lifetime belongs to the caller.
        /// </summary>
        private IDataAccess data;

        public CMedrectypeDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Plain row mapping for the queries that select only the eight table columns.
        /// </summary>
        private CMedrectypeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Copies each non-null column into the new entity. A DBNull column is skipped, so that
        /// property keeps whatever default CMedrectypeData gives it. ORDERID is the only numeric
        /// column and goes through Convert.ToInt32. The optional action runs after the standard
        /// columns, so it can set extra fields such as those from joined columns.
        /// </summary>
        private CMedrectypeData GetData(IDataReader reader, Action<IDataReader, CMedrectypeData> action)
        {
            CMedrectypeData instance = new CMedrectypeData();
            if (reader["CODENO"] != DBNull.Value) { instance.Codeno = reader["CODENO"].ToString(); }
            if (reader["CUSTOMNO"] != DBNull.Value) { instance.Customno = reader["CUSTOMNO"].ToString(); }
            if (reader["MEDRECID"] != DBNull.Value) { instance.Medrecid = reader["MEDRECID"].ToString(); }
            if (reader["MEDRECTYPE"] != DBNull.Value) { instance.Medrectype = reader["MEDRECTYPE"].ToString(); }
            if (reader["ORDERID"] != DBNull.Value) { instance.Orderid = Convert.ToInt32(reader["ORDERID"]); }
            if (reader["SPELLNO"] != DBNull.Value) { instance.Spellno = reader["SPELLNO"].ToString(); }
            if (reader["STROKENO"] != DBNull.Value) { instance.Strokeno = reader["STROKENO"].ToString(); }
            if (reader["USETYPE"] != DBNull.Value) { instance.Usetype = reader["USETYPE"].ToString(); }

            if (action != null)
            {
                action(reader, instance);
            }

            // Called last so that the mapped columns and anything the action set all count as the
            // entity's accepted state.
            instance.AcceptChange();
            return instance;
        }
        /// <summary>
        /// Writes all eight columns, including MEDRECID, and returns the affected-row count from
        /// ExecuteNonQuery.
        /// </summary>
        public int Insert(CMedrectypeData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO C_MEDRECTYPE (CODENO,CUSTOMNO,MEDRECID,MEDRECTYPE,ORDERID,SPELLNO,STROKENO,USETYPE) VALUES (@CODENO,@CUSTOMNO,@MEDRECID,@MEDRECTYPE,@ORDERID,@SPELLNO,@STROKENO,@USETYPE)";

                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CODENO", entity.Codeno);
                qpc.Add("@CUSTOMNO", entity.Customno);
                qpc.Add("@MEDRECID", entity.Medrecid);
                qpc.Add("@MEDRECTYPE", entity.Medrectype);
                qpc.Add("@ORDERID", entity.Orderid);
                qpc.Add("@SPELLNO", entity.Spellno);
                qpc.Add("@STROKENO", entity.Strokeno);
                qpc.Add("@USETYPE", entity.Usetype);

                return data.ExecuteNonQuery(sqlText, qpc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// MEDRECID is used only in the WHERE clause, so the key cannot be changed here. A return
        /// of 0 means no row had that MEDRECID.
        /// </summary>
        public int Update(CMedrectypeData entity)
        {
            try
            {
                string sqlText = @"UPDATE C_MEDRECTYPE SET CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,MEDRECTYPE=@MEDRECTYPE,ORDERID=@ORDERID,SPELLNO=@SPELLNO,STROKENO=@STROKENO,USETYPE=@USETYPE WHERE MEDRECID=@MEDRECID";

                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CODENO", entity.Codeno);
                qpc.Add("@CUSTOMNO", entity.Customno);
                qpc.Add("@MEDRECTYPE", entity.Medrectype);
                qpc.Add("@ORDERID", entity.Orderid);
                qpc.Add("@SPELLNO", entity.Spellno);
                qpc.Add("@STROKENO", entity.Strokeno);
                qpc.Add("@USETYPE", entity.Usetype);
                qpc.Add("@MEDRECID", entity.Medrecid);

                return data.ExecuteNonQuery(sqlText, qpc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the number of deleted rows, 0 when the key is not found.
        /// </summary>
        public int Delete(string medrecid)
        {
            try
            {
                string sqlText = @"DELETE FROM C_MEDRECTYPE WHERE MEDRECID=@MEDRECID";

                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@MEDRECID", medrecid);

                return data.ExecuteNonQuery(sqlText, qpc);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<CMedrectypeData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// The bool sets what context means. When true it is an ORDER BY expression. When false it
        /// is a full SELECT used in place of the default one.
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else {
                return GetAll(null, context);
            }
        }
        /// <summary>
        /// Either argument may be null or empty. An ORDER BY clause is appended only when orderBy
        /// has text, and it goes after the custom sqlText when one is given. For example, orderBy
        /// "ORDERID" with no sqlText runs the default column list FROM C_MEDRECTYPE ORDER BY
        /// ORDERID. The SQL runs with no parameters.
        /// </summary>
        public EntityList<CMedrectypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CMedrectypeData> list = new EntityList<CMedrectypeData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CUSTOMNO,MEDRECID,MEDRECTYPE,ORDERID,SPELLNO,STROKENO,USETYPE FROM C_MEDRECTYPE" + orderBy : sqlText + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // The GetData overload without an action is used, so a custom SELECT must
                        // return all eight mapped columns or the mapping fails.
                        CMedrectypeData instance = GetData(reader);
                        list.Add(instance);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<CMedrectypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// Same routing as the bool overload of GetAll, with the WHERE text passed through
        /// unchanged.
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, bool isOrderBy, string context)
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
        /// whereClause is written without the WHERE keyword, which is added here. The pieces join
        /// as select, then WHERE, then ORDER BY. For example, Get("USETYPE='1'", "ORDERID", null)
        /// runs the default SELECT followed by WHERE USETYPE='1' ORDER BY ORDERID. A custom sqlText
        /// must end where a WHERE clause can follow.
        /// </summary>
        public EntityList<CMedrectypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<CMedrectypeData> list = new EntityList<CMedrectypeData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CUSTOMNO,MEDRECID,MEDRECTYPE,ORDERID,SPELLNO,STROKENO,USETYPE FROM C_MEDRECTYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CMedrectypeData instance = GetData(reader);
                        list.Add(instance);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns null when no row has that MEDRECID.
        /// </summary>
        public CMedrectypeData GetByPrimaryKey(string medrecid)
        {
            return GetByPrimaryKey(medrecid, null);
        }
        public CMedrectypeData GetByPrimaryKey(string medrecid, string sqlText)
        {
            try
            {
                CMedrectypeData instance = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CUSTOMNO,MEDRECID,MEDRECTYPE,ORDERID,SPELLNO,STROKENO,USETYPE FROM C_MEDRECTYPE WHERE MEDRECID=@MEDRECID" : sqlText;

                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@MEDRECID", medrecid);
                using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
                {
                    while (reader.Read())
                    {
                        instance = GetData(reader);
                    }
                }

                return instance;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Results come back sorted by ORDERID. An unknown usetype gives an empty list, not null.
        /// </summary>
        public EntityList<CMedrectypeData> GetAllByUseType(string usetype)
        {
            try
            {
                EntityList<CMedrectypeData> list = new EntityList<CMedrectypeData>();
                string sqlText = @"SELECT CODENO,CUSTOMNO,MEDRECID,MEDRECTYPE,ORDERID,SPELLNO,STROKENO,USETYPE FROM C_MEDRECTYPE WHERE USETYPE=@USETYPE ORDER BY ORDERID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@USETYPE", usetype);
                using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
                {
                    while (reader.Read())
                    {
                        CMedrectypeData instance = GetData(reader);
                        list.Add(instance);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every C_MEDRECTYPE row and flags the ones linked to the given grade. The grade
        /// test sits in the LEFT JOIN's ON clause and not in a WHERE clause, so types without a
        /// link are kept with ISCHECKED 0 and are not dropped. A type linked to the grade by more
        /// than one E_GRADEMEDRECTYPE row appears once per link.
        /// </summary>
        public EntityList<CMedrectypeData> GetByGradeId(string gradeId)
        {
            try
            {
                EntityList<CMedrectypeData> list = new EntityList<CMedrectypeData>();
                string sqlText = @"SELECT (CASE WHEN E_GRADEMEDRECTYPE.MEDRECID IS NULL THEN 0 ELSE 1 END) AS ISCHECKED, C_MEDRECTYPE.* FROM C_MEDRECTYPE LEFT JOIN E_GRADEMEDRECTYPE ON (C_MEDRECTYPE.MEDRECID = E_GRADEMEDRECTYPE.MEDRECID AND E_GRADEMEDRECTYPE.GRADEID = @GRADEID) ORDER BY ORDERID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@GRADEID", gradeId);
                using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
                {
                    while (reader.Read())
                    {
                        // The action turns the 0 or 1 ISCHECKED value into IsChecked by comparing
                        // its text with "1". Any other value gives false.
                        CMedrectypeData instance = GetData(reader, (iDataReader, cMedrectypeData) => { cMedrectypeData.IsChecked = (iDataReader["IsChecked"].ToString() == "1") ? true : false; });
                        list.Add(instance);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
