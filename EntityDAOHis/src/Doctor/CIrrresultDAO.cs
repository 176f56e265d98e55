/*
 * Maps C_IRRRESULT records, keyed by IRRRESULTID, to CIrrresultData objects and back, with
 * parameterized INSERT, UPDATE and DELETE through the IDataAccess field. Every read runs a reader
 * and passes each record through GetData, which copies the non-null columns onto a new entity. The
 * list methods build their SQL by appending optional WHERE and ORDER BY text either to a default
 * column list or to SQL supplied by the caller. The bool overloads route a single string into one
 * of those two roles. Failures in the data methods surface as LogonException wrapping the
 * original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Doctor;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// IRRResultDAO 的摘要说明。
	/// </summary>
	public class CIrrresultDAO
	{
		private IDataAccess data;
		#region 构造
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data"></param>
		public CIrrresultDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		#region 获取数据对象
		/// <summary>
		/// 获取数据对象
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		private CIrrresultData GetData(IDataReader reader)
		{
			// Passes no action, so only the standard columns are mapped.
			return GetData(reader, null);
		}
		/// <summary>
		/// 获取数据对象
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		private CIrrresultData GetData(IDataReader reader, Action<IDataReader, CIrrresultData> action)
		{
			// This local shadows the IDataAccess field of the same name, so within GetData the
			// name data means the entity being built.
			CIrrresultData data = new CIrrresultData();

			// Each column is copied only when it is not DBNull, so a NULL leaves the property as a
			// new CIrrresultData holds it. These eight columns are read by name unconditionally,
			// and CHILDNO, CURRENTINHOSMARK and PARENTNO go through Convert.ToInt32 and
			// OPERATORDATE through Convert.ToDateTime, so a value that cannot convert throws.
			if (!(reader["CHILDNO"] == DBNull.Value))//子序号
			{
				data.Childno = Convert.ToInt32(reader["CHILDNO"]);
			}
			if (!(reader["CURRENTINHOSMARK"] == DBNull.Value))//在院标志
			{
				data.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
			}
			if (!(reader["INHOSID"] == DBNull.Value))//住院流水号
			{
				data.Inhosid = reader["INHOSID"].ToString();
			}
			if (!(reader["IRRRESULT"] == DBNull.Value))//非条码验证结果
			{
				data.Irrresult = reader["IRRRESULT"].ToString();
			}
			if (!(reader["IRRRESULTID"] == DBNull.Value))//流水号
			{
				data.Irrresultid = reader["IRRRESULTID"].ToString();
			}
			if (!(reader["OPERATORDATE"] == DBNull.Value))//操作时间
			{
				data.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
			}
			if (!(reader["OPERATORID"] == DBNull.Value))//操作人
			{
				data.Operatorid = reader["OPERATORID"].ToString();
			}
			if (!(reader["PARENTNO"] == DBNull.Value))//父序号
			{
				data.Parentno = Convert.ToInt32(reader["PARENTNO"]);
			}
			// NARID alone is checked for presence with DataRecordColumns.HasColumn, so a
			// caller-supplied query may leave it out while still returning the other eight
			// columns.
			if (DataRecordColumns.HasColumn(reader, "NARID") && !(reader["NARID"] == DBNull.Value))
			{
				data.Narid = reader["NARID"].ToString();
			}
			// The optional action receives the same reader row and the filled entity, so a caller
			// can map extra columns before AcceptChange runs last.
			if (action != null)
			{
				action(reader, data);
			}

			data.AcceptChange();
			return data;
		}
		#endregion
		#region 新增
		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(CIrrresultData entity)
		{
			try
			{
				string sqlText = "INSERT INTO C_IRRRESULT (" +
					"CHILDNO," +
					"CURRENTINHOSMARK," +
					"INHOSID,IRRRESULT," +
					"IRRRESULTID," +
					"OPERATORDATE," +
					"OPERATORID," +
					"PARENTNO," +
					"NARID) " +
					"VALUES (" +
					"@CHILDNO," +
					"@CURRENTINHOSMARK," +
					"@INHOSID," +
					"@IRRRESULT," +
					"@IRRRESULTID," +
					"@OPERATORDATE," +
					"@OPERATORID," +
					"@PARENTNO," +
					"@NARID)";

				// All nine columns are bound from the entity, including IRRRESULTID, which is
				// taken as given rather than generated here. The ExecuteNonQuery result is
				// returned to the caller unchanged.
				QueryParameterCollection paramCollection = new QueryParameterCollection();
				paramCollection.Add("@CHILDNO", entity.Childno);
				paramCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				paramCollection.Add("@INHOSID", entity.Inhosid);
				paramCollection.Add("@IRRRESULT", entity.Irrresult);
				paramCollection.Add("@IRRRESULTID", entity.Irrresultid);
				paramCollection.Add("@OPERATORDATE", entity.Operatordate);
				paramCollection.Add("@OPERATORID", entity.Operatorid);
				paramCollection.Add("@PARENTNO", entity.Parentno);
				paramCollection.Add("@NARID", entity.Narid);
				return data.ExecuteNonQuery(sqlText, paramCollection);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
		#region 更新
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Update(CIrrresultData entity)
		{
			try
			{
				// IRRRESULTID appears only in the WHERE clause, so Update can never change an
				// entity's key. The returned ExecuteNonQuery result lets a caller see whether any
				// record matched.
				string sqlText = "UPDATE C_IRRRESULT SET " +
					"CHILDNO=@CHILDNO," +
					"CURRENTINHOSMARK=@CURRENTINHOSMARK," +
					"INHOSID=@INHOSID," +
					"IRRRESULT=@IRRRESULT," +
					"OPERATORDATE=@OPERATORDATE," +
					"OPERATORID=@OPERATORID," +
					"PARENTNO=@PARENTNO," +
					"NARID=@NARID " +
					"WHERE " +
					"IRRRESULTID=@IRRRESULTID";

				QueryParameterCollection paramCollection = new QueryParameterCollection();
				paramCollection.Add("@CHILDNO", entity.Childno);
				paramCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				paramCollection.Add("@INHOSID", entity.Inhosid);
				paramCollection.Add("@IRRRESULT", entity.Irrresult);
				paramCollection.Add("@OPERATORDATE", entity.Operatordate);
				paramCollection.Add("@OPERATORID", entity.Operatorid);
				paramCollection.Add("@PARENTNO", entity.Parentno);
				paramCollection.Add("@IRRRESULTID", entity.Irrresultid);
				paramCollection.Add("@NARID", entity.Narid);
				return data.ExecuteNonQuery(sqlText, paramCollection);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
		#region 删除
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="irrresultid"></param>
		/// <returns></returns>
		public int Delete(string irrresultid)
		{
			try
			{
				string sqlText = "DELETE FROM C_IRRRESULT WHERE IRRRESULTID=@IRRRESULTID";

				QueryParameterCollection paramCollection = new QueryParameterCollection();
				paramCollection.Add("@IRRRESULTID", irrresultid);
				return data.ExecuteNonQuery(sqlText, paramCollection);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
		#region 获取对象数组
		/// <summary>
		/// 获取对象数组
		/// </summary>
		/// <returns></returns>
		public EntityList<CIrrresultData> GetAll()
		{
			// Passing null for both pieces selects all nine columns of every record with no
			// ordering.
			return GetAll(null, null);
		}
		/// <summary>
		/// 获取对象数组
		/// </summary>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		public EntityList<CIrrresultData> GetAll(bool isOrderBy, string context)
		{
			// context becomes the ORDER BY text when isOrderBy is true and the whole SQL
			// otherwise. For example, GetAll(true, "OPERATORDATE DESC") runs the default SELECT
			// ending in ORDER BY OPERATORDATE DESC.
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
		/// 获取对象数组
		/// </summary>
		/// <param name="orderBy"></param>
		/// <param name="sqlText"></param>
		/// <returns></returns>
		public EntityList<CIrrresultData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CIrrresultData> entityList = new EntityList<CIrrresultData>();
				// A null or empty orderBy adds nothing; otherwise it is appended to supplied SQL
				// as well, so that SQL must not end with its own ORDER BY.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? @"
SELECT CHILDNO,
CURRENTINHOSMARK,
INHOSID,
IRRRESULT,
IRRRESULTID,
OPERATORDATE,
OPERATORID,
PARENTNO,
NARID
FROM C_IRRRESULT" + orderBy : sqlText + orderBy;
				// The using block disposes the reader even when GetData throws partway through.
				// Entities are added in the order the reader returns records.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CIrrresultData item = GetData(reader);
						entityList.Add(item);
					}
				}
				return entityList;
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 获取对象数组
		/// </summary>
		/// <param name="whereClause"></param>
		/// <returns></returns>
		public EntityList<CIrrresultData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}
		/// <summary>
		/// 获取对象数组
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="isOrderBy"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		public EntityList<CIrrresultData> Get(string whereClause, bool isOrderBy, string context)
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
		/// 获取对象数组
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="orderBy"></param>
		/// <param name="sqlText"></param>
		/// <returns></returns>
		public EntityList<CIrrresultData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CIrrresultData> entityList = new EntityList<CIrrresultData>();
				// whereClause text is inserted verbatim. For example, Get("INHOSID='A1'",
				// "CHILDNO", null) runs the default SELECT ending in FROM C_IRRRESULT WHERE
				// INHOSID='A1' ORDER BY CHILDNO. With supplied sqlText the WHERE is appended after
				// it, so that SQL must not already contain one.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CHILDNO,
CURRENTINHOSMARK, INHOSID, IRRRESULT, IRRRESULTID, OPERATORDATE, OPERATORID, PARENTNO, NARID 
FROM C_IRRRESULT" + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CIrrresultData item = GetData(reader);
						entityList.Add(item);
					}
				}
				return entityList;
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
		#region 获取实体
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="irrresultid"></param>
		/// <returns></returns>
		public CIrrresultData GetByPrimaryKey(string irrresultid)
		{
			// Uses the default single-record query for the given key.
			return GetByPrimaryKey(irrresultid, null);
		}
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="irrresultid"></param>
		/// <param name="sqlText"></param>
		/// <returns></returns>
		public CIrrresultData GetByPrimaryKey(string irrresultid, string sqlText)
		{
			try
			{
				CIrrresultData data = null;
				// A supplied sqlText replaces the whole query, but the key is still bound under
				// the name @IRRRESULTID, so that query must use that placeholder to filter by it.
				sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT
CHILDNO,
CURRENTINHOSMARK,
INHOSID,
IRRRESULT,
IRRRESULTID,
OPERATORDATE,
OPERATORID,
PARENTNO,
NARID FROM C_IRRRESULT WHERE IRRRESULTID=@IRRRESULTID" : sqlText;
				QueryParameterCollection paramCollection = new QueryParameterCollection();
				paramCollection.Add("@IRRRESULTID", irrresultid);
				// this.data is needed here because the local named data shadows the IDataAccess
				// field.
				using (IDataReader reader = this.data.ExecuteReader(sqlText, paramCollection))
				{
					// The loop keeps only the last record read, so no match returns null and
					// several matches return the final one.
					while (reader.Read())
					{
						data = GetData(reader);
					}
				}
				return data;
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
	}
}
