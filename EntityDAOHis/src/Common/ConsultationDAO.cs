/*
 * Moves rows of the E_CONSULTATION table between the database and DataSets through an injected
 * IDataAccess, treating PADRECORDNO, INHOSID, CURRENTINHOSMARK and DOCTORID together as the row
 * key. The insert, update and delete methods build a SqlStruct of SQL text and parameter-to-column
 * pairs, then execute it once for each row of the DataSet's first table. The find methods run
 * parameterized SELECTs into either a typed ConsultationData or a plain DataSet, some of them
 * joining patient, user, office and charge-kind tables. The remaining custom methods delete
 * consultation rows by doctor and inpatient id. Each method rethrows any exception as a
 * LogonException that wraps the original.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Common
{
    /// <summary>
    /// 数据访问类:ConsultationDAO
    /// 描 述：表XML对象处理后的方法都在这个类里
    /// </summary>
    public class ConsultationDAO : IEntityDAO
    {
        #region 构造函数和方法
        //有关数据库操作
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any method called on such an instance throws, and the error
        /// surfaces as a LogonException.
        /// </summary>
        public ConsultationDAO()
        {
        }
        /// <summary>
        /// Stores the accessor that every method below uses; it must be set before any method is
        /// called.
        /// </summary>
        public ConsultationDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 插入方法
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                sqlstruct.SqlString = "INSERT INTO E_CONSULTATION (CASEID,CURRENTINHOSMARK,DOCTORID,INHOSID,PADRECORDNO) values (@CASEID,@CURRENTINHOSMARK,@DOCTORID,@INHOSID,@PADRECORDNO)";
                // Each ParamField pairs a parameter name with a column name, and the same struct
                // is passed along with each row so the row supplies the values.
                sqlstruct.ParamFields = new ParamField[]{
new ParamField( "@CASEID", "CASEID" ),
new ParamField( "@CURRENTINHOSMARK", "CURRENTINHOSMARK" ),
new ParamField( "@DOCTORID", "DOCTORID" ),
new ParamField( "@INHOSID", "INHOSID" ),
new ParamField( "@PADRECORDNO", "PADRECORDNO" )
};
                // Only the first table is written, with one INSERT for each row whatever its
                // RowState; any other tables in the DataSet are ignored.
                foreach (System.Data.DataRow row in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlstruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for all rows, and each case sets both its SQL and its
                // parameter list before executing, so a row never carries over another case's
                // mapping.
                SqlStruct sqlstruct = new SqlStruct();
                // GetChanges returns only the added, deleted and modified rows, and returns null
                // when there are none, in which case the loop throws and the error surfaces as a
                // LogonException. The rows belong to that copy, so entityData itself keeps its row
                // states.
                foreach (System.Data.DataRow row in entityData.GetChanges().Tables[0].Rows)
                {
                    switch (row.RowState)
                    {
                        // Added rows get the same INSERT and mapping as insertEntity.
                        case System.Data.DataRowState.Added:
                            sqlstruct.SqlString = "INSERT INTO E_CONSULTATION (CASEID,CURRENTINHOSMARK,DOCTORID,INHOSID,PADRECORDNO) values (@CASEID,@CURRENTINHOSMARK,@DOCTORID,@INHOSID,@PADRECORDNO)";
                            sqlstruct.ParamFields = new ParamField[]{
new ParamField( "@CASEID", "CASEID" ),
new ParamField( "@CURRENTINHOSMARK", "CURRENTINHOSMARK" ),
new ParamField( "@DOCTORID", "DOCTORID" ),
new ParamField( "@INHOSID", "INHOSID" ),
new ParamField( "@PADRECORDNO", "PADRECORDNO" )
};
                            this.data.ExecuteNonQuery(row, sqlstruct);
                            break;
                        case System.Data.DataRowState.Deleted:
                            // The four key columns locate the row; CASEID plays no part in the
                            // match.
                            sqlstruct.SqlString = "DELETE E_CONSULTATION WHERE PADRECORDNO=@PADRECORDNO AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID";
                            sqlstruct.ParamFields = new ParamField[]{
new ParamField( "@PADRECORDNO", "PADRECORDNO" ),
new ParamField( "@INHOSID", "INHOSID" ),
new ParamField( "@CURRENTINHOSMARK", "CURRENTINHOSMARK" ),
new ParamField( "@DOCTORID", "DOCTORID" )
};
                            // The current values of a deleted row cannot be read, so RejectChanges
                            // first restores the row's original values and lets the key columns be
                            // bound; this acts on the GetChanges copy.
                            row.RejectChanges();
                            this.data.ExecuteNonQuery(row, sqlstruct);
                            break;
                        case System.Data.DataRowState.Modified:
                            // Only CASEID is written, and the four key columns serve only to
                            // locate the row, so edits to them are not saved by this statement.
                            sqlstruct.SqlString = "UPDATE E_CONSULTATION SET CASEID=@CASEID WHERE PADRECORDNO=@PADRECORDNO AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID";
                            sqlstruct.ParamFields = new ParamField[]{
new ParamField( "@CASEID", "CASEID" ),
new ParamField( "@PADRECORDNO", "PADRECORDNO" ),
new ParamField( "@INHOSID", "INHOSID" ),
new ParamField( "@CURRENTINHOSMARK", "CURRENTINHOSMARK" ),
new ParamField( "@DOCTORID", "DOCTORID" )
};
                            this.data.ExecuteNonQuery(row, sqlstruct);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString = "DELETE E_CONSULTATION WHERE PADRECORDNO=@PADRECORDNO AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID";
                sqlstruct.ParamFields = new ParamField[]{
new ParamField( "@PADRECORDNO", "PADRECORDNO" ),
new ParamField( "@INHOSID", "INHOSID" ),
new ParamField( "@CURRENTINHOSMARK", "CURRENTINHOSMARK" ),
new ParamField( "@DOCTORID", "DOCTORID" )
};
                // Every row of the first table is deleted by its four key columns, one statement
                // per row, whatever its RowState.
                foreach (System.Data.DataRow row in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlstruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 单一主键实体查询
        /// </summary>
        /// <param name="strKeyValue">主键对象</param>
        /// <returns>数据集之数据表</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "";
                ConsultationData ds = new ConsultationData();
                

				strSql = "SELECT E_CONSULTATION.CASEID,E_CONSULTATION.CURRENTINHOSMARK,E_CONSULTATION.DOCTORID,E_CONSULTATION.INHOSID,E_CONSULTATION.PADRECORDNO from E_CONSULTATION WHERE PADRECORDNO=@PADRECORDNO AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID";

				QueryParameterCollection param = new QueryParameterCollection(4);
				// The single key value is bound to all four parameters, so a row matches only when
				// PADRECORDNO, INHOSID, CURRENTINHOSMARK and DOCTORID all equal that value.
				param.Add( "@PADRECORDNO", strKeyValue);
param.Add( "@INHOSID", strKeyValue);
param.Add( "@CURRENTINHOSMARK", strKeyValue);
param.Add( "@DOCTORID", strKeyValue);

                // The results fill the E_CONSULTATION table of the typed ConsultationData that is
                // returned.
                data.ExecuteDataset(strSql, param, ds, "E_CONSULTATION");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 复合主键查询：
        /// <example>
        /// 	由复合主键的顺序把主键
        /// 	放入ArrayList中。
        /// </example>
        /// </summary>
        /// <param name="KeyValue">复合主键ArrayList</param>
        /// <returns>数据集之数据表</returns>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string strSql = "";
                ConsultationData ds = new ConsultationData();


                strSql = "SELECT E_CONSULTATION.CASEID,E_CONSULTATION.CURRENTINHOSMARK,E_CONSULTATION.DOCTORID,E_CONSULTATION.INHOSID,E_CONSULTATION.PADRECORDNO from E_CONSULTATION WHERE PADRECORDNO=@PADRECORDNO AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DOCTORID=@DOCTORID";

                QueryParameterCollection param = new QueryParameterCollection(4);
                // The list must hold PADRECORDNO, INHOSID, CURRENTINHOSMARK and DOCTORID in that
                // order; with fewer than four items the indexer throws, and the error surfaces as
                // a LogonException.
                param.Add( "@PADRECORDNO", KeyValue[0] );
param.Add( "@INHOSID", KeyValue[1] );
param.Add( "@CURRENTINHOSMARK", KeyValue[2] );
param.Add( "@DOCTORID", KeyValue[3] );
                data.ExecuteDataset(strSql, param, ds, "E_CONSULTATION");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

	#endregion

        #region 自定义部分

        /// <summary>
        /// 根据医生ID查询所有会诊病人信息的接口方法
        /// </summary>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataSet FindByDoctorID(string doctorID)
        {
            try
            {
                string strSql = "";
                ConsultationData ds = new ConsultationData();
                // Joins each consultation row to its E_PADRECORD row by PADRECORDNO, keeps only
                // records with the one fixed PADTYPE value and ISPIGEONHOLE equal to 0, and adds
                // ISLOCK to every consultation column.
                strSql = "SELECT A.*,B.ISLOCK FROM E_CONSULTATION A,E_PADRECORD B WHERE A.PADRECORDNO=B.PADRECORDNO AND B.PADTYPE='会诊记录' AND B.ISPIGEONHOLE=0 AND A.DOCTORID=@DOCTORID";
               
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@DOCTORID", doctorID);
                data.ExecuteDataset(strSql, param, ds, "E_CONSULTATION");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医生ID查询所有会诊病人信息的接口方法
        /// </summary>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataSet FindConsultationPatientInfo(string doctorID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // The inner query right-joins E_PATHOLOGICALFIRSTPAGE to H_INHOS_RECORD on INHOSID
                // and CURRENTINHOSMARK, so every inpatient record is kept and first-page columns
                // such as CASEID are null where no page exists. The outer joins then require a
                // matching patient, charge doctor, office, charge kind and a consultation row for
                // the given doctor, and a record lacking any of these is dropped.
                strSql = " SELECT C.*,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT,D.TELEPHONE,D.MOBILE,D.WORKUNIT,E.USERNAME,F.OFFICE,G.CHARGEKIND FROM  "
                       + "(SELECT  B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL,B.INHOSTIMES,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE FROM E_PATHOLOGICALFIRSTPAGE A "
                       + "RIGHT JOIN H_INHOS_RECORD B ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK) C,T_PATIENT_INFO D,T_USERS E,T_OFFICE F,S_CHARGE_KIND G ,E_CONSULTATION As H "
                       + "WHERE C.DIAGNOSEID = D.DIAGNOSEID  AND C.CHARGEDOCTORID = E.USERID AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID  AND C.INHOSID = H.INHOSID AND H.DOCTORID = @DOCTORID";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@DOCTORID", doctorID);
                // The result goes into a plain DataSet under the table name
                // E_PATHOLOGICALFIRSTPAGE, not E_CONSULTATION.
                data.ExecuteDataset(strSql, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据医生ID，住院流水号停止会诊
        /// </summary>
        /// <param name="doctorid"></param>
        /// <param name="inhosid"></param>
        public void StopConsultation(string doctorid, string inhosid)
        {
            try
            {
                string strSql = string.Empty;
                // Removes every consultation row for this doctor and inpatient id, whatever its
                // PADRECORDNO or CURRENTINHOSMARK.
                strSql = " DELETE  FROM E_CONSULTATION  WHERE INHOSID=:INHOSID AND DOCTORID=:DOCTORID ";

               
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add(":INHOSID", inhosid);
                param.Add(":DOCTORID", doctorid);
                data.ExecuteNonQuery(strSql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 根据医生ID查询所有会诊病人信息的接口方法
        /// </summary>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataSet FindConsultationPatientInfo(string doctorID, bool IsChargeDoctor)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // With IsChargeDoctor true, only records whose CHARGEDOCTORID equals the given
                // doctor are returned; with false, only records whose CHARGEDOCTORID is a
                // different doctor. Both branches return the patient name, all consultation
                // columns and CHARGEDOCTORID.
                if (IsChargeDoctor)
                    strSql = " SELECT PATIENTNAME,E_CONSULTATION.*,H_INHOS_RECORD.CHARGEDOCTORID  FROM  T_PATIENT_INFO,H_INHOS_RECORD , E_CONSULTATION  WHERE T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = E_CONSULTATION.INHOSID  AND  E_CONSULTATION.DOCTORID =H_INHOS_RECORD.CHARGEDOCTORID AND E_CONSULTATION.DOCTORID=@DOCTORID ";
                else
                    strSql = " SELECT PATIENTNAME,E_CONSULTATION.*,H_INHOS_RECORD.CHARGEDOCTORID  FROM  T_PATIENT_INFO,H_INHOS_RECORD , E_CONSULTATION  WHERE T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = E_CONSULTATION.INHOSID  AND E_CONSULTATION.DOCTORID <>H_INHOS_RECORD.CHARGEDOCTORID  AND E_CONSULTATION.DOCTORID=@DOCTORID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@DOCTORID", doctorID);
                // Uses the same E_PATHOLOGICALFIRSTPAGE table name as the other overload, although
                // the rows come from different tables.
                data.ExecuteDataset(strSql, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 根据住院流水号 访问会诊医生信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindConsultDoctors(string inhosid)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Lists each doctor linked to the inpatient id, with name, sex and VESTDEPT from
                // T_USERS. A doctor with no T_USERS row is dropped by the join, and a doctor
                // linked through several consultation rows appears once per row.
                strSql = " SELECT E_CONSULTATION.DOCTORID ,T_USERS.USERNAME, T_USERS.SEX,T_USERS. VESTDEPT FROM  T_USERS ,E_CONSULTATION  WHERE T_USERS.USERID=E_CONSULTATION.DOCTORID  AND E_CONSULTATION.INHOSID=@INHOSID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INHOSID", inhosid);
                data.ExecuteDataset(strSql, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  删除选中医生
        /// </summary>
        /// <param name="doctorid"></param>
        /// <param name="inhosid"></param>
        /// <param name="padrecordno"></param>
        public void DeleteDoctor(string doctorid, string inhosid, string padrecordno)
        {
            try
            {
                string strSql = string.Empty;
                // Matches on doctor and inpatient id only, so every PADRECORDNO and
                // CURRENTINHOSMARK for that pair is removed.
                strSql = " DELETE FROM E_CONSULTATION WHERE DOCTORID =@DOCTORID AND INHOSID=@INHOSID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@DOCTORID", doctorid);
                param.Add("@INHOSID", inhosid);
                data.ExecuteNonQuery(strSql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除所有会诊医生
        /// </summary>
        /// <param name="inhosid"></param>
        public void CloseConsult(string inhosid)
        {
            try
            {
                string strSql = string.Empty;
                // Deletes every consultation row for the inpatient id, across all doctors and
                // record numbers.
                strSql = " DELETE FROM E_CONSULTATION WHERE INHOSID=@INHOSID ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INHOSID", inhosid);
                data.ExecuteNonQuery(strSql, param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
