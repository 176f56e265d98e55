/*
 * Reads and writes rows of table E_GRADE as EGradeData entities through the IDataAccess passed to
 * the constructor. Every read runs its reader through GetData, which copies the seven standard
 * columns, lets an optional callback fill extra fields, and then calls AcceptChange. Writes bind
 * entity properties as named parameters. Read queries are built by joining a default or
 * caller-supplied SELECT with optional WHERE and ORDER BY text. Each method that touches the
 * database catches any exception and rethrows it as LogonException, keeping the original message
 * and the inner exception.
 */
using Sylatro.Data;
using SystemFramework.NewCommon;
using System;
using System.Data;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{

    public class EGradeDAO
    {
        /// <summary>
        /// Set only by the constructor. If it is null, the first database call throws inside a try
        /// block, so the caller sees a LogonException.
        /// </summary>
        private IDataAccess data = null;

        public EGradeDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        private EGradeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads only the current row and does not advance the reader. A DBNull column leaves the
        /// matching property unassigned. The callback runs after the standard columns, so it can
        /// overwrite them or add fields. AcceptChange comes last, so anything the callback sets is
        /// in place before it is called.
        /// </summary>
        private EGradeData GetData(IDataReader reader, Action<IDataReader, EGradeData> action)
        {
            EGradeData entity = new EGradeData();


            // Columns are looked up by name, so a caller-supplied SELECT that omits any of these
            // seven columns fails here.
            if (reader["AUTOMARK"] != System.DBNull.Value)
            {
                // Convert.ToInt32 accepts numeric types and numeric strings; other text throws
                // FormatException, which the caller's catch wraps.
                entity.Automark = Convert.ToInt32(reader["AUTOMARK"]);
            }
            if (reader["GRADEID"] != System.DBNull.Value)
            {
                entity.Gradeid = reader["GRADEID"].ToString();
            }
            if (reader["GRADENAME"] != System.DBNull.Value)
            {
                entity.Gradename = reader["GRADENAME"].ToString();
            }
            if (reader["ISAUTO"] != System.DBNull.Value)
            {
                entity.Isauto = Convert.ToInt32(reader["ISAUTO"]);
            }
            if (reader["ISOMONOMIALVERRULE"] != System.DBNull.Value)
            {
                entity.Isomonomialverrule = Convert.ToInt32(reader["ISOMONOMIALVERRULE"]);
            }
            if (reader["PHASE"] != System.DBNull.Value)
            {
                entity.Phase = reader["PHASE"].ToString();
            }
            if (reader["SOURCE"] != System.DBNull.Value)
            {
                entity.Source = Convert.ToInt32(reader["SOURCE"]);
            }
            if (action != null)
                action(reader, entity);
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(EGradeData entity)
        {
            try
            {
                // Returns whatever ExecuteNonQuery reports for the insert, normally the affected
                // row count.
                string sqlText = "INSERT INTO E_GRADE (AUTOMARK,GRADEID,GRADENAME,ISAUTO,ISOMONOMIALVERRULE,PHASE,SOURCE)"
                                + " VALUES (@AUTOMARK,@GRADEID,@GRADENAME,@ISAUTO,@ISOMONOMIALVERRULE,@PHASE,@SOURCE)";


                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@AUTOMARK", entity.Automark);
                paramCol.Add("@GRADEID", entity.Gradeid);
                paramCol.Add("@GRADENAME", entity.Gradename);
                paramCol.Add("@ISAUTO", entity.Isauto);
                paramCol.Add("@ISOMONOMIALVERRULE", entity.Isomonomialverrule);
                paramCol.Add("@PHASE", entity.Phase);
                paramCol.Add("@SOURCE", entity.Source);
                return this.data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                // Only the exception type changes; the message and inner exception pass through
                // unchanged.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(EGradeData entity)
        {
            try
            {
                // GRADEID is used only to find the row and is never changed. If no row matches,
                // the method returns the reported count and raises no error here.
                string sqlText = "UPDATE E_GRADE SET AUTOMARK=@AUTOMARK,GRADENAME=@GRADENAME,ISAUTO=@ISAUTO,ISOMONOMIALVERRULE=@ISOMONOMIALVERRULE,PHASE=@PHASE,SOURCE=@SOURCE WHERE GRADEID=@GRADEID";


                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@AUTOMARK", entity.Automark);
                paramCol.Add("@GRADENAME", entity.Gradename);
                paramCol.Add("@ISAUTO", entity.Isauto);
                paramCol.Add("@ISOMONOMIALVERRULE", entity.Isomonomialverrule);
                paramCol.Add("@PHASE", entity.Phase);
                paramCol.Add("@SOURCE", entity.Source);
                paramCol.Add("@GRADEID", entity.Gradeid);
                return this.data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public int Delete(string gradeid)
        {
            try
            {
                // Deletes every row whose GRADEID equals the argument; a missing id is not treated
                // as an error.
                string sqlText = "DELETE FROM E_GRADE WHERE GRADEID=@GRADEID";


                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@GRADEID", gradeid);
                return this.data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public EntityList<EGradeData> GetAll()
        {
            // With no ORDER BY and no custom SQL, this returns all rows in the order the database
            // produces.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="isOrderBy">false: context作为SQL语句 true: context作为orderby语句</param>
        /// <param name="context">SQL语句或orderby语句</param>
        /// <returns></returns>
        public EntityList<EGradeData> GetAll(bool isOrderBy, string context)
        {

            // Sends the single string to either the orderBy slot or the sqlText slot. For example,
            // (true, "GRADENAME") runs the default SELECT followed by " ORDER BY GRADENAME", while
            // (false, "SELECT ... FROM E_GRADE WHERE ...") runs that text as given.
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
        /// 获得全部数据
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns></returns>
        public EntityList<EGradeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EGradeData> col = new EntityList<EGradeData>();
                // Null or empty adds nothing. Any other text is inserted verbatim after " ORDER BY
                // ".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Custom SQL replaces the default SELECT, and the ordering is still appended to
                // its end.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    "SELECT AUTOMARK,GRADEID,GRADENAME,ISAUTO,ISOMONOMIALVERRULE,PHASE,SOURCE FROM E_GRADE"
                    + orderBy
                    : sqlText + orderBy;

                // The using block closes the reader before the list is returned, including when an
                // exception is thrown.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EGradeData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public EntityList<EGradeData> GetGrade()
        {
            try
            {
                // Same query as GetAll() with no arguments, and it never adds ordering.
                EntityList<EGradeData> col = new EntityList<EGradeData>();
                string sqlText = "SELECT AUTOMARK,GRADEID,GRADENAME,ISAUTO,ISOMONOMIALVERRULE,PHASE,SOURCE FROM E_GRADE";

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EGradeData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public EntityList<EGradeData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<EGradeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                // Works like the GetAll(bool, string) router, but also forwards whereClause.
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        public EntityList<EGradeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EGradeData> col = new EntityList<EGradeData>();
                // With whereClause "PHASE='1'" and orderBy "GRADEID", the query becomes "SELECT
                // ... FROM E_GRADE WHERE PHASE='1' ORDER BY GRADEID". With custom sqlText, " WHERE
                // ..." is appended after it, so that text must not already end in its own WHERE or
                // ORDER BY.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ?
                        "SELECT AUTOMARK,GRADEID,GRADENAME,ISAUTO,ISOMONOMIALVERRULE,PHASE,SOURCE FROM E_GRADE"
                        + whereClause + orderBy
                        : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EGradeData entity = GetData(reader);
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        public EGradeData GetByPrimaryKey(string gradeid)
        {
            return GetByPrimaryKey(gradeid, null);
        }

        public EGradeData GetByPrimaryKey(string gradeid, string sqlText)
        {
            try
            {
                // Stays null when no row matches. If several rows match, the loop overwrites it
                // each time and the last row wins.
                EGradeData entity = null;
                // Custom SQL still gets @GRADEID bound, so it may use that placeholder.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    "SELECT AUTOMARK,GRADEID,GRADENAME,ISAUTO,ISOMONOMIALVERRULE,PHASE,SOURCE FROM E_GRADE WHERE GRADEID=@GRADEID"
                    : sqlText;

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@GRADEID", gradeid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, paramCol))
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
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过病历类型获取该病历类型下所有评分项过滤对应阶段
        /// </summary>
        /// <param name="medrecId"></param>
        /// <param name="phase"></param>
        /// <returns></returns>
        public EntityList<EGradeData> GetByMedrecIdAndPhase(string medrecId, string phase)
        {
            try
            {
                EntityList<EGradeData> col = new EntityList<EGradeData>();


                // The left join keeps grades that have no E_SOURCE row; their SCORE is NULL. A
                // grade with several E_SOURCE rows appears once per row. E_GRADE.* must supply the
                // seven columns that GetData reads.
                string sqlText = "SELECT E_GRADE.*,E_SOURCE.SOURCE AS SCORE FROM E_GRADE LEFT JOIN E_SOURCE ON (E_GRADE.GRADEID = E_SOURCE.GRADEID)"
                                + " WHERE E_GRADE.GRADEID IN "
                                + " (SELECT E_GRADEMEDRECTYPE.GRADEID FROM E_GRADEMEDRECTYPE WHERE MEDRECID = @medrecId) AND PHASE = @phase";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@medrecId", medrecId);
                paramCol.Add("@phase", phase);
                using (IDataReader reader = this.data.ExecuteReader(sqlText,paramCol))
                {
                    while (reader.Read())
                    {
                        // The callback runs after the standard columns are copied, on the same
                        // reader row.
                        EGradeData entity = GetData(reader, (iDataReader, eGradeData) =>
                        {
                    
                            // Score: 如果 `E_SOURCE` 表中对应的数据为空, 则为 0
                            eGradeData.Score = iDataReader["SCORE"] is DBNull ? 0 : Convert.ToInt32(iDataReader["SCORE"]);
                    
                            // IsOverrule: 评分标准是否有一票否决 1:有
                            eGradeData.IsOverrule = iDataReader["ISOMONOMIALVERRULE"].ToString() == "1";
                    
                        });
                        // Rows are added in the order the reader returns them; the query has no
                        // ORDER BY.
                        col.Add(entity);
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
