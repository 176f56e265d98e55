/*
 * Maps table T_TENDERCATEGORY, with columns TENDERCATEGORYNO and TENDERCATEGORY, to
 * TenderCategoryData entities through the injected IDataAccess. Insert, Update and Delete bind
 * @-prefixed parameters and return the count from ExecuteNonQuery. The entity readers open a data
 * reader and turn each row into an entity through GetData. The short overloads of GetAll, Get and
 * GetByPrimaryKey all forward to the widest one, which appends optional WHERE and ORDER BY
 * fragments to a default or caller-supplied statement. FindAll instead returns a plain DataSet.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace EntityDAO.His.MedicalMaterialFull
{
	public class TenderCategoryDAO
	{
		private IDataAccess data;
		public TenderCategoryDAO(IDataAccess data)
		{
			this.data = data;
		}
		
		/// <summary>
		/// IDataReader数据转换TenderCategoryData实体
		/// </summary>
		private TenderCategoryData GetData(IDataReader reader)
		{
			return this.GetData(reader, null);
		}

		/// <summary>
		/// IDataReader数据转换TenderCategoryData实体
		/// </summary>
		private TenderCategoryData GetData(IDataReader reader, Action<IDataReader, TenderCategoryData> action)
		{
			// Each column is copied as text only when it is not DBNull. A null column leaves the
			// property as the new entity left it.
			TenderCategoryData entity = new TenderCategoryData();

			// 检查DBNULL值
			if (reader["TENDERCATEGORYNO"] != DBNull.Value)
			{
			    entity.Tendercategoryno = reader["TENDERCATEGORYNO"].ToString();
			}
			if (reader["TENDERCATEGORY"] != DBNull.Value)
			{
			    entity.Tendercategory = reader["TENDERCATEGORY"].ToString();
			}

			// The optional hook receives the reader and the filled entity and runs before
			// AcceptChange, so anything it sets is in place when AcceptChange is called. Every
			// call in this class passes null.
			if (action != null)
			{
				action(reader, entity);
			}

			entity.AcceptChange();

			return entity;
		}

		/// <summary>
		/// 插入，所有字段
		/// </summary>
		public int Insert(TenderCategoryData entity)
		{
			try
			{
				string sqlText = @"INSERT INTO T_TENDERCATEGORY (TENDERCATEGORYNO,TENDERCATEGORY) VALUES (@TENDERCATEGORYNO,@TENDERCATEGORY)";
				QueryParameterCollection qpc = new QueryParameterCollection();
		        qpc.Add("@TENDERCATEGORYNO", entity.Tendercategoryno);
				qpc.Add("@TENDERCATEGORY", entity.Tendercategory);
				return this.data.ExecuteNonQuery(sqlText, qpc);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 更新，所有字段
		/// </summary>
		public int Update(TenderCategoryData entity)
		{
			try
			{
				// TENDERCATEGORYNO is only the match key and is never changed. When no row has
				// that value, the method returns 0 instead of throwing.
				string sqlText = @"UPDATE T_TENDERCATEGORY SET TENDERCATEGORY=@TENDERCATEGORY WHERE TENDERCATEGORYNO=@TENDERCATEGORYNO";
				QueryParameterCollection qpc = new QueryParameterCollection();
				qpc.Add("@TENDERCATEGORY", entity.Tendercategory);
				qpc.Add("@TENDERCATEGORYNO", entity.Tendercategoryno);
				return this.data.ExecuteNonQuery(sqlText, qpc);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="tendercategoryno"></param>
		/// <returns></returns>
		public int Delete(string tendercategoryno)
		{
			try
			{
				string sqlText = @"DELETE FROM T_TENDERCATEGORY WHERE TENDERCATEGORYNO=@TENDERCATEGORYNO";
				QueryParameterCollection qpc = new QueryParameterCollection();
		        qpc.Add("@TENDERCATEGORYNO", tendercategoryno);
				return this.data.ExecuteNonQuery(sqlText, qpc);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 得到所有实体
		/// </summary>
		public EntityList<TenderCategoryData> GetAll()
		{
			return this.GetAll(null, null);
		}

		/// <summary>
		/// 得到所有实体，OrderBy
		/// </summary>
		public EntityList<TenderCategoryData> GetAll(bool isOrderBy, string context)
		{
			// context serves as either the ORDER BY expression or a full SQL statement.
			// GetAll(true, "TENDERCATEGORY") sorts the default query, while GetAll(false, sql)
			// runs sql with nothing appended.
			if (isOrderBy)
			{
				return this.GetAll(context, null);
			}
			else
			{
				return this.GetAll(null, context);
			}
		}

		/// <summary>
		/// 得到所有实体，orderBy表达式，sqlText完整的sql语句
		/// </summary>
		public EntityList<TenderCategoryData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<TenderCategoryData> entityList = new EntityList<TenderCategoryData>();

				// Both fragments are inserted verbatim, so they must be valid SQL. A null or empty
				// orderBy adds nothing, and a caller-supplied sqlText still gets the ORDER BY
				// appended.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDERCATEGORYNO,TENDERCATEGORY FROM T_TENDERCATEGORY" + orderBy : sqlText + orderBy;

				// The using block closes the reader even when a row fails to map, before the catch
				// wraps the error.
				using (IDataReader dr = this.data.ExecuteReader(sqlText))
				{
					while (dr.Read())
					{
						// entity赋值
						TenderCategoryData entity = GetData(dr);

						entityList.Add(entity);
					}
				}

				return entityList;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 得到实体列表，whereClause批量条件
		/// </summary>
		public EntityList<TenderCategoryData> Get(string whereClause)
		{
			return this.Get(whereClause, null, null);
		}

		/// <summary>
		/// 得到实体列表，whereClause批量条件、OrderBy
		/// </summary>
		public EntityList<TenderCategoryData> Get(string whereClause, bool isOrderBy, string context)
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

		/// <summary>
		/// 得到实体列表，whereClause批量条件、orderBy表达式，sqlText完整的sql语句
		/// </summary>
		public EntityList<TenderCategoryData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<TenderCategoryData> entityList = new EntityList<TenderCategoryData>();

				// Example: Get("TENDERCATEGORY LIKE 'A%'", "TENDERCATEGORYNO", null) yields SELECT
				// TENDERCATEGORYNO,TENDERCATEGORY FROM T_TENDERCATEGORY WHERE TENDERCATEGORY LIKE
				// 'A%' ORDER BY TENDERCATEGORYNO. A supplied sqlText gets the same WHERE appended,
				// so it must not carry its own WHERE clause.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDERCATEGORYNO,TENDERCATEGORY FROM T_TENDERCATEGORY" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader dr = this.data.ExecuteReader(sqlText))
				{
	                while (dr.Read())
					{
	                // entity赋值
	                TenderCategoryData entity = GetData(dr);

						entityList.Add(entity);
					}	
				}

				return entityList;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 得到实体
		/// </summary>
		public TenderCategoryData GetByPrimaryKey(string tendercategoryno)
		{
			return this.GetByPrimaryKey(tendercategoryno, null);
		}

		/// <summary>
		/// 得到实体，sqlText完整的sql语句
		/// </summary>
		public TenderCategoryData GetByPrimaryKey(string tendercategoryno, string sqlText)
		{
			try
			{
				// entity赋值
				TenderCategoryData entity = null;
				sqlText = string.IsNullOrEmpty(sqlText)? "SELECT TENDERCATEGORYNO,TENDERCATEGORY FROM T_TENDERCATEGORY WHERE TENDERCATEGORYNO=@TENDERCATEGORYNO" : sqlText;
				QueryParameterCollection qpc = new QueryParameterCollection();
				// The parameter is bound even when the caller supplies sqlText, so that statement
				// can refer to @TENDERCATEGORYNO.
				qpc.Add("@TENDERCATEGORYNO", tendercategoryno);
				using (IDataReader dr = this.data.ExecuteReader(sqlText, qpc))
				{
	                // If several rows come back, each one overwrites the previous entity and the
	                // last is returned. With no rows the result stays null.
	                while (dr.Read())
					{
						entity = GetData(dr);
					}
				}

				return entity;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查询所有
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
		    try
			{
				// The result is a plain DataSet whose table is named T_TENDERCATEGORY and holds
				// every column of every row.
				DataSet mDataSet = new DataSet();
				string sqlText = "SELECT * FROM T_TENDERCATEGORY";
				this.data.ExecuteDataset(sqlText, mDataSet, "T_TENDERCATEGORY");
				return mDataSet;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}
	}
}
