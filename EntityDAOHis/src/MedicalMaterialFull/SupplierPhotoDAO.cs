/*
 * Maps rows of T_SUPPLIERPHOTO to SupplierPhotoData objects and back. Each row is keyed by
 * SUPPLIERPHOTONO and holds a supplier number, photo bytes, a name, a path and a numeric type.
 * Insert, Update and Delete each run one parameterized statement and return what ExecuteNonQuery
 * returns. The readers build or accept SQL text, open a reader through IDataAccess and turn each
 * row into an entity with GetData, so any custom SQL must still return all six columns under their
 * names. The overloads funnel into one full version per reader, and each failure in a query or
 * update method is rethrown as a LogonException around the original.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;
    
namespace EntityDAO.His.MedicalMaterialFull
{
    /// <summary>
    /// 表:T_SUPPLIERPHOTO的数据访问对象实现。
    /// 此源代码由MGF自动生成,请不要随便修改！
    /// 如需修改，请继承该类之后再进行处理，谢谢！
    /// </summary>
    public class SupplierPhotoDAO
    {
        /// <summary>
        /// Supplied by the only constructor and used by every statement.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// SupplierPhotoData 实体列表的构造器。
        /// </summary>
        /// <param name="data">数据接口访问</param>
        public SupplierPhotoDAO(IDataAccess data)
        {
            this.data = data;            
        }
        
        
        /// <summary>
        /// 从原数据库连接中读取相应数据，并合成实体。
        /// </summary>
        /// <param name="reader">数据库连接对象</param>
        /// <returns>数据对象</returns>
        private SupplierPhotoData GetData(System.Data.IDataReader reader)
        { 
            return GetData(reader, null);
        }
        
        /// <summary>
        /// 从原数据库连接中读取相应数据，并合成实体。
        /// </summary>
        /// <param name="reader">数据库连接对象</param>
        /// <param name="action">托管方法</param>
        /// <returns>数据对象</returns>
        private SupplierPhotoData GetData(System.Data.IDataReader reader, Action<System.Data.IDataReader, SupplierPhotoData> action)
        {
            // This reads only the current row, so the caller must already have moved the reader
            // with Read. Each column is looked up by name, so the reader must expose all six. A
            // NULL column leaves the matching property at whatever a new SupplierPhotoData holds.
            SupplierPhotoData info = new SupplierPhotoData();            
            if(!(reader["SUPPLIERNO"] == System.DBNull.Value))
            {
                info.Supplierno = reader["SUPPLIERNO"].ToString();
            }
            if(!(reader["PHOTO"] == System.DBNull.Value))
            {
                // PHOTO is cast straight to byte[], so the column must come back as binary data.
                info.Photo = (byte[])reader["PHOTO"];
            }
            if(!(reader["SUPPLIERPHOTONO"] == System.DBNull.Value))
            {
                info.Supplierphotono = reader["SUPPLIERPHOTONO"].ToString();
            }
            if(!(reader["PHOTONAME"] == System.DBNull.Value))
            {
                info.Photoname = reader["PHOTONAME"].ToString();
            }
            if(!(reader["PHOTOPATH"] == System.DBNull.Value))
            {
                info.Photopath = reader["PHOTOPATH"].ToString();
            }
            if(!(reader["PHOTOTYPE"] == System.DBNull.Value))
            {
                // Convert.ToInt32 accepts numeric types such as decimal from the provider; for
                // example, 2.0 becomes 2.
                info.Phototype = Convert.ToInt32(reader["PHOTOTYPE"]);
            }
            // The callback runs after the six standard columns, so it can read further columns or
            // overwrite any property before AcceptChange is called last.
            if(action != null)
            {
                action(reader, info);
            }
            info.AcceptChange();
            return info;
        }

        /// <summary>
        /// 插入实体对象。
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>成功失败状态</returns>
        public int Insert(SupplierPhotoData entity)
        {
            try
            {
                // All six columns, including the key SUPPLIERPHOTONO, come from the entity;
                // nothing here generates the key.
                string strSql = "INSERT INTO T_SUPPLIERPHOTO (SUPPLIERNO,PHOTO,SUPPLIERPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE) VALUES (@SUPPLIERNO,@PHOTO,@SUPPLIERPHOTONO,@PHOTONAME,@PHOTOPATH,@PHOTOTYPE)";
                QueryParameterCollection coll = new QueryParameterCollection();
                coll.Add("@SUPPLIERNO", entity.Supplierno);
                coll.Add("@PHOTO", entity.Photo);
                coll.Add("@SUPPLIERPHOTONO", entity.Supplierphotono);
                coll.Add("@PHOTONAME", entity.Photoname);
                coll.Add("@PHOTOPATH", entity.Photopath);
                coll.Add("@PHOTOTYPE", entity.Phototype);
                return this.data.ExecuteNonQuery(strSql, coll);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新实体对象。
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>成功失败状态</returns>
        public int Update(SupplierPhotoData entity)
        {
            try
            {
                // SUPPLIERPHOTONO appears only in the WHERE clause, so Update cannot change the
                // key. Every other column, PHOTO included, is overwritten with the entity's
                // values. A key that matches no row is not treated as an error here.
                string strSql = "UPDATE T_SUPPLIERPHOTO SET SUPPLIERNO=@SUPPLIERNO,PHOTO=@PHOTO,PHOTONAME=@PHOTONAME,PHOTOPATH=@PHOTOPATH,PHOTOTYPE=@PHOTOTYPE WHERE SUPPLIERPHOTONO=@SUPPLIERPHOTONO";
                QueryParameterCollection coll = new QueryParameterCollection();
                coll.Add("@SUPPLIERNO", entity.Supplierno);
                coll.Add("@PHOTO", entity.Photo);
                coll.Add("@PHOTONAME", entity.Photoname);
                coll.Add("@PHOTOPATH", entity.Photopath);
                coll.Add("@PHOTOTYPE", entity.Phototype);
                coll.Add("@SUPPLIERPHOTONO", entity.Supplierphotono);
                return this.data.ExecuteNonQuery(strSql, coll);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体对象。
        /// </summary>
        /// <param name="supplierphotono">SUPPLIERPHOTONO</param>
        /// <returns>成功失败状态</returns>
        public int Delete(string supplierphotono)
        {
            try
            {
                // A key that matches nothing raises no error here, and the result is simply what
                // ExecuteNonQuery returns.
                string strSql = "DELETE FROM T_SUPPLIERPHOTO WHERE SUPPLIERPHOTONO=@SUPPLIERPHOTONO";
                QueryParameterCollection coll = new QueryParameterCollection();
                coll.Add("@SUPPLIERPHOTONO", supplierphotono);
                return this.data.ExecuteNonQuery(strSql, coll);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询所有实体对象（不具备建议排序功能）。
        /// </summary>
        /// <returns>实体对象列表</returns>
        public EntityList<SupplierPhotoData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// 查询所有实体对象（带一个SQL文本的游离条件）。
        /// </summary>
        /// <param name="isOrderBy">游离条件是否作为排序。如果作为排序，则作为ORDER BY子句；否则作为可执行的SQL文</param>
        /// <param name="context">游离条件或排序语句</param>
        /// <returns>实体对象列表</returns>
        public EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is true, context becomes the ORDER BY text; otherwise it becomes the
            // whole SQL text. The other argument is passed as null.
            if(isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        
        /// <summary>
        /// 查询所有实体对象（带一个SQL文本的排序条件）。
        /// </summary>
        /// <param name="orderBy">排序条件，如果为空字符或空值，则无排序。</param>
        /// <param name="sqlText">可执行的SQL文字符串，如果此参数值为空字符或空值的时候，表示用默认的SQL文</param>
        /// <returns>实体对象列表</returns> 
        public EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<SupplierPhotoData> entityList = new EntityList<SupplierPhotoData>();
                // Null and empty are treated alike. For example, orderBy 'PHOTONAME' with a null
                // sqlText runs the default SELECT followed by ' ORDER BY PHOTONAME'. A custom
                // sqlText gets the same suffix, so it must not end in its own ORDER BY, and both
                // strings enter the statement verbatim.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SUPPLIERNO,PHOTO,SUPPLIERPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE FROM T_SUPPLIERPHOTO" + orderBy : sqlText + orderBy;
                using (IDataReader iReader = this.data.ExecuteReader(sqlText))
                {
                    // Each row becomes a new entity. An empty result gives an empty list, never
                    // null.
                    while (iReader.Read())
                    {
                        SupplierPhotoData info = GetData(iReader);
                        entityList.Add(info);
                    }
                }
                return entityList;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件查询实体对象（不具备建议排序的功能）。
        /// </summary>
        /// <param name="whereClause">WHERE条件语句</param>
        /// <returns>实体对象列表</returns>
        public EntityList<SupplierPhotoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 按条件查询实体对象（带一个SQL文本的游离条件）。
        /// </summary>
        /// <param name="isOrderBy">游离条件是否作为排序。如果作为排序，则作为ORDER BY子句；否则作为可执行的SQL文</param>
        /// <param name="context">游离条件或排序语句</param>
        /// <returns>实体对象列表</returns>
        public EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // When isOrderBy is true, context becomes the ORDER BY text; otherwise it becomes the
            // SQL text. whereClause is passed on unchanged either way.
            if(isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 按条件查询实体对象（带一个SQL文本的排序条件）。
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <param name="orderBy">排序条件，如果为空字符或空值，则无排序。</param>
        /// <param name="sqlText">可执行的SQL文字符串，如果此参数值为空字符或空值的时候，表示用默认的SQL文</param>
        /// <returns>实体对象列表</returns>
        public EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<SupplierPhotoData> entityList = new EntityList<SupplierPhotoData>();
                // The parts are joined as sqlText, then ' WHERE ' plus whereClause, then ' ORDER
                // BY ' plus orderBy. For example, SUPPLIERNO='S1' with PHOTONAME gives '... FROM
                // T_SUPPLIERPHOTO WHERE SUPPLIERNO='S1' ORDER BY PHOTONAME'. A custom sqlText must
                // therefore have no WHERE of its own, and whereClause must not start with the
                // keyword.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SUPPLIERNO,PHOTO,SUPPLIERPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE FROM T_SUPPLIERPHOTO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                // No parameters are bound, so any values in whereClause must already be written as
                // SQL literals.
                using (IDataReader iReader = this.data.ExecuteReader(sqlText))
                {
                    while (iReader.Read())
                    {
                        SupplierPhotoData info = GetData(iReader);
                        entityList.Add(info);
                    }
                }
                return entityList;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询实体对象.
        /// </summary>
        /// <param name="supplierphotono">SUPPLIERPHOTONO</param>
        /// <returns>实体对象</returns>
        public SupplierPhotoData GetByPrimaryKey(string supplierphotono)
        {
            return GetByPrimaryKey(supplierphotono, null);
        }

        /// <summary>
        /// 根据主键查询实体对象（支持自定义SQL语句）.
        /// </summary>
        /// <param name="supplierphotono">SUPPLIERPHOTONO</param>
        /// <param name="sqlText">可执行的SQL文字符串，如果此参数值为空字符或空值的时候，表示用默认的SQL文</param>
        /// <returns>实体对象</returns>
        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText)
        {
            try
            {
                SupplierPhotoData info = null;
                // The parameter @SUPPLIERPHOTONO is always bound, so a custom sqlText is expected
                // to use that name. Its result must still contain all six columns for GetData.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SUPPLIERNO,PHOTO,SUPPLIERPHOTONO,PHOTONAME,PHOTOPATH,PHOTOTYPE FROM T_SUPPLIERPHOTO WHERE SUPPLIERPHOTONO=@SUPPLIERPHOTONO" : sqlText;
                QueryParameterCollection coll  = new QueryParameterCollection();
                coll.Add("@SUPPLIERPHOTONO", supplierphotono);
                using (IDataReader iReader = this.data.ExecuteReader(sqlText, coll))
                {
                    // If several rows come back, each overwrites info and the last one is
                    // returned. With no row, the result stays null.
                    while (iReader.Read())
                    {
                        info = GetData(iReader);
                    }
                }
                return info;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
