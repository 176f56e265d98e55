/*
 * Maps table T_MANUFACTURERPHOTO to ManufacturerPhotoData objects through an injected IDataAccess.
 * Insert, Update and Delete bind entity properties to named parameters and return the value
 * ExecuteNonQuery reports. The read methods build a SELECT string, open an IDataReader and turn
 * each row into an entity through GetData. They collect the entities in an EntityList or, for
 * GetByPrimaryKey, keep a single entity. Overloads taking a bool route one string either into the
 * ORDER BY slot or into the replacement-SQL slot of the matching three-argument method. Failures
 * are rethrown as LogonException with the original as inner exception.
 */
namespace EntityDAO.His.MedicalMaterialFull
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using SystemFramework.NewCommon;
    using EntityData.His.MedicalMaterialFull;
    
    
    public class ManufacturerPhotoDAO
    {
        
        /// <summary>
        /// Set only by the constructor and used by every database call.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        
        public ManufacturerPhotoDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }
        
        private EntityData.His.MedicalMaterialFull.ManufacturerPhotoData GetData(System.Data.IDataReader reader)
        {
            // Calls the two-argument form with no extra mapping step, so only the six standard
            // columns are copied.
            return GetData(reader, null);
        }
        
        private EntityData.His.MedicalMaterialFull.ManufacturerPhotoData GetData(System.Data.IDataReader reader, System.Action<System.Data.IDataReader, EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> action)
        {
            EntityData.His.MedicalMaterialFull.ManufacturerPhotoData entity = new EntityData.His.MedicalMaterialFull.ManufacturerPhotoData();
            // Each column is copied only when it is not DBNull, so a NULL column leaves the
            // property at the value a new ManufacturerPhotoData holds. Because every column is
            // read by name, the reader must expose all six names, including when a custom query is
            // used.
            if (!(reader["MANUPHOTONO"] == DBNull.Value))
	        {
		        entity.Manuphotono = reader["MANUPHOTONO"].ToString();
	        }
            if (!(reader["PHOTONAME"] == DBNull.Value))
	        {
		        entity.Photoname = reader["PHOTONAME"].ToString();
	        }
            if (!(reader["PHOTOPATH"] == DBNull.Value))
	        {
		        entity.Photopath = reader["PHOTOPATH"].ToString();
	        }
            if (!(reader["PHOTOTYPE"] == DBNull.Value))
	        {
		        // PHOTOTYPE goes through Convert.ToInt32, so any numeric column type is accepted,
		        // while PHOTO is cast straight to byte[] and needs a binary column.
		        entity.Phototype = Convert.ToInt32(reader["PHOTOTYPE"]);
	        }
            if (!(reader["PHOTO"] == DBNull.Value))
	        {
		        entity.Photo = (byte[])reader["PHOTO"];
	        }
            if (!(reader["MANUFACTURERNO"] == DBNull.Value))
	        {
		        entity.Manufacturerno = reader["MANUFACTURERNO"].ToString();
	        }
            // The optional action runs after the standard columns are set, so it can read extra
            // columns or override values. Its changes are already in place when AcceptChange is
            // called.
            if (action != null)
            {
                action(reader, entity);
            }
            entity.AcceptChange();
            return entity;
        }
        
        public int Insert(EntityData.His.MedicalMaterialFull.ManufacturerPhotoData entity)
        {
            try
            {
                const string sqlText = @"INSERT INTO T_MANUFACTURERPHOTO (MANUPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,MANUFACTURERNO) VALUES (@MANUPHOTONO,@PHOTONAME,@PHOTOPATH,@PHOTOTYPE,@PHOTO,@MANUFACTURERNO)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Every column, including the key MANUPHOTONO, comes from the entity, so the
                // caller must set Manuphotono before inserting.
                parameters.Add("@MANUPHOTONO", entity.Manuphotono);
                parameters.Add("@PHOTONAME", entity.Photoname);
                parameters.Add("@PHOTOPATH", entity.Photopath);
                parameters.Add("@PHOTOTYPE", entity.Phototype);
                parameters.Add("@PHOTO", entity.Photo);
                parameters.Add("@MANUFACTURERNO", entity.Manufacturerno);
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        public int Update(EntityData.His.MedicalMaterialFull.ManufacturerPhotoData entity)
        {
            try
            {
                // The row is located by MANUPHOTONO and every other column is overwritten,
                // including PHOTO. The key itself cannot be changed through this method.
                const string sqlText = @"UPDATE T_MANUFACTURERPHOTO SET PHOTONAME=@PHOTONAME,PHOTOPATH=@PHOTOPATH,PHOTOTYPE=@PHOTOTYPE,PHOTO=@PHOTO,MANUFACTURERNO=@MANUFACTURERNO WHERE MANUPHOTONO=@MANUPHOTONO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PHOTONAME", entity.Photoname);
                parameters.Add("@PHOTOPATH", entity.Photopath);
                parameters.Add("@PHOTOTYPE", entity.Phototype);
                parameters.Add("@PHOTO", entity.Photo);
                parameters.Add("@MANUFACTURERNO", entity.Manufacturerno);
                parameters.Add("@MANUPHOTONO", entity.Manuphotono);
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        public int Delete(string manuphotono)
        {
            try
            {
                // Removes the row with this MANUPHOTONO. A key with no row still executes and
                // simply matches nothing.
                const string sqlText = @"DELETE FROM T_MANUFACTURERPHOTO WHERE MANUPHOTONO=@MANUPHOTONO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MANUPHOTONO", manuphotono);
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        public EntityList<EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> GetAll()
        {
            // Passing two nulls picks the (string, string) overload, because null cannot convert
            // to bool. With both slots empty, this yields the default SELECT of all rows.
            return this.GetAll(null, null);
        }
        
        public EntityList<EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is true, context becomes the ORDER BY text; otherwise it replaces the
            // whole SELECT. For example, GetAll(true, "PHOTONAME") runs the default SELECT
            // followed by ORDER BY PHOTONAME.
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        public EntityList<EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<ManufacturerPhotoData> entityList = new EntityList<ManufacturerPhotoData>();
                // A null or empty orderBy adds nothing. A supplied sqlText still gets any ORDER BY
                // appended, so it must be able to take a trailing ORDER BY clause.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT MANUPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,MANUFACTURERNO FROM T_MANUFACTURERPHOTO" + orderBy : sqlText + orderBy;
                using(IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while(reader.Read())
                    {
                        // GetData is called once per row while the reader is open; the using block
                        // closes the reader even if mapping throws.
                        ManufacturerPhotoData entity = this.GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        public EntityList<EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> Get(string whereClause)
        {
            // The nulls resolve to the (string, string, string) overload, since bool cannot take
            // null.
            return this.Get(whereClause, null, null);
        }
        
        public EntityList<EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<EntityData.His.MedicalMaterialFull.ManufacturerPhotoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<ManufacturerPhotoData> entityList = new EntityList<ManufacturerPhotoData>();
                // whereClause is pasted into the SQL as raw text, then orderBy follows it. For
                // example, Get("MANUFACTURERNO='M1'", "PHOTONAME", null) runs the default SELECT
                // plus WHERE MANUFACTURERNO='M1' ORDER BY PHOTONAME. A non-empty sqlText takes the
                // default SELECT's place.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT MANUPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,MANUFACTURERNO FROM T_MANUFACTURERPHOTO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using(IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while(reader.Read())
                    {
                        ManufacturerPhotoData entity = this.GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityData.His.MedicalMaterialFull.ManufacturerPhotoData GetByPrimaryKey(string manuphotono)
        {
            return this.GetByPrimaryKey(manuphotono, null);
        }

        public EntityData.His.MedicalMaterialFull.ManufacturerPhotoData GetByPrimaryKey(string manuphotono, string sqlText)
        {
            try
            {
                ManufacturerPhotoData entity = null;
                // The @MANUPHOTONO parameter is bound whether or not sqlText is supplied, so a
                // custom query can filter on it.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT MANUPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE,PHOTO,MANUFACTURERNO FROM T_MANUFACTURERPHOTO WHERE MANUPHOTONO=@MANUPHOTONO" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MANUPHOTONO", manuphotono);
                using(IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows come back, each overwrites entity and the last one read is
                    // returned; with no rows the method returns null.
                    while(reader.Read())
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
    }
}
