/*
 * Maps rows of the C_TEMPMEDORD table to CTempmedordData entities and back, through an IDataAccess
 * handed in by the caller. Every read path ends in GetData, which copies each non-null column onto
 * a fresh entity, runs an optional hook for extra columns, and then calls AcceptChange. Insert,
 * Update and Delete bind entity properties or key values as named parameters. Update, Delete and
 * GetByPrimaryKey all match rows on the same four columns: CHILDNO, CURRENTINHOSMARK, INHOSID and
 * PARENTNO. Each method that reaches the database rethrows any exception as LogonException,
 * keeping the original message and the original exception as the inner one.
 */
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;
using System.Data;
using System;

namespace EntityDAO.His.EMRPAD
{
    public class CTempmedordDAO
    {        
        /// <summary>
        /// Shared by every query in this instance; the class only calls through it and never
        /// creates or disposes it, so its connection lifetime belongs to whoever built it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// There is no null check here, so a null data only shows up on the first query, as a
        /// LogonException wrapping the NullReferenceException thrown inside that method's try
        /// block.
        /// </summary>
        public CTempmedordDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Plain mapping with no extra columns; used by GetAll, Get and GetByPrimaryKey.
        /// </summary>
        private CTempmedordData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads one row at the reader's current position, so the caller must already have called
        /// Read and had it return true. Columns are looked up by name, so any custom SQL fed
        /// through this must return every column in the default SELECT list under those names. A
        /// DBNull column is skipped and leaves that property at whatever the new entity starts
        /// with. Non-null values go through Convert, so a column whose value can't convert to the
        /// target type throws here and aborts the whole read.
        /// </summary>
        private CTempmedordData GetData(IDataReader reader, Action<IDataReader, CTempmedordData> action)
        {
            var entity = new CTempmedordData();
            
            // String columns are copied with ToString; numeric and date columns use
            // Convert.ToInt32, Convert.ToDecimal or Convert.ToDateTime, all behind the same DBNull
            // test.
            if (reader["AFFIRMANT"] != DBNull.Value)
            entity.Affirmant = reader["AFFIRMANT"].ToString();

            if (reader["AFFIRMTIME"] != DBNull.Value)
                entity.Affirmtime = Convert.ToDateTime(reader["AFFIRMTIME"]);

            if (reader["AMOUNT"] != DBNull.Value)
                entity.Amount = Convert.ToDecimal(reader["AMOUNT"]);

            if (reader["CHILDNO"] != DBNull.Value)
                entity.Childno = Convert.ToInt32(reader["CHILDNO"]);

            if (reader["CHILDREN"] != DBNull.Value)
            entity.Children = reader["CHILDREN"].ToString();

            if (reader["CURRENTINHOSMARK"] != DBNull.Value)
                entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);

            if (reader["DIAGNOSEID"] != DBNull.Value)
            entity.Diagnoseid = reader["DIAGNOSEID"].ToString();

            if (reader["DOSE"] != DBNull.Value)
                entity.Dose = Convert.ToDecimal(reader["DOSE"]);

            if (reader["DOSECOUNT"] != DBNull.Value)
                entity.Dosecount = Convert.ToInt32(reader["DOSECOUNT"]);

            if (reader["DOSEUNIT"] != DBNull.Value)
            entity.Doseunit = reader["DOSEUNIT"].ToString();

            if (reader["EXECOFFICEID"] != DBNull.Value)
            entity.Execofficeid = reader["EXECOFFICEID"].ToString();

            if (reader["EXECTIMES"] != DBNull.Value)
                entity.Exectimes = Convert.ToInt32(reader["EXECTIMES"]);

            if (reader["FREQID"] != DBNull.Value)
            entity.Freqid = reader["FREQID"].ToString();

            if (reader["INHOSID"] != DBNull.Value)
            entity.Inhosid = reader["INHOSID"].ToString();

            if (reader["INVALIDMARK"] != DBNull.Value)
                entity.Invalidmark = Convert.ToInt32(reader["INVALIDMARK"]);

