/*
 * Maps table T_GOODSBARCODEMAXVALUE, keyed by GOODSNOGOODSNO with an integer MAXVALUE, to
 * GoodsBarcodeMaxvalueData entities through the IDataAccess given to the constructor. Insert,
 * Update and Delete each run one parameterised statement and return the affected-row count from
 * ExecuteNonQuery. The query overloads funnel into the fullest GetAll, Get and GetByPrimaryKey
 * forms. Those forms assemble the SQL text, read it with an IDataReader and turn each row into an
 * entity through GetData. Every public method that is not a forwarding overload catches exceptions
 * and rethrows them as LogonException.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.MedicalMaterialFull;
using Sylatro.Data;


namespace EntityDAO.His.MedicalMaterialFull
{
    /// <summary>
    /// GoodsBarcodeMaxvalue DAO
    /// </summary>
    public class GoodsBarcodeMaxvalueDAO 
    {
        private IDataAccess data;

        public GoodsBarcodeMaxvalueDAO(IDataAccess data)
        {
            this.data = data;
        }

        private GoodsBarcodeMaxvalueData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the two columns from the reader's current row, skipping any DBNull so that
        /// property keeps the value the new entity starts with. The optional action runs after both
        /// columns so it can read extra columns or override them, and AcceptChange comes last so it
        /// covers whatever the action set. Within this class only the one-argument overload calls
        /// it, passing null.
        /// </summary>
        private GoodsBarcodeMaxvalueData GetData(IDataReader reader, Action<IDataReader, GoodsBarcodeMaxvalueData> action)
        {
            GoodsBarcodeMaxvalueData entity = new GoodsBarcodeMaxvalueData();

            if (reader["GOODSNOGOODSNO"] != DBNull.Value)
            {
                entity.Goodsnogoodsno = reader["GOODSNOGOODSNO"].ToString(); 
            }
            if (reader["MAXVALUE"] != DBNull.Value)
            {
                entity.Maxvalue = Convert.ToInt32(reader["MAXVALUE"]);}
            if (action != null)
            {
                action(reader, entity);
            }
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
		/// 插入一行记录
		/// </summary>
		/// <param name="entity">GoodsBarcodeMaxvalueData</param>
		/// <returns>受影响的行数</returns>
		public int Insert(GoodsBarcodeMaxvalueData entity)
		{
			try
			{
				// SQL 语句
				string sqlstr = "INSERT INTO T_GOODSBARCODEMAXVALUE (GOODSNOGOODSNO,MAXVALUE) VALUES (@GOODSNOGOODSNO,@MAXVALUE)";
				// 参数字段
				QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@GOODSNOGOODSNO",entity.Goodsnogoodsno);
				ps.Add("@MAXVALUE",entity.Maxvalue);
				// Returns the affected-row count reported by ExecuteNonQuery.
				return data.ExecuteNonQuery(sqlstr, ps);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}


		/// <summary>
		/// 更新一行记录
		/// </summary>
		/// <param name="entity">GoodsBarcodeMaxvalueData</param>
		/// <returns>受影响的行数</returns>
		public int Update(GoodsBarcodeMaxvalueData entity)
		{
			try
			{
				// SQL 语句
                string sqlstr = "UPDATE T_GOODSBARCODEMAXVALUE SET MAXVALUE=@MAXVALUE WHERE GOODSNOGOODSNO=@GOODSNOGOODSNO";
				// 参数字段
				QueryParameterCollection ps = new QueryParameterCollection();
                // Only MAXVALUE is written; GOODSNOGOODSNO selects the row, so a key not in the
                // table gives 0.
                ps.Add("@MAXVALUE", entity.Maxvalue);
                ps.Add("@GOODSNOGOODSNO", entity.Goodsnogoodsno);
				return data.ExecuteNonQuery(sqlstr, ps);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

		/// <summary>
		/// 根据“主键字段”删除一行记录
		/// </summary>
		/// <param name="goodsnogoodsno">主键</param>
		/// <returns>受影响的行数</returns>
        public int Delete(string goodsnogoodsno)
		{
			try
			{
				// SQL 语句
                string sqlstr = "DELETE FROM T_GOODSBARCODEMAXVALUE WHERE GOODSNOGOODSNO=@GOODSNOGOODSNO";
				// 参数字段
				QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@GOODSNOGOODSNO", goodsnogoodsno);
				// Returns 0 when no row has this key.
				return data.ExecuteNonQuery(sqlstr, ps);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

		#region 相关查询

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <returns>GoodsBarcodeMaxvalueData类型的集合</returns>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll()
		{
			return this.GetAll(null, null);
		}

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <param name="isOrderBy">排序标识</param>
		/// <param name="context">排序字段或Sql语句</param>
		/// <returns>GoodsBarcodeMaxvalueData类型的集合</returns>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(bool isOrderBy, string context)
		{
			// context becomes orderBy when isOrderBy is true and full SQL text otherwise;
			// GetAll(true, "MAXVALUE DESC") reads the table ORDER BY MAXVALUE DESC, while
			// GetAll(false, sql) runs sql as given.
			if (isOrderBy)
				return this.GetAll(context, null);
			else
				return this.GetAll(null, context);
		}

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">Sql语句</param>
		/// <returns>GoodsBarcodeMaxvalueData类型的集合</returns>
		public EntityList<GoodsBarcodeMaxvalueData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<GoodsBarcodeMaxvalueData> els = new EntityList<GoodsBarcodeMaxvalueData>();
				// orderBy and sqlText are spliced in verbatim, not bound as parameters, so callers
				// must pass valid SQL fragments. With orderBy "MAXVALUE" and no sqlText the query
				// becomes SELECT GOODSNOGOODSNO,MAXVALUE FROM T_GOODSBARCODEMAXVALUE ORDER BY
				// MAXVALUE; a caller's sqlText gets the same suffix appended.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSNOGOODSNO,MAXVALUE FROM T_GOODSBARCODEMAXVALUE" + orderBy : sqlText + orderBy;
				// using disposes the reader even if GetData throws; a custom query must still
				// return GOODSNOGOODSNO and MAXVALUE, which GetData reads by name.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						GoodsBarcodeMaxvalueData entity = this.GetData(reader);
						els.Add(entity);
					}
				}
				return els;
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

		/// <summary>
		/// 获取记录
		/// </summary>
		/// <param name="whereClause">where字段</param>
		/// <returns>GoodsBarcodeMaxvalueData类型的集合</returns>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause)
		{
			return this.Get(whereClause, null, null);
		}

		/// <summary>
		/// 获取记录
		/// </summary>
		/// <param name="whereClause">where字段</param>
		/// <param name="isOrderBy">排序标识</param>
		/// <param name="context">排序字段或Sql语句</param>
		/// <returns>GoodsBarcodeMaxvalueData类型的集合</returns>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same routing as GetAll(bool, string): context becomes orderBy or sqlText.
			if (isOrderBy)
				return this.Get(whereClause, context, null);
			else
				return this.Get(whereClause, null, context);
		}

		/// <summary>
		/// 获取记录
		/// </summary>
		/// <param name="whereClause">where字段</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">Sql语句</param>
		/// <returns>GoodsBarcodeMaxvalueData类型的集合</returns>
		public EntityList<GoodsBarcodeMaxvalueData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<GoodsBarcodeMaxvalueData> els = new EntityList<GoodsBarcodeMaxvalueData>();
				// Get("MAXVALUE > 10", "MAXVALUE", null) builds the default SELECT followed by
				// WHERE MAXVALUE > 10 ORDER BY MAXVALUE. With a custom sqlText the WHERE and ORDER
				// BY are appended after it, so that text must accept them as a suffix.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSNOGOODSNO,MAXVALUE FROM T_GOODSBARCODEMAXVALUE" + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						GoodsBarcodeMaxvalueData entity = this.GetData(reader);
						els.Add(entity);
					}
				}
				return els;
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}

		/// <summary>
		/// 获取主键为key的记录
		/// </summary>
		/// <param name="goodsnogoodsno">主键</param>
		/// <returns>返回GoodsBarcodeMaxvalueData类型的对象或null</returns>
		public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno)
		{
			return this.GetByPrimaryKey(goodsnogoodsno, null);
		}

		/// <summary>
		/// 获取主键为key的记录
		/// </summary>
		/// <param name="goodsnogoodsno">主键</param>
		/// <param name="sqlText">Sql语句</param>
		/// <returns>返回GoodsBarcodeMaxvalueData类型的对象或null</returns>
		public GoodsBarcodeMaxvalueData GetByPrimaryKey(string goodsnogoodsno, string sqlText)
		{
			try
			{
				GoodsBarcodeMaxvalueData entity = null;
                // A custom sqlText replaces the default entirely, but the @GOODSNOGOODSNO
                // parameter is added either way, so that text should use it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSNOGOODSNO,MAXVALUE FROM T_GOODSBARCODEMAXVALUE WHERE GOODSNOGOODSNO=@GOODSNOGOODSNO" : sqlText;

				QueryParameterCollection ps = new QueryParameterCollection();
                ps.Add("@GOODSNOGOODSNO", goodsnogoodsno);
				using (IDataReader reader = data.ExecuteReader(sqlText, ps))
				{
					// If several rows match, each overwrites entity and the last one is returned;
					// no match leaves it null.
					while (reader.Read())
					{
						entity = this.GetData(reader);
					}
				}
				return entity;
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
		}
		#endregion

	}

}
