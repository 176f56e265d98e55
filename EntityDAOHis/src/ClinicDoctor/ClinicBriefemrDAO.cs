/*
 * Reads and writes record rows in the CLINICBRIEFEMR table through an injected IDataAccess. Write
 * methods build a parameterised statement and hand back the data layer's ExecuteNonQuery result.
 * Read methods run a query, walk the IDataReader and turn each row into a ClinicBriefemrData
 * through the shared GetData mapper. When a query joins extra columns such as patient, doctor or
 * office names, the caller passes GetData a callback to copy them. Most methods wrap any failure
 * in LogonException, which carries the original message and the original exception as its inner
 * exception. The class holds no state besides the data access object, so its methods can be called
 * in any order.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicDoctor
{
    /// <summary>
    /// Data access class for CLINICBRIEFEMR. Every public method builds its own SQL text and
    /// parameter collection on each call, so no query text or parameters are shared between calls.
    /// </summary>
    public class ClinicBriefemrDAO
    {
        /// <summary>
        /// The only state the class holds. It is set once by the constructor, and every query and
        /// command goes through it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Stores the given data access object without checking it, so a null value only shows up
        /// when the first method calls into it.
        /// </summary>
        public ClinicBriefemrDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 插入一笔门诊病历信息
        /// </summary>
        /// <param name="entity">门诊病历实体</param>
        /// <returns>1：成功 0：失败</returns>
        public int Insert(EntityData.His.ClinicDoctor.ClinicBriefemrData entity)
        {
            try
            {
                // Writes all twenty-one record columns, Emrid included, so the caller supplies the
                // key. ProofNotice is not in this list; within this class only SaveProof writes
                // it.
                string sql = @"insert into CLINICBRIEFEMR (Emrid ,DiagnoseId ,DiagnoseTimes ,Registerid,VisitTime ,SickCircs ,CaseinChief ,Emrcontent ,Physical ,DiagResult   
                                   ,SecDiagnosis ,Notice ,Allergen ,Morbidity ,VisitOffice ,VisitDoctor ,TranConceit ,AdmitOffice ,Emrstate,REEXAM,GETPDATE)
                                   values (@Emrid ,@DiagnoseId ,@DiagnoseTimes ,@Registerid,@VisitTime ,@SickCircs ,@CaseinChief ,@Emrcontent ,@Physical ,@DiagResult    
                                  ,@SecDiagnosis ,@Notice ,@Allergen ,@Morbidity ,@VisitOffice ,@VisitDoctor ,@TranConceit ,@AdmitOffice ,@Emrstate,@REEXAM,@GETPDATE)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@Emrid", entity.Emrid);
                parameters.Add("@DiagnoseId", entity.DiagnoseId);
                parameters.Add("@DiagnoseTimes", entity.DiagnoseTimes);
                parameters.Add("@Registerid", entity.Registerid);
                // VisitTime is held as text on the entity (GetData fills it with ToString), so it
                // is parsed back into a DateTime here. Text that does not parse throws
                // FormatException, which the catch below rewraps.
                parameters.Add("@VisitTime", Convert.ToDateTime(entity.VisitTime));
                parameters.Add("@SickCircs", entity.SickCircs);
                parameters.Add("@CaseinChief", entity.CaseinChief);
                parameters.Add("@Emrcontent", entity.Emrcontent);
                parameters.Add("@Physical", entity.Physical);
                parameters.Add("@DiagResult", entity.DiagResult);
                parameters.Add("@SecDiagnosis", entity.SecDiagnosis);
                parameters.Add("@Notice", entity.Notice);
                parameters.Add("@Allergen", entity.Allergen);
                parameters.Add("@Morbidity", entity.Morbidity);
                parameters.Add("@VisitOffice", entity.VisitOffice);
                parameters.Add("@VisitDoctor", entity.VisitDoctor);
                parameters.Add("@TranConceit", entity.TranConceit);
                parameters.Add("@AdmitOffice", entity.AdmitOffice);
                parameters.Add("@Emrstate", entity.Emrstate);
                parameters.Add("@REEXAM", entity.REEXAM);
                parameters.Add("@GETPDATE", entity.GETPDATE);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception exception)
            {
                // Any failure, including the VisitTime parse, leaves as LogonException. Callers
                // that want the specific database exception must look at its InnerException.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 修改一笔门诊病历资料
        /// </summary>
        /// <param name="entity">门诊病历实体</param>
        /// <returns>1：成功 0：失败</returns>
        public int Update(EntityData.His.ClinicDoctor.ClinicBriefemrData entity)
        {
            try
            {
                // Rewrites every column except Emrid, which only selects the row, so an Emrid that
                // matches no row changes nothing. ProofNotice is not in the SET list, so a proof
                // saved through SaveProof survives a later Update.
                string sql = @"UPDATE CLINICBRIEFEMR SET DiagnoseId = @DiagnoseId ,DiagnoseTimes = @DiagnoseTimes ,Registerid = @Registerid,
                                   VisitTime = @VisitTime ,SickCircs = @SickCircs ,CaseinChief=@CaseinChief ,Emrcontent = @Emrcontent ,Physical = @Physical ,DiagResult =  @DiagResult   
                                   ,SecDiagnosis = @SecDiagnosis ,Notice = @Notice ,Allergen = @Allergen ,Morbidity = @Morbidity ,VisitOffice = @VisitOffice
                                   ,VisitDoctor = @VisitDoctor ,TranConceit = @TranConceit ,AdmitOffice = @AdmitOffice ,Emrstate =  @Emrstate,GETPDATE=@GETPDATE,REEXAM=@REEXAM where Emrid = @Emrid";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DiagnoseId", entity.DiagnoseId);
                parameters.Add("@DiagnoseTimes", entity.DiagnoseTimes);
                parameters.Add("@Registerid", entity.Registerid);
                parameters.Add("@VisitTime", Convert.ToDateTime(entity.VisitTime));
                parameters.Add("@SickCircs", entity.SickCircs);
                parameters.Add("@CaseinChief", entity.CaseinChief);
                parameters.Add("@Emrcontent", entity.Emrcontent);
                parameters.Add("@Physical", entity.Physical);
                parameters.Add("@DiagResult", entity.DiagResult);
                parameters.Add("@SecDiagnosis", entity.SecDiagnosis);
                parameters.Add("@Notice", entity.Notice);
                parameters.Add("@Allergen", entity.Allergen);
                parameters.Add("@Morbidity", entity.Morbidity);
                parameters.Add("@VisitOffice", entity.VisitOffice);
                parameters.Add("@VisitDoctor", entity.VisitDoctor);
                parameters.Add("@TranConceit", entity.TranConceit);
                parameters.Add("@AdmitOffice", entity.AdmitOffice);
                parameters.Add("@Emrstate", entity.Emrstate);
                parameters.Add("@GETPDATE", entity.GETPDATE);
                parameters.Add("@REEXAM", entity.REEXAM);
                parameters.Add("@Emrid", entity.Emrid);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 修改病历状态
        /// </summary>
        /// <param name="DiagnoseId"></param>
        /// <returns></returns>
        public int UpdateEmrState(string DiagnoseId)
        {
            // Moves a patient's records from Emrstate 0 to 1 in one statement. The extra Emrstate
            // = 0 test leaves rows that are already at 1, or at any other value, alone, so
            // repeating the call changes nothing further.
            string sql = @"UPDATE CLINICBRIEFEMR set Emrstate =  @Emrstate where DiagnoseId = @DiagnoseId and Emrstate = 0";
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@Emrstate", 1);
            parameters.Add("@DiagnoseId", DiagnoseId);
            // There is no try block here, unlike the other write methods. A failure therefore
            // reaches the caller as the data layer's own exception rather than as LogonException.
            return this.data.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 删除一笔门诊病历信息
        /// </summary>
        /// <param name="id">门诊病历编号</param>
        /// <returns>1：成功 0：失败</returns>
        public int Delete(string id)
        {
            try
            {
                // Deletes every row whose Emrid equals the given id. An id that no row holds
                // deletes nothing.
                string sql = "DELETE FROM CLINICBRIEFEMR WHERE Emrid = @Emrid";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@Emrid", id);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取门诊病历档资料
        /// </summary>
        /// <returns>门诊病历信息</returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetAll()
        {
            try
            {
                // The list starts empty, so an empty table yields an empty list, never null.
                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                // Unfiltered, so the whole table is loaded in one pass. The column list holds only
                // CLINICBRIEFEMR's own columns, so GetData's guarded lookup of Office and
                // SICKNESSNAME finds neither column and those fields keep their defaults.
                string sql =
    @"select Emrid ,DiagnoseId ,DiagnoseTimes ,Registerid,VisitTime ,SickCircs ,CaseinChief ,Emrcontent ,Physical ,DiagResult   
                                   ,SecDiagnosis ,Notice ,Allergen ,Morbidity ,VisitOffice ,VisitDoctor ,TranConceit ,AdmitOffice ,Emrstate,GETPDATE,REEXAM 
                                   from CLINICBRIEFEMR";
                // The using block closes the reader even when GetData throws part way through. The
                // catch then wraps the error, and the partly filled list is dropped.
                using (IDataReader reader = this.data.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader);

                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }

                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取门诊病历档资料
        /// </summary>
        /// <returns>门诊病历信息</returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetAll(string DiagnoseId, string Officeid)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                string criteria = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DiagnoseId", DiagnoseId);
                // Only the empty string drops the office filter. A null Officeid takes the else
                // branch and adds the clause with a null value.
                if (Officeid == "")
                {
                    criteria = "";
                }
                else
                {
                    // The clause starts with "and" because it is appended straight after the
                    // DIAGNOSEID condition in the WHERE below.
                    criteria = "and CLINICBRIEFEMR.VisitOffice=@VisitOffice";
                    parameters.Add("@VisitOffice", Officeid);
                }
                // Left joins keep a record even when its office, diagnosis or doctor row is
                // absent; those columns then come back as DBNull. SICKNESSNAME1 is aliased to
                // SICKNESSNAME so GetData's guarded block fills SICKNESSNAME from it, and OFFICE
                // fills Office the same way. F_DIAGNOSE is joined on REGISTERID, so a register id
                // with two F_DIAGNOSE rows yields the same record twice.
                string sql =
    @" SELECT CLINICBRIEFEMR.*,T_OFFICE.OFFICE,F_DIAGNOSE.SICKNESSNAME1 AS SICKNESSNAME,U.USERNAME " +
" FROM CLINICBRIEFEMR LEFT  JOIN T_OFFICE ON CLINICBRIEFEMR.VISITOFFICE=T_OFFICE.OFFICEID " +
" LEFT  JOIN F_DIAGNOSE ON F_DIAGNOSE.REGISTERID=CLINICBRIEFEMR.REGISTERID " +
" LEFT JOIN T_USERS U ON CLINICBRIEFEMR.VISITDOCTOR=U.USERID  " +
" WHERE CLINICBRIEFEMR.DIAGNOSEID=@DIAGNOSEID " + criteria;
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        // The callback adds the doctor's name from USERNAME, a column GetData does
                        // not read itself. It runs after the base columns are mapped and before
                        // the entity's AcceptChange call.
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader, delegate(IDataReader iDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData entityEx)
                        {
                            if (iDataReader["USERNAME"] != System.DBNull.Value)
                            {
                                entityEx.VisitDoctorName = iDataReader["USERNAME"].ToString();
                            }

                        });

                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }

                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 返回门诊病历档资料
        /// </summary>
        /// <param name="DiagnoseId"></param>
        /// <param name="Officeid"></param>
        /// <returns></returns>
        public EntityData.His.ClinicDoctor.ClinicBriefemrData GetByid(string DiagnoseId, string Officeid)
        {
            // Passing -1 means no Emrstate filter, so this overload matches records in any state.
            return GetByid(DiagnoseId, Officeid, -1);
        }

        /// <summary>
        /// Returns the earliest matching record, or null when none match. Both DiagnoseId and
        /// VisitOffice must equal the arguments; unlike the list methods, an empty Officeid is not
        /// treated as "any office" here.
        /// </summary>
        public EntityData.His.ClinicDoctor.ClinicBriefemrData GetByid(string DiagnoseId, string Officeid, int Emrstate)
        {
            try
            {
                // Only -1 skips the state test. Any other value, for example 0 or 1, appends the
                // same fixed "and Emrstate=0", so the number itself never reaches the query.
                string sql = @"select Emrid ,DiagnoseId ,DiagnoseTimes ,Registerid,VisitTime ,SickCircs ,CaseinChief ,Emrcontent ,Physical ,DiagResult   
                                   ,SecDiagnosis ,Notice ,Allergen ,Morbidity ,VisitOffice ,VisitDoctor ,TranConceit ,AdmitOffice ,Emrstate,GETPDATE,REEXAM 
                                   from CLINICBRIEFEMR where DiagnoseId=@DiagnoseId and VisitOffice=@VisitOffice " +
                                (Emrstate == -1 ? "" : "and Emrstate=0") +
                                " order by VisitTime ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DiagnoseId", DiagnoseId);
                parameters.Add("@VisitOffice", Officeid);
                EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = null;
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    // Only the first row is read. With the ascending ORDER BY on VisitTime that is
                    // the earliest visit, and later visits for the same patient and office are
                    // ignored.
                    if (reader.Read())
                        clinicbriefemr = GetData(reader);
                }
                return clinicbriefemr;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 返回门诊病历档资料
        /// </summary>
        /// <param name="DiagnoseId"></param>
        /// <param name="Officeid"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetHistoryEmr(string DiagnoseId, string Officeid)
        {
            try
            {
                string criteria = "";
                // An empty Officeid returns the patient's records from every office. Any other
                // value, null included, limits the result to that office id.
                if (Officeid == "")
                {
                    criteria = "";
                }
                else
                {
                    criteria = " and CLINICBRIEFEMR.VisitOffice=@VisitOffice ";
                }
                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                // Here SICKNESSNAME comes from T_DIAGNOSE, matched on the record's DiagResult
                // code, rather than from F_DIAGNOSE as in GetAll. The patient name comes from
                // T_PATIENT_INFO by DiagnoseId. All joins are outer, so a record lacking any of
                // those rows is still returned, with DBNull in the joined columns.
                string sql = @"select CLINICBRIEFEMR.*,T_office.office,T_DIAGNOSE.SICKNESSNAME,p.PATIENTNAME
                                   from CLINICBRIEFEMR left outer join t_office on CLINICBRIEFEMR.VisitOffice=t_office.officeid 
                                   left outer join T_DIAGNOSE on T_DIAGNOSE.codeno=CLINICBRIEFEMR.DiagResult 
                                   left join T_PATIENT_INFO as p on p.DIAGNOSEID=CLINICBRIEFEMR.DIAGNOSEID
                                   where CLINICBRIEFEMR.DiagnoseId=@DiagnoseId " + criteria;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DiagnoseId", DiagnoseId);
                parameters.Add("@VisitOffice", Officeid);
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        // The callback copies PATIENTNAME, the only joined column that GetData
                        // does not already look for.
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader, delegate(IDataReader iDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData entityEx)
                        {
                            if (iDataReader["PATIENTNAME"] != System.DBNull.Value)
                            {
                                entityEx.PATIENTNAME = iDataReader["PATIENTNAME"].ToString();
                            }
                        });
                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }

                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 返回门诊病历档资料
        /// </summary>
        /// <param name="RegisterId"></param>
        /// <param name="Officeid"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetHistoryEmrByRegisterId(string RegisterId, string Officeid)
        {
            try
            {
                string criteria = "";
                // The office rule is the same as in GetHistoryEmr: only the empty string means
                // every office.
                if (Officeid == "")
                {
                    criteria = "";
                }
                else
                {
                    criteria = " and CLINICBRIEFEMR.VisitOffice=@VisitOffice ";
                }
                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                // This query matches GetHistoryEmr's apart from the filter, which uses RegisterId
                // instead of DiagnoseId.
                string sql = @"select CLINICBRIEFEMR.*,T_office.office,T_DIAGNOSE.SICKNESSNAME,p.PATIENTNAME
                                   from CLINICBRIEFEMR left outer join t_office on CLINICBRIEFEMR.VisitOffice=t_office.officeid 
                                   left outer join T_DIAGNOSE on T_DIAGNOSE.codeno=CLINICBRIEFEMR.DiagResult 
                                   left join T_PATIENT_INFO p on p.DIAGNOSEID=CLINICBRIEFEMR.DIAGNOSEID
                                   where CLINICBRIEFEMR.RegisterId=@RegisterId " + criteria;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@RegisterId", RegisterId);
                parameters.Add("@VisitOffice", Officeid);
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader, delegate(IDataReader iDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData entityEx)
                        {
                            if (iDataReader["PATIENTNAME"] != System.DBNull.Value)
                            {
                                entityEx.PATIENTNAME = iDataReader["PATIENTNAME"].ToString();
                            }
                        });
                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }
                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 通过DiagnoseID和registerID获取病历信息
        /// </summary>
        /// <param name="diagnoseID"></param>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public EntityData.His.ClinicDoctor.ClinicBriefemrData GetByDiagnoseIdOrRegisterID(string diagnoseID, string registerID)
        {
            try
            {
                EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = null;
                // Both ids must match, because the conditions are joined with AND. An empty
                // argument matches only rows that hold an empty value in that column.
                string sql = @"select Emrid ,DiagnoseId ,DiagnoseTimes ,Registerid,VisitTime ,SickCircs ,CaseinChief ,Emrcontent ,Physical ,DiagResult   
                                   ,SecDiagnosis ,Notice ,Allergen ,Morbidity ,VisitOffice ,VisitDoctor ,TranConceit ,AdmitOffice ,Emrstate,GETPDATE,REEXAM 
                                   from CLINICBRIEFEMR where DiagnoseId=@DiagnoseId and Registerid=@Registerid";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DiagnoseId", diagnoseID);
                parameters.Add("@Registerid", registerID);
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    // Every row is mapped and each one overwrites the last, so with several
                    // matches the row read last is returned. With no ORDER BY, which row that is
                    // depends on the database. No match leaves null.
                    while (reader.Read())
                    {
                        clinicbriefemr = GetData(reader);
                    }
                }

                return clinicbriefemr;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 获取诊断证明资料
        /// </summary>
        /// <param name="DiagnoseId"></param>
        /// <param name="PName"></param>
        /// <param name="Officeid"></param>
        /// <param name="sTime"></param>
        /// <param name="eTime"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetHistoryEmr(string DiagnoseId, string PName, string Officeid, DateTime sTime, DateTime eTime)
        {
            try
            {
                // The time window is always applied, so its two parameters are added first. Each
                // optional filter below adds its parameter only when its clause is used.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@sTime", sTime);
                parameters.Add("@eTime", eTime);
                string whereClaus = "";
                if (Officeid == "")
                {
                    whereClaus = "";
                }
                else
                {
                    // The office is matched by id on VisitOffice here, whereas the proof queries
                    // further down match the office name.
                    whereClaus = " and CLINICBRIEFEMR.VisitOffice=@VisitOffice ";
                    parameters.Add("@VisitOffice", Officeid);
                }

                string pNameClaus = "";
                // The name test is exact equality, unlike the LIKE search in GetDiagnosisProof. An
                // empty PName drops it, while null takes the else branch.
                if (PName == "")
                {
                    pNameClaus = "";
                }
                else
                {
                    pNameClaus = " and T_PATIENT_INFO.PATIENTNAME=@PATIENTNAME ";
                    parameters.Add("@PATIENTNAME", PName);
                }

                string diagnoseIDClaus = "";
                if (DiagnoseId == "")
                {
                    diagnoseIDClaus = "";
                }
                else
                {
                    diagnoseIDClaus = " and CLINICBRIEFEMR.DiagnoseId=@DiagnoseId ";
                    parameters.Add("@DiagnoseId", DiagnoseId);
                }

                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                // BETWEEN includes both ends, so a record stamped exactly at eTime is returned.
                // The INNER JOIN to T_PATIENT_INFO drops records with no patient row, while
                // office, diagnosis and doctor stay optional through outer joins. With DiagnoseId,
                // PName and Officeid all "", only the time window filters. Each optional clause
                // begins with " and ", so any combination can be appended.
                string sql =
            " SELECT CLINICBRIEFEMR.*,T_OFFICE.OFFICE,T_DIAGNOSE.SICKNESSNAME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.AGE,T_PATIENT_INFO.SEX,t_users.username " +
            " FROM CLINICBRIEFEMR " +
            " INNER JOIN T_PATIENT_INFO ON T_PATIENT_INFO.DIAGNOSEID=CLINICBRIEFEMR.DIAGNOSEID " +
            " LEFT OUTER JOIN T_OFFICE ON CLINICBRIEFEMR.VISITOFFICE=T_OFFICE.OFFICEID " +
            " LEFT OUTER JOIN T_DIAGNOSE ON T_DIAGNOSE.CODENO=CLINICBRIEFEMR.DIAGRESULT " +
            " LEFT OUTER JOIN t_users ON t_users.USERID=CLINICBRIEFEMR.VisitDoctor " +
            " WHERE CLINICBRIEFEMR.VISITTIME BETWEEN @sTime AND @eTime " + whereClaus +
            pNameClaus + diagnoseIDClaus;
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        // The callback copies the patient's name, age and sex and the doctor's
                        // user name. Each is copied only when it is not DBNull, so absent values
                        // leave the entity's defaults in place.
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader, delegate(IDataReader iDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData entityEx)
                        {
                            if (iDataReader["PATIENTNAME"] != System.DBNull.Value)
                            {
                                entityEx.PATIENTNAME = iDataReader["PATIENTNAME"].ToString();
                            }

                            if (iDataReader["username"] != System.DBNull.Value)
                            {
                                entityEx.VisitDoctorName = iDataReader["username"].ToString();
                            }

                            if (iDataReader["AGE"] != System.DBNull.Value)
                            {
                                entityEx.AGE = iDataReader["AGE"].ToString();
                            }
                            if (iDataReader["SEX"] != System.DBNull.Value)
                            {
                                entityEx.SEX = iDataReader["SEX"].ToString();
                            }
                        });

                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }

                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 将IDataReader转换成对象方法
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private EntityData.His.ClinicDoctor.ClinicBriefemrData GetData(IDataReader reader)
        {
            // Maps a row that has no extra columns. GetAll without arguments, GetByid and
            // GetByDiagnoseIdOrRegisterID use this overload.
            return GetData(reader, null);
        }

        /// <summary>
        /// 将IDataReader转换成对象方法
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private EntityData.His.ClinicDoctor.ClinicBriefemrData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData> action)
        {
            // Fills a new entity from the current reader row, copying each column only when it is
            // not DBNull, so null columns keep the entity's defaults. The columns read outside the
            // try block must be present in every query that calls this; otherwise the indexer
            // throws and the caller's catch wraps the error.
            EntityData.His.ClinicDoctor.ClinicBriefemrData entity = new EntityData.His.ClinicDoctor.ClinicBriefemrData();
            if (reader["Emrid"] != System.DBNull.Value)
            {
                entity.Emrid = reader["Emrid"].ToString();
            }
            if (reader["DiagnoseId"] != System.DBNull.Value)
            {
                entity.DiagnoseId = reader["DiagnoseId"].ToString();
            }
            if (reader["DiagnoseTimes"] != System.DBNull.Value)
            {
                // DiagnoseTimes, Emrstate and REEXAM go through Convert.ToInt32; every other
                // column is stored as text via ToString.
                entity.DiagnoseTimes = Convert.ToInt32(reader["DiagnoseTimes"]);
            }
            if (reader["Registerid"] != System.DBNull.Value)
            {
                entity.Registerid = reader["Registerid"].ToString();
            }
            if (reader["VisitTime"] != System.DBNull.Value)
            {
                // VisitTime becomes the DateTime's ToString text, which Insert and Update turn
                // back into a DateTime with Convert.ToDateTime.
                entity.VisitTime = reader["VisitTime"].ToString();
            }
            if (reader["SickCircs"] != System.DBNull.Value)
            {
                entity.SickCircs = reader["SickCircs"].ToString();
            }
            if (reader["CaseinChief"] != System.DBNull.Value)
            {
                entity.CaseinChief = reader["CaseinChief"].ToString();
            }
            if (reader["Emrcontent"] != System.DBNull.Value)
            {
                entity.Emrcontent = reader["Emrcontent"].ToString();
            }
            if (reader["Physical"] != System.DBNull.Value)
            {
                entity.Physical = reader["Physical"].ToString();
            }
            if (reader["DiagResult"] != System.DBNull.Value)
            {
                entity.DiagResult = reader["DiagResult"].ToString();
            }
            if (reader["SecDiagnosis"] != System.DBNull.Value)
            {
                entity.SecDiagnosis = reader["SecDiagnosis"].ToString();
            }
            if (reader["Notice"] != System.DBNull.Value)
            {
                entity.Notice = reader["Notice"].ToString();
            }
            if (reader["Allergen"] != System.DBNull.Value)
            {
                entity.Allergen = reader["Allergen"].ToString();
            }
            if (reader["Morbidity"] != System.DBNull.Value)
            {
                entity.Morbidity = reader["Morbidity"].ToString();
            }
            if (reader["VisitOffice"] != System.DBNull.Value)
            {
                entity.VisitOffice = reader["VisitOffice"].ToString();
            }
            if (reader["VisitDoctor"] != System.DBNull.Value)
            {
                entity.VisitDoctor = reader["VisitDoctor"].ToString();
            }
            if (reader["TranConceit"] != System.DBNull.Value)
            {
                entity.TranConceit = reader["TranConceit"].ToString();
            }
            if (reader["AdmitOffice"] != System.DBNull.Value)
            {
                entity.AdmitOffice = reader["AdmitOffice"].ToString();
            }
            if (reader["Emrstate"] != System.DBNull.Value)
            {
                entity.Emrstate = Convert.ToInt32(reader["Emrstate"]);
            }
            if (reader["REEXAM"] != System.DBNull.Value)
            {
                entity.REEXAM = Convert.ToInt32(reader["REEXAM"]);
            }
            if (reader["GETPDATE"] != System.DBNull.Value)
            {
                entity.GETPDATE = reader["GETPDATE"].ToString();
            }
            // Office and SICKNESSNAME exist only in queries that join them, so a missing column
            // throws here and the error is swallowed. Because both lookups sit in one try, an
            // absent Office also skips the SICKNESSNAME lookup, even when that column exists.
            try
            {
                if (reader["Office"] != System.DBNull.Value)
                {
                    entity.Office = reader["Office"].ToString();
                }
                if (reader["SICKNESSNAME"] != System.DBNull.Value)
                {
                    entity.SICKNESSNAME = reader["SICKNESSNAME"].ToString();
                }
            }
            catch (Exception)
            {
            }

            // The optional callback gets the same reader row and the partly filled entity, so each
            // query can copy its own joined columns without a separate mapper.
            if (action != null)
            {
                action(reader, entity);
            }

            // Called last, after the callback, so whatever the callback sets is already on the
            // entity when AcceptChange runs.
            entity.AcceptChange();
            return entity;
        }



        /// <summary>
        /// 获取诊断证明资料
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <param name="Registerid"></param>
        /// <param name="PatientName"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="keshi"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetDiagnosisProof(string DiagnoseID, string Registerid, string PatientName, DateTime StartTime, DateTime EndTime, string keshi)
        {
            try
            {
                string criteria = "";
                string diagnoseCriteria = "";
                string registerCriteria = "";
                // The time window is shared text and is appended only in the branches that have no
                // register id. Both time parameters are bound further down whichever branch runs.
                string timeCriteria = "and visittime between @StartTime and  @EndTime";
                QueryParameterCollection parameters = new QueryParameterCollection();

                // A non-empty Registerid overrides every other filter: DiagnoseID, PatientName and
                // the time window are ignored, and only the office name and register id select
                // rows. The test is against "", so a null Registerid also lands here, and the ??
                // turns it into an empty-string parameter.
                if (Registerid != "")
                {
                    #region 根据门诊流水号查询
                    registerCriteria = "and CLINICBRIEFEMR.Registerid=@Registerid";
                    parameters.Add("@Registerid", Registerid ?? "");
                    #endregion
                }
                else
                {
                    #region 非门诊流水号方式
                    // Without a register id, a DiagnoseID takes priority over the patient name.
                    // Only when both are empty does the search fall back to the time window alone.
                    if (DiagnoseID == "")
                    {
                        #region 根据病人姓名查询
                        if (PatientName == "")
                        {
                            diagnoseCriteria = "";
                            // timeCriteria is a literal and never null here, so criteria always
                            // receives the time window in this branch.
                            criteria = timeCriteria ?? "";
                        }
                        else
                        {
                            // The name is a substring search: a PatientName of "abc" binds
                            // "%abc%". A null PatientName also reaches this branch, where
                            // concatenation makes the pattern "%%", which matches any non-null
                            // name.
                            criteria = " and PatientName like @PatientName " + timeCriteria;
                            parameters.Add("@PatientName", "%" + PatientName + "%");
                        }
                        #endregion
                    }
                    else
                    {
                        #region 根据病人挂号编号
                        // With a DiagnoseID the time window still applies, so a record must also
                        // fall between StartTime and EndTime.
                        diagnoseCriteria = " and CLINICBRIEFEMR.DiagnoseID=@DiagnoseID " + timeCriteria;
                        parameters.Add("@DiagnoseID", DiagnoseID ?? "");
                        #endregion
                    }
                    #endregion
                }     
                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                // The tables are listed with their join conditions in WHERE, so all five act as
                // inner joins. A record without its patient, doctor user, office or F_DIAGNOSE row
                // is left out. The office is filtered by its name through T_OFFICE.OFFICE, not by
                // id, and the condition fragments built above follow it, each starting with "and".
                string sql = "select CLINICBRIEFEMR.*,T_PATIENT_INFO.patientname,T_PATIENT_INFO.sex,T_PATIENT_INFO.age,T_PATIENT_INFO.employment,clinicbriefemr.visittime,T_USERS.USERNAME,T_OFFICE.OFFICE,F_DIAGNOSE.SICKNESSNAME1,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.IDENTITYCARD " +
                                  "from clinicbriefemr,T_PATIENT_INFO,T_USERS,T_OFFICE,F_DIAGNOSE  where " +
                                  "T_PATIENT_INFO.DIAGNOSEID=clinicbriefemr.DIAGNOSEID and " +
                                  "T_USERS.USERID=clinicbriefemr.VISITDOCTOR and " +
                                  "clinicbriefemr.VISITOFFICE=T_OFFICE.OFFICEID and " +
                                  "F_DIAGNOSE.REGISTERID=clinicbriefemr.REGISTERID and T_OFFICE.OFFICE=@Office " + criteria + diagnoseCriteria + registerCriteria;
                // A null keshi binds an empty string, which matches only an office whose name is
                // empty.
                parameters.Add("@Office", keshi ?? "");
                parameters.Add("@StartTime", StartTime);
                parameters.Add("@EndTime", EndTime);
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        // The callback reads through both iDataReader and the captured reader.
                        // GetData passes that same reader in, so both refer to the same row.
                        // PROOFNOTICE arrives through CLINICBRIEFEMR.*, the column SaveProof
                        // writes.
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader, delegate(IDataReader iDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData entityEx)
                        {
                            if (iDataReader["PATIENTNAME"] != System.DBNull.Value)
                            {
                                entityEx.PATIENTNAME = iDataReader["PATIENTNAME"].ToString();
                            }

                            if (reader["SEX"] != System.DBNull.Value)
                            {
                                entityEx.SEX = reader["SEX"].ToString();

                            }
                            if (reader["AGE"] != System.DBNull.Value)
                            {
                                entityEx.AGE = reader["AGE"].ToString();

                            }
                            if (reader["EMPLOYMENT"] != System.DBNull.Value)
                            {
                                entityEx.EMPLOYMENT = reader["EMPLOYMENT"].ToString();

                            }
                            if (reader["OFFICE"] != System.DBNull.Value)
                            {
                                entityEx.OFFICENAME = reader["OFFICE"].ToString();

                            }
                            if (reader["USERNAME"] != System.DBNull.Value)
                            {
                                entityEx.VisitDoctorName = reader["USERNAME"].ToString();

                            }

                            if (reader["IDENTITYNAME"] != System.DBNull.Value)
                            {
                                entityEx.IDENTITYNAME = reader["IDENTITYNAME"].ToString();
                            }
                            if (reader["IDENTITYCARD"] != System.DBNull.Value)
                            {
                                entityEx.IDENTITYCARD = reader["IDENTITYCARD"].ToString();
                            }
                            if (reader["PROOFNOTICE"] != System.DBNull.Value)
                            {
                                entityEx.PROOFNOTICE = reader["PROOFNOTICE"].ToString();
                            }
                            if (reader["SICKNESSNAME1"] != System.DBNull.Value)
                            {
                                entityEx.SICKNESSNAME1 = reader["SICKNESSNAME1"].ToString();
                            }
                        });

                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }

                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取诊断证明资料(复诊)
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <param name="keshi"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> GetDiagnosisProofByCard(string DiagnoseID, string keshi)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData> clinicbriefemrs = new EntityList<EntityData.His.ClinicDoctor.ClinicBriefemrData>();
                // The select and inner-join shape are the same as in GetDiagnosisProof, but the
                // filter is fixed to DiagnoseID and office name with no time window. Every
                // matching visit of the patient in that office is returned.
                string sql = "select CLINICBRIEFEMR.*,T_PATIENT_INFO.patientname,T_PATIENT_INFO.sex,T_PATIENT_INFO.age,T_PATIENT_INFO.employment,clinicbriefemr.visittime,T_USERS.USERNAME,T_OFFICE.OFFICE,F_DIAGNOSE.SICKNESSNAME1,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.IDENTITYCARD " +
                                  "from clinicbriefemr,T_PATIENT_INFO,T_USERS,T_OFFICE,F_DIAGNOSE  where " +
                                  "T_PATIENT_INFO.DIAGNOSEID=clinicbriefemr.DIAGNOSEID and " +
                                  "T_USERS.USERID=clinicbriefemr.VISITDOCTOR and " +
                                  "clinicbriefemr.VISITOFFICE=T_OFFICE.OFFICEID and " +
                                  "F_DIAGNOSE.REGISTERID=clinicbriefemr.REGISTERID and clinicbriefemr.diagnoseid=@DiagnoseID and T_OFFICE.OFFICE=@Office";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DiagnoseId", DiagnoseID);
                parameters.Add("@Office", keshi ?? "");
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        // The callback copies the same patient, doctor, office, proof and
                        // diagnosis columns as the one in GetDiagnosisProof.
                        EntityData.His.ClinicDoctor.ClinicBriefemrData clinicbriefemr = GetData(reader, delegate(IDataReader iDataReader, EntityData.His.ClinicDoctor.ClinicBriefemrData entityEx)
                        {
                            if (iDataReader["PATIENTNAME"] != System.DBNull.Value)
                            {
                                entityEx.PATIENTNAME = iDataReader["PATIENTNAME"].ToString();
                            }

                            if (reader["SEX"] != System.DBNull.Value)
                            {
                                entityEx.SEX = reader["SEX"].ToString();

                            }
                            if (reader["AGE"] != System.DBNull.Value)
                            {
                                entityEx.AGE = reader["AGE"].ToString();

                            }
                            if (reader["EMPLOYMENT"] != System.DBNull.Value)
                            {
                                entityEx.EMPLOYMENT = reader["EMPLOYMENT"].ToString();

                            }
                            if (reader["OFFICE"] != System.DBNull.Value)
                            {
                                entityEx.OFFICENAME = reader["OFFICE"].ToString();

                            }
                            if (reader["USERNAME"] != System.DBNull.Value)
                            {
                                entityEx.VisitDoctorName = reader["USERNAME"].ToString();

                            }

                            if (reader["IDENTITYNAME"] != System.DBNull.Value)
                            {
                                entityEx.IDENTITYNAME = reader["IDENTITYNAME"].ToString();
                            }
                            if (reader["IDENTITYCARD"] != System.DBNull.Value)
                            {
                                entityEx.IDENTITYCARD = reader["IDENTITYCARD"].ToString();
                            }
                            if (reader["PROOFNOTICE"] != System.DBNull.Value)
                            {
                                entityEx.PROOFNOTICE = reader["PROOFNOTICE"].ToString();
                            }
                            if (reader["SICKNESSNAME1"] != System.DBNull.Value)
                            {
                                entityEx.SICKNESSNAME1 = reader["SICKNESSNAME1"].ToString();
                            }
                        });

                        clinicbriefemrs.Add(clinicbriefemr);
                    }
                }
                return clinicbriefemrs;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 保存证明信息
        /// </summary>
        /// <param name="proofNotice"></param>
        /// <param name="emrID"></param>
        /// <returns></returns>
        public int SaveProof(string proofNotice, string emrID)
        {
            try
            {
                // Only ProofNotice changes. Insert and Update never touch that column, so this is
                // its one write path in this class, and GetDiagnosisProof and
                // GetDiagnosisProofByCard read it back.
                string sql = @"UPDATE CLINICBRIEFEMR SET ProofNotice = @proofNotice where Emrid = @emrID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@emrID", emrID);
                parameters.Add("@proofNotice", proofNotice);
                return this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// Moves every record from oldRegisterID to newRegisterID in one statement and discards the
        /// data layer's result. An old id that no row holds changes nothing.
        /// </summary>
        public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
        {
            try
            {
                string sql = @"UPDATE CLINICBRIEFEMR SET REGISTERID = @NEWREGISTERID " +
                             " WHERE  REGISTERID=@OLDREGISTERID";

                // The collection is sized for the two parameters added below.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@OLDREGISTERID", oldRegisterID);
                parameters.Add("@NEWREGISTERID", newRegisterID);

                this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                // The exception is rethrown as it is, not wrapped in LogonException, so callers
                // see the data layer's own exception type from this method.
                throw ex;
            }
        }
    }
}
