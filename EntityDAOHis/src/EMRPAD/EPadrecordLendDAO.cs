/*
 * Maps rows of E_PADRECORD_LEND, keyed by INHOSID, INHOSTIMES and LENDDOCTORID, to
 * EPadrecordLendData entities and back through the injected IDataAccess. Every reading method
 * funnels its rows through GetData, which fills the ten table columns and lets joined queries add
 * extra columns through a callback. Plain insert, update, delete and query methods sit beside
 * workflow queries. GetLends and GetLendsAll list requests with user, patient and admission
 * details. Audit approves a request and stamps a three-day expiry, and DeleteLowOverTimes purges
 * rows whose expiry has passed. Most methods rewrap database errors as LogonException.
 */
using System;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class EPadrecordLendDAO
    {
        /// <summary>
        /// Shared by every query in this class; it is set only by the constructor.
        /// </summary>
        private IDataAccess data;

        public EPadrecordLendDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Overload for queries that return only the ten standard columns, passing no extra-column
        /// callback.
        /// </summary>
        private EPadrecordLendData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row. Each of the ten columns is read by name
        /// and copied only when it is not DBNull, so a NULL column leaves that property at its
        /// default. The reader must therefore contain all ten column names, which is why custom SQL
        /// passed to the query methods has to select them. The optional action runs after the
        /// standard columns so joined queries can fill extra properties, and AcceptChange is called
        /// last so those values are included too.
        /// </summary>
        private EPadrecordLendData GetData(IDataReader reader, Action<IDataReader, EPadrecordLendData> action)
        {
            EPadrecordLendData entity = new EPadrecordLendData();
                        if (reader["APPLYTIME"] != DBNull.Value) {
                    entity.Applytime = new DateTime?( Convert.ToDateTime(reader["APPLYTIME"]));
            }

            if (reader["INHOSID"] != DBNull.Value) {
                    entity.Inhosid = reader["INHOSID"].ToString();
            }

            if (reader["INHOSTIMES"] != DBNull.Value) {
                    // INHOSTIMES and STATE go through Convert.ToInt32, so any integral column type
                    // is accepted as long as the value fits in an int.
                    entity.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]);
            }

            if (reader["LENDDOCTORID"] != DBNull.Value) {
                    entity.Lenddoctorid = reader["LENDDOCTORID"].ToString();
            }

            if (reader["LENDOFFICEID"] != DBNull.Value) {
                    entity.Lendofficeid = reader["LENDOFFICEID"].ToString();
            }

            if (reader["LENDTIME"] != DBNull.Value) {
                    entity.Lendtime = new DateTime?( Convert.ToDateTime(reader["LENDTIME"]));
            }

            if (reader["OPERATORID"] != DBNull.Value) {
                    entity.Operatorid = reader["OPERATORID"].ToString();
            }

            if (reader["OVERTIME"] != DBNull.Value) {
                    entity.Overtime = new DateTime?( Convert.ToDateTime(reader["OVERTIME"]));
            }

            if (reader["REMARK"] != DBNull.Value) {
                    entity.Remark = reader["REMARK"].ToString();
            }

            if (reader["STATE"] != DBNull.Value) {
                    entity.State = Convert.ToInt32(reader["STATE"]);
            }

            if (action != null)
                action(reader, entity);

            ((EntityBase) entity).AcceptChange();
            return entity;
        }

        public int Insert(EPadrecordLendData entity)
        {
            try
            {
                // Writes all ten columns, including the three key columns, and returns the
                // affected-row count from ExecuteNonQuery; a duplicate key or other database
                // failure surfaces as LogonException.
                string sqlText = "INSERT INTO E_PADRECORD_LEND (APPLYTIME,INHOSID,INHOSTIMES,LENDDOCTORID,LENDOFFICEID,LENDTIME,OPERATORID,OVERTIME,REMARK,STATE) VALUES (@APPLYTIME,@INHOSID,@INHOSTIMES,@LENDDOCTORID,@LENDOFFICEID,@LENDTIME,@OPERATORID,@OVERTIME,@REMARK,@STATE)";
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@APPLYTIME", entity.Applytime);
                parameter.Add("@INHOSID", entity.Inhosid);
                parameter.Add("@INHOSTIMES", entity.Inhostimes);
                parameter.Add("@LENDDOCTORID", entity.Lenddoctorid);
                parameter.Add("@LENDOFFICEID", entity.Lendofficeid);
                parameter.Add("@LENDTIME", entity.Lendtime);
                parameter.Add("@OPERATORID", entity.Operatorid);
                parameter.Add("@OVERTIME", entity.Overtime);
                parameter.Add("@REMARK", entity.Remark);
                parameter.Add("@STATE", entity.State);
                return this.data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        public int Update(EPadrecordLendData entity)
        {
            try
            {
                // Updates the seven non-key columns of the row identified by INHOSID, INHOSTIMES
                // and LENDDOCTORID. The key itself cannot be changed through this method, and a
                // key that matches no row returns 0 rather than raising an error.
                string sqlText = "UPDATE E_PADRECORD_LEND SET APPLYTIME=@APPLYTIME,LENDOFFICEID=@LENDOFFICEID,LENDTIME=@LENDTIME,OPERATORID=@OPERATORID,OVERTIME=@OVERTIME,REMARK=@REMARK,STATE=@STATE WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@APPLYTIME", entity.Applytime);
                parameter.Add("@LENDOFFICEID", entity.Lendofficeid);
                parameter.Add("@LENDTIME", entity.Lendtime);
                parameter.Add("@OPERATORID", entity.Operatorid);
                parameter.Add("@OVERTIME", entity.Overtime);
                parameter.Add("@REMARK", entity.Remark);
                parameter.Add("@STATE", entity.State);
                parameter.Add("@INHOSID", entity.Inhosid);
                parameter.Add("@INHOSTIMES", entity.Inhostimes);
                parameter.Add("@LENDDOCTORID", entity.Lenddoctorid);
                return this.data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string inhosid, int inhostimes, string lenddoctorid)
        {
            try
            {
                // Removes the row with this composite key and returns the affected-row count,
                // which is 0 when nothing matched.
                string sqlText = "DELETE FROM E_PADRECORD_LEND WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@INHOSID", inhosid);
                parameter.Add("@INHOSTIMES", inhostimes);
                parameter.Add("@LENDDOCTORID", lenddoctorid);
                return this.data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public EntityList<EPadrecordLendData> GetAll()
        {
            // No ORDER BY is added, so row order is whatever the database returns.
            return this.GetAll(null,null);
        }

        public EntityList<EPadrecordLendData> GetAll(bool isOrderBy, string context)
        {
            // context is an ORDER BY expression when isOrderBy is true and a whole replacement
            // SELECT otherwise. For example, GetAll(true, "LENDTIME DESC") runs the default SELECT
            // followed by " ORDER BY LENDTIME DESC".
            if (isOrderBy) {
                return this.GetAll(context, null);
            } else {
                return this.GetAll(null, context);
            }
        }

        public EntityList<EPadrecordLendData> GetAll(string orderBy,string sqlText)
        {
            try
            {
                EntityList<EPadrecordLendData> returnValue = new EntityList<EPadrecordLendData>();
                // orderBy and sqlText are inserted verbatim into the statement text, not bound as
                // parameters. A replacement sqlText still gets the ORDER BY suffix, so it must end
                // where an ORDER BY can follow and must select all ten columns GetData reads.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT APPLYTIME,INHOSID,INHOSTIMES,LENDDOCTORID,LENDOFFICEID,LENDTIME,OPERATORID,OVERTIME,REMARK,STATE FROM E_PADRECORD_LEND" + orderBy : sqlText + orderBy;
                // The using block closes the reader even if GetData throws; an empty result yields
                // an empty list, never null.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadrecordLendData entity = this.GetData(reader);
                        returnValue.Add(entity);
                    }
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        public EntityList<EPadrecordLendData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same flag convention as GetAll(bool, string): with isOrderBy true, context becomes
            // the ORDER BY expression; otherwise it replaces the SELECT that the WHERE clause is
            // appended to.
            if (isOrderBy) {
                return this.Get(whereClause, context, null);
            } else {
                return this.Get(whereClause, null, context);
            }
        }

        public EntityList<EPadrecordLendData> Get(string whereClause, string orderBy,string sqlText)
        {
            try
            {
                EntityList<EPadrecordLendData> returnValue = new EntityList<EPadrecordLendData>();
                // Pieces are appended in the order SELECT, WHERE, ORDER BY. For example,
                // Get("STATE=0", "APPLYTIME", null) runs the default SELECT followed by " WHERE
                // STATE=0 ORDER BY APPLYTIME". A replacement sqlText receives the same suffixes,
                // so it must be a statement to which them can be appended.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT APPLYTIME,INHOSID,INHOSTIMES,LENDDOCTORID,LENDOFFICEID,LENDTIME,OPERATORID,OVERTIME,REMARK,STATE FROM E_PADRECORD_LEND" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadrecordLendData entity = this.GetData(reader);
                        returnValue.Add(entity);
                    }
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        public EPadrecordLendData GetByPrimaryKey(string inhosid, int inhostimes, string lenddoctorid)
        {
            return this.GetByPrimaryKey(inhosid, inhostimes, lenddoctorid, null);
        }

        public EPadrecordLendData GetByPrimaryKey(string inhosid, int inhostimes, string lenddoctorid, string sqlText)
        {
            try
            {
                EPadrecordLendData entity = null;
                // A replacement sqlText is still bound with @INHOSID, @INHOSTIMES and
                // @LENDDOCTORID, so it should use those parameter names and select the ten
                // standard columns.
                sqlText = string.IsNullOrEmpty(sqlText) ? 
                @"SELECT APPLYTIME,INHOSID,INHOSTIMES,LENDDOCTORID,LENDOFFICEID,LENDTIME,OPERATORID,OVERTIME,REMARK,STATE FROM E_PADRECORD_LEND WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID" : sqlText;
                QueryParameterCollection parameter = new QueryParameterCollection();
                            parameter.Add("@INHOSID", inhosid);
                parameter.Add("@INHOSTIMES", inhostimes);
                parameter.Add("@LENDDOCTORID", lenddoctorid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameter))
                {
                    // If several rows come back, the loop keeps the last one; with no row the
                    // method returns null.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                    return entity;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据当前时间删除数据库中超出有效时限的数据
        /// </summary>
        public void DeleteLowOverTimes()
        {
            // The comparison uses the database clock, not the application's. Rows whose OVERTIME
            // is NULL never satisfy it, so they are kept. Rows approved by Audit become eligible
            // three days after approval.
            string sqlText = "DELETE FROM  E_PADRECORD_LEND where OVERTIME<=CURRENT TIMESTAMP";
            try
            {
                this.data.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得医生申请
        /// </summary>
        /// <param name="doctorid">若为空则取所有医生</param>
        /// <param name="state">状态 -1为全部 0为申请未允许 1为申请允许</param>
        public EntityList<EPadrecordLendData> GetLends(string doctorid, int state)
        {
            EntityList<EPadrecordLendData> returnValue = new EntityList<EPadrecordLendData>();
            // A null or empty doctorid becomes "0000000000" (an empty string padded right with ten
            // '0' characters). The SQL's OR @LENDDOCTORID='0000000000' branch treats this value as
            // all doctors, while a non-empty id is passed unchanged.
            if (string.IsNullOrEmpty(doctorid))
            {
                doctorid = doctorid ?? string.Empty;
                doctorid = doctorid.PadRight(10, '0');
            }
            

            // Inner joins keep only requests whose lending doctor exists in T_USERS and whose
            // admission has an H_LEAVEHOS_RECORD row without the '中途结转' mark and a matching
            // T_PATIENT_INFO row. STATE=-1 disables the state filter. E_PADRECORD_LEND.* supplies
            // the ten columns GetData needs, and the callback reads the two joined name columns.
            string sqlText =
                @"SELECT E_PADRECORD_LEND.*,T_USERS.USERNAME,T_PATIENT_INFO.PATIENTNAME FROM E_PADRECORD_LEND ,T_USERS,H_LEAVEHOS_RECORD,T_PATIENT_INFO WHERE E_PADRECORD_LEND.LENDDOCTORID = T_USERS.USERID AND E_PADRECORD_LEND.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND E_PADRECORD_LEND.INHOSTIMES=H_LEAVEHOS_RECORD.INHOSTIMES AND H_LEAVEHOS_RECORD.MARK!='中途结转' AND H_LEAVEHOS_RECORD.DIAGNOSEID= T_PATIENT_INFO.DIAGNOSEID AND (LENDDOCTORID=@LENDDOCTORID OR @LENDDOCTORID='0000000000') AND (STATE=@STATE OR @STATE=-1)";
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@LENDDOCTORID", doctorid);
            parameter.Add("@STATE", state);

            // Unlike the CRUD methods, this query is not wrapped in a try block, so errors reach
            // the caller without being rewrapped as LogonException.
            using (IDataReader reader = this.data.ExecuteReader(sqlText, parameter))
            {
                while (reader.Read())
                {
                    EPadrecordLendData entity = new EPadrecordLendData();
                    entity = GetData(reader, (iDataReader, ePadrecordLendData) =>
                    {
                        if (iDataReader["USERNAME"] != DBNull.Value)
                        {
                            ePadrecordLendData.Username = iDataReader["USERNAME"].ToString();
                        }
                        if (iDataReader["PATIENTNAME"] != DBNull.Value)
                        {
                            ePadrecordLendData.Patientname = iDataReader["PATIENTNAME"].ToString();
                        }
                    });
                    returnValue.Add(entity);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 审核借阅
        /// </summary>
        public void Audit(string inhosid, int inhostimes, string lenddoctorid)
        {
            // Approval sets STATE to 1, starts LENDTIME at the database's current time and sets
            // OVERTIME three days later using a DB2 labeled duration. DeleteLowOverTimes later
            // removes the row once that moment passes. The affected-row count is discarded, so
            // auditing a key with no row does nothing and raises no error.
            string sqlText = @"UPDATE E_PADRECORD_LEND SET STATE=1,OVERTIME=CURRENT TIMESTAMP+3 DAYS,LENDTIME=CURRENT TIMESTAMP WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@INHOSID", inhosid);
            parameter.Add("@INHOSTIMES", inhostimes);
            parameter.Add("@LENDDOCTORID", lenddoctorid);
            try
            {
                this.data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet GetLendsOffices(string WORKKIND)
        {
            // Each half of the UNION ALL joins pending requests (STATE = 0) to in-hospital or
            // left-hospital admissions, then LEFT JOINs T_OFFICE filtered by the requested work
            // kind and STOPFLAG = 0. GROUP BY collapses repeats so each office appears once.
            // Because the office join is outer, admissions whose office does not match WORKKIND
            // still produce a row with NULL OFFICEID and OFFICE, grouped into a single such row.
            string sqlText = @"select OFFICEID,OFFICE from (
SELECT t.OFFICEID,t.OFFICE FROM H_INHOS_RECORD h
left join T_OFFICE t on t.WORKKIND = @WORKKIND and t.STOPFLAG = 0 and t.OFFICEID = h.INHOSOFFICEID,E_PADRECORD_LEND e
where h.INHOSID = e.INHOSID and h.INHOSTIMES = e.INHOSTIMES and e.STATE = 0 AND h.MARK!='中途结转' 
union all
SELECT t.OFFICEID,t.OFFICE FROM H_LEAVEHOS_RECORD h
left join T_OFFICE t on t.WORKKIND = @WORKKIND and t.STOPFLAG = 0 and t.OFFICEID = h.INHOSOFFICEID,E_PADRECORD_LEND e
where h.INHOSID = e.INHOSID and h.INHOSTIMES = e.INHOSTIMES and e.STATE = 0 AND h.MARK!='中途结转' 
) s
group by s.OFFICEID,s.OFFICE";
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@WORKKIND", WORKKIND);
            // ExecuteDataset fills the supplied DataSet, which is returned even when no rows
            // match.
            DataSet returnValue=new DataSet();
            this.data.ExecuteDataset(sqlText, parameter, returnValue);
            return returnValue;
        }

        public EntityList<EPadrecordLendData> GetLendsAll(string officeid, int state)
        {
            EntityList<EPadrecordLendData> returnValue = new EntityList<EPadrecordLendData>();
            // Unlike GetLends, state must match exactly (-1 is not a wildcard here), and results
            // are limited to one admission office. The first half reads left-hospital records and
            // the second reads in-hospital ones, each tagging its rows with its own StateType
            // literal. BEDDATE is aliased to LEAVEHOSDATE so both halves share column names for
            // UNION ALL and for the callback. The charge doctor and office come from LEFT JOINs,
            // so those columns may be NULL.
            string sqlText =
                @"select E_PADRECORD_LEND.*,T_USERS.USERNAME,T_PATIENT_INFO.PATIENTNAME,'出院' as StateType,
                            H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE,T_PATIENT_INFO.SEX,T.USERNAME AS CHARGEDOCTORNAME,f.OFFICE
                            from E_PADRECORD_LEND ,T_USERS,H_LEAVEHOS_RECORD
                            LEFT JOIN T_USERS T ON T.USERID = H_LEAVEHOS_RECORD.CHARGEDOCTORID
                            left join T_OFFICE f on  f.OFFICEID = 	H_LEAVEHOS_RECORD.INHOSOFFICEID	and f.WORKKIND = '临床' and f.STOPFLAG = 0
                            ,T_PATIENT_INFO 
                            where E_PADRECORD_LEND.LENDDOCTORID = T_USERS.USERID AND E_PADRECORD_LEND.INHOSID=H_LEAVEHOS_RECORD.INHOSID 
                             AND E_PADRECORD_LEND.INHOSTIMES=H_LEAVEHOS_RECORD.INHOSTIMES AND H_LEAVEHOS_RECORD.MARK!='中途结转' 
                             AND H_LEAVEHOS_RECORD.DIAGNOSEID= T_PATIENT_INFO.DIAGNOSEID and H_LEAVEHOS_RECORD.INHOSOFFICEID = @OFFICEID
                             AND STATE=@STATE 
                            union all
                            select E_PADRECORD_LEND.*,T_USERS.USERNAME,T_PATIENT_INFO.PATIENTNAME,'在院' as StateType,
                            H_INHOS_RECORD.ENTERHOSDATE,H_INHOS_RECORD.BEDDATE as LEAVEHOSDATE,T_PATIENT_INFO.SEX,T.USERNAME AS CHARGEDOCTORNAME,f.OFFICE
                            from E_PADRECORD_LEND ,T_USERS,H_INHOS_RECORD
                            LEFT JOIN T_USERS T ON T.USERID = H_INHOS_RECORD.CHARGEDOCTORID
                            left join T_OFFICE f on  f.OFFICEID = 	H_INHOS_RECORD.INHOSOFFICEID and f.WORKKIND = '临床' and f.STOPFLAG = 0
                            ,T_PATIENT_INFO 
                            where E_PADRECORD_LEND.LENDDOCTORID = T_USERS.USERID AND E_PADRECORD_LEND.INHOSID=H_INHOS_RECORD.INHOSID 
                             AND E_PADRECORD_LEND.INHOSTIMES=H_INHOS_RECORD.INHOSTIMES AND H_INHOS_RECORD.MARK!='中途结转' 
                             AND H_INHOS_RECORD.DIAGNOSEID= T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSOFFICEID = @OFFICEID
                             AND STATE=@STATE 
";
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@STATE", state);
            parameter.Add("@OFFICEID", officeid);
            using (IDataReader reader = this.data.ExecuteReader(sqlText, parameter))
            {
                while (reader.Read())
                {
                    EPadrecordLendData entity = new EPadrecordLendData();
                    entity = GetData(reader, (iDataReader, ePadrecordLendData) =>
                    {
                        if (iDataReader["USERNAME"] != DBNull.Value)
                        {
                            ePadrecordLendData.Username = iDataReader["USERNAME"].ToString();
                        }
                        if (iDataReader["PATIENTNAME"] != DBNull.Value)
                        {
                            ePadrecordLendData.Patientname = iDataReader["PATIENTNAME"].ToString();
                        }
                        if (iDataReader["StateType"] != DBNull.Value)
                        {
                            ePadrecordLendData.StateType = iDataReader["StateType"].ToString();
                        }
                        if (iDataReader["ENTERHOSDATE"] != DBNull.Value)
                        {
                            // Dates are converted to strings and parsed back with
                            // Convert.ToDateTime, so parsing follows the current culture's date
                            // format.
                            ePadrecordLendData.InhosTime = Convert.ToDateTime(iDataReader["ENTERHOSDATE"].ToString());
                        }
                        if (iDataReader["LEAVEHOSDATE"] != DBNull.Value)
                        {
                            // For in-hospital rows the aliased column holds BEDDATE, so OutHosTime
                            // receives the bed date rather than a discharge date.
                            ePadrecordLendData.OutHosTime = Convert.ToDateTime(iDataReader["LEAVEHOSDATE"].ToString());
                        }
                        if (iDataReader["SEX"] != DBNull.Value)
                        {
                            ePadrecordLendData.Sex = iDataReader["SEX"].ToString();
                        }
                        if (iDataReader["CHARGEDOCTORNAME"] != DBNull.Value)
                        {
                            ePadrecordLendData.ChargeDoctorName = iDataReader["CHARGEDOCTORNAME"].ToString();
                        }
                        // OFFICE is NULL when the admission office is stopped or is not of the
                        // '临床' work kind, which leaves InhosOfficeName unset.
                        if (iDataReader["OFFICE"] != DBNull.Value)
                        {
                            ePadrecordLendData.InhosOfficeName = iDataReader["OFFICE"].ToString();
                        }
                    });
                    returnValue.Add(entity);
                }
            }
            return returnValue;
        }
    }
}
