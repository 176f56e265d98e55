/*
 * Manages invoice number batches per operator in T_OPERATOR_INVOICE. Each row is keyed by
 * INVOICETYPE, OPERATORID and ID and holds STARTNUMBER, ENDNUMBER, CURRNUMBER and SURPLUSNUMBER.
 * The write methods take a DataSet whose OperatorInvoiceData._TABLE_NAME table holds the rows:
 * insertEntity sends Added rows, deleteEntity deletes every row by the three-column key, and
 * updateEntity picks a statement for each row in a change copy by its RowState. The query methods
 * fill new DataSets through the IDataAccess passed to the constructor. They count an operator's
 * used invoices, select the batch to draw from, and find batches that match or enclose a number
 * range.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// MIS系统之系统权限管理中流水号表的数据访问对象类：OperatorInvoiceDAO
    /// 对表:流水号表(T_OPERATOR_INVOICE)的数据访问
    /// </summary>
    public class OperatorInvoiceDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the parameterized constructor. With the parameterless constructor it stays
        /// null, and any method then fails on its first use.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// public类型构造函数
        /// </summary>
        public OperatorInvoiceDAO()
        {
        }

        /// <summary>
        /// public类型带参构造函数
        /// </summary>
        public OperatorInvoiceDAO(IDataAccess data)
        {
            this.data = data;
        }



        /// <summary>
        /// 对表T_OPERATOR_INVOICE新增一条记录
        /// </summary>
        /// <param name="entityData">包含单表T_OPERATOR_INVOICE实体数据的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A single SqlStruct is built once and reused for every row. Each ParamField pairs
                // a placeholder with the DataRow column that fills it.
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "INSERT INTO T_OPERATOR_INVOICE (INVOICETYPE,STARTNUMBER,ENDNUMBER,CURRNUMBER,OPERATORID,ID,SURPLUSNUMBER)" +
                                " values (:INVOICETYPE,:STARTNUMBER,:ENDNUMBER,:CURRNUMBER,:OPERATORID,:ID,:SURPLUSNUMBER)";

                sqlStruct.ParamFields = new ParamField[]{
					new ParamField(":INVOICETYPE","INVOICETYPE"),
					new ParamField(":STARTNUMBER","STARTNUMBER"),
					new ParamField(":ENDNUMBER","ENDNUMBER"),
					new ParamField(":CURRNUMBER","CURRNUMBER"),
					new ParamField(":OPERATORID","OPERATORID"),
					new ParamField(":ID","ID"),
                    new ParamField(":SURPLUSNUMBER","SURPLUSNUMBER")
				};

                int result;

                foreach (DataRow dataRow in entityData.Tables[OperatorInvoiceData._TABLE_NAME].Rows)
                {
                    // Only Added rows are inserted, and rows in any other state are ignored. Row
                    // states are not accepted afterwards.
                    if (dataRow.RowState == DataRowState.Added)
                    {
                        result = this.data.ExecuteNonQuery(dataRow, sqlStruct);

                        // A count of 0 throws and stops the loop. Rows inserted before it stay as
                        // they are.
                        if (result == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }

                    }

                }



            }
            catch (Exception ex)
            {
                // Rewraps every exception, including the one thrown just above, into a
                // LogonException that carries the original message.
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 对表T_OPERATOR_INVOICE更新一条记录
        /// </summary>
        /// <param name="entityData">包含单表T_OPERATOR_INVOICE实体数据的DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // GetChanges returns null when nothing is Added, Modified or Deleted, so an
                // unchanged DataSet returns at once.
                if (entityData.GetChanges() == null)
                {
                    return;
                }
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges is called again here, and the loop walks that copy, which holds only
                // changed rows. RejectChanges below therefore never touches the caller's rows. No
                // AcceptChanges follows, so the caller's DataSet keeps its pending states after a
                // successful call.
                foreach (DataRow dataRow in entityData.GetChanges().Tables[OperatorInvoiceData._TABLE_NAME].Rows)
                {
                    switch (dataRow.RowState)
                    {
                        case DataRowState.Added:
                            // The shared SqlStruct gets new SQL and parameters in each case
                            // because rows of different states run through the same object.
                            sqlStruct.SqlString = "INSERT INTO T_OPERATOR_INVOICE (INVOICETYPE,STARTNUMBER,ENDNUMBER,CURRNUMBER,OPERATORID,ID,SURPLUSNUMBER)" +
                                " values (:INVOICETYPE,:STARTNUMBER,:ENDNUMBER,:CURRNUMBER,:OPERATORID,:ID,:SURPLUSNUMBER)";
                            sqlStruct.ParamFields = new ParamField[]{
					                            new ParamField(":INVOICETYPE","INVOICETYPE"),
					                            new ParamField(":STARTNUMBER","STARTNUMBER"),
					                            new ParamField(":ENDNUMBER","ENDNUMBER"),
					                            new ParamField(":CURRNUMBER","CURRNUMBER"),
					                            new ParamField(":OPERATORID","OPERATORID"),
					                            new ParamField(":ID","ID"),
                                                new ParamField(":SURPLUSNUMBER","SURPLUSNUMBER")
				                        };
                            int result = this.data.ExecuteNonQuery(dataRow, sqlStruct);

                            if (result == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }

                            break;

                        case DataRowState.Deleted:
                            // The delete matches all three key columns: INVOICETYPE, OPERATORID
                            // and ID.
                            sqlStruct.SqlString = "DELETE FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE AND OPERATORID=:OPERATORID AND ID=:ID";
                            sqlStruct.ParamFields = new ParamField[]{
					            new ParamField(":INVOICETYPE","INVOICETYPE"),
					            new ParamField(":OPERATORID","OPERATORID"),
					            new ParamField(":ID","ID")
				            };
                            // A Deleted row's values cannot be read in its current version.
                            // RejectChanges restores the original key values in the copy so the
                            // parameters can be filled.
                            dataRow.RejectChanges();

                            int result1 = this.data.ExecuteNonQuery(dataRow, sqlStruct);

                            if (result1 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }

                            break;

                        case DataRowState.Modified:
                            // OPERATORID is in the SET list, not the WHERE clause. The row is
                            // found by INVOICETYPE and ID alone, so an update can move a batch to
                            // another operator.
                            sqlStruct.SqlString = "UPDATE T_OPERATOR_INVOICE SET STARTNUMBER=:STARTNUMBER,ENDNUMBER=:ENDNUMBER,CURRNUMBER=:CURRNUMBER,SURPLUSNUMBER=:SURPLUSNUMBER," +
                                " OPERATORID=:OPERATORID WHERE INVOICETYPE=:INVOICETYPE AND ID=:ID";
                            sqlStruct.ParamFields = new ParamField[]{
					                    new ParamField(":STARTNUMBER","STARTNUMBER"),
					                    new ParamField(":ENDNUMBER","ENDNUMBER"),
					                    new ParamField(":CURRNUMBER","CURRNUMBER"),
                                        new ParamField(":SURPLUSNUMBER","SURPLUSNUMBER"),
					                    new ParamField(":OPERATORID","OPERATORID"),
					                    new ParamField(":INVOICETYPE","INVOICETYPE"),
					                    new ParamField(":ID","ID")
				                    };

                            int result2 = this.data.ExecuteNonQuery(dataRow, sqlStruct);

                            // Zero affected rows means no stored row had that INVOICETYPE and ID.
                            // It throws and abandons the rows still waiting.
                            if (result2 == 0)
                            {

                                throw new LogonException("记录没有更新成功！");
                            }

                            break;

                    }
                }


            }
            catch (Exception ex)
            {
                // All failures, including the zero-count checks, reach the caller as a
                // LogonException with the original message.
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 对表T_OPERATOR_INVOICE删除一条记录
        /// </summary>
        /// <param name="entityData">包含单表T_OPERATOR_INVOICE实体数据的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "DELETE FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE AND OPERATORID=:OPERATORID AND ID=:ID";

                sqlStruct.ParamFields = new ParamField[]{
					new ParamField(":INVOICETYPE","INVOICETYPE"),
					new ParamField(":OPERATORID","OPERATORID"),
					new ParamField(":ID","ID")
				};

                int result;

                // Every row in the table is deleted by its key, whatever its RowState. The first
                // row that matches nothing aborts the rest.
                // The rows come from a copy, so restoring deleted rows to read their key values
                // does not change the caller's DataSet.
                foreach (DataRow dataRow in entityData.Copy().Tables[OperatorInvoiceData._TABLE_NAME].Rows)
                {
                    if (dataRow.RowState == DataRowState.Deleted)
                    {
                        dataRow.RejectChanges();
                    }
                    // Each row runs the same three-key DELETE. A count of 0 throws, and rows
                    // deleted before it stay deleted.
                    result = this.data.ExecuteNonQuery(dataRow, sqlStruct);

                    if (result == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }



            }
            catch (Exception ex)
            {
                // Rewraps any exception into a LogonException with the same message.
                throw new LogonException(ex.Message, ex);
            }
        }





        /// <summary>
        /// 返回查询数据，供主键相关查询使用
        /// <param name="strKeyValue">关键字字段值</param>
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            SqlStruct sqlStruct = new SqlStruct();
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }






        /// <summary>
        /// 返回查询数据，供主键相关查询使用
        /// <param name="keyValue">复合主键集合</param>
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                String sql = "";

                QueryParameterCollection queryParameters;
                OperatorInvoiceData aOperatorInvoiceList = new OperatorInvoiceData();

                sql = "SELECT T_OPERATOR_INVOICE.INVOICETYPE,T_OPERATOR_INVOICE.STARTNUMBER,T_OPERATOR_INVOICE.ENDNUMBER,T_OPERATOR_INVOICE.CURRNUMBER," +
                    "T_OPERATOR_INVOICE.OPERATORID,T_OPERATOR_INVOICE.ID,T_OPERATOR_INVOICE.SURPLUSNUMBER from T_OPERATOR_INVOICE " +
                    "WHERE INVOICETYPE=:INVOICETYPE AND OPERATORID=:OPERATORID AND ID=:ID";
                // The list must hold INVOICETYPE, OPERATORID and ID at indexes 0, 1 and 2, in that
                // order. A shorter list throws, and the error is wrapped.
                queryParameters = new QueryParameterCollection(3);
                queryParameters.Add(":INVOICETYPE", KeyValue[0]);
                queryParameters.Add(":OPERATORID", KeyValue[1]);
                queryParameters.Add(":ID", KeyValue[2]);

                this.data.ExecuteDataset(sql, queryParameters, aOperatorInvoiceList, OperatorInvoiceData._TABLE_NAME);

                return aOperatorInvoiceList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据输入的参数查询记录
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public DataSet FindByCustom(object strValue)
        {
            // Unlike the other methods, this one has no try block, so errors reach the caller
            // unwrapped.
            OperatorInvoiceData aOperatorList = new OperatorInvoiceData();//返回的数据
            string sql;
            QueryParameterCollection queryParameters;

            queryParameters = new QueryParameterCollection(1);


            sql = "SELECT * FROM T_OPERATOR_INVOICE " +
                 "WHERE OPERATORID LIKE :OPERATORID";
            // Appending % makes this a prefix match: "10" finds OPERATORID values 10, 105 or 10A.
            // Because strValue is concatenated as an object, null becomes just "%", which matches
            // every row with a non-null OPERATORID.
            queryParameters.Add(":OPERATORID", strValue + "%");

            this.data.ExecuteDataset(sql, queryParameters, aOperatorList, OperatorInvoiceData._TABLE_NAME);
            return aOperatorList;
        }

        /// <summary>
        /// 返回查询数据
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // Returns every batch of every operator, in no set order.
                string strSql = "SELECT * FROM T_OPERATOR_INVOICE";
                OperatorInvoiceData aOperatorInvoiceList = new OperatorInvoiceData();

                this.data.ExecuteDataset(strSql, aOperatorInvoiceList, OperatorInvoiceData._TABLE_NAME);

                return aOperatorInvoiceList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询起始终止发票
        /// </summary>
        public DataSet FindByBeginAndEnd(string BeginNumber, string EndNumber, string InvoiceType)
        {
            try
            {
                // Needs an exact match on the type and on both bounds. The placeholder names
                // BEGINNUMBER and ENDNUMBER are bound to the STARTNUMBER and ENDNUMBER columns.
                string strSql = "SELECT * FROM T_OPERATOR_INVOICE WHERE INVOICETYPE = :INVOICETYPE AND STARTNUMBER = :BEGINNUMBER AND ENDNUMBER = :ENDNUMBER ";
                QueryParameterCollection queryParameters = new QueryParameterCollection(3);
                queryParameters.Add(":INVOICETYPE", InvoiceType);
                queryParameters.Add(":BEGINNUMBER", BeginNumber);
                queryParameters.Add(":ENDNUMBER", EndNumber);
                OperatorInvoiceData aOperatorInvoiceList = new OperatorInvoiceData();

                this.data.ExecuteDataset(strSql, queryParameters, aOperatorInvoiceList, OperatorInvoiceData._TABLE_NAME);

                return aOperatorInvoiceList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询操作员发票总数
        /// </summary>
        /// <param name="strInvoiceType"></param>
        /// <param name="strOPERATORID"></param>
        /// <returns></returns>
        public string GetSumUseInvoive(string strInvoiceType, string strOPERATORID)
        {

            DataSet dsValue = new DataSet();
            long lonValue = 0;

            try
            {
                string strSql = "SELECT ENDNUMBER,STARTNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE T WHERE INVOICETYPE = :INVOICETYPE AND OPERATORID=:OPERATORID ";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add(":INVOICETYPE", strInvoiceType);
                queryParameters.Add(":OPERATORID", strOPERATORID);

                // No table name is given, so the result is read from Tables[0] of the plain
                // DataSet.
                this.data.ExecuteDataset(strSql, queryParameters, dsValue);
                foreach (DataRow row in dsValue.Tables[0].Rows)
                {
                    // Each batch adds ENDNUMBER - STARTNUMBER + 1 - SURPLUSNUMBER. For example, a
                    // batch from 1001 to 1100 with SURPLUSNUMBER 40 adds 100 - 40 = 60. A DBNull
                    // or non-numeric value makes Convert.ToInt64 throw, and the error is wrapped.
                    lonValue = lonValue + Convert.ToInt64(row["ENDNUMBER"]) - Convert.ToInt64(row["STARTNUMBER"]) + 1 - Convert.ToInt64(row["SURPLUSNUMBER"]);
                }
                // With no matching batch the sum stays 0, and "0" is returned.
                return lonValue.ToString();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按操作员查询未用发票
        /// </summary>
        /// <param name="strInvoiceType"></param>
        /// <returns></returns>
        public DataSet GetSumUseInvoive(string strInvoiceType)
        {

            DataSet dsValue = new DataSet();

            try
            {
                // Returns the raw bounds for every operator of the type, so the caller can do the
                // same per-batch arithmetic as the overload above.
                string strSql = "SELECT INVOICETYPE, OPERATORID, ENDNUMBER,STARTNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE T WHERE INVOICETYPE = :INVOICETYPE ";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add(":INVOICETYPE", strInvoiceType);

                this.data.ExecuteDataset(strSql, queryParameters, dsValue);
                return dsValue;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得操作员当前发票
        /// </summary>
        /// <returns></returns>
        public DataSet GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsValue = new DataSet();
                // Keeps only batches with SURPLUSNUMBER above '0' and CURRNUMBER not past
                // ENDNUMBER. Sorting by ID puts the lowest-ID usable batch in the first row.
                strSql = "SELECT * FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE  AND OPERATORID=:OPERATORID AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID;";
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add(":INVOICETYPE", InvoiceType);
                queryParameters.Add(":OPERATORID", OperatorID);
                this.data.ExecuteDataset(strSql, queryParameters, dsValue);
                // An empty result throws a LogonException here, and the catch below rewraps it
                // with the same message.
                if (dsValue.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("您已经没有可用发票,请先领用发票!");
                }
                else//是否使用最小ID的发票来支付
                {
                    // Checks the first row again as Int64 numbers. A non-numeric CURRNUMBER or
                    // ENDNUMBER throws a FormatException, which is wrapped.
                    long lngValue = Convert.ToInt64(dsValue.Tables[0].Rows[0]["CURRNUMBER"]);
                    if (lngValue > Convert.ToInt64(dsValue.Tables[0].Rows[0]["ENDNUMBER"]))
                    {
                        throw new LogonException("发票已经用完！请重新领取发票");
                    }
                    // Returns every qualifying batch, not only the first row.
                    return dsValue;
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询有剩余发票的类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetDistinctOperatorInvoive(string strOPERATORID)
        {
            try
            {
                DataSet dsTemp = new DataSet();
                // Lists each invoice type once for which the operator has at least one batch
                // passing the same filter as GetCurTemporaryInvoiceNo.
                string strSql = "SELECT DISTINCT INVOICETYPE FROM T_OPERATOR_INVOICE WHERE OPERATORID=:OPERATORID AND SURPLUSNUMBER>'0' AND CURRNUMBER<=ENDNUMBER ";
                QueryParameterCollection queryParameters = new QueryParameterCollection(1);
                queryParameters.Add(":OPERATORID", strOPERATORID);
                // Returns the DataSet that ExecuteDataset returns, not dsTemp directly.
                return this.data.ExecuteDataset(strSql, queryParameters, dsTemp);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询起始终止发票
        /// </summary>
        /// <returns></returns>
        public DataSet FindByBeginAndEnd(string BeginNumber, string EndNumber, string InvoiceType, string operatorId)
        {
            try
            {
                string sql = string.Empty;
                OperatorInvoiceData aOperatorInvoiceList = new OperatorInvoiceData();
                QueryParameterCollection queryParameters = new QueryParameterCollection();
                // Finds batches that enclose the requested range. For example, a batch from 1001
                // to 1100 matches BeginNumber 1020 and EndNumber 1050, but not 1090 to 1110.
                sql = "SELECT * FROM T_OPERATOR_INVOICE WHERE INVOICETYPE = :INVOICETYPE AND STARTNUMBER <= :BEGINNUMBER AND ENDNUMBER >= :ENDNUMBER AND OPERATORID = :OPERATORID";
                queryParameters.Add(":BEGINNUMBER", BeginNumber);
                queryParameters.Add(":ENDNUMBER", EndNumber);
                queryParameters.Add(":INVOICETYPE", InvoiceType);
                queryParameters.Add(":OPERATORID", operatorId);

                this.data.ExecuteDataset(sql, queryParameters, aOperatorInvoiceList, OperatorInvoiceData._TABLE_NAME);
                return aOperatorInvoiceList;
            }
            catch (Exception ex)
            {
                // Any failure comes back as a LogonException with the original message.
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
