/*
 * Reads and writes patient records in the T_PATIENT_INFO table through one shared IDataAccess,
 * which the parameterised constructor must supply before any method is called. The write methods
 * take a DataSet holding a table named T_PATIENT_INFO and run one statement per row, pairing each
 * colon placeholder with the row column of the same name. The read methods bind their arguments as
 * named parameters and fill either a PatientInfoData or a plain DataSet, nearly always under the
 * table name T_PATIENT_INFO. Some queries join registration, in-hospital, discharge, scheduling,
 * charge-kind or card tables. Most methods wrap any failure in a LogonException that keeps the
 * original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;
using Sylatro.Framework.Common;


namespace EntityDAO.His.Common
{
	/// <summary>
    /// 数据库操作层：针对表PATIENTINFO的数据库操作
	/// </summary>
	public class PatientInfoDAO : IEntityDAO
	{
		/// <summary>
		/// The data-access object behind every query and statement in this class; only the second
		/// constructor assigns it, so an instance built with the empty constructor holds null here
		/// and every call that touches it fails.
		/// </summary>
		private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
		public PatientInfoDAO()
		{
		}

        /// <summary>
        /// Stores the data-access object that every method uses; the caller owns it and decides its
        /// connection and any transaction scope.
        /// </summary>
        public PatientInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

		/// <summary>
		/// 实体的新增方法
		/// </summary>
		/// <param name="entityData">包含实体的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // Everything below runs inside one try, so the LogonException thrown for a zero row
            // count is caught at the bottom and wrapped again; callers then see a LogonException
            // whose inner exception is the first one.
            try
            {

                // The SQL text and the ParamField array must stay aligned name for name: each
                // placeholder in the VALUES list needs a ParamField whose second argument is the
                // DataRow column that feeds it, and the same list is repeated in updateEntity's
                // Added branch.
                SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString = "INSERT INTO T_PATIENT_INFO (POLICY,COMPACTUNIT,CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,SEX,BIRTHDAY,AGE,MARRIAGESTATUS,NATIONALITY,COUNTYSANJAK,IDENTITYCARD,ADDRESS,CASENUMBER,EMPLOYMENT,TELEPHONE,MOBILE,UNITPOSTCODE,SICKTYPE,UNITTELEPHONE,CARDID,MEDICARESAFETYID,MARK,MEDICARETYPE,WORKUNIT,REGISTEREDADDRESS,NATION,POSTALCODE,REGISTEREDTELE,ACCESSIONTIME,HOMEPLACE,INSURER,AGEUNIT,AVOIRDUPOIS,PATHOPHYSIOLOGICAL,ALLERGY,RANK,SECRECYCLASS,CSD_COUNTY) values (:POLICY,:COMPACTUNIT,:CODENO,:DIAGNOSEID,:IDENTITYNAME,:SPELLNO,:CUSTOMNO,:STROKENO,:PATIENTNAME,:SEX,:BIRTHDAY,:AGE,:MARRIAGESTATUS,:NATIONALITY,:COUNTYSANJAK,:IDENTITYCARD,:ADDRESS,:CASENUMBER,:EMPLOYMENT,:TELEPHONE,:MOBILE,:UNITPOSTCODE,:SICKTYPE,:UNITTELEPHONE,:CARDID,:MEDICARESAFETYID,:MARK,:MEDICARETYPE,:WORKUNIT,:REGISTEREDADDRESS,:NATION,:POSTALCODE,:REGISTEREDTELE,:ACCESSIONTIME,:HOMEPLACE,:INSURER,:AGEUNIT,:AVOIRDUPOIS,:PATHOPHYSIOLOGICAL,:ALLERGY,:RANK,:SECRECYCLASS,:CSD_COUNTY)";
                sqlstruct.ParamFields = new ParamField[]{new ParamField(":POLICY","POLICY"),
						new ParamField(":COMPACTUNIT","COMPACTUNIT"),
						new ParamField(":CODENO","CODENO"),
						new ParamField(":DIAGNOSEID","DIAGNOSEID"),
						new ParamField(":IDENTITYNAME","IDENTITYNAME"),
						new ParamField(":SPELLNO","SPELLNO"),
						new ParamField(":CUSTOMNO","CUSTOMNO"),
						new ParamField(":STROKENO","STROKENO"),
						new ParamField(":PATIENTNAME","PATIENTNAME"),
						new ParamField(":SEX","SEX"),
						new ParamField(":BIRTHDAY","BIRTHDAY"),
						new ParamField(":AGE","AGE"),
						new ParamField(":MARRIAGESTATUS","MARRIAGESTATUS"),
						new ParamField(":NATIONALITY","NATIONALITY"),
						new ParamField(":COUNTYSANJAK","COUNTYSANJAK"),
						new ParamField(":IDENTITYCARD","IDENTITYCARD"),
						new ParamField(":ADDRESS","ADDRESS"),
						new ParamField(":CASENUMBER","CASENUMBER"),
						new ParamField(":EMPLOYMENT","EMPLOYMENT"),
						new ParamField(":TELEPHONE","TELEPHONE"),
						new ParamField(":MOBILE","MOBILE"),
						new ParamField(":UNITPOSTCODE","UNITPOSTCODE"),
						new ParamField(":SICKTYPE","SICKTYPE"),
						new ParamField(":UNITTELEPHONE","UNITTELEPHONE"),
						new ParamField(":CARDID","CARDID"),
						new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID"),
						new ParamField(":MARK","MARK"),
						new ParamField(":MEDICARETYPE","MEDICARETYPE"),
						new ParamField(":WORKUNIT","WORKUNIT"),
						new ParamField(":REGISTEREDADDRESS","REGISTEREDADDRESS"),
						new ParamField(":NATION","NATION"),
						new ParamField(":POSTALCODE","POSTALCODE"),
						new ParamField(":REGISTEREDTELE","REGISTEREDTELE"),
						new ParamField(":ACCESSIONTIME","ACCESSIONTIME"),
						new ParamField(":HOMEPLACE","HOMEPLACE"),
						new ParamField(":INSURER","INSURER"),
						new ParamField(":AGEUNIT","AGEUNIT"),
						new ParamField(":AVOIRDUPOIS","AVOIRDUPOIS"),
						new ParamField(":PATHOPHYSIOLOGICAL","PATHOPHYSIOLOGICAL"),
						new ParamField(":ALLERGY","ALLERGY"),
						new ParamField(":RANK","RANK"),
						new ParamField(":SECRECYCLASS","SECRECYCLASS"),
						new ParamField(":CSD_COUNTY","CSD_COUNTY")};

                // Holds the affected-row count returned for the current row only; it is
                // overwritten on each pass.
                int i = 0;
                // The table must be named exactly T_PATIENT_INFO: a missing table makes the
                // indexer return null and the foreach fails. Every row is inserted whatever its
                // RowState, including Unchanged ones, because this loop does not look at RowState.
                foreach (DataRow dataRow in entityData.Tables["T_PATIENT_INFO"].Rows)
                {
                    // One INSERT per row. This method opens no transaction of its own, so whether
                    // rows inserted before a later failure are kept depends on the IDataAccess
                    // instance that was passed in.
                    i = data.ExecuteNonQuery(dataRow, sqlstruct);

                    // A count of zero means the database accepted the statement but inserted
                    // nothing; throwing here stops the loop, and the rows after this one are not
                    // attempted.
                    if (i == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }

                }
            }
            catch (Exception resultException)
            {
                // Keeps the original message and passes the caught exception as the inner
                // exception, so database errors and the zero-count LogonException both reach the
                // caller as LogonException.
                throw new LogonException(resultException.Message, resultException);
            }
        }

		/// <summary>
		/// 实体的更新方法
		/// </summary>
		/// <param name="entityData">包含实体的DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when no row is added, modified or deleted, so a DataSet
                // with no pending edits returns here without touching the database.
                if (entityData.GetChanges() == null)
                {
                    return;
                }

                // One SqlStruct is reused for every row; each branch sets both SqlString and
                // ParamFields before executing, so no statement from an earlier row can leak into
                // a later one.
                SqlStruct sqlstruct = new SqlStruct();

                // GetChanges is called a second time and builds a fresh copy, so the rows here
                // belong to that copy. This method never calls AcceptChanges on the caller's
                // DataSet, so its rows keep their RowState afterwards. For example, one added row
                // and one modified row give an INSERT and then an UPDATE, in table order.
                foreach (DataRow dataRow in entityData.GetChanges().Tables["T_PATIENT_INFO"].Rows)
                {
                    // Rows reach the switch only if GetChanges kept them, so Unchanged rows never
                    // arrive; any other state falls through to default and is skipped.
                    switch (dataRow.RowState)
                    {
                        case DataRowState.Added:
                            // This is the same INSERT and parameter list as insertEntity; a column
                            // added to the table has to be added in both places.
                            sqlstruct.SqlString = "INSERT INTO T_PATIENT_INFO (POLICY,COMPACTUNIT,CODENO,DIAGNOSEID,IDENTITYNAME,SPELLNO,CUSTOMNO,STROKENO,PATIENTNAME,SEX,BIRTHDAY,AGE,MARRIAGESTATUS,NATIONALITY,COUNTYSANJAK,IDENTITYCARD,ADDRESS,CASENUMBER,EMPLOYMENT,TELEPHONE,MOBILE,UNITPOSTCODE,SICKTYPE,UNITTELEPHONE,CARDID,MEDICARESAFETYID,MARK,MEDICARETYPE,WORKUNIT,REGISTEREDADDRESS,NATION,POSTALCODE,REGISTEREDTELE,ACCESSIONTIME,HOMEPLACE,INSURER,AGEUNIT,AVOIRDUPOIS,PATHOPHYSIOLOGICAL,ALLERGY,RANK,SECRECYCLASS,CSD_COUNTY) values (:POLICY,:COMPACTUNIT,:CODENO,:DIAGNOSEID,:IDENTITYNAME,:SPELLNO,:CUSTOMNO,:STROKENO,:PATIENTNAME,:SEX,:BIRTHDAY,:AGE,:MARRIAGESTATUS,:NATIONALITY,:COUNTYSANJAK,:IDENTITYCARD,:ADDRESS,:CASENUMBER,:EMPLOYMENT,:TELEPHONE,:MOBILE,:UNITPOSTCODE,:SICKTYPE,:UNITTELEPHONE,:CARDID,:MEDICARESAFETYID,:MARK,:MEDICARETYPE,:WORKUNIT,:REGISTEREDADDRESS,:NATION,:POSTALCODE,:REGISTEREDTELE,:ACCESSIONTIME,:HOMEPLACE,:INSURER,:AGEUNIT,:AVOIRDUPOIS,:PATHOPHYSIOLOGICAL,:ALLERGY,:RANK,:SECRECYCLASS,:CSD_COUNTY)";
                            sqlstruct.ParamFields = new ParamField[]{new ParamField(":POLICY","POLICY"),
						    new ParamField(":COMPACTUNIT","COMPACTUNIT"),
						    new ParamField(":CODENO","CODENO"),
						    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
						    new ParamField(":IDENTITYNAME","IDENTITYNAME"),
						    new ParamField(":SPELLNO","SPELLNO"),
						    new ParamField(":CUSTOMNO","CUSTOMNO"),
						    new ParamField(":STROKENO","STROKENO"),
						    new ParamField(":PATIENTNAME","PATIENTNAME"),
						    new ParamField(":SEX","SEX"),
						    new ParamField(":BIRTHDAY","BIRTHDAY"),
						    new ParamField(":AGE","AGE"),
						    new ParamField(":MARRIAGESTATUS","MARRIAGESTATUS"),
						    new ParamField(":NATIONALITY","NATIONALITY"),
						    new ParamField(":COUNTYSANJAK","COUNTYSANJAK"),
						    new ParamField(":IDENTITYCARD","IDENTITYCARD"),
						    new ParamField(":ADDRESS","ADDRESS"),
						    new ParamField(":CASENUMBER","CASENUMBER"),
						    new ParamField(":EMPLOYMENT","EMPLOYMENT"),
						    new ParamField(":TELEPHONE","TELEPHONE"),
						    new ParamField(":MOBILE","MOBILE"),
						    new ParamField(":UNITPOSTCODE","UNITPOSTCODE"),
						    new ParamField(":SICKTYPE","SICKTYPE"),
						    new ParamField(":UNITTELEPHONE","UNITTELEPHONE"),
						    new ParamField(":CARDID","CARDID"),
						    new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID"),
						    new ParamField(":MARK","MARK"),
						    new ParamField(":MEDICARETYPE","MEDICARETYPE"),
						    new ParamField(":WORKUNIT","WORKUNIT"),
						    new ParamField(":REGISTEREDADDRESS","REGISTEREDADDRESS"),
						    new ParamField(":NATION","NATION"),
						    new ParamField(":POSTALCODE","POSTALCODE"),
						    new ParamField(":REGISTEREDTELE","REGISTEREDTELE"),
						    new ParamField(":ACCESSIONTIME","ACCESSIONTIME"),
						    new ParamField(":HOMEPLACE","HOMEPLACE"),
						    new ParamField(":INSURER","INSURER"),
						    new ParamField(":AGEUNIT","AGEUNIT"),
						    new ParamField(":AVOIRDUPOIS","AVOIRDUPOIS"),
						    new ParamField(":PATHOPHYSIOLOGICAL","PATHOPHYSIOLOGICAL"),
						    new ParamField(":ALLERGY","ALLERGY"),
						    new ParamField(":RANK","RANK"),
						    new ParamField(":SECRECYCLASS","SECRECYCLASS"),
                            new ParamField(":CSD_COUNTY","CSD_COUNTY")};

                            // A zero count throws here, and the catch at the end of the method
                            // wraps it again.
                            int i = this.data.ExecuteNonQuery(dataRow, sqlstruct);
                            if (i == 0)
                                throw new LogonException("记录没有新增成功！");
                                
                            break;
                        case DataRowState.Deleted:
                            // Deletion is keyed on DIAGNOSEID alone, so every table row with that
                            // value is removed.
                            sqlstruct.SqlString = "DELETE FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";

                            sqlstruct.ParamFields = new ParamField[]{new ParamField(":DIAGNOSEID","DIAGNOSEID")
						    };
                            // A row in the Deleted state throws when its current values are read;
                            // RejectChanges puts it back to Unchanged with its original values, so
                            // DIAGNOSEID can be bound. This has to happen before ExecuteNonQuery,
                            // and it affects only the GetChanges copy, not the caller's row.
                            dataRow.RejectChanges();
                            // Zero affected rows means no record carried that DIAGNOSEID, and the
                            // next line turns that into an exception.
                            int j = this.data.ExecuteNonQuery(dataRow, sqlstruct);
                            if (j == 0)
                                throw new LogonException("记录没有删除成功！");
                                
                            break;
                        case DataRowState.Modified:
                            // DIAGNOSEID appears only in the WHERE clause, never in SET, so this
                            // statement cannot change the key. The WHERE clause is bound from the
                            // row's current value, so a row whose DIAGNOSEID was edited in memory
                            // targets the record with the new value.
                            sqlstruct.SqlString = "UPDATE T_PATIENT_INFO SET POLICY=:POLICY,COMPACTUNIT=:COMPACTUNIT,CODENO=:CODENO,IDENTITYNAME=:IDENTITYNAME,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,PATIENTNAME=:PATIENTNAME,SEX=:SEX,BIRTHDAY=:BIRTHDAY,AGE=:AGE,MARRIAGESTATUS=:MARRIAGESTATUS,NATIONALITY=:NATIONALITY,COUNTYSANJAK=:COUNTYSANJAK,IDENTITYCARD=:IDENTITYCARD,ADDRESS=:ADDRESS,CASENUMBER=:CASENUMBER,EMPLOYMENT=:EMPLOYMENT,TELEPHONE=:TELEPHONE,MOBILE=:MOBILE,UNITPOSTCODE=:UNITPOSTCODE,SICKTYPE=:SICKTYPE,UNITTELEPHONE=:UNITTELEPHONE,CARDID=:CARDID,MEDICARESAFETYID=:MEDICARESAFETYID,MARK=:MARK,MEDICARETYPE=:MEDICARETYPE,WORKUNIT=:WORKUNIT,REGISTEREDADDRESS=:REGISTEREDADDRESS,NATION=:NATION,POSTALCODE=:POSTALCODE,REGISTEREDTELE=:REGISTEREDTELE,ACCESSIONTIME=:ACCESSIONTIME,HOMEPLACE=:HOMEPLACE,INSURER=:INSURER,AGEUNIT=:AGEUNIT,AVOIRDUPOIS=:AVOIRDUPOIS,PATHOPHYSIOLOGICAL=:PATHOPHYSIOLOGICAL,ALLERGY=:ALLERGY,RANK=:RANK,SECRECYCLASS=:SECRECYCLASS,CSD_COUNTY=:CSD_COUNTY WHERE DIAGNOSEID=:DIAGNOSEID";

                            // Same mapping as the insert list, except that DIAGNOSEID is listed
                            // for the WHERE clause; each placeholder in the UPDATE must have
                            // exactly one entry here.
                            sqlstruct.ParamFields = new ParamField[]{new ParamField(":POLICY","POLICY"),
						    new ParamField(":COMPACTUNIT","COMPACTUNIT"),
						    new ParamField(":CODENO","CODENO"),
						    new ParamField(":IDENTITYNAME","IDENTITYNAME"),
						    new ParamField(":SPELLNO","SPELLNO"),
						    new ParamField(":CUSTOMNO","CUSTOMNO"),
						    new ParamField(":STROKENO","STROKENO"),
						    new ParamField(":PATIENTNAME","PATIENTNAME"),
						    new ParamField(":SEX","SEX"),
						    new ParamField(":BIRTHDAY","BIRTHDAY"),
						    new ParamField(":AGE","AGE"),
						    new ParamField(":MARRIAGESTATUS","MARRIAGESTATUS"),
						    new ParamField(":NATIONALITY","NATIONALITY"),
						    new ParamField(":COUNTYSANJAK","COUNTYSANJAK"),
						    new ParamField(":IDENTITYCARD","IDENTITYCARD"),
						    new ParamField(":ADDRESS","ADDRESS"),
						    new ParamField(":CASENUMBER","CASENUMBER"),
						    new ParamField(":EMPLOYMENT","EMPLOYMENT"),
						    new ParamField(":TELEPHONE","TELEPHONE"),
						    new ParamField(":MOBILE","MOBILE"),
						    new ParamField(":UNITPOSTCODE","UNITPOSTCODE"),
						    new ParamField(":SICKTYPE","SICKTYPE"),
						    new ParamField(":UNITTELEPHONE","UNITTELEPHONE"),
						    new ParamField(":CARDID","CARDID"),
						    new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID"),
						    new ParamField(":MARK","MARK"),
						    new ParamField(":MEDICARETYPE","MEDICARETYPE"),
						    new ParamField(":WORKUNIT","WORKUNIT"),
						    new ParamField(":REGISTEREDADDRESS","REGISTEREDADDRESS"),
						    new ParamField(":NATION","NATION"),
						    new ParamField(":POSTALCODE","POSTALCODE"),
						    new ParamField(":REGISTEREDTELE","REGISTEREDTELE"),
						    new ParamField(":ACCESSIONTIME","ACCESSIONTIME"),
						    new ParamField(":HOMEPLACE","HOMEPLACE"),
						    new ParamField(":INSURER","INSURER"),
						    new ParamField(":AGEUNIT","AGEUNIT"),
						    new ParamField(":AVOIRDUPOIS","AVOIRDUPOIS"),
						    new ParamField(":PATHOPHYSIOLOGICAL","PATHOPHYSIOLOGICAL"),
						    new ParamField(":ALLERGY","ALLERGY"),
						    new ParamField(":RANK","RANK"),
						    new ParamField(":SECRECYCLASS","SECRECYCLASS"),
						    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                            new ParamField(":CSD_COUNTY","CSD_COUNTY")};

                            // Zero rows updated means no record matched the row's DIAGNOSEID.
                            int o = data.ExecuteNonQuery(dataRow, sqlstruct);
                            if (o == 0)
                                throw new LogonException("病人信息更新失败！");
                                
                            break;
                        default:
                            break;
                    }


                }

            }
            catch (Exception resultException)
            {
                // Wraps any failure, including the zero-count LogonExceptions thrown in the
                // switch, keeping the caught exception as the inner one.
                throw new LogonException(resultException.Message, resultException);
            }
        }

        /// <summary>
        /// 实体的更新方法
        /// </summary>
        /// <param name="entityData">包含实体的DataSet</param>
        public void updateEntityForCardClub(DataSet entityData)
        {
            try
            {
                // Unlike updateEntity there is no early return: when the DataSet has no pending
                // changes, GetChanges() yields null, the next line fails, and the caller receives
                // it as a LogonException.
                SqlStruct sqlstruct = new SqlStruct();

                // Every changed row gets the same UPDATE whatever its RowState, so an Added row
                // updates an existing record with its DIAGNOSEID instead of inserting one. If no
                // such record exists, the count check below throws.
                foreach (DataRow dataRow in entityData.GetChanges().Tables["T_PATIENT_INFO"].Rows)
                {
                    // This is the same UPDATE as the Modified branch of updateEntity, keyed on
                    // DIAGNOSEID and writing every other column.
                    sqlstruct.SqlString = "UPDATE T_PATIENT_INFO SET POLICY=:POLICY,COMPACTUNIT=:COMPACTUNIT,CODENO=:CODENO,IDENTITYNAME=:IDENTITYNAME,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,PATIENTNAME=:PATIENTNAME,SEX=:SEX,BIRTHDAY=:BIRTHDAY,AGE=:AGE,MARRIAGESTATUS=:MARRIAGESTATUS,NATIONALITY=:NATIONALITY,COUNTYSANJAK=:COUNTYSANJAK,IDENTITYCARD=:IDENTITYCARD,ADDRESS=:ADDRESS,CASENUMBER=:CASENUMBER,EMPLOYMENT=:EMPLOYMENT,TELEPHONE=:TELEPHONE,MOBILE=:MOBILE,UNITPOSTCODE=:UNITPOSTCODE,SICKTYPE=:SICKTYPE,UNITTELEPHONE=:UNITTELEPHONE,CARDID=:CARDID,MEDICARESAFETYID=:MEDICARESAFETYID,MARK=:MARK,MEDICARETYPE=:MEDICARETYPE,WORKUNIT=:WORKUNIT,REGISTEREDADDRESS=:REGISTEREDADDRESS,NATION=:NATION,POSTALCODE=:POSTALCODE,REGISTEREDTELE=:REGISTEREDTELE,ACCESSIONTIME=:ACCESSIONTIME,HOMEPLACE=:HOMEPLACE,INSURER=:INSURER,AGEUNIT=:AGEUNIT,AVOIRDUPOIS=:AVOIRDUPOIS,PATHOPHYSIOLOGICAL=:PATHOPHYSIOLOGICAL,ALLERGY=:ALLERGY,RANK=:RANK,SECRECYCLASS=:SECRECYCLASS,CSD_COUNTY=:CSD_COUNTY WHERE DIAGNOSEID=:DIAGNOSEID";

                    sqlstruct.ParamFields = new ParamField[]{new ParamField(":POLICY","POLICY"),
						    new ParamField(":COMPACTUNIT","COMPACTUNIT"),
						    new ParamField(":CODENO","CODENO"),
						    new ParamField(":IDENTITYNAME","IDENTITYNAME"),
						    new ParamField(":SPELLNO","SPELLNO"),
						    new ParamField(":CUSTOMNO","CUSTOMNO"),
						    new ParamField(":STROKENO","STROKENO"),
						    new ParamField(":PATIENTNAME","PATIENTNAME"),
						    new ParamField(":SEX","SEX"),
						    new ParamField(":BIRTHDAY","BIRTHDAY"),
						    new ParamField(":AGE","AGE"),
						    new ParamField(":MARRIAGESTATUS","MARRIAGESTATUS"),
						    new ParamField(":NATIONALITY","NATIONALITY"),
						    new ParamField(":COUNTYSANJAK","COUNTYSANJAK"),
						    new ParamField(":IDENTITYCARD","IDENTITYCARD"),
						    new ParamField(":ADDRESS","ADDRESS"),
						    new ParamField(":CASENUMBER","CASENUMBER"),
						    new ParamField(":EMPLOYMENT","EMPLOYMENT"),
						    new ParamField(":TELEPHONE","TELEPHONE"),
						    new ParamField(":MOBILE","MOBILE"),
						    new ParamField(":UNITPOSTCODE","UNITPOSTCODE"),
						    new ParamField(":SICKTYPE","SICKTYPE"),
						    new ParamField(":UNITTELEPHONE","UNITTELEPHONE"),
						    new ParamField(":CARDID","CARDID"),
						    new ParamField(":MEDICARESAFETYID","MEDICARESAFETYID"),
						    new ParamField(":MARK","MARK"),
						    new ParamField(":MEDICARETYPE","MEDICARETYPE"),
						    new ParamField(":WORKUNIT","WORKUNIT"),
						    new ParamField(":REGISTEREDADDRESS","REGISTEREDADDRESS"),
						    new ParamField(":NATION","NATION"),
						    new ParamField(":POSTALCODE","POSTALCODE"),
						    new ParamField(":REGISTEREDTELE","REGISTEREDTELE"),
						    new ParamField(":ACCESSIONTIME","ACCESSIONTIME"),
						    new ParamField(":HOMEPLACE","HOMEPLACE"),
						    new ParamField(":INSURER","INSURER"),
						    new ParamField(":AGEUNIT","AGEUNIT"),
						    new ParamField(":AVOIRDUPOIS","AVOIRDUPOIS"),
						    new ParamField(":PATHOPHYSIOLOGICAL","PATHOPHYSIOLOGICAL"),
						    new ParamField(":ALLERGY","ALLERGY"),
						    new ParamField(":RANK","RANK"),
						    new ParamField(":SECRECYCLASS","SECRECYCLASS"),
						    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                            new ParamField(":CSD_COUNTY","CSD_COUNTY")};

                    // A zero count stops processing at this row; rows earlier in the loop have
                    // already been sent.
                    int i = data.ExecuteNonQuery(dataRow, sqlstruct);
                    if (i == 0) throw new LogonException("病人信息更新失败！");

                }

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

		/// <summary>
		/// 实体的删除方法
		/// </summary>
		/// <param name="entityData">包含实体的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {

                // The statement and its single parameter are built once, outside the loop, because
                // they are the same for every row.
                SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString = "DELETE FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";

                sqlstruct.ParamFields = new ParamField[]{new ParamField(":DIAGNOSEID","DIAGNOSEID")
						};

                int i = 0;
                // Every row of the table is processed whatever its RowState; unlike the delete
                // branch of updateEntity there is no RejectChanges, so each row's DIAGNOSEID must
                // be readable as it stands.
                foreach (DataRow dataRow in entityData.Tables["T_PATIENT_INFO"].Rows)
                {
                    i = data.ExecuteNonQuery(dataRow, sqlstruct);

                    // Zero means no record had this row's DIAGNOSEID; the loop stops and the
                    // remaining rows are not deleted.
                    if (i == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }

                }
            }
            catch (Exception resultException)
            {
                // Rewraps with the original exception inside, as the other writers do.
                throw new LogonException(resultException.Message, resultException);
            }
        }

		/// <summary>
		/// 根据主键查找实体
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>实体DataSet</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {

                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters = null;
                // A typed DataSet; ExecuteDataset fills its T_PATIENT_INFO table. A key with no
                // match leaves that table empty instead of throwing.
                PatientInfoData entityData = new PatientInfoData();

                // The select list omits PATHOPHYSIOLOGICAL and ALLERGY, which insertEntity writes,
                // so those two columns are not loaded by this lookup.
                strSql = "SELECT T_PATIENT_INFO.POLICY,T_PATIENT_INFO.COMPACTUNIT,T_PATIENT_INFO.CODENO,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.SPELLNO,T_PATIENT_INFO.CUSTOMNO,T_PATIENT_INFO.STROKENO,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATIONALITY,T_PATIENT_INFO.COUNTYSANJAK,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.MOBILE,T_PATIENT_INFO.UNITPOSTCODE,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.UNITTELEPHONE,T_PATIENT_INFO.CARDID,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.MARK,T_PATIENT_INFO.MEDICARETYPE,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.REGISTEREDADDRESS,T_PATIENT_INFO.NATION,T_PATIENT_INFO.POSTALCODE,T_PATIENT_INFO.REGISTEREDTELE,T_PATIENT_INFO.ACCESSIONTIME,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.INSURER,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.AVOIRDUPOIS,T_PATIENT_INFO.RANK,T_PATIENT_INFO.SECRECYCLASS,T_PATIENT_INFO.CSD_COUNTY from T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";

                parameters = new QueryParameterCollection(1);

                // The key is bound as given, whatever its runtime type, and is compared with
                // DIAGNOSEID by the database.
                parameters.Add(":DIAGNOSEID", strKeyValue);

                // The last argument names the table inside entityData that receives the rows.
                this.data.ExecuteDataset(strSql, parameters, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

        /// <summary>
        /// 根据主键查找实体
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>实体DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Only element 0 of the list is used as DIAGNOSEID. Extra elements are ignored, and an
            // empty list fails on the index and comes back as a LogonException.
            try
            {

                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters = null;
                PatientInfoData entityData = new PatientInfoData();

                strSql = "SELECT T_PATIENT_INFO.POLICY,T_PATIENT_INFO.COMPACTUNIT,T_PATIENT_INFO.CODENO,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.SPELLNO,T_PATIENT_INFO.CUSTOMNO,T_PATIENT_INFO.STROKENO,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATIONALITY,T_PATIENT_INFO.COUNTYSANJAK,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.MOBILE,T_PATIENT_INFO.UNITPOSTCODE,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.UNITTELEPHONE,T_PATIENT_INFO.CARDID,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.MARK,T_PATIENT_INFO.MEDICARETYPE,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.REGISTEREDADDRESS,T_PATIENT_INFO.NATION,T_PATIENT_INFO.POSTALCODE,T_PATIENT_INFO.REGISTEREDTELE,T_PATIENT_INFO.ACCESSIONTIME,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.INSURER,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.AVOIRDUPOIS,T_PATIENT_INFO.RANK,T_PATIENT_INFO.SECRECYCLASS,T_PATIENT_INFO.CSD_COUNTY from T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";

                parameters = new QueryParameterCollection(1);

                parameters.Add(":DIAGNOSEID", KeyValue[0]);

                this.data.ExecuteDataset(strSql, parameters, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

        /// <summary>
        /// Finds every patient record with the given identity card number, newest key first. The
        /// ORDER BY casts DIAGNOSEID to an integer so that keys sort numerically: "100" comes
        /// before "98" in this descending order, where a text sort would put "98" first. A
        /// non-numeric DIAGNOSEID would make the cast fail in the database.
        /// </summary>
        public DataSet FindByIdentity(string identityCard)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                PatientInfoData entityData = new PatientInfoData();

                strSql = "SELECT * FROM T_PATIENT_INFO WHERE IDENTITYCARD = :IDENTITYCARD ORDER BY CAST(DIAGNOSEID AS INT) DESC";
                parameters.Add(":IDENTITYCARD", identityCard);

                this.data.ExecuteDataset(strSql, parameters, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

        /// <summary>
        /// 通过标志号查找实体
        /// </summary>
        /// <param name="strCardID">标志号</param>
        /// <returns>实体DataSet</returns>
        public DataSet FindByCardID(Object strCardID)
        {
            // Takes an object, while the overload further down takes a string and selects every
            // column. A call with a string argument binds to that string overload, so this one is
            // reached only with a non-string static type.
            try
            {

                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters = null;
                PatientInfoData entityData = new PatientInfoData();

                // Like the primary-key lookup, this list leaves out PATHOPHYSIOLOGICAL and
                // ALLERGY. More than one record can share a CARDID, and all of them are returned.
                strSql = "SELECT T_PATIENT_INFO.POLICY,T_PATIENT_INFO.COMPACTUNIT,T_PATIENT_INFO.CODENO,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.SPELLNO,T_PATIENT_INFO.CUSTOMNO,T_PATIENT_INFO.STROKENO,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATIONALITY,T_PATIENT_INFO.COUNTYSANJAK,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.MOBILE,T_PATIENT_INFO.UNITPOSTCODE,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.UNITTELEPHONE,T_PATIENT_INFO.CARDID,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.MARK,T_PATIENT_INFO.MEDICARETYPE,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.REGISTEREDADDRESS,T_PATIENT_INFO.NATION,T_PATIENT_INFO.POSTALCODE,T_PATIENT_INFO.REGISTEREDTELE,T_PATIENT_INFO.ACCESSIONTIME,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.INSURER,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.AVOIRDUPOIS,T_PATIENT_INFO.RANK,T_PATIENT_INFO.SECRECYCLASS,T_PATIENT_INFO.CSD_COUNTY from T_PATIENT_INFO WHERE CARDID=:CARDID";

                parameters = new QueryParameterCollection(1);

                parameters.Add(":CARDID", strCardID);

                this.data.ExecuteDataset(strSql, parameters, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

		/// <summary>
		/// 查找所有实体
		/// </summary>
		/// <returns>实体DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "";
                // Loads every patient row with no filter and no ordering, so the row order is
                // whatever the database returns.
                strSql = "SELECT * FROM T_PATIENT_INFO";
                PatientInfoData entityData = new PatientInfoData();
                this.data.ExecuteDataset(strSql, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

        /// <summary>
        /// 查找所有实体
        /// </summary>
        /// <returns>实体DataSet</returns>
        public DataSet FindPatientinfoByCondition(string Condition)
        {
            try
            {
                // Condition is appended straight after the join, so it must be a complete trailing
                // clause (for example one starting with WHERE), or empty to return every patient.
                // The LEFT JOIN keeps patients whose SICKTYPE matches no charge kind, with
                // CHARGEKIND null for them.
                string strSql = @"SELECT A.*,B.CHARGEKIND FROM T_PATIENT_INFO A 
                                LEFT JOIN S_CHARGE_KIND B ON A.SICKTYPE=B.CHARGEKINDID  " + Condition;
                PatientInfoData entityData = new PatientInfoData();
                this.data.ExecuteDataset(strSql, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }


        #region 查病人的基本信息
        /// <summary>
        /// 查病人的基本信息
        /// </summary>
        /// <param name="DiagnoseID">病人ID</param>
        /// <returns></returns>
        public DataSet GetPatientInfo(string DiagnoseID)
        {
            // The variables are declared before the try; only the query and the fill are wrapped.
            string strsql = "";
            PatientInfoData entityData = new PatientInfoData();
            try
            {
                // Inner joins to H_INHOS_RECORD and S_CHARGE_KIND. A patient with no in-hospital
                // record, or whose FEETYPEID has no charge kind, returns no rows, and a patient
                // with several in-hospital records returns one row per record. The fee type comes
                // from the in-hospital record, with its name aliased as FEETYPE.
                strsql = "SELECT T_PATIENT_INFO.CODENO,T_PATIENT_INFO.DIAGNOSEID,T_PATIENT_INFO.SPELLNO,T_PATIENT_INFO.CUSTOMNO,T_PATIENT_INFO.STROKENO,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.IDENTITYCARD,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.MOBILE,H_INHOS_RECORD.FEETYPEID,S_CHARGE_KIND.CHARGEKIND as FEETYPE,T_PATIENT_INFO.CARDID,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.MARK,T_PATIENT_INFO.MEDICARETYPE,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.NATION,T_PATIENT_INFO.ACCESSIONTIME,T_PATIENT_INFO.IDENTITYNAME,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.RANK,T_PATIENT_INFO.SECRECYCLASS from T_PATIENT_INFO,H_INHOS_RECORD,S_CHARGE_KIND WHERE T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID AND T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":DIAGNOSEID", DiagnoseID);
                this.data.ExecuteDataset(strsql,parameters,entityData, "T_PATIENT_INFO");
                return entityData;
            }
            catch(Exception resultException)
            {
                throw new LogonException(resultException.Message,resultException);
            }
        }
        #endregion

        #region 通过姓名性别出生年月查找相应信息
        /// <summary>
        /// 通过姓名性别出生年月查找相应信息
        /// </summary>
        /// <param name="strPatientname">姓名</param>
        /// <param name="strSex">性别</param>
        /// <param name="strCsny">出生年月</param>
        /// <returns>实体DataSet</returns>
        public DataSet FindByPatientname(Object strPatientname, Object strSex, Object strCsny)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters = null;
                PatientInfoData entityData = new PatientInfoData();

                // The inner join with H_INHOS_RECORD limits results to patients with an
                // in-hospital record, and a patient returns one row per such record. SELECT *
                // brings back the columns of both tables.
                strSql = "SELECT * FROM T_PATIENT_INFO,H_INHOS_RECORD WHERE T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND PATIENTNAME=:PATIENTNAME AND SEX=:SEX AND CHAR(BIRTHDAY) LIKE :BIRTHDAY";

                parameters = new QueryParameterCollection(1);
                parameters.Add(":PATIENTNAME", strPatientname);
                parameters.Add(":SEX", strSex);
                // The birth value becomes a prefix pattern by appending "%": "X" becomes "X%" and
                // matches every birthday whose text form starts with X. A null argument
                // concatenates as empty, giving "%", which matches any birthday, so the result
                // then depends only on name and sex.
                parameters.Add(":BIRTHDAY", strCsny + "%");

                this.data.ExecuteDataset(strSql, parameters, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }
        #endregion

        /// <summary>
        /// 查找门诊挂号对应的病人信息DataSet
        /// 入参：officeID：科室号
        /// 作用：查询门诊病人基本信息
        /// 查询所得数据集（TABLENAME="OF_PATIENT_INFO")
        /// </summary>
        /// <param name="officeID">科室号</param>
        /// <returns>门诊病人基本信息集</returns>
        public DataSet FindPateintByRegisterOfficeID(string officeID)
        {
            try
            {
                // Lists patients registered in the given office. There is no DISTINCT, so a
                // patient with two registrations there appears twice. The result table is named
                // T_PATIENT_INFO.
                string strSql = @"SELECT A.*  FROM T_PATIENT_INFO A, T_REGISTER_INFO B,T_OFFICE C  WHERE A.DIAGNOSEID=B.DIAGNOSEID AND B.REGISTEROFFICE=C.OFFICEID AND C.OFFICEID=:OFFICEID";

                PatientInfoData patientInfo = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // The office id is converted to an integer before binding: null becomes 0, and
                // non-numeric text throws a FormatException that is rethrown as a LogonException.
                parameters.Add(":OFFICEID", Convert.ToInt32(officeID));

                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");

                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }


        /// <summary>
        /// Reports whether any patient already uses the given case number. It has no try block, so
        /// database errors reach the caller unwrapped rather than as LogonException.
        /// </summary>
        public bool WheatherCaseIDInUse(string CaseID)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection(1);

            strSql = "SELECT COUNT(*) FROM T_PATIENT_INFO WHERE CASENUMBER=:CASENUMBER";

            parameters.Add(":CASENUMBER", CaseID);

            // The scalar is a COUNT(*): zero gives false, and any positive count, for example 2
            // for a duplicated case number, gives true.
            if (Convert.ToInt32(data.ExecuteScalar(strSql, parameters)) == 0) return false;

            return true;

        }

        /// <summary>
        /// 查找科室所有初始化病人的信息
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <returns>所有初始化病人信息</returns>
        public DataSet FindPateintByOfficeID(string officeID)
        {
            try
            {
                // The four tables are joined as one product and filtered with OR conditions, so a
                // row qualifies when the registration or the in-hospital record links the patient
                // and either one points at the office. Because of the product, rows come back only
                // when T_REGISTER_INFO and H_INHOS_RECORD both hold at least one row. DISTINCT
                // collapses the many duplicate combinations into one row per distinct patient
                // record.
                string strSql = @"SELECT DISTINCT A.*  FROM T_PATIENT_INFO A, T_REGISTER_INFO B,T_OFFICE C,H_INHOS_RECORD D  WHERE (A.DIAGNOSEID=B.DIAGNOSEID OR D.DIAGNOSEID =  A.DIAGNOSEID) AND (B.REGISTEROFFICE=C.OFFICEID OR D.INHOSOFFICEID = C.OFFICEID) AND C.OFFICEID=:OFFICEID";

                PatientInfoData patientInfo = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Converted to an integer exactly as in FindPateintByRegisterOfficeID: null binds
                // 0, and non-numeric text fails.
                parameters.Add(":OFFICEID", Convert.ToInt32(officeID));

                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");

                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }



        /// <summary>
        /// 取得住院病人集合
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet QueryInHosPateintInfo()
        {
            try
            {
                // DISTINCT applies to the whole row, so a patient whose in-hospital records carry
                // different LINKMAN values appears once for each distinct value.
                string strSql = @"SELECT DISTINCT A.*,B.LINKMAN FROM T_PATIENT_INFO A,H_INHOS_RECORD B WHERE A.DIAGNOSEID = B.DIAGNOSEID";
                // A plain DataSet rather than PatientInfoData, so the table's schema comes only
                // from the query.
                DataSet patientInfo = new DataSet();
                this.data.ExecuteDataset(strSql, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }

        /// <summary>
        /// 查询已出院病人信息
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet QueryLeavePateintInfo(DateTime startTime, DateTime EndTime)
        {
            try
            {
                // BETWEEN includes both ends, so a discharge stamped exactly at EndTime is
                // included. Time parts count, so an EndTime at midnight leaves out the rest of
                // that day.
                string strSql = @"SELECT DISTINCT A.*,B.LINKMAN FROM T_PATIENT_INFO A,H_LEAVEHOS_RECORD B WHERE A.DIAGNOSEID = B.DIAGNOSEID AND LEAVEHOSDATE BETWEEN :startTime AND :EndTime";
                DataSet patientInfo = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":startTime", startTime);
                parameters.Add(":EndTime", EndTime);
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }


        /// <summary>
        /// 取得住院病人集合
        /// </summary>
        /// <param name="officeid">科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet QueryInHosPateintInfo(string officeid, string inHosID)
        {
            try
            {
                // Each row joins the in-hospital record, the patient, the office and the charge
                // kind; an in-hospital record whose FEETYPEID has no charge kind, or whose office
                // is missing, is dropped.
                string strSql = @" SELECT INHOSSTATE,CHARGEKIND,TOTALCONSUMEMONEY,FEETYPEID,INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.RANK,T_PATIENT_INFO.SECRECYCLASS  ,INHOSOFFICEID,CAUTIONERID,T_OFFICE.OFFICE,OFFICEBEDID  FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE  ,S_CHARGE_KIND  WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID   AND T_OFFICE.OFFICEID=H_INHOS_RECORD.INHOSOFFICEID  AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID   AND T_OFFICE.OFFICEID= :OFFICEID";
                // The optional INHOSID filter is added to the SQL and to the parameters under the
                // same IsNullOrEmpty test, so the two stay in step. Null or empty means all
                // in-hospital records of the office.
                if (!String.IsNullOrEmpty(inHosID))
                {
                    strSql += " And H_INHOS_RECORD.INHOSID=:INHOSID";
                }
                DataSet patientInfo = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // Unlike the office lookups above, the office id is bound as the caller's string,
                // with no integer conversion.
                parameters.Add(":OFFICEID", officeid);
                if (!String.IsNullOrEmpty(inHosID))
                {
                    parameters.Add(":INHOSID", inHosID);
                }
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }


        /// <summary>
        /// 取得住院病人集合
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet QueryInHosPateintInfo(string inHosID)
        {
            try
            {
                // The same joins as the office overload, filtered by INHOSID alone; the result is
                // one row per matching in-hospital record.
                string strSql = @" SELECT INHOSSTATE,CHARGEKIND,TOTALCONSUMEMONEY,FEETYPEID,INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.RANK,T_PATIENT_INFO.SECRECYCLASS  ,INHOSOFFICEID,CAUTIONERID,T_OFFICE.OFFICE,OFFICEBEDID  FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE  ,S_CHARGE_KIND  WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID   AND T_OFFICE.OFFICEID=H_INHOS_RECORD.INHOSOFFICEID  AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID  And H_INHOS_RECORD.INHOSID=:INHOSID";
            
                DataSet patientInfo = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", inHosID);
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }

        /// <summary>
        /// 取得门诊初始化病人集合
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet QueryClinicPateintInfo()
        {
            try
            {
                // Every patient with at least one registration, reduced to one row per patient
                // record by DISTINCT.
                string strSql = @"SELECT DISTINCT A.* FROM T_PATIENT_INFO A,T_REGISTER_INFO B WHERE A.DIAGNOSEID = B.DIAGNOSEID";
                DataSet patientInfo = new DataSet();
                this.data.ExecuteDataset(strSql, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }

        /// <summary>
        /// 取得门诊初始化病人集合
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindPateintByRegisterID(string RegisterID)
        {
            try
            {
                // The LEFT JOIN keeps patients with no in-hospital record, whose
                // ENTERHOSDIAGNOSEID comes back null. DISTINCT merges rows that are identical
                // across the listed columns, so a patient with several in-hospital records can
                // still return several rows.
                string strSql = @" SELECT DISTINCT A.POLICY,A.COMPACTUNIT,A.CODENO,A.DIAGNOSEID,A.IDENTITYNAME,A.SPELLNO,A.CUSTOMNO,  A.STROKENO,A.PATIENTNAME,A.SEX,A.BIRTHDAY,A.AGE,A.MARRIAGESTATUS,A.NATIONALITY,A.COUNTYSANJAK,  A.IDENTITYCARD,A.ADDRESS,A.CASENUMBER,A.EMPLOYMENT,A.TELEPHONE,A.MOBILE,A.UNITPOSTCODE,  A.SICKTYPE,A.UNITTELEPHONE,A.CARDID,A.MEDICARESAFETYID,A.MARK,A.MEDICARETYPE,A.WORKUNIT,  A.REGISTEREDADDRESS,A.NATION,A.POSTALCODE,A.REGISTEREDTELE,A.ACCESSIONTIME,A.HOMEPLACE,  A.INSURER,A.AGEUNIT,A.AVOIRDUPOIS,A.RANK,A.SECRECYCLASS,C.ENTERHOSDIAGNOSEID  FROM T_PATIENT_INFO A  LEFT JOIN H_INHOS_RECORD C  ON  A.DIAGNOSEID =C.DIAGNOSEID ,T_REGISTER_INFO B  WHERE A.DIAGNOSEID = B.DIAGNOSEID  AND B.REGISTERID=:REGISTERID ";
                PatientInfoData patientInfo = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":REGISTERID", RegisterID);
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }

        /// <summary>
        /// 通过诊疗号查找病人信息(审方系统用)
        /// </summary>
        /// <param name="Diagnoseid">诊疗号</param>
        /// <returns>DataSet</returns>
        public DataSet FindPateintByDiagnoseID(string Diagnoseid)
        {
            try
            {
                // A single-table lookup by key with the same explicit column list as
                // FindPateintByRegisterID, without the in-hospital diagnosis column.
                string strSql = @" SELECT DISTINCT A.POLICY,A.COMPACTUNIT,A.CODENO,A.DIAGNOSEID,A.IDENTITYNAME,A.SPELLNO,A.CUSTOMNO,  A.STROKENO,A.PATIENTNAME,A.SEX,A.BIRTHDAY,A.AGE,A.MARRIAGESTATUS,A.NATIONALITY,A.COUNTYSANJAK,  A.IDENTITYCARD,A.ADDRESS,A.CASENUMBER,A.EMPLOYMENT,A.TELEPHONE,A.MOBILE,A.UNITPOSTCODE,  A.SICKTYPE,A.UNITTELEPHONE,A.CARDID,A.MEDICARESAFETYID,A.MARK,A.MEDICARETYPE,A.WORKUNIT,  A.REGISTEREDADDRESS,A.NATION,A.POSTALCODE,A.REGISTEREDTELE,A.ACCESSIONTIME,A.HOMEPLACE,  A.INSURER,A.AGEUNIT,A.AVOIRDUPOIS,A.RANK,A.SECRECYCLASS FROM T_PATIENT_INFO A   WHERE A.DIAGNOSEID =:DIAGNOSEID ";
                PatientInfoData patientInfo = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":DIAGNOSEID", Diagnoseid);
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }
     


        /// <summary>
        /// 通过住院号查找病人发票(住院病人基本信息)
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>DataSet</returns>
        public DataSet FindPateintInfoByInHosID(string InHosID)
        {
            try
            {
                // B.ADDRESS is aliased ADDRESS_B so that it does not collide with the patient's
                // own ADDRESS column from A.*.
                string strSql = "SELECT DISTINCT A.*,B.LINKMAN,B.ADDRESS AS ADDRESS_B ,B.ENTERHOSDIAGNOSEID FROM T_PATIENT_INFO A,H_INHOS_RECORD B WHERE A.DIAGNOSEID = B.DIAGNOSEID AND INHOSID=:INHOSID";
                PatientInfoData patientInfo = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }


        /// <summary>
        /// 通过住院号查找病人发票(出院病人基本信息)
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>DataSet</returns>
        public DataSet FindLeavePateintInfoByInHosID(string InHosID)
        {
            try
            {
                // The same shape as the in-hospital version, but joined to H_LEAVEHOS_RECORD, so
                // only discharged stays match the INHOSID.
                string strSql = "SELECT DISTINCT A.*,B.LINKMAN ,B.ENTERHOSDIAGNOSEID FROM T_PATIENT_INFO A,H_LEAVEHOS_RECORD B WHERE A.DIAGNOSEID = B.DIAGNOSEID AND INHOSID=:INHOSID";
                PatientInfoData patientInfo = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                this.data.ExecuteDataset(strSql, parameters, patientInfo, "T_PATIENT_INFO");
                return patientInfo;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }


        /// <summary>
        /// 通過挂号编号查找患者信息
        /// </summary>
        /// <param name="registerId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByRegisterId(string registerId)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsResult = new DataSet();
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);
                // Only schedule rows of the fixed registration type with CANCELMARK 0 match, so a
                // cancelled registration returns an empty table. The schedule columns are added to
                // every patient column.
                strSql = @" SELECT  TP.*,FS.REGISTERID,FS.QUEUETIME,FS.COORDINATORID,FS.QUEUEORDER,FS.EXAMINENAME "+
                          " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,T_REGISTER_INFO  TR " + 
                          " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID AND FS.REGISTERID = TR.REGISTERID " + 
                          " AND FS.REGISTERID = :REGISTERID AND FS.SCHEDULTYPE='挂号' AND FS.CANCELMARK =0 ";
                sqlParams.Add(":REGISTERID",registerId);
                this.data.ExecuteDataset(strSql, sqlParams, dsResult, "T_PATIENT_INFO");
                return dsResult;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 通過处置号查找患者信息
        /// </summary>
        /// <param name="coordinatorid"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByCoordinatorid(string coordinatorid)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData ds = new PatientInfoData();
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);
                // The inner join to F_DIAGNOSE means a coordinator id with no diagnosis row
                // returns nothing; SICKNESSNAME1 is renamed SICKNESSNAME in the result.
                strSql = @" SELECT DISTINCT TP.*,FS.REGISTERID,FS.QUEUETIME,FS.COORDINATORID,FD.SICKNESSNAME1  SICKNESSNAME "+
                          " FROM F_SCHEDUL  FS,T_PATIENT_INFO  TP,F_DIAGNOSE  FD "+
                          " WHERE FS.DIAGNOSEID = TP.DIAGNOSEID  AND FS.COORDINATORID = FD.COORDINATORID "+
                          " AND FS.COORDINATORID= :COORDINATORID ";
                sqlParams.Add(":COORDINATORID", coordinatorid);
                this.data.ExecuteDataset(strSql, sqlParams, ds, "T_PATIENT_INFO");
                return ds;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 通過诊疗号查找患者信息
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByDiagnoseid(string Diagnoseid)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData ds = new PatientInfoData();
                QueryParameterCollection param = new QueryParameterCollection(1);
                // The constant placeholder columns, and ACCESSIONTIME renamed OPERATEDATE, give
                // this result the same extra column names as the registration query in
                // FindRegisteridORPatientInfoByDiagnoseid, which uses this method as its fallback.
                // The LEFT JOIN gives one row per in-hospital record, or a single row with null
                // in-hospital columns when there is none.
                strSql = @"SELECT TP.*,'' COORDINATORID,'' REGISTERID,'' OFFICE,'' USERNAME,ACCESSIONTIME OPERATEDATE,C.ENTERHOSDIAGNOSEID,LINKMAN "+ 
                         "FROM T_PATIENT_INFO TP left join  H_INHOS_RECORD C on  C.DIAGNOSEID =  TP.DIAGNOSEID  "+
                         "WHERE TP.DIAGNOSEID = :DIAGNOSEID  ";
                param.Add(":DIAGNOSEID", Diagnoseid);
                this.data.ExecuteDataset(strSql, param, ds, "T_PATIENT_INFO");
                return ds;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 根据挂号编码或处置ID为患者设置一卡通卡号
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <param name="cardID"></param>
        public void updateCardID(string Diagnoseid, string cardID)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData ds = new PatientInfoData();
                QueryParameterCollection param = new QueryParameterCollection(1);
                // Before assigning, the card number is looked up to see whether any patient
                // already holds it.
                strSql = @"SELECT * FROM T_PATIENT_INFO  WHERE CARDID =:CARDID ";
                param.Add(":CARDID", cardID);
                this.data.ExecuteDataset(strSql, param, ds, "T_PATIENT_INFO");
                // The card is taken: if its first holder is the same patient the method returns
                // without writing; otherwise it throws. For example, with card K held by patient
                // 5, (5, K) does nothing and (6, K) throws. Only row 0 is compared when several
                // patients share the card.
                if (ds.Tables["T_PATIENT_INFO"].Rows.Count >= 1)
                {
                    if (ds.Tables["T_PATIENT_INFO"].Rows[0]["DIAGNOSEID"].ToString() == Diagnoseid)
                    {
                        return;
                    }
                    // This exception is caught by the catch below and wrapped once more before it
                    // reaches the caller.
                    throw new LogonException("该卡号已经被使用！");
                }
                
                string strSqlupdate = string.Empty;
                QueryParameterCollection paramUpdate = new QueryParameterCollection(2);
                // Reached only when no patient holds the card; it overwrites any card the patient
                // already had.
                strSqlupdate = "UPDATE T_PATIENT_INFO SET CARDID =:CARDID  WHERE DIAGNOSEID = :DIAGNOSEID";
                paramUpdate.Add(":CARDID", cardID);
                paramUpdate.Add(":DIAGNOSEID", Diagnoseid);
                int i = data.ExecuteNonQuery(strSqlupdate, paramUpdate);
                // Zero rows updated means the DIAGNOSEID does not exist.
                if (i == 0) throw new LogonException("病人信息更新失败！");
            
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 根据卡号查找病人信息
        /// </summary>
        /// <param name="CardID"></param>
        /// <returns></returns>
        public DataSet FindByCardID(string CardID)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData ds = new PatientInfoData();
                QueryParameterCollection param = new QueryParameterCollection(1);
                // Selects every column, including those the object overload leaves out; string
                // arguments resolve to this overload.
                strSql = @"SELECT * FROM T_PATIENT_INFO  WHERE CARDID =:CARDID";
                param.Add(":CARDID", CardID);
                this.data.ExecuteDataset(strSql, param, ds, "T_PATIENT_INFO");
                return ds;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 挂号转诊修改病人入院登记单的主治医师
        /// </summary>
        public void UpdateMainDoctor(string inHosID, string mainDocotrUserID)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData ds = new PatientInfoData();
                QueryParameterCollection param = new QueryParameterCollection(2);
                // The doctor is found by a subquery on t_operator by user id. A user id with no
                // operator sets REGISTERDOCTORID to null, and several matches make the database
                // reject the statement. No affected-row check follows, so an INHOSID with no
                // record completes silently.
                strSql = @"update E_PATIENTPADRECORD  set  REGISTERDOCTORID = (select operatorid from t_operator where userid=:MAINDOCOTRUSERID ) where INHOSID=:INHOSID";
                param.Add(":MAINDOCOTRUSERID", mainDocotrUserID);
                param.Add(":INHOSID", inHosID);
                int i = data.ExecuteNonQuery(strSql, param);
              
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 通過诊疗号查找有效的挂号记录窗口和医生姓名等记录，按照操作时间排序,如果患者没进行有效挂号则返回病人信息
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <returns></returns>
        public DataSet FindRegisteridORPatientInfoByDiagnoseid(string Diagnoseid)
        {
            try
            {
                // The configured validity period is read as text and converted with
                // Convert.ToInt32 below, so it must hold a whole number of days.
                string pValidDate = Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号有效期限"].DefaultValue;
                string sqlCmd = string.Empty;
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                //考虑到当天内正常挂号不收诊金的情况(即所有未被接诊的有效挂记录均应查出
                sqlCmd = @" SELECT R.REGISTERID,O.OFFICE,U.USERNAME,R.OPERATEDATE,P.* ,FS.COORDINATORID  "+
						  " FROM T_REGISTER_INFO R,T_PATIENT_INFO P,T_OFFICE O,T_USERS U ,F_SCHEDUL FS "+
						  " WHERE R.DIAGNOSEID = P.DIAGNOSEID AND R.REGISTEROFFICEID = O.OFFICEID  "+
						  " AND FS.REGISTERID = R.REGISTERID  "+
						  " AND R.DOCTORID = U.USERID AND U.USERID <> '-1'"+
						  " AND R.DIAGNOSEID = :DIAGNOSEID  AND R.CANCELMARK = 0 "+
						  " AND R.OPERATEDATE > :CURRENTTIME and FS.QUEUETIME>:CURRENTTIME "+
						  " UNION ALL "+
						  " SELECT R.REGISTERID,O.OFFICE,'' AS USERNAME,R.OPERATEDATE,P.*,FS.COORDINATORID "+
						  " FROM T_REGISTER_INFO R,T_PATIENT_INFO P,T_OFFICE O ,F_SCHEDUL FS "+
						  " WHERE R.DIAGNOSEID = P.DIAGNOSEID AND R.REGISTEROFFICEID = O.OFFICEID "+
						  " AND FS.REGISTERID = R.REGISTERID  " +
						  " AND R.DOCTORID = '-1' AND R.DIAGNOSEID = :DIAGNOSEID AND R.CANCELMARK = 0 "+
						  " AND R.OPERATEDATE > :CURRENTTIME and FS.QUEUETIME>:CURRENTTIME " +
                          " ORDER BY OPERATEDATE DESC ";
                
               

                // The same DIAGNOSEID and cutoff placeholders appear in both branches of the
                // union. The first branch takes registrations with a real doctor, joined to
                // T_USERS for the name; the second takes those whose doctor is '-1' and returns an
                // empty USERNAME. The ORDER BY sorts the combined rows newest first.
                parameters.Add(":DIAGNOSEID", Diagnoseid);
                // The cutoff is the current moment minus N days, time of day included: with N = 3,
                // a registration made 71 hours ago is kept and one made 73 hours ago is not. Both
                // OPERATEDATE and QUEUETIME must be later than the cutoff.
                parameters.Add(":CURRENTTIME", System.DateTime.Now.AddDays(-Convert.ToInt32(pValidDate)));
                this.data.ExecuteDataset(sqlCmd, parameters, dsResult, "T_PATIENT_INFO");
                // Tables[0] is the table the query just filled. With no valid registration, the
                // patient-only query, with its matching placeholder columns, is returned instead;
                // it is also empty if the DIAGNOSEID does not exist.
                if (dsResult.Tables[0].Rows.Count == 0)
                {
                    return FindPatientInfoByDiagnoseid(Diagnoseid);
                }
                return dsResult;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }


        /// <summary>
        /// 通過诊疗号查找有效的挂号记录窗口和医生姓名等记录，按照操作时间排序,如果患者没进行有效挂号则返回病人信息 门诊划价和收费菜单用,2009-12-02
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <returns></returns>
        public DataSet FindRegisteridORPatientInfoByDiagnoseidCD(string Diagnoseid)
        {
            try
            {
                // This is the same period setting as the method above, but the cutoff at 1115 is
                // based on Today, not on Now.
                string pValidDate = Sylatro.Framework.Common.SystemInfo.SystemConfigs["挂号有效期限"].DefaultValue;
                string sqlCmd = string.Empty;
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                //考虑到当天内预约单为收诊金的情况
                sqlCmd = @" SELECT R.REGISTERID,O.OFFICE,U.USERNAME,R.OPERATEDATE,P.* ,FS.COORDINATORID  "+
						  " FROM T_REGISTER_INFO R,T_PATIENT_INFO P,T_OFFICE O,T_USERS U ,F_SCHEDUL FS "+
						  " WHERE R.DIAGNOSEID = P.DIAGNOSEID AND R.REGISTEROFFICEID = O.OFFICEID  "+
						  " AND FS.REGISTERID = R.REGISTERID  "+
						  " AND R.DOCTORID = U.USERID AND U.USERID <> '-1'"+
						  " AND R.DIAGNOSEID = :DIAGNOSEID  AND R.CANCELMARK = 0 "+
						  " AND R.OPERATEDATE > :CURRENTTIME "+
						  " UNION ALL "+
						  " SELECT R.REGISTERID,O.OFFICE,'' AS USERNAME,R.OPERATEDATE,P.*,FS.COORDINATORID "+
						  " FROM T_REGISTER_INFO R,T_PATIENT_INFO P,T_OFFICE O ,F_SCHEDUL FS "+
						  " WHERE R.DIAGNOSEID = P.DIAGNOSEID AND R.REGISTEROFFICEID = O.OFFICEID "+
						  " AND FS.REGISTERID = R.REGISTERID  " +
						  " AND R.DOCTORID = '-1' AND R.DIAGNOSEID = :DIAGNOSEID AND R.CANCELMARK = 0 "+
						  " AND R.OPERATEDATE > :CURRENTTIME "+
						  " UNION ALL "+
						  " SELECT R.BESPEAKID as REGISTERID,O.OFFICE,U.USERNAME,R.OPERATEDATE,P.* ,FS.COORDINATORID  "+
						  " FROM T_BESPEAK_REGISTER R,T_PATIENT_INFO P,T_OFFICE O,T_USERS U ,F_SCHEDUL FS "+
						  " WHERE R.DIAGNOSEID = P.DIAGNOSEID AND R.BESPEAKOFFICEID = O.OFFICEID  "+
						  " AND FS.REGISTERID = R.BESPEAKID AND R.BESPEAKID LIKE 'C%' " +
						  " AND R.BESPEAKDOCTORID = U.USERID"+
						  " AND R.DIAGNOSEID = :DIAGNOSEID  AND R.CANCELMARK = 0 "+
						  " AND R.OPERATEDATE > :CURRENTTIME ";
                      
                
                // A third union branch adds bookings from T_BESPEAK_REGISTER whose BESPEAKID
                // starts with C, returned under the REGISTERID column. There is no QUEUETIME
                // condition and no ORDER BY, so the row order is not defined.
                parameters.Add(":DIAGNOSEID", Diagnoseid);
                // Today is midnight, so with N = 3 the cutoff is midnight three days back: the
                // window holds the three previous whole days plus today, whatever the current
                // hour.
                parameters.Add(":CURRENTTIME", System.DateTime.Today.AddDays(-Convert.ToInt32(pValidDate)));
                this.data.ExecuteDataset(sqlCmd, parameters, dsResult, "T_PATIENT_INFO");
                if (dsResult.Tables[0].Rows.Count == 0)
                {
                    // As above, an empty result falls back to the patient-only query so that
                    // callers always get the same column names.
                    return FindPatientInfoByDiagnoseid(Diagnoseid);
                }
                return dsResult;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        /// <summary>
        /// 门诊医生修改病人基本信息
        /// </summary>
        /// <param name="datatable"></param>
        public void UpdatePatientInfo(DataTable datatable)
        {
            string strUPDSql = "";
            // Only the first row is used, and it is read outside the try: an empty table throws an
            // IndexOutOfRangeException straight to the caller.
            DataRow dr = datatable.Rows[0];
            try
            {
                // Only these listed columns change; all other patient columns keep their stored
                // values, and DIAGNOSEID picks the record.
                strUPDSql = @"UPDATE T_PATIENT_INFO SET AGE = :AGE,BIRTHDAY=:BIRTHDAY ,AGEUNIT = :AGEUNIT,AVOIRDUPOIS=:AVOIRDUPOIS,PATIENTNAME=:PATIENTNAME,SEX=:SEX,ADDRESS=:ADDRESS,SICKTYPE=:SICKTYPE,PATHOPHYSIOLOGICAL=:PATHOPHYSIOLOGICAL,ALLERGY=:ALLERGY,IDENTITYCARD=:IDENTITYCARD,IDENTITYNAME=:IDENTITYNAME,TELEPHONE=:TELEPHONE WHERE DIAGNOSEID =:DIAGNOSEID";
                QueryParameterCollection parameters = new QueryParameterCollection(10);
                // Every value is bound as text through ToString, so a DBNull column is sent as
                // empty text, and dates and numbers are sent in their culture-dependent text form
                // for the database to convert.
                parameters.Add(":PATIENTNAME", dr["PATIENTNAME"].ToString());
                parameters.Add(":SEX", dr["SEX"].ToString());
                parameters.Add(":AGE", dr["AGE"].ToString());
                parameters.Add(":BIRTHDAY", dr["BIRTHDAY"].ToString());
                parameters.Add(":AGEUNIT", dr["AGEUNIT"].ToString());
                parameters.Add(":AVOIRDUPOIS", dr["AVOIRDUPOIS"].ToString());
                parameters.Add(":DIAGNOSEID", dr["DIAGNOSEID"].ToString());
                parameters.Add(":ADDRESS", dr["ADDRESS"].ToString());
                parameters.Add(":SICKTYPE", dr["SICKTYPE"].ToString());
                parameters.Add(":PATHOPHYSIOLOGICAL", dr["PATHOPHYSIOLOGICAL"].ToString());
                parameters.Add(":ALLERGY", dr["ALLERGY"].ToString());
                parameters.Add(":IDENTITYCARD", dr["IDENTITYCARD"].ToString());
                parameters.Add(":IDENTITYNAME", dr["IDENTITYNAME"].ToString());
                parameters.Add(":TELEPHONE", dr["TELEPHONE"].ToString());
                // The affected-row count is not checked, so an unknown DIAGNOSEID completes
                // without error.
                data.ExecuteNonQuery(strUPDSql, parameters);

                
            }
            catch (Exception e)
            {
                // Unlike the other methods, this throws a plain Exception carrying only the
                // message. Callers that catch LogonException do not catch failures from here, and
                // the original stack and inner exception do not come with it.
                throw new Exception(e.Message);
            }


        }

        /// <summary>
        /// 按病人姓名查找病人信息
        /// </summary>
        /// <param name="patientName"></param>
        /// <returns></returns>
        public DataSet FindPatientInfo(string patientName)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData dsResult = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // An exact name match, inner-joined to H_INHOS_RECORD, so only patients with an
                // in-hospital record appear, one row per record.
                strSql = @"SELECT T_PATIENT_INFO.*, LINKMAN , H_INHOS_RECORD.ENTERHOSDIAGNOSEID " + 
                        " FROM T_PATIENT_INFO,H_INHOS_RECORD " + 
                        "  WHERE PATIENTNAME =:PATIENTNAME and  T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID";
                parameters.Add(":PATIENTNAME", patientName);
                this.data.ExecuteDataset(strSql, parameters, dsResult, "T_PATIENT_INFO");
                return dsResult;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }

        public DataSet FindPatientInfoNameOrid(string patientName, string DIAGNOSEID)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData dsResult = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // A non-empty name takes priority and searches discharged stays by exact name; the
                // id is used only when the name is empty.
                if (patientName != "")
                {
                    strSql = @"SELECT T_PATIENT_INFO.*, LINKMAN , H_LEAVEHOS_RECORD.ENTERHOSDIAGNOSEID " +
                       " FROM T_PATIENT_INFO,H_LEAVEHOS_RECORD " +
                       "  WHERE PATIENTNAME =:PATIENTNAME and  T_PATIENT_INFO.DIAGNOSEID =H_LEAVEHOS_RECORD.DIAGNOSEID";
                    parameters.Add(":PATIENTNAME", patientName);
                }
                else if (DIAGNOSEID != "")
                {
                    // Built like FindPatientInfoByDiagnoseid, including the placeholder columns,
                    // but left-joined to the discharge table instead of the in-hospital table.
                    strSql = @"SELECT TP.*,'' COORDINATORID,'' REGISTERID,'' OFFICE,'' USERNAME,ACCESSIONTIME OPERATEDATE,C.ENTERHOSDIAGNOSEID,LINKMAN " +
                             "FROM T_PATIENT_INFO TP left join  H_LEAVEHOS_RECORD C on  C.DIAGNOSEID =  TP.DIAGNOSEID  " +
                             "WHERE TP.DIAGNOSEID = :DIAGNOSEID  ";
                    parameters.Add(":DIAGNOSEID", DIAGNOSEID);
                }

                this.data.ExecuteDataset(strSql, parameters, dsResult, "T_PATIENT_INFO");
                return dsResult;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }


        /// <summary>
        /// 根据诊疗号查找病人信息
        /// </summary>
        /// <param name="diagnoseidC"></param>
        /// <returns></returns>
        public DataSet FindPatientSickType(string diagnoseidC)
        {
            try
            {
                string strSql = string.Empty;
                PatientInfoData dsResult = new PatientInfoData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // The LEFT JOIN keeps the patient when SICKTYPE matches no charge kind, with
                // CHARGEKIND returned as null.
                strSql = @" SELECT T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.HOMEPLACE,S.CHARGEKIND "
                       + " FROM T_PATIENT_INFO " + " T left join S_CHARGE_KIND S on T.SICKTYPE=S.CHARGEKINDID " + " WHERE T.DIAGNOSEID=:DIAGNOSEID ";
                parameters.Add(":DIAGNOSEID", diagnoseidC);
                this.data.ExecuteDataset(strSql, parameters, dsResult, "T_PATIENT_INFO");
                return dsResult;
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
        }


        /// <summary>
        /// 查找所有实体
        /// </summary>
        /// <returns>实体DataSet</returns>
        public DataSet FindCardPatientinfoByCondition(string Condition)
        {
            try
            {
                // Condition is appended after the fixed join conditions, so it has to continue the
                // WHERE clause (for example by starting with AND) or be empty. A patient appears
                // only when the card authorisation row matches both DIAGNOSEID and CARDID.
                string strSql = @"SELECT A.*,B.* FROM T_PATIENT_INFO A,T_CARD_AUTHORIZATION B WHERE A.DIAGNOSEID=B.DIAGNOSEID AND a.CARDID=b.CARDID " + Condition;
                DataSet entityData = new DataSet();
                this.data.ExecuteDataset(strSql, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }

        #region 获取门诊统计【流水账】
        /// <summary>
        /// 获取门诊统计【流水账】
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="UseConfine">消费类别</param>
        /// <returns></returns>
        public DataSet FindPatientInfoAll(DateTime startTime, DateTime endTime, string UseConfine)
        {
            DataSet ds = new DataSet();
            string sql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // The fixed "all" literal skips the charge-kind filter. A null UseConfine fails on
                // Equals and is reported as a LogonException.
                if (UseConfine.Equals("全部"))
                {
                    // Both branches keep only uncancelled detail-account rows inside the inclusive
                    // time range whose charge kind has one of two fixed use-confine literals,
                    // ordered by operation time.
                    sql = @"SELECT p.patientname,p.sex,p.age,p.workunit,a.money,a.selfmoney,a.DISCOUNTDEFRAY,a.operatedate,o.operatorname"
                    + ",s.chargeitem FROM T_PATIENT_INFO p,D_DETAIL_ACCOUNT a,t_operator o,D_SUMMARY_INFO s,S_CHARGE_KIND k where p.diagnoseid = a.diagnoseid and o.operatorId = a.operatorId "
                    + "and s.itemid = a.itemid and a.operatedate between :StartTime and :EndTime and a.cancelmark = 0 and a.SICKTYPEID = k.CHARGEKINDID and (k.useconfine = '门诊' or k.useconfine = '全院') ORDER BY A.OPERATEDATE";

		  
                    // The arguments are already DateTime, so Convert.ToDateTime returns them
                    // unchanged.
                    parameters.Add(":StartTime", Convert.ToDateTime(startTime));
                    parameters.Add(":EndTime", Convert.ToDateTime(endTime));
                }
                else
                {
                    sql = @"SELECT p.patientname,p.sex,p.age,p.workunit,a.money,a.selfmoney, a.DISCOUNTDEFRAY ,a.operatedate,o.operatorname"
                    + ",s.chargeitem FROM T_PATIENT_INFO p,D_DETAIL_ACCOUNT a,t_operator o,D_SUMMARY_INFO s,S_CHARGE_KIND k where p.diagnoseid = a.diagnoseid and o.operatorId = a.operatorId "
                    + "and s.itemid = a.itemid and a.operatedate between :StartTime and :EndTime and "
                    +" a.cancelmark = 0 and "
                    + " a.SICKTYPEID = k.CHARGEKINDID and (k.useconfine = '门诊' or k.useconfine = '全院') and k.chargekind = :UseConfine ORDER BY A.OPERATEDATE";
                    parameters.Add(":StartTime", Convert.ToDateTime(startTime));
                    parameters.Add(":EndTime", Convert.ToDateTime(endTime));
                    parameters.Add(":UseConfine", Convert.ToString(UseConfine));
                }
                // No table name is passed here, so the table name comes from the data-access
                // layer's default rather than T_PATIENT_INFO.
                data.ExecuteDataset(sql, parameters, ds);
                return ds;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }
        #endregion

        #region 按照证件号查询已办过卡的最后一次就诊记录
        
        /// <summary>
        /// 查找证件号对应的最后一张有效已办过卡记录病人集合
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindPatientInfoCardIDIsNotNull(string identityCard, string strPATIENTNAME)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                PatientInfoData entityData = new PatientInfoData();
                // The numeric cast in ORDER BY is written in each database's own syntax: to_number
                // for Oracle and INT() otherwise. Either way, row 0 of the result has the highest
                // numeric DIAGNOSEID among records with that identity card and exact name.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    strSql = "SELECT * FROM T_PATIENT_INFO WHERE IDENTITYCARD = :IDENTITYCARD AND PATIENTNAME=:PATIENTNAME AND (CARDID <> '' OR CARDID IS NOT NULL) ORDER BY to_number(DIAGNOSEID) DESC";
                }
                else
                {
                    strSql = "SELECT * FROM T_PATIENT_INFO WHERE IDENTITYCARD = :IDENTITYCARD AND PATIENTNAME=:PATIENTNAME AND (CARDID <> '' OR CARDID IS NOT NULL) ORDER BY INT(DIAGNOSEID) DESC";
                    
                }
                parameters.Add(":IDENTITYCARD", identityCard);
                parameters.Add(":PATIENTNAME", strPATIENTNAME);
                this.data.ExecuteDataset(strSql, parameters, entityData, "T_PATIENT_INFO");

                return entityData;
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }
        #endregion

        #region 根据诊疗号更新感染的工作单位
        /// <summary>
        /// 根据诊疗号更新感染的工作单位
        /// </summary>
        /// <param name="DiagnoseID"></param>
        public void UpdateWorkUnitByDiagnoseID(string DiagnoseID,string WorkUnit)
        {
            try
            {
                // Placeholders here use the @ prefix, and the names added below carry the same
                // prefix. The affected-row count is not checked, so an unknown DIAGNOSEID
                // completes silently.
                string sql = "update T_PATIENT_INFO set WORKUNIT=@WORKUNIT where DIAGNOSEID=@DIAGNOSEID";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@DIAGNOSEID", DiagnoseID);
                parameters.Add("@WORKUNIT", WorkUnit);
                data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region 公卫 根据诊疗号更新联系电话
        /// <summary>
        /// 修改病人联系电话
        /// </summary>
        /// <param name="diagnoseID">诊疗号</param>
        /// <param name="telephone">电话</param>
        public void UpdateTelephoneByDiagnoseID(string diagnoseID, string telephone)
        {
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Also uses @ placeholders. Unlike the work-unit update, a zero row count throws,
                // and the throw is wrapped once more by the catch.
                string strSqlupdate = "update T_PATIENT_INFO set TELEPHONE=@TELEPHONE where DIAGNOSEID=@DIAGNOSEID";
                parameters.Add("@DIAGNOSEID", diagnoseID);
                parameters.Add("@TELEPHONE", telephone);
                int i = data.ExecuteNonQuery(strSqlupdate, parameters);
                if (i == 0)
                {
                    throw new LogonException("病人信息更新失败！");
                }
            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }
        #endregion

        #region 取得门诊修改成功的医嘱集合
        /// <summary>
        /// 取得门诊修改成功的医嘱集合
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet QueryInHosPateintInfoByNoExec(string officeid, string inHosID)
        {
            try
            {
                // Combines unexecuted entries, where TRUEEXECDATE is null, from C_LTMEDORDEXEC and
                // C_TEMPMEDORDEXEC for the office, matching on INHOSID and CURRENTINHOSMARK. The
                // outer DISTINCT then leaves one row per bed and patient however many entries are
                // pending. Age and age unit come from the in-hospital record, not from the patient
                // table.
                string strSql = @" SELECT DISTINCT * FROM (  SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,OFFICEBEDID,SEX,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT  "+
							    " FROM H_INHOS_RECORD,C_LTMEDORDEXEC,T_PATIENT_INFO  "+
							    " WHERE H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID  "+
							    " AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK  "+
							    " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  "+
							    " AND TRUEEXECDATE IS NULL  "+
							    " AND H_INHOS_RECORD.INHOSOFFICEID = :OFFICEID  "+
							    " UNION ALL  "+
							    " SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,OFFICEBEDID,SEX,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT  "+
							    " FROM H_INHOS_RECORD,C_TEMPMEDORDEXEC,T_PATIENT_INFO  "+
							    " WHERE H_INHOS_RECORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID  "+
							    " AND H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK  "+
							    " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  "+
							    " AND H_INHOS_RECORD.INHOSOFFICEID = :OFFICEID  "+
							    " AND TRUEEXECDATE IS NULL) T ";
                // The optional filter is appended after the derived table's alias T, so it narrows
                // the combined rows. The SQL and the parameter are guarded by the same test.
                if (!String.IsNullOrEmpty(inHosID))
                {
                    strSql += " WHERE INHOSID=:INHOSID";
                }
                DataSet patientInfo = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID", officeid);
                if (!String.IsNullOrEmpty(inHosID))
                {
                    parameters.Add(":INHOSID", inHosID);
                }
                // No table name is passed, so the result table is named by the data-access layer's
                // default.
                this.data.ExecuteDataset(strSql, parameters, patientInfo);
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }
        }
        #endregion

        #region  查询充值信息(最后充值方式为非作废)
        /// <summary>
        /// 查询充值信息(最后充值方式为非作废)
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns></returns>
        public DataSet QueryCardBalance(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Sums ADDMONEY for each patient, DIAGNOSEID, top-up timestamp and business type,
                // excluding the fixed cancelled-type literal. For example, 50 and 30 added with
                // the same timestamp and type give one row of 80, while different timestamps give
                // two rows. The result columns use display aliases.
                string strSql = @" SELECT T2.PATIENTNAME AS 姓名,T1.DIAGNOSEID AS 诊疗号,SUM(T1.ADDMONEY) AS 充值金额,T1.ADDMONEYDATE AS 充值日期,"
                              + " T1.BUSINESSTYPE AS 充值方式  "
                              + " FROM T_CARD_SAVING AS T1,T_PATIENT_INFO AS T2  WHERE T1.DIAGNOSEID=T2.DIAGNOSEID "
                              + " AND T1.BUSINESSTYPE != '作废' AND T1.ADDMONEYDATE >:startTime and  T1.ADDMONEYDATE <= :endTime"
                              + " GROUP BY T2.PATIENTNAME,T1.DIAGNOSEID,T1.ADDMONEYDATE,T1.BUSINESSTYPE ";

                DataSet patientInfo = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // The range is exclusive at the start and inclusive at the end (> and <=), so a
                // top-up exactly at startTime is left out and one exactly at endTime is counted.
                parameters.Add(":startTime", startTime);
                parameters.Add(":endTime", endTime);
                this.data.ExecuteDataset(strSql, parameters, patientInfo);
                return patientInfo;

            }
            catch (Exception resultException)
            {
                throw new LogonException(resultException.Message, resultException);
            }

        }
       

        #endregion
    }



}
