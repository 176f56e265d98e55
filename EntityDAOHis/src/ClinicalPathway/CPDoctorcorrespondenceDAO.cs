/*
 * Reads and writes rows of the CP_DOCTORCORRESPONDENCE table through the IDataAccess passed to the
 * constructor, turning each row into a CPDoctorcorrespondenceData and back. Reads go through
 * GetData, which copies the seventeen named columns into a new entity and leaves null columns
 * unset. Writes bind each entity field to a named SQL parameter. Every public query and command
 * catches any exception and rethrows it as LogonException with the same message and the original
 * as inner exception, so callers see one exception type from this class.
 */
using System;
using System.Data;
using EntityData.His.ClinicalPathway;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicalPathway
{
    /// <summary>
    /// 数据处理
    /// </summary>
    public class CPDoctorcorrespondenceDAO
    {
        #region Private Members
        /// <summary>
        /// DataAccess 接口
        /// </summary>
        private IDataAccess data;
        #endregion

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public CPDoctorcorrespondenceDAO(IDataAccess data)
        {
            // The connection object is stored without a null check, and every query and command
            // below calls through it.
            this.data = data;
        }

        #endregion

        #region Private Method
        /// <summary>
        /// 获取临床路径关系表数据
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>返回 临床路径关系表</returns>
        private CPDoctorcorrespondenceData GetData(IDataReader reader)
        {
            // Plain mapping with no extra per-row step. This is the overload that GetAll, Get and
            // GetByPrimaryKey use.
            return this.GetData(reader, null);
        }

        /// <summary>
        /// 获取临床路径关系表数据
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="action">Action&lt;IDataReader, CPDoctorcorrespondenceData&gt;</param>
        /// <returns>返回 临床路径关系表</returns>
        private CPDoctorcorrespondenceData GetData(IDataReader reader, Action<IDataReader, CPDoctorcorrespondenceData> action)
        {
            // Each column is read by name, so any reader passed here, including one built from a
            // caller's custom sqlText, must expose all seventeen columns. A missing column makes
            // the lookup fail and the whole read is rethrown as LogonException.
            CPDoctorcorrespondenceData info = new CPDoctorcorrespondenceData();
            // A database null leaves the matching property at its default value instead of storing
            // an empty string.
            if (reader["CLINICALPATHID"] != DBNull.Value)
            {
                info.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            }
            if (reader["CORRESPONDENCEID"] != DBNull.Value)
            {
                info.Correspondenceid = reader["CORRESPONDENCEID"].ToString();
            }
            if (reader["DICID"] != DBNull.Value)
            {
                info.Dicid = reader["DICID"].ToString();
            }
            if (reader["DOSE"] != DBNull.Value)
            {
                info.Dose = reader["DOSE"].ToString();
            }
            if (reader["EXECCOFFICEID"] != DBNull.Value)
            {
                info.Execcofficeid = reader["EXECCOFFICEID"].ToString();
            }
            if (reader["EXPENTION"] != DBNull.Value)
            {
                info.Expention = reader["EXPENTION"].ToString();
            }
            if (reader["FREQID"] != DBNull.Value)
            {
                info.Freqid = reader["FREQID"].ToString();
            }
            if (reader["MEDORDGROUP"] != DBNull.Value)
            {
                info.Medordgroup = reader["MEDORDGROUP"].ToString();
            }
            if (reader["MEDORDID"] != DBNull.Value)
            {
                info.Medordid = reader["MEDORDID"].ToString();
            }
            if (reader["MEDORDTYPE"] != DBNull.Value)
            {
                info.Medordtype = reader["MEDORDTYPE"].ToString();
            }
            if (reader["OFFICENAME"] != DBNull.Value)
            {
                info.Officename = reader["OFFICENAME"].ToString();
            }
            if (reader["PATHFORMDOCTORID"] != DBNull.Value)
            {
                info.Pathformdoctorid = reader["PATHFORMDOCTORID"].ToString();
            }
            if (reader["PATHSCHEDULEID"] != DBNull.Value)
            {
                // PATHSCHEDULEID is converted to int and UNITPRICE to decimal. Every other column
                // is kept as its string form from ToString, so numeric IDs arrive as text.
                info.Pathscheduleid = Convert.ToInt32(reader["PATHSCHEDULEID"]);
            }
            if (reader["REMARK"] != DBNull.Value)
            {
                info.Remark = reader["REMARK"].ToString();
            }
            if (reader["UNIT"] != DBNull.Value)
            {
                info.Unit = reader["UNIT"].ToString();
            }
            if (reader["UNITPRICE"] != DBNull.Value)
            {
                info.Unitprice = Convert.ToDecimal(reader["UNITPRICE"]);
            }
            if (reader["USAGEID"] != DBNull.Value)
            {
                info.Usageid = reader["USAGEID"].ToString();
            }
            // The optional callback can read further columns from the same reader row or adjust
            // the entity after the standard columns are filled.
            if (action != null)
            {
                action(reader, info);
            }
            // AcceptChange runs after the callback, so anything the callback assigns is already on
            // the entity when AcceptChange is called.
            info.AcceptChange();
            return info;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert a CP_DOCTORCORRESPONDENCE instance
        /// </summary>
        public int Insert(CPDoctorcorrespondenceData entity)
        {
            try
            {
                // CORRESPONDENCEID is in the column list and is taken from the entity, so the
                // caller must assign the key before inserting.
                String strSql = "INSERT INTO CP_DOCTORCORRESPONDENCE (CLINICALPATHID,CORRESPONDENCEID,DICID,DOSE,EXECCOFFICEID,EXPENTION,FREQID,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICENAME,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK,UNIT,UNITPRICE,USAGEID) VALUES (@CLINICALPATHID,@CORRESPONDENCEID,@DICID,@DOSE,@EXECCOFFICEID,@EXPENTION,@FREQID,@MEDORDGROUP,@MEDORDID,@MEDORDTYPE,@OFFICENAME,@PATHFORMDOCTORID,@PATHSCHEDULEID,@REMARK,@UNIT,@UNITPRICE,@USAGEID)";
                
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CLINICALPATHID", entity.Clinicalpathid);
                qpc.Add("@CORRESPONDENCEID", entity.Correspondenceid);
                qpc.Add("@DICID", entity.Dicid);
                qpc.Add("@DOSE", entity.Dose);
                qpc.Add("@EXECCOFFICEID", entity.Execcofficeid);
                qpc.Add("@EXPENTION", entity.Expention);
                qpc.Add("@FREQID", entity.Freqid);
                qpc.Add("@MEDORDGROUP", entity.Medordgroup);
                qpc.Add("@MEDORDID", entity.Medordid);
                qpc.Add("@MEDORDTYPE", entity.Medordtype);
                qpc.Add("@OFFICENAME", entity.Officename);
                qpc.Add("@PATHFORMDOCTORID", entity.Pathformdoctorid);
                qpc.Add("@PATHSCHEDULEID", entity.Pathscheduleid);
                qpc.Add("@REMARK", entity.Remark);
                qpc.Add("@UNIT", entity.Unit);
                qpc.Add("@UNITPRICE", entity.Unitprice);
                qpc.Add("@USAGEID", entity.Usageid);

                // Returns the int that ExecuteNonQuery reports for the insert.
                return data.ExecuteNonQuery(strSql , qpc);
            }
            catch (Exception e)
            {
                // Wrapping keeps the message text and keeps the original exception as inner
                // exception for diagnosis.
                throw new LogonException(e.Message, e);
            }
        }
 
        #endregion

        #region Update
        /// <summary>
        /// Update a CP_DOCTORCORRESPONDENCE instance
        /// </summary>
        public int Update(CPDoctorcorrespondenceData entity)
        {
            try
            {
                // Every column except the key is overwritten, so fields left unset on the entity
                // are written as they stand rather than kept from the stored row. CORRESPONDENCEID
                // only selects the row and is never changed.
                String strSql = "UPDATE CP_DOCTORCORRESPONDENCE SET CLINICALPATHID=@CLINICALPATHID,DICID=@DICID,DOSE=@DOSE,EXECCOFFICEID=@EXECCOFFICEID,EXPENTION=@EXPENTION,FREQID=@FREQID,MEDORDGROUP=@MEDORDGROUP,MEDORDID=@MEDORDID,MEDORDTYPE=@MEDORDTYPE,OFFICENAME=@OFFICENAME,PATHFORMDOCTORID=@PATHFORMDOCTORID,PATHSCHEDULEID=@PATHSCHEDULEID,REMARK=@REMARK,UNIT=@UNIT,UNITPRICE=@UNITPRICE,USAGEID=@USAGEID WHERE CORRESPONDENCEID=@CORRESPONDENCEID";

                QueryParameterCollection qpc = new QueryParameterCollection();                
                qpc.Add("@CLINICALPATHID", entity.Clinicalpathid);
                qpc.Add("@DICID", entity.Dicid);
                qpc.Add("@DOSE", entity.Dose);
                qpc.Add("@EXECCOFFICEID", entity.Execcofficeid);
                qpc.Add("@EXPENTION", entity.Expention);
                qpc.Add("@FREQID", entity.Freqid);
                qpc.Add("@MEDORDGROUP", entity.Medordgroup);
                qpc.Add("@MEDORDID", entity.Medordid);
                qpc.Add("@MEDORDTYPE", entity.Medordtype);
                qpc.Add("@OFFICENAME", entity.Officename);
                qpc.Add("@PATHFORMDOCTORID", entity.Pathformdoctorid);
                qpc.Add("@PATHSCHEDULEID", entity.Pathscheduleid);
                qpc.Add("@REMARK", entity.Remark);
                qpc.Add("@UNIT", entity.Unit);
                qpc.Add("@UNITPRICE", entity.Unitprice);
                qpc.Add("@USAGEID", entity.Usageid);
                // The key parameter is added last, matching its place in the WHERE clause. Each
                // value is bound by its @name.
                qpc.Add("@CORRESPONDENCEID", entity.Correspondenceid);

                // If no row has this CORRESPONDENCEID, nothing is changed and the statement still
                // completes.
                return data.ExecuteNonQuery(strSql, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete a CP_DOCTORCORRESPONDENCE instance
        /// </summary>
        public int Delete(string correspondenceid)
        {
            try
            {
                // Removes the single row whose CORRESPONDENCEID matches the given ID.
                string strSql = "DELETE FROM CP_DOCTORCORRESPONDENCE WHERE CORRESPONDENCEID=@CORRESPONDENCEID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CORRESPONDENCEID", correspondenceid);

                return data.ExecuteNonQuery(strSql, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Delete a collection of CP_DOCTORCORRESPONDENCE instances
        /// </summary>
        public int Delete(string Clinicalpathid, int Pathscheduleid)
        {
            try
            {
                // Removes every row for one path at one schedule step. Both conditions must match,
                // so for example path "P1" with schedule 3 leaves the rows of P1 at schedule 4 in
                // place.
                string strSql = "DELETE FROM CP_DOCTORCORRESPONDENCE WHERE CLINICALPATHID=@CLINICALPATHID AND PATHSCHEDULEID=@PATHSCHEDULEID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CLINICALPATHID", Clinicalpathid);
                qpc.Add("@PATHSCHEDULEID", Pathscheduleid);

                return data.ExecuteNonQuery(strSql, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Delete a collection of CP_DOCTORCORRESPONDENCE instances
        /// </summary>
        public int DeletePath(string clinicalpathid)
        {
            try
            {
                // Removes every row for the path regardless of schedule, a superset of what the
                // two-argument Delete removes.
                string strSql = "DELETE FROM CP_DOCTORCORRESPONDENCE WHERE CLINICALPATHID=@CLINICALPATHID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CLINICALPATHID", clinicalpathid);

                return data.ExecuteNonQuery(strSql, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Delete a collection of CP_DOCTORCORRESPONDENCE instances
        /// </summary>
        public int DeleteDoctor(string Pathformdoctorid)
        {
            try
            {
                // Removes all rows tied to this PATHFORMDOCTORID, across whatever paths and
                // schedules they belong to.
                string strSql = "DELETE FROM CP_DOCTORCORRESPONDENCE WHERE PATHFORMDOCTORID=@PATHFORMDOCTORID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@PATHFORMDOCTORID", Pathformdoctorid);

                return data.ExecuteNonQuery(strSql, qpc);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region GetAll
        
        /// <summary>
        /// Get a all instance
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> GetAll()
        {
            // With both arguments null, the built-in SELECT runs with no ordering.
            return this.GetAll(null, null);
        }
        /// <summary>
        /// Get a all instance
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> GetAll(bool isOrderBy, string context)
        {
            // The single context string means one of two things. With isOrderBy true it is the
            // ORDER BY text, for example "UNIT" becomes " ORDER BY UNIT". With isOrderBy false it
            // replaces the whole SELECT statement.
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }
        /// <summary>
        /// Get a all instance
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPDoctorcorrespondenceData> informationList = new EntityList<CPDoctorcorrespondenceData>();
                // orderBy is inserted as raw SQL text, not as a parameter, so it must be a valid
                // column list. Null or empty adds no ordering.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default SELECT but still gets the ORDER BY
                // appended, so it must end at a point where ORDER BY is legal. It must also return
                // every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CORRESPONDENCEID,DICID,DOSE,EXECCOFFICEID,EXPENTION,FREQID,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICENAME,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK,UNIT,UNITPRICE,USAGEID FROM CP_DOCTORCORRESPONDENCE" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when GetData throws partway through the
                // rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPDoctorcorrespondenceData info = GetData(reader);
                        informationList.Add(info);
                    }
                }
                // With no rows, an empty list is returned, not null.
                return informationList;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region Get
        /// <summary>
        ///  Get a list instance
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause)
        {
            // Only a filter is given. The default column list is used with no ordering.
            return this.Get(whereClause, null, null);
        }
        /// <summary>
        /// Get a list instance
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as in GetAll: context is either the ORDER BY text or a replacement
            // SELECT, and whereClause is kept in both cases.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }
        /// <summary>
        /// Get a list instance
        /// </summary>
        public EntityList<CPDoctorcorrespondenceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPDoctorcorrespondenceData> informationList = new EntityList<CPDoctorcorrespondenceData>();                
                // The filter is raw SQL text placed after " WHERE ", for example
                // "CLINICALPATHID='P1'" gives " WHERE CLINICALPATHID='P1'". No parameters are
                // bound, so any literal values must already be written into the string.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Pieces are joined in the order SELECT, WHERE, ORDER BY. A custom sqlText must
                // therefore not contain its own WHERE or ORDER BY when a filter or ordering is
                // also passed, or the joined statement is invalid.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CORRESPONDENCEID,DICID,DOSE,EXECCOFFICEID,EXPENTION,FREQID,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICENAME,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK,UNIT,UNITPRICE,USAGEID FROM CP_DOCTORCORRESPONDENCE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPDoctorcorrespondenceData info = GetData(reader);
                        informationList.Add(info);
                    }
                }
                // An empty list means no row matched the filter.
                return informationList;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// Get instances of CP_DOCTORCORRESPONDENCE
        /// </summary>
        public CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid)
        {
            // The default SELECT matches on CORRESPONDENCEID.
            return GetByPrimaryKey(correspondenceid, null);
        }
        /// <summary>
        /// Get instances of CP_DOCTORCORRESPONDENCE
        /// </summary>
        public CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText)
        {
            try
            {
                CPDoctorcorrespondenceData info = null;
                // A custom sqlText replaces the query but still receives the @CORRESPONDENCEID
                // binding, so it should select the same columns GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CORRESPONDENCEID,DICID,DOSE,EXECCOFFICEID,EXPENTION,FREQID,MEDORDGROUP,MEDORDID,MEDORDTYPE,OFFICENAME,PATHFORMDOCTORID,PATHSCHEDULEID,REMARK,UNIT,UNITPRICE,USAGEID FROM CP_DOCTORCORRESPONDENCE WHERE CORRESPONDENCEID=@CORRESPONDENCEID" : sqlText;
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@CORRESPONDENCEID", correspondenceid);
                using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
                {
                    // If the query returns several rows, each one overwrites info and only the
                    // last row is returned.
                    while (reader.Read())
                    {
                        info = GetData(reader);
                    }
                }
                // Null when no row matched, so callers must check before using the result.
                return info;
            }
            catch (Exception e)
            {
                // Errors from the query or from GetData mapping are rethrown in the same
                // LogonException wrapper as every other method here.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
