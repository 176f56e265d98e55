/*
 * Reads and writes T_LEECHDOM_COPERECORD rows through an injected IDataAccess. The insert, delete
 * and change-saving methods take a DataSet whose T_LEECHDOM_COPERECORD table supplies the
 * parameter values row by row, while the finders fill and return a new LeechdomCopeRecordData.
 * Each statement uses @-prefixed parameters, and each ParamField pairs a parameter with the row
 * column it is read from. UpdateCopeRecordByVoucher moves an amount from BALANCEMONEY to
 * PAYMENTMONEY for one voucher. Every method catches any exception and rethrows it as a
 * LogonException carrying the original message and inner exception.
 */
namespace EntityDAO.His.Storeroom
{
    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Storeroom;
    using System;
    using System.Data;
    using System.Data.OracleClient;

    /// <summary>
    /// 供应商挂账底层类
    /// </summary>
    public class LeechdomCopeRecordDAO:IEntityDAO
    {
        /// <summary>
        /// 数据连接
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any method called on an instance built this way fails when it
        /// reaches data and throws a LogonException.
        /// </summary>
        public LeechdomCopeRecordDAO()
        {
        }

        /// <summary>
        /// Every statement and query of this DAO goes through the given IDataAccess.
        /// </summary>
        public LeechdomCopeRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 将对供应商挂账的增加提交到数据库
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row: the statement text and parameter map stay fixed,
                // and only the row passed with it changes per call.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString="INSERT INTO T_LEECHDOM_COPERECORD (VOUCHERNO,SUPPLIERSID,DRUGETYPE,VOUCHERDATE,COPEMONEY,PAYMENTMONEY,BALANCEMONEY) values (@VOUCHERNO,@SUPPLIERSID,@DRUGETYPE,@VOUCHERDATE,@COPEMONEY,@PAYMENTMONEY,@BALANCEMONEY)";
                sqlStruct.ParamFields = new ParamField[]{
														 new ParamField("@VOUCHERNO","VOUCHERNO"),
														 new ParamField("@SUPPLIERSID","SUPPLIERSID"), 
														 new ParamField("@DRUGETYPE","DRUGETYPE"),
														 new ParamField("@VOUCHERDATE","VOUCHERDATE"),
														 new ParamField("@COPEMONEY","COPEMONEY"), 
														 new ParamField("@PAYMENTMONEY","PAYMENTMONEY"),
														 new ParamField("@BALANCEMONEY","BALANCEMONEY")};
                // The table is looked up by name, so a DataSet without a T_LEECHDOM_COPERECORD
                // table gives null here and the loop throws, while an empty table inserts nothing.
                // The count returned by ExecuteNonQuery is ignored.
                foreach(DataRow dataRow in entityData.Tables["T_LEECHDOM_COPERECORD"].Rows)
                {
                    data.ExecuteNonQuery(dataRow,sqlStruct);
                }
            }
            catch (System.Exception ex)
            {
                // The wrapper keeps the original exception as InnerException, and this method does
                // not undo rows inserted before the failing one.
                throw new LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges returns null when nothing changed, and then nothing is saved;
                // otherwise only Added, Deleted and Modified rows come back. AcceptChanges is
                // never called on the caller's DataSet, so it still shows those changes
                // afterwards.
                DataSet changes = entityData.GetChanges();
                if(changes == null)
                    return;
                // Unchanged rows are not in the copy, and a row in any other state matches no
                // case, so no statement runs for it.
                foreach(DataRow dataRow in changes.Tables["T_LEECHDOM_COPERECORD"].Rows)
                {
                    switch(dataRow.RowState)
                    {
                        case DataRowState.Added:
                            // Added rows are inserted with the same statement and parameter map
                            // that insertEntity uses.
                            sqlStruct.SqlString="INSERT INTO T_LEECHDOM_COPERECORD (VOUCHERNO,SUPPLIERSID,DRUGETYPE,VOUCHERDATE,COPEMONEY,PAYMENTMONEY,BALANCEMONEY) values (@VOUCHERNO,@SUPPLIERSID,@DRUGETYPE,@VOUCHERDATE,@COPEMONEY,@PAYMENTMONEY,@BALANCEMONEY)";
                            sqlStruct.ParamFields = new ParamField[]{
                                                                        new ParamField("@VOUCHERNO","VOUCHERNO"),
                                                                        new ParamField("@SUPPLIERSID","SUPPLIERSID"), 
                                                                        new ParamField("@DRUGETYPE","DRUGETYPE"),
                                                                        new ParamField("@VOUCHERDATE","VOUCHERDATE"),
                                                                        new ParamField("@COPEMONEY","COPEMONEY"), 
                                                                        new ParamField("@PAYMENTMONEY","PAYMENTMONEY"),
                                                                        new ParamField("@BALANCEMONEY","BALANCEMONEY")};
                            data.ExecuteNonQuery(dataRow,sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            // Deletion matches on VOUCHERNO only, so every database row with that
                            // voucher number is removed.
                            sqlStruct.SqlString="DELETE T_LEECHDOM_COPERECORD WHERE VOUCHERNO=@VOUCHERNO";
                            sqlStruct.ParamFields = new ParamField[]{new ParamField("@VOUCHERNO","VOUCHERNO")};
                            // A Deleted row's values can't be read, so RejectChanges returns the
                            // row to its original values and @VOUCHERNO can be bound. This only
                            // touches the copy made by GetChanges.
                            dataRow.RejectChanges();
                            data.ExecuteNonQuery(dataRow,sqlStruct);
                            break;
                        case DataRowState.Modified:
                            // VOUCHERNO is the key and is never changed here; its parameter comes
                            // last, in the order the placeholders appear in the statement.
                            sqlStruct.SqlString="UPDATE T_LEECHDOM_COPERECORD SET SUPPLIERSID=@SUPPLIERSID,DRUGETYPE=@DRUGETYPE,VOUCHERDATE=@VOUCHERDATE,COPEMONEY=@COPEMONEY,PAYMENTMONEY=@PAYMENTMONEY,BALANCEMONEY=@BALANCEMONEY WHERE VOUCHERNO=@VOUCHERNO";
                            sqlStruct.ParamFields = new ParamField[]{
                                                                        new ParamField("@SUPPLIERSID","SUPPLIERSID"), 
                                                                        new ParamField("@DRUGETYPE","DRUGETYPE"),
                                                                        new ParamField("@VOUCHERDATE","VOUCHERDATE"),
                                                                        new ParamField("@COPEMONEY","COPEMONEY"), 
                                                                        new ParamField("@PAYMENTMONEY","PAYMENTMONEY"),
                                                                        new ParamField("@BALANCEMONEY","BALANCEMONEY"),
                                                                        new ParamField("@VOUCHERNO","VOUCHERNO")};
                            data.ExecuteNonQuery(dataRow,sqlStruct);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString="DELETE T_LEECHDOM_COPERECORD WHERE VOUCHERNO=@VOUCHERNO";
                sqlStruct.ParamFields = new ParamField[]{new ParamField("@VOUCHERNO","VOUCHERNO")};
                // Every row in the table is deleted by its VOUCHERNO, whatever its RowState, and
                // the affected count is ignored.
                foreach(System.Data.DataRow dataRow in entityData.Tables["T_LEECHDOM_COPERECORD"].Rows)
                {
                    data.ExecuteNonQuery(dataRow,sqlStruct);
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString="";
                sqlString="SELECT T_LEECHDOM_COPERECORD.VOUCHERNO,T_LEECHDOM_COPERECORD.SUPPLIERSID,T_LEECHDOM_COPERECORD.DRUGETYPE,T_LEECHDOM_COPERECORD.VOUCHERDATE,T_LEECHDOM_COPERECORD.COPEMONEY,T_LEECHDOM_COPERECORD.PAYMENTMONEY,T_LEECHDOM_COPERECORD.BALANCEMONEY from T_LEECHDOM_COPERECORD WHERE VOUCHERNO=@VOUCHERNO";
                // The key is passed as given, with no conversion.
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@VOUCHERNO",strKeyValue);
                // A new LeechdomCopeRecordData is filled under the T_LEECHDOM_COPERECORD table
                // name and returned.
                LeechdomCopeRecordData leechcopeData = new LeechdomCopeRecordData();
                data.ExecuteDataset(sqlString,parameters,leechcopeData,"T_LEECHDOM_COPERECORD");
                return leechcopeData;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString="";
                sqlString="SELECT T_LEECHDOM_COPERECORD.VOUCHERNO,T_LEECHDOM_COPERECORD.SUPPLIERSID,T_LEECHDOM_COPERECORD.DRUGETYPE,T_LEECHDOM_COPERECORD.VOUCHERDATE,T_LEECHDOM_COPERECORD.COPEMONEY,T_LEECHDOM_COPERECORD.PAYMENTMONEY,T_LEECHDOM_COPERECORD.BALANCEMONEY from T_LEECHDOM_COPERECORD WHERE VOUCHERNO=@VOUCHERNO";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Only the first element is used as the voucher number. An empty list throws
                // ArgumentOutOfRangeException, which the catch wraps.
                parameters.Add("@VOUCHERNO",KeyValue[0]);
                LeechdomCopeRecordData leechcopeData = new LeechdomCopeRecordData();
                data.ExecuteDataset(sqlString,parameters,leechcopeData,"T_LEECHDOM_COPERECORD");
                return leechcopeData;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据挂账部门及药品类别返回没有核销完毕的供应商挂账记录
        /// </summary>
        public System.Data.DataSet FindByStockUnitAndLeechdomType(string stockUnitID, string leechdomType)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString="";
                // Only records with BALANCEMONEY above zero are returned, so a voucher paid down
                // to zero or below through UpdateCopeRecordByVoucher drops out of this list.
                sqlString="SELECT T_LEECHDOM_COPERECORD.VOUCHERNO,T_LEECHDOM_COPERECORD.SUPPLIERSID,T_LEECHDOM_COPERECORD.DRUGETYPE,T_LEECHDOM_COPERECORD.VOUCHERDATE,T_LEECHDOM_COPERECORD.COPEMONEY,T_LEECHDOM_COPERECORD.PAYMENTMONEY,T_LEECHDOM_COPERECORD.BALANCEMONEY from T_LEECHDOM_COPERECORD WHERE SUPPLIERSID=@SUPPLIERSID AND DRUGETYPE=@DRUGETYPE AND BALANCEMONEY>0";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // stockUnitID is matched against the SUPPLIERSID column, and leechdomType against
                // DRUGETYPE.
                parameters.Add("@SUPPLIERSID",stockUnitID);
                parameters.Add("@DRUGETYPE",leechdomType);
                LeechdomCopeRecordData leechcopeData = new LeechdomCopeRecordData();
                data.ExecuteDataset(sqlString,parameters,leechcopeData,"T_LEECHDOM_COPERECORD");
                return leechcopeData;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过指定的汇总表号更新挂账主信息中的挂账余额
        /// </summary>
        public void UpdateCopeRecordByVoucher(string voucherNo, double paymentMoney)
        {
            try
            {
                // The same amount leaves BALANCEMONEY and joins PAYMENTMONEY in one statement.
                // With a balance of 500, a paid amount of 300 and a paymentMoney of 200, the row
                // ends with a balance of 300 and a paid amount of 500. A paymentMoney larger than
                // the balance leaves BALANCEMONEY negative.
                string sqlString = "update T_LEECHDOM_COPERECORD set balanceMoney=balanceMoney - @PAYMENTMONEY,PaymentMoney=PaymentMoney+ @PAYMENTMONEY where VoucherNo=@VOUCHERNO";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@PAYMENTMONEY",paymentMoney);
                parameters.Add("@VOUCHERNO",voucherNo);

                int count = data.ExecuteNonQuery(sqlString,parameters);
                // Exactly one row must change. Zero rows (an unknown voucher) and several rows
                // (duplicate voucher numbers) both throw, and the catch below wraps that exception
                // once more in a LogonException.
                if(count!=1)
                    throw new Exception("数据更新失败！");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
