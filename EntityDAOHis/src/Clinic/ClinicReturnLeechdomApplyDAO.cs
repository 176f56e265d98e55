/*
 * Reads and writes rows of D_CLINICRETURNLEECHDOMAPPLY as ClinicReturnLeechdomApplyData objects
 * through an injected IDataAccess. Insert, Update and Delete build parameterized statements and
 * return the affected-row count. The read methods run a query, turn each row into an entity with
 * the private GetData, and collect the results in an EntityList. Each overload family funnels into
 * one worker: for GetAll and Get, a bool flag routes the context string either to an ORDER BY
 * clause or to replacement SQL text, and GetByPrimaryKey defaults to a four-column key lookup.
 * Every method that reaches the database wraps any exception in a LogonException that keeps the
 * original message and inner exception.
 */
#region Using directives

using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Clinic;

#endregion

namespace EntityDAO.His.Clinic
{
    public class ClinicReturnLeechdomApplyDAO
    {
        /// <summary>
        /// Set once by the constructor; every statement and reader in this class goes through it.
        /// </summary>
        private IDataAccess data;

        public ClinicReturnLeechdomApplyDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Used by every read method here, since none of them needs extra per-row mapping.
        /// </summary>
        private ClinicReturnLeechdomApplyData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row. Each column is copied only when it is
        /// not DBNull, so a null column leaves that property at the entity's constructed default.
        /// Each of the nine columns is read by name, so a custom query passed to the read methods
        /// must return all nine.
        /// </summary>
        private ClinicReturnLeechdomApplyData GetData(IDataReader reader, Action<IDataReader, ClinicReturnLeechdomApplyData> action)
        {
            ClinicReturnLeechdomApplyData result = new ClinicReturnLeechdomApplyData();
            if (reader["APPLYID"] != DBNull.Value)
            {
                result.Applyid = reader["APPLYID"].ToString();
            }
            if (reader["DIAGNOSEID"] != DBNull.Value)
            {
                result.DiagnoseID = reader["DIAGNOSEID"].ToString();
            }
            if (reader["CLINICRECIPEID"] != DBNull.Value)
            {
                result.Clinicrecipeid = reader["CLINICRECIPEID"].ToString();
            }
            if (reader["DETAILACCOUNTID"] != DBNull.Value)
            {
                result.Detailaccountid = reader["DETAILACCOUNTID"].ToString();
            }
            // Convert.ToInt32 rounds fractional values to the nearest even integer: a stored 2.5
            // becomes 2 and 3.5 becomes 4. A value outside the Int32 range throws
            // OverflowException, which the caller wraps.
            if (reader["EXISTINGAMOUNT"] != DBNull.Value)
            {
                result.Existingamount = Convert.ToInt32(reader["EXISTINGAMOUNT"]);
            }
            if (reader["LEECHDOMNO"] != DBNull.Value)
            {
                result.Leechdomno = reader["LEECHDOMNO"].ToString();
            }
            if (reader["OPERATEDATE"] != DBNull.Value)
            {
                result.Operatedate = Convert.ToDateTime(reader["OPERATEDATE"]);
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                result.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["SERIALNO"] != DBNull.Value)
            {
                result.Serialno = Convert.ToInt32(reader["SERIALNO"]);
            }

            // The optional action runs after the standard columns are mapped, so it can read extra
            // columns or overwrite values already set.
            if (action != null)
            {
                action(reader, result);
            }
            // Runs after the action, so it sees the fully populated entity.
            result.AcceptChange();
            return result;
        }

