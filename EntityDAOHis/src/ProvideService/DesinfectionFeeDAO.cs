/*
 * Reads and writes disinfection fee rows in PRS_DESINFECTIONFEE, and builds two fee reports from
 * it joined with office, package and stock movement tables. Each write method takes a DataSet,
 * builds one parameterised statement with a placeholder-to-column map, and runs it once for each
 * row of the table named PRS_DESINFECTIONFEE. The finders return a new DataSet filled through the
 * same IDataAccess. All members share the data field, which only the IDataAccess constructor sets.
 * Every method catches any exception and throws it again: FindDesinfectionFeeStat wraps it in a
 * LogonException, and the others rethrow it unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;


namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// 消毒费用表数据层处理类
    /// 表PRS_DESINFECTIONFEE
    /// </summary>
    public class DesinfectionFeeDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Gateway for every statement in this class; only the IDataAccess constructor sets it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any method called on such an instance fails when it reaches data.
        /// </summary>
        public DesinfectionFeeDAO() { }

        public DesinfectionFeeDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                // Pairs each of the eleven placeholders in the INSERT with a column name of the
                // rows handed to ExecuteNonQuery below; the strings differ only by the @ prefix.
                ParamField[] parameters = new ParamField[11];
                sqlStru.SqlString = "INSERT INTO PRS_DESINFECTIONFEE(AMOUNT, DESINFECTIONNO, DESINFECTIONPRICE, MONEY, PACKAGEID,STOREROOMID,OFFICEID,BATCHSERIAL,PACKAGESOURCE,OPERATEDATE,OPERATORID ) values ( @AMOUNT, @DESINFECTIONNO, @DESINFECTIONPRICE, @MONEY, @PACKAGEID,@STOREROOMID,@OFFICEID,@BATCHSERIAL,@PACKAGESOURCE,@OPERATEDATE,@OPERATORID )";
                parameters[0] = new ParamField("@AMOUNT", "AMOUNT");
                parameters[1] = new ParamField("@DESINFECTIONNO", "DESINFECTIONNO");
                parameters[2] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                parameters[3] = new ParamField("@MONEY", "MONEY");
                parameters[4] = new ParamField("@PACKAGEID", "PACKAGEID");
                parameters[5] = new ParamField("@STOREROOMID", "STOREROOMID");
                parameters[6] = new ParamField("@OFFICEID", "OFFICEID");
                parameters[7] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                parameters[8] = new ParamField("@PACKAGESOURCE", "PACKAGESOURCE");
                parameters[9] = new ParamField("@OPERATEDATE", "OPERATEDATE");
                parameters[10] = new ParamField("@OPERATORID", "OPERATORID");
                sqlStru.ParamFields = parameters;

                // The DataSet must hold a table named PRS_DESINFECTIONFEE, because the Tables
                // indexer returns null for an unknown name and the loop then throws. Each row gets
                // its own INSERT, in row order, whatever its RowState.
                foreach (DataRow dr in entityData.Tables["PRS_DESINFECTIONFEE"].Rows)
                {
                    // Statements already run for earlier rows are not undone here if a later row
                    // fails.
                    data.ExecuteNonQuery(dr, sqlStru);
                }
            }
            catch (Exception e)
            {
                // Rethrows to the caller without logging or wrapping.
                throw e;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                ParamField[] parameters = new ParamField[11];
                // Records are matched on DESINFECTIONNO, PACKAGEID and BATCHSERIAL, which are not
                // in the SET list, so this method cannot change those three values; the other
                // eight columns are overwritten with the row's values.
                sqlStru.SqlString = "UPDATE PRS_DESINFECTIONFEE SET AMOUNT=@AMOUNT,DESINFECTIONPRICE=@DESINFECTIONPRICE,MONEY=@MONEY,STOREROOMID = @STOREROOMID,OFFICEID = @OFFICEID,PACKAGESOURCE=@PACKAGESOURCE,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID where  DESINFECTIONNO=@DESINFECTIONNO and PACKAGEID=@PACKAGEID and BATCHSERIAL = @BATCHSERIAL";
                parameters[0] = new ParamField("@AMOUNT", "AMOUNT");
                parameters[1] = new ParamField("@DESINFECTIONNO", "DESINFECTIONNO");
                parameters[2] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                parameters[3] = new ParamField("@MONEY", "MONEY");
                parameters[4] = new ParamField("@PACKAGEID", "PACKAGEID");
                parameters[5] = new ParamField("@STOREROOMID", "STOREROOMID");
                parameters[6] = new ParamField("@OFFICEID", "OFFICEID");
                parameters[7] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                parameters[8] = new ParamField("@PACKAGESOURCE", "PACKAGESOURCE");
                parameters[9] = new ParamField("@OPERATEDATE", "OPERATEDATE");
                parameters[10] = new ParamField("@OPERATORID", "OPERATORID");
                sqlStru.ParamFields = parameters;

                // Every row in the table is sent, changed or not. The affected count is ignored,
                // so a row that matches no record raises no error here.
                foreach (DataRow dr in entityData.Tables["PRS_DESINFECTIONFEE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStru);
                }
            }
            
            catch (Exception e)
            {
                throw e;
            }
           
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                // Only the two key columns are mapped; the other columns of the row are not read.
                ParamField[] parameters = new ParamField[2];
                // Matches on DESINFECTIONNO and PACKAGEID only, so one input row removes the
                // records for every BATCHSERIAL under that pair.
                sqlStru.SqlString = "DELETE FROM PRS_DESINFECTIONFEE  where DESINFECTIONNO=@DESINFECTIONNO and PACKAGEID=@PACKAGEID  ";
                parameters[0] = new ParamField("@DESINFECTIONNO", "DESINFECTIONNO");
                parameters[1] = new ParamField("@PACKAGEID", "PACKAGEID");
                sqlStru.ParamFields = parameters;

                // As in insert and update, each row of the table is processed regardless of its
                // RowState.
                foreach (DataRow dr in entityData.Tables["PRS_DESINFECTIONFEE"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStru);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 获得主键记录
        /// </summary>
        /// <param name="KeyValue">主键数组</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                String strSql = "";
                QueryParameterCollection param;
                DataSet ds = new DataSet();

                // Returns five columns only, in a result table named PRS_DESINFECTIONFEE, the same
                // name the write methods read.
                strSql = "SELECT AMOUNT,DESINFECTIONNO,DESINFECTIONPRICE,MONEY,PACKAGEID from PRS_DESINFECTIONFEE WHERE DESINFECTIONNO=@DESINFECTIONNO AND PACKAGEID=@PACKAGEID";
                param = new QueryParameterCollection(2);
                // KeyValue[0] must be the DESINFECTIONNO and KeyValue[1] the PACKAGEID. A list
                // with fewer than two items throws ArgumentOutOfRangeException, which is rethrown,
                // and any extra items are ignored.
                param.Add("@DESINFECTIONNO", KeyValue[0] );
                param.Add("@PACKAGEID", KeyValue[1]);
                data.ExecuteDataset(strSql, param, ds,"PRS_DESINFECTIONFEE");

                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得主键记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Filters on DESINFECTIONNO alone, so the result may hold several rows, one for
                // each PACKAGEID and BATCHSERIAL stored under that number.
                String StrSql = "SELECT AMOUNT,DESINFECTIONNO,DESINFECTIONPRICE,MONEY,PACKAGEID FROM PRS_DESINFECTIONFEE "
                    + " WHERE "
                    + " DESINFECTIONNO=@DESINFECTIONNO";
                // The single strKeyValue is the fee number.
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@DESINFECTIONNO", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(StrSql, param, ds,"PRS_DESINFECTIONFEE");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 返回全部记录
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            try
            {
                String strSql = "";
                DataSet ds = new DataSet();

                // Selects every column, unlike the five-column FindByPrimaryKey queries, so the
                // result's columns follow the table definition.
                strSql = "SELECT * FROM PRS_DESINFECTIONFEE";

                data.ExecuteDataset(strSql, ds,"PRS_DESINFECTIONFEE");

                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 通过主键删除一条记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Removes every record with this DESINFECTIONNO, whatever its PACKAGEID or
                // BATCHSERIAL; deleteEntity also matches on PACKAGEID.
                String StrSql = "DELETE FROM PRS_DESINFECTIONFEE "
                    + " WHERE "
                    + " DESINFECTIONNO=@DESINFECTIONNO";
                // The single strKeyValue is the fee number.
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@DESINFECTIONNO", strKeyValue);
                data.ExecuteNonQuery(StrSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询消毒回收费用统计记录
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="officeID">科室编号 ：为null查全部，不为null查询该科室</param>
        /// <param name="storeroomid">库房编码</param>
        /// <returns></returns>
        public DataSet FindDesinfectionFeeStat(string startTime, string endTime,string officeID,string storeroomid)
        {
            try
            {
                String sqlStr = null;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                // A null officeID picks the all-office query. Any other value, an empty string
                // included, picks the query filtered on @OFFICEID.
                if (officeID == null)
                {
                    // Five UNION ALL branches each yield OFFICEID, OFFICE and the four amount
                    // columns, with zero in the columns they do not fill; the outer query sums per
                    // office and sorts by office name. Branches one and two add audited issues
                    // from the storeroom and subtract audited returns to it into SERVICEFEE, for
                    // items in the first RECIPROCITY category. Branches three and four do the same
                    // with MONEY into OTHER for the second category. Branch five sums this table's
                    // MONEY into EXCHANGEFEE, and AMOUNT times the package PROVIDEPRICE into
                    // PROVIDEPRICE.
                    sqlStr = " SELECT OFFICEID,OFFICE,SUM(SERVICEFEE)  SERVICEFEE,SUM(EXCHANGEFEE)  EXCHANGEFEE,SUM(OTHER)  OTHER,SUM(PROVIDEPRICE)  PROVIDEPRICE  FROM(  SELECT TS.ACCEPTUNITID  OFFICEID,TF.OFFICE,SUM(TL.AMOUNT*TL.APPENDPRICE)  SERVICEFEE,0  EXCHANGEFEE,0  OTHER,0  PROVIDEPRICE  FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.OUTSTORAGENO=TL.OUTSTORAGENO AND TS.OUTSTORAGESTATE=1 AND TS.AUDITINGTIME>=@STARTTIME AND TS.AUDITINGTIME<@ENDTIME  AND TS.ACCEPTUNITID=TF.OFFICEID AND TS.OUTUNITID=@STOREROOMID  AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.RECIPROCITY='一次性材料'  GROUP BY TS.ACCEPTUNITID,TF.OFFICE  UNION ALL  SELECT TS.DEPARTMENTID  OFFICEID,TF.OFFICE,-SUM(TL.WITHDRAWAMOUNT*TD.APPENDPRICE)  SERVICEFEE,0  EXCHANGEFEE,0  OTHER,0  PROVIDEPRICE  FROM T_WITHDRAW_LEECHDOM  TS,T_LISTWITH_LEECHDOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.WITHDRAWNO=TL.WITHDRAWNO AND TS.WITHDRAWSTATE=1 AND TC.LEECHDOMNO=TD.LEECHDOMNO   AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TS.AUDITINGTIME>=@STARTTIME AND TS.AUDITINGTIME<@ENDTIME AND  TC.RECIPROCITY='一次性材料'  AND TS.DEPARTMENTID=TF.OFFICEID AND TS.WITHDRAWUNITID=@STOREROOMID  GROUP BY TS.DEPARTMENTID,TF.OFFICE  UNION ALL  SELECT TS.ACCEPTUNITID  OFFICEID,TF.OFFICE,0  SERVICEFEE,0  EXCHANGEFEE,SUM(TL.MONEY)  OTHER,0  PROVIDEPRICE  FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.OUTSTORAGENO=TL.OUTSTORAGENO AND TS.OUTSTORAGESTATE=1 AND TS.AUDITINGTIME>=@STARTTIME  AND TS.AUDITINGTIME<@ENDTIME AND TS.ACCEPTUNITID=TF.OFFICEID AND TS.OUTUNITID=@STOREROOMID  AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.RECIPROCITY='非一次性材料'  GROUP BY TS.ACCEPTUNITID,TF.OFFICE  UNION ALL  SELECT TS.DEPARTMENTID  OFFICEID,TF.OFFICE,0  SERVICEFEE,0  EXCHANGEFEE,-SUM(TL.MONEY)  OTHER,0  PROVIDEPRICE  FROM T_WITHDRAW_LEECHDOM  TS,T_LISTWITH_LEECHDOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.WITHDRAWNO=TL.WITHDRAWNO AND TS.WITHDRAWSTATE=1 AND TC.LEECHDOMNO=TD.LEECHDOMNO AND  TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TS.AUDITINGTIME>=@STARTTIME AND  TC.RECIPROCITY='非一次性材料' AND  TS.AUDITINGTIME<@ENDTIME AND TS.DEPARTMENTID=TF.OFFICEID AND TS.WITHDRAWUNITID=@STOREROOMID  GROUP BY TS.DEPARTMENTID,TF.OFFICE  UNION ALL  SELECT PD.OFFICEID,TF.OFFICE,0  SERVICEFEE,SUM(PD.MONEY)  EXCHANGEFEE,0  OTHER,SUM(PD.AMOUNT*PR.PROVIDEPRICE)  PROVIDEPRICE FROM PRS_DESINFECTIONFEE  PD,T_OFFICE  TF,PRS_PACKAGEDICTIONARY_RECORD  PR  WHERE PD.OFFICEID=TF.OFFICEID AND PD.STOREROOMID=@STOREROOMID AND PD.PACKAGEID=PR.PACKAGEID AND PD.OPERATEDATE>=@STARTTIME AND PD.OPERATEDATE<@ENDTIME  GROUP BY PD.OFFICEID,TF.OFFICE  )T  GROUP BY OFFICEID,OFFICE  ORDER BY OFFICE ";
                }
                else {
                    // Same five branches, each also restricted to @OFFICEID through ACCEPTUNITID,
                    // DEPARTMENTID or PD.OFFICEID.
                    sqlStr = " SELECT OFFICEID,OFFICE,SUM(SERVICEFEE)  SERVICEFEE,SUM(EXCHANGEFEE)  EXCHANGEFEE,SUM(OTHER)  OTHER,SUM(PROVIDEPRICE)  PROVIDEPRICE  FROM(  SELECT TS.ACCEPTUNITID  OFFICEID,TF.OFFICE,SUM(TL.AMOUNT*TL.APPENDPRICE)  SERVICEFEE,0  EXCHANGEFEE,0  OTHER,0  PROVIDEPRICE  FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.OUTSTORAGENO=TL.OUTSTORAGENO AND TS.OUTSTORAGESTATE=1 AND TS.AUDITINGTIME>=@STARTTIME  AND TS.AUDITINGTIME<@ENDTIME AND TS.ACCEPTUNITID=TF.OFFICEID AND TS.OUTUNITID=@STOREROOMID  AND TS.ACCEPTUNITID=@OFFICEID AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.RECIPROCITY='一次性材料'  GROUP BY TS.ACCEPTUNITID,TF.OFFICE  UNION ALL  SELECT TS.DEPARTMENTID  OFFICEID,TF.OFFICE,-SUM(TL.WITHDRAWAMOUNT*TD.APPENDPRICE)  SERVICEFEE,0  EXCHANGEFEE,0  OTHER,0  PROVIDEPRICE  FROM T_WITHDRAW_LEECHDOM  TS,T_LISTWITH_LEECHDOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.WITHDRAWNO=TL.WITHDRAWNO AND TS.WITHDRAWSTATE=1 AND TC.LEECHDOMNO=TD.LEECHDOMNO AND  TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TS.AUDITINGTIME>=@STARTTIME AND  TC.RECIPROCITY='一次性材料'  AND TS.DEPARTMENTID=@OFFICEID AND TS.AUDITINGTIME<@ENDTIME AND TS.DEPARTMENTID=TF.OFFICEID AND TS.WITHDRAWUNITID=@STOREROOMID  GROUP BY TS.DEPARTMENTID,TF.OFFICE  UNION ALL  SELECT TS.ACCEPTUNITID  OFFICEID,TF.OFFICE,0  SERVICEFEE,0  EXCHANGEFEE,SUM(TL.MONEY)  OTHER,0  PROVIDEPRICE  FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.OUTSTORAGENO=TL.OUTSTORAGENO AND TS.OUTSTORAGESTATE=1 AND TS.AUDITINGTIME>=@STARTTIME  AND TS.AUDITINGTIME<@ENDTIME AND TS.ACCEPTUNITID=TF.OFFICEID AND TS.OUTUNITID=@STOREROOMID  AND TS.ACCEPTUNITID=@OFFICEID AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.RECIPROCITY='非一次性材料'  GROUP BY TS.ACCEPTUNITID,TF.OFFICE  UNION ALL  SELECT TS.DEPARTMENTID  OFFICEID,TF.OFFICE,0  SERVICEFEE,0  EXCHANGEFEE,-SUM(TL.MONEY)  OTHER,0  PROVIDEPRICE  FROM T_WITHDRAW_LEECHDOM  TS,T_LISTWITH_LEECHDOM  TL,T_OFFICE  TF,T_CODEX  TC,T_CODEX_DETAIL  TD  WHERE TS.WITHDRAWNO=TL.WITHDRAWNO AND TS.WITHDRAWSTATE=1 AND TC.LEECHDOMNO=TD.LEECHDOMNO AND  TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TS.AUDITINGTIME>=@STARTTIME AND  TC.RECIPROCITY='非一次性材料'  AND TS.DEPARTMENTID=@OFFICEID AND TS.AUDITINGTIME<@ENDTIME AND TS.DEPARTMENTID=TF.OFFICEID AND TS.WITHDRAWUNITID=@STOREROOMID  GROUP BY TS.DEPARTMENTID,TF.OFFICE  UNION ALL  SELECT PD.OFFICEID,TF.OFFICE,0  SERVICEFEE,SUM(PD.MONEY)  EXCHANGEFEE,0  OTHER,SUM(PD.AMOUNT*PR.PROVIDEPRICE)  PROVIDEPRICE  FROM PRS_DESINFECTIONFEE  PD,T_OFFICE  TF,PRS_PACKAGEDICTIONARY_RECORD  PR  WHERE PD.OFFICEID=TF.OFFICEID AND PD.STOREROOMID=@STOREROOMID AND PD.OFFICEID=@OFFICEID  AND PD.PACKAGEID=PR.PACKAGEID AND PD.OPERATEDATE>=@STARTTIME AND PD.OPERATEDATE<@ENDTIME  GROUP BY PD.OFFICEID,TF.OFFICE  )T  GROUP BY OFFICEID,OFFICE  ORDER BY OFFICE ";
                    // Added only in this branch, because the all-office SQL has no @OFFICEID
                    // placeholder.
                    param.Add("@OFFICEID", officeID);
                }
                // Example: an office with first-category issues worth 100, returns worth 30, and
                // fee rows with MONEY 12 and 8 yields one row with SERVICEFEE 70 and EXCHANGEFEE
                // 20.
                param.Add("@STOREROOMID", storeroomid);
                // Every branch uses the half-open window start <= time < end: AUDITINGTIME for
                // stock movements and OPERATEDATE for fee rows. A record stamped exactly at
                // endTime is therefore left out.
                param.Add("@STARTTIME", startTime);
                param.Add("@ENDTIME", endTime);
                // Called without a result table name, unlike the finders above.
                data.ExecuteDataset(sqlStr, param, ds);
                return ds;
            }
            catch (Exception e)
            {
                // Wraps the failure in a LogonException that carries the original message and
                // keeps the original exception as its inner exception.
                throw new LogonException(e.Message, e);
            }
        }
 
   
        /// <summary>
        /// 消毒包回收费用统计：查询出科 室关联所有消毒物品记录按照出科室分 页查询 
        /// </summary>
        /// <param name="startTime">开始时间字符串</param>
        /// <param name="endTime">截止时间字符串</param>
        /// <param name="officeID">科室情况：不为空字符串时为某一个科室的ID,为空字符串时查询全部科室的情况</param>
        /// <param name="storeroomid">科室库房编号</param>
        /// <returns></returns>
        public DataSet FindDesinfectionFeeDetailStat(string startTime, string endTime,string officeID,string storeroomid)
        {
            try
            {
                String StrSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // T_OFFICE is joined twice: TF supplies the office name and TOF the storeroom
                // name, returned as SOTREROOM. This query uses colon-prefixed placeholders, and
                // the keys added to param below use the same prefix.
                StrSql = " SELECT PD.OFFICEID,TF.OFFICE,PD.STOREROOMID,TOF.OFFICE  SOTREROOM ,PR.PACKAGENAME,PR.SPECS,PR.UNIT,PR.PROVIDEPRICE,PD.DESINFECTIONPRICE,SUM(PD.AMOUNT)  AMOUNT  FROM PRS_DESINFECTIONFEE  PD,T_OFFICE  TF,PRS_PACKAGEDICTIONARY_RECORD  PR,T_OFFICE  TOF  WHERE PD.OFFICEID=TF.OFFICEID  AND PD.STOREROOMID=TOF.OFFICEID  AND PD.PACKAGEID=PR.PACKAGEID AND PD.STOREROOMID=:STOREROOMID";
                // Only an officeID equal to the empty string skips the office filter. Null does
                // not compare equal here, unlike FindDesinfectionFeeStat, where null is the
                // all-office case.
                if (officeID != "")
                {
                    StrSql += " AND PD.OFFICEID=:OFFICEID ";
                }
                // Grouping keeps package name, specs, unit and both prices, so fee rows for the
                // same office, storeroom and package merge only when DESINFECTIONPRICE also
                // matches. Amounts 3 and 2 at one price give a single row with AMOUNT 5; at two
                // prices they give two rows.
                StrSql += " AND PD.OPERATEDATE>=:STARTTIME AND PD.OPERATEDATE<:ENDTIME  GROUP BY PD.OFFICEID,TF.OFFICE,PD.STOREROOMID,TOF.OFFICE,PR.PACKAGENAME,PR.SPECS,PR.UNIT,PR.PROVIDEPRICE,PD.DESINFECTIONPRICE  ORDER BY TF.OFFICE,TOF.OFFICE ";
                
                param.Add(":STOREROOMID", storeroomid);
                // Mirrors the condition above; the office placeholder and its parameter must be
                // added together or not at all.
                if (officeID != ""){
                    param.Add(":OFFICEID", officeID);
                }
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                data.ExecuteDataset(StrSql, param, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
