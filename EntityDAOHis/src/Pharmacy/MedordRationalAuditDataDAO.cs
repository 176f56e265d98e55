/*
 * Provides insert, update, delete and lookup operations for prescription-audit rows, plus
 * ward-level queries for audit rows that are still pending. Each write method builds one
 * parameterized statement and runs it once per row of the DataSet's H_MEDORDAUDITL_RECORD table.
 * Key lookups fill a MedordRationalAuditDataData set under that same table name, and the ward
 * queries fill a plain DataSet. Every method goes through the data field set by the constructor.
 * Any exception reaches the caller as a LogonException that carries the original message and keeps
 * the original as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// Data access for prescription-audit records in H_MEDORDAUDITL_RECORD. A row is keyed by
    /// INHOSID, CURRENTINHOSMARK, MEDORDTYPE and PARENTNO.
    /// </summary>
    public class MedordRationalAuditDataDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method and assigned only in the constructor, with no null check, so it
        /// must be set before any call.
        /// </summary>
        private IDataAccess data;
        #region 构造函数
        /// <summary>
        /// The parameterless constructor leaves data null, so every method throws until a data
        /// access object is supplied.
        /// </summary>
        public MedordRationalAuditDataDAO()
        {
        }

        public MedordRationalAuditDataDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
        #region 插入信息
        /// <summary>
        /// Each row must supply all eight columns named below, because every placeholder in the
        /// INSERT takes its value from the row column of the same name.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlSt = new SqlStruct();
                sqlSt.SqlString = "INSERT INTO H_MEDORDAUDITL_RECORD (AUDITCONTENT,AUDITORID,AUDITSTATE,AUDITTIME,CURRENTINHOSMARK,INHOSID,MEDORDTYPE,PARENTNO) values (@AUDITCONTENT,@AUDITORID,@AUDITSTATE,@AUDITTIME,@CURRENTINHOSMARK,@INHOSID,@MEDORDTYPE,@PARENTNO)";
                // Each ParamField pairs a SQL placeholder with the DataRow column that supplies
                // its value, so one array serves every row in the loop.
                ParamField[] paramFd = new ParamField[8];		
                paramFd[0] = new ParamField("@AUDITCONTENT", "AUDITCONTENT");
                paramFd[1] = new ParamField("@AUDITORID", "AUDITORID");
                paramFd[2] = new ParamField("@AUDITSTATE", "AUDITSTATE");
                paramFd[3] = new ParamField("@AUDITTIME", "AUDITTIME");
                paramFd[4] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                paramFd[5] = new ParamField("@INHOSID", "INHOSID");
                paramFd[6] = new ParamField("@MEDORDTYPE", "MEDORDTYPE");
                paramFd[7] = new ParamField("@PARENTNO", "PARENTNO");
                sqlSt.ParamFields = paramFd;
                // The DataSet must contain a table named H_MEDORDAUDITL_RECORD. Each row runs as
                // its own statement, and no transaction is shown here, so a failure part way
                // through leaves the earlier rows written.
                foreach (DataRow dRow in entityData.Tables["H_MEDORDAUDITL_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(dRow, sqlSt);
                }
            }
            catch (Exception exp)
            {
                // Wrapping keeps the database error as the inner exception, so callers catching
                // LogonException can still reach the provider's detail.
                throw new LogonException(exp.Message, exp); ;
            }
        }
        #endregion

        #region 更新H_MEDORDAUDITL_RECORD信息
        /// <summary>
        /// The key columns are read from each row as it stands, so changing a key value in the
        /// DataSet makes the statement target a different record.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlSt = new SqlStruct();
                // Only the audit fields change. The four key columns pick the row and are never
                // updated.
                sqlSt.SqlString = "UPDATE H_MEDORDAUDITL_RECORD SET AUDITCONTENT=@AUDITCONTENT,AUDITORID=@AUDITORID,AUDITSTATE=@AUDITSTATE,AUDITTIME=@AUDITTIME WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND MEDORDTYPE=@MEDORDTYPE AND PARENTNO=@PARENTNO";
                // Eight parameters cover the four SET columns and the four key columns in the
                // WHERE clause.
                ParamField[] paramFd = new ParamField[8];

                paramFd[0] = new ParamField("@AUDITCONTENT", "AUDITCONTENT");
                paramFd[1] = new ParamField("@AUDITORID", "AUDITORID");
                paramFd[2] = new ParamField("@AUDITSTATE", "AUDITSTATE");
                paramFd[3] = new ParamField("@AUDITTIME", "AUDITTIME");
                paramFd[4] = new ParamField("@INHOSID", "INHOSID");
                paramFd[5] = new ParamField("@MEDORDTYPE", "MEDORDTYPE");
                paramFd[6] = new ParamField("@PARENTNO", "PARENTNO");
                paramFd[7] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                sqlSt.ParamFields = paramFd;
                // A row whose key matches nothing updates zero rows, and that is not reported.
                foreach (DataRow dRow in entityData.Tables["H_MEDORDAUDITL_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(dRow, sqlSt);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp); ;
            }
        }
        #endregion

        #region 删除H_MEDORDAUDITL_RECORD信息
        /// <summary>
        /// Only the four key columns of each row are used, so the audit fields in the row have no
        /// effect. An empty table deletes nothing and does not fail.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlSt = new SqlStruct();
                sqlSt.SqlString = "DELETE FROM H_MEDORDAUDITL_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND MEDORDTYPE=@MEDORDTYPE AND PARENTNO=@PARENTNO";
                // The four parameters are exactly the key, so one DataSet row removes at most the
                // one matching record.
                ParamField[] paramFd = new ParamField[4];
                paramFd[0] = new ParamField("@INHOSID", "INHOSID");
                paramFd[1] = new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK");
                paramFd[2] = new ParamField("@MEDORDTYPE", "MEDORDTYPE");
                paramFd[3] = new ParamField("@PARENTNO", "PARENTNO");
                sqlSt.ParamFields = paramFd;
                foreach (DataRow dRow in entityData.Tables["H_MEDORDAUDITL_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(dRow, sqlSt);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp); ;
            }
        }
        #endregion

        #region 根据唯一的病人ID查询H_MEDORDAUDITL_RECORD患者信息
        /// <summary>
        /// The single value is matched against INHOSID, so every audit record of that patient
        /// is returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlSt = new SqlStruct();
                string strSql = "";
                QueryParameterCollection queryParameter;
                // Filling this typed set under the table name H_MEDORDAUDITL_RECORD lets callers
                // read the result the same way as the set passed to the write methods.
                MedordRationalAuditDataData dsMasHisDrugNewOperationApply = new MedordRationalAuditDataData();
                strSql = "SELECT * from H_MEDORDAUDITL_RECORD WHERE INHOSID=@INHOSID";
                // Only one parameter is added. The capacity of 4 just sets the initial size.
                queryParameter = new QueryParameterCollection(4);
                queryParameter.Add("@INHOSID",  strKeyValue);
                data.ExecuteDataset(strSql, queryParameter, dsMasHisDrugNewOperationApply, "H_MEDORDAUDITL_RECORD");
                return dsMasHisDrugNewOperationApply;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp); ;
            }
        }
        #endregion

        #region 根据唯一的病人ID查询H_MEDORDAUDITL_RECORD患者信息
        /// <summary>
        /// KeyValue must hold at least four items, in this order: INHOSID, CURRENTINHOSMARK,
        /// MEDORDTYPE, PARENTNO. A shorter list throws, wrapped as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlSt = new SqlStruct();
                string strSql = "";
                QueryParameterCollection queryParameter;
                // Each KeyValue item is bound as it is, so its type must suit its column. For
                // example, a numeric mark passed as a string depends on the database converting
                // it.
                MedordRationalAuditDataData dsMasHisDrugNewOperationApply = new MedordRationalAuditDataData();
                strSql = "SELECT * from H_MEDORDAUDITL_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND MEDORDTYPE=@MEDORDTYPE AND PARENTNO=@PARENTNO";
                queryParameter = new QueryParameterCollection(4);
                // Items past index 3 are ignored, so a longer list still runs with only the first
                // four.
                queryParameter.Add("@INHOSID", KeyValue[0]);
                queryParameter.Add("@CURRENTINHOSMARK", KeyValue[1]);
                queryParameter.Add("@MEDORDTYPE", KeyValue[2]);
                queryParameter.Add("@PARENTNO", KeyValue[3]);
                data.ExecuteDataset(strSql, queryParameter, dsMasHisDrugNewOperationApply, "H_MEDORDAUDITL_RECORD");
                return dsMasHisDrugNewOperationApply;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp); ;
            }
        }
        #endregion

        #region 根据H_MEDORDAUDITL_RECORD审核状态查询H_MEDORDAUDITL_RECORD患者信息
        /// <summary>
        /// The argument order differs from the key order in the SQL: medordType comes second but
        /// binds to MEDORDTYPE, and currencyMark comes third but binds to CURRENTINHOSMARK. Callers
        /// must follow the signature, not the column order.
        /// </summary>
        public DataSet FindByAuditState(string inhosid, string medordType, string currencyMark, string parentNo, string AuditState)
        {
            try
            {
                SqlStruct sqlSt = new SqlStruct();
                string strSql = "";
                QueryParameterCollection queryParameter;
                // An empty result still returns the typed set, with zero rows in
                // H_MEDORDAUDITL_RECORD.
                MedordRationalAuditDataData dsMasHisDrugNewOperationApply = new MedordRationalAuditDataData();
                strSql = "SELECT * from H_MEDORDAUDITL_RECORD WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND MEDORDTYPE=@MEDORDTYPE AND PARENTNO=@PARENTNO AND AUDITSTATE=@AUDITSTATE";
                // The capacity of 4 is only an initial size, so the fifth parameter, AUDITSTATE,
                // is still added.
                queryParameter = new QueryParameterCollection(4);
                queryParameter.Add("@INHOSID", inhosid);
                queryParameter.Add("@CURRENTINHOSMARK", currencyMark);
                queryParameter.Add("@MEDORDTYPE", medordType);
                queryParameter.Add("@PARENTNO", parentNo);
                queryParameter.Add("@AUDITSTATE", AuditState);

                data.ExecuteDataset(strSql, queryParameter, dsMasHisDrugNewOperationApply, "H_MEDORDAUDITL_RECORD");

                return dsMasHisDrugNewOperationApply;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp); ;
            }
        }
        #endregion
        /// <summary>
        /// 查询待审核信息
        /// </summary>
        /// <param name="medordType"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindAuditlMedord(int medordType,string officeID)
        {
            try
            {
                // The empty DataSet is filled by ExecuteDataset. The method returns whatever that
                // call returns.
                DataSet myData = new DataSet();
                string strSql = string.Empty;
                // 0 selects long-term orders and 1 selects temporary orders. Any other value
                // leaves strSql empty, and executing it fails.
                if (medordType == 0)
                {

                    // Long-term orders are kept only while no stop doctor is recorded and
                    // INVALIDMARK is 0. Each row joins the audit record with its order, the
                    // auditor's operator name and the ordering doctor's user name. Sorting by
                    // INHOSID, PARENTNO and CHILDNO keeps each patient's child lines together
                    // under their parent order.
                    strSql = " SELECT C.STARTTIME,C.MEDORD,C.PARENTNO,C.CHILDNO,H.*,T.OPERATORNAME,TU.USERNAME "
                           + " FROM C_LONGTERMMEDORD  C,H_MEDORDAUDITL_RECORD  H,T_OPERATOR  T,  T_USERS  TU,H_INHOS_RECORD  HI "
                           + " WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND C.PARENTNO = H.PARENTNO "
                           + " AND H.AUDITORID = T.OPERATORID  AND C.MEDORDDOCTORID = TU.USERID  AND C.INHOSID = HI.INHOSID AND C.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                           + " AND HI.INHOSOFFICEID = :INHOSOFFICEID  AND (C.STOPDOCTORID IS NULL or C.STOPDOCTORID = '') AND C.INVALIDMARK = 0 AND H.MEDORDTYPE = '长期医嘱' "
                           + " AND H.AUDITSTATE = 0  ORDER BY C.INHOSID,C.PARENTNO,C.CHILDNO ";
                }
                else if (medordType == 1)
                {
                    // Temporary orders use the same joins and AUDITSTATE 0 filter. They have no
                    // stop-doctor condition, because only the long-term query checks STOPDOCTORID.
                    strSql = " SELECT C.STARTTIME,C.MEDORD,C.PARENTNO,C.CHILDNO,H.*,T.OPERATORNAME,TU.USERNAME "
                           + " FROM C_TEMPMEDORD  C,H_MEDORDAUDITL_RECORD  H,T_OPERATOR  T,  T_USERS  TU,H_INHOS_RECORD  HI "
                           + " WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK  AND C.PARENTNO = H.PARENTNO "
                           + " AND H.AUDITORID = T.OPERATORID  AND C.MEDORDDOCTORID = TU.USERID  AND C.INHOSID = HI.INHOSID AND C.CURRENTINHOSMARK = HI.CURRENTINHOSMARK "
                           + " AND HI.INHOSOFFICEID = :INHOSOFFICEID  AND C.INVALIDMARK = 0 AND H.MEDORDTYPE = '临时医嘱' "
                           + " AND H.AUDITSTATE = 0  ORDER BY C.INHOSID,C.PARENTNO,C.CHILDNO ";
                }
                // Both branches bind the single ward placeholder, which filters on the admission
                // record's INHOSOFFICEID rather than on any column of the audit row.
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add(":INHOSOFFICEID", officeID);
                return data.ExecuteDataset(strSql, parameter, myData);

            }
            catch (Exception exp)
            {
                // Failures from both order types, including an unrecognized medordType, leave
                // through this same wrapper.
                throw new LogonException(exp.Message, exp); ;
            }
        }
        /// <summary>
        /// 查询病区合理用药消息
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindAllAuditlByOfficeID(string officeID)
        {
            try
            {
                // A ward with no pending audits gives an empty result rather than an error.
                DataSet myData = new DataSet();
                string strSql = string.Empty;
                // Lists every unaudited record for patients whose admission ward is officeID.
                // SELECT * over two tables repeats the shared column names.
                strSql = " SELECT * FROM H_INHOS_RECORD,H_MEDORDAUDITL_RECORD "
                       + " WHERE H_INHOS_RECORD.INHOSID = H_MEDORDAUDITL_RECORD.INHOSID "
                       + " AND H_INHOS_RECORD.CURRENTINHOSMARK = H_MEDORDAUDITL_RECORD.CURRENTINHOSMARK "
                       + " AND H_MEDORDAUDITL_RECORD.AUDITSTATE = 0 AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID ";
                // The colon-prefixed name must match the :INHOSOFFICEID placeholder in the SQL
                // text exactly.
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add(":INHOSOFFICEID", officeID);
                return data.ExecuteDataset(strSql, parameter, myData);

            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp); ;
            }
        }  
    }
}
