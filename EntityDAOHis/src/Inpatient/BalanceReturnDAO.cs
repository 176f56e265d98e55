/*
 * Stores, changes, deletes and looks up rows of the H_BALANCE_RETURN table from a DataSet, and
 * also queries and deletes rows in H_BALANCE_RECORD and H_BALANCE_DETAIL for one inpatient and
 * copies detail rows into H_BALANCE_DETAIL_RETURN. Every statement goes through the IDataAccess
 * instance held in the data field, so an instance made with the parameterless constructor has
 * nothing to run against. Each public method catches any exception and rethrows a LogonException
 * with the same message and the caught exception as its inner exception. Most write methods treat
 * zero affected rows as an error. The two deleteBalanceDetail overloads and InsertBalanceDetail do
 * not check the row count.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData .His.Inpatient ;

namespace EntityDAO.His.Inpatient 
{
    /// <summary>
    /// 冲账记录处理
    /// </summary>
    /// <remarks>
    /// 冲账记录处理
    /// </remarks>
    public class BalanceReturnDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Shared data-access object used by every method here. Only the second constructor assigns
        /// it, and this class never disposes it.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data null, so the first data-access call in any method throws a
        /// NullReferenceException, which the caller receives wrapped in a LogonException.
        /// </summary>
        public BalanceReturnDAO()
        {}
        /// <summary>
        /// The caller supplies the data-access object and keeps ownership of its lifetime.
        /// </summary>
        public BalanceReturnDAO(IDataAccess data)
        {
            this.data=data;
        }

        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is built before the loop and reused unchanged for every row,
                // because the statement and the parameter map are the same for all of them.
                SqlStruct sqlstr=new SqlStruct();
                // Inserts all 31 columns, using placeholders with a leading colon whose names
                // match the column names.
                sqlstr.SqlString="INSERT INTO H_BALANCE_RETURN (RETURNID,INHOSID,CURRENTINHOSMARK,ENTERHOSDATE,LEAVEHOSDATE,INHOSDAYS,BALANCEOPERATORID,BALANCETIME,RETURNOPERATORID,RETURNTIME,RETURNMODE,INVOICEID,TOTALCONSUMEMONEY,PAYMENTMONEY,INFACTMONEY,CASHRETURN,CHEQUERETURN,CASHADVANCE,CHEQUEADVANCE,POSADVANCE,PATCHMONEY,DISCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY,STARTMONEY,MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY,RETURNDAYSMARK) values (:RETURNID,:INHOSID,:CURRENTINHOSMARK,:ENTERHOSDATE,:LEAVEHOSDATE,:INHOSDAYS,:BALANCEOPERATORID,:BALANCETIME,:RETURNOPERATORID,:RETURNTIME,:RETURNMODE,:INVOICEID,:TOTALCONSUMEMONEY,:PAYMENTMONEY,:INFACTMONEY,:CASHRETURN,:CHEQUERETURN,:CASHADVANCE,:CHEQUEADVANCE,:POSADVANCE,:PATCHMONEY,:DISCOUNTPAY,:PERSONALMONEY,:AGREEMENTMONEY,:OUTHOSARREARAGE,:YEARDISCOUNTPAYACCUMULATIVE,:YEARDISCOUNTPAYMONEY,:STARTMONEY,:MEDICAREACCUMULATIVEMONEY,:PERSONALACCOUNTPAY,:RETURNDAYSMARK)";
                // Each ParamField pairs a placeholder with the DataRow column named by its second
                // argument. The declared size 31 must equal the number of initializers or the code
                // does not compile, so adding a column means changing the SQL text, this list and
                // the count together.
                sqlstr.ParamFields= new ParamField[31] 
                {
                    new ParamField(":RETURNID","RETURNID"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    new ParamField(":ENTERHOSDATE","ENTERHOSDATE"),
                    new ParamField(":LEAVEHOSDATE","LEAVEHOSDATE"),
                    new ParamField(":INHOSDAYS","INHOSDAYS"),
                    new ParamField(":BALANCEOPERATORID","BALANCEOPERATORID"),
                    new ParamField(":BALANCETIME","BALANCETIME"),
                    new ParamField(":RETURNOPERATORID","RETURNOPERATORID"),
                    new ParamField(":RETURNTIME","RETURNTIME"),
                    new ParamField(":RETURNMODE","RETURNMODE"),
                    new ParamField(":INVOICEID","INVOICEID"),
                    new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY"),
                    new ParamField(":PAYMENTMONEY","PAYMENTMONEY"),
                    new ParamField(":INFACTMONEY","INFACTMONEY"),
                    new ParamField(":CASHRETURN","CASHRETURN"),
                    new ParamField(":CHEQUERETURN","CHEQUERETURN"),
                    new ParamField(":CASHADVANCE","CASHADVANCE"),
                    new ParamField(":CHEQUEADVANCE","CHEQUEADVANCE"),
                    new ParamField(":POSADVANCE","POSADVANCE"),
                    new ParamField(":PATCHMONEY","PATCHMONEY"),
                    new ParamField(":DISCOUNTPAY","DISCOUNTPAY"),
                    new ParamField(":PERSONALMONEY","PERSONALMONEY"),
                    new ParamField(":AGREEMENTMONEY","AGREEMENTMONEY"),
                    new ParamField(":OUTHOSARREARAGE","OUTHOSARREARAGE"),
                    new ParamField(":YEARDISCOUNTPAYACCUMULATIVE","YEARDISCOUNTPAYACCUMULATIVE"),
                    new ParamField(":YEARDISCOUNTPAYMONEY","YEARDISCOUNTPAYMONEY"),
                    new ParamField(":STARTMONEY","STARTMONEY"),
                    new ParamField(":MEDICAREACCUMULATIVEMONEY","MEDICAREACCUMULATIVEMONEY"),
                    new ParamField(":PERSONALACCOUNTPAY","PERSONALACCOUNTPAY"),
                    new ParamField(":RETURNDAYSMARK","RETURNDAYSMARK")
                };
                // Tables["H_BALANCE_RETURN"] returns null when the DataSet has no table of that
                // name, and the loop then throws. Every row is inserted whatever its RowState, and
                // an empty table inserts nothing. Nothing here rolls back rows already inserted
                // when a later row fails.
                foreach (DataRow rowData in entityData.Tables["H_BALANCE_RETURN"].Rows) 
                {
                    int result = data.ExecuteNonQuery(rowData,sqlstr);
                    // A row count of zero is treated as a failed insert and stops the loop at that
                    // row.
                    if(result==0) 
                    {
                        // This exception is caught by the catch below and wrapped again, so the
                        // caller gets a LogonException carrying the same message with this one as
                        // its inner exception.
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch(Exception ex) 
            {
                // Converts any failure, including database errors and missing tables, into a
                // LogonException that keeps the original exception as its inner exception.
                throw new LogonException(ex.Message,ex);
            }
        }//insert end

        /// <summary>
        /// 更新
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try 
            {
                // Holds the affected-row count of the statement just run for the current row.
                int result=0;
                // Reused for every row. Each case sets both SqlString and ParamFields before
                // executing, so nothing carries over from the previous row's operation.
                SqlStruct sqlstr=new SqlStruct();
                // GetChanges returns a new DataSet holding only added, deleted and modified rows.
                // It returns null when nothing has changed, and that null surfaces here as a
                // LogonException rather than as a no-op. Row-state changes made in the loop affect
                // only that copy, so the caller's DataSet keeps its pending changes.
                foreach(DataRow rowData in entityData.GetChanges().Tables["H_BALANCE_RETURN"].Rows) 
                {
                    // Unchanged rows are not in the GetChanges result, so only these three states
                    // reach the switch.
                    switch(rowData.RowState) 
                    {
                        // New rows get the same full 31-column insert that insertEntity uses.
                        case DataRowState.Added :
                            sqlstr.SqlString="INSERT INTO H_BALANCE_RETURN (RETURNID,INHOSID,CURRENTINHOSMARK,ENTERHOSDATE,LEAVEHOSDATE,INHOSDAYS,BALANCEOPERATORID,BALANCETIME,RETURNOPERATORID,RETURNTIME,RETURNMODE,INVOICEID,TOTALCONSUMEMONEY,PAYMENTMONEY,INFACTMONEY,CASHRETURN,CHEQUERETURN,CASHADVANCE,CHEQUEADVANCE,POSADVANCE,PATCHMONEY,DISCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY,STARTMONEY,MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY,RETURNDAYSMARK) values (:RETURNID,:INHOSID,:CURRENTINHOSMARK,:ENTERHOSDATE,:LEAVEHOSDATE,:INHOSDAYS,:BALANCEOPERATORID,:BALANCETIME,:RETURNOPERATORID,:RETURNTIME,:RETURNMODE,:INVOICEID,:TOTALCONSUMEMONEY,:PAYMENTMONEY,:INFACTMONEY,:CASHRETURN,:CHEQUERETURN,:CASHADVANCE,:CHEQUEADVANCE,:POSADVANCE,:PATCHMONEY,:DISCOUNTPAY,:PERSONALMONEY,:AGREEMENTMONEY,:OUTHOSARREARAGE,:YEARDISCOUNTPAYACCUMULATIVE,:YEARDISCOUNTPAYMONEY,:STARTMONEY,:MEDICAREACCUMULATIVEMONEY,:PERSONALACCOUNTPAY,:RETURNDAYSMARK)";
                            // Must match the 31 placeholders in the statement above in name, and
                            // the declared size must equal the count.
                            sqlstr.ParamFields= new ParamField[31] 
                            {
                                new ParamField(":RETURNID","RETURNID"),
                                new ParamField(":INHOSID","INHOSID"),
                                new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                new ParamField(":ENTERHOSDATE","ENTERHOSDATE"),
                                new ParamField(":LEAVEHOSDATE","LEAVEHOSDATE"),
                                new ParamField(":INHOSDAYS","INHOSDAYS"),
                                new ParamField(":BALANCEOPERATORID","BALANCEOPERATORID"),
                                new ParamField(":BALANCETIME","BALANCETIME"),
                                new ParamField(":RETURNOPERATORID","RETURNOPERATORID"),
                                new ParamField(":RETURNTIME","RETURNTIME"),
                                new ParamField(":RETURNMODE","RETURNMODE"),
                                new ParamField(":INVOICEID","INVOICEID"),
                                new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY"),
                                new ParamField(":PAYMENTMONEY","PAYMENTMONEY"),
                                new ParamField(":INFACTMONEY","INFACTMONEY"),
                                new ParamField(":CASHRETURN","CASHRETURN"),
                                new ParamField(":CHEQUERETURN","CHEQUERETURN"),
                                new ParamField(":CASHADVANCE","CASHADVANCE"),
                                new ParamField(":CHEQUEADVANCE","CHEQUEADVANCE"),
                                new ParamField(":POSADVANCE","POSADVANCE"),
                                new ParamField(":PATCHMONEY","PATCHMONEY"),
                                new ParamField(":DISCOUNTPAY","DISCOUNTPAY"),
                                new ParamField(":PERSONALMONEY","PERSONALMONEY"),
                                new ParamField(":AGREEMENTMONEY","AGREEMENTMONEY"),
                                new ParamField(":OUTHOSARREARAGE","OUTHOSARREARAGE"),
                                new ParamField(":YEARDISCOUNTPAYACCUMULATIVE","YEARDISCOUNTPAYACCUMULATIVE"),
                                new ParamField(":YEARDISCOUNTPAYMONEY","YEARDISCOUNTPAYMONEY"),
                                new ParamField(":STARTMONEY","STARTMONEY"),
                                new ParamField(":MEDICAREACCUMULATIVEMONEY","MEDICAREACCUMULATIVEMONEY"),
                                new ParamField(":PERSONALACCOUNTPAY","PERSONALACCOUNTPAY"),
                                new ParamField(":RETURNDAYSMARK","RETURNDAYSMARK")
                            };
                            // Zero affected rows is reported as a failed insert.
                            result = data.ExecuteNonQuery(rowData,sqlstr);
                            if(result==0) 
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;
                
                        // Deleted rows are removed by key alone.
                        case DataRowState.Deleted :
                            sqlstr.SqlString="DELETE FROM H_BALANCE_RETURN WHERE RETURNID=:RETURNID";
                            sqlstr.ParamFields =new ParamField[1] 
                            {
                                new ParamField(":RETURNID","RETURNID")
                            };
                            // The current values of a row marked Deleted cannot be read, and
                            // reading them throws DeletedRowInaccessibleException. RejectChanges
                            // returns the row to its original values so RETURNID can be read for
                            // the WHERE clause. Only the GetChanges copy is affected.
                            rowData.RejectChanges();
                            // Zero affected rows, for example a RETURNID already gone from the
                            // table, raises the delete error.
                            result = data.ExecuteNonQuery(rowData,sqlstr);
                            if(result==0) 
                            {
                                throw new LogonException("数据删除失败!");
                            }
                            break;
                        
                        // Modified rows are written back by RETURNID.
                        case DataRowState.Modified :
                            // Only the ten stay, operator, time and mode columns are written. The
                            // money columns such as TOTALCONSUMEMONEY and PAYMENTMONEY are left as
                            // they are in the table on this path.
                            sqlstr.SqlString="UPDATE H_BALANCE_RETURN SET INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,ENTERHOSDATE=:ENTERHOSDATE,LEAVEHOSDATE=:LEAVEHOSDATE,INHOSDAYS=:INHOSDAYS,BALANCEOPERATORID=:BALANCEOPERATORID,BALANCETIME=:BALANCETIME,RETURNOPERATORID=:RETURNOPERATORID,RETURNTIME=:RETURNTIME,RETURNMODE=:RETURNMODE WHERE RETURNID=:RETURNID";
                            // Eleven entries: the ten SET columns plus RETURNID for the WHERE
                            // clause.
                            sqlstr.ParamFields = new ParamField[11] 
                            {
                                new ParamField(":INHOSID","INHOSID"),
                                new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                new ParamField(":ENTERHOSDATE","ENTERHOSDATE"),
                                new ParamField(":LEAVEHOSDATE","LEAVEHOSDATE"),
                                new ParamField(":INHOSDAYS","INHOSDAYS"),
                                new ParamField(":BALANCEOPERATORID","BALANCEOPERATORID"),
                                new ParamField(":BALANCETIME","BALANCETIME"),
                                new ParamField(":RETURNOPERATORID","RETURNOPERATORID"),
                                new ParamField(":RETURNTIME","RETURNTIME"),
                                new ParamField(":RETURNMODE","RETURNMODE"),
                                new ParamField(":RETURNID","RETURNID")
                            };
                            // If no row has this RETURNID the count is zero and the update error
                            // is raised.
                            result = data.ExecuteNonQuery(rowData,sqlstr);
                            if(result==0) 
                            {
                                throw new LogonException("数据更新失败!");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//update end

        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try 
            {
                SqlStruct sqlstr=new SqlStruct();
                // Removes one H_BALANCE_RETURN row per DataRow, matched by RETURNID.
                sqlstr.SqlString="DELETE FROM H_BALANCE_RETURN WHERE RETURNID=:RETURNID";
                sqlstr.ParamFields =new ParamField[1] 
                {new ParamField(":RETURNID","RETURNID")};
                // Walks every row of the table regardless of RowState, and each row's RETURNID
                // value is what gets bound. An empty table deletes nothing.
                foreach (DataRow rowData in entityData.Tables["H_BALANCE_RETURN"].Rows) 
                {
                    int result = data.ExecuteNonQuery(rowData,sqlstr);
                    // A key that matches no stored row stops the loop with the delete error. Rows
                    // deleted before that point stay deleted as far as this code is concerned.
                    if (result == 0) 
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//delete end

        /// <summary>
        /// 按主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try 
            {
                SqlStruct sqlStr=new SqlStruct();
                string strsql = "";
                QueryParameterCollection sqlparams;
                // Results go into the typed BalanceReturnData set under the table name
                // H_BALANCE_RETURN, and that set is returned.
                BalanceReturnData BalanceReturnData=new BalanceReturnData();
                // Reads only the eleven key, stay, operator, time and mode columns. The money
                // columns are not loaded, unlike FindRecordByInhosID, which selects every column.
                strsql="SELECT H_BALANCE_RETURN.RETURNID,H_BALANCE_RETURN.INHOSID,H_BALANCE_RETURN.CURRENTINHOSMARK,H_BALANCE_RETURN.ENTERHOSDATE,H_BALANCE_RETURN.LEAVEHOSDATE,H_BALANCE_RETURN.INHOSDAYS,H_BALANCE_RETURN.BALANCEOPERATORID,H_BALANCE_RETURN.BALANCETIME,H_BALANCE_RETURN.RETURNOPERATORID,H_BALANCE_RETURN.RETURNTIME,H_BALANCE_RETURN.RETURNMODE FROM H_BALANCE_RETURN WHERE RETURNID=:RETURNID";
                sqlparams = new QueryParameterCollection(1);
                // The key object is bound as given, with no conversion.
                sqlparams.Add(":RETURNID",strKeyValue);
                data.ExecuteDataset(strsql,sqlparams,(DataSet)BalanceReturnData,"H_BALANCE_RETURN");
                return BalanceReturnData;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end

        /// <summary>
        /// 按主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue) 
        {
            try 
            {
                SqlStruct sqlStr=new SqlStruct();
                string strsql = "";
                QueryParameterCollection sqlparams;
                BalanceReturnData BalanceReturnData=new BalanceReturnData();
                strsql="SELECT H_BALANCE_RETURN.RETURNID,H_BALANCE_RETURN.INHOSID,H_BALANCE_RETURN.CURRENTINHOSMARK,H_BALANCE_RETURN.ENTERHOSDATE,H_BALANCE_RETURN.LEAVEHOSDATE,H_BALANCE_RETURN.INHOSDAYS,H_BALANCE_RETURN.BALANCEOPERATORID,H_BALANCE_RETURN.BALANCETIME,H_BALANCE_RETURN.RETURNOPERATORID,H_BALANCE_RETURN.RETURNTIME,H_BALANCE_RETURN.RETURNMODE FROM H_BALANCE_RETURN WHERE RETURNID=:RETURNID";
                sqlparams = new QueryParameterCollection(1);
                // Only the first list element is used as RETURNID, and any further elements are
                // ignored. An empty list makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, which is returned wrapped in a LogonException.
                sqlparams.Add(":RETURNID",KeyValue[0]);
                data.ExecuteDataset(strsql,sqlparams,(DataSet)BalanceReturnData,"H_BALANCE_RETURN");
                return BalanceReturnData;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end


        #region 冲账
        /// <summary>
        /// 删除冲账记录中间表
        /// </summary>
        /// <param name="InHosID">住院标识流水号</param>
        public void deleteBalanceRecord(string InHosID)
        {
            string strsql = "";
            try 
            {
                // Deletes, across every stay of the patient, only the balance-record rows with
                // OPERATETYPE 1 and MIDACCOUNTMARK 0. Rows with other operate types or
                // MIDACCOUNTMARK 1 stay.
                strsql="DELETE FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID  AND OPERATETYPE = 1 AND MIDACCOUNTMARK = 0";
                QueryParameterCollection sqlParams =new QueryParameterCollection(1);
                sqlParams.Add(":INHOSID",InHosID);
                int return_save=data.ExecuteNonQuery(strsql,sqlParams);
                // Zero rows deleted counts as failure, so calling this when no matching rows exist
                // throws.
                if(return_save==0) 
                {
                    throw new LogonException("数据删除失败!");
                }
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//delete end

        /// <summary>
        /// 删除冲账记录中间表
        /// </summary>
        /// <param name="InHosID">住院标识流水号</param>
        /// <param name="CurrentInHosMark">住院第几次标志</param>
        public void deleteBalanceRecord(string InHosID,int CurrentInHosMark)
        {
            string strsql = "";
            try 
            {
                // Same filter as the single-argument overload, narrowed to one CURRENTINHOSMARK
                // value. For example, INHOSID "A" with mark 2 leaves mark-1 rows of "A" in place.
                strsql="DELETE FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK  AND OPERATETYPE = 1 AND MIDACCOUNTMARK = 0";
                QueryParameterCollection sqlParams =new QueryParameterCollection(2);
                sqlParams.Add(":INHOSID",InHosID);
                sqlParams.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                int return_save=data.ExecuteNonQuery(strsql,sqlParams);
                // Throws when no row of that stay matches the filter.
                if(return_save==0) 
                {
                    throw new LogonException("数据删除失败!");
                }
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//delete end

        /// <summary>
        /// 删除冲账明细表
        /// </summary>
        /// <param name="InHosID">住院标识流水号</param>
        public void deleteBalanceDetail(string InHosID)
        {
            string strsql = "";
            try 
            { 
                 // Deletes every H_BALANCE_DETAIL row of the patient, with no filter on stay or
                 // type.
                 strsql="DELETE from H_BALANCE_DETAIL WHERE INHOSID=:INHOSID";
                 QueryParameterCollection sqlparams = new QueryParameterCollection(1);
                 sqlparams.Add(":INHOSID",InHosID);
                 // The affected-row count is not checked, so deleting nothing is not an error
                 // here, unlike deleteBalanceRecord.
                 data.ExecuteNonQuery(strsql,sqlparams);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//delete end

        /// <summary>
        /// 删除冲账明细表
        /// </summary>
        /// <param name="InHosID">住院标识流水号</param>
        /// <param name="CurrentInHosMark">住院第几次标志</param>
        public void deleteBalanceDetail(string InHosID,int CurrentInHosMark)
        {
            string strsql = "";
            try 
            { 
                 // Limits the detail delete to the given stay number. Here too a zero count raises
                 // no error.
                 strsql="DELETE from H_BALANCE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                 QueryParameterCollection sqlparams = new QueryParameterCollection(2);
                 sqlparams.Add(":INHOSID",InHosID);
                 sqlparams.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                 data.ExecuteNonQuery(strsql,sqlparams);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//delete end
        #endregion
        
        /// <summary>
        ///  查询冲账记录中间表代垫欠费病人
        /// </summary>
        public DataSet FindByMidAccountRecord(object strKeyValue)
        {
            try 
            {
                // Joins balance records with patient, stay and charge-kind rows and keeps the
                // patient's OPERATETYPE 1 records with MIDACCOUNTMARK 1. Rows are ordered by stay
                // number and then balance date, oldest first.
                string strsql="SELECT * FROM H_BALANCE_RECORD,T_PATIENT_INFO,H_INHOS_RECORD,S_CHARGE_KIND WHERE H_BALANCE_RECORD.INHOSID =:INHOSID AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID AND H_BALANCE_RECORD.INHOSID=H_INHOS_RECORD.INHOSID AND T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_BALANCE_RECORD.OPERATETYPE=1 AND MIDACCOUNTMARK = 1 ORDER BY H_BALANCE_RECORD.CURRENTINHOSMARK,H_BALANCE_RECORD.BALANCEDATE";
                QueryParameterCollection sqlParams =new QueryParameterCollection(1);
                sqlParams.Add(":INHOSID",strKeyValue);
                // An untyped DataSet is filled. SELECT * over four tables brings back every column
                // of each, including columns whose names repeat across the joined tables.
                DataSet myDataSet = new DataSet();
                data.ExecuteDataset(strsql,sqlParams,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        ///  查询冲账记录中间表
        /// </summary>
        public DataSet FindByBalanceRecord(object strKeyValue)
        {
            try 
            {
                // Same join as FindByMidAccountRecord, but keeps MIDACCOUNTMARK 0 rows and orders
                // them by BALANCEDATE, newest first.
                string strsql="SELECT * FROM H_BALANCE_RECORD,T_PATIENT_INFO,H_INHOS_RECORD,S_CHARGE_KIND WHERE H_BALANCE_RECORD.INHOSID =:INHOSID AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID AND H_BALANCE_RECORD.INHOSID=H_INHOS_RECORD.INHOSID AND T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_BALANCE_RECORD.OPERATETYPE=1 AND MIDACCOUNTMARK = 0 ORDER BY BALANCEDATE DESC";
                QueryParameterCollection sqlParams =new QueryParameterCollection(1);
                sqlParams.Add(":INHOSID",strKeyValue);
                DataSet myDataSet = new DataSet();
                data.ExecuteDataset(strsql,sqlParams,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        ///  查询冲账记录中间表
        /// </summary>
        public DataSet FindByBalanceRecord()
        {
            try 
            {
                // No patient filter: returns all OPERATETYPE 1 records with MIDACCOUNTMARK 0,
                // newest first, leaving out stays whose INHOSID contains a literal plus sign.
                string strsql="SELECT * FROM H_BALANCE_RECORD,T_PATIENT_INFO,H_INHOS_RECORD,S_CHARGE_KIND WHERE H_BALANCE_RECORD.INHOSID=H_INHOS_RECORD.INHOSID AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID AND T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND H_BALANCE_RECORD.OPERATETYPE=1 AND MIDACCOUNTMARK = 0 AND H_INHOS_RECORD.INHOSID NOT LIKE '%+%' ORDER BY BALANCEDATE DESC";
                DataSet myDataSet = new DataSet();
                // This ExecuteDataset overload takes no parameter collection because the statement
                // has no placeholders.
                data.ExecuteDataset(strsql,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end

        /// <summary>
        ///  按病区查询已被中间表冲账的病人记录
        /// </summary>
        public DataSet FindBalanceRecordByEnterHosOffice(string strEnterHosOffice)
        {
            try 
            {
                // Filters on the INHOSOFFICEID column even though the placeholder is named
                // ENTERHOSOFFICEID. It also joins T_OFFICE for the office row. DISTINCT over *
                // only removes rows that are identical in every joined column.
                string strsql="SELECT DISTINCT * FROM H_BALANCE_RECORD,T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE WHERE H_BALANCE_RECORD.INHOSID=H_INHOS_RECORD.INHOSID AND T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND INHOSOFFICEID=:ENTERHOSOFFICEID  AND H_BALANCE_RECORD.OPERATETYPE=1 AND T_OFFICE.OFFICEID = INHOSOFFICEID AND MIDACCOUNTMARK = 0";
                DataSet myDataSet = new DataSet();
                QueryParameterCollection sqlparams=new QueryParameterCollection(1);
                sqlparams.Add(":ENTERHOSOFFICEID",strEnterHosOffice);
                data.ExecuteDataset(strsql,sqlparams,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end

        /// <summary>
        ///  按病区查询已被中间表冲账的代垫欠费病人记录
        /// </summary>
        public DataSet FindMidAccountRecordByEnterHosOffice(string strEnterHosOffice)
        {
            try 
            {
                // Unlike the previous query, this one filters on ENTERHOSOFFICEID and keeps only
                // MIDACCOUNTMARK 1 records of stays whose INHOSSTATE is 0. It returns distinct
                // pairs of INHOSID and patient name, so a patient with three matching records
                // appears once.
                string strsql="SELECT distinct H_BALANCE_RECORD.Inhosid,patientname FROM H_BALANCE_RECORD,T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE WHERE H_BALANCE_RECORD.INHOSID=H_INHOS_RECORD.INHOSID AND T_PATIENT_INFO.DIAGNOSEID=H_INHOS_RECORD.DIAGNOSEID AND ENTERHOSOFFICEID=:ENTERHOSOFFICEID  AND H_BALANCE_RECORD.OPERATETYPE=1 AND T_OFFICE.OFFICEID = ENTERHOSOFFICEID AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_INHOS_RECORD.INHOSSTATE =0";
                DataSet myDataSet = new DataSet();
                QueryParameterCollection sqlparams=new QueryParameterCollection(1);
                sqlparams.Add(":ENTERHOSOFFICEID",strEnterHosOffice);
                data.ExecuteDataset(strsql,sqlparams,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end

        /// <summary>
        /// 查询全部病区列表
        /// </summary>
        public DataSet FindOfficeByBalanceRecord()
        {
            try 
            {
                // Lists each distinct office name and INHOSOFFICEID pair that has at least one
                // OPERATETYPE 1 record with MIDACCOUNTMARK 0. This fills the office choices that
                // match FindBalanceRecordByEnterHosOffice.
                string strsql="SELECT DISTINCT OFFICE,INHOSOFFICEID FROM H_BALANCE_RECORD B, H_INHOS_RECORD C, T_PATIENT_INFO D,T_OFFICE WHERE B.INHOSID=C.INHOSID AND T_OFFICE.OFFICEID = INHOSOFFICEID AND C.DIAGNOSEID=D.DIAGNOSEID AND B.OPERATETYPE=1 AND MIDACCOUNTMARK = 0";
                DataSet myDataSet = new DataSet();
                data.ExecuteDataset(strsql,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end

        /// <summary>
        /// 查询全部病区列表
        /// </summary>
        public DataSet FindOfficeByMidAccountRecord()
        {
            try 
            {
                // The same office list, built from MIDACCOUNTMARK 1 records instead.
                string strsql="SELECT DISTINCT OFFICE,INHOSOFFICEID FROM H_BALANCE_RECORD B, H_INHOS_RECORD C, T_PATIENT_INFO D,T_OFFICE WHERE B.INHOSID=C.INHOSID AND T_OFFICE.OFFICEID = INHOSOFFICEID AND C.DIAGNOSEID=D.DIAGNOSEID AND B.OPERATETYPE=1 AND MIDACCOUNTMARK = 1";
                DataSet myDataSet = new DataSet();
                data.ExecuteDataset(strsql,myDataSet);
                return myDataSet;
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message,ex);
            }
        }//find end

        //查询冲账记录
        public DataSet FindRecordByInhosID(string inhosid,int currentInhosMark,int returnMode)
        {
            try
            {
                string strSql="";
                // Returns every column of the return rows for one patient, stay and RETURNMODE,
                // with the latest RETURNTIME first. All three values must match.
                strSql =" SELECT * FROM H_BALANCE_RETURN WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND RETURNMODE=:RETURNMODE ORDER BY RETURNTIME DESC ";
                DataSet result=new DataSet();
                QueryParameterCollection para = new QueryParameterCollection(1);
                // Three values are bound to the three placeholders. A stay with no return of that
                // mode yields an empty result.
                para.Add(":INHOSID",inhosid);
                para.Add(":CURRENTINHOSMARK",currentInhosMark);
                para.Add(":RETURNMODE",returnMode);

                data.ExecuteDataset(strSql,para,result);
                return result;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Copies the patient's balance detail lines for one stay into H_BALANCE_DETAIL_RETURN,
        /// each stamped with the given return id. A detail line is copied only when
        /// H_BALANCE_RECORD has an OPERATETYPE 3 row for the same INHOSID and stay. Each such
        /// record row joins with every detail row, so two OPERATETYPE 3 records and five detail
        /// lines insert ten rows.
        /// </summary>
        public DataSet InsertBalanceDetail(string inhosid,int currentInhosMark,int returnID)
        {
            try
            {
                string strSql="";
                strSql="INSERT INTO H_BALANCE_DETAIL_RETURN(RETURNID,INHOSID,INVOICEITEMID,CURRENTINHOSMARK,PAYMENTMONEY,INFACTMONEY)  ";
                // returnID is an int formatted straight into the statement text, so a returnID of
                // 57 produces "SELECT 57 AS RETURNID,...". The INHOSID and stay values are bound
                // as parameters.
                strSql+=" SELECT "+returnID+" AS RETURNID,H_BALANCE_DETAIL.INHOSID,H_BALANCE_DETAIL.INVOICEITEMID,H_BALANCE_DETAIL.CURRENTINHOSMARK,H_BALANCE_DETAIL.PAYMENTMONEY,H_BALANCE_DETAIL.INFACTMONEY FROM H_BALANCE_DETAIL,H_BALANCE_RECORD  WHERE H_BALANCE_RECORD.INHOSID= :INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK = :CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE=3 AND H_BALANCE_RECORD.INHOSID=H_BALANCE_DETAIL.INHOSID AND H_BALANCE_RECORD.CURRENTINHOSMARK=H_BALANCE_DETAIL.CURRENTINHOSMARK";

                DataSet result =new DataSet();
                QueryParameterCollection para =new QueryParameterCollection(1);
                para.Add(":INHOSID",inhosid);
                para.Add(":CURRENTINHOSMARK",currentInhosMark);
                // The INSERT ... SELECT is issued through ExecuteDataset, and the method returns
                // whatever that call put into result. No affected-row count is checked, so copying
                // zero lines raises no error.
                data.ExecuteDataset(strSql,para,result);
                return result;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

    }//class end
}
