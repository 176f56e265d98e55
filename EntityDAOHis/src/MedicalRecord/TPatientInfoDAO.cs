/*
 * Maps rows of the T_PATIENT_INFO table to TPatientInfoData entities and back, through an
 * IDataAccess handed in at construction. Insert and Update bind entity properties to named
 * parameters and run one non-query each. Update, Delete and the primary-key reads match rows on
 * DIAGNOSEID. The read methods build a SELECT text, open a reader, and pass each row through the
 * shared GetData mapper, which skips DBNull columns and then runs an optional callback. Any
 * exception raised while building or running a statement is rethrown as a LogonException that
 * carries the original message and keeps the caught exception as its inner exception.
 */
using System;
using System.Data;

using EntityData.His.MedicalRecord;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;

namespace EntityDAO.His.MedicalRecord
{
    /// <summary>
    /// 门诊医生站病历操作_T_PATIENT_INFO的DAO
    /// </summary>
    public class TPatientInfoDAO
    {
        /// <summary>
        /// Used by every call on this instance. The class holds no other state, so its methods can
        /// be called in any order, and no connection is opened or closed anywhere in this class.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// The instance is stored without a null check. A null value only shows up on the first
        /// data call, where the resulting exception is wrapped in a LogonException like any other
        /// failure.
        /// </summary>
        public TPatientInfoDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region 中间方法，减少重复代码
        /// <summary>
        /// 从数据库中读取一条记录
        /// </summary>
        /// <param name="reader">数据库读取对象</param>
        /// <returns>返回的entity</returns>
        private TPatientInfoData GetData(IDataReader reader)
        {
            // Every reader loop in this class goes through this overload, so the extension
            // callback is never supplied by the public read methods.
            return GetData(reader, null);
        }

