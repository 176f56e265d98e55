/*
 * Reads and writes surgery registration rows in O_OPERATIONREGISTER, and looks up related users,
 * offices, inpatient records and operation notices, all through the IDataAccess held by the class.
 * The three entity methods take a DataSet whose O_OPERATIONREGISTER table supplies parameter
 * values row by row. Most query methods build SQL text, bind their arguments through a
 * QueryParameterCollection and fill a new DataSet under a fixed table name. Several list queries
 * differ only in their OPERATIONSATE filter, 1 or 2, and UpdateOperationSate sets OPERATIONSATE to
 * 2 for every row of one OPERATIONNO, which moves those rows from the first group of lists to the
 * second. No method here opens a transaction, so each statement stands on its own as far as this
 * class is concerned.
 */
using System;
using System.Data; //注意引用
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Operation;
//===================================
//生成日期:2010-07-21
//生成时间:11:19:44
//数据库:Oracle
//表:O_OPERATIONREGISTER
//功能摘要:手术管理台数据操作类
//===================================

namespace EntityDAO.His.Operation
{
    /// <summary>
    /// Data access for O_OPERATIONREGISTER. Every query and statement goes through the IDataAccess
    /// given to the constructor. Each public method rethrows failures wrapped in a LogonException,
    /// except DeleteOperationcheckno and UpdateOperationSate, which throw a plain Exception
    /// carrying only the message.
    /// </summary>
    public class OPerationRegisterDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the parameterised constructor. An instance made with the default constructor
        /// throws on the first call of any data method, and that failure reaches the caller wrapped
        /// like any other.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public OPerationRegisterDAO()
        {
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="data">数据库连接组件</param>
        public OPerationRegisterDAO(IDataAccess data)
        {
            // The reference is stored as given and nothing checks it for null. A null argument
            // therefore surfaces only when a data method runs, as a wrapped exception.
            this.data = data;
        }
        #region IEntityDAO 成员
        /// <summary>
        /// Inserts every row of the O_OPERATIONREGISTER table in the DataSet, whatever its
        /// RowState. Passing a DataSet that also holds loaded rows re-inserts them.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A null DataSet or a missing O_OPERATIONREGISTER table fails inside this try, so it
            // reaches the caller as a LogonException just like a database error.
            try
            {
                // One SqlStruct serves every row. The statement text and parameter map stay fixed,
                // and only the row passed to ExecuteNonQuery changes on each pass.
                SqlStruct sql = new SqlStruct();
                // OPERATIONCHECKNO is written from the row like every other column, so the caller
                // must fill the key before inserting. FindMaxOperationCheckNO reports the current
                // highest value. OPERATIONSATE is not in the column list, so a new row gets
                // whatever the table supplies for it.
                sql.SqlString = @"INSERT INTO O_OPERATIONREGISTER (OPERATIONCHECKNO,OPERATIONNO,INHOSID,CLINICID,PATIENTNAME,OFFICEID,SEX,AGE,HOCUSDOCTOR,SECONDHOCUSDOCTOR,CIRCUIT,SECONDCIRCUIT,WASHNURSE,SECONDWASHNURSE,FIRSTASSISTANT,SECONDASSISTANT,DOCTORINCHARGEID,OPERATORID,OPERATEDTIME,REGISTERDATE,OPERATIONOFFICEID,OPERATIONNAMEID,DIAGNOSEAFTERID,OPERATIONDOCTORID,HOCUSTYPE) values (@OPERATIONCHECKNO,@OPERATIONNO,@INHOSID,@CLINICID,@PATIENTNAME,@OFFICEID,@SEX,@AGE,@HOCUSDOCTOR,@SECONDHOCUSDOCTOR,@CIRCUIT,@SECONDCIRCUIT,@WASHNURSE,@SECONDWASHNURSE,@FIRSTASSISTANT,@SECONDASSISTANT,@DOCTORINCHARGEID,@OPERATORID,@OPERATEDTIME,@REGISTERDATE,@OPERATIONOFFICEID,@OPERATIONNAMEID,@DIAGNOSEAFTERID,@OPERATIONDOCTORID,@HOCUSTYPE)";

                // Each entry pairs a placeholder in the statement with a column name of the row
                // given to ExecuteNonQuery. Adding a column means editing this SQL text, this
                // list, the Added case in updateEntity and the explicit SELECT lists of both
                // FindByPrimaryKey overloads.
                sql.ParamFields = new ParamField[]{
											   new ParamField("@OPERATIONCHECKNO","OPERATIONCHECKNO"),
											   new ParamField("@OPERATIONNO","OPERATIONNO"),
											   new ParamField("@INHOSID","INHOSID"),
											   new ParamField("@CLINICID","CLINICID"),
											   new ParamField("@PATIENTNAME","PATIENTNAME"),
											   new ParamField("@OFFICEID","OFFICEID"),
											   new ParamField("@SEX","SEX"),
											   new ParamField("@AGE","AGE"),
											   new ParamField("@HOCUSDOCTOR","HOCUSDOCTOR"),
											   new ParamField("@SECONDHOCUSDOCTOR","SECONDHOCUSDOCTOR"),
											   new ParamField("@CIRCUIT","CIRCUIT"),
											   new ParamField("@SECONDCIRCUIT","SECONDCIRCUIT"),
											   new ParamField("@WASHNURSE","WASHNURSE"),
											   new ParamField("@SECONDWASHNURSE","SECONDWASHNURSE"),
											   new ParamField("@FIRSTASSISTANT","FIRSTASSISTANT"),
											   new ParamField("@SECONDASSISTANT","SECONDASSISTANT"),
											   new ParamField("@DOCTORINCHARGEID","DOCTORINCHARGEID"),
											   new ParamField("@OPERATORID","OPERATORID"),
											   new ParamField("@OPERATEDTIME","OPERATEDTIME"),
											   new ParamField("@REGISTERDATE","REGISTERDATE"),
											   new ParamField("@OPERATIONOFFICEID","OPERATIONOFFICEID"),
											   new ParamField("@OPERATIONNAMEID","OPERATIONNAMEID"),
											   new ParamField("@DIAGNOSEAFTERID","DIAGNOSEAFTERID"),
											   new ParamField("@OPERATIONDOCTORID","OPERATIONDOCTORID"),
											   new ParamField("@HOCUSTYPE","HOCUSTYPE")
											   };

                // Rows are sent in table order. An empty table runs no statement and returns
                // normally.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONREGISTER"].Rows)
                {
                    // Only zero is treated as failure. Any non-zero count is accepted.
                    int iResult = data.ExecuteNonQuery(dr, sql);

                    // Each row must insert exactly one record. A zero count stops the loop at that
                    // row, leaving the earlier rows in place as far as this method is concerned.
                    if (iResult == 0)
                        throw new LogonException("记录没有新增成功！");
                }

            }
            catch (Exception he)
            {
                // Everything raised inside the try is wrapped again, including the zero-count
                // LogonException above. The caller's exception therefore carries the same message,
                // with the first exception kept as InnerException.
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// Writes each pending change of O_OPERATIONREGISTER as its own INSERT, DELETE or UPDATE,
        /// working on the copy that GetChanges returns. AcceptChanges is never called, so after a
        /// successful run the caller's rows keep their Added, Modified or Deleted state. Calling
        /// this again with the same DataSet repeats the same statements, so the caller decides when
        /// to accept the changes.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // This SqlStruct is reused across the whole loop. Each case sets both SqlString
                // and ParamFields before executing. A new case must do the same, or it runs with
                // the previous row's statement or parameter list.
                SqlStruct sql = new SqlStruct();
                // GetChanges returns null when nothing has changed. Even an untouched DataSet
                // therefore ends in the catch block as a LogonException, not as a silent no-op.
                // Only rows of O_OPERATIONREGISTER are handled, and Unchanged or Detached rows
                // fall through the switch.
                foreach (DataRow dr in entityData.GetChanges().Tables["O_OPERATIONREGISTER"].Rows)
                {
                    // Each changed row runs its own statement, in table order. Inserts, deletes
                    // and updates can therefore interleave within one call.
                    switch (dr.RowState)
                    {
                        // Same column list and parameter order as insertEntity. Keep the two in
                        // step when the table changes.
                        case DataRowState.Added:
                            sql.SqlString = @"INSERT INTO O_OPERATIONREGISTER (OPERATIONCHECKNO,OPERATIONNO,INHOSID,CLINICID,PATIENTNAME,OFFICEID,SEX,AGE,HOCUSDOCTOR,SECONDHOCUSDOCTOR,CIRCUIT,SECONDCIRCUIT,WASHNURSE,SECONDWASHNURSE,FIRSTASSISTANT,SECONDASSISTANT,DOCTORINCHARGEID,OPERATORID,OPERATEDTIME,REGISTERDATE,OPERATIONOFFICEID,OPERATIONNAMEID,DIAGNOSEAFTERID,OPERATIONDOCTORID,HOCUSTYPE) values (@OPERATIONCHECKNO,@OPERATIONNO,@INHOSID,@CLINICID,@PATIENTNAME,@OFFICEID,@SEX,@AGE,@HOCUSDOCTOR,@SECONDHOCUSDOCTOR,@CIRCUIT,@SECONDCIRCUIT,@WASHNURSE,@SECONDWASHNURSE,@FIRSTASSISTANT,@SECONDASSISTANT,@DOCTORINCHARGEID,@OPERATORID,@OPERATEDTIME,@REGISTERDATE,@OPERATIONOFFICEID,@OPERATIONNAMEID,@DIAGNOSEAFTERID,@OPERATIONDOCTORID,@HOCUSTYPE)";

                            sql.ParamFields = new ParamField[]{
											   new ParamField("@OPERATIONCHECKNO","OPERATIONCHECKNO"),
											   new ParamField("@OPERATIONNO","OPERATIONNO"),
											   new ParamField("@INHOSID","INHOSID"),
											   new ParamField("@CLINICID","CLINICID"),
											   new ParamField("@PATIENTNAME","PATIENTNAME"),
											   new ParamField("@OFFICEID","OFFICEID"),
											   new ParamField("@SEX","SEX"),
											   new ParamField("@AGE","AGE"),
											   new ParamField("@HOCUSDOCTOR","HOCUSDOCTOR"),
											   new ParamField("@SECONDHOCUSDOCTOR","SECONDHOCUSDOCTOR"),
											   new ParamField("@CIRCUIT","CIRCUIT"),
											   new ParamField("@SECONDCIRCUIT","SECONDCIRCUIT"),
											   new ParamField("@WASHNURSE","WASHNURSE"),
											   new ParamField("@SECONDWASHNURSE","SECONDWASHNURSE"),
											   new ParamField("@FIRSTASSISTANT","FIRSTASSISTANT"),
											   new ParamField("@SECONDASSISTANT","SECONDASSISTANT"),
											   new ParamField("@DOCTORINCHARGEID","DOCTORINCHARGEID"),
											   new ParamField("@OPERATORID","OPERATORID"),
											   new ParamField("@OPERATEDTIME","OPERATEDTIME"),
											   new ParamField("@REGISTERDATE","REGISTERDATE"),
											   new ParamField("@OPERATIONOFFICEID","OPERATIONOFFICEID"),
											   new ParamField("@OPERATIONNAMEID","OPERATIONNAMEID"),
											   new ParamField("@DIAGNOSEAFTERID","DIAGNOSEAFTERID"),
											   new ParamField("@OPERATIONDOCTORID","OPERATIONDOCTORID"),
											   new ParamField("@HOCUSTYPE","HOCUSTYPE")
											   };

                            // If the count is zero, the exception is thrown before any later
                            // changed row is written.
                            int iResult = data.ExecuteNonQuery(dr, sql);

                            if (iResult == 0)
                                throw new LogonException("记录没有新增成功！");
                            break;

                        // The WHERE clause compares OPERATIONCHECKNO only. The delete succeeds
                        // whatever the other columns hold in the database at that moment.
                        case DataRowState.Deleted:
                            sql.SqlString = @"DELETE FROM O_OPERATIONREGISTER WHERE OPERATIONCHECKNO=@OPERATIONCHECKNO";

                            sql.ParamFields = new ParamField[]{
											   new ParamField("@OPERATIONCHECKNO","OPERATIONCHECKNO")
											   };

                            // A row in the Deleted state no longer exposes its current values.
                            // RejectChanges brings the original values back so the key can be read
                            // and bound to the delete. The row then counts as unchanged in this
                            // change set only, not in the caller's DataSet.
                            dr.RejectChanges();//恢复该行数据，主要为了判断乐观锁的修改满足条件，修改ok
                            //执行语句
                            int iResult1 = data.ExecuteNonQuery(dr, sql);

                            // A zero count means no row with the original key exists any more.
                            // This ends the loop in the same way as the other two cases.
                            if (iResult1 == 0)
                                throw new LogonException("记录没有删除成功！");
                            break;

                        case DataRowState.Modified:
                            // OPERATIONCHECKNO is the key of the WHERE clause and is never changed
                            // by this update. Changing a row's key in the DataSet therefore
                            // matches no row or a different row, depending on which value the data
                            // layer reads.
                            sql.SqlString = @"UPDATE O_OPERATIONREGISTER SET OPERATIONNO=@OPERATIONNO,INHOSID=@INHOSID,CLINICID=@CLINICID,PATIENTNAME=@PATIENTNAME,OFFICEID=@OFFICEID,SEX=@SEX,AGE=@AGE,HOCUSDOCTOR=@HOCUSDOCTOR,SECONDHOCUSDOCTOR=@SECONDHOCUSDOCTOR,CIRCUIT=@CIRCUIT,SECONDCIRCUIT=@SECONDCIRCUIT,WASHNURSE=@WASHNURSE,SECONDWASHNURSE=@SECONDWASHNURSE,FIRSTASSISTANT=@FIRSTASSISTANT,SECONDASSISTANT=@SECONDASSISTANT,DOCTORINCHARGEID=@DOCTORINCHARGEID,OPERATORID=@OPERATORID,OPERATEDTIME=@OPERATEDTIME,REGISTERDATE=@REGISTERDATE,OPERATIONOFFICEID=@OPERATIONOFFICEID,OPERATIONNAMEID=@OPERATIONNAMEID,DIAGNOSEAFTERID=@DIAGNOSEAFTERID,OPERATIONDOCTORID=@OPERATIONDOCTORID,HOCUSTYPE=@HOCUSTYPE WHERE OPERATIONCHECKNO=@OPERATIONCHECKNO";

                            // The key is listed last because it appears last in the statement,
                            // after the SET list. Keep this list in the same order as the
                            // placeholders appear in the SQL text if columns are added.
                            sql.ParamFields = new ParamField[]{
											   new ParamField("@OPERATIONNO","OPERATIONNO"),
											   new ParamField("@INHOSID","INHOSID"),
											   new ParamField("@CLINICID","CLINICID"),
											   new ParamField("@PATIENTNAME","PATIENTNAME"),
											   new ParamField("@OFFICEID","OFFICEID"),
											   new ParamField("@SEX","SEX"),
											   new ParamField("@AGE","AGE"),
											   new ParamField("@HOCUSDOCTOR","HOCUSDOCTOR"),
											   new ParamField("@SECONDHOCUSDOCTOR","SECONDHOCUSDOCTOR"),
											   new ParamField("@CIRCUIT","CIRCUIT"),
											   new ParamField("@SECONDCIRCUIT","SECONDCIRCUIT"),
											   new ParamField("@WASHNURSE","WASHNURSE"),
											   new ParamField("@SECONDWASHNURSE","SECONDWASHNURSE"),
											   new ParamField("@FIRSTASSISTANT","FIRSTASSISTANT"),
											   new ParamField("@SECONDASSISTANT","SECONDASSISTANT"),
											   new ParamField("@DOCTORINCHARGEID","DOCTORINCHARGEID"),
											   new ParamField("@OPERATORID","OPERATORID"),
											   new ParamField("@OPERATEDTIME","OPERATEDTIME"),
											   new ParamField("@REGISTERDATE","REGISTERDATE"),
											   new ParamField("@OPERATIONOFFICEID","OPERATIONOFFICEID"),
											   new ParamField("@OPERATIONNAMEID","OPERATIONNAMEID"),
											   new ParamField("@DIAGNOSEAFTERID","DIAGNOSEAFTERID"),
											   new ParamField("@OPERATIONDOCTORID","OPERATIONDOCTORID"),
											   new ParamField("@HOCUSTYPE","HOCUSTYPE"),
											   new ParamField("@OPERATIONCHECKNO","OPERATIONCHECKNO")
											   };

                            //执行语句
                            int iResult2 = data.ExecuteNonQuery(dr, sql);

                            // Zero affected rows means no row with that OPERATIONCHECKNO exists
                            // any more. It stops the loop, and rows already written earlier in the
                            // loop are not rolled back by this method.
                            if (iResult2 == 0)
                                throw new LogonException("记录没有更新成功！");
                            break;
                    }
                }

            }
            catch (Exception he)
            {
                // The RowState changes made while looping, such as RejectChanges, touch only the
                // GetChanges copy. A failure part way through therefore leaves the caller's
                // DataSet as it was, while statements run earlier in the loop have already gone to
                // the database as far as this method is concerned.
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// Deletes by OPERATIONCHECKNO for every row in the table regardless of RowState. Rows
        /// already marked Deleted cannot give their current values, so pass rows that are not
        /// deleted.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // As in insertEntity, one statement object is built once and reused for every row.
                SqlStruct sql = new SqlStruct();
                // The only value bound is each row's OPERATIONCHECKNO. A row that carries just the
                // key column is enough to delete the registration.
                sql.SqlString = @"DELETE FROM O_OPERATIONREGISTER WHERE OPERATIONCHECKNO=@OPERATIONCHECKNO";
                sql.ParamFields = new ParamField[]{
											   new ParamField("@OPERATIONCHECKNO","OPERATIONCHECKNO")
											   };

                // Rows are processed in table order. An empty table deletes nothing and returns
                // normally.
                foreach (DataRow dr in entityData.Tables["O_OPERATIONREGISTER"].Rows)
                {
                    int iResult = data.ExecuteNonQuery(dr, sql);

                    // Deleting a key that is already gone counts as failure and stops the loop.
                    if (iResult == 0)
                        throw new LogonException("记录没有删除成功！");
                }

            }
            catch (Exception he)
            {
                // The original exception is kept as InnerException. Deletes executed earlier in
                // the loop are not undone here.
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// Returns a typed OPerationRegisterData with zero or one row, because OPERATIONCHECKNO is
        /// the key used by update and delete. Only plain table columns are returned, without the
        /// joined names the list queries add.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // The columns are listed by name rather than with O_OPERATIONREGISTER.*. Any
                // column not listed, OPERATIONSATE among them, is therefore absent from the
                // result, even though the list queries return it.
                strSql = @"SELECT O_OPERATIONREGISTER.OPERATIONCHECKNO,O_OPERATIONREGISTER.OPERATIONNO,O_OPERATIONREGISTER.INHOSID,O_OPERATIONREGISTER.CLINICID,O_OPERATIONREGISTER.PATIENTNAME,O_OPERATIONREGISTER.OFFICEID,O_OPERATIONREGISTER.SEX,O_OPERATIONREGISTER.AGE,O_OPERATIONREGISTER.HOCUSDOCTOR,O_OPERATIONREGISTER.SECONDHOCUSDOCTOR,O_OPERATIONREGISTER.CIRCUIT,O_OPERATIONREGISTER.SECONDCIRCUIT,O_OPERATIONREGISTER.WASHNURSE,O_OPERATIONREGISTER.SECONDWASHNURSE,O_OPERATIONREGISTER.FIRSTASSISTANT,O_OPERATIONREGISTER.SECONDASSISTANT,O_OPERATIONREGISTER.DOCTORINCHARGEID,O_OPERATIONREGISTER.OPERATORID,O_OPERATIONREGISTER.OPERATEDTIME,O_OPERATIONREGISTER.REGISTERDATE,O_OPERATIONREGISTER.OPERATIONOFFICEID,O_OPERATIONREGISTER.OPERATIONNAMEID,O_OPERATIONREGISTER.DIAGNOSEAFTERID,O_OPERATIONREGISTER.OPERATIONDOCTORID,O_OPERATIONREGISTER.HOCUSTYPE from O_OPERATIONREGISTER WHERE OPERATIONCHECKNO=@OPERATIONCHECKNO";

                QueryParameterCollection coll = new QueryParameterCollection(1);

                // The key is bound as an object, so the caller may pass whatever type the data
                // layer can bind. Under SQL equality a NULL key cannot match any row.
                coll.Add("@OPERATIONCHECKNO", strKeyValue);

                // The row is filled under the table name that insertEntity, updateEntity and
                // deleteEntity read. An edited result can therefore be passed back to them.
                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                // When no registration has the key, the returned dataset holds an empty table
                // rather than being null.
                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                // Database errors and a missing IDataAccess both end here and are wrapped with
                // their message.
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// Only the first element of the list is used. An empty list fails on the index and reaches
        /// the caller as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // This text is the same as in the object overload. The two copies must be kept
                // identical by hand when columns change.
                strSql = @"SELECT O_OPERATIONREGISTER.OPERATIONCHECKNO,O_OPERATIONREGISTER.OPERATIONNO,O_OPERATIONREGISTER.INHOSID,O_OPERATIONREGISTER.CLINICID,O_OPERATIONREGISTER.PATIENTNAME,O_OPERATIONREGISTER.OFFICEID,O_OPERATIONREGISTER.SEX,O_OPERATIONREGISTER.AGE,O_OPERATIONREGISTER.HOCUSDOCTOR,O_OPERATIONREGISTER.SECONDHOCUSDOCTOR,O_OPERATIONREGISTER.CIRCUIT,O_OPERATIONREGISTER.SECONDCIRCUIT,O_OPERATIONREGISTER.WASHNURSE,O_OPERATIONREGISTER.SECONDWASHNURSE,O_OPERATIONREGISTER.FIRSTASSISTANT,O_OPERATIONREGISTER.SECONDASSISTANT,O_OPERATIONREGISTER.DOCTORINCHARGEID,O_OPERATIONREGISTER.OPERATORID,O_OPERATIONREGISTER.OPERATEDTIME,O_OPERATIONREGISTER.REGISTERDATE,O_OPERATIONREGISTER.OPERATIONOFFICEID,O_OPERATIONREGISTER.OPERATIONNAMEID,O_OPERATIONREGISTER.DIAGNOSEAFTERID,O_OPERATIONREGISTER.OPERATIONDOCTORID,O_OPERATIONREGISTER.HOCUSTYPE from O_OPERATIONREGISTER WHERE OPERATIONCHECKNO=@OPERATIONCHECKNO";

                QueryParameterCollection coll = new QueryParameterCollection(1);

                // A null list also fails at this index and is wrapped by the catch below.
                coll.Add("@OPERATIONCHECKNO", KeyValue[0]);

                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                // The result has the same shape as the object overload, so callers can use either
                // one.
                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// Returns every registration that passes the lookup joins, with no state or date filter,
        /// ordered by OPERATIONNO. FindAllone and FindAlltwo run the same query restricted to
        /// OPERATIONSATE 1 and 2.
        /// </summary>
        public DataSet FindAll()
        {
            // T_USERS and T_OFFICE each appear twice under separate aliases. This lets the doctor
            // in charge and the operating doctor resolve to their own names, and the same for the
            // registering office and the operating office.
            try
            {
                // All of these list queries use inner joins to users, offices, surgery codes and
                // operators. A registration whose doctor, office, surgery name or operator id has
                // no match is left out of the result rather than shown with empty names.
                String strSql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " where O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID"
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";
                
                // The joined rows, with their extra name columns under the AS aliases, are filled
                // into the O_OPERATIONREGISTER table of a new dataset instance on each call.
                OPerationRegisterData apDataSet = new OPerationRegisterData();

                // This overload takes no parameter collection, because the statement has no
                // placeholders.
                data.ExecuteDataset(strSql, apDataSet,
                    "O_OPERATIONREGISTER");

                return apDataSet;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 手术申请列表(2010-8)
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOperationByTime(string startTime, string endTime)
        {
            try
            {
                string sql;
                OPerationRegisterData apDataSet = new OPerationRegisterData();
                // This is the FindAll join, narrowed to a half-open REGISTERDATE range and
                // OPERATIONSATE 1. With start at midnight of one day and end at midnight of the
                // next, a row registered exactly at the second midnight is left for the following
                // range. Back-to-back ranges therefore neither overlap nor leave a gap.
                sql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " where O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID"
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " and O_OPERATIONREGISTER.REGISTERDATE >=:STARTTIME "
                    + "AND O_OPERATIONREGISTER.REGISTERDATE< :ENDTIME"
                    + " and O_OPERATIONREGISTER.OPERATIONSATE = 1"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // Convert.ToDateTime throws a FormatException for text it cannot parse and turns
                // null into DateTime.MinValue. A null start therefore means no lower bound in
                // practice.
                parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                // Convert.ToDateTime parses with the current culture, so the same text can give a
                // different date on a machine with other regional settings. A null end becomes
                // DateTime.MinValue, and because REGISTERDATE must be below it, no row can match.
                parameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // The placeholders in this query use a colon prefix, while most other queries here
                // use @. In every method the names passed to Add follow the SQL text of that
                // query.
                data.ExecuteDataset(sql, parameters, apDataSet,
                    "O_OPERATIONREGISTER");

                // Rows are ordered by OPERATIONNO, so registrations that share an OPERATIONNO sit
                // next to each other.
                return apDataSet;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 手术安排列表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOperationByTimeTwo(string startTime, string endTime)
        {
            try
            {
                string sql;
                OPerationRegisterData apDataSet = new OPerationRegisterData();
                // This query is the same as FindOperationByTime except for OPERATIONSATE = 2, the
                // value UpdateOperationSate writes. A registration moves from that list to this
                // one once its OPERATIONNO has been updated, provided its REGISTERDATE lies in the
                // range.
                sql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " where O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID"
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " and O_OPERATIONREGISTER.REGISTERDATE >=:STARTTIME "
                    + "AND O_OPERATIONREGISTER.REGISTERDATE< :ENDTIME"
                    + " and O_OPERATIONREGISTER.OPERATIONSATE = 2"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // Nothing checks that start comes before end. If start is equal to or later than
                // end, the range is empty and the table has no rows.
                parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                parameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                data.ExecuteDataset(sql, parameters, apDataSet,
                    "O_OPERATIONREGISTER");

                return apDataSet;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 根据手术申请号查询底下的所以手术申请单(2010-8)
        /// </summary>
        /// <returns></returns>
        public DataSet FindOneByOperationNO(object OperationNO)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";

                 // An extra inner join to H_INHOS_RECORD on INHOSID adds BALANCEMONEY and
                 // CURRENTINHOSMARK. A registration with no matching inpatient record is dropped,
                 // and one whose INHOSID matches two records appears twice. No OPERATIONSATE
                 // filter applies.
                 strSql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + ", h.BALANCEMONEY,h.CURRENTINHOSMARK" 
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7,H_INHOS_RECORD h"
                    + " WHERE O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID "
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                     +" and O_OPERATIONREGISTER.INHOSID=h.INHOSID"
                    + " and OPERATIONNO = @OPERATIONNO "
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";
                    
               
                QueryParameterCollection coll = new QueryParameterCollection(1);

                // Every row returned shares this OPERATIONNO, so the ORDER BY leaves their order
                // relative to each other to the database.
                coll.Add("@OPERATIONNO", OperationNO);

                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                // If nothing matches, the table is empty rather than the result being null, as in
                // the other finders.
                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 根据科室查询所有的手术申请单（手术室）2010－09－06
        /// </summary>
        public DataSet FindAllByOffice(string strOffice)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // The filter is on OFFICEID, the column joined to t3, not on OPERATIONOFFICEID,
                // and it also requires OPERATIONSATE 1.
                strSql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR" 
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " WHERE O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID " 
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID "
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " and O_OPERATIONREGISTER.OFFICEID = @OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONSATE = 1"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";

                QueryParameterCollection coll = new QueryParameterCollection(1);

                // An office id with no registrations in state 1 gives an empty table, not an
                // error.
                coll.Add("@OFFICEID", strOffice);

                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 根据科室查询所有的手术安排
        /// </summary>
        public DataSet FindAllByOfficetwo(string strOffice)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // This query is the same as FindAllByOffice except for OPERATIONSATE = 2, so the
                // two methods split an office's registrations by state.
                strSql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " WHERE O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID "
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " and O_OPERATIONREGISTER.OFFICEID = @OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONSATE = 2"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";

                QueryParameterCollection coll = new QueryParameterCollection(1);

                coll.Add("@OFFICEID", strOffice);

                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 查询护士列表
        /// </summary>
        public DataSet FindNurse()
        {
            try
            {
                string strSql;
                // Reads T_USERS alone, filtered on a fixed WORKKIND literal, with no join and no
                // ORDER BY. Rows come in whatever order the database returns them.
                strSql = "SELECT USERID,OFFICEID,USERNAME FROM T_USERS WHERE WORKKIND ='护士'";

                // The result object is an OPerationRegisterData, but the rows are placed under the
                // table name T_USERS, and callers must look them up by that name.
                OPerationRegisterData apDataSet = new OPerationRegisterData();

                data.ExecuteDataset(strSql, apDataSet,
                    "T_USERS");

                return apDataSet;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 根据手术申请号查询底下的所以手术申请单
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByOperationNO(string OperationNO)
        {
            try
            {
                string strSql;
                // There are no joins here. Unlike FindOnenoteByOperationNO, every registration
                // with this OPERATIONNO comes back even when a user, office, operation or operator
                // id has no lookup row, and the name columns are absent.
                strSql = "SELECT * FROM O_OPERATIONREGISTER WHERE OPERATIONNO =:OPERATIONNO ORDER BY OPERATIONNO";


                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();

                //参数类型手术申请号
                QueryParameterCollection coll = new QueryParameterCollection(1);
                // The name given to Add matches the colon placeholder in the statement text.
                coll.Add(":OPERATIONNO", OperationNO);
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 根据手术申请单号查询唯一的一个手术申请单
        /// </summary>
        public DataSet FindOnenoteByOperationNO(string OperationNO)
        {
            try
            {
                string strSql;
                // The aliases differ from the other list queries: t5 is T_OFFICE and t6 is
                // C_OPSCODE. The AS names are the same, though, so callers see identical columns.
                // There is no OPERATIONSATE filter and no ORDER BY, and several rows come back
                // when they share the OPERATIONNO.
                strSql = " SELECT O_OPERATIONREGISTER.* " 
                    + " , t2.USERNAME As DOCTORINCHARGE"
                    + " ,t3.OFFICE As OFFICE"
                    + " ,t4.USERNAME As OPERATIONDOCTOR" 
                    + "  ,t5.OFFICE As OPERATIONOFFICE"
                    + " ,t6.OPERATIONS As OPERATIONNAME" 
                    + " ,t7.OPERATORNAME As OPERATOR" 
                    + " FROM O_OPERATIONREGISTER,T_USERS t2 " 
                    + "  ,T_OFFICE t3,T_USERS t4,T_OFFICE t5,C_OPSCODE t6,T_OPERATOR t7"  
                    + " WHERE O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID" 
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID" 
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID" 
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t5.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t6.OPSID "
                    + "  and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID "
                    + "  and OPERATIONNO =:OPERATIONNO ";

                OPerationRegisterData OPerationRegisterDataset = new OPerationRegisterData();

                //参数类型手术申请号
                QueryParameterCollection coll = new QueryParameterCollection(1);
                coll.Add(":OPERATIONNO", OperationNO);
                data.ExecuteDataset(strSql, coll, OPerationRegisterDataset,
                    "O_OPERATIONREGISTER");

                return OPerationRegisterDataset;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 查询手术登记单中最大手术登记号
        /// </summary>
        public string FindMaxOperationCheckNO()
        {
            try
            {
                // MAX over the whole table yields exactly one value, which is NULL when the table
                // has no rows.
                string strSql = "SELECT MAX(OPERATIONCHECKNO) as MAXNO FROM O_OPERATIONREGISTER ";

                object ob = null;
                ob = data.ExecuteScalar(strSql);
                // Only a null reference takes the empty-string path. A DBNull value, if that is
                // how the data layer reports a NULL aggregate, also ends as an empty string,
                // because DBNull.ToString returns String.Empty.
                if (ob != null)
                {
                    // The maximum is returned as text without parsing. A caller that does
                    // arithmetic on it must convert it first.
                    string sMax = ob.ToString();
                    return sMax;
                }
                return "";

            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }

        }
        /// <summary>
        /// 查询手术申请单中的手术申请单申请号最大值
        /// </summary>
        public string FindMaxOperationNO()
        {
            try
            {
                // This is the same shape as FindMaxOperationCheckNO, but over OPERATIONNO. The
                // value is read at one instant, so two callers asking at the same time receive the
                // same maximum.
                string strSql = "SELECT MAX(OPERATIONNO) as MAXNO FROM O_OPERATIONREGISTER ";

                object ob = null;
                ob = data.ExecuteScalar(strSql);
                if (ob != null)
                {
                    string sMax = ob.ToString();
                    return sMax;
                }
                return "";

            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }

        }


        /// <summary>
        /// 获取历史记录
        /// </summary>
        /// <returns>历史记录</returns>
        public DataSet GetOPerationList()
        {
            string strSql = "";
            try
            {

                // One DataSet collects two tables from two separate queries, INHOSOFFICE and
                // INHOSLIST. No DataRelation links them here, so a caller matches them through
                // OFFICEID.
                DataSet ds = new DataSet();

                // DISTINCT collapses the registrations to one row per OFFICEID and OFFICE pair,
                // which gives each office that has at least one registration.
                strSql = " SELECT DISTINCT T_OFFICE.OFFICEID,T_OFFICE.OFFICE FROM O_OPERATIONREGISTER,T_OFFICE WHERE T_OFFICE.OFFICEID = O_OPERATIONREGISTER.OFFICEID ";

                //数据库连接执行语句,将ds数据填充到对象中
                data.ExecuteDataset(strSql, ds,
                    "INHOSOFFICE");

                // Registrations are joined to inpatient records by INHOSID and to T_PATIENT_INFO
                // by DIAGNOSEID, keeping INHOSSTATE = 0. TRANSACTDATE is grouped but not selected,
                // so a patient is listed once per distinct TRANSACTDATE, with the newest dates
                // first.
                strSql =
                    " SELECT OFFICEID,O_OPERATIONREGISTER.INHOSID,OFFICEBEDID,O_OPERATIONREGISTER.PATIENTNAME,O_OPERATIONREGISTER.SEX" +
                    " FROM H_INHOS_RECORD,T_PATIENT_INFO,O_OPERATIONREGISTER WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND O_OPERATIONREGISTER.INHOSID = H_INHOS_RECORD.INHOSID AND H_INHOS_RECORD.INHOSSTATE=0 group by OFFICEID,O_OPERATIONREGISTER.INHOSID,OFFICEBEDID,O_OPERATIONREGISTER.PATIENTNAME,O_OPERATIONREGISTER.SEX,TRANSACTDATE  ORDER BY TRANSACTDATE DESC";

                //数据库连接执行语句,将ds数据填充到对象中
                data.ExecuteDataset(strSql, ds,
                    "INHOSLIST");

                // If the second query fails, the method throws before returning, and the rows
                // already filled into INHOSOFFICE are lost with it.
                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 根据科室查询所有已经检查的手术间通知单明细(手术室登记用)
        /// </summary>
        public DataSet FindInpatientByOfficeExamState(Object strOffice)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // This query reads operation notices, not registrations: those of one office with
                // EXAMSTATE = 1 whose OPERATIONNO has no registration yet. Under SQL rules, a NULL
                // OPERATIONNO in O_OPERATIONREGISTER makes the NOT IN test unknown for every
                // notice, and the result is then empty.
                strSql = "SELECT OPERATIONNO,OPERATIONINFORMNO,PATIENTNAME " +
                         " FROM O_OPERATIONINFORM A " +
                         " WHERE A.OFFICEID = @OFFICEID AND A.EXAMSTATE = 1 AND A.OPERATIONNO NOT IN (SELECT OPERATIONNO FROM O_OPERATIONREGISTER)";

                QueryParameterCollection coll = new QueryParameterCollection(1);

                // Unlike FindOfficeInOperationInformExamState, there is no STATE = 0 condition
                // here. A notice whose STATE is not 0 can therefore still appear in this list.
                coll.Add("@OFFICEID", strOffice);

                // The rows go into an untyped DataSet, in a table named after the source table,
                // O_OPERATIONINFORM.
                System.Data.DataSet ds = new System.Data.DataSet();
                //数据库连接执行语句
                data.ExecuteDataset(strSql, coll, ds,
                    "O_OPERATIONINFORM");

                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }


        /// <summary>
        /// 查询所有有手术通知单的手术科室（手术室登记用）
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeInOperationInform()
        {
            try
            {
                string strSql;
                // Lists each office that has a notice with STATE = 0 that is not yet registered.
                // DISTINCT on OFFICEID and office name gives one row per office, sorted by
                // OFFICEID.
                strSql = " SELECT DISTINCT " +
                         " O_OPERATIONINFORM.OFFICEID,t1.office" +
                         " FROM O_OPERATIONINFORM ,T_OFFICE t1" +
                         " WHERE O_OPERATIONINFORM.OFFICEID = t1.OFFICEID and O_OPERATIONINFORM.STATE = 0 " +
                         " AND O_OPERATIONINFORM.OPERATIONNO  NOT IN (SELECT OPERATIONNO FROM O_OPERATIONREGISTER)" +
                         " ORDER BY O_OPERATIONINFORM.OFFICEID";

                DataSet ds = new DataSet();

                //数据库连接执行语句
                data.ExecuteDataset(strSql, ds,
                    "O_OPERATIONINFORM");

                return ds;
            }
            catch (Exception he)
            {

                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 查询所有有已经检查的手术通知单的手术科室（手术室登记用）
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeInOperationInformExamState()
        {
            try
            {
                string strSql;
                // This query is the same as FindOfficeInOperationInform with EXAMSTATE = 1 added,
                // so its offices are always a subset of that method's.
                strSql = " SELECT DISTINCT " +
                         " O_OPERATIONINFORM.OFFICEID,t1.office" +
                         " FROM O_OPERATIONINFORM ,T_OFFICE t1" +
                         " WHERE O_OPERATIONINFORM.OFFICEID = t1.OFFICEID and O_OPERATIONINFORM.EXAMSTATE = 1 and O_OPERATIONINFORM.STATE = 0" +
                         " AND O_OPERATIONINFORM.OPERATIONNO   NOT IN (SELECT OPERATIONNO FROM O_OPERATIONREGISTER)" +
                         " ORDER BY O_OPERATIONINFORM.OFFICEID";

                DataSet ds = new DataSet();

                //数据库连接执行语句
                data.ExecuteDataset(strSql, ds,
                    "O_OPERATIONINFORM");

                return ds;
            }
            catch (Exception he)
            {

                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 查询所有有手术登记单的科室（自动删除功能使用，让没有到时间的手术登记单返回到手术间通知单中，今天以前的手术登记单也直接删除）
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeInOperationRegister()
        {
            try
            {
                string strSql;
                // DISTINCT covers the office, OPERATIONNO, patient name and INHOSID, so an office
                // appears once per distinct registration, not once overall. Only rows whose
                // inpatient record has INHOSSTATE = 0 and whose REGISTERDATE is later than one day
                // before the database's current timestamp are kept. A row registered 25 hours
                // earlier is left out, while one registered 23 hours earlier stays.
                strSql = "SELECT DISTINCT OT.OFFICEID,T1.OFFICE,OT.OPERATIONNO,OT.PATIENTNAME,OT.INHOSID " +
                         " FROM O_OPERATIONREGISTER OT,T_OFFICE T1,H_INHOS_RECORD HR " +
                         " WHERE OT.OFFICEID = T1.OFFICEID  and OT.InHOSID = HR.INHOSID and HR.INHOSSTATE = 0 AND REGISTERDATE > CURRENT TIMESTAMP - 1 DAYS " +
                         " ORDER BY OT.OFFICEID";

                // The result is an untyped DataSet, so only the selected columns exist, not the
                // full registration schema.
                DataSet ds = new DataSet();

                //数据库连接执行语句
                data.ExecuteDataset(strSql, ds,
                    "O_OPERATIONREGISTER");

                return ds;
            }
            catch (Exception he)
            {

                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 根据科室查询所有的手术通知单明细
        /// </summary>
        public DataSet FindInpatientByOffice(Object strOffice)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                // Reads O_OPERATIONREGISTER with no join and no state filter. It returns
                // OPERATIONNO and PATIENTNAME for every registration of the office, in no set
                // order.
                strSql = "SELECT OPERATIONNO,PATIENTNAME FROM O_OPERATIONREGISTER A WHERE A.OFFICEID = @OFFICEID";

                QueryParameterCollection coll = new QueryParameterCollection(1);

                coll.Add("@OFFICEID", strOffice);

                // The rows come from the registration table but are stored under the table name
                // O_OPERATIONINFORM, so callers read them by that name.
                System.Data.DataSet ds = new System.Data.DataSet();
                //数据库连接执行语句
                data.ExecuteDataset(strSql, coll, ds,
                    "O_OPERATIONINFORM");

                return ds;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }
        /// <summary>
        /// 按手术登记号删除.
        /// </summary>
        /// <param name="Operationcheckno">手术登记号.</param>
        /// <returns></returns>
        public void DeleteOperationcheckno(string Operationcheckno)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection coll;
                DataSet ds = new DataSet();
                // Matches on OPERATIONCHECKNO alone, the same condition used by deleteEntity and
                // by the Deleted case of updateEntity.
                strSql = "DELETE FROM O_OPERATIONREGISTER WHERE OPERATIONCHECKNO=@OPERATIONCHECKNO";

                coll = new QueryParameterCollection(1);
                coll.Add("@OPERATIONCHECKNO", Operationcheckno);
                // The affected-row count is ignored. An unknown key returns normally, unlike
                // deleteEntity, which throws when nothing is deleted.
                data.ExecuteNonQuery(strSql, coll);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// All registrations in state 1, without a date filter.
        /// </summary>
        public DataSet FindAllone()
        {
            try
            {
                // This query is FindAll with OPERATIONSATE = 1 added. FindOperationByTime applies
                // the same state with a date range, and FindAllByOffice applies it with an office.
                String strSql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " where O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID"
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " and O_OPERATIONREGISTER.OPERATIONSATE = 1"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";

                OPerationRegisterData apDataSet = new OPerationRegisterData();

                data.ExecuteDataset(strSql, apDataSet,
                    "O_OPERATIONREGISTER");

                return apDataSet;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
    }

        /// <summary>
        /// All registrations in state 2, without a date filter.
        /// </summary>
        public DataSet FindAlltwo()
        {
            try
            {
                // This query is the same as FindAllone, but with the state 2 that
                // UpdateOperationSate writes.
                String strSql = " SELECT O_OPERATIONREGISTER.*"
                    + ", t2.USERNAME As DOCTORINCHARGE"
                    + ",t3.OFFICE As OFFICE"
                    + ",t4.USERNAME As OPERATIONDOCTOR"
                    + ", t5.OPERATIONS As OPERATIONNAME"
                    + ",t6.OFFICE As OPERATIONOFFICE"
                    + ",t7.OPERATORNAME As OPERATOR"
                    + " FROM O_OPERATIONREGISTER,T_USERS t2,T_OFFICE t3"
                    + ", T_USERS t4,C_OPSCODE t5 "
                    + ",T_OFFICE t6,T_OPERATOR t7"
                    + " where O_OPERATIONREGISTER.DOCTORINCHARGEID = t2.USERID"
                    + " and O_OPERATIONREGISTER.OFFICEID = t3.OFFICEID "
                    + " and O_OPERATIONREGISTER.OPERATIONDOCTORID = t4.USERID"
                    + " and O_OPERATIONREGISTER.OPERATIONNAMEID = t5.OPSID"
                    + " and O_OPERATIONREGISTER.OPERATIONOFFICEID = t6.OFFICEID"
                    + " and O_OPERATIONREGISTER.OPERATORID = t7.OPERATORID"
                    + " and O_OPERATIONREGISTER.OPERATIONSATE = 2"
                    + " ORDER BY O_OPERATIONREGISTER.OPERATIONNO ";

                OPerationRegisterData apDataSet = new OPerationRegisterData();

                data.ExecuteDataset(strSql, apDataSet,
                    "O_OPERATIONREGISTER");

                return apDataSet;
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
        }

        /// <summary>
        /// 修改手术登记单上状态
        /// </summary>
        /// <param name="Operationno"></param>
        public void UpdateOperationSate(string  Operationno)
        {
            try
            {
                string strSql = string.Empty;
                // Sets OPERATIONSATE = 2 on every row that shares the OPERATIONNO, whatever its
                // current state. Rows already in state 2 are rewritten with the same value.
                strSql = "update O_OPERATIONREGISTER set OPERATIONSATE = 2 where OPERATIONNO =@OPERATIONNO";

                QueryParameterCollection coll;
                
                coll = new QueryParameterCollection(1);
                coll.Add("@OPERATIONNO", Operationno);
                // There is no count check, so an OPERATIONNO with no rows changes nothing and
                // returns normally. After a successful call, those rows drop out of
                // FindOperationByTime, FindAllByOffice and FindAllone and show up in their state-2
                // counterparts.
                data.ExecuteNonQuery(strSql, coll);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
