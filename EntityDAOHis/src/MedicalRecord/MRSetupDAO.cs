/*
 * Maps rows of the MR_SETUP table, four columns keyed by ID, to MRSetupData entities and writes
 * them back through the IDataAccess given to the constructor. The read methods build a SELECT,
 * optionally swap in caller SQL, append WHERE and ORDER BY text, and convert each row through
 * GetData. Insert, Update and Delete run parameterised statements and return the affected-row
 * count. Any exception from the database is rethrown as a LogonException with the original as its
 * inner exception.
 */
using System;
using Sylatro.Data;
using EntityData.His.MedicalRecord;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
namespace EntityDAO.His.MedicalRecord
{
	  public class MRSetupDAO
	  {
		    private IDataAccess data;
        
		    public MRSetupDAO(IDataAccess data)
		    {
			      this.data = data;
		    }
		    
		    private MRSetupData GetData(IDataReader reader)
		    {
			      return GetData(reader, null);
		    }
        
		    /// <summary>
		    /// Reads the current row of a reader already advanced by Read(). A DBNull column leaves
		    /// its property at the default, and SETUPINDEX is converted with Convert.ToInt32. The
		    /// optional action runs before AcceptChange, so its changes are included.
		    /// </summary>
		    private MRSetupData GetData(IDataReader reader, Action<IDataReader, MRSetupData> action)
		    {
			      MRSetupData entity = new MRSetupData();
			      if (reader["ID"] != DBNull.Value)
	        {
		          entity.Id = reader["ID"].ToString();
	        }
			      if (reader["SETNAME"] != DBNull.Value)
	        {
		          entity.Setname = reader["SETNAME"].ToString();
	        }
			      if (reader["GROUPNAME"] != DBNull.Value)
	        {
		          entity.Groupname = reader["GROUPNAME"].ToString();
	        }
			      if (reader["SETUPINDEX"] != DBNull.Value)
	        {
		          entity.Setupindex = Convert.ToInt32(reader["SETUPINDEX"]);
	        }
			      if (action != null)
	        {
		          action(reader, entity);
	        }
			      entity.AcceptChange();
			      return entity;
		    }
        
		    /// <summary>
		    /// Adds one row from the entity's four properties and returns the affected-row count.
		    /// </summary>
		    public int Insert(MRSetupData entity)
		    {
			      try
			      {
				        string _sql = "INSERT INTO MR_SETUP (ID,SETNAME,GROUPNAME,SETUPINDEX) VALUES (@ID,@SETNAME,@GROUPNAME,@SETUPINDEX)";
				        QueryParameterCollection _params = new QueryParameterCollection();
				        _params.Add("@ID", entity.Id);
				        _params.Add("@SETNAME", entity.Setname);
				        _params.Add("@GROUPNAME", entity.Groupname);
				        _params.Add("@SETUPINDEX", entity.Setupindex);
				        return data.ExecuteNonQuery(_sql, _params);
			      }
			      catch (Exception ex)
			      {
				        throw new LogonException(ex.Message, ex);
			      }
		    }
		    
		    /// <summary>
		    /// Overwrites SETNAME, GROUPNAME and SETUPINDEX on the row matching entity.Id. The id
		    /// itself cannot be changed here, and 0 is returned when it matches nothing.
		    /// </summary>
		    public int Update(MRSetupData entity)
		    {
			      try
			      {
				        string _sql = "UPDATE MR_SETUP SET SETNAME=@SETNAME,GROUPNAME=@GROUPNAME,SETUPINDEX=@SETUPINDEX WHERE ID=@ID";
				        QueryParameterCollection _params = new QueryParameterCollection();
				        _params.Add("@SETNAME", entity.Setname);
				        _params.Add("@GROUPNAME", entity.Groupname);
				        _params.Add("@SETUPINDEX", entity.Setupindex);
				        _params.Add("@ID", entity.Id);
				        return data.ExecuteNonQuery(_sql, _params);
			      }
			      catch (Exception ex)
			      {
				        throw new LogonException(ex.Message, ex);
			      }
		    }
        