        /// <summary>
        /// 读取entity数据
        /// </summary>
        /// <param name="reader">数据库操作对象</param>
        /// <param name="action">扩展操作方法</param>
        /// <returns>entity数据</returns>
        private TPatientInfoData GetData(IDataReader reader, Action<IDataReader, TPatientInfoData> action)
        {
            // A fresh entity is built per row. Properties whose column is DBNull are never
            // assigned and keep whatever default the entity type gives them. Each column is looked
            // up by name, so the reader must expose all of the names below; a custom sqlText
            // passed to GetAll, Get or GetByPrimaryKey has to select every one of them under these
            // exact names.
            TPatientInfoData entity = new TPatientInfoData();

            if (reader["PATHOPHYSIOLOGICAL"] != System.DBNull.Value)
            {
                entity.Pathophysiological = reader["PATHOPHYSIOLOGICAL"].ToString();
            }
            if (reader["SEX"] != System.DBNull.Value)
            {
                entity.Sex = reader["SEX"].ToString();
            }
            if (reader["BIRTHDAY"] != System.DBNull.Value)
            {
                // Convert.ToDateTime passes a DateTime value from the provider through as is, and
                // it also parses a string column using the current culture.
                entity.Birthday = Convert.ToDateTime(reader["BIRTHDAY"]);
            }
            if (reader["AGE"] != System.DBNull.Value)
            {
                // Convert.ToInt32 rounds a fractional numeric value to the nearest integer, with
                // halves going to the even neighbour, so 36.6 becomes 37 and 36.5 becomes 36. A
                // value outside the Int32 range throws, and the calling read method wraps that in
                // a LogonException.
                entity.Age = Convert.ToInt32(reader["AGE"]);
            }
            if (reader["MARRIAGESTATUS"] != System.DBNull.Value)
            {
                entity.Marriagestatus = reader["MARRIAGESTATUS"].ToString();
            }
            if (reader["NATIONALITY"] != System.DBNull.Value)
            {
                entity.Nationality = reader["NATIONALITY"].ToString();
            }
            if (reader["COUNTYSANJAK"] != System.DBNull.Value)
            {
                entity.Countysanjak = reader["COUNTYSANJAK"].ToString();
            }
            if (reader["IDENTITYCARD"] != System.DBNull.Value)
            {
                entity.Identitycard = reader["IDENTITYCARD"].ToString();
            }
            if (reader["ADDRESS"] != System.DBNull.Value)
            {
                entity.Address = reader["ADDRESS"].ToString();
            }
            if (reader["CODENO"] != System.DBNull.Value)
            {
                entity.Codeno = reader["CODENO"].ToString();
            }
            if (reader["DIAGNOSEID"] != System.DBNull.Value)
            {
                entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
            }
            if (reader["IDENTITYNAME"] != System.DBNull.Value)
            {
                entity.Identityname = reader["IDENTITYNAME"].ToString();
            }
            if (reader["SPELLNO"] != System.DBNull.Value)
            {
                entity.Spellno = reader["SPELLNO"].ToString();
            }
            if (reader["CUSTOMNO"] != System.DBNull.Value)
            {
                entity.Customno = reader["CUSTOMNO"].ToString();
            }
            if (reader["STROKENO"] != System.DBNull.Value)
            {
                entity.Strokeno = reader["STROKENO"].ToString();
            }
            if (reader["PATIENTNAME"] != System.DBNull.Value)
            {
                entity.Patientname = reader["PATIENTNAME"].ToString();
            }
            if (reader["MARK"] != System.DBNull.Value)
            {
                entity.Mark = reader["MARK"].ToString();
            }
            if (reader["MEDICARETYPE"] != System.DBNull.Value)
            {
                entity.Medicaretype = reader["MEDICARETYPE"].ToString();
            }
            if (reader["WORKUNIT"] != System.DBNull.Value)
            {
                entity.Workunit = reader["WORKUNIT"].ToString();
            }
            if (reader["REGISTEREDADDRESS"] != System.DBNull.Value)
            {
                entity.Registeredaddress = reader["REGISTEREDADDRESS"].ToString();
            }
            if (reader["NATION"] != System.DBNull.Value)
            {
                entity.Nation = reader["NATION"].ToString();
            }
            if (reader["CASENUMBER"] != System.DBNull.Value)
            {
                entity.Casenumber = reader["CASENUMBER"].ToString();
            }
            if (reader["EMPLOYMENT"] != System.DBNull.Value)
            {
                entity.Employment = reader["EMPLOYMENT"].ToString();
            }
            if (reader["TELEPHONE"] != System.DBNull.Value)
            {
                entity.Telephone = reader["TELEPHONE"].ToString();
            }
            if (reader["MOBILE"] != System.DBNull.Value)
            {
                entity.Mobile = reader["MOBILE"].ToString();
            }
            if (reader["UNITPOSTCODE"] != System.DBNull.Value)
            {
                entity.Unitpostcode = reader["UNITPOSTCODE"].ToString();
            }
            if (reader["SICKTYPE"] != System.DBNull.Value)
            {
                entity.Sicktype = reader["SICKTYPE"].ToString();
            }
            if (reader["UNITTELEPHONE"] != System.DBNull.Value)
            {
                entity.Unittelephone = reader["UNITTELEPHONE"].ToString();
            }
            if (reader["CARDID"] != System.DBNull.Value)
            {
                entity.Cardid = reader["CARDID"].ToString();
            }
            if (reader["MEDICARESAFETYID"] != System.DBNull.Value)
            {
                entity.Medicaresafetyid = reader["MEDICARESAFETYID"].ToString();
            }
            if (reader["POSTALCODE"] != System.DBNull.Value)
            {
                entity.Postalcode = reader["POSTALCODE"].ToString();
            }
            if (reader["REGISTEREDTELE"] != System.DBNull.Value)
            {
                entity.Registeredtele = reader["REGISTEREDTELE"].ToString();
            }
            if (reader["ACCESSIONTIME"] != System.DBNull.Value)
            {
                // This column uses the same DateTime conversion as BIRTHDAY above.
                entity.Accessiontime = Convert.ToDateTime(reader["ACCESSIONTIME"]);
            }
            if (reader["HOMEPLACE"] != System.DBNull.Value)
            {
                entity.Homeplace = reader["HOMEPLACE"].ToString();
            }
            if (reader["INSURER"] != System.DBNull.Value)
            {
                entity.Insurer = reader["INSURER"].ToString();
            }
            if (reader["POLICY"] != System.DBNull.Value)
            {
                entity.Policy = reader["POLICY"].ToString();
            }
            if (reader["COMPACTUNIT"] != System.DBNull.Value)
            {
                entity.Compactunit = reader["COMPACTUNIT"].ToString();
            }
            if (reader["AGEUNIT"] != System.DBNull.Value)
            {
                entity.Ageunit = reader["AGEUNIT"].ToString();
            }
            if (reader["AVOIRDUPOIS"] != System.DBNull.Value)
            {
                // This column uses the same integer conversion and rounding as AGE above.
                entity.Avoirdupois = Convert.ToInt32(reader["AVOIRDUPOIS"]);
            }
            if (reader["ALLERGY"] != System.DBNull.Value)
            {
                entity.Allergy = reader["ALLERGY"].ToString();
            }
            if (reader["FEEOTHER"] != System.DBNull.Value)
            {
                entity.Feeother = reader["FEEOTHER"].ToString();
            }
            if (reader["RANK"] != System.DBNull.Value)
            {
                entity.Rank = reader["RANK"].ToString();
            }
            if (reader["SECRECYCLASS"] != System.DBNull.Value)
            {
                entity.Secrecyclass = reader["SECRECYCLASS"].ToString();
            }
            if (reader["ISBLOCKADE"] != System.DBNull.Value)
            {
                entity.Isblockade = reader["ISBLOCKADE"].ToString();
            }
            // This hook is for callers that select extra columns. It runs after all standard
            // columns are mapped, so it can read further columns or overwrite any property set
            // above. Only the two-argument overload can reach here with a non-null action.
            if (action != null)
            {
                action(reader, entity);
            }
            // This call comes last, after the callback, so it sees the entity completely filled
            // from the row.
            entity.AcceptChange();

            return entity;
        }
        #endregion

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="entity">更新的对象</param>
        /// <returns>成功返回大于0，否则小于0</returns>
        public int Insert(TPatientInfoData entity)
        {
            // The try also covers parameter building, so a failure in an entity getter surfaces as
            // a LogonException too.
            try
            {
                // The column list and the VALUES list are in the same order, 44 entries each.
                // DIAGNOSEID is written like any other field, so the key value comes from the
                // entity and not from the database.
                const string strSql = "INSERT INTO T_PATIENT_INFO (PATHOPHYSIOLOGICAL,SEX,BIRTHDAY,AGE,MARRIAGESTATUS,NATIONALITY,COUNTYSANJAK,IDENTITYCARD,ADDRESS,CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,MARK,MEDICARETYPE,WORKUNIT,REGISTEREDADDRESS,NATION,CASENUMBER,EMPLOYMENT,TELEPHONE,MOBILE,UNITPOSTCODE,SICKTYPE,UNITTELEPHONE,CARDID,MEDICARESAFETYID,POSTALCODE,REGISTEREDTELE,ACCESSIONTIME,HOMEPLACE,INSURER,POLICY,COMPACTUNIT,AGEUNIT,AVOIRDUPOIS,ALLERGY,FEEOTHER,RANK,SECRECYCLASS,ISBLOCKADE) VALUES (@PATHOPHYSIOLOGICAL,@SEX,@BIRTHDAY,@AGE,@MARRIAGESTATUS,@NATIONALITY,@COUNTYSANJAK,@IDENTITYCARD,@ADDRESS,@CODENO,@DIAGNOSEID,@IDENTITYNAME,@SPELLNO,@CUSTOMNO,@STROKENO,@PATIENTNAME,@MARK,@MEDICARETYPE,@WORKUNIT,@REGISTEREDADDRESS,@NATION,@CASENUMBER,@EMPLOYMENT,@TELEPHONE,@MOBILE,@UNITPOSTCODE,@SICKTYPE,@UNITTELEPHONE,@CARDID,@MEDICARESAFETYID,@POSTALCODE,@REGISTEREDTELE,@ACCESSIONTIME,@HOMEPLACE,@INSURER,@POLICY,@COMPACTUNIT,@AGEUNIT,@AVOIRDUPOIS,@ALLERGY,@FEEOTHER,@RANK,@SECRECYCLASS,@ISBLOCKADE)";
                // Parameter names must match the @ names in the statement text exactly. Adding a
                // column means adding it to the column list, the VALUES list and here. It must
                // also go into the SELECT texts and GetData if it should be read back.
                QueryParameterCollection parms = new QueryParameterCollection();
                    parms.Add("@PATHOPHYSIOLOGICAL", entity.Pathophysiological);
                    parms.Add("@SEX", entity.Sex);
                    parms.Add("@BIRTHDAY", entity.Birthday);
                    parms.Add("@AGE", entity.Age);
                    parms.Add("@MARRIAGESTATUS", entity.Marriagestatus);
                    parms.Add("@NATIONALITY", entity.Nationality);
                    parms.Add("@COUNTYSANJAK", entity.Countysanjak);
                    parms.Add("@IDENTITYCARD", entity.Identitycard);
                    parms.Add("@ADDRESS", entity.Address);
                    parms.Add("@CODENO", entity.Codeno);
                    parms.Add("@DIAGNOSEID", entity.Diagnoseid);
                    parms.Add("@IDENTITYNAME", entity.Identityname);
                    parms.Add("@SPELLNO", entity.Spellno);
                    parms.Add("@CUSTOMNO", entity.Customno);
                    parms.Add("@STROKENO", entity.Strokeno);
                    parms.Add("@PATIENTNAME", entity.Patientname);
                    parms.Add("@MARK", entity.Mark);
                    parms.Add("@MEDICARETYPE", entity.Medicaretype);
                    parms.Add("@WORKUNIT", entity.Workunit);
                    parms.Add("@REGISTEREDADDRESS", entity.Registeredaddress);
                    parms.Add("@NATION", entity.Nation);
                    parms.Add("@CASENUMBER", entity.Casenumber);
                    parms.Add("@EMPLOYMENT", entity.Employment);
                    parms.Add("@TELEPHONE", entity.Telephone);
                    parms.Add("@MOBILE", entity.Mobile);
                    parms.Add("@UNITPOSTCODE", entity.Unitpostcode);
                    parms.Add("@SICKTYPE", entity.Sicktype);
                    parms.Add("@UNITTELEPHONE", entity.Unittelephone);
                    parms.Add("@CARDID", entity.Cardid);
                    parms.Add("@MEDICARESAFETYID", entity.Medicaresafetyid);
                    parms.Add("@POSTALCODE", entity.Postalcode);
                    parms.Add("@REGISTEREDTELE", entity.Registeredtele);
                    parms.Add("@ACCESSIONTIME", entity.Accessiontime);
                    parms.Add("@HOMEPLACE", entity.Homeplace);
                    parms.Add("@INSURER", entity.Insurer);
                    parms.Add("@POLICY", entity.Policy);
                    parms.Add("@COMPACTUNIT", entity.Compactunit);
                    parms.Add("@AGEUNIT", entity.Ageunit);
                    parms.Add("@AVOIRDUPOIS", entity.Avoirdupois);
                    parms.Add("@ALLERGY", entity.Allergy);
                    parms.Add("@FEEOTHER", entity.Feeother);
                    parms.Add("@RANK", entity.Rank);
                    parms.Add("@SECRECYCLASS", entity.Secrecyclass);
                    parms.Add("@ISBLOCKADE", entity.Isblockade);
                // Returns the IDataAccess result unchanged; a positive value means success.
                return data.ExecuteNonQuery(strSql, parms);
            }
            catch (Exception ex)
            {
                // The caught exception becomes the inner exception, so the database error and its
                // stack trace stay available to whoever catches this.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">更新的对象</param>
        /// <returns>成功返回大于0，否则小于0</returns>
        public int Update(TPatientInfoData entity)
        {
            try
            {
                // DIAGNOSEID is the only column left out of the SET list and is used only to pick
                // the row, so this method cannot change a record's key. Every other column is
                // overwritten from the entity, including properties the caller never assigned.
                const string strSql = "UPDATE T_PATIENT_INFO SET PATHOPHYSIOLOGICAL=@PATHOPHYSIOLOGICAL,SEX=@SEX,BIRTHDAY=@BIRTHDAY,AGE=@AGE,MARRIAGESTATUS=@MARRIAGESTATUS,NATIONALITY=@NATIONALITY,COUNTYSANJAK=@COUNTYSANJAK,IDENTITYCARD=@IDENTITYCARD,ADDRESS=@ADDRESS,CODENO=@CODENO,IDENTITYNAME=@IDENTITYNAME,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,PATIENTNAME=@PATIENTNAME,MARK=@MARK,MEDICARETYPE=@MEDICARETYPE,WORKUNIT=@WORKUNIT,REGISTEREDADDRESS=@REGISTEREDADDRESS,NATION=@NATION,CASENUMBER=@CASENUMBER,EMPLOYMENT=@EMPLOYMENT,TELEPHONE=@TELEPHONE,MOBILE=@MOBILE,UNITPOSTCODE=@UNITPOSTCODE,SICKTYPE=@SICKTYPE,UNITTELEPHONE=@UNITTELEPHONE,CARDID=@CARDID,MEDICARESAFETYID=@MEDICARESAFETYID,POSTALCODE=@POSTALCODE,REGISTEREDTELE=@REGISTEREDTELE,ACCESSIONTIME=@ACCESSIONTIME,HOMEPLACE=@HOMEPLACE,INSURER=@INSURER,POLICY=@POLICY,COMPACTUNIT=@COMPACTUNIT,AGEUNIT=@AGEUNIT,AVOIRDUPOIS=@AVOIRDUPOIS,ALLERGY=@ALLERGY,FEEOTHER=@FEEOTHER,RANK=@RANK,SECRECYCLASS=@SECRECYCLASS,ISBLOCKADE=@ISBLOCKADE WHERE DIAGNOSEID=@DIAGNOSEID";
                QueryParameterCollection parms = new QueryParameterCollection();
                    parms.Add("@PATHOPHYSIOLOGICAL", entity.Pathophysiological);
                    parms.Add("@SEX", entity.Sex);
                    parms.Add("@BIRTHDAY", entity.Birthday);
                    parms.Add("@AGE", entity.Age);
                    parms.Add("@MARRIAGESTATUS", entity.Marriagestatus);
                    parms.Add("@NATIONALITY", entity.Nationality);
                    parms.Add("@COUNTYSANJAK", entity.Countysanjak);
                    parms.Add("@IDENTITYCARD", entity.Identitycard);
                    parms.Add("@ADDRESS", entity.Address);
                    parms.Add("@CODENO", entity.Codeno);
                    parms.Add("@IDENTITYNAME", entity.Identityname);
                    parms.Add("@SPELLNO", entity.Spellno);
                    parms.Add("@CUSTOMNO", entity.Customno);
                    parms.Add("@STROKENO", entity.Strokeno);
                    parms.Add("@PATIENTNAME", entity.Patientname);
                    parms.Add("@MARK", entity.Mark);
                    parms.Add("@MEDICARETYPE", entity.Medicaretype);
                    parms.Add("@WORKUNIT", entity.Workunit);
                    parms.Add("@REGISTEREDADDRESS", entity.Registeredaddress);
                    parms.Add("@NATION", entity.Nation);
                    parms.Add("@CASENUMBER", entity.Casenumber);
                    parms.Add("@EMPLOYMENT", entity.Employment);
                    parms.Add("@TELEPHONE", entity.Telephone);
                    parms.Add("@MOBILE", entity.Mobile);
                    parms.Add("@UNITPOSTCODE", entity.Unitpostcode);
                    parms.Add("@SICKTYPE", entity.Sicktype);
                    parms.Add("@UNITTELEPHONE", entity.Unittelephone);
                    parms.Add("@CARDID", entity.Cardid);
                    parms.Add("@MEDICARESAFETYID", entity.Medicaresafetyid);
                    parms.Add("@POSTALCODE", entity.Postalcode);
                    parms.Add("@REGISTEREDTELE", entity.Registeredtele);
                    parms.Add("@ACCESSIONTIME", entity.Accessiontime);
                    parms.Add("@HOMEPLACE", entity.Homeplace);
                    parms.Add("@INSURER", entity.Insurer);
                    parms.Add("@POLICY", entity.Policy);
                    parms.Add("@COMPACTUNIT", entity.Compactunit);
                    parms.Add("@AGEUNIT", entity.Ageunit);
                    parms.Add("@AVOIRDUPOIS", entity.Avoirdupois);
                    parms.Add("@ALLERGY", entity.Allergy);
                    parms.Add("@FEEOTHER", entity.Feeother);
                    parms.Add("@RANK", entity.Rank);
                    parms.Add("@SECRECYCLASS", entity.Secrecyclass);
                    parms.Add("@ISBLOCKADE", entity.Isblockade);
                    // This parameter supplies the WHERE match. An unknown DIAGNOSEID matches no
                    // row, so nothing is changed.
                    parms.Add("@DIAGNOSEID", entity.Diagnoseid);
                // The returned value is the only signal of whether a row matched the key.
                return data.ExecuteNonQuery(strSql, parms);
            }
            catch (Exception ex)
            {
                // The wrapping here works the same way as in Insert.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除某一行
        /// </summary>
        /// <param name="diagnoseid">主键</param>
        /// <returns>成功返回大于0，否则小于0</returns>
        public int Delete(string diagnoseid)
        {
            try
            {
                // Removes every row whose DIAGNOSEID equals the argument. When the key is unique,
                // that is at most one row.
                const string strSql = "DELETE FROM T_PATIENT_INFO WHERE DIAGNOSEID=@DIAGNOSEID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@DIAGNOSEID", diagnoseid);

                // A key with no matching row returns the IDataAccess result with no error raised
                // here.
                return data.ExecuteNonQuery(strSql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得所有行
        /// </summary>
        /// <returns>entity集合</returns>
        public EntityList<TPatientInfoData> GetAll()
        {
            // Passing null for both arguments makes the three-way overload use the built-in SELECT
            // with no ORDER BY.
            return GetAll(null, null);
        }

		/// <summary>
        /// 取得所有记录
        /// </summary>
        /// <param name="isOrderBy">TRUE是 orderBy，FALSE是sqlText</param>
        /// <param name="context">true是orderBy内容，false是sqlText内容</param>
        /// <returns>entity集合</returns>
        public EntityList<TPatientInfoData> GetAll(bool isOrderBy, string context)
        {
            // Routes the single string into one of two slots. For example, GetAll(true,
            // "PATIENTNAME") sorts the default query by PATIENTNAME, while GetAll(false,
            // someSelect) runs someSelect as written with no sort added.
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
        /// 取得所有记录
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">sql文本</param>
        /// <returns>entity集合</returns>
        public EntityList<TPatientInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                // The list is returned empty, not null, when the query yields no rows.
                EntityList<TPatientInfoData> listTPatientInfoData = new EntityList<TPatientInfoData>();

                // The ORDER BY keyword is supplied here, so callers pass only the sort expression;
                // "AGE DESC" becomes " ORDER BY AGE DESC". Null or empty leaves the query
                // unsorted.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the whole default SELECT but still gets the ORDER BY
                // suffix. Both strings go into the statement text as given, with no parameters.
                // For example, a null sqlText with orderBy "AGE" yields the 44-column SELECT from
                // T_PATIENT_INFO followed by " ORDER BY AGE".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PATHOPHYSIOLOGICAL,SEX,BIRTHDAY,AGE,MARRIAGESTATUS,NATIONALITY,COUNTYSANJAK,IDENTITYCARD,ADDRESS,CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,MARK,MEDICARETYPE,WORKUNIT,REGISTEREDADDRESS,NATION,CASENUMBER,EMPLOYMENT,TELEPHONE,MOBILE,UNITPOSTCODE,SICKTYPE,UNITTELEPHONE,CARDID,MEDICARESAFETYID,POSTALCODE,REGISTEREDTELE,ACCESSIONTIME,HOMEPLACE,INSURER,POLICY,COMPACTUNIT,AGEUNIT,AVOIRDUPOIS,ALLERGY,FEEOTHER,RANK,SECRECYCLASS,ISBLOCKADE FROM T_PATIENT_INFO" + orderBy : sqlText + orderBy;

                // The using block closes the reader when the loop ends or an exception is thrown,
                // before the catch below rewraps the exception.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    // Every row is read into memory before returning, so the returned list does
                    // not depend on the reader staying open.
                    while (reader.Read())
                    {
                        TPatientInfoData entity = GetData(reader);
                        listTPatientInfoData.Add(entity);
                    }
                }

                return listTPatientInfoData;
            }
            catch (Exception ex)
            {
                // Failures from building the text, executing it or mapping any row all arrive
                // here.
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
        /// 取得所有行
        /// </summary>
        /// <returns>entity集合</returns>
        public EntityList<TPatientInfoData> Get(string whereClause)
        {
            // Filters the default SELECT by whereClause, with no sort and no custom text.
            return Get(whereClause, null, null);
        }

		/// <summary>
        /// 取得所有记录
        /// </summary>
        /// <param name="isOrderBy">TRUE是 orderBy，FALSE是sqlText</param>
        /// <param name="context">true是orderBy内容，false是sqlText内容</param>
        /// <returns>entity集合</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same routing as GetAll(bool, string), with the where clause passed through
            // unchanged to the three-string overload.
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
        /// 取得所有记录
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">sql文本</param>
        /// <returns>entity集合</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                // The list stays empty, not null, when nothing matches the filter.
                EntityList<TPatientInfoData> listTPatientInfoData = new EntityList<TPatientInfoData>();

                // The WHERE keyword is added here, so callers pass only the condition, such as
                // "AGE > 60". Null or empty means no filter, which makes this behave like GetAll.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The where clause always sits between the base text and the ORDER BY, even after
                // a custom sqlText. A custom text must therefore end where a WHERE can follow and
                // must not carry its own WHERE. For example, whereClause "AGE > 60" with orderBy
                // "PATIENTNAME" gives the default SELECT followed by " WHERE AGE > 60 ORDER BY
                // PATIENTNAME".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PATHOPHYSIOLOGICAL,SEX,BIRTHDAY,AGE,MARRIAGESTATUS,NATIONALITY,COUNTYSANJAK,IDENTITYCARD,ADDRESS,CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,MARK,MEDICARETYPE,WORKUNIT,REGISTEREDADDRESS,NATION,CASENUMBER,EMPLOYMENT,TELEPHONE,MOBILE,UNITPOSTCODE,SICKTYPE,UNITTELEPHONE,CARDID,MEDICARESAFETYID,POSTALCODE,REGISTEREDTELE,ACCESSIONTIME,HOMEPLACE,INSURER,POLICY,COMPACTUNIT,AGEUNIT,AVOIRDUPOIS,ALLERGY,FEEOTHER,RANK,SECRECYCLASS,ISBLOCKADE FROM T_PATIENT_INFO" + whereClause + orderBy : sqlText + whereClause + orderBy;

                // Runs without a parameter collection, so any values in the where clause must
                // already be written into its text.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Each row is mapped on its own. An entity is added even when some of its
                        // columns were DBNull.
                        TPatientInfoData entity = GetData(reader);
                        listTPatientInfoData.Add(entity);
                    }
                }

                return listTPatientInfoData;
            }
            catch (Exception ex)
            {
                // The wrapping here works the same way as in GetAll.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据键值取得某一行
        /// </summary>
        /// <param name="diagnoseid">主键</param>
        /// <returns>entity对象</returns>
        public TPatientInfoData GetByPrimaryKey(string diagnoseid)
        {
            // Looks up the row by DIAGNOSEID using the built-in SELECT.
            return GetByPrimaryKey(diagnoseid, null);
        }

        /// <summary>
        /// 根据键值取得某一条记录
        /// </summary>
        /// <param name="diagnoseid">主键</param>
        /// <param name="sqlText">sql文本</param>
        /// <returns>entity对象</returns>
        public TPatientInfoData GetByPrimaryKey(string diagnoseid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must handle a null return.
                TPatientInfoData entity = null;

                // A custom sqlText replaces the whole statement, WHERE included. It is still run
                // with the @DIAGNOSEID parameter below, so it is expected to refer to the key by
                // that name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PATHOPHYSIOLOGICAL,SEX,BIRTHDAY,AGE,MARRIAGESTATUS,NATIONALITY,COUNTYSANJAK,IDENTITYCARD,ADDRESS,CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,MARK,MEDICARETYPE,WORKUNIT,REGISTEREDADDRESS,NATION,CASENUMBER,EMPLOYMENT,TELEPHONE,MOBILE,UNITPOSTCODE,SICKTYPE,UNITTELEPHONE,CARDID,MEDICARESAFETYID,POSTALCODE,REGISTEREDTELE,ACCESSIONTIME,HOMEPLACE,INSURER,POLICY,COMPACTUNIT,AGEUNIT,AVOIRDUPOIS,ALLERGY,FEEOTHER,RANK,SECRECYCLASS,ISBLOCKADE FROM T_PATIENT_INFO WHERE DIAGNOSEID=@DIAGNOSEID" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@DIAGNOSEID", diagnoseid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Loops over all rows instead of reading one. If the statement returns several
                    // rows, each overwrites the previous one and the last row wins. The default
                    // text matches only on the key column.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception ex)
            {
                // Failures while reading or mapping the row are wrapped like those of the other
                // methods.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
