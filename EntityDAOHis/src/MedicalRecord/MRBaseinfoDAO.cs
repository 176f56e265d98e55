/*
 * Maps rows of the MR_BASEINFO table to MRBaseinfoData entities and back, through an IDataAccess
 * supplied to the constructor, and offers insert, update, delete and several read paths. Every
 * read sends each row through GetData, which copies the 56 table columns by name and skips DBNull
 * values. GetMedicalRecord also passes GetDataEx as a callback, so the same row fills contact
 * fields and a fresh TPatientInfoData from the joined in-patient, balance and patient tables. The
 * data access object is the only state shared across calls. Failures in every public query or
 * command except GetMedicalRecord reach the caller as a LogonException that wraps the original
 * exception.
 */
namespace EntityDAO.His.MedicalRecord
{
    using EntityData;
    using EntityData.His.MedicalRecord;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Data;

    /// <summary>
    /// MRBaseinfoDAO
    /// </summary>	
    public class MRBaseinfoDAO
    {
        /// <summary>
        /// DataBase Instance
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Callback for GetData, used only by GetMedicalRecord. It reads columns that exist only in
        /// that method's joined query, so using it with any other reader would fail on the missing
        /// column names. It always replaces PatientInfo with a new TPatientInfoData. The result
        /// therefore carries a non-null patient object even when the joins found no patient row and
        /// every patient column is NULL.
        /// </summary>
        private void GetDataEx(IDataReader reader, MRBaseinfoData entity)
        {
            // Created before any column is read so that GetTPData below always has a target. Its
            // properties keep their defaults for every NULL column.
            entity.PatientInfo = new TPatientInfoData();

            // Each DBNull test leaves the property at its prior value instead of writing anything.
            // The same pattern repeats for every column here and in the other two mapping methods.
            if (reader["LINKMAN"] != DBNull.Value)
            {
                entity.Contact = reader["LINKMAN"].ToString();
            }

            if (reader["RELATION"] != DBNull.Value)
            {
                entity.Relationship = reader["RELATION"].ToString();
            }

            // HIRADDRESS is the alias the query gives H_INHOS_RECORD.ADDRESS, which keeps it apart
            // from the ADDRESS column that GetTPData reads into PatientInfo.Address. The Address
            // set here belongs to the record itself, not to the patient object.
            if (reader["HIRADDRESS"] != DBNull.Value)
            {
                entity.Address = reader["HIRADDRESS"].ToString();
            }

            if (reader["RELATIONPOSTCODE"] != DBNull.Value)
            {
                entity.RelationshipPhone = reader["RELATIONPOSTCODE"].ToString();
            }

            // Runs last, on the same current row, so the patient object comes from the same joined
            // record as the base fields and contact fields.
            GetTPData(reader, entity.PatientInfo);
        }

        /// <summary>
        /// Copies patient columns from the reader's current row into the given TPatientInfoData,
        /// skipping NULLs. It neither creates nor returns the object, so the caller must pass a
        /// non-null target; GetDataEx passes the one it has just attached.
        /// </summary>
        private void GetTPData(IDataReader reader, TPatientInfoData entity)
        {
            if (reader["PATHOPHYSIOLOGICAL"] != DBNull.Value)
            {
                entity.Pathophysiological = reader["PATHOPHYSIOLOGICAL"].ToString();
            }

            if (reader["SEX"] != DBNull.Value)
            {
                entity.Sex = reader["SEX"].ToString();
            }

            // Convert.ToDateTime keeps a DateTime value as it is and parses a string using the
            // current culture, throwing FormatException if the text is not a date. ACCESSIONTIME
            // below is handled the same way.
            if (reader["BIRTHDAY"] != DBNull.Value)
            {
                entity.Birthday = Convert.ToDateTime(reader["BIRTHDAY"]);
            }

            // Convert.ToInt32 rounds a fractional numeric value to the nearest integer, with
            // halves going to the even neighbour (30.5 becomes 30, 31.5 becomes 32). It throws
            // OverflowException outside the Int32 range.
            if (reader["AGE"] != DBNull.Value)
            {
                entity.Age = Convert.ToInt32(reader["AGE"]);
            }

            if (reader["MARRIAGESTATUS"] != DBNull.Value)
            {
                entity.Marriagestatus = reader["MARRIAGESTATUS"].ToString();
            }

            if (reader["NATIONALITY"] != DBNull.Value)
            {
                entity.Nationality = reader["NATIONALITY"].ToString();
            }

            if (reader["COUNTYSANJAK"] != DBNull.Value)
            {
                entity.Countysanjak = reader["COUNTYSANJAK"].ToString();
            }

            if (reader["IDENTITYCARD"] != DBNull.Value)
            {
                entity.Identitycard = reader["IDENTITYCARD"].ToString();
            }

            // Patient address, kept separate from the record-level Address that GetDataEx sets
            // from HIRADDRESS.
            if (reader["ADDRESS"] != DBNull.Value)
            {
                entity.Address = reader["ADDRESS"].ToString();
            }

            if (reader["CODENO"] != DBNull.Value)
            {
                entity.Codeno = reader["CODENO"].ToString();
            }

            // DIAGNOSEID is also the column that GetMedicalRecord uses to join T_PATIENT_INFO to
            // the in-patient record.
            if (reader["DIAGNOSEID"] != DBNull.Value)
            {
                entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
            }

            if (reader["IDENTITYNAME"] != DBNull.Value)
            {
                entity.Identityname = reader["IDENTITYNAME"].ToString();
            }

            if (reader["SPELLNO"] != DBNull.Value)
            {
                entity.Spellno = reader["SPELLNO"].ToString();
            }

            if (reader["CUSTOMNO"] != DBNull.Value)
            {
                entity.Customno = reader["CUSTOMNO"].ToString();
            }

            if (reader["STROKENO"] != DBNull.Value)
            {
                entity.Strokeno = reader["STROKENO"].ToString();
            }

            if (reader["PATIENTNAME"] != DBNull.Value)
            {
                entity.Patientname = reader["PATIENTNAME"].ToString();
            }

            if (reader["MARK"] != DBNull.Value)
            {
                entity.Mark = reader["MARK"].ToString();
            }

            if (reader["MEDICARETYPE"] != DBNull.Value)
            {
                entity.Medicaretype = reader["MEDICARETYPE"].ToString();
            }

            if (reader["WORKUNIT"] != DBNull.Value)
            {
                entity.Workunit = reader["WORKUNIT"].ToString();
            }

            if (reader["REGISTEREDADDRESS"] != DBNull.Value)
            {
                entity.Registeredaddress = reader["REGISTEREDADDRESS"].ToString();
            }

            if (reader["NATION"] != DBNull.Value)
            {
                entity.Nation = reader["NATION"].ToString();
            }

            if (reader["CASENUMBER"] != DBNull.Value)
            {
                entity.Casenumber = reader["CASENUMBER"].ToString();
            }

            if (reader["EMPLOYMENT"] != DBNull.Value)
            {
                entity.Employment = reader["EMPLOYMENT"].ToString();
            }

            if (reader["TELEPHONE"] != DBNull.Value)
            {
                entity.Telephone = reader["TELEPHONE"].ToString();
            }

            if (reader["MOBILE"] != DBNull.Value)
            {
                entity.Mobile = reader["MOBILE"].ToString();
            }

            if (reader["UNITPOSTCODE"] != DBNull.Value)
            {
                entity.Unitpostcode = reader["UNITPOSTCODE"].ToString();
            }

            if (reader["SICKTYPE"] != DBNull.Value)
            {
                entity.Sicktype = reader["SICKTYPE"].ToString();
            }

            if (reader["UNITTELEPHONE"] != DBNull.Value)
            {
                entity.Unittelephone = reader["UNITTELEPHONE"].ToString();
            }

            if (reader["CARDID"] != DBNull.Value)
            {
                entity.Cardid = reader["CARDID"].ToString();
            }

            if (reader["MEDICARESAFETYID"] != DBNull.Value)
            {
                entity.Medicaresafetyid = reader["MEDICARESAFETYID"].ToString();
            }

            if (reader["POSTALCODE"] != DBNull.Value)
            {
                entity.Postalcode = reader["POSTALCODE"].ToString();
            }

            if (reader["REGISTEREDTELE"] != DBNull.Value)
            {
                entity.Registeredtele = reader["REGISTEREDTELE"].ToString();
            }

            if (reader["ACCESSIONTIME"] != DBNull.Value)
            {
                entity.Accessiontime = Convert.ToDateTime(reader["ACCESSIONTIME"]);
            }

            if (reader["HOMEPLACE"] != DBNull.Value)
            {
                entity.Homeplace = reader["HOMEPLACE"].ToString();
            }

            if (reader["INSURER"] != DBNull.Value)
            {
                entity.Insurer = reader["INSURER"].ToString();
            }

            if (reader["POLICY"] != DBNull.Value)
            {
                entity.Policy = reader["POLICY"].ToString();
            }

            if (reader["COMPACTUNIT"] != DBNull.Value)
            {
                entity.Compactunit = reader["COMPACTUNIT"].ToString();
            }

            if (reader["AGEUNIT"] != DBNull.Value)
            {
                entity.Ageunit = reader["AGEUNIT"].ToString();
            }

            // Stored as an int, so any fraction in the column value is rounded away in the same
            // way as AGE above.
            if (reader["AVOIRDUPOIS"] != DBNull.Value)
            {
                entity.Avoirdupois = Convert.ToInt32(reader["AVOIRDUPOIS"]);
            }

            if (reader["ALLERGY"] != DBNull.Value)
            {
                entity.Allergy = reader["ALLERGY"].ToString();
            }

            if (reader["FEEOTHER"] != DBNull.Value)
            {
                entity.Feeother = reader["FEEOTHER"].ToString();
            }

            if (reader["RANK"] != DBNull.Value)
            {
                entity.Rank = reader["RANK"].ToString();
            }

            if (reader["SECRECYCLASS"] != DBNull.Value)
            {
                entity.Secrecyclass = reader["SECRECYCLASS"].ToString();
            }

            // Copied as text; nothing in this class interprets the value.
            if (reader["ISBLOCKADE"] != DBNull.Value)
            {
                entity.Isblockade = reader["ISBLOCKADE"].ToString();
            }
        }

