/*
 * Reads and writes rows of the E_GRADEMEDRECTYPE table, where each row pairs a GRADEID with a
 * MEDRECID, through the IDataAccess handed to the constructor. Writes and key lookups pass their
 * values as named query parameters. The list queries build their SQL by joining caller text onto a
 * default SELECT. Rows become entities through the shared GetData mapper, except in GetByGradeId,
 * which maps them itself. Every public method catches any exception and rethrows it as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;


namespace EntityDAO.His.EMRPAD
{
    /// <summary>
    /// Data access for the grade to MEDRECID pairs, with the pair (GRADEID, MEDRECID) used as the
    /// key in lookups and deletes.
    /// </summary>
    public class EGrademedrectypeDAO
    {
        //连接对象
        private IDataAccess data;
        
        //连接构造函数
        public EGrademedrectypeDAO(IDataAccess data)
        {
            // This is the one connection every method runs its SQL on, and it is not replaced
            // after construction.
            this.data = data;
        }

        //获取一个entitydata对象
        private EntityData.His.EMRPAD.EGrademedrectypeData GetData(IDataReader reader)
        {
            // Passes a typed null so the call resolves to the overload that takes an action, and
            // no extra mapping runs.
            return GetData(reader, (Action<IDataReader, EntityData.His.EMRPAD.EGrademedrectypeData>)null);
        }

        //获取一个entitydata对象
        private EntityData.His.EMRPAD.EGrademedrectypeData GetData(IDataReader reader, Action<IDataReader, EntityData.His.EMRPAD.EGrademedrectypeData> action)
        {

            EntityData.His.EMRPAD.EGrademedrectypeData _eGrademedrectypeData = new EntityData.His.EMRPAD.EGrademedrectypeData();

            // A DBNull column is skipped, so its property keeps whatever default the new entity
            // has.
            if(reader["GRADEID"]!=DBNull.Value) _eGrademedrectypeData.Gradeid = reader["GRADEID"].ToString();
            if(reader["MEDRECID"]!=DBNull.Value) _eGrademedrectypeData.Medrecid = reader["MEDRECID"].ToString();

            // The optional action can fill in more fields from the same reader row, for example
            // columns added by a custom sqlText.
            if (action != null)
                action(reader, _eGrademedrectypeData);

            // Called after the action, so anything the action set is already on the entity when
            // AcceptChange runs.
            _eGrademedrectypeData.AcceptChange();

            return _eGrademedrectypeData;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        public int Insert(EntityData.His.EMRPAD.EGrademedrectypeData entity)
        {
            try
            {
                String sql = @"INSERT INTO E_GRADEMEDRECTYPE (GRADEID,MEDRECID) VALUES (@GRADEID,@MEDRECID)";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@GRADEID", entity.Gradeid);
                parms.Add("@MEDRECID", entity.Medrecid);

                // Returns the affected-row count from ExecuteNonQuery.
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

         /// <summary>
        /// 修改数据
        /// </summary>
        public int Update(EntityData.His.EMRPAD.EGrademedrectypeData entity)
        {
            try
            {
                String sql = @"UPDATE E_GRADEMEDRECTYPE SET GRADEID=GRADEID WHERE GRADEID=@GRADEID AND MEDRECID=@MEDRECID";
                QueryParameterCollection parms = new QueryParameterCollection();
                // Both key values go in as parameters, and the WHERE clause matches rows on both
                // of them.
                parms.Add("@GRADEID", entity.Gradeid);
                parms.Add("@MEDRECID", entity.Medrecid);
                
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键删除一条数据
        /// </summary>
        public int Delete(string gradeid, string medrecid)
        {
            try
            {
                String sql = @"DELETE FROM E_GRADEMEDRECTYPE WHERE GRADEID=@GRADEID AND MEDRECID=@MEDRECID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@GRADEID", gradeid);
                parms.Add("@MEDRECID", medrecid);
                // Removes only the row whose GRADEID and MEDRECID both match, and returns how many
                // rows were deleted.
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public int Delete(string gradeid )
        {
            try
            {
                // Removes every row for the grade whatever its MEDRECID, so a grade with three
                // types returns 3.
                String sql = @"DELETE FROM E_GRADEMEDRECTYPE WHERE GRADEID=@GRADEID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@GRADEID", gradeid);
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询获取全部数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> GetAll()
        {
            // Both null, so the default SELECT runs with no ORDER BY.
            return GetAll((string)null, (string)null);
        }
        
        /// <summary>
        /// 查询获取全部数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> GetAll(bool isOrderBy, string context)
        {
            // The single context string is either the ORDER BY text (true) or a full replacement
            // SQL text (false), never both.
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
        /// 查询获取全部数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> GetAll(string orderBy, string sqlText)
        {
           
            try
            {
                SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> _cECollection = new SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData>();
                // An orderBy of "GRADEID DESC" becomes " ORDER BY GRADEID DESC", and a null or
                // empty one adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT entirely, and orderBy is still
                // appended to its end. The text is run as given, with no parameters.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    "SELECT GRADEID,MEDRECID FROM E_GRADEMEDRECTYPE" + orderBy : sqlText + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // GetData reads the columns by name, so a custom sqlText must return
                        // GRADEID and MEDRECID.
                        EntityData.His.EMRPAD.EGrademedrectypeData model = GetData(reader);
                        _cECollection.Add(model);
                    }
                }
                return _cECollection;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null);
        }

        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                // With isOrderBy true the context is the ORDER BY text, otherwise it is the base
                // SQL that the WHERE clause is appended to.
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 根据条件查询数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText)
        {
          
            try
            {
                SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> _cECollection = new SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData>();
                // The caller's condition text is joined in directly after " WHERE ", so
                // "GRADEID='01'" yields " WHERE GRADEID='01'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The order is always base text, then WHERE, then ORDER BY. A custom sqlText must
                // therefore end where a WHERE clause can legally follow.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    "SELECT GRADEID,MEDRECID FROM E_GRADEMEDRECTYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.EMRPAD.EGrademedrectypeData model = GetData(reader);
                        _cECollection.Add(model);
                    }
                }
                return _cECollection;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询出整条数据
        /// </summary>
        public EntityData.His.EMRPAD.EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid)
        {
            return GetByPrimaryKey(gradeid, medrecid, null);
        }

        /// <summary>
        /// 根据主键查询出整条数据
        /// </summary>
        public EntityData.His.EMRPAD.EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText)
        {
          
   
            try
            {
                EntityData.His.EMRPAD.EGrademedrectypeData _data = null;
                // A custom sqlText still receives the @GRADEID and @MEDRECID parameters below, so
                // it may reference them.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT GRADEID,MEDRECID FROM E_GRADEMEDRECTYPE WHERE GRADEID=@GRADEID AND MEDRECID=@MEDRECID" : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@GRADEID", gradeid);
                parms.Add("@MEDRECID", medrecid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Each row read overwrites _data, so the last matching row wins. If no row
                    // matches, null is returned.
                    while (reader.Read())
                    {
                        _data = GetData(reader);
                    }
                }
                return _data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过档案管理级别id查询档案类型列表信息
        /// </summary>
        /// <param name="gradeId"></param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData>
            GetByGradeId(string gradeId, int? otherConnectionStringIndex)
        {
            try
            {
                SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData> _cECollection = new SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EGrademedrectypeData>();
                // Selects all columns, but only GRADEID and MEDRECID are read from each row.
                string sqlText = "SELECT * FROM E_GRADEMEDRECTYPE WHERE GRADEID = @gradeId";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@gradeId", gradeId);
                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    while (reader.Read())
                    {
                        EntityData.His.EMRPAD.EGrademedrectypeData model = new EntityData.His.EMRPAD.EGrademedrectypeData();

                        // There is no DBNull check here. A null column becomes an empty string
                        // through DBNull.ToString instead of leaving the property unset as GetData
                        // does.
                        model.Gradeid = reader["GRADEID"].ToString();
                        model.Medrecid = reader["MEDRECID"].ToString();

                        _cECollection.Add(model);
                    }
                    // The reader is closed explicitly here and disposed again when the using block
                    // ends.
                    reader.Close();
                }
                return _cECollection;
            
            }
            catch (Exception ex)
            {
                // The wrapped exception carries the original message, so callers see the database
                // error text.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
