/*
 * Maps rows of the E_MESSAGE table to EMessageData entities and back, through an injected Sylatro
 * data-access object. Insert, Update and Delete bind entity fields or the MESSAGEID key as named
 * parameters and run a non-query. GetAll, Get and GetByPrimaryKey build a SELECT, read every
 * returned row and hand each one to GetData to fill an entity. The simpler overloads pass their
 * arguments on to the fullest overload of the same name, which assembles the SQL. Each public
 * database method catches any exception and rethrows it as a LogonException that keeps the
 * original as its inner exception.
 */
namespace EntityDAO.His.EMRPAD
{
	
	public class EMessageDAO
	{
		/// <summary>
		/// Shared by every method. The constructor sets it once and nothing replaces it.
		/// </summary>
		private Sylatro.Data.IDataAccess data;
		public EMessageDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}
		
		/// <summary>
		/// Maps the current row with no extra callback. Every query method here calls this
		/// overload.
		/// </summary>
		private EntityData.His.EMRPAD.EMessageData GetData(System.Data.IDataReader reader)
		{
			return this.GetData(reader, null);
		}
		
		/// <summary>
		/// Reads the reader's current row by column name, so any SELECT used with it must return
		/// all eight columns or the indexer lookup fails. A column holding DBNull is skipped, and
		/// its property keeps the value the new entity starts with.
		/// </summary>
		private EntityData.His.EMRPAD.EMessageData GetData(System.Data.IDataReader reader, System.Action<System.Data.IDataReader, EntityData.His.EMRPAD.EMessageData> action)
		{
			EntityData.His.EMRPAD.EMessageData entity = new EntityData.His.EMRPAD.EMessageData();

			if (reader["CONTENT"] != System.DBNull.Value)
			{
				entity.Content = reader["CONTENT"].ToString();
			}

			if (reader["FROMER"] != System.DBNull.Value)
			{
				entity.Fromer = reader["FROMER"].ToString();
			}

			if (reader["ISREADED"] != System.DBNull.Value)
			{
				entity.Isreaded = reader["ISREADED"].ToString();
			}

			if (reader["MESSAGEID"] != System.DBNull.Value)
			{
				entity.Messageid = reader["MESSAGEID"].ToString();
			}

			if (reader["RECEIVER"] != System.DBNull.Value)
			{
				entity.Receiver = reader["RECEIVER"].ToString();
			}

			if (reader["RECONTENT"] != System.DBNull.Value)
			{
				entity.Recontent = reader["RECONTENT"].ToString();
			}

			// Only the two date columns go through Convert.ToDateTime. Every other column is taken
			// as its ToString text, so ISREADED arrives as text whatever its column type.
			if (reader["RESENDTIME"] != System.DBNull.Value)
			{
				entity.Resendtime = System.Convert.ToDateTime(reader["RESENDTIME"]);
			}

			if (reader["SENDTIME"] != System.DBNull.Value)
			{
				entity.Sendtime = System.Convert.ToDateTime(reader["SENDTIME"]);
			}

			// The optional callback gets the same row and the filled entity, so it can map extra
			// columns that a custom SELECT returns. It runs before AcceptChange, so its edits are
			// made before that call.
			if (action != null)
			{
				action(reader, entity);
			}
		
			((SystemFramework.NewCommon.EntityBase)entity).AcceptChange();
			return entity;

		}
		
