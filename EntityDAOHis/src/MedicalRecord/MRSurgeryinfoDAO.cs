/*
 * Maps rows of the MR_SURGERYINFO table to MRSurgeryinfoData entities and back, through an
 * IDataAccess given to the constructor and kept for every call. Inserts, updates and both deletes
 * bind the entity's values or keys as named parameters and run ExecuteNonQuery. Reads build a
 * SELECT, walk the reader and turn each row into an entity through GetData. The short and
 * bool-flag overloads of GetAll, Get and GetByPrimaryKey all pass on to the string overloads,
 * which choose between the built-in column list and caller-supplied SQL. Every method that reaches
 * the database rethrows any exception as a LogonException carrying the original message and inner
 * exception.
 */
namespace EntityDAO.His.MedicalRecord {
    using System;
    using System.Data;
    using Sylatro.Framework;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityData.His.MedicalRecord ;
    using SystemFramework.NewCommon;
    
    
    public class MRSurgeryinfoDAO {
        /// <summary>
        /// Connection wrapper shared by every query; it is set once in the constructor and never
        /// checked for null, so a null here fails only at the first call.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Removes every row with this BASEINFOID whatever its ID, unlike the two-argument overload
        /// below, which also matches on ID.
        /// </summary>
        public int Delete(string baseinfoid) {
            try {
                string sqlStr = "DELETE FROM MR_SURGERYINFO WHERE BASEINFOID=@BASEINFOID ";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@BASEINFOID", baseinfoid);
                return data.ExecuteNonQuery(sqlStr, queryParameter);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }
        public MRSurgeryinfoDAO(IDataAccess data) {
            this.data = data;
        }

        /// <summary>
        /// Shorter form used by all the read methods; it passes no extra mapping step.
        /// </summary>
        private MRSurgeryinfoData GetData(IDataReader reader) {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the twelve columns by name into a new entity, and a column holding DBNull is
        /// skipped, so that property keeps the entity's own default. The reader must expose every
        /// one of these column names, which matters when callers pass their own SQL: a missing
        /// column makes the indexer throw and the read ends in LogonException. The optional action
        /// runs after the standard columns, so it can read extra columns or override values before
        /// AcceptChange.
        /// </summary>
        private MRSurgeryinfoData GetData(IDataReader reader, Action<IDataReader, MRSurgeryinfoData> action) {
            MRSurgeryinfoData entity = new MRSurgeryinfoData();
            if (reader["SURGERYDATE"] != DBNull.Value) {
                entity.Surgerydate = reader["SURGERYDATE"].ToString();
            }

            if (reader["LEVEL"] != DBNull.Value) {
                entity.Level = reader["LEVEL"].ToString();
            }

            if (reader["NAME"] != DBNull.Value) {
                entity.Name = reader["NAME"].ToString();
            }

            if (reader["DOCTOR"] != DBNull.Value) {
                entity.Doctor = reader["DOCTOR"].ToString();
            }

            if (reader["FIRSTASSISTANT"] != DBNull.Value) {
                entity.Firstassistant = reader["FIRSTASSISTANT"].ToString();
            }

            if (reader["BASEINFOID"] != DBNull.Value) {
                entity.Baseinfoid = reader["BASEINFOID"].ToString();
            }

            // ID is the only non-string column, and Convert.ToInt32 accepts numeric or
            // numeric-text values. For example, a decimal 7.0 becomes 7, but a value outside the
            // int range throws OverflowException.
            if (reader["ID"] != DBNull.Value) {
                entity.Id = Convert.ToInt32(reader["ID"]);
            }

            if (reader["SURGERYCODE"] != DBNull.Value) {
                entity.Surgerycode = reader["SURGERYCODE"].ToString();
            }

            if (reader["SECONDASSISTANT"] != DBNull.Value) {
                entity.Secondassistant = reader["SECONDASSISTANT"].ToString();
            }

            if (reader["HEALLEVEL"] != DBNull.Value) {
                entity.Heallevel = reader["HEALLEVEL"].ToString();
            }

            if (reader["ANESTHESIA"] != DBNull.Value) {
                entity.Anesthesia = reader["ANESTHESIA"].ToString();
            }

            if (reader["ANESTHESIADOCTOR"] != DBNull.Value) {
                entity.Anesthesiadoctor = reader["ANESTHESIADOCTOR"].ToString();
            }

            if (action != null) {
                action(reader, entity);
            }

            // Called last so that values set by the action are included too.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Adds a new MRSurgeryinfoData entity to the database
        /// </summary>
        /// <param name="entity">The MRSurgeryinfoData entity to insert as a new record</param>
        public int Insert(MRSurgeryinfoData entity) {
            try {
                // ID comes from the entity rather than being generated here, so the caller must
                // set both key parts, BASEINFOID and ID, before inserting.
                string sqlStr = "INSERT INTO MR_SURGERYINFO (SURGERYDATE,LEVEL,NAME,DOCTOR,FIRSTASSISTANT,BASEINFOID,ID,SURGERYCODE,SECONDASSISTANT,HEALLEVEL,ANESTHESIA,ANESTHESIADOCTOR) VALUES (@SURGERYDATE,@LEVEL,@NAME,@DOCTOR,@FIRSTASSISTANT,@BASEINFOID,@ID,@SURGERYCODE,@SECONDASSISTANT,@HEALLEVEL,@ANESTHESIA,@ANESTHESIADOCTOR)";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@SURGERYDATE", entity.Surgerydate);
                queryParameter.Add("@LEVEL", entity.Level);
                queryParameter.Add("@NAME", entity.Name);
                queryParameter.Add("@DOCTOR", entity.Doctor);
                queryParameter.Add("@FIRSTASSISTANT", entity.Firstassistant);
                queryParameter.Add("@BASEINFOID", entity.Baseinfoid);
                queryParameter.Add("@ID", entity.Id);
                queryParameter.Add("@SURGERYCODE", entity.Surgerycode);
                queryParameter.Add("@SECONDASSISTANT", entity.Secondassistant);
                queryParameter.Add("@HEALLEVEL", entity.Heallevel);
                queryParameter.Add("@ANESTHESIA", entity.Anesthesia);
                queryParameter.Add("@ANESTHESIADOCTOR", entity.Anesthesiadoctor);
                return data.ExecuteNonQuery(sqlStr, queryParameter);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Updates a MRSurgeryinfoData entity
        /// </summary>
        /// <param name="entity">The target entity for update</param>
        public int Update(MRSurgeryinfoData entity) {
            try {
                // BASEINFOID and ID appear only in the WHERE clause, so Update cannot change a
                // row's key; if no row matches the pair, nothing is changed.
                string sqlStr = "UPDATE MR_SURGERYINFO SET SURGERYDATE=@SURGERYDATE,LEVEL=@LEVEL,NAME=@NAME,DOCTOR=@DOCTOR,FIRSTASSISTANT=@FIRSTASSISTANT,SURGERYCODE=@SURGERYCODE,SECONDASSISTANT=@SECONDASSISTANT,HEALLEVEL=@HEALLEVEL,ANESTHESIA=@ANESTHESIA,ANESTHESIADOCTOR=@ANESTHESIADOCTOR WHERE BASEINFOID=@BASEINFOID AND ID=@ID";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@SURGERYDATE", entity.Surgerydate);
                queryParameter.Add("@LEVEL", entity.Level);
                queryParameter.Add("@NAME", entity.Name);
                queryParameter.Add("@DOCTOR", entity.Doctor);
                queryParameter.Add("@FIRSTASSISTANT", entity.Firstassistant);
                queryParameter.Add("@SURGERYCODE", entity.Surgerycode);
                queryParameter.Add("@SECONDASSISTANT", entity.Secondassistant);
                queryParameter.Add("@HEALLEVEL", entity.Heallevel);
                queryParameter.Add("@ANESTHESIA", entity.Anesthesia);
                queryParameter.Add("@ANESTHESIADOCTOR", entity.Anesthesiadoctor);
                queryParameter.Add("@BASEINFOID", entity.Baseinfoid);
                queryParameter.Add("@ID", entity.Id);
                return data.ExecuteNonQuery(sqlStr, queryParameter);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes a MRSurgeryinfoData entity
        /// </summary>
        /// <param name="baseinfoid">The base info id of the target entity</param>
        /// <param name="id">The id of the target entity</param>
        public int Delete(string baseinfoid, int id) {
            try {
                string sqlStr = "DELETE FROM MR_SURGERYINFO WHERE BASEINFOID=@BASEINFOID AND ID=@ID";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@BASEINFOID", baseinfoid);
                queryParameter.Add("@ID", id);
                return data.ExecuteNonQuery(sqlStr, queryParameter);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Returns every row with the default column list and no ordering.
        /// </summary>
        public EntityList<MRSurgeryinfoData> GetAll() {
            return GetAll(null, null);
        }

        /// <summary>
        /// The flag decides how context is read: true treats it as ORDER BY text, false as a full
        /// replacement SELECT. For example, GetAll(true, "ID") runs the default SELECT followed by
        /// " ORDER BY ID", while GetAll(false, someSql) runs someSql with no ordering.
        /// </summary>
        public EntityList<MRSurgeryinfoData> GetAll(bool isOrderBy, string context) {
            if (isOrderBy) {
                return GetAll(context, null);
            }

            return GetAll(null, context);
        }

        public EntityList<MRSurgeryinfoData> GetAll(string orderBy, string sqlText) {
            try {
                EntityList<MRSurgeryinfoData> result = new EntityList<MRSurgeryinfoData>();
                // orderBy is raw text placed after " ORDER BY ", such as "SURGERYDATE DESC"; null
                // or empty adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Custom sqlText replaces the whole default SELECT but still gets the ORDER BY
                // suffix, and it must return all twelve columns that GetData reads. The query runs
                // without parameters, so any values must already be inside the text.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SURGERYDATE,LEVEL,NAME,DOCTOR,FIRSTASSISTANT,BASEINFOID,ID,SURGERYCODE,SECONDASSISTANT,HEALLEVEL,ANESTHESIA,ANESTHESIADOCTOR FROM MR_SURGERYINFO" + orderBy : sqlText + orderBy;
                // The using block closes the reader even if mapping a row throws; an empty result
                // gives an empty list, not null.
                using (IDataReader reader = data.ExecuteReader(sqlText)) {
                    while (reader.Read()) {
                        MRSurgeryinfoData entity = this.GetData(reader);
                        result.Add(entity);
                    }
                }

                return result;
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Filters with raw WHERE text and no ordering, for example Get("ID&gt;3").
        /// </summary>
        public EntityList<MRSurgeryinfoData> Get(string whereClause) {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same flag rule as GetAll: true makes context the ORDER BY text, false makes it the
        /// SELECT that the WHERE clause is appended to.
        /// </summary>
        public EntityList<MRSurgeryinfoData> Get(string whereClause, bool isOrderBy, string context) {
            if (isOrderBy) {
                return Get(whereClause, context, null);
            }

            return Get(whereClause, null, context);
        }

        public EntityList<MRSurgeryinfoData> Get(string whereClause, string orderBy, string sqlText) {
            try {
                EntityList<MRSurgeryinfoData> result = new EntityList<MRSurgeryinfoData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Pieces are joined as select, then where, then order. For example, Get("ID>3",
                // "ID", null) gives the default SELECT followed by " WHERE ID>3 ORDER BY ID". A
                // custom sqlText gets the WHERE appended directly, so a custom SELECT that already
                // has its own WHERE would receive a second one.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SURGERYDATE,LEVEL,NAME,DOCTOR,FIRSTASSISTANT,BASEINFOID,ID,SURGERYCODE,SECONDASSISTANT,HEALLEVEL,ANESTHESIA,ANESTHESIADOCTOR FROM MR_SURGERYINFO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText)) {
                    while (reader.Read()) {
                        MRSurgeryinfoData entity = this.GetData(reader);
                        result.Add(entity);
                    }
                }

                return result;
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Finds a existed MRSurgeryinfoData entity by primary key
        /// </summary>
        /// <param name="baseinfoid">The base info id of the entity to find</param>
        /// <param name="id">The id of the entity to find</param>
        public MRSurgeryinfoData GetByPrimaryKey(string baseinfoid, int id) {
            return GetByPrimaryKey(baseinfoid, id, null);
        }

        public MRSurgeryinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText) {
            try {
                MRSurgeryinfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SURGERYDATE,LEVEL,NAME,DOCTOR,FIRSTASSISTANT,BASEINFOID,ID,SURGERYCODE,SECONDASSISTANT,HEALLEVEL,ANESTHESIA,ANESTHESIADOCTOR FROM MR_SURGERYINFO WHERE BASEINFOID=@BASEINFOID AND ID=@ID" : sqlText;
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@BASEINFOID", baseinfoid);
                queryParameter.Add("@ID", id);
                using (IDataReader reader = data.ExecuteReader(sqlText, queryParameter)) {
                    // The loop overwrites entity on each row, so if several rows match, the last
                    // one read is returned; if none match, the method returns null.
                    while (reader.Read()) {
                        entity = this.GetData(reader);
                    }
                }

                return entity;
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
