/*
 * Maps the HIS_INSPECTION_SAMPLE table to HISInspectionSampleData entities through an IDataAccess
 * given at construction. Insert, Update and Delete bind values as @-prefixed parameters and return
 * the affected-row count, with Update and Delete locating the row by INSPECTION_ID. The read
 * methods build SELECT text from a default column list plus optional WHERE and ORDER BY fragments,
 * or take a caller's whole statement, then stream the reader through GetData, which turns the
 * current row into one entity. Overloads that take a bool decide whether their string is an
 * ordering or a full statement, and all read overloads funnel into the forms taking strings. Any
 * exception leaves as a LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using SystemFramework.NewCommon;
namespace EntityDAO.His.Common
{
    public class HISInspectionSampleDAO
    {
        /// <summary>
        /// Data access object from the constructor; every statement and reader in the class goes
        /// through it.
        /// </summary>
        private IDataAccess data;
        public HISInspectionSampleDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Form for callers needing no extra mapping; it passes a null callback.
        /// </summary>
        private HISInspectionSampleData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Reads the current row of a reader the caller has already advanced with Read. Each of the
        /// 25 columns is looked up by name, so a reader missing any of them fails here; this also
        /// binds any custom sqlText given to the read methods.
        /// </summary>
        private HISInspectionSampleData GetData(IDataReader reader, Action<IDataReader, HISInspectionSampleData> action)
        {
            HISInspectionSampleData entity = new HISInspectionSampleData();
            // DBNull columns are skipped, leaving the entity's default for that property; other
            // values are turned into text with ToString.
            if (!(reader["AGE_INPUT"] == DBNull.Value)) { entity.Age_input = reader["AGE_INPUT"].ToString(); }
            if (!(reader["CHECK_PERSON"] == DBNull.Value)) { entity.Check_person = reader["CHECK_PERSON"].ToString(); }
            // CHECK_TIME and READ_TIME become DateTime through Convert.ToDateTime, while
            // SAMPLING_TIME below stays a string.
            if (!(reader["CHECK_TIME"] == DBNull.Value)) { entity.Check_time = Convert.ToDateTime(reader["CHECK_TIME"]); }
            if (!(reader["CLINICAL_DIAGNOSES"] == DBNull.Value)) { entity.Clinical_diagnoses = reader["CLINICAL_DIAGNOSES"].ToString(); }
            if (!(reader["INPATIENT_ID"] == DBNull.Value)) { entity.Inpatient_id = reader["INPATIENT_ID"].ToString(); }
            if (!(reader["INSPECTION_ID"] == DBNull.Value)) { entity.Inspection_id = reader["INSPECTION_ID"].ToString(); }
            if (!(reader["INSPECTION_PERSON"] == DBNull.Value)) { entity.Inspection_person = reader["INSPECTION_PERSON"].ToString(); }
            if (!(reader["INSPECTION_STATE"] == DBNull.Value)) { entity.Inspection_state = reader["INSPECTION_STATE"].ToString(); }
            if (!(reader["OUTPATIENT_ID"] == DBNull.Value)) { entity.Outpatient_id = reader["OUTPATIENT_ID"].ToString(); }
            if (!(reader["PATIENT_BED"] == DBNull.Value)) { entity.Patient_bed = reader["PATIENT_BED"].ToString(); }
            if (!(reader["PATIENT_DEPT"] == DBNull.Value)) { entity.Patient_dept = reader["PATIENT_DEPT"].ToString(); }
            if (!(reader["PATIENT_NAME"] == DBNull.Value)) { entity.Patient_name = reader["PATIENT_NAME"].ToString(); }
            if (!(reader["PATIENT_SEX"] == DBNull.Value)) { entity.Patient_sex = reader["PATIENT_SEX"].ToString(); }
            if (!(reader["PATIENT_TYPE"] == DBNull.Value)) { entity.Patient_type = reader["PATIENT_TYPE"].ToString(); }
            if (!(reader["PATIENT_WARD"] == DBNull.Value)) { entity.Patient_ward = reader["PATIENT_WARD"].ToString(); }
            if (!(reader["READ_PERSON"] == DBNull.Value)) { entity.Read_person = reader["READ_PERSON"].ToString(); }
            if (!(reader["READ_STATE"] == DBNull.Value)) { entity.Read_state = reader["READ_STATE"].ToString(); }
            if (!(reader["READ_TIME"] == DBNull.Value)) { entity.Read_time = Convert.ToDateTime(reader["READ_TIME"]); }
            if (!(reader["REMARK"] == DBNull.Value)) { entity.Remark = reader["REMARK"].ToString(); }
            if (!(reader["REMARK_NAME"] == DBNull.Value)) { entity.Remark_name = reader["REMARK_NAME"].ToString(); }
            if (!(reader["REQUISITION_ID"] == DBNull.Value)) { entity.Requisition_id = reader["REQUISITION_ID"].ToString(); }
            if (!(reader["REQUISITION_PERSON"] == DBNull.Value)) { entity.Requisition_person = reader["REQUISITION_PERSON"].ToString(); }
            if (!(reader["SAMPLE_CLASS_NAME"] == DBNull.Value)) { entity.Sample_class_name = reader["SAMPLE_CLASS_NAME"].ToString(); }
            if (!(reader["SAMPLING_TIME"] == DBNull.Value)) { entity.Sampling_time = reader["SAMPLING_TIME"].ToString(); }
            if (!(reader["TEST_ORDER_NAME"] == DBNull.Value)) { entity.Test_order_name = reader["TEST_ORDER_NAME"].ToString(); }
            // The optional callback runs after the standard columns are mapped, so it can read
            // further columns from the same row or overwrite values already set.
            if (action != null) { action(reader, entity); }
            // Runs after the callback, so values from both the column mapping and the callback are
            // in place when AcceptChange is called.
            entity.AcceptChange();
            return entity;
        }
        public int Insert(HISInspectionSampleData entity)
        {
            // INSPECTION_ID is among the inserted columns, so the caller supplies the key; nothing
            // is read back after the insert.
            const string SQLTEXT = "INSERT INTO HIS_INSPECTION_SAMPLE (AGE_INPUT,CHECK_PERSON,CHECK_TIME,CLINICAL_DIAGNOSES,INPATIENT_ID,INSPECTION_ID,INSPECTION_PERSON,INSPECTION_STATE,OUTPATIENT_ID,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,READ_PERSON,READ_STATE,READ_TIME,REMARK,REMARK_NAME,REQUISITION_ID,REQUISITION_PERSON,SAMPLE_CLASS_NAME,SAMPLING_TIME,TEST_ORDER_NAME) VALUES (@AGE_INPUT,@CHECK_PERSON,@CHECK_TIME,@CLINICAL_DIAGNOSES,@INPATIENT_ID,@INSPECTION_ID,@INSPECTION_PERSON,@INSPECTION_STATE,@OUTPATIENT_ID,@PATIENT_BED,@PATIENT_DEPT,@PATIENT_NAME,@PATIENT_SEX,@PATIENT_TYPE,@PATIENT_WARD,@READ_PERSON,@READ_STATE,@READ_TIME,@REMARK,@REMARK_NAME,@REQUISITION_ID,@REQUISITION_PERSON,@SAMPLE_CLASS_NAME,@SAMPLING_TIME,@TEST_ORDER_NAME)";
            try
            {
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@AGE_INPUT", entity.Age_input);
				parameters.Add("@CHECK_PERSON", entity.Check_person);
				parameters.Add("@CHECK_TIME", entity.Check_time);
				parameters.Add("@CLINICAL_DIAGNOSES", entity.Clinical_diagnoses);
				parameters.Add("@INPATIENT_ID", entity.Inpatient_id);
				parameters.Add("@INSPECTION_ID", entity.Inspection_id);
				parameters.Add("@INSPECTION_PERSON", entity.Inspection_person);
				parameters.Add("@INSPECTION_STATE", entity.Inspection_state);
				parameters.Add("@OUTPATIENT_ID", entity.Outpatient_id);
				parameters.Add("@PATIENT_BED", entity.Patient_bed);
				parameters.Add("@PATIENT_DEPT", entity.Patient_dept);
				parameters.Add("@PATIENT_NAME", entity.Patient_name);
				parameters.Add("@PATIENT_SEX", entity.Patient_sex);
				parameters.Add("@PATIENT_TYPE", entity.Patient_type);
				parameters.Add("@PATIENT_WARD", entity.Patient_ward);
				parameters.Add("@READ_PERSON", entity.Read_person);
				parameters.Add("@READ_STATE", entity.Read_state);
				parameters.Add("@READ_TIME", entity.Read_time);
				parameters.Add("@REMARK", entity.Remark);
				parameters.Add("@REMARK_NAME", entity.Remark_name);
				parameters.Add("@REQUISITION_ID", entity.Requisition_id);
				parameters.Add("@REQUISITION_PERSON", entity.Requisition_person);
				parameters.Add("@SAMPLE_CLASS_NAME", entity.Sample_class_name);
				parameters.Add("@SAMPLING_TIME", entity.Sampling_time);
				parameters.Add("@TEST_ORDER_NAME", entity.Test_order_name);
				// The affected-row count from ExecuteNonQuery is returned unchecked, so callers
				// decide what a zero means.
				return data.ExecuteNonQuery(SQLTEXT, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Update(HISInspectionSampleData entity)
        {
            // INSPECTION_ID appears only in WHERE and never in SET, so this method cannot change
            // the key; every other column is overwritten from the entity.
            const string SQLTEXT = "UPDATE HIS_INSPECTION_SAMPLE SET AGE_INPUT=@AGE_INPUT,CHECK_PERSON=@CHECK_PERSON,CHECK_TIME=@CHECK_TIME,CLINICAL_DIAGNOSES=@CLINICAL_DIAGNOSES,INPATIENT_ID=@INPATIENT_ID,INSPECTION_PERSON=@INSPECTION_PERSON,INSPECTION_STATE=@INSPECTION_STATE,OUTPATIENT_ID=@OUTPATIENT_ID,PATIENT_BED=@PATIENT_BED,PATIENT_DEPT=@PATIENT_DEPT,PATIENT_NAME=@PATIENT_NAME,PATIENT_SEX=@PATIENT_SEX,PATIENT_TYPE=@PATIENT_TYPE,PATIENT_WARD=@PATIENT_WARD,READ_PERSON=@READ_PERSON,READ_STATE=@READ_STATE,READ_TIME=@READ_TIME,REMARK=@REMARK,REMARK_NAME=@REMARK_NAME,REQUISITION_ID=@REQUISITION_ID,REQUISITION_PERSON=@REQUISITION_PERSON,SAMPLE_CLASS_NAME=@SAMPLE_CLASS_NAME,SAMPLING_TIME=@SAMPLING_TIME,TEST_ORDER_NAME=@TEST_ORDER_NAME WHERE INSPECTION_ID=@INSPECTION_ID";
            try
            {
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@AGE_INPUT", entity.Age_input);
				parameters.Add("@CHECK_PERSON", entity.Check_person);
				parameters.Add("@CHECK_TIME", entity.Check_time);
				parameters.Add("@CLINICAL_DIAGNOSES", entity.Clinical_diagnoses);
				parameters.Add("@INPATIENT_ID", entity.Inpatient_id);
				parameters.Add("@INSPECTION_PERSON", entity.Inspection_person);
				parameters.Add("@INSPECTION_STATE", entity.Inspection_state);
				parameters.Add("@OUTPATIENT_ID", entity.Outpatient_id);
				parameters.Add("@PATIENT_BED", entity.Patient_bed);
				parameters.Add("@PATIENT_DEPT", entity.Patient_dept);
				parameters.Add("@PATIENT_NAME", entity.Patient_name);
				parameters.Add("@PATIENT_SEX", entity.Patient_sex);
				parameters.Add("@PATIENT_TYPE", entity.Patient_type);
				parameters.Add("@PATIENT_WARD", entity.Patient_ward);
				parameters.Add("@READ_PERSON", entity.Read_person);
				parameters.Add("@READ_STATE", entity.Read_state);
				parameters.Add("@READ_TIME", entity.Read_time);
				parameters.Add("@REMARK", entity.Remark);
				parameters.Add("@REMARK_NAME", entity.Remark_name);
				parameters.Add("@REQUISITION_ID", entity.Requisition_id);
				parameters.Add("@REQUISITION_PERSON", entity.Requisition_person);
				parameters.Add("@SAMPLE_CLASS_NAME", entity.Sample_class_name);
				parameters.Add("@SAMPLING_TIME", entity.Sampling_time);
				parameters.Add("@TEST_ORDER_NAME", entity.Test_order_name);
				// The key comes from the entity itself; if no row has it, nothing is changed and
				// the returned count is 0.
				parameters.Add("@INSPECTION_ID", entity.Inspection_id);
				return data.ExecuteNonQuery(SQLTEXT, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(string inspection_id)
        {
            const string SQLTEXT = "DELETE FROM HIS_INSPECTION_SAMPLE WHERE INSPECTION_ID=@INSPECTION_ID";
            try
            {
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@INSPECTION_ID", inspection_id);
				// Returns the number of rows removed, 0 when no row has that id.
				return data.ExecuteNonQuery(SQLTEXT, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<HISInspectionSampleData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// isOrderBy picks the meaning of context: true treats it as ORDER BY text over the default
        /// column list, false as a complete SELECT used unchanged. For example GetAll(true,
        /// "CHECK_TIME DESC") runs the default SELECT followed by ORDER BY CHECK_TIME DESC.
        /// </summary>
        public EntityList<HISInspectionSampleData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        public EntityList<HISInspectionSampleData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<HISInspectionSampleData> entities = new EntityList<HISInspectionSampleData>();
                // Null or empty orderBy adds nothing; otherwise the text is appended as given
                // after ORDER BY, so it must be valid SQL for the selected columns.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default query entirely but still receives the
                // ORDER BY suffix, and it must return every column GetData reads.
                sqlText = (string.IsNullOrEmpty(sqlText) ? "SELECT AGE_INPUT,CHECK_PERSON,CHECK_TIME,CLINICAL_DIAGNOSES,INPATIENT_ID,INSPECTION_ID,INSPECTION_PERSON,INSPECTION_STATE,OUTPATIENT_ID,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,READ_PERSON,READ_STATE,READ_TIME,REMARK,REMARK_NAME,REQUISITION_ID,REQUISITION_PERSON,SAMPLE_CLASS_NAME,SAMPLING_TIME,TEST_ORDER_NAME FROM HIS_INSPECTION_SAMPLE" : sqlText) + orderBy;
				// The using block closes the reader even if mapping a row throws; entities keep
				// the reader's order, and no rows give an empty list.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
                        HISInspectionSampleData entity = GetData(reader);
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
        public EntityList<HISInspectionSampleData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        public EntityList<HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same rule as the GetAll overload: true makes context the ordering, false makes it
            // the full statement that whereClause is then appended to.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        public EntityList<HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<HISInspectionSampleData> entities = new EntityList<HISInspectionSampleData>();
                // whereClause is inserted as given after WHERE. Get("READ_STATE='0'",
                // "CHECK_TIME", null) becomes the default SELECT ... FROM HIS_INSPECTION_SAMPLE
                // WHERE READ_STATE='0' ORDER BY CHECK_TIME.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // WHERE and ORDER BY follow a custom sqlText as well, so when whereClause is given
                // that text must end where a WHERE clause can follow and must not already hold
                // one.
                sqlText = (string.IsNullOrEmpty(sqlText) ? "SELECT AGE_INPUT,CHECK_PERSON,CHECK_TIME,CLINICAL_DIAGNOSES,INPATIENT_ID,INSPECTION_ID,INSPECTION_PERSON,INSPECTION_STATE,OUTPATIENT_ID,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,READ_PERSON,READ_STATE,READ_TIME,REMARK,REMARK_NAME,REQUISITION_ID,REQUISITION_PERSON,SAMPLE_CLASS_NAME,SAMPLING_TIME,TEST_ORDER_NAME FROM HIS_INSPECTION_SAMPLE" : sqlText) + whereClause + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
                        HISInspectionSampleData entity = GetData(reader);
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
        public HISInspectionSampleData GetByPrimaryKey(string inspection_id)
        {
            return GetByPrimaryKey(inspection_id, null);
        }
        public HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText)
        {
            try
            {
                HISInspectionSampleData entity = null;
                // A custom sqlText replaces the default query, but @INSPECTION_ID is bound either
                // way, so it may refer to that parameter.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE_INPUT,CHECK_PERSON,CHECK_TIME,CLINICAL_DIAGNOSES,INPATIENT_ID,INSPECTION_ID,INSPECTION_PERSON,INSPECTION_STATE,OUTPATIENT_ID,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,READ_PERSON,READ_STATE,READ_TIME,REMARK,REMARK_NAME,REQUISITION_ID,REQUISITION_PERSON,SAMPLE_CLASS_NAME,SAMPLING_TIME,TEST_ORDER_NAME FROM HIS_INSPECTION_SAMPLE WHERE INSPECTION_ID=@INSPECTION_ID" : sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@INSPECTION_ID", inspection_id);
				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// Each row read overwrites entity, so with several matches the last one is
					// returned; with none, entity stays null.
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
	}
}
