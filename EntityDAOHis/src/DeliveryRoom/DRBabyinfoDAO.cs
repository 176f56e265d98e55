/*
 * Reads and writes rows of the DR_BABYINFO table through an injected IDataAccess, turning each
 * result row into a DRBabyinfoData entity and each entity back into named query parameters. The
 * entity-returning reads (GetAll, Get, GetByPrimaryKey) all map rows through the private GetData,
 * so any SELECT they run must return every column that mapper reads. Writes are split across
 * statements that each touch a different column set: two insert variants, a broad Update, and
 * narrow updates for weight, sex and deformity and for the audit fields. The list methods join
 * DR_BABYINFO with delivery, stay and patient tables and return raw DataTables or a DataSet. Every
 * method that calls the data layer catches any exception and rethrows it as LogonException,
 * keeping the message and the original as inner exception.
 */
using System;
using System.Linq;
using System.Data;
using EntityData.His.DeliveryRoom;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

using SystemFramework.NewCommon;

namespace EntityDAO.His.DeliveryRoom
{
    /// <summary>
    /// Holds no state besides the data-access object, so one instance can serve any number of
    /// calls; it contains no connection or transaction code of its own and leaves both to
    /// IDataAccess.
    /// </summary>
    public class DRBabyinfoDAO
    {
        /// <summary>
        /// Every query in the class goes through this object; the constructor stores it without a
        /// null check, so a null here only shows up on the first query, as a NullReferenceException
        /// wrapped in LogonException.
        /// </summary>
        private IDataAccess data;

