/*
 * Maps rows of the C_LONGTERMMEDORD table to CLongtermmedordData entities and back, running every
 * statement through the injected IDataAccess. Insert, Update and Delete build parameterized
 * statements. The read methods build SELECT text, run a reader and pass each row through GetData,
 * which copies the non-null columns into a new entity and then calls AcceptChange. Four columns
 * together (CHILDNO, CURRENTINHOSMARK, INHOSID, PARENTNO) identify one row for Update, Delete and
 * GetByPrimaryKey. The methods that reach the database rethrow any failure as LogonException,
 * keeping the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using Sylatro.ExceptionManagement;
using System.Data.OracleClient;

namespace EntityDAO.His.EMRPAD {
    /// <summary>
    /// Entity CLongtermmedordDAO
    /// Table name: C_LONGTERMMEDORD
    /// </summary>
    public class CLongtermmedordDAO {
        /// <summary>
        /// The only state the class keeps; every query and command in this class goes through this
        /// accessor, so one DAO instance uses whatever connection or session that accessor wraps.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// The accessor is stored without a null check, so a null value surfaces only at the first
        /// database call, where the catch blocks rethrow it as LogonException.
        /// </summary>
        public CLongtermmedordDAO(IDataAccess data) {
            this.data = data;
        }

        #region Method

        /// <param name="reader">IDataReader</param>
        /// <returns>CLongtermmedordData</returns>
        private CLongtermmedordData GetData(IDataReader reader) {
            // Overload for the read paths that need no extra columns; it passes a null hook, so
            // GetData fills only the standard table columns.
            return GetData(reader, null);
        }

        /// <param name="reader">IDataReader</param>
        /// <param name="action">Action[IDataReader, CLongtermmedordData]</param>
        /// <returns>CLongtermmedordData</returns>
        private CLongtermmedordData GetData(IDataReader reader, Action<IDataReader, CLongtermmedordData> action) {
            // Each column is looked up by name, so the reader must expose every column named
            // below; a SELECT that leaves one out makes the indexer throw, and the caller sees
            // that as LogonException. Extra columns in the reader are ignored unless the hook
            // reads them.
            CLongtermmedordData entity = new CLongtermmedordData();
            // A DBNull column is skipped rather than converted, so that property keeps whatever
            // value a newly constructed entity already has; the same rule applies to every column
            // below.
            if(reader["AFFIRMANT"] != DBNull.Value) {
                entity.Affirmant = reader["AFFIRMANT"].ToString();
            }
            if(reader["AFFIRMTIME"] != DBNull.Value) {
                // Convert.ToDateTime passes a provider DateTime through unchanged; a string value
                // would be parsed with the current culture instead.
                entity.Affirmtime = Convert.ToDateTime(reader["AFFIRMTIME"]);
            }
            if(reader["AMOUNT"] != DBNull.Value) {
                entity.Amount = Convert.ToDecimal(reader["AMOUNT"]);
            }
            if(reader["CHILDNO"] != DBNull.Value) {
                // Convert.ToInt32 on a decimal rounds to the nearest integer and sends halves to
                // the even neighbour, so a stored 2.5 becomes 2 and 3.5 becomes 4, with no error;
                // this applies to every integer column read here.
                entity.Childno = Convert.ToInt32(reader["CHILDNO"]);
            }
            if(reader["CHILDREN"] != DBNull.Value) {
                entity.Children = reader["CHILDREN"].ToString();
            }
            if(reader["CURRENTINHOSMARK"] != DBNull.Value) {
                entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            }
            if(reader["DAYAMOUNT"] != DBNull.Value) {
                entity.Dayamount = Convert.ToDecimal(reader["DAYAMOUNT"]);
            }
            if(reader["DIAGNOSEID"] != DBNull.Value) {
                entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
            }
            if(reader["DOSE"] != DBNull.Value) {
                entity.Dose = Convert.ToDecimal(reader["DOSE"]);
            }
            if(reader["DOSECOUNT"] != DBNull.Value) {
                entity.Dosecount = Convert.ToInt32(reader["DOSECOUNT"]);
            }
            if(reader["DOSEUNIT"] != DBNull.Value) {
                entity.Doseunit = reader["DOSEUNIT"].ToString();
            }
            if(reader["EXECOFFICEID"] != DBNull.Value) {
                entity.Execofficeid = reader["EXECOFFICEID"].ToString();
            }
            if(reader["EXECTIMES"] != DBNull.Value) {
                entity.Exectimes = Convert.ToInt32(reader["EXECTIMES"]);
            }
            if(reader["FIRSTEXECDATE"] != DBNull.Value) {
                entity.Firstexecdate = Convert.ToDateTime(reader["FIRSTEXECDATE"]);
            }
            if(reader["FIRSTEXECNURSEID"] != DBNull.Value) {
                entity.Firstexecnurseid = reader["FIRSTEXECNURSEID"].ToString();
            }
            if(reader["FREQID"] != DBNull.Value) {
                entity.Freqid = reader["FREQID"].ToString();
            }
            if(reader["INHOSID"] != DBNull.Value) {
                entity.Inhosid = reader["INHOSID"].ToString();
            }
            if(reader["INVALIDMARK"] != DBNull.Value) {
                entity.Invalidmark = Convert.ToInt32(reader["INVALIDMARK"]);
            }
            if(reader["INVALIDOPERATOR"] != DBNull.Value) {
                entity.Invalidoperator = reader["INVALIDOPERATOR"].ToString();
            }
            if(reader["INVALIDTIME"] != DBNull.Value) {
                entity.Invalidtime = Convert.ToDateTime(reader["INVALIDTIME"]);
            }
            if(reader["IRRRESULT"] != DBNull.Value) {
                entity.Irrresult = reader["IRRRESULT"].ToString();
            }
            if(reader["ISAFFIRM"] != DBNull.Value) {
                entity.Isaffirm = Convert.ToInt32(reader["ISAFFIRM"]);
            }
            if(reader["ISSENDLEECHDOM"] != DBNull.Value) {
                entity.Issendleechdom = Convert.ToInt32(reader["ISSENDLEECHDOM"]);
            }
            if(reader["ITEMNO"] != DBNull.Value) {
                entity.Itemno = reader["ITEMNO"].ToString();
            }
            if(reader["LSTEXECDATE"] != DBNull.Value) {
                entity.Lstexecdate = Convert.ToDateTime(reader["LSTEXECDATE"]);
            }
            if(reader["MEDORD"] != DBNull.Value) {
                entity.Medord = reader["MEDORD"].ToString();
            }
            if(reader["MEDORDDOCTORID"] != DBNull.Value) {
                entity.Medorddoctorid = reader["MEDORDDOCTORID"].ToString();
            }
            if(reader["MEDORDNURSEID"] != DBNull.Value) {
                entity.Medordnurseid = reader["MEDORDNURSEID"].ToString();
            }
            if(reader["MEDORDTYPE"] != DBNull.Value) {
                entity.Medordtype = reader["MEDORDTYPE"].ToString();
            }
            if(reader["NOTE"] != DBNull.Value) {
                entity.Note = reader["NOTE"].ToString();
            }
            if(reader["OCCURDATE"] != DBNull.Value) {
                entity.Occurdate = Convert.ToDateTime(reader["OCCURDATE"]);
            }
            if(reader["OPERATORID"] != DBNull.Value) {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if(reader["OUTHOSMED"] != DBNull.Value) {
                entity.Outhosmed = Convert.ToInt32(reader["OUTHOSMED"]);
            }
            if(reader["PARENTNO"] != DBNull.Value) {
                entity.Parentno = Convert.ToInt32(reader["PARENTNO"]);
            }
            if(reader["PAYSUM"] != DBNull.Value) {
                entity.Paysum = Convert.ToDecimal(reader["PAYSUM"]);
            }
            if(reader["STARTTIME"] != DBNull.Value) {
                entity.Starttime = Convert.ToDateTime(reader["STARTTIME"]);
            }
            if(reader["STOPDATE"] != DBNull.Value) {
                entity.Stopdate = Convert.ToDateTime(reader["STOPDATE"]);
            }
            if(reader["STOPDOCDATE"] != DBNull.Value) {
                entity.Stopdocdate = Convert.ToDateTime(reader["STOPDOCDATE"]);
            }
            if(reader["STOPDOCTORID"] != DBNull.Value) {
                entity.Stopdoctorid = reader["STOPDOCTORID"].ToString();
            }
            if(reader["STOPNURSEID"] != DBNull.Value) {
                entity.Stopnurseid = reader["STOPNURSEID"].ToString();
            }
            if(reader["TOTALAMOUNT"] != DBNull.Value) {
                entity.Totalamount = Convert.ToDecimal(reader["TOTALAMOUNT"]);
            }
            if(reader["UNITPRICE"] != DBNull.Value) {
                entity.Unitprice = Convert.ToDecimal(reader["UNITPRICE"]);
            }
            if(reader["USAGEID"] != DBNull.Value) {
                entity.Usageid = reader["USAGEID"].ToString();
            }
            if(reader["WARN"] != DBNull.Value) {
                entity.Warn = Convert.ToInt32(reader["WARN"]);
            }
            // The hook runs after all standard columns are set, so it can read extra columns such
            // as OFFICE in GetByInhosid and can also overwrite any value set above.
            if(action != null) {
                action(reader, entity);
            }
            // AcceptChange is called only after both the columns and the hook have been applied,
            // so values set by the hook are part of whatever state AcceptChange records on a
            // freshly loaded entity.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>Insert</summary>
        /// <param name="entity">CLongtermmedordData</param>
        /// <returns>int</returns>
        public int Insert(CLongtermmedordData entity) {
            try {
                // Every @name in the VALUES list has a matching parms.Add below; adding or
                // removing a column means changing the column list, the VALUES list and the
                // parameter list together. The four key columns are written here like any other
                // column.
                string query = @"INSERT INTO C_LONGTERMMEDORD (AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DAYAMOUNT,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FIRSTEXECDATE,FIRSTEXECNURSEID,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISSENDLEECHDOM,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NOTE,OCCURDATE,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,STOPDATE,STOPDOCDATE,STOPDOCTORID,STOPNURSEID,TOTALAMOUNT,UNITPRICE,USAGEID,WARN) VALUES (@AFFIRMANT,@AFFIRMTIME,@AMOUNT,@CHILDNO,@CHILDREN,@CURRENTINHOSMARK,@DAYAMOUNT,@DIAGNOSEID,@DOSE,@DOSECOUNT,@DOSEUNIT,@EXECOFFICEID,@EXECTIMES,@FIRSTEXECDATE,@FIRSTEXECNURSEID,@FREQID,@INHOSID,@INVALIDMARK,@INVALIDOPERATOR,@INVALIDTIME,@IRRRESULT,@ISAFFIRM,@ISSENDLEECHDOM,@ITEMNO,@LSTEXECDATE,@MEDORD,@MEDORDDOCTORID,@MEDORDNURSEID,@MEDORDTYPE,@NOTE,@OCCURDATE,@OPERATORID,@OUTHOSMED,@PARENTNO,@PAYSUM,@STARTTIME,@STOPDATE,@STOPDOCDATE,@STOPDOCTORID,@STOPNURSEID,@TOTALAMOUNT,@UNITPRICE,@USAGEID,@WARN)";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@AFFIRMANT", entity.Affirmant);
                parms.Add("@AFFIRMTIME", entity.Affirmtime);
                parms.Add("@AMOUNT", entity.Amount);
                parms.Add("@CHILDNO", entity.Childno);
                parms.Add("@CHILDREN", entity.Children);
                parms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                parms.Add("@DAYAMOUNT", entity.Dayamount);
                parms.Add("@DIAGNOSEID", entity.Diagnoseid);
                parms.Add("@DOSE", entity.Dose);
                parms.Add("@DOSECOUNT", entity.Dosecount);
                parms.Add("@DOSEUNIT", entity.Doseunit);
                parms.Add("@EXECOFFICEID", entity.Execofficeid);
                parms.Add("@EXECTIMES", entity.Exectimes);
                parms.Add("@FIRSTEXECDATE", entity.Firstexecdate);
                parms.Add("@FIRSTEXECNURSEID", entity.Firstexecnurseid);
                parms.Add("@FREQID", entity.Freqid);
                parms.Add("@INHOSID", entity.Inhosid);
                parms.Add("@INVALIDMARK", entity.Invalidmark);
                parms.Add("@INVALIDOPERATOR", entity.Invalidoperator);
                parms.Add("@INVALIDTIME", entity.Invalidtime);
                parms.Add("@IRRRESULT", entity.Irrresult);
                parms.Add("@ISAFFIRM", entity.Isaffirm);
                parms.Add("@ISSENDLEECHDOM", entity.Issendleechdom);
                parms.Add("@ITEMNO", entity.Itemno);
                parms.Add("@LSTEXECDATE", entity.Lstexecdate);
                parms.Add("@MEDORD", entity.Medord);
                parms.Add("@MEDORDDOCTORID", entity.Medorddoctorid);
                parms.Add("@MEDORDNURSEID", entity.Medordnurseid);
                parms.Add("@MEDORDTYPE", entity.Medordtype);
                parms.Add("@NOTE", entity.Note);
                parms.Add("@OCCURDATE", entity.Occurdate);
                parms.Add("@OPERATORID", entity.Operatorid);
                parms.Add("@OUTHOSMED", entity.Outhosmed);
                parms.Add("@PARENTNO", entity.Parentno);
                parms.Add("@PAYSUM", entity.Paysum);
                parms.Add("@STARTTIME", entity.Starttime);
                parms.Add("@STOPDATE", entity.Stopdate);
                parms.Add("@STOPDOCDATE", entity.Stopdocdate);
                parms.Add("@STOPDOCTORID", entity.Stopdoctorid);
                parms.Add("@STOPNURSEID", entity.Stopnurseid);
                parms.Add("@TOTALAMOUNT", entity.Totalamount);
                parms.Add("@UNITPRICE", entity.Unitprice);
                parms.Add("@USAGEID", entity.Usageid);
                parms.Add("@WARN", entity.Warn);
                // Returns whatever count ExecuteNonQuery reports for the INSERT.
                return data.ExecuteNonQuery(query, parms);
            } catch(Exception ex) {
                // The original exception is kept as the inner exception, so a caller that needs
                // the provider's own error type must look at InnerException; the same wrapping is
                // used by every database method here.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>Update</summary>
        /// <param name="entity">CLongtermmedordData</param>
        /// <returns>int</returns>
        public int Update(CLongtermmedordData entity) {
            try {
                // The four key columns appear only in the WHERE clause, so Update can never change
                // a row's key; moving an order to another key takes a Delete followed by an
                // Insert. Every other column is overwritten, including with the entity's unset
                // values.
                string query = @"UPDATE C_LONGTERMMEDORD SET AFFIRMANT=@AFFIRMANT,AFFIRMTIME=@AFFIRMTIME,AMOUNT=@AMOUNT,CHILDREN=@CHILDREN,DAYAMOUNT=@DAYAMOUNT,DIAGNOSEID=@DIAGNOSEID,DOSE=@DOSE,DOSECOUNT=@DOSECOUNT,DOSEUNIT=@DOSEUNIT,EXECOFFICEID=@EXECOFFICEID,EXECTIMES=@EXECTIMES,FIRSTEXECDATE=@FIRSTEXECDATE,FIRSTEXECNURSEID=@FIRSTEXECNURSEID,FREQID=@FREQID,INVALIDMARK=@INVALIDMARK,INVALIDOPERATOR=@INVALIDOPERATOR,INVALIDTIME=@INVALIDTIME,IRRRESULT=@IRRRESULT,ISAFFIRM=@ISAFFIRM,ISSENDLEECHDOM=@ISSENDLEECHDOM,ITEMNO=@ITEMNO,LSTEXECDATE=@LSTEXECDATE,MEDORD=@MEDORD,MEDORDDOCTORID=@MEDORDDOCTORID,MEDORDNURSEID=@MEDORDNURSEID,MEDORDTYPE=@MEDORDTYPE,NOTE=@NOTE,OCCURDATE=@OCCURDATE,OPERATORID=@OPERATORID,OUTHOSMED=@OUTHOSMED,PAYSUM=@PAYSUM,STARTTIME=@STARTTIME,STOPDATE=@STOPDATE,STOPDOCDATE=@STOPDOCDATE,STOPDOCTORID=@STOPDOCTORID,STOPNURSEID=@STOPNURSEID,TOTALAMOUNT=@TOTALAMOUNT,UNITPRICE=@UNITPRICE,USAGEID=@USAGEID,WARN=@WARN WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND PARENTNO=@PARENTNO";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@AFFIRMANT", entity.Affirmant);
                parms.Add("@AFFIRMTIME", entity.Affirmtime);
                parms.Add("@AMOUNT", entity.Amount);
                parms.Add("@CHILDREN", entity.Children);
                parms.Add("@DAYAMOUNT", entity.Dayamount);
                parms.Add("@DIAGNOSEID", entity.Diagnoseid);
                parms.Add("@DOSE", entity.Dose);
                parms.Add("@DOSECOUNT", entity.Dosecount);
                parms.Add("@DOSEUNIT", entity.Doseunit);
                parms.Add("@EXECOFFICEID", entity.Execofficeid);
                parms.Add("@EXECTIMES", entity.Exectimes);
                parms.Add("@FIRSTEXECDATE", entity.Firstexecdate);
                parms.Add("@FIRSTEXECNURSEID", entity.Firstexecnurseid);
                parms.Add("@FREQID", entity.Freqid);
                parms.Add("@INVALIDMARK", entity.Invalidmark);
                parms.Add("@INVALIDOPERATOR", entity.Invalidoperator);
                parms.Add("@INVALIDTIME", entity.Invalidtime);
                parms.Add("@IRRRESULT", entity.Irrresult);
                parms.Add("@ISAFFIRM", entity.Isaffirm);
                parms.Add("@ISSENDLEECHDOM", entity.Issendleechdom);
                parms.Add("@ITEMNO", entity.Itemno);
                parms.Add("@LSTEXECDATE", entity.Lstexecdate);
                parms.Add("@MEDORD", entity.Medord);
                parms.Add("@MEDORDDOCTORID", entity.Medorddoctorid);
                parms.Add("@MEDORDNURSEID", entity.Medordnurseid);
                parms.Add("@MEDORDTYPE", entity.Medordtype);
                parms.Add("@NOTE", entity.Note);
                parms.Add("@OCCURDATE", entity.Occurdate);
                parms.Add("@OPERATORID", entity.Operatorid);
                parms.Add("@OUTHOSMED", entity.Outhosmed);
                parms.Add("@PAYSUM", entity.Paysum);
                parms.Add("@STARTTIME", entity.Starttime);
                parms.Add("@STOPDATE", entity.Stopdate);
                parms.Add("@STOPDOCDATE", entity.Stopdocdate);
                parms.Add("@STOPDOCTORID", entity.Stopdoctorid);
                parms.Add("@STOPNURSEID", entity.Stopnurseid);
                parms.Add("@TOTALAMOUNT", entity.Totalamount);
                parms.Add("@UNITPRICE", entity.Unitprice);
                parms.Add("@USAGEID", entity.Usageid);
                parms.Add("@WARN", entity.Warn);
                // The key parameters are added last and are used only by the WHERE clause, so they
                // must hold the key of the row as it is stored now.
                parms.Add("@CHILDNO", entity.Childno);
                parms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                parms.Add("@INHOSID", entity.Inhosid);
                parms.Add("@PARENTNO", entity.Parentno);
                // If no row matches all four key values, the UPDATE changes nothing, and the count
                // from ExecuteNonQuery normally comes back as 0 rather than an error.
                return data.ExecuteNonQuery(query, parms);
            } catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>Delete</summary>
        /// <param name="childno">Int32</param>
        /// <param name="currentinhosmark">Int32</param>
        /// <param name="inhosid">String</param>
        /// <param name="parentno">Int32</param>
        /// <returns>int</returns>
        public int Delete(int childno, int currentinhosmark, string inhosid, int parentno) {
            try {
                // All four key values must match, so a call with one wrong part deletes nothing
                // rather than deleting a wider set of rows.
                string query = @"DELETE FROM C_LONGTERMMEDORD WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND PARENTNO=@PARENTNO";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHILDNO", childno);
                parms.Add("@CURRENTINHOSMARK", currentinhosmark);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@PARENTNO", parentno);
                return data.ExecuteNonQuery(query, parms);
            } catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <returns>EntityList<CLongtermmedordData></returns>
        public EntityList<CLongtermmedordData> GetAll() {
            // Passing null for both arguments selects the default column list with no ORDER BY, so
            // rows come back in whatever order the database returns them.
            return GetAll(null, null);
        }

        /// <param name="isOrderBy">isOrderBy</param>
        /// <param name="context">context</param>
        /// <returns>EntityList<CLongtermmedordData></returns>
        public EntityList<CLongtermmedordData> GetAll(bool isOrderBy, string context) {
            // The flag decides only how context is used. For example, (true, "STARTTIME DESC")
            // becomes the default SELECT followed by " ORDER BY STARTTIME DESC", while (false,
            // text) runs text as the whole query with nothing appended.
            if(isOrderBy) {
                return GetAll(context, null);
            } else {
                return GetAll(null, context);
            }
        }

        /// <param name="orderBy">Order by condition</param>
        /// <param name="sqlText">Sql Text</param>
        /// <returns>EntityList<CLongtermmedordData></returns>
        public EntityList<CLongtermmedordData> GetAll(string orderBy, string sqlText) {
            try {
                EntityList<CLongtermmedordData> entityList = new EntityList<CLongtermmedordData>();
                // orderBy is inserted into the SQL as raw text, not as a parameter, so it must be
                // a valid ORDER BY expression list. Null and empty both mean no ordering.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText is used as given, with only the ORDER BY suffix added. It must
                // return every column GetData reads, or reading the first row throws.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DAYAMOUNT,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FIRSTEXECDATE,FIRSTEXECNURSEID,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISSENDLEECHDOM,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NOTE,OCCURDATE,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,STOPDATE,STOPDOCDATE,STOPDOCTORID,STOPNURSEID,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_LONGTERMMEDORD" + orderBy : sqlText + orderBy;
                // This reader runs without parameters, so any filter must already be in the SQL
                // text. The using block disposes the reader even when GetData throws partway
                // through.
                using(IDataReader reader = data.ExecuteReader(sqlText)) {
                    while(reader.Read()) {
                        CLongtermmedordData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // An empty result gives an empty list, not null.
                return entityList;
            } catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <param name="whereClause">Where condition</param>
        /// <returns>EntityList<CLongtermmedordData></returns>
        public EntityList<CLongtermmedordData> Get(string whereClause) {
            // With no ordering and no custom text, an empty or null whereClause makes this the
            // same as GetAll().
            return Get(whereClause, null, null);
        }

        /// <param name="whereClause">Where condition</param>
        /// <param name="isOrderBy">Is contain order by statement</param>
        /// <param name="context">Order by condition or sql text</param>
        /// <returns>EntityList<CLongtermmedordData></returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context) {
            // As with GetAll(bool, string), the flag only chooses whether context is the ORDER BY
            // list or the base SQL text; whereClause is applied in both cases.
            if(isOrderBy) {
                return Get(whereClause, context, null);
            } else {
                return Get(whereClause, null, context);
            }
        }

        /// <param name="whereClause">Where condition</param>
        /// <param name="orderBy">Order by condition</param>
        /// <param name="sqlText">Sql Text</param>
        /// <returns>EntityList<CLongtermmedordData></returns>
        public EntityList<CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText) {
            try {
                EntityList<CLongtermmedordData> entityList = new EntityList<CLongtermmedordData>();
                // whereClause is raw SQL text without the WHERE keyword. For example,
                // "INHOSID='X'" becomes " WHERE INHOSID='X'", and a null or empty value adds no
                // filter at all.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are joined in the order base + WHERE + ORDER BY. With a custom
                // sqlText the WHERE is appended straight after it, so that text must end where a
                // WHERE clause may start, with no WHERE, GROUP BY or ORDER BY of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DAYAMOUNT,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FIRSTEXECDATE,FIRSTEXECNURSEID,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISSENDLEECHDOM,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NOTE,OCCURDATE,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,STOPDATE,STOPDOCDATE,STOPDOCTORID,STOPNURSEID,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_LONGTERMMEDORD" + whereClause + orderBy : sqlText + whereClause + orderBy;
                // No parameters are passed here, so values compared in whereClause must be written
                // into the text itself.
                using(IDataReader reader = data.ExecuteReader(sqlText)) {
                    while(reader.Read()) {
                        CLongtermmedordData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            } catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <param name="childno">Int32</param>
        /// <param name="currentinhosmark">Int32</param>
        /// <param name="inhosid">String</param>
        /// <param name="parentno">Int32</param>
        /// <returns>CLongtermmedordData</returns>
        public CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno) {
            // Uses the default keyed SELECT; returns null when no row has that key.
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, null);
        }

        /// <param name="childno">Int32</param>
        /// <param name="currentinhosmark">Int32</param>
        /// <param name="inhosid">String</param>
        /// <param name="parentno">Int32</param>
        /// <param name="sqlText">Sql Text</param>
        /// <returns>CLongtermmedordData</returns>
        public CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText) {
            try {
                CLongtermmedordData entity = null;
                // The four key parameters are always added, even when a custom sqlText is
                // supplied, so custom text may refer to @CHILDNO, @CURRENTINHOSMARK, @INHOSID and
                // @PARENTNO. It still has to return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DAYAMOUNT,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,EXECTIMES,FIRSTEXECDATE,FIRSTEXECNURSEID,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISSENDLEECHDOM,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NOTE,OCCURDATE,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,STOPDATE,STOPDOCDATE,STOPDOCTORID,STOPNURSEID,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_LONGTERMMEDORD WHERE CHILDNO=@CHILDNO AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND PARENTNO=@PARENTNO" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHILDNO", childno);
                parms.Add("@CURRENTINHOSMARK", currentinhosmark);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@PARENTNO", parentno);
                using(IDataReader reader = data.ExecuteReader(sqlText, parms)) {
                    // Each row read replaces entity, so if custom text returns several rows the
                    // last one read wins; if it returns none, the method returns null.
                    while(reader.Read()) {
                        entity = GetData(reader);
                    }
                }
                return entity;
            } catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every order for one INHOSID, joined with T_OFFICE so that each entity also has
        /// Office set; the other read methods never set Office.
        /// </summary>
        public EntityList<CLongtermmedordData> GetByInhosid(string inhosid, string sqlText)
        {
            try
            {
                EntityList<CLongtermmedordData> entityList = new EntityList<CLongtermmedordData>();
                // The comma join is an inner join on EXECOFFICEID = OFFICEID, so an order whose
                // EXECOFFICEID is null or has no T_OFFICE row is left out of the result. STOPDATE
                // is qualified with the table name but is still exposed as STOPDATE, the name
                // GetData reads. There is no ORDER BY, so row order is up to the database.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AFFIRMANT,AFFIRMTIME,AMOUNT,CHILDNO,CHILDREN,CURRENTINHOSMARK,DAYAMOUNT,DIAGNOSEID,DOSE,DOSECOUNT,DOSEUNIT,EXECOFFICEID,OFFICE,EXECTIMES,FIRSTEXECDATE,FIRSTEXECNURSEID,FREQID,INHOSID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,IRRRESULT,ISAFFIRM,ISSENDLEECHDOM,ITEMNO,LSTEXECDATE,MEDORD,MEDORDDOCTORID,MEDORDNURSEID,MEDORDTYPE,NOTE,OCCURDATE,OPERATORID,OUTHOSMED,PARENTNO,PAYSUM,STARTTIME,C_LONGTERMMEDORD.STOPDATE,STOPDOCDATE,STOPDOCTORID,STOPNURSEID,TOTALAMOUNT,UNITPRICE,USAGEID,WARN FROM C_LONGTERMMEDORD,T_OFFICE WHERE C_LONGTERMMEDORD.EXECOFFICEID=T_OFFICE.OFFICEID AND INHOSID=@INHOSID" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                // Only @INHOSID is added, so custom sqlText may use that parameter and no other.
                parms.Add("@INHOSID", inhosid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // The hook reads OFFICE after GetData has set the standard columns, so any
                    // custom sqlText must return OFFICE as well as every column GetData reads, or
                    // reading the first row throws.
                    Action<IDataReader,CLongtermmedordData> action =  delegate(IDataReader iDataReader, CLongtermmedordData cLongtermmedordData) {
                        if(iDataReader["OFFICE"] != DBNull.Value) {
                            cLongtermmedordData.Office = iDataReader["OFFICE"].ToString();
                        }
                    };
                    // One delegate instance is reused for every row; it keeps no state of its own
                    // and writes only to the entity it is given.
                    while(reader.Read()) {
                        CLongtermmedordData entity = GetData(reader,action);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch(Exception ex)
            {
                // As in the other methods, any failure during the query or while mapping rows is
                // rethrown as LogonException with the original as its inner exception, and no
                // partial list is returned.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
