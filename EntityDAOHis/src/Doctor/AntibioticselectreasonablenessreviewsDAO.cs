/*
 * Reads and writes rows of T_ANTIBIOTICSELECTREASONABLENESSREVIEWS through the IDataAccess
 * instance given to the constructor. A row is identified by five columns together: CHILDNO,
 * CURRENTINHOSMARK, INHOSID, OPERATIONNO and PARENTNO. Update, Delete and GetByPrimaryKey bind all
 * five of them. Read methods build SQL text, run it through a reader and map each row with the
 * private GetData. Every public database method rethrows any exception as a LogonException that
 * wraps the original.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Doctor {
    /// <summary>
    /// 抗菌药物选用合理性审查DAO
    /// </summary>
    public class AntibioticselectreasonablenessreviewsDAO
    {
        /// <summary>
        /// Assigned once in the constructor and used by every statement the class runs.
        /// </summary>
        IDataAccess data;

        public AntibioticselectreasonablenessreviewsDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region GetData
        /// <summary>
        /// 抗菌药物选用合理性审查获取实体数据
        /// </summary>
        private EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData GetData(IDataReader reader)
        {
            // Overload used by the read methods; no callback is applied.
            return GetData(reader, null);
        }
        /// <summary>
        /// 抗菌药物选用合理性审查获取实体数据
        /// </summary>
        private EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData GetData(IDataReader reader, Action<IDataReader, EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> action)
        {
            // Only non-DBNull columns are copied, so a NULL leaves the property at its initial
            // value. CHILDNO, CURRENTINHOSMARK and PARENTNO go through Convert.ToInt32, which
            // throws when a value is out of Int32 range or cannot be parsed. OPERATEDATE goes
            // through Convert.ToDateTime and the rest through ToString. Lookups are by column
            // name, so a custom SELECT must return all ten names.
            EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData entity = new EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData();

if (reader["CHILDNO"] != DBNull.Value)
{
entity.Childno = Convert.ToInt32(reader["CHILDNO"]);
}
				if (reader["CURRENTINHOSMARK"] != DBNull.Value)
{
entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
}
				if (reader["INHOSID"] != DBNull.Value)
{
entity.Inhosid = reader["INHOSID"].ToString();
}
				if (reader["ISREASONABLE"] != DBNull.Value)
{
entity.Isreasonable = reader["ISREASONABLE"].ToString();
}
				if (reader["LEECHDOMNO"] != DBNull.Value)
{
entity.Leechdomno = reader["LEECHDOMNO"].ToString();
}
				if (reader["OPERATEDATE"] != DBNull.Value)
{
entity.Operatedate = Convert.ToDateTime(reader["OPERATEDATE"]);
}
				if (reader["OPERATIONNO"] != DBNull.Value)
{
entity.Operationno = reader["OPERATIONNO"].ToString();
}
				if (reader["OPERATORID"] != DBNull.Value)
{
entity.Operatorid = reader["OPERATORID"].ToString();
}
				if (reader["PARENTNO"] != DBNull.Value)
{
entity.Parentno = Convert.ToInt32(reader["PARENTNO"]);
}
				if (reader["REASON"] != DBNull.Value)
{
entity.Reason = reader["REASON"].ToString();
}
 			// Runs after the ten standard columns are mapped, so it may read extra columns or
 			// override what was mapped above.
 			if (action != null)
            {
                action(reader, entity);
            }
            // Comes after the callback, so values the callback set are included in this call.
            entity.AcceptChange();
            return entity;
        }
        #endregion

		#region Insert/Update/Delete
        /// <summary>
        /// 添加一条抗菌药物选用合理性审查数据
        /// </summary>
        public int Insert(EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData entity)
        {
            try
            {
                // All ten columns are inserted, including the five key columns, and every value is
                // bound as a parameter.
                string sqlText = "INSERT INTO T_ANTIBIOTICSELECTREASONABLENESSREVIEWS (CHILDNO,CURRENTINHOSMARK,INHOSID,ISREASONABLE,LEECHDOMNO,OPERATEDATE,OPERATIONNO,OPERATORID,PARENTNO,REASON) VALUES (@CHILDNO,@CURRENTINHOSMARK,@INHOSID,@ISREASONABLE,@LEECHDOMNO,@OPERATEDATE,@OPERATIONNO,@OPERATORID,@PARENTNO,@REASON)";
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@CHILDNO", entity.Childno);
				paramCol.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				paramCol.Add("@INHOSID", entity.Inhosid);
				paramCol.Add("@ISREASONABLE", entity.Isreasonable);
				paramCol.Add("@LEECHDOMNO", entity.Leechdomno);
				paramCol.Add("@OPERATEDATE", entity.Operatedate);
				paramCol.Add("@OPERATIONNO", entity.Operationno);
				paramCol.Add("@OPERATORID", entity.Operatorid);
				paramCol.Add("@PARENTNO", entity.Parentno);
				paramCol.Add("@REASON", entity.Reason);
                return data.ExecuteNonQuery(sqlText, paramCol);
				
            }
            catch (Exception ex)
            {
                // Keeps the original exception as the inner exception alongside its message.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新一条抗菌药物选用合理性审查数据
        /// </summary>
        public int Update(EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData entity)
        {
            try
            {
                // Five columns are updated: ISREASONABLE, LEECHDOMNO, OPERATEDATE, OPERATORID and
                // REASON. The five key columns only select the row, so changing any of them takes
                // a Delete and an Insert. The parameters below are added in the order their
                // placeholders appear in this statement, SET values first and key values after.
                string sqlText = "UPDATE T_ANTIBIOTICSELECTREASONABLENESSREVIEWS SET ISREASONABLE=@ISREASONABLE,LEECHDOMNO=@LEECHDOMNO,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,REASON=@REASON WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND OPERATIONNO=@OPERATIONNO AND PARENTNO=@PARENTNO";
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@ISREASONABLE", entity.Isreasonable);
				paramCol.Add("@LEECHDOMNO", entity.Leechdomno);
				paramCol.Add("@OPERATEDATE", entity.Operatedate);
				paramCol.Add("@OPERATORID", entity.Operatorid);
				paramCol.Add("@REASON", entity.Reason);
				paramCol.Add("@CHILDNO", entity.Childno);
				paramCol.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				paramCol.Add("@INHOSID", entity.Inhosid);
				paramCol.Add("@OPERATIONNO", entity.Operationno);
				paramCol.Add("@PARENTNO", entity.Parentno);
                // Returns the int from ExecuteNonQuery unchanged.
                return data.ExecuteNonQuery(sqlText, paramCol);
				
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一条抗菌药物选用合理性审查数据
        /// </summary>
        public int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno)
        {
            try
            {
                // All five key values must match for a row to be removed; the three int keys are
                // compared as numbers and the two string keys as text.
                string sqlText = "DELETE FROM T_ANTIBIOTICSELECTREASONABLENESSREVIEWS WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND OPERATIONNO=@OPERATIONNO AND PARENTNO=@PARENTNO";
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@CHILDNO" , childno);
				paramCol.Add("@CURRENTINHOSMARK" , currentinhosmark);
				paramCol.Add("@INHOSID" , inhosid);
				paramCol.Add("@OPERATIONNO" , operationno);
				paramCol.Add("@PARENTNO" , parentno);
                return data.ExecuteNonQuery(sqlText, paramCol);
				
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll/Get/GetByPrimaryKey
        /// <summary>
        /// 获取所有抗菌药物选用合理性审查数据
        /// </summary>
        public EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> GetAll()
        {
            // With both strings null, the built-in SELECT of all ten columns is run with no
            // ordering.
            return GetAll(null, null );
        }
        /// <summary>
        /// 获取所有抗菌药物选用合理性审查数据
        /// </summary>
        /// <param name="isOrderBy">设置为true时, 表示context是OrderBy数据</param>
        /// <param name="context">可以是OrderBy, 也可以是整个SqlText</param>
        public EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context)
        {
            // context goes to orderBy when isOrderBy is true and to sqlText otherwise;
            // GetAll(false, "SELECT ...") therefore runs that text with no ORDER BY added.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        /// <summary>
        /// 获取所有抗菌药物选用合理性审查数据
        /// </summary>
        /// <param name="orderBy">OrderBy字句</param>
        /// <param name="sqlText">整句SQL字句</param>
        public EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> entityList = new EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData>();
                // A null or empty orderBy contributes nothing; "OPERATEDATE DESC" becomes " ORDER
                // BY OPERATEDATE DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText takes the place of the built-in SELECT, and the ORDER BY clause
                // is appended to it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHILDNO,CURRENTINHOSMARK,INHOSID,ISREASONABLE,LEECHDOMNO,OPERATEDATE,OPERATIONNO,OPERATORID,PARENTNO,REASON FROM T_ANTIBIOTICSELECTREASONABLENESSREVIEWS" + orderBy : sqlText + orderBy;
                // The text carries no parameters. The reader is disposed whether the loop finishes
                // or throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // When nothing is read, the list is empty rather than null.
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取一批抗菌药物选用合理性审查数据实体
        /// </summary>
        /// <param name="whereClause">条件子句</param>
        public EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> Get(string whereClause)
        {
            // Uses the built-in SELECT with the given condition and no ordering.
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 获取一批抗菌药物选用合理性审查数据实体
        /// </summary>
        /// <param name="whereClause">条件子句</param>
        /// <param name="isOrderBy">设置为true时, 表示context是OrderBy数据</param>
        /// <param name="context">可以是OrderBy, 也可以是整个SqlText</param>
        public EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause is passed through unchanged, and only context is routed to orderBy or
            // sqlText.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        /// <summary>
        /// 获取一批抗菌药物选用合理性审查数据实体
        /// </summary>
        /// <param name="whereClause">条件子句</param>
        /// <param name="orderBy">OrderBy字句</param>
        /// <param name="sqlText">整句SQL字句</param>
        public EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData> entityList = new EntityList<EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData>();
                // The caller's condition is inserted verbatim after " WHERE "; "INHOSID='H1' AND
                // PARENTNO=2" becomes " WHERE INHOSID='H1' AND PARENTNO=2", and a null or empty
                // condition adds nothing.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The order is always SELECT text, then WHERE, then ORDER BY. With a custom
                // sqlText, both clauses follow the caller's text directly.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHILDNO,CURRENTINHOSMARK,INHOSID,ISREASONABLE,LEECHDOMNO,OPERATEDATE,OPERATIONNO,OPERATORID,PARENTNO,REASON FROM T_ANTIBIOTICSELECTREASONABLENESSREVIEWS" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // Contains one entity per row read, in the order the reader returned them.
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键获取一条抗菌药物选用合理性审查数据实体
        /// </summary>
        public EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno)
        {
            // Passes null for sqlText so the built-in key lookup is used.
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, null );
        }

        /// <summary>
        /// 根据主键获取一条抗菌药物选用合理性审查数据实体
        /// </summary>
        public EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText)
        {
            try
            {
                EntityData.His.Doctor.AntibioticselectreasonablenessreviewsData entity = null;
                // A custom sqlText is used as is, but all five key parameters are still bound, so
                // it receives the key values only under those five parameter names.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHILDNO,CURRENTINHOSMARK,INHOSID,ISREASONABLE,LEECHDOMNO,OPERATEDATE,OPERATIONNO,OPERATORID,PARENTNO,REASON FROM T_ANTIBIOTICSELECTREASONABLENESSREVIEWS WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND OPERATIONNO=@OPERATIONNO AND PARENTNO=@PARENTNO" : sqlText;
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@CHILDNO", childno);
				paramCol.Add("@CURRENTINHOSMARK", currentinhosmark);
				paramCol.Add("@INHOSID", inhosid);
				paramCol.Add("@OPERATIONNO", operationno);
				paramCol.Add("@PARENTNO", parentno);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // entity is replaced on every row read, so null comes back when no row matches
                    // and the last row when several match.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // No row means null here, so callers must check for null before using the result.
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