        /// <summary>
        /// Writes all nine columns. The result is ExecuteNonQuery's affected-row count, normally 1
        /// for a successful insert.
        /// </summary>
        public Int32 Insert(ClinicReturnLeechdomApplyData entity)
        {
            try
            {
                string strSql = "INSERT INTO D_CLINICRETURNLEECHDOMAPPLY (APPLYID,DIAGNOSEID,CLINICRECIPEID,DETAILACCOUNTID,EXISTINGAMOUNT,LEECHDOMNO,OPERATEDATE,OPERATORID,SERIALNO) VALUES (@APPLYID,@DIAGNOSEID,@CLINICRECIPEID,@DETAILACCOUNTID,@EXISTINGAMOUNT,@LEECHDOMNO,@OPERATEDATE,@OPERATORID,@SERIALNO)";
                QueryParameterCollection paramCollect = new QueryParameterCollection();
                paramCollect.Add("@APPLYID", entity.Applyid);
                paramCollect.Add("@DIAGNOSEID", entity.DiagnoseID);
                paramCollect.Add("@CLINICRECIPEID", entity.Clinicrecipeid);
                paramCollect.Add("@DETAILACCOUNTID", entity.Detailaccountid);
                paramCollect.Add("@EXISTINGAMOUNT", entity.Existingamount);
                paramCollect.Add("@LEECHDOMNO", entity.Leechdomno);
                paramCollect.Add("@OPERATEDATE", entity.Operatedate);
                paramCollect.Add("@OPERATORID", entity.Operatorid);
                paramCollect.Add("@SERIALNO", entity.Serialno);

                return data.ExecuteNonQuery(strSql, paramCollect);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only CLINICRECIPEID, EXISTINGAMOUNT, OPERATEDATE and OPERATORID are changed. The other
        /// five properties serve only to find the row, so an entity whose key values were edited
        /// matches a different row or none. The method returns 0 when nothing matches.
        /// </summary>
        public Int32 Update(ClinicReturnLeechdomApplyData entity)
        {
            try
            {
                string strSql = "UPDATE D_CLINICRETURNLEECHDOMAPPLY SET CLINICRECIPEID=@CLINICRECIPEID,EXISTINGAMOUNT=@EXISTINGAMOUNT,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID WHERE APPLYID=@APPLYID AND DIAGNOSEID=@DIAGNOSEID AND DETAILACCOUNTID=@DETAILACCOUNTID AND LEECHDOMNO=@LEECHDOMNO AND SERIALNO=@SERIALNO";
                QueryParameterCollection paramCollect = new QueryParameterCollection();
                paramCollect.Add("@CLINICRECIPEID", entity.Clinicrecipeid);
                paramCollect.Add("@EXISTINGAMOUNT", entity.Existingamount);
                paramCollect.Add("@OPERATEDATE", entity.Operatedate);
                paramCollect.Add("@OPERATORID", entity.Operatorid);
                paramCollect.Add("@APPLYID", entity.Applyid);
                paramCollect.Add("@DIAGNOSEID", entity.DiagnoseID);
                paramCollect.Add("@DETAILACCOUNTID", entity.Detailaccountid);
                paramCollect.Add("@LEECHDOMNO", entity.Leechdomno);
                paramCollect.Add("@SERIALNO", entity.Serialno);

                return data.ExecuteNonQuery(strSql, paramCollect);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Matches on the same four columns that GetByPrimaryKey uses, and returns 0 when no row
        /// matches.
        /// </summary>
        public Int32 Delete(string applyid, string detailaccountid, string leechdomno, Int32 serialno)
        {
            try
            {
                string strSql = "DELETE FROM D_CLINICRETURNLEECHDOMAPPLY WHERE APPLYID=@APPLYID AND DETAILACCOUNTID=@DETAILACCOUNTID AND LEECHDOMNO=@LEECHDOMNO AND SERIALNO=@SERIALNO";
                QueryParameterCollection paramCollect = new QueryParameterCollection();
                paramCollect.Add("@APPLYID", applyid);
                paramCollect.Add("@DETAILACCOUNTID", detailaccountid);
                paramCollect.Add("@LEECHDOMNO", leechdomno);
                paramCollect.Add("@SERIALNO", serialno);

                return data.ExecuteNonQuery(strSql, paramCollect);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With both arguments null, the default SELECT runs without ordering.
        /// </summary>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取对应表所有的实体集合
        /// </summary>
        /// <param name="isOrderBy">是否要排序,如果为true,在sqlmap中配置的sqlcontext后面写上排序语句 或在orderBy中赋值排序语句</param>
        /// <param name="context">sqlmap中配置的sqlcontext 或者 排序语句</param>
        /// <returns>一个 EntityList 实体</returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which worker parameter receives context. GetAll(true, "SERIALNO")
            // runs the default select followed by " ORDER BY SERIALNO", while GetAll(false,
            // "SERIALNO") would send "SERIALNO" itself as the SQL text.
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
        /// 获取对应表所有的实体集合
        /// </summary>
        /// <param name="orderBy">是否要排序,如果有值 实现为 " ORDER BY" + orderBy 的查询</param>
        /// <param name="sqlText">sqlmap中对应的sqlcontext的text字段值 或者完整sql语句 </param>
        /// <returns>一个 EntityList 实体</returns>
        public EntityList<ClinicReturnLeechdomApplyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<ClinicReturnLeechdomApplyData> entityList = new EntityList<ClinicReturnLeechdomApplyData>();
                // Null or empty adds nothing. Otherwise the " ORDER BY " keyword is prefixed, so
                // callers pass only the expression, for example "OPERATEDATE DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A supplied sqlText replaces the default SELECT entirely and still gets the ORDER
                // BY appended, so it must be a statement that can end with that clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYID,DIAGNOSEID,CLINICRECIPEID,DETAILACCOUNTID,EXISTINGAMOUNT,LEECHDOMNO,OPERATEDATE,OPERATORID,SERIALNO FROM D_CLINICRETURNLEECHDOMAPPLY" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even if mapping a row throws partway through
                // the loop.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ClinicReturnLeechdomApplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过where表达式来获取对应的实体集合
        /// </summary>
        /// <param name="whereClause">where 表达式 只需写表过滤条件，如 Where 的值为 "id=1" 实际执行的是 "select * from 表名 where id=1"</param>
        /// <returns>一个 EntityList 实体</returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 通过where表达式来获取对应的实体集合
        /// </summary>
        /// <param name="whereClause">where 表达式 只需写表过滤条件，如 Where 的值为 "id=1" 实际执行的是 "select * from 表名 where id=1"</param>
        /// <param name="isOrderBy">是否要排序,如果为true,在sqlmap中配置的sqlcontext后面写上排序语句 或在orderBy中赋值排序语句</param>
        /// <param name="context">sqlmap中配置的sqlcontext 或者 排序语句</param>
        /// <returns>一个 EntityList 实体</returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as the GetAll overload: true sends context to orderBy, false sends it
            // to sqlText.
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
        /// 通过where表达式来获取对应的实体集合
        /// </summary>
        /// <param name="whereClause">where 表达式 只需写表过滤条件，如 Where 的值为 "id=1" 实际执行的是 "select * from 表名 where id=1"</param>
        /// <param name="orderBy">是否要排序,如果有值 实现为 " ORDER BY" + orderBy 的查询</param>
        /// <param name="sqlText">sqlmap中对应的sqlcontext的text字段值 或者完整sql语句 </param>
        /// <returns>一个 EntityList 实体</returns>
        public EntityList<ClinicReturnLeechdomApplyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<ClinicReturnLeechdomApplyData> entityList = new EntityList<ClinicReturnLeechdomApplyData>();
                // The condition is appended verbatim after " WHERE ". For example, "SERIALNO=1"
                // produces "... FROM D_CLINICRETURNLEECHDOMAPPLY WHERE SERIALNO=1".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The WHERE and ORDER BY parts are always appended after the base text, so a
                // custom sqlText must not already contain its own WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYID,DIAGNOSEID,CLINICRECIPEID,DETAILACCOUNTID,EXISTINGAMOUNT,LEECHDOMNO,OPERATEDATE,OPERATORID,SERIALNO FROM D_CLINICRETURNLEECHDOMAPPLY" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ClinicReturnLeechdomApplyData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses the built-in four-column key query.
        /// </summary>
        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, Int32 serialno)
        {
            return GetByPrimaryKey(applyid, detailaccountid, leechdomno, serialno, null);
        }

        public ClinicReturnLeechdomApplyData GetByPrimaryKey(string applyid, string detailaccountid, string leechdomno, Int32 serialno, string sqlText)
        {
            try
            {
                ClinicReturnLeechdomApplyData entity = null;
                // A custom sqlText replaces the default query, but the same four named parameters
                // are still bound to it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYID,DIAGNOSEID,CLINICRECIPEID,DETAILACCOUNTID,EXISTINGAMOUNT,LEECHDOMNO,OPERATEDATE,OPERATORID,SERIALNO FROM D_CLINICRETURNLEECHDOMAPPLY WHERE APPLYID=@APPLYID AND DETAILACCOUNTID=@DETAILACCOUNTID AND LEECHDOMNO=@LEECHDOMNO AND SERIALNO=@SERIALNO" : sqlText;

                QueryParameterCollection paramCollect = new QueryParameterCollection();
                paramCollect.Add("@APPLYID", applyid);
			 paramCollect.Add("@DETAILACCOUNTID", detailaccountid);
			 paramCollect.Add("@LEECHDOMNO", leechdomno);
			 paramCollect.Add("@SERIALNO", serialno);

                using (IDataReader reader = data.ExecuteReader(sqlText, paramCollect))
                {
                    // With several matching rows, each one overwrites entity, so the last row read
                    // is returned. With no rows the method returns null.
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

    }
}
