/*
 * Reads and writes rows of the T_BUSINESS_MIDST stock summary table by pairing fixed Oracle-style
 * SQL text (":NAME" placeholders) with ParamField lists, which map each placeholder to a DataRow
 * column of the same name, and handing both to the IDataAccess held in the data field. The write
 * methods take a DataSet and walk its T_BUSINESS_MIDST table. insertEntity and deleteEntity send
 * every row in that table. updateEntity sends only pending changes and picks INSERT, DELETE or
 * UPDATE from each row's RowState. The read methods fill a new BusinessMidstData through
 * ExecuteDataset and return it. A row that changes nothing in the database is turned into an
 * exception, so the caller either gets the whole batch written or sees a failure partway through.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// Data access for T_BUSINESS_MIDST, the per-period stock summary. A row is identified by the
    /// four columns PERIOD, OFFICEID, LEECHDOMNO and BATCHSERIAL, and every update, delete and
    /// lookup here matches on all four, except the single-value FindByPrimaryKey, which matches
    /// on PERIOD. Each movement kind has an amount plus buying, wholesale and retail money
    /// columns. Every failure leaves a public method as a LogonException.
    /// </summary>
    public class BusinessMidstDAO : IEntityDAO
    {
        /// <summary>
        /// The data layer that every method uses to run SQL. It is set only by the one-argument
        /// constructor, and nothing here checks it for null.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null. Any method called on an instance built this way throws a
        /// NullReferenceException on its first data call, and that surfaces as a LogonException.
        /// </summary>
        public BusinessMidstDAO()
        {
        }
        /// <summary>
        /// Keeps the caller's IDataAccess as it is, with no check. Whatever connection or
        /// transaction it carries is shared by every call made through this object.
        /// </summary>
        public BusinessMidstDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Sends one INSERT for every row in the T_BUSINESS_MIDST table of entityData, whatever the
        /// row's RowState, in table order. If the DataSet has no table of that name, the indexer
        /// returns null and the loop fails with a NullReferenceException. An empty table inserts
        /// nothing and returns normally.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The statement and its parameter map are built once, before the loop, and reused
                // unchanged for every row. Only the DataRow handed to ExecuteNonQuery differs from
                // row to row.
                SqlStruct sqlStruct = new SqlStruct();
                // The statement lists 53 columns and 53 placeholders in the same order. When
                // adding a column, add it to the column list, to the values list and to
                // ParamFields, and give the DataTable a column with the same name.
                sqlStruct.SqlString =
                    "INSERT INTO T_BUSINESS_MIDST "
                    + "(MOVEOUTAMOUNT,MOVEOUTBUYMONEY,MOVEOUTWHOLESALEMONEY,MOVEOUTRETAILMONEY,"
                    + "ADJUSTAMOUNT,ADJUSTBUYMONEY,ADJUSTWHOLESALEMONEY,ADJUSTRETAILMONEY,"
                    + "ADJUSTPRICEAMOUNT,ADJUSTPRICEBUYMONEY,ADJUSTPRICEWHOLESALEMONEY,ADJUSTPRICERETAILMONEY,"
                    + "DOWMAMOUNT,DOWMBUYMONEY,DOWNWHOLESALEMONEY,DOWNRETAILMONEY,"
                    + "UPTIME,ENDTIME,PERIOD,OFFICEID,LEECHDOMNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,"
                    + "UPAMOUNT,UPBUYMONEY,UPWHOLESALEMONEY,UPRETAILMONEY,INAMOUNT,INBUYMONEY,INWHOLESALEMONEY,INRETAILMONEY,"
                    + "OUTAMOUNT,OUTBUYMONEY,OUTWHOLESALEMONEY,OUTRETAILMONEY,DISCARDAMOUNT,DISCARDBUYMONEY,"
                    + "DISCARDWHOLESALEMONEY,DISCARDRETAILMONEY,WITHDRAWINAMOUNT,WITHDRAWINBUYMONEY,WITHDRAWINWHOLESALEMONEY,WITHDRAWINRETAILMONEY,"
                    + "WITHDRAWOUTAMOUNT,WITHDRAWOUTBUYMONEY,WITHDRAWOUTWHOLESALEMONEY,WITHDRAWOUTRETAILMONEY,MOVEINAMOUNT,MOVEINBUYMONEY,"
                    + "MOVEINWHOLESALEMONEY,MOVEINRETAILMONEY) "
                    + "values (:MOVEOUTAMOUNT,:MOVEOUTBUYMONEY,:MOVEOUTWHOLESALEMONEY,:MOVEOUTRETAILMONEY,"
                    + ":ADJUSTAMOUNT,:ADJUSTBUYMONEY,:ADJUSTWHOLESALEMONEY,:ADJUSTRETAILMONEY,"
                    + ":ADJUSTPRICEAMOUNT,:ADJUSTPRICEBUYMONEY,:ADJUSTPRICEWHOLESALEMONEY,:ADJUSTPRICERETAILMONEY,"
                    + ":DOWMAMOUNT,:DOWMBUYMONEY,:DOWNWHOLESALEMONEY,:DOWNRETAILMONEY,"
                    + ":UPTIME,:ENDTIME,:PERIOD,:OFFICEID,:LEECHDOMNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,"
                    + ":UPAMOUNT,:UPBUYMONEY,:UPWHOLESALEMONEY,:UPRETAILMONEY,:INAMOUNT,:INBUYMONEY,:INWHOLESALEMONEY,:INRETAILMONEY,"
                    + ":OUTAMOUNT,:OUTBUYMONEY,:OUTWHOLESALEMONEY,:OUTRETAILMONEY,:DISCARDAMOUNT,:DISCARDBUYMONEY,"
                    + ":DISCARDWHOLESALEMONEY,:DISCARDRETAILMONEY,:WITHDRAWINAMOUNT,:WITHDRAWINBUYMONEY,:WITHDRAWINWHOLESALEMONEY,:WITHDRAWINRETAILMONEY,"
                    + ":WITHDRAWOUTAMOUNT,:WITHDRAWOUTBUYMONEY,:WITHDRAWOUTWHOLESALEMONEY,:WITHDRAWOUTRETAILMONEY,:MOVEINAMOUNT,:MOVEINBUYMONEY,"
                    + ":MOVEINWHOLESALEMONEY,:MOVEINRETAILMONEY)";
                // Each ParamField pairs a placeholder with the DataRow column its value is read
                // from. The names must match the table's column names exactly as spelled,
                // including DOWMAMOUNT and DOWMBUYMONEY next to DOWNWHOLESALEMONEY and
                // DOWNRETAILMONEY.
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField(":MOVEOUTAMOUNT","MOVEOUTAMOUNT"),
                    new ParamField(":MOVEOUTBUYMONEY","MOVEOUTBUYMONEY"),
                    new ParamField(":MOVEOUTWHOLESALEMONEY","MOVEOUTWHOLESALEMONEY"),
                    new ParamField(":MOVEOUTRETAILMONEY","MOVEOUTRETAILMONEY"),
                    new ParamField(":ADJUSTAMOUNT","ADJUSTAMOUNT"),
                    new ParamField(":ADJUSTBUYMONEY","ADJUSTBUYMONEY"),
                    new ParamField(":ADJUSTWHOLESALEMONEY","ADJUSTWHOLESALEMONEY"),
                    new ParamField(":ADJUSTRETAILMONEY","ADJUSTRETAILMONEY"),
                    new ParamField(":ADJUSTPRICEAMOUNT","ADJUSTPRICEAMOUNT"),
                    new ParamField(":ADJUSTPRICEBUYMONEY","ADJUSTPRICEBUYMONEY"),
                    new ParamField(":ADJUSTPRICEWHOLESALEMONEY","ADJUSTPRICEWHOLESALEMONEY"),
                    new ParamField(":ADJUSTPRICERETAILMONEY","ADJUSTPRICERETAILMONEY"),
                    new ParamField(":DOWMAMOUNT","DOWMAMOUNT"),
                    new ParamField(":DOWMBUYMONEY","DOWMBUYMONEY"),
                    new ParamField(":DOWNWHOLESALEMONEY","DOWNWHOLESALEMONEY"),
                    new ParamField(":DOWNRETAILMONEY","DOWNRETAILMONEY"),
                    new ParamField(":UPTIME","UPTIME"),
                    new ParamField(":ENDTIME","ENDTIME"),
                    new ParamField(":PERIOD","PERIOD"),
                    new ParamField(":OFFICEID","OFFICEID"),
                    new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                    new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                    new ParamField(":BUYPRICE","BUYPRICE"),
                    new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                    new ParamField(":RETAILPRICE","RETAILPRICE"),
                    new ParamField(":UPAMOUNT","UPAMOUNT"),
                    new ParamField(":UPBUYMONEY","UPBUYMONEY"),
                    new ParamField(":UPWHOLESALEMONEY","UPWHOLESALEMONEY"),
                    new ParamField(":UPRETAILMONEY","UPRETAILMONEY"),
                    new ParamField(":INAMOUNT","INAMOUNT"),
                    new ParamField(":INBUYMONEY","INBUYMONEY"),
                    new ParamField(":INWHOLESALEMONEY","INWHOLESALEMONEY"),
                    new ParamField(":INRETAILMONEY","INRETAILMONEY"),
                    new ParamField(":OUTAMOUNT","OUTAMOUNT"),
                    new ParamField(":OUTBUYMONEY","OUTBUYMONEY"),
                    new ParamField(":OUTWHOLESALEMONEY","OUTWHOLESALEMONEY"),
                    new ParamField(":OUTRETAILMONEY","OUTRETAILMONEY"),
                    new ParamField(":DISCARDAMOUNT","DISCARDAMOUNT"),
                    new ParamField(":DISCARDBUYMONEY","DISCARDBUYMONEY"),
                    new ParamField(":DISCARDWHOLESALEMONEY","DISCARDWHOLESALEMONEY"),
                    new ParamField(":DISCARDRETAILMONEY","DISCARDRETAILMONEY"),
                    new ParamField(":WITHDRAWINAMOUNT","WITHDRAWINAMOUNT"),
                    new ParamField(":WITHDRAWINBUYMONEY","WITHDRAWINBUYMONEY"),
                    new ParamField(":WITHDRAWINWHOLESALEMONEY","WITHDRAWINWHOLESALEMONEY"),
                    new ParamField(":WITHDRAWINRETAILMONEY","WITHDRAWINRETAILMONEY"),
                    new ParamField(":WITHDRAWOUTAMOUNT","WITHDRAWOUTAMOUNT"),
                    new ParamField(":WITHDRAWOUTBUYMONEY","WITHDRAWOUTBUYMONEY"),
                    new ParamField(":WITHDRAWOUTWHOLESALEMONEY","WITHDRAWOUTWHOLESALEMONEY"),
                    new ParamField(":WITHDRAWOUTRETAILMONEY","WITHDRAWOUTRETAILMONEY"),
                    new ParamField(":MOVEINAMOUNT","MOVEINAMOUNT"),
                    new ParamField(":MOVEINBUYMONEY","MOVEINBUYMONEY"),
                    new ParamField(":MOVEINWHOLESALEMONEY","MOVEINWHOLESALEMONEY"),
                    new ParamField(":MOVEINRETAILMONEY","MOVEINRETAILMONEY")
                };
                // Rows run one at a time. If row three fails, rows one and two have already been
                // sent, and nothing in this method undoes them.
                foreach (DataRow dr in entityData.Tables["T_BUSINESS_MIDST"].Rows)
                {
                    // ExecuteNonQuery returns the number of rows the statement touched. A
                    // successful INSERT of one row gives 1, so 0 is treated as a failure and ends
                    // the loop.
                    int returnInt = data.ExecuteNonQuery(dr, sqlStruct);
                    if (returnInt == 0)
                    {
                        throw (new LogonException("中间业务表没有新增成功！"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception is rewrapped here, including the LogonException thrown just
                // above. That one ends up as the inner exception of a new LogonException with the
                // same message. Callers should read InnerException to reach a database error.
                throw (new LogonException(ex.Message, ex));
            }

        }
        /// <summary>
        /// Writes only the rows of entityData that have pending changes, choosing the statement per
        /// row from RowState. Added rows get the same INSERT as insertEntity. Deleted rows get a
        /// four-key DELETE. Modified rows get an UPDATE keyed on the same four columns. This method
        /// does not call AcceptChanges on the caller's DataSet.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row. Each case below sets both SqlString and
                // ParamFields before executing, so no statement carries over from the previous
                // row's case.
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns only the rows with pending changes, as a separate copy. It
                // returns null when nothing is pending, and then nothing is written.
                if (entityData.GetChanges() == null) return;
                // GetChanges is called a second time here, so the loop walks a fresh copy. That
                // copy holds only Added, Deleted and Modified rows. Work done on these rows, such
                // as RejectChanges below, does not touch the rows in entityData.
                foreach (System.Data.DataRow dr in entityData.GetChanges().Tables["T_BUSINESS_MIDST"].Rows)
                {
                    // No default branch is needed. GetChanges with no filter yields only the three
                    // states handled below, and any other state would simply be skipped.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // This is the same 53-column INSERT as in insertEntity. Both copies
                            // must be kept in step when the table's columns change.
                            sqlStruct.SqlString =
                                "INSERT INTO T_BUSINESS_MIDST "
                                + "(MOVEOUTAMOUNT,MOVEOUTBUYMONEY,MOVEOUTWHOLESALEMONEY,MOVEOUTRETAILMONEY,"
                                + "ADJUSTAMOUNT,ADJUSTBUYMONEY,ADJUSTWHOLESALEMONEY,ADJUSTRETAILMONEY,"
                                + "ADJUSTPRICEAMOUNT,ADJUSTPRICEBUYMONEY,ADJUSTPRICEWHOLESALEMONEY,ADJUSTPRICERETAILMONEY,"
                                + "DOWMAMOUNT,DOWMBUYMONEY,DOWNWHOLESALEMONEY,DOWNRETAILMONEY,"
                                + "UPTIME,ENDTIME,PERIOD,OFFICEID,LEECHDOMNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,"
                                + "UPAMOUNT,UPBUYMONEY,UPWHOLESALEMONEY,UPRETAILMONEY,INAMOUNT,INBUYMONEY,INWHOLESALEMONEY,INRETAILMONEY,"
                                + "OUTAMOUNT,OUTBUYMONEY,OUTWHOLESALEMONEY,OUTRETAILMONEY,DISCARDAMOUNT,DISCARDBUYMONEY,"
                                + "DISCARDWHOLESALEMONEY,DISCARDRETAILMONEY,WITHDRAWINAMOUNT,WITHDRAWINBUYMONEY,WITHDRAWINWHOLESALEMONEY,WITHDRAWINRETAILMONEY,"
                                + "WITHDRAWOUTAMOUNT,WITHDRAWOUTBUYMONEY,WITHDRAWOUTWHOLESALEMONEY,WITHDRAWOUTRETAILMONEY,MOVEINAMOUNT,MOVEINBUYMONEY,"
                                + "MOVEINWHOLESALEMONEY,MOVEINRETAILMONEY) "
                                + "values (:MOVEOUTAMOUNT,:MOVEOUTBUYMONEY,:MOVEOUTWHOLESALEMONEY,:MOVEOUTRETAILMONEY,"
                                + ":ADJUSTAMOUNT,:ADJUSTBUYMONEY,:ADJUSTWHOLESALEMONEY,:ADJUSTRETAILMONEY,"
                                + ":ADJUSTPRICEAMOUNT,:ADJUSTPRICEBUYMONEY,:ADJUSTPRICEWHOLESALEMONEY,:ADJUSTPRICERETAILMONEY,"
                                + ":DOWMAMOUNT,:DOWMBUYMONEY,:DOWNWHOLESALEMONEY,:DOWNRETAILMONEY,"
                                + ":UPTIME,:ENDTIME,:PERIOD,:OFFICEID,:LEECHDOMNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,"
                                + ":UPAMOUNT,:UPBUYMONEY,:UPWHOLESALEMONEY,:UPRETAILMONEY,:INAMOUNT,:INBUYMONEY,:INWHOLESALEMONEY,:INRETAILMONEY,"
                                + ":OUTAMOUNT,:OUTBUYMONEY,:OUTWHOLESALEMONEY,:OUTRETAILMONEY,:DISCARDAMOUNT,:DISCARDBUYMONEY,"
                                + ":DISCARDWHOLESALEMONEY,:DISCARDRETAILMONEY,:WITHDRAWINAMOUNT,:WITHDRAWINBUYMONEY,:WITHDRAWINWHOLESALEMONEY,:WITHDRAWINRETAILMONEY,"
                                + ":WITHDRAWOUTAMOUNT,:WITHDRAWOUTBUYMONEY,:WITHDRAWOUTWHOLESALEMONEY,:WITHDRAWOUTRETAILMONEY,:MOVEINAMOUNT,:MOVEINBUYMONEY,"
                                + ":MOVEINWHOLESALEMONEY,:MOVEINRETAILMONEY)";
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField(":MOVEOUTAMOUNT","MOVEOUTAMOUNT"),
                                new ParamField(":MOVEOUTBUYMONEY","MOVEOUTBUYMONEY"),
                                new ParamField(":MOVEOUTWHOLESALEMONEY","MOVEOUTWHOLESALEMONEY"),
                                new ParamField(":MOVEOUTRETAILMONEY","MOVEOUTRETAILMONEY"),
                                new ParamField(":ADJUSTAMOUNT","ADJUSTAMOUNT"),
                                new ParamField(":ADJUSTBUYMONEY","ADJUSTBUYMONEY"),
                                new ParamField(":ADJUSTWHOLESALEMONEY","ADJUSTWHOLESALEMONEY"),
                                new ParamField(":ADJUSTRETAILMONEY","ADJUSTRETAILMONEY"),
                                new ParamField(":ADJUSTPRICEAMOUNT","ADJUSTPRICEAMOUNT"),
                                new ParamField(":ADJUSTPRICEBUYMONEY","ADJUSTPRICEBUYMONEY"),
                                new ParamField(":ADJUSTPRICEWHOLESALEMONEY","ADJUSTPRICEWHOLESALEMONEY"),
                                new ParamField(":ADJUSTPRICERETAILMONEY","ADJUSTPRICERETAILMONEY"),
                                new ParamField(":DOWMAMOUNT","DOWMAMOUNT"),
                                new ParamField(":DOWMBUYMONEY","DOWMBUYMONEY"),
                                new ParamField(":DOWNWHOLESALEMONEY","DOWNWHOLESALEMONEY"),
                                new ParamField(":DOWNRETAILMONEY","DOWNRETAILMONEY"),
                                new ParamField(":UPTIME","UPTIME"),
                                new ParamField(":ENDTIME","ENDTIME"),
                                new ParamField(":PERIOD","PERIOD"),
                                new ParamField(":OFFICEID","OFFICEID"),
                                new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                                new ParamField(":BUYPRICE","BUYPRICE"),
                                new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                                new ParamField(":RETAILPRICE","RETAILPRICE"),
                                new ParamField(":UPAMOUNT","UPAMOUNT"),
                                new ParamField(":UPBUYMONEY","UPBUYMONEY"),
                                new ParamField(":UPWHOLESALEMONEY","UPWHOLESALEMONEY"),
                                new ParamField(":UPRETAILMONEY","UPRETAILMONEY"),
                                new ParamField(":INAMOUNT","INAMOUNT"),
                                new ParamField(":INBUYMONEY","INBUYMONEY"),
                                new ParamField(":INWHOLESALEMONEY","INWHOLESALEMONEY"),
                                new ParamField(":INRETAILMONEY","INRETAILMONEY"),
                                new ParamField(":OUTAMOUNT","OUTAMOUNT"),
                                new ParamField(":OUTBUYMONEY","OUTBUYMONEY"),
                                new ParamField(":OUTWHOLESALEMONEY","OUTWHOLESALEMONEY"),
                                new ParamField(":OUTRETAILMONEY","OUTRETAILMONEY"),
                                new ParamField(":DISCARDAMOUNT","DISCARDAMOUNT"),
                                new ParamField(":DISCARDBUYMONEY","DISCARDBUYMONEY"),
                                new ParamField(":DISCARDWHOLESALEMONEY","DISCARDWHOLESALEMONEY"),
                                new ParamField(":DISCARDRETAILMONEY","DISCARDRETAILMONEY"),
                                new ParamField(":WITHDRAWINAMOUNT","WITHDRAWINAMOUNT"),
                                new ParamField(":WITHDRAWINBUYMONEY","WITHDRAWINBUYMONEY"),
                                new ParamField(":WITHDRAWINWHOLESALEMONEY","WITHDRAWINWHOLESALEMONEY"),
                                new ParamField(":WITHDRAWINRETAILMONEY","WITHDRAWINRETAILMONEY"),
                                new ParamField(":WITHDRAWOUTAMOUNT","WITHDRAWOUTAMOUNT"),
                                new ParamField(":WITHDRAWOUTBUYMONEY","WITHDRAWOUTBUYMONEY"),
                                new ParamField(":WITHDRAWOUTWHOLESALEMONEY","WITHDRAWOUTWHOLESALEMONEY"),
                                new ParamField(":WITHDRAWOUTRETAILMONEY","WITHDRAWOUTRETAILMONEY"),
                                new ParamField(":MOVEINAMOUNT","MOVEINAMOUNT"),
                                new ParamField(":MOVEINBUYMONEY","MOVEINBUYMONEY"),
                                new ParamField(":MOVEINWHOLESALEMONEY","MOVEINWHOLESALEMONEY"),
                                new ParamField(":MOVEINRETAILMONEY","MOVEINRETAILMONEY")
                            };
                            // As in insertEntity, zero affected rows ends the whole loop. Rows
                            // earlier in the change set have already been written.
                            int returnInt = data.ExecuteNonQuery(dr, sqlStruct);
                            if (returnInt == 0)
                            {
                                throw (new LogonException("中间业务表没有新增成功！"));
                            }
                            break;
                        // Rows of a deleted DataRow can't be read through the default Current
                        // version. Reading one throws DeletedRowInaccessibleException, which is
                        // why this case does the extra step below before executing.
                        case DataRowState.Deleted:
                            // The row is matched on all four key columns, so a DELETE can remove
                            // at most the one row those keys identify.
                            sqlStruct.SqlString =
                                "DELETE FROM T_BUSINESS_MIDST WHERE PERIOD=:PERIOD AND OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField(":PERIOD","PERIOD"),
                                new ParamField(":OFFICEID","OFFICEID"),
                                new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                new ParamField(":BATCHSERIAL","BATCHSERIAL")
                            };
                            // RejectChanges puts the copied row back to its original values and
                            // the Unchanged state. After that, the key columns can be read as
                            // parameters. It runs on the GetChanges copy, so the row in the
                            // caller's DataSet stays Deleted.
                            dr.RejectChanges();
                            int returnIntD = data.ExecuteNonQuery(dr, sqlStruct);
                            // Zero affected rows means no row had those four key values, for
                            // example because another process already removed it. That is reported
                            // as a failure.
                            if (returnIntD == 0)
                            {
                                throw (new LogonException("中间业务表没有删除成功！"));
                            }

                            break;
                        // Modified rows are written back with an UPDATE of every non-key column.
                        // Columns the caller did not change are sent again with their current
                        // values.
                        case DataRowState.Modified:
                            // The SET list holds the 49 non-key columns. PERIOD, OFFICEID,
                            // LEECHDOMNO and BATCHSERIAL appear only in the WHERE clause, so this
                            // statement never changes a row's key.
                            sqlStruct.SqlString =
                                "UPDATE T_BUSINESS_MIDST SET "
                                + "MOVEOUTAMOUNT=:MOVEOUTAMOUNT,MOVEOUTBUYMONEY=:MOVEOUTBUYMONEY,"
                                + "MOVEOUTWHOLESALEMONEY=:MOVEOUTWHOLESALEMONEY,MOVEOUTRETAILMONEY=:MOVEOUTRETAILMONEY,"
                                + "ADJUSTAMOUNT=:ADJUSTAMOUNT,ADJUSTBUYMONEY=:ADJUSTBUYMONEY,"
                                + "ADJUSTWHOLESALEMONEY=:ADJUSTWHOLESALEMONEY,ADJUSTRETAILMONEY=:ADJUSTRETAILMONEY,"
                                + "ADJUSTPRICEAMOUNT=:ADJUSTPRICEAMOUNT,ADJUSTPRICEBUYMONEY=:ADJUSTPRICEBUYMONEY,"
                                + "ADJUSTPRICEWHOLESALEMONEY=:ADJUSTPRICEWHOLESALEMONEY,ADJUSTPRICERETAILMONEY=:ADJUSTPRICERETAILMONEY,"
                                + "DOWMAMOUNT=:DOWMAMOUNT,DOWMBUYMONEY=:DOWMBUYMONEY,"
                                + "DOWNWHOLESALEMONEY=:DOWNWHOLESALEMONEY,DOWNRETAILMONEY=:DOWNRETAILMONEY,"
                                + "UPTIME=:UPTIME,ENDTIME=:ENDTIME,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,"
                                + "UPAMOUNT=:UPAMOUNT,UPBUYMONEY=:UPBUYMONEY,UPWHOLESALEMONEY=:UPWHOLESALEMONEY,UPRETAILMONEY=:UPRETAILMONEY,"
                                + "INAMOUNT=:INAMOUNT,INBUYMONEY=:INBUYMONEY,INWHOLESALEMONEY=:INWHOLESALEMONEY,INRETAILMONEY=:INRETAILMONEY,"
                                + "OUTAMOUNT=:OUTAMOUNT,OUTBUYMONEY=:OUTBUYMONEY,OUTWHOLESALEMONEY=:OUTWHOLESALEMONEY,OUTRETAILMONEY=:OUTRETAILMONEY,"
                                + "DISCARDAMOUNT=:DISCARDAMOUNT,DISCARDBUYMONEY=:DISCARDBUYMONEY,"
                                + "DISCARDWHOLESALEMONEY=:DISCARDWHOLESALEMONEY,DISCARDRETAILMONEY=:DISCARDRETAILMONEY,"
                                + "WITHDRAWINAMOUNT=:WITHDRAWINAMOUNT,WITHDRAWINBUYMONEY=:WITHDRAWINBUYMONEY,"
                                + "WITHDRAWINWHOLESALEMONEY=:WITHDRAWINWHOLESALEMONEY,WITHDRAWINRETAILMONEY=:WITHDRAWINRETAILMONEY,"
                                + "WITHDRAWOUTAMOUNT=:WITHDRAWOUTAMOUNT,WITHDRAWOUTBUYMONEY=:WITHDRAWOUTBUYMONEY,"
                                + "WITHDRAWOUTWHOLESALEMONEY=:WITHDRAWOUTWHOLESALEMONEY,WITHDRAWOUTRETAILMONEY=:WITHDRAWOUTRETAILMONEY,"
                                + "MOVEINAMOUNT=:MOVEINAMOUNT,MOVEINBUYMONEY=:MOVEINBUYMONEY,"
                                + "MOVEINWHOLESALEMONEY=:MOVEINWHOLESALEMONEY,MOVEINRETAILMONEY=:MOVEINRETAILMONEY "	
                                + "WHERE PERIOD=:PERIOD AND OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";	
                            // The list follows the order in which the placeholders appear in the
                            // statement, with the 49 SET fields first and the four key fields
                            // last, 53 in all. Keep that order when adding a field.
                            sqlStruct.ParamFields = new ParamField[]{
                                new ParamField(":MOVEOUTAMOUNT","MOVEOUTAMOUNT"),
                                new ParamField(":MOVEOUTBUYMONEY","MOVEOUTBUYMONEY"),
                                new ParamField(":MOVEOUTWHOLESALEMONEY","MOVEOUTWHOLESALEMONEY"),
                                new ParamField(":MOVEOUTRETAILMONEY","MOVEOUTRETAILMONEY"),
                                new ParamField(":ADJUSTAMOUNT","ADJUSTAMOUNT"),
                                new ParamField(":ADJUSTBUYMONEY","ADJUSTBUYMONEY"),
                                new ParamField(":ADJUSTWHOLESALEMONEY","ADJUSTWHOLESALEMONEY"),
                                new ParamField(":ADJUSTRETAILMONEY","ADJUSTRETAILMONEY"),
                                new ParamField(":ADJUSTPRICEAMOUNT","ADJUSTPRICEAMOUNT"),
                                new ParamField(":ADJUSTPRICEBUYMONEY","ADJUSTPRICEBUYMONEY"),
                                new ParamField(":ADJUSTPRICEWHOLESALEMONEY","ADJUSTPRICEWHOLESALEMONEY"),
                                new ParamField(":ADJUSTPRICERETAILMONEY","ADJUSTPRICERETAILMONEY"),
                                new ParamField(":DOWMAMOUNT","DOWMAMOUNT"),
                                new ParamField(":DOWMBUYMONEY","DOWMBUYMONEY"),
                                new ParamField(":DOWNWHOLESALEMONEY","DOWNWHOLESALEMONEY"),
                                new ParamField(":DOWNRETAILMONEY","DOWNRETAILMONEY"),
                                new ParamField(":UPTIME","UPTIME"),
                                new ParamField(":ENDTIME","ENDTIME"),
                                new ParamField(":BUYPRICE","BUYPRICE"),
                                new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                                new ParamField(":RETAILPRICE","RETAILPRICE"),
                                new ParamField(":UPAMOUNT","UPAMOUNT"),
                                new ParamField(":UPBUYMONEY","UPBUYMONEY"),
                                new ParamField(":UPWHOLESALEMONEY","UPWHOLESALEMONEY"),
                                new ParamField(":UPRETAILMONEY","UPRETAILMONEY"),
                                new ParamField(":INAMOUNT","INAMOUNT"),
                                new ParamField(":INBUYMONEY","INBUYMONEY"),
                                new ParamField(":INWHOLESALEMONEY","INWHOLESALEMONEY"),
                                new ParamField(":INRETAILMONEY","INRETAILMONEY"),
                                new ParamField(":OUTAMOUNT","OUTAMOUNT"),
                                new ParamField(":OUTBUYMONEY","OUTBUYMONEY"),
                                new ParamField(":OUTWHOLESALEMONEY","OUTWHOLESALEMONEY"),
                                new ParamField(":OUTRETAILMONEY","OUTRETAILMONEY"),
                                new ParamField(":DISCARDAMOUNT","DISCARDAMOUNT"),
                                new ParamField(":DISCARDBUYMONEY","DISCARDBUYMONEY"),
                                new ParamField(":DISCARDWHOLESALEMONEY","DISCARDWHOLESALEMONEY"),
                                new ParamField(":DISCARDRETAILMONEY","DISCARDRETAILMONEY"),
                                new ParamField(":WITHDRAWINAMOUNT","WITHDRAWINAMOUNT"),
                                new ParamField(":WITHDRAWINBUYMONEY","WITHDRAWINBUYMONEY"),
                                new ParamField(":WITHDRAWINWHOLESALEMONEY","WITHDRAWINWHOLESALEMONEY"),
                                new ParamField(":WITHDRAWINRETAILMONEY","WITHDRAWINRETAILMONEY"),
                                new ParamField(":WITHDRAWOUTAMOUNT","WITHDRAWOUTAMOUNT"),
                                new ParamField(":WITHDRAWOUTBUYMONEY","WITHDRAWOUTBUYMONEY"),
                                new ParamField(":WITHDRAWOUTWHOLESALEMONEY","WITHDRAWOUTWHOLESALEMONEY"),
                                new ParamField(":WITHDRAWOUTRETAILMONEY","WITHDRAWOUTRETAILMONEY"),
                                new ParamField(":MOVEINAMOUNT","MOVEINAMOUNT"),
                                new ParamField(":MOVEINBUYMONEY","MOVEINBUYMONEY"),
                                new ParamField(":MOVEINWHOLESALEMONEY","MOVEINWHOLESALEMONEY"),
                                new ParamField(":MOVEINRETAILMONEY","MOVEINRETAILMONEY"),
                                new ParamField(":PERIOD","PERIOD"),
                                new ParamField(":OFFICEID","OFFICEID"),
                                new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                new ParamField(":BATCHSERIAL","BATCHSERIAL")
                            };
                            // If the key values read from the row match no database row, nothing
                            // is updated. The 0 that results is raised as an update failure.
                            int returnIntU = data.ExecuteNonQuery(dr, sqlStruct);
                            if (returnIntU == 0)
                            {
                                throw (new LogonException("中间业务表没有更新成功！"));
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in insertEntity, the specific failure message raised inside the loop survives
                // only as the message and inner exception of the outer LogonException.
                throw (new LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// Deletes by key every row in the T_BUSINESS_MIDST table of entityData, whatever its
        /// RowState. The DataTable is only read for key values and is not changed here.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Uses the same four-key DELETE text as the Deleted case of updateEntity.
                sqlStruct.SqlString =
                        "DELETE FROM T_BUSINESS_MIDST WHERE PERIOD=:PERIOD AND OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                // Only the four key columns are read from each row. The other columns of the
                // passed rows can hold anything.
                sqlStruct.ParamFields = new ParamField[]{
                        new ParamField(":PERIOD","PERIOD"),
                        new ParamField(":OFFICEID","OFFICEID"),
                        new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                        new ParamField(":BATCHSERIAL","BATCHSERIAL")
                    };
                // Rows are read with the default Current version. A row already marked Deleted in
                // this table would throw when its keys are read. Callers pass rows whose values
                // are still readable, not rows removed from the table.
                foreach (DataRow dr in entityData.Tables["T_BUSINESS_MIDST"].Rows)
                {
                    // Each row must match exactly one database row. A row whose keys are absent
                    // from the database stops the loop with a failure, after earlier rows have
                    // been deleted.
                    int returnInt = data.ExecuteNonQuery(dr,sqlStruct);
                    if (returnInt == 0)
                    {
                        throw (new LogonException("中间业务表没有删除成功！"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rewrapped in the same way as in the other write methods.
                throw (new LogonException(ex.Message, ex));
            }

        }

        /// <summary>
        /// Looks rows up by PERIOD, the leading key column, which strKeyValue stands for. The
        /// ArrayList overload takes the full four-part key.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection paramCol;
                // The result is a new BusinessMidstData filled under the table name
                // T_BUSINESS_MIDST. Each call returns its own DataSet, unrelated to any DataSet
                // passed to the write methods.
                BusinessMidstData ds = new BusinessMidstData();
                // The select list names the same 53 columns the INSERT writes. A filled row
                // therefore has every column that insertEntity and updateEntity read through
                // ParamFields.
                strSql = "SELECT T_BUSINESS_MIDST.MOVEOUTAMOUNT,T_BUSINESS_MIDST.MOVEOUTBUYMONEY," +
                "T_BUSINESS_MIDST.MOVEOUTWHOLESALEMONEY,T_BUSINESS_MIDST.MOVEOUTRETAILMONEY," +
                "T_BUSINESS_MIDST.ADJUSTAMOUNT,T_BUSINESS_MIDST.ADJUSTBUYMONEY," +
                "T_BUSINESS_MIDST.ADJUSTWHOLESALEMONEY,T_BUSINESS_MIDST.ADJUSTRETAILMONEY," +
                "T_BUSINESS_MIDST.ADJUSTPRICEAMOUNT,T_BUSINESS_MIDST.ADJUSTPRICEBUYMONEY," +
                "T_BUSINESS_MIDST.ADJUSTPRICEWHOLESALEMONEY,T_BUSINESS_MIDST.ADJUSTPRICERETAILMONEY," +
                "T_BUSINESS_MIDST.DOWMAMOUNT,T_BUSINESS_MIDST.DOWMBUYMONEY,T_BUSINESS_MIDST.DOWNWHOLESALEMONEY," +
                "T_BUSINESS_MIDST.DOWNRETAILMONEY,T_BUSINESS_MIDST.UPTIME,T_BUSINESS_MIDST.ENDTIME," +
                "T_BUSINESS_MIDST.PERIOD,T_BUSINESS_MIDST.OFFICEID,T_BUSINESS_MIDST.LEECHDOMNO," +
                "T_BUSINESS_MIDST.BATCHSERIAL,T_BUSINESS_MIDST.BUYPRICE," +
                "T_BUSINESS_MIDST.WHOLESALEPRICE,T_BUSINESS_MIDST.RETAILPRICE," +
                "T_BUSINESS_MIDST.UPAMOUNT,T_BUSINESS_MIDST.UPBUYMONEY," +
                "T_BUSINESS_MIDST.UPWHOLESALEMONEY,T_BUSINESS_MIDST.UPRETAILMONEY,T_BUSINESS_MIDST.INAMOUNT," +
                "T_BUSINESS_MIDST.INBUYMONEY,T_BUSINESS_MIDST.INWHOLESALEMONEY,T_BUSINESS_MIDST.INRETAILMONEY," +
                "T_BUSINESS_MIDST.OUTAMOUNT,T_BUSINESS_MIDST.OUTBUYMONEY,T_BUSINESS_MIDST.OUTWHOLESALEMONEY," +
                "T_BUSINESS_MIDST.OUTRETAILMONEY,T_BUSINESS_MIDST.DISCARDAMOUNT,T_BUSINESS_MIDST.DISCARDBUYMONEY," +
                "T_BUSINESS_MIDST.DISCARDWHOLESALEMONEY,T_BUSINESS_MIDST.DISCARDRETAILMONEY," +
                "T_BUSINESS_MIDST.WITHDRAWINAMOUNT,T_BUSINESS_MIDST.WITHDRAWINBUYMONEY,T_BUSINESS_MIDST.WITHDRAWINWHOLESALEMONEY," +
                "T_BUSINESS_MIDST.WITHDRAWINRETAILMONEY,T_BUSINESS_MIDST.WITHDRAWOUTAMOUNT,T_BUSINESS_MIDST.WITHDRAWOUTBUYMONEY," +
                "T_BUSINESS_MIDST.WITHDRAWOUTWHOLESALEMONEY,T_BUSINESS_MIDST.WITHDRAWOUTRETAILMONEY,T_BUSINESS_MIDST.MOVEINAMOUNT," +
                "T_BUSINESS_MIDST.MOVEINBUYMONEY,T_BUSINESS_MIDST.MOVEINWHOLESALEMONEY,T_BUSINESS_MIDST.MOVEINRETAILMONEY "	
                + "from T_BUSINESS_MIDST WHERE PERIOD=:PERIOD";	
                // Because only PERIOD is bound, one call can return many rows. That is every
                // office, item and batch recorded for that period. Callers should not assume a
                // single row.
                paramCol = new QueryParameterCollection(1);
                // strKeyValue is passed through as given, so its type must be one the data layer
                // can bind against the PERIOD column.
                paramCol.Add(":PERIOD", strKeyValue);
                // A period with no rows is not an error here. The returned DataSet simply holds
                // whatever ExecuteDataset put into it.
                data.ExecuteDataset(strSql, paramCol, ds, "T_BUSINESS_MIDST");
                return ds;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// KeyValue must hold at least four items, in the order PERIOD, OFFICEID, LEECHDOMNO,
        /// BATCHSERIAL. Fewer items throw ArgumentOutOfRangeException when indexed, and that comes
        /// back as a LogonException. Items past the fourth are ignored.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection paramCol;
                BusinessMidstData ds = new BusinessMidstData();
                // The select list and key filter are the same as in FindBusinessMidst. Both copies
                // must be kept in step with the table's columns.
                strSql = "SELECT T_BUSINESS_MIDST.MOVEOUTAMOUNT,T_BUSINESS_MIDST.MOVEOUTBUYMONEY," +
                "T_BUSINESS_MIDST.MOVEOUTWHOLESALEMONEY,T_BUSINESS_MIDST.MOVEOUTRETAILMONEY," +
                "T_BUSINESS_MIDST.ADJUSTAMOUNT,T_BUSINESS_MIDST.ADJUSTBUYMONEY," +
                "T_BUSINESS_MIDST.ADJUSTWHOLESALEMONEY,T_BUSINESS_MIDST.ADJUSTRETAILMONEY," +
                "T_BUSINESS_MIDST.ADJUSTPRICEAMOUNT,T_BUSINESS_MIDST.ADJUSTPRICEBUYMONEY," +
                "T_BUSINESS_MIDST.ADJUSTPRICEWHOLESALEMONEY,T_BUSINESS_MIDST.ADJUSTPRICERETAILMONEY," +
                "T_BUSINESS_MIDST.DOWMAMOUNT,T_BUSINESS_MIDST.DOWMBUYMONEY,T_BUSINESS_MIDST.DOWNWHOLESALEMONEY," +
                "T_BUSINESS_MIDST.DOWNRETAILMONEY,T_BUSINESS_MIDST.UPTIME,T_BUSINESS_MIDST.ENDTIME," +
                "T_BUSINESS_MIDST.PERIOD,T_BUSINESS_MIDST.OFFICEID,T_BUSINESS_MIDST.LEECHDOMNO," +
                "T_BUSINESS_MIDST.BATCHSERIAL,T_BUSINESS_MIDST.BUYPRICE," +
                "T_BUSINESS_MIDST.WHOLESALEPRICE,T_BUSINESS_MIDST.RETAILPRICE," +
                "T_BUSINESS_MIDST.UPAMOUNT,T_BUSINESS_MIDST.UPBUYMONEY," +
                "T_BUSINESS_MIDST.UPWHOLESALEMONEY,T_BUSINESS_MIDST.UPRETAILMONEY,T_BUSINESS_MIDST.INAMOUNT," +
                "T_BUSINESS_MIDST.INBUYMONEY,T_BUSINESS_MIDST.INWHOLESALEMONEY,T_BUSINESS_MIDST.INRETAILMONEY," +
                "T_BUSINESS_MIDST.OUTAMOUNT,T_BUSINESS_MIDST.OUTBUYMONEY,T_BUSINESS_MIDST.OUTWHOLESALEMONEY," +
                "T_BUSINESS_MIDST.OUTRETAILMONEY,T_BUSINESS_MIDST.DISCARDAMOUNT,T_BUSINESS_MIDST.DISCARDBUYMONEY," +
                "T_BUSINESS_MIDST.DISCARDWHOLESALEMONEY,T_BUSINESS_MIDST.DISCARDRETAILMONEY," +
                "T_BUSINESS_MIDST.WITHDRAWINAMOUNT,T_BUSINESS_MIDST.WITHDRAWINBUYMONEY,T_BUSINESS_MIDST.WITHDRAWINWHOLESALEMONEY," +
                "T_BUSINESS_MIDST.WITHDRAWINRETAILMONEY,T_BUSINESS_MIDST.WITHDRAWOUTAMOUNT,T_BUSINESS_MIDST.WITHDRAWOUTBUYMONEY," +
                "T_BUSINESS_MIDST.WITHDRAWOUTWHOLESALEMONEY,T_BUSINESS_MIDST.WITHDRAWOUTRETAILMONEY,T_BUSINESS_MIDST.MOVEINAMOUNT," +
                "T_BUSINESS_MIDST.MOVEINBUYMONEY,T_BUSINESS_MIDST.MOVEINWHOLESALEMONEY,T_BUSINESS_MIDST.MOVEINRETAILMONEY "	
                + "from T_BUSINESS_MIDST WHERE PERIOD=:PERIOD AND OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";	
                // The positions in KeyValue are fixed. For example, a list of (p, o, l, b) binds p
                // to PERIOD, o to OFFICEID, l to LEECHDOMNO and b to BATCHSERIAL. Swapping two
                // items silently matches a different row or none at all.
                paramCol = new QueryParameterCollection(4);
                paramCol.Add(":PERIOD", KeyValue[0]);
                paramCol.Add(":OFFICEID", KeyValue[1]);
                paramCol.Add(":LEECHDOMNO", KeyValue[2]);
                paramCol.Add(":BATCHSERIAL", KeyValue[3]);
                // With all four keys bound, the result holds at most the one row the class summary
                // says these columns identify. An empty result comes back as a normal return, not
                // an exception.
                data.ExecuteDataset(strSql, paramCol, ds, "T_BUSINESS_MIDST");
                return ds;
            }
            catch (Exception ex)
            {
                throw (new LogonException(ex.Message, ex));
            }	
		
        }
        
        
        #endregion

        /// <summary>
        /// This method does the same four-key lookup as the ArrayList overload of FindByPrimaryKey,
        /// but takes the keys as separate strings. Their order in the signature matches the order
        /// in the WHERE clause.
        /// </summary>
        public DataSet FindBusinessMidst(string period, string officeid, string leechdomno, string batchserial)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection paramCol;
                BusinessMidstData ds = new BusinessMidstData();
                strSql = "SELECT T_BUSINESS_MIDST.MOVEOUTAMOUNT,T_BUSINESS_MIDST.MOVEOUTBUYMONEY," +
                    "T_BUSINESS_MIDST.MOVEOUTWHOLESALEMONEY,T_BUSINESS_MIDST.MOVEOUTRETAILMONEY," +
                    "T_BUSINESS_MIDST.ADJUSTAMOUNT,T_BUSINESS_MIDST.ADJUSTBUYMONEY," +
                    "T_BUSINESS_MIDST.ADJUSTWHOLESALEMONEY,T_BUSINESS_MIDST.ADJUSTRETAILMONEY," +
                    "T_BUSINESS_MIDST.ADJUSTPRICEAMOUNT,T_BUSINESS_MIDST.ADJUSTPRICEBUYMONEY," +
                    "T_BUSINESS_MIDST.ADJUSTPRICEWHOLESALEMONEY,T_BUSINESS_MIDST.ADJUSTPRICERETAILMONEY," +
                    "T_BUSINESS_MIDST.DOWMAMOUNT,T_BUSINESS_MIDST.DOWMBUYMONEY,T_BUSINESS_MIDST.DOWNWHOLESALEMONEY," +
                    "T_BUSINESS_MIDST.DOWNRETAILMONEY,T_BUSINESS_MIDST.UPTIME,T_BUSINESS_MIDST.ENDTIME," +
                    "T_BUSINESS_MIDST.PERIOD,T_BUSINESS_MIDST.OFFICEID,T_BUSINESS_MIDST.LEECHDOMNO," +
                    "T_BUSINESS_MIDST.BATCHSERIAL,T_BUSINESS_MIDST.BUYPRICE," +
                    "T_BUSINESS_MIDST.WHOLESALEPRICE,T_BUSINESS_MIDST.RETAILPRICE," +
                    "T_BUSINESS_MIDST.UPAMOUNT,T_BUSINESS_MIDST.UPBUYMONEY," +
                    "T_BUSINESS_MIDST.UPWHOLESALEMONEY,T_BUSINESS_MIDST.UPRETAILMONEY,T_BUSINESS_MIDST.INAMOUNT," +
                    "T_BUSINESS_MIDST.INBUYMONEY,T_BUSINESS_MIDST.INWHOLESALEMONEY,T_BUSINESS_MIDST.INRETAILMONEY," +
                    "T_BUSINESS_MIDST.OUTAMOUNT,T_BUSINESS_MIDST.OUTBUYMONEY,T_BUSINESS_MIDST.OUTWHOLESALEMONEY," +
                    "T_BUSINESS_MIDST.OUTRETAILMONEY,T_BUSINESS_MIDST.DISCARDAMOUNT,T_BUSINESS_MIDST.DISCARDBUYMONEY," +
                    "T_BUSINESS_MIDST.DISCARDWHOLESALEMONEY,T_BUSINESS_MIDST.DISCARDRETAILMONEY," +
                    "T_BUSINESS_MIDST.WITHDRAWINAMOUNT,T_BUSINESS_MIDST.WITHDRAWINBUYMONEY,T_BUSINESS_MIDST.WITHDRAWINWHOLESALEMONEY," +
                    "T_BUSINESS_MIDST.WITHDRAWINRETAILMONEY,T_BUSINESS_MIDST.WITHDRAWOUTAMOUNT,T_BUSINESS_MIDST.WITHDRAWOUTBUYMONEY," +
                    "T_BUSINESS_MIDST.WITHDRAWOUTWHOLESALEMONEY,T_BUSINESS_MIDST.WITHDRAWOUTRETAILMONEY,T_BUSINESS_MIDST.MOVEINAMOUNT," +
                    "T_BUSINESS_MIDST.MOVEINBUYMONEY,T_BUSINESS_MIDST.MOVEINWHOLESALEMONEY,T_BUSINESS_MIDST.MOVEINRETAILMONEY "
                    + "from T_BUSINESS_MIDST WHERE PERIOD=:PERIOD AND OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                // The four string arguments are bound exactly as given. A null argument is handed
                // to the data layer unchanged, and in SQL a comparison with null matches no row.
                paramCol = new QueryParameterCollection(4);
                paramCol.Add(":PERIOD", period);
                paramCol.Add(":OFFICEID", officeid);
                paramCol.Add(":LEECHDOMNO", leechdomno);
                paramCol.Add(":BATCHSERIAL", batchserial);
                // As with the other lookups, finding no row still returns the DataSet normally.
                // Callers tell "not found" from "found" by the row count of the T_BUSINESS_MIDST
                // table.
                data.ExecuteDataset(strSql, paramCol, ds, "T_BUSINESS_MIDST");
                return ds;
            }
            catch (Exception ex)
            {
                // Failures come back wrapped in a LogonException, the same as in every other
                // public method here, with the data layer's exception kept as the inner exception.
                throw (new LogonException(ex.Message, ex));
            }
        }

    }
}