		/// <summary>
		/// Parameter names match the VALUES list one for one. Returns the count reported by
		/// ExecuteNonQuery.
		/// </summary>
		public int Insert(EntityData.His.EMRPAD.EMessageData entity)
		{
			try
			{
				string sqlText = "INSERT INTO E_MESSAGE (CONTENT,FROMER,ISREADED,MESSAGEID,RECEIVER,RECONTENT,RESENDTIME,SENDTIME"; 
				sqlText += ") VALUES (@CONTENT,@FROMER,@ISREADED,@MESSAGEID,@RECEIVER,@RECONTENT,@RESENDTIME,@SENDTIME)";

				Sylatro.Data.QueryParameterCollection qps = new Sylatro.Data.QueryParameterCollection();
					qps.Add("@CONTENT", entity.Content);
					qps.Add("@FROMER", entity.Fromer);
					qps.Add("@ISREADED", entity.Isreaded);
					qps.Add("@MESSAGEID", entity.Messageid);
					qps.Add("@RECEIVER", entity.Receiver);
					qps.Add("@RECONTENT", entity.Recontent);
					qps.Add("@RESENDTIME", entity.Resendtime);
					qps.Add("@SENDTIME", entity.Sendtime);

				return data.ExecuteNonQuery(sqlText, qps); 
			}
			catch (System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// MESSAGEID only selects the row in the WHERE clause and is never changed itself. Every
		/// other column is overwritten from the entity.
		/// </summary>
		public int Update(EntityData.His.EMRPAD.EMessageData entity)
		{
			try
			{
				string sqlText = "UPDATE E_MESSAGE SET CONTENT=@CONTENT,FROMER=@FROMER,ISREADED=@ISREADED,RECEIVER=@RECEIVER,RECONTENT=@RECONTENT,RESENDTIME=@RESENDTIME,SENDTIME=@SENDTIME WHERE MESSAGEID=@MESSAGEID";

				Sylatro.Data.QueryParameterCollection qps = new Sylatro.Data.QueryParameterCollection();
					qps.Add("@CONTENT", entity.Content);
					qps.Add("@FROMER", entity.Fromer);
					qps.Add("@ISREADED", entity.Isreaded);
					qps.Add("@RECEIVER", entity.Receiver);
					qps.Add("@RECONTENT", entity.Recontent);
					qps.Add("@RESENDTIME", entity.Resendtime);
					qps.Add("@SENDTIME", entity.Sendtime);
					qps.Add("@MESSAGEID", entity.Messageid);

				return data.ExecuteNonQuery(sqlText, qps); 
			}
			catch (System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Removes the row whose MESSAGEID equals the argument and returns the count from
		/// ExecuteNonQuery.
		/// </summary>
		public int Delete(string messageid)
		{
			try
			{
				string sqlText = "DELETE FROM E_MESSAGE WHERE MESSAGEID=@MESSAGEID";

				Sylatro.Data.QueryParameterCollection qps = new Sylatro.Data.QueryParameterCollection();
					qps.Add("@MESSAGEID", messageid);


				return data.ExecuteNonQuery(sqlText, qps); 
			}
			catch (System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> GetAll()
		{
			return this.GetAll(null, null);
		}

		/// <summary>
		/// isOrderBy decides what context means: true passes it as ORDER BY text, and false passes
		/// it as a full replacement SELECT. For example, GetAll(true, "SENDTIME DESC") runs the
		/// standard column list followed by " ORDER BY SENDTIME DESC".
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> GetAll(bool isOrderBy, string context)
		{
			if(isOrderBy)
			{
				return this.GetAll(context, null);
			}
			else
			{
				return this.GetAll(null, context);
			}
		}
		
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> entityList = new SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData>();

				// A null or empty orderBy adds nothing. Otherwise the text is appended verbatim
				// after the keyword.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A caller's sqlText replaces the default SELECT but still gets the ORDER BY
				// suffix. It must return every column that GetData reads.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,FROMER,ISREADED,MESSAGEID,RECEIVER,RECONTENT,RESENDTIME,SENDTIME FROM E_MESSAGE" + orderBy : sqlText + orderBy; ;
											
				using (System.Data.IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.EMRPAD.EMessageData entity = this.GetData(reader);
						entityList.Add(entity);
					}
				}
				
				return entityList;
			}
			catch (System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> Get(string whereClause)
		{
			return this.Get(whereClause, null, null);
		}
		
		/// <summary>
		/// context has the same meaning as in GetAll(bool, string), and whereClause is applied
		/// either way.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> Get(string whereClause, bool isOrderBy, string context)
		{
			if(isOrderBy)
			{
				return this.Get(whereClause, context, null);
			}
			else
			{
				return this.Get(whereClause, null, context);
			}
		}
		
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData> entityList = new SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EMessageData>();

				// The WHERE and ORDER BY pieces are plain text, joined in that order. With sqlText
				// "SELECT * FROM E_MESSAGE", whereClause "RECEIVER='A'" and orderBy "SENDTIME",
				// the query becomes "SELECT * FROM E_MESSAGE WHERE RECEIVER='A' ORDER BY
				// SENDTIME". A custom sqlText that already contains a WHERE would get a second
				// one.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,FROMER,ISREADED,MESSAGEID,RECEIVER,RECONTENT,RESENDTIME,SENDTIME FROM E_MESSAGE" + whereClause + orderBy : sqlText + whereClause + orderBy; ;
											
				using (System.Data.IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.EMRPAD.EMessageData entity = this.GetData(reader);
						entityList.Add(entity);
					}
				}
				
				return entityList;
			}
			catch (System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public EntityData.His.EMRPAD.EMessageData GetByPrimaryKey(string messageid)
		{
			return this.GetByPrimaryKey(messageid, null);
		}
		
		/// <summary>
		/// Returns null when no row matches. If several rows come back, each is mapped in turn and
		/// only the last one is kept.
		/// </summary>
		public EntityData.His.EMRPAD.EMessageData GetByPrimaryKey(string messageid, string sqlText)
		{
			try
			{
				EntityData.His.EMRPAD.EMessageData entity = null;

				// A custom sqlText replaces the default query but still runs with the @MESSAGEID
				// parameter bound.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,FROMER,ISREADED,MESSAGEID,RECEIVER,RECONTENT,RESENDTIME,SENDTIME FROM E_MESSAGE WHERE MESSAGEID=@MESSAGEID" : sqlText; ;

				Sylatro.Data.QueryParameterCollection qps = new Sylatro.Data.QueryParameterCollection();
					qps.Add("@MESSAGEID", messageid);
			
				using (System.Data.IDataReader reader = data.ExecuteReader(sqlText, qps))
				{
					while (reader.Read())
					{
						entity = this.GetData(reader);
					}
				}
				return entity;
			}
			catch (System.Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