		    /// <summary>
		    /// Returns the number of rows removed, 0 when no row has this id.
		    /// </summary>
		    public int Delete(string id)
		    {
			      try
			      {
				        string _sql = "DELETE FROM MR_SETUP WHERE ID=@ID";
				        QueryParameterCollection _params = new QueryParameterCollection();
				        _params.Add("@ID", id);
				        return data.ExecuteNonQuery(_sql, _params);
			      }
			      catch (Exception ex)
			      {
				        throw new LogonException(ex.Message, ex);
			      }
		    }
        
		    public EntityList<MRSetupData> GetAll()
		    {
			      return GetAll(null, null);
		    }
        
		    /// <summary>
		    /// true makes context the ORDER BY text, false makes it a replacement SELECT. For
		    /// example, GetAll(true, "SETUPINDEX") runs the default query ending in " ORDER BY
		    /// SETUPINDEX".
		    /// </summary>
		    public EntityList<MRSetupData> GetAll(bool isOrderBy, string context)
		    {
			      if (isOrderBy)
	        {
		          return GetAll(context, null);
	        }
			      else
	        {
		          return GetAll(null, context);
	        }
		    }
		    
		    public EntityList<MRSetupData> GetAll(string orderBy, string sqlText)
		    {
			      try
			      {
				        EntityList<MRSetupData> datas = new EntityList<MRSetupData>();
				        orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				        // Custom SQL must still return ID, SETNAME, GROUPNAME and SETUPINDEX,
				        // because GetData reads them by name.
				        sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ID,SETNAME,GROUPNAME,SETUPINDEX FROM MR_SETUP" + orderBy : sqlText + orderBy;
				        using (IDataReader reader = data.ExecuteReader(sqlText))
				        {
					          // An empty result gives an empty list, not null.
					          while (reader.Read())
					          {
						            MRSetupData entity = GetData(reader);
						            datas.Add(entity);
					          }
				        }
				        return datas;
			      }
			      catch (Exception ex)
			      {
				        throw new LogonException(ex.Message, ex);
			      }
		    }
        
		    public EntityList<MRSetupData> Get(string whereClause)
		    {
			      return Get(whereClause, null, null);
		    }
        
		    /// <summary>
		    /// Uses the same isOrderBy switch as GetAll, with whereClause appended in both cases.
		    /// </summary>
		    public EntityList<MRSetupData> Get(string whereClause, bool isOrderBy, string context)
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
		    /// whereClause and orderBy are appended as raw text, also after a custom sqlText. For
		    /// example, Get("GROUPNAME='A'", "SETUPINDEX", null) yields "SELECT
		    /// ID,SETNAME,GROUPNAME,SETUPINDEX FROM MR_SETUP WHERE GROUPNAME='A' ORDER BY
		    /// SETUPINDEX". A null or empty whereClause returns all rows.
		    /// </summary>
		    public EntityList<MRSetupData> Get(string whereClause, string orderBy, string sqlText)
		    {
			      try
			      {
				        EntityList<MRSetupData> datas = new EntityList<MRSetupData>();
				        whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				        orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				        sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ID,SETNAME,GROUPNAME,SETUPINDEX FROM MR_SETUP" + whereClause + orderBy : sqlText + whereClause + orderBy;
				        using (IDataReader reader = data.ExecuteReader(sqlText))
				        {
					          while (reader.Read())
					          {
						            MRSetupData entity = GetData(reader);
						            datas.Add(entity);
					          }
				        }
				        return datas;
			      }
			      catch (Exception ex)
			      {
				        throw new LogonException(ex.Message, ex);
			      }
		    }
        
		    public MRSetupData GetByPrimaryKey(string id)
		    {
			      return GetByPrimaryKey(id, null);
		    }
        
		    public MRSetupData GetByPrimaryKey(string id, string sqlText)
		    {
			      try
			      {
				        MRSetupData entity = null;
				        sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ID,SETNAME,GROUPNAME,SETUPINDEX FROM MR_SETUP WHERE ID=@ID" : sqlText;
				        QueryParameterCollection _params = new QueryParameterCollection();
				        _params.Add("@ID", id);
				        using (IDataReader reader = data.ExecuteReader(sqlText, _params))
				        {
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
