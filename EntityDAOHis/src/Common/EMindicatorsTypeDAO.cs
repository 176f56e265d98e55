/*
 * Maps rows of EM_INDICATORSTYPE to EMindicatorsTypeData objects and back through the IDataAccess
 * given to the constructor. Write methods bind entity properties to named parameters and return
 * what ExecuteNonQuery returns. Read methods open a reader and convert each row with GetData,
 * which reads four columns by name. The query methods build SQL from text the caller supplies: a
 * boolean overload decides whether its string is an ORDER BY list or a replacement SELECT, and the
 * string overloads append WHERE and ORDER BY fragments. Errors are rethrown as LogonException,
 * with the original as the inner exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public class EMindicatorsTypeDAO
    {
        IDataAccess data = null;
        

        public EMindicatorsTypeDAO(IDataAccess data)
        {
            this.data = data;
        }

        private EMindicatorsTypeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Every column is read by name, so any replacement query must return INDICATORSTYPEID,
        /// CUSTOMCODE, INDICATORSTYPE and MEMO. A NULL column leaves its property untouched.
        /// AcceptChange is called only after all values are set, just before the entity is
        /// returned.
        /// </summary>
        private EMindicatorsTypeData GetData(IDataReader reader, Action<IDataReader, EMindicatorsTypeData> action)
        {
            EMindicatorsTypeData resultEntity = new EMindicatorsTypeData();
            if (!(reader["INDICATORSTYPEID"] is DBNull)) { resultEntity.IndicatorsTypeId =reader["INDICATORSTYPEID"].ToString(); }
            if (!(reader["CUSTOMCODE"] is DBNull)) { resultEntity.CustomCode =reader["CUSTOMCODE"].ToString(); }
            if (!(reader["INDICATORSTYPE"] is DBNull)) { resultEntity.IndicatorsType =reader["INDICATORSTYPE"].ToString(); }
            if (!(reader["MEMO"] is DBNull)) { resultEntity.Memo =reader["MEMO"].ToString(); }
 
            resultEntity.AcceptChange();
            return resultEntity;
        }

		public int Insert(EMindicatorsTypeData entity)
		{
            try
            {
            string sqlText = @"INSERT INTO EM_INDICATORSTYPE(INDICATORSTYPEID,CUSTOMCODE,INDICATORSTYPE,MEMO) VALUES(@INDICATORSTYPEID,@CUSTOMCODE,@INDICATORSTYPE,@MEMO)";
            QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INDICATORSTYPEID", entity.IndicatorsTypeId);
			parms.Add("@CUSTOMCODE", entity.CustomCode);
			parms.Add("@INDICATORSTYPE", entity.IndicatorsType);
			parms.Add("@MEMO", entity.Memo);
			return data.ExecuteNonQuery(sqlText, parms);
	   }
	   catch (Exception ex)
	   {
		  throw new LogonException(ex.Message,ex);
	  }
	}

		public int Update(EMindicatorsTypeData entity)
		{
            try
        {
        string sqlText = @"UPDATE EM_INDICATORSTYPE SET CUSTOMCODE=@CUSTOMCODE,INDICATORSTYPE=@INDICATORSTYPE,MEMO=@MEMO  WHERE INDICATORSTYPEID=@INDICATORSTYPEID";
        QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INDICATORSTYPEID", entity.IndicatorsTypeId);
			parms.Add("@CUSTOMCODE", entity.CustomCode);
			parms.Add("@INDICATORSTYPE", entity.IndicatorsType);
			parms.Add("@MEMO", entity.Memo);
			return data.ExecuteNonQuery(sqlText, parms);
	   }
	   catch (Exception ex)
	   {
		  throw new LogonException(ex.Message,ex);
	  }
	}

        /// <summary>
        /// Returns the result of ExecuteNonQuery; an unknown id deletes nothing.
        /// </summary>
        public int Delete(String id)
		{
       try
            {
			string sqlText = @"DELETE FROM EM_INDICATORSTYPE WHERE INDICATORSTYPEID=@INDICATORSTYPEID";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INDICATORSTYPEID", id);
			return data.ExecuteNonQuery(sqlText, parms);
	   }
	   catch (Exception ex)
	   {
		   throw new LogonException(ex.Message,ex);
	   }
		}

		public EntityList<EMindicatorsTypeData> GetAll()
		{
			return GetAll(null,null);
		}

		/// <summary>
		/// When isOrderBy is true, context is used as the ORDER BY list. When it is false, context
		/// is the whole SELECT text, run in place of the default.
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(bool isOrderBy, string context)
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

		/// <summary>
		/// An empty orderBy adds nothing; otherwise " ORDER BY " and its value are appended.
		/// Example: GetAll("CUSTOMCODE", null) runs the default column list FROM EM_INDICATORSTYPE
		/// ORDER BY CUSTOMCODE. A non-empty sqlText gets the same suffix right after its last
		/// character, so that text must end where an ORDER BY can follow.
		/// </summary>
		public EntityList<EMindicatorsTypeData> GetAll(string orderBy, string sqlText)
		{
	
		    try
			{
				EntityList<EMindicatorsTypeData> entities = new EntityList<EMindicatorsTypeData>();
				EMindicatorsTypeData entity = null;		
				
				orderBy = String.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT INDICATORSTYPEID,CUSTOMCODE,INDICATORSTYPE,MEMO FROM EM_INDICATORSTYPE " + orderBy : sqlText + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						entity = GetData(reader);
						entities.Add(entity);
					}
				}
				return entities;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
		  }
		}

		public EntityList<EMindicatorsTypeData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
		}

		public EntityList<EMindicatorsTypeData> Get(string whereClause, bool isOrderBy, string context)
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
		/// whereClause gets the prefix " WHERE " and is placed before the ORDER BY part. Both are
		/// inserted as raw text, not as parameters. Example: Get("MEMO IS NULL", "CUSTOMCODE",
		/// null) gives the default SELECT followed by WHERE MEMO IS NULL ORDER BY CUSTOMCODE. A
		/// replacement sqlText must end where a WHERE clause can follow.
		/// </summary>
		public EntityList<EMindicatorsTypeData> Get(string whereClause, string orderBy, string sqlText)
		{
		    try
			{
				EntityList<EMindicatorsTypeData> entities = new EntityList<EMindicatorsTypeData>();
				EMindicatorsTypeData entity = null;		
			
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT INDICATORSTYPEID,CUSTOMCODE,INDICATORSTYPE,MEMO FROM EM_INDICATORSTYPE " + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						entity = GetData(reader);
						entities.Add(entity);
					}
				}
				return entities;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Reads every matching row and keeps the last one; with no match it returns null.
		/// </summary>
		public EMindicatorsTypeData GetByPrimaryKey(String id)
		{
		    try
        {
			EMindicatorsTypeData returnEntity = null;
			string sqlText = @"SELECT INDICATORSTYPEID,CUSTOMCODE,INDICATORSTYPE,MEMO FROM EM_INDICATORSTYPE WHERE INDICATORSTYPEID=@INDICATORSTYPEID";
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INDICATORSTYPEID",id);
			using (IDataReader reader = data.ExecuteReader(sqlText, parms))
            {
                while (reader.Read())
                {
					returnEntity = GetData(reader);
                }
            }
			return returnEntity;
	   }
	   catch (Exception ex)
	   { 
		   throw new LogonException(ex.Message,ex);
        }
		}

		public EMindicatorsTypeData GetByPrimaryKey(String id, string sqlText)
		{
	   try
	   {
           EMindicatorsTypeData returnEntity = null;
	           sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT INDICATORSTYPEID,CUSTOMCODE,INDICATORSTYPE,MEMO FROM EM_INDICATORSTYPE WHERE INDICATORSTYPEID=@INDICATORSTYPEID" : sqlText;
			QueryParameterCollection parms = new QueryParameterCollection();
			parms.Add("@INDICATORSTYPEID",id);
			using (IDataReader reader = data.ExecuteReader(sqlText, parms))
            {
                while (reader.Read())
                {
					returnEntity = GetData(reader);
                }
            }
			return returnEntity;
	   }
	   catch (Exception ex)
    {
		   throw new LogonException(ex.Message,ex);
	   }
		}
    }
}            