            if (reader["INVALIDOPERATOR"] != DBNull.Value)
            entity.Invalidoperator = reader["INVALIDOPERATOR"].ToString();

            if (reader["INVALIDTIME"] != DBNull.Value)
                entity.Invalidtime = Convert.ToDateTime(reader["INVALIDTIME"]);

            if (reader["IRRRESULT"] != DBNull.Value)
            entity.Irrresult = reader["IRRRESULT"].ToString();

            if (reader["ISAFFIRM"] != DBNull.Value)
                entity.Isaffirm = Convert.ToInt32(reader["ISAFFIRM"]);

            if (reader["ISAPPLICATION"] != DBNull.Value)
                entity.Isapplication = Convert.ToInt32(reader["ISAPPLICATION"]);

            if (reader["ITEMNO"] != DBNull.Value)
            entity.Itemno = reader["ITEMNO"].ToString();

            if (reader["LSTEXECDATE"] != DBNull.Value)
                entity.Lstexecdate = Convert.ToDateTime(reader["LSTEXECDATE"]);

            if (reader["MEDORD"] != DBNull.Value)
            entity.Medord = reader["MEDORD"].ToString();

            if (reader["MEDORDDOCTORID"] != DBNull.Value)
            entity.Medorddoctorid = reader["MEDORDDOCTORID"].ToString();

            if (reader["MEDORDNURSEID"] != DBNull.Value)
            entity.Medordnurseid = reader["MEDORDNURSEID"].ToString();

            if (reader["MEDORDTYPE"] != DBNull.Value)
            entity.Medordtype = reader["MEDORDTYPE"].ToString();

            if (reader["NARID"] != DBNull.Value)
            entity.Narid = reader["NARID"].ToString();

            if (reader["NOTE"] != DBNull.Value)
            entity.Note = reader["NOTE"].ToString();

            if (reader["OCCURDATE"] != DBNull.Value)
                entity.Occurdate = Convert.ToDateTime(reader["OCCURDATE"]);

            if (reader["OPERATIONID"] != DBNull.Value)
            entity.Operationid = reader["OPERATIONID"].ToString();

            if (reader["OPERATORID"] != DBNull.Value)
            entity.Operatorid = reader["OPERATORID"].ToString();

            if (reader["OUTHOSMED"] != DBNull.Value)
                entity.Outhosmed = Convert.ToInt32(reader["OUTHOSMED"]);

            if (reader["PARENTNO"] != DBNull.Value)
                entity.Parentno = Convert.ToInt32(reader["PARENTNO"]);

            if (reader["PAYSUM"] != DBNull.Value)
                entity.Paysum = Convert.ToDecimal(reader["PAYSUM"]);

            if (reader["STARTTIME"] != DBNull.Value)
                entity.Starttime = Convert.ToDateTime(reader["STARTTIME"]);

            if (reader["TOTALAMOUNT"] != DBNull.Value)
                entity.Totalamount = Convert.ToDecimal(reader["TOTALAMOUNT"]);

            if (reader["UNITPRICE"] != DBNull.Value)
                entity.Unitprice = Convert.ToDecimal(reader["UNITPRICE"]);

            if (reader["USAGEID"] != DBNull.Value)
            entity.Usageid = reader["USAGEID"].ToString();

            if (reader["WARN"] != DBNull.Value)
                entity.Warn = Convert.ToInt32(reader["WARN"]);

            // The hook lets a caller copy columns outside the standard list, such as OFFICE in
            // GetByInhosid, before the entity is finalised.
            if (action != null)
            {
                action(reader, entity);
            }

            // Runs last, after the hook, so that assignments made by the hook also come before
            // AcceptChange.
            entity.AcceptChange();
            
