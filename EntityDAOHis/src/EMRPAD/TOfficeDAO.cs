/*
 * Reads and writes rows of the T_OFFICE table as TOfficeData objects through a caller-supplied
 * IDataAccess. Insert, Update and Delete bind entity properties to named parameters and run the
 * statement with ExecuteNonQuery. OFFICEID is the row key for update, delete and single-row
 * lookup. Query methods assemble SQL text, walk a reader and convert each row with the private
 * GetData, which needs all twenty-two columns in the result. Each method that reaches the database
 * rethrows failures as a Sylatro LogonException wrapping the original.
 */
using EntityData.His.EMRPAD;
using Sylatro.Data;
using SystemFramework.NewCommon;
using System;
using System.Data;

namespace EntityDAO.His.EMRPAD
{
    /// <summary>
    /// TOfficeDAO:T_OFFICE数据库层
    /// </summary>
    public class TOfficeDAO
    {
        /// <summary>
        /// The data-access object used by every method; it is assigned once in the constructor.
        /// </summary>
        private IDataAccess data;
        public TOfficeDAO(IDataAccess data)
        {
            // Stored as given, with no null check.
            this.data = data;
        }
        
        #region 获取数据
        private TOfficeData GetData(IDataReader reader)
        {
            // Maps a row with no extra per-row callback.
            return this.GetData(reader, (Action<IDataReader, TOfficeData>)null);
        }

        /// <summary>
        /// Copies the twenty-two columns into a new entity, skipping DBNull ones so those
        /// properties keep their initial values. It then runs the optional action and finally
        /// AcceptChange. Within this method the local named data is the entity and hides the
        /// data-access field.
        /// </summary>
        private TOfficeData GetData(IDataReader reader, Action<IDataReader, TOfficeData> action)
        {
            TOfficeData data = new TOfficeData();
            if (reader["BEDAMOUNT"] != DBNull.Value)
            {
                // BEDAMOUNT, LIMITFUND, LINK and PARENTID become nullable ints, while HASCHILD and
                // STOPFLAG are stored as plain ints.
                data.Bedamount = new int?(Convert.ToInt32(reader["BEDAMOUNT"]));
            }
            if (reader["CODENO"] != DBNull.Value)
            {
                data.Codeno = reader["CODENO"].ToString();
            }
            if (reader["CUSTOMNO"] != DBNull.Value)
            {
                data.Customno = reader["CUSTOMNO"].ToString();
            }
            if (reader["DEPARTMENT"] != DBNull.Value)
            {
                data.Department = reader["DEPARTMENT"].ToString();
            }
            if (reader["DISEASEAREA"] != DBNull.Value)
            {
                data.Diseasearea = reader["DISEASEAREA"].ToString();
            }
            if (reader["EXPLANATION"] != DBNull.Value)
            {
                data.Explanation = reader["EXPLANATION"].ToString();
            }
            if (reader["HASCHILD"] != DBNull.Value)
            {
                data.Haschild = Convert.ToInt32(reader["HASCHILD"]);
            }
            if (reader["LIMITFUND"] != DBNull.Value)
            {
                data.Limitfund = new int?(Convert.ToInt32(reader["LIMITFUND"]));
            }
            if (reader["LINK"] != DBNull.Value)
            {
                data.Link = new int?(Convert.ToInt32(reader["LINK"]));
            }
            if (reader["OFFICE"] != DBNull.Value)
            {
                data.Office = reader["OFFICE"].ToString();
            }
            if (reader["OFFICEADDRESS"] != DBNull.Value)
            {
                data.Officeaddress = reader["OFFICEADDRESS"].ToString();
            }
            if (reader["OFFICEID"] != DBNull.Value)
            {
                data.Officeid = reader["OFFICEID"].ToString();
            }
            if (reader["OFFICETYPE"] != DBNull.Value)
            {
                data.Officetype = reader["OFFICETYPE"].ToString();
            }
            if (reader["PARENTID"] != DBNull.Value)
            {
                data.Parentid = new int?(Convert.ToInt32(reader["PARENTID"]));
            }
            if (reader["POSITION"] != DBNull.Value)
            {
                data.Position = reader["POSITION"].ToString();
            }
            if (reader["SERVICEOBJECT"] != DBNull.Value)
            {
                data.Serviceobject = reader["SERVICEOBJECT"].ToString();
            }
            if (reader["SPELLNO"] != DBNull.Value)
            {
                data.Spellno = reader["SPELLNO"].ToString();
            }
            if (reader["STOPDATE"] != DBNull.Value)
            {
                // Convert.ToDateTime takes a DateTime value as is and parses a string value using
                // the current culture.
                data.Stopdate = new DateTime?(Convert.ToDateTime(reader["STOPDATE"]));
            }
            if (reader["STOPFLAG"] != DBNull.Value)
            {
                data.Stopflag = Convert.ToInt32(reader["STOPFLAG"]);
            }
            if (reader["STOPOPERATOR"] != DBNull.Value)
            {
                data.Stopoperator = reader["STOPOPERATOR"].ToString();
            }
            if (reader["STROKENO"] != DBNull.Value)
            {
                data.Strokeno = reader["STROKENO"].ToString();
            }
            if (reader["WORKKIND"] != DBNull.Value)
            {
                data.Workkind = reader["WORKKIND"].ToString();
            }
            if (action != null)
            {
                // Runs before AcceptChange, so the action's assignments are made before that call.
                action(reader, data);
            }
            data.AcceptChange();
            return data;
        }
        #endregion

