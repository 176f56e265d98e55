/*
 * Maps table YBMTAPPLYCHANGE, keyed by RECORDID, to YBMTApplyChangeData entities through the
 * IDataAccess passed to the constructor. The write methods bind each entity property as a named
 * parameter. The read methods build a SELECT, walk the resulting IDataReader and turn each row
 * into an entity through GetData. The GetAll and Get overloads funnel into one three-argument
 * version that assembles the final SQL from optional pieces. getApplyChageMain joins change rows
 * with YBMTAPPLY into a DataSet, and every exception is rethrown as a LogonException that wraps
 * the original.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using SystemFramework;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Medicare
{
    /// <summary>
	///		数据访问对象 YBMTApplyChangeDAO。
	/// </summary>
	public class YBMTApplyChangeDAO
	{
		private IDataAccess data;//数据操作接口

		/// <summary>
		///		建构函数，实例化 YBMTApplyChangeDAO  对象。
		/// </summary>
		public YBMTApplyChangeDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 根据数据读取器创建实体数据对象 YBMTApplyChangeData /+GetData(IDataReader reader)/
		/// <summary>
		/// 根据数据读取器创建实体数据对象 YBMTApplyChangeData
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>实体数据</returns>
		private YBMTApplyChangeData GetData(IDataReader reader)
		{
			// Passes no extra mapping step, so the entity holds only the columns read by the
			// overload below.
			return GetData(reader, null);
		}

		/// <summary>
		/// 根据数据读取器创建实体数据对象 YBMTApplyChangeData
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <param name="action">数据处理委托</param>
		/// <returns>实体数据</returns>
		private YBMTApplyChangeData GetData(IDataReader reader, Action<IDataReader, YBMTApplyChangeData> action)
		{
			// A fresh entity is built for each row. A property whose column is DBNull is never
			// assigned, so it keeps whatever initial value YBMTApplyChangeData gives it.
			YBMTApplyChangeData YBMTApplyChange = new YBMTApplyChangeData();

            // Columns are looked up by name, so any SQL whose rows reach this method must return
            // all 23 columns read here, in any order; a missing column makes the lookup throw.
            if (reader["RECORDID"] != DBNull.Value)
			{
				YBMTApplyChange.Recordid = reader["RECORDID"].ToString();
			}
			if (reader["MTAPPLYCHANGENO"] != DBNull.Value)
			{
				YBMTApplyChange.Mtapplychangeno = reader["MTAPPLYCHANGENO"].ToString();
			}
			if (reader["MTAPPLYNO"] != DBNull.Value)
			{
				YBMTApplyChange.Mtapplyno = reader["MTAPPLYNO"].ToString();
			}
         if (reader["CHANGEDATE"] != DBNull.Value)
			{
				YBMTApplyChange.Changedate = Convert.ToDateTime(reader["CHANGEDATE"]);
			}
			if (reader["CHANGETYPE"] != DBNull.Value)
			{
				YBMTApplyChange.Changetype = reader["CHANGETYPE"].ToString();
			}
			if (reader["MTAPPLYDETAILNO"] != DBNull.Value)
			{
				YBMTApplyChange.Mtapplydetailno = reader["MTAPPLYDETAILNO"].ToString();
			}
			if (reader["HISITEMNO"] != DBNull.Value)
			{
				YBMTApplyChange.Hisitemno = reader["HISITEMNO"].ToString();
			}
			if (reader["HISITEMNAME"] != DBNull.Value)
			{
				YBMTApplyChange.Hisitemname = reader["HISITEMNAME"].ToString();
			}
			if (reader["MEDITEMNO"] != DBNull.Value)
			{
				YBMTApplyChange.Meditemno = reader["MEDITEMNO"].ToString();
			}
         if (reader["MTUSAGE"] != DBNull.Value)
			{
				// Convert.ToInt32 rounds a fractional numeric value to the nearest integer, with
				// ties going to even: a stored 2.5 becomes 2 and 3.5 becomes 4; the other integer
				// columns below behave the same way.
				YBMTApplyChange.Mtusage = Convert.ToInt32(reader["MTUSAGE"]);
			}
			if (reader["USEAMOUNT"] != DBNull.Value)
			{
				// Amount columns are read as decimal, so fractional amounts keep their exact
				// digits.
				YBMTApplyChange.Useamount = Convert.ToDecimal(reader["USEAMOUNT"]);
			}
			if (reader["MTCYCLE"] != DBNull.Value)
			{
				YBMTApplyChange.Mtcycle = Convert.ToInt32(reader["MTCYCLE"]);
			}
         if (reader["APPLYTOTALAMOUNT"] != DBNull.Value)
			{
				YBMTApplyChange.Applytotalamount = Convert.ToDecimal(reader["APPLYTOTALAMOUNT"]);
			}
			if (reader["HISITEMNO1"] != DBNull.Value)
			{
				YBMTApplyChange.Hisitemno1 = reader["HISITEMNO1"].ToString();
			}
			if (reader["HISITEMNAME1"] != DBNull.Value)
			{
				YBMTApplyChange.Hisitemname1 = reader["HISITEMNAME1"].ToString();
			}
			if (reader["MEDITEMNO1"] != DBNull.Value)
			{
				YBMTApplyChange.Meditemno1 = reader["MEDITEMNO1"].ToString();
			}
         if (reader["MTUSAGE1"] != DBNull.Value)
			{
				YBMTApplyChange.Mtusage1 = Convert.ToInt32(reader["MTUSAGE1"]);
			}
			if (reader["USEAMOUNT1"] != DBNull.Value)
			{
				YBMTApplyChange.Useamount1 = Convert.ToDecimal(reader["USEAMOUNT1"]);
			}
			if (reader["MTCYCLE1"] != DBNull.Value)
			{
				YBMTApplyChange.Mtcycle1 = Convert.ToInt32(reader["MTCYCLE1"]);
			}
         if (reader["APPLYTOTALAMOUNT1"] != DBNull.Value)
			{
				YBMTApplyChange.Applytotalamount1 = Convert.ToDecimal(reader["APPLYTOTALAMOUNT1"]);
			}
			if (reader["RECORDMAKE"] != DBNull.Value)
			{
				YBMTApplyChange.Recordmake = Convert.ToInt32(reader["RECORDMAKE"]);
			}
			if (reader["LASTOPERATORID"] != DBNull.Value)
			{
				YBMTApplyChange.Lastoperatorid = reader["LASTOPERATORID"].ToString();
			}
        if (reader["LASTOPERATERTIME"] != DBNull.Value)
			{
				YBMTApplyChange.Lastoperatertime = Convert.ToDateTime(reader["LASTOPERATERTIME"]);
			}

			// The optional hook runs after the standard columns, so it can read extra columns from
			// the same reader row or override values already mapped.
			if (action != null)
			{
				action(reader, YBMTApplyChange);
			}
			
			// Called last, so that values set by action are covered as well before the entity is
			// returned.
			YBMTApplyChange.AcceptChange();

			return YBMTApplyChange;
		}
		#endregion

		#region 插入新记录 /+int Insert(YBMTApplyChangeData entity)/
		/// <summary>
		/// 插入新记录
		/// </summary>
		/// <param name="entity">实体数据</param>
		/// <returns>影响行数</returns>
		public int Insert(YBMTApplyChangeData entity)
		{
			try
			{
				// Every column is written, including RECORDID, so the caller supplies the key and
				// this method generates none.
				string sqlText = "INSERT INTO YBMTAPPLYCHANGE (RECORDID,MTAPPLYCHANGENO,MTAPPLYNO,CHANGEDATE,CHANGETYPE,MTAPPLYDETAILNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,HISITEMNO1,HISITEMNAME1,MEDITEMNO1,MTUSAGE1,USEAMOUNT1,MTCYCLE1,APPLYTOTALAMOUNT1,RECORDMAKE,LASTOPERATORID,LASTOPERATERTIME) VALUES (@RECORDID,@MTAPPLYCHANGENO,@MTAPPLYNO,@CHANGEDATE,@CHANGETYPE,@MTAPPLYDETAILNO,@HISITEMNO,@HISITEMNAME,@MEDITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@APPLYTOTALAMOUNT,@HISITEMNO1,@HISITEMNAME1,@MEDITEMNO1,@MTUSAGE1,@USEAMOUNT1,@MTCYCLE1,@APPLYTOTALAMOUNT1,@RECORDMAKE,@LASTOPERATORID,@LASTOPERATERTIME)";

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@RECORDID", entity.Recordid);
				parms.Add("@MTAPPLYCHANGENO", entity.Mtapplychangeno);
				parms.Add("@MTAPPLYNO", entity.Mtapplyno);
				parms.Add("@CHANGEDATE", entity.Changedate);
				parms.Add("@CHANGETYPE", entity.Changetype);
				parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);
				parms.Add("@HISITEMNO", entity.Hisitemno);
				parms.Add("@HISITEMNAME", entity.Hisitemname);
				parms.Add("@MEDITEMNO", entity.Meditemno);
				parms.Add("@MTUSAGE", entity.Mtusage);
				parms.Add("@USEAMOUNT", entity.Useamount);
				parms.Add("@MTCYCLE", entity.Mtcycle);
				parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
				parms.Add("@HISITEMNO1", entity.Hisitemno1);
				parms.Add("@HISITEMNAME1", entity.Hisitemname1);
				parms.Add("@MEDITEMNO1", entity.Meditemno1);
				parms.Add("@MTUSAGE1", entity.Mtusage1);
				parms.Add("@USEAMOUNT1", entity.Useamount1);
				parms.Add("@MTCYCLE1", entity.Mtcycle1);
				parms.Add("@APPLYTOTALAMOUNT1", entity.Applytotalamount1);
				parms.Add("@RECORDMAKE", entity.Recordmake);
				parms.Add("@LASTOPERATORID", entity.Lastoperatorid);
				parms.Add("@LASTOPERATERTIME", entity.Lastoperatertime);

				// Returns the affected-row count reported by ExecuteNonQuery, which is 1 for a
				// single inserted row.
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 批量插入新记录 /+void Insert(EntityList<YBMTApplyChangeData> entitys)/
		/// <summary>
		/// 批量插入新记录
		/// </summary>
		/// <param name="entitys">实体数据列表</param>
		public void Insert(EntityList<YBMTApplyChangeData> entitys)
		{
			try
			{
				string sqlText = "INSERT INTO YBMTAPPLYCHANGE (RECORDID,MTAPPLYCHANGENO,MTAPPLYNO,CHANGEDATE,CHANGETYPE,MTAPPLYDETAILNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,HISITEMNO1,HISITEMNAME1,MEDITEMNO1,MTUSAGE1,USEAMOUNT1,MTCYCLE1,APPLYTOTALAMOUNT1,RECORDMAKE,LASTOPERATORID,LASTOPERATERTIME) VALUES (@RECORDID,@MTAPPLYCHANGENO,@MTAPPLYNO,@CHANGEDATE,@CHANGETYPE,@MTAPPLYDETAILNO,@HISITEMNO,@HISITEMNAME,@MEDITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@APPLYTOTALAMOUNT,@HISITEMNO1,@HISITEMNAME1,@MEDITEMNO1,@MTUSAGE1,@USEAMOUNT1,@MTCYCLE1,@APPLYTOTALAMOUNT1,@RECORDMAKE,@LASTOPERATORID,@LASTOPERATERTIME)";

				// Entities are inserted one command at a time in list order. A failure stops the
				// loop after the earlier inserts have already run, and an empty list runs no
				// command.
				foreach (YBMTApplyChangeData entity in entitys)
				{
					QueryParameterCollection parms = new QueryParameterCollection();
					parms.Add("@RECORDID", entity.Recordid);
					parms.Add("@MTAPPLYCHANGENO", entity.Mtapplychangeno);
					parms.Add("@MTAPPLYNO", entity.Mtapplyno);
					parms.Add("@CHANGEDATE", entity.Changedate);
					parms.Add("@CHANGETYPE", entity.Changetype);
					parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);
					parms.Add("@HISITEMNO", entity.Hisitemno);
					parms.Add("@HISITEMNAME", entity.Hisitemname);
					parms.Add("@MEDITEMNO", entity.Meditemno);
					parms.Add("@MTUSAGE", entity.Mtusage);
					parms.Add("@USEAMOUNT", entity.Useamount);
					parms.Add("@MTCYCLE", entity.Mtcycle);
					parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
					parms.Add("@HISITEMNO1", entity.Hisitemno1);
					parms.Add("@HISITEMNAME1", entity.Hisitemname1);
					parms.Add("@MEDITEMNO1", entity.Meditemno1);
					parms.Add("@MTUSAGE1", entity.Mtusage1);
					parms.Add("@USEAMOUNT1", entity.Useamount1);
					parms.Add("@MTCYCLE1", entity.Mtcycle1);
					parms.Add("@APPLYTOTALAMOUNT1", entity.Applytotalamount1);
					parms.Add("@RECORDMAKE", entity.Recordmake);
					parms.Add("@LASTOPERATORID", entity.Lastoperatorid);
					parms.Add("@LASTOPERATERTIME", entity.Lastoperatertime);

					data.ExecuteNonQuery(sqlText, parms);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region 更新数据记录(根据主键) /+int Update(YBMTApplyChangeData entity)/
		/// <summary>
		/// 更新数据记录(根据主键)
		/// </summary>
		/// <param name="entity">要更新的实体数据</param>
		/// <returns>影响行数</returns>
		public int Update(YBMTApplyChangeData entity)
		{
			try
			{
				// Overwrites all 22 non-key columns with the entity's values, so an entity that is
				// only partly filled replaces every stored column. The row is matched by RECORDID.
				string sqlText = "UPDATE YBMTAPPLYCHANGE SET MTAPPLYCHANGENO=@MTAPPLYCHANGENO,MTAPPLYNO=@MTAPPLYNO,CHANGEDATE=@CHANGEDATE,CHANGETYPE=@CHANGETYPE,MTAPPLYDETAILNO=@MTAPPLYDETAILNO,HISITEMNO=@HISITEMNO,HISITEMNAME=@HISITEMNAME,MEDITEMNO=@MEDITEMNO,MTUSAGE=@MTUSAGE,USEAMOUNT=@USEAMOUNT,MTCYCLE=@MTCYCLE,APPLYTOTALAMOUNT=@APPLYTOTALAMOUNT,HISITEMNO1=@HISITEMNO1,HISITEMNAME1=@HISITEMNAME1,MEDITEMNO1=@MEDITEMNO1,MTUSAGE1=@MTUSAGE1,USEAMOUNT1=@USEAMOUNT1,MTCYCLE1=@MTCYCLE1,APPLYTOTALAMOUNT1=@APPLYTOTALAMOUNT1,RECORDMAKE=@RECORDMAKE,LASTOPERATORID=@LASTOPERATORID,LASTOPERATERTIME=@LASTOPERATERTIME WHERE RECORDID=@RECORDID";				

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@MTAPPLYCHANGENO", entity.Mtapplychangeno);
				parms.Add("@MTAPPLYNO", entity.Mtapplyno);
				parms.Add("@CHANGEDATE", entity.Changedate);
				parms.Add("@CHANGETYPE", entity.Changetype);
				parms.Add("@MTAPPLYDETAILNO", entity.Mtapplydetailno);
				parms.Add("@HISITEMNO", entity.Hisitemno);
				parms.Add("@HISITEMNAME", entity.Hisitemname);
				parms.Add("@MEDITEMNO", entity.Meditemno);
				parms.Add("@MTUSAGE", entity.Mtusage);
				parms.Add("@USEAMOUNT", entity.Useamount);
				parms.Add("@MTCYCLE", entity.Mtcycle);
				parms.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
				parms.Add("@HISITEMNO1", entity.Hisitemno1);
				parms.Add("@HISITEMNAME1", entity.Hisitemname1);
				parms.Add("@MEDITEMNO1", entity.Meditemno1);
				parms.Add("@MTUSAGE1", entity.Mtusage1);
				parms.Add("@USEAMOUNT1", entity.Useamount1);
				parms.Add("@MTCYCLE1", entity.Mtcycle1);
				parms.Add("@APPLYTOTALAMOUNT1", entity.Applytotalamount1);
				parms.Add("@RECORDMAKE", entity.Recordmake);
				parms.Add("@LASTOPERATORID", entity.Lastoperatorid);
				parms.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
				// RECORDID appears only in the WHERE clause, so an Update never changes a record's
				// key.
				parms.Add("@RECORDID", entity.Recordid);

				// Returns 0 when no row has the entity's RECORDID.
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 根据主键字段删除一条数据 /+int Delete(string recordid)/
		/// <summary>
		/// 根据主键字段删除一条数据
		/// </summary>
		/// <param name="recordid">RECORDID</param>
		/// <returns>影响行数</returns>
		public int Delete(string recordid)
		{
			try
			{
				string sqlText = "DELETE FROM YBMTAPPLYCHANGE WHERE RECORDID=@RECORDID";

				QueryParameterCollection parms = new QueryParameterCollection();
		        parms.Add("@RECORDID", recordid);

				// Returns the number of rows removed, which is 0 when no row has that RECORDID.
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion		

		#region 获得所有数据 /+EntityList<YBMTApplyChangeData> GetAll()/
		/// <summary>
		/// 获得所有数据(请评估数据量的大小来决定是否采用此方法)
		/// </summary>
		/// <returns>所有记录集的实体列表</returns>
		public EntityList<YBMTApplyChangeData> GetAll()
		{
			// Null for both pieces selects the built-in column list with no ORDER BY.
			return GetAll(null, null);
		}

		/// <summary>
		/// 获得所有数据(请评估数据量的大小来决定是否采用此方法)
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">排序内容或语句</param>
		/// <returns>所有记录集的实体列表</returns>
		public EntityList<YBMTApplyChangeData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides what context means: true treats it as ORDER BY fields for the
			// built-in SELECT, and false treats it as a complete SQL text run unordered. For
			// example, GetAll(true, "CHANGEDATE DESC") runs the built-in SELECT followed by ORDER
			// BY CHANGEDATE DESC.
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
		/// 获得所有数据(请评估数据量的大小来决定是否采用此方法)
		/// </summary>
		/// <param name="orderBy">按某些字段排序</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>所有记录集的实体列表</returns>
		public EntityList<YBMTApplyChangeData> GetAll(string orderBy, string sqlText)
		{
			try
			{		
				EntityList<YBMTApplyChangeData> entitys = new EntityList<YBMTApplyChangeData>();

				// A null or empty orderBy adds nothing. Otherwise the text is appended as given
				// after ORDER BY, so it may list several fields with ASC or DESC.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty:" ORDER BY " + orderBy;
				// A caller's sqlText replaces the built-in SELECT entirely and still gets any
				// ORDER BY appended. It must therefore not end with its own ORDER BY, and it must
				// return every column GetData reads.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RECORDID,MTAPPLYCHANGENO,MTAPPLYNO,CHANGEDATE,CHANGETYPE,MTAPPLYDETAILNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,HISITEMNO1,HISITEMNAME1,MEDITEMNO1,MTUSAGE1,USEAMOUNT1,MTCYCLE1,APPLYTOTALAMOUNT1,RECORDMAKE,LASTOPERATORID,LASTOPERATERTIME FROM YBMTAPPLYCHANGE" + orderBy : sqlText + orderBy;

				// The using block disposes the reader even when GetData throws partway. Each row
				// becomes one entity, and a query with no rows gives an empty list rather than
				// null.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						YBMTApplyChangeData entity = GetData(reader);
						entitys.Add(entity);
					}
				}

				return entitys;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 根据条件查询表中数据 /+EntityList<YBMTApplyChangeData> Get(string whereClause)/
		/// <summary>
		/// 根据条件查询表中数据
		/// </summary>
		/// <param name="whereClause">WHERE条件语句</param>
		/// <returns>符合条件记录集的实体列表</returns>
		public EntityList<YBMTApplyChangeData> Get(string whereClause)
		{
			// Uses no ordering and the built-in SELECT; a null or empty whereClause returns every
			// row.
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// 根据条件查询表中数据
		/// </summary>
		/// <param name="whereClause">WHERE条件语句</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">排序内容或语句</param>
		/// <returns>符合条件记录集的实体列表</returns>
		public EntityList<YBMTApplyChangeData> Get(string whereClause, bool isOrderBy, string context)
		{
			// As in GetAll, isOrderBy decides whether context holds ORDER BY fields or a
			// replacement SQL text.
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
		/// 根据条件查询表中数据
		/// </summary>
		/// <param name="whereClause">WHERE条件语句</param>
		/// <param name="orderBy">按某些字段排序</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>符合条件记录集的实体列表</returns>
		public EntityList<YBMTApplyChangeData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<YBMTApplyChangeData> entitys = new EntityList<YBMTApplyChangeData>();

				// The condition is inserted as given after WHERE. For example,
				// Get("CHANGETYPE='1'", "CHANGEDATE", null) yields the built-in SELECT ... FROM
				// YBMTAPPLYCHANGE WHERE CHANGETYPE='1' ORDER BY CHANGEDATE.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;                
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// With a caller sqlText, the WHERE and ORDER BY pieces are appended after it in
				// that order, so that text must end where a WHERE clause can begin.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RECORDID,MTAPPLYCHANGENO,MTAPPLYNO,CHANGEDATE,CHANGETYPE,MTAPPLYDETAILNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,HISITEMNO1,HISITEMNAME1,MEDITEMNO1,MTUSAGE1,USEAMOUNT1,MTCYCLE1,APPLYTOTALAMOUNT1,RECORDMAKE,LASTOPERATORID,LASTOPERATERTIME FROM YBMTAPPLYCHANGE" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						YBMTApplyChangeData entity = GetData(reader);
						entitys.Add(entity);
					}
				}

				return entitys;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 根据主键查询一条数据 /+YBMTApplyChangeData GetByPrimaryKey(string recordid)/
		/// <summary>
		/// 根据主键查询一条数据
		/// </summary>
		/// <param name="recordid">RECORDID</param>
		/// <returns>符合条件的单条记录的实体数据</returns>
		public YBMTApplyChangeData GetByPrimaryKey(string recordid)
		{
			// Uses the built-in SELECT limited to the row whose RECORDID equals recordid.
			return GetByPrimaryKey(recordid, null);
		}

		/// <summary>
		/// 根据主键查询一条数据
		/// </summary>
		/// <param name="recordid">RECORDID</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>符合条件的单条记录的实体数据</returns>
		public YBMTApplyChangeData GetByPrimaryKey(string recordid, string sqlText)
		{
			try
			{
				YBMTApplyChangeData YBMTApplyChange = null;

				// A caller's sqlText replaces the built-in query but still receives the @RECORDID
				// parameter bound below.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT RECORDID,MTAPPLYCHANGENO,MTAPPLYNO,CHANGEDATE,CHANGETYPE,MTAPPLYDETAILNO,HISITEMNO,HISITEMNAME,MEDITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,APPLYTOTALAMOUNT,HISITEMNO1,HISITEMNAME1,MEDITEMNO1,MTUSAGE1,USEAMOUNT1,MTCYCLE1,APPLYTOTALAMOUNT1,RECORDMAKE,LASTOPERATORID,LASTOPERATERTIME FROM YBMTAPPLYCHANGE WHERE RECORDID=@RECORDID" : sqlText;

				QueryParameterCollection parms = new QueryParameterCollection();
				parms.Add("@RECORDID", recordid);

				using (IDataReader reader = data.ExecuteReader(sqlText, parms))
				{
					// Every returned row is mapped but only the last one is kept, so a custom
					// query that returns several rows yields its final row.
					while (reader.Read())
					{
						YBMTApplyChange = GetData(reader);
					}
				}

				// Null when the query returned no row.
				return YBMTApplyChange;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion


        #region 获取医保申请单的变更信息
        /// <summary>
        /// 获取医保申请单的变更信息
        /// </summary>
        /// <param name="Applyno">医保申请单号码</param>
        /// <param name="StartDate">查询开始时间</param>
        /// <param name="EndDate">查询结束时间</param>
        public DataSet getApplyChageMain(string Applyno, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                DataSet ds = new DataSet();
                // Subquery B keeps one row for each distinct MTAPPLYNO, MTAPPLYCHANGENO and
                // CHANGEDATE among changes dated within the range, with both ends included.
                // Joining it to YBMTAPPLY repeats each apply row once per such combination and
                // adds its change number and date. An EndDate set at midnight leaves out a change
                // made at 10:00 that same day.
                string strSql = @"SELECT A.*,MTAPPLYCHANGENO,CHANGEDATE FROM YBMTAPPLY as A ,
                    (SELECT MTAPPLYNO,MTAPPLYCHANGENO,CHANGEDATE,COUNT(1) AS CHANGECOUNT FROM YBMTAPPLYCHANGE WHERE CHANGEDATE >= @STARTE AND CHANGEDATE <=@ENDDATE GROUP BY MTAPPLYNO,MTAPPLYCHANGENO,CHANGEDATE ) AS B 
                     WHERE A.MTAPPLYNO=B.MTAPPLYNO ";
                // A null or empty Applyno returns matches for every apply number.
                if (!string.IsNullOrEmpty(Applyno))
                    strSql += " and A.MTAPPLYNO = @MTAPPLYNO";

                QueryParameterCollection p = new QueryParameterCollection();
                p.Add("@MTAPPLYNO", Applyno);
                p.Add("@STARTE", StartDate);
                p.Add("@ENDDATE", EndDate);
                ds = data.ExecuteDataset(strSql, p);
                return ds;
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
	}
}
