/*
 * Moves rows of the T_REBATETYPE table between a DataSet and the database through the IDataAccess
 * kept in the data field, which every method uses. insertEntity, updateEntity and deleteEntity
 * build a SqlStruct (SQL text plus ParamField pairs of parameter name and column name) and run it
 * once per DataRow. A zero result from ExecuteNonQuery counts as failure. updateEntity picks
 * INSERT, DELETE or UPDATE for each changed row from its RowState. The lookup methods fill a new
 * RebateTypeData under the table name T_REBATETYPE. Every method catches any exception, including
 * the ones it throws itself, and rethrows it as a LogonException with the same message and the
 * original as inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{

    /// <summary>
    /// Data access object for the rebate type table; REBATEID is the key in every WHERE clause that
    /// the write and lookup methods build.
    /// </summary>
    public class RebateTypeDAO : IEntityDAO
    {
        #region main

        /// <summary>
        /// Set only by the second constructor. With the parameterless constructor it stays null, so
        /// any later method call fails with a NullReferenceException that surfaces wrapped in a
        /// LogonException.
        /// </summary>
        private IDataAccess data;

        public RebateTypeDAO()
        { 
        }

        public RebateTypeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion


        #region function

        /// <summary>
        /// Inserts every row of the T_REBATETYPE table in entityData, whatever its RowState, with
        /// one ExecuteNonQuery per row and the same SqlStruct. Rows go out in table order and
        /// nothing is rolled back here. If the third of five rows returns zero, the first two stay
        /// inserted and the call ends in a LogonException. A DataSet without a T_REBATETYPE table
        /// gives a null table, and the resulting NullReferenceException is rethrown wrapped.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // The column list and the values list must keep the same order and count, 27 each.
                // Adding a column means changing this SQL, the ParamField array below, and the
                // identical INSERT in updateEntity.
                sqlStruct.SqlString = "INSERT INTO T_REBATETYPE (CUSTOMNO,SPELLNO,REBATENAME,AUDITING,APPLYAREA,CHARGKINDID,REBATEAREA,REBATEID,CODENO,SPECIALBALANCESCALE,PUBPERSONSCALE,MEDPAYLIMITATION,BEDFEEASSISTANCE,EXCESSASSISTANCE,BEDFEESTANDARD,OWN,SupplementLimitMoney,SupplementSelfScale,STARTMONEY_CFG,PHASEINFO_CFG,SUPPLEMENT_CFG,YILEECHDOM_CFG,BALANCESINGLE_PTH,BALANCEACCOUNT_PTH,SPECIALACCOUNT_PTH,SINGLEACCOUNT_PTH,BALANCESERVANT_PTH) values (@CUSTOMNO,@SPELLNO,@REBATENAME,@AUDITING,@APPLYAREA,@CHARGKINDID,@REBATEAREA,@REBATEID,@CODENO,@SPECIALBALANCESCALE,@PUBPERSONSCALE,@MEDPAYLIMITATION,@BEDFEEASSISTANCE,@EXCESSASSISTANCE,@BEDFEESTANDARD,@OWN,@SupplementLimitMoney,@SupplementSelfScale,@STARTMONEY_CFG,@PHASEINFO_CFG,@SUPPLEMENT_CFG,@YILEECHDOM_CFG,@BALANCESINGLE_PTH,@BALANCEACCOUNT_PTH,@SPECIALACCOUNT_PTH,@SINGLEACCOUNT_PTH,@BALANCESERVANT_PTH)";
                // Each ParamField pairs a SQL parameter name with a column name of the same
                // spelling, so renaming a DataTable column means renaming it here too.
                sqlStruct.ParamFields  = new ParamField[] {
                    new ParamField("@CUSTOMNO","CUSTOMNO"),
                    new ParamField("@SPELLNO","SPELLNO"),
                    new ParamField("@REBATENAME","REBATENAME"),
                    new ParamField("@AUDITING","AUDITING"),
                    new ParamField("@APPLYAREA","APPLYAREA"),
                    new ParamField("@CHARGKINDID","CHARGKINDID"),
                    new ParamField("@REBATEAREA","REBATEAREA"),
                    new ParamField("@REBATEID","REBATEID"),
                    new ParamField("@CODENO","CODENO"),
                    new ParamField("@SPECIALBALANCESCALE","SPECIALBALANCESCALE"),
                    new ParamField("@PUBPERSONSCALE","PUBPERSONSCALE"),
                    new ParamField("@MEDPAYLIMITATION","MEDPAYLIMITATION"),
                    new ParamField("@BEDFEEASSISTANCE","BEDFEEASSISTANCE"),
                    new ParamField("@EXCESSASSISTANCE","EXCESSASSISTANCE"),
                    new ParamField("@BEDFEESTANDARD","BEDFEESTANDARD"),
                    new ParamField("@OWN","OWN"),
                    new ParamField("@SupplementLimitMoney","SupplementLimitMoney"),
                    new ParamField("@SupplementSelfScale", "SupplementSelfScale"),
                    new ParamField("@STARTMONEY_CFG","STARTMONEY_CFG"),
                    new ParamField("@PHASEINFO_CFG","PHASEINFO_CFG"),
                    new ParamField("@SUPPLEMENT_CFG","SUPPLEMENT_CFG"),
                    new ParamField("@YILEECHDOM_CFG","YILEECHDOM_CFG"),
                    new ParamField("@BALANCESINGLE_PTH","BALANCESINGLE_PTH"),
                    new ParamField("@BALANCEACCOUNT_PTH","BALANCEACCOUNT_PTH"),
                    new ParamField("@SPECIALACCOUNT_PTH","SPECIALACCOUNT_PTH"),
                    new ParamField("@SINGLEACCOUNT_PTH","SINGLEACCOUNT_PTH"),
                    new ParamField("@BALANCESERVANT_PTH","BALANCESERVANT_PTH")
                };
                foreach (DataRow dr in entityData.Tables["T_REBATETYPE"].Rows)
                {
                    int iResult = data.ExecuteNonQuery(dr, sqlStruct);

                    // Zero means the statement affected no row. This exception is caught by the
                    // catch below and rethrown as another LogonException with the same message.
                    if (iResult == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                // Callers only ever see LogonException; the message is kept and the original
                // exception becomes the inner exception.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Writes only the pending changes of entityData. GetChanges returns a copy holding the
        /// changed rows, and each row's RowState selects the statement. The shared sqlStruct gets
        /// its SQL and parameters reset in each branch before use. Rows are sent one at a time with
        /// no rollback here, so a failure mid-loop leaves earlier rows written. The method does not
        /// call AcceptChanges, so entityData keeps its row states after the call.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when the DataSet has no pending changes; returning here
                // avoids dereferencing it.
                if (changes == null)
                {
                    return;
                }

                // If the changes hold no T_REBATETYPE table, Tables returns null and the loop
                // throws; the catch rethrows that wrapped.
                foreach (DataRow dr in changes.Tables["T_REBATETYPE"].Rows)
                {
                    // GetChanges without arguments yields only Added, Deleted and Modified rows,
                    // so these three cases cover every row that reaches the switch.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:

                            // Same 27-column INSERT as in insertEntity; the two copies must be
                            // changed together.
                            sqlStruct.SqlString = "INSERT INTO T_REBATETYPE (CUSTOMNO,SPELLNO,REBATENAME,AUDITING,APPLYAREA,CHARGKINDID,REBATEAREA,REBATEID,CODENO,SPECIALBALANCESCALE,PUBPERSONSCALE,MEDPAYLIMITATION,BEDFEEASSISTANCE,EXCESSASSISTANCE,BEDFEESTANDARD,OWN,SupplementLimitMoney,SupplementSelfScale,STARTMONEY_CFG,PHASEINFO_CFG,SUPPLEMENT_CFG,YILEECHDOM_CFG,BALANCESINGLE_PTH,BALANCEACCOUNT_PTH,SPECIALACCOUNT_PTH,SINGLEACCOUNT_PTH,BALANCESERVANT_PTH) values (@CUSTOMNO,@SPELLNO,@REBATENAME,@AUDITING,@APPLYAREA,@CHARGKINDID,@REBATEAREA,@REBATEID,@CODENO,@SPECIALBALANCESCALE,@PUBPERSONSCALE,@MEDPAYLIMITATION,@BEDFEEASSISTANCE,@EXCESSASSISTANCE,@BEDFEESTANDARD,@OWN,@SupplementLimitMoney,@SupplementSelfScale,@STARTMONEY_CFG,@PHASEINFO_CFG,@SUPPLEMENT_CFG,@YILEECHDOM_CFG,@BALANCESINGLE_PTH,@BALANCEACCOUNT_PTH,@SPECIALACCOUNT_PTH,@SINGLEACCOUNT_PTH,@BALANCESERVANT_PTH)";
                            sqlStruct.ParamFields  = new ParamField[] {
                                 new ParamField("@CUSTOMNO","CUSTOMNO"),
                                 new ParamField("@SPELLNO","SPELLNO"),
                                 new ParamField("@REBATENAME","REBATENAME"),
                                 new ParamField("@AUDITING","AUDITING"),
                                 new ParamField("@APPLYAREA","APPLYAREA"),
                                 new ParamField("@CHARGKINDID","CHARGKINDID"),
                                 new ParamField("@REBATEAREA","REBATEAREA"),
                                 new ParamField("@REBATEID","REBATEID"),
                                 new ParamField("@CODENO","CODENO"),
                                 new ParamField("@SPECIALBALANCESCALE","SPECIALBALANCESCALE"),
                                 new ParamField("@PUBPERSONSCALE","PUBPERSONSCALE"),
                                 new ParamField("@MEDPAYLIMITATION","MEDPAYLIMITATION"),
                                 new ParamField("@BEDFEEASSISTANCE","BEDFEEASSISTANCE"),
                                 new ParamField("@EXCESSASSISTANCE","EXCESSASSISTANCE"),
                                 new ParamField("@BEDFEESTANDARD","BEDFEESTANDARD"),
                                 new ParamField("@OWN","OWN"),
                                 new ParamField("@SupplementLimitMoney","SupplementLimitMoney"),
                                 new ParamField("@SupplementSelfScale", "SupplementSelfScale"),
                                 new ParamField("@STARTMONEY_CFG","STARTMONEY_CFG"),
                                 new ParamField("@PHASEINFO_CFG","PHASEINFO_CFG"),
                                 new ParamField("@SUPPLEMENT_CFG","SUPPLEMENT_CFG"),
                                 new ParamField("@YILEECHDOM_CFG","YILEECHDOM_CFG"),
                                 new ParamField("@BALANCESINGLE_PTH","BALANCESINGLE_PTH"),
                                 new ParamField("@BALANCEACCOUNT_PTH","BALANCEACCOUNT_PTH"),
                                 new ParamField("@SPECIALACCOUNT_PTH","SPECIALACCOUNT_PTH"),
                                 new ParamField("@SINGLEACCOUNT_PTH","SINGLEACCOUNT_PTH"),
                                 new ParamField("@BALANCESERVANT_PTH","BALANCESERVANT_PTH")
                            };

                            int iResult = data.ExecuteNonQuery(dr, sqlStruct);

                            if (iResult == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;

                        case DataRowState.Deleted:

                            // The filter is REBATEID alone, so every database row carrying that
                            // value is deleted.
                            sqlStruct.SqlString = "DELETE FROM T_REBATETYPE WHERE REBATEID=@REBATEID";
                            sqlStruct.ParamFields  = new ParamField[] { new ParamField("@REBATEID", "REBATEID") };


                            // The current values of a Deleted row cannot be read, so REBATEID
                            // could not be bound. RejectChanges restores the row's original
                            // values, and this happens in the copy made by GetChanges, not in
                            // entityData.
                            dr.RejectChanges();
                            int iResult1 = data.ExecuteNonQuery(dr, sqlStruct);

                            if (iResult1 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;

                        case DataRowState.Modified:

                            // Every column except REBATEID is overwritten from the row's current
                            // values. REBATEID appears only in the WHERE clause, so it selects the
                            // row to update and is not itself written.
                            sqlStruct.SqlString = "UPDATE T_REBATETYPE SET CUSTOMNO=@CUSTOMNO,SPELLNO=@SPELLNO,REBATENAME=@REBATENAME,AUDITING=@AUDITING,APPLYAREA=@APPLYAREA,CHARGKINDID=@CHARGKINDID,REBATEAREA=@REBATEAREA,CODENO=@CODENO,SPECIALBALANCESCALE=@SPECIALBALANCESCALE,PUBPERSONSCALE=@PUBPERSONSCALE,MEDPAYLIMITATION=@MEDPAYLIMITATION,BEDFEEASSISTANCE=@BEDFEEASSISTANCE,EXCESSASSISTANCE=@EXCESSASSISTANCE,BEDFEESTANDARD=@BEDFEESTANDARD,OWN=@OWN,SupplementLimitMoney=@SupplementLimitMoney,SupplementSelfScale=@SupplementSelfScale,STARTMONEY_CFG=@STARTMONEY_CFG,PHASEINFO_CFG=@PHASEINFO_CFG,SUPPLEMENT_CFG=@SUPPLEMENT_CFG,YILEECHDOM_CFG=@YILEECHDOM_CFG,BALANCESINGLE_PTH=@BALANCESINGLE_PTH,BALANCEACCOUNT_PTH=@BALANCEACCOUNT_PTH,SPECIALACCOUNT_PTH=@SPECIALACCOUNT_PTH,SINGLEACCOUNT_PTH=@SINGLEACCOUNT_PTH,BALANCESERVANT_PTH=@BALANCESERVANT_PTH WHERE REBATEID=@REBATEID";
                            // Same order as the SET list, with @REBATEID last for the WHERE
                            // clause; 27 fields in all.
                            sqlStruct.ParamFields  = new ParamField[] {
                                 new ParamField("@CUSTOMNO","CUSTOMNO"),
                                 new ParamField("@SPELLNO","SPELLNO"),
                                 new ParamField("@REBATENAME","REBATENAME"),
                                 new ParamField("@AUDITING","AUDITING"),
                                 new ParamField("@APPLYAREA","APPLYAREA"),
                                 new ParamField("@CHARGKINDID","CHARGKINDID"),
                                 new ParamField("@REBATEAREA","REBATEAREA"),
                                 new ParamField("@CODENO","CODENO"),
                                 new ParamField("@SPECIALBALANCESCALE","SPECIALBALANCESCALE"),
                                 new ParamField("@PUBPERSONSCALE","PUBPERSONSCALE"),
                                 new ParamField("@MEDPAYLIMITATION","MEDPAYLIMITATION"),
                                 new ParamField("@BEDFEEASSISTANCE","BEDFEEASSISTANCE"),
                                 new ParamField("@EXCESSASSISTANCE","EXCESSASSISTANCE"),
                                 new ParamField("@BEDFEESTANDARD","BEDFEESTANDARD"),
                                 new ParamField("@OWN","OWN"),
                                 new ParamField("@SupplementLimitMoney","SupplementLimitMoney"),
                                 new ParamField("@SupplementSelfScale", "SupplementSelfScale"),
                                 new ParamField("@STARTMONEY_CFG","STARTMONEY_CFG"),
                                 new ParamField("@PHASEINFO_CFG","PHASEINFO_CFG"),
                                 new ParamField("@SUPPLEMENT_CFG","SUPPLEMENT_CFG"),
                                 new ParamField("@YILEECHDOM_CFG","YILEECHDOM_CFG"),
                                 new ParamField("@BALANCESINGLE_PTH","BALANCESINGLE_PTH"),
                                 new ParamField("@BALANCEACCOUNT_PTH","BALANCEACCOUNT_PTH"),
                                 new ParamField("@SPECIALACCOUNT_PTH","SPECIALACCOUNT_PTH"),
                                 new ParamField("@SINGLEACCOUNT_PTH","SINGLEACCOUNT_PTH"),
                                 new ParamField("@BALANCESERVANT_PTH","BALANCESERVANT_PTH"),
                                 new ParamField("@REBATEID","REBATEID")
                            };

                            int iResult2 = data.ExecuteNonQuery(dr, sqlStruct);
                            // Zero means no database row carries this REBATEID, so nothing was
                            // updated.
                            if (iResult2 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// Deletes by REBATEID every row of the T_REBATETYPE table in entityData, regardless of
        /// RowState. The first row that matches nothing raises a LogonException, and deletions
        /// already made are kept.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "DELETE FROM T_REBATETYPE WHERE REBATEID=@REBATEID";
                sqlStruct.ParamFields  = new ParamField[] { new ParamField("@REBATEID", "REBATEID") };


                foreach (DataRow dr in entityData.Tables["T_REBATETYPE"].Rows)
                {
                    int iResult = data.ExecuteNonQuery(dr, sqlStruct);
                    if (iResult == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Looks up rebate types by a single REBATEID value, passed as a parameter rather than
        /// built into the SQL; the query is the same one FindByRebateID runs.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string sql = "";

                sql = "SELECT * from T_REBATETYPE WHERE REBATEID=@REBATEID";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@REBATEID", strKeyValue);

                RebateTypeData rebateTypeData = new RebateTypeData();

                data.ExecuteDataset(sql,parms, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Only the first element of KeyValue is used and any further ones are ignored. An empty
        /// list makes the indexer throw ArgumentOutOfRangeException, which is rethrown as a
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string sql = "";

                sql = "SELECT * from T_REBATETYPE WHERE REBATEID=@REBATEID";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@REBATEID", KeyValue[0]);

                RebateTypeData rebateTypeData = new RebateTypeData();

                data.ExecuteDataset(sql, parms, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Joins each rebate type to S_CHARGE_KIND through CHARGKINDID and adds that kind's
        /// CHARGEKIND as an extra column. Because the join is inner, a rebate type whose
        /// CHARGKINDID has no S_CHARGE_KIND row is left out.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string strSql = " SELECT T_REBATETYPE.*,S_CHARGE_KIND.CHARGEKIND As CHARGEKIND FROM T_REBATETYPE ,S_CHARGE_KIND where T_REBATETYPE.CHARGKINDID = S_CHARGE_KIND.CHARGEKINDID";

                RebateTypeData rebateTypeData = new RebateTypeData();
                data.ExecuteDataset(strSql, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the scalar result as text, or an empty string when ExecuteScalar gives null. If
        /// the scalar comes back as DBNull.Value, its ToString is also an empty string, so callers
        /// should treat "" as "no value".
        /// </summary>
        public string FindMaxRebateID()
        {
            try
            {
                string sql = "SELECT MAX(REBATEID) as MAXNO FROM T_REBATETYPE ";
                object obj = null;
                obj = data.ExecuteScalar(sql);
                if (obj != null)
                {
                    string maxNo = obj.ToString();
                    return maxNo;
                }
                return "";
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns every rebate type linked to one charge kind, with the kind passed as a
        /// parameter.
        /// </summary>
        public DataSet FindByChargKindID(object ChargKindID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string sql = "";

                sql = "SELECT * from T_REBATETYPE WHERE CHARGKINDID=@CHARGKINDID";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@CHARGKINDID", ChargKindID);

                RebateTypeData rebateTypeData = new RebateTypeData();

                data.ExecuteDataset(sql, parms, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// Runs the same query as FindByPrimaryKey(object), keyed on REBATEID.
        /// </summary>
        public DataSet FindByRebateID(object rebateID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string sql = "";

                sql = "SELECT * FROM T_REBATETYPE WHERE REBATEID=@REBATEID";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@REBATEID", rebateID);

                RebateTypeData rebateTypeData = new RebateTypeData();

                data.ExecuteDataset(sql, parms, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The LIKE pattern is rebateName exactly as given and no wildcards are added. So "abc"
        /// matches only names equal to it (apart from any % or _ in the input), while "%abc%"
        /// matches names containing it.
        /// </summary>
        public DataSet getRebateByName(string rebateName)
        {
            try{
                SqlStruct sqlStruct = new SqlStruct();

                string sql = "";

                sql = "SELECT * FROM T_REBATETYPE WHERE REBATENAME LIKE @REBATENAME";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@REBATENAME", rebateName);

                RebateTypeData rebateTypeData = new RebateTypeData();

                data.ExecuteDataset(sql, parms, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Matches rows of the charge kind whose REBATEAREA equals RebateArea or the fixed literal
        /// in the SQL, so rows stored with that literal are returned for every area. For example,
        /// kind 3 with area "A" returns kind-3 rows with area "A" or the literal, but not those
        /// with area "B".
        /// </summary>
        public DataSet FindByChargKindID(object ChargKindID, string RebateArea)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string sql = "";

                sql = "SELECT * from T_REBATETYPE WHERE CHARGKINDID=@CHARGKINDID and (REBATEAREA=@REBATEAREA OR REBATEAREA='全部')";
                QueryParameterCollection parms = new QueryParameterCollection(2);

                parms.Add("@CHARGKINDID", ChargKindID);
                parms.Add("@REBATEAREA", RebateArea);

                RebateTypeData rebateTypeData = new RebateTypeData();

                data.ExecuteDataset(sql, parms, rebateTypeData, "T_REBATETYPE");

                return rebateTypeData;

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