        #region 添加
        public int Insert(TOfficeData entity)
        {
            try
            {
                // All twenty-two columns are written, including OFFICEID, which the caller must
                // supply because nothing here generates it.
                string sqlText = "INSERT INTO T_OFFICE (BEDAMOUNT,CODENO,CUSTOMNO,DEPARTMENT,DISEASEAREA,EXPLANATION,HASCHILD,LIMITFUND,LINK,OFFICE,OFFICEADDRESS,OFFICEID,OFFICETYPE,PARENTID,POSITION,SERVICEOBJECT,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,WORKKIND) VALUES (@BEDAMOUNT,@CODENO,@CUSTOMNO,@DEPARTMENT,@DISEASEAREA,@EXPLANATION,@HASCHILD,@LIMITFUND,@LINK,@OFFICE,@OFFICEADDRESS,@OFFICEID,@OFFICETYPE,@PARENTID,@POSITION,@SERVICEOBJECT,@SPELLNO,@STOPDATE,@STOPFLAG,@STOPOPERATOR,@STROKENO,@WORKKIND)";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@BEDAMOUNT", entity.Bedamount);
                paramCollection.Add("@CODENO", entity.Codeno);
                paramCollection.Add("@CUSTOMNO", entity.Customno);
                paramCollection.Add("@DEPARTMENT", entity.Department);
                paramCollection.Add("@DISEASEAREA", entity.Diseasearea);
                paramCollection.Add("@EXPLANATION", entity.Explanation);
                paramCollection.Add("@HASCHILD", entity.Haschild);
                paramCollection.Add("@LIMITFUND", entity.Limitfund);
                paramCollection.Add("@LINK", entity.Link);
                paramCollection.Add("@OFFICE", entity.Office);
                paramCollection.Add("@OFFICEADDRESS", entity.Officeaddress);
                paramCollection.Add("@OFFICEID", entity.Officeid);
                paramCollection.Add("@OFFICETYPE", entity.Officetype);
                paramCollection.Add("@PARENTID", entity.Parentid);
                paramCollection.Add("@POSITION", entity.Position);
                paramCollection.Add("@SERVICEOBJECT", entity.Serviceobject);
                paramCollection.Add("@SPELLNO", entity.Spellno);
                paramCollection.Add("@STOPDATE", entity.Stopdate);
                paramCollection.Add("@STOPFLAG", entity.Stopflag);
                paramCollection.Add("@STOPOPERATOR", entity.Stopoperator);
                paramCollection.Add("@STROKENO", entity.Strokeno);
                paramCollection.Add("@WORKKIND", entity.Workkind);
                // Returns the value ExecuteNonQuery reports for the insert.
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                // Keeps the original as the inner exception, so the database error stays reachable
                // by callers.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 修改
        public int Update(TOfficeData entity)
        {
            try
            {
                // OFFICEID appears only in the WHERE clause, so Update can never change the key;
                // changing it needs a different statement. If no row has the entity's Officeid,
                // nothing is modified.
                string sqlText = "UPDATE T_OFFICE SET BEDAMOUNT=@BEDAMOUNT,CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,DEPARTMENT=@DEPARTMENT,DISEASEAREA=@DISEASEAREA,EXPLANATION=@EXPLANATION,HASCHILD=@HASCHILD,LIMITFUND=@LIMITFUND,LINK=@LINK,OFFICE=@OFFICE,OFFICEADDRESS=@OFFICEADDRESS,OFFICETYPE=@OFFICETYPE,PARENTID=@PARENTID,POSITION=@POSITION,SERVICEOBJECT=@SERVICEOBJECT,SPELLNO=@SPELLNO,STOPDATE=@STOPDATE,STOPFLAG=@STOPFLAG,STOPOPERATOR=@STOPOPERATOR,STROKENO=@STROKENO,WORKKIND=@WORKKIND WHERE OFFICEID=@OFFICEID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@BEDAMOUNT", entity.Bedamount);
                paramCollection.Add("@CODENO", entity.Codeno);
                paramCollection.Add("@CUSTOMNO", entity.Customno);
                paramCollection.Add("@DEPARTMENT", entity.Department);
                paramCollection.Add("@DISEASEAREA", entity.Diseasearea);
                paramCollection.Add("@EXPLANATION", entity.Explanation);
                paramCollection.Add("@HASCHILD", entity.Haschild);
                paramCollection.Add("@LIMITFUND", entity.Limitfund);
                paramCollection.Add("@LINK", entity.Link);
                paramCollection.Add("@OFFICE", entity.Office);
                paramCollection.Add("@OFFICEADDRESS", entity.Officeaddress);
                paramCollection.Add("@OFFICETYPE", entity.Officetype);
                paramCollection.Add("@PARENTID", entity.Parentid);
                paramCollection.Add("@POSITION", entity.Position);
                paramCollection.Add("@SERVICEOBJECT", entity.Serviceobject);
                paramCollection.Add("@SPELLNO", entity.Spellno);
                paramCollection.Add("@STOPDATE", entity.Stopdate);
                paramCollection.Add("@STOPFLAG", entity.Stopflag);
                paramCollection.Add("@STOPOPERATOR", entity.Stopoperator);
                paramCollection.Add("@STROKENO", entity.Strokeno);
                paramCollection.Add("@WORKKIND", entity.Workkind);
                // Bound last, matching its only use, in the WHERE clause.
                paramCollection.Add("@OFFICEID", entity.Officeid);
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除
        public int Delete(string officeid)
        {
            try
            {
                // Deletes every row whose OFFICEID equals the argument.
                string sqlText = "DELETE FROM T_OFFICE WHERE OFFICEID=@OFFICEID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@OFFICEID", officeid);
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询
        public EntityList<TOfficeData> GetAll()
        {
            // Two nulls select the built-in query over all columns, with no ordering.
            return this.GetAll((string)null, (string)null);
        }

        /// <summary>
        /// true makes context an ORDER BY expression. false makes it full replacement SQL text,
        /// which still has to return every column GetData reads.
        /// </summary>
        public EntityList<TOfficeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, (string)null);
            }
            else
            {
                return this.GetAll((string)null, context);
            }
        }

        public EntityList<TOfficeData> GetAll(string orderBy, string sqlText)
        {
            EntityList<TOfficeData> list = new EntityList<TOfficeData>();
            try
            {
                // A null or empty orderBy yields no ORDER BY; otherwise the text is appended as
                // written, so "CODENO" gives " ORDER BY CODENO".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText is used in place of the default SELECT and is followed by the
                // order suffix.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BEDAMOUNT,CODENO,CUSTOMNO,DEPARTMENT,DISEASEAREA,EXPLANATION,HASCHILD,LIMITFUND,LINK,OFFICE,OFFICEADDRESS,OFFICEID,OFFICETYPE,PARENTID,POSITION,SERVICEOBJECT,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,WORKKIND FROM T_OFFICE" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TOfficeData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }
                // No rows gives an empty list rather than null.
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOfficeData> Get(string whereClause)
        {
            return this.Get(whereClause, (string)null, (string)null);
        }

        /// <summary>
        /// The flag works as in GetAll, and whereClause is applied in both branches.
        /// </summary>
        public EntityList<TOfficeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, (string)null);
            }
            else
            {
                return this.Get(whereClause, (string)null, context);
            }
        }

