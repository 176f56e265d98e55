/*
 * Maps rows of the T_USERS table to TUsersData entities and back, through an IDataAccess object
 * passed in at construction. Every read path runs its SQL through that object and builds each
 * entity with the private GetData method, except GetMainDoctor, which fills a smaller set of
 * fields from a join query. The write methods bind each entity property to a named parameter.
 * Every public method catches any exception and rethrows it as a LogonException that carries the
 * original message and inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class TUsersDAO
    {
        /// <summary>
        /// The only state this class holds; every query and command goes through it. The
        /// constructor does not check it for null, so a null value only fails at the first query,
        /// where the resulting exception is wrapped like any other.
        /// </summary>
        private IDataAccess data=null;
        public TUsersDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Convenience overload used by the read methods; it passes no callback, so the entity
        /// holds only the column values.
        /// </summary>
        private TUsersData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Reads every T_USERS column of the reader's current row by name, so the query must return
        /// all twenty-six columns or the lookup fails. A column holding DBNull is skipped and its
        /// property keeps whatever default TUsersData gives it. The optional callback sees the same
        /// reader and entity after the column values are set, so it can fill extra fields from
        /// added columns. AcceptChange runs last, so callback values are treated the same as column
        /// values.
        /// </summary>
        private TUsersData GetData(IDataReader reader, Action<IDataReader, TUsersData> action)
        {
            TUsersData entity = new TUsersData();

            if (reader["BESPEAKLIMITNO"] != System.DBNull.Value) entity.Bespeaklimitno = (Convert.ToInt32(reader["BESPEAKLIMITNO"]));
            if (reader["BIRTHDAY"] != System.DBNull.Value) entity.Birthday = (Convert.ToDateTime(reader["BIRTHDAY"]));
            if (reader["CODENO"] != System.DBNull.Value) entity.Codeno = (reader["CODENO"].ToString());
            if (reader["CUSTOMNO"] != System.DBNull.Value) entity.Customno = (reader["CUSTOMNO"].ToString());
            if (reader["DIPLOMA"] != System.DBNull.Value) entity.Diploma = (reader["DIPLOMA"].ToString());
            if (reader["DUTY"] != System.DBNull.Value) entity.Duty = (reader["DUTY"].ToString());
            if (reader["EXAMINEMONEY"] != System.DBNull.Value) entity.Examinemoney = (Convert.ToDecimal(reader["EXAMINEMONEY"]));
            if (reader["EXAMINENAME"] != System.DBNull.Value) entity.Examinename = (reader["EXAMINENAME"].ToString());
            if (reader["LABORAGENO"] != System.DBNull.Value) entity.Laborageno = (reader["LABORAGENO"].ToString());
            if (reader["NATION"] != System.DBNull.Value) entity.Nation = (reader["NATION"].ToString());
            if (reader["OFFICEID"] != System.DBNull.Value) entity.Officeid = (reader["OFFICEID"].ToString());
            // PHOTO is cast straight to a byte array rather than converted, so the column must
            // come back from the provider as binary data.
            if (reader["PHOTO"] != System.DBNull.Value) entity.Photo = (Byte[])(reader["PHOTO"]);
            if (reader["PLEDGEMONEY"] != System.DBNull.Value) entity.Pledgemoney = (Convert.ToDecimal(reader["PLEDGEMONEY"]));
            if (reader["PRESCRIPTIONRIGHT"] != System.DBNull.Value) entity.Prescriptionright = (Convert.ToInt32(reader["PRESCRIPTIONRIGHT"]));
            if (reader["REGISTERLIMITNO"] != System.DBNull.Value) entity.Registerlimitno = (Convert.ToInt32(reader["REGISTERLIMITNO"]));
            if (reader["ROLE"] != System.DBNull.Value) entity.Role = (reader["ROLE"].ToString());
            if (reader["SEX"] != System.DBNull.Value) entity.Sex = (reader["SEX"].ToString());
            if (reader["SPELLNO"] != System.DBNull.Value) entity.Spellno = (reader["SPELLNO"].ToString());
            if (reader["STOPDATE"] != System.DBNull.Value) entity.Stopdate = (Convert.ToDateTime(reader["STOPDATE"]));
            if (reader["STOPFLAG"] != System.DBNull.Value) entity.Stopflag = (Convert.ToInt32(reader["STOPFLAG"]));
            if (reader["STOPOPERATOR"] != System.DBNull.Value) entity.Stopoperator = (reader["STOPOPERATOR"].ToString());
            if (reader["STROKENO"] != System.DBNull.Value) entity.Strokeno = (reader["STROKENO"].ToString());
            if (reader["USERID"] != System.DBNull.Value) entity.Userid = (reader["USERID"].ToString());
            if (reader["USERNAME"] != System.DBNull.Value) entity.Username = (reader["USERNAME"].ToString());
            if (reader["VESTDEPT"] != System.DBNull.Value) entity.Vestdept = (reader["VESTDEPT"].ToString());
            if (reader["WORKKIND"] != System.DBNull.Value) entity.Workkind = (reader["WORKKIND"].ToString());
                // Runs only when a caller supplies a callback; both public read paths here pass
                // none.
                if (action != null)
            {
                action(reader, entity);
            }
            entity.AcceptChange();

            return entity;
        }


        /// <summary>
        /// Writes all twenty-six properties as one new row, USERID included, and returns the result
        /// of ExecuteNonQuery unchanged.
        /// </summary>
        public int Insert(TUsersData entity)
        {
            try
            {
                // The column list, the VALUES placeholders and the Add calls below follow the same
                // order; a column added to one must be added to all three.
                string sqlText = @"INSERT INTO T_USERS (BESPEAKLIMITNO,BIRTHDAY,CODENO,CUSTOMNO,DIPLOMA,DUTY,EXAMINEMONEY,EXAMINENAME,LABORAGENO,NATION,OFFICEID,PHOTO,PLEDGEMONEY,PRESCRIPTIONRIGHT,REGISTERLIMITNO,ROLE,SEX,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,USERID,USERNAME,VESTDEPT,WORKKIND) VALUES (@BESPEAKLIMITNO,@BIRTHDAY,@CODENO,@CUSTOMNO,@DIPLOMA,@DUTY,@EXAMINEMONEY,@EXAMINENAME,@LABORAGENO,@NATION,@OFFICEID,@PHOTO,@PLEDGEMONEY,@PRESCRIPTIONRIGHT,@REGISTERLIMITNO,@ROLE,@SEX,@SPELLNO,@STOPDATE,@STOPFLAG,@STOPOPERATOR,@STROKENO,@USERID,@USERNAME,@VESTDEPT,@WORKKIND)";

                QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BESPEAKLIMITNO", entity.Bespeaklimitno);
				parameters.Add("@BIRTHDAY", entity.Birthday);
				parameters.Add("@CODENO", entity.Codeno);
				parameters.Add("@CUSTOMNO", entity.Customno);
				parameters.Add("@DIPLOMA", entity.Diploma);
				parameters.Add("@DUTY", entity.Duty);
				parameters.Add("@EXAMINEMONEY", entity.Examinemoney);
				parameters.Add("@EXAMINENAME", entity.Examinename);
				parameters.Add("@LABORAGENO", entity.Laborageno);
				parameters.Add("@NATION", entity.Nation);
				parameters.Add("@OFFICEID", entity.Officeid);
				parameters.Add("@PHOTO", entity.Photo);
				parameters.Add("@PLEDGEMONEY", entity.Pledgemoney);
				parameters.Add("@PRESCRIPTIONRIGHT", entity.Prescriptionright);
				parameters.Add("@REGISTERLIMITNO", entity.Registerlimitno);
				parameters.Add("@ROLE", entity.Role);
				parameters.Add("@SEX", entity.Sex);
				parameters.Add("@SPELLNO", entity.Spellno);
				parameters.Add("@STOPDATE", entity.Stopdate);
				parameters.Add("@STOPFLAG", entity.Stopflag);
				parameters.Add("@STOPOPERATOR", entity.Stopoperator);
				parameters.Add("@STROKENO", entity.Strokeno);
				parameters.Add("@USERID", entity.Userid);
				parameters.Add("@USERNAME", entity.Username);
				parameters.Add("@VESTDEPT", entity.Vestdept);
				parameters.Add("@WORKKIND", entity.Workkind);

                return data.ExecuteNonQuery(sqlText,parameters);
            }
            catch (Exception ex)
            {
    			throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose USERID matches the entity's Userid, so any
        /// property left unset on the entity is written as well. A Userid that matches no row does
        /// not throw here.
        /// </summary>
        public int Update(TUsersData entity)
        {
            try
            {
                // USERID is absent from the SET list and appears only in the WHERE clause, so this
                // method cannot change a user's key.
                string sqlText = @"UPDATE T_USERS SET BESPEAKLIMITNO=@BESPEAKLIMITNO,BIRTHDAY=@BIRTHDAY,CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,DIPLOMA=@DIPLOMA,DUTY=@DUTY,EXAMINEMONEY=@EXAMINEMONEY,EXAMINENAME=@EXAMINENAME,LABORAGENO=@LABORAGENO,NATION=@NATION,OFFICEID=@OFFICEID,PHOTO=@PHOTO,PLEDGEMONEY=@PLEDGEMONEY,PRESCRIPTIONRIGHT=@PRESCRIPTIONRIGHT,REGISTERLIMITNO=@REGISTERLIMITNO,ROLE=@ROLE,SEX=@SEX,SPELLNO=@SPELLNO,STOPDATE=@STOPDATE,STOPFLAG=@STOPFLAG,STOPOPERATOR=@STOPOPERATOR,STROKENO=@STROKENO,USERNAME=@USERNAME,VESTDEPT=@VESTDEPT,WORKKIND=@WORKKIND WHERE USERID=@USERID";

                QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@BESPEAKLIMITNO", entity.Bespeaklimitno);
				parameters.Add("@BIRTHDAY", entity.Birthday);
				parameters.Add("@CODENO", entity.Codeno);
				parameters.Add("@CUSTOMNO", entity.Customno);
				parameters.Add("@DIPLOMA", entity.Diploma);
				parameters.Add("@DUTY", entity.Duty);
				parameters.Add("@EXAMINEMONEY", entity.Examinemoney);
				parameters.Add("@EXAMINENAME", entity.Examinename);
				parameters.Add("@LABORAGENO", entity.Laborageno);
				parameters.Add("@NATION", entity.Nation);
				parameters.Add("@OFFICEID", entity.Officeid);
				parameters.Add("@PHOTO", entity.Photo);
				parameters.Add("@PLEDGEMONEY", entity.Pledgemoney);
				parameters.Add("@PRESCRIPTIONRIGHT", entity.Prescriptionright);
				parameters.Add("@REGISTERLIMITNO", entity.Registerlimitno);
				parameters.Add("@ROLE", entity.Role);
				parameters.Add("@SEX", entity.Sex);
				parameters.Add("@SPELLNO", entity.Spellno);
				parameters.Add("@STOPDATE", entity.Stopdate);
				parameters.Add("@STOPFLAG", entity.Stopflag);
				parameters.Add("@STOPOPERATOR", entity.Stopoperator);
				parameters.Add("@STROKENO", entity.Strokeno);
				parameters.Add("@USERNAME", entity.Username);
				parameters.Add("@VESTDEPT", entity.Vestdept);
				parameters.Add("@WORKKIND", entity.Workkind);
				// USERID is bound last, matching where its placeholder sits in the SQL text.
				parameters.Add("@USERID", entity.Userid);

                return data.ExecuteNonQuery(sqlText,parameters);
            }
            catch (Exception ex)
            {
    			throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the row with the given USERID and passes back the result of ExecuteNonQuery.
        /// </summary>
        public int Delete(string userid)
        {
            try
            {
                string sqlText = @"DELETE FROM T_USERS WHERE USERID=@USERID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                
				parameters.Add("@USERID", userid);

                return data.ExecuteNonQuery(sqlText,parameters);
            }
            catch (Exception ex)
            {
    			throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every row of T_USERS, unsorted, using the built-in SELECT.
        /// </summary>
        public EntityList<TUsersData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// Decides which string overload receives context: true treats it as the ORDER BY text,
        /// false as a replacement SELECT. For example, GetAll(true, "USERNAME") runs the built-in
        /// SELECT followed by " ORDER BY USERNAME".
        /// </summary>
        public EntityList<TUsersData> GetAll(bool isOrderBy, string context)
        {
			if(isOrderBy) return GetAll(context, null);
			else return GetAll(null, context);
        }
        /// <summary>
        /// Builds the final SQL as either the built-in SELECT or the caller's sqlText, then appends
        /// the ORDER BY suffix when one is given. A caller's sqlText must still return every column
        /// GetData reads.
        /// </summary>
        public EntityList<TUsersData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TUsersData> entityList = new EntityList<TUsersData>();
                
				// An empty or null orderBy becomes an empty suffix, so no bare ORDER BY keyword is
				// emitted.
				orderBy 
					= string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY "+orderBy;
			
				sqlText = 
					string.IsNullOrEmpty(sqlText)? @"SELECT BESPEAKLIMITNO,BIRTHDAY,CODENO,CUSTOMNO,DIPLOMA,DUTY,EXAMINEMONEY,EXAMINENAME,LABORAGENO,NATION,OFFICEID,PHOTO,PLEDGEMONEY,PRESCRIPTIONRIGHT,REGISTERLIMITNO,ROLE,SEX,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,USERID,USERNAME,VESTDEPT,WORKKIND FROM T_USERS"+orderBy:sqlText+orderBy;
				
                // The statement runs without parameters, so any values inside orderBy or sqlText
                // are sent to the database exactly as written.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TUsersData entity = GetData(reader);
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
        /// whereClause is the condition text without the WHERE keyword, for example "SEX='M'"; null
        /// or empty returns every row.
        /// </summary>
        public EntityList<TUsersData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// Works like the bool overload of GetAll, except that the where condition is always kept.
        /// </summary>
        public EntityList<TUsersData> Get(string whereClause, bool isOrderBy, string context)
        {
			if(isOrderBy) return Get(whereClause, context, null);
			else return Get(whereClause, null, context);
        }
        /// <summary>
        /// Appends " WHERE " plus the condition, then " ORDER BY " plus the sort text, each only
        /// when non-empty. For example, whereClause "STOPFLAG=0" and orderBy "USERID" give the
        /// built-in SELECT + " WHERE STOPFLAG=0 ORDER BY USERID". The suffixes are appended to a
        /// caller's sqlText too, so that text must not already end in its own WHERE clause.
        /// </summary>
        public EntityList<TUsersData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TUsersData> entityList = new EntityList<TUsersData>();
                
				whereClause =
					string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy 
					= string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY "+orderBy;
			
				sqlText = 
					string.IsNullOrEmpty(sqlText)? @"SELECT BESPEAKLIMITNO,BIRTHDAY,CODENO,CUSTOMNO,DIPLOMA,DUTY,EXAMINEMONEY,EXAMINENAME,LABORAGENO,NATION,OFFICEID,PHOTO,PLEDGEMONEY,PRESCRIPTIONRIGHT,REGISTERLIMITNO,ROLE,SEX,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,USERID,USERNAME,VESTDEPT,WORKKIND FROM T_USERS"+whereClause+orderBy:sqlText+whereClause+orderBy;
				
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TUsersData entity = GetData(reader);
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
        /// Returns null when no row has the given USERID.
        /// </summary>
        public TUsersData GetByPrimaryKey(string userid)
        {
            return GetByPrimaryKey(userid, null);
        }
        public TUsersData GetByPrimaryKey(string userid, string sqlText)
        {
            try
            {
                TUsersData entity = null;
                
				// The built-in query filters on USERID, so it returns at most as many rows as
				// share that key.
				sqlText =
					string.IsNullOrEmpty(sqlText)? @"SELECT BESPEAKLIMITNO,BIRTHDAY,CODENO,CUSTOMNO,DIPLOMA,DUTY,EXAMINEMONEY,EXAMINENAME,LABORAGENO,NATION,OFFICEID,PHOTO,PLEDGEMONEY,PRESCRIPTIONRIGHT,REGISTERLIMITNO,ROLE,SEX,SPELLNO,STOPDATE,STOPFLAG,STOPOPERATOR,STROKENO,USERID,USERNAME,VESTDEPT,WORKKIND FROM T_USERS WHERE USERID=@USERID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();
                
				parameters.Add("@USERID", userid);
				
                using (IDataReader reader = data.ExecuteReader(sqlText,parameters))
                {
                    // The entity stays null unless at least one row is read.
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
		
		/// <summary>
		/// Lists users whose WORKKIND equals a fixed literal. The query joins T_OPERATOR on USERID,
		/// T_OFFICE on OFFICEID, and E_TECHNICALPOST where ROLE equals TECHNICALPOST, and because
		/// these are inner joins through the WHERE clause, a user missing a match in any of those
		/// tables is left out. A caller's sqlText replaces the whole query and has no suffixes
		/// appended.
		/// </summary>
		public EntityList<TUsersData> GetMainDoctor(string sqlText)
        {
            try
            {
                EntityList<TUsersData> entityList = new EntityList<TUsersData>();
                sqlText = string.IsNullOrEmpty(sqlText)? "SELECT A.USERNAME,A.USERID,A.SEX,A.CODENO,A.SPELLNO,B.OPERATORID,A.OFFICEID,C.OFFICE,D.TECHNICALPOST,ROLE,A.WORKKIND" +
                " FROM T_USERS A , T_OPERATOR B,T_OFFICE C,E_TECHNICALPOST D WHERE A.USERID=B.USERID AND A.OFFICEID = C.OFFICEID AND A.ROLE = D.TECHNICALPOST AND A.WORKKIND='临床医生'" : sqlText;
				
                // The columns are read here instead of in GetData because the query returns only
                // eleven columns, three of them from joined tables; GetData would fail on columns
                // such as BESPEAKLIMITNO that are not selected. A caller's sqlText must return all
                // eleven names read below.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Only the eleven fields read below are set; every other property keeps
                        // the default TUsersData gives it.
                        TUsersData entity = new TUsersData();
						if (reader["USERNAME"] != System.DBNull.Value) entity.Username = (reader["USERNAME"].ToString());
						if (reader["USERID"] != System.DBNull.Value) entity.Userid = reader["USERID"].ToString();
						if (reader["SEX"] != System.DBNull.Value) entity.Sex = reader["SEX"].ToString();
						if (reader["CODENO"] != System.DBNull.Value) entity.Codeno = reader["CODENO"].ToString();
						if (reader["SPELLNO"] != System.DBNull.Value) entity.Spellno = reader["SPELLNO"].ToString();
						// OPERATORID, OFFICE and TECHNICALPOST come from the joined tables and
						// fill properties that GetData never sets.
						if (reader["OPERATORID"] != System.DBNull.Value) entity.Operatorid = reader["OPERATORID"].ToString();
						if (reader["OFFICEID"] != System.DBNull.Value) entity.Officeid = reader["OFFICEID"].ToString();
						if (reader["OFFICE"] != System.DBNull.Value) entity.Office = reader["OFFICE"].ToString();
						if (reader["TECHNICALPOST"] != System.DBNull.Value) entity.Technicalpost = reader["TECHNICALPOST"].ToString();
						if (reader["ROLE"] != System.DBNull.Value) entity.Role = reader["ROLE"].ToString();
						if (reader["WORKKIND"] != System.DBNull.Value) entity.Workkind = reader["WORKKIND"].ToString();
						
                        // As in GetData, AcceptChange is called only after all the fields are
                        // filled, before the entity is added to the list.
                        entity.AcceptChange();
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
        
    }
}
