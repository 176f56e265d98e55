/*
 * Reads and changes rows of PRS_PACKAGELISTSTORAGE, where each row holds a stock AMOUNT for an
 * office, package, batch serial and belonging office. All database work goes through the
 * IDataAccess passed to the constructor. The DataSet-based methods run one parameterized statement
 * per row, and each ParamField binds a parameter to the row column of the same name. The key-based
 * methods bind their arguments directly. UpdateAmount and UpdateOrInsertEntity add a delta to
 * AMOUNT rather than overwrite it; UpdateOrInsertEntity inserts through InsertPrepare when no row
 * matched. The finders join stock rows to PRS_PACKAGEDICTIONARY_RECORD for package names, codes
 * and the stop flag.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ProvideService
{
    public class PackageListStorageDAO : IEntityDAO
    {
        /// <summary>
        /// Every method reads this field, so it must be set through the IDataAccess constructor
        /// before any call is made.
        /// </summary>
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// Leaves data null, so any method called on an instance built this way fails when it
        /// reaches data.
        /// </summary>
        public PackageListStorageDAO() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PackageListStorageDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region IEntityDAO 成员
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = @"INSERT INTO PRS_PACKAGELISTSTORAGE(AMOUNT, BATCHSERIAL, DESINFECTIONPRICE, OFFICEID, PACKAGEID, PROVIDEPRICE,BELONGOFFICEID,VALIDITYDATE)" +
                     " values (" +
                     " @AMOUNT, @BATCHSERIAL, @DESINFECTIONPRICE, @OFFICEID, @PACKAGEID, @PROVIDEPRICE,@BELONGOFFICEID,@VALIDITYDATE)";

                // Each ParamField names a SQL parameter and the DataRow column its value is taken
                // from. Every row passed in must therefore carry all eight columns.
                ParamField[] Params = new ParamField[] { 
				new ParamField("@AMOUNT","AMOUNT"),
				new ParamField("@BATCHSERIAL","BATCHSERIAL"),
				new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
				new ParamField("@OFFICEID","OFFICEID"),
				new ParamField("@PACKAGEID","PACKAGEID"),
				new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@VALIDITYDATE","VALIDITYDATE")
				};
                sqlStruct.ParamFields = Params;

                // The statement is built once and reused for each row of the table named
                // DataSetTable.PRS_PACKAGELISTSTORAGE. A table with no rows writes nothing.
                foreach (DataRow dr in entityData.Tables[DataSetTable.PRS_PACKAGELISTSTORAGE].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 更新或者插入数据
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateOrInsertEntity(DataSet entityData)
        {
            SqlStruct queryUpdate = null;
            int result = 0;
            int result1 = 0;
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Adds the row's AMOUNT to the stored amount for the four-part key of office,
                // package, batch and belonging office. A negative AMOUNT lowers stock, and unlike
                // UpdateAmount no stock check runs first.
                string srtSql_2 = "UPDATE PRS_PACKAGELISTSTORAGE SET AMOUNT = AMOUNT + @AMOUNT WHERE OFFICEID=@OFFICEID AND PACKAGEID=@PACKAGEID AND BATCHSERIAL=@BATCHSERIAL AND BELONGOFFICEID = @BELONGOFFICEID ";
                // Rows come from the first table of the DataSet by position, not from the table
                // looked up by name as in insertEntity.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The collection is shared across iterations and is emptied here, so each row
                    // binds only its own five values.
                    parameters.Clear();
                    parameters.Add("@AMOUNT", dr["AMOUNT"]);
                    parameters.Add("@OFFICEID", dr["OFFICEID"]);
                    parameters.Add("@PACKAGEID", dr["PACKAGEID"]);
                    parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);
                    parameters.Add("@BELONGOFFICEID", dr["BELONGOFFICEID"]);
                    result = data.ExecuteNonQuery(srtSql_2, parameters);
                    // Zero affected rows means no stock row exists yet for this key. For example,
                    // AMOUNT 5 for a new batch inserts a row holding 5, while an existing row
                    // holding 10 becomes 15 and no insert happens.
                    if (result == 0)
                    {
                        // The insert also reads DESINFECTIONPRICE, PROVIDEPRICE and VALIDITYDATE
                        // from the row; the update above ignores those columns for rows that
                        // already exist.
                        queryUpdate = InsertPrepare();
                        result1 = data.ExecuteNonQuery(dr, queryUpdate);

                        // An insert reporting zero rows raises an exception, which the catch below
                        // wraps.
                        if (0 == result1)
                        {
                            throw new Exception("插入失败！");
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Every failure, including the one raised above, becomes a LogonException that
                // keeps the message and the inner exception. This method opens no transaction, so
                // rows handled before the failure are not undone here.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入信息预备
        /// </summary>
        /// <returns></returns>
        private SqlStruct InsertPrepare()
        {
            SqlStruct sqlStruct = new SqlStruct();
            sqlStruct.SqlString = @"INSERT INTO PRS_PACKAGELISTSTORAGE(AMOUNT, BATCHSERIAL, DESINFECTIONPRICE, OFFICEID, PACKAGEID, PROVIDEPRICE,BELONGOFFICEID,VALIDITYDATE)" +
                 " values (" +
                 " @AMOUNT, @BATCHSERIAL, @DESINFECTIONPRICE, @OFFICEID, @PACKAGEID, @PROVIDEPRICE,@BELONGOFFICEID,@VALIDITYDATE)";

            ParamField[] Params = new ParamField[] { 
				new ParamField("@AMOUNT","AMOUNT"),
				new ParamField("@BATCHSERIAL","BATCHSERIAL"),
				new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
				new ParamField("@OFFICEID","OFFICEID"),
				new ParamField("@PACKAGEID","PACKAGEID"),
				new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@VALIDITYDATE","VALIDITYDATE")
				};
            sqlStruct.ParamFields = Params;
            return sqlStruct;
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();


                // Overwrites amount, prices, belonging office and validity date with the row's
                // values. The match uses only office, package and batch, so BELONGOFFICEID can
                // change, and every row sharing those three values is updated.
                sqlStruct.SqlString = @"UPDATE PRS_PACKAGELISTSTORAGE SET AMOUNT=@AMOUNT,DESINFECTIONPRICE=@DESINFECTIONPRICE,PROVIDEPRICE=@PROVIDEPRICE,BELONGOFFICEID=@BELONGOFFICEID,VALIDITYDATE=@VALIDITYDATE" +
                    " where  OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID and BATCHSERIAL=@BATCHSERIAL " +
                    " ";

                // The list also carries the three WHERE key columns, so each row must hold both
                // the new values and its key.
                ParamField[] Params = new ParamField[] { 
				new ParamField("@AMOUNT","AMOUNT"),
				new ParamField("@BATCHSERIAL","BATCHSERIAL"),
				new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
				new ParamField("@OFFICEID","OFFICEID"),
				new ParamField("@PACKAGEID","PACKAGEID"),
				new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@VALIDITYDATE","VALIDITYDATE")
				};
                sqlStruct.ParamFields = Params;

                // The affected-row count is not checked, so a row with no matching record passes
                // silently.
                foreach (DataRow dr in entityData.Tables[DataSetTable.PRS_PACKAGELISTSTORAGE].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // BELONGOFFICEID is not in the condition, so the rows of every belonging office
                // for that office, package and batch are removed.
                sqlStruct.SqlString = @"DELETE FROM PRS_PACKAGELISTSTORAGE " +
                    " where OFFICEID=@OFFICEID and PACKAGEID=@PACKAGEID and BATCHSERIAL=@BATCHSERIAL " +
                    " ";

                // Only the three key columns are read from each row.
                ParamField[] Params = new ParamField[] { 
				new ParamField("@OFFICEID","OFFICEID"),
				new ParamField("@PACKAGEID","PACKAGEID"),
				new ParamField("@BATCHSERIAL","BATCHSERIAL")
				};
                sqlStruct.ParamFields = Params;

                foreach (DataRow dr in entityData.Tables[DataSetTable.PRS_PACKAGELISTSTORAGE].Rows)
                {
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据主键进行查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string sqlSelect = "";
                QueryParameterCollection Params;
                DataSet dsResult = new DataSet();

                // KeyValue is positional: index 0 is the office, 1 the package and 2 the batch
                // serial. A list with fewer than three items fails at the ArrayList indexer.
                sqlSelect = @"SELECT * from PRS_PACKAGELISTSTORAGE " +
                    "WHERE " +
                    "OFFICEID=@OFFICEID AND " +
                    "PACKAGEID=@PACKAGEID AND " +
                    "BATCHSERIAL=@BATCHSERIAL";
                Params = new QueryParameterCollection(3);
                Params.Add("@OFFICEID", KeyValue[0]);
                Params.Add("@PACKAGEID", KeyValue[1]);
                Params.Add("@BATCHSERIAL", KeyValue[2]);

                // Results fill the table named DataSetTable.PRS_PACKAGELISTSTORAGE. There can be
                // several rows, one per belonging office.
                data.ExecuteDataset(sqlSelect, Params, dsResult, DataSetTable.PRS_PACKAGELISTSTORAGE);

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            try
            {
                // The single value is the office, the leading key: every batch of its stock is read.
                string strSql = @"SELECT * FROM PRS_PACKAGELISTSTORAGE "
				+ " WHERE " 
				 + " OFFICEID=@OFFICEID" 
				;
                QueryParameterCollection Parms = new QueryParameterCollection(1);
				Parms.Add("@OFFICEID",strKeyValue); 
                DataSet dSet = new DataSet();
                data.ExecuteDataset(strSql, Parms, dSet, DataSetTable.PRS_PACKAGELISTSTORAGE);
                return dSet;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询所有PRS_PACKAGELISTSTORAGE
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                string sqlSelect = "";
                DataSet dsResult = new DataSet();

                // Reads the whole table with no filter or ordering.
                sqlSelect = @"SELECT * from PRS_PACKAGELISTSTORAGE";
                data.ExecuteDataset(sqlSelect, dsResult, DataSetTable.PRS_PACKAGELISTSTORAGE);

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 根据主键删除PRS_PACKAGELISTSTORAGE
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {

            try
            {
                // The single value is the office, the leading key: every batch of its stock is deleted.
                string strSql = @"Delete FROM PRS_PACKAGELISTSTORAGE "
				+ " WHERE " 
				 + " OFFICEID=@OFFICEID"
				;
                QueryParameterCollection Parms = new QueryParameterCollection(1);
				Parms.Add("@OFFICEID",strKeyValue); 
                data.ExecuteNonQuery(strSql, Parms);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 修改库存数量
        /// <summary>
        /// 修改库存数量
        /// </summary>
        public void UpdateAmount(string officeId, int packageId, string batchseria, int amount, string belongOfficeId)
        {
            string strSqlUpdate = "";
            int result = 0;
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                // A negative amount is a withdrawal and is checked against current stock first.
                // Zero or positive amounts go straight to the update.
                if (Convert.ToInt32(amount) < 0)
                {
                    DataSet dsInfo = new DataSet();

                    // The join to the dictionary supplies PACKAGENAME for the error message. If
                    // the stock row or its dictionary entry is missing, the result is empty.
                    strSqlUpdate = " SELECT A.AMOUNT,B.PACKAGENAME " +
                        " FROM " + DataSetTable.PRS_PACKAGELISTSTORAGE + " A," + DataSetTable.PRS_PACKAGEDICTIONARY_RECORD + "  B" +
                        " WHERE OFFICEID=@OFFICEID AND A.PACKAGEID = @PACKAGEID AND BATCHSERIAL=@BATCHSERIAL AND BELONGOFFICEID = @BELONGOFFICEID" +
                        " AND A.PACKAGEID = B.PACKAGEID";
                    parameters.Add("@OFFICEID", officeId);
                    parameters.Add("@PACKAGEID", packageId);
                    parameters.Add("@BATCHSERIAL", batchseria);
                    parameters.Add("@BELONGOFFICEID", belongOfficeId);
                    data.ExecuteDataset(strSqlUpdate, parameters, dsInfo);
                    if (dsInfo.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned row is checked. With stock 3 and amount -5, 3 <
                        // 5 and the insufficient-stock exception names the package. With stock 5
                        // and amount -5 the check passes and the update leaves 0.
                        if (Convert.ToInt32(dsInfo.Tables[0].Rows[0]["AMOUNT"]) < -1 * amount)
                        {
                            throw new Exception("<" + dsInfo.Tables[0].Rows[0]["PACKAGENAME"].ToString() + ">库存不足，不能完成此操作!");
                        }
                    }
                    else
                    {
                        // No row matched, so the exception names the packageId that was requested.
                        throw new Exception("没有编号为：" + packageId + "的消毒包！");
                    }
                }

                // For positive amounts nothing checks beforehand that the row exists. A missing
                // row shows up as zero affected rows below.
                strSqlUpdate = "UPDATE " + DataSetTable.PRS_PACKAGELISTSTORAGE + " SET AMOUNT = AMOUNT + @AMOUNT" +
                    " WHERE OFFICEID=@OFFICEID AND PACKAGEID = @PACKAGEID AND BATCHSERIAL=@BATCHSERIAL AND BELONGOFFICEID = @BELONGOFFICEID";

                // Removes the four parameters of the check query before the same names are added
                // again together with @AMOUNT.
                parameters.Clear();
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@OFFICEID", officeId);
                parameters.Add("@PACKAGEID", packageId);
                parameters.Add("@BATCHSERIAL", batchseria);
                parameters.Add("@BELONGOFFICEID", belongOfficeId);
                result = data.ExecuteNonQuery(strSqlUpdate, parameters);
                if (0 == result)
                {
                    throw new Exception("更新失败！");
                }
            }
            catch (Exception ex)
            {
                // Both thrown messages reach the caller wrapped in LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询消毒包的信息
        /// <summary>
        /// 查询编号为packageId 对应的信息
        /// </summary>
        public DataSet FindPackageInfo(string officeId, string strValue, string belongOfficeId)
        {
            try
            {
                string strSqlSelect = string.Empty;
                DataSet dsResult = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();

                // A null or empty search value lists every in-stock package (AMOUNT > 0) that is
                // not stopped (STOPFLAG = 0) for the office and belonging office, ordered by
                // package name.
                if (strValue == string.Empty || null == strValue)
                {
                    strSqlSelect = "SELECT A.*,B.* FROM "
                        + DataSetTable.PRS_PACKAGEDICTIONARY_RECORD
                        + " A," + DataSetTable.PRS_PACKAGELISTSTORAGE + "  B"
                        + " WHERE A.PACKAGEID = B.PACKAGEID AND B.OFFICEID = :OFFICEID AND B.AMOUNT > 0 AND B.BELONGOFFICEID = :BELONGOFFICEID AND A.STOPFLAG =0 "
                        + " ORDER BY A.PACKAGENAME";
                }
                else
                {
                    // Otherwise the package must also match the search prefix on SPELLNO, CODENO,
                    // CUSTOMNO or STROKENO, in either its lowercase or its uppercase form.
                    strSqlSelect = "SELECT A.*,B.* FROM "
                        + DataSetTable.PRS_PACKAGEDICTIONARY_RECORD
                        + " A," + DataSetTable.PRS_PACKAGELISTSTORAGE + "  B"
                        + " WHERE A.PACKAGEID = B.PACKAGEID AND B.OFFICEID = :OFFICEID AND B.AMOUNT > 0 AND B.BELONGOFFICEID = :BELONGOFFICEID"
                        + " AND (A.SPELLNO LIKE :LOWERVALUE OR A.SPELLNO LIKE :UPPERVALUE"
                        + " OR A.CODENO LIKE :LOWERVALUE OR A.CODENO LIKE :UPPERVALUE"
                        + " OR A.CUSTOMNO LIKE :LOWERVALUE OR A.CUSTOMNO LIKE :UPPERVALUE"
                        + " OR A.STROKENO LIKE :LOWERVALUE OR A.STROKENO LIKE :UPPERVALUE) AND A.STOPFLAG=0 "
                        + " ORDER BY A.PACKAGENAME";
                    // Turns the value into prefix patterns; for example "ab" gives "ab%" and
                    // "AB%". A mixed-case value such as "aB" matches only stored codes that are
                    // all lowercase or all uppercase.
                    parameters.Add(":LOWERVALUE", strValue.ToLower() + "%");
                    parameters.Add(":UPPERVALUE", strValue.ToUpper() + "%");
                }
                // Office and belonging office are bound in both branches, after the optional
                // search patterns.
                parameters.Add(":OFFICEID", officeId);
                parameters.Add(":BELONGOFFICEID", belongOfficeId);
                data.ExecuteDataset(strSqlSelect, parameters, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region 根据科室编码和消毒包编号，编号批次号查询相应信息
        /// <summary>
        /// 根据科室编码和消毒包编号，编号批次号查询相应信息
        /// </summary>
        public DataSet FindListStorageInfo(string officeID, int packageID, string belongOfficeID)
        {
            string sqlSelect = string.Empty;
            DataSet dsResult = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Returns one row per batch for the office, package and belonging office, ordered
                // by batch serial and extended with package name and codes. Stopped packages are
                // excluded. Batches with zero stock stay in, because AMOUNT is not filtered.
                sqlSelect = " SELECT A.*,B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.SPECS "
                    + " FROM " + DataSetTable.PRS_PACKAGELISTSTORAGE + " A," + DataSetTable.PRS_PACKAGEDICTIONARY_RECORD + " B "
                    + " WHERE A.PACKAGEID=B.PACKAGEID AND OFFICEID = @OFFICEID AND A.PACKAGEID = @PACKAGEID AND A.BELONGOFFICEID = @BELONGOFFICEID AND B.STOPFLAG=0 "
                    + " ORDER BY A.BATCHSERIAL";
                parameters.Add("@OFFICEID", officeID);
                parameters.Add("@PACKAGEID", packageID);
                parameters.Add("@BELONGOFFICEID", belongOfficeID);
                // dsResult is replaced by the DataSet that ExecuteDataset returns.
                dsResult = data.ExecuteDataset(sqlSelect, parameters, dsResult);

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Sums AMOUNT over batches for each package and belonging office within one office. The
        /// office name comes from T_OFFICE, joined on BELONGOFFICEID, and the prices come from the
        /// dictionary rather than from the stock rows. For example, batches holding 4 and 6 of the
        /// same package and belonging office give one row with AMOUNT 10.
        /// </summary>
        public DataSet FindListStorageInfo(string officeID)
        {
            string sqlSelect = string.Empty;
            DataSet dsResult = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                sqlSelect = " SELECT B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.SPECS,B.UNIT,SUM(A.AMOUNT)  AMOUNT,A.BELONGOFFICEID,B.DESINFECTIONPRICE,"
                    + " A.OFFICEID,A.PACKAGEID,B.PROVIDEPRICE,T_OFFICE.OFFICE "
                    + " FROM " + DataSetTable.PRS_PACKAGELISTSTORAGE + " A," + DataSetTable.PRS_PACKAGEDICTIONARY_RECORD + " B,T_OFFICE "
                    + " WHERE A.PACKAGEID=B.PACKAGEID AND A.OFFICEID = @OFFICEID AND A.BELONGOFFICEID = T_OFFICE.OFFICEID AND B.STOPFLAG=0 "
                    + " GROUP BY B.PACKAGENAME,B.SPELLNO,B.STROKENO,B.CUSTOMNO,B.SPECS,B.UNIT,A.BELONGOFFICEID,B.DESINFECTIONPRICE, "
                    + " A.OFFICEID,A.PACKAGEID,B.PROVIDEPRICE,T_OFFICE.OFFICE "
                    + " ORDER BY B.PACKAGENAME";
                parameters.Add("@OFFICEID", officeID);
                dsResult = data.ExecuteDataset(sqlSelect, parameters, dsResult);

                return dsResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
