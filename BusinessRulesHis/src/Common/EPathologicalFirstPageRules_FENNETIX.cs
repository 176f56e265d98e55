/*
 * Business rules for the pathology first page. Each public method creates and opens its own
 * data-access connection, hands it to one or more DAOs, and closes it in a finally block. The
 * write methods begin a SingleTransaction on that connection and reach Commit only after every DAO
 * call returns; any exception leads to Rollback. Besides the main, attached and cost tables, the
 * two compensation methods also write patient-info and leave-hospital records. Read methods begin
 * no transaction and return the DAO's DataSet directly. Every catch rethrows as LogonException,
 * and the logger field is the only state kept between calls.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Register;
using EntityData.His.Register;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;
using Sylatro.LoggingService;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 四院的病理首页的实体类规则
    /// </summary>
    public class EPathologicalFirstPageRules_FENNETIX
    {
        /// <summary>
        /// Logger handle set in the constructor; the methods below report failures by rethrowing
        /// LogonException rather than by writing to it.
        /// </summary>
        private LogService logService;
        public EPathologicalFirstPageRules_FENNETIX()
        {
            // Obtains the logging service through Createinstance with the source name HisServer,
            // once per instance of this class.
            logService = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// 插入病理首页信息(插入病理首页主表、插入病理首页辅表、插入病理首页费用表)
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Each call creates and opens its own connection, so an instance holds no connection
            // between calls and separate calls never share a transaction.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();

            SingleTransaction st = new SingleTransaction(ida);
            // Begin runs before the try block, so the Rollback in catch only ever applies to a
            // transaction that was started.
            st.Begin();

            try
            {
                // All three DAOs are built on the same ida that st was begun on, so their writes
                // go through the connection carrying this transaction.
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                EPathologicalFirstPageAttachedPageDAO ePathologicalFirstPageAttachedPageDao = new EPathologicalFirstPageAttachedPageDAO(ida);
                EPCostDAO ePCostDao = new EPCostDAO(ida);

                // Order is main table, attached page, then cost, and all three read the same
                // DataSet, so it must carry every table and column the three DAOs expect; a
                // failure in any of them skips Commit and leads to Rollback after the earlier
                // inserts were already issued.
                ePathologicalFirstPageDaoFenneTix.insertEntity(entityData);
                ePathologicalFirstPageAttachedPageDao.insertEntity(entityData);
                ePCostDao.insertEntity(entityData);

                // Reached only when all three inserts return without throwing.
                st.Commit();
             }
            catch (Exception e)
            {
                // Rollback runs before the rethrow; if Rollback itself throws, that exception
                // propagates instead of the wrapped one, and finally still closes ida.
                st.Rollback();
                // Any exception type, including database errors, reaches callers as LogonException
                // with the original message and the original exception as InnerException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after Commit on success and after Rollback on failure, so the connection is
                // closed on both paths.
                ida.Close();

            }
         }

        /// <summary>
        /// 修改病理首页信息包括：病理首页主表
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Same connection-per-call and transaction pattern as insertEntity, but with a single
            // DAO.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();

            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();

            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                // Only the main table is updated; the attached-page and cost tables are left
                // untouched, unlike insertEntity and deleteEntity, which touch all three.
                ePathologicalFirstPageDaoFenneTix.updateEntity(entityData);

                st.Commit();
            }
            catch (Exception error)
            {

                st.Rollback();	//事务回滚
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();

            }
        }

        /// <summary>
        /// 删除病理首页包括:主表，辅表，费用表
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Same pattern as insertEntity; the three delete calls share ida and the transaction
            // begun on it.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();

            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();

            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                EPathologicalFirstPageAttachedPageDAO ePathologicalFirstPageAttachedPageDao = new EPathologicalFirstPageAttachedPageDAO(ida);
                EPCostDAO ePCostDao = new EPCostDAO(ida);

                // Deletion runs main table first, then attached page, then cost, all driven by the
                // same DataSet; a failure at any step skips Commit and rolls back.
                ePathologicalFirstPageDaoFenneTix.deleteEntity(entityData);
                ePathologicalFirstPageAttachedPageDao.deleteEntity(entityData);
                ePCostDao.deleteEntity(entityData);

                st.Commit();
            }
            catch (Exception error)
            {

                st.Rollback();	//事务回滚
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }


        /// <summary>
        /// 根据主键查询病理首页实体(inhosID+currentinhosmark)
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            // The object overload passes strKeyValue through unchanged. For an argument whose
            // static type is ArrayList, C# overload resolution picks the ArrayList overload below
            // instead, so reaching this one needs a value not typed as ArrayList.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            // No transaction is begun for reads. The DAO result is returned from inside try, and
            // finally closes ida after that value has been computed; a DataSet is an in-memory
            // container, so it stays usable after Close.
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception error)
            {
                // Read failures are wrapped the same way as write failures; no rollback is needed
                // because no transaction was begun.
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }


        /// <summary>
        /// 根据主键查询病理首页实体(inhosID+currentinhosmark)覆盖方法
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            // The list is forwarded as is, so the order of its elements must be whatever the DAO's
            // ArrayList overload expects.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindByPrimaryKey(KeyValue);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }

        //插入病理首页补偿方法
        public void publicInsertEntrtity(DataSet entityDataFirstPage)
        {
            // Writes the three first-page tables, then builds one patient-info row and one
            // leave-hospital row from the same first-page row, all inside a single transaction
            // that commits only after all five inserts succeed.
            PatientInfoData PatientInfoEntityData = null;
            LeaveHosRecordData leaveHosRecordEntityData = null;

            // Only row 0 of table 0 is read anywhere below; an empty table throws here, before any
            // connection is opened, so nothing needs closing or rolling back.
            string inhosid = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"].ToString();
            // The unboxing cast needs CURRENTINHOSMARK to hold a boxed int; a DBNull or another
            // numeric type such as decimal throws InvalidCastException here, also before the
            // connection opens.
            int currentmark = (int)entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];

            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();

            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();

            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                EPathologicalFirstPageAttachedPageDAO ePathologicalFirstPageAttachedPageDao = new EPathologicalFirstPageAttachedPageDAO(ida);
                EPCostDAO ePCostDao = new EPCostDAO(ida);

                // Same three first-page inserts as insertEntity, issued first so that a failure in
                // them stops the method before a diagnosis number is generated.
                ePathologicalFirstPageDaoFenneTix.insertEntity(entityDataFirstPage);
                ePathologicalFirstPageAttachedPageDao.insertEntity(entityDataFirstPage);
                ePCostDao.insertEntity(entityDataFirstPage);

                //插入病人信息
                PatientInfoDAO patientInfoDao = new PatientInfoDAO(ida);
                PatientInfoEntityData = new PatientInfoData();
                // Clear empties the new typed data set, so the single row added below is the only
                // one handed to patientInfoDao.insertEntity.
                PatientInfoEntityData.Clear();

                DataRow dr = null;
                // The number is obtained through the same ida as the inserts and is written to
                // both the patient-info row and the leave-hospital row, which links the two
                // records: with diagnoseid D, T_PATIENT_INFO.DIAGNOSEID and
                // H_LEAVEHOS_RECORD.DIAGNOSEID are both D.
                string diagnoseid = MaxNumber.GetMaxDiagnoseID(ida);     //生成最新的诊断号diagnoseid

                // NewRow only builds a row with the table's schema; it joins the table at Rows.Add
                // below. Each assignment throws ArgumentException if the column name is missing
                // from the target schema or from the first-page row, which then rolls everything
                // back.
                dr = PatientInfoEntityData.Tables["T_PATIENT_INFO"].NewRow();

                dr["DIAGNOSEID"] = diagnoseid;
                dr["PATIENTNAME"] = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                dr["SEX"] = entityDataFirstPage.Tables[0].Rows[0]["SEX"];
                dr["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                dr["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                dr["BIRTHDAY"] = entityDataFirstPage.Tables[0].Rows[0]["BIRTHDAY"];
                dr["EMPLOYMENT"] = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                dr["HOMEPLACE"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                dr["COUNTYSANJAK"] = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                dr["CSD_COUNTY"] = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                dr["IDENTITYCARD"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                dr["TELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                dr["WORKUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                dr["REGISTEREDADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                dr["POSTALCODE"] = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                // ADDRESS is filled from HOMEPLACE, the same source as the HOMEPLACE column, so
                // both hold the same value; the leave-hospital row does the same.
                dr["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                dr["UNITPOSTCODE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                dr["NATIONALITY"] = entityDataFirstPage.Tables[0].Rows[0]["NATIONALITY"];
                dr["NATION"] = entityDataFirstPage.Tables[0].Rows[0]["NATION"];
                dr["MARRIAGESTATUS"] = entityDataFirstPage.Tables[0].Rows[0]["MARRIAGESTATUS"];
                dr["ACCESSIONTIME"] = entityDataFirstPage.Tables[0].Rows[0]["OPERATORDATETIME"];
                dr["CASENUMBER"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];

                PatientInfoEntityData.Tables["T_PATIENT_INFO"].Rows.Add(dr);


                // Inserted before the leave-hospital row; if either insert fails, Commit is
                // skipped and the first-page inserts are rolled back with them.
                patientInfoDao.insertEntity(PatientInfoEntityData);

                //插入病人离院信息
                LeaveHosRecordDAO leaveHosRecordDao = new LeaveHosRecordDAO(ida);
                leaveHosRecordEntityData = new LeaveHosRecordData();
                // Same reset as for the patient data set, so only one H_LEAVEHOS_RECORD row is
                // inserted.
                leaveHosRecordEntityData.Clear();

                dr = leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].NewRow();

                dr["INHOSID"] = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"];
                // INHOSTIMES and CURRENTINHOSMARK both take the first page's CURRENTINHOSMARK, so
                // for a mark of 2 both columns are written as 2.
                dr["INHOSTIMES"] = entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                dr["CURRENTINHOSMARK"] = entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                dr["DIAGNOSEID"] = diagnoseid;
                dr["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                // INHOSSTATE, AFTERABATEMOENY and BALANCEMONEY are constants on this path; only
                // TOTALCONSUMEMONEY among the money columns comes from the first page.
                dr["INHOSSTATE"] = 1;  //1:在院2:已经出院了  病理没有启用就是出院状态了
                dr["AFTERABATEMOENY"] = 0;
                dr["BALANCEMONEY"] = 0;
                dr["TOTALCONSUMEMONEY"] = entityDataFirstPage.Tables[0].Rows[0]["TOTALCONSUMEMONEY"];
                dr["INHOSTRACK"] = "门诊";  //病理不启用时是门诊， 病理启用了就是中途了
                dr["BEDDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                // FEETYPEID reads CHARGETYPEIDID while SICKTYPEID reads CHARGETYPEID, so the
                // incoming row needs both columns.
                dr["FEETYPEID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEIDID"];
                dr["SICKTYPEID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGETYPEID"];
                dr["INHOSDAYS"] = entityDataFirstPage.Tables[0].Rows[0]["INHOSDAYS"];
                dr["INHOSOFFICEID"] = entityDataFirstPage.Tables[0].Rows[0]["LEAVEOFFICEID"];
                dr["INHOSOFFICE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSOFFICE"];
                dr["ENTERHOSOFFICEID"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSOFFICEID"];
                dr["ENTERHOSOFFICE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSOFFICE"];
                dr["ENTERHOSDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                dr["ENTEROFFICEDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTEROFFICEDATE"];
                // The transact dates reuse the visit dates: ENTERHOSTRANSACTDATE copies
                // ENTERHOSDATE, as does BEDDATE, and LEAVEHOSTRANSACTDATE copies LEAVEHOSDATE.
                dr["ENTERHOSTRANSACTDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                dr["LEAVEHOSDATE"] = entityDataFirstPage.Tables[0].Rows[0]["LEAVEHOSDATE"];
                dr["LEAVEHOSTRANSACTDATE"] = entityDataFirstPage.Tables[0].Rows[0]["LEAVEHOSDATE"];
                dr["LEAVEHOSOPERATORID"] = entityDataFirstPage.Tables[0].Rows[0]["OPERATORID"];
                dr["CHARGEDOCTOR"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTOR"];
                dr["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                dr["CLINICDOCTOR"] = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTOR"];
                dr["CLINICDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CLINICDOCTORID"];
                dr["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                dr["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                dr["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                dr["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                dr["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                dr["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                dr["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                // Rows.Add gives the row the Added state, which is the state the DAO's insert
                // receives.
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows.Add(dr);

                leaveHosRecordDao.insertEntity(leaveHosRecordEntityData);

                // Reached only after all five inserts return: the three first-page tables, patient
                // info and the leave-hospital record.
                st.Commit();
            }
            catch (Exception error)
            {

                st.Rollback();	//事务回滚
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();

            }
         }

        //修改病理首页补偿方法  DIAGNOSEID是旧的ID TAG ERP中1表示：替换 2表示：新增 3:表示一致
        public void publicUpdateEntrtity(DataSet entityDataFirstPage, string diagnoseid, int tag, string OperatorWorkkind, bool bStartUsingERP)
        {
            // Updates the three first-page tables, then refreshes the patient-info row found by
            // the passed diagnoseid and the leave-hospital row found by inhosid and current mark,
            // all in one transaction.
            PatientInfoData PatientInfoEntityData = null;
            LeaveHosRecordData leaveHosRecordEntityData = null;

            // As on the insert path, INHOSID and CURRENTINHOSMARK are read from row 0 before the
            // connection opens; here both values are used to find the leave-hospital record.
            string inhosid = entityDataFirstPage.Tables[0].Rows[0]["INHOSID"].ToString();
            int currentmark = (int)entityDataFirstPage.Tables[0].Rows[0]["CURRENTINHOSMARK"];

            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();

            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();

            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                EPathologicalFirstPageAttachedPageDAO ePathologicalFirstPageAttachedPageDao = new EPathologicalFirstPageAttachedPageDAO(ida);
                EPCostDAO ePCostDao = new EPCostDAO(ida);

                ePathologicalFirstPageDaoFenneTix.updateEntity(entityDataFirstPage);
                // The attached-page and cost tables go through updateEntity1, while the main table
                // above uses updateEntity.
                ePathologicalFirstPageAttachedPageDao.updateEntity1(entityDataFirstPage);
                ePCostDao.updateEntity1(entityDataFirstPage);

                //更新病人信息
                PatientInfoDAO patientInfoDao = new PatientInfoDAO(ida);
                PatientInfoEntityData = new PatientInfoData();
                PatientInfoEntityData.Clear();

                // The patient row is located by the diagnoseid argument, not by anything in
                // entityDataFirstPage; the cast needs the DAO to return a PatientInfoData,
                // otherwise InvalidCastException rolls back the whole update.
                PatientInfoEntityData = (PatientInfoData)patientInfoDao.FindPatientInfoByDiagnoseid(diagnoseid);
                // When no patient row matches, both the patient-info update and the main-doctor
                // update are skipped without error, and the method goes on to the leave-hospital
                // record.
                if (PatientInfoEntityData.Tables[0].Rows.Count > 0)
                {
                    // BeginEdit and EndEdit bracket the assignments so they are applied to the row
                    // as one edit, leaving it Modified for updateEntity.
                    PatientInfoEntityData.Tables[0].Rows[0].BeginEdit();
                    PatientInfoEntityData.Tables[0].Rows[0]["PATIENTNAME"] = entityDataFirstPage.Tables[0].Rows[0]["PATIENTNAME"];
                    PatientInfoEntityData.Tables[0].Rows[0]["SEX"] = entityDataFirstPage.Tables[0].Rows[0]["SEX"];
                    PatientInfoEntityData.Tables[0].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                    PatientInfoEntityData.Tables[0].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                    PatientInfoEntityData.Tables[0].Rows[0]["BIRTHDAY"] = entityDataFirstPage.Tables[0].Rows[0]["BIRTHDAY"];
                    // DIAGNOSEID is written back with the same value used to find the row, so the
                    // key does not change.
                    PatientInfoEntityData.Tables[0].Rows[0]["DIAGNOSEID"] = diagnoseid;
                    PatientInfoEntityData.Tables[0].Rows[0]["EMPLOYMENT"] = entityDataFirstPage.Tables[0].Rows[0]["EMPLOYMENT"];
                    PatientInfoEntityData.Tables[0].Rows[0]["HOMEPLACE"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                    PatientInfoEntityData.Tables[0].Rows[0]["COUNTYSANJAK"] = entityDataFirstPage.Tables[0].Rows[0]["COUNTYSANJAK"];
                    PatientInfoEntityData.Tables[0].Rows[0]["CSD_COUNTY"] = entityDataFirstPage.Tables[0].Rows[0]["CSD_COUNTY"];
                    PatientInfoEntityData.Tables[0].Rows[0]["IDENTITYCARD"] = entityDataFirstPage.Tables[0].Rows[0]["IDENTITYCARD"];
                    PatientInfoEntityData.Tables[0].Rows[0]["TELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["TELEPHONE"];
                    PatientInfoEntityData.Tables[0].Rows[0]["WORKUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["WORKUNIT"];
                    PatientInfoEntityData.Tables[0].Rows[0]["REGISTEREDADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["REGISTEREDADDRESS"];
                    PatientInfoEntityData.Tables[0].Rows[0]["POSTALCODE"] = entityDataFirstPage.Tables[0].Rows[0]["POSTALCODE"];
                    PatientInfoEntityData.Tables[0].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                    PatientInfoEntityData.Tables[0].Rows[0]["UNITPOSTCODE"] = entityDataFirstPage.Tables[0].Rows[0]["UNITPOSTCODE"];
                    PatientInfoEntityData.Tables[0].Rows[0]["NATIONALITY"] = entityDataFirstPage.Tables[0].Rows[0]["NATIONALITY"];
                    PatientInfoEntityData.Tables[0].Rows[0]["NATION"] = entityDataFirstPage.Tables[0].Rows[0]["NATION"];
                    PatientInfoEntityData.Tables[0].Rows[0]["MARRIAGESTATUS"] = entityDataFirstPage.Tables[0].Rows[0]["MARRIAGESTATUS"];

                    PatientInfoEntityData.Tables[0].Rows[0].EndEdit();
                    // Only the columns set above change; the found row's other columns keep their
                    // stored values.
                    patientInfoDao.updateEntity(PatientInfoEntityData);

                    string chargedocotorid = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"].ToString();
                    // Runs only inside the found-patient branch and is keyed by inhosid rather
                    // than diagnoseid.
                    patientInfoDao.UpdateMainDoctor(inhosid, chargedocotorid);//更新病人主治医生
                }

                //更新病人离院信息
                LeaveHosRecordDAO leaveHosRecordDao = new LeaveHosRecordDAO(ida);
                InHosRecordDAO inHosRecordDao = new InHosRecordDAO(ida);  //病人住院日志表类 为了差的时候判断是谁申请的可以用门诊表中的谁申请的字段OPERATORID
                // A matching record must exist: if the DAO returns no row, indexing Rows[0] below
                // throws, and the first-page and patient updates already issued are rolled back
                // with it.
                DataSet ds = leaveHosRecordDao.FindByInHosIDAndCurrentInHosMark(inhosid, currentmark);
                string tableName = ds.Tables[0].TableName;

                leaveHosRecordEntityData = new LeaveHosRecordData();
                leaveHosRecordEntityData.Clear();

                // The DAO result is used directly through a cast, so it must be a
                // LeaveHosRecordData with a table named H_LEAVEHOS_RECORD; a different type throws
                // InvalidCastException.
                leaveHosRecordEntityData = (LeaveHosRecordData)ds;

                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0].BeginEdit();
                // Only the contact, doctor, admission-date and age columns are refreshed; the
                // discharge-date, money and state columns keep their stored values, and ADDRESS
                // again comes from HOMEPLACE.
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CASEID"] = entityDataFirstPage.Tables[0].Rows[0]["CASEID"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["LINKMAN"] = entityDataFirstPage.Tables[0].Rows[0]["LINKMAN"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ADDRESS"] = entityDataFirstPage.Tables[0].Rows[0]["HOMEPLACE"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["RELATIONTELEPHONE"] = entityDataFirstPage.Tables[0].Rows[0]["RELATIONTELEPHONE"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["RELATION"] = entityDataFirstPage.Tables[0].Rows[0]["RELATION"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CHARGEDOCTORID"] = entityDataFirstPage.Tables[0].Rows[0]["CHARGEDOCTORID"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ENTERHOSDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTERHOSDATE"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ENTEROFFICEDATE"] = entityDataFirstPage.Tables[0].Rows[0]["ENTEROFFICEDATE"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["AGE"] = entityDataFirstPage.Tables[0].Rows[0]["AGE"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["AGEUNIT"] = entityDataFirstPage.Tables[0].Rows[0]["AGEUNIT"];
                leaveHosRecordEntityData.Tables["H_LEAVEHOS_RECORD"].Rows[0].EndEdit();
                leaveHosRecordDao.updateEntity(leaveHosRecordEntityData);

                // Needs the first-page updates and the leave-hospital update to succeed; the
                // patient-info update takes part only when a patient row was found.
                st.Commit();
            }
            catch (Exception error)
            {

                st.Rollback();	//事务回滚
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();

            }

        }

        /// <summary>
        /// 为ERP查询病理首页记录  caseid为inhosid+currenttimes
        /// </summary>
        /// <ExceptionHandle>
        /// 无异常处理
        /// </ExceptionHandle>
        /// <returns>
        /// 首页信息
        /// </returns>
        public DataSet FindCaseidLeavePatientEntity(string inhosid, string caseid)
        {
            // Read-only with no transaction: both strings go to the DAO unchanged, and the
            // connection is closed in finally.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindCaseidLeavePatientEntity(inhosid, caseid);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }


        /// <summary>
        /// 为病理首页传入inhosid按照inhosid当前次数查询相关信息用于ERP病理首页的使用caseid
        /// </summary>
        /// <returns>
        /// DataSet 病理首页实体
        /// </returns>
        public DataSet FindE_PathologicalFirstpageInfoByCaseid(string inhosid, string currentMark)
        {
            // The current mark is passed as a string here, whereas
            // FindOneOutHosFirstPageByInhosidAndCurrentInHosMarkRule takes it as an int.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindE_PathologicalFirstpageInfoByCaseid(inhosid, currentMark);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }


        /// <summary>
        /// 根据病人类型取已经离院并且已经结算或者只登记未结算并且符合离院条件的病人（字符串用于ERP中）
        /// </summary>
        /// <ExceptionHandle>
        /// 捕捉所有异常
        /// </ExceptionHandle>
        /// <ParameterKey>
        /// OperatorWorkkind	医生类别（1:科内医生  2:病案科医生）
        /// bStartUsingERP		系统参数是否启用病理首页
        /// leavehostid 传入已经离院的床位号
        /// </ParameterKey>  
        /// <returns>
        /// 病理首页实体
        /// </returns>
        public DataSet FindAllBalanceOrLeavePatientEntityRule(string OperatorWorkkind, bool bStartUsingERP, string leavehostid)
        {
            // Differs from the two-argument overload only in passing leavehostid on to the DAO's
            // matching overload.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindAllLeaveOrBalancePatientEntity(OperatorWorkkind, bStartUsingERP, leavehostid);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }


        /// <summary>
        /// 根据病人类型取已经离院的病人
        /// </summary>
        /// <ParameterKey>
        /// OperatorWorkkind	医生类别（1:科内医生  2:病案科医生）
        /// bStartUsingERP		系统参数是否启用病理首页
        /// </ParameterKey>  
        /// <returns>
        /// 病理首页实体
        /// </returns>
        public DataSet FindAllBalanceOrLeavePatientEntityRule(string OperatorWorkkind, bool bStartUsingERP)
        {
            // Forwards OperatorWorkkind and bStartUsingERP to the DAO; any filtering by those
            // values happens there, not here.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindAllLeaveOrBalancePatientEntity(OperatorWorkkind, bStartUsingERP);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }

        /// <summary>
        /// 根据病理首页的inhosid查询已经离院和已经结算的病人
        /// </summary>
        public DataSet FindAllOutHosOrBalnanceFirstPagePatientEntity(string inhosid)
        {
            // Lookup by inhosid alone: no current-mark argument reaches the DAO.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindAllOutHosOrBalnanceFirstPagePatientEntity(inhosid);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }

        /// <summary>
        /// 查询全部病理首页信息过来
        /// </summary>
        public DataSet FindAllOutHosFirstPageByInhosidRule()
        {
            // Takes no arguments and passes none, so any filtering is left to
            // FindAllOutHosFirstPagePatientEntity.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindAllOutHosFirstPagePatientEntity();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }

        /// <summary>
        /// 根据inhosid和当前次数查询一条病理首页出来
        /// </summary>
        public DataSet FindOneOutHosFirstPageByInhosidAndCurrentInHosMarkRule(string inhosid, int cinhosmark)
        {
            // The int mark is forwarded unchanged; FindE_PathologicalFirstpageInfoByCaseid is the
            // form that takes the mark as a string.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                EPathologicalFirstPageDAO_FENNETIX ePathologicalFirstPageDaoFenneTix = new EPathologicalFirstPageDAO_FENNETIX(ida);
                return ePathologicalFirstPageDaoFenneTix.FindOneOutHosFirstPagePatientEntity(inhosid, cinhosmark);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                ida.Close();
            }
        }

    }
}