            return entity;
        }
        
        
        /// <summary>
        /// 插入
        /// </summary>
        public int Insert(CTempmedordData entity)
        {
            try
            {

                // Writes all mapped columns, including the four key columns, so the caller must
                // fill in the key on the entity before inserting.
                string sqlText = "INSERT INTO C_TEMPMEDORD (AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISAPPLICATION,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NARID,NOTE,OCCURDATE,OPERATIONID,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,TOTALAMOUNT,UNITPRICE,USAGEID,WARN) VALUES (@AFFIRMANT,@AFFIRMTIME,@AMOUNT,@CHILDNO,@CHILDREN,@CURRENTINHOSMARK,@DIAGNOSEID,@DOSE,@DOSECOUNT,@DOSEUNIT,@EXECOFFICEID,@EXECTIMES,@FREQID,@INHOSID,@INVALIDMARK,@INVALIDOPERATOR,@INVALIDTIME,@IRRRESULT,@ISAFFIRM,@ISAPPLICATION,@ITEMNO,@LSTEXECDATE,@MEDORD,@MEDORDDOCTORID,@MEDORDNURSEID,@MEDORDTYPE,@NARID,@NOTE,@OCCURDATE,@OPERATIONID,@OPERATORID,@OUTHOSMED,@PARENTNO,@PAYSUM,@STARTTIME,@TOTALAMOUNT,@UNITPRICE,@USAGEID,@WARN)";
                // Values are passed as parameters rather than spliced into the SQL text, so
                // property contents are never parsed as SQL.
                QueryParameterCollection cmdParms = new QueryParameterCollection();
                
                cmdParms.Add("@AFFIRMANT", entity.Affirmant);
                
                cmdParms.Add("@AFFIRMTIME", entity.Affirmtime);
                
                cmdParms.Add("@AMOUNT", entity.Amount);
                
                cmdParms.Add("@CHILDNO", entity.Childno);
                
                cmdParms.Add("@CHILDREN", entity.Children);
                
                cmdParms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                
                cmdParms.Add("@DIAGNOSEID", entity.Diagnoseid);
                
                cmdParms.Add("@DOSE", entity.Dose);
                
                cmdParms.Add("@DOSECOUNT", entity.Dosecount);
                
                cmdParms.Add("@DOSEUNIT", entity.Doseunit);
                
                cmdParms.Add("@EXECOFFICEID", entity.Execofficeid);
                
                cmdParms.Add("@EXECTIMES", entity.Exectimes);
                
                cmdParms.Add("@FREQID", entity.Freqid);
                
                cmdParms.Add("@INHOSID", entity.Inhosid);
                
                cmdParms.Add("@INVALIDMARK", entity.Invalidmark);
                
                cmdParms.Add("@INVALIDOPERATOR", entity.Invalidoperator);
                
                cmdParms.Add("@INVALIDTIME", entity.Invalidtime);
                
                cmdParms.Add("@IRRRESULT", entity.Irrresult);
                
                cmdParms.Add("@ISAFFIRM", entity.Isaffirm);
                
                cmdParms.Add("@ISAPPLICATION", entity.Isapplication);
                
                cmdParms.Add("@ITEMNO", entity.Itemno);
                
                cmdParms.Add("@LSTEXECDATE", entity.Lstexecdate);
                
                cmdParms.Add("@MEDORD", entity.Medord);
                
                cmdParms.Add("@MEDORDDOCTORID", entity.Medorddoctorid);
                
                cmdParms.Add("@MEDORDNURSEID", entity.Medordnurseid);
                
                cmdParms.Add("@MEDORDTYPE", entity.Medordtype);
                
                cmdParms.Add("@NARID", entity.Narid);
                
                cmdParms.Add("@NOTE", entity.Note);
                
                cmdParms.Add("@OCCURDATE", entity.Occurdate);
                
                cmdParms.Add("@OPERATIONID", entity.Operationid);
                
                cmdParms.Add("@OPERATORID", entity.Operatorid);
                
                cmdParms.Add("@OUTHOSMED", entity.Outhosmed);
                
                cmdParms.Add("@PARENTNO", entity.Parentno);
                
                cmdParms.Add("@PAYSUM", entity.Paysum);
                
                cmdParms.Add("@STARTTIME", entity.Starttime);
                
                cmdParms.Add("@TOTALAMOUNT", entity.Totalamount);
                
                cmdParms.Add("@UNITPRICE", entity.Unitprice);
                
                cmdParms.Add("@USAGEID", entity.Usageid);
                
                cmdParms.Add("@WARN", entity.Warn);
                

                // Returns the count that data.ExecuteNonQuery reports for the statement.
                return data.ExecuteNonQuery(sqlText, cmdParms);
            }
            catch(Exception ex)
            {
                // Keeps ex as the inner exception, so callers can still reach the original
                // database error through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int Update(CTempmedordData entity)
        {
            try
            {
            
                // The SET list leaves out the four key columns, which appear only in WHERE. Update
                // therefore can never change a row's key; moving an order to a different key needs
                // a Delete followed by an Insert. If no row has the entity's key, nothing is
                // changed.
                string sqlText = "UPDATE C_TEMPMEDORD SET AFFIRMANT=@AFFIRMANT,AFFIRMTIME=@AFFIRMTIME,AMOUNT=@AMOUNT,CHILDREN=@CHILDREN,DIAGNOSEID=@DIAGNOSEID,DOSE=@DOSE,DOSECOUNT=@DOSECOUNT,DOSEUNIT=@DOSEUNIT,EXECOFFICEID=@EXECOFFICEID,EXECTIMES=@EXECTIMES,FREQID=@FREQID,INVALIDMARK=@INVALIDMARK,INVALIDOPERATOR=@INVALIDOPERATOR,INVALIDTIME=@INVALIDTIME,IRRRESULT=@IRRRESULT,ISAFFIRM=@ISAFFIRM,ISAPPLICATION=@ISAPPLICATION,ITEMNO=@ITEMNO,LSTEXECDATE=@LSTEXECDATE,MEDORD=@MEDORD,MEDORDDOCTORID=@MEDORDDOCTORID,MEDORDNURSEID=@MEDORDNURSEID,MEDORDTYPE=@MEDORDTYPE,NARID=@NARID,NOTE=@NOTE,OCCURDATE=@OCCURDATE,OPERATIONID=@OPERATIONID,OPERATORID=@OPERATORID,OUTHOSMED=@OUTHOSMED,PAYSUM=@PAYSUM,STARTTIME=@STARTTIME,TOTALAMOUNT=@TOTALAMOUNT,UNITPRICE=@UNITPRICE,USAGEID=@USAGEID,WARN=@WARN WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND PARENTNO=@PARENTNO";
                QueryParameterCollection cmdParms = new QueryParameterCollection();
                
                cmdParms.Add("@AFFIRMANT", entity.Affirmant);
                
                cmdParms.Add("@AFFIRMTIME", entity.Affirmtime);
                
                cmdParms.Add("@AMOUNT", entity.Amount);
                
                cmdParms.Add("@CHILDREN", entity.Children);
                
                cmdParms.Add("@DIAGNOSEID", entity.Diagnoseid);
                
                cmdParms.Add("@DOSE", entity.Dose);
                
                cmdParms.Add("@DOSECOUNT", entity.Dosecount);
                
                cmdParms.Add("@DOSEUNIT", entity.Doseunit);
                
                cmdParms.Add("@EXECOFFICEID", entity.Execofficeid);
                
                cmdParms.Add("@EXECTIMES", entity.Exectimes);
                
                cmdParms.Add("@FREQID", entity.Freqid);
                
                cmdParms.Add("@INVALIDMARK", entity.Invalidmark);
                
                cmdParms.Add("@INVALIDOPERATOR", entity.Invalidoperator);
                
                cmdParms.Add("@INVALIDTIME", entity.Invalidtime);
                
                cmdParms.Add("@IRRRESULT", entity.Irrresult);
                
                cmdParms.Add("@ISAFFIRM", entity.Isaffirm);
                
                cmdParms.Add("@ISAPPLICATION", entity.Isapplication);
                
                cmdParms.Add("@ITEMNO", entity.Itemno);
                
                cmdParms.Add("@LSTEXECDATE", entity.Lstexecdate);
                
                cmdParms.Add("@MEDORD", entity.Medord);
                
                cmdParms.Add("@MEDORDDOCTORID", entity.Medorddoctorid);
                
                cmdParms.Add("@MEDORDNURSEID", entity.Medordnurseid);
                
                cmdParms.Add("@MEDORDTYPE", entity.Medordtype);
                
                cmdParms.Add("@NARID", entity.Narid);
                
                cmdParms.Add("@NOTE", entity.Note);
                
                cmdParms.Add("@OCCURDATE", entity.Occurdate);
                
                cmdParms.Add("@OPERATIONID", entity.Operationid);
                
                cmdParms.Add("@OPERATORID", entity.Operatorid);
                
                cmdParms.Add("@OUTHOSMED", entity.Outhosmed);
                
                cmdParms.Add("@PAYSUM", entity.Paysum);
                
                cmdParms.Add("@STARTTIME", entity.Starttime);
                
                cmdParms.Add("@TOTALAMOUNT", entity.Totalamount);
                
                cmdParms.Add("@UNITPRICE", entity.Unitprice);
                
                cmdParms.Add("@USAGEID", entity.Usageid);
                
                cmdParms.Add("@WARN", entity.Warn);
                
                // The key parameters bound here feed the WHERE clause, not the SET list.
                cmdParms.Add("@CHILDNO", entity.Childno);
                
                cmdParms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                
                cmdParms.Add("@INHOSID", entity.Inhosid);
                
                cmdParms.Add("@PARENTNO", entity.Parentno);
                

                // The returned count can be checked to see whether the key matched any row.
                return data.ExecuteNonQuery(sqlText, cmdParms);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(
            Int32 childno,
            Int32 currentinhosmark,
            String inhosid,
            Int32 parentno)
        {
            try
            {
                // Only rows that match all four key values are removed; a partial key can't be
                // used to delete a group of rows.
                string sqlText = "DELETE FROM C_TEMPMEDORD WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND PARENTNO=@PARENTNO";
                QueryParameterCollection cmdParms = new QueryParameterCollection();
                
                        cmdParms.Add("@CHILDNO", childno);
                        
                        cmdParms.Add("@CURRENTINHOSMARK", currentinhosmark);
                        
                        cmdParms.Add("@INHOSID", inhosid);
                        
                        cmdParms.Add("@PARENTNO", parentno);
                        

                return data.ExecuteNonQuery(sqlText, cmdParms);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// With both arguments null, the worker overload builds the default SELECT of the whole
        /// table with no ORDER BY.
        /// </summary>
        public EntityList<CTempmedordData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The flag decides what context means. With true, context is ORDER BY text, so
        /// GetAll(true, "STARTTIME DESC") runs the default SELECT followed by " ORDER BY STARTTIME
        /// DESC". With false, context replaces the whole statement and no ordering is added.
        /// </summary>
        public EntityList<CTempmedordData> GetAll(Boolean isOrderBy, String context)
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
        /// Empty strings are treated the same as null for both arguments. The orderBy text gets "
        /// ORDER BY " in front of it and is then appended as-is. When sqlText is supplied, orderBy
        /// is appended to it too.
        /// </summary>
        public EntityList<CTempmedordData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                EntityList<CTempmedordData> entityList = new EntityList<CTempmedordData>();

                // Reassigns the parameter to its final SQL fragment: either an empty string or the
                // ORDER BY clause with a leading space.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISAPPLICATION,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NARID,NOTE,OCCURDATE,OPERATIONID,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_TEMPMEDORD" + orderBy) : (sqlText + orderBy);

                // The query runs with no parameters, so any values have to be written into the
                // text itself. The using block closes the reader even when GetData throws partway
                // through, and in that case the partly filled list is dropped.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // An empty result gives an empty list, never null.
                    while (reader.Read())
                    {
                        CTempmedordData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filters the default SELECT by whereClause, with no ordering.
        /// </summary>
        public EntityList<CTempmedordData> Get(String whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same flag rule as GetAll(bool, string): true makes context the ORDER BY text, false
        /// makes it a replacement SELECT that still has whereClause appended.
        /// </summary>
        public EntityList<CTempmedordData> Get(String whereClause, Boolean isOrderBy, String context)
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
        /// Builds the statement as select text, then " WHERE " plus whereClause, then " ORDER BY "
        /// plus orderBy, leaving out any part that is empty. For example, whereClause
        /// "INVALIDMARK=0" with orderBy "STARTTIME" gives the default SELECT followed by " WHERE
        /// INVALIDMARK=0 ORDER BY STARTTIME". A custom sqlText gets the same WHERE added after it,
        /// so it must not already end in its own WHERE clause.
        /// </summary>
        public EntityList<CTempmedordData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                EntityList<CTempmedordData> entityList = new EntityList<CTempmedordData>();

                // The condition text is inserted exactly as given, with no parameters, so it must
                // be a complete SQL condition.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISAPPLICATION,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NARID,NOTE,OCCURDATE,OPERATIONID,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_TEMPMEDORD" + whereClause + orderBy) : (sqlText + whereClause + orderBy);

                // Same reader handling as GetAll: no parameters are sent, and the reader is closed
                // when the block ends.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CTempmedordData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Uses the built-in key query.
        /// </summary>
        public CTempmedordData GetByPrimaryKey(
            Int32 childno,
            Int32 currentinhosmark,
            String inhosid,
            Int32 parentno)
        {
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, null);
        }

        public CTempmedordData GetByPrimaryKey(
            Int32 childno,
            Int32 currentinhosmark,
            String inhosid,
            Int32 parentno, String sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must check for null before using the
                // result.
                CTempmedordData entity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISAPPLICATION,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NARID,NOTE,OCCURDATE,OPERATIONID,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_TEMPMEDORD WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND PARENTNO=@PARENTNO" : sqlText;
                QueryParameterCollection cmdParms = new QueryParameterCollection();
                
                cmdParms.Add("@CHILDNO", childno);
                
                cmdParms.Add("@CURRENTINHOSMARK", currentinhosmark);
                
                cmdParms.Add("@INHOSID", inhosid);
                
                cmdParms.Add("@PARENTNO", parentno);
                

                using (IDataReader reader = data.ExecuteReader(sqlText, cmdParms))
                {
                    // The loop keeps overwriting entity, so if a custom query returns several
                    // rows, the last row read is the one returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception ex)
            {
                // Wrapped like the other reads, so a failed lookup shows up as LogonException and
                // not as a null result.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every order row for one INHOSID, each joined to T_OFFICE so the entity also
        /// carries the name of its executing office.
        /// </summary>
        public EntityList<CTempmedordData> GetByInhosid(string inhosid, string sqlText)
        {
            try
            {
                var list = new EntityList<CTempmedordData>();

                // The default query joins C_TEMPMEDORD to T_OFFICE on EXECOFFICEID = OFFICEID.
                // Through that join, an order whose EXECOFFICEID has no matching OFFICEID, or is
                // null, is left out of the results. A custom sqlText must bind @INHOSID and return
                // OFFICE as well as all the standard columns, because both GetData and the hook
                // below read them by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,OFFICE,EXECTIMES,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISAPPLICATION,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NARID,NOTE,OCCURDATE,OPERATIONID,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_TEMPMEDORD,T_OFFICE WHERE C_TEMPMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID AND INHOSID=@INHOSID" : sqlText;
                var cmdParms = new QueryParameterCollection();

                cmdParms.Add("@INHOSID", inhosid);

                using (var reader = data.ExecuteReader(sqlText, cmdParms))
                {
                    while (reader.Read())
                    {
                        // The hook runs inside GetData, before AcceptChange, and copies OFFICE
                        // onto the entity only when it isn't DBNull; otherwise Office keeps its
                        // starting value.
                        CTempmedordData entity = GetData(reader, (iDataReader, cTempmedordData) => {
                            if (iDataReader["OFFICE"] != DBNull.Value)
                            {
                                cTempmedordData.Office = iDataReader["OFFICE"].ToString();
                            }
                        });
                        list.Add(entity);
                    }
                }

                // An INHOSID with no matching orders, or none with a matching office, gives an
                // empty list.
                return list;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
