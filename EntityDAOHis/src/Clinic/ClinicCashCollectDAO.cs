/*
 * Reads and writes rows of the D_CLINICCASHCOLLECT settlement table through an injected
 * IDataAccess, and also reads the related D_GATHERING_MASTER and D_DETAIL_ACCOUNT tables by
 * operator and date. The write methods take a DataSet whose D_CLINICCASHCOLLECT table holds the
 * rows. insertEntity and deleteEntity act on every row, while updateEntity picks INSERT, DELETE or
 * UPDATE from each pending row's RowState. Rows are keyed by COLLECTNO, and FindMaxCollectNO reads
 * the current maximum of that key. Every method catches any exception and rethrows it as
 * LogonException, carrying the original message and the original exception as inner exception.
 */
using System;
using System.Data;
namespace EntityDAO.His.Clinic
{
    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Clinic;
  
    /// <summary>
    /// 门诊收费医生结账表
    /// </summary>
    public class ClinicCashCollectDAO : IEntityDAO
    {

        /// <summary>
        /// Set once by the constructor and shared by every method; all SQL in this class is
        /// executed through it.
        /// </summary>
        private IDataAccess data;
        public ClinicCashCollectDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 插入
        /// <summary>
        /// 插入门诊收费医生结账表记录 (D_CLINICCASHCOLLECT)
        /// </summary>		
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlRtn = new SqlStruct();
                // The column list starts with STARTTIME and ENDTIME, and each placeholder has an
                // entry of the same name in ParamFields below, though in a different order, so
                // adding a column means adding both a placeholder and a matching ParamField.
                sqlRtn.SqlString =
                    "INSERT INTO D_CLINICCASHCOLLECT (STARTTIME,ENDTIME,"+
                    "ADDUPBALANCE,ADVANCE,BALANCE,COLLECTNO,HANDINMONEY,INCOMECASH,INCOMECHECK,INCOMEPOS,INCOMETOTAL,OPERATETIME,OPERATORID,TURNINMONEY)" +
                    " values (@STARTTIME,@ENDTIME,"+
                    "@ADDUPBALANCE,@ADVANCE,@BALANCE,@COLLECTNO,@HANDINMONEY,@INCOMECASH,@INCOMECHECK,@INCOMEPOS,@INCOMETOTAL,@OPERATETIME,@OPERATORID,@TURNINMONEY)";

                // Each entry pairs a SQL placeholder with a column name of the D_CLINICCASHCOLLECT
                // table, and the list is built once for all rows.
                sqlRtn.ParamFields = new ParamField[]
                    {
                        new ParamField("@ADDUPBALANCE","ADDUPBALANCE"),
                        new ParamField("@ADVANCE","ADVANCE"),
                        new ParamField("@BALANCE","BALANCE"),
                        new ParamField("@COLLECTNO","COLLECTNO"),
                        new ParamField("@HANDINMONEY","HANDINMONEY"),
                        new ParamField("@INCOMECASH","INCOMECASH"),
                        new ParamField("@INCOMECHECK","INCOMECHECK"),
                        new ParamField("@INCOMEPOS","INCOMEPOS"),
                        new ParamField("@INCOMETOTAL","INCOMETOTAL"),
                        new ParamField("@OPERATETIME","OPERATETIME"),
                        new ParamField("@OPERATORID","OPERATORID"),
                        new ParamField("@TURNINMONEY","TURNINMONEY"),
						new ParamField("@STARTTIME","STARTTIME"),
						new ParamField("@ENDTIME","ENDTIME")
				
                    };

