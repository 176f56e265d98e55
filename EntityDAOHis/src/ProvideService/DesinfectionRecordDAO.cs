/*
 * Reads and writes disinfection records: a header row in PRS_DESINFECTION_RECORD keyed by
 * DESINFECTIONNO, and numbered detail lines in PRS_DESINFECTION_DETAIL keyed by that number plus
 * DESINFECTIONSMALLNO. All database work goes through the single IDataAccess field. Lookup queries
 * return DataSets for effects, states, modes, offices, users and packages. Row-based writes bind @
 * parameters to DataRow columns through SqlStruct and ParamField. Record numbers come from a
 * counter row that GetDesinfectionMaxNo reads and UpdateMaxNum overwrites, and auditing sets
 * AUDITINGFLAG to 1, which the bill lists and the office statistics filter on. Each method that
 * touches the database rethrows any exception as a LogonException carrying the original message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;
namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// Alongside the whole-DataSet methods, this class offers single-row writers (InsertDetailData,
    /// UpdateDetailData, DeleteDetailData, UpdateRecordData) for callers that save one changed row
    /// at a time, plus audit and statistics queries.
    /// </summary>
    public class DesinfectionRecordDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method for all queries and writes; it is assigned only by the
        /// one-argument constructor and never replaced afterwards.
        /// </summary>
        IDataAccess data = null;
        /// <summary>
        /// Leaves data null, so the first database call of any method throws a
        /// NullReferenceException inside its try block, and the caller sees it as a LogonException.
        /// </summary>
        public DesinfectionRecordDAO()
        {
        }

        /// <summary>
        /// Keeps the caller's IDataAccess reference as given; nothing in this class opens, closes
        /// or disposes it.
        /// </summary>
        public DesinfectionRecordDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 根据消毒记录单号查找消毒记录信息
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //获取消毒记录单主要信息
                string strSql = "SELECT DESINFECTIONNO,PACKAGESOURCE,T1.OFFICE STOREROOM,T2.OFFICE,T_USERS.USERNAME RESPONSIBILITYPERSON,STATE.STATE DESINFECTIONSTATE,DATE(STARTTIME) STARTDATE,TIME(STARTTIME) STARTTIME,DATE(ENDTIME) ENDDATE,TIME(ENDTIME) ENDTIME,DESINFECTIONTIME,EFFECT.EFFECT DESINFECTIONEFFECT,PRS.COMMENTARY FROM PRS_DESINFECTION_RECORD PRS,T_OFFICE T1,T_OFFICE T2,PRS_DESINFECTIONSTATE STATE,PRS_DESINFECTIONEFFECT EFFECT,T_USERS WHERE PRS.DESINFECTIONNO=@DESINFECTIONNO AND PRS.STOREROOMID=T1.OFFICEID AND PRS.OFFICEID=T2.OFFICEID AND PRS.RESPONSIBILITYPERSON=T_USERS.USERID AND PRS.DESINFECTIONEFFECT=EFFECT.EFFECTID AND PRS.DESINFECTIONSTATE=STATE.STATEID;" + "SELECT PRS.DESINFECTIONNO,PRS.DESINFECTIONSMALLNO,PRS.PACKAGEID,DICT.PACKAGENAME,DESINFECTIONMODE DESMODE,AMOUNT,PRS.DESINFECTIONPRICE,PRS.COMMENTARY FROM PRS_DESINFECTION_DETAIL PRS,PRS_PACKAGEDICTIONARY_RECORD DICT WHERE PRS.PACKAGEID=DICT.PACKAGEID AND PRS.DESINFECTIONNO=@DESINFECTIONNO;";
                // Both statements in the batch use this one @DESINFECTIONNO parameter, so the
                // header and its detail lines are read for the same number in a single call.
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@DESINFECTIONNO", strKeyValue);
                DataSet ds = new DataSet();
                // The batch fills ds with two tables in statement order: first the header joined
                // to store room, office, user, state and effect, then the detail lines with
                // package names. These are inner joins, so a header whose state, effect, user or
                // either office id has no matching row comes back empty although the record
                // exists. A number with no detail lines gives an empty second table.
                data.ExecuteDataset(strSql, queryParams, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Database errors and the method's own checks all leave as a LogonException that
                // reuses the message and keeps the original as inner exception; every other method
                // here follows the same pattern.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// 根据数据集插入消毒记录信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //插入消毒记录数据
                SqlStruct struc = new SqlStruct();
                // All sixteen columns, including AUDITINGFLAG, AUDITINGPERSON and AUDITINGTIME,
                // are taken from the row, so the caller decides the initial audit state; a flag of
                // 0 makes the record appear in the parameterless FindDesBillInfo.
                struc.SqlString = "INSERT INTO PRS_DESINFECTION_RECORD(DESINFECTIONNO,PACKAGESOURCE,STOREROOMID,OFFICEID,RESPONSIBILITYPERSON,DESINFECTIONSTATE,STARTTIME,ENDTIME,DESINFECTIONTIME,DESINFECTIONEFFECT,OPERATORID,OPERATEDATE,AUDITINGFLAG,AUDITINGPERSON,AUDITINGTIME,COMMENTARY) "+
" VALUES(@DESINFECTIONNO,@PACKAGESOURCE,@STOREROOMID,@OFFICEID,@RESPONSIBILITYPERSON,@DESINFECTIONSTATE,@STARTTIME,@ENDTIME,@DESINFECTIONTIME,@DESINFECTIONEFFECT,@OPERATORID,@OPERATEDATE,@AUDITINGFLAG,@AUDITINGPERSON,@AUDITINGTIME,@COMMENTARY);";
                // Each ParamField pairs an @ parameter of the statement with the row column named
                // beside it, so the PRS_DESINFECTION_RECORD table in entityData is expected to
                // carry these sixteen columns.
                ParamField[] param = new ParamField[16]{
new ParamField("@DESINFECTIONNO","DESINFECTIONNO"),new ParamField("@PACKAGESOURCE","PACKAGESOURCE"),new ParamField("@STOREROOMID","STOREROOMID"),new ParamField("@OFFICEID","OFFICEID"),new ParamField("@RESPONSIBILITYPERSON","RESPONSIBILITYPERSON"),new ParamField("@DESINFECTIONSTATE","DESINFECTIONSTATE"),new ParamField("@STARTTIME","STARTTIME"),new ParamField("@ENDTIME","ENDTIME"),new ParamField("@DESINFECTIONTIME","DESINFECTIONTIME"),new ParamField("@DESINFECTIONEFFECT","DESINFECTIONEFFECT"),new ParamField("@OPERATORID","OPERATORID"),new ParamField("@OPERATEDATE","OPERATEDATE"),new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),new ParamField("@AUDITINGPERSON","AUDITINGPERSON"),new ParamField("@AUDITINGTIME","AUDITINGTIME"),new ParamField("@COMMENTARY","COMMENTARY")};
                struc.ParamFields = param;
                DataRow row;
                int intAffectRecords = 0;
                // Every header row is inserted whatever its RowState, and all headers go in before
                // any detail row. An empty table inserts nothing without error. A missing table
                // makes Tables[...] return null, and the loop then throws.
                foreach (DataRow decRow in entityData.Tables["PRS_DESINFECTION_RECORD"].Rows)
                {
                    row = decRow as DataRow;
                    intAffectRecords = data.ExecuteNonQuery(row, struc);
                    // Zero affected rows counts as failure. This method does not remove rows that
                    // earlier iterations already inserted.
                    if (intAffectRecords == 0)
                    {
                        throw new LogonException("消毒记录信息没有插入成功！");
                    }
                }
                //插入消毒明细数据
                SqlStruct detailStruct = new SqlStruct();
                detailStruct.SqlString = "INSERT INTO PRS_DESINFECTION_DETAIL(DESINFECTIONNO,DESINFECTIONSMALLNO,PACKAGEID,DESINFECTIONMODE,AMOUNT,DESINFECTIONPRICE,COMMENTARY,MONEY) " +
" VALUES(@DESINFECTIONNO,@DESINFECTIONSMALLNO,@PACKAGEID,@DESINFECTIONMODE,@AMOUNT,@DESINFECTIONPRICE,@COMMENTARY,@MONEY);";
                // The eight-entry detail parameter list also appears in updateEntity and
                // InsertDetailData, so a change to detail columns has to be made in each place.
                ParamField[] pa = new ParamField[8]{ new ParamField("@DESINFECTIONNO","DESINFECTIONNO"), new ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO"), new ParamField("@PACKAGEID","PACKAGEID"), new ParamField("@DESINFECTIONMODE","DESINFECTIONMODE"), new ParamField("@AMOUNT","AMOUNT"), new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"), new ParamField("@COMMENTARY","COMMENTARY"), new ParamField("@MONEY","MONEY")};
                detailStruct.ParamFields = pa;
                // Detail lines are inserted one statement per row after all headers, with the same
                // zero-rows check.
                foreach (DataRow decRow in entityData.Tables["PRS_DESINFECTION_DETAIL"].Rows)
                {
                    row = decRow as DataRow;
                    intAffectRecords = data.ExecuteNonQuery(row, detailStruct);
                    if (intAffectRecords == 0)
                    {
                        throw new LogonException("消毒明细信息没有插入成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据数据集修改消毒记录信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                //修改预防性消毒消毒记录单表
                SqlStruct struc = new SqlStruct();
                // Every editable header column is set from the row, but AUDITINGFLAG,
                // AUDITINGPERSON and AUDITINGTIME are not touched, so editing a record never
                // changes its audit state.
                struc.SqlString = "UPDATE PRS_DESINFECTION_RECORD SET PACKAGESOURCE=@PACKAGESOURCE,STOREROOMID=@STOREROOMID,OFFICEID=@OFFICEID,RESPONSIBILITYPERSON=@RESPONSIBILITYPERSON,DESINFECTIONSTATE=@DESINFECTIONSTATE,STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,DESINFECTIONTIME=@DESINFECTIONTIME,DESINFECTIONEFFECT=@DESINFECTIONEFFECT,OPERATORID=@OPERATORID,OPERATEDATE=@OPERATEDATE,COMMENTARY=@COMMENTARY WHERE DESINFECTIONNO=@DESINFECTIONNO;";
                ParamField[] param = new ParamField[13]{
new ParamField("@DESINFECTIONNO","DESINFECTIONNO"), new ParamField("@PACKAGESOURCE","PACKAGESOURCE"), new ParamField("@STOREROOMID","STOREROOMID"), new ParamField("@OFFICEID","OFFICEID"), new ParamField("@RESPONSIBILITYPERSON","RESPONSIBILITYPERSON"), new ParamField("@DESINFECTIONSTATE","DESINFECTIONSTATE"), new ParamField("@STARTTIME","STARTTIME"), new ParamField("@ENDTIME","ENDTIME"), new ParamField("@DESINFECTIONTIME","DESINFECTIONTIME"), new ParamField("@DESINFECTIONEFFECT","DESINFECTIONEFFECT"), new ParamField("@OPERATORID","OPERATORID"), new ParamField("@OPERATEDATE","OPERATEDATE"), new ParamField("@COMMENTARY","COMMENTARY")
};
                struc.ParamFields = param;
                DataRow row;
                int intAffectRecords = 0;
                // Only Modified header rows are written; Added, Unchanged and Deleted header rows
                // are skipped, so a new header in this DataSet is not inserted by updateEntity.
                foreach (DataRow decRow in entityData.Tables["PRS_DESINFECTION_RECORD"].Rows)
                {
                    row = decRow as DataRow;
                    if (row.RowState == DataRowState.Modified)
                    {
                        intAffectRecords = data.ExecuteNonQuery(row, struc);
                        if (intAffectRecords == 0)
                        {
                            throw new LogonException("消毒记录信息没有更新成功！");
                        }
                    }
                }

                //修改消毒明细单表

                SqlStruct updateStrDetail = new SqlStruct();
                updateStrDetail.SqlString = "UPDATE PRS_DESINFECTION_DETAIL SET PACKAGEID=@PACKAGEID,DESINFECTIONMODE=@DESINFECTIONMODE,AMOUNT=@AMOUNT,DESINFECTIONPRICE=@DESINFECTIONPRICE,COMMENTARY=@COMMENTARY,MONEY=@MONEY WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO;";
                SqlStruct insertStrDetail = new SqlStruct();
                insertStrDetail.SqlString = "INSERT INTO PRS_DESINFECTION_DETAIL(DESINFECTIONNO,DESINFECTIONSMALLNO,PACKAGEID,DESINFECTIONMODE,AMOUNT,DESINFECTIONPRICE,COMMENTARY,MONEY) "+
" VALUES(@DESINFECTIONNO,@DESINFECTIONSMALLNO,@PACKAGEID,@DESINFECTIONMODE,@AMOUNT,@DESINFECTIONPRICE,@COMMENTARY,@MONEY)";
                SqlStruct deleteStrDetail = new SqlStruct();
                deleteStrDetail.SqlString = "DELETE FROM PRS_DESINFECTION_DETAIL WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO;";
                ParamField[] updateParam = new ParamField[8]{ new ParamField("@DESINFECTIONNO","DESINFECTIONNO"), new ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO"), new ParamField("@PACKAGEID","PACKAGEID"), new ParamField("@DESINFECTIONMODE","DESINFECTIONMODE"), new ParamField("@AMOUNT","AMOUNT"), new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"), new ParamField("@COMMENTARY","COMMENTARY"), new ParamField("@MONEY","MONEY")
};
                ParamField[] deleteParam = new ParamField[2] { new ParamField("@DESINFECTIONNO", "DESINFECTIONNO"), new ParamField("@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO") };
                updateStrDetail.ParamFields = updateParam;
                // Insert and update share one parameter array because both statements use the same
                // eight parameter names.
                insertStrDetail.ParamFields = updateParam;
                deleteStrDetail.ParamFields = deleteParam;
                foreach (DataRow decRow in entityData.Tables["PRS_DESINFECTION_DETAIL"].Rows)
                {
                    row = decRow as DataRow;
                    if (row.RowState == DataRowState.Modified)
                    {
                        intAffectRecords = data.ExecuteNonQuery(row, updateStrDetail);
                        // An UPDATE that matches no row, such as a line already removed from the
                        // database, counts as failure.
                        if (intAffectRecords == 0)
                        {
                            throw new LogonException("消毒明细信息更新失败！");
                        }
                    }
                    else if (row.RowState == DataRowState.Added)
                    {
                        intAffectRecords = data.ExecuteNonQuery(row, insertStrDetail);
                        if (intAffectRecords == 0)
                        {
                            throw new LogonException("消毒明细信息插入失败！");
                        }
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        // A Deleted row's current values cannot be read, so RejectChanges first
                        // restores its original values and returns it to Unchanged. This lets the
                        // key columns bind to the DELETE. Afterwards the DataSet no longer marks
                        // that row as deleted.
                        row.RejectChanges();
                        intAffectRecords = data.ExecuteNonQuery(row, deleteStrDetail);
                        if (intAffectRecords == 0)
                        {
                            throw new LogonException("消毒明细信息删除失败！");
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据效果参数表查找消毒效果
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesEffect()
        {
            try
            {
                // Loads the whole effect lookup; EFFECTID is the value a record stores in
                // DESINFECTIONEFFECT, as the join in FindByPrimaryKey shows.
                String strSql = "SELECT EFFECTID,EFFECT,SPELLNO,CODENO,STROKENO,CUSTOMNO FROM PRS_DESINFECTIONEFFECT;";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "PRS_DEINFECTIONEFFECT");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找消毒状态
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesState()
        {
            try
            {
                // Loads the whole state lookup; STATEID is the value a record stores in
                // DESINFECTIONSTATE, matched that way in FindByPrimaryKey and
                // FindDesinfectionInfo.
                String strSql = "SELECT STATEID,STATE,CODENO,SPELLNO,STROKENO,CUSTOMNO FROM PRS_DESINFECTIONSTATE;";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "PRS_DESINFECTIONSTATE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeInfo()
        {
            try
            {
                // Returns only offices whose OFFICETYPE equals the fixed literal in the query;
                // record headers store OFFICEID values both as STOREROOMID and as OFFICEID.
                String strSql = "SELECT OFFICEID,OFFICE,SPELLNO,CUSTOMNO,CODENO,STROKENO FROM T_OFFICE WHERE OFFICETYPE='临床';";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据科室Id查找责任人信息
        /// </summary>
        /// <param name="Officeid"></param>
        /// <returns></returns>
        public DataSet FindResponsibilityPerson(string Officeid)
        {
            try
            {
                // Returns the users of one office; the USERID chosen from here is what a record
                // stores in RESPONSIBILITYPERSON. An unknown office id yields an empty table
                // rather than an error.
                String strSql = "SELECT USERID,USERNAME,CODENO,SPELLNO,CUSTOMNO,STROKENO FROM T_USERS WHERE OFFICEID=@OFFICEID;";
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@OFFICEID", Officeid);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, queryParams, ds, "T_USERS");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得消毒记录单最大序号
        /// </summary>
        /// <returns></returns>
        public Int32 GetDesinfectionMaxNo()
        {
            try
            {
                // The numbering counter is the one row whose OPERATIONMARK is 'DESINFECTIONNO'.
                // This method only reads it, and UpdateMaxNum writes it in a separate statement.
                string strSql = "SELECT OPERATIONMARK,SERIALNO,MARK FROM PRS_PROVIDESERVICE_NUMCONTROL WHERE OPERATIONMARK='DESINFECTIONNO';";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "MaxNo");
                // If the counter row is missing, Rows[0] throws. A NULL SERIALNO makes
                // Convert.ToInt32 throw InvalidCastException. Both reach the caller as
                // LogonException.
                Int32 intMax = Convert.ToInt32(ds.Tables["MaxNo"].Rows[0]["SERIALNO"]);
                return intMax;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询出字典表中的消毒包详细信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetPackageDetailInfo()
        {

            try
            {
                // Returns every column of the package dictionary, the table that the detail
                // queries join on PACKAGEID.
                string strSql = "SELECT * FROM PRS_PACKAGEDICTIONARY_RECORD";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "PackageDetailInfo");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据消毒参数方式表查找消毒方式信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindDesMode()
        {
            try
            {
                // FindDesinfectionInfo joins detail lines to this table on the MODE column, so a
                // detail's DESINFECTIONMODE is matched against MODE, not MODEID.
                String strSql = "SELECT MODEID,MODE,CODENO,SPELLNO,CUSTOMNO,STROKENO FROM PRS_DESINFECTIONMODE;";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds, "DESMODE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改消毒记录单最大序号
        /// </summary>
        /// <param name="SerialNo"></param>
        public void UpdateMaxNum(int SerialNo)
        {
            try
            {
                // Overwrites the counter with the given value rather than adding to it: reading 41
                // and passing 42 leaves 42. Passing the read value unchanged leaves the counter as
                // it was. With no counter row, zero rows are affected and the call fails.
                String strSql = "UPDATE PRS_PROVIDESERVICE_NUMCONTROL SET SERIALNO=@SERIALNO WHERE OPERATIONMARK='DESINFECTIONNO';";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@SERIALNO",SerialNo);
                 int intAffectRecords = data.ExecuteNonQuery(strSql,param);
                 if (0 == intAffectRecords) {
                     throw new LogonException("消毒号最大号没有更新成功！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindDesBillInfo()
        {
            try
            {
                // Lists headers still at AUDITINGFLAG 0 with their store room name; the inner join
                // drops any header whose STOREROOMID has no office row.
                string tmpStr = "SELECT DESINFECTIONNO,OPERATEDATE,OFFICE STOREROOM FROM PRS_DESINFECTION_RECORD,T_OFFICE WHERE AUDITINGFLAG=0 AND STOREROOMID=T_OFFICE.OFFICEID";
                DataSet ds = new DataSet();
                this.data.ExecuteDataset(tmpStr, ds, "DesBillInfo");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindDesBillInfo(string storeroomId, int auditingState)
        {
            try
            {
                // Same list, but filtered by store room and by a given audit flag (0 before
                // auditing, 1 after UpdateAuditingInfo), and it returns both the store room and
                // the office names.
                string tmpStr = "SELECT DESINFECTIONNO,OPERATEDATE,A.OFFICE STOREROOM,B.OFFICE FROM PRS_DESINFECTION_RECORD P,T_OFFICE  a,T_OFFICE  b " +
 " WHERE AUDITINGFLAG = @AUDITINGFLAG AND STOREROOMID = A.OFFICEID AND P.OFFICEID = B.OFFICEID AND P.STOREROOMID = @STOREROOMID";
                DataSet ds = new DataSet();
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@AUDITINGFLAG", auditingState);
                paras.Add("@STOREROOMID", storeroomId);
                // The result table name is left to the data layer here, while the parameterless
                // overload names its table DesBillInfo.
                this.data.ExecuteDataset(tmpStr, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void AuditingEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struc = new SqlStruct();
                // Copies fee lines into PRS_DESINFECTIONFEE, one per row of that table in
                // entityData. It only inserts and does not set AUDITINGFLAG, which
                // UpdateAuditingInfo does.
                struc.SqlString = "INSERT INTO PRS_DESINFECTIONFEE(DESINFECTIONNO,PACKAGEID,DESINFECTIONPRICE,AMOUNT,MONEY) "+ 
" VALUES(@DESINFECTIONNO,@PACKAGEID,@DESINFECTIONPRICE,@AMOUNT,@MONEY);";
                ParamField[] param = new ParamField[5]{ 
new ParamField("@DESINFECTIONNO","DESINFECTIONNO"), new ParamField("@PACKAGEID","PACKAGEID"), new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"), new ParamField("@AMOUNT","AMOUNT"), new ParamField("@MONEY","MONEY")
};
                struc.ParamFields = param;
                int intAffectRecords = 0;
                foreach (DataRow decRow in entityData.Tables["PRS_DESINFECTIONFEE"].Rows)
                {
                    // Each fee row must insert exactly something; zero affected rows stops the
                    // loop with a LogonException, leaving earlier fee rows as written.
                    intAffectRecords = data.ExecuteNonQuery(decRow, struc);
                    if (intAffectRecords == 0)
                    {
                        throw new LogonException("消毒费记录信息没有插入成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void UpdateAuditingInfo(string OperatorID, DateTime operatedate, string DesinfectionNO)
        {
            try
            {
                // Marks one record as audited with the caller's operator and timestamp. The WHERE
                // clause does not test the current flag, so auditing an already audited record
                // succeeds again and overwrites its audit person and time. Only a number matching
                // no row fails.
                string tmpSql = "UPDATE PRS_DESINFECTION_RECORD SET AUDITINGFLAG=1,AUDITINGPERSON=@AUDITINGPERSON,AUDITINGTIME=@AUDITINGTIME WHERE DESINFECTIONNO=@DESINFECTIONNO;";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@AUDITINGPERSON",OperatorID);
                param.Add("@AUDITINGTIME",operatedate);
                param.Add("@DESINFECTIONNO",DesinfectionNO);
                int intAffectRecords = data.ExecuteNonQuery(tmpSql,param);
                if (0 == intAffectRecords)
                {
                    throw new LogonException("消毒记录单审核失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void UpdateAuditingInfo(string OperatorID, string desinfectionNO)
        {
            try
            {
                string tmpSql = "UPDATE PRS_DESINFECTION_RECORD SET AUDITINGFLAG=1,AUDITINGPERSON=@AUDITINGPERSON,AUDITINGTIME=@AUDITINGTIME WHERE DESINFECTIONNO=@DESINFECTIONNO;";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@AUDITINGPERSON", OperatorID);
                // This overload stamps the audit with the clock of the machine running this code
                // instead of a caller-supplied time.
                param.Add("@AUDITINGTIME", DateTime.Now);
                param.Add("@DESINFECTIONNO", desinfectionNO);
                int intAffectRecords = data.ExecuteNonQuery(tmpSql, param);
                if (0 == intAffectRecords)
                {
                    throw new LogonException("消毒记录单审核失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAllDesInfo(string DesinfectionNo)
        {
            try
            {
                // The header query joins T_OPERATOR on OPERATORID, so a record whose operator is
                // missing returns no header row.
                string strSql = "SELECT P.*,T.OPERATORNAME FROM PRS_DESINFECTION_RECORD P,T_OPERATOR T WHERE DESINFECTIONNO=@DESINFECTIONNO AND P.OPERATORID = T.OPERATORID;";
                QueryParameterCollection queryParams = new QueryParameterCollection(1) { { "@DESINFECTIONNO", DesinfectionNo } };
                // Fills a PrsDesinfectionRecordData instance and places the results in its
                // PRS_DESINFECTION_RECORD and PRS_DESINFECTION_DETAIL tables, so the caller can
                // reach header and details by name.
                EntityData.His.ProvideService.PrsDesinfectionRecordData ds = new PrsDesinfectionRecordData();
                data.ExecuteDataset(strSql, queryParams, ds, "PRS_DESINFECTION_RECORD");
                // The collection is cleared and the same number added again for the detail query,
                // which returns each detail line together with its package dictionary columns.
                queryParams.Clear();
                strSql = "SELECT * FROM PRS_DESINFECTION_DETAIL DES,PRS_PACKAGEDICTIONARY_RECORD PRS WHERE DES.DESINFECTIONNO=@DESINFECTIONNO AND DES.PACKAGEID=PRS.PACKAGEID;";
                queryParams.Add("@DESINFECTIONNO", DesinfectionNo);
                data.ExecuteDataset(strSql, queryParams, ds, "PRS_DESINFECTION_DETAIL");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public DataSet FindDesinfectionInfo(string desinfectionNo)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParams = new QueryParameterCollection();
                EntityData.His.ProvideService.PrsDesinfectionRecordData DS = new PrsDesinfectionRecordData();
                // Builds the header with display names: the store room as DESOFFICE, the source
                // office as SOUREOFFICE, the operator name as TABLEMARKE, plus the responsible
                // user name, effect and state text. All these joins are inner, so a missing lookup
                // row hides the record.
                strSql = "SELECT P.*,A.OFFICE  DESOFFICE,B.OFFICE  SOUREOFFICE,TP.OPERATORNAME  TABLEMARKE, TU.USERNAME,PRS_DESINFECTIONEFFECT.EFFECT,PRS_DESINFECTIONSTATE.STATE " +
" FROM PRS_DESINFECTION_RECORD P,T_OFFICE A,T_OFFICE  B,T_OPERATOR  TP,T_USERS  TU, PRS_DESINFECTIONEFFECT,PRS_DESINFECTIONSTATE WHERE P.STOREROOMID = A.OFFICEID AND P.OFFICEID = B.OFFICEID AND P.OPERATORID = TP.OPERATORID " +
"AND P.RESPONSIBILITYPERSON = TU.USERID AND P.DESINFECTIONEFFECT = PRS_DESINFECTIONEFFECT.EFFECTID AND P.DESINFECTIONSTATE = PRS_DESINFECTIONSTATE.STATEID AND DESINFECTIONNO=@DESINFECTIONNO";
                queryParams.Add("@DESINFECTIONNO", desinfectionNo);
                data.ExecuteDataset(strSql, queryParams, DS, "PRS_DESINFECTION_RECORD");
                strSql = "SELECT P.*,PR.*,PM.MODE FROM PRS_DESINFECTION_DETAIL P,PRS_PACKAGEDICTIONARY_RECORD  PR,PRS_DESINFECTIONMODE  PM WHERE P.PACKAGEID = PR.PACKAGEID AND P.DESINFECTIONMODE = PM.MODE AND DESINFECTIONNO=@DESINFECTIONNO";
                // The detail query reuses the same parameter collection unchanged, since it needs
                // only @DESINFECTIONNO; details whose package or mode has no match are left out.
                data.ExecuteDataset(strSql, queryParams, DS, "PRS_DESINFECTION_DETAIL");
                return DS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public Int32 FindMaxDesSmallNo(string DesinfectionNo)
        {
            try
            {
                string strSql = "SELECT MAX(DESINFECTIONSMALLNO) DESINFECTIONSMALLNO FROM PRS_DESINFECTION_DETAIL WHERE DESINFECTIONNO=@DESINFECTIONNO;";
                QueryParameterCollection queryParams = new QueryParameterCollection(1) { { "@DESINFECTIONNO", DesinfectionNo } };
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, queryParams, ds);
                // A record with no detail lines makes MAX return NULL. Convert.ToInt32 on that
                // DBNull throws InvalidCastException, which arrives as a LogonException rather
                // than 0.
                Int32 intMaxSmallNo = Convert.ToInt32(ds.Tables[0].Rows[0]["DESINFECTIONSMALLNO"]);
                return intMaxSmallNo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts one detail line from the given row regardless of its RowState; the row supplies
        /// both key columns, DESINFECTIONNO and DESINFECTIONSMALLNO, along with the other six
        /// values.
        /// </summary>
        public void InsertDetailData(DataRow detailRow)
        {
            try
            {
                //插入消毒明细数据
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO PRS_DESINFECTION_DETAIL(DESINFECTIONNO,DESINFECTIONSMALLNO,PACKAGEID,DESINFECTIONMODE,AMOUNT,DESINFECTIONPRICE,COMMENTARY,MONEY) " +
" VALUES(@DESINFECTIONNO,@DESINFECTIONSMALLNO,@PACKAGEID,@DESINFECTIONMODE,@AMOUNT,@DESINFECTIONPRICE,@COMMENTARY,@MONEY);";
                ParamField[] pa = new ParamField[8]{ new ParamField("@DESINFECTIONNO","DESINFECTIONNO"), new ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO"), new ParamField("@PACKAGEID","PACKAGEID"), new ParamField("@DESINFECTIONMODE","DESINFECTIONMODE"), new ParamField("@AMOUNT","AMOUNT"), new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"), new ParamField("@COMMENTARY","COMMENTARY"), new ParamField("@MONEY","MONEY")};
                sqlStruct.ParamFields = pa;
                int intAffectRecords = data.ExecuteNonQuery(detailRow, sqlStruct);
                if (intAffectRecords == 0)
                {
                    throw new LogonException("消毒明细信息没有更新成功！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates one detail line matched by record number and line number, regardless of
        /// RowState. Zero matched rows, for example a line already deleted, raises LogonException.
        /// </summary>
        public void UpdateDetailData(DataRow detailRow)
        {
            try
            {
                //修改消毒明细数据
                SqlStruct updateDetail = new SqlStruct();
                updateDetail.SqlString = "UPDATE PRS_DESINFECTION_DETAIL SET PACKAGEID=@PACKAGEID,DESINFECTIONMODE=@DESINFECTIONMODE,AMOUNT=@AMOUNT,DESINFECTIONPRICE=@DESINFECTIONPRICE,COMMENTARY=@COMMENTARY,MONEY = @MONEY WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO;";
                ParamField[] updateParam = new ParamField[8]{ new ParamField("@PACKAGEID","PACKAGEID"), new ParamField("@DESINFECTIONMODE","DESINFECTIONMODE"), new ParamField("@AMOUNT","AMOUNT"), new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"), new ParamField("@COMMENTARY","COMMENTARY"),new ParamField("@MONEY","MONEY"), new ParamField("@DESINFECTIONNO","DESINFECTIONNO"), new ParamField("@DESINFECTIONSMALLNO","DESINFECTIONSMALLNO")};
                updateDetail.ParamFields = updateParam;
                int intAffectRecords = data.ExecuteNonQuery(detailRow, updateDetail);
                if (intAffectRecords == 0)
                {
                    throw new LogonException("消毒明细信息没有更新成功！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes one detail line by its two key columns. updateEntity restores a Deleted row with
        /// RejectChanges before such a delete, while this method uses the row exactly as passed.
        /// </summary>
        public void DeleteDetailData(DataRow detailRow)
        {
            try
            {
                //删除消毒明细数据
                SqlStruct deleteDetail = new SqlStruct();
                deleteDetail.SqlString = "DELETE FROM PRS_DESINFECTION_DETAIL WHERE DESINFECTIONNO=@DESINFECTIONNO AND DESINFECTIONSMALLNO=@DESINFECTIONSMALLNO;";
                ParamField[] deleteParam = new ParamField[2] { new ParamField("@DESINFECTIONNO", "DESINFECTIONNO"), new ParamField("@DESINFECTIONSMALLNO", "DESINFECTIONSMALLNO") };
                deleteDetail.ParamFields = deleteParam;
                int intAffectRecords = data.ExecuteNonQuery(detailRow, deleteDetail);
                if (intAffectRecords == 0)
                {
                    throw new LogonException("消毒明细信息没有更新成功！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes every editable header column from one row keyed by DESINFECTIONNO and leaves the
        /// audit columns unchanged. This is the same statement updateEntity issues for Modified
        /// header rows.
        /// </summary>
        public void UpdateRecordData(DataRow recordRow)
        {
            try
            {
                SqlStruct updateRecord = new SqlStruct();
                updateRecord.SqlString = "UPDATE PRS_DESINFECTION_RECORD SET PACKAGESOURCE=@PACKAGESOURCE,STOREROOMID=@STOREROOMID,OFFICEID=@OFFICEID,RESPONSIBILITYPERSON=@RESPONSIBILITYPERSON,DESINFECTIONSTATE=@DESINFECTIONSTATE,STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,DESINFECTIONTIME=@DESINFECTIONTIME,DESINFECTIONEFFECT=@DESINFECTIONEFFECT,OPERATORID=@OPERATORID,OPERATEDATE=@OPERATEDATE,COMMENTARY=@COMMENTARY WHERE DESINFECTIONNO=@DESINFECTIONNO;";
                ParamField[] updateParam = new ParamField[13]{
new ParamField("@PACKAGESOURCE","PACKAGESOURCE"), new ParamField("@STOREROOMID","STOREROOMID"), new ParamField("@OFFICEID","OFFICEID"), new ParamField("@RESPONSIBILITYPERSON","RESPONSIBILITYPERSON"), new ParamField("@DESINFECTIONSTATE","DESINFECTIONSTATE"), new ParamField("@STARTTIME","STARTTIME"), new ParamField("@ENDTIME","ENDTIME"), new ParamField("@DESINFECTIONTIME","DESINFECTIONTIME"), new ParamField("@DESINFECTIONEFFECT","DESINFECTIONEFFECT"), new ParamField("@OPERATORID","OPERATORID"), new ParamField("@OPERATEDATE","OPERATEDATE"), new ParamField("@COMMENTARY","COMMENTARY"),new ParamField("@DESINFECTIONNO","DESINFECTIONNO")
};
                updateRecord.ParamFields = updateParam;
                int intAffectRecords = data.ExecuteNonQuery(recordRow, updateRecord);
                if (intAffectRecords == 0)
                {
                    throw new LogonException("消毒记录信息没有更新成功！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes a whole record, removing the header first and then all of its detail lines, both
        /// bound through the same parameter collection.
        /// </summary>
        public void deleteEntity(string desinfectionNo)
        {
            try
            {
                int intResult = 0;
                string StrSql = "";
                QueryParameterCollection para = new QueryParameterCollection();
                
                StrSql="DELETE FROM PRS_DESINFECTION_RECORD "+
                             " WHERE DESINFECTIONNO=@DESINFECTIONNO  ";               
                para.Add("@DESINFECTIONNO",desinfectionNo);
                intResult = data.ExecuteNonQuery(StrSql,para);
                // When no header matched, the method throws before touching details, so detail
                // lines of a number that has no header are not removed here.
                if (intResult==0)
                {
                    throw new LogonException("删除没有成功");
                }
                // A job whose header exists but has no detail lines deletes no detail rows here,
                // and zero deleted detail rows is not treated as failure.
                StrSql="DELETE FROM PRS_DESINFECTION_DETAIL WHERE DESINFECTIONNO=@DESINFECTIONNO  ";                
                intResult = data.ExecuteNonQuery(StrSql, para);
                if (intResult < 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Totals audited records (AUDITINGFLAG 1) per office and package over a time window,
        /// sorted by office name and then package name.
        /// </summary>
        public DataSet FindOfficeDesinfectionStat(string startTime , string endTime)
        {
            try
            {
                // A record counts only if it starts at or after startTime and ends at or before
                // endTime, so one overlapping either edge is excluded. Grouping includes
                // DESINFECTIONPRICE, so one package at two prices gives two rows: lines of 3 and 2
                // at price 5 and 1 at price 6 give AMOUNT 5 and 1. MONEY sums the stored values
                // and is not recomputed.
                string tmpStr = "SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,PRS.PACKAGENAME,PRS.PACKAGEID,D.DESINFECTIONPRICE,PRS.SPECS,PRS.UNIT,PRS.SPELLNO,PRS.CUSTOMNO,PRS.STROKENO,PRS.CODENO,SUM(D.AMOUNT)  AMOUNT,SUM(D.MONEY)  MONEY " +
   "FROM PRS_DESINFECTION_RECORD R,PRS_DESINFECTION_DETAIL D,PRS_PACKAGEDICTIONARY_RECORD  PRS,T_OFFICE  WHERE R.DESINFECTIONNO = D.DESINFECTIONNO AND D.PACKAGEID = PRS.PACKAGEID AND R.OFFICEID = T_OFFICE.OFFICEID AND R.AUDITINGFLAG = 1 AND R.STARTTIME >= @STARTTIME AND R.ENDTIME <= @ENDTIME GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,PRS.PACKAGENAME,PRS.PACKAGEID,D.DESINFECTIONPRICE,PRS.SPECS,PRS.UNIT,PRS.SPELLNO,PRS.CUSTOMNO,PRS.STROKENO,PRS.CODENO ORDER BY T_OFFICE.OFFICE,PRS.PACKAGENAME";
                DataSet ds = new DataSet();
                QueryParameterCollection para = new QueryParameterCollection();
                // The bounds are passed as strings, so how they compare with the stored times
                // follows the database's own conversion rules.
                para.Add("@STARTTIME",startTime);
                para.Add("@ENDTIME", endTime);
                this.data.ExecuteDataset(tmpStr, para, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
