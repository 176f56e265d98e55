/*
 * Writes and reads clinic settlement rows in D_CLINICBALANCE through an IDataAccess supplied at
 * construction. The three write methods share one pattern. Each builds a SqlStruct whose
 * ParamFields pair a placeholder with a column name of the row, then runs it once for every row of
 * the passed DataSet's D_CLINICBALANCE table. A LogonException is raised as soon as a statement
 * affects no rows. Every method, including SetRepeatInvoice, turns any failure into a
 * LogonException that wraps the original. The parameterless constructor leaves the data access
 * null, so only instances built with an IDataAccess can run queries.
 */
namespace EntityDAO.His.Clinic
{
    using System;
    using System.Data;
    using EntityData.His.Clinic;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;

    public class ClinicBalanceDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method and set only by the second constructor; methods called on an
        /// instance from the empty constructor fail when they reach it.
        /// </summary>
        private IDataAccess data = null;

        public ClinicBalanceDAO()
        {
        }

        public ClinicBalanceDAO(IDataAccess data)
        {
            this.data = data;
        }


        #region IEntityDAO Members

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            string strSQL = "";
            ClinicBalanceData clinicBalanceData = new ClinicBalanceData();

            QueryParameterCollection paramCollection = new QueryParameterCollection();

            try
            {
                // Looks up by INVOICEID alone, so every settlement row that shares the invoice
                // comes back, not a single record.
                strSQL = "SELECT * FROM D_CLINICBALANCE WHERE INVOICEID=:INVOICEID";

                paramCollection.Add(":INVOICEID", strKeyValue);

                // Passing the table name lets the rows land in the typed ClinicBalanceData table
                // rather than a new untyped one.
                data.ExecuteDataset(strSQL, paramCollection, clinicBalanceData, "D_CLINICBALANCE");

                return clinicBalanceData;
            }
            catch (Exception ex)
            {
                // Query errors are rewrapped so callers deal with a single exception type.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "DELETE FROM D_CLINICBALANCE WHERE INVOICEID=:INVOICEID AND BALANCEMODE=:BALANCEMODE";
                sqlStruct.ParamFields = new ParamField[] {new ParamField(":INVOICEID", "INVOICEID"),new ParamField(":BALANCEMODE", "BALANCEMODE"),new ParamField(":MONEY", "MONEY")};

                int isSuccess;

                // Rows are processed in table order. When one fails the loop stops there, and this
                // method does not undo the rows deleted before it.
                foreach (DataRow r in entityData.Tables["D_CLINICBALANCE"].Rows)
                {
                    isSuccess = data.ExecuteNonQuery(r, sqlStruct);

                    if (isSuccess == 0)
                    {
                        throw new LogonException("门诊结算记录删除失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                // The zero-count LogonException thrown inside the loop is caught here too, so
                // callers receive it wrapped one level deeper with the original as inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void insertEntity(DataSet entityData)
        {

            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // All eleven columns, including CLINICBALANCEID, are taken from the row, so the
                // caller must fill the key before inserting; nothing is generated here.
                sqlStruct.SqlString = "INSERT INTO D_CLINICBALANCE (CLINICBALANCEID, DIAGNOSEID, SICKTYPEID , INVOICEID  ,BALANCEMODE  ,MONEY, CANCELMARK , OPERATORID , OPERATEDATE , ISSTOREDCARD , REMARKS) values (:CLINICBALANCEID, :DIAGNOSEID, :SICKTYPEID , :INVOICEID  ,:BALANCEMODE  ,:MONEY, :CANCELMARK , :OPERATORID ,:OPERATEDATE , :ISSTOREDCARD , :REMARKS)";

                sqlStruct.ParamFields = new ParamField[] {new ParamField(":CLINICBALANCEID", "CLINICBALANCEID"),
        new ParamField(":DIAGNOSEID", "DIAGNOSEID"),new ParamField(":SICKTYPEID","SICKTYPEID"),
        new ParamField(":INVOICEID", "INVOICEID"),new ParamField(":BALANCEMODE", "BALANCEMODE"),
        new ParamField(":MONEY", "MONEY"),new ParamField(":CANCELMARK", "CANCELMARK"),
        new ParamField(":OPERATORID", "OPERATORID"),new ParamField(":OPERATEDATE", "OPERATEDATE"),
        new ParamField(":ISSTOREDCARD", "ISSTOREDCARD"),new ParamField(":REMARKS", "REMARKS")
        };

                int isSuccess;

                foreach (DataRow r in entityData.Tables["D_CLINICBALANCE"].Rows)
                {
                    isSuccess = data.ExecuteNonQuery(r, sqlStruct);

                    if (isSuccess == 0)
                    {
                        throw new LogonException("门诊结算记录插入失败!");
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

            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // Only CANCELMARK and REMARKS change, and only on a stored row still at
                // CANCELMARK=0. Example: if the stored CANCELMARK is already 1, nothing matches,
                // the count is 0 and the method throws, so cancelling the same settlement twice
                // fails.
                sqlStruct.SqlString = "UPDATE D_CLINICBALANCE SET CANCELMARK=:CANCELMARK,REMARKS = :REMARKS WHERE CLINICBALANCEID=:CLINICBALANCEID AND INVOICEID=:INVOICEID AND BALANCEMODE=:BALANCEMODE AND CANCELMARK=0";
                sqlStruct.ParamFields = new ParamField[] {new ParamField(":CANCELMARK", "CANCELMARK"),new ParamField(":REMARKS", "REMARKS"),new ParamField(":CLINICBALANCEID", "CLINICBALANCEID"),
                new ParamField(":INVOICEID", "INVOICEID"),new ParamField(":BALANCEMODE", "BALANCEMODE")};

                int isSuccess;

                foreach (DataRow r in entityData.Tables["D_CLINICBALANCE"].Rows)
                {
                    isSuccess = data.ExecuteNonQuery(r, sqlStruct);

                    if (isSuccess == 0)
                    {
                        throw new LogonException("更新门诊结算记录失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 设置发票重打的流水单
        /// </summary>
        public void SetRepeatInvoice(string newInvoiceId,string oldInvoiceID)
        {
            try
            {
                // Moves every settlement row from the old invoice number to the new one in a
                // single statement, so the rows follow the reprinted invoice.
                string strSQL = "UPDATE D_CLINICBALANCE SET INVOICEID = :NEWINVOICEID WHERE INVOICEID = :INVOICEID";

                QueryParameterCollection paraCollection = new QueryParameterCollection(2);

                paraCollection.Add(":NEWINVOICEID", newInvoiceId);

                paraCollection.Add(":INVOICEID", oldInvoiceID);

                int isSuccess = this.data.ExecuteNonQuery(strSQL, paraCollection);

                // A count of 0 means no row carried the old invoice number, which is treated as an
                // error rather than a no-op.
                if (isSuccess == 0)
                {
                    throw new LogonException("更新门诊结算记录失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
