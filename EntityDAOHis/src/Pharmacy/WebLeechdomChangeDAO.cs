/*
 * Maintains P_WEBLEECHDOMCHANGE, a table of OLDWETNO and NEWWETNO pairs that record replacement
 * entries, and reads those pairs joined to T_CODEX_DETAIL and T_CODEX for names, specs and prices.
 * Insert, update and delete take a DataSet with a P_WEBLEECHDOMCHANGE table and bind each row
 * through a SqlStruct whose ParamFields tie placeholders to columns. The lookups bind their
 * arguments through QueryParameterCollection instead. The two columns together act as the row key,
 * since every delete and update matches on both. All query methods use the IDataAccess given to
 * the constructor and rewrap failures as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData;

namespace EntityDAO.His.Pharmacy
{
    public class WebLeechdomChangeDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the IDataAccess constructor; the parameterless constructor leaves it null.
        /// </summary>
        private IDataAccess data;

        public WebLeechdomChangeDAO() { }

        public WebLeechdomChangeDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Runs the INSERT for every row in the table, regardless of RowState, and does not check
        /// the affected-row count.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();

                st.SqlString = "INSERT INTO P_WEBLEECHDOMCHANGE (NEWWETNO,OLDWETNO) values (@NEWWETNO,@OLDWETNO)";
                // Each ParamField ties an '@' placeholder to the column of the current row that
                // fills it.
                st.ParamFields = new ParamField[2] { 
						new ParamField("@NEWWETNO","NEWWETNO"),
						new ParamField("@OLDWETNO","OLDWETNO")};

                foreach (DataRow dr in entityData.Tables["P_WEBLEECHDOMCHANGE"].Rows)
                {
                    data.ExecuteNonQuery(dr, st);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replays only pending changes, choosing the statement from each row's RowState. Unchanged
        /// rows are not in the set that GetChanges returns, and the shared SqlStruct is overwritten
        /// in each case.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();

                foreach (DataRow dr in entityData.GetChanges().Tables["P_WEBLEECHDOMCHANGE"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            st.SqlString = "INSERT INTO P_WEBLEECHDOMCHANGE (NEWWETNO,OLDWETNO) values (@NEWWETNO,@OLDWETNO)";
                            st.ParamFields = new ParamField[2] { 
						new ParamField("@NEWWETNO","NEWWETNO"),
						new ParamField("@OLDWETNO","OLDWETNO")};
                            data.ExecuteNonQuery(dr, st);
                            break;
                        case DataRowState.Deleted:
                            st.SqlString = "DELETE FROM P_WEBLEECHDOMCHANGE WHERE OLDWETNO=@OLDWETNO AND NEWWETNO=@NEWWETNO";
                            st.ParamFields = new ParamField[2] { 
						new ParamField("@OLDWETNO","OLDWETNO"),
						new ParamField("@NEWWETNO","NEWWETNO")};
                            // RejectChanges restores the deleted row's original values so that
                            // both key columns can be read for the WHERE clause.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, st);
                            break;
                        case DataRowState.Modified:
                            // The SET placeholders and the underscore-prefixed WHERE placeholders
                            // are all filled from the same two columns of the row.
                            st.SqlString = "UPDATE P_WEBLEECHDOMCHANGE SET NEWWETNO=@NEWWETNO,OLDWETNO=@OLDWETNO WHERE OLDWETNO=@_OLDWETNO AND NEWWETNO=@_NEWWETNO";
                            st.ParamFields = new ParamField[4] { 
						new ParamField("@NEWWETNO","NEWWETNO"),
						new ParamField("@OLDWETNO","OLDWETNO"),
						new ParamField("@_OLDWETNO","OLDWETNO"),
						new ParamField("@_NEWWETNO","NEWWETNO")};
                            data.ExecuteNonQuery(dr, st);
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
        /// For every row in the table, deletes the stored pair that matches both its OLDWETNO and
        /// its NEWWETNO, without checking how many rows were removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct st = new SqlStruct();

                st.SqlString = "DELETE P_WEBLEECHDOMCHANGE WHERE OLDWETNO=@OLDWETNO AND NEWWETNO=@NEWWETNO";
                st.ParamFields = new ParamField[2] { 
						new ParamField("@OLDWETNO","OLDWETNO"),
						new ParamField("@NEWWETNO","NEWWETNO")};

                foreach (DataRow dr in entityData.Tables["P_WEBLEECHDOMCHANGE"].Rows)
                {
                    data.ExecuteNonQuery(dr, st);
                }


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The single key value is bound to both OLDWETNO and NEWWETNO, so only a pair whose two
        /// columns both equal that value is returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct st = new SqlStruct();
                string strCmd = "";
                QueryParameterCollection col;
                EntityData.His.Pharmacy.WebLeechdomChangeData ds = new EntityData.His.Pharmacy.WebLeechdomChangeData();
                strCmd = "SELECT P_WEBLEECHDOMCHANGE.NEWWETNO,P_WEBLEECHDOMCHANGE.OLDWETNO from P_WEBLEECHDOMCHANGE WHERE OLDWETNO=@OLDWETNO AND NEWWETNO=@NEWWETNO";

                col = new QueryParameterCollection(2);
                col.Add("@OLDWETNO", strKeyValue);
                col.Add("@NEWWETNO", strKeyValue);

                data.ExecuteDataset(strCmd, col, ds, "P_WEBLEECHDOMCHANGE");


                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// KeyValue[0] supplies OLDWETNO and KeyValue[1] supplies NEWWETNO. A list with fewer than
        /// two elements throws ArgumentOutOfRangeException, which is rewrapped as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct st = new SqlStruct();
                string strCmd = "";
                QueryParameterCollection col;
                EntityData.His.Pharmacy.WebLeechdomChangeData ds = new EntityData.His.Pharmacy.WebLeechdomChangeData();
                strCmd = "SELECT P_WEBLEECHDOMCHANGE.NEWWETNO,P_WEBLEECHDOMCHANGE.OLDWETNO from P_WEBLEECHDOMCHANGE WHERE OLDWETNO=@OLDWETNO AND NEWWETNO=@NEWWETNO";

                col = new QueryParameterCollection(2);
                col.Add("@OLDWETNO", KeyValue[0]);
                col.Add("@NEWWETNO", KeyValue[1]);

                data.ExecuteDataset(strCmd, col, ds, "P_WEBLEECHDOMCHANGE");


                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 得到所有替代药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindChangeInfo()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Inner join on NEWWETNO, so a pair whose NEWWETNO has no matching T_CODEX_DETAIL
                // row is left out. The details shown are those of the new number only.
                strSql = "SELECT P.OLDWETNO,P.NEWWETNO,T.TRADENAME,T.SPECS,T.RETAILPRICE " +
                         "FROM P_WEBLEECHDOMCHANGE P,T_CODEX_DETAIL T " +
                         "WHERE P.NEWWETNO = T.LEECHDOMDETAILNO";
                data.ExecuteDataset(strSql, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新替代信息
        /// </summary>
        /// <param name="oldno"></param>
        /// <param name="newno"></param>
        /// <param name="newWetNo"></param>
        public void updateInfo(string oldno, string newno, string newWetNo)
        {
            try
            {
                string strSql = string.Empty;

                // The first argument becomes the stored NEWWETNO, the second must match OLDWETNO,
                // and the third must match the current NEWWETNO. For example, updateInfo("B2",
                // "A", "B1") turns the pair A→B1 into A→B2.
                strSql = "UPDATE P_WEBLEECHDOMCHANGE SET  " +
                         " NEWWETNO = :SETNEWWETNO where oldwetno = :OLDWETNO and newwetno=  :NEWWETNO";

                QueryParameterCollection myParams = new QueryParameterCollection(3);
                myParams.Add(":SETNEWWETNO", oldno);
                myParams.Add(":OLDWETNO", newno);
                myParams.Add(":NEWWETNO", newWetNo);

                data.ExecuteNonQuery(strSql, myParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindChangeInfo(string oldLeechdomNo, string newLeechdomNo)
        {
            try
            {
                string strSql = string.Empty;

                QueryParameterCollection myParams = new QueryParameterCollection(2);
                DataSet tempDataSet = new DataSet();
                // Matches both columns exactly, so the result holds the stored pair if it exists,
                // under the table name P_WEBLEECHDOMCHANGE.
                strSql = "SELECT * " +
                         "FROM P_WEBLEECHDOMCHANGE " +
                         "WHERE OLDWETNO = :OLDLEECHDOMNO " +
                         "AND NEWWETNO = :NEWLEECHDOMNO";

                myParams.Add(":OLDLEECHDOMNO", oldLeechdomNo);
                myParams.Add(":NEWLEECHDOMNO", newLeechdomNo);

                data.ExecuteDataset(strSql, myParams, tempDataSet, "P_WEBLEECHDOMCHANGE");
                return tempDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAllInfo()
        {
            try
            {
                string strSql = string.Empty;

                EntityData.His.Pharmacy.WebLeechdomChangeData tempDataSet = new EntityData.His.Pharmacy.WebLeechdomChangeData();
                // T_CODEX_DETAIL is joined twice, as T for the old number and T1 for the new one.
                // The aliases give each side its own name, spec and price columns. A pair missing
                // either detail row is dropped by the inner joins.
                strSql = "SELECT P.OLDWETNO," +
                                "T.TRADENAME  OLDLEECHDOMNAME," +
                                "T.SPECS  OLDLEECHDOMSPECS, " +
                                "P.NEWWETNO," +
                                "T1.TRADENAME  NEWLEECHDOMNAME," +
                                "T1.SPECS  NEWLEECHDOMSPECS," +
                                "T.RETAILPRICE  OLDLEECHDOMUNITPRICE," +
                                "T1.RETAILPRICE  NEWLEECHDOMUNITPRICE " +
                         "FROM P_WEBLEECHDOMCHANGE P,T_CODEX_DETAIL T,T_CODEX_DETAIL  T1 " +
                         "WHERE P.OLDWETNO = T.LEECHDOMDETAILNO " +
                         "AND P.NEWWETNO = T1.LEECHDOMDETAILNO";
                data.ExecuteDataset(strSql, tempDataSet, "P_WEBLEECHDOMCHANGE");
                return tempDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindChangeInfo(string oldLeechdomNo)
        {
            try
            {
                string strSql = string.Empty;
                DataSet tempDataSet = new DataSet();
                QueryParameterCollection myParams = new QueryParameterCollection(1);

                // Lists every pair for one OLDWETNO, with the new entry's detail columns from
                // T_CODEX_DETAIL and LEECHDOMCLASS and CURRENCYNAME from T_CODEX, which is reached
                // through LEECHDOMNO.
                strSql = "SELECT P.*,TC.LEECHDOMCLASS,TC.CURRENCYNAME,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TD.CHANGERATIO,TD.MEDICARETYPE " +
                         "FROM P_WEBLEECHDOMCHANGE P,T_CODEX TC,T_CODEX_DETAIL TD " +
                         "WHERE OLDWETNO = :OLDLEECHDOMNO " +
                         "AND P.NEWWETNO = TD.LEECHDOMDETAILNO " +
                         "AND TC.LEECHDOMNO = TD.LEECHDOMNO";
                myParams.Add(":OLDLEECHDOMNO", oldLeechdomNo);
                data.ExecuteDataset(strSql, myParams, tempDataSet);
                return tempDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
