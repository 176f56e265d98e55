/*
 * Stores and reads rows of the P_LEAVEHOSSENDLEECHDOM table through an IDataAccess, and runs
 * report queries that join those rows with the T_CODEX catalogue, office, operator, user, patient
 * and stay tables. Write methods take a DataSet and run one parameterised statement for each row
 * of its P_LEAVEHOSSENDLEECHDOM table. Read methods build SQL with named placeholders, fill a
 * DataSet and return it. The only shared state is the injected data access object, so an instance
 * needs the constructor that receives it. Every method catches any exception and rethrows it as
 * LogonException, keeping the original message and the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using EntityData.His.Pharmacy;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;


namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// Implements IEntityDAO for P_LEAVEHOSSENDLEECHDOM and adds query methods. It keeps no cache,
    /// so each call goes to the database through data.
    /// </summary>
    public class LeaveHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// Only the second constructor sets this field. Under the parameterless constructor it
        /// stays null, and each database call inside a try then fails and surfaces as
        /// LogonException.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, and the private field has no other setter in this class.
        /// </summary>
        public LeaveHosSendLeechdomDAO()
        {
        }

        /// <summary>
        /// Stores the given data access object without checking it for null.
        /// </summary>
        public LeaveHosSendLeechdomDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts each row of the P_LEAVEHOSSENDLEECHDOM table in entityData, whatever its
        /// RowState, with one statement per row. A row that affects zero records throws and stops
        /// the loop, and this method does not undo the rows already executed. If the table is
        /// missing, the indexer returns null and the foreach fails, which also ends as
        /// LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is built before the loop and reused for every row, because the
                // text and the placeholders are the same for each row.
                SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString = @"INSERT INTO P_LEAVEHOSSENDLEECHDOM (ID,INHOSID,DETAILACCOUNTID,EXECPHARMACYID,LEECHDOMSTATE,DOSAGEPHYSICIANID,OPERATEDATE,
    OPERATORID,CURRENTINHOSMARK,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,ECIPESTOREROOMID,OCCUROFFICEID,ECIPEOPERATEDATE,
    ECIPEOPERATORID,LEAVEHOSLEECHDOM,OFFICESENDLEENUM) values (:ID,:INHOSID,:DETAILACCOUNTID,:EXECPHARMACYID,:LEECHDOMSTATE,:DOSAGEPHYSICIANID,:OPERATEDATE,:OPERATORID,:CURRENTINHOSMARK,:LEECHDOMNO,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:BILLOFDOCTORID,:ECIPESTOREROOMID,:OCCUROFFICEID,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:LEAVEHOSLEECHDOM,:OFFICESENDLEENUM)";
                // Each ParamField pairs a placeholder in the SQL with a column name of the row.
                // The twenty-two pairs here match the twenty-two columns of the INSERT list, so
                // adding a column means changing both the list and these pairs.
                sqlstruct.ParamFields = new ParamField[]	{
                                                             new ParamField(":ID","ID"),
                                                             new ParamField(":INHOSID","INHOSID"),
                                                             new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                                             new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),
                                                             new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
                                                             new ParamField(":DOSAGEPHYSICIANID","DOSAGEPHYSICIANID"),
                                                             new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                             new ParamField(":OPERATORID","OPERATORID"),
                                                             new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                             new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                             new ParamField(":UNITPRICE","UNITPRICE"),
                                                             new ParamField(":AMOUNT","AMOUNT"),
                                                             new ParamField(":MONEY","MONEY"),
                                                             new ParamField(":DOSAGE","DOSAGE"),
                                                             new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                                             new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                                             new ParamField(":ECIPESTOREROOMID","ECIPESTOREROOMID"),
                                                             new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                                             new ParamField(":ECIPEOPERATEDATE","ECIPEOPERATEDATE"),
                                                             new ParamField(":ECIPEOPERATORID","ECIPEOPERATORID"),
                                                             new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
                                                             new ParamField(":OFFICESENDLEENUM","OFFICESENDLEENUM")
                                                         };
                // An empty table runs no statement and the method returns without error.
                foreach (DataRow dr in entityData.Tables["P_LEAVEHOSSENDLEECHDOM"].Rows)
                {
                    int result = data.ExecuteNonQuery(dr, sqlstruct);
                    // Zero affected rows counts as failure. The message thrown here becomes the
                    // message of the LogonException below.
                    if (0 == result)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }


            }
            catch (Exception e)
            {
                // Every failure inside the try, including the zero-row check, reaches the caller
                // only as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// Replays the pending changes of P_LEAVEHOSSENDLEECHDOM. Added rows are inserted, Deleted
        /// rows are removed by matching five columns, and Modified rows are updated. The rows come
        /// from entityData.GetChanges(), which returns null when the set holds no changes; the loop
        /// then throws and the call ends in LogonException, so callers should pass only a set that
        /// holds changes. No AcceptChanges call is made on entityData here.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Each case sets SqlString and ParamFields before it executes, so one SqlStruct
                // can serve rows of mixed states in any order.
                SqlStruct sqlstruct = new SqlStruct();
                foreach (DataRow dr in entityData.GetChanges().Tables["P_LEAVEHOSSENDLEECHDOM"].Rows)
                {
                    // A row in any state other than the three cases below runs no statement.
                    switch (dr.RowState)
                    {


                        // This uses the same statement and placeholders as insertEntity, so a
                        // change to the insert columns must be made in both methods.
                        case DataRowState.Added:
                            sqlstruct.SqlString = @"INSERT INTO P_LEAVEHOSSENDLEECHDOM (ID,INHOSID,DETAILACCOUNTID,EXECPHARMACYID,LEECHDOMSTATE,DOSAGEPHYSICIANID,
    OPERATEDATE,OPERATORID,CURRENTINHOSMARK,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,ECIPESTOREROOMID,OCCUROFFICEID,
    ECIPEOPERATEDATE,ECIPEOPERATORID,LEAVEHOSLEECHDOM,OFFICESENDLEENUM) values (:ID,:INHOSID,:DETAILACCOUNTID,:EXECPHARMACYID,:LEECHDOMSTATE,:DOSAGEPHYSICIANID,:OPERATEDATE,:OPERATORID,:CURRENTINHOSMARK,:LEECHDOMNO,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:BILLOFDOCTORID,:ECIPESTOREROOMID,:OCCUROFFICEID,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:LEAVEHOSLEECHDOM,:OFFICESENDLEENUM)";
                            sqlstruct.ParamFields = new ParamField[]	{
                                                                         new ParamField(":ID","ID"),
                                                                         new ParamField(":INHOSID","INHOSID"),
                                                                         new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                                                         new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),
                                                                         new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
                                                                         new ParamField(":DOSAGEPHYSICIANID","DOSAGEPHYSICIANID"),
                                                                         new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                                         new ParamField(":OPERATORID","OPERATORID"),
                                                                         new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                                         new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                                         new ParamField(":UNITPRICE","UNITPRICE"),
                                                                         new ParamField(":AMOUNT","AMOUNT"),
                                                                         new ParamField(":MONEY","MONEY"),
                                                                         new ParamField(":DOSAGE","DOSAGE"),
                                                                         new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                                                         new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                                                         new ParamField(":ECIPESTOREROOMID","ECIPESTOREROOMID"),
                                                                         new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                                                         new ParamField(":ECIPEOPERATEDATE","ECIPEOPERATEDATE"),
                                                                         new ParamField(":ECIPEOPERATORID","ECIPEOPERATORID"),
                                                                         new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
                                                                         new ParamField(":OFFICESENDLEENUM","OFFICESENDLEENUM")
                                                                     };
                            int priResult = data.ExecuteNonQuery(dr, sqlstruct);
                            // Zero affected rows stops the loop, and any rows that come later are
                            // not processed.
                            if (0 == priResult)
                            {
                                throw new Exception("数据插入失败！");
                            }
                            break;
                        // Deleted rows are matched on INHOSID, DETAILACCOUNTID, LEECHDOMSTATE,
                        // CURRENTINHOSMARK and LEECHDOMNO, not on ID. Every database record that
                        // shares those five values is removed together.
                        case DataRowState.Deleted:
                            sqlstruct.SqlString = "DELETE P_LEAVEHOSSENDLEECHDOM WHERE INHOSID=:INHOSID and DETAILACCOUNTID=:DETAILACCOUNTID and LEECHDOMSTATE = :LEECHDOMSTATE and CURRENTINHOSMARK=:CURRENTINHOSMARK and LEECHDOMNO = :LEECHDOMNO";
                            sqlstruct.ParamFields = new ParamField[]	{
                                                                     		new ParamField(":INHOSID","INHOSID"),
                                                                     		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
										new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
										new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":LEECHDOMNO","LEECHDOMNO")
                                                                     };

                            // ADO.NET does not allow reading the current values of a Deleted row.
                            // RejectChanges returns this row of the GetChanges result to its
                            // original values so the five parameter values can be read from it.
                            dr.RejectChanges();
                            int delResult = data.ExecuteNonQuery(dr, sqlstruct);
                            // A delete that matches nothing throws, and any rows that come later
                            // are not processed.
                            if (0 == delResult)
                            {
                                throw new Exception("数据删除失败！");
                            }


                            break;
                        // The update writes every column from the row except ID. Its WHERE reuses
                        // the INHOSID, DETAILACCOUNTID, CURRENTINHOSMARK and LEECHDOMNO
                        // placeholders, so the record is located by the values the row holds now.
                        // The literal LEECHDOMSTATE = 0 restricts updates to records still at
                        // state 0 in the database.
                        case DataRowState.Modified:
                            sqlstruct.SqlString = @"UPDATE P_LEAVEHOSSENDLEECHDOM SET INHOSID=:INHOSID,DETAILACCOUNTID=:DETAILACCOUNTID,
    EXECPHARMACYID=:EXECPHARMACYID,LEECHDOMSTATE=:LEECHDOMSTATE,DOSAGEPHYSICIANID=:DOSAGEPHYSICIANID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,
    CURRENTINHOSMARK=:CURRENTINHOSMARK,LEECHDOMNO = :LEECHDOMNO,UNITPRICE=:UNITPRICE,AMOUNT=:AMOUNT,MONEY=:MONEY,DOSAGE=:DOSAGE,BILLOFOFFICEID=:BILLOFOFFICEID,
    BILLOFDOCTORID=:BILLOFDOCTORID,ECIPESTOREROOMID=:ECIPESTOREROOMID,OCCUROFFICEID=:OCCUROFFICEID,ECIPEOPERATEDATE=:ECIPEOPERATEDATE,ECIPEOPERATORID=:ECIPEOPERATORID,LEAVEHOSLEECHDOM=:LEAVEHOSLEECHDOM,OFFICESENDLEENUM=:OFFICESENDLEENUM WHERE INHOSID=:INHOSID and DETAILACCOUNTID=:DETAILACCOUNTID and LEECHDOMSTATE = 0 and CURRENTINHOSMARK=:CURRENTINHOSMARK and LEECHDOMNO = :LEECHDOMNO";
							
                            sqlstruct.ParamFields = new ParamField[]	{
                                                                         new ParamField(":ID","ID"),
                                                                         new ParamField(":INHOSID","INHOSID"),
                                                                         new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                                                         new ParamField(":EXECPHARMACYID","EXECPHARMACYID"),
                                                                         new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
                                                                         new ParamField(":DOSAGEPHYSICIANID","DOSAGEPHYSICIANID"),
                                                                         new ParamField(":OPERATEDATE","OPERATEDATE"),
                                                                         new ParamField(":OPERATORID","OPERATORID"),
                                                                         new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                                         new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                                         new ParamField(":UNITPRICE","UNITPRICE"),
                                                                         new ParamField(":AMOUNT","AMOUNT"),
                                                                         new ParamField(":MONEY","MONEY"),
                                                                         new ParamField(":DOSAGE","DOSAGE"),
                                                                         new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                                                         new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                                                         new ParamField(":ECIPESTOREROOMID","ECIPESTOREROOMID"),
                                                                         new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
                                                                         new ParamField(":ECIPEOPERATEDATE","ECIPEOPERATEDATE"),
                                                                         new ParamField(":ECIPEOPERATORID","ECIPEOPERATORID"),
                                                                         new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
                                                                         new ParamField(":OFFICESENDLEENUM","OFFICESENDLEENUM")
                                                                     };
                            int modiResult = data.ExecuteNonQuery(dr, sqlstruct);
                            // Zero rows here also covers the state guard: a record whose stored
                            // LEECHDOMSTATE is no longer 0 matches nothing, so the update fails
                            // with this message.
                            if (0 == modiResult)
                            {
                                throw new Exception("数据更新失败！");
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is rethrown as LogonException with the original as inner
                // exception.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// Deletes by ID for each row of the table, whatever its RowState. This differs from the
        /// Deleted case of updateEntity, which matches on five columns. Each row therefore needs a
        /// readable ID, and a row whose ID matches no record throws and stops the loop.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString = "DELETE FROM P_LEAVEHOSSENDLEECHDOM WHERE ID=:ID";
                sqlstruct.ParamFields = new ParamField[]	{
                                                             new ParamField(":ID","ID")
                                                         };
                foreach (DataRow dr in entityData.Tables["P_LEAVEHOSSENDLEECHDOM"].Rows)
                {
                    int result = data.ExecuteNonQuery(dr, sqlstruct);
                    if (0 == result)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }


            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Loads one record by ID into a new InHosSendLeechdomData under the table name
        /// P_LEAVEHOSSENDLEECHDOM. Only nine columns are selected, so price, amount, money, office
        /// and the remaining columns are not read. No match gives an empty table rather than an
        /// exception.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct strc = new SqlStruct();
                String select = "";
                QueryParameterCollection qpc;
                InHosSendLeechdomData spd = new InHosSendLeechdomData();
                select = "SELECT P_LEAVEHOSSENDLEECHDOM.ID,P_LEAVEHOSSENDLEECHDOM.INHOSID,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.DOSAGEPHYSICIANID,P_LEAVEHOSSENDLEECHDOM.OPERATEDATE,P_LEAVEHOSSENDLEECHDOM.OPERATORID,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK from P_LEAVEHOSSENDLEECHDOM WHERE ID=:ID";
                // The collection is sized for the single :ID parameter.
                qpc = new QueryParameterCollection(1);
                qpc.Add(":ID", strKeyValue);

                // The fill uses the same table name that the write methods look up in their
                // DataSet argument.
                data.ExecuteDataset(select, qpc, spd, "P_LEAVEHOSSENDLEECHDOM");
                return spd;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the same query as the object overload, but takes the key from KeyValue[0]. Further
        /// elements are ignored. An empty list throws ArgumentOutOfRangeException and a null list
        /// throws NullReferenceException, and both surface as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct strc = new SqlStruct();
                String select = "";
                QueryParameterCollection qpc;
                InHosSendLeechdomData spd = new InHosSendLeechdomData();
                select = "SELECT P_LEAVEHOSSENDLEECHDOM.ID,P_LEAVEHOSSENDLEECHDOM.INHOSID,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.DOSAGEPHYSICIANID,P_LEAVEHOSSENDLEECHDOM.OPERATEDATE,P_LEAVEHOSSENDLEECHDOM.OPERATORID,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK from P_LEAVEHOSSENDLEECHDOM WHERE ID=:ID";
                qpc = new QueryParameterCollection(1);
                qpc.Add(":ID", KeyValue[0]);

                data.ExecuteDataset(select, qpc, spd, "P_LEAVEHOSSENDLEECHDOM");
                return spd;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 离院发药查询药品名称
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet QuerySendLeechdomData(string InHosID, string DetailID)
        {
            try
            {
                String selectSql = "";
                QueryParameterCollection qpc;
                LeaveHosSendLeechdomData spd = new LeaveHosSendLeechdomData();

                // Returns every column of each record for the given stay and detail account, with
                // no LEECHDOMSTATE filter. The rows are filled into a typed
                // LeaveHosSendLeechdomData.
                selectSql = "SELECT *  from P_LEAVEHOSSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND INHOSID=:INHOSID";
                qpc = new QueryParameterCollection(2);
                // DetailID goes to :DETAILACCOUNTID and InHosID goes to :INHOSID, the reverse of
                // the method's parameter order.
                qpc.Add(":DETAILACCOUNTID", DetailID);
                qpc.Add(":INHOSID", InHosID);
                data.ExecuteDataset(selectSql, qpc, spd, "P_LEAVEHOSSENDLEECHDOM");
                return spd;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询是否存在发药数据(离院)
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="DetailID"></param>
        /// <returns></returns>
        public DataSet IsCanSendLeechdom(string InHosID, string DetailID)
        {
            try
            {
                string query = "";
                QueryParameterCollection qpc;
                DataSet ds = new DataSet();
                // Only INHOSID is read, and the result is an untyped DataSet with one row per
                // matching record in any state. An empty table means no record exists for the
                // pair.
                query = "SELECT INHOSID  from P_LEAVEHOSSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND INHOSID=:INHOSID";
                qpc = new QueryParameterCollection(2);
                qpc.Add(":DETAILACCOUNTID", DetailID);
                qpc.Add(":INHOSID", InHosID);
                data.ExecuteDataset(query, qpc, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询报表数据
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet GetReportData(String inHosId, String detailAccountId)
        {
            try
            {
                SqlStruct strc = new SqlStruct();
                string query = "";
                QueryParameterCollection qpc;
                DataSet ds = new DataSet();
                // Derived table T joins T_CODEX with T_CODEX_DETAIL and renames LEECHDOMDETAILNO
                // to LEECHDOMNO and TRADENAME to LEECHDOMNAME, so L.LeechdomNo is compared with
                // the detail-level number. All joins are inner, so a record whose drug, pharmacy
                // office or operator has no matching row is left out. Only records at
                // LeechdomState 0 are returned.
                query = "SELECT T.LeechdomClass,T.LeechdomName,T.Specs,"
					 + "L.InHosId,L.DetailAccountId,L.Amount,L.Money,L.UnitPrice,L.OperateDate,P.OperatorName,"
					 + "TF.OFFICE  ExecPharmacy "
					 + "FROM P_LEAVEHOSSENDLEECHDOM L,T_Operator P,T_OFFICE TF,"
					 + "( select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE,"
					 + "    RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME,"
					 + "    LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION,"
					 + "    FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
					 + "    LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
					 + "    CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
					 + "    OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
					 + "    RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
					 + "    BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
					 + "    T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO "
					 + "    FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
					 + " )  T "
					 + "WHERE L.LeechdomNo = T.LeechdomNo AND TF.OFFICEID = L.ExecPharmacyID  AND L.InHosId = :inHosId "
					 + "AND L.DetailAccountId = :detailAccountId  AND L.LeechdomState = 0 AND L.OperatorID = P.OperatorID ";
                // Both placeholders are lower-case here and are matched by the same spelling in
                // the SQL.
                qpc = new QueryParameterCollection(2);
                qpc.Add(":inHosId", inHosId);
                qpc.Add(":detailAccountId", detailAccountId);

                data.ExecuteDataset(query, qpc, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室发药统计签名信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetOfficeSendLeechdomInfo(DateTime sendLeeTime, string officeId, string pharmacyId, int state)
        {
            try
            {
                string query = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                DataSet ds = new DataSet();
                // The placeholder starts as the plain parameter. The SqlServer branch sets the
                // same text, so only Oracle gets a different expression, and any other database
                // type keeps this one.
                string timeFormat = " :SENDLEETIME";
                //MSSQL
                if (data.DatabaseType == DatabaseType.SqlServer)
                {
                    timeFormat = " :SENDLEETIME";
                }
                else if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // On Oracle the parameter is round-tripped through a second-precision string.
                    // Elsewhere it is compared directly.
                    timeFormat = " to_date(to_char(:SENDLEETIME,'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss')";
                }

                // OPERATEDATE is compared for equality with sendLeeTime, so the caller has to pass
                // the exact stored time of the batch; a time one second off finds nothing. AMOUNT
                // and MONEY are summed per class, execution type, dosage type, name, spec, unit,
                // unit price and OFFICESENDLEENUM.
                query = "SELECT TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME  LEECHDOMNAME,"
                      + "TD.SPECS,TD.UNIT, P.UNITPRICE,SUM(P.AMOUNT)  AMOUNT,"
                      + "SUM(P.MONEY)  MONEY,P.OFFICESENDLEENUM FROM P_LEAVEHOSSENDLEECHDOM P,"
                      + "T_CODEX_DETAIL TD,T_CODEX TC WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO"
                      + " AND TD.LEECHDOMNO = TC.LEECHDOMNO AND P.OPERATEDATE = " + timeFormat
                      + " AND P.EXECPHARMACYID = :PHARMACYID";
                // state chooses which office column is compared with officeId. With 0 it is the
                // billed office in any case; with 1 it is the billed office with no occurring
                // office (empty or null); with 2 it is the occurring office. Any other value adds
                // no office filter, so every office served by the pharmacy at that time is
                // covered, although :OFFICEID is still added. For example, a record billed to
                // office A that occurs in office B counts for A with state 0, not with state 1,
                // and counts for B with state 2.
                if (0 == state)
                {
                    query += " AND BILLOFOFFICEID = :OFFICEID";
                }
                else if (1 == state)
                {
                    query += " AND BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)";
                }
                else if (2 == state)
                {
                    query += " AND OCCUROFFICEID = :OFFICEID";
                }
                // GROUP BY has to list every selected column that is not aggregated, so a new
                // plain column in the SELECT must also be added here.
                query += " GROUP BY TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.EXECTYPE,"
                      + "TD.TRADENAME,TD.SPECS,TD.UNIT,P.UNITPRICE,P.OFFICESENDLEENUM ORDER BY TC.LEECHDOMCLASS"
                      + ",TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME";


                qpc.Add(":SENDLEETIME", sendLeeTime);
                qpc.Add(":PHARMACYID", pharmacyId);
                qpc.Add(":OFFICEID", officeId);	

                data.ExecuteDataset(query, qpc, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 产看离院发药单明细
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="DetailAccountID"></param>
        /// <returns></returns>
        public DataSet FindSenLeechdomInfo(string InHosID, int CurrentInHosMark, string DetailAccountID)
        {
            try
            {
                String selectSql = "";
                QueryParameterCollection qpc;
                LeaveHosSendLeechdomData spd = new LeaveHosSendLeechdomData();
                // Returns all columns of the state-0 records for one stay, one detail account and
                // one CURRENTINHOSMARK, filled into a typed LeaveHosSendLeechdomData. Records in
                // other states are left out, unlike in QuerySendLeechdomData.
                selectSql = "SELECT * from P_LEAVEHOSSENDLEECHDOM WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND LEECHDOMSTATE = 0";
                qpc = new QueryParameterCollection(3);
                qpc.Add(":INHOSID", InHosID);
                qpc.Add(":DETAILACCOUNTID", DetailAccountID);
                qpc.Add(":CURRENTINHOSMARK", CurrentInHosMark);

                // The fill uses the same table name that the write methods look up.
                data.ExecuteDataset(selectSql, qpc, spd, "P_LEAVEHOSSENDLEECHDOM");
                return spd;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 查询科室发药签名信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindOfficeSendLeeInfo(DateTime sendDate, string pharmacyId)
		{
			string query = string.Empty;
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
				// Lists dispensing batches, as distinct OFFICESENDLEENUM values, for one pharmacy
				// and one calendar day. The first branch labels a batch by its billed office and
				// takes only records with no occurring office. The second branch labels it by the
				// occurring office. DISTINCT works only within each branch, and UNION ALL keeps
				// rows that both branches return. Records with a null or empty OFFICESENDLEENUM,
				// or not at state 0, are skipped. The combined list is sorted newest first.
				query = @"SELECT DISTINCT P.OFFICESENDLEENUM,T.OFFICE  OFFICE,T.OFFICETYPE,
					OPERATEDATE,T1.OFFICE  EXECPHARMACY,TP.OPERATORNAME,TP.CODENO 
					FROM P_LEAVEHOSSENDLEECHDOM P,T_OFFICE T,T_OFFICE  T1,T_OPERATOR TP 
					WHERE OPERATEDATE >= :STARTDATE and OPERATEDATE < :ENDDATE 
					AND P.BILLOFOFFICEID = T.OFFICEID AND P.EXECPHARMACYID = T1.OFFICEID 
					AND P.OPERATORID = TP.OPERATORID AND P.OFFICESENDLEENUM IS NOT NULL 
					AND P.OFFICESENDLEENUM <> '' AND P.EXECPHARMACYID = :EXECPHARMACYID 
					AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.LEECHDOMSTATE = 0 
					union all SELECT DISTINCT P.OFFICESENDLEENUM,T.OFFICE  OFFICE,T.OFFICETYPE,
					OPERATEDATE,T1.OFFICE  EXECPHARMACY,TP.OPERATORNAME,TP.CODENO 
					FROM P_LEAVEHOSSENDLEECHDOM P,T_OFFICE T,T_OFFICE  T1,T_OPERATOR TP 
					WHERE OPERATEDATE >= :STARTDATE and OPERATEDATE < :ENDDATE 
					AND P.OCCUROFFICEID = T.OFFICEID AND P.EXECPHARMACYID = T1.OFFICEID 
					AND P.OPERATORID = TP.OPERATORID AND P.OFFICESENDLEENUM IS NOT NULL 
					AND P.OFFICESENDLEENUM <> '' AND P.EXECPHARMACYID = :EXECPHARMACYID 
					AND P.LEECHDOMSTATE = 0 ORDER BY OPERATEDATE DESC";
				
				// The time of day in sendDate is ignored, and the window includes its start and
				// excludes its end. For sendDate at 15:30, STARTDATE is that day's midnight and
				// ENDDATE is the next midnight, so a record stamped exactly at the next midnight
				// belongs to the following day.
				qpc.Add(":STARTDATE",sendDate.Date);
				qpc.Add(":ENDDATE",sendDate.Date.AddDays(1));
				qpc.Add(":EXECPHARMACYID",pharmacyId);
				

				data.ExecuteDataset(query, qpc, ds);

				return ds;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 查询科室发药签名信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
		{
			try
			{
				string query = string.Empty;
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				DataSet ds = new DataSet();
				// Totals quantity and money per drug and unit price for one batch number, across
				// every record that carries it, with no state or pharmacy filter, sorted by dosage
				// type. The OFFICESENDLEENUM values returned by the DateTime overload are the kind
				// of value this parameter takes.
				query = @"SELECT TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, 
				P.UNITPRICE,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM P,
				T_CODEX_DETAIL TD,T_CODEX TC WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND 
				P.OFFICESENDLEENUM = :OFFICESENDLEENUM
				GROUP BY TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,
				TD.UNIT,P.UNITPRICE ORDER BY TC.DOSAGETYPE";
				qpc.Add(":OFFICESENDLEENUM",officeSendLeeNum);
				data.ExecuteDataset(query, qpc, ds);

				return ds;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 各个科室使用药品占总药品的百分比
		/// </summary>
		/// <returns></returns>
		public DataSet FindOfficeLeechdomUsePercent(string startTime, string endTime,string leechdomClass)
		{
			string query = string.Empty;
			DataSet ds = new DataSet();
			try
			{
				QueryParameterCollection qpc = new QueryParameterCollection();
				// The inner UNION ALL gives each billed office up to three rows, each filling one
				// count and setting the others to 0. The first counts distinct stays with any
				// record in the window. The second counts distinct stays with a drug whose
				// ANTIBACTERIALLEVEL differs from '非抗菌素'. The third counts distinct stays charged
				// in H_LEAVEHOSCHARGE_DETAIL for an item with ETIOLOGYCHECK = 1, among stays that
				// had such a drug. The outer GROUP BY adds the rows, so (40,0,0), (0,25,0) and
				// (0,0,6) become 40, 25 and 6. The SQL returns counts only; no percentage is
				// computed.
				query=" SELECT T.OFFICEID,T_OFFICE.OFFICE,SUM(TOTALPATIENTAMOUNT) AS TOTALPATIENTAMOUNT,SUM(USEAMOUNT) AS USEAMOUNT, "
					+ " SUM(BYXAMOUNT) AS BYXAMOUNT "
					+ " FROM ( SELECT BILLOFOFFICEID AS OFFICEID,COUNT(DISTINCT INHOSID) AS TOTALPATIENTAMOUNT,0 AS USEAMOUNT,0 AS BYXAMOUNT "
					+ " FROM P_LEAVEHOSSENDLEECHDOM AS P "
					+ " WHERE OPERATEDATE >= @STARTTIME AND OPERATEDATE < @ENDTIME "
					+ " GROUP BY BILLOFOFFICEID "
					+ " UNION ALL "
					+ " SELECT BILLOFOFFICEID AS OFFICEID,0 AS TOTALPATIENTAMOUNT,COUNT(DISTINCT INHOSID) AS USEAMOUNT,0 AS BYXAMOUNT "
					+ " FROM P_LEAVEHOSSENDLEECHDOM AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD"
                    + " WHERE OPERATEDATE >= @STARTTIME AND OPERATEDATE < @ENDTIME AND TD.ANTIBACTERIALLEVEL<>'非抗菌素' "
					+ " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO "					
					+ " GROUP BY BILLOFOFFICEID "
					+ " UNION ALL SELECT BILLOFOFFICEID AS OFFICEID,0 AS TOTALPATIENTAMOUNT,0 AS USEAMOUNT,COUNT(DISTINCT HL.INHOSID ) AS BYXAMOUNT "
					+ " FROM H_LEAVEHOSCHARGE_DETAIL HL ,D_SUMMARY_INFO DS "
					+ " WHERE OPERATEDATE >= @STARTTIME AND OPERATEDATE < @ENDTIME AND HL.ITEMID=DS.ITEMID AND DS.ETIOLOGYCHECK=1 "
					+ " AND INHOSID IN(SELECT DISTINCT INHOSID FROM P_LEAVEHOSSENDLEECHDOM AS P,T_CODEX_DETAIL AS TD "
					+ " WHERE OPERATEDATE >= @STARTTIME AND OPERATEDATE < @ENDTIME AND TD.ANTIBACTERIALLEVEL<>'非抗菌素' "
					+ " AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO)"
					+ " GROUP BY HL.BILLOFOFFICEID )T,T_OFFICE " 
					+ " WHERE T.OFFICEID = T_OFFICE.OFFICEID " 
					+ " GROUP BY T.OFFICEID,T_OFFICE.OFFICE " 
					+ " ORDER BY OFFICE ";
				
				// This query uses @ placeholders, so the names added here carry the same prefix.
				// Both bounds are passed as the given strings.
				qpc.Add("@STARTTIME",startTime);
				qpc.Add("@ENDTIME",endTime);
				// The return value of ExecuteDataset is returned directly, whereas the other
				// methods return the DataSet they passed in.
				return data.ExecuteDataset(query, qpc, ds);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取药品发药信息(包括使用科室与领用科室)
		/// </summary>
		/// <param name="LeechdomNo"></param>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <param name="Pharmacyid"></param>
		/// <returns></returns>
		public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime,string Pharmacyid)
		{
			try
			{
				string query = string.Empty;
				DataSet ds = new DataSet();
				QueryParameterCollection qpc = new QueryParameterCollection();
				// For one drug and one pharmacy within a time window, sums quantity and money per
				// patient, unit price, record time and operator, for records in any state. The
				// first branch assigns records with no occurring office to their billed office.
				// The second branch assigns records to their occurring office. Name, sex and age
				// come from H_LEAVEHOS_RECORD, matched on INHOSID and CURRENTINHOSMARK, and then
				// from T_PATIENT_INFO through DIAGNOSEID.
				query=" SELECT L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.BILLOFOFFICEID  OFFICEID,"
					+ " SUM(L.AMOUNT)  AMOUNT,L.UNITPRICE,L.OPERATEDATE,SUM(L.MONEY)  MONEY,O.OPERATORNAME "
					+ " FROM P_LEAVEHOSSENDLEECHDOM L,T_PATIENT_INFO P,T_OFFICE T,T_OPERATOR O,H_LEAVEHOS_RECORD H "
					+ " WHERE L.BILLOFOFFICEID = T.OFFICEID AND L.OPERATORID=O.OPERATORID AND L.EXECPHARMACYID=:PHARMACYID "
					+ " AND L.LEECHDOMNO=:LEECHDOMNO AND (OPERATEDATE>=:STARTTIME AND OPERATEDATE<:ENDTIME) "
					+ " AND (L.OCCUROFFICEID = '' OR L.OCCUROFFICEID IS NULL) AND L.INHOSID = H.INHOSID AND L.CURRENTINHOSMARK = H.CURRENTINHOSMARK AND H.DIAGNOSEID = P.DIAGNOSEID"
					+ " GROUP BY L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.BILLOFOFFICEID,L.UNITPRICE,L.OPERATEDATE,O.OPERATORNAME "
					+ " UNION ALL "
					+ " SELECT L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.OCCUROFFICEID  OFFICEID,"
					+ " SUM(L.AMOUNT)  AMOUNT,L.UNITPRICE,L.OPERATEDATE,SUM(L.MONEY)  MONEY,O.OPERATORNAME "
					+ " FROM P_LEAVEHOSSENDLEECHDOM L,T_PATIENT_INFO P,T_OFFICE T,T_OPERATOR O,H_LEAVEHOS_RECORD H"
					+ " WHERE L.OCCUROFFICEID = T.OFFICEID AND L.OPERATORID=O.OPERATORID AND L.EXECPHARMACYID=:PHARMACYID "
					+ " AND L.LEECHDOMNO=:LEECHDOMNO AND (OPERATEDATE>=:STARTTIME AND OPERATEDATE<:ENDTIME) AND L.INHOSID = H.INHOSID AND L.CURRENTINHOSMARK = H.CURRENTINHOSMARK AND H.DIAGNOSEID = P.DIAGNOSEID"
					+ " GROUP BY L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.OCCUROFFICEID,L.UNITPRICE,L.OPERATEDATE,O.OPERATORNAME ORDER BY OFFICE,PATIENTNAME";

				// LeechdomNo is compared with L.LEECHDOMNO, the same detail-level number that
				// other queries join to LEECHDOMDETAILNO.
				qpc.Add(":PHARMACYID",Pharmacyid);
				qpc.Add(":LEECHDOMNO",LeechdomNo);
				// The time bounds are strings, and the window includes StartTime and excludes
				// EndTime.
				qpc.Add(":STARTTIME",StartTime);
				qpc.Add(":ENDTIME",EndTime);
				data.ExecuteDataset(query, qpc, ds);
				return ds;
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// 查询本人发药数据中最近十条离院发药的药品信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="operatorId"></param>
		/// <returns></returns>
		public DataSet FindEnd5SendLeechdomInfo(string pharmacyId,string operatorId)
		{
			string query = "";
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection();
			try
			{
                // Fetches up to ten of the operator's state-0 records at the pharmacy since
                // today's midnight, newest first. On Oracle, ROWNUM is filtered outside the
                // ordered subquery because ROWNUM is assigned before ORDER BY within the same
                // query level. SqlServer uses TOP 10, and any other type uses FETCH FIRST 10 ROWS
                // ONLY.
                if(data.DatabaseType == DatabaseType.Oracle)
                {
                    query="select * from (SELECT P.INHOSID,P.DETAILACCOUNTID,TP.PATIENTNAME,TD.TRADENAME,TD.SPECS,P.AMOUNT,TD.RETAILPRICE,P.MONEY, "
					+" T_OFFICE.OFFICE,T_OPERATOR.OPERATORNAME,P.OPERATEDATE FROM P_LEAVEHOSSENDLEECHDOM P,H_LEAVEHOS_RECORD H,T_PATIENT_INFO TP,T_CODEX_DETAIL TD,T_OFFICE,T_OPERATOR WHERE P.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID"
					+" AND  P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.BILLOFOFFICEID = T_OFFICE.OFFICEID"
					+" AND P.OPERATORID = T_OPERATOR.OPERATORID AND P.OPERATEDATE >= :OPERATEDATE"
					+" AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID AND P.OPERATORID = :OPERATORID ORDER BY OPERATEDATE DESC) where rownum <= 10";
                }
                else if (data.DatabaseType == DatabaseType.SqlServer)
                {
                    query = "SELECT TOP 10 P.INHOSID,P.DETAILACCOUNTID,TP.PATIENTNAME,TD.TRADENAME,TD.SPECS,P.AMOUNT,TD.RETAILPRICE,P.MONEY, "
                    + " T_OFFICE.OFFICE,T_OPERATOR.OPERATORNAME,P.OPERATEDATE FROM P_LEAVEHOSSENDLEECHDOM P,H_LEAVEHOS_RECORD H,T_PATIENT_INFO TP,T_CODEX_DETAIL TD,T_OFFICE,T_OPERATOR WHERE P.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID"
                    + " AND  P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.BILLOFOFFICEID = T_OFFICE.OFFICEID"
                    + " AND P.OPERATORID = T_OPERATOR.OPERATORID AND P.OPERATEDATE >= :OPERATEDATE"
                    + " AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID AND P.OPERATORID = :OPERATORID ORDER BY OPERATEDATE DESC";
                }
                else
                {
                    query = "SELECT P.INHOSID,P.DETAILACCOUNTID,TP.PATIENTNAME,TD.TRADENAME,TD.SPECS,P.AMOUNT,TD.RETAILPRICE,P.MONEY, "
                    + " T_OFFICE.OFFICE,T_OPERATOR.OPERATORNAME,P.OPERATEDATE FROM P_LEAVEHOSSENDLEECHDOM P,H_LEAVEHOS_RECORD H,T_PATIENT_INFO TP,T_CODEX_DETAIL TD,T_OFFICE,T_OPERATOR WHERE P.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID"
                    + " AND  P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.BILLOFOFFICEID = T_OFFICE.OFFICEID"
                    + " AND P.OPERATORID = T_OPERATOR.OPERATORID AND P.OPERATEDATE >= :OPERATEDATE"
                    + " AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID AND P.OPERATORID = :OPERATORID ORDER BY OPERATEDATE DESC  FETCH FIRST 10 ROWS ONLY ";
                }
				// Today's midnight is sent as a DateTime on MSSQL, and otherwise as text in the form
				// yyyy-MM-dd-00.00.00, for example "2024-03-02-00.00.00". The database has to accept
				// that format for the comparison to work.
				if (data.DatabaseType == DatabaseType.SqlServer)
					qpc.Add(":OPERATEDATE",DateTime.Now.Date);
				else
					qpc.Add(":OPERATEDATE",DateTime.Now.ToString("yyyy-MM-dd-00.00.00"));
				// The pharmacy and operator values are added as given, so a null or unknown
				// operatorId returns an empty table.
				qpc.Add(":PHARMACYID",pharmacyId);
				qpc.Add(":OPERATORID",operatorId);
				data.ExecuteDataset(query,qpc,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType, string pharmacyID,
            string officeID, string doctorID)
        {
            // Each filter fragment starts empty and is filled only when its argument differs from
            // "". An empty pharmacyID, officeID or doctorID therefore widens the query. A null
            // argument is not equal to "", so it still adds its filter, with a null parameter.
            string query = "";
            string strPharmacy = "";
            string strOffice = "";
            string strOccurOffice = "";
            string strDoctor = "";
            string strStat = "";
            QueryParameterCollection paramlist = new QueryParameterCollection();
            DataSet dataResult = new DataSet();

            try
            {
                paramlist.Add("@STARTTIME", startTime);
                paramlist.Add("@ENDTIME", endTime);
                if ("" != pharmacyID)
                {
                    strPharmacy = " AND P.EXECPHARMACYID = @EXECPHARMACYID";
                    paramlist.Add("@EXECPHARMACYID", pharmacyID);
                }

                // strOffice and strOccurOffice hold the same text. In the billed branches TF is
                // joined on BILLOFOFFICEID, and in the occurring branches on OCCUROFFICEID, so the
                // same filter selects the billed office or the occurring office respectively.
                if ("" != officeID)
                {
                    strOffice = " AND TF.OFFICEID = @OFFICEID";
                    strOccurOffice = " AND TF.OFFICEID = @OFFICEID";
                    paramlist.Add("@OFFICEID", officeID);
                }

                if ("" != doctorID)
                {
                    strDoctor = " AND P.BILLOFDOCTORID = @BILLOFDOCTORID";
                    paramlist.Add("@BILLOFDOCTORID", doctorID);
                }

                // By office, four branches feed the outer sum. MONEY comes from drugs whose
                // T_MEDICARE_CLASS class is neither '甲类' nor '乙类'; since that test sits in the
                // WHERE of the left join, details with no class row are dropped too. ALLMONEY
                // comes from all drugs. Both exclude class '医材' and states other than 0, and both
                // are split into billed records without an occurring office and records that have
                // one. For example, 30.5 and 4.5 give MONEY 35, and 100 and 20 give ALLMONEY 120.
                if ("按科室统计" == statType)
                {
                    query = " SELECT OFFICE,OFFICEID,SUM(MONEY) MONEY, SUM(ALLMONEY) ALLMONEY FROM ( " 
                          + " SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY, 0 ALLMONEY "
                          + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF, "
                          + " (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, "
                          + " T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL  "
                          + " left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE "
                          + " where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'"
                          + " AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') TD "
                          + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                          + " AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                          + " AND P.BILLOFOFFICEID = TF.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)"
                          + strPharmacy
                          + strOffice
                          + strDoctor
                          + " AND TC.LEECHDOMCLASS ";
                    // The class test is completed in a separate append. The text before it ends
                    // with TC.LEECHDOMCLASS and needs this operand to form valid SQL.
                    query += " <> '医材' ";
                    // ROUND(SUM(MONEY),2) rounds each branch before the outer SUM, so the office
                    // total is a sum of rounded parts. For example, two branches of 1.004 each
                    // give 1.00 + 1.00 = 2.00, not 2.01.
                    query += " GROUP BY TF.OFFICE,TF.OFFICEID "
                          + " UNION ALL SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY, 0 ALLMONEY "
                          + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF, "
                          + " (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, "
                          + " T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL  "
                          + " left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE "
                          + " where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'"
                          + " AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') TD "
                          + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                          + " AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                          + " AND P.OCCUROFFICEID = TF.OFFICEID AND TC.LEECHDOMCLASS <> '医材'"
                          + strPharmacy
                          + strOccurOffice
                          + strDoctor
                          + " GROUP BY TF.OFFICE,TF.OFFICEID UNION ALL "
                          + " SELECT TF.OFFICE,TF.OFFICEID,0 MONEY,ROUND(SUM(MONEY),2)  ALLMONEY  "
                          + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF,T_CODEX_DETAIL TD "
                          + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 "
                          + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                          + " AND P.BILLOFOFFICEID = TF.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)"
                          + strPharmacy
                          + strOffice
                          + strDoctor
                          + " AND TC.LEECHDOMCLASS ";
                    // This completes the class test of the third branch in the same way as above.
                    query += " <> '医材' ";
                    query += " GROUP BY TF.OFFICE,TF.OFFICEID UNION ALL "
                          + " SELECT TF.OFFICE,TF.OFFICEID,0 MONEY,ROUND(SUM(MONEY),2)  ALLMONEY  "
                          + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF,T_CODEX_DETAIL TD "
                          + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 "
                          + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                          + " AND P.OCCUROFFICEID = TF.OFFICEID AND TC.LEECHDOMCLASS <> '医材' "
                          + strPharmacy
                          + strOccurOffice
                          + strDoctor
                          + " GROUP BY TF.OFFICE,TF.OFFICEID) T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE";
                }
                else if ("按医师统计" == statType)
                {
                    // By doctor, two branches feed the outer sum. MONEY comes from drugs outside
                    // the two classes, using the same subquery, and ALLMONEY comes from all drugs;
                    // both exclude '医材'. The office is the doctor's own T_USERS.OFFICEID, not the
                    // billed or occurring office, and there is no split by occurring office, so
                    // officeID filters the doctor's office. For example, a doctor with 12 in the
                    // first branch and 50 in the second gets MONEY 12 and ALLMONEY 50.
                    query = " SELECT OFFICE,OFFICEID,USERID,USERNAME,SUM(MONEY) MONEY,SUM(ALLMONEY) ALLMONEY FROM( "
                          + " SELECT TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME,ROUND(SUM(MONEY),2)  MONEY,0 ALLMONEY FROM "
                          + " P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF,T_USERS TU, "
                          + " (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, "
                          + " T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL  "
                          + " left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE "
                          + " where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'"
                          + " AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') TD  "
                          + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 "
                          + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND TU.OFFICEID = TF.OFFICEID "
                          + strPharmacy
                          + strOffice
                          + strDoctor
                          + " AND P.BILLOFDOCTORID = TU.USERID AND TC.LEECHDOMCLASS ";
                    // This completes the class test of the first doctor branch.
                    query += " <> '医材' ";
                    query += " GROUP BY TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME UNION ALL "
                          + " SELECT TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME,0 MONEY, ROUND(SUM(MONEY),2) ALLMONEY "
                          + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF,T_USERS TU,T_CODEX_DETAIL TD "
                          + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 "
                          + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND TU.OFFICEID = TF.OFFICEID "
                          + strPharmacy
                          + strOccurOffice
                          + strDoctor
                          + " AND P.BILLOFDOCTORID = TU.USERID AND TC.LEECHDOMCLASS ";
                    query += " <> '医材' ";
                    // The outer GROUP BY merges each doctor's two branch rows into one row, sorted
                    // by office and then by doctor name.
                    query += " GROUP BY TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME) T GROUP BY OFFICE,OFFICEID,USERID,USERNAME ORDER BY OFFICE,USERNAME";
                }

                // Any statType other than the two handled values leaves query empty, and it is
                // passed to ExecuteDataset unchanged. The result then depends on the data layer,
                // and any exception it throws arrives through the catch below.
                return data.ExecuteDataset(query, paramlist, dataResult);
            }
            catch (Exception ex)
            {
                // This is the same LogonException type as the fully qualified one used elsewhere,
                // reached through the using directive.
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