        public DRBabyinfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region GetData and GetDatas Private
        /// <summary>
        /// Shorthand used by every reader loop in this class; it passes no callback, so within this
        /// class the extra-column hook of the two-argument overload is never used.
        /// </summary>
        private DRBabyinfoData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read(). Each column is compared with DBNull first, so a NULL column leaves the property
        /// at the value a new DRBabyinfoData starts with instead of failing in ToString or Convert.
        /// Every column named here must exist in the result set, because looking up an absent name
        /// through the IDataReader indexer fails and the whole read is rethrown by the caller as
        /// LogonException.
        /// </summary>
        private DRBabyinfoData GetData(IDataReader reader, Action<IDataReader, DRBabyinfoData> action)
        {
            // A fresh entity per row, so no value from a previous row can carry over into this
            // one.
            DRBabyinfoData entity = new DRBabyinfoData();
            if (reader["ELSEBIRTHMODE"] != System.DBNull.Value) { entity.Elsebirthmode = reader["ELSEBIRTHMODE"].ToString(); }
            if (reader["BIRTHTYPE"] != System.DBNull.Value) { entity.Birthtype = reader["BIRTHTYPE"].ToString(); }
            // ISWARM and ISOILBATH are read here but written only by Update; neither insert
            // statement includes them.
            if (reader["ISWARM"] != System.DBNull.Value) { entity.ISWARM = reader["ISWARM"].ToString(); }
            if (reader["ISOILBATH"] != System.DBNull.Value) { entity.ISOILBATH = reader["ISOILBATH"].ToString(); }
            // Read as a string, so whatever type the column has, the entity holds its text form.
            if (reader["BIRTHWEEK"] != System.DBNull.Value) { entity.Birthweek = reader["BIRTHWEEK"].ToString(); }
            if (reader["BIRTHBREATH"] != System.DBNull.Value) { entity.Birthbreath = reader["BIRTHBREATH"].ToString(); }
            if (reader["BIRTHASPHYXIA"] != System.DBNull.Value) { entity.Birthasphyxia = reader["BIRTHASPHYXIA"].ToString(); }
            // Integer columns go through Convert.ToInt32, which rounds a fractional database value
            // to the nearest whole number with ties to even, for example 2.5 becomes 2 and 3.5
            // becomes 4, and throws OverflowException for values outside the Int32 range; the
            // calling method wraps that in LogonException.
            if (reader["ASPHYXIAMINUTE"] != System.DBNull.Value) { entity.Asphyxiaminute = Convert.ToInt32(reader["ASPHYXIAMINUTE"]); }
            // Convert.ToDateTime takes a DateTime value as it is and parses it if the provider
            // returns text instead.
            if (reader["TURNHOSPITALDATE"] != System.DBNull.Value) { entity.Turnhospitaldate = Convert.ToDateTime(reader["TURNHOSPITALDATE"]); }
            if (reader["BABYID"] != System.DBNull.Value) { entity.Babyid = reader["BABYID"].ToString(); }
            if (reader["BABYBIRTH"] != System.DBNull.Value) { entity.Babybirth = Convert.ToDateTime(reader["BABYBIRTH"]); }
            if (reader["BIRTHMODE"] != System.DBNull.Value) { entity.Birthmode = reader["BIRTHMODE"].ToString(); }
            if (reader["COMMONLYCIRCS"] != System.DBNull.Value) { entity.Commonlycircs = reader["COMMONLYCIRCS"].ToString(); }
            if (reader["BIRTHWEIGHT"] != System.DBNull.Value) { entity.Birthweight = Convert.ToInt32(reader["BIRTHWEIGHT"]); }
            if (reader["BIRTHWERE"] != System.DBNull.Value) { entity.Birthwere = Convert.ToInt32(reader["BIRTHWERE"]); }
            if (reader["SEX"] != System.DBNull.Value) { entity.Sex = reader["SEX"].ToString(); }
            if (reader["DEFORMITY"] != System.DBNull.Value) { entity.Deformity = reader["DEFORMITY"].ToString(); }
            if (reader["OUTWEIGHT"] != System.DBNull.Value) { entity.Outweight = Convert.ToInt32(reader["OUTWEIGHT"]); }
            if (reader["TURNWHERE"] != System.DBNull.Value) { entity.Turnwhere = reader["TURNWHERE"].ToString(); }
            if (reader["DEATHDATE"] != System.DBNull.Value) { entity.Deathdate = Convert.ToDateTime(reader["DEATHDATE"]); }
            if (reader["DEATHCAUSE"] != System.DBNull.Value) { entity.Deathcause = reader["DEATHCAUSE"].ToString(); }
            if (reader["OUTHOSPITALCHECK"] != System.DBNull.Value) { entity.Outhospitalcheck = reader["OUTHOSPITALCHECK"].ToString(); }
            if (reader["OUTHOSPITALDATE"] != System.DBNull.Value) { entity.Outhospitaldate = Convert.ToDateTime(reader["OUTHOSPITALDATE"]); }
            if (reader["ISINOCULATION"] != System.DBNull.Value) { entity.Isinoculation = reader["ISINOCULATION"].ToString(); }
            if (reader["SIGNATURE1"] != System.DBNull.Value) { entity.Signature1 = reader["SIGNATURE1"].ToString(); }
            if (reader["SIGNATURE2"] != System.DBNull.Value) { entity.Signature2 = reader["SIGNATURE2"].ToString(); }
            if (reader["ANNALDATE"] != System.DBNull.Value) { entity.Annaldate = Convert.ToDateTime(reader["ANNALDATE"]); }
            if (reader["UMBILICALCORDWEIGHT"] != System.DBNull.Value) { entity.Umbilicalcordweight = Convert.ToInt32(reader["UMBILICALCORDWEIGHT"]); }
            if (reader["UMBILICALCORDSTATE"] != System.DBNull.Value) { entity.Umbilicalcordstate = reader["UMBILICALCORDSTATE"].ToString(); }
            if (reader["SPECIALCIRCUMSTANCES"] != System.DBNull.Value) { entity.Specialcircumstances = reader["SPECIALCIRCUMSTANCES"].ToString(); }
            if (reader["COMPLICATIONS"] != System.DBNull.Value) { entity.Complications = reader["COMPLICATIONS"].ToString(); }
            if (reader["THEFINALDIAGNOSIS"] != System.DBNull.Value) { entity.Thefinaldiagnosis = reader["THEFINALDIAGNOSIS"].ToString(); }
            if (reader["SUGGEST"] != System.DBNull.Value) { entity.Suggest = reader["SUGGEST"].ToString(); }
            if (reader["HEART"] != System.DBNull.Value) { entity.Heart = reader["HEART"].ToString(); }
            if (reader["HILUM"] != System.DBNull.Value) { entity.Hilum = reader["HILUM"].ToString(); }
            if (reader["ANNALMAN"] != System.DBNull.Value) { entity.Annalman = reader["ANNALMAN"].ToString(); }
            if (reader["CHILDBIRTHID"] != System.DBNull.Value) { entity.Childbirthid = reader["CHILDBIRTHID"].ToString(); }
            if (reader["HEADDEGREE"] != System.DBNull.Value) { entity.Headdegree = reader["HEADDEGREE"].ToString(); }
            if (reader["HEADSIZE"] != System.DBNull.Value) { entity.Headsize = reader["HEADSIZE"].ToString(); }
            if (reader["HEMATOMA"] != System.DBNull.Value) { entity.Hematoma = reader["HEMATOMA"].ToString(); }
            if (reader["HEMATOMASIZE"] != System.DBNull.Value) { entity.Hematomasize = Convert.ToInt32(reader["HEMATOMASIZE"]); }
            if (reader["HEMATOMAPOSITION"] != System.DBNull.Value) { entity.Hematomaposition = reader["HEMATOMAPOSITION"].ToString(); }
            if (reader["EYE"] != System.DBNull.Value) { entity.Eye = reader["EYE"].ToString(); }
            if (reader["EAR"] != System.DBNull.Value) { entity.Ear = reader["EAR"].ToString(); }
            if (reader["LUNG"] != System.DBNull.Value) { entity.Lung = reader["LUNG"].ToString(); }
            if (reader["GENITALIA"] != System.DBNull.Value) { entity.Genitalia = reader["GENITALIA"].ToString(); }
            if (reader["NOSE"] != System.DBNull.Value) { entity.Nose = reader["NOSE"].ToString(); }
            if (reader["ABDOMEN"] != System.DBNull.Value) { entity.Abdomen = reader["ABDOMEN"].ToString(); }
            if (reader["ANUS"] != System.DBNull.Value) { entity.Anus = reader["ANUS"].ToString(); }
            if (reader["MOUTH"] != System.DBNull.Value) { entity.Mouth = reader["MOUTH"].ToString(); }
            if (reader["LIVER"] != System.DBNull.Value) { entity.Liver = reader["LIVER"].ToString(); }
            if (reader["ELSECHECK"] != System.DBNull.Value) { entity.Elsecheck = reader["ELSECHECK"].ToString(); }
            if (reader["SKIN"] != System.DBNull.Value) { entity.Skin = reader["SKIN"].ToString(); }
            if (reader["SPLEEN"] != System.DBNull.Value) { entity.Spleen = reader["SPLEEN"].ToString(); }
            if (reader["CATFACEKIND"] != System.DBNull.Value) { entity.Catfacekind = reader["CATFACEKIND"].ToString(); }
            if (reader["LIMB"] != System.DBNull.Value) { entity.Limb = reader["LIMB"].ToString(); }
            if (reader["SERUMREACTION"] != System.DBNull.Value) { entity.Serumreaction = reader["SERUMREACTION"].ToString(); }
            if (reader["EFFECT"] != System.DBNull.Value) { entity.Effect = reader["EFFECT"].ToString(); }
            if (reader["SIGNATURE3"] != System.DBNull.Value) { entity.Signature3 = reader["SIGNATURE3"].ToString(); }
            if (reader["ESPECIALLYANNAL"] != System.DBNull.Value) { entity.Especiallyannal = reader["ESPECIALLYANNAL"].ToString(); }
            if (reader["PREGNANCIES"] != System.DBNull.Value) { entity.Pregnancies = Convert.ToInt32(reader["PREGNANCIES"]); }
            // The audit columns are read for every row, although Insert never writes AuditMan,
            // AuditId or AuditDate; only InsertPart and UpdateAuditState set them.
            if (reader["auditState"] != System.DBNull.Value) { entity.AuditState = reader["auditState"].ToString(); }
            if (reader["signature0"] != System.DBNull.Value) { entity.Signature0 = reader["signature0"].ToString(); }
            if (reader["AuditMan"] != System.DBNull.Value) { entity.AuditMan = reader["AuditMan"].ToString(); }
            if (reader["AuditId"] != System.DBNull.Value) { entity.AuditId = reader["AuditId"].ToString(); }
            // This value is turned into text first and then parsed back, so the conversion goes
            // through the current culture's date format rather than using the DateTime directly.
            if (reader["AuditDate"] != System.DBNull.Value) { entity.AuditDate = Convert.ToDateTime(reader["AuditDate"].ToString()); }
            if (reader["BIRTHTYPE2"] != System.DBNull.Value) { entity.Birthtype2 = reader["BIRTHTYPE2"].ToString(); }
            if (reader["BabyHealth"] != System.DBNull.Value) { entity.BabyHealth = reader["BabyHealth"].ToString(); }
            // BABYRECOVERY, ISSUCK, PREGNANCYCOMPLICATIONS, FETALMEMBRANEBREAKTIME and
            // PREGNANCYCOMPSOTHERRESON are not in either insert statement, so a freshly inserted
            // row holds whatever the table supplies there until Update runs.
            if (reader["BABYRECOVERY"] != System.DBNull.Value) { entity.BabyRecovery = reader["BABYRECOVERY"].ToString(); }
            if (reader["ISSUCK"] != System.DBNull.Value) { entity.IsSuck = reader["ISSUCK"].ToString(); }
            if (reader["PREGNANCYCOMPLICATIONS"] != System.DBNull.Value) { entity.PregnancyComplications = reader["PREGNANCYCOMPLICATIONS"].ToString(); }
            if (reader["FETALMEMBRANEBREAKTIME"] != System.DBNull.Value) { entity.FetalMembraneBreakTime = reader["FETALMEMBRANEBREAKTIME"].ToString(); }
            if (reader["PREGNANCYCOMPSOTHERRESON"] != System.DBNull.Value) { entity.PregnancyCompsOtherReson = reader["PREGNANCYCOMPSOTHERRESON"].ToString(); }
            // The optional callback runs after all standard columns are mapped, so it can read
            // extra columns of a wider query or overwrite a value already set above.
            if (action != null)
            {
                action(reader, entity);
            }
            // Called only after every assignment, including any made by the callback; an
            // assignment moved below this line would change the entity after AcceptChange.
            entity.AcceptChange();
            return entity;
        }

