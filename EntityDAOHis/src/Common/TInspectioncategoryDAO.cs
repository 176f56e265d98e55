/*
 * Moves T_INSPECTIONCATEGORY rows between the database and TInspectioncategoryData entities
 * through the IDataAccess passed to the constructor. Insert, Update and Delete bind entity
 * properties to @-prefixed parameters and return the affected-row count. The GetAll, Get and
 * GetByPrimaryKey overloads build a SELECT, either the default seven-column text or caller text
 * with optional WHERE and ORDER BY, and turn each reader row into an entity through GetData.
 * GetAllByExam and FindAll instead fill a plain DataSet. The worker methods rethrow failures as
 * LogonException with the original exception as inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using SystemFramework.NewCommon;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// Table T_INSPECTIONCATEGORY Data Access Object
    /// </summary>
    public class TInspectioncategoryDAO
    {
        /// <summary>
        /// This is the only path to the database for this class; it is set once in the constructor.
        /// </summary>
        private IDataAccess data;

        public TInspectioncategoryDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// This overload is used by all the list and key lookups here, so they fill only the seven
        /// standard columns.
        /// </summary>
        private TInspectioncategoryData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        
        /// <summary>
        /// Copies the seven columns by name as strings, skipping DBNull so that a NULL leaves the
        /// property at its default. The reader must expose all seven names, or the indexer throws.
        /// The optional callback runs after the standard fields, so it can copy extra columns of a
        /// custom query into the same entity. AcceptChange is called after the callback, so it also
        /// covers the values the callback sets.
        /// </summary>
        private TInspectioncategoryData GetData(IDataReader reader, Action<IDataReader, TInspectioncategoryData> action)
        {
            TInspectioncategoryData o = new TInspectioncategoryData();
					if ( reader["CODENO"] != DBNull.Value )
						o.Codeno =  reader["CODENO"].ToString();
					if ( reader["CUSTOMERNO"] != DBNull.Value )
						o.Customerno =  reader["CUSTOMERNO"].ToString();
					if ( reader["INSPECTIONCATE"] != DBNull.Value )
						o.Inspectioncate =  reader["INSPECTIONCATE"].ToString();
					if ( reader["INSPECTIONID"] != DBNull.Value )
						o.Inspectionid =  reader["INSPECTIONID"].ToString();
					if ( reader["REMARK"] != DBNull.Value )
						o.Remark =  reader["REMARK"].ToString();
					if ( reader["SPELLNO"] != DBNull.Value )
						o.Spellno =  reader["SPELLNO"].ToString();
					if ( reader["STROKENO"] != DBNull.Value )
						o.Strokeno =  reader["STROKENO"].ToString();
            if (action != null) action(reader, o);
            o.AcceptChange();
            return o;
        }
        
        /// <summary>
        /// Inserts a record to T_INSPECTIONCATEGORY
        /// </summary>        
        public int Insert(TInspectioncategoryData entity)
        {
            try
            {
                // All seven columns come from the entity, including INSPECTIONID, which this
                // statement does not generate.
                const string sqlText = @"INSERT INTO T_INSPECTIONCATEGORY (CODENO,CUSTOMERNO,INSPECTIONCATE,INSPECTIONID,REMARK,SPELLNO,STROKENO) VALUES (@CODENO,@CUSTOMERNO,@INSPECTIONCATE,@INSPECTIONID,@REMARK,@SPELLNO,@STROKENO)";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
        
			            paramCollection.Add("@CODENO", entity.Codeno);
			            paramCollection.Add("@CUSTOMERNO", entity.Customerno);
			            paramCollection.Add("@INSPECTIONCATE", entity.Inspectioncate);
			            paramCollection.Add("@INSPECTIONID", entity.Inspectionid);
			            paramCollection.Add("@REMARK", entity.Remark);
			            paramCollection.Add("@SPELLNO", entity.Spellno);
			            paramCollection.Add("@STROKENO", entity.Strokeno);
		
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Updates a record in T_INSPECTIONCATEGORY
        /// </summary>
        public int Update(TInspectioncategoryData entity)
        {
            try
            {
                // Every column except INSPECTIONID is overwritten from the entity. INSPECTIONID
                // only selects the row, so a changed key cannot be saved this way, and a return of
                // 0 means no row had that ID.
                const string sqlText = @"UPDATE T_INSPECTIONCATEGORY SET CODENO=@CODENO,CUSTOMERNO=@CUSTOMERNO,INSPECTIONCATE=@INSPECTIONCATE,REMARK=@REMARK,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE INSPECTIONID=@INSPECTIONID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
        
			            paramCollection.Add("@CODENO", entity.Codeno);
			            paramCollection.Add("@CUSTOMERNO", entity.Customerno);
			            paramCollection.Add("@INSPECTIONCATE", entity.Inspectioncate);
			            paramCollection.Add("@REMARK", entity.Remark);
			            paramCollection.Add("@SPELLNO", entity.Spellno);
			            paramCollection.Add("@STROKENO", entity.Strokeno);
			            paramCollection.Add("@INSPECTIONID", entity.Inspectionid);
		
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Delete a record in T_INSPECTIONCATEGORY
        /// </summary>
        public int Delete(string inspectionid)
        {
            try
            {
                // The return value is the number of rows removed, which is 0 when the ID does not
                // exist.
                const string sqlText = @"DELETE FROM T_INSPECTIONCATEGORY WHERE INSPECTIONID=@INSPECTIONID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
        
			            paramCollection.Add("@INSPECTIONID", inspectionid);
		
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TInspectioncategoryData> GetAll()
        {
            return GetAll(null, null);
        }
        
        /// <summary>
        /// The flag decides what context means. True treats it as an ORDER BY expression for the
        /// default query; false treats it as complete replacement SQL with no ordering.
        /// </summary>
        public EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        
        public EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TInspectioncategoryData> list = new EntityList<TInspectioncategoryData>();
                
                // For example, orderBy "CODENO" becomes " ORDER BY CODENO" and is appended to
                // either the default SELECT or the caller's sqlText. Caller SQL must return every
                // column that GetData reads.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
        
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CUSTOMERNO,INSPECTIONCATE,INSPECTIONID,REMARK,SPELLNO,STROKENO FROM T_INSPECTIONCATEGORY" + orderBy : sqlText + orderBy;
                
                using (IDataReader dataReader = data.ExecuteReader(sqlText))
				{
				    while (dataReader.Read())
				    {
				        TInspectioncategoryData entity = GetData(dataReader);
				        list.Add(entity);
				    }
				}
				
				return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public EntityList<TInspectioncategoryData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Follows the same flag rule as GetAll(bool, string), while whereClause is applied in both
        /// cases.
        /// </summary>
        public EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        public EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TInspectioncategoryData> list = new EntityList<TInspectioncategoryData>();
                        
                // For example, whereClause "SPELLNO LIKE 'A%'" with orderBy "CODENO" on the
                // default query gives "SELECT ... FROM T_INSPECTIONCATEGORY WHERE SPELLNO LIKE
                // 'A%' ORDER BY CODENO". With caller sqlText the WHERE is appended after that
                // text, so the text must not already contain one.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
        
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
        
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CUSTOMERNO,INSPECTIONCATE,INSPECTIONID,REMARK,SPELLNO,STROKENO FROM T_INSPECTIONCATEGORY" + whereClause + orderBy : sqlText + whereClause + orderBy;
                
                using (IDataReader dataReader = data.ExecuteReader(sqlText))
				{
				    while (dataReader.Read())
				    {				        
				        TInspectioncategoryData entity = GetData(dataReader);
				        list.Add(entity);
				    }
				}

				return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public TInspectioncategoryData GetByPrimaryKey(string inspectionid)
        {
            return GetByPrimaryKey(inspectionid, null);
        }

        public TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText)
        {
            try
            {
                TInspectioncategoryData entity = null;
                      
                // Custom sqlText must refer to @INSPECTIONID, since that is the only parameter
                // bound.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CUSTOMERNO,INSPECTIONCATE,INSPECTIONID,REMARK,SPELLNO,STROKENO FROM T_INSPECTIONCATEGORY WHERE INSPECTIONID=@INSPECTIONID" : sqlText;
                
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                
			            paramCollection.Add("@INSPECTIONID", inspectionid);
                
                using (IDataReader dataReader = data.ExecuteReader(sqlText, paramCollection))
                {
                    // entity stays null when no row matches. If several rows come back, each
                    // overwrites the previous one, so the last row read is returned.
                    while (dataReader.Read())
                    {
				        entity = GetData(dataReader);						
				    }
                }

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet GetAllByExam()
        {
            try
            {
                // Renames INSPECTIONID to ID, INSPECTIONCATE to INSPECTCATEGORY and CUSTOMERNO to
                // CUSTOMNO in the result, which fills a plain DataSet table named
                // T_INSPECTIONCATEGORY.
                string strSql = @"SELECT TT.INSPECTIONID AS ID,TT.INSPECTIONCATE AS INSPECTCATEGORY,TT.CODENO,TT.SPELLNO,TT.STROKENO,TT.REMARK,TT.CUSTOMERNO AS CUSTOMNO FROM T_INSPECTIONCATEGORY TT";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "T_INSPECTIONCATEGORY");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查出所有项目信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "";
                DataSet result = new DataSet();
                // Returns the same seven columns under their own table names, with no aliases and
                // no ordering.
                strSql = "SELECT T_INSPECTIONCATEGORY.INSPECTIONID,T_INSPECTIONCATEGORY.INSPECTIONCATE,T_INSPECTIONCATEGORY.CODENO,T_INSPECTIONCATEGORY.SPELLNO,T_INSPECTIONCATEGORY.CUSTOMERNO,T_INSPECTIONCATEGORY.STROKENO,T_INSPECTIONCATEGORY.REMARK "
                        + "from T_INSPECTIONCATEGORY";

                data.ExecuteDataset(strSql, result, "T_INSPECTIONCATEGORY");
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


    }
}