        public EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText)
        {
            EntityList<TOfficeData> list = new EntityList<TOfficeData>();
            try
            {
                // The condition is expected without the WHERE keyword and is spliced into the SQL
                // text, not bound as a parameter.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Get("OFFICETYPE='X'", "OFFICE", null) produces the default SELECT plus " WHERE
                // OFFICETYPE='X' ORDER BY OFFICE". Custom text receives the same suffixes, so it
                // must accept an appended WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BEDAMOUNT,CODENO,CUSTOMNO,DEPARTMENT,DISEASEAREA,EXPLANATION,HASCHILD,LIMITFUND,LINK,OFFICE,OFFICEADDRESS,OFFICEID,OFFICETYPE,PARENTID,POSITION,SERVICEOBJECT,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,WORKKIND FROM T_OFFICE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TOfficeData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses the default single-row query keyed on OFFICEID.
        /// </summary>
        public TOfficeData GetByPrimaryKey(string officeid)
        {
            return this.GetByPrimaryKey(officeid, (string)null);
        }

        public TOfficeData GetByPrimaryKey(string officeid, string sqlText)
        {
            try
            {
                TOfficeData entity = null;
                // Replacement text still gets @OFFICEID bound, so it must use that parameter name
                // if it filters by key.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BEDAMOUNT,CODENO,CUSTOMNO,DEPARTMENT,DISEASEAREA,EXPLANATION,HASCHILD,LIMITFUND,LINK,OFFICE,OFFICEADDRESS,OFFICEID,OFFICETYPE,PARENTID,POSITION,SERVICEOBJECT,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,WORKKIND FROM T_OFFICE WHERE OFFICEID=@OFFICEID" : sqlText;
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@OFFICEID", officeid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCollection))
                {
                    while (reader.Read())
                    {
                        // Later rows overwrite earlier ones, so with duplicates the last row read
                        // is returned; with no rows the result stays null.
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询科室
        /// <summary>
        /// 获得诊疗科室
        /// </summary>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<TOfficeData> GetClinicalOffice(string sqlText)
        {
            EntityList<TOfficeData> list = new EntityList<TOfficeData>();
            try
            {
                // The default query uses *, so GetData works only while the table still has all
                // twenty-two columns that GetData reads. It keeps rows whose OFFICETYPE is '临床'
                // and whose DEPARTMENT is not '所有部门', and it also drops rows with a NULL
                // DEPARTMENT, since <> is not true for NULL. A non-empty sqlText replaces the
                // whole query with nothing appended, unlike Get.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT * FROM T_OFFICE WHERE OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门'" : sqlText;
                // Runs without parameters, so any values a custom sqlText needs must already be
                // written into the text.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TOfficeData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the other methods.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
