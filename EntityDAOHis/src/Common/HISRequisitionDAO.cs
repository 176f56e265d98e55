/*
 * Maps rows of the HIS_REQUISITION table to HISRequisitionData entities and back, sending every
 * statement through an injected IDataAccess. Insert, Update and Delete bind entity properties to
 * named parameters and return the count that ExecuteNonQuery reports. The read methods build or
 * accept SQL text, walk the rows with a data reader and turn each row into an entity through the
 * shared GetData mapper, which reads all 49 columns by name. The bool-flag and shorter overloads
 * of GetAll, Get and GetByPrimaryKey only route their arguments into the full overloads. Two more
 * queries return DataSets: one joins requisitions with inspection samples and results for one
 * INPATIENT_ID, and the other lists the result lines of one inspection.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// HISRequisition Data Access Object
    /// </summary>
    public class HISRequisitionDAO
    {
        /// <summary>
        /// Set only by the constructor and never reassigned, so one DAO instance sends every
        /// command and query to the same IDataAccess for its whole life.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// No null check is made here. A null argument only shows up when a method first uses the
        /// field, and inside the try blocks that failure comes back out as LogonException.
        /// </summary>
        public HISRequisitionDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// GetData
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private HISRequisitionData GetData(IDataReader reader)
        {
            // Passes a null callback, so only the column mapping runs. Every reader loop in this
            // class (GetAll, Get, GetByPrimaryKey) calls this overload.
            return GetData(reader, null);
        }

        /// <summary>
        /// Expects a reader already positioned on a row, meaning Read returned true, and one that
        /// exposes every column named below. This also applies to custom SQL passed to GetAll, Get
        /// or GetByPrimaryKey, because each column is looked up by name. Text columns go through
        /// ToString, CHARGE and CHARGE_NUM through Convert.ToDecimal, and the six time columns
        /// through Convert.ToDateTime.
        /// </summary>
        private HISRequisitionData GetData(IDataReader reader, Action<IDataReader, HISRequisitionData> action)
        {
            // A fresh entity is made for every row, so a property whose column is NULL keeps
            // whatever value the HISRequisitionData constructor gives it.
            HISRequisitionData entity = new HISRequisitionData();
            // The DBNull test decides whether the column is copied at all. Without it,
            // DBNull.ToString() would store an empty string instead of leaving the property unset.
            // The Convert calls below would throw an InvalidCastException on DBNull, and that
            // would fail the whole read.
            if (reader["BLOODTYPE_ABO"] != DBNull.Value)
            {
                entity.Bloodtype_abo = reader["BLOODTYPE_ABO"].ToString();
            }
            if (reader["BLOODTYPE_RH"] != DBNull.Value)
            {
                entity.Bloodtype_rh = reader["BLOODTYPE_RH"].ToString();
            }
            if (reader["CHARGE"] != DBNull.Value)
            {
                // Convert.ToDecimal accepts whichever numeric type the provider returns. For
                // example, an int 3 becomes 3m and a double 12.5 becomes 12.5m, so the entity
                // always holds a decimal.
                entity.Charge = Convert.ToDecimal(reader["CHARGE"]);
            }
            if (reader["CHARGE_ITEM_ID"] != DBNull.Value)
            {
                entity.Charge_item_id = reader["CHARGE_ITEM_ID"].ToString();
            }
            if (reader["CHARGE_ITEM_ID_LIS"] != DBNull.Value)
            {
                entity.Charge_item_id_lis = reader["CHARGE_ITEM_ID_LIS"].ToString();
            }
            if (reader["CHARGE_ITEM_STATE"] != DBNull.Value)
            {
                entity.Charge_item_state = reader["CHARGE_ITEM_STATE"].ToString();
            }
            if (reader["CHARGE_NAME"] != DBNull.Value)
            {
                entity.Charge_name = reader["CHARGE_NAME"].ToString();
            }
            if (reader["CHARGE_NUM"] != DBNull.Value)
            {
                entity.Charge_num = Convert.ToDecimal(reader["CHARGE_NUM"]);
            }
            if (reader["CHARGE_PERSON"] != DBNull.Value)
            {
                entity.Charge_person = reader["CHARGE_PERSON"].ToString();
            }
            if (reader["CHARGE_STATE"] != DBNull.Value)
            {
                entity.Charge_state = reader["CHARGE_STATE"].ToString();
            }
            if (reader["CHARGE_TIME"] != DBNull.Value)
            {
                // If the provider already returns a DateTime, Convert.ToDateTime passes it through
                // unchanged. If it returns a string, that string is parsed using the current
                // culture.
                entity.Charge_time = Convert.ToDateTime(reader["CHARGE_TIME"]);
            }
            if (reader["CHARGE_TYPE"] != DBNull.Value)
            {
                entity.Charge_type = reader["CHARGE_TYPE"].ToString();
            }
            if (reader["CLINICAL_DIAGNOSES"] != DBNull.Value)
            {
                entity.Clinical_diagnoses = reader["CLINICAL_DIAGNOSES"].ToString();
            }
            if (reader["ESPECIAL_CONDITION"] != DBNull.Value)
            {
                entity.Especial_condition = reader["ESPECIAL_CONDITION"].ToString();
            }
            if (reader["EXECUTE_DEPT"] != DBNull.Value)
            {
                entity.Execute_dept = reader["EXECUTE_DEPT"].ToString();
            }
            if (reader["EXECUTE_PERSON"] != DBNull.Value)
            {
                entity.Execute_person = reader["EXECUTE_PERSON"].ToString();
            }
            if (reader["EXECUTE_TIME"] != DBNull.Value)
            {
                entity.Execute_time = Convert.ToDateTime(reader["EXECUTE_TIME"]);
            }
            if (reader["HIS_ID"] != DBNull.Value)
            {
                entity.His_id = reader["HIS_ID"].ToString();
            }
            if (reader["ID"] != DBNull.Value)
            {
                // ID is read like any other text column, but it is the key that Update, Delete and
                // GetByPrimaryKey match on.
                entity.Id = reader["ID"].ToString();
            }
            if (reader["INFECTION"] != DBNull.Value)
            {
                entity.Infection = reader["INFECTION"].ToString();
            }
            if (reader["INPATIENT_ID"] != DBNull.Value)
            {
                entity.Inpatient_id = reader["INPATIENT_ID"].ToString();
            }
            if (reader["INSPECTED_INFO"] != DBNull.Value)
            {
                entity.Inspected_info = reader["INSPECTED_INFO"].ToString();
            }
            if (reader["MEDICAL_RECORD"] != DBNull.Value)
            {
                entity.Medical_record = reader["MEDICAL_RECORD"].ToString();
            }
            if (reader["OUTPATIENT_ID"] != DBNull.Value)
            {
                entity.Outpatient_id = reader["OUTPATIENT_ID"].ToString();
            }
            if (reader["PATIENT_AGE"] != DBNull.Value)
            {
                entity.Patient_age = reader["PATIENT_AGE"].ToString();
            }
            if (reader["PATIENT_BED"] != DBNull.Value)
            {
                entity.Patient_bed = reader["PATIENT_BED"].ToString();
            }
            if (reader["PATIENT_DEPT"] != DBNull.Value)
            {
                entity.Patient_dept = reader["PATIENT_DEPT"].ToString();
            }
            if (reader["PATIENT_NAME"] != DBNull.Value)
            {
                entity.Patient_name = reader["PATIENT_NAME"].ToString();
            }
            if (reader["PATIENT_NATION"] != DBNull.Value)
            {
                entity.Patient_nation = reader["PATIENT_NATION"].ToString();
            }
            if (reader["PATIENT_SEX"] != DBNull.Value)
            {
                entity.Patient_sex = reader["PATIENT_SEX"].ToString();
            }
            if (reader["PATIENT_TYPE"] != DBNull.Value)
            {
                entity.Patient_type = reader["PATIENT_TYPE"].ToString();
            }
            if (reader["PATIENT_WARD"] != DBNull.Value)
            {
                entity.Patient_ward = reader["PATIENT_WARD"].ToString();
            }
            if (reader["PRINT_DEPT"] != DBNull.Value)
            {
                entity.Print_dept = reader["PRINT_DEPT"].ToString();
            }
            if (reader["PRINT_PERSON"] != DBNull.Value)
            {
                entity.Print_person = reader["PRINT_PERSON"].ToString();
            }
            if (reader["PRINT_TIME"] != DBNull.Value)
            {
                entity.Print_time = Convert.ToDateTime(reader["PRINT_TIME"]);
            }
            if (reader["RECEIVE_DEPT"] != DBNull.Value)
            {
                entity.Receive_dept = reader["RECEIVE_DEPT"].ToString();
            }
            if (reader["RECEIVE_PERSON"] != DBNull.Value)
            {
                entity.Receive_person = reader["RECEIVE_PERSON"].ToString();
            }
            if (reader["RECEIVE_TIME"] != DBNull.Value)
            {
                entity.Receive_time = Convert.ToDateTime(reader["RECEIVE_TIME"]);
            }
            if (reader["REMARK"] != DBNull.Value)
            {
                entity.Remark = reader["REMARK"].ToString();
            }
            if (reader["REQUISITION_DEPT"] != DBNull.Value)
            {
                entity.Requisition_dept = reader["REQUISITION_DEPT"].ToString();
            }
            if (reader["REQUISITION_ID"] != DBNull.Value)
            {
                entity.Requisition_id = reader["REQUISITION_ID"].ToString();
            }
            if (reader["REQUISITION_PERSON"] != DBNull.Value)
            {
                entity.Requisition_person = reader["REQUISITION_PERSON"].ToString();
            }
            if (reader["REQUISITION_STATE"] != DBNull.Value)
            {
                entity.Requisition_state = reader["REQUISITION_STATE"].ToString();
            }
            if (reader["REQUISITION_TIME"] != DBNull.Value)
            {
                entity.Requisition_time = Convert.ToDateTime(reader["REQUISITION_TIME"]);
            }
            if (reader["SAMPLE_CLASS"] != DBNull.Value)
            {
                entity.Sample_class = reader["SAMPLE_CLASS"].ToString();
            }
            if (reader["SAMPLING_DEPT"] != DBNull.Value)
            {
                entity.Sampling_dept = reader["SAMPLING_DEPT"].ToString();
            }
            if (reader["SAMPLING_PERSON"] != DBNull.Value)
            {
                entity.Sampling_person = reader["SAMPLING_PERSON"].ToString();
            }
            if (reader["SAMPLING_POSITION"] != DBNull.Value)
            {
                entity.Sampling_position = reader["SAMPLING_POSITION"].ToString();
            }
            if (reader["SAMPLING_TIME"] != DBNull.Value)
            {
                entity.Sampling_time = Convert.ToDateTime(reader["SAMPLING_TIME"]);
            }

            // The optional callback runs after every column has been mapped. It can therefore read
            // extra columns from the same row or overwrite mapped values, and whatever it sets is
            // in place before AcceptChange is called.
            if (action != null) action(reader, entity);
            // Called last, so AcceptChange sees the entity with both the mapped values and any
            // values the callback set.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 插入HIS_REQUISITION
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(HISRequisitionData entity)
        {
            // Inserts one row built from every property, including Id. No key is generated here,
            // so the caller must supply an ID value. Any failure, whether from the database or
            // from reading the entity, leaves through the catch below.
            try
            {
                // The column list and the VALUES placeholders are in the same order. Adding a
                // column means changing this text, the Add calls, the matching Update text,
                // GetData and the three default SELECT lists.
                string sqlText = "INSERT INTO HIS_REQUISITION "
                        + "(BLOODTYPE_ABO,BLOODTYPE_RH,CHARGE,CHARGE_ITEM_ID,CHARGE_ITEM_ID_LIS,CHARGE_ITEM_STATE,CHARGE_NAME,CHARGE_NUM,CHARGE_PERSON,CHARGE_STATE,CHARGE_TIME,CHARGE_TYPE,CLINICAL_DIAGNOSES,ESPECIAL_CONDITION,EXECUTE_DEPT,EXECUTE_PERSON,EXECUTE_TIME,HIS_ID,ID,INFECTION,INPATIENT_ID,INSPECTED_INFO,MEDICAL_RECORD,OUTPATIENT_ID,PATIENT_AGE,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_NATION,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,PRINT_DEPT,PRINT_PERSON,PRINT_TIME,RECEIVE_DEPT,RECEIVE_PERSON,RECEIVE_TIME,REMARK,REQUISITION_DEPT,REQUISITION_ID,REQUISITION_PERSON,REQUISITION_STATE,REQUISITION_TIME,SAMPLE_CLASS,SAMPLING_DEPT,SAMPLING_PERSON,SAMPLING_POSITION,SAMPLING_TIME) "
                        + "VALUES "
                        + "(@BLOODTYPE_ABO,@BLOODTYPE_RH,@CHARGE,@CHARGE_ITEM_ID,@CHARGE_ITEM_ID_LIS,@CHARGE_ITEM_STATE,@CHARGE_NAME,@CHARGE_NUM,@CHARGE_PERSON,@CHARGE_STATE,@CHARGE_TIME,@CHARGE_TYPE,@CLINICAL_DIAGNOSES,@ESPECIAL_CONDITION,@EXECUTE_DEPT,@EXECUTE_PERSON,@EXECUTE_TIME,@HIS_ID,@ID,@INFECTION,@INPATIENT_ID,@INSPECTED_INFO,@MEDICAL_RECORD,@OUTPATIENT_ID,@PATIENT_AGE,@PATIENT_BED,@PATIENT_DEPT,@PATIENT_NAME,@PATIENT_NATION,@PATIENT_SEX,@PATIENT_TYPE,@PATIENT_WARD,@PRINT_DEPT,@PRINT_PERSON,@PRINT_TIME,@RECEIVE_DEPT,@RECEIVE_PERSON,@RECEIVE_TIME,@REMARK,@REQUISITION_DEPT,@REQUISITION_ID,@REQUISITION_PERSON,@REQUISITION_STATE,@REQUISITION_TIME,@SAMPLE_CLASS,@SAMPLING_DEPT,@SAMPLING_PERSON,@SAMPLING_POSITION,@SAMPLING_TIME)";

                // Each Add pairs a placeholder from the text with one entity property. The calls
                // follow the order of the placeholders in the statement.
                QueryParameterCollection dbParameterCollection = new QueryParameterCollection();
                dbParameterCollection.Add("@BLOODTYPE_ABO", entity.Bloodtype_abo);
                dbParameterCollection.Add("@BLOODTYPE_RH", entity.Bloodtype_rh);
                dbParameterCollection.Add("@CHARGE", entity.Charge);
                dbParameterCollection.Add("@CHARGE_ITEM_ID", entity.Charge_item_id);
                dbParameterCollection.Add("@CHARGE_ITEM_ID_LIS", entity.Charge_item_id_lis);
                dbParameterCollection.Add("@CHARGE_ITEM_STATE", entity.Charge_item_state);
                dbParameterCollection.Add("@CHARGE_NAME", entity.Charge_name);
                dbParameterCollection.Add("@CHARGE_NUM", entity.Charge_num);
                dbParameterCollection.Add("@CHARGE_PERSON", entity.Charge_person);
                dbParameterCollection.Add("@CHARGE_STATE", entity.Charge_state);
                dbParameterCollection.Add("@CHARGE_TIME", entity.Charge_time);
                dbParameterCollection.Add("@CHARGE_TYPE", entity.Charge_type);
                dbParameterCollection.Add("@CLINICAL_DIAGNOSES", entity.Clinical_diagnoses);
                dbParameterCollection.Add("@ESPECIAL_CONDITION", entity.Especial_condition);
                dbParameterCollection.Add("@EXECUTE_DEPT", entity.Execute_dept);
                dbParameterCollection.Add("@EXECUTE_PERSON", entity.Execute_person);
                dbParameterCollection.Add("@EXECUTE_TIME", entity.Execute_time);
                dbParameterCollection.Add("@HIS_ID", entity.His_id);
                // The caller-supplied Id is written as the row key. Later calls to Update, Delete
                // and GetByPrimaryKey find the row by this value.
                dbParameterCollection.Add("@ID", entity.Id);
                dbParameterCollection.Add("@INFECTION", entity.Infection);
                dbParameterCollection.Add("@INPATIENT_ID", entity.Inpatient_id);
                dbParameterCollection.Add("@INSPECTED_INFO", entity.Inspected_info);
                dbParameterCollection.Add("@MEDICAL_RECORD", entity.Medical_record);
                dbParameterCollection.Add("@OUTPATIENT_ID", entity.Outpatient_id);
                dbParameterCollection.Add("@PATIENT_AGE", entity.Patient_age);
                dbParameterCollection.Add("@PATIENT_BED", entity.Patient_bed);
                dbParameterCollection.Add("@PATIENT_DEPT", entity.Patient_dept);
                dbParameterCollection.Add("@PATIENT_NAME", entity.Patient_name);
                dbParameterCollection.Add("@PATIENT_NATION", entity.Patient_nation);
                dbParameterCollection.Add("@PATIENT_SEX", entity.Patient_sex);
                dbParameterCollection.Add("@PATIENT_TYPE", entity.Patient_type);
                dbParameterCollection.Add("@PATIENT_WARD", entity.Patient_ward);
                dbParameterCollection.Add("@PRINT_DEPT", entity.Print_dept);
                dbParameterCollection.Add("@PRINT_PERSON", entity.Print_person);
                dbParameterCollection.Add("@PRINT_TIME", entity.Print_time);
                dbParameterCollection.Add("@RECEIVE_DEPT", entity.Receive_dept);
                dbParameterCollection.Add("@RECEIVE_PERSON", entity.Receive_person);
                dbParameterCollection.Add("@RECEIVE_TIME", entity.Receive_time);
                dbParameterCollection.Add("@REMARK", entity.Remark);
                dbParameterCollection.Add("@REQUISITION_DEPT", entity.Requisition_dept);
                dbParameterCollection.Add("@REQUISITION_ID", entity.Requisition_id);
                dbParameterCollection.Add("@REQUISITION_PERSON", entity.Requisition_person);
                dbParameterCollection.Add("@REQUISITION_STATE", entity.Requisition_state);
                dbParameterCollection.Add("@REQUISITION_TIME", entity.Requisition_time);
                dbParameterCollection.Add("@SAMPLE_CLASS", entity.Sample_class);
                dbParameterCollection.Add("@SAMPLING_DEPT", entity.Sampling_dept);
                dbParameterCollection.Add("@SAMPLING_PERSON", entity.Sampling_person);
                dbParameterCollection.Add("@SAMPLING_POSITION", entity.Sampling_position);
                dbParameterCollection.Add("@SAMPLING_TIME", entity.Sampling_time);

                // Returns the affected-row count that ExecuteNonQuery reports for the single
                // INSERT.
                return data.ExecuteNonQuery(sqlText, dbParameterCollection);
            }
            catch (Exception exception)
            {
                // Any exception is rethrown as LogonException with the original message and the
                // original exception as the inner one. Callers therefore catch one type, whatever
                // the cause was.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 更新HIS_REQUISITION
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(HISRequisitionData entity)
        {
            // Overwrites every column of the row whose ID equals entity.Id with the entity's
            // current values. Properties left unset are written too, so a partly filled entity
            // replaces the stored values instead of merging with them.
            try
            {
                // ID appears only in the WHERE clause and never in SET, so Update cannot change a
                // row's key. If no row has that ID, nothing changes and the returned count shows
                // it, for example 0.
                string sqlText = "UPDATE HIS_REQUISITION SET BLOODTYPE_ABO=@BLOODTYPE_ABO,BLOODTYPE_RH=@BLOODTYPE_RH,CHARGE=@CHARGE,CHARGE_ITEM_ID=@CHARGE_ITEM_ID,CHARGE_ITEM_ID_LIS=@CHARGE_ITEM_ID_LIS,CHARGE_ITEM_STATE=@CHARGE_ITEM_STATE,CHARGE_NAME=@CHARGE_NAME,CHARGE_NUM=@CHARGE_NUM,CHARGE_PERSON=@CHARGE_PERSON,CHARGE_STATE=@CHARGE_STATE,CHARGE_TIME=@CHARGE_TIME,CHARGE_TYPE=@CHARGE_TYPE,CLINICAL_DIAGNOSES=@CLINICAL_DIAGNOSES,ESPECIAL_CONDITION=@ESPECIAL_CONDITION,EXECUTE_DEPT=@EXECUTE_DEPT,EXECUTE_PERSON=@EXECUTE_PERSON,EXECUTE_TIME=@EXECUTE_TIME,HIS_ID=@HIS_ID,INFECTION=@INFECTION,INPATIENT_ID=@INPATIENT_ID,INSPECTED_INFO=@INSPECTED_INFO,MEDICAL_RECORD=@MEDICAL_RECORD,OUTPATIENT_ID=@OUTPATIENT_ID,PATIENT_AGE=@PATIENT_AGE,PATIENT_BED=@PATIENT_BED,PATIENT_DEPT=@PATIENT_DEPT,PATIENT_NAME=@PATIENT_NAME,PATIENT_NATION=@PATIENT_NATION,PATIENT_SEX=@PATIENT_SEX,PATIENT_TYPE=@PATIENT_TYPE,PATIENT_WARD=@PATIENT_WARD,PRINT_DEPT=@PRINT_DEPT,PRINT_PERSON=@PRINT_PERSON,PRINT_TIME=@PRINT_TIME,RECEIVE_DEPT=@RECEIVE_DEPT,RECEIVE_PERSON=@RECEIVE_PERSON,RECEIVE_TIME=@RECEIVE_TIME,REMARK=@REMARK,REQUISITION_DEPT=@REQUISITION_DEPT,REQUISITION_ID=@REQUISITION_ID,REQUISITION_PERSON=@REQUISITION_PERSON,REQUISITION_STATE=@REQUISITION_STATE,REQUISITION_TIME=@REQUISITION_TIME,SAMPLE_CLASS=@SAMPLE_CLASS,SAMPLING_DEPT=@SAMPLING_DEPT,SAMPLING_PERSON=@SAMPLING_PERSON,SAMPLING_POSITION=@SAMPLING_POSITION,SAMPLING_TIME=@SAMPLING_TIME WHERE ID=@ID";

                QueryParameterCollection dbParameterCollection = new QueryParameterCollection();
                dbParameterCollection.Add("@BLOODTYPE_ABO", entity.Bloodtype_abo);
                dbParameterCollection.Add("@BLOODTYPE_RH", entity.Bloodtype_rh);
                dbParameterCollection.Add("@CHARGE", entity.Charge);
                dbParameterCollection.Add("@CHARGE_ITEM_ID", entity.Charge_item_id);
                dbParameterCollection.Add("@CHARGE_ITEM_ID_LIS", entity.Charge_item_id_lis);
                dbParameterCollection.Add("@CHARGE_ITEM_STATE", entity.Charge_item_state);
                dbParameterCollection.Add("@CHARGE_NAME", entity.Charge_name);
                dbParameterCollection.Add("@CHARGE_NUM", entity.Charge_num);
                dbParameterCollection.Add("@CHARGE_PERSON", entity.Charge_person);
                dbParameterCollection.Add("@CHARGE_STATE", entity.Charge_state);
                dbParameterCollection.Add("@CHARGE_TIME", entity.Charge_time);
                dbParameterCollection.Add("@CHARGE_TYPE", entity.Charge_type);
                dbParameterCollection.Add("@CLINICAL_DIAGNOSES", entity.Clinical_diagnoses);
                dbParameterCollection.Add("@ESPECIAL_CONDITION", entity.Especial_condition);
                dbParameterCollection.Add("@EXECUTE_DEPT", entity.Execute_dept);
                dbParameterCollection.Add("@EXECUTE_PERSON", entity.Execute_person);
                dbParameterCollection.Add("@EXECUTE_TIME", entity.Execute_time);
                dbParameterCollection.Add("@HIS_ID", entity.His_id);
                dbParameterCollection.Add("@INFECTION", entity.Infection);
                dbParameterCollection.Add("@INPATIENT_ID", entity.Inpatient_id);
                dbParameterCollection.Add("@INSPECTED_INFO", entity.Inspected_info);
                dbParameterCollection.Add("@MEDICAL_RECORD", entity.Medical_record);
                dbParameterCollection.Add("@OUTPATIENT_ID", entity.Outpatient_id);
                dbParameterCollection.Add("@PATIENT_AGE", entity.Patient_age);
                dbParameterCollection.Add("@PATIENT_BED", entity.Patient_bed);
                dbParameterCollection.Add("@PATIENT_DEPT", entity.Patient_dept);
                dbParameterCollection.Add("@PATIENT_NAME", entity.Patient_name);
                dbParameterCollection.Add("@PATIENT_NATION", entity.Patient_nation);
                dbParameterCollection.Add("@PATIENT_SEX", entity.Patient_sex);
                dbParameterCollection.Add("@PATIENT_TYPE", entity.Patient_type);
                dbParameterCollection.Add("@PATIENT_WARD", entity.Patient_ward);
                dbParameterCollection.Add("@PRINT_DEPT", entity.Print_dept);
                dbParameterCollection.Add("@PRINT_PERSON", entity.Print_person);
                dbParameterCollection.Add("@PRINT_TIME", entity.Print_time);
                dbParameterCollection.Add("@RECEIVE_DEPT", entity.Receive_dept);
                dbParameterCollection.Add("@RECEIVE_PERSON", entity.Receive_person);
                dbParameterCollection.Add("@RECEIVE_TIME", entity.Receive_time);
                dbParameterCollection.Add("@REMARK", entity.Remark);
                dbParameterCollection.Add("@REQUISITION_DEPT", entity.Requisition_dept);
                dbParameterCollection.Add("@REQUISITION_ID", entity.Requisition_id);
                dbParameterCollection.Add("@REQUISITION_PERSON", entity.Requisition_person);
                dbParameterCollection.Add("@REQUISITION_STATE", entity.Requisition_state);
                dbParameterCollection.Add("@REQUISITION_TIME", entity.Requisition_time);
                dbParameterCollection.Add("@SAMPLE_CLASS", entity.Sample_class);
                dbParameterCollection.Add("@SAMPLING_DEPT", entity.Sampling_dept);
                dbParameterCollection.Add("@SAMPLING_PERSON", entity.Sampling_person);
                dbParameterCollection.Add("@SAMPLING_POSITION", entity.Sampling_position);
                dbParameterCollection.Add("@SAMPLING_TIME", entity.Sampling_time);
                // @ID is added after all the SET parameters, which matches where it appears in the
                // statement text.
                dbParameterCollection.Add("@ID", entity.Id);

                // Returns the count that ExecuteNonQuery reports. The caller can compare it with 1
                // to learn whether the row was found.
                return data.ExecuteNonQuery(sqlText, dbParameterCollection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 删除HIS_REQUISITION
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            // Deletes by ID alone, using one bound parameter. An id that matches no row leaves the
            // table unchanged and yields the reported count, for example 0.
            try
            {

                string sqlText = "DELETE FROM HIS_REQUISITION WHERE ID=@ID";

                QueryParameterCollection dbParameterCollection = new QueryParameterCollection();
                dbParameterCollection.Add("@ID", id);

                return data.ExecuteNonQuery(sqlText, dbParameterCollection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获得所有HIS_REQUISITION
        /// </summary>
        /// <returns></returns>
        public EntityList<HISRequisitionData> GetAll()
        {
            // Uses no ORDER BY and the default SELECT, so rows come back in whatever order the
            // database returns them.
            return GetAll(null, null);
        }

        /// <summary>
        /// The flag decides what context means. When true, it is ORDER BY text; for example, (true,
        /// "REQUISITION_TIME DESC") sorts the default SELECT. When false, it replaces the whole
        /// SELECT and no ordering is added.
        /// </summary>
        public EntityList<HISRequisitionData> GetAll(bool isOrderBy, string context)
        {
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
        /// 获得所有HIS_REQUISITION
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<HISRequisitionData> GetAll(string orderBy, string sqlText)
        {
            // Empty strings are treated like null through IsNullOrEmpty. For example, orderBy "ID"
            // with a null sqlText runs "SELECT ... FROM HIS_REQUISITION ORDER BY ID". With both
            // arguments empty, the default SELECT runs unchanged.
            try
            {
                // The list is created before the query runs. A query that matches nothing
                // therefore returns an empty list, not null.
                EntityList<HISRequisitionData> entityList = new EntityList<HISRequisitionData>();

                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText still gets " ORDER BY ..." appended when orderBy is
                // given, so it must end where that clause can follow. It must also return every
                // column GetData reads by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BLOODTYPE_ABO,BLOODTYPE_RH,CHARGE,CHARGE_ITEM_ID,CHARGE_ITEM_ID_LIS,CHARGE_ITEM_STATE,CHARGE_NAME,CHARGE_NUM,CHARGE_PERSON,CHARGE_STATE,CHARGE_TIME,CHARGE_TYPE,CLINICAL_DIAGNOSES,ESPECIAL_CONDITION,EXECUTE_DEPT,EXECUTE_PERSON,EXECUTE_TIME,HIS_ID,ID,INFECTION,INPATIENT_ID,INSPECTED_INFO,MEDICAL_RECORD,OUTPATIENT_ID,PATIENT_AGE,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_NATION,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,PRINT_DEPT,PRINT_PERSON,PRINT_TIME,RECEIVE_DEPT,RECEIVE_PERSON,RECEIVE_TIME,REMARK,REQUISITION_DEPT,REQUISITION_ID,REQUISITION_PERSON,REQUISITION_STATE,REQUISITION_TIME,SAMPLE_CLASS,SAMPLING_DEPT,SAMPLING_PERSON,SAMPLING_POSITION,SAMPLING_TIME FROM HIS_REQUISITION" + orderBy : sqlText + orderBy;

                // The text runs without parameters, so any values inside orderBy or sqlText are
                // sent exactly as written. The using block disposes the reader before the method
                // returns, including when GetData throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Each Read moves to the next row, and GetData copies that row into a new
                        // entity before the loop moves on.
                        HISRequisitionData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception exception)
            {
                // Errors from the query and from mapping, such as a missing column in custom SQL,
                // both surface here as LogonException.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获得HIS_REQUISITION by where
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public EntityList<HISRequisitionData> Get(string whereClause)
        {
            // Filters only, with no ordering and the default column list.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes context the same way GetAll(bool, string) does. True makes it ORDER BY text, and
        /// false makes it replacement SELECT text. whereClause is passed on either way.
        /// </summary>
        public EntityList<HISRequisitionData> Get(string whereClause, bool isOrderBy, string context)
        {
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
        /// Builds one statement from up to three pieces in the fixed order SELECT, WHERE, ORDER BY,
        /// then maps each row through GetData.
        /// </summary>
        public EntityList<HISRequisitionData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<HISRequisitionData> entityList = new EntityList<HISRequisitionData>();

                // whereClause must be the bare condition without the WHERE keyword. For example,
                // "INPATIENT_ID='x'" becomes " WHERE INPATIENT_ID='x'". The text is inserted into
                // the SQL as written, so any quoting of values is up to the caller.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With whereClause "PATIENT_TYPE='2'", orderBy "ID" and a null sqlText, the
                // statement becomes "SELECT ... FROM HIS_REQUISITION WHERE PATIENT_TYPE='2' ORDER
                // BY ID". A custom sqlText gets the same WHERE and ORDER BY pieces appended, so it
                // must not already contain a WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BLOODTYPE_ABO,BLOODTYPE_RH,CHARGE,CHARGE_ITEM_ID,CHARGE_ITEM_ID_LIS,CHARGE_ITEM_STATE,CHARGE_NAME,CHARGE_NUM,CHARGE_PERSON,CHARGE_STATE,CHARGE_TIME,CHARGE_TYPE,CLINICAL_DIAGNOSES,ESPECIAL_CONDITION,EXECUTE_DEPT,EXECUTE_PERSON,EXECUTE_TIME,HIS_ID,ID,INFECTION,INPATIENT_ID,INSPECTED_INFO,MEDICAL_RECORD,OUTPATIENT_ID,PATIENT_AGE,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_NATION,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,PRINT_DEPT,PRINT_PERSON,PRINT_TIME,RECEIVE_DEPT,RECEIVE_PERSON,RECEIVE_TIME,REMARK,REQUISITION_DEPT,REQUISITION_ID,REQUISITION_PERSON,REQUISITION_STATE,REQUISITION_TIME,SAMPLE_CLASS,SAMPLING_DEPT,SAMPLING_PERSON,SAMPLING_POSITION,SAMPLING_TIME FROM HIS_REQUISITION" + whereClause + orderBy : sqlText + whereClause + orderBy;

                // Runs without parameters, and the using block closes the reader before the list
                // is returned.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        HISRequisitionData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                // Returns an empty list, not null, when no row meets the condition.
                return entityList;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获得HIS_REQUISITION by PrimaryKey(s)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public HISRequisitionData GetByPrimaryKey(string id)
        {
            // Uses the default statement that filters on ID.
            return GetByPrimaryKey(id, null);
        }

        /// <summary>
        /// Returns null when no row matches. If the statement returns several rows, each one
        /// overwrites the last, so the final row read is returned.
        /// </summary>
        public HISRequisitionData GetByPrimaryKey(string id, string sqlText)
        {
            try
            {
                HISRequisitionData entity = null;

                // Custom sqlText replaces the whole statement but still receives the @ID parameter
                // below, so it is expected to filter with @ID and return every column GetData
                // needs.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BLOODTYPE_ABO,BLOODTYPE_RH,CHARGE,CHARGE_ITEM_ID,CHARGE_ITEM_ID_LIS,CHARGE_ITEM_STATE,CHARGE_NAME,CHARGE_NUM,CHARGE_PERSON,CHARGE_STATE,CHARGE_TIME,CHARGE_TYPE,CLINICAL_DIAGNOSES,ESPECIAL_CONDITION,EXECUTE_DEPT,EXECUTE_PERSON,EXECUTE_TIME,HIS_ID,ID,INFECTION,INPATIENT_ID,INSPECTED_INFO,MEDICAL_RECORD,OUTPATIENT_ID,PATIENT_AGE,PATIENT_BED,PATIENT_DEPT,PATIENT_NAME,PATIENT_NATION,PATIENT_SEX,PATIENT_TYPE,PATIENT_WARD,PRINT_DEPT,PRINT_PERSON,PRINT_TIME,RECEIVE_DEPT,RECEIVE_PERSON,RECEIVE_TIME,REMARK,REQUISITION_DEPT,REQUISITION_ID,REQUISITION_PERSON,REQUISITION_STATE,REQUISITION_TIME,SAMPLE_CLASS,SAMPLING_DEPT,SAMPLING_PERSON,SAMPLING_POSITION,SAMPLING_TIME FROM HIS_REQUISITION WHERE ID=@ID" : sqlText;

                QueryParameterCollection dbParameterCollection = new QueryParameterCollection();
                dbParameterCollection.Add("@ID", id);

                // Unlike GetAll and Get, this read passes a parameter collection, so the id value
                // is bound rather than placed in the text.
                using (IDataReader reader = data.ExecuteReader(sqlText, dbParameterCollection))
                {
                    while (reader.Read())
                    {
                        // Each row read replaces entity, and only the last assignment survives the
                        // loop.
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 根据病人Id查询检验检查申请信息(转换成DataSet)
        /// </summary>
        /// <param name="Inpatientid">病人Id</param>
        /// <returns></returns>
        public DataSet GetById(string Inpatientid)
        {
            // Filters on INPATIENT_ID, which appears in all three UNION ALL branches. The result
            // is returned as a DataSet whose column names are the Chinese aliases, so code that
            // reads these columns by name depends on those alias strings.
            try
            {
                // The three branches label each row's status. The first covers rows with
                // PATIENT_TYPE='2' that are joined to a sample and its results and whose
                // PRINT_TIME is NULL, labelled '可打印'. The second covers requisitions that have no
                // sample row, labelled '检验中'. The third is like the first but with PRINT_TIME set,
                // labelled '已打印'.
                string sqlText;
                // The same @ID placeholder is used in all three branches but is bound only once
                // below.
                QueryParameterCollection dbParameterCollection = new QueryParameterCollection();

                // UNION ALL needs the same number of columns in every branch, so the second branch
                // fills the sample-only columns with '' and puts REQUISITION_TIME in the
                // report-time position. Within each branch, DISTINCT collapses the many result
                // rows per inspection into one row, but UNION ALL keeps any duplicates across
                // branches. The second branch looks for a sample by both REQUISITION_ID and
                // PATIENT_NAME and has no PATIENT_TYPE filter.
                sqlText = " SELECT DISTINCT A.REQUISITION_ID, A.CHARGE_NAME 项目, B.PATIENT_NAME AS 姓名,B.PATIENT_SEX 性别,B.AGE_INPUT 年龄,B.OUTPATIENT_ID 门诊号,B.INSPECTION_ID 样品号, "
             + " B.PATIENT_DEPT 科别,B.SAMPLE_CLASS_NAME 标本种类,B.REQUISITION_PERSON 开单医生,B.CLINICAL_DIAGNOSES 诊断, "
             + " B.SAMPLING_TIME 接收时间,B.CHECK_TIME 报告时间,B.INSPECTION_PERSON 检验者,B.CHECK_PERSON 审核者, "
             + " B.INSPECTION_STATE 状态,C.INSPECTION_ID 检验单ID,'可打印' AS 状态  FROM HIS_REQUISITION A,HIS_INSPECTION_SAMPLE B,HIS_INSPECTION_RESULT C "
             + " WHERE A.REQUISITION_ID=B.REQUISITION_ID AND B.INSPECTION_ID=C.INSPECTION_ID "
             + " AND A.PATIENT_TYPE='2' AND A.PRINT_TIME IS  NULL AND A.INPATIENT_ID=@ID "
             + " UNION ALL "
             + " SELECT DISTINCT A.REQUISITION_ID,  A.CHARGE_NAME 项目, A.PATIENT_NAME AS 姓名,A.PATIENT_SEX 性别,A.PATIENT_AGE 年龄,A.OUTPATIENT_ID 门诊号,'' AS 样品号, "
             + " '' AS 科别,A.SAMPLE_CLASS 标本种类,A.REQUISITION_PERSON 开单医生,A.CLINICAL_DIAGNOSES 诊断, "
             + " A.SAMPLING_TIME 接收时间,A.REQUISITION_TIME AS 报告时间,'' AS 检验者,'' AS审核者, "
             + " '' AS 状态,'' AS 检验单ID,'检验中' AS 状态 "
             + " FROM HIS_REQUISITION A "
             + " WHERE NOT EXISTS (SELECT REQUISITION_ID FROM HIS_INSPECTION_SAMPLE "
             + " WHERE PATIENT_NAME=A.PATIENT_NAME AND HIS_INSPECTION_SAMPLE.REQUISITION_ID = A.REQUISITION_ID) "
             + " AND A.INPATIENT_ID=@ID "
             + " UNION ALL "
             + " SELECT DISTINCT A.REQUISITION_ID, A.CHARGE_NAME 项目, B.PATIENT_NAME AS 姓名,B.PATIENT_SEX 性别,B.AGE_INPUT 年龄,B.OUTPATIENT_ID 门诊号,B.INSPECTION_ID 样品号, "
             + " B.PATIENT_DEPT 科别,B.SAMPLE_CLASS_NAME 标本种类,B.REQUISITION_PERSON 开单医生,B.CLINICAL_DIAGNOSES 诊断, "
             + " B.SAMPLING_TIME 接收时间,B.CHECK_TIME 报告时间,B.INSPECTION_PERSON 检验者,B.CHECK_PERSON 审核者, "
             + " B.INSPECTION_STATE 状态,C.INSPECTION_ID 检验单ID,'已打印' AS 状态  FROM HIS_REQUISITION A,HIS_INSPECTION_SAMPLE B,HIS_INSPECTION_RESULT C "
             + " WHERE A.REQUISITION_ID=B.REQUISITION_ID AND B.INSPECTION_ID=C.INSPECTION_ID "
             + " AND A.PATIENT_TYPE='2' AND A.PRINT_TIME IS NOT NULL AND A.INPATIENT_ID=@ID ";
                // A single binding supplies the inpatient id to every @ID in the statement.
                dbParameterCollection.Add("@ID", Inpatientid);
                // ExecuteDataset loads the full result in one call, so no reader is left open.
                DataSet dt = data.ExecuteDataset(sqlText, dbParameterCollection);
                return dt;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 根据已选Id查询检验检查申请信息(转换成DataSet)
        /// </summary>
        /// <param name="testid">申请单Id</param>
        /// <returns></returns>
        public DataSet GetBytestId(string testid)
        {
            // Matches testid against INSPECTION_ID in HIS_INSPECTION_RESULT and returns one row
            // per result line. Each row holds the sort number, item name, quantitative result,
            // reference range and unit, under Chinese alias names.
            try
            {
                string sqlText;
                QueryParameterCollection dbParameterCollection = new QueryParameterCollection();

                // Sorting by TEST_ITEM_SORT keeps the lines in the same order every time the same
                // inspection is read. The alias on that column also exposes the sort value as the
                // first column.
                sqlText = " SELECT H.TEST_ITEM_SORT AS 序号,H.CHINESE_NAME AS 项目,H.QUANTITATIVE_RESULT AS 结果 ,H.TEST_ITEM_REFERENCE AS 参考值,H.TEST_ITEM_UNIT AS 单位 "
                             + " FROM HIS_INSPECTION_RESULT H "
                       + " WHERE H.INSPECTION_ID=@ID "
		                + " ORDER BY H.TEST_ITEM_SORT ";
                // The inspection id is bound as a parameter, not placed into the SQL text.
                dbParameterCollection.Add("@ID", testid);
                DataSet dt = data.ExecuteDataset(sqlText, dbParameterCollection);
                return dt;
            }
            catch (Exception exception)
            {
                // Failures are wrapped in the same way as in every other query here, as
                // LogonException with the original exception inside.
                throw new LogonException(exception.Message, exception);
            }
        }



    }
}