                // Every row of the table is inserted whatever its RowState, one statement per row.
                // If the DataSet has no table named D_CLINICCASHCOLLECT, the indexer returns null
                // and the loop throws, which surfaces as LogonException.
                foreach (DataRow dr in entityData.Tables["D_CLINICCASHCOLLECT"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlRtn);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新门诊收费医生结账表记录 (D_CLINICCASHCOLLECT)
        /// </summary>	
        public void updateEntity(DataSet entityData)
        {

            try
            {
                // One SqlStruct is reused across rows, and each case overwrites both SqlString and
                // ParamFields before executing, so a row never runs with the previous row's
                // statement.
                SqlStruct sqlRtn = new SqlStruct();

                // GetChanges returns null when there are no pending changes, and nothing is done.
                if (entityData.GetChanges() == null) return;
                // GetChanges returns a copy holding only Added, Deleted and Modified rows, so
                // Unchanged rows are skipped and the caller's DataSet keeps its own row states;
                // nothing here calls AcceptChanges.
                foreach (DataRow dr in entityData.GetChanges().Tables["D_CLINICCASHCOLLECT"].Rows)
                {
                    switch (dr.RowState)
                    {

                        case DataRowState.Added:
                            //门诊收费医生结账表记录新增操作
                            sqlRtn.SqlString =
                                "INSERT INTO D_CLINICCASHCOLLECT (STARTTIME,ENDTIME,"+
                                "ADDUPBALANCE,ADVANCE,BALANCE,COLLECTNO,HANDINMONEY,INCOMECASH,INCOMECHECK,INCOMEPOS,INCOMETOTAL,OPERATETIME,OPERATORID,TURNINMONEY)" +
                                " values (@STARTTIME,@ENDTIME,"+
                                "@ADDUPBALANCE,@ADVANCE,@BALANCE,@COLLECTNO,@HANDINMONEY,@INCOMECASH,@INCOMECHECK,@INCOMEPOS,@INCOMETOTAL,@OPERATETIME,@OPERATORID,@TURNINMONEY)";

                            sqlRtn.ParamFields = new ParamField[]
                            {
                                new ParamField("@ADDUPBALANCE","ADDUPBALANCE"),
                                new ParamField("@ADVANCE","ADVANCE"),
                                new ParamField("@BALANCE","BALANCE"),
                                new ParamField("@COLLECTNO","COLLECTNO"),
                                new ParamField("@HANDINMONEY","HANDINMONEY"),
                                new ParamField("@INCOMECASH","INCOMECASH"),
                                new ParamField("@INCOMECHECK","INCOMECHECK"),
                                new ParamField("@INCOMEPOS","INCOMEPOS"),
                                new ParamField("@INCOMETOTAL","INCOMETOTAL"),
                                new ParamField("@OPERATETIME","OPERATETIME"),
                                new ParamField("@OPERATORID","OPERATORID"),
                                new ParamField("@TURNINMONEY","TURNINMONEY"),
								new ParamField("@STARTTIME","STARTTIME"),
								new ParamField("@ENDTIME","ENDTIME")
                            };
                            data.ExecuteNonQuery(dr, sqlRtn);
                            break;

                        case DataRowState.Deleted:
                            //门诊收费医生结账表记录删除操作
                            sqlRtn.SqlString = "DELETE from D_CLINICCASHCOLLECT WHERE COLLECTNO=@COLLECTNO";

                            sqlRtn.ParamFields = new ParamField[]
                               {
                                   new ParamField("@COLLECTNO","COLLECTNO")
                               };
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // restores its original values in this copied row, which lets
                            // COLLECTNO be read for the WHERE clause.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sqlRtn);

                            break;
                        case DataRowState.Modified:
                            //门诊收费医生结账表记录修改操作
                            sqlRtn.SqlString = "UPDATE D_CLINICCASHCOLLECT SET STARTTIME=@STARTTIME,ENDTIME=@ENDTIME," +
                                "ADDUPBALANCE=@ADDUPBALANCE,ADVANCE=@ADVANCE,BALANCE=@BALANCE,HANDINMONEY=@HANDINMONEY," +
                                "INCOMECASH=@INCOMECASH,INCOMECHECK=@INCOMECHECK,INCOMEPOS=@INCOMEPOS,INCOMETOTAL=@INCOMETOTAL," +
                                "OPERATETIME=@OPERATETIME,OPERATORID=@OPERATORID,TURNINMONEY=@TURNINMONEY WHERE COLLECTNO=@COLLECTNO";

                            sqlRtn.ParamFields = new ParamField[]
                            {
                                new ParamField("@ADDUPBALANCE","ADDUPBALANCE"),
                                new ParamField("@ADVANCE","ADVANCE"),
                                new ParamField("@BALANCE","BALANCE"),
                                new ParamField("@HANDINMONEY","HANDINMONEY"),
                                new ParamField("@INCOMECASH","INCOMECASH"),
                                new ParamField("@INCOMECHECK","INCOMECHECK"),
                                new ParamField("@INCOMEPOS","INCOMEPOS"),
                                new ParamField("@INCOMETOTAL","INCOMETOTAL"),
                                new ParamField("@OPERATETIME","OPERATETIME"),
                                new ParamField("@OPERATORID","OPERATORID"),
                                new ParamField("@TURNINMONEY","TURNINMONEY"),
                                new ParamField("@COLLECTNO","COLLECTNO"),
                                new ParamField("@STARTTIME","STARTTIME"),
                                new ParamField("@ENDTIME","ENDTIME")
							                    };
                            data.ExecuteNonQuery(dr, sqlRtn);
                            break;

                    }
                }


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 删除
        /// <summary>
        /// 删除门诊收费医生结账表记录 (D_CLINICCASHCOLLECT)
        /// </summary>
		
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlRtn = new SqlStruct();
                // Unlike updateEntity, this deletes by COLLECTNO for every row in the table,
                // without looking at RowState or pending changes.
                sqlRtn.SqlString = "DELETE from D_CLINICCASHCOLLECT WHERE COLLECTNO=@COLLECTNO";

                sqlRtn.ParamFields = new ParamField[]
					{
						new ParamField("@COLLECTNO","COLLECTNO")
					};
                foreach (DataRow dr in entityData.Tables["D_CLINICCASHCOLLECT"].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlRtn);

                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据给定的字段查询
        /// <summary>
        /// 根据主键查询指定的门诊收费医生结账表记录 (D_CLINICCASHCOLLECT)
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlRtn = new SqlStruct();
                string strQuery = "";
                QueryParameterCollection qpcRtn;
                ClinicCashCollectData dRtn = new ClinicCashCollectData();
                // Selects the same fourteen columns the insert writes, matching a single
                // COLLECTNO, and returns them in a typed ClinicCashCollectData rather than a plain
                // DataSet.
                strQuery = "SELECT D_CLINICCASHCOLLECT.STARTTIME,D_CLINICCASHCOLLECT.ENDTIME,D_CLINICCASHCOLLECT.ADDUPBALANCE,D_CLINICCASHCOLLECT.ADVANCE," +
                    "D_CLINICCASHCOLLECT.BALANCE,D_CLINICCASHCOLLECT.COLLECTNO,D_CLINICCASHCOLLECT.HANDINMONEY,D_CLINICCASHCOLLECT.INCOMECASH," +
                    "D_CLINICCASHCOLLECT.INCOMECHECK,D_CLINICCASHCOLLECT.INCOMEPOS,D_CLINICCASHCOLLECT.INCOMETOTAL,D_CLINICCASHCOLLECT.OPERATETIME," +
                    "D_CLINICCASHCOLLECT.OPERATORID,D_CLINICCASHCOLLECT.TURNINMONEY from D_CLINICCASHCOLLECT WHERE COLLECTNO=@COLLECTNO";

                qpcRtn = new QueryParameterCollection(1);
                qpcRtn.Add("@COLLECTNO", strKeyValue);
                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "D_CLINICCASHCOLLECT");
                return dRtn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询指定的门诊收费医生结账表记录 (D_CLINICCASHCOLLECT)
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlRtn = new SqlStruct();
                string strQuery = "";
                QueryParameterCollection qpcRtn;
                ClinicCashCollectData dRtn = new ClinicCashCollectData();

                strQuery = "SELECT D_CLINICCASHCOLLECT.STARTTIME,D_CLINICCASHCOLLECT.ENDTIME,D_CLINICCASHCOLLECT.ADDUPBALANCE,D_CLINICCASHCOLLECT.ADVANCE," +
                    "D_CLINICCASHCOLLECT.BALANCE,D_CLINICCASHCOLLECT.COLLECTNO,D_CLINICCASHCOLLECT.HANDINMONEY,D_CLINICCASHCOLLECT.INCOMECASH," +
                    "D_CLINICCASHCOLLECT.INCOMECHECK,D_CLINICCASHCOLLECT.INCOMEPOS,D_CLINICCASHCOLLECT.INCOMETOTAL,D_CLINICCASHCOLLECT.OPERATETIME," +
                    "D_CLINICCASHCOLLECT.OPERATORID,D_CLINICCASHCOLLECT.TURNINMONEY from D_CLINICCASHCOLLECT WHERE COLLECTNO=@COLLECTNO";

                qpcRtn = new QueryParameterCollection(1);
                // Only the first element is used as the key and the rest are ignored; an empty
                // list throws ArgumentOutOfRangeException, which is rethrown as LogonException.
                qpcRtn.Add("@COLLECTNO", KeyValue[0]);
                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "D_CLINICCASHCOLLECT");
                return dRtn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        
        #region 查询
        /// <summary>
        /// 查询门诊收费医生结账表所有记录
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // There is no ORDER BY, so the row order is whatever the database returns.
                string strQuery = "SELECT * FROM D_CLINICCASHCOLLECT ";

                ClinicCashCollectData dRtn = new ClinicCashCollectData();
                data.ExecuteDataset(strQuery, dRtn, "D_CLINICCASHCOLLECT");
                return dRtn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询所有门诊收费记录并根据操作时间降序排序
        /// <summary>
        /// 查询最大结帐单位号
        /// </summary>
        public string FindMaxCollectNO()
        {
            try
            {
                string strQuery = "SELECT MAX(COLLECTNO) FROM D_CLINICCASHCOLLECT ";
                object obj = null;
                obj = data.ExecuteScalar(strQuery);

                // On an empty table MAX yields SQL NULL, which arrives as DBNull and is reported
                // as "0".
                if (obj == System.DBNull.Value)
                {
                    return "0";
                }
                // A non-null result is returned as text, so a maximum of 125 gives "125". A plain
                // null gives an empty string, so callers can see three outcomes: "0", "" or the
                // maximum.
                if (obj != null)
                {
                    string maxCollectNo = obj.ToString();
                    return maxCollectNo;
                }
                else
                {
                    return "";
                }
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查门诊收费医生结账表明细按日期
        /// </summary>
        public DataSet FindAllByDate(DateTime StarTime, DateTime EndTime)
        {
            try
            {

                string strQuery = "";
                ClinicCashCollectData dRtn = new ClinicCashCollectData();
                QueryParameterCollection qpcRtn = null;

                // The join with T_OPERATOR adds OPERATORNAME, and only records whose operator
                // exists in T_OPERATOR are returned. A record matches only if its whole period
                // lies inside the window: with a window of 08:00 to 18:00 on one day, a record
                // running from 17:00 to 19:00 is excluded because its ENDTIME is after the window
                // end.
                strQuery =

                    @" SELECT D_CLINICCASHCOLLECT.*,T_OPERATOR.OPERATORNAME  FROM D_CLINICCASHCOLLECT,T_OPERATOR " +
                    " where D_CLINICCASHCOLLECT.OPERATORID = T_OPERATOR.OPERATORID and STARTTIME >=:STARTTIME and ENDTIME <=:ENDTIME";

                qpcRtn = new QueryParameterCollection(2);
                qpcRtn.Add(":STARTTIME", StarTime);
                qpcRtn.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "D_CLINICCASHCOLLECT");

                return dRtn;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查门诊医生交接明细按日期
        /// </summary>
        public DataSet FindDetail(string Operatorid, DateTime StarTime, DateTime EndTime)
        {
            try
            {

                string strQuery = "";
                DataSet dRtn = new DataSet();
                QueryParameterCollection qpcRtn = null;

                // Applies the same containment rule as FindAllByDate, but to STARTDATE and ENDDATE
                // of D_GATHERING_MASTER for one operator. The result is an untyped DataSet whose
                // table is named D_GATHERING_MASTER.
                strQuery =

                    @" SELECT * FROM D_GATHERING_MASTER where OPERATORID = :OPERATORID and STARTDATE >=:STARTTIME and ENDDATE <=:ENDTIME";

                qpcRtn = new QueryParameterCollection(3);
                qpcRtn.Add(":OPERATORID", Operatorid);
                qpcRtn.Add(":STARTTIME", StarTime);
                qpcRtn.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "D_GATHERING_MASTER");

                return dRtn;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据医生ID查结帐单位号
        /// </summary>
        public DataSet FindByOperatorid(string Operatorid)
        {
            try
            {

                string strQuery = "";
                DataSet dRtn = new DataSet();
                QueryParameterCollection qpcRtn = null;

                // Sorts newest OPERATETIME first, so row 0 of the result is the operator's latest
                // record.
                strQuery =

                    @" SELECT * FROM D_CLINICCASHCOLLECT WHERE OPERATORID = :OPERATORID ORDER BY OPERATETIME DESC";

                qpcRtn = new QueryParameterCollection(1);
                qpcRtn.Add(":OPERATORID", Operatorid);

                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "D_CLINICCASHCOLLECT");

                return dRtn;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某个操作员登陆成功后的第一个操作时间
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public string FindOperationFirstTime(string operatorID)
        {
            try
            {

                string strQuery = "";
                // Ascending order combined with FETCH FIRST limits the result to the operator's
                // earliest OPERATEDATE in D_DETAIL_ACCOUNT.
                strQuery = "select OPERATEDATE\tfrom D_DETAIL_ACCOUNT where OPERATORID=:OPERATORID order by OPERATEDATE fetch first rows only ";
                QueryParameterCollection qpcRtn = new QueryParameterCollection(1);
                qpcRtn.Add(":OPERATORID", operatorID);
                // A DBNull scalar gives an empty string. Otherwise the query is executed again and
                // its value is converted with Convert.ToString, which formats a DateTime using the
                // current culture.
                if (data.ExecuteScalar(strQuery, qpcRtn) != System.DBNull.Value)
                {
                    return Convert.ToString(data.ExecuteScalar(strQuery, qpcRtn));
                }
                return "";

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="opetatorID"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public DataSet FindAllTime(string opetatorID, int num)
        {

            try
            {
                string strQuery = "";
                QueryParameterCollection qpcRtn = null;

                DataSet dRtn = new DataSet();
                // The row limit is written into the SQL text rather than bound as a parameter. On
                // Oracle the ordering sits in an inner query because ROWNUM is assigned before
                // ORDER BY runs. For num = 3, both branches return the operator's three most
                // recent STARTTIME/ENDTIME pairs.
                if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    strQuery = @"SELECT * FROM (SELECT STARTTIME,ENDTIME FROM D_CLINICCASHCOLLECT WHERE OPERATORID=:OPERATORID  ORDER BY OPERATETIME DESC) WHERE ROWNUM <= " + num;
                }
                else
                {
                    strQuery = "SELECT STARTTIME,ENDTIME from D_CLINICCASHCOLLECT WHERE OPERATORID=:OPERATORID " +
                        " order by OPERATETIME desc" +
                        " fetch first " + num + " rows only";
                }
                qpcRtn = new QueryParameterCollection(1);
                qpcRtn.Add(":OPERATORID", opetatorID);
                data.ExecuteDataset(strQuery, qpcRtn, dRtn, "D_CLINICCASHCOLLECT");
                return dRtn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作员、开始时间、结束时间查询表里是否有相应记录
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public bool IsHaveRecord(string operatorID, DateTime startTime, DateTime endTime)
        {
            try
            {
                string strQuery = "";
                // Requires an exact match on operator, start and end, so it reports whether a
                // record for this precise period exists, not whether periods overlap.
                strQuery = @"SELECT * FROM D_CLINICCASHCOLLECT  where OPERATORID=:OPERATORID and STARTTIME=:STARTTIME and ENDTIME=:ENDTIME";

                QueryParameterCollection qpcRtn = new QueryParameterCollection(1);
                qpcRtn.Add(":OPERATORID", operatorID);
                qpcRtn.Add(":STARTTIME", startTime);
                qpcRtn.Add(":ENDTIME", endTime);
                DataSet dSetRtn = new ClinicCashCollectData();
                data.ExecuteDataset(strQuery, qpcRtn, dSetRtn, "D_CLINICCASHCOLLECT");
                // The check reads the first table of the filled dataset and returns true for one
                // or more matching rows.
                if (dSetRtn.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

    }
}
