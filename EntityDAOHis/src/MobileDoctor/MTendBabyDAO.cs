/*
 * Maps the M_TEND_BABY table to MTendBabyData entities. Insert, Update and Delete send
 * parameterized statements through the injected IDataAccess and return its affected-row count. The
 * read methods build a SELECT, open a reader and turn each row into an entity with GetData. The
 * read overloads that take a bool decide whether their string is an ORDER BY clause or a
 * replacement query, then forward to the form that takes two strings. Failures in the public
 * methods are rethrown as a LogonException that holds the original message and inner exception.
 */
using System;

using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.MobileDoctor;
using SystemFramework.NewCommon;
namespace EntityDAO.His.MobileDoctor
{
    /// <summary>MTendBabyDAO</summary>
    public class MTendBabyDAO
    {
        private Sylatro.Data.IDataAccess data;
        
        public MTendBabyDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }
        
        #region private methods
        private MTendBabyData GetData(System.Data.IDataReader reader)
        {
			return GetData(reader, null);
        }
        /// <summary>
        /// Copies each of the eight columns into the entity, skipping DBNull so that those
        /// properties keep the values of a new MTendBabyData. The optional action then gets the
        /// same reader row and entity, which lets a caller fill properties from extra columns.
        /// AcceptChange runs last, after the action. A column missing from the reader makes the
        /// by-name lookup throw.
        /// </summary>
        private MTendBabyData GetData(System.Data.IDataReader reader, System.Action<IDataReader, EntityData.His.MobileDoctor.MTendBabyData> action)
        {
            MTendBabyData result = new MTendBabyData();
            
			if (!System.DBNull.Value.Equals(reader["TENDID"]))
            {
                result.Tendid = reader["TENDID"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["TENDDETAILID"]))
            {
                result.Tenddetailid = reader["TENDDETAILID"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["TENDTYPE"]))
            {
                result.Tendtype = reader["TENDTYPE"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["CRYING"]))
            {
                result.Crying = reader["CRYING"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["SKIN"]))
            {
                result.Skin = reader["SKIN"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["HEAD"]))
            {
                result.Head = reader["HEAD"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["UMBILICAL"]))
            {
                result.Umbilical = reader["UMBILICAL"].ToString();
            }
			if (!System.DBNull.Value.Equals(reader["FEEDINGVIEWS"]))
            {
                result.Feedingviews = reader["FEEDINGVIEWS"].ToString();
            }
			if (action != null)
            {
                action(reader, result);
            }
            result.AcceptChange();
            return result;
        }
        #endregion
        #region IEntityDao 成员

        public int Insert(MTendBabyData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO M_TEND_BABY (TENDID,TENDDETAILID,TENDTYPE,CRYING,SKIN,HEAD,UMBILICAL,FEEDINGVIEWS) VALUES (@TENDID,@TENDDETAILID,@TENDTYPE,@CRYING,@SKIN,@HEAD,@UMBILICAL,@FEEDINGVIEWS)";
                QueryParameterCollection ps = new QueryParameterCollection();
                // The key always comes from EMaxValueDAO for this table and replaces any Tendid
                // the caller set; the entity keeps the new key after the call even if the INSERT
                // then fails.
                entity.Tendid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("M_TEND_BABY");
				ps.Add("@TENDID", entity.Tendid);
				ps.Add("@TENDDETAILID", entity.Tenddetailid);
				ps.Add("@TENDTYPE", entity.Tendtype);
				ps.Add("@CRYING", entity.Crying);
				ps.Add("@SKIN", entity.Skin);
				ps.Add("@HEAD", entity.Head);
				ps.Add("@UMBILICAL", entity.Umbilical);
				ps.Add("@FEEDINGVIEWS", entity.Feedingviews);
                return data.ExecuteNonQuery(sqlText, ps);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(MTendBabyData entity)
        {
            try
            {
                // Rewrites every non-key column of the row whose TENDID matches; a Tendid with no
                // matching row updates nothing and returns 0.
                string sqlText = @"UPDATE M_TEND_BABY SET TENDDETAILID=@TENDDETAILID,TENDTYPE=@TENDTYPE,CRYING=@CRYING,SKIN=@SKIN,HEAD=@HEAD,UMBILICAL=@UMBILICAL,FEEDINGVIEWS=@FEEDINGVIEWS WHERE TENDID=@TENDID";
                QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@TENDDETAILID", entity.Tenddetailid);
				ps.Add("@TENDTYPE", entity.Tendtype);
				ps.Add("@CRYING", entity.Crying);
				ps.Add("@SKIN", entity.Skin);
				ps.Add("@HEAD", entity.Head);
				ps.Add("@UMBILICAL", entity.Umbilical);
				ps.Add("@FEEDINGVIEWS", entity.Feedingviews);
				ps.Add("@TENDID", entity.Tendid);
                return data.ExecuteNonQuery(sqlText, ps);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string tendid)
        {
            try
            {
				// Returns the number of rows deleted, which is 0 when tendid matches nothing.
				string sqlText = @"DELETE FROM M_TEND_BABY WHERE TENDID=@TENDID";
                QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@TENDID", tendid);
                return data.ExecuteNonQuery(sqlText, ps);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<MTendBabyData> GetAll()
        {
            return GetAll(null,null);
        }
        public EntityList<MTendBabyData> GetAll(bool isOrderBy, string context)
        {
            // True makes context an ORDER BY clause on the default query; false makes it a whole
            // replacement query with no ordering.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        public EntityList<MTendBabyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendBabyData> results = new EntityList<MTendBabyData>();
                // For example, orderBy "TENDID DESC" gives "...FROM M_TEND_BABY ORDER BY TENDID
                // DESC". Both strings go into the SQL text as given. A replacement query must
                // still return all eight columns, because GetData reads each one by name.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,CRYING,SKIN,HEAD,UMBILICAL,FEEDINGVIEWS FROM M_TEND_BABY" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MTendBabyData result = GetData(reader);
                        results.Add(result);
                    }
                }
                return results;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<MTendBabyData> Get(string whereClause)
        {
            return Get(whereClause,null,null);
        }
        public EntityList<MTendBabyData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null,context);
        }
        public EntityList<MTendBabyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MTendBabyData> results = new EntityList<MTendBabyData>();
                // For example, whereClause "TENDTYPE='1'" with no orderBy gives "...FROM
                // M_TEND_BABY WHERE TENDTYPE='1'". A replacement sqlText also gets the WHERE
                // clause appended, so it must end where a WHERE clause can follow.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,CRYING,SKIN,HEAD,UMBILICAL,FEEDINGVIEWS FROM M_TEND_BABY" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MTendBabyData result = GetData(reader);
                        results.Add(result);
                    }
                }
                return results;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public MTendBabyData GetByPrimaryKey(string tendid)
        {
            return GetByPrimaryKey(tendid, null);
        }
        public MTendBabyData GetByPrimaryKey(string tendid, string sqlText)
        {
            try
            {
                MTendBabyData result = null;
                // A replacement sqlText must still use the @TENDID parameter, because that is the
                // only value bound here.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,CRYING,SKIN,HEAD,UMBILICAL,FEEDINGVIEWS FROM M_TEND_BABY WHERE TENDID=@TENDID" : sqlText;
                QueryParameterCollection ps = new QueryParameterCollection();
				ps.Add("@TENDID", tendid);
				using (IDataReader reader = data.ExecuteReader(sqlText, ps))
                {
                    while (reader.Read())
                    {
                        // The result stays null when no row matches; if several rows come back,
                        // the last one read is kept.
                        result = GetData(reader);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
