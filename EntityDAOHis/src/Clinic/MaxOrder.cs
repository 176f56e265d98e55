/*
 * Hands out sequential numbers from counter rows kept in database tables, and next invoice numbers
 * from operators' invoice batches. Each counter method adds one to its row, inserts the row with 1
 * if no row was updated, reads the value back and returns it as a string, sometimes zero-padded to
 * ten digits. Most numbers have two overloads. The overload taking an IDataAccess runs on the
 * caller's connection and transaction and leaves commit, rollback and close to the caller. The
 * parameterless overload opens its own connection, wraps the work in a SingleTransaction, and
 * closes the connection in finally. Failures are rethrown as LogonException with the original
 * exception as the inner one.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

namespace EntityDAO.His.Clinic
{
    /// <summary>
    /// 获取汉化后的最大号。
    /// </summary>
    public class MaxOrder
    {
        /// <summary>
        /// All members are static, so the constructor has no state to set up.
        /// </summary>
        public MaxOrder()
        {
        }
        /// <summary>
        /// 获取最大明细单号
        /// </summary>
        public static string GetMaxDetailAccountID(IDataAccess data)
        {
            int _keyvalue = 0;
            //先写再取
            try
            {
                // The update runs before the select, so the value read back already includes this
                // call's increment. A row holding 41 becomes 42, and 42 is what the call returns.
                string _sql = "UPDATE D_MAX_ORDER SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK='DETAILACCOUNTID'";
                int _rowAffect = data.ExecuteNonQuery(_sql);
                // Zero rows affected means no DETAILACCOUNTID counter row exists yet. Inserting it
                // with 1 makes 1 the first number returned.
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_MAX_ORDER(OPERATIONMARK,MAXVALUE)";
                    _sql += " VALUES('DETAILACCOUNTID', 1)";
                    data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXVALUE FROM D_MAX_ORDER WHERE OPERATIONMARK='DETAILACCOUNTID'";
                // A value outside the Int32 range makes Convert.ToInt32 throw, and the catch below
                // reports it like any other failure.
                _keyvalue = Convert.ToInt32(data.ExecuteScalar(_sql));
                // Pads to ten digits with leading zeros, so 42 becomes "0000000042". A ten-digit
                // value is returned as it is.
                return _keyvalue.ToString().PadLeft(10, '0');
            }
            catch (Exception _e)
            {
                // There is no rollback here because the transaction belongs to the caller. The
                // original message is appended after a line break, and the original exception is
                // kept as the inner one.
                throw new LogonException("获取最大明细号失败！原因：\r\n" + _e.Message, _e);
            }
        }
        /// <summary>
        /// 获取最大明细单号
        /// </summary>
        public static string GetMaxDetailAccountID()
        {
            int _keyvalue = 0;
            string _sql;
            // Uses the same counter row as the overload above, so both overloads draw from one
            // sequence. The connection must be opened before the transaction begins on it.
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _transaction = new SingleTransaction(_data);
            _transaction.Begin();
            //先写再取
            try
            {
                _sql = "UPDATE D_MAX_ORDER SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK='DETAILACCOUNTID'";
                int _rowAffect = _data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_MAX_ORDER(OPERATIONMARK,MAXVALUE)";
                    _sql += " VALUES('DETAILACCOUNTID', 1)";
                    _data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXVALUE FROM D_MAX_ORDER WHERE OPERATIONMARK='DETAILACCOUNTID'";
                _keyvalue = Convert.ToInt32(_data.ExecuteScalar(_sql));
                // Commits only after the value has been read, so the increment and any seeding
                // insert become visible together.
                _transaction.Commit();
                return _keyvalue.ToString().PadLeft(10, '0');
            }
            catch (Exception _e)
            {
                // Rolling back undoes the increment and any seeding insert, so a failed call
                // leaves the counter unchanged.
                _transaction.Rollback();
                throw new LogonException("获取最大明细号失败！原因：\r\n" + _e.Message, _e);
            }
            finally
            {
                // Runs on both success and failure, so the connection this overload opened is
                // always closed here.
                _data.Close();
            }
        }

        /// <summary>
        /// 获取最大门诊发票号
        /// </summary>
        public static string GetMaxInvoiceID(IDataAccess data, string OperatorID, string InvoiceType, bool OnlyShow, ref int RemainNumber)
        {
            // Sums the remaining counts of matching batches when the current number is not the
            // last one in its batch.
            long _surplusTotal = 0;
            long phLNumber = 0;
            string _sql;
            DataSet _ds = new DataSet();
            // Reads the system setting named in the string. Its value "1" switches outpatient
            // invoices to shared batches, which are not filtered by operator.
            string IfShareInvoice = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票领用方式"].DefaultValue;
            LogService _log = LogService.Createinstance("HisServer");
            // Logs the operator, the invoice type and the setting before any query, so the choice
            // of branch can be traced.
            _log.Info("获取挂号发票 op: " + OperatorID + " Type: " + InvoiceType + " 门诊发票领用方式: " + IfShareInvoice);

            try
            {
                // The shared branch applies only when the type is exactly "门诊发票" and the setting
                // is "1". Every other combination falls through to the per-operator query below.
                if ((InvoiceType == "门诊发票") && (IfShareInvoice == "1")) //共享发票
                {
                    QueryParameterCollection shareParameters = new QueryParameterCollection(2);
                    // Selects every batch of this type that still has numbers left, regardless of
                    // operator. The rows are ordered by ID, so row 0 is the batch with the lowest
                    // ID, and that batch supplies the number.
                    _sql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE AND SURPLUSNUMBER>'0' ORDER BY ID";
                    shareParameters.Add(":INVOICETYPE", InvoiceType);
                    data.ExecuteDataset(_sql, shareParameters, _ds);
                    // An empty result means no batch of this type has numbers left. The exception
                    // is caught below and rethrown with the same message.
                    if (_ds.Tables[0].Rows.Count == 0)
                    {
                        throw new LogonException("您已经没有可用发票,请先领用发票!");
                    } 
                    // The number handed out is the first batch's current number, read before it is
                    // advanced.
                    phLNumber = Convert.ToInt64(_ds.Tables[0].Rows[0]["CURRNUMBER"]); 
                    // When the current number equals the batch's end number, this is the batch's
                    // last invoice, and RemainNumber is set to 1 for display.
                    if (phLNumber == Convert.ToInt64(_ds.Tables[0].Rows[0]["ENDNUMBER"]))
                    {
                        RemainNumber = 1;
                    }
                    else
                    {
                        // Otherwise the code adds up SURPLUSNUMBER over the rows whose CURRNUMBER
                        // equals the first row's, then subtracts the invoice being taken. Example:
                        // if the first row has CURRNUMBER 100 and SURPLUSNUMBER 5, and no other
                        // row has 100, the total is 5 and RemainNumber becomes 4.
                        foreach (DataRow _dr in _ds.Tables[0].Rows)
                        {
                            if (phLNumber == Convert.ToInt64(_dr["CURRNUMBER"]))
                            {
                                _surplusTotal += Convert.ToInt64(_dr["SURPLUSNUMBER"]);
                            }
                        }
                       
                        RemainNumber = Convert.ToInt32(_surplusTotal - 1);
                    }
                    // With OnlyShow true, nothing is written. The caller gets the number and
                    // RemainNumber as a preview, and the batch stays where it was.
                    if (!OnlyShow)
                    {
                       // When the last number is taken, the stored remainder becomes 0. The
                       // query's SURPLUSNUMBER filter then leaves this batch out of later calls.
                       if (phLNumber == Convert.ToInt64(_ds.Tables[0].Rows[0]["ENDNUMBER"]))
                            RemainNumber = 0;
                        // Writes RemainNumber back as the batch's SURPLUSNUMBER, so the value
                        // computed above becomes the stored count.
                        _sql = "UPDATE T_OPERATOR_INVOICE SET CURRNUMBER=:CURRNUMBER,SURPLUSNUMBER=:SURPLUSNUMBER WHERE ID=:ID";
                        QueryParameterCollection updateParameters = new QueryParameterCollection(3);
                        // Advances the batch by one and pads to ten digits, so current number 100
                        // is stored as "0000000101".
                        updateParameters.Add(":CURRNUMBER", Convert.ToString(phLNumber + 1).PadLeft(10, '0'));
                        updateParameters.Add(":ID", _ds.Tables[0].Rows[0]["ID"]);
                        updateParameters.Add(":SURPLUSNUMBER", RemainNumber);
                        // Only the first batch's row is updated, chosen by its ID. Zero rows
                        // affected is treated as having no issued invoices.
                        int _rowAffect = data.ExecuteNonQuery(_sql, updateParameters);
                        if (_rowAffect <= 0)
                        {
                            throw new LogonException("您还没领取发票,请先领用发票!");
                        }
                    }

                    // Returns the number read before the advance, padded to ten digits.
                    return phLNumber.ToString().PadLeft(10, '0');
                }

                //分开使用方式
                _sql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE  AND OPERATORID=:OPERATORID AND SURPLUSNUMBER>'0' ORDER BY ID";
                // In per-operator mode the steps match the shared branch, except that the query
                // also requires OPERATORID to equal the given operator. Only that operator's own
                // batches are used.
                QueryParameterCollection operatorParameters = new QueryParameterCollection(2);
                operatorParameters.Add(":INVOICETYPE", InvoiceType);
                operatorParameters.Add(":OPERATORID", OperatorID);
                data.ExecuteDataset(_sql, operatorParameters, _ds);
                // The operator has no batch of this type with numbers left.
                if (_ds.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("您已经没有可用发票,请先领用发票!");
                } 
                // Takes the current number of the operator's lowest-ID batch.
                phLNumber = Convert.ToInt64(_ds.Tables[0].Rows[0]["CURRNUMBER"]); 
                if (phLNumber == Convert.ToInt64(_ds.Tables[0].Rows[0]["ENDNUMBER"]))
                {
                    RemainNumber = 1;
                } 
                else
                {
                    // Uses the same remainder calculation as the shared branch, restricted to this
                    // operator's rows.
                    foreach (DataRow _dr in _ds.Tables[0].Rows)
                    {
                        if (phLNumber == Convert.ToInt64(_dr["CURRNUMBER"]))
                        {
                            _surplusTotal += Convert.ToInt64(_dr["SURPLUSNUMBER"]);
                        }
                    }
                  
                    RemainNumber = Convert.ToInt32(_surplusTotal - 1);
                }
                // Skips all writes when only previewing. When the last number is taken, the stored
                // remainder is zeroed.
                if (!OnlyShow)
                {
                       if (phLNumber == Convert.ToInt64(_ds.Tables[0].Rows[0]["ENDNUMBER"]))
                            RemainNumber = 0;
                        _sql = "UPDATE T_OPERATOR_INVOICE SET CURRNUMBER=:CURRNUMBER,SURPLUSNUMBER=:SURPLUSNUMBER WHERE ID=:ID";
                        QueryParameterCollection updateParameters = new QueryParameterCollection(3);
                        updateParameters.Add(":CURRNUMBER", Convert.ToString(phLNumber + 1).PadLeft(10, '0'));
                        updateParameters.Add(":SURPLUSNUMBER", RemainNumber);
                        updateParameters.Add(":ID", _ds.Tables[0].Rows[0]["ID"]);
                        // Updates the chosen batch by ID and fails if no row matched.
                        int _rowAffect = data.ExecuteNonQuery(_sql, updateParameters);
                        if (_rowAffect <= 0)
                        {
                            throw new LogonException("您还没领取发票,请先领用发票!");
                        }
                 }
                 return phLNumber.ToString().PadLeft(10, '0');
                 
            }
            catch (Exception _e)
            {
                // Unlike the counter methods, this adds no prefix. A LogonException thrown above
                // is wrapped again with its own message.
                throw new LogonException(_e.Message, _e);
            }
        }

        /// <summary>
        /// 获取最大发票号
        /// </summary>
        public static string GetMaxInvoiceID(string OperatorNo, string InvoiceType, bool OnlyShow, ref int RemainNumber)
        {
            string _keyvalue = string.Empty;
            // Opens its own connection and transaction and delegates to the overload above.
            // RemainNumber is passed by ref, so the caller receives the value that overload set.
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _transaction = new SingleTransaction(_data);
            _transaction.Begin();
            //先写再取

            try
            {
                _keyvalue = GetMaxInvoiceID(_data, OperatorNo, InvoiceType, OnlyShow,ref RemainNumber);
                // Commits even when OnlyShow is true, in which case no write was made.
                _transaction.Commit();
                return _keyvalue;
            }
            catch (Exception _e)
            {
                // Rolling back undoes the advance of CURRNUMBER and SURPLUSNUMBER, so the invoice
                // number is not used up.
                _transaction.Rollback();
                throw new LogonException(_e.Message, _e);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取最大诊疗单据号
        /// </summary>
        public static string GetMaxDiagnoseID()
        {
            string _keyvalue;
            int _keyOper = 0;
            string _sql;
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _transaction = new SingleTransaction(_data);
            _transaction.Begin();
            //先写再取
            try
            {
                // The diagnosis counter lives in T_REG_MAXVALUE under the key DIAGNOSEID. Its
                // first use seeds the row with 1.
                _sql = "UPDATE T_REG_MAXVALUE SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK='DIAGNOSEID'";
                int _rowAffect = _data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO T_REG_MAXVALUE(OPERATIONMARK,MAXVALUE)";
                    _sql += " VALUES('DIAGNOSEID', 1)";
                    _data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXVALUE FROM T_REG_MAXVALUE WHERE OPERATIONMARK='DIAGNOSEID'";
                _keyOper = Convert.ToInt32(_data.ExecuteScalar(_sql));
                // Pads like the detail account number, so 7 becomes "0000000007".
                _keyvalue = _keyOper.ToString().PadLeft(10, '0');
                _transaction.Commit();
                return _keyvalue;
            }
            catch (Exception _e)
            {
                // Undoes the increment and any seeding insert before the exception is rethrown.
                _transaction.Rollback();
                throw new LogonException("获取最大诊疗号失败！原因：\r\n" + _e.Message, _e);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取最大诊疗单据号
        /// </summary>
        public static string GetMaxDiagnoseID(IDataAccess data)
        {
            string _keyvalue;
            int _keyOper = 0;
            string _sql;

            //先写再取
            try
            {
                // Shares the DIAGNOSEID row with the parameterless overload, but the caller's
                // transaction decides whether the increment is kept.
                _sql = "UPDATE T_REG_MAXVALUE SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK='DIAGNOSEID'";
                int _rowAffect = data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO T_REG_MAXVALUE(OPERATIONMARK,MAXVALUE)";
                    _sql += " VALUES('DIAGNOSEID', 1)";
                    data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXVALUE FROM T_REG_MAXVALUE WHERE OPERATIONMARK='DIAGNOSEID'";
                _keyOper = Convert.ToInt32(data.ExecuteScalar(_sql));
                _keyvalue = _keyOper.ToString().PadLeft(10, '0');
                return _keyvalue;
            }
            catch (Exception _e)
            {
                throw new LogonException("获取最大诊疗号失败！原因：\r\n" + _e.Message, _e);
            }
        }

        /// <summary>
        /// 获取最大处方药序号
        /// </summary>
        public static string GetMaxOrderID()
        {
            int _keyvalue = 0;
            string _sql;
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _transaction = new SingleTransaction(_data);
            _transaction.Begin();
            //先写再取
            try
            {
                // This counter uses the MAXNUMBER column of D_KEY_MAXVALUE, keyed by
                // DATATABLENAME, with the key D_ECIPE_MEDICINE.
                _sql = "UPDATE D_KEY_MAXVALUE SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME='D_ECIPE_MEDICINE'";
                int _rowAffect = _data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES('D_ECIPE_MEDICINE', 1)";
                    _data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXNUMBER FROM D_KEY_MAXVALUE WHERE DATATABLENAME='D_ECIPE_MEDICINE'";
                _keyvalue = Convert.ToInt32(_data.ExecuteScalar(_sql));
                _transaction.Commit();
                // The value is returned without padding, so 7 is returned as "7".
                return _keyvalue.ToString();
            }
            catch (Exception _e)
            {
                _transaction.Rollback();
                throw new LogonException("获取最大处方药序号！原因：\r\n" + _e.Message, _e);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取最大处方药序号
        /// </summary>
        public static string GetMaxOrderID(IDataAccess data)
        {
            int _keyvalue = 0;
            string _sql;

            //先写再取
            try
            {
                // Uses the same D_ECIPE_MEDICINE row as GetMaxOrderID(), so the two overloads
                // share one sequence.
                _sql = "UPDATE D_KEY_MAXVALUE SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME='D_ECIPE_MEDICINE'";
                int _rowAffect = data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES('D_ECIPE_MEDICINE', 1)";
                    data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXNUMBER FROM D_KEY_MAXVALUE WHERE DATATABLENAME='D_ECIPE_MEDICINE'";
                _keyvalue = Convert.ToInt32(data.ExecuteScalar(_sql));
                // Unpadded, matching the parameterless overload.
                return _keyvalue.ToString();
            }
            catch (Exception _e)
            {
                throw new LogonException("获取最大处方药序号！原因：\r\n" + _e.Message, _e);
            }
        }
        /// <summary>
        /// 获取最大明细收费序号
        /// </summary>
        public static string GetMaxDetailOrderID11()
        {
            int _keyvalue = 0;
            string _sql;
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _transaction = new SingleTransaction(_data);
            _transaction.Begin();
            //先写再取
            try
            {
                // Counts under the key D_ECIPE_DETAIL, the same row that
                // GetMaxDetailOrderID(IDataAccess) uses, so both methods draw from one sequence.
                _sql = "UPDATE D_KEY_MAXVALUE SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME='D_ECIPE_DETAIL'";
                int _rowAffect = _data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES('D_ECIPE_DETAIL',1)";
                    _data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXNUMBER FROM D_KEY_MAXVALUE WHERE DATATABLENAME='D_ECIPE_DETAIL'";
                _keyvalue = Convert.ToInt32(_data.ExecuteScalar(_sql));
                _transaction.Commit();
                // Returned without padding, like the medicine counter.
                return _keyvalue.ToString();
            }
            catch (Exception _e)
            {
                _transaction.Rollback();
                // The message text matches the medicine counter's, so the key involved is not
                // shown in the message.
                throw new LogonException("获取最大处方药序号！原因：\r\n" + _e.Message, _e);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取最大明细收费序号
        /// </summary>
        public static string GetMaxDetailOrderID(IDataAccess data)
        {
            int _keyvalue = 0;
            string _sql;
            //先写再取
            try
            {
                // Increments the D_ECIPE_DETAIL row within the caller's transaction. Whether the
                // number is kept depends on the caller committing.
                _sql = "UPDATE D_KEY_MAXVALUE SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME='D_ECIPE_DETAIL'";
                int _rowAffect = data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES('D_ECIPE_DETAIL',1)";
                    data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXNUMBER FROM D_KEY_MAXVALUE WHERE DATATABLENAME='D_ECIPE_DETAIL'";
                _keyvalue = Convert.ToInt32(data.ExecuteScalar(_sql));
                return _keyvalue.ToString();
            }
            catch (Exception _e)
            {
                throw new LogonException("获取最大处方药序号！原因：\r\n" + _e.Message, _e);
            }
        }

        /// <summary>
        /// 获取最大挂起发票号
        /// </summary>
        public static string GetMaxHangID()
        {
            int _keyvalue = 0;
            string _sql;
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _transaction = new SingleTransaction(_data);
            _transaction.Begin();
            //先写再取
            try
            {
                // Counts under the key HANGID. This is a different key string from the
                // HangInvoiceID key used by GetHangInvoiceID.
                _sql = "UPDATE d_key_maxvalue SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME='HANGID'";
                int _rowAffect = _data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES('HANGID',1)";
                    _data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXNUMBER FROM d_key_maxvalue WHERE DATATABLENAME='HANGID'";
                _keyvalue = Convert.ToInt32(_data.ExecuteScalar(_sql));
                _transaction.Commit();
                // Returned without padding, unlike GetHangInvoiceID, which pads its value to ten
                // digits.
                return _keyvalue.ToString();
            }
            catch (Exception _e)
            {
                _transaction.Rollback();
                throw new LogonException("获取最大挂起号失败！原因：\r\n" + _e.Message, _e);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取最大挂起发票号
        /// </summary>
        public static string GetHangInvoiceID(IDataAccess data)
        {
            int _keyvalue = 0;
            string _sql;

            //先写再取
            try
            {
                // Counts under the key HangInvoiceID within the caller's transaction.
                _sql = "UPDATE D_KEY_MAXVALUE SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME='HangInvoiceID'";
                int _rowAffect = data.ExecuteNonQuery(_sql);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES('HangInvoiceID', 1)";
                    data.ExecuteNonQuery(_sql);

                }

                _sql = "SELECT MAXNUMBER FROM D_KEY_MAXVALUE WHERE DATATABLENAME='HangInvoiceID'";
                _keyvalue = Convert.ToInt32(data.ExecuteScalar(_sql));
                // Pads to ten digits, so 12 becomes "0000000012".
                return _keyvalue.ToString().PadLeft(10, '0');
            }
            catch (Exception _e)
            {
                throw new LogonException("获取最大挂起发票号失败！原因：\r\n" + _e.Message, _e);
            }
        }

        /// <summary>
        /// 获取各种自动最大号值
        /// </summary>
        /// <param name="data">事务传递</param>
        /// <param name="keyType">值类型:FAMILYHISTORYID,FOODALLERGYID,DRUGALLERGYID,ILLHISTORYID,HISTORYID,INOCULATEID</param>
        /// <returns>自动最大号</returns>
        public static string GetKeyMaxValusID(IDataAccess data, string keyType)
        {
            // Works like the fixed-key counters, but any keyType gets its own row in
            // D_KEY_MAXVALUE, created with 1 on its first use.
            int _keyvalue = 0;
            try
            {
                string _sql;
                // One parameter collection binds :KEYTYPE for the update, the insert and the
                // select, so all three statements act on the same key.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":KEYTYPE", keyType);
                _sql = "UPDATE D_KEY_MAXVALUE SET MAXNUMBER=MAXNUMBER+1 WHERE DATATABLENAME=:KEYTYPE";
                int _rowAffect = data.ExecuteNonQuery(_sql, parameters);
                if (_rowAffect == 0)
                {
                    _sql = "INSERT INTO D_KEY_MAXVALUE(DATATABLENAME,MAXNUMBER)";
                    _sql += " VALUES(:KEYTYPE, 1)";
                    data.ExecuteNonQuery(_sql, parameters);

                }
                _sql = "SELECT MAXNUMBER FROM D_KEY_MAXVALUE WHERE DATATABLENAME=:KEYTYPE";
                _keyvalue = Convert.ToInt32(data.ExecuteScalar(_sql, parameters));
                // Padded to ten digits: if the FOODALLERGYID row holds 3 before the call, it
                // becomes 4 and the method returns "0000000004".
                return _keyvalue.ToString().PadLeft(10, '0');
            }
            catch (Exception _e)
            {
                // The caller owns the transaction, so no rollback is done here. The caller decides
                // whether the increment is kept.
                throw new LogonException("获取最大号失败！原因：\r\n" + _e.Message, _e);
            }
        }
    }
}
