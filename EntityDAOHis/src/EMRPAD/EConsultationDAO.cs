/*
 * Maps E_CONSULTATION rows to EConsultationData entities and back through the IDataAccess given to
 * the constructor. Update, delete and the key lookup all match a row on four columns:
 * CURRENTINHOSMARK, DOCTORID, INHOSID and PADRECORDNO. Every read goes through GetData, which
 * copies the seven table columns and then calls AcceptChange on the entity. The join queries pass
 * a callback to GetData so that their extra columns are set before that call. The GetAll and Get
 * overloads end in one overload each that builds the statement from optional clauses, and the
 * methods at the end read, test or clear the doctors in one admission's consultation.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Sylatro.Data;
using EntityData.His.EMRPAD;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;


namespace EntityDAO.His.EMRPAD
{
    /// <summary>
    /// This class is used to access the "E_CONSULTATION" table.
    /// </summary>
    /// <remarks>
    /// 会诊DAO
    /// </remarks>
    public class EConsultationDAO
    {
    	/// <summary>
    	/// Every statement of the class runs through this accessor. The constructor sets it once
    	/// and does not check the argument for null.
    	/// </summary>
    	private IDataAccess data;

        /// <summary>
	    /// Application database access class.
	    /// </summary>
        public EConsultationDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        #region Common function

        /// <summary>
        /// Get a EConsultationData entity from a datarader.
        /// </summary>
        /// <param name="reader">An IDataReader object.</param>
        /// <returns>A EConsultationData entity object.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        private EConsultationData GetData(IDataReader reader)
        {
            // Initialize a new instance of the Entity Object
            EConsultationData entity = new EConsultationData();

            // Each column is read by name, so any statement that feeds this reader must return all
            // seven columns. A NULL leaves the property as the new entity set it.
            if (reader["CASEID"] != DBNull.Value)
            {
                entity.Caseid = reader["CASEID"].ToString();
            }
            if (reader["CURRENTINHOSMARK"] != DBNull.Value)
            {
                entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            }
            if (reader["DOCTORID"] != DBNull.Value)
            {
                entity.Doctorid = reader["DOCTORID"].ToString();
            }
            if (reader["INHOSID"] != DBNull.Value)
            {
                entity.Inhosid = reader["INHOSID"].ToString();
            }
            if (reader["PADRECORDNO"] != DBNull.Value)
            {
                entity.Padrecordno = reader["PADRECORDNO"].ToString();
            }
            if (reader["CONSULTATIONDATE"] != DBNull.Value)
            {
                entity.Consultationdate = Convert.ToDateTime(reader["CONSULTATIONDATE"]);
            }
            if (reader["MEMO"] != DBNull.Value)
            {
                entity.Memo = reader["MEMO"].ToString();
            }

            // Update Data Tracking
            entity.AcceptChange();

            // Return the instance
            return entity;
        }

        /// <summary>
        /// Get a EConsultationData entity from a datarader.
        /// </summary>
        /// <param name="reader">An IDataReader object.</param>
        /// <param name="action">action.</param>
        /// <returns>A EConsultationData entity object.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        private EConsultationData GetData(IDataReader reader, Action<IDataReader, EConsultationData> action)
        {
            // Initialize a new instance of the Entity Object
            EConsultationData entity = new EConsultationData();

            // This is the same seven-column copy as the one-argument overload; the only difference
            // is the callback below.
            if (reader["CASEID"] != DBNull.Value)
            {
                entity.Caseid = reader["CASEID"].ToString();
            }
            if (reader["CURRENTINHOSMARK"] != DBNull.Value)
            {
                entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            }
            if (reader["DOCTORID"] != DBNull.Value)
            {
                entity.Doctorid = reader["DOCTORID"].ToString();
            }
            if (reader["INHOSID"] != DBNull.Value)
            {
                entity.Inhosid = reader["INHOSID"].ToString();
            }
            if (reader["PADRECORDNO"] != DBNull.Value)
            {
                entity.Padrecordno = reader["PADRECORDNO"].ToString();
            }
            if (reader["CONSULTATIONDATE"] != DBNull.Value)
            {
                entity.Consultationdate = Convert.ToDateTime(reader["CONSULTATIONDATE"]);
            }
            if (reader["MEMO"] != DBNull.Value)
            {
                entity.Memo = reader["MEMO"].ToString();
            }

            // The callback runs after the base columns and before AcceptChange, so fields it fills
            // from extra joined columns are marked the same way as the base columns. A null
            // callback makes this overload behave like the one-argument GetData.
            if (action != null)
            {
                action(reader, entity);
            }

            // Update Data Tracking
            entity.AcceptChange();

            // Return the instance
            return entity;
        }

        #endregion

        #region DML

        /// <summary>
        ///     Insert method
        /// </summary>
        /// <param name="entity">EConsultationData entity which will be Insert.</param>
        /// <returns>Affect row</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public int Insert(EConsultationData entity)
        {
            try
            {
                // All seven columns are written, including the four key columns. Whether a
                // repeated key combination is accepted is left to the database.
                string sqlInsert = "INSERT INTO E_CONSULTATION (CASEID,CURRENTINHOSMARK,DOCTORID,INHOSID,PADRECORDNO,CONSULTATIONDATE,MEMO) VALUES (@CASEID,@CURRENTINHOSMARK,@DOCTORID,@INHOSID,@PADRECORDNO,@CONSULTATIONDATE,@MEMO)";

                // Set QueryParameters
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@CASEID", entity.Caseid);
                paras.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                paras.Add("@DOCTORID", entity.Doctorid);
                paras.Add("@INHOSID", entity.Inhosid);
                paras.Add("@PADRECORDNO", entity.Padrecordno);
                paras.Add("@CONSULTATIONDATE", entity.Consultationdate);
                paras.Add("@MEMO", entity.Memo);

                // Execute the sql
                return data.ExecuteNonQuery(sqlInsert, paras);
            }
            catch (Exception sysEx)
            {
                // Failures reach the caller as LogonException, carrying the original message and
                // the original exception as its inner exception.
                throw new LogonException(sysEx.Message, sysEx);
            }
        }


        /// <summary>
        ///     Update method
        /// </summary>
        /// <param name="entity">EConsultationData entity which will be Update.</param>
        /// <returns>Affect row</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public int Update(EConsultationData entity)
        {
            try
            {
                // The four key columns only select the row and are never changed, so changing a
                // key takes a delete and an insert. The method returns the count that
                // ExecuteNonQuery gives back.
                string sqlUpdate = "UPDATE E_CONSULTATION SET CASEID=@CASEID,CONSULTATIONDATE=@CONSULTATIONDATE,MEMO=@MEMO WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID AND INHOSID=@INHOSID AND PADRECORDNO=@PADRECORDNO";

                // Set QueryParameters
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@CASEID", entity.Caseid);
                paras.Add("@CONSULTATIONDATE", entity.Consultationdate);
                paras.Add("@MEMO", entity.Memo);
                paras.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                paras.Add("@DOCTORID", entity.Doctorid);
                paras.Add("@INHOSID", entity.Inhosid);
                paras.Add("@PADRECORDNO", entity.Padrecordno);

                // Execute the sql
                return data.ExecuteNonQuery(sqlUpdate, paras);
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }


        /// <summary>
        ///     Delete method
        /// </summary>
        /// <param name="currentinhosmark">Current in-hospital mark.</param>
        /// <param name="doctorid">Doctor id.</param>
        /// <param name="inhosid">In-hospital id.</param>
        /// <param name="padrecordno">Pad record number.</param>
        /// <returns>Affect row</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public int Delete(int currentinhosmark, string doctorid, string inhosid, string padrecordno)
        {
            try
            {
                // All four key parts must match, so this removes only rows of one key combination.
                // RemoveDoctor and Over below delete on fewer columns.
                string sqlDelete = "DELETE FROM E_CONSULTATION WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID AND INHOSID=@INHOSID AND PADRECORDNO=@PADRECORDNO";

                // Set QueryParameters
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@CURRENTINHOSMARK", currentinhosmark);
                paras.Add("@DOCTORID", doctorid);
                paras.Add("@INHOSID", inhosid);
                paras.Add("@PADRECORDNO", padrecordno);

                // Execute the sql
                return data.ExecuteNonQuery(sqlDelete, paras);
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }
        #endregion

        #region DQL

        /// <summary>
        ///  Get all data 
        /// </summary>
        /// <returns>EConsultationData Entity List.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EntityList<EConsultationData> GetAll()
        {
            // With both arguments null, overload resolution picks GetAll(string, string), because
            // null cannot convert to bool. That overload then reads the whole table with no WHERE
            // or ORDER BY.
            return this.GetAll(null, null);
        }

        /// <summary>
        ///  Overloading method of GetAll
        /// </summary>
        /// <param name="isOrderBy">The modality of context.</param>
        /// <param name="context"> OrderBy clause or sqlText. </param>
        /// <returns>EConsultationData Entity List.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EntityList<EConsultationData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides how context is used. True makes it the ORDER BY text of the default
            // query, and false makes it a full replacement statement with no ordering. For
            // example, GetAll(true, "INHOSID") reads the table ordered by INHOSID.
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
        ///  Overloading method of GetAll
        /// </summary>
        /// <param name="orderBy">OrderBy clause.</param>
        /// <param name="sqlText"> sqlText. </param>
        /// <returns>EConsultationData Entity List.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EntityList<EConsultationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EConsultationData> entityList = new EntityList<EConsultationData>();

                // Initialize the orderBy and sqlText
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // At this point orderBy already carries its ORDER BY prefix. For example, orderBy
                // "CONSULTATIONDATE DESC" yields the default SELECT followed by " ORDER BY
                // CONSULTATIONDATE DESC". A non-empty sqlText replaces the default SELECT, still
                // gets the ORDER BY appended, and must return all seven columns that GetData reads
                // by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CASEID,CURRENTINHOSMARK,DOCTORID,INHOSID,PADRECORDNO,CONSULTATIONDATE,MEMO FROM E_CONSULTATION" + orderBy : sqlText + orderBy;

                // Call the ExecuteReader method
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    // The using block disposes the reader even if GetData throws, and an empty
                    // result returns an empty list, not null.
                    while (reader.Read())
                    {
                        EConsultationData entity = GetData(reader);

                        // Add to EntitiesCollection
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// Get EConsultationData entities according the whereClause.
        /// </summary>
        /// <param name="whereClause"> Where Clause.</param>
        /// <returns>EConsultationData Entity List.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EntityList<EConsultationData> Get(string whereClause)
        {
            // The two nulls resolve to Get(string, string, string), as with GetAll().
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// Get EConsultationData entities according the whereClause.
        /// </summary>
        /// <param name="whereClause"> Where Clause.</param>
        /// <param name="isOrderBy"> IsOrderBy.</param>
        /// <param name="context"> Context.</param>
        /// <returns>EConsultationData Entity List.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EntityList<EConsultationData> Get(string whereClause, bool isOrderBy, string context)
        {
            // This mirrors GetAll(bool, string). When the flag is true, context becomes the ORDER
            // BY text; otherwise it is a replacement statement to which the WHERE clause is
            // appended.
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
        /// Get EConsultationData entities according the whereClause.
        /// </summary>
        /// <param name="whereClause">where Clause.</param>
        /// <param name="orderBy">order By.</param>
        /// <param name="sqlText">sql Text.</param>
        /// <returns>EConsultationData Entity List.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EntityList<EConsultationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EConsultationData> entityList = new EntityList<EConsultationData>();

                // Initialize the whereClause, orderBy and sqlText
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are joined in a fixed order: statement, then WHERE, then ORDER BY.
                // For example, whereClause "INHOSID='A1'" with orderBy "DOCTORID" gives the
                // default SELECT plus " WHERE INHOSID='A1' ORDER BY DOCTORID". The where and order
                // texts enter the SQL as given, without parameters. A custom sqlText must not
                // already contain a WHERE, because a second one would be appended.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CASEID,CURRENTINHOSMARK,DOCTORID,INHOSID,PADRECORDNO,CONSULTATIONDATE,MEMO FROM E_CONSULTATION" + whereClause + orderBy : sqlText + whereClause + orderBy;

                // Call ExecuteReader method
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EConsultationData entity = GetData(reader);

                        // Add to EntitiesCollection
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// Get a EConsultationData entity according to the PrimaryKeys.
        /// </summary>
        /// <param name="currentinhosmark">Current in-hospital mark.</param>
        /// <param name="doctorid">Doctor id.</param>
        /// <param name="inhosid">In-hospital id.</param>
        /// <param name="padrecordno">Pad record number.</param>
        /// <returns>A EConsultationData entity object.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno)
        {
            // Passing null for sqlText selects the built-in query that matches all four key
            // columns.
            return this.GetByPrimaryKey(currentinhosmark, doctorid, inhosid, padrecordno, null);
        }

        /// <summary>
        /// Get a EConsultationData entity according to the PrimaryKeys.
        /// </summary>
        /// <param name="currentinhosmark">Current in-hospital mark.</param>
        /// <param name="doctorid">Doctor id.</param>
        /// <param name="inhosid">In-hospital id.</param>
        /// <param name="padrecordno">Pad record number.</param>
        /// <param name="sqlText">Sql text.</param>
        /// <returns>A EConsultationData entity object.</returns>
        /// <remarks>
        /// 会诊DAO
        /// </remarks>
        public EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must test the result before using it.
                EConsultationData entity = null;

                // Initialize the sqlText
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CASEID,CURRENTINHOSMARK,DOCTORID,INHOSID,PADRECORDNO,CONSULTATIONDATE,MEMO FROM E_CONSULTATION WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID AND INHOSID=@INHOSID AND PADRECORDNO=@PADRECORDNO" : sqlText;

                // Set param
                QueryParameterCollection paras = new QueryParameterCollection();
                // All four parameters are bound every time, so a custom sqlText can refer to them
                // by these @ names.
                paras.Add("@CURRENTINHOSMARK", currentinhosmark);
                paras.Add("@DOCTORID", doctorid);
                paras.Add("@INHOSID", inhosid);
                paras.Add("@PADRECORDNO", padrecordno);

                // Call ExecuteReader Method 
                using (IDataReader reader = this.data.ExecuteReader(sqlText, paras))
                {
                    // If several rows come back, as a custom sqlText may allow, each overwrites
                    // the previous one and the last is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }
        #endregion

        #region ""
        ///<summary>
        /// 根据条件返回HIS_INHOS_RECORD和Userinfo信息
        ///</summary>
        public EntityList<EConsultationData> GetConsultationPatientInfo(string doctorID, bool isChargeDoctor)
        {
            try
            {
                // Both statements join the patient info to the inpatient record on DIAGNOSEID, and
                // the record to the consultation on INHOSID, filtered to the given doctor. With
                // isChargeDoctor true they keep consultations where that doctor is the record's
                // CHARGEDOCTORID; with false they keep those where the charge doctor is someone
                // else. E_CONSULTATION.* supplies the seven columns that GetData needs.
                EntityList<EConsultationData> entityList = new EntityList<EConsultationData>();

                //Initializethe sqlText
                string sqlText = isChargeDoctor ? " SELECT PATIENTNAME,E_CONSULTATION.*,H_INHOS_RECORD.CHARGEDOCTORID  FROM  T_PATIENT_INFO,H_INHOS_RECORD , E_CONSULTATION  WHERE T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = E_CONSULTATION.INHOSID  AND E_CONSULTATION.DOCTORID =H_INHOS_RECORD.CHARGEDOCTORID AND E_CONSULTATION.DOCTORID=@DOCTORID " : " SELECT PATIENTNAME,E_CONSULTATION.*,H_INHOS_RECORD.CHARGEDOCTORID  FROM  T_PATIENT_INFO,H_INHOS_RECORD , E_CONSULTATION  WHERE T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = E_CONSULTATION.INHOSID  AND E_CONSULTATION.DOCTORID <>H_INHOS_RECORD.CHARGEDOCTORID  AND E_CONSULTATION.DOCTORID=@DOCTORID ";

                //Setparam
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@DOCTORID", doctorID);

                //CallExecuteReaderMethod 
                using (IDataReader reader = data.ExecuteReader(sqlText, paras))
                {
                    while (reader.Read())
                    {
                        // The callback adds the two joined columns, PATIENTNAME and
                        // CHARGEDOCTORID, and skips NULLs as GetData does.
                        EConsultationData entity = GetData(reader,
                        (iDataReader, eConsultationData) =>
                        {

                            if (iDataReader["PATIENTNAME"] != DBNull.Value)
                            {
                                eConsultationData.Patientname = iDataReader["PATIENTNAME"].ToString();
                            }
                            if (iDataReader["CHARGEDOCTORID"] != DBNull.Value)
                            {
                                eConsultationData.Chargedoctorid = iDataReader["CHARGEDOCTORID"].ToString();
                            }
                        }
                        );

                        //AddtoEntitiesCollection
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        ///<summary>
        /// 根据条件返回HIS_INHOS_RECORD和Userinfo信息
        ///</summary>
        public EntityList<EConsultationData> GetConsultDoctors(string inhosid, int inhostimes)
        {
            try
            {
                // The join on USERID = DOCTORID leaves out any consultation whose doctor has no
                // T_USERS row. The inhostimes argument is matched against CURRENTINHOSMARK.
                EntityList<EConsultationData> entityList = new EntityList<EConsultationData>();

                //Initializethe sqlText
                string sqlText = " SELECT E_CONSULTATION.* ,T_USERS.USERNAME, T_USERS.SEX,T_USERS. VESTDEPT FROM  T_USERS ,E_CONSULTATION  WHERE T_USERS.USERID=E_CONSULTATION.DOCTORID  AND E_CONSULTATION.INHOSID=@INHOSID  AND E_CONSULTATION.CURRENTINHOSMARK=@CURRENTINHOSMARK ";

                //Setparam
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@INHOSID", inhosid);
                paras.Add("@CURRENTINHOSMARK", inhostimes);

                //CallExecuteReaderMethod 
                using (IDataReader reader = data.ExecuteReader(sqlText, paras))
                {
                    while (reader.Read())
                    {
                        // The callback copies USERNAME, SEX and VESTDEPT from T_USERS, and a NULL
                        // leaves the property unset.
                        EConsultationData entity = GetData(reader,
                        (iDataReader, eConsultationData) =>
                        {

                            if (iDataReader["USERNAME"] != DBNull.Value)
                            {
                                eConsultationData.Username = iDataReader["USERNAME"].ToString();
                            }
                            if (iDataReader["SEX"] != DBNull.Value)
                            {
                                eConsultationData.Sex = iDataReader["SEX"].ToString();
                            }
                            if (iDataReader["VESTDEPT"] != DBNull.Value)
                            {
                                eConsultationData.Vestdept = iDataReader["VESTDEPT"].ToString();
                            }
                        }
                        );

                        //AddtoEntitiesCollection
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        //判断是否可以参与会诊
        public int CanParticipateInConsultation(string inhosid, string doctorid, int inhostimes)
        {
            // Unlike the other methods, this one has no try block, so database errors reach the
            // caller unchanged rather than as LogonException.
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@DOCTORID", doctorid);
            paras.Add("@INHOSID", inhosid);
            paras.Add("@CURRENTINHOSMARK", inhostimes);
            // The statement returns one aggregate row. A counts this admission's rows for the
            // given doctor, with COALESCE turning the NULL that SUM gives over no rows into 0. B
            // counts all rows with a non-null DOCTORID.
            string sqlText = "SELECT COALESCE(SUM(CASE WHEN DOCTORID=@DOCTORID THEN 1 ELSE 0 END), 0) A,COUNT(DOCTORID) B FROM E_CONSULTATION WHERE INHOSID=@INHOSID AND E_CONSULTATION.CURRENTINHOSMARK=@CURRENTINHOSMARK ";

            int result = 0;
            int all = 0;
            using (IDataReader reader = data.ExecuteReader(sqlText, paras))
            {
                while (reader.Read())
                {
                    result = Convert.ToInt32(reader["A"]);
                    all = Convert.ToInt32(reader["B"]);
                }
            }
            // The two counts become bit flags: 1 when the doctor is already in the consultation, 2
            // when any doctor is. For example, with rows for D1 and D2, asking about D1 gives A=1
            // and B=2, so the result is 1|2 = 3. Asking about D3 gives 0|2 = 2, and an admission
            // with no rows gives 0. A positive A implies a positive B, so 1 alone never occurs.
            result = result > 0 ? 1 : 0;
            all = all > 0 ? 2 : 0;

            return (result | all);
        }

        ///<summary>
        ///移除当前医生
        ///</summary>
        public void RemoveDoctor(string doctorid, string inhosid, int inhostimes)
        {
            try
            {
                // Removes only this doctor's rows for one admission, matched on INHOSID and
                // CURRENTINHOSMARK, whatever their PADRECORDNO. The count that ExecuteNonQuery
                // returns is ignored.
                string sqlDelete = "DELETE FROM E_CONSULTATION WHERE DOCTORID=@DOCTORID AND INHOSID=@INHOSID AND E_CONSULTATION.CURRENTINHOSMARK=@CURRENTINHOSMARK ";

                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@DOCTORID", doctorid);
                paras.Add("@INHOSID", inhosid);
                paras.Add("@CURRENTINHOSMARK", inhostimes);

                this.data.ExecuteNonQuery(sqlDelete, paras);

            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        ///<summary>
        ///会诊结束，清空所有会诊记录
        ///</summary>
        public void Over(string inhosid, int inhostimes)
        {
            try
            {
                // Clears the rows of every doctor for the admission; once this succeeds,
                // CanParticipateInConsultation returns 0 for that admission.
                string sqlDelete = "DELETE FROM E_CONSULTATION WHERE INHOSID=@INHOSID AND E_CONSULTATION.CURRENTINHOSMARK=@CURRENTINHOSMARK ";

                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@INHOSID", inhosid);
                paras.Add("@CURRENTINHOSMARK", inhostimes);

                this.data.ExecuteNonQuery(sqlDelete, paras);

            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        #endregion
    }
}
