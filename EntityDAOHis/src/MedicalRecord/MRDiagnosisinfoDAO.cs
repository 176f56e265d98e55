/*
 * Maps rows of the MR_DIAGNOSISINFO table, each keyed by BASEINFOID together with ID, to
 * MRDiagnosisinfoData entities and back. Every method runs its SQL through the one IDataAccess
 * given to the constructor, so the connection and any transaction around a call belong to the
 * caller. Insert, Update and the Delete overloads bind values as named parameters and return the
 * affected row count. The read methods build or accept a SELECT text, walk the reader and turn
 * each row into an entity through GetData. Any exception is rethrown as LogonException with the
 * original as its inner exception.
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
	public class MRDiagnosisinfoDAO
	{
		/// <summary>
		/// Used by every command and query and set only in the constructor; a null here shows up as
		/// a LogonException at the first call, since each use sits inside a try block.
		/// </summary>
		private IDataAccess data;
        /// <summary>
        /// 用户自动生成头信息以后手工输入诊断用
        /// </summary>
		/// <param name="baseinfoid">首页编号</param>
        /// <returns>影响的行数</returns>
        public int Delete(string baseinfoid)
        {
            // Removes every diagnosis row under the given BASEINFOID, whatever its ID, and returns
            // how many went, so 0 means none existed.
            try
            {
                //语句
                string strSql = "DELETE FROM MR_DIAGNOSISINFO WHERE BASEINFOID=@BASEINFOID";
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


		
		public MRDiagnosisinfoDAO(IDataAccess data)
		{
			this.data = data;
		}
		
		private MRDiagnosisinfoData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
		
		/// <summary>
		/// Copies each of the six columns that is not DBNull onto a new entity, so a NULL column
		/// leaves that property at its default. The reader must already sit on a row and expose all
		/// six column names, which also holds for any custom SELECT text passed to GetAll, Get or
		/// GetByPrimaryKey.
		/// </summary>
		private MRDiagnosisinfoData GetData(IDataReader reader, Action<IDataReader, MRDiagnosisinfoData> action)
		{
			MRDiagnosisinfoData entity = new MRDiagnosisinfoData();
			
			if ( reader["BASEINFOID"] != DBNull.Value )
			{
				entity.Baseinfoid = reader["BASEINFOID"].ToString();
			}
			if ( reader["ID"] != DBNull.Value )
			{
				// Convert.ToInt32 accepts whichever numeric type the provider returns for ID; a
				// value outside the int range throws OverflowException, which the calling method
				// wraps as LogonException.
				entity.Id = Convert.ToInt32(reader["ID"]);
			}
			if ( reader["DIAGNOSISTYPE"] != DBNull.Value )
			{
				entity.Diagnosistype = reader["DIAGNOSISTYPE"].ToString();
			}
			if ( reader["ICDCODE"] != DBNull.Value )
			{
				entity.Icdcode = reader["ICDCODE"].ToString();
			}
			if ( reader["MAINDIAGNOSIS"] != DBNull.Value )
			{
				entity.Maindiagnosis = reader["MAINDIAGNOSIS"].ToString();
			}
			if ( reader["ADMISSIONCONDITION"] != DBNull.Value )
			{
				entity.Admissioncondition = reader["ADMISSIONCONDITION"].ToString();
			}
			if ( action != null )
            {
                action(reader, entity);
            }

			// Called last, after the optional hook, so it also covers whatever the hook assigned.
			entity.AcceptChange();
			return entity;
		}
		
		/// <summary>
		/// Writes all six properties, the key pair included, as one new row; any database error
		/// comes back as LogonException.
		/// </summary>
		public int Insert(MRDiagnosisinfoData entity)
        {
            try
            {
                //语句
				string strSql = "INSERT INTO MR_DIAGNOSISINFO (BASEINFOID,ID,DIAGNOSISTYPE,ICDCODE,MAINDIAGNOSIS,ADMISSIONCONDITION) VALUES (@BASEINFOID,@ID,@DIAGNOSISTYPE,@ICDCODE,@MAINDIAGNOSIS,@ADMISSIONCONDITION)";
                //参数集合
                QueryParameterCollection parameters = new QueryParameterCollection();

					parameters.Add("@BASEINFOID", entity.Baseinfoid);
					parameters.Add("@ID", entity.Id);
					parameters.Add("@DIAGNOSISTYPE", entity.Diagnosistype);
					parameters.Add("@ICDCODE", entity.Icdcode);
					parameters.Add("@MAINDIAGNOSIS", entity.Maindiagnosis);
					parameters.Add("@ADMISSIONCONDITION", entity.Admissioncondition);

                //执行
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		
		/// <summary>
		/// Rewrites only the four non-key columns of the row matched by BASEINFOID and ID, so the
		/// key itself cannot be changed here; it returns 0 rather than throwing when no row
		/// matches.
		/// </summary>
		public int Update(MRDiagnosisinfoData entity)
        {
            try
            {
                //语句
				string strSql = "UPDATE MR_DIAGNOSISINFO SET DIAGNOSISTYPE=@DIAGNOSISTYPE,ICDCODE=@ICDCODE,MAINDIAGNOSIS=@MAINDIAGNOSIS,ADMISSIONCONDITION=@ADMISSIONCONDITION WHERE BASEINFOID=@BASEINFOID AND ID=@ID";
                //参数集合
                QueryParameterCollection parameters = new QueryParameterCollection();

					parameters.Add("@DIAGNOSISTYPE", entity.Diagnosistype);
					parameters.Add("@ICDCODE", entity.Icdcode);
					parameters.Add("@MAINDIAGNOSIS", entity.Maindiagnosis);
					parameters.Add("@ADMISSIONCONDITION", entity.Admissioncondition);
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
		
		/// <summary>
		/// Removes a single diagnosis matched on both key parts and returns 0 if it is absent.
		/// </summary>
		public int Delete(string baseinfoid,int id)
        {
            try
            {
                //语句
				string strSql = "DELETE FROM MR_DIAGNOSISINFO WHERE BASEINFOID=@BASEINFOID AND ID=@ID";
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



		public EntityList<MRDiagnosisinfoData> GetAll()
        {
            return GetAll(null,null);
        }

        /// <summary>
        /// context means different things depending on isOrderBy: when true it is an ORDER BY
        /// expression for the built-in SELECT, otherwise a whole SELECT text used as it is. For
        /// example, GetAll(true, "ID") runs the built-in SELECT followed by " ORDER BY ID".
        /// </summary>
        public EntityList<MRDiagnosisinfoData> GetAll(bool isOrderBy, string context)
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

        public EntityList<MRDiagnosisinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MRDiagnosisinfoData> entitys = new EntityList<MRDiagnosisinfoData>();

                // A null or empty orderBy adds nothing; otherwise the keyword is prefixed, so
                // callers pass just the expression, such as "ID DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // A caller's own SQL replaces the built-in SELECT but still gets the ORDER BY
                // suffix appended.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASEINFOID,ID,DIAGNOSISTYPE,ICDCODE,MAINDIAGNOSIS,ADMISSIONCONDITION FROM MR_DIAGNOSISINFO" + orderBy : sqlText + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MRDiagnosisinfoData entity = this.GetData(reader);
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
		
		public EntityList<MRDiagnosisinfoData> Get(string whereClause)
        {
            return Get(whereClause,null,null);
        }

        /// <summary>
        /// context is switched the same way as in the matching GetAll overload, while whereClause
        /// is always used as the filter.
        /// </summary>
        public EntityList<MRDiagnosisinfoData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<MRDiagnosisinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MRDiagnosisinfoData> entitys = new EntityList<MRDiagnosisinfoData>();

                // Callers pass only the condition; "ID=2" becomes " WHERE ID=2" after the table
                // name, and a null or empty condition adds no WHERE at all.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // A custom sqlText still gets the WHERE and ORDER BY suffixes appended, so a text
                // that already holds its own WHERE would end up with two.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASEINFOID,ID,DIAGNOSISTYPE,ICDCODE,MAINDIAGNOSIS,ADMISSIONCONDITION FROM MR_DIAGNOSISINFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MRDiagnosisinfoData entity = this.GetData(reader);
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


        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid,int id)
        {
            return GetByPrimaryKey(baseinfoid,id, null);
        }

        public MRDiagnosisinfoData GetByPrimaryKey(string baseinfoid,int id, string sqlText)
        {
            try
            {
                MRDiagnosisinfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASEINFOID,ID,DIAGNOSISTYPE,ICDCODE,MAINDIAGNOSIS,ADMISSIONCONDITION FROM MR_DIAGNOSISINFO WHERE BASEINFOID=@BASEINFOID AND ID=@ID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@BASEINFOID", baseinfoid);
                parameters.Add("@ID", id);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // The loop keeps the last row read, so with several matching rows only the
                    // final one is returned; with none, entity stays null.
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
