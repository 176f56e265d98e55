/*
 * Stores payment rows in T_LEECHDOM_PAYMENT and, on audit, applies each payment to its
 * T_LEECHDOM_COPE row. The write methods take the DataSet's first table and bind :-prefixed
 * parameters from row columns. Apart from deleteEntity, they throw when a statement affects no
 * row. updateEntity dispatches on each row's RowState and accepts all changes once every row is
 * saved. The lookups join T_STOCK_UNIT to add the unit name, and FindBillNo lists bills with
 * PAYMENTSTATE 0, which AuditingLeechdomPayment sets to 1. FindLeechdomCope hands the shared
 * IDataAccess to a LeechdomCopeDAO. Most methods wrap failures in LogonException, but
 * FindByPrimaryKey and FindBillNo let them through.
 */
namespace EntityDAO.His.Storeroom
{
    using EntityData.His.Storeroom;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Data;
    using System.Data.OracleClient;

    public class LeechdomPaymentDAO : IEntityDAO
    {
        /// <summary>
        /// Runs every statement and query here and is also handed to LeechdomCopeDAO. It stays null
        /// after the parameterless constructor.
        /// </summary>
        private IDataAccess data;

        public LeechdomPaymentDAO()
        {
        }

        public LeechdomPaymentDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// There is no try block, so a null key, which throws on ToString, or a failing query
        /// reaches the caller unwrapped.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            LeechdomPaymentData entityData = new LeechdomPaymentData();
            // Returns every payment row whose BILLNO equals the key's string form, each with its
            // unit's UNITNAME. The inner join drops payments whose STOCKUNITID has no T_STOCK_UNIT
            // row.
            string sqlstr = "SELECT A.PAYMENTID,A.COPEID,A.BILLNO,A.STOCKUNITID,B.UNITNAME,A.MONEY,A.BLANCEMODE,A.SUMMARY,A.TABLEMAKERID,A.TABLEMAKERTIME, A.AUDITINGPERSONID,A.AUDITINGTIME,A.PAYMENTSTATE FROM T_LEECHDOM_PAYMENT A,T_STOCK_UNIT B WHERE A.STOCKUNITID=B.STOCKUNITID  AND BILLNO=:BILLNO";
            QueryParameterCollection parameters = new QueryParameterCollection(1) {
                { ":BILLNO", strKeyValue.ToString() }
            };
            this.data.ExecuteDataset(sqlstr, parameters, entityData, "T_LEECHDOM_PAYMENT");
            return entityData;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator generator = SqlGenerator.Instance();
                SqlStruct sqlStruct = new SqlStruct();
                // PAYMENTID is bound from the row like every other column, so each row needs its
                // key filled in before this runs.
                string sqlString = "INSERT INTO T_LEECHDOM_PAYMENT (PAYMENTID,COPEID,BILLNO,STOCKUNITID,MONEY,BLANCEMODE,SUMMARY,TABLEMAKERID,TABLEMAKERTIME,AUDITINGPERSONID,AUDITINGTIME,PAYMENTSTATE) VALUES (:PAYMENTID,:COPEID,:BILLNO,:STOCKUNITID,:MONEY,:BLANCEMODE,:SUMMARY,:TABLEMAKERID,:TABLEMAKERTIME,:AUDITINGPERSONID,:AUDITINGTIME,:PAYMENTSTATE)";
                sqlStruct.SqlString = sqlString;
                sqlStruct.ParamFields = new ParamField[] {
                    new ParamField(":PAYMENTID", "PAYMENTID"),
                    new ParamField(":COPEID", "COPEID"),
                    new ParamField(":BILLNO", "BILLNO"),
                    new ParamField(":STOCKUNITID", "STOCKUNITID"),
                    new ParamField(":MONEY", "MONEY"),
                    new ParamField(":BLANCEMODE", "BLANCEMODE"),
                    new ParamField(":SUMMARY", "SUMMARY"),
                    new ParamField(":TABLEMAKERID", "TABLEMAKERID"),
                    new ParamField(":TABLEMAKERTIME", "TABLEMAKERTIME"),
                    new ParamField(":AUDITINGPERSONID", "AUDITINGPERSONID"),
                    new ParamField(":AUDITINGTIME", "AUDITINGTIME"),
                    new ParamField(":PAYMENTSTATE", "PAYMENTSTATE")
                };
                // Only the first table of the DataSet is written, whatever its name, and each of
                // its rows is inserted whatever its RowState.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    int insertedRows = this.data.ExecuteNonQuery(row, sqlStruct);
                    // An insert that affects no row stops the loop. The LogonException thrown here
                    // is caught below and wrapped in a second one, and rows inserted earlier are
                    // not undone here.
                    if (insertedRows == 0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            string sql = "";
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                SqlGenerator generator = SqlGenerator.Instance();
                // Rows are read straight from the first table, not from GetChanges, so Unchanged
                // rows match no case and are skipped.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sql = "INSERT INTO T_LEECHDOM_PAYMENT (PAYMENTID,COPEID,BILLNO,STOCKUNITID,MONEY,BLANCEMODE,SUMMARY,TABLEMAKERID,TABLEMAKERTIME,AUDITINGPERSONID,AUDITINGTIME,PAYMENTSTATE) VALUES (:PAYMENTID,:COPEID,:BILLNO,:STOCKUNITID,:MONEY,:BLANCEMODE,:SUMMARY,:TABLEMAKERID,:TABLEMAKERTIME,:AUDITINGPERSONID,:AUDITINGTIME,:PAYMENTSTATE)";
                            sqlStruct.SqlString = sql;
                            sqlStruct.ParamFields = new ParamField[] {
                                new ParamField(":PAYMENTID", "PAYMENTID"),
                                new ParamField(":COPEID", "COPEID"),
                                new ParamField(":BILLNO", "BILLNO"),
                                new ParamField(":STOCKUNITID", "STOCKUNITID"),
                                new ParamField(":MONEY", "MONEY"),
                                new ParamField(":BLANCEMODE", "BLANCEMODE"),
                                new ParamField(":SUMMARY", "SUMMARY"),
                                new ParamField(":TABLEMAKERID", "TABLEMAKERID"),
                                new ParamField(":TABLEMAKERTIME", "TABLEMAKERTIME"),
                                new ParamField(":AUDITINGPERSONID", "AUDITINGPERSONID"),
                                new ParamField(":AUDITINGTIME", "AUDITINGTIME"),
                                new ParamField(":PAYMENTSTATE", "PAYMENTSTATE")
                            };
                            int insertedRows = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (insertedRows == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                            break;

                        case DataRowState.Deleted:
                            // The DELETE statement is built by SqlGenerator from entityData, not
                            // written out here.
                            sqlStruct = generator.GenerateSql(entityData, SqlOperationType.Delete);
                            // A Deleted row's current values can't be read; RejectChanges restores
                            // the original values so the key parameters can be bound. Once the
                            // DELETE has run the row is marked deleted again, so AcceptChanges
                            // below removes it from the DataSet.
                            row.RejectChanges();
                            int deletedRows = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (deletedRows == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            row.Delete();
                            break;

                        case DataRowState.Modified:
                            // Every column except PAYMENTID is overwritten with the row's current
                            // value, with PAYMENTID selecting the record.
                            sql = "UPDATE T_LEECHDOM_PAYMENT SET COPEID=:COPEID,BILLNO=:BILLNO,STOCKUNITID=:STOCKUNITID,MONEY=:MONEY,BLANCEMODE=:BLANCEMODE,SUMMARY=:SUMMARY,TABLEMAKERID=:TABLEMAKERID,TABLEMAKERTIME=:TABLEMAKERTIME,AUDITINGPERSONID=:AUDITINGPERSONID,AUDITINGTIME=:AUDITINGTIME,PAYMENTSTATE=:PAYMENTSTATE WHERE PAYMENTID=:PAYMENTID";
                            sqlStruct.SqlString = sql;
                            sqlStruct.ParamFields = new ParamField[] {
                                new ParamField(":PAYMENTID", "PAYMENTID"),
                                new ParamField(":COPEID", "COPEID"),
                                new ParamField(":BILLNO", "BILLNO"),
                                new ParamField(":STOCKUNITID", "STOCKUNITID"),
                                new ParamField(":MONEY", "MONEY"),
                                new ParamField(":BLANCEMODE", "BLANCEMODE"),
                                new ParamField(":SUMMARY", "SUMMARY"),
                                new ParamField(":TABLEMAKERID", "TABLEMAKERID"),
                                new ParamField(":TABLEMAKERTIME", "TABLEMAKERTIME"),
                                new ParamField(":AUDITINGPERSONID", "AUDITINGPERSONID"),
                                new ParamField(":AUDITINGTIME", "AUDITINGTIME"),
                                new ParamField(":PAYMENTSTATE", "PAYMENTSTATE")
                            };
                            int updatedRows = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (updatedRows == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                    }
                }
                // Runs only after every row has succeeded, so Added and Modified rows become
                // Unchanged and re-deleted rows leave the table. If any row throws first, the
                // DataSet keeps all its pending states, and rows already sent to the database stay
                // written.
                entityData.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator generator = SqlGenerator.Instance();
                // One generated DELETE is reused for each row of the first table. Unlike the other
                // write methods, this one does not check for a zero affected count.
                SqlStruct sqlStruct = generator.GenerateSql(entityData, SqlOperationType.Delete);
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(row,sqlStruct);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindLeechdomCope()
        {
            try
            {
                // Delegates to a LeechdomCopeDAO built on this DAO's IDataAccess, and wraps its
                // exceptions again in LogonException.
                LeechdomCopeDAO leechdomCopeDAO = new LeechdomCopeDAO(data);
                return leechdomCopeDAO.FindforPayment();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindLeechdomCope(string unitType)
        {
            try
            {
                // The same delegation, with unitType passed through unchanged.
                LeechdomCopeDAO leechdomCopeDAO = new LeechdomCopeDAO(data);
                return leechdomCopeDAO.FindforPayment(unitType);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindBillNo()
        {
            System.Data.DataSet sourceData = new DataSet();
            // Lists each distinct bill with its stock unit and unit name while any of its payments
            // is in PAYMENTSTATE 0. Auditing sets the state to 1, so a bill leaves this list once
            // none of its payments is still at 0. With no try block, failures reach the caller
            // unwrapped.
            string sqlstr = "SELECT DISTINCT A.BILLNO,A.STOCKUNITID,B.UNITNAME FROM T_LEECHDOM_PAYMENT A,T_STOCK_UNIT B WHERE A.STOCKUNITID=B.STOCKUNITID AND PAYMENTSTATE=0";
            data.ExecuteDataset(sqlstr, sourceData, "T_LEECHDOM_PAYMENT");
            return sourceData;
        }

        public void AuditingLeechdomPayment( DataSet entityData )
        {
            try
            {
                string sql;
               
                // Each row takes two updates, and this method opens no transaction. A failure
                // stops the loop, but this method does not undo updates already made for this row
                // or earlier ones.
                foreach(DataRow row in entityData.Tables[0].Rows)
                { 
                    // Marks the payment audited by PAYMENTID, taking the auditor and time from the
                    // row. PAYMENTSTATE is fixed at 1 in the statement, not read from the row.
                    sql = "UPDATE T_LEECHDOM_PAYMENT SET AUDITINGPERSONID=:AUDITINGPERSONID,AUDITINGTIME=:AUDITINGTIME,PAYMENTSTATE=1 WHERE PAYMENTID=:PAYMENTID";
                    SqlStruct sqlStruct  = new SqlStruct();
                    sqlStruct.SqlString = sql;
                    sqlStruct.ParamFields = new ParamField[] {
                                new ParamField(":PAYMENTID", "PAYMENTID"),
                                new ParamField(":AUDITINGPERSONID", "AUDITINGPERSONID"),
                                new ParamField(":AUDITINGTIME", "AUDITINGTIME")
                            };
                    int paymentRows = this.data.ExecuteNonQuery(row, sqlStruct);
                    if( paymentRows == 0 )
                        throw new LogonException("更新没有成功");

                    // Applies the payment to its cope record. With MONEY 1000 and PAYMONEY 0 on
                    // the cope row and a payment MONEY of 300, the cope row ends with MONEY 700
                    // and PAYMONEY 300. :PAYMONEY appears twice in the statement but is added
                    // once.
                    sql = "UPDATE T_LEECHDOM_COPE SET PAYMONEY=PAYMONEY+:PAYMONEY ,MONEY=MONEY- :PAYMONEY  WHERE COPEID=:COPEID";
                    QueryParameterCollection parameters = new QueryParameterCollection(2);
                    // Both values are passed as strings taken from the row's MONEY and COPEID
                    // columns.
                    parameters.Add(":PAYMONEY",row["MONEY"].ToString());
                    parameters.Add(":COPEID",row["COPEID"].ToString());
                    
                    int copeRows = this.data.ExecuteNonQuery(sql,parameters);
                    // A COPEID that matches no cope row throws, though the payment row above has
                    // already been marked audited.
                    if( copeRows == 0 )
                        throw new LogonException("更新没有成功");
                }

            }
            catch( Exception ex )
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