        #endregion

        #region InsertPart
        /// <summary>
        /// Inserts a row that includes AuditMan, AuditDate and AuditId but leaves out
        /// TURNHOSPITALDATE, DEATHDATE and OUTHOSPITALDATE; Insert is the mirror image, writing
        /// those three dates and none of the audit fields. Columns absent from the list get
        /// whatever the table supplies, and the result of data.ExecuteNonQuery is returned
        /// unchanged.
        /// </summary>
        public int InsertPart(DRBabyinfoData entity)
        {
            try
            {
                // The column list and the VALUES list pair up by position, the nth column taking
                // the nth placeholder, so adding a column means adding it to both lists and adding
                // a parms.Add whose name matches the placeholder exactly.
                string sqlText = "INSERT INTO DR_BABYINFO (ELSEBIRTHMODE,BIRTHTYPE,BIRTHWEEK,BIRTHBREATH,BIRTHASPHYXIA,ASPHYXIAMINUTE,BABYID,BABYBIRTH,BIRTHMODE,COMMONLYCIRCS,BIRTHWEIGHT,BIRTHWERE,SEX,DEFORMITY,OUTWEIGHT,TURNWHERE,DEATHCAUSE,OUTHOSPITALCHECK,ISINOCULATION,SIGNATURE1,SIGNATURE2,ANNALDATE,UMBILICALCORDWEIGHT,UMBILICALCORDSTATE,SPECIALCIRCUMSTANCES,COMPLICATIONS,THEFINALDIAGNOSIS,SUGGEST,HEART,HILUM,ANNALMAN,CHILDBIRTHID,HEADDEGREE,HEADSIZE,HEMATOMA,HEMATOMASIZE,HEMATOMAPOSITION,EYE,EAR,LUNG,GENITALIA,NOSE,ABDOMEN,ANUS,MOUTH,LIVER,ELSECHECK,SKIN,SPLEEN,CATFACEKIND,LIMB,SERUMREACTION,EFFECT,SIGNATURE3,ESPECIALLYANNAL,PREGNANCIES,auditState,signature0,AuditMan,AuditDate,AuditId,BIRTHTYPE2,BabyHealth) VALUES (@ELSEBIRTHMODE,@BIRTHTYPE,@BIRTHWEEK,@BIRTHBREATH,@BIRTHASPHYXIA,@ASPHYXIAMINUTE,@BABYID,@BABYBIRTH,@BIRTHMODE,@COMMONLYCIRCS,@BIRTHWEIGHT,@BIRTHWERE,@SEX,@DEFORMITY,@OUTWEIGHT,@TURNWHERE,@DEATHCAUSE,@OUTHOSPITALCHECK,@ISINOCULATION,@SIGNATURE1,@SIGNATURE2,@ANNALDATE,@UMBILICALCORDWEIGHT,@UMBILICALCORDSTATE,@SPECIALCIRCUMSTANCES,@COMPLICATIONS,@THEFINALDIAGNOSIS,@SUGGEST,@HEART,@HILUM,@ANNALMAN,@CHILDBIRTHID,@HEADDEGREE,@HEADSIZE,@HEMATOMA,@HEMATOMASIZE,@HEMATOMAPOSITION,@EYE,@EAR,@LUNG,@GENITALIA,@NOSE,@ABDOMEN,@ANUS,@MOUTH,@LIVER,@ELSECHECK,@SKIN,@SPLEEN,@CATFACEKIND,@LIMB,@SERUMREACTION,@EFFECT,@SIGNATURE3,@ESPECIALLYANNAL,@PREGNANCIES,@auditState,@signature0,@AuditMan,@AuditDate,@AuditId,@BIRTHTYPE2,@BabyHealth)";
                // Parameter names must match the placeholders, including the mixed-case
                // @auditState, @signature0 and @BabyHealth.
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@ELSEBIRTHMODE", entity.Elsebirthmode);
                parms.Add("@BIRTHTYPE", entity.Birthtype);
                parms.Add("@BIRTHWEEK", entity.Birthweek);
                parms.Add("@BIRTHBREATH", entity.Birthbreath);
                parms.Add("@BIRTHASPHYXIA", entity.Birthasphyxia);
                parms.Add("@ASPHYXIAMINUTE", entity.Asphyxiaminute);
                parms.Add("@BABYID", entity.Babyid);
                parms.Add("@BABYBIRTH", entity.Babybirth);
                parms.Add("@BIRTHMODE", entity.Birthmode);
                parms.Add("@COMMONLYCIRCS", entity.Commonlycircs);
                parms.Add("@BIRTHWEIGHT", entity.Birthweight);
                parms.Add("@BIRTHWERE", entity.Birthwere);
                parms.Add("@SEX", entity.Sex);
                parms.Add("@DEFORMITY", entity.Deformity);
                parms.Add("@OUTWEIGHT", entity.Outweight);
                parms.Add("@TURNWHERE", entity.Turnwhere);
                parms.Add("@DEATHCAUSE", entity.Deathcause);
                parms.Add("@OUTHOSPITALCHECK", entity.Outhospitalcheck);
                parms.Add("@ISINOCULATION", entity.Isinoculation);
                parms.Add("@SIGNATURE1", entity.Signature1);
                parms.Add("@SIGNATURE2", entity.Signature2);
                parms.Add("@ANNALDATE", entity.Annaldate);
                parms.Add("@UMBILICALCORDWEIGHT", entity.Umbilicalcordweight);
                parms.Add("@UMBILICALCORDSTATE", entity.Umbilicalcordstate);
                parms.Add("@SPECIALCIRCUMSTANCES", entity.Specialcircumstances);
                parms.Add("@COMPLICATIONS", entity.Complications);
                parms.Add("@THEFINALDIAGNOSIS", entity.Thefinaldiagnosis);
                parms.Add("@SUGGEST", entity.Suggest);
                parms.Add("@HEART", entity.Heart);
                parms.Add("@HILUM", entity.Hilum);
                parms.Add("@ANNALMAN", entity.Annalman);
                parms.Add("@CHILDBIRTHID", entity.Childbirthid);
                parms.Add("@HEADDEGREE", entity.Headdegree);
                parms.Add("@HEADSIZE", entity.Headsize);
                parms.Add("@HEMATOMA", entity.Hematoma);
                parms.Add("@HEMATOMASIZE", entity.Hematomasize);
                parms.Add("@HEMATOMAPOSITION", entity.Hematomaposition);
                parms.Add("@EYE", entity.Eye);
                parms.Add("@EAR", entity.Ear);
                parms.Add("@LUNG", entity.Lung);
                parms.Add("@GENITALIA", entity.Genitalia);
                parms.Add("@NOSE", entity.Nose);
                parms.Add("@ABDOMEN", entity.Abdomen);
                parms.Add("@ANUS", entity.Anus);
                parms.Add("@MOUTH", entity.Mouth);
                parms.Add("@LIVER", entity.Liver);
                parms.Add("@ELSECHECK", entity.Elsecheck);
                parms.Add("@SKIN", entity.Skin);
                parms.Add("@SPLEEN", entity.Spleen);
                parms.Add("@CATFACEKIND", entity.Catfacekind);
                parms.Add("@LIMB", entity.Limb);
                parms.Add("@SERUMREACTION", entity.Serumreaction);
                parms.Add("@EFFECT", entity.Effect);
                parms.Add("@SIGNATURE3", entity.Signature3);
                parms.Add("@ESPECIALLYANNAL", entity.Especiallyannal);
                parms.Add("@PREGNANCIES", entity.Pregnancies);
                parms.Add("@auditState", entity.AuditState);
                parms.Add("@signature0", entity.Signature0);
                parms.Add("@AuditMan", entity.AuditMan);
                parms.Add("@AuditDate", entity.AuditDate);
                parms.Add("@AuditId", entity.AuditId);
                parms.Add("@BIRTHTYPE2", entity.Birthtype2);
                parms.Add("@BabyHealth", entity.BabyHealth);
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                // Any failure, whether a null entity, a column the table lacks or a database
                // error, reaches callers only as LogonException carrying the original message and
                // the original exception as InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Insert
        /// <summary>
        /// 新增DR_BABYINFO
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(DRBabyinfoData entity)
        {
            try
            {
                // Unlike InsertPart, this list includes TURNHOSPITALDATE, DEATHDATE and
                // OUTHOSPITALDATE and omits AuditMan, AuditDate and AuditId, so after this insert
                // those audit details can only be set through UpdateAuditState. Neither insert
                // writes ISWARM, ISOILBATH, BABYRECOVERY, ISSUCK, PREGNANCYCOMPLICATIONS,
                // FETALMEMBRANEBREAKTIME or PREGNANCYCOMPSOTHERRESON.
                string sqlText = "INSERT INTO DR_BABYINFO (ELSEBIRTHMODE,BIRTHTYPE,BIRTHWEEK,BIRTHBREATH,BIRTHASPHYXIA,ASPHYXIAMINUTE,TURNHOSPITALDATE,BABYID,BABYBIRTH,BIRTHMODE,COMMONLYCIRCS,BIRTHWEIGHT,BIRTHWERE,SEX,DEFORMITY,OUTWEIGHT,TURNWHERE,DEATHDATE,DEATHCAUSE,OUTHOSPITALCHECK,OUTHOSPITALDATE,ISINOCULATION,SIGNATURE1,SIGNATURE2,ANNALDATE,UMBILICALCORDWEIGHT,UMBILICALCORDSTATE,SPECIALCIRCUMSTANCES,COMPLICATIONS,THEFINALDIAGNOSIS,SUGGEST,HEART,HILUM,ANNALMAN,CHILDBIRTHID,HEADDEGREE,HEADSIZE,HEMATOMA,HEMATOMASIZE,HEMATOMAPOSITION,EYE,EAR,LUNG,GENITALIA,NOSE,ABDOMEN,ANUS,MOUTH,LIVER,ELSECHECK,SKIN,SPLEEN,CATFACEKIND,LIMB,SERUMREACTION,EFFECT,SIGNATURE3,ESPECIALLYANNAL,PREGNANCIES,auditState,signature0,BIRTHTYPE2,BabyHealth) VALUES (@ELSEBIRTHMODE,@BIRTHTYPE,@BIRTHWEEK,@BIRTHBREATH,@BIRTHASPHYXIA,@ASPHYXIAMINUTE,@TURNHOSPITALDATE,@BABYID,@BABYBIRTH,@BIRTHMODE,@COMMONLYCIRCS,@BIRTHWEIGHT,@BIRTHWERE,@SEX,@DEFORMITY,@OUTWEIGHT,@TURNWHERE,@DEATHDATE,@DEATHCAUSE,@OUTHOSPITALCHECK,@OUTHOSPITALDATE,@ISINOCULATION,@SIGNATURE1,@SIGNATURE2,@ANNALDATE,@UMBILICALCORDWEIGHT,@UMBILICALCORDSTATE,@SPECIALCIRCUMSTANCES,@COMPLICATIONS,@THEFINALDIAGNOSIS,@SUGGEST,@HEART,@HILUM,@ANNALMAN,@CHILDBIRTHID,@HEADDEGREE,@HEADSIZE,@HEMATOMA,@HEMATOMASIZE,@HEMATOMAPOSITION,@EYE,@EAR,@LUNG,@GENITALIA,@NOSE,@ABDOMEN,@ANUS,@MOUTH,@LIVER,@ELSECHECK,@SKIN,@SPLEEN,@CATFACEKIND,@LIMB,@SERUMREACTION,@EFFECT,@SIGNATURE3,@ESPECIALLYANNAL,@PREGNANCIES,@auditState,@signature0,@BIRTHTYPE2,@BabyHealth)";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@ELSEBIRTHMODE", entity.Elsebirthmode);
                parms.Add("@BIRTHTYPE", entity.Birthtype);
                parms.Add("@BIRTHWEEK", entity.Birthweek);
                parms.Add("@BIRTHBREATH", entity.Birthbreath);
                parms.Add("@BIRTHASPHYXIA", entity.Birthasphyxia);
                parms.Add("@ASPHYXIAMINUTE", entity.Asphyxiaminute);
                parms.Add("@TURNHOSPITALDATE", entity.Turnhospitaldate);
                parms.Add("@BABYID", entity.Babyid);
                parms.Add("@BABYBIRTH", entity.Babybirth);
                parms.Add("@BIRTHMODE", entity.Birthmode);
                parms.Add("@COMMONLYCIRCS", entity.Commonlycircs);
                parms.Add("@BIRTHWEIGHT", entity.Birthweight);
                parms.Add("@BIRTHWERE", entity.Birthwere);
                parms.Add("@SEX", entity.Sex);
                parms.Add("@DEFORMITY", entity.Deformity);
                parms.Add("@OUTWEIGHT", entity.Outweight);
                parms.Add("@TURNWHERE", entity.Turnwhere);
                parms.Add("@DEATHDATE", entity.Deathdate);
                parms.Add("@DEATHCAUSE", entity.Deathcause);
                parms.Add("@OUTHOSPITALCHECK", entity.Outhospitalcheck);
                parms.Add("@OUTHOSPITALDATE", entity.Outhospitaldate);
                parms.Add("@ISINOCULATION", entity.Isinoculation);
                parms.Add("@SIGNATURE1", entity.Signature1);
                parms.Add("@SIGNATURE2", entity.Signature2);
                parms.Add("@ANNALDATE", entity.Annaldate);
                parms.Add("@UMBILICALCORDWEIGHT", entity.Umbilicalcordweight);
                parms.Add("@UMBILICALCORDSTATE", entity.Umbilicalcordstate);
                parms.Add("@SPECIALCIRCUMSTANCES", entity.Specialcircumstances);
                parms.Add("@COMPLICATIONS", entity.Complications);
                parms.Add("@THEFINALDIAGNOSIS", entity.Thefinaldiagnosis);
                parms.Add("@SUGGEST", entity.Suggest);
                parms.Add("@HEART", entity.Heart);
                parms.Add("@HILUM", entity.Hilum);
                parms.Add("@ANNALMAN", entity.Annalman);
                parms.Add("@CHILDBIRTHID", entity.Childbirthid);
                parms.Add("@HEADDEGREE", entity.Headdegree);
                parms.Add("@HEADSIZE", entity.Headsize);
                parms.Add("@HEMATOMA", entity.Hematoma);
                parms.Add("@HEMATOMASIZE", entity.Hematomasize);
                parms.Add("@HEMATOMAPOSITION", entity.Hematomaposition);
                parms.Add("@EYE", entity.Eye);
                parms.Add("@EAR", entity.Ear);
                parms.Add("@LUNG", entity.Lung);
                parms.Add("@GENITALIA", entity.Genitalia);
                parms.Add("@NOSE", entity.Nose);
                parms.Add("@ABDOMEN", entity.Abdomen);
                parms.Add("@ANUS", entity.Anus);
                parms.Add("@MOUTH", entity.Mouth);
                parms.Add("@LIVER", entity.Liver);
                parms.Add("@ELSECHECK", entity.Elsecheck);
                parms.Add("@SKIN", entity.Skin);
                parms.Add("@SPLEEN", entity.Spleen);
                parms.Add("@CATFACEKIND", entity.Catfacekind);
                parms.Add("@LIMB", entity.Limb);
                parms.Add("@SERUMREACTION", entity.Serumreaction);
                parms.Add("@EFFECT", entity.Effect);
                parms.Add("@SIGNATURE3", entity.Signature3);
                parms.Add("@ESPECIALLYANNAL", entity.Especiallyannal);
                parms.Add("@PREGNANCIES", entity.Pregnancies);
                parms.Add("@auditState", entity.AuditState);
                parms.Add("@signature0", entity.Signature0);
                parms.Add("@BIRTHTYPE2", entity.Birthtype2);
                parms.Add("@BabyHealth", entity.BabyHealth);
                // Returns whatever data.ExecuteNonQuery reports for the statement, so a caller
                // checking for success compares this value rather than expecting an exception.
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region UpdateCon
        public int UpdateCon(DRBabyinfoData entity)
        {
            try
            {
                // Changes only BIRTHWEIGHT, BIRTHWERE, SEX and DEFORMITY for one BABYID. Update
                // leaves BIRTHWEIGHT and BIRTHWERE out of its SET list, so after insertion this is
                // the only method here that changes those two columns. A BABYID that matches no
                // row changes nothing and raises no error.
                string sqlText = "UPDATE DR_BABYINFO SET BIRTHWEIGHT=@BIRTHWEIGHT,BIRTHWERE=@BIRTHWERE,SEX=@SEX,DEFORMITY=@DEFORMITY WHERE BABYID=@BABYID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BIRTHWEIGHT", entity.Birthweight);
                parms.Add("@BIRTHWERE", entity.Birthwere);
                parms.Add("@SEX", entity.Sex);
                parms.Add("@DEFORMITY", entity.Deformity);
                parms.Add("@BABYID", entity.Babyid);
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        public int UpdateAuditState(DRBabyinfoData entity)
        {
            try
            {
                // Writes the audit state together with AuditMan, AuditDate and AuditId for one
                // BABYID. Update also rewrites auditState but never the other three, so they
                // change only here or in InsertPart.
                string sqlText = "UPDATE DR_BABYINFO SET auditState=@auditState,AuditMan=@AuditMan,AuditDate=@AuditDate,AuditId=@AuditId WHERE BABYID=@BABYID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@auditState", entity.AuditState);
                parms.Add("@BABYID", entity.Babyid);
                parms.Add("@AuditMan", entity.AuditMan);
                parms.Add("@AuditDate", entity.AuditDate);
                parms.Add("@AuditId", entity.AuditId);
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region Update
        public int Update(DRBabyinfoData entity)
        {
            try
            {
                // Overwrites nearly every column of the row whose BABYID equals entity.Babyid, so
                // whatever the entity holds for each listed column replaces the stored value; load
                // the row with GetByPrimaryKey first when only a few fields should change. BABYID,
                // BIRTHWEIGHT, BIRTHWERE, AuditMan, AuditDate and AuditId are not in the SET list
                // and keep their stored values.
                string sqlText = "UPDATE DR_BABYINFO SET ELSEBIRTHMODE=@ELSEBIRTHMODE,BIRTHTYPE=@BIRTHTYPE,BIRTHWEEK=@BIRTHWEEK,BIRTHBREATH=@BIRTHBREATH,BIRTHASPHYXIA=@BIRTHASPHYXIA,ASPHYXIAMINUTE=@ASPHYXIAMINUTE,TURNHOSPITALDATE=@TURNHOSPITALDATE,BABYBIRTH=@BABYBIRTH,BIRTHMODE=@BIRTHMODE,COMMONLYCIRCS=@COMMONLYCIRCS,SEX=@SEX,DEFORMITY=@DEFORMITY,OUTWEIGHT=@OUTWEIGHT,TURNWHERE=@TURNWHERE,DEATHDATE=@DEATHDATE,DEATHCAUSE=@DEATHCAUSE,OUTHOSPITALCHECK=@OUTHOSPITALCHECK,OUTHOSPITALDATE=@OUTHOSPITALDATE,ISINOCULATION=@ISINOCULATION,SIGNATURE1=@SIGNATURE1,SIGNATURE2=@SIGNATURE2,ANNALDATE=@ANNALDATE,UMBILICALCORDWEIGHT=@UMBILICALCORDWEIGHT,UMBILICALCORDSTATE=@UMBILICALCORDSTATE,SPECIALCIRCUMSTANCES=@SPECIALCIRCUMSTANCES,COMPLICATIONS=@COMPLICATIONS,THEFINALDIAGNOSIS=@THEFINALDIAGNOSIS,SUGGEST=@SUGGEST,HEART=@HEART,HILUM=@HILUM,ANNALMAN=@ANNALMAN,CHILDBIRTHID=@CHILDBIRTHID,HEADDEGREE=@HEADDEGREE,HEADSIZE=@HEADSIZE,HEMATOMA=@HEMATOMA,HEMATOMASIZE=@HEMATOMASIZE,HEMATOMAPOSITION=@HEMATOMAPOSITION,EYE=@EYE,EAR=@EAR,LUNG=@LUNG,GENITALIA=@GENITALIA,NOSE=@NOSE,ABDOMEN=@ABDOMEN,ANUS=@ANUS,MOUTH=@MOUTH,LIVER=@LIVER,ELSECHECK=@ELSECHECK,SKIN=@SKIN,SPLEEN=@SPLEEN,CATFACEKIND=@CATFACEKIND,LIMB=@LIMB,SERUMREACTION=@SERUMREACTION,EFFECT=@EFFECT,SIGNATURE3=@SIGNATURE3,ESPECIALLYANNAL=@ESPECIALLYANNAL,PREGNANCIES=@PREGNANCIES,auditState=@auditState,signature0=@signature0,BIRTHTYPE2=@BIRTHTYPE2,BabyHealth=@BabyHealth,BABYRECOVERY=@BABYRECOVERY,ISSUCK=@ISSUCK,PREGNANCYCOMPLICATIONS=@PREGNANCYCOMPLICATIONS,FETALMEMBRANEBREAKTIME=@FETALMEMBRANEBREAKTIME,pregnancyCompsOtherReson=@pregnancyCompsOtherReson,ISWARM=@ISWARM,ISOILBATH=@ISOILBATH WHERE BABYID=@BABYID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@ELSEBIRTHMODE", entity.Elsebirthmode);
                parms.Add("@BIRTHTYPE", entity.Birthtype);
                parms.Add("@BIRTHWEEK", entity.Birthweek);
                parms.Add("@BIRTHBREATH", entity.Birthbreath);
                parms.Add("@BIRTHASPHYXIA", entity.Birthasphyxia);
                parms.Add("@ASPHYXIAMINUTE", entity.Asphyxiaminute);
                parms.Add("@TURNHOSPITALDATE", entity.Turnhospitaldate);
                parms.Add("@BABYBIRTH", entity.Babybirth);
                parms.Add("@BIRTHMODE", entity.Birthmode);
                parms.Add("@COMMONLYCIRCS", entity.Commonlycircs);
                parms.Add("@SEX", entity.Sex);
                parms.Add("@DEFORMITY", entity.Deformity);
                parms.Add("@OUTWEIGHT", entity.Outweight);
                parms.Add("@TURNWHERE", entity.Turnwhere);
                parms.Add("@DEATHDATE", entity.Deathdate);
                parms.Add("@DEATHCAUSE", entity.Deathcause);
                parms.Add("@OUTHOSPITALCHECK", entity.Outhospitalcheck);
                parms.Add("@OUTHOSPITALDATE", entity.Outhospitaldate);
                parms.Add("@ISINOCULATION", entity.Isinoculation);
                parms.Add("@SIGNATURE1", entity.Signature1);
                parms.Add("@SIGNATURE2", entity.Signature2);
                parms.Add("@ANNALDATE", entity.Annaldate);
                parms.Add("@UMBILICALCORDWEIGHT", entity.Umbilicalcordweight);
                parms.Add("@UMBILICALCORDSTATE", entity.Umbilicalcordstate);
                parms.Add("@SPECIALCIRCUMSTANCES", entity.Specialcircumstances);
                parms.Add("@COMPLICATIONS", entity.Complications);
                parms.Add("@THEFINALDIAGNOSIS", entity.Thefinaldiagnosis);
                parms.Add("@SUGGEST", entity.Suggest);
                parms.Add("@HEART", entity.Heart);
                parms.Add("@HILUM", entity.Hilum);
                parms.Add("@ANNALMAN", entity.Annalman);
                parms.Add("@CHILDBIRTHID", entity.Childbirthid);
                parms.Add("@HEADDEGREE", entity.Headdegree);
                parms.Add("@HEADSIZE", entity.Headsize);
                parms.Add("@HEMATOMA", entity.Hematoma);
                parms.Add("@HEMATOMASIZE", entity.Hematomasize);
                parms.Add("@HEMATOMAPOSITION", entity.Hematomaposition);
                parms.Add("@EYE", entity.Eye);
                parms.Add("@EAR", entity.Ear);
                parms.Add("@LUNG", entity.Lung);
                parms.Add("@GENITALIA", entity.Genitalia);
                parms.Add("@NOSE", entity.Nose);
                parms.Add("@ABDOMEN", entity.Abdomen);
                parms.Add("@ANUS", entity.Anus);
                parms.Add("@MOUTH", entity.Mouth);
                parms.Add("@LIVER", entity.Liver);
                parms.Add("@ELSECHECK", entity.Elsecheck);
                parms.Add("@SKIN", entity.Skin);
                parms.Add("@SPLEEN", entity.Spleen);
                parms.Add("@CATFACEKIND", entity.Catfacekind);
                parms.Add("@LIMB", entity.Limb);
                parms.Add("@SERUMREACTION", entity.Serumreaction);
                parms.Add("@EFFECT", entity.Effect);
                parms.Add("@SIGNATURE3", entity.Signature3);
                parms.Add("@ESPECIALLYANNAL", entity.Especiallyannal);
                parms.Add("@PREGNANCIES", entity.Pregnancies);
                // Added in the middle of the SET parameters but used only by the WHERE clause; it
                // must hold the existing key, since this statement cannot change BABYID.
                parms.Add("@BABYID", entity.Babyid);
                parms.Add("@auditState", entity.AuditState);
                parms.Add("@signature0", entity.Signature0);
                parms.Add("@BIRTHTYPE2", entity.Birthtype2);
                parms.Add("@BabyHealth", entity.BabyHealth);
                // From here on come the columns that only this method writes; the SQL text uses
                // @pregnancyCompsOtherReson in that exact spelling, which the parameter below
                // matches.
                parms.Add("@BABYRECOVERY", entity.BabyRecovery);
                parms.Add("@ISSUCK", entity.IsSuck);
                parms.Add("@PREGNANCYCOMPLICATIONS", entity.PregnancyComplications);
                parms.Add("@FETALMEMBRANEBREAKTIME", entity.FetalMembraneBreakTime);
                parms.Add("@pregnancyCompsOtherReson", entity.PregnancyCompsOtherReson);
                parms.Add("@ISWARM", entity.ISWARM);
                parms.Add("@ISOILBATH", entity.ISOILBATH);
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除DR_BABYINFO
        /// </summary>
        /// <param name="babyid">要删除的babyid</param>
        /// <returns>影响的行数</returns>
        public int Delete(string babyid)
        {
            try
            {
                // Removes only the row with this BABYID; to remove every baby of one delivery use
                // DeleteByChildbirthId.
                string sqlText = "DELETE FROM DR_BABYINFO WHERE BABYID=@BABYID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BABYID", babyid);
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        /// <summary>
        /// 根据CHILDBIRTHID删除DR_BABYINFO
        /// </summary>
        /// <param name="childbirthId"></param>
        /// <returns></returns>
        public int DeleteByChildbirthId(string childbirthId)
        {
            try
            {
                // Deletes every DR_BABYINFO row with this CHILDBIRTHID, so when one delivery has
                // several babies all of them go in a single statement.
                string sqlText = "DELETE FROM DR_BABYINFO WHERE CHILDBIRTHID =@CHILDBIRTHID ";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHILDBIRTHID", childbirthId);
                return data.ExecuteNonQuery(sqlText, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取集合
        /// </summary>
        /// <returns></returns>
        public EntityList<DRBabyinfoData> GetAll()
        {
            // Null for both arguments means the built-in full column list with no ordering.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// The meaning of context depends on the flag: with isOrderBy true it is an ORDER BY
        /// expression such as "BABYBIRTH DESC" and the built-in SELECT is used; with false it is a
        /// complete SELECT that replaces the built-in one and gets no ordering.
        /// </summary>
        public EntityList<DRBabyinfoData> GetAll(bool isOrderBy, string context)
        {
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
        /// Any replacement SELECT must return every column GetData reads, because each row is
        /// mapped through it.
        /// </summary>
        public EntityList<DRBabyinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<DRBabyinfoData> entities = new EntityList<DRBabyinfoData>();
                // For example orderBy "BABYBIRTH" becomes " ORDER BY BABYBIRTH", while null or ""
                // adds nothing; the text is inserted unchanged and must be a valid ordering for
                // the query.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A supplied sqlText also gets the ORDER BY appended to its end, so it must not
                // already end in its own ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ELSEBIRTHMODE,BIRTHTYPE,BIRTHWEEK,BIRTHBREATH,BIRTHASPHYXIA,ASPHYXIAMINUTE,TURNHOSPITALDATE,BABYID,BABYBIRTH,BIRTHMODE,COMMONLYCIRCS,BIRTHWEIGHT,BIRTHWERE,SEX,DEFORMITY,OUTWEIGHT,TURNWHERE,DEATHDATE,DEATHCAUSE,OUTHOSPITALCHECK,OUTHOSPITALDATE,ISINOCULATION,SIGNATURE1,SIGNATURE2,ANNALDATE,UMBILICALCORDWEIGHT,UMBILICALCORDSTATE,SPECIALCIRCUMSTANCES,COMPLICATIONS,THEFINALDIAGNOSIS,SUGGEST,HEART,HILUM,ANNALMAN,CHILDBIRTHID,HEADDEGREE,HEADSIZE,HEMATOMA,HEMATOMASIZE,HEMATOMAPOSITION,EYE,EAR,LUNG,GENITALIA,NOSE,ABDOMEN,ANUS,MOUTH,LIVER,ELSECHECK,SKIN,SPLEEN,CATFACEKIND,LIMB,SERUMREACTION,EFFECT,SIGNATURE3,ESPECIALLYANNAL,PREGNANCIES,auditState,signature0,AuditMan,AuditDate,AuditId,BIRTHTYPE2,BabyHealth,ISWARM,ISOILBATH,BABYRECOVERY,ISSUCK,PREGNANCYCOMPLICATIONS,FETALMEMBRANEBREAKTIME,PREGNANCYCOMPSOTHERRESON FROM DR_BABYINFO" + orderBy : sqlText + orderBy;

                // The using block closes the reader even when mapping a row throws, before the
                // exception is wrapped below.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        DRBabyinfoData entity = GetData(reader);
                        entities.Add(entity);
                    }
                }

                // An empty result gives an empty list, never null.
                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A null or empty whereClause adds no WHERE, so every row of the table is returned.
        /// </summary>
        public EntityList<DRBabyinfoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// Same switch as GetAll(bool, string): true treats context as ORDER BY text, false as a
        /// replacement SELECT onto which the WHERE is then appended.
        /// </summary>
        public EntityList<DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        public EntityList<DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<DRBabyinfoData> entities = new EntityList<DRBabyinfoData>();
                // Callers pass only the condition, without the word WHERE; for example whereClause
                // "CHILDBIRTHID='x'" with orderBy "BABYID" builds "SELECT * FROM DR_BABYINFO WHERE
                // CHILDBIRTHID='x' ORDER BY BABYID". The condition is spliced in as SQL text, not
                // bound as a parameter.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText gets the WHERE and ORDER BY appended to its end, so when
                // whereClause is given the custom text must not contain a WHERE of its own. The
                // built-in SELECT * depends on the table's columns covering everything GetData
                // reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT * FROM DR_BABYINFO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        DRBabyinfoData entity = GetData(reader);
                        entities.Add(entity);
                    }
                }

                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DRBabyinfoData GetByPrimaryKey(string babyid)
        {
            return this.GetByPrimaryKey(babyid, null);
        }

        public DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText)
        {
            try
            {
                DRBabyinfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT *FROM DR_BABYINFO WHERE BABYID=@BABYID" : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BABYID", babyid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Each row overwrites entity, so if several rows match, the last one read is
                    // returned; no match leaves it null, which callers must check for.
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
        /// 获取婴儿信息列表
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetBabyListList(string where)
        {
            DataTable dataList = new DataTable();
            string sql = "";
            try
            {
                // Lists babies with the mother's stay number, patient name, office, bed, delivery
                // order and delivery way. The two halves of the UNION ALL differ only in the stay
                // table: the first joins H_INHOS_RECORD, the second H_LEAVEHOS_RECORD, so a baby
                // appears if the mother's stay is in either table and twice if it is in both.
                sql = " select baby.babyId,baby.childbirthId,baby.AuditState,H.INHOSID,tp.PATIENTNAME,baby.sex,ddr.FETALCHILDBIRTHTIME,TF.OFFICE,H.OFFICEBEDID,ddr.deliveryOrder,ddr.FETALCHILDBIRTHWAY  ";
                sql += "from DR_ANTEPARTUMCHECKIN DR ";
                sql += "inner join H_INHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  ";
                sql += "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  ";
                sql += "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   ";
                // S_CHARGE_KIND contributes no column, but as an inner join it drops any row whose
                // FEETYPEID has no match there; DF is a left join, so a missing first-visit record
                // keeps the row with NULL DF values.
                sql += "inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID  ";
                sql += "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION\t  ";
                sql += "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  ";
                // where follows "1=1" directly, so it must start with its own " and ", for example
                // " and baby.AuditState='x'". The same text goes into both halves, so it may only
                // use aliases both share (DR, H, TP, TF, S, DF, ddr, baby). A null where adds
                // nothing, because string concatenation treats null as empty.
                sql += "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  where     1=1  " + where + "";
                sql += " union all  select baby.babyId,baby.childbirthId,baby.AuditState,H.INHOSID,tp.PATIENTNAME,baby.sex,ddr.FETALCHILDBIRTHTIME,TF.OFFICE,H.OFFICEBEDID,ddr.deliveryOrder,ddr.FETALCHILDBIRTHWAY  from DR_ANTEPARTUMCHECKIN DR ";
                sql += "inner join H_LEAVEHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  ";
                sql += "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  ";
                sql += "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   ";
                sql += "inner join S_CHARGE_KIND S on S.CHARGEKINDID = H.FEETYPEID  ";
                sql += "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION\t  ";
                sql += "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  ";
                sql += "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  where    1=1  " + where;
                DataSet ds = data.ExecuteDataset(sql);
                // Only the first table of the DataSet is returned; on failure the wrapped
                // exception is thrown and the empty table created above is never returned.
                dataList = ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return dataList;
        }

        /// <summary>
        /// 获取婴儿信息列表
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetBabyInfoToPrint(string where)
        {
            DataTable dataList = new DataTable();
            string sql = "";
            try
            {

                // Same two-part UNION ALL as GetBabyListList, returning every baby column plus
                // DF.ATTIMES, DF.FETALYIELDFREQUENCY and ddr.FETALCHILDBIRTHWAY for printing.
                // There is no S_CHARGE_KIND join here, so a where that uses alias S works in
                // GetBabyListList but fails in this query. The DF columns are NULL for rows
                // without a first-visit record.
                sql = " select baby.*,DF.ATTIMES,DF.FETALYIELDFREQUENCY,ddr.FETALCHILDBIRTHWAY  ";
                sql += "from DR_ANTEPARTUMCHECKIN DR ";
                sql += "inner join H_INHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  ";
                sql += "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  ";
                sql += "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   ";
                sql += "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION\t  ";
                sql += "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  ";
                // where is appended after "1=1" in both halves, so as in GetBabyListList it must
                // begin with " and ", and a null value adds nothing.
                sql += "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  where     1=1  " + where + "";
                sql += " union all select baby.*,DF.ATTIMES,DF.FETALYIELDFREQUENCY,ddr.FETALCHILDBIRTHWAY  from DR_ANTEPARTUMCHECKIN DR ";
                sql += "inner join H_LEAVEHOS_RECORD H on DR.CURRENTINHOSMARK = H.CURRENTINHOSMARK and DR.INHOSID = H.INHOSID  ";
                sql += "inner join T_PATIENT_INFO TP on H.DIAGNOSEID = TP.DIAGNOSEID  ";
                sql += "inner join T_OFFICE TF on H.INHOSOFFICEID = TF.OFFICEID   ";
                sql += "left join DR_FIRSTVISITRECORD DF on DR.BIRTHREGISTRATION=DF.BIRTHREGISTRATION\t  ";
                sql += "inner join DR_deliveryRecord ddr on ddr.mothBh=H.INHOSID and H.CURRENTINHOSMARK=ddr.CURRENTINHOSMARK  ";
                sql += "inner join DR_babyInfo baby on ddr.childbirthId=baby.childbirthId  where     1=1  " + where;
                DataSet ds = data.ExecuteDataset(sql);
                dataList = ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return dataList;
        }

        /// <summary>
        /// 通过where条件获取BabyId
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public string GetBabyIdByWhere(string where)
        {
            string strBabyId = "";
            DataTable dataList = new DataTable();
            string sql = "";
            try
            {
                // where is appended after "1=1 " only when it is non-empty, so it must begin with
                // " and "; without it the query reads every babyId in the table.
                sql = "select babyId from DR_babyInfo where 1=1 ";
                if (where != null && where.Length > 0)
                {
                    sql = sql + where;
                }
                DataSet ds = data.ExecuteDataset(sql);
                dataList = ds.Tables[0];
                // Only the first returned row is used, and the query has no ORDER BY, so with
                // several matches the database decides which babyId comes back; no rows gives "".
                if (dataList != null && dataList.Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull rather than null, and DBNull's ToString is
                    // empty, so the result is "" in that case as well.
                    strBabyId = dataList.Rows[0][0] == null ? "" : dataList.Rows[0][0].ToString();
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return strBabyId;
        }

        public string GetAuditStateByWhere(string where)
        {
            try
            {
                string strAuditState = "";
                // The argument is not SQL text despite its name: it is bound as the CHILDBIRTHID
                // value, and null is sent as an empty string.
                string sql = "select AUDITSTATE from DR_babyInfo where CHILDBIRTHID=@CHILDBIRTHID ";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHILDBIRTHID", where ?? string.Empty);
                DataTable dataList = new DataTable();
                DataSet ds = data.ExecuteDataset(sql, parms);
                dataList = ds.Tables[0];
                // Returns the AUDITSTATE of the first returned baby for that delivery, or "" when
                // there is none; with several babies the query does not fix which row comes first.
                if (dataList != null && dataList.Rows.Count > 0)
                {
                    strAuditState = dataList.Rows[0][0] == null ? "" : dataList.Rows[0][0].ToString();
                }
                return strAuditState;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据产妇ID获取婴儿ID
        /// </summary>
        /// <param name="childbirthid"></param>
        /// <returns></returns>
        public DataSet GetBabyInfoByChildBirthID(string childbirthid)
        {
            DataSet dataList = new DataSet();
            try
            {

                // The whole DataSet is returned, so callers read BABYID and CHILDBIRTHID from its
                // first table; a delivery with no babies gives that table no rows.
                string sql = "Select BABYID,CHILDBIRTHID from DR_BABYINFO WHERE CHILDBIRTHID=@CHILDBIRTHID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CHILDBIRTHID", childbirthid);
                dataList = data.ExecuteDataset(sql, parms);
                return dataList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
