/*
 * Reads and writes rows of H_INHOSLEECHDOM_DETAIL through one IDataAccess that is handed in at
 * construction. The write methods walk the rows of the
 * InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL table, taken either from the DataSet itself or
 * from its GetChanges() copy. For each row they set the SQL text and the placeholder-to-column
 * pairs on a SqlStruct and pass that struct with the row to ExecuteNonQuery; a count of zero stops
 * the loop with a LogonException. The read methods build parameterised SELECTs, fill a new DataSet
 * or InHosLeechdomDetailData through ExecuteDataset, and return it. LEECHDOMSTATE appears in many
 * filters, and the two report queries also sum over H_LEAVEHOSLEECHDOM_DETAIL. All methods except
 * updateLeechdomState rewrap any exception as a LogonException that keeps the original as its
 * inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Data-access class for the detail table. Its only state is the data field, and every method's
    /// database work goes through that field.
    /// </summary>
    public class InHosLeechdomDetailDAO:IEntityDAO
    {
        /// <summary>
        /// Gateway for every ExecuteNonQuery and ExecuteDataset call in this class. It is assigned
        /// only by the one-argument constructor.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null. Any method that then reaches a database call fails with a
        /// NullReferenceException. The methods with a catch block rewrap it as a LogonException; in
        /// updateLeechdomState it propagates raw.
        /// </summary>
        public InHosLeechdomDetailDAO()
        {
        }
        /// <summary>
        /// Stores the access object that all later calls use. No null check is made here, so a null
        /// argument fails only at the first database call.
        /// </summary>
        public InHosLeechdomDetailDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region  插入药品明细
        /// <summary>
        /// 保存药品明细
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The try covers the whole loop, so every row runs inside it.
            try
            {
                SqlStruct strStruct = new SqlStruct();
                // Walks every row of the caller's table whatever its RowState, so rows that are
                // Unchanged are inserted as well. If the DataSet has no table with this name, the
                // indexer returns null and the loop raises a NullReferenceException, which is
                // rewrapped at 62.
                foreach (DataRow dr in entityData.Tables[InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL].Rows)
                {
                    // Writes thirteen columns; ID is not among them. The same statement text is
                    // reassigned on every pass of the loop.
                    strStruct.SqlString = @"INSERT INTO H_INHOSLEECHDOM_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,AMOUNT,WHOLESALEPRICE,MONEY,RETAILPRICE,STOREROOMID,OPERATEDATE,LEECHDOMSTATE) values (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:LEECHDOMBATCH,:BUYPRICE,:AMOUNT,:WHOLESALEPRICE,:MONEY,:RETAILPRICE,:STOREROOMID,:OPERATEDATE,:LEECHDOMSTATE)";
                    // Each ParamField pairs a ":NAME" placeholder with a column-name constant of
                    // InHosLeechdomDetailData. The pairs are handed together with the current row
                    // to ExecuteNonQuery.
                    strStruct.ParamFields = new ParamField[] { 
                new ParamField(":INHOSID",InHosLeechdomDetailData.INHOSID), 
                new ParamField(":CURRENTINHOSMARK", InHosLeechdomDetailData.CURRENTINHOSMARK), 
                new ParamField(":DETAILACCOUNTID",InHosLeechdomDetailData.DETAILACCOUNTID), 
                new ParamField(":LEECHDOMNO", InHosLeechdomDetailData.LEECHDOMNO),
                new ParamField(":LEECHDOMBATCH", InHosLeechdomDetailData.LEECHDOMBATCH),
                new ParamField(":BUYPRICE", InHosLeechdomDetailData.BUYPRICE),
                new ParamField(":AMOUNT", InHosLeechdomDetailData.AMOUNT),
                new ParamField(":WHOLESALEPRICE", InHosLeechdomDetailData.WHOLESALEPRICE),
                new ParamField(":MONEY",InHosLeechdomDetailData.MONEY),
                new ParamField(":RETAILPRICE",InHosLeechdomDetailData.RETAILPRICE),
                new ParamField(":STOREROOMID",InHosLeechdomDetailData.STOREROOMID),
                new ParamField(":OPERATEDATE", InHosLeechdomDetailData.OPERATEDATE),
                new ParamField(":LEECHDOMSTATE",InHosLeechdomDetailData.LEECHDOMSTATE)};
                    dr.BeginEdit();
                    dr[InHosLeechdomDetailData.MONEY] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(dr[InHosLeechdomDetailData.MONEY]), 2);
                    dr.EndEdit();
                    // The row is executed as soon as it is rounded. Earlier rows have already been
                    // sent when a later row fails.
                    int i = data.ExecuteNonQuery(dr, strStruct);
                    // A count of zero is treated as a failed insert and ends the loop.
                    if (i == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception e)
            {
                // This catch also receives the LogonException thrown at 56. Callers therefore see
                // a LogonException whose inner exception is that one, both carrying the same
                // message.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region  更新药品明细
        /// <summary>
        /// 更新药品明细  
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // GetChanges() returns null when no row is Added, Deleted or Modified. In that case
            // the method returns without touching the database.
            if (entityData.GetChanges() == null)
            {
                return;
            }
            else
            {
                try
                {
                    int n = 0;
                    SqlStruct strStruct = new SqlStruct();
                    // GetChanges() is called a second time and gives a fresh copy. The
                    // RejectChanges at 114 acts only on that copy, so the caller's entityData
                    // keeps its row states. Nothing here calls AcceptChanges on the caller's
                    // DataSet.
                    foreach (DataRow dr in entityData.GetChanges().Tables[InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL].Rows)
                    {
                        // The changes copy holds only Added, Deleted and Modified rows, so these
                        // three cases cover every row it can hold. strStruct is shared, and each
                        // case resets both SqlString and ParamFields before executing.
                        switch (dr.RowState)
                        {
                            case DataRowState.Added:
                                // Same statement and pairs as insertEntity, but MONEY is not
                                // rounded on this path.
                                strStruct.SqlString = @"INSERT INTO H_INHOSLEECHDOM_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,AMOUNT,WHOLESALEPRICE,MONEY,RETAILPRICE,STOREROOMID,OPERATEDATE,LEECHDOMSTATE) values (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:LEECHDOMBATCH,:BUYPRICE,:AMOUNT,:WHOLESALEPRICE,:MONEY,:RETAILPRICE,:STOREROOMID,:OPERATEDATE,:LEECHDOMSTATE)";
                                strStruct.ParamFields = new ParamField[] { 
                                         new ParamField(":INHOSID",InHosLeechdomDetailData.INHOSID), 
                                         new ParamField(":CURRENTINHOSMARK", InHosLeechdomDetailData.CURRENTINHOSMARK), 
                                         new ParamField(":DETAILACCOUNTID",InHosLeechdomDetailData.DETAILACCOUNTID), 
                                         new ParamField(":LEECHDOMNO", InHosLeechdomDetailData.LEECHDOMNO),
                                         new ParamField(":LEECHDOMBATCH", InHosLeechdomDetailData.LEECHDOMBATCH),
                                         new ParamField(":BUYPRICE", InHosLeechdomDetailData.BUYPRICE),
                                         new ParamField(":AMOUNT", InHosLeechdomDetailData.AMOUNT),
                                         new ParamField(":WHOLESALEPRICE", InHosLeechdomDetailData.WHOLESALEPRICE),
                                         new ParamField(":MONEY",InHosLeechdomDetailData.MONEY),
                                         new ParamField(":RETAILPRICE",InHosLeechdomDetailData.RETAILPRICE),
                                         new ParamField(":STOREROOMID",InHosLeechdomDetailData.STOREROOMID),
                                         new ParamField(":OPERATEDATE", InHosLeechdomDetailData.OPERATEDATE),
                                         new ParamField(":LEECHDOMSTATE",InHosLeechdomDetailData.LEECHDOMSTATE)};
                                n = data.ExecuteNonQuery(dr, strStruct);
                                // Zero inserted is a failure; like every throw in this try, it is
                                // rewrapped at 152.
                                if (n == 0)
                                {
                                    throw new LogonException("数据插入失败!");
                                }

                                break;
                            case DataRowState.Deleted:
                                // Deletes by the single ID column. deleteEntity, by contrast,
                                // matches on five columns.
                                strStruct.SqlString = @"DELETE FROM H_INHOSLEECHDOM_DETAIL WHERE ID=:ID";
                                strStruct.ParamFields = new ParamField[] {					
						new ParamField(":ID", InHosLeechdomDetailData.ID)};
                                // Reading any column of a Deleted row through the default version
                                // throws DeletedRowInaccessibleException. Rejecting the change on
                                // this copy turns the row back to Unchanged with its original
                                // values, including ID. Only then is the row passed to
                                // ExecuteNonQuery.
                                dr.RejectChanges();
                                n = data.ExecuteNonQuery(dr, strStruct);
                                if (n == 0)
                                {
                                    throw new LogonException("数据删除失败!");
                                }
                                break;
                            case DataRowState.Modified:
                                // The four match columns are not in the SET list, so this path
                                // cannot change them. Rows whose stored LEECHDOMSTATE is neither 0
                                // nor 2 (for example 1) match nothing, and the check at 142 then
                                // ends the loop.
                                strStruct.SqlString = @"UPDATE H_INHOSLEECHDOM_DETAIL SET CURRENTINHOSMARK=:CURRENTINHOSMARK,BUYPRICE=:BUYPRICE,AMOUNT=:AMOUNT,
                                    WHOLESALEPRICE=:WHOLESALEPRICE,MONEY=:MONEY,RETAILPRICE=:RETAILPRICE,STOREROOMID=:STOREROOMID,OPERATEDATE=:OPERATEDATE,
                                    LEECHDOMSTATE=:LEECHDOMSTATE 
                                WHERE INHOSID=:INHOSID AND LEECHDOMNO=:LEECHDOMNO AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMBATCH=:LEECHDOMBATCH 
                                    AND (LEECHDOMSTATE=0 or LEECHDOMSTATE=2)";
                                strStruct.ParamFields = new ParamField[] { 
                                    new ParamField(":CURRENTINHOSMARK", InHosLeechdomDetailData.CURRENTINHOSMARK), 
                                    new ParamField(":BUYPRICE", InHosLeechdomDetailData.BUYPRICE),
                                    new ParamField(":AMOUNT", InHosLeechdomDetailData.AMOUNT),
                                    new ParamField(":WHOLESALEPRICE", InHosLeechdomDetailData.WHOLESALEPRICE),
                                    new ParamField(":MONEY",InHosLeechdomDetailData.MONEY),
                                    new ParamField(":RETAILPRICE",InHosLeechdomDetailData.RETAILPRICE),
                                    new ParamField(":STOREROOMID",InHosLeechdomDetailData.STOREROOMID),
                                    new ParamField(":OPERATEDATE", InHosLeechdomDetailData.OPERATEDATE),
                                    new ParamField(":LEECHDOMSTATE",InHosLeechdomDetailData.LEECHDOMSTATE),
                                    new ParamField(":INHOSID", InHosLeechdomDetailData.INHOSID),
                                    new ParamField(":LEECHDOMNO",InHosLeechdomDetailData.LEECHDOMNO),
                                    new ParamField(":DETAILACCOUNTID",InHosLeechdomDetailData.DETAILACCOUNTID),
                                    new ParamField(":LEECHDOMBATCH",InHosLeechdomDetailData.LEECHDOMBATCH)};
                                n = data.ExecuteNonQuery(dr, strStruct);
                                // Uses <= 0 instead of == 0, so a negative count also counts as
                                // failure.
                                if (n <= 0)
                                {
                                    throw new LogonException("药品明细更新失败!");
                                }
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure of a row, whether thrown here or raised by the data layer, ends
                    // the loop and is rewrapped once.
                    throw new LogonException(e.Message, e);
                }
            }
        }

        /// <summary>
        /// 更新退药申请更新核实量
        /// </summary>
        public void onlyUpdateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct strStruct = new SqlStruct();
                // Unlike updateEntity, there is no null check first. When nothing has changed,
                // GetChanges() returns null and the indexer throws a NullReferenceException,
                // rewrapped at 191. There is no RowState switch, so Added rows are sent through
                // this UPDATE too.
                foreach (DataRow dr in entityData.GetChanges().Tables[InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL].Rows)
                {
                    // CURRENTINHOSMARK is neither set nor matched. A row matches on INHOSID,
                    // DETAILACCOUNTID, LEECHDOMNO and LEECHDOMBATCH, and only while its stored
                    // state is 0 or 2.
                    strStruct.SqlString = @"UPDATE H_INHOSLEECHDOM_DETAIL SET BUYPRICE=:BUYPRICE,AMOUNT=:AMOUNT,WHOLESALEPRICE=:WHOLESALEPRICE,MONEY=:MONEY,RETAILPRICE=:RETAILPRICE,STOREROOMID=:STOREROOMID,OPERATEDATE=:OPERATEDATE,LEECHDOMSTATE=:LEECHDOMSTATE WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND LEECHDOMBATCH=:LEECHDOMBATCH AND (LEECHDOMSTATE=0 or LEECHDOMSTATE=2)";
                    strStruct.ParamFields = new ParamField[] { 
				new ParamField(":INHOSID", InHosLeechdomDetailData.INHOSID), 
				new ParamField(":CURRENTINHOSMARK", InHosLeechdomDetailData.CURRENTINHOSMARK), 
				new ParamField(":DETAILACCOUNTID", InHosLeechdomDetailData.DETAILACCOUNTID), 
				new ParamField(":LEECHDOMNO", InHosLeechdomDetailData.LEECHDOMNO),
                new ParamField(":LEECHDOMBATCH", InHosLeechdomDetailData.LEECHDOMBATCH),
                new ParamField(":BUYPRICE", InHosLeechdomDetailData.BUYPRICE),
                new ParamField(":AMOUNT", InHosLeechdomDetailData.AMOUNT),
                new ParamField(":WHOLESALEPRICE", InHosLeechdomDetailData.WHOLESALEPRICE),
                new ParamField(":MONEY",InHosLeechdomDetailData.MONEY),
                new ParamField(":RETAILPRICE",InHosLeechdomDetailData.RETAILPRICE),
                new ParamField(":STOREROOMID",InHosLeechdomDetailData.STOREROOMID),
				new ParamField(":OPERATEDATE", InHosLeechdomDetailData.OPERATEDATE),
                new ParamField(":LEECHDOMSTATE",InHosLeechdomDetailData.LEECHDOMSTATE)	};
                    // Runs the shared UPDATE for the current changed row.
                    int i = data.ExecuteNonQuery(dr, strStruct);
                    // A row that matches nothing, for example because its stored state is 1, is
                    // reported as a failed update and stops the loop.
                    if (i == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region  删除药品明细
        /// <summary>
        /// 删除药品明细
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct strStruct = new SqlStruct();
                // One statement is built once, outside the loop, and reused for every row.
                // LEECHDOMSTATE is matched exactly, so each row must carry the state that is
                // stored in the database.
                strStruct.SqlString = @"DELETE FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND LEECHDOMBATCH=:LEECHDOMBATCH AND LEECHDOMSTATE=:LEECHDOMSTATE";
                strStruct.ParamFields = new ParamField[] { 
				new ParamField(":INHOSID", InHosLeechdomDetailData.INHOSID), 
				new ParamField(":DETAILACCOUNTID", InHosLeechdomDetailData.DETAILACCOUNTID), 
				new ParamField(":LEECHDOMNO", InHosLeechdomDetailData.LEECHDOMNO),
                new ParamField(":LEECHDOMBATCH", InHosLeechdomDetailData.LEECHDOMBATCH),
                new ParamField(":LEECHDOMSTATE",InHosLeechdomDetailData.LEECHDOMSTATE)	};
                // Walks the caller's rows directly, not a changes copy. An empty table runs no
                // statements and raises no error.
                foreach (DataRow dr in entityData.Tables[InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL].Rows)
                {
                    int i = data.ExecuteNonQuery(dr, strStruct);
                    // A row that deletes nothing, such as one whose state differs from the stored
                    // one, ends the loop with a failure.
                    if (i == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 用药品明细ID查找
        /// <summary>
        /// 用药品明细ID查找 
        /// </summary>
        /// <param name="strKeyValue">药品明细ID</param>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strHql = "";
                QueryParameterCollection queryParameters = null;
                InHosLeechdomDetailData entityData = new InHosLeechdomDetailData();
                // Selects thirteen columns and leaves out ID, so the returned table does not hold
                // the key it was looked up by. Column names are qualified with the
                // TABLE_INHOSLEECHDOM_DETAIL constant.
                strHql = @"SELECT " + 
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.INHOSID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.CURRENTINHOSMARK+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.DETAILACCOUNTID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.LEECHDOMNO+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.LEECHDOMBATCH+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.BUYPRICE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.AMOUNT+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.WHOLESALEPRICE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.MONEY+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.RETAILPRICE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.STOREROOMID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.OPERATEDATE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.LEECHDOMSTATE+
						" from " + InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+
 						" WHERE ID=:ID";
                // Only one parameter, the key, is bound.
                queryParameters = new QueryParameterCollection(1);
                queryParameters.Add(":ID", strKeyValue);
                // The target table name is the literal "H_INHOSLEECHDOM_DETAIL", not a constant.
                // The same typed DataSet is then returned.
                data.ExecuteDataset(strHql, queryParameters, entityData, "H_INHOSLEECHDOM_DETAIL");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 用药品明细ID数组查找
        /// <summary>
        /// 用药品明细ID数组查找
        /// </summary>
        /// <param name="KeyValue">药品明细ID数组</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strHql = "";
                QueryParameterCollection queryParameters = null;
                InHosLeechdomDetailData entityData = new InHosLeechdomDetailData();
                // Unlike the single-key overload, this selects ID as well, giving fourteen
                // columns.
                strHql = @"SELECT " + 
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.ID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.INHOSID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.CURRENTINHOSMARK+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.DETAILACCOUNTID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.LEECHDOMNO+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.LEECHDOMBATCH+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.BUYPRICE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.AMOUNT+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.WHOLESALEPRICE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.MONEY+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.RETAILPRICE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.STOREROOMID+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.OPERATEDATE+","+
						InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+ "."+InHosLeechdomDetailData.LEECHDOMSTATE+
						" from " + InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL+
 						" WHERE ID=:ID";
                queryParameters = new QueryParameterCollection(1);
                // Only the first element of the list is bound; any further keys are ignored. An
                // empty list throws an ArgumentOutOfRangeException and a null list throws a
                // NullReferenceException; both are rewrapped at 306.
                queryParameters.Add(":ID", KeyValue[0]);
                data.ExecuteDataset(strHql, queryParameters, entityData, "H_INHOSLEECHDOM_DETAIL");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        /// <summary>
        /// Returns every detail row for one INHOSID, whatever its state, stay mark or batch, in an
        /// untyped DataSet.
        /// </summary>
        public DataSet FindByInHosID(string InHosID)
        {
            try
            {
                string  strHql = "";
                // A plain DataSet, not InHosLeechdomDetailData, so the caller receives no typed
                // schema. The table is created by the fill under the name
                // "H_INHOSLEECHDOM_DETAIL".
                DataSet entityData = new DataSet();
                strHql = "SELECT " +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.INHOSID + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.CURRENTINHOSMARK + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.DETAILACCOUNTID + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.LEECHDOMNO + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.LEECHDOMBATCH + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.BUYPRICE + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.AMOUNT + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.WHOLESALEPRICE + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.MONEY + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.RETAILPRICE + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.STOREROOMID + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.OPERATEDATE + "," +
                        InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL + "." + InHosLeechdomDetailData.LEECHDOMSTATE +
                        " FROM " + InHosLeechdomDetailData.TABLE_INHOSLEECHDOM_DETAIL +
 						" WHERE INHOSID=:INHOSID";
                QueryParameterCollection queryParameters = new QueryParameterCollection(1);
                queryParameters.Add(":INHOSID", InHosID);
                data.ExecuteDataset(strHql, queryParameters, entityData, "H_INHOSLEECHDOM_DETAIL");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Filters on one exact LEECHDOMSTATE, unlike the two-argument overload, which takes states
        /// 0 and 2.
        /// </summary>
        public DataSet FindEcipeDetail(string inHosID, string detailAccountID, string leechdomState)
        {
            string sqlString = string.Empty;
            QueryParameterCollection queryParameters = null;
            InHosLeechdomDetailData entityData = new InHosLeechdomDetailData();

            try
            {
                sqlString = @"SELECT H_INHOSLEECHDOM_DETAIL.INHOSID,H_INHOSLEECHDOM_DETAIL.CURRENTINHOSMARK,H_INHOSLEECHDOM_DETAIL.DETAILACCOUNTID,H_INHOSLEECHDOM_DETAIL.LEECHDOMNO,H_INHOSLEECHDOM_DETAIL.LEECHDOMBATCH,H_INHOSLEECHDOM_DETAIL.BUYPRICE,H_INHOSLEECHDOM_DETAIL.AMOUNT,H_INHOSLEECHDOM_DETAIL.WHOLESALEPRICE,H_INHOSLEECHDOM_DETAIL.MONEY,H_INHOSLEECHDOM_DETAIL.RETAILPRICE,H_INHOSLEECHDOM_DETAIL.STOREROOMID,H_INHOSLEECHDOM_DETAIL.OPERATEDATE,H_INHOSLEECHDOM_DETAIL.LEECHDOMSTATE FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";

                queryParameters = new QueryParameterCollection(3);
                queryParameters.Add(":INHOSID", inHosID);
                queryParameters.Add(":DETAILACCOUNTID", detailAccountID);
                // The state text is parsed to int before binding, so "2" is bound as 2. A null
                // argument gives an ArgumentNullException and "abc" gives a FormatException; both
                // are rewrapped at 362.
                queryParameters.Add(":LEECHDOMSTATE", int.Parse(leechdomState));
                data.ExecuteDataset(sqlString, queryParameters, entityData, InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL);

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获得住院药品明细信息
        /// </summary>
        /// <param name="inHosID">住院流水号</param>
        /// <param name="detailAccountID">帐目明细</param>
        /// <returns>药品明细信息</returns>
        public DataSet FindEcipeDetail(string inHosID, string detailAccountID)
        {
            string sqlString = string.Empty;
            QueryParameterCollection queryParameters = null;
            InHosLeechdomDetailData entityData = new InHosLeechdomDetailData();

            try
            {
                // Takes only states 0 and 2, the same set that the UPDATE statements in
                // updateEntity and onlyUpdateEntity accept.
                sqlString = @"SELECT H_INHOSLEECHDOM_DETAIL.INHOSID,H_INHOSLEECHDOM_DETAIL.CURRENTINHOSMARK,H_INHOSLEECHDOM_DETAIL.DETAILACCOUNTID,H_INHOSLEECHDOM_DETAIL.LEECHDOMNO,H_INHOSLEECHDOM_DETAIL.LEECHDOMBATCH,H_INHOSLEECHDOM_DETAIL.BUYPRICE,H_INHOSLEECHDOM_DETAIL.AMOUNT,H_INHOSLEECHDOM_DETAIL.WHOLESALEPRICE,H_INHOSLEECHDOM_DETAIL.MONEY,H_INHOSLEECHDOM_DETAIL.RETAILPRICE,H_INHOSLEECHDOM_DETAIL.STOREROOMID,H_INHOSLEECHDOM_DETAIL.OPERATEDATE,H_INHOSLEECHDOM_DETAIL.LEECHDOMSTATE FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND (LEECHDOMSTATE=0 OR LEECHDOMSTATE=2)";

                queryParameters = new QueryParameterCollection(2);
                queryParameters.Add(":INHOSID", inHosID);
                queryParameters.Add(":DETAILACCOUNTID", detailAccountID);
                data.ExecuteDataset(sqlString, queryParameters, entityData, InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL);

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 申请退药时，更改状态
        /// </summary>
        public void updateLeechdomState(DataSet entityData)
        {
            // There is no try/catch in this method, so data-layer exceptions reach the caller
            // unwrapped. When there are no changes, the indexer on the null GetChanges() result
            // throws a raw NullReferenceException.
            SqlStruct strStruct = new SqlStruct();
            foreach (DataRow dr in entityData.GetChanges().Tables[InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL].Rows)
            {
                // LEECHDOMBATCH is part of the match. Only the given batch of the drug for that stay,
                // stay mark and account line in state 1 changes.
                strStruct.SqlString = @"UPDATE H_INHOSLEECHDOM_DETAIL SET LEECHDOMSTATE=2 WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND LEECHDOMSTATE=1 AND LEECHDOMNO=:LEECHDOMNO AND LEECHDOMBATCH=:LEECHDOMBATCH ";
                strStruct.ParamFields = new ParamField[] { 
				new ParamField(":INHOSID", InHosLeechdomDetailData.INHOSID), 
				new ParamField(":CURRENTINHOSMARK", InHosLeechdomDetailData.CURRENTINHOSMARK), 
				new ParamField(":DETAILACCOUNTID", InHosLeechdomDetailData.DETAILACCOUNTID),
                new ParamField(":LEECHDOMNO", InHosLeechdomDetailData.LEECHDOMNO),
                new ParamField(":LEECHDOMBATCH", InHosLeechdomDetailData.LEECHDOMBATCH)
                };
                // The shared struct and the current changed row are executed together.
                int i = data.ExecuteNonQuery(dr, strStruct);
                // A row whose stored state is already 2 matches nothing. Repeating the request for
                // the same line therefore throws here.
                if (i == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
        }
        /// <summary>
        /// 获取住院药品明细信息
        /// </summary>
        /// <param name="inHosId">住院流水号</param>
        /// <param name="detailAccountId">帐目明细</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <returns>药品明细信息</returns>
        public DataSet FindEcipeDetailInfo(string inHosId, string detailAccountId, string leechdomNo)
        {
            string sqlString = string.Empty;
            QueryParameterCollection queryParameters = new QueryParameterCollection(3);
            InHosLeechdomDetailData entityData = new InHosLeechdomDetailData();

            try
            {
                // SELECT * returns every column, ID included, for all batches, stay marks and
                // states of the given drug on that account line.
                sqlString = @"SELECT * FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO";


                queryParameters.Add(":INHOSID", inHosId);
                queryParameters.Add(":DETAILACCOUNTID", detailAccountId);
                queryParameters.Add(":LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(sqlString, queryParameters, entityData, InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL);

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询在院药品
        /// </summary>
        public DataSet FindInHosLeechdomInfo(string pharmacyId, string OfficeId, DateTime StartTime, DateTime EndTime)
        {
            string sqlString = string.Empty;
            QueryParameterCollection queryParameters = new QueryParameterCollection(3);
            DataSet entityData = new DataSet();

            try
            {
                // The inner SELECT groups detail rows joined to their record row by office, drug
                // and the three prices. Buy and wholesale money are divided by CHANGERATIO; retail
                // money is not. For example, AMOUNT 20, BUYPRICE 50 and CHANGERATIO 10 give
                // BuyLeechdomMoney 20*50/10 = 100, while RETAILPRICE 2.5 gives SendLeechdomMoney
                // 20*2.5 = 50. OFFICEID is the record's BILLOFOFFICEID, and the office name comes
                // from T_office on that id.
                sqlString = @" select OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice,
                        BUYPRICE, WHOLESALEPRICE,CHANGERATIO,SUM(AMOUNT) Amount,
                         sum(BuyLeechdomMoney) AS BuyLeechdomMoney,sum(wholesaleLeechdomMoney) AS wholesaleLeechdomMoney,
                         sum(SendLeechdomMoney) AS SendLeechdomMoney from 
                        (
                        SELECT b.BILLOFOFFICEID as OFFICEID,o.office,LEECHDOMCLASS CLASS,tc.DOSAGETYPE,td.TRADENAME NAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE UnitPrice,
                        A.BUYPRICE,A.WHOLESALEPRICE,td.CHANGERATIO,
                         SUM(a.AMOUNT) Amount,sum(a.AMOUNT*a.BUYPRICE/td.CHANGERATIO) AS BuyLeechdomMoney,
                         sum(a.AMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO) AS wholesaleLeechdomMoney,
                         sum(a.AMOUNT*a.RETAILPRICE) AS SendLeechdomMoney
                         FROM H_INHOSLEECHDOM_DETAIL as a, H_INHOSLEECHDOM_RECORD as b,T_Codex as tc,T_Codex_Detail as td,T_office as O 
                         where b.INHOSID=a.INHOSID AND b.CURRENTINHOSMARK=a.CURRENTINHOSMARK AND b.DETAILACCOUNTID=a.DETAILACCOUNTID 
                         AND b.LEECHDOMNO=a.LEECHDOMNO and a.LEECHDOMSTATE=b.LEECHDOMSTATE AND B.BILLOFOFFICEID = o.officeid
                            and a.LEECHDOMNO=td.LEECHDOMDETAILNO and tc.LEECHDOMNO=td.LEECHDOMNO ";
                // A null, empty or "全部" value leaves the storeroom filter out, so all storerooms
                // are counted.
                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    sqlString += " AND a.STOREROOMID = :PharmacyID ";
                // The same sentinel rule applies to the billing-office filter.
                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    sqlString += "  AND B.BILLOFOFFICEID = :OfficeId  ";
                // The range is half-open: rows at exactly StartTime are counted and rows at
                // exactly EndTime are not.
                sqlString += @" and A.OPERATEDATE>=:StartTime AND A.OPERATEDATE<:EndTime 
                        group by b.BILLOFOFFICEID ,o.office,LEECHDOMCLASS,tc.DOSAGETYPE,td.TRADENAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE,A.BUYPRICE,A.WHOLESALEPRICE,td.CHANGERATIO ";
                // The second half has the same shape but reads the H_LEAVEHOSLEECHDOM tables.
                // UNION ALL keeps duplicate groups, so the outer query can add them.
                sqlString += @" union all 
                        SELECT b.BILLOFOFFICEID as OFFICEID,o.office,LEECHDOMCLASS CLASS,tc.DOSAGETYPE,td.TRADENAME NAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE UnitPrice,
                        A.BUYPRICE ,A.WHOLESALEPRICE ,td.CHANGERATIO ,
                         SUM(a.AMOUNT) Amount,sum(a.AMOUNT*a.BUYPRICE/td.CHANGERATIO) AS BuyLeechdomMoney,
                         sum(a.AMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO) AS wholesaleLeechdomMoney,
                         sum(a.AMOUNT*a.RETAILPRICE) AS SendLeechdomMoney
                         FROM H_LEAVEHOSLEECHDOM_DETAIL as a, H_LEAVEHOSLEECHDOM_RECORD as b,T_Codex as tc,T_Codex_Detail as td,T_office as O 
                         where b.INHOSID=a.INHOSID AND b.CURRENTINHOSMARK=a.CURRENTINHOSMARK AND b.DETAILACCOUNTID=a.DETAILACCOUNTID 
                         AND b.LEECHDOMNO=a.LEECHDOMNO and a.LEECHDOMSTATE=b.LEECHDOMSTATE AND B.BILLOFOFFICEID = o.officeid
                            and a.LEECHDOMNO=td.LEECHDOMDETAILNO and tc.LEECHDOMNO=td.LEECHDOMNO ";
                // The optional filters are repeated with the same placeholders, so one bound value
                // serves both halves.
                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    sqlString += " AND a.STOREROOMID = :PharmacyID ";
                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    sqlString += "  AND B.BILLOFOFFICEID = :OfficeId  ";
                // The outer GROUP BY merges a drug-and-price group that appears in both halves
                // into one line, adding its amounts and money. Results are ordered by office name,
                // then class.
                sqlString += @" and A.OPERATEDATE>=:StartTime AND A.OPERATEDATE<:EndTime 
                        group by b.BILLOFOFFICEID,o.office ,LEECHDOMCLASS,tc.DOSAGETYPE,td.TRADENAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE,A.BUYPRICE,A.WHOLESALEPRICE,td.CHANGERATIO
                        ) as aa
                        group by OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice, BUYPRICE, WHOLESALEPRICE,CHANGERATIO 
                        order by Office,CLASS ";
                // All four parameters are added on every call, even when a filter's SQL text was
                // left out above.
                queryParameters.Add(":PharmacyID", pharmacyId);
                queryParameters.Add(":StartTime", StartTime);
                queryParameters.Add(":EndTime", EndTime);
                queryParameters.Add(":OfficeId", OfficeId);
                // The result table is named by the H_INHOSLEECHDOM_DETAIL constant even though it
                // holds aggregated report columns.
                data.ExecuteDataset(sqlString, queryParameters, entityData, InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL);

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据药房药剂科查询
        /// </summary>
        public DataSet FindInHosLeechdomInfoByStoreRoom(string pharmacyId, string OfficeId, DateTime StartTime, DateTime EndTime)
        {
            string sqlString = string.Empty;
            QueryParameterCollection queryParameters = new QueryParameterCollection(3);
            DataSet entityData = new DataSet();

            try
            {
                // Same report as FindInHosLeechdomInfo, except that OFFICEID is the detail row's
                // STOREROOMID. The office name is joined on that storeroom id, so lines group by
                // dispensing storeroom.
                sqlString = @" select OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice,
                        BUYPRICE, WHOLESALEPRICE,CHANGERATIO,SUM(AMOUNT) Amount,
                         sum(BuyLeechdomMoney) AS BuyLeechdomMoney,sum(wholesaleLeechdomMoney) AS wholesaleLeechdomMoney,
                         sum(SendLeechdomMoney) AS SendLeechdomMoney from 
                        (
                        SELECT a.STOREROOMID as OFFICEID,o.office,LEECHDOMCLASS CLASS,tc.DOSAGETYPE,td.TRADENAME NAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE UnitPrice,
                        A.BUYPRICE,A.WHOLESALEPRICE,td.CHANGERATIO,
                         SUM(a.AMOUNT) Amount,sum(a.AMOUNT*a.BUYPRICE/td.CHANGERATIO) AS BuyLeechdomMoney,
                         sum(a.AMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO) AS wholesaleLeechdomMoney,
                         sum(a.AMOUNT*a.RETAILPRICE) AS SendLeechdomMoney
                         FROM H_INHOSLEECHDOM_DETAIL as a, H_INHOSLEECHDOM_RECORD as b,T_Codex as tc,T_Codex_Detail as td,T_office as O 
                         where b.INHOSID=a.INHOSID AND b.CURRENTINHOSMARK=a.CURRENTINHOSMARK AND b.DETAILACCOUNTID=a.DETAILACCOUNTID 
                         AND b.LEECHDOMNO=a.LEECHDOMNO and a.LEECHDOMSTATE=b.LEECHDOMSTATE AND a.STOREROOMID = o.officeid
                            and a.LEECHDOMNO=td.LEECHDOMDETAILNO and tc.LEECHDOMNO=td.LEECHDOMNO ";
                // Here the storeroom filter narrows the same column that forms OFFICEID.
                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    sqlString += " AND a.STOREROOMID = :PharmacyID ";
                // The OfficeId filter still applies to the record's BILLOFOFFICEID, not to the
                // storeroom.
                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    sqlString += "  AND B.BILLOFOFFICEID = :OfficeId  ";
                sqlString += @" and A.OPERATEDATE>=:StartTime AND A.OPERATEDATE<:EndTime 
                        group by a.STOREROOMID ,o.office,LEECHDOMCLASS,tc.DOSAGETYPE,td.TRADENAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE,A.BUYPRICE,A.WHOLESALEPRICE,td.CHANGERATIO ";
                sqlString += @" union all 
                        SELECT a.STOREROOMID as OFFICEID,o.office,LEECHDOMCLASS CLASS,tc.DOSAGETYPE,td.TRADENAME NAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE UnitPrice,
                        A.BUYPRICE ,A.WHOLESALEPRICE ,td.CHANGERATIO ,
                         SUM(a.AMOUNT) Amount,sum(a.AMOUNT*a.BUYPRICE/td.CHANGERATIO) AS BuyLeechdomMoney,
                         sum(a.AMOUNT*a.WHOLESALEPRICE/td.CHANGERATIO) AS wholesaleLeechdomMoney,
                         sum(a.AMOUNT*a.RETAILPRICE) AS SendLeechdomMoney
                         FROM H_LEAVEHOSLEECHDOM_DETAIL as a, H_LEAVEHOSLEECHDOM_RECORD as b,T_Codex as tc,T_Codex_Detail as td,T_office as O 
                         where b.INHOSID=a.INHOSID AND b.CURRENTINHOSMARK=a.CURRENTINHOSMARK AND b.DETAILACCOUNTID=a.DETAILACCOUNTID 
                         AND b.LEECHDOMNO=a.LEECHDOMNO and a.LEECHDOMSTATE=b.LEECHDOMSTATE AND a.STOREROOMID = o.officeid
                            and a.LEECHDOMNO=td.LEECHDOMDETAILNO and tc.LEECHDOMNO=td.LEECHDOMNO ";
                if (!string.IsNullOrEmpty(pharmacyId) && pharmacyId != "全部")
                    sqlString += " AND a.STOREROOMID = :PharmacyID ";
                if (!string.IsNullOrEmpty(OfficeId) && OfficeId != "全部")
                    sqlString += "  AND B.BILLOFOFFICEID = :OfficeId  ";
                // The half-open date range, the merging outer GROUP BY and the ordering work as in
                // FindInHosLeechdomInfo.
                sqlString += @" and A.OPERATEDATE>=:StartTime AND A.OPERATEDATE<:EndTime 
                        group by a.STOREROOMID,o.office ,LEECHDOMCLASS,tc.DOSAGETYPE,td.TRADENAME,a.LEECHDOMNO,td.SPECS,a.RETAILPRICE,A.BUYPRICE,A.WHOLESALEPRICE,td.CHANGERATIO
                        ) as aa
                        group by OFFICEID,OFFICE,CLASS,DOSAGETYPE,NAME,LEECHDOMNO,SPECS,UnitPrice, BUYPRICE, WHOLESALEPRICE,CHANGERATIO 
                        order by Office,CLASS ";
                // As in the other report, all four parameters are added whether or not their
                // filters appear in the SQL.
                queryParameters.Add(":PharmacyID", pharmacyId);
                queryParameters.Add(":StartTime", StartTime);
                queryParameters.Add(":EndTime", EndTime);
                queryParameters.Add(":OfficeId", OfficeId);
                data.ExecuteDataset(sqlString, queryParameters, entityData, InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL);

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取操作日期
        /// </summary>
        /// <param name="LEECHDOMNO">药品编号</param>
        /// <param name="BATCHSERIAL">药品流水号</param>
        /// <returns>操作日期</returns>
        public DataSet FindDateTimeByLeechdomAndBatchserial(string LEECHDOMNO, string BATCHSERIAL)
        {
            string sqlString = string.Empty;
            QueryParameterCollection queryParameters = new QueryParameterCollection(2);
            InHosLeechdomDetailData entityData = new InHosLeechdomDetailData();

            try
            {

                // Matches by drug number and batch across all stays and account lines. It returns
                // whole rows; reading OPERATEDATE from them is left to the caller.
                sqlString = "select * from H_INHOSLEECHDOM_DETAIL hd where leechdomno=:LEECHDOMNO and leechdombatch=:BATCHSERIAL ";

                queryParameters.Add(":LEECHDOMNO", LEECHDOMNO);
                queryParameters.Add(":BATCHSERIAL", BATCHSERIAL);
                // Several rows may match, and the returned DataSet holds every one.
                data.ExecuteDataset(sqlString, queryParameters, entityData, InHosLeechdomDetailData.H_INHOSLEECHDOM_DETAIL);

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
