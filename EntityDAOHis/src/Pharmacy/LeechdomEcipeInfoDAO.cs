/*
 * Reads and writes prescription detail lines in P_LEECHDOMECIPEINFO, where each line is identified
 * by prescription number ECIPENUM plus line number DETAILNO. insertEntity, updateEntity and
 * deleteEntity walk the P_LEECHDOMECIPEINFO table of a DataSet and send one parameterized
 * statement per row through the injected IDataAccess, treating zero affected rows as failure. The
 * query methods fill either a LeechdomEcipeInfoData or a plain DataSet from SQL that joins the
 * lines with T_CODEX, T_CODEX_DETAIL, T_COUNT_STORAGE, T_PATIENT_INFO, T_OFFICE or D_SUMMARY_INFO.
 * RECORDSTATE is the shared state flag: several queries return only lines still at 0, and
 * UpdateNotChargeEcipeInfo moves a whole prescription to 1. Every method that reaches the database
 * rethrows any failure as a LogonException carrying the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Pharmacy;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Pharmacy
{
	/// <summary>
	/// LeechdomEcipeInfoDAO 的摘要描述。
	/// </summary>
    public class LeechdomEcipeInfoDAO : IEntityDAO
    {
        /// <summary>
        /// Database gateway used by every method except FindByPrimaryKey(object); only the
        /// IDataAccess constructor sets it, so on an instance built with the parameterless
        /// constructor those methods end in a LogonException caused by the null reference.
        /// </summary>
        private IDataAccess data;
        public LeechdomEcipeInfoDAO()
        {
        }
        /// <summary>
        /// Supplies the connection that every query and statement runs through; the reference is
        /// stored as given, so all calls on this instance share it.
        /// </summary>
        public LeechdomEcipeInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成員


        /// <summary>
        /// 1插入成员变量数据表
        /// </summary>
        /// <param name="entityData">变量数据表</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //插入领药记录
                SqlStruct SqlInfo = new SqlStruct();
                // Same 14-column insert that updateEntity uses for added rows; the statement and
                // its parameter list are built once, before the loop, and reused for every row.
                SqlInfo.SqlString = "INSERT INTO P_LEECHDOMECIPEINFO (ECIPENUM,DETAILNO,DIAGNOSEID,"
                    + "REGISTERID,LEECHDOMNO,UNITPRICE,AMOUNT,DOSAGE,MONEY,SUMMARY,OPERATORID,"
                    + "OPERATEDATE,RECORDSTATE,STOREROOMID) values "
                    + "(:ECIPENUM,:DETAILNO,:DIAGNOSEID,:REGISTERID,:LEECHDOMNO,:UNITPRICE,:AMOUNT,"
                    + ":DOSAGE,:MONEY,:SUMMARY,:OPERATORID,:OPERATEDATE,:RECORDSTATE,:STOREROOMID)";
                // Each ParamField pairs a SQL placeholder with the column of the same name, listed
                // in the order the placeholders appear in the VALUES clause.
                SqlInfo.ParamFields = new ParamField[14];
                SqlInfo.ParamFields[0] = new ParamField(":ECIPENUM", "ECIPENUM");
                SqlInfo.ParamFields[1] = new ParamField(":DETAILNO", "DETAILNO");
                SqlInfo.ParamFields[2] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                SqlInfo.ParamFields[3] = new ParamField(":REGISTERID", "REGISTERID");
                SqlInfo.ParamFields[4] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                SqlInfo.ParamFields[5] = new ParamField(":UNITPRICE", "UNITPRICE");
                SqlInfo.ParamFields[6] = new ParamField(":AMOUNT", "AMOUNT");
                SqlInfo.ParamFields[7] = new ParamField(":DOSAGE", "DOSAGE");
                SqlInfo.ParamFields[8] = new ParamField(":MONEY", "MONEY");
                SqlInfo.ParamFields[9] = new ParamField(":SUMMARY", "SUMMARY");
                SqlInfo.ParamFields[10] = new ParamField(":OPERATORID", "OPERATORID");
                SqlInfo.ParamFields[11] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                SqlInfo.ParamFields[12] = new ParamField(":RECORDSTATE", "RECORDSTATE");
                SqlInfo.ParamFields[13] = new ParamField(":STOREROOMID", "STOREROOMID");
                int rows;
                // Any row not marked Deleted is inserted whatever its state, so Unchanged and
                // Modified rows are inserted as well; if the DataSet has no table named
                // P_LEECHDOMECIPEINFO the indexer returns null and the loop throws, surfacing as a
                // LogonException.
                foreach (DataRow dataRow in entityData.Tables["P_LEECHDOMECIPEINFO"].Rows)
                {
                    // A row removed from the DataSet before saving never reaches the database.
                    if (DataRowState.Deleted == dataRow.RowState)
                    {
                        continue;
                    }
                    rows = data.ExecuteNonQuery(dataRow, SqlInfo);
                    // Zero affected rows counts as failure and stops the loop; rows inserted
                    // before it are not undone by this method.
                    if (0 == rows)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception, including the zero-row failures raised above, is rethrown as
                // LogonException with the same message and the original as inner exception, so
                // callers deal with one exception type.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 2更新成员变量数据表
        /// </summary>
        /// <param name="entityData">变量数据表</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves all cases; each case replaces both SqlString and
                // ParamFields before executing, so no row inherits the statement of the row before
                // it.
                SqlStruct SqlInfo = new SqlStruct();
                // GetChanges returns a separate DataSet holding only changed rows; when nothing
                // has changed it returns null and the call ends in a LogonException. Because the
                // work happens on this copy, the row states of the caller's DataSet are left as
                // they were.
                foreach (DataRow dataRow in entityData.GetChanges().Tables["P_LEECHDOMECIPEINFO"].Rows)
                {
                    //根据记录状态赋值insertCommand updateCommand deleteCommand
                    switch (dataRow.RowState)
                    {
                        // Added rows get the same 14-column insert as insertEntity.
                        case DataRowState.Added:
                            //插入领药记录
                            SqlInfo.SqlString = "INSERT INTO P_LEECHDOMECIPEINFO (ECIPENUM,DETAILNO,DIAGNOSEID,"
                                + "REGISTERID,LEECHDOMNO,UNITPRICE,AMOUNT,DOSAGE,MONEY,SUMMARY,OPERATORID,"
                                + "OPERATEDATE,RECORDSTATE,STOREROOMID) values "
                                + "(:ECIPENUM,:DETAILNO,:DIAGNOSEID,:REGISTERID,:LEECHDOMNO,:UNITPRICE,:AMOUNT,"
                                + ":DOSAGE,:MONEY,:SUMMARY,:OPERATORID,:OPERATEDATE,:RECORDSTATE,:STOREROOMID)";
                            // Rebuilt for every added row because a delete or update case handled
                            // earlier in the loop may have replaced the array.
                            SqlInfo.ParamFields = new ParamField[14];
                            SqlInfo.ParamFields[0] = new ParamField(":ECIPENUM", "ECIPENUM");
                            SqlInfo.ParamFields[1] = new ParamField(":DETAILNO", "DETAILNO");
                            SqlInfo.ParamFields[2] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                            SqlInfo.ParamFields[3] = new ParamField(":REGISTERID", "REGISTERID");
                            SqlInfo.ParamFields[4] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            SqlInfo.ParamFields[5] = new ParamField(":UNITPRICE", "UNITPRICE");
                            SqlInfo.ParamFields[6] = new ParamField(":AMOUNT", "AMOUNT");
                            SqlInfo.ParamFields[7] = new ParamField(":DOSAGE", "DOSAGE");
                            SqlInfo.ParamFields[8] = new ParamField(":MONEY", "MONEY");
                            SqlInfo.ParamFields[9] = new ParamField(":SUMMARY", "SUMMARY");
                            SqlInfo.ParamFields[10] = new ParamField(":OPERATORID", "OPERATORID");
                            SqlInfo.ParamFields[11] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                            SqlInfo.ParamFields[12] = new ParamField(":RECORDSTATE", "RECORDSTATE");
                            SqlInfo.ParamFields[13] = new ParamField(":STOREROOMID", "STOREROOMID");
                            int rowAdd;
                            rowAdd = data.ExecuteNonQuery(dataRow, SqlInfo);
                            if (0 == rowAdd)
                            {
                                throw new Exception("数据插入失败！");
                            }
                            break;
                        case DataRowState.Deleted:
                            //删除领药记录
                            SqlInfo.SqlString = "DELETE FROM P_LEECHDOMECIPEINFO "
                                + "WHERE ECIPENUM=:ECIPENUM AND DETAILNO=:DETAILNO";
                            SqlInfo.ParamFields = new ParamField[2];
                            SqlInfo.ParamFields[0] = new ParamField(":ECIPENUM", "ECIPENUM");
                            SqlInfo.ParamFields[1] = new ParamField(":DETAILNO", "DETAILNO");
                            // The current values of a Deleted row cannot be read, so RejectChanges
                            // restores the row in the copy to its original values, letting
                            // ECIPENUM and DETAILNO be bound for the DELETE; the caller's DataSet
                            // still shows the row as Deleted.
                            dataRow.RejectChanges();
                            int rowDel;
                            rowDel = data.ExecuteNonQuery(dataRow, SqlInfo);
                            // Zero rows means no stored line matched that prescription and line
                            // number, which is reported as failure.
                            if (0 == rowDel)
                            {
                                throw new Exception("数据删除失败！");
                            }
                            break;
                        case DataRowState.Modified:
                            //更新领药记录
                            SqlInfo.SqlString = "UPDATE P_LEECHDOMECIPEINFO SET DIAGNOSEID=:DIAGNOSEID,REGISTERID=:REGISTERID,"
                                + "LEECHDOMNO=:LEECHDOMNO,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,DOSAGE=:DOSAGE,MONEY=:MONEY,"
                                + "SUMMARY=:SUMMARY,OPERATORID=:OPERATORID,OPERATEDATE=:OPERATEDATE,RECORDSTATE=:RECORDSTATE,STOREROOMID=:STOREROOMID "
                                + "WHERE ECIPENUM=:ECIPENUM AND DETAILNO=:DETAILNO";
                            // Parameters follow placeholder order: the twelve SET columns first,
                            // then the two key columns of the WHERE clause, so this update never
                            // changes a line's ECIPENUM or DETAILNO.
                            SqlInfo.ParamFields = new ParamField[14];
                            SqlInfo.ParamFields[0] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                            SqlInfo.ParamFields[1] = new ParamField(":REGISTERID", "REGISTERID");
                            SqlInfo.ParamFields[2] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            SqlInfo.ParamFields[3] = new ParamField(":UNITPRICE", "UNITPRICE");
                            SqlInfo.ParamFields[4] = new ParamField(":AMOUNT", "AMOUNT");
                            SqlInfo.ParamFields[5] = new ParamField(":DOSAGE", "DOSAGE");
                            SqlInfo.ParamFields[6] = new ParamField(":MONEY", "MONEY");
                            SqlInfo.ParamFields[7] = new ParamField(":SUMMARY", "SUMMARY");
                            SqlInfo.ParamFields[8] = new ParamField(":OPERATORID", "OPERATORID");
                            SqlInfo.ParamFields[9] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                            SqlInfo.ParamFields[10] = new ParamField(":RECORDSTATE", "RECORDSTATE");
                            SqlInfo.ParamFields[11] = new ParamField(":STOREROOMID", "STOREROOMID");
                            SqlInfo.ParamFields[12] = new ParamField(":ECIPENUM", "ECIPENUM");
                            SqlInfo.ParamFields[13] = new ParamField(":DETAILNO", "DETAILNO");
                            int rowMod;
                            rowMod = data.ExecuteNonQuery(dataRow, SqlInfo);
                            // An update that matches no stored line is treated as failure, like
                            // the insert and delete cases.
                            if (0 == rowMod)
                            {
                                throw new Exception("数据更新失败!");
                            }
                            break;
                        // Any other row state sends no statement.
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Wrapped as in insertEntity; statements already executed for earlier rows are not
                // rolled back by this method.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 3删除成员变量数据表
        /// </summary>
        /// <param name="entityData">变量数据表</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlInfo = new SqlStruct();
                // Deletes by the two-column key for every row of the table, whatever its RowState,
                // unlike insertEntity, which skips Deleted rows.
                SqlInfo.SqlString = "DELETE FROM P_LEECHDOMECIPEINFO "
                    + "WHERE ECIPENUM=:ECIPENUM AND DETAILNO=:DETAILNO";
                SqlInfo.ParamFields = new ParamField[2];
                SqlInfo.ParamFields[0] = new ParamField(":ECIPENUM", "ECIPENUM");
                SqlInfo.ParamFields[1] = new ParamField(":DETAILNO", "DETAILNO");
                int rows;
                foreach (DataRow dataRow in entityData.Tables["P_LEECHDOMECIPEINFO"].Rows)
                {
                    rows = data.ExecuteNonQuery(dataRow, SqlInfo);
                    // Each row must match a stored line; the first miss throws and leaves the
                    // remaining rows untouched.
                    if (0 == rows)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询ENTITY表 
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Returns null for any key; lookup by key goes through the ArrayList overload, which
            // takes both key parts.
            return null;
        }

        /// <summary>
        /// 查询ENTITY表 
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            string strSql = "";
            try
            {
                LeechdomEcipeInfoData entityData = new LeechdomEcipeInfoData();
                // The inner join with T_CODEX on LEECHDOMNO adds LEECHDOMNAME, SPECS, UNIT and
                // LEECHDOMCLASS; a line whose LEECHDOMNO has no T_CODEX row is not returned, so
                // the result can be empty even when the line itself exists.
                strSql = "SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,"
                    + "P_LEECHDOMECIPEINFO.DIAGNOSEID,P_LEECHDOMECIPEINFO.REGISTERID,"
                    + "P_LEECHDOMECIPEINFO.LEECHDOMNO,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMCLASS,P_LEECHDOMECIPEINFO.UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT,"
                    + "P_LEECHDOMECIPEINFO.DOSAGE,P_LEECHDOMECIPEINFO.MONEY,"
                    + "P_LEECHDOMECIPEINFO.SUMMARY,P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE,"
                    + "P_LEECHDOMECIPEINFO.RECORDSTATE,P_LEECHDOMECIPEINFO.STOREROOMID "
                    + "from P_LEECHDOMECIPEINFO,T_CODEX "
                    + "WHERE ECIPENUM=:ECIPENUM AND DETAILNO=:DETAILNO AND P_LEECHDOMECIPEINFO.LEECHDOMNO=T_CODEX.LEECHDOMNO";
                QueryParameterCollection paras = new QueryParameterCollection(2);
                // KeyValue[0] binds the prescription number and KeyValue[1] the line number; a
                // list with fewer than two items throws ArgumentOutOfRangeException, surfaced as
                // LogonException.
                paras.Add(":ECIPENUM", KeyValue[0]);
                paras.Add(":DETAILNO", KeyValue[1]);
                data.ExecuteDataset(strSql, paras, entityData, "P_LEECHDOMECIPEINFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据执行标志查询领取药品处方
        /// </summary>
        /// <param name="Days"></param>
        /// <returns></returns>
        public DataSet FindEcipeList(string Days)
        {
            string strSql = "";
            try
            {
                DataSet entityData = new DataSet();
                // Both branches take only lines at RECORDSTATE 0. The first lists registered
                // prescriptions with the patient name from T_PATIENT_INFO; the second lists
                // prescriptions whose REGISTERID holds the literal marker '未挂号' and fills the
                // other three columns with that marker, as they have no patient row to join. UNION
                // removes duplicates, so a prescription appears once per distinct combination of
                // the four columns, newest number first.
                strSql = "SELECT DISTINCT P.ECIPENUM,P.DIAGNOSEID,P.REGISTERID,T.PATIENTNAME FROM P_LEECHDOMECIPEINFO P,T_PATIENT_INFO T "
                    + "WHERE RECORDSTATE=0 AND P.DIAGNOSEID = T.DIAGNOSEID AND OPERATEDATE>=:OPERATEDATE "
                    + "UNION "
                    + "SELECT DISTINCT P.ECIPENUM,'未挂号'  DIAGNOSEID,'未挂号'  REGISTERID,'未挂号'  PATIENTNAME FROM P_LEECHDOMECIPEINFO P "
                    + "WHERE RECORDSTATE=0 AND REGISTERID = '未挂号' AND OPERATEDATE>=:OPERATEDATE "
                    + "ORDER BY ECIPENUM DESC";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                // Days is parsed by Convert.ToDateTime under the current culture; text it cannot
                // parse throws FormatException, and a null string becomes DateTime.MinValue. Only
                // lines with OPERATEDATE at or after that moment are listed.
                paras.Add(":OPERATEDATE", Convert.ToDateTime(Days));
                data.ExecuteDataset(strSql, paras, entityData);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 根据执行标志查询领取药品处方
        /// </summary>
        /// <param name="Days"></param>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindEcipeList(string Days, string operatorId)
        {
            string strSql = "";
            try
            {
                DataSet entityData = new DataSet();
                // Same two branches as the one-argument overload, limited to lines entered by
                // operatorId and grouped so each prescription yields one row whose MONEY sums its
                // lines: lines of 12.50 and 7.50 give MONEY 20.00. The unregistered branch groups
                // by ECIPENUM alone because its other columns are constants. The union is wrapped
                // in the derived table T so the ORDER BY applies to the combined rows.
                strSql = "SELECT * FROM ( SELECT P.ECIPENUM,P.DIAGNOSEID,P.REGISTERID,T.PATIENTNAME,sum(MONEY)  MONEY  "
                    + "FROM P_LEECHDOMECIPEINFO P,T_PATIENT_INFO T "
                    + "WHERE RECORDSTATE=0 AND P.DIAGNOSEID = T.DIAGNOSEID AND OPERATEDATE>=:OPERATEDATE AND P.OPERATORID = :OPERATORID "
                    + " GROUP BY P.ECIPENUM,P.DIAGNOSEID,P.REGISTERID,T.PATIENTNAME "
                    + " UNION "
                    + "SELECT P.ECIPENUM,'未挂号'  DIAGNOSEID,'未挂号'  REGISTERID,'未挂号'  PATIENTNAME,sum(MONEY)  MONEY  FROM P_LEECHDOMECIPEINFO P "
                    + "WHERE RECORDSTATE=0 AND REGISTERID = '未挂号' AND OPERATEDATE>=:OPERATEDATE AND P.OPERATORID = :OPERATORID "
                    + " GROUP BY P.ECIPENUM)T "
                    + " ORDER BY ECIPENUM DESC";
                QueryParameterCollection paras = new QueryParameterCollection(2);
                paras.Add(":OPERATEDATE", Convert.ToDateTime(Days));
                // The :OPERATEDATE and :OPERATORID placeholders each appear in both branches but
                // are added once each.
                paras.Add(":OPERATORID", operatorId);
                data.ExecuteDataset(strSql, paras, entityData);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 查询处方信息
        /// </summary>
        /// <param name="ecipeNum"></param>
        /// <returns></returns>
        public DataSet FindEcipeInfo(string ecipeNum)
        {
            string strSql = "";
            try
            {
                LeechdomEcipeInfoData entityData = new LeechdomEcipeInfoData();
                // Returns every line of one prescription, whatever its RECORDSTATE. Lines whose
                // SUMMARY is one of the four listed categories join a derived T_CODEX that merges
                // T_CODEX with T_CODEX_DETAIL, exposing LEECHDOMDETAILNO as LEECHDOMNO and
                // TRADENAME as LEECHDOMNAME, so the line's LEECHDOMNO matches a detail entry. They
                // also join T_COUNT_STORAGE for the line's own storeroom, whose AMOUNT comes back
                // as UNITAMOUNT; a drug line with no storage row in that storeroom is left out.
                strSql = "SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,P_LEECHDOMECIPEINFO.DIAGNOSEID,P_LEECHDOMECIPEINFO.REGISTERID,"
                    + " P_LEECHDOMECIPEINFO.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMCLASS,"
                    + " P_LEECHDOMECIPEINFO.UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT,P_LEECHDOMECIPEINFO.DOSAGE,P_LEECHDOMECIPEINFO.MONEY,"
                    + " P_LEECHDOMECIPEINFO.SUMMARY,P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE,P_LEECHDOMECIPEINFO.RECORDSTATE,"
                    + " P_LEECHDOMECIPEINFO.STOREROOMID,T_COUNT_STORAGE.AMOUNT  UNITAMOUNT,OUTPATIENTUNIT,CHANGERATIO,PACK "
                    + " from P_LEECHDOMECIPEINFO,"
                    + "(  select CURRENCYNAME, LEECHDOMCHEMNAME, "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO "
                    + " FROM T_CODEX ,T_CODEX_DETAIL "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " )  T_CODEX ,T_COUNT_STORAGE "
                    + "WHERE P_LEECHDOMECIPEINFO.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_COUNT_STORAGE.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + " AND ECIPENUM=:ECIPENUM AND P_LEECHDOMECIPEINFO.SUMMARY IN ('西药费','中草药','中成药','医材费') AND P_LEECHDOMECIPEINFO.STOREROOMID = T_COUNT_STORAGE.DRUGSTOREID "
                    + "union all "
                    + "SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,P_LEECHDOMECIPEINFO.DIAGNOSEID,P_LEECHDOMECIPEINFO.REGISTERID,"
                    + " P_LEECHDOMECIPEINFO.LEECHDOMNO,''  CURRENCYNAME,D_SUMMARY_INFO.CHARGEITEM  LEECHDOMNAME,''  SPECS,''  UNIT,D_SUMMARY_INFO.SUMMARY  LEECHDOMCLASS,"
                    + " P_LEECHDOMECIPEINFO.UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT,P_LEECHDOMECIPEINFO.DOSAGE,P_LEECHDOMECIPEINFO.MONEY,"
                    + " P_LEECHDOMECIPEINFO.SUMMARY,P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE,P_LEECHDOMECIPEINFO.RECORDSTATE,"
                    + " P_LEECHDOMECIPEINFO.STOREROOMID,0  UNITAMOUNT,''  OUTPATIENTUNIT,0  CHANGERATIO,'' PACK "
                    + " from P_LEECHDOMECIPEINFO,D_SUMMARY_INFO "
                    + " WHERE P_LEECHDOMECIPEINFO.LEECHDOMNO=D_SUMMARY_INFO.ITEMID "
                    + " AND ECIPENUM=:ECIPENUM AND P_LEECHDOMECIPEINFO.SUMMARY NOT IN ('西药费','中草药','中成药','医材费')";

                // The second branch of the UNION ALL covers every other SUMMARY, naming the line
                // from D_SUMMARY_INFO.CHARGEITEM matched on ITEMID and padding the drug-only
                // columns with '' or 0 so both branches return the same columns.
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":ECIPENUM", ecipeNum);
                data.ExecuteDataset(strSql, paras, entityData, "P_LEECHDOMECIPEINFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public DataSet FindEcipeInfoByRegisterID(string RegisterId)
        {
            try
            {
                string strSql = "";
                EntityData.His.Pharmacy.LeechdomEcipeInfoData entityData = new LeechdomEcipeInfoData();
                QueryParameterCollection paras = new QueryParameterCollection(1);
                // Same two-branch query as FindEcipeInfo but filtered by REGISTERID, so it returns
                // the lines of every prescription under one registration, whatever their
                // RECORDSTATE. The derived T_CODEX here also selects SHARE, which the outer column
                // list does not carry into the result.
                strSql = "SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,P_LEECHDOMECIPEINFO.DIAGNOSEID,P_LEECHDOMECIPEINFO.REGISTERID,"
                    + " P_LEECHDOMECIPEINFO.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMCLASS,"
                    + " P_LEECHDOMECIPEINFO.UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT,P_LEECHDOMECIPEINFO.DOSAGE,P_LEECHDOMECIPEINFO.MONEY,"
                    + " P_LEECHDOMECIPEINFO.SUMMARY,P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE,P_LEECHDOMECIPEINFO.RECORDSTATE,"
                    + " P_LEECHDOMECIPEINFO.STOREROOMID,T_COUNT_STORAGE.AMOUNT  UNITAMOUNT,OUTPATIENTUNIT,CHANGERATIO,PACK "
                    + " from P_LEECHDOMECIPEINFO,"
                    + "(  select CURRENCYNAME, LEECHDOMCHEMNAME, "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO "
                    + " FROM T_CODEX ,T_CODEX_DETAIL "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " )  T_CODEX ,T_COUNT_STORAGE "
                    + "WHERE P_LEECHDOMECIPEINFO.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_COUNT_STORAGE.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                    + " AND REGISTERID=:REGISTERID AND P_LEECHDOMECIPEINFO.SUMMARY IN ('西药费','中草药','中成药','医材费') AND P_LEECHDOMECIPEINFO.STOREROOMID = T_COUNT_STORAGE.DRUGSTOREID "
                    + "union all "
                    + "SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,P_LEECHDOMECIPEINFO.DIAGNOSEID,P_LEECHDOMECIPEINFO.REGISTERID,"
                    + " P_LEECHDOMECIPEINFO.LEECHDOMNO,''  CURRENCYNAME,D_SUMMARY_INFO.CHARGEITEM  LEECHDOMNAME,''  SPECS,''  UNIT,D_SUMMARY_INFO.SUMMARY  LEECHDOMCLASS,"
                    + " P_LEECHDOMECIPEINFO.UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT,P_LEECHDOMECIPEINFO.DOSAGE,P_LEECHDOMECIPEINFO.MONEY,"
                    + " P_LEECHDOMECIPEINFO.SUMMARY,P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE,P_LEECHDOMECIPEINFO.RECORDSTATE,"
                    + " P_LEECHDOMECIPEINFO.STOREROOMID,0  UNITAMOUNT,''  OUTPATIENTUNIT,0  CHANGERATIO,'' PACK "
                    + " from P_LEECHDOMECIPEINFO,D_SUMMARY_INFO "
                    + " WHERE P_LEECHDOMECIPEINFO.LEECHDOMNO=D_SUMMARY_INFO.ITEMID "
                    + " AND REGISTERID=:REGISTERID AND P_LEECHDOMECIPEINFO.SUMMARY NOT IN ('西药费','中草药','中成药','医材费')";
                paras.Add(":REGISTERID", RegisterId);
                // Filled into the typed table P_LEECHDOMECIPEINFO, giving the same column layout
                // as FindEcipeInfo.
                data.ExecuteDataset(strSql, paras, entityData,"P_LEECHDOMECIPEINFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public DataSet FindDistinctEcipeNumByRegisterID(string strRegisterID)
        {
            try
            {
                DataSet ds = new DataSet();
                // Lists each prescription of the registration that still has at least one line at
                // RECORDSTATE 0, one row per prescription, in a single-column table named
                // P_LEECHDOMECIPEINFO.
                string strSql = "SELECT DISTINCT P_LEECHDOMECIPEINFO.ECIPENUM FROM P_LEECHDOMECIPEINFO WHERE REGISTERID=:REGISTERID AND RECORDSTATE=0";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":REGISTERID", strRegisterID);
                data.ExecuteDataset(strSql, paras, ds, "P_LEECHDOMECIPEINFO");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        /// <summary>
        /// 获取未收费处方信息（准备）
        /// </summary>
        public DataSet GetNotChargeEcipeInfo(string ecipeNum)
        {
            string strSql = "";
            try
            {
                LeechdomEcipeInfoData entityData = new LeechdomEcipeInfoData();
                // Rebuilds the uncharged lines of one prescription with prices from the current
                // tables instead of the stored UNITPRICE and MONEY. Drug lines match
                // T_CODEX_DETAIL on LEECHDOMDETAILNO and compute MONEY as RETAILPRICE times
                // AMOUNT, so RETAILPRICE 3.20 and AMOUNT 5 give 16.00. Other lines match
                // D_SUMMARY_INFO on ITEMID, use its UNITPRICE, fix CHANGERATIO at 1 and report
                // ESPECIALCHECK as MEDICARETYPE. Both branches need a T_OFFICE row for the line's
                // STOREROOMID, which supplies STOREROOM.
                strSql = "SELECT ECIPENUM,DETAILNO,DIAGNOSEID,REGISTERID, "
                    + "LEECHDOMNO,LEECHDOMNAME,SPECS,UNIT,LEECHDOMCLASS,UNITPRICE,AMOUNT,DOSAGE, "
                    + "MONEY,SUMMARY,OPERATORID,OPERATEDATE,RECORDSTATE,STOREROOMID,STOREROOM,MEDICARETYPE,OUTPATIENTUNIT,INHOSPITALUNIT,CHANGERATIO,PACK "
                    + "FROM (SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,P_LEECHDOMECIPEINFO.DIAGNOSEID,P_LEECHDOMECIPEINFO.REGISTERID, "
                    + "P_LEECHDOMECIPEINFO.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT, "
                    + "T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.RETAILPRICE  UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT,P_LEECHDOMECIPEINFO.DOSAGE, "
                    + "T_CODEX_DETAIL.RETAILPRICE * P_LEECHDOMECIPEINFO.AMOUNT  MONEY,P_LEECHDOMECIPEINFO.SUMMARY,P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE, "
                    + "P_LEECHDOMECIPEINFO.RECORDSTATE,P_LEECHDOMECIPEINFO.STOREROOMID,T_OFFICE.OFFICE  STOREROOM,T_CODEX_DETAIL.MEDICARETYPE, T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK "
                    + " FROM P_LEECHDOMECIPEINFO,T_CODEX,T_OFFICE,T_CODEX_DETAIL "
                    + " WHERE P_LEECHDOMECIPEINFO.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + " AND RECORDSTATE=0 "
                    + " AND T_OFFICE.OFFICEID=P_LEECHDOMECIPEINFO.STOREROOMID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND ECIPENUM=:ECIPENUM "
                    + "UNION ALL "
                    + "SELECT P_LEECHDOMECIPEINFO.ECIPENUM,P_LEECHDOMECIPEINFO.DETAILNO,P_LEECHDOMECIPEINFO.DIAGNOSEID, "
                    + "P_LEECHDOMECIPEINFO.REGISTERID,P_LEECHDOMECIPEINFO.LEECHDOMNO, "
                    + "D_SUMMARY_INFO.CHARGEITEM  LEECHDOMNAME,''  SPECS,''  UNIT, "
                    + "D_SUMMARY_INFO.SUMMARY  LEECHDOMCLASS,D_SUMMARY_INFO.UNITPRICE,P_LEECHDOMECIPEINFO.AMOUNT, "
                    + "P_LEECHDOMECIPEINFO.DOSAGE,D_SUMMARY_INFO.UNITPRICE * P_LEECHDOMECIPEINFO.AMOUNT  MONEY,P_LEECHDOMECIPEINFO.SUMMARY, "
                    + "P_LEECHDOMECIPEINFO.OPERATORID,P_LEECHDOMECIPEINFO.OPERATEDATE,P_LEECHDOMECIPEINFO.RECORDSTATE, "
                    + "P_LEECHDOMECIPEINFO.STOREROOMID,T_OFFICE.OFFICE  STOREROOM,D_SUMMARY_INFO.ESPECIALCHECK  MEDICARETYPE, "
                    + " '' OUTPATIENTUNIT,''  INHOSPITALUNIT,1  CHANGERATIO,''  PACK"
                    + " FROM P_LEECHDOMECIPEINFO,T_OFFICE,D_SUMMARY_INFO WHERE P_LEECHDOMECIPEINFO.LEECHDOMNO=D_SUMMARY_INFO.ITEMID "
                    + " AND RECORDSTATE=0 AND T_OFFICE.OFFICEID=P_LEECHDOMECIPEINFO.STOREROOMID AND ECIPENUM=:ECIPENUM) A ORDER BY DETAILNO";
                // The branch a line falls into depends on which table its LEECHDOMNO is found in,
                // not on SUMMARY, so a number present in both tables yields two rows; the outer
                // query sorts the combined lines by DETAILNO.
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":ECIPENUM", ecipeNum);
                data.ExecuteDataset(strSql, paras, entityData, "P_LEECHDOMECIPEINFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更正未收费处方信息
        /// </summary>
        /// <param name="ecipeNum"></param>
        public void UpdateNotChargeEcipeInfo(string ecipeNum)
        {
            try
            {
                string strSql = "";
                int rows;
                QueryParameterCollection paras = new QueryParameterCollection(1);
                // Moves every line of the prescription to RECORDSTATE 1, taking it out of the
                // RECORDSTATE 0 queries in this class; a prescription number that matches no line
                // raises no error.
                strSql = "UPDATE P_LEECHDOMECIPEINFO SET RECORDSTATE=1 WHERE ECIPENUM=:ECIPENUM ";
                paras.Clear();
                paras.Add(":ECIPENUM", ecipeNum);
                rows = data.ExecuteNonQuery(strSql, paras);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 检查处方是否已收费
        /// </summary>
        /// <param name="ecipeNum"></param>
        public void QueryNotChargeEcipeInfo(string ecipeNum)
        {
            string strSql = "";
            DataSet entityData = new DataSet();
            try
            {
                // Selects the prescription's lines still at RECORDSTATE 0 into the local DataSet;
                // a failing query surfaces as a LogonException.
                strSql = "SELECT ECIPENUM FROM P_LEECHDOMECIPEINFO WHERE ECIPENUM=:ECIPENUM AND RECORDSTATE=0";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":ECIPENUM", ecipeNum);
                data.ExecuteDataset(strSql, paras, entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