        /// <summary>
        /// Loads the base record for an in-patient id and admission count, combined with the
        /// matching in-patient record, balance record and patient info. Returns null when no row
        /// matches. It has no try/catch, unlike the other readers, so database errors reach the
        /// caller exactly as the data layer throws them rather than as LogonException.
        /// </summary>
        public MRBaseinfoData GetMedicalRecord(string inhosid, int InhosMark)
        {
            // The base row is joined to H_INHOS_RECORD on the admission count (CURRENTINHOSMARK to
            // INHOSTIMES). H_BALANCE_RECORD is then joined through the in-patient record's own
            // CURRENTINHOSMARK, and T_PATIENT_INFO through its DIAGNOSEID. Left joins keep the
            // base row when a partner is missing and leave those columns NULL. The OPERATETYPE
            // test sits in WHERE, not in the join, so a base row whose balance records all have
            // OPERATETYPE 4 is dropped entirely. A base row with no balance record survives
            // through the IS NULL branch.
            string sqlGetMedicalRecord = @"SELECT TP.*,BI.*,HIR.LINKMAN,HIR.RELATION,HIR.ADDRESS AS HIRADDRESS,HIR.RELATIONPOSTCODE,HBR.*                     
                        FROM MR_BaseInfo BI  
                        LEFT JOIN H_INHOS_RECORD HIR ON BI.INHOSID=HIR.INHOSID AND BI.CURRENTINHOSMARK=HIR.INHOSTIMES 
                        LEFT JOIN H_BALANCE_RECORD HBR ON HIR.INHOSID=HBR.INHOSID AND HIR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK 
                        LEFT JOIN T_PATIENT_INFO TP ON HIR.DIAGNOSEID=TP.DIAGNOSEID 
                        WHERE BI.INHOSID=@INHOSID AND BI.CURRENTINHOSMARK = @CURRENTINHOSMARK AND (HBR.OPERATETYPE<>4 OR  HBR.OPERATETYPE IS NULL) ";
            // Both values are bound as parameters to match @INHOSID and @CURRENTINHOSMARK in the
            // WHERE clause, not spliced into the text.
            QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
            queryParameterCollection.Add("@INHOSID", inhosid);
            queryParameterCollection.Add("@CURRENTINHOSMARK", InhosMark);
            // Stays null if the reader yields no rows, and that null is what the caller receives.
            MRBaseinfoData entity = null;
            using (IDataReader reader = data.ExecuteReader(sqlGetMedicalRecord, queryParameterCollection))
            {
                // Each row replaces entity, so when several balance records match (one joined row
                // each), the last row read wins and earlier ones are discarded. The SQL has no
                // ORDER BY, so the database decides which row comes last.
                while (reader.Read())
                {
                    // Passing GetDataEx makes GetData also fill the contact fields and PatientInfo
                    // before it calls AcceptChange.
                    entity = GetData(reader, GetDataEx);
                }
            }
            return entity;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">DataBase instance</param>
        public MRBaseinfoDAO(IDataAccess data)
        {
            // Every database call in the class goes through this instance, which is stored as
            // given and dereferenced on each use.
            this.data = data;
        }
        /// <summary>
        /// Convert Query Result to Entity
        /// </summary>
        /// <param name="reader">Query Result</param>
        /// <returns>Entity</returns>
        private MRBaseinfoData GetData(System.Data.IDataReader reader)
        {
            // Plain mapping with no callback. GetAll, Get and GetByPrimaryKey use it because their
            // default queries return only MR_BASEINFO columns.
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds a new MRBaseinfoData from the reader's current row, so the caller must already
        /// have called Read. All 56 MR_BASEINFO columns are looked up by name, so any query fed to
        /// it, custom sqlText included, must return every one of them. The optional action runs on
        /// the same row after the base fields, which lets a caller add joined data.
        /// </summary>
        private MRBaseinfoData GetData(System.Data.IDataReader reader, Action<System.Data.IDataReader, MRBaseinfoData> action)
        {
            MRBaseinfoData entity = new MRBaseinfoData();
            if (reader["EDUCATIONPHYSICIAN"] != DBNull.Value)
            {
                entity.Educationphysician = reader["EDUCATIONPHYSICIAN"].ToString();
            }

            if (reader["PRACTICEPHYSICIAN"] != DBNull.Value)
            {
                entity.Practicephysician = reader["PRACTICEPHYSICIAN"].ToString();
            }

            if (reader["CODERS"] != DBNull.Value)
            {
                entity.Coders = reader["CODERS"].ToString();
            }

            if (reader["RECORDQUALITY"] != DBNull.Value)
            {
                entity.Recordquality = reader["RECORDQUALITY"].ToString();
            }

            if (reader["QUALITYCONTROLPHYSICIAN"] != DBNull.Value)
            {
                entity.Qualitycontrolphysician = reader["QUALITYCONTROLPHYSICIAN"].ToString();
            }

            if (reader["QUALITYCONTROLNURSE"] != DBNull.Value)
            {
                entity.Qualitycontrolnurse = reader["QUALITYCONTROLNURSE"].ToString();
            }

            // Date columns go through Convert.ToDateTime here and again for DISCHARGEDDATETIME and
            // ADMISSIONDATETIME below.
            if (reader["QUALITYCONTROLDATE"] != DBNull.Value)
            {
                entity.Qualitycontroldate = Convert.ToDateTime(reader["QUALITYCONTROLDATE"]);
            }

            if (reader["DISCHARGED"] != DBNull.Value)
            {
                entity.Discharged = reader["DISCHARGED"].ToString();
            }

            if (reader["RECEIVEMEDICALNAME"] != DBNull.Value)
            {
                entity.Receivemedicalname = reader["RECEIVEMEDICALNAME"].ToString();
            }

            if (reader["ISREADMISSION"] != DBNull.Value)
            {
                entity.Isreadmission = reader["ISREADMISSION"].ToString();
            }

            if (reader["READMISSIONPURPOSE"] != DBNull.Value)
            {
                entity.Readmissionpurpose = reader["READMISSIONPURPOSE"].ToString();
            }

            // The start and end of the coma period are each split into day, hour and minute,
            // giving six integer columns. Each is converted separately and left at its default
            // when NULL, so a partly filled period is possible.
            if (reader["COMASTARTDAY"] != DBNull.Value)
            {
                entity.Comastartday = Convert.ToInt32(reader["COMASTARTDAY"]);
            }

            if (reader["COMASTARTHOUR"] != DBNull.Value)
            {
                entity.Comastarthour = Convert.ToInt32(reader["COMASTARTHOUR"]);
            }

            if (reader["COMASTARTMINUTE"] != DBNull.Value)
            {
                entity.Comastartminute = Convert.ToInt32(reader["COMASTARTMINUTE"]);
            }

            if (reader["COMAENTDAY"] != DBNull.Value)
            {
                entity.Comaentday = Convert.ToInt32(reader["COMAENTDAY"]);
            }

            if (reader["COMAENTHOUR"] != DBNull.Value)
            {
                entity.Comaenthour = Convert.ToInt32(reader["COMAENTHOUR"]);
            }

            if (reader["COMAENTMINUTE"] != DBNull.Value)
            {
                entity.Comaentminute = Convert.ToInt32(reader["COMAENTMINUTE"]);
            }

            if (reader["BASEINFOID"] != DBNull.Value)
            {
                entity.Baseinfoid = reader["BASEINFOID"].ToString();
            }

            if (reader["INHOSID"] != DBNull.Value)
            {
                entity.Inhosid = reader["INHOSID"].ToString();
            }

            if (reader["CURRENTINHOSMARK"] != DBNull.Value)
            {
                entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            }

            if (reader["HEALTHCARD"] != DBNull.Value)
            {
                entity.Healthcard = reader["HEALTHCARD"].ToString();
            }

            if (reader["ORGANIZATIONCODE"] != DBNull.Value)
            {
                entity.Organizationcode = reader["ORGANIZATIONCODE"].ToString();
            }

            // Weights and HOSPITALDAY use Convert.ToDecimal, so their fractional parts are kept,
            // unlike the Int32 fields.
            if (reader["BIRTHWEIGHT"] != DBNull.Value)
            {
                entity.Birthweight = Convert.ToDecimal(reader["BIRTHWEIGHT"]);
            }

            if (reader["ADMISSIONWEIGHT"] != DBNull.Value)
            {
                entity.Admissionweight = Convert.ToDecimal(reader["ADMISSIONWEIGHT"]);
            }

            if (reader["HOMETOWNADDRESS"] != DBNull.Value)
            {
                entity.Hometownaddress = reader["HOMETOWNADDRESS"].ToString();
            }

            if (reader["PRESENTADDRESS"] != DBNull.Value)
            {
                entity.Presentaddress = reader["PRESENTADDRESS"].ToString();
            }

            if (reader["PRESENTZIPCODE"] != DBNull.Value)
            {
                entity.Presentzipcode = reader["PRESENTZIPCODE"].ToString();
            }

            if (reader["MEDICALPAYMENT"] != DBNull.Value)
            {
                entity.Medicalpayment = reader["MEDICALPAYMENT"].ToString();
            }

            if (reader["MEDICALCODE"] != DBNull.Value)
            {
                entity.Medicalcode = reader["MEDICALCODE"].ToString();
            }

            if (reader["ADMISSIONOFFICE"] != DBNull.Value)
            {
                entity.Admissionoffice = reader["ADMISSIONOFFICE"].ToString();
            }

            if (reader["ADMISSIONWARD"] != DBNull.Value)
            {
                entity.Admissionward = reader["ADMISSIONWARD"].ToString();
            }

            if (reader["SWITCHOFFICE"] != DBNull.Value)
            {
                entity.Switchoffice = reader["SWITCHOFFICE"].ToString();
            }

            if (reader["DISCHARGEDDATETIME"] != DBNull.Value)
            {
                entity.Dischargeddatetime = Convert.ToDateTime(reader["DISCHARGEDDATETIME"]);
            }

            if (reader["DISCHARGEDOFFICE"] != DBNull.Value)
            {
                entity.Dischargedoffice = reader["DISCHARGEDOFFICE"].ToString();
            }

            if (reader["DISCHARGEDWARD"] != DBNull.Value)
            {
                entity.Dischargedward = reader["DISCHARGEDWARD"].ToString();
            }

            if (reader["PRESENTPHONE"] != DBNull.Value)
            {
                entity.Presentphone = reader["PRESENTPHONE"].ToString();
            }

            if (reader["ADMISSIONPATHWAY"] != DBNull.Value)
            {
                entity.Admissionpathway = reader["ADMISSIONPATHWAY"].ToString();
            }

            if (reader["ADMISSIONDATETIME"] != DBNull.Value)
            {
                entity.Admissiondatetime = Convert.ToDateTime(reader["ADMISSIONDATETIME"]);
            }

            if (reader["PATHOLOGYNO"] != DBNull.Value)
            {
                entity.Pathologyno = reader["PATHOLOGYNO"].ToString();
            }

            if (reader["PATHOLOGYDIAGNOSIS"] != DBNull.Value)
            {
                entity.Pathologydiagnosis = reader["PATHOLOGYDIAGNOSIS"].ToString();
            }

            if (reader["PATHOLOGYICD"] != DBNull.Value)
            {
                entity.Pathologyicd = reader["PATHOLOGYICD"].ToString();
            }

            if (reader["ISDRUGALLERGY"] != DBNull.Value)
            {
                entity.Isdrugallergy = reader["ISDRUGALLERGY"].ToString();
            }

            if (reader["HOSPITALDAY"] != DBNull.Value)
            {
                entity.Hospitalday = Convert.ToDecimal(reader["HOSPITALDAY"]);
            }

            if (reader["DIAGNOSIS"] != DBNull.Value)
            {
                entity.Diagnosis = reader["DIAGNOSIS"].ToString();
            }

            if (reader["DIAGNOSISICD"] != DBNull.Value)
            {
                entity.Diagnosisicd = reader["DIAGNOSISICD"].ToString();
            }

            if (reader["EXTERNALCAUSES"] != DBNull.Value)
            {
                entity.Externalcauses = reader["EXTERNALCAUSES"].ToString();
            }

            if (reader["EXTERNALICD"] != DBNull.Value)
            {
                entity.Externalicd = reader["EXTERNALICD"].ToString();
            }

            if (reader["DRUGALLERGY"] != DBNull.Value)
            {
                entity.Drugallergy = reader["DRUGALLERGY"].ToString();
            }

            if (reader["ISAUTOPSY"] != DBNull.Value)
            {
                entity.Isautopsy = reader["ISAUTOPSY"].ToString();
            }

            if (reader["BLOODGROUP"] != DBNull.Value)
            {
                entity.Bloodgroup = reader["BLOODGROUP"].ToString();
            }

            if (reader["RH"] != DBNull.Value)
            {
                entity.Rh = reader["RH"].ToString();
            }

            if (reader["OFFICEDIRECTOR"] != DBNull.Value)
            {
                entity.Officedirector = reader["OFFICEDIRECTOR"].ToString();
            }

            if (reader["DIRECTORPHYSICIAN"] != DBNull.Value)
            {
                entity.Directorphysician = reader["DIRECTORPHYSICIAN"].ToString();
            }

            if (reader["INDICATIONSPHYSICIAN"] != DBNull.Value)
            {
                entity.Indicationsphysician = reader["INDICATIONSPHYSICIAN"].ToString();
            }

            if (reader["HOSPITALPHYSICIAN"] != DBNull.Value)
            {
                entity.Hospitalphysician = reader["HOSPITALPHYSICIAN"].ToString();
            }

            if (reader["RESPONSIBILITYNURSE"] != DBNull.Value)
            {
                entity.Responsibilitynurse = reader["RESPONSIBILITYNURSE"].ToString();
            }

            // The action is null for the single-argument overload, so plain reads skip the
            // callback.
            if (null != action)
            {
                action(reader, entity);
            }

            // Called last, after the callback, so both the base fields and any assignments made by
            // the action happen before it.
            entity.AcceptChange();
            return entity;
        }



        /// <summary>
        /// Insert a new data
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>Execution Result</returns>
        public int Insert(MRBaseinfoData entity)
        {
            // Writes one row with all 56 columns taken from the entity, BASEINFOID included, so
            // the caller must set the key beforehand because nothing here generates it. Any
            // exception, including one caused by a null entity, is rethrown as LogonException with
            // the same message and the original as the inner exception.
            try
            {
                // The column list, the VALUES list and the Add calls below are in the same order.
                // Adding a column means changing all three, plus the GetData mapping and the
                // SELECT lists used by the readers.
                string insertString = @"INSERT INTO MR_BASEINFO (EDUCATIONPHYSICIAN,PRACTICEPHYSICIAN,CODERS,RECORDQUALITY,QUALITYCONTROLPHYSICIAN,QUALITYCONTROLNURSE,QUALITYCONTROLDATE,DISCHARGED,RECEIVEMEDICALNAME,ISREADMISSION,READMISSIONPURPOSE,COMASTARTDAY,COMASTARTHOUR,COMASTARTMINUTE,COMAENTDAY,COMAENTHOUR,COMAENTMINUTE,BASEINFOID,INHOSID,CURRENTINHOSMARK,HEALTHCARD,ORGANIZATIONCODE,BIRTHWEIGHT,ADMISSIONWEIGHT,HOMETOWNADDRESS,PRESENTADDRESS,PRESENTZIPCODE,MEDICALPAYMENT,MEDICALCODE,ADMISSIONOFFICE,ADMISSIONWARD,SWITCHOFFICE,DISCHARGEDDATETIME,DISCHARGEDOFFICE,DISCHARGEDWARD,PRESENTPHONE,ADMISSIONPATHWAY,ADMISSIONDATETIME,PATHOLOGYNO,PATHOLOGYDIAGNOSIS,PATHOLOGYICD,ISDRUGALLERGY,HOSPITALDAY,DIAGNOSIS,DIAGNOSISICD,EXTERNALCAUSES,EXTERNALICD,DRUGALLERGY,ISAUTOPSY,BLOODGROUP,RH,OFFICEDIRECTOR,DIRECTORPHYSICIAN,INDICATIONSPHYSICIAN,HOSPITALPHYSICIAN,RESPONSIBILITYNURSE) VALUES (@EDUCATIONPHYSICIAN,@PRACTICEPHYSICIAN,@CODERS,@RECORDQUALITY,@QUALITYCONTROLPHYSICIAN,@QUALITYCONTROLNURSE,@QUALITYCONTROLDATE,@DISCHARGED,@RECEIVEMEDICALNAME,@ISREADMISSION,@READMISSIONPURPOSE,@COMASTARTDAY,@COMASTARTHOUR,@COMASTARTMINUTE,@COMAENTDAY,@COMAENTHOUR,@COMAENTMINUTE,@BASEINFOID,@INHOSID,@CURRENTINHOSMARK,@HEALTHCARD,@ORGANIZATIONCODE,@BIRTHWEIGHT,@ADMISSIONWEIGHT,@HOMETOWNADDRESS,@PRESENTADDRESS,@PRESENTZIPCODE,@MEDICALPAYMENT,@MEDICALCODE,@ADMISSIONOFFICE,@ADMISSIONWARD,@SWITCHOFFICE,@DISCHARGEDDATETIME,@DISCHARGEDOFFICE,@DISCHARGEDWARD,@PRESENTPHONE,@ADMISSIONPATHWAY,@ADMISSIONDATETIME,@PATHOLOGYNO,@PATHOLOGYDIAGNOSIS,@PATHOLOGYICD,@ISDRUGALLERGY,@HOSPITALDAY,@DIAGNOSIS,@DIAGNOSISICD,@EXTERNALCAUSES,@EXTERNALICD,@DRUGALLERGY,@ISAUTOPSY,@BLOODGROUP,@RH,@OFFICEDIRECTOR,@DIRECTORPHYSICIAN,@INDICATIONSPHYSICIAN,@HOSPITALPHYSICIAN,@RESPONSIBILITYNURSE)";
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@EDUCATIONPHYSICIAN", entity.Educationphysician);
                queryParameterCollection.Add("@PRACTICEPHYSICIAN", entity.Practicephysician);
                queryParameterCollection.Add("@CODERS", entity.Coders);
                queryParameterCollection.Add("@RECORDQUALITY", entity.Recordquality);
                queryParameterCollection.Add("@QUALITYCONTROLPHYSICIAN", entity.Qualitycontrolphysician);
                queryParameterCollection.Add("@QUALITYCONTROLNURSE", entity.Qualitycontrolnurse);
                queryParameterCollection.Add("@QUALITYCONTROLDATE", entity.Qualitycontroldate);
                queryParameterCollection.Add("@DISCHARGED", entity.Discharged);
                queryParameterCollection.Add("@RECEIVEMEDICALNAME", entity.Receivemedicalname);
                queryParameterCollection.Add("@ISREADMISSION", entity.Isreadmission);
                queryParameterCollection.Add("@READMISSIONPURPOSE", entity.Readmissionpurpose);
                queryParameterCollection.Add("@COMASTARTDAY", entity.Comastartday);
                queryParameterCollection.Add("@COMASTARTHOUR", entity.Comastarthour);
                queryParameterCollection.Add("@COMASTARTMINUTE", entity.Comastartminute);
                queryParameterCollection.Add("@COMAENTDAY", entity.Comaentday);
                queryParameterCollection.Add("@COMAENTHOUR", entity.Comaenthour);
                queryParameterCollection.Add("@COMAENTMINUTE", entity.Comaentminute);
                queryParameterCollection.Add("@BASEINFOID", entity.Baseinfoid);
                queryParameterCollection.Add("@INHOSID", entity.Inhosid);
                queryParameterCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                queryParameterCollection.Add("@HEALTHCARD", entity.Healthcard);
                queryParameterCollection.Add("@ORGANIZATIONCODE", entity.Organizationcode);
                queryParameterCollection.Add("@BIRTHWEIGHT", entity.Birthweight);
                queryParameterCollection.Add("@ADMISSIONWEIGHT", entity.Admissionweight);
                queryParameterCollection.Add("@HOMETOWNADDRESS", entity.Hometownaddress);
                queryParameterCollection.Add("@PRESENTADDRESS", entity.Presentaddress);
                queryParameterCollection.Add("@PRESENTZIPCODE", entity.Presentzipcode);
                queryParameterCollection.Add("@MEDICALPAYMENT", entity.Medicalpayment);
                queryParameterCollection.Add("@MEDICALCODE", entity.Medicalcode);
                queryParameterCollection.Add("@ADMISSIONOFFICE", entity.Admissionoffice);
                queryParameterCollection.Add("@ADMISSIONWARD", entity.Admissionward);
                queryParameterCollection.Add("@SWITCHOFFICE", entity.Switchoffice);
                queryParameterCollection.Add("@DISCHARGEDDATETIME", entity.Dischargeddatetime);
                queryParameterCollection.Add("@DISCHARGEDOFFICE", entity.Dischargedoffice);
                queryParameterCollection.Add("@DISCHARGEDWARD", entity.Dischargedward);
                queryParameterCollection.Add("@PRESENTPHONE", entity.Presentphone);
                queryParameterCollection.Add("@ADMISSIONPATHWAY", entity.Admissionpathway);
                queryParameterCollection.Add("@ADMISSIONDATETIME", entity.Admissiondatetime);
                queryParameterCollection.Add("@PATHOLOGYNO", entity.Pathologyno);
                queryParameterCollection.Add("@PATHOLOGYDIAGNOSIS", entity.Pathologydiagnosis);
                queryParameterCollection.Add("@PATHOLOGYICD", entity.Pathologyicd);
                queryParameterCollection.Add("@ISDRUGALLERGY", entity.Isdrugallergy);
                queryParameterCollection.Add("@HOSPITALDAY", entity.Hospitalday);
                queryParameterCollection.Add("@DIAGNOSIS", entity.Diagnosis);
                queryParameterCollection.Add("@DIAGNOSISICD", entity.Diagnosisicd);
                queryParameterCollection.Add("@EXTERNALCAUSES", entity.Externalcauses);
                queryParameterCollection.Add("@EXTERNALICD", entity.Externalicd);
                queryParameterCollection.Add("@DRUGALLERGY", entity.Drugallergy);
                queryParameterCollection.Add("@ISAUTOPSY", entity.Isautopsy);
                queryParameterCollection.Add("@BLOODGROUP", entity.Bloodgroup);
                queryParameterCollection.Add("@RH", entity.Rh);
                queryParameterCollection.Add("@OFFICEDIRECTOR", entity.Officedirector);
                queryParameterCollection.Add("@DIRECTORPHYSICIAN", entity.Directorphysician);
                queryParameterCollection.Add("@INDICATIONSPHYSICIAN", entity.Indicationsphysician);
                queryParameterCollection.Add("@HOSPITALPHYSICIAN", entity.Hospitalphysician);
                queryParameterCollection.Add("@RESPONSIBILITYNURSE", entity.Responsibilitynurse);

                // Returns whatever data.ExecuteNonQuery reports for the statement, unchanged.
                return data.ExecuteNonQuery(insertString, queryParameterCollection);
            }
            catch (Exception e)
            {
                // Only the message and the inner exception are kept, so callers that need the
                // provider's own error must read InnerException.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Update a data
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>Execution Result</returns>
        public int Update(MRBaseinfoData entity)
        {
            // Overwrites every non-key column of the row whose BASEINFOID matches the entity,
            // INHOSID and CURRENTINHOSMARK included. A partly filled entity therefore writes its
            // unset properties over the stored values. If no row has that key, the statement
            // changes nothing and no exception is raised here.
            try
            {
                // BASEINFOID appears only in the WHERE clause, so this statement never changes a
                // record's key.
                string updateString = @"UPDATE MR_BASEINFO SET EDUCATIONPHYSICIAN=@EDUCATIONPHYSICIAN,PRACTICEPHYSICIAN=@PRACTICEPHYSICIAN,CODERS=@CODERS,RECORDQUALITY=@RECORDQUALITY,QUALITYCONTROLPHYSICIAN=@QUALITYCONTROLPHYSICIAN,QUALITYCONTROLNURSE=@QUALITYCONTROLNURSE,QUALITYCONTROLDATE=@QUALITYCONTROLDATE,DISCHARGED=@DISCHARGED,RECEIVEMEDICALNAME=@RECEIVEMEDICALNAME,ISREADMISSION=@ISREADMISSION,READMISSIONPURPOSE=@READMISSIONPURPOSE,COMASTARTDAY=@COMASTARTDAY,COMASTARTHOUR=@COMASTARTHOUR,COMASTARTMINUTE=@COMASTARTMINUTE,COMAENTDAY=@COMAENTDAY,COMAENTHOUR=@COMAENTHOUR,COMAENTMINUTE=@COMAENTMINUTE,INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,HEALTHCARD=@HEALTHCARD,ORGANIZATIONCODE=@ORGANIZATIONCODE,BIRTHWEIGHT=@BIRTHWEIGHT,ADMISSIONWEIGHT=@ADMISSIONWEIGHT,HOMETOWNADDRESS=@HOMETOWNADDRESS,PRESENTADDRESS=@PRESENTADDRESS,PRESENTZIPCODE=@PRESENTZIPCODE,MEDICALPAYMENT=@MEDICALPAYMENT,MEDICALCODE=@MEDICALCODE,ADMISSIONOFFICE=@ADMISSIONOFFICE,ADMISSIONWARD=@ADMISSIONWARD,SWITCHOFFICE=@SWITCHOFFICE,DISCHARGEDDATETIME=@DISCHARGEDDATETIME,DISCHARGEDOFFICE=@DISCHARGEDOFFICE,DISCHARGEDWARD=@DISCHARGEDWARD,PRESENTPHONE=@PRESENTPHONE,ADMISSIONPATHWAY=@ADMISSIONPATHWAY,ADMISSIONDATETIME=@ADMISSIONDATETIME,PATHOLOGYNO=@PATHOLOGYNO,PATHOLOGYDIAGNOSIS=@PATHOLOGYDIAGNOSIS,PATHOLOGYICD=@PATHOLOGYICD,ISDRUGALLERGY=@ISDRUGALLERGY,HOSPITALDAY=@HOSPITALDAY,DIAGNOSIS=@DIAGNOSIS,DIAGNOSISICD=@DIAGNOSISICD,EXTERNALCAUSES=@EXTERNALCAUSES,EXTERNALICD=@EXTERNALICD,DRUGALLERGY=@DRUGALLERGY,ISAUTOPSY=@ISAUTOPSY,BLOODGROUP=@BLOODGROUP,RH=@RH,OFFICEDIRECTOR=@OFFICEDIRECTOR,DIRECTORPHYSICIAN=@DIRECTORPHYSICIAN,INDICATIONSPHYSICIAN=@INDICATIONSPHYSICIAN,HOSPITALPHYSICIAN=@HOSPITALPHYSICIAN,RESPONSIBILITYNURSE=@RESPONSIBILITYNURSE WHERE BASEINFOID=@BASEINFOID";
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@EDUCATIONPHYSICIAN", entity.Educationphysician);
                queryParameterCollection.Add("@PRACTICEPHYSICIAN", entity.Practicephysician);
                queryParameterCollection.Add("@CODERS", entity.Coders);
                queryParameterCollection.Add("@RECORDQUALITY", entity.Recordquality);
                queryParameterCollection.Add("@QUALITYCONTROLPHYSICIAN", entity.Qualitycontrolphysician);
                queryParameterCollection.Add("@QUALITYCONTROLNURSE", entity.Qualitycontrolnurse);
                queryParameterCollection.Add("@QUALITYCONTROLDATE", entity.Qualitycontroldate);
                queryParameterCollection.Add("@DISCHARGED", entity.Discharged);
                queryParameterCollection.Add("@RECEIVEMEDICALNAME", entity.Receivemedicalname);
                queryParameterCollection.Add("@ISREADMISSION", entity.Isreadmission);
                queryParameterCollection.Add("@READMISSIONPURPOSE", entity.Readmissionpurpose);
                queryParameterCollection.Add("@COMASTARTDAY", entity.Comastartday);
                queryParameterCollection.Add("@COMASTARTHOUR", entity.Comastarthour);
                queryParameterCollection.Add("@COMASTARTMINUTE", entity.Comastartminute);
                queryParameterCollection.Add("@COMAENTDAY", entity.Comaentday);
                queryParameterCollection.Add("@COMAENTHOUR", entity.Comaenthour);
                queryParameterCollection.Add("@COMAENTMINUTE", entity.Comaentminute);
                queryParameterCollection.Add("@INHOSID", entity.Inhosid);
                queryParameterCollection.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                queryParameterCollection.Add("@HEALTHCARD", entity.Healthcard);
                queryParameterCollection.Add("@ORGANIZATIONCODE", entity.Organizationcode);
                queryParameterCollection.Add("@BIRTHWEIGHT", entity.Birthweight);
                queryParameterCollection.Add("@ADMISSIONWEIGHT", entity.Admissionweight);
                queryParameterCollection.Add("@HOMETOWNADDRESS", entity.Hometownaddress);
                queryParameterCollection.Add("@PRESENTADDRESS", entity.Presentaddress);
                queryParameterCollection.Add("@PRESENTZIPCODE", entity.Presentzipcode);
                queryParameterCollection.Add("@MEDICALPAYMENT", entity.Medicalpayment);
                queryParameterCollection.Add("@MEDICALCODE", entity.Medicalcode);
                queryParameterCollection.Add("@ADMISSIONOFFICE", entity.Admissionoffice);
                queryParameterCollection.Add("@ADMISSIONWARD", entity.Admissionward);
                queryParameterCollection.Add("@SWITCHOFFICE", entity.Switchoffice);
                queryParameterCollection.Add("@DISCHARGEDDATETIME", entity.Dischargeddatetime);
                queryParameterCollection.Add("@DISCHARGEDOFFICE", entity.Dischargedoffice);
                queryParameterCollection.Add("@DISCHARGEDWARD", entity.Dischargedward);
                queryParameterCollection.Add("@PRESENTPHONE", entity.Presentphone);
                queryParameterCollection.Add("@ADMISSIONPATHWAY", entity.Admissionpathway);
                queryParameterCollection.Add("@ADMISSIONDATETIME", entity.Admissiondatetime);
                queryParameterCollection.Add("@PATHOLOGYNO", entity.Pathologyno);
                queryParameterCollection.Add("@PATHOLOGYDIAGNOSIS", entity.Pathologydiagnosis);
                queryParameterCollection.Add("@PATHOLOGYICD", entity.Pathologyicd);
                queryParameterCollection.Add("@ISDRUGALLERGY", entity.Isdrugallergy);
                queryParameterCollection.Add("@HOSPITALDAY", entity.Hospitalday);
                queryParameterCollection.Add("@DIAGNOSIS", entity.Diagnosis);
                queryParameterCollection.Add("@DIAGNOSISICD", entity.Diagnosisicd);
                queryParameterCollection.Add("@EXTERNALCAUSES", entity.Externalcauses);
                queryParameterCollection.Add("@EXTERNALICD", entity.Externalicd);
                queryParameterCollection.Add("@DRUGALLERGY", entity.Drugallergy);
                queryParameterCollection.Add("@ISAUTOPSY", entity.Isautopsy);
                queryParameterCollection.Add("@BLOODGROUP", entity.Bloodgroup);
                queryParameterCollection.Add("@RH", entity.Rh);
                queryParameterCollection.Add("@OFFICEDIRECTOR", entity.Officedirector);
                queryParameterCollection.Add("@DIRECTORPHYSICIAN", entity.Directorphysician);
                queryParameterCollection.Add("@INDICATIONSPHYSICIAN", entity.Indicationsphysician);
                queryParameterCollection.Add("@HOSPITALPHYSICIAN", entity.Hospitalphysician);
                queryParameterCollection.Add("@RESPONSIBILITYNURSE", entity.Responsibilitynurse);
                // Added last, matching its position at the end of the SQL text after the SET list.
                queryParameterCollection.Add("@BASEINFOID", entity.Baseinfoid);

                return data.ExecuteNonQuery(updateString, queryParameterCollection);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Delete a data
        /// </summary>
        /// <param name="baseinfoid">BASEINFOID</param>
        /// <returns>Execution Result</returns>
        public int Delete(string baseinfoid)
        {
            // Removes the row with this BASEINFOID; a key that matches nothing is not treated as
            // an error here. The key is bound as a parameter, and any failure comes back as
            // LogonException.
            try
            {
                string deleteString = @"DELETE FROM MR_BASEINFO WHERE BASEINFOID=@BASEINFOID";
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@BASEINFOID", baseinfoid);

                return data.ExecuteNonQuery(deleteString, queryParameterCollection);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Select all data
        /// </summary>
        /// <returns>Entity Set</returns>
        public EntityList<MRBaseinfoData> GetAll()
        {
            // null cannot convert to bool, so this call binds to the (string, string) overload,
            // which means no ORDER BY and the default SELECT.
            return GetAll(null, null);
        }
        /// <summary>
        /// Select all data [Is Order By]
        /// </summary>
        /// <param name="isOrderBy">Is Order By?</param>
        /// <param name="context">1.Order By String 2.Sql String</param>
        /// <returns>Entity Set</returns>
        public EntityList<MRBaseinfoData> GetAll(bool isOrderBy, string context)
        {
            // context is the ORDER BY text when isOrderBy is true and a full replacement SELECT
            // otherwise, never both at once.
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
        /// Select all data
        /// </summary>
        /// <param name="orderBy">Order By String</param>
        /// <param name="sqlText">Sql String</param>
        /// <returns>Entity Set</returns>
        public EntityList<MRBaseinfoData> GetAll(string orderBy, string sqlText)
        {
            // Reads every row of the chosen query into a list that is never null; an empty result
            // gives an empty list.
            try
            {
                EntityList<MRBaseinfoData> entitys = new EntityList<MRBaseinfoData>();
                // A null or empty orderBy adds nothing. Otherwise it is prefixed, so "BASEINFOID
                // DESC" becomes " ORDER BY BASEINFOID DESC", and it is appended exactly as given.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT but still gets orderBy appended. It
                // must not end in its own ORDER BY when orderBy is given, and it must return every
                // column GetData reads. Both strings go into the SQL text as written, with no
                // parameters.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT EDUCATIONPHYSICIAN,PRACTICEPHYSICIAN,CODERS,RECORDQUALITY,QUALITYCONTROLPHYSICIAN,QUALITYCONTROLNURSE,QUALITYCONTROLDATE,DISCHARGED,RECEIVEMEDICALNAME,ISREADMISSION,READMISSIONPURPOSE,COMASTARTDAY,COMASTARTHOUR,COMASTARTMINUTE,COMAENTDAY,COMAENTHOUR,COMAENTMINUTE,BASEINFOID,INHOSID,CURRENTINHOSMARK,HEALTHCARD,ORGANIZATIONCODE,BIRTHWEIGHT,ADMISSIONWEIGHT,HOMETOWNADDRESS,PRESENTADDRESS,PRESENTZIPCODE,MEDICALPAYMENT,MEDICALCODE,ADMISSIONOFFICE,ADMISSIONWARD,SWITCHOFFICE,DISCHARGEDDATETIME,DISCHARGEDOFFICE,DISCHARGEDWARD,PRESENTPHONE,ADMISSIONPATHWAY,ADMISSIONDATETIME,PATHOLOGYNO,PATHOLOGYDIAGNOSIS,PATHOLOGYICD,ISDRUGALLERGY,HOSPITALDAY,DIAGNOSIS,DIAGNOSISICD,EXTERNALCAUSES,EXTERNALICD,DRUGALLERGY,ISAUTOPSY,BLOODGROUP,RH,OFFICEDIRECTOR,DIRECTORPHYSICIAN,INDICATIONSPHYSICIAN,HOSPITALPHYSICIAN,RESPONSIBILITYNURSE FROM MR_BASEINFO" + orderBy : sqlText + orderBy;
                // No parameter collection is passed, because everything is already in the text.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Plain mapping; this path loads no contact or patient data.
                        MRBaseinfoData entity = GetData(reader);
                        entitys.Add(entity);
                    }
                }

                return entitys;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Select data
        /// </summary>
        /// <param name="whereClause">Where String</param>
        /// <returns>Entity Set</returns>
        public EntityList<MRBaseinfoData> Get(string whereClause)
        {
            // Passing null for orderBy and sqlText binds to the all-string overload, since null
            // cannot be a bool.
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// Select data [Is Order By]
        /// </summary>
        /// <param name="whereClause">Where String</param>
        /// <param name="isOrderBy">Is Order By?</param>
        /// <param name="context">1.Order By String 2.Sql String</param>
        /// <returns>Entity Set</returns>
        public EntityList<MRBaseinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same split as GetAll: context becomes either the ORDER BY text or the replacement
            // SELECT.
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
        /// Select data
        /// </summary>
        /// <param name="whereClause">Where String</param>
        /// <param name="orderBy">Order By String</param>
        /// <param name="sqlText">Sql String</param>
        /// <returns>Entity Set</returns>
        public EntityList<MRBaseinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Works like GetAll, but places a WHERE clause between the SELECT and the ORDER BY.
            try
            {
                EntityList<MRBaseinfoData> entitys = new EntityList<MRBaseinfoData>();
                // Worked example: whereClause "INHOSID='A1'" and orderBy "BASEINFOID" with no
                // sqlText give SELECT ... FROM MR_BASEINFO WHERE INHOSID='A1' ORDER BY BASEINFOID.
                // The clause is copied unchanged and is not parameterized, so quoting values is
                // the caller's job.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText also gets the WHERE and ORDER BY appended. It must end where a
                // WHERE can follow, such as after its FROM clause, and must not carry a WHERE of
                // its own when whereClause is set.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT EDUCATIONPHYSICIAN,PRACTICEPHYSICIAN,CODERS,RECORDQUALITY,QUALITYCONTROLPHYSICIAN,QUALITYCONTROLNURSE,QUALITYCONTROLDATE,DISCHARGED,RECEIVEMEDICALNAME,ISREADMISSION,READMISSIONPURPOSE,COMASTARTDAY,COMASTARTHOUR,COMASTARTMINUTE,COMAENTDAY,COMAENTHOUR,COMAENTMINUTE,BASEINFOID,INHOSID,CURRENTINHOSMARK,HEALTHCARD,ORGANIZATIONCODE,BIRTHWEIGHT,ADMISSIONWEIGHT,HOMETOWNADDRESS,PRESENTADDRESS,PRESENTZIPCODE,MEDICALPAYMENT,MEDICALCODE,ADMISSIONOFFICE,ADMISSIONWARD,SWITCHOFFICE,DISCHARGEDDATETIME,DISCHARGEDOFFICE,DISCHARGEDWARD,PRESENTPHONE,ADMISSIONPATHWAY,ADMISSIONDATETIME,PATHOLOGYNO,PATHOLOGYDIAGNOSIS,PATHOLOGYICD,ISDRUGALLERGY,HOSPITALDAY,DIAGNOSIS,DIAGNOSISICD,EXTERNALCAUSES,EXTERNALICD,DRUGALLERGY,ISAUTOPSY,BLOODGROUP,RH,OFFICEDIRECTOR,DIRECTORPHYSICIAN,INDICATIONSPHYSICIAN,HOSPITALPHYSICIAN,RESPONSIBILITYNURSE FROM MR_BASEINFO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MRBaseinfoData entity = GetData(reader);
                        entitys.Add(entity);
                    }
                }

                // Empty list, not null, when nothing matches.
                return entitys;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Select data [By PrimaryKey]
        /// </summary>
        /// <param name="baseinfoid">BASEINFOID</param>
        /// <returns>Entity Set</returns>
        public MRBaseinfoData GetByPrimaryKey(string baseinfoid)
        {
            // null binds to the (string, string) overload, which selects the default keyed query.
            return GetByPrimaryKey(baseinfoid, null);
        }
        /// <summary>
        /// Select data [By PrimaryKey]
        /// </summary>
        /// <param name="baseinfoid">BASEINFOID</param>
        /// <param name="sqlText">Sql String</param>
        /// <returns>Entity Set</returns>
        public MRBaseinfoData GetByPrimaryKey(string baseinfoid, string sqlText)
        {
            // Unlike GetAll and Get, a custom sqlText replaces the whole query and nothing is
            // appended to it. @BASEINFOID is still bound, so custom text should reference it to
            // filter by the key.
            try
            {
                // Returned as null when no row matches.
                MRBaseinfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT EDUCATIONPHYSICIAN,PRACTICEPHYSICIAN,CODERS,RECORDQUALITY,QUALITYCONTROLPHYSICIAN,QUALITYCONTROLNURSE,QUALITYCONTROLDATE,DISCHARGED,RECEIVEMEDICALNAME,ISREADMISSION,READMISSIONPURPOSE,COMASTARTDAY,COMASTARTHOUR,COMASTARTMINUTE,COMAENTDAY,COMAENTHOUR,COMAENTMINUTE,BASEINFOID,INHOSID,CURRENTINHOSMARK,HEALTHCARD,ORGANIZATIONCODE,BIRTHWEIGHT,ADMISSIONWEIGHT,HOMETOWNADDRESS,PRESENTADDRESS,PRESENTZIPCODE,MEDICALPAYMENT,MEDICALCODE,ADMISSIONOFFICE,ADMISSIONWARD,SWITCHOFFICE,DISCHARGEDDATETIME,DISCHARGEDOFFICE,DISCHARGEDWARD,PRESENTPHONE,ADMISSIONPATHWAY,ADMISSIONDATETIME,PATHOLOGYNO,PATHOLOGYDIAGNOSIS,PATHOLOGYICD,ISDRUGALLERGY,HOSPITALDAY,DIAGNOSIS,DIAGNOSISICD,EXTERNALCAUSES,EXTERNALICD,DRUGALLERGY,ISAUTOPSY,BLOODGROUP,RH,OFFICEDIRECTOR,DIRECTORPHYSICIAN,INDICATIONSPHYSICIAN,HOSPITALPHYSICIAN,RESPONSIBILITYNURSE FROM MR_BASEINFO WHERE BASEINFOID=@BASEINFOID" : sqlText;
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection();
                queryParameterCollection.Add("@BASEINFOID", baseinfoid);
                using (IDataReader reader = data.ExecuteReader(sqlText, queryParameterCollection))
                {
                    // Reads to the end of the result, so if several rows come back, the last one
                    // read is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
