/*
 * Maps the T_OPERATOR table to TOperatorData objects for inserts, updates, deletes and queries,
 * all run through the injected IDataAccess. Every read opens a data reader and turns each row into
 * an entity with GetData, which copies the sixteen operator columns. GetData can also run a
 * callback for extra columns, as GetOperatorPostByPrimaryKey does for its joined post and office
 * fields. The list queries build their SQL by appending optional WHERE and ORDER BY text to a
 * default or caller-supplied SELECT, and the bool overloads route a single string into one of
 * those slots. Failures in the working methods are rethrown as LogonException with the original
 * exception as the inner one.
 */
using System;
using System.Dynamic;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Framework;
using System.Data.OracleClient;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class TOperatorDAO
    {
        /// <summary>
        /// Set only by the constructor. Every statement and every reader goes through this field.
        /// </summary>
        private IDataAccess data;

        public TOperatorDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Copies only the sixteen T_OPERATOR columns, with no extra mapping.
        /// </summary>
        private TOperatorData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Columns holding DBNull are skipped, which leaves that property at whatever TOperatorData
        /// starts with. The four CAN* columns go through Convert.ToInt32 and all other columns
        /// through ToString. Each column is read by name, so the reader must include all sixteen or
        /// the indexer throws.
        /// </summary>
        private TOperatorData GetData(IDataReader reader, Action<IDataReader, TOperatorData> action)
        {
            TOperatorData data = new TOperatorData();
            if (reader["ACCEPTMSGTYPE"] != DBNull.Value)
            {
                data.Acceptmsgtype = reader["ACCEPTMSGTYPE"].ToString();
            }
            if (reader["CANCHINESEMED"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts the numeric type the provider returns, but throws
                // OverflowException for a value outside the Int32 range.
                data.Canchinesemed = Convert.ToInt32(reader["CANCHINESEMED"]);
            }
            if (reader["CANMATERIAL"] != DBNull.Value)
            {
                data.Canmaterial = Convert.ToInt32(reader["CANMATERIAL"]);
            }
            if (reader["CANPATENTMED"] != DBNull.Value)
            {
                data.Canpatentmed = Convert.ToInt32(reader["CANPATENTMED"]);
            }
            if (reader["CANWESTMED"] != DBNull.Value)
            {
                data.Canwestmed = Convert.ToInt32(reader["CANWESTMED"]);
            }
            if (reader["CHINESEMEDSTORE"] != DBNull.Value)
            {
                data.Chinesemedstore = reader["CHINESEMEDSTORE"].ToString();
            }
            if (reader["CODENO"] != DBNull.Value)
            {
                data.Codeno = reader["CODENO"].ToString();
            }
            if (reader["MATERIALSTORE"] != DBNull.Value)
            {
                data.Materialstore = reader["MATERIALSTORE"].ToString();
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                data.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["OPERATORNAME"] != DBNull.Value)
            {
                data.Operatorname = reader["OPERATORNAME"].ToString();
            }
            if (reader["PASSWORD"] != DBNull.Value)
            {
                data.Password = reader["PASSWORD"].ToString();
            }
            if (reader["PATENTMEDSTORE"] != DBNull.Value)
            {
                data.Patentmedstore = reader["PATENTMEDSTORE"].ToString();
            }
            if (reader["PURVIEWITEM"] != DBNull.Value)
            {
                data.Purviewitem = reader["PURVIEWITEM"].ToString();
            }
            if (reader["ROLEID"] != DBNull.Value)
            {
                data.Roleid = reader["ROLEID"].ToString();
            }
            if (reader["USERID"] != DBNull.Value)
            {
                data.Userid = reader["USERID"].ToString();
            }
            if (reader["WESTMEDSTORE"] != DBNull.Value)
            {
                data.Westmedstore = reader["WESTMEDSTORE"].ToString();
            }
            // The callback runs after the base columns are copied and before AcceptChange, so
            // anything it assigns is already on the entity when AcceptChange is called.
            if (action != null)
            {
                action.Invoke(reader, data);
            }
            data.AcceptChange();
            return data;
        }

        public int Insert(TOperatorData entity)
        {
            try
            {
                string query = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();

                // Writes all sixteen columns, including OPERATORID, the value that Update, Delete
                // and GetByPrimaryKey later use to find the row.
                query = "INSERT INTO T_OPERATOR (ACCEPTMSGTYPE,CANCHINESEMED,CANMATERIAL,CANPATENTMED,CANWESTMED,CHINESEMEDSTORE,CODENO,MATERIALSTORE,OPERATORID,OPERATORNAME,PASSWORD,PATENTMEDSTORE,PURVIEWITEM,ROLEID,USERID,WESTMEDSTORE) VALUES (@ACCEPTMSGTYPE,@CANCHINESEMED,@CANMATERIAL,@CANPATENTMED,@CANWESTMED,@CHINESEMEDSTORE,@CODENO,@MATERIALSTORE,@OPERATORID,@OPERATORNAME,@PASSWORD,@PATENTMEDSTORE,@PURVIEWITEM,@ROLEID,@USERID,@WESTMEDSTORE)";
                param.Add("@ACCEPTMSGTYPE", entity.Acceptmsgtype);
                param.Add("@CANCHINESEMED", entity.Canchinesemed);
                param.Add("@CANMATERIAL", entity.Canmaterial);
                param.Add("@CANPATENTMED", entity.Canpatentmed);
                param.Add("@CANWESTMED", entity.Canwestmed);
                param.Add("@CHINESEMEDSTORE", entity.Chinesemedstore);
                param.Add("@CODENO", entity.Codeno);
                param.Add("@MATERIALSTORE", entity.Materialstore);
                param.Add("@OPERATORID", entity.Operatorid);
                param.Add("@OPERATORNAME", entity.Operatorname);
                param.Add("@PASSWORD", entity.Password);
                param.Add("@PATENTMEDSTORE", entity.Patentmedstore);
                param.Add("@PURVIEWITEM", entity.Purviewitem);
                param.Add("@ROLEID", entity.Roleid);
                param.Add("@USERID", entity.Userid);
                param.Add("@WESTMEDSTORE", entity.Westmedstore);

                return data.ExecuteNonQuery(query, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public int Update(TOperatorData entity)
        {
            try
            {
                string query = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();

                // Rewrites every column except OPERATORID, which only selects the row. Properties
                // left unset on the entity are written as they stand, and an OPERATORID with no
                // stored row changes nothing.
                query = "UPDATE T_OPERATOR SET ACCEPTMSGTYPE=@ACCEPTMSGTYPE,CANCHINESEMED=@CANCHINESEMED,CANMATERIAL=@CANMATERIAL,CANPATENTMED=@CANPATENTMED,CANWESTMED=@CANWESTMED,CHINESEMEDSTORE=@CHINESEMEDSTORE,CODENO=@CODENO,MATERIALSTORE=@MATERIALSTORE,OPERATORNAME=@OPERATORNAME,PASSWORD=@PASSWORD,PATENTMEDSTORE=@PATENTMEDSTORE,PURVIEWITEM=@PURVIEWITEM,ROLEID=@ROLEID,USERID=@USERID,WESTMEDSTORE=@WESTMEDSTORE WHERE OPERATORID=@OPERATORID";
                param.Add("@ACCEPTMSGTYPE", entity.Acceptmsgtype);
                param.Add("@CANCHINESEMED", entity.Canchinesemed);
                param.Add("@CANMATERIAL", entity.Canmaterial);
                param.Add("@CANPATENTMED", entity.Canpatentmed);
                param.Add("@CANWESTMED", entity.Canwestmed);
                param.Add("@CHINESEMEDSTORE", entity.Chinesemedstore);
                param.Add("@CODENO", entity.Codeno);
                param.Add("@MATERIALSTORE", entity.Materialstore);
                param.Add("@OPERATORNAME", entity.Operatorname);
                param.Add("@PASSWORD", entity.Password);
                param.Add("@PATENTMEDSTORE", entity.Patentmedstore);
                param.Add("@PURVIEWITEM", entity.Purviewitem);
                param.Add("@ROLEID", entity.Roleid);
                param.Add("@USERID", entity.Userid);
                param.Add("@WESTMEDSTORE", entity.Westmedstore);
                param.Add("@OPERATORID", entity.Operatorid);

                return data.ExecuteNonQuery(query, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string operatorid)
        {
            try
            {
                string query = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();

                // Removes the rows with this OPERATORID. The value from ExecuteNonQuery is
                // returned unchanged.
                query = "DELETE FROM T_OPERATOR WHERE OPERATORID=@OPERATORID";
                param.Add("@OPERATORID", operatorid);

                return data.ExecuteNonQuery(query, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOperatorData> GetAll()
        {
            // Uses the default column list with no ORDER BY, so row order is left to the database.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// When isOrderBy is true, context becomes the ORDER BY expression; otherwise it replaces
        /// the whole SELECT text. Example: GetAll(true, "OPERATORNAME") runs the default SELECT
        /// followed by " ORDER BY OPERATORNAME", while GetAll(false, text) runs text unsorted.
        /// </summary>
        public EntityList<TOperatorData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        public EntityList<TOperatorData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TOperatorData> entityList = new EntityList<TOperatorData>();
                // Caller text is concatenated into the SQL as is, without parameters, so it must
                // be a valid SQL fragment. Null or empty text drops the clause entirely.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText still has to return all sixteen columns, because
                // GetData reads each of them by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ACCEPTMSGTYPE,CANCHINESEMED,CANMATERIAL,CANPATENTMED,CANWESTMED,CHINESEMEDSTORE,CODENO,MATERIALSTORE,OPERATORID,OPERATORNAME,PASSWORD,PATENTMEDSTORE,PURVIEWITEM,ROLEID,USERID,WESTMEDSTORE FROM T_OPERATOR" + orderBy : sqlText + orderBy;
                // The using block closes the reader even if GetData throws partway through the
                // loop.
                using (IDataReader dataReader = data.ExecuteReader(sqlText))
                {
                    while (dataReader.Read())
                    {
                        TOperatorData operatorData = this.GetData(dataReader);
                        entityList.Add(operatorData);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOperatorData> Get(string whereClause)
        {
            // Filters the default SELECT by the given condition, with no ORDER BY.
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes context the same way as GetAll(bool, string), with whereClause applied in both
        /// branches.
        /// </summary>
        public EntityList<TOperatorData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        public EntityList<TOperatorData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TOperatorData> entityList = new EntityList<TOperatorData>();
                // Example: Get("ROLEID='2'", "OPERATORNAME", null) produces the default SELECT,
                // then " WHERE ROLEID='2'", then " ORDER BY OPERATORNAME".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE text is appended directly after it. That text
                // must therefore end where a WHERE clause may follow, and must not contain a WHERE
                // of its own when whereClause is given.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ACCEPTMSGTYPE,CANCHINESEMED,CANMATERIAL,CANPATENTMED,CANWESTMED,CHINESEMEDSTORE,CODENO,MATERIALSTORE,OPERATORID,OPERATORNAME,PASSWORD,PATENTMEDSTORE,PURVIEWITEM,ROLEID,USERID,WESTMEDSTORE FROM T_OPERATOR" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader dataReader = data.ExecuteReader(sqlText))
                {
                    while (dataReader.Read())
                    {
                        TOperatorData operatorData = this.GetData(dataReader);
                        entityList.Add(operatorData);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public TOperatorData GetByPrimaryKey(string operatorid)
        {
            // Uses the default SELECT keyed on @OPERATORID.
            return this.GetByPrimaryKey(operatorid, null);
        }

        public TOperatorData GetByPrimaryKey(string operatorid, string sqlText)
        {
            try
            {
                TOperatorData reval = null;
                // The @OPERATORID parameter is added whether the default or the caller's text is
                // used.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ACCEPTMSGTYPE,CANCHINESEMED,CANMATERIAL,CANPATENTMED,CANWESTMED,CHINESEMEDSTORE,CODENO,MATERIALSTORE,OPERATORID,OPERATORNAME,PASSWORD,PATENTMEDSTORE,PURVIEWITEM,ROLEID,USERID,WESTMEDSTORE FROM T_OPERATOR WHERE OPERATORID=@OPERATORID" : sqlText;
                QueryParameterCollection paramters = new QueryParameterCollection();
                paramters.Add("@OPERATORID", operatorid);
                using (IDataReader dataReader = data.ExecuteReader(sqlText, paramters))
                {
                    // If several rows come back, each one replaces the previous and the last is
                    // returned. With no rows, the result stays null.
                    while (dataReader.Read())
                    {
                        reval = this.GetData(dataReader);
                    }
                }
                return reval;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches one operator together with the linked user's office and technical post. The
        /// tables are joined through WHERE conditions: T_OPERATOR to T_USERS on USERID,
        /// T_USERS.ROLE to E_TECHNICALPOST.TECHNICALPOST, and T_USERS.OFFICEID to T_OFFICE. An
        /// operator without a matching row in any of these tables yields null.
        /// </summary>
        public TOperatorData GetOperatorPostByPrimaryKey(string operatorid, string sqlText)
        {
            try
            {
                TOperatorData reval = null;
                // The base columns are table-qualified in the SELECT list but come back under
                // their plain names, which is what GetData expects.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT T_OPERATOR.ACCEPTMSGTYPE,T_OPERATOR.CANCHINESEMED,T_OPERATOR.CANMATERIAL,T_OPERATOR.CANPATENTMED,T_OPERATOR.CANWESTMED,T_OPERATOR.CHINESEMEDSTORE,T_OPERATOR.CODENO,T_OPERATOR.MATERIALSTORE,T_OPERATOR.OPERATORID,T_OPERATOR.OPERATORNAME,T_OPERATOR.PASSWORD,T_OPERATOR.PATENTMEDSTORE,T_OPERATOR.PURVIEWITEM,T_OPERATOR.ROLEID,T_OPERATOR.USERID,T_OPERATOR.WESTMEDSTORE,E_TECHNICALPOST.TECHNICALPOSTORDER,T_USERS.OFFICEID,T_USERS.WORKKIND,E_TECHNICALPOST.POSTTYPE,E_TECHNICALPOST.POSTRANK,T_OFFICE.OFFICE,E_TECHNICALPOST.MARKID,E_TECHNICALPOST.TECHNICALPOST FROM T_OPERATOR,T_USERS,E_TECHNICALPOST,T_OFFICE WHERE T_OPERATOR.USERID=T_USERS.USERID and T_USERS.ROLE=E_TECHNICALPOST.TECHNICALPOST AND T_OFFICE.OFFICEID=T_USERS.OFFICEID AND T_OPERATOR.OPERATORID=@OPERATORID" : sqlText;
                QueryParameterCollection paramters = new QueryParameterCollection();
                paramters.Add("@OPERATORID", operatorid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramters))
                {
                    while (reader.Read())
                    {
                        // After GetData copies the operator columns, the callback fills the eight
                        // joined fields. As in GetByPrimaryKey, the last row wins when the role
                        // matches more than one post.
                        reval = GetData(reader, (dataReader, operatorData) =>
                        {
                            if (dataReader["TECHNICALPOSTORDER"] != DBNull.Value)
                            {
                                // TECHNICALPOSTORDER and MARKID are converted to Int32; the other
                                // six joined fields are kept as strings.
                                operatorData.Technicalpostorder = Convert.ToInt32(dataReader["TECHNICALPOSTORDER"]);
                            }
                            if (dataReader["POSTTYPE"] != DBNull.Value)
                            {
                                operatorData.Posttype = dataReader["POSTTYPE"].ToString();
                            }
                            if (dataReader["POSTRANK"] != DBNull.Value)
                            {
                                operatorData.Postrank = dataReader["POSTRANK"].ToString();
                            }
                            if (dataReader["MARKID"] != DBNull.Value)
                            {
                                operatorData.Markid = Convert.ToInt32(dataReader["MARKID"]);
                            }
                            if (dataReader["TECHNICALPOST"] != DBNull.Value)
                            {
                                operatorData.Technicalpost = dataReader["TECHNICALPOST"].ToString();
                            }
                            if (dataReader["OFFICEID"] != DBNull.Value)
                            {
                                operatorData.Officeid = dataReader["OFFICEID"].ToString();
                            }
                            if (dataReader["WORKKIND"] != DBNull.Value)
                            {
                                operatorData.Workkind = dataReader["WORKKIND"].ToString();
                            }
                            if (dataReader["OFFICE"] != DBNull.Value)
                            {
                                operatorData.Office = dataReader["OFFICE"].ToString();
                            }
                        });
                    }
                }
                // Null when the joins produced no row for this OPERATORID.
                return reval;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
