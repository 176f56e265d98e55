/*
 * Hands out sequential numbers for inpatient records from counter rows in the database. Most
 * methods run the same three steps, either on H_INHOS_MAXID keyed by a BUSINESSMARK or on
 * H_PATIENTBUSINESSID keyed by an INHOSID: increment the counter, insert a seed row when the
 * increment touched nothing, then read the counter back. Admission and case numbers first try to
 * reuse entries from H_DELINHOS_INFO, and invoice numbers come from batches in T_OPERATOR_INVOICE.
 * Overloads given an IDataAccess work on the caller's connection, while the parameterless ones
 * open their own connection and SingleTransaction and close it in finally. Errors are rethrown as
 * LogonException, with the original kept as the inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Only static methods besides the empty constructor, and no state is kept between calls; every
    /// counter lives in the database tables.
    /// </summary>
    public class InHosMaxSerialNo
    {
        public InHosMaxSerialNo()
        {
        }

        #region 最大序列



        /// <summary>
        /// Generic counter for any BUSINESSMARK the caller supplies. It opens no transaction of its
        /// own, so the increment and the read-back are grouped only if the caller's IDataAccess is
        /// already inside one. The value comes back as a plain decimal string with no padding,
        /// unlike most other methods here.
        /// </summary>
        public static string GetMaxSerialNo(Sylatro.Data.IDataAccess data, string OperationMarkName)
        {

            int iMax = 0;
            string strSql = string.Empty;
            try
            {
                // Incrementing before reading means the SELECT below returns the value after this
                // call's own increment, not the previous one.
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK=:BUSINESSMARK";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":BUSINESSMARK", OperationMarkName);
                int iRowCount = data.ExecuteNonQuery(strSql, parameters);

                // Zero affected rows means the mark has no row yet. The seed row is inserted with
                // MAXID 1 because this call's increment did not land, so the seed itself is the
                // number returned. The first call for a new mark yields "1" and the next "2".
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES(:BUSINESSMARK ,1,'')";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add(":BUSINESSMARK", OperationMarkName);
                    data.ExecuteNonQuery(strSql, parameters);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK=:BUSINESSMARK";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":BUSINESSMARK", OperationMarkName);
                object obj = data.ExecuteScalar(strSql, parameters);
                // Convert.ToInt32 turns the scalar into an int before formatting. A counter above
                // Int32.MaxValue would throw OverflowException here, and the catch below rewraps
                // it.
                iMax = Convert.ToInt32(obj);

                return iMax.ToString();

            }
            catch (Exception ex)
            {
                // The caller sees a LogonException whose message is a fixed prefix plus the
                // original message; the original exception is kept as InnerException.
                throw new LogonException("获取最大序列号失败！原因：\r\n" + ex.Message, ex);
            }
        }

        #endregion

        #region 获取最大交款记录的交款序号
        /// <summary>
        /// 获取最大交款记录的交款序号
        /// </summary>
        public static string GetMaxAdvanceID(Sylatro.Data.IDataAccess data)
        {
            string strMax = string.Empty;
            string strSql = string.Empty;
            try
            {
                // Same increment, seed and read steps as GetMaxSerialNo, but for the fixed mark
                // ADVANCEID and without bind parameters. A missing row is seeded with 1, so the
                // first advance number is "0000000001".
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='ADVANCEID'";
                int iRowCount = data.ExecuteNonQuery(strSql);

                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('ADVANCEID',1,'交款记录的交款序号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='ADVANCEID'";
                // PadLeft only widens, so 42 becomes "0000000042", while a value with more than
                // ten digits is returned unchanged.
                strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大交款记录的交款序号！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大临时住院号
        /// <summary>
        /// //获取最大住院号
        /// </summary>
        public static string GetMaxTemporaryInHosID(Sylatro.Data.IDataAccess data)
        {
            string strMax = string.Empty;
            string strSql = "";
            try
            {
                // Read-only lookup that picks the smallest INHOSID in H_DELINHOS_INFO not yet
                // reused, or else the next counter value, and writes nothing. Repeated calls
                // return the same number until GetMaxInHosID or another writer changes these
                // tables, so the result previews what GetMaxInHosID would take.
                strSql = "SELECT INHOSID FROM H_DELINHOS_INFO WHERE AGAINUSEMARK=0 ORDER BY INHOSID ASC ";
                DataSet ds = new DataSet();
                ds = data.ExecuteDataset(strSql);
                // Because of ORDER BY INHOSID ASC, row 0 is the lowest released number, so
                // released numbers are offered smallest first.
                if (ds.Tables[0].Rows.Count != 0)
                {
                    strMax = ds.Tables[0].Rows[0]["INHOSID"].ToString().PadLeft(10, '0');
                }
                else
                {
                    // MAXID+1 is computed in the query without updating the row, matching what the
                    // increment in GetMaxInHosID would produce next. For example, MAXID 57 gives
                    // "0000000058".
                    strSql = "SELECT MAXID+1 AS MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='INHOSID'";
                    strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                }
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大住院号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大住院号
        /// <summary>
        /// //获取最大住院号
        /// </summary>
        public static string GetMaxInHosID(Sylatro.Data.IDataAccess data)
        {
            string strMax = string.Empty;
            string strSql = "";
            try
            {
                // Makes the same choice as GetMaxTemporaryInHosID, but consumes the number it
                // returns. A reused INHOSID is flagged, and a fresh one advances the INHOSID
                // counter.
                strSql = "SELECT INHOSID FROM H_DELINHOS_INFO WHERE AGAINUSEMARK=0 ORDER BY  INHOSID ASC ";
                DataSet ds = new DataSet();
                ds = data.ExecuteDataset(strSql);
                if (ds.Tables[0].Rows.Count != 0)
                {
                    strMax = ds.Tables[0].Rows[0]["INHOSID"].ToString().PadLeft(10, '0');
                    // Setting AGAINUSEMARK to 1 drops the row from the AGAINUSEMARK=0 query above,
                    // so the same released number is not handed out twice. The padded ten-digit
                    // string is what gets bound as :INHOSID.
                    strSql = "UPDATE H_DELINHOS_INFO SET AGAINUSEMARK=1 WHERE INHOSID=:INHOSID";
                    QueryParameterCollection parameters = new QueryParameterCollection(1);
                    parameters.Add(":INHOSID", strMax);
                    data.ExecuteNonQuery(strSql, parameters);
                }
                else
                {
                    strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='INHOSID'";
                    int iRowCount = data.ExecuteNonQuery(strSql);

                    // Here the seed is 0, not 1. On a database with no INHOSID row, the first call
                    // returns "0000000000" and the next "0000000001".
                    if (iRowCount <= 0)
                    {
                        strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                        strSql += " VALUES('INHOSID',0,'最大住院号')";
                        data.ExecuteNonQuery(strSql);
                    }

                    strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='INHOSID'";
                    strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                }
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大住院号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取当前的可使用的发票号(不更新发票领用)
        /// <summary>
        /// 获取当前可使用的发票号及剩余张数
        /// </summary>
        public static string GetCurTemporaryInvoiceNo(Sylatro.Data.IDataAccess data, string InvoiceType, string OperatorID, ref int RemainNumber)
        {
            string receiveMode = SystemInfo.SystemConfigs["出院发票领用方式"].DefaultValue;
            int surplusTotal = 0;
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            // Capacity 2 covers the per-operator branch; the pooled branch adds only the invoice
            // type.
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            long currNumber = 0L;

            // Batches are pooled across operators only when the invoice type is 出院发票 and the
            // setting read above is "1". Every other combination limits the query to OperatorID's
            // own batches.
            if (InvoiceType == "出院发票" && receiveMode == "1")
            {
                // A batch qualifies only if it has stock left and a current number not past its
                // end. Rows are ordered by ID, so the batch with the lowest ID is the one used.
                strSql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID";
                parameters.Add(":INVOICETYPE", InvoiceType);
            }
            else
            {
                strSql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE  AND OPERATORID=:OPERATORID AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID";
                parameters.Add(":INVOICETYPE", InvoiceType);
                parameters.Add(":OPERATORID", OperatorID);
            }
            // This ExecuteDataset overload fills the DataSet passed in; Tables[0] holds the
            // qualifying batch rows.
            data.ExecuteDataset(strSql, parameters, ds);
            if (ds.Tables[0].Rows.Count == 0)
            {
                // With no qualifying batch, the method returns "" and leaves RemainNumber as the
                // caller passed it.
                return "";
            }

            currNumber = Convert.ToInt64(ds.Tables[0].Rows[0]["CURRNUMBER"]);
            // Only the first batch is checked. A row whose CURRNUMBER already exceeds ENDNUMBER
            // also yields "", with RemainNumber untouched.
            if (currNumber > Convert.ToInt64(ds.Tables[0].Rows[0]["ENDNUMBER"]))
            {
                return "";
            }

            // When the first batch is on its last number, RemainNumber is 1 and other batches are
            // not counted. Otherwise it is the sum of SURPLUSNUMBER over every returned row:
            // batches with 30 and 50 left give 80.
            if (currNumber == Convert.ToInt64(ds.Tables[0].Rows[0]["ENDNUMBER"]))
            {
                RemainNumber = 1;
            }
            else
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    surplusTotal += Convert.ToInt32(row["SURPLUSNUMBER"]);
                }
                RemainNumber = surplusTotal;
            }
            // Nothing is written back, so the number is not consumed. If nothing changes in
            // between, GetCurInvoiceNo later returns the same value when it takes it; CURRNUMBER
            // 1234 gives "0000001234".
            return currNumber.ToString().PadLeft(10, '0');
        }

        /// <summary>
        /// 获取当前可使用的发票号,格式为"发票号-剩余张数"
        /// </summary>
        public static string GetCurTemporaryInvoiceNo(Sylatro.Data.IDataAccess data, string InvoiceType, string OperatorID)
        {
            // Combines the two outputs as "number-remaining", for example "0000001234-80". An
            // empty number comes back as "" without the dash.
            int remainNumber = 0;
            string strCurNo = GetCurTemporaryInvoiceNo(data, InvoiceType, OperatorID, ref remainNumber);
            if (strCurNo == "")
            {
                return "";
            }
            return strCurNo + "-" + remainNumber;
        }
        #endregion

        #region  获取当前的可使用的出院发票号并更新发票领用

        /// <summary>
        /// Consuming counterpart of GetCurTemporaryInvoiceNo. It selects the batch the same way,
        /// then advances that batch by one number and returns the number it held before.
        /// </summary>
        public static string GetCurInvoiceNo(Sylatro.Data.IDataAccess data, string InvoiceType, string OperatorID)
        {
            string receiveMode = SystemInfo.SystemConfigs["出院发票领用方式"].DefaultValue;
            string strSql;
            DataSet ds = new DataSet();

            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                if (InvoiceType == "出院发票" && receiveMode == "1")
                {
                    strSql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID";
                    parameters.Add(":INVOICETYPE", InvoiceType);
                }
                else
                {
                    strSql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE  AND OPERATORID=:OPERATORID AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID";
                    parameters.Add(":INVOICETYPE", InvoiceType);
                    parameters.Add(":OPERATORID", OperatorID);
                }
                data.ExecuteDataset(strSql, parameters, ds);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // Unlike the preview method, an empty batch list throws here instead of
                    // returning "".
                    throw new LogonException("您已经没有可用发票,请先领用发票!");
                }

                long currNumber = Convert.ToInt64(ds.Tables[0].Rows[0]["CURRNUMBER"]);
                // A first batch whose CURRNUMBER is past ENDNUMBER stops the call, even if later
                // batches in the result still have numbers.
                if (currNumber > Convert.ToInt64(ds.Tables[0].Rows[0]["ENDNUMBER"])) throw new LogonException("发票已经用完！请重新领取发票");

                // Only the first row, identified by its ID, is updated. CURRNUMBER is written back
                // as a ten-digit padded string and SURPLUSNUMBER drops by one. With current 1234
                // and 50 left, it stores "0000001235" and 49, and the call returns "0000001234".
                strSql = "UPDATE T_OPERATOR_INVOICE SET CURRNUMBER=:CURRNUMBER,SURPLUSNUMBER=:SURPLUSNUMBER WHERE ID=:ID";
                parameters.Clear();
                parameters.Add(":CURRNUMBER", Convert.ToString(currNumber + 1).PadLeft(10, '0'));
                parameters.Add(":SURPLUSNUMBER", Convert.ToInt32(ds.Tables[0].Rows[0]["SURPLUSNUMBER"]) - 1);
                parameters.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                int count = data.ExecuteNonQuery(strSql, parameters);
                // A zero row count means the batch row was not matched by ID at update time. That
                // is raised as an error rather than returning a number that was never recorded as
                // used.
                if (count <= 0)
                {
                    throw new LogonException("您还没领取发票,请先领用发票!");
                }

                return currNumber.ToString().PadLeft(10, '0');
            }
            catch (Exception ex)
            {
                // Every exception, including the LogonExceptions thrown above, is rewrapped with
                // its own message and no prefix, so the caller sees the same text either way.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大诊疗号
        /// <summary>
        /// 获取最大诊疗号
        /// </summary>
        /// <returns>大诊疗号</returns>
        public static string GetMaxDiagnoseID()
        {
            string strMax = string.Empty;
            string strSql = string.Empty;
            // Uses its own connection and transaction, independent of any caller. The increment
            // and read commit together or are undone together by Rollback, and the connection
            // closes in finally on both paths.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                strSql = "UPDATE T_REG_MAXVALUE SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARk='DIAGNOSEID'";
                int iRowCount = data.ExecuteNonQuery(strSql);

                // T_REG_MAXVALUE is never seeded here. If no DIAGNOSEID row exists, the method
                // throws and the transaction is rolled back.
                if (iRowCount <= 0)
                {
                    throw new Exception("获取最大诊疗号失败!");
                }

                strSql = "SELECT MAXVALUE FROM T_REG_MAXVALUE WHERE OPERATIONMARK='DIAGNOSEID'";
                strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                trans.Commit();
                return strMax;
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so a failed call leaves MAXVALUE as it was and
                // no number is skipped.
                trans.Rollback();
                throw new LogonException("获取最大诊疗号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 开病床可分配证明编号
        /// <summary>
        /// 获取最大预约号
        /// </summary>
        public static string GetMaxBespeakRecordID(Sylatro.Data.IDataAccess data)
        {
            string strMax = string.Empty;
            string strSql = string.Empty;
            try
            {
                // Counter under the mark BESPEAKRECORDID on the caller's connection. A missing row
                // is seeded with 0, so the first result after seeding is "0000000000".
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='BESPEAKRECORDID'";
                int iRowCount = data.ExecuteNonQuery(strSql);

                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('BESPEAKRECORDID',0,'最大预约号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='BESPEAKRECORDID'";
                strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大预约号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大召回ID
        /// <summary>
        /// 获取最大召回ID号
        /// </summary>
        public static string GetMaxBalancdReturnID(Sylatro.Data.IDataAccess data)
        {
            string strMax = string.Empty;
            string strSql = string.Empty;
            try
            {
                // Same steps for the mark RETURNID: seeded with 0, padded to ten digits, with no
                // transaction of its own.
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='RETURNID'";
                int iRowCount = data.ExecuteNonQuery(strSql);

                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('RETURNID',0,'召回ID')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='RETURNID'";
                strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大结算召回号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大结算ID号(发票号)
        /// <summary>
        /// 获取最大结算ID号(发票号)
        /// </summary>
        public static int GetMaxBalancdID(Sylatro.Data.IDataAccess data)
        {
            int strMax;
            string strSql = string.Empty;
            try
            {
                // Counter for the mark BalanceID. Unlike the string-returning methods, the value
                // comes back as an unpadded int, and a missing row is seeded with 0, so the first
                // result is 0.
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='BalanceID'";
                int iRowCount = data.ExecuteNonQuery(strSql);

                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('BalanceID',0,'结算ID')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='BalanceID'";
                strMax = Convert.ToInt32(data.ExecuteScalar(strSql));
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大结算号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion
        #region 获取住院发票临时号
        /// <summary>
        /// 获取住院发票临时号
        /// </summary>
        public static int GetMaxInvoiceIDTemp(Sylatro.Data.IDataAccess data)
        {
            int strMax;
            string strSql = string.Empty;
            try
            {
                // Identical to GetMaxBalancdID except for the mark InvoiceID_tmp, so the two
                // counters advance independently.
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='InvoiceID_tmp'";
                int iRowCount = data.ExecuteNonQuery(strSql);

                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('InvoiceID_tmp',0,'医保预结算发票号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='InvoiceID_tmp'";
                strMax = Convert.ToInt32(data.ExecuteScalar(strSql));
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大临时发票号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取在院病人费用记录最大明细号
        /// <summary>
        /// Per-patient counter: each INHOSID has one H_PATIENTBUSINESSID row whose MAXDETAILACCOUNT
        /// numbers that patient's charge details. This overload owns its connection and
        /// transaction, so its increment commits on its own, separate from any work the caller does
        /// elsewhere.
        /// </summary>
        public static string GetMaxDetailAccountID(string InHosID)
        {
            string strMax = string.Empty;
            string strSql = string.Empty;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                strSql = "UPDATE H_PATIENTBUSINESSID SET MAXDETAILACCOUNT=MAXDETAILACCOUNT+1 WHERE INHOSID=:INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                int iRowCount = data.ExecuteNonQuery(strSql, parameters);

                // A new patient row starts MAXDETAILACCOUNT at 1 and MAXBILLID at 0. The first
                // detail number is "00001", and GetMaxBillID's first increment on the same row
                // also gives bill "00001".
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_PATIENTBUSINESSID(INHOSID,MAXDETAILACCOUNT,MAXBILLID)";
                    strSql += " VALUES(:INHOSID,1,0)";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add(":INHOSID", InHosID);
                    data.ExecuteNonQuery(strSql, parameters);
                }

                strSql = "SELECT MAXDETAILACCOUNT FROM H_PATIENTBUSINESSID  WHERE INHOSID=:INHOSID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                strMax = data.ExecuteScalar(strSql, parameters).ToString();
                trans.Commit();
                // Padding here is five digits, shorter than the ten used for hospital-wide
                // counters; values above 99999 come back longer than five characters.
                return strMax.PadLeft(5, '0');
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException("获取在院病人费用记录最大明细号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取在院病人费用记录最大明细号
        /// </summary>
        public static string GetMaxDetailAccountID(Sylatro.Data.IDataAccess data, string InHosID)
        {
            // Same steps as the overload above, but on the caller's connection with no transaction
            // and no Close. The caller decides commit and rollback and keeps ownership of data.
            try
            {
                string strMax;
                string strSql = "UPDATE H_PATIENTBUSINESSID SET MAXDETAILACCOUNT=MAXDETAILACCOUNT+1 WHERE INHOSID=:INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                int iRowCount = data.ExecuteNonQuery(strSql, parameters);

                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_PATIENTBUSINESSID(INHOSID,MAXDETAILACCOUNT,MAXBILLID)";
                    strSql += " VALUES(:INHOSID,1,0)";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add(":INHOSID", InHosID);
                    data.ExecuteNonQuery(strSql, parameters);
                }

                strSql = "SELECT MAXDETAILACCOUNT FROM H_PATIENTBUSINESSID  WHERE INHOSID=:INHOSID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                strMax = data.ExecuteScalar(strSql, parameters).ToString();
                return strMax.PadLeft(5, '0');
            }
            catch (Exception ex)
            {
                throw new LogonException("获取在院病人费用记录最大明细号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大住院病人药品记录序号

        /// <summary>
        /// Counter for the mark H_INHOSLEECHDOM_RECORD in its own transaction. A missing row is
        /// seeded with 0 and the result is unpadded, so the first value is "0".
        /// </summary>
        public static string GetMaxOrderID()
        {
            string strMax = string.Empty;
            string strSql = string.Empty;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='H_INHOSLEECHDOM_RECORD'";
                int iRowCount = data.ExecuteNonQuery(strSql);
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('H_INHOSLEECHDOM_RECORD',0,'最大住院病人药品记录序号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='H_INHOSLEECHDOM_RECORD'";
                strMax = data.ExecuteScalar(strSql).ToString();
                trans.Commit();
                return strMax.ToString();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException("获取最大住院病人药品记录序号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取最大住院病人药品记录序号
        /// </summary>
        public static string GetMaxOrderID(Sylatro.Data.IDataAccess data)
        {
            // Caller-connection variant of the method above: same mark and seed, no transaction
            // handling, and the connection is left open.
            try
            {
                string strMax;
                string strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='H_INHOSLEECHDOM_RECORD'";
                int iRowCount = data.ExecuteNonQuery(strSql);
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('H_INHOSLEECHDOM_RECORD',0,'最大住院病人药品记录序号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='H_INHOSLEECHDOM_RECORD'";
                strMax = data.ExecuteScalar(strSql).ToString();
                return strMax.ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大住院病人药品记录序号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取最大住院病人药品详情记录号

        /// <summary>
        /// Counter for the mark H_INHOSLEECHDOM_DETAIL, with the same own-transaction, seed-0 and
        /// unpadded behaviour as GetMaxOrderID. UpdateMaxDetailOrderID writes to this same row.
        /// </summary>
        public static string GetMaxDetailOrderID()
        {
            string strMax = string.Empty;
            string strSql = string.Empty;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='H_INHOSLEECHDOM_DETAIL'";
                int iRowCount = data.ExecuteNonQuery(strSql);
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('H_INHOSLEECHDOM_DETAIL',0,'最大住院病人药品明细记录序号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='H_INHOSLEECHDOM_DETAIL'";
                strMax = data.ExecuteScalar(strSql).ToString();
                trans.Commit();
                return strMax.ToString();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException("获取最大住院病人药品明细记录序号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取最大住院病人药品详情记录号
        /// </summary>
        public static string GetMaxDetailOrderID(Sylatro.Data.IDataAccess data)
        {
            // Caller-connection variant; it shares the counter row that UpdateMaxDetailOrderID
            // overwrites.
            try
            {
                string strMax;
                string strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='H_INHOSLEECHDOM_DETAIL'";
                int iRowCount = data.ExecuteNonQuery(strSql);
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('H_INHOSLEECHDOM_DETAIL',0,'最大住院病人药品明细记录序号')";
                    data.ExecuteNonQuery(strSql);
                }

                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='H_INHOSLEECHDOM_DETAIL'";
                strMax = data.ExecuteScalar(strSql).ToString();
                return strMax.ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大住院病人药品明细记录序号失败！原因：\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Overwrites the H_INHOS_MAXID counter for H_INHOSLEECHDOM_DETAIL with amount instead of
        /// incrementing it. The next GetMaxDetailOrderID then returns amount+1, so setting 500
        /// makes the next detail number "501".
        /// </summary>
        public static void UpdateMaxDetailOrderID(Sylatro.Data.IDataAccess data, int amount)
        {
            try
            {
                string strSql = "UPDATE H_INHOS_MAXID SET MAXID="+amount+" WHERE BUSINESSMARK='H_INHOSLEECHDOM_DETAIL'";
                int iRowCount = data.ExecuteNonQuery(strSql);
                // When no row exists yet, the inserted row starts at 0 and amount is not written
                // on this call, so a following GetMaxDetailOrderID returns "1".
                if (iRowCount == 0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('H_INHOSLEECHDOM_DETAIL',0,'最大住院病人药品明细记录序号')";
                    data.ExecuteNonQuery(strSql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大住院病人药品明细记录序号失败！原因：\r\n" + ex.Message, ex);
            }
        }

        #endregion

        #region 获取住院病人费用单据最大号
        public static string GetMaxBillID(Sylatro.Data.IDataAccess data, string InHosID)
        {
            string strMax = string.Empty;
            string strSql = "";
            try
            {
                strSql = "UPDATE H_PATIENTBUSINESSID SET MAXBILLID=MAXBILLID+1 WHERE INHOSID=:INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                int iRowCount = data.ExecuteNonQuery(strSql, parameters);
                // A missing patient row is seeded with MAXDETAILACCOUNT 0 and MAXBILLID 1. The
                // first bill is "00001", and a later GetMaxDetailAccountID on that row increments
                // 0 to 1 and also returns "00001".
                if (iRowCount <= 0)
                {
                    strSql = "INSERT INTO H_PATIENTBUSINESSID(INHOSID,MAXDETAILACCOUNT,MAXBILLID)";
                    strSql += " VALUES(:INHOSID,0,1)";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add(":INHOSID", InHosID);
                    data.ExecuteNonQuery(strSql, parameters);
                }
                strSql = "SELECT MAXBILLID  FROM H_PATIENTBUSINESSID WHERE INHOSID=:INHOSID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                strMax = data.ExecuteScalar(strSql, parameters).ToString().PadLeft(5, '0');
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取住院病人费用单据最大号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取住院病人费用单据临时最大号

        /// <summary>
        /// Preview of the next bill number: it reads MAXBILLID+1 without writing and pads to six
        /// digits, not the five used by GetMaxBillID. MAXBILLID 7 previews as "000008", while
        /// GetMaxBillID then returns "00008".
        /// </summary>
        public static string GetMaxTemporaryBillID(Sylatro.Data.IDataAccess data, string InHosID)
        {
            string strMax = string.Empty;
            string strSql = string.Empty;
            try
            {
                strSql = "SELECT * FROM H_PATIENTBUSINESSID WHERE INHOSID=:INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parameters, ds);
                // When the patient has no row, one is created with both counters at 0 and the
                // method returns "". A second call then finds the row and returns "000001".
                if (ds.Tables[0].Rows.Count == 0)
                {
                    strSql = "INSERT INTO H_PATIENTBUSINESSID(INHOSID,MAXDETAILACCOUNT,MAXBILLID)";
                    strSql += " VALUES(:INHOSID,0,0)";
                    QueryParameterCollection parameters1 = new QueryParameterCollection(1);
                    parameters1.Add(":INHOSID", InHosID);
                    data.ExecuteNonQuery(strSql, parameters1);
                }
                else
                {
                    strSql = "SELECT MAXBILLID+1 AS MAXBILLID FROM H_PATIENTBUSINESSID WHERE INHOSID=:INHOSID";
                    // Reuses parameters from the first SELECT, which still holds the :INHOSID
                    // binding.
                    strMax = data.ExecuteScalar(strSql, parameters).ToString().PadLeft(6, '0');
                }
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取住院病人费用单据临时最大号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取住院病人费用单据挂起最大号

        /// <summary>
        /// Hospital-wide counter under the mark HANGID in its own transaction. A missing row is
        /// seeded with 1 and results are padded to six digits, so the first is "000001".
        /// </summary>
        public static string GetMaxHangID()
        {
            string strMax = "";
            string strSql = "";
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='HANGID'";
                int iRowCount = data.ExecuteNonQuery(strSql);
                if (iRowCount <=0)
                {
                    strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                    strSql += " VALUES('HANGID',1,'住院病人费用挂起最大号')";
                    data.ExecuteNonQuery(strSql);
                }
                strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='HANGID'";
                strMax = data.ExecuteScalar(strSql).ToString().PadLeft(6, '0');
                trans.Commit();
                return strMax;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException("获取住院病人费用挂起最大号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 获取当前的病案号
        /// <summary>
        /// Finds the case number to offer next. It first walks released entries in H_DELINHOS_INFO
        /// by ascending ID, then falls back to the CASEID counter. Although it only previews a
        /// number, it does write: unusable released entries are flagged, and counter values already
        /// held by a patient are skipped by advancing MAXID.
        /// </summary>
        public static string GetCurTemporaryCaseID(Sylatro.Data.IDataAccess data)
        {
            string strMax = "";
            string strSql = "";
            DataSet ds = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                strSql = "SELECT ID,OLDCASEID FROM H_DELINHOS_INFO WHERE AGAINCASEID=0 ORDER BY ID ASC";
                // This ExecuteDataset overload names the result table. Rows are read from
                // Tables[0], the lowest unflagged ID first.
                ds = data.ExecuteDataset(strSql, "H_DELINHOS_INFO");
                if (ds.Tables[0].Rows.Count != 0)
                {
                    // A released entry with a blank OLDCASEID has nothing to reuse, so it is
                    // flagged AGAINCASEID=1 and the method recurses to look at the next entry.
                    if (ds.Tables[0].Rows[0]["OLDCASEID"].ToString() == "")
                    {
                        parameters.Clear();
                        strSql = "UPDATE H_DELINHOS_INFO SET AGAINCASEID=1 WHERE ID=:ID";
                        parameters.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                        data.ExecuteNonQuery(strSql, parameters);
                        strMax = GetCurTemporaryCaseID(data);
                    }
                    else
                    {

                        parameters.Clear();
                        strSql = "select Count(*) from T_Patient_Info where CASENUMBER=:CASENUMBER";
                        parameters.Add(":CASENUMBER", ds.Tables[0].Rows[0]["OLDCASEID"]);
                        // A usable old case number is one that no row in T_PATIENT_INFO holds. It
                        // is returned without flagging the entry, so repeated calls offer it
                        // again.
                        if (Convert.ToInt32(data.ExecuteScalar(strSql, parameters)) == 0)
                            strMax = ds.Tables[0].Rows[0]["OLDCASEID"].ToString();
                        else
                        {
                            // The old number is already held by a patient, so the entry is flagged
                            // and skipped. Each recursion flags one entry, so the walk ends when a
                            // free number is found or the entries run out.
                            parameters.Clear();
                            strSql = "UPDATE H_DELINHOS_INFO SET AGAINCASEID=1 WHERE ID=:ID";
                            parameters.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                            data.ExecuteNonQuery(strSql, parameters);
                            strMax = GetCurTemporaryCaseID(data);
                        }
                    }
                }
                else
                {
                    // Counter fallback: the CASEID row is created at 0 if missing, then MAXID+1 is
                    // read without being stored. With MAXID 99 the candidate is "0000000100".
                    strSql = "SELECT COUNT(*) FROM H_INHOS_MAXID WHERE BUSINESSMARK='CASEID'";
                    if (Convert.ToInt32(data.ExecuteScalar(strSql)) == 0)
                    {
                        strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                        strSql += " VALUES('CASEID',0,'病案号')";
                        data.ExecuteNonQuery(strSql);
                    }
                    strSql = "SELECT MAXID+1 FROM H_INHOS_MAXID WHERE BUSINESSMARK='CASEID'";
                    strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                    if (parameters.Count != 0)
                    {
                        parameters.Clear();
                    }
                    strSql = "SELECT COUNT(*) FROM T_PATIENT_INFO WHERE CASENUMBER=:CASENUMBER";
                    parameters.Add(":CASENUMBER", strMax);
                    // If a patient already holds the candidate, MAXID is advanced once and the
                    // method recurses. With "0000000100" taken, MAXID becomes 100 and the next
                    // pass checks "0000000101", repeating until a free number appears.
                    if (Convert.ToInt32(data.ExecuteScalar(strSql, parameters)) != 0)
                    {
                        if (parameters.Count != 0)
                        {
                            parameters.Clear();
                        }
                        strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='CASEID'";
                        data.ExecuteNonQuery(strSql);
                        strMax = GetCurTemporaryCaseID(data);
                    }
                }
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取住院病人费用挂起最大号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion

        #region 获取病案号
        /// <summary>
        /// Consuming version of GetCurTemporaryCaseID. It runs the same search over released
        /// entries and the CASEID counter, but a returned old number has its entry flagged and a
        /// fresh number increments the counter. It works on the caller's connection with no
        /// transaction of its own.
        /// </summary>
        public static string GetCaseID(Sylatro.Data.IDataAccess data)
        {
            string strMax = "";
            string strSql = "";
            DataSet ds = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                strSql = "SELECT ID,OLDCASEID FROM H_DELINHOS_INFO WHERE AGAINCASEID=0 ORDER BY ID ASC";
                ds = data.ExecuteDataset(strSql, "H_DELINHOS_INFO");
                if (ds.Tables[0].Rows.Count != 0)
                {
                    // Both the blank and the already-taken cases mark the entry used, then restart
                    // the search through GetCaseID, so the number returned is consumed.
                    if (ds.Tables[0].Rows[0]["OLDCASEID"].ToString() == "")
                    {
                        parameters.Clear();
                        strSql = "UPDATE H_DELINHOS_INFO SET AGAINCASEID=1 WHERE ID=:ID";
                        parameters.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                        data.ExecuteNonQuery(strSql, parameters);
                        strMax = GetCaseID(data);
                    }
                    else
                    {
                        parameters.Clear();
                        strSql = "SELECT COUNT(*) FROM T_PATIENT_INFO WHERE CASENUMBER=:CASENUMBER";
                        parameters.Add(":CASENUMBER", ds.Tables[0].Rows[0]["OLDCASEID"]);
                        if (Convert.ToInt32(data.ExecuteScalar(strSql, parameters)) == 0)
                        {
                            // The old number is free, so it is returned and its entry is flagged
                            // in the same call, which keeps it from being offered again.
                            parameters.Clear();
                            strMax = ds.Tables[0].Rows[0]["OLDCASEID"].ToString();
                            strSql = "UPDATE H_DELINHOS_INFO SET AGAINCASEID=1 WHERE ID=:ID";
                            parameters.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                            data.ExecuteNonQuery(strSql, parameters);
                        }
                        else
                        {
                            parameters.Clear();
                            strSql = "UPDATE H_DELINHOS_INFO SET AGAINCASEID=1 WHERE ID=:ID";
                            parameters.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                            data.ExecuteNonQuery(strSql, parameters);
                            strMax = GetCaseID(data);
                        }
                    }
                }
                else
                {
                    // The counter path increments first and seeds 1 when the row is missing, so
                    // the first fresh case number is "0000000001". Unlike the preview method, this
                    // path does not check the new number against T_PATIENT_INFO.
                    strSql = "UPDATE H_INHOS_MAXID SET MAXID=MAXID+1 WHERE BUSINESSMARK='CASEID'";
                    int iRowCount = data.ExecuteNonQuery(strSql);
                    if (iRowCount == 0)
                    {
                        strSql = "INSERT INTO H_INHOS_MAXID(BUSINESSMARK,MAXID,MARK)";
                        strSql += " VALUES('CASEID',1,'病案号')";
                        data.ExecuteNonQuery(strSql);
                    }
                    strSql = "SELECT MAXID FROM H_INHOS_MAXID WHERE BUSINESSMARK='CASEID'";
                    strMax = data.ExecuteScalar(strSql).ToString().PadLeft(10, '0');
                }
                return strMax;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取病案号最大号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 在事物里面使用的代码找出病案号
        /// </summary>
        /// <param name="CaseID">挂起病案号</param>
        public static string GetCaseID(Sylatro.Data.IDataAccess data, string CaseID)
        {

            // Returns CaseID as given when no patient holds it. Otherwise it allocates a new
            // number through the one-argument GetCaseID, which consumes a released entry or a
            // counter value.
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                parameters.Clear();
                // The UPDATE sets POSTALCODE to itself, so no data changes. Its affected-row count
                // serves as the existence test: 0 means no T_PATIENT_INFO row has this CASENUMBER.
                strSql = "UPDATE T_PATIENT_INFO SET POSTALCODE=POSTALCODE WHERE CASENUMBER=:CASENUMBER";
                parameters.Add(":CASENUMBER", CaseID);
                if (data.ExecuteNonQuery(strSql, parameters) == 0)
                { return CaseID; }
                else
                    return GetCaseID(data);
            }
            catch (Exception ex)
            {
                throw new LogonException("获取病案号最大号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        #endregion
    }
}
