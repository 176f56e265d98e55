/*
 * Maps rows of T_GOODSPHOTO to GoodsPhotoData objects and back through the IDataAccess given to
 * the constructor, using @-prefixed parameters. Insert, Update and Delete each run one statement
 * and return what ExecuteNonQuery reports; nothing here opens a transaction. The read methods run
 * a query through ExecuteReader and turn every row into an entity with GetData. Their overloads
 * only decide which text becomes the WHERE, ORDER BY or full SQL, and failures come back as a
 * LogonException wrapping the original.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace EntityDAO.His.MedicalMaterialFull
{
	public class GoodsPhotoDAO
	{
		
		private Sylatro.Data.IDataAccess data;

		public GoodsPhotoDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 根据DataReader获取对象
		/// </summary>
		private EntityData.His.MedicalMaterialFull.GoodsPhotoData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
		
		/// <summary>
		/// 根据DataReader获取对象
		/// </summary>
		private EntityData.His.MedicalMaterialFull.GoodsPhotoData GetData(IDataReader reader, Action<IDataReader, EntityData.His.MedicalMaterialFull.GoodsPhotoData> action)
		{
			EntityData.His.MedicalMaterialFull.GoodsPhotoData entity = new EntityData.His.MedicalMaterialFull.GoodsPhotoData();
			
			// Columns holding DBNull are skipped, so the entity keeps whatever value a new
			// GoodsPhotoData has for them.
			if (reader["GOODSPHOTONO"] != System.DBNull.Value)
			{
				entity.Goodsphotono = reader["GOODSPHOTONO"].ToString();
			}
			if (reader["PHOTONAME"] != System.DBNull.Value)
			{
				entity.Photoname = reader["PHOTONAME"].ToString();
			}
			if (reader["PHOTOPATH"] != System.DBNull.Value)
			{
				entity.Photopath = reader["PHOTOPATH"].ToString();
			}
			if (reader["PHOTOTYPE"] != System.DBNull.Value)
			{
				entity.Phototype = Convert.ToInt32(reader["PHOTOTYPE"]);
			}
			if (reader["PHOTO"] != System.DBNull.Value)
			{
				// PHOTO must come back as a byte array; any other type throws InvalidCastException
				// here.
				entity.Photo = (byte[])reader["PHOTO"];
			}
			if (reader["GOODSID"] != System.DBNull.Value)
			{
				entity.Goodsid = reader["GOODSID"].ToString();
			}
			// The optional action runs after the six standard columns are copied, letting a caller
			// read extra columns of the same reader row into the entity before AcceptChange.
			if (action != null)
			{
				action(reader, entity);
			}
			
			entity.AcceptChange();
			
			return entity;
		}
		
		/// <summary>
		/// 插入数据，未设置进事务里面
		/// </summary>
		public int Insert(EntityData.His.MedicalMaterialFull.GoodsPhotoData entity)
		{
			try
			{
				string sqlText = "INSERT INTO T_GOODSPHOTO (GOODSPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,GOODSID) VALUES (@GOODSPHOTONO,@PHOTONAME,@PHOTOPATH,@PHOTOTYPE,@PHOTO,@GOODSID)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				
				parameters.Add("@GOODSPHOTONO", entity.Goodsphotono);
				parameters.Add("@PHOTONAME", entity.Photoname);
				parameters.Add("@PHOTOPATH", entity.Photopath);
				parameters.Add("@PHOTOTYPE", entity.Phototype);
				parameters.Add("@PHOTO", entity.Photo);
				parameters.Add("@GOODSID", entity.Goodsid);

				// The result is returned without a check, so callers decide what a zero means;
				// GOODSPHOTONO comes from the caller and is not generated here.
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 更新数据，未设置进事务里面
		/// </summary>
		public int Update(EntityData.His.MedicalMaterialFull.GoodsPhotoData entity)
		{
			try
			{
				string sqlText = "UPDATE T_GOODSPHOTO SET PHOTONAME=@PHOTONAME,PHOTOPATH=@PHOTOPATH,PHOTOTYPE=@PHOTOTYPE,PHOTO=@PHOTO,GOODSID=@GOODSID WHERE GOODSPHOTONO=@GOODSPHOTONO";
				QueryParameterCollection parameters = new QueryParameterCollection();				
				
				parameters.Add("@PHOTONAME", entity.Photoname);
				parameters.Add("@PHOTOPATH", entity.Photopath);
				parameters.Add("@PHOTOTYPE", entity.Phototype);
				parameters.Add("@PHOTO", entity.Photo);
				parameters.Add("@GOODSID", entity.Goodsid);
				// The key is added last, matching its place in the WHERE clause; all five other
				// columns are overwritten, PHOTO included.
				parameters.Add("@GOODSPHOTONO", entity.Goodsphotono);

				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// 根据主键删除数据，未设置进事务里面
		/// </summary>
		public int Delete(string goodsphotono)
		{
			try
			{
				string sqlText = "DELETE FROM T_GOODSPHOTO WHERE GOODSPHOTONO=@GOODSPHOTONO";
				QueryParameterCollection parameters = new QueryParameterCollection();

				parameters.Add("@GOODSPHOTONO", goodsphotono);

				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 对象列表
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> GetAll()
		{
			return GetAll(null, null);
		}

		/// <summary>
		/// 对象列表
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> GetAll(bool isOrderBy, string context)
		{
			// context becomes the ORDER BY text when isOrderBy is true and the full SQL otherwise.
			// For example, GetAll(true, "PHOTONAME") runs the default SELECT followed by ORDER BY
			// PHOTONAME.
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
		/// 对象列表
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> entityList = new EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData>();

				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A caller's sqlText replaces the default SELECT but still gets the ORDER BY
				// appended, and it must return every column GetData reads by name.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,GOODSID FROM T_GOODSPHOTO" + orderBy : sqlText + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.MedicalMaterialFull.GoodsPhotoData entity = GetData(reader);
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
		/// 对象列表
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// 对象列表
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> Get(string whereClause, bool isOrderBy, string context)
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
		/// 对象列表
		/// </summary>
		public EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData> entityList = new EntityList<EntityData.His.MedicalMaterialFull.GoodsPhotoData>();

				// Text is concatenated as given. Get("GOODSID='A1'", "PHOTONAME", null) yields the
				// default SELECT plus WHERE GOODSID='A1' ORDER BY PHOTONAME, and the WHERE is
				// appended to a custom sqlText too.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,GOODSID FROM T_GOODSPHOTO" + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.MedicalMaterialFull.GoodsPhotoData entity = GetData(reader);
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
		/// 对象
		/// </summary>
		public EntityData.His.MedicalMaterialFull.GoodsPhotoData GetByPrimaryKey(string goodsphotono)
		{
			return GetByPrimaryKey(goodsphotono, null);
		}
		
		/// <summary>
		/// 对象
		/// </summary>
		public EntityData.His.MedicalMaterialFull.GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText)
		{
			try
			{
				EntityData.His.MedicalMaterialFull.GoodsPhotoData entity = null; 
				
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GOODSPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,GOODSID FROM T_GOODSPHOTO WHERE GOODSPHOTONO=@GOODSPHOTONO" : sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();

				// The @GOODSPHOTONO parameter is added whichever text runs, including a caller's
				// own sqlText.
				parameters.Add("@GOODSPHOTONO", goodsphotono);

				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// Each row read overwrites entity, so the last row wins; when no row is read
					// the result stays null.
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
