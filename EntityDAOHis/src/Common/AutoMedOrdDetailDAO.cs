/*
 * Reads and writes C_AUTOMEDORD_DETAIL rows, identified by the pair ITEMNO and AUTOMEDORDID,
 * through an injected IDataAccess. Insert, update and delete turn each DataRow into a SqlStruct
 * call whose ParamField pairs map colon placeholders to column names, and they treat a zero
 * affected-row count as failure. The finders fill a new AutoMedOrdDetailData under the table name
 * C_AUTOMEDORD_DETAIL. They read either straight from the table or, in FindDetail, joined with
 * office and item names. Every method converts any exception into a LogonException.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using System.Collections;
namespace EntityDAO.His.Common {
    public class AutoMedOrdDetailDAO: IEntityDAO {
        /// <summary>
        /// Null when the parameterless constructor is used, and every method then fails on first
        /// use.
        /// </summary>
        private IDataAccess data;
        public AutoMedOrdDetailDAO() {}
        public AutoMedOrdDetailDAO(IDataAccess data) {
            this.data = data;
        }
        /// <summary>
        /// Inserts each row of the C_AUTOMEDORD_DETAIL table in entityData regardless of RowState,
        /// reusing one SqlStruct for all of them. Execution stops at the first row that reports
        /// zero affected rows. Earlier inserts have already run, and no transaction is opened here.
        /// </summary>
        public void insertEntity(DataSet entityData) {
            try {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO C_AUTOMEDORD_DETAIL (ITEMNO,MEDORDTYPE,AMOUNT,EXECOFFICEID,AUTOMEDORDID,OPERATORID) values (:ITEMNO,:MEDORDTYPE,:AMOUNT,:EXECOFFICEID,:AUTOMEDORDID,:OPERATORID)";
                sqlStruct.ParamFields = new ParamField[] {
                        new ParamField(":ITEMNO","ITEMNO"),
                        new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                        new ParamField(":AMOUNT","AMOUNT"),
                        new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                        new ParamField(":AUTOMEDORDID","AUTOMEDORDID"),
                        new ParamField(":OPERATORID","OPERATORID")
                        };
                int flag;
                foreach( DataRow row in entityData.Tables["C_AUTOMEDORD_DETAIL"].Rows) {
                    flag = data.ExecuteNonQuery(row,sqlStruct);
                    // This LogonException is caught by the method's own catch and wrapped in
                    // another one with the same message.
                    if (flag == 0) {
                        throw new LogonException("附属医嘱明细没有新增成功！");
                    }
                }
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Applies only pending edits. GetChanges copies the changed rows, a null result (nothing
        /// pending) returns at once, and each row's RowState selects the statement. The one
        /// SqlStruct is overwritten in each case, so SqlString and ParamFields are always set
        /// together before the call. Unchanged rows match no case, and the caller's DataSet keeps
        /// its row states.
        /// </summary>
        public void updateEntity(DataSet entityData) { 
            try {
                SqlStruct sqlStruct = new SqlStruct();
                DataSet changes = entityData.GetChanges();
                if (changes == null) {
                    return;
                }
                foreach( DataRow row in changes.Tables["C_AUTOMEDORD_DETAIL"].Rows) {
                    switch(row.RowState) {
                        case DataRowState.Added:
                        sqlStruct.SqlString = "INSERT INTO C_AUTOMEDORD_DETAIL (ITEMNO,MEDORDTYPE,AMOUNT,EXECOFFICEID,AUTOMEDORDID,OPERATORID) values (:ITEMNO,:MEDORDTYPE,:AMOUNT,:EXECOFFICEID,:AUTOMEDORDID,:OPERATORID)";
                        sqlStruct.ParamFields = new ParamField[] {
                                new ParamField(":ITEMNO","ITEMNO"),
                                new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                                new ParamField(":AMOUNT","AMOUNT"),
                                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                new ParamField(":AUTOMEDORDID","AUTOMEDORDID"),
                                new ParamField(":OPERATORID","OPERATORID")
                                };
                        int intAdd;
                        intAdd = data.ExecuteNonQuery(row,sqlStruct);
                        if (intAdd == 0) {
                            throw new LogonException("附属医嘱明细没有新增成功！");
                        }
                        break; 
                        case DataRowState.Deleted:
                        // Matches on both ITEMNO and AUTOMEDORDID, so only rows agreeing on both
                        // columns are removed.
                        sqlStruct.SqlString = "DELETE FROM C_AUTOMEDORD_DETAIL WHERE ITEMNO=:ITEMNO AND AUTOMEDORDID=:AUTOMEDORDID";
                        sqlStruct.ParamFields = new ParamField[] {
                                new ParamField(":ITEMNO","ITEMNO"),
                                new ParamField(":AUTOMEDORDID","AUTOMEDORDID")};
                        // RejectChanges makes the Deleted row's original ITEMNO and AUTOMEDORDID
                        // readable again so they can be bound. It affects only the GetChanges
                        // copy.
                        row.RejectChanges();
                        int intDelete;
                        intDelete = data.ExecuteNonQuery(row,sqlStruct);
                        if (intDelete == 0) {
                            throw  new LogonException("附属医嘱明细没有删除成功！");
                        }
                        break;
                        case DataRowState.Modified:
                        // ITEMNO and AUTOMEDORDID identify the row and are never set. Only
                        // MEDORDTYPE, AMOUNT, EXECOFFICEID and OPERATORID can change through this
                        // path.
                        sqlStruct.SqlString = "UPDATE C_AUTOMEDORD_DETAIL SET MEDORDTYPE=:MEDORDTYPE,AMOUNT=:AMOUNT,EXECOFFICEID=:EXECOFFICEID,OPERATORID=:OPERATORID WHERE ITEMNO=:ITEMNO AND AUTOMEDORDID=:AUTOMEDORDID";
                        sqlStruct.ParamFields = new ParamField[] {
                                new ParamField(":MEDORDTYPE","MEDORDTYPE"),
                                new ParamField(":AMOUNT","AMOUNT"),
                                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                new ParamField(":OPERATORID","OPERATORID"),
                                new ParamField(":ITEMNO","ITEMNO"),
                                new ParamField(":AUTOMEDORDID","AUTOMEDORDID")
                                };
                        int intUpdate;
                        intUpdate = data.ExecuteNonQuery(row,sqlStruct);
                        if (intUpdate== 0) {
                            throw new LogonException("附属医嘱明细没有更新成功！");
                        }
                        break;
                    }

                }
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes each row of entityData's C_AUTOMEDORD_DETAIL table by its ITEMNO and
        /// AUTOMEDORDID pair. It stops at the first pair that matches nothing.
        /// </summary>
        public void deleteEntity(DataSet entityData) {
            try {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM C_AUTOMEDORD_DETAIL WHERE ITEMNO=:ITEMNO AND AUTOMEDORDID=:AUTOMEDORDID";
                sqlStruct.ParamFields = new ParamField[] {
                        new ParamField(":ITEMNO","ITEMNO"),
                        new ParamField(":AUTOMEDORDID","AUTOMEDORDID")
                        };
                int flag;
                foreach( DataRow row in entityData.Tables["C_AUTOMEDORD_DETAIL"].Rows) {
                    flag = data.ExecuteNonQuery(row,sqlStruct);
                    if (flag == 0) {
                        throw new LogonException("附属医嘱明细没有删除成功！");
                    }
                }
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }	
        /// <summary>
        /// The single key value is bound to both placeholders, so a row comes back only when ITEMNO
        /// and AUTOMEDORDID both equal it. For example, key 5 matches ITEMNO 5 with AUTOMEDORDID 5
        /// but not ITEMNO 5 with AUTOMEDORDID 7.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue) {
            try {
                string strSql ="";

                AutoMedOrdDetailData autoMedOrdDetailData = new AutoMedOrdDetailData();
                strSql = "SELECT C_AUTOMEDORD_DETAIL.ITEMNO,C_AUTOMEDORD_DETAIL.MEDORDTYPE,C_AUTOMEDORD_DETAIL.AMOUNT,C_AUTOMEDORD_DETAIL.EXECOFFICEID,C_AUTOMEDORD_DETAIL.AUTOMEDORDID,C_AUTOMEDORD_DETAIL.OPERATORID from C_AUTOMEDORD_DETAIL WHERE ITEMNO=:ITEMNO AND AUTOMEDORDID=:AUTOMEDORDID";			
                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add(":ITEMNO",strKeyValue);
                paramCol.Add(":AUTOMEDORDID",strKeyValue);
                data.ExecuteDataset(strSql,paramCol,autoMedOrdDetailData,"C_AUTOMEDORD_DETAIL");			
                return autoMedOrdDetailData;
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Expects the key pair in order: index 0 is ITEMNO and index 1 is AUTOMEDORDID. A list
        /// shorter than two throws ArgumentOutOfRangeException, rewrapped as a LogonException, and
        /// extra elements are ignored.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue) {
            try {
                string strSql ="";

                AutoMedOrdDetailData autoMedOrdDetailData = new AutoMedOrdDetailData();
                strSql = "SELECT C_AUTOMEDORD_DETAIL.ITEMNO,C_AUTOMEDORD_DETAIL.MEDORDTYPE,C_AUTOMEDORD_DETAIL.AMOUNT,C_AUTOMEDORD_DETAIL.EXECOFFICEID,C_AUTOMEDORD_DETAIL.AUTOMEDORDID,C_AUTOMEDORD_DETAIL.OPERATORID from C_AUTOMEDORD_DETAIL WHERE ITEMNO=:ITEMNO AND AUTOMEDORDID=:AUTOMEDORDID";			
                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add(":ITEMNO",KeyValue[0]);
                paramCol.Add(":AUTOMEDORDID",KeyValue[1]);
                data.ExecuteDataset(strSql,paramCol,autoMedOrdDetailData,"C_AUTOMEDORD_DETAIL");			
                return autoMedOrdDetailData;
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Selects all columns of every detail, ordered by AUTOMEDORDID so the details of one
        /// parent come out next to each other.
        /// </summary>
        public DataSet FindAll() {
            try {
                string strSql = "SELECT * FROM C_AUTOMEDORD_DETAIL ORDER BY C_AUTOMEDORD_DETAIL.AUTOMEDORDID";
                AutoMedOrdDetailData autoMedOrdDetailData = new AutoMedOrdDetailData();
                data.ExecuteDataset(strSql,autoMedOrdDetailData,"C_AUTOMEDORD_DETAIL");			
                return autoMedOrdDetailData;
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Returns one parent's details with two display columns added: EXECOFFICENAME from
        /// T_OFFICE, and ITEM from either D_SUMMARY_INFO (matched on ITEMID) or T_CODEX (matched on
        /// LEECHDOMNO). Both branches are inner joins, so a detail whose ITEMNO is in neither
        /// table, or whose EXECOFFICEID has no T_OFFICE row, is left out. UNION drops exact
        /// duplicates, but an ITEMNO found in both tables yields two rows that differ in ITEM.
        /// </summary>
        public DataSet FindDetail(string strKeyValue) {
            try {
                // The AUTOMEDORDID filter sits on the outer query over the derived table, so it
                // applies alike to rows from both union branches.
                string strSql = "SELECT * FROM (SELECT C_AUTOMEDORD_DETAIL.ITEMNO,C_AUTOMEDORD_DETAIL.MEDORDTYPE,C_AUTOMEDORD_DETAIL.AMOUNT,C_AUTOMEDORD_DETAIL.EXECOFFICEID,C_AUTOMEDORD_DETAIL.AUTOMEDORDID,C_AUTOMEDORD_DETAIL.OPERATORID ,T_OFFICE.OFFICE AS EXECOFFICENAME ,D_SUMMARY_INFO.SUMMARY AS  ITEM FROM C_AUTOMEDORD_DETAIL,T_OFFICE,D_SUMMARY_INFO WHERE C_AUTOMEDORD_DETAIL.ITEMNO=D_SUMMARY_INFO.ITEMID  AND  C_AUTOMEDORD_DETAIL.EXECOFFICEID=T_OFFICE.OFFICEID  UNION SELECT C_AUTOMEDORD_DETAIL.ITEMNO,C_AUTOMEDORD_DETAIL.MEDORDTYPE,C_AUTOMEDORD_DETAIL.AMOUNT,C_AUTOMEDORD_DETAIL.EXECOFFICEID,C_AUTOMEDORD_DETAIL.AUTOMEDORDID,C_AUTOMEDORD_DETAIL.OPERATORID ,T_OFFICE.OFFICE AS EXECOFFICENAME ,T_CODEX.LEECHDOMNAME  AS  ITEM FROM C_AUTOMEDORD_DETAIL,T_OFFICE,T_CODEX WHERE C_AUTOMEDORD_DETAIL.ITEMNO=T_CODEX.LEECHDOMNO  AND  C_AUTOMEDORD_DETAIL.EXECOFFICEID=T_OFFICE.OFFICEID)  AS C_AUTOMEDORD_DETAIL  WHERE AUTOMEDORDID=:AUTOMEDORDID";
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                AutoMedOrdDetailData autoMedOrdDetailData = new AutoMedOrdDetailData();
                paramCol.Add(":AUTOMEDORDID",strKeyValue);
                data.ExecuteDataset(strSql,paramCol,autoMedOrdDetailData,"C_AUTOMEDORD_DETAIL");			
                return autoMedOrdDetailData;
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Plain lookup of all detail rows for one AUTOMEDORDID, with no joins or ORDER BY. Unlike
        /// FindDetail, it keeps details whose item or office has no matching row elsewhere.
        /// </summary>
        public DataSet FindByAutoMedOrdID(string KeyValue)
        {
            try
            {
                string strSql ="";

                AutoMedOrdDetailData autoMedOrdDetailData = new AutoMedOrdDetailData();
                strSql = "SELECT C_AUTOMEDORD_DETAIL.ITEMNO,C_AUTOMEDORD_DETAIL.MEDORDTYPE,C_AUTOMEDORD_DETAIL.AMOUNT,C_AUTOMEDORD_DETAIL.EXECOFFICEID,C_AUTOMEDORD_DETAIL.AUTOMEDORDID,C_AUTOMEDORD_DETAIL.OPERATORID from C_AUTOMEDORD_DETAIL WHERE AUTOMEDORDID=:AUTOMEDORDID";			
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":AUTOMEDORDID",KeyValue);
                data.ExecuteDataset(strSql,paramCol,autoMedOrdDetailData,"C_AUTOMEDORD_DETAIL");			
                return autoMedOrdDetailData;
            }
            catch(Exception ex) {
                throw new LogonException(ex.Message, ex);
            }
        }

    }	
}
