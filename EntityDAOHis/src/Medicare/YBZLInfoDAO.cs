/*
 * Reads and writes YB_ZL_INFO rows through the IDataAccess held in the data field. DataSet rows
 * are turned into parameterized INSERT, UPDATE and DELETE statements, with rows identified by XMBM
 * together with MEDICARETYPE. updateEntity picks a statement for each pending change by its row
 * state. insertEntity and deleteEntity(DataSet) apply one statement to every row of the YB_ZL_INFO
 * table. Both FindAll overloads first copy missing entries over from YB_FWSS_INFO and only then
 * read, so a read also writes. Every method rethrows any failure as LogonException, keeping the
 * original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;


namespace EntityDAO.His.Medicare
{
    public class YBZLInfoDAO : IEntityDAO
    {
        /// <summary>
        /// Connection used by every method; the parameterless constructor leaves it null, so any
        /// call then fails inside its try block and surfaces as LogonException.
        /// </summary>
        private IDataAccess data;
        public YBZLInfoDAO()
        {
        }

        public YBZLInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the YB_ZL_INFO table regardless of its RowState, so rows already
        /// stored would be inserted again.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sStru = new SqlStruct();

                #region INSERT INTO YB_ZL_INFO
                // The full column list, MEDICARETYPE included, is written; each ParamField below
                // pairs a SQL parameter with the DataRow column it is read from.
                sStru.SqlString = @"INSERT INTO YB_ZL_INFO (DW,FLAG,GG,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PRICE,PYZJM,REMARK,SFLB,SFXMDJ,WBZJM,XMBM,XMMC,MEDICARETYPE) values (@DW,@FLAG,@GG,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PRICE,@PYZJM,@REMARK,@SFLB,@SFXMDJ,@WBZJM,@XMBM,@XMMC,@MEDICARETYPE)";

                sStru.ParamFields = new ParamField[]
			{
                    new ParamField("@DW", "DW")
             ,new ParamField("@FLAG", "FLAG")
             ,new ParamField("@GG", "GG")
             ,new ParamField("@PRE0", "PRE0")
             ,new ParamField("@PRE1", "PRE1")
             ,new ParamField("@PRE2", "PRE2")
             ,new ParamField("@PRE3", "PRE3")
             ,new ParamField("@PRE4", "PRE4")
             ,new ParamField("@PRE5", "PRE5")
             ,new ParamField("@PRE6", "PRE6")
             ,new ParamField("@PRE7", "PRE7")
             ,new ParamField("@PRE8", "PRE8")
             ,new ParamField("@PRE9", "PRE9")
             ,new ParamField("@PRICE", "PRICE")
             ,new ParamField("@PYZJM", "PYZJM")
             ,new ParamField("@REMARK", "REMARK")
             ,new ParamField("@SFLB", "SFLB")
             ,new ParamField("@SFXMDJ", "SFXMDJ")
             ,new ParamField("@WBZJM", "WBZJM")
             ,new ParamField("@XMBM", "XMBM")
             ,new ParamField("@XMMC", "XMMC")
             ,new ParamField("@MEDICARETYPE", "MEDICARETYPE")
			};
                // The same SqlStruct is reused for each row; only the row supplying the parameter
                // values changes. A DataSet without a YB_ZL_INFO table makes Tables return null
                // and the loop throws.
                foreach (DataRow dr in entityData.Tables["YB_ZL_INFO"].Rows)
                {
                    data.ExecuteNonQuery(dr, sStru);
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }


        }
        /// <summary>
        /// Writes only pending changes, choosing INSERT, DELETE or UPDATE per row from its
        /// RowState. The caller's DataSet is not accepted afterwards, since the work is done on the
        /// copy returned by GetChanges.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sStru = new SqlStruct();
                // GetChanges returns only the added, modified and deleted rows. With no pending
                // changes it returns null, and nothing is written.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow dr in changes.Tables["YB_ZL_INFO"].Rows)
                {
                    // sStru is reassigned in each case, so the SQL and parameter list always match
                    // the current row's state.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            #region INSERT INTO YB_ZL_INFO
                            sStru.SqlString = @"INSERT INTO YB_ZL_INFO (DW,FLAG,GG,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,PRICE,PYZJM,REMARK,SFLB,SFXMDJ,WBZJM,XMBM,XMMC,MEDICARETYPE) values (@DW,@FLAG,@GG,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@PRICE,@PYZJM,@REMARK,@SFLB,@SFXMDJ,@WBZJM,@XMBM,@XMMC,@MEDICARETYPE)";

                            sStru.ParamFields = new ParamField[]
			{
                    new ParamField("@DW", "DW")
             ,new ParamField("@FLAG", "FLAG")
             ,new ParamField("@GG", "GG")
             ,new ParamField("@PRE0", "PRE0")
             ,new ParamField("@PRE1", "PRE1")
             ,new ParamField("@PRE2", "PRE2")
             ,new ParamField("@PRE3", "PRE3")
             ,new ParamField("@PRE4", "PRE4")
             ,new ParamField("@PRE5", "PRE5")
             ,new ParamField("@PRE6", "PRE6")
             ,new ParamField("@PRE7", "PRE7")
             ,new ParamField("@PRE8", "PRE8")
             ,new ParamField("@PRE9", "PRE9")
             ,new ParamField("@PRICE", "PRICE")
             ,new ParamField("@PYZJM", "PYZJM")
             ,new ParamField("@REMARK", "REMARK")
             ,new ParamField("@SFLB", "SFLB")
             ,new ParamField("@SFXMDJ", "SFXMDJ")
             ,new ParamField("@WBZJM", "WBZJM")
             ,new ParamField("@XMBM", "XMBM")
             ,new ParamField("@XMMC", "XMMC")
             ,new ParamField("@MEDICARETYPE", "MEDICARETYPE")
			};
                            data.ExecuteNonQuery(dr, sStru);
                            #endregion

                            break;
                        case DataRowState.Deleted:
                            #region DELETE YB_ZL_INFO
                            // Rows are removed by the same two-column key used by the UPDATE and
                            // by deleteEntity(DataSet).
                            sStru.SqlString = @"DELETE YB_ZL_INFO WHERE XMBM=@XMBM AND MEDICARETYPE=@MEDICARETYPE ";

                            sStru.ParamFields = new ParamField[]
			{
                    new ParamField("@XMBM", "XMBM")
             ,new ParamField("@MEDICARETYPE", "MEDICARETYPE")
			};
                            // A row still marked Deleted throws when its fields are read normally;
                            // RejectChanges restores its original values and Unchanged state so
                            // the key columns can be bound. This touches only the copy from
                            // GetChanges.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, sStru);
                            #endregion
                            break;
                        case DataRowState.Modified:
                            #region UPDATE YB_ZL_INFO SET WHERE MEDICARETYPE=@MEDICARETYPE AND XMBM=@XMBM
                            // XMBM and MEDICARETYPE appear only in the WHERE clause, so this
                            // statement never changes an existing row's key. The WHERE uses the
                            // row's current values, so if a key column was edited the statement
                            // targets the new key.
                            sStru.SqlString = @"UPDATE YB_ZL_INFO SET DW=@DW,FLAG=@FLAG,GG=@GG,PRE0=@PRE0,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3,PRE4=@PRE4,PRE5=@PRE5,PRE6=@PRE6,PRE7=@PRE7,PRE8=@PRE8,PRE9=@PRE9,PRICE=@PRICE,PYZJM=@PYZJM,REMARK=@REMARK,SFLB=@SFLB,SFXMDJ=@SFXMDJ,WBZJM=@WBZJM,XMMC=@XMMC WHERE XMBM=@XMBM AND MEDICARETYPE=@MEDICARETYPE";
                            sStru.ParamFields = new ParamField[]
			{
                    new ParamField("@DW", "DW")
             ,new ParamField("@FLAG", "FLAG")
             ,new ParamField("@GG", "GG")
             ,new ParamField("@PRE0", "PRE0")
             ,new ParamField("@PRE1", "PRE1")
             ,new ParamField("@PRE2", "PRE2")
             ,new ParamField("@PRE3", "PRE3")
             ,new ParamField("@PRE4", "PRE4")
             ,new ParamField("@PRE5", "PRE5")
             ,new ParamField("@PRE6", "PRE6")
             ,new ParamField("@PRE7", "PRE7")
             ,new ParamField("@PRE8", "PRE8")
             ,new ParamField("@PRE9", "PRE9")
             ,new ParamField("@PRICE", "PRICE")
             ,new ParamField("@PYZJM", "PYZJM")
             ,new ParamField("@REMARK", "REMARK")
             ,new ParamField("@SFLB", "SFLB")
             ,new ParamField("@SFXMDJ", "SFXMDJ")
             ,new ParamField("@WBZJM", "WBZJM")
             ,new ParamField("@XMMC", "XMMC")
             ,new ParamField("@XMBM", "XMBM")
             ,new ParamField("@MEDICARETYPE", "MEDICARETYPE")
			};
                            data.ExecuteNonQuery(dr, sStru);
                            #endregion
                            break;
                        // Unchanged rows need no statement, and GetChanges does not return
                        // detached rows, so both states are skipped.
                        case DataRowState.Unchanged:
                        case DataRowState.Detached:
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
        /// Deletes by key every row in the table whatever its RowState, so the caller decides which
        /// rows to pass in.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sStru = new SqlStruct();
                #region DELETE YB_ZL_INFO WHERE MEDICARETYPE=@MEDICARETYPE AND XMBM=@XMBM

                sStru.SqlString = @"DELETE YB_ZL_INFO WHERE XMBM=@XMBM AND MEDICARETYPE=@MEDICARETYPE";
                sStru.ParamFields = new ParamField[]
			{
                    new ParamField("@XMBM", "XMBM")
             ,new ParamField("@MEDICARETYPE", "MEDICARETYPE")
			};
                foreach (DataRow dr in entityData.Tables["YB_ZL_INFO"].Rows)
                {
                    data.ExecuteNonQuery(dr, sStru);
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// Looks up by XMBM alone; MEDICARETYPE is neither filtered on nor selected, so one code
        /// can return rows for several medicare types.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {

            try
            {
                SqlStruct sStru = new SqlStruct();
                YBZLInfoData his_InpDept_Info = new YBZLInfoData();
                String sql = "";
                QueryParameterCollection paras;
                #region SELECT YB_ZL_INFO; WHERE (YB_ZL_INFO.XMBM = @XMBM)"
                sql = @"SELECT YB_ZL_INFO.DW,YB_ZL_INFO.FLAG,YB_ZL_INFO.GG,YB_ZL_INFO.PRE0,YB_ZL_INFO.PRE1,YB_ZL_INFO.PRE2,YB_ZL_INFO.PRE3,YB_ZL_INFO.PRE4,YB_ZL_INFO.PRE5,YB_ZL_INFO.PRE6,YB_ZL_INFO.PRE7,YB_ZL_INFO.PRE8,YB_ZL_INFO.PRE9,YB_ZL_INFO.PRICE,YB_ZL_INFO.PYZJM,YB_ZL_INFO.REMARK,YB_ZL_INFO.SFLB,YB_ZL_INFO.SFXMDJ,YB_ZL_INFO.WBZJM,YB_ZL_INFO.XMBM,YB_ZL_INFO.XMMC from YB_ZL_INFO WHERE XMBM=@XMBM";
                paras = new QueryParameterCollection(1);
                paras.Add("@XMBM", strKeyValue);

                // Results are loaded into a new typed YBZLInfoData under the table name YB_ZL_INFO
                // and that instance is returned.
                data.ExecuteDataset(sql, paras, his_InpDept_Info, "YB_ZL_INFO");
                #endregion

                return (his_InpDept_Info);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// Same query as the single-value overload, but the key comes from the list's first
        /// element; any later elements are ignored. An empty list throws
        /// ArgumentOutOfRangeException, which is rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            try
            {
                SqlStruct sStru = new SqlStruct();
                YBZLInfoData his_InpDept_Info = new YBZLInfoData();
                String sql = "";
                QueryParameterCollection paras;
                #region SELECT YB_ZL_INFO; WHERE (YB_ZL_INFO.XMBM = @XMBM)"
                sql = @"SELECT YB_ZL_INFO.DW,YB_ZL_INFO.FLAG,YB_ZL_INFO.GG,YB_ZL_INFO.PRE0,YB_ZL_INFO.PRE1,YB_ZL_INFO.PRE2,YB_ZL_INFO.PRE3,YB_ZL_INFO.PRE4,YB_ZL_INFO.PRE5,YB_ZL_INFO.PRE6,YB_ZL_INFO.PRE7,YB_ZL_INFO.PRE8,YB_ZL_INFO.PRE9,YB_ZL_INFO.PRICE,YB_ZL_INFO.PYZJM,YB_ZL_INFO.REMARK,YB_ZL_INFO.SFLB,YB_ZL_INFO.SFXMDJ,YB_ZL_INFO.WBZJM,YB_ZL_INFO.XMBM,YB_ZL_INFO.XMMC from YB_ZL_INFO WHERE XMBM=@XMBM";
                paras = new QueryParameterCollection(1);
                paras.Add("@XMBM", KeyValue[0]);

                data.ExecuteDataset(sql, paras, his_InpDept_Info, "YB_ZL_INFO");
                #endregion

                return (his_InpDept_Info);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Empties YB_ZL_INFO for every medicare type with no filter.
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                string sSql = @"DELETE FROM　YB_ZL_INFO ";
                data.ExecuteNonQuery(sSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Before reading, fills YB_ZL_INFO from YB_FWSS_INFO. FWSSBM becomes XMBM, FWSSMC becomes
        /// XMMC and XMDJ becomes SFXMDJ. Columns not in the INSERT list, such as DW, GG and the PRE
        /// columns, are left to their database defaults.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string sSql = " INSERT INTO YB_ZL_INFO(MEDICARETYPE,XMBM,XMMC,SFLB,SFXMDJ,PYZJM,WBZJM,PRICE)" +
                    " SELECT MEDICARETYPE,FWSSBM,FWSSMC,SFLB,XMDJ,PYZJM,WBZJM,PRICE " +
                    " FROM YB_FWSS_INFO " +
                    " WHERE (MEDICARETYPE,FWSSBM) NOT IN(SELECT MEDICARETYPE,XMBM FROM YB_ZL_INFO) ";
                data.ExecuteNonQuery(sSql);

                sSql = @"SELECT YB_ZL_INFO.* FROM YB_ZL_INFO ";
                DataSet dsTmp = new DataSet();
                // Unlike FindByPrimaryKey, this fills an untyped DataSet, so table and column
                // names come from the query result itself.
                data.ExecuteDataset(sSql, dsTmp);

                return dsTmp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// medicareType is an int, so the concatenated SQL can contain only its decimal digits; for
        /// example 2 gives WHERE MEDICARETYPE=2.
        /// </summary>
        public void deleteEntity(int medicareType)
        {
            try
            {
                string sSql = "DELETE FROM　YB_ZL_INFO WHERE MEDICARETYPE=" + medicareType;
                data.ExecuteNonQuery(sSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The sync insert below runs for all medicare types, not only medicareType; only the final
        /// SELECT is filtered.
        /// </summary>
        public DataSet FindAll(int medicareType)
        {
            try
            {
                string sSql = " INSERT INTO YB_ZL_INFO(MEDICARETYPE,XMBM,XMMC,SFLB,SFXMDJ,PYZJM,WBZJM,PRICE)" +
                    " SELECT MEDICARETYPE,FWSSBM,FWSSMC,SFLB,XMDJ,PYZJM,WBZJM,PRICE " +
                    " FROM YB_FWSS_INFO " +
                    " WHERE (MEDICARETYPE,FWSSBM) NOT IN(SELECT MEDICARETYPE,XMBM FROM YB_ZL_INFO) ";
                data.ExecuteNonQuery(sSql);

                sSql = @"SELECT YB_ZL_INFO.* FROM YB_ZL_INFO WHERE MEDICARETYPE=" + medicareType;
                DataSet dsTmp = new DataSet();
                data.ExecuteDataset(sSql, dsTmp);

                return dsTmp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches rows matching both one medicare type and one XMBM code, built as literal SQL
        /// rather than parameters.
        /// </summary>
        public DataSet GetYBZLInfoByXMBM(int medicareType, string XMBM)
        {
            try
            {
                // Doubling single quotes keeps the value inside the quoted literal; for example
                // O'K becomes 'O''K'. A null XMBM concatenates as an empty string, giving XMBM =
                // ''.
                string safeXMBM = XMBM == null ? null : XMBM.Replace("'", "''");
                string sSql = @"SELECT YB_ZL_INFO.* FROM YB_ZL_INFO " +
                    " WHERE MEDICARETYPE=" + medicareType + " AND XMBM = '" + safeXMBM + "'";
                DataSet dsTmp = new DataSet();
                data.ExecuteDataset(sSql, dsTmp);

                return dsTmp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
