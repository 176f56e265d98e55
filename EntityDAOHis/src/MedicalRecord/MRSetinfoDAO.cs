/*
 * Maps rows of the MR_SETINFO table, each keyed by BASEINFOID together with ID and carrying
 * SETNAME, GROUPNAME and SETVALUE, to MRSetinfoData entities and back. All commands and queries go
 * through the IDataAccess handed to the constructor, so the caller owns the connection and any
 * transaction. Writes bind entity values as named parameters and return affected row counts. Reads
 * assemble or accept a SELECT text and map each row through GetData. Failures of any kind reach
 * callers as LogonException wrapping the original exception.
 */
using System;
using System.Data.OracleClient;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MedicalRecord;

namespace EntityDAO.His.MedicalRecord
{
	public class MRSetinfoDAO
	{
		/// <summary>
		/// Shared by every method and assigned only once, in the constructor.
		/// </summary>
		private IDataAccess data;
        /// <summary>
        /// 删除
        /// </summary>
		/// <param name="baseinfoid">首页编号</param>
        /// <returns>影响的行数</returns>
        public int Delete(string baseinfoid)
        {
            // Deletes all set rows under one BASEINFOID whatever their ID; the return value is the
            // number removed, 0 when there were none.
            try
            {
                //语句
				string strSql = "DELETE FROM MR_SETINFO WHERE BASEINFOID=@BASEINFOID ";
                //参数集合
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@BASEINFOID", baseinfoid);

                //执行
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


		
		public MRSetinfoDAO(IDataAccess data)
		{
			this.data = data;
		}
		
		private MRSetinfoData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
		
		/// <summary>
		/// Starts from a fresh entity and copies only the columns that are not DBNull, so NULL
		/// columns leave defaults in place. Every one of the five columns must be present in the
		/// reader's result, including when a caller supplies its own SELECT text.
		/// </summary>
		private MRSetinfoData GetData(IDataReader reader, Action<IDataReader, MRSetinfoData> action)
		{
			MRSetinfoData entity = new MRSetinfoData();
			
			if ( reader["BASEINFOID"] != DBNull.Value )
			{
				entity.Baseinfoid = reader["BASEINFOID"].ToString();
			}
			if ( reader["ID"] != DBNull.Value )
			{
				// Convert.ToInt32 handles whatever numeric type the reader returns for ID; an
				// out-of-range value throws OverflowException inside the caller's try block.
				entity.Id = Convert.ToInt32(reader["ID"]);
			}
			if ( reader["SETNAME"] != DBNull.Value )
			{
				entity.Setname = reader["SETNAME"].ToString();
			}
			if ( reader["GROUPNAME"] != DBNull.Value )
			{
				entity.Groupname = reader["GROUPNAME"].ToString();
			}
			if ( reader["SETVALUE"] != DBNull.Value )
			{
				entity.Setvalue = reader["SETVALUE"].ToString();
			}
			// The hook runs after the standard columns are filled, so it may read further columns
			// or overwrite the values just set.
			if ( action != null )
            {
                action(reader, entity);
            }

			entity.AcceptChange();
			return entity;
		}
		
		/// <summary>
		/// Stores all five properties, key pair included, as a single new row.
		/// </summary>
		public int Insert(MRSetinfoData entity)
        {
            try
            {
                //语句
				string strSql = "INSERT INTO MR_SETINFO (BASEINFOID,ID,SETNAME,GROUPNAME,SETVALUE) VALUES (@BASEINFOID,@ID,@SETNAME,@GROUPNAME,@SETVALUE)";
                //参数集合
                QueryParameterCollection parameters = new QueryParameterCollection();

					parameters.Add("@BASEINFOID", entity.Baseinfoid);
					parameters.Add("@ID", entity.Id);
					parameters.Add("@SETNAME", entity.Setname);
					parameters.Add("@GROUPNAME", entity.Groupname);
					parameters.Add("@SETVALUE", entity.Setvalue);

                //执行
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		
		/// <summary>
		/// Changes SETNAME, GROUPNAME and SETVALUE only, on the row matching both key parts; a
		/// missing row gives 0, not an exception.
		/// </summary>
		public int Update(MRSetinfoData entity)
        {
            try
            {
                //语句
				string strSql = "UPDATE MR_SETINFO SET SETNAME=@SETNAME,GROUPNAME=@GROUPNAME,SETVALUE=@SETVALUE WHERE BASEINFOID=@BASEINFOID AND ID=@ID";
                //参数集合
                QueryParameterCollection parameters = new QueryParameterCollection();

					parameters.Add("@SETNAME", entity.Setname);
					parameters.Add("@GROUPNAME", entity.Groupname);
					parameters.Add("@SETVALUE", entity.Setvalue);
					parameters.Add("@BASEINFOID", entity.Baseinfoid);
					parameters.Add("@ID", entity.Id);

                //执行
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		
		public int Delete(string baseinfoid,int id)
        {
            try
            {
                //语句
				string strSql = "DELETE FROM MR_SETINFO WHERE BASEINFOID=@BASEINFOID AND ID=@ID";
                //参数集合
                QueryParameterCollection parameters = new QueryParameterCollection();

				parameters.Add("@BASEINFOID", baseinfoid);
				parameters.Add("@ID", id);

                //执行
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}



		public EntityList<MRSetinfoData> GetAll()
        {
            return GetAll(null,null);
        }

        /// <summary>
        /// When isOrderBy is true, context is appended as the ORDER BY expression; when false, it
        /// replaces the whole SELECT. For example, GetAll(false, "SELECT
        /// BASEINFOID,ID,SETNAME,GROUPNAME,SETVALUE FROM MR_SETINFO WHERE ID&gt;0") runs that text
        /// unchanged.
        /// </summary>
        public EntityList<MRSetinfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context,null);
            }
            else
            {
                return GetAll(null,context);
            }
        }

        public EntityList<MRSetinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MRSetinfoData> entitys = new EntityList<MRSetinfoData>();

                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // ORDER BY is appended to custom text as well as to the built-in SELECT.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASEINFOID,ID,SETNAME,GROUPNAME,SETVALUE FROM MR_SETINFO" + orderBy : sqlText + orderBy;

                // Closing the reader is tied to the using block, so it happens even when mapping a
                // row throws.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MRSetinfoData entity = this.GetData(reader);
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
		
		public EntityList<MRSetinfoData> Get(string whereClause)
        {
            return Get(whereClause,null,null);
        }

        /// <summary>
        /// Works like the GetAll switch, with whereClause applied in both branches.
        /// </summary>
        public EntityList<MRSetinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause,context,null);
            }
            else
            {
                return Get(whereClause,null,context);
            }
        }

        public EntityList<MRSetinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MRSetinfoData> entitys = new EntityList<MRSetinfoData>();

                // Only the bare condition is expected; the " WHERE " keyword is added here and
                // left out entirely for a null or empty condition.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // The order of the appended pieces is always text, then WHERE, then ORDER BY, so
                // custom text must end before any filter or sorting of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASEINFOID,ID,SETNAME,GROUPNAME,SETVALUE FROM MR_SETINFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MRSetinfoData entity = this.GetData(reader);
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


        public MRSetinfoData GetByPrimaryKey(string baseinfoid,int id)
        {
            return GetByPrimaryKey(baseinfoid,id, null);
        }

        public MRSetinfoData GetByPrimaryKey(string baseinfoid,int id, string sqlText)
        {
            try
            {
                MRSetinfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASEINFOID,ID,SETNAME,GROUPNAME,SETVALUE FROM MR_SETINFO WHERE BASEINFOID=@BASEINFOID AND ID=@ID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@BASEINFOID", baseinfoid);
                parameters.Add("@ID", id);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read overwrites entity, so duplicates leave the last one and an
                    // empty result returns null.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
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
