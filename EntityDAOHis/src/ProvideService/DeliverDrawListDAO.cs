/*
 * Persists and queries the line items of delivery/draw documents in PRS_DELIVERDRAW_LIST through
 * an injected IDataAccess. The write methods walk the rows of the DataSet table named
 * PRS_DELIVERDRAW_LIST and bind each statement's parameters from the row by column name. Rows are
 * keyed by DELIVERDRAWNO plus SMALLNO. The query methods join the list with package dictionary,
 * storage and record tables, several of them picking out lines whose DRAWAMOUNT is still below
 * AMOUNT. Most failures surface as LogonException.
 */
namespace EntityDAO.His.ProvideService
{
	using System;
	using System.Data;
	using System.Data.OracleClient;
	using Sylatro.ExceptionManagement;
	using System.Collections;
	using Sylatro.Data;
	using EntityData.His.ProvideService;
	using Sylatro.Framework;

	public class DeliverDrawListDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method; it is only set by the second constructor, so an instance made
        /// with the parameterless constructor has nothing to run its SQL against.
        /// </summary>
        private IDataAccess data;

        public DeliverDrawListDAO()
        {
        }

        /// <summary>
        /// The usual way to build this DAO: the caller owns the data-access object and whatever
        /// connection or transaction it carries.
        /// </summary>
        public DeliverDrawListDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the table regardless of its RowState, so it suits a DataSet holding
        /// only new lines; a missing table makes the Tables lookup return null and the failure
        /// arrives wrapped in LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //插入
                SqlStruct sqlInsert = new SqlStruct();
                sqlInsert.SqlString = "INSERT INTO PRS_DELIVERDRAW_LIST (AMOUNT,BATCHSERIAL,DELIVERDRAWNO,DESINFECTIONPRICE,MONEY,PACKAGEID,PROVIDEPRICE,SMALLNO,DRAWAMOUNT) values (@AMOUNT,@BATCHSERIAL,@DELIVERDRAWNO,@DESINFECTIONPRICE,@MONEY,@PACKAGEID,@PROVIDEPRICE,@SMALLNO,@DRAWAMOUNT)";
                // Each ParamField pairs a SQL parameter with the DataRow column it is filled from,
                // so the DataSet's column names must match these.
                sqlInsert.ParamFields = new ParamField[] {
						new ParamField("@AMOUNT","AMOUNT"),
						new ParamField("@BATCHSERIAL","BATCHSERIAL"),
                        new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO"),
						new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
						new ParamField("@MONEY","MONEY"),
						new ParamField("@PACKAGEID","PACKAGEID"),
						new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
						new ParamField("@SMALLNO","SMALLNO"),
                        new ParamField("@DRAWAMOUNT","DRAWAMOUNT") };
                foreach (DataRow row in entityData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlInsert);
                }
            }

            catch (System.Exception err)
            {
                 throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Applies the pending changes of each row by its RowState: Added rows are inserted,
        /// Deleted rows are deleted by key and Modified rows are updated by key. Unchanged and
        /// Detached rows match no case and are skipped. A row that touches no database row throws
        /// at once, stopping the loop, so earlier rows stay written unless the caller's transaction
        /// undoes them.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {	int count = 0;
                SqlStruct sqlUpDate = new SqlStruct();
                string sqlInsert = "INSERT INTO PRS_DELIVERDRAW_LIST (AMOUNT,BATCHSERIAL,DESINFECTIONPRICE,MONEY,PACKAGEID,PROVIDEPRICE,DRAWAMOUNT,DELIVERDRAWNO,SMALLNO) values (@AMOUNT,@BATCHSERIAL,@DESINFECTIONPRICE,@MONEY,@PACKAGEID,@PROVIDEPRICE,@DRAWAMOUNT,@DELIVERDRAWNO,@SMALLNO)";
                string sqlDelete = "DELETE FROM PRS_DELIVERDRAW_LIST WHERE DELIVERDRAWNO = @DELIVERDRAWNO AND SMALLNO = @SMALLNO";
                string sqlUpdate = "UPDATE PRS_DELIVERDRAW_LIST SET AMOUNT=@AMOUNT,BATCHSERIAL=@BATCHSERIAL,DESINFECTIONPRICE=@DESINFECTIONPRICE,MONEY=@MONEY,PACKAGEID=@PACKAGEID,PROVIDEPRICE=@PROVIDEPRICE,DRAWAMOUNT=@DRAWAMOUNT WHERE DELIVERDRAWNO=@DELIVERDRAWNO AND SMALLNO=@SMALLNO";

                // Used for both insert and update; update needs the key pair too because its WHERE
                // clause is DELIVERDRAWNO and SMALLNO.
                ParamField[] paramFields = new ParamField[] {
						new ParamField("@AMOUNT","AMOUNT"),
						new ParamField("@BATCHSERIAL","BATCHSERIAL"),
						new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
						new ParamField("@MONEY","MONEY"),
						new ParamField("@PACKAGEID","PACKAGEID"),
						new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
						new ParamField("@DRAWAMOUNT","DRAWAMOUNT"),
						new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO"),
						new ParamField("@SMALLNO","SMALLNO")};
                // Deletes bind only the two key columns.
                ParamField[] paramKeyFields = new ParamField[]{
						new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO"),
                        new ParamField("@SMALLNO","SMALLNO")
						
					};

                foreach (DataRow row in entityData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlUpDate.SqlString = sqlInsert;
                            sqlUpDate.ParamFields = paramFields;
                            count = data.ExecuteNonQuery(row, sqlUpDate);
                            // A zero count means the statement changed nothing, which is treated
                            // as a failure rather than ignored.
                            if (count == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlUpDate.SqlString = sqlDelete;
                            sqlUpDate.ParamFields = paramKeyFields;
                            // A row in Deleted state has no readable current values, so
                            // RejectChanges restores the original ones first so the key columns
                            // can be bound; afterwards the row is no longer marked Deleted in the
                            // DataSet.
                            row.RejectChanges();
                            count = data.ExecuteNonQuery(row, sqlUpDate);
                            if (count == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        case DataRowState.Modified:
                            sqlUpDate.SqlString = sqlUpdate;
                            sqlUpDate.ParamFields = paramFields;
                            count = data.ExecuteNonQuery(row, sqlUpDate);
                            if (count == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                    }
                }
            }
            catch (System.Exception e)
            {               
                throw e;
            }
        }

        /// <summary>
        /// Deletes by key every row in the table, whatever its RowState; unlike updateEntity, a row
        /// that matches nothing in the database is passed over without error.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //删除
                SqlStruct sqlDelete = new SqlStruct();
                sqlDelete.SqlString = "DELETE FROM PRS_DELIVERDRAW_LIST WHERE DELIVERDRAWNO=@DELIVERDRAWNO AND SMALLNO=@SMALLNO";
                sqlDelete.ParamFields = new ParamField[]{
						new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO"),
						new ParamField("@SMALLNO","SMALLNO")
						
					};
                foreach (DataRow row in entityData.Tables["PRS_DELIVERDRAW_LIST"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlDelete);
                }

            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Despite the name it filters on DELIVERDRAWNO alone, so it returns every line of one
        /// document, not one row.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                //查询单个主键
                string selectString = "";
                QueryParameterCollection Param;

                DeliverDrawListData deliverdrawlistdata = new DeliverDrawListData();
                selectString = "SELECT * from PRS_DELIVERDRAW_LIST WHERE DELIVERDRAWNO=@DELIVERDRAWNO";
                Param = new QueryParameterCollection(1);
                Param.Add("@DELIVERDRAWNO", strKeyValue);
                data.ExecuteDataset(selectString, Param, deliverdrawlistdata, "PRS_DELIVERDRAW_LIST");
                return deliverdrawlistdata;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }

        /// <summary>
        /// Expects the document number at index 0 and SMALLNO at index 1; a list with fewer than
        /// two items fails on indexing and is rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                //查询多个主键
                string selectString = "";
                QueryParameterCollection Param;

                DeliverDrawListData deliverdrawlistdata = new DeliverDrawListData();
                selectString = "SELECT * from PRS_DELIVERDRAW_LIST WHERE DELIVERDRAWNO=@DELIVERDRAWNO AND SMALLNO=@SMALLNO";
                Param = new QueryParameterCollection(2);
                Param.Add("@DELIVERDRAWNO", KeyValue[0]);
                Param.Add("@SMALLNO", KeyValue[1]);
                data.ExecuteDataset(selectString, Param, deliverdrawlistdata, "PRS_DELIVERDRAW_LIST");
                return deliverdrawlistdata;
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }

        /// <summary>
        /// 查询领药单信息
        /// </summary>
        public DataSet FindDeliverInfo(string deliverNo, string officeId)
        {
            try
            {
                string strSql = "";
                DeliverDrawListData dataSet = new DeliverDrawListData();
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "SELECT P.*,D.*,M.AMOUNT  STORAGEAMOUNT "
                       + "FROM PRS_DELIVERDRAW_LIST P,PRS_PACKAGEDICTIONARY_RECORD D,PRS_PACKAGELISTSTORAGE M "
                       + "WHERE P.PACKAGEID = D.PACKAGEID AND P.DELIVERDRAWNO = @DELIVERDRAWNO AND P.PACKAGEID = M.PACKAGEID "
                       + "AND P.BATCHSERIAL = M.BATCHSERIAL AND M.OFFICEID = @OFFICEID AND M.BELONGOFFICEID = @OFFICEID "
                       + "ORDER BY P.SMALLNO";
                param.Add("@DELIVERDRAWNO", deliverNo);
                param.Add("@OFFICEID", officeId);
                data.ExecuteDataset(strSql, param, dataSet, "PRS_DELIVERDRAW_LIST");
                return dataSet;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
 
        /// <summary>
        /// 删除单据
        /// </summary>
        public void DeleteDeliverInfo(string deliverNo)
        {
            try
            {
                int count = 0;
                string strSql = "";
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "DELETE FROM PRS_DELIVERDRAW_LIST WHERE DELIVERDRAWNO=@DELIVERDRAWNO  ";
                param.Add("@DELIVERDRAWNO", deliverNo);
                count = data.ExecuteNonQuery(strSql, param);
                if (count == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (System.Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Returns only lines not yet fully drawn, for a document whose record is in the given
        /// drawState: AMOUNT 10 with DRAWAMOUNT 4 is returned, while 10 and 10 is not.
        /// </summary>
        public DataSet FindDeliverPackageInfo(string drawNo, int drawState)
        {
            try
            {
                string strSql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "SELECT PL.*,A.*  FROM PRS_DELIVERDRAW_RECORD  PR,PRS_DELIVERDRAW_LIST  PL,PRS_PACKAGEDICTIONARY_RECORD A "
                       + "WHERE PR.DELIVERDRAWNO = PL.DELIVERDRAWNO AND PL.DRAWAMOUNT < PL.AMOUNT AND PL.PACKAGEID = A.PACKAGEID "
                       + "AND PR.DRAWSTATE = @DRAWSTATE  AND PR.DELIVERDRAWNO = @DELIVERDRAWNO ORDER BY A.PACKAGENAME";
                param.Add("@DRAWSTATE", drawState);
                param.Add("@DELIVERDRAWNO", drawNo);
                // Unlike the typed queries, this one keeps the DataSet returned by ExecuteDataset.
                dataSet = data.ExecuteDataset(strSql, param, dataSet);
                return dataSet;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Reads the lines of a draw document and, through PRS_DELIVERDRAW_RECORD.DELIVERNO, joins
        /// each to the line with the same package and batch in the referenced delivery document.
        /// That line's AMOUNT comes back as STORAGEAMOUNT and its DRAWAMOUNT as DRAWAMOUNT, which
        /// is why only selected P columns are listed.
        /// </summary>
        public DataSet FindDrawInfo(string drawNo)
        {
            try
            {
                string strSql = "";
                DeliverDrawListData dataSet = new DeliverDrawListData();
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "SELECT P.DELIVERDRAWNO,P.SMALLNO,P.BATCHSERIAL,P.AMOUNT,P.PROVIDEPRICE,P.DESINFECTIONPRICE,P.MONEY,P.PACKAGEID,D.*," + "A.AMOUNT  STORAGEAMOUNT,A.DRAWAMOUNT "
                       + "FROM PRS_DELIVERDRAW_LIST P,PRS_PACKAGEDICTIONARY_RECORD D,PRS_DELIVERDRAW_RECORD  PR,PRS_DELIVERDRAW_LIST A "
                       + "WHERE P.PACKAGEID = D.PACKAGEID AND P.DELIVERDRAWNO = @DELIVERDRAWNO AND P.DELIVERDRAWNO = PR.DELIVERDRAWNO "
                       + "AND PR.DELIVERNO = A.DELIVERDRAWNO AND P.PACKAGEID = A.PACKAGEID AND P.BATCHSERIAL = A.BATCHSERIAL";
                param.Add("@DELIVERDRAWNO", drawNo);
                data.ExecuteDataset(strSql, param, dataSet, "PRS_DELIVERDRAW_LIST");
                return dataSet;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public DataSet FindDeliverInfo(string deliverNo, string packageId, string batchserial)
        {
            try
            {
                string strSql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "SELECT * FROM PRS_DELIVERDRAW_LIST  PL WHERE PL.DELIVERDRAWNO = @DELIVERNO AND PL.PACKAGEID = @PACKAGEID "
                    + "AND PL.BATCHSERIAL = @BATCHSERIAL";
                param.Add("@DELIVERNO", deliverNo);
                param.Add("@PACKAGEID", packageId);
                param.Add("@BATCHSERIAL", batchserial);
                data.ExecuteDataset(strSql, param, dataSet);
                return dataSet;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Adds amount to the stored DRAWAMOUNT in the database rather than overwriting it:
        /// DRAWAMOUNT 3 with amount 2 becomes 5, and a negative amount lowers it. No check keeps
        /// the total within AMOUNT.
        /// </summary>
        public void UpdateDrawAmount(string deliverNo, int smallNo, int amount)
        {
            try
            {
                int row = 0;
                string strSql = "";
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "UPDATE PRS_DELIVERDRAW_LIST SET DRAWAMOUNT = DRAWAMOUNT + @AMOUNT WHERE DELIVERDRAWNO = @DELIVERNO AND SMALLNO = @SMALLNO";
                param.Add("@AMOUNT", amount);
                param.Add("@DELIVERNO", deliverNo);
                param.Add("@SMALLNO", smallNo);
                row = data.ExecuteNonQuery(strSql, param);
                // No row matching the document number and SMALLNO is reported as an update
                // failure.
                if (row == 0)
                {
                    throw new LogonException("数据更新失败！");
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Same outstanding-quantity test as FindDeliverPackageInfo, without the record state or
        /// package details.
        /// </summary>
        public DataSet FindNotDrawPackage(string deliverNo)
        {
            try
            {
                string strSql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                strSql = "SELECT * FROM PRS_DELIVERDRAW_LIST WHERE DELIVERDRAWNO = @DELIVERNO AND DRAWAMOUNT < AMOUNT";
                param.Add("@DELIVERNO", deliverNo);
                data.ExecuteDataset(strSql, param, dataSet);
                return dataSet;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
