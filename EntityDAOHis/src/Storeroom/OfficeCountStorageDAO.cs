/*
 * Reads and writes the T_OFFICECOUNT_STORAGE table, where each row is keyed by OFFICEID plus
 * LEECHDOMNO and carries AMOUNT, BANSELL and PUTPLACE. Every statement goes through the
 * IDataAccess held in the data field, so instances must be built with the constructor that takes
 * it. Writes come in three forms: adding amounts to existing rows, with insertPrepare supplying a
 * full insert when no row matches; replaying the row states of a DataSet's pending changes; and
 * deleting rows by key. UpdateCountStorageAmout first checks that stock is sufficient before
 * applying a decrease. Each public data method turns any failure, including a statement that
 * affects zero rows, into a LogonException that carries the original message.
 */
using System;
using System.Data ;
using Sylatro.Data;
using EntityData.His.Storeroom;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Storeroom
{
    public class OfficeCountStorageDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the constructor that takes a parameter; the parameterless constructor leaves
        /// it null.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OfficeCountStorageDAO() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public OfficeCountStorageDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// For each row of the first table, this adds AMOUNT to the stored amount of the matching
        /// office and item, and inserts the whole row only when no stored row matches. For example,
        /// with 10 stored and a row amount of 5 the stored amount becomes 15; if the office/item
        /// pair is absent, a new row with 5 is inserted.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            SqlStruct sqlStruct;
            int result = 0;
            try
            {
                QueryParameterCollection queryParams = new QueryParameterCollection(3);
                string sql = "UPDATE T_OFFICECOUNT_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO";
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The collection is reused across rows, so it is cleared before each row's
                    // three parameters are added.
                    queryParams.Clear();
                    queryParams.Add(":AMOUNT", dr["AMOUNT"]);
                    queryParams.Add(":OFFICEID", dr["OFFICEID"]);
                    queryParams.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                    result = this.data.ExecuteNonQuery(sql, queryParams);
                    // Zero affected rows means no stored row exists for this office and item, so
                    // the row is inserted instead.
                    if (result == 0) 
                    {
                        // The insert statement binds its parameters from the columns of dr itself.
                        sqlStruct = this.insertPrepare();
                        //执行
                        int rr = this.data.ExecuteNonQuery(dr, sqlStruct);
                        if (rr == 0)
                        {
                            throw new LogonException("更新没有成功");
                        }
                    }
                    queryParams.Clear();
                }                 
            }
            catch (Exception ex)
            {
                // LogonExceptions thrown inside the loop are also caught here and wrapped again,
                // with the message kept.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only pending changes are written: GetChanges returns a copy of the changed rows, or null
        /// when nothing changed, and in that case the database is not touched. AcceptChanges is
        /// never called on entityData, so the caller's row states stay as they were.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                ParamField[] myParamFields; 
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // The change set must contain a table named T_OFFICECOUNT_STORAGE. Rows in any
                // state other than Added, Deleted or Modified match no case and are skipped.
                foreach (DataRow row in changes.Tables["T_OFFICECOUNT_STORAGE"].Rows)
                {
                    switch (row.RowState)
                    {
                        case System.Data.DataRowState.Added:
                            sqlStruct.SqlString = "INSERT INTO T_OFFICECOUNT_STORAGE (OFFICEID,AMOUNT,BANSELL,PUTPLACE,LEECHDOMNO) values (:OFFICEID,:AMOUNT,:BANSELL,:PUTPLACE,:LEECHDOMNO)";
                            myParamFields = new ParamField[5];
                            myParamFields[0] = new ParamField(":OFFICEID", "OFFICEID");
                            myParamFields[1] = new ParamField(":AMOUNT", "AMOUNT");
                            myParamFields[2] = new ParamField(":BANSELL", "BANSELL");
                            myParamFields[3] = new ParamField(":PUTPLACE", "PUTPLACE");
                            myParamFields[4] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            sqlStruct.ParamFields = myParamFields;
                            int result1 = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (result1 == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }                              
                            break;
                        case System.Data.DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE T_OFFICECOUNT_STORAGE WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO";
                            myParamFields = new ParamField[2];
                            myParamFields[0] = new ParamField(":OFFICEID", "OFFICEID");
                            myParamFields[1] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            sqlStruct.ParamFields = myParamFields;
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // restores the original values and the key columns can then be bound.
                            // This acts on the copy from GetChanges, not on entityData.
                            row.RejectChanges();
                            int result2 = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (result2 == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        case System.Data.DataRowState.Modified:                            
                            // Only AMOUNT, BANSELL and PUTPLACE are written; the key columns pick
                            // the row and are not changed.
                            sqlStruct.SqlString = "UPDATE T_OFFICECOUNT_STORAGE SET AMOUNT=:AMOUNT,BANSELL=:BANSELL,PUTPLACE=:PUTPLACE WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO";
                            myParamFields = new ParamField[5];
                            myParamFields[0] = new ParamField(":AMOUNT", "AMOUNT");
                            myParamFields[1] = new ParamField(":BANSELL", "BANSELL");
                            myParamFields[2] = new ParamField(":PUTPLACE", "PUTPLACE");
                            myParamFields[3] = new ParamField(":OFFICEID", "OFFICEID");
                            myParamFields[4] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            sqlStruct.ParamFields = myParamFields;
                            int result3 = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (result3 == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                    }
                }                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by key every row in the named table, whatever its RowState. The first row that
        /// matches nothing throws, and rows before it have already been sent to the database.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE T_OFFICECOUNT_STORAGE WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO";
                ParamField[] myParamFields = new ParamField[2];
                myParamFields[0] = new ParamField(":OFFICEID", "OFFICEID");
                myParamFields[1] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                sqlStruct.ParamFields = myParamFields;
                foreach (DataRow dr in entityData.Tables["T_OFFICECOUNT_STORAGE"].Rows)
                {
                    int result = this.data.ExecuteNonQuery(dr, sqlStruct);
                    if (result == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The single value is bound to both OFFICEID and LEECHDOMNO, so a row is returned only
        /// when both stored keys equal that value.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                sql = "SELECT T_OFFICECOUNT_STORAGE.OFFICEID,T_OFFICECOUNT_STORAGE.AMOUNT,T_OFFICECOUNT_STORAGE.BANSELL,T_OFFICECOUNT_STORAGE.PUTPLACE,T_OFFICECOUNT_STORAGE.LEECHDOMNO from T_OFFICECOUNT_STORAGE WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID", strKeyValue);
                parameters.Add(":LEECHDOMNO", strKeyValue);
                OfficeCountStorageData myData = new OfficeCountStorageData();
                // The result table inside OfficeCountStorageData is named T_OFFICECOUNT_STORAGE;
                // it is left empty when no row matches.
                this.data.ExecuteDataset(sql, parameters, myData, "T_OFFICECOUNT_STORAGE");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// KeyValue[0] is used as the office id and KeyValue[1] as the item number. A list with
        /// fewer than two elements throws, and that exception is wrapped in a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                sql = "SELECT T_OFFICECOUNT_STORAGE.OFFICEID,T_OFFICECOUNT_STORAGE.AMOUNT,T_OFFICECOUNT_STORAGE.BANSELL,T_OFFICECOUNT_STORAGE.PUTPLACE,T_OFFICECOUNT_STORAGE.LEECHDOMNO from T_OFFICECOUNT_STORAGE WHERE OFFICEID=:OFFICEID AND LEECHDOMNO=:LEECHDOMNO";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID", KeyValue[0]);
                parameters.Add(":LEECHDOMNO", KeyValue[1]);
                OfficeCountStorageData myData = new OfficeCountStorageData();
                this.data.ExecuteDataset(sql, parameters, myData, "T_OFFICECOUNT_STORAGE");
                return myData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Builds a fresh insert statement whose five parameters each map to the row column of the
        /// same name; insertEntity calls it once for each row that needs inserting.
        /// </summary>
        private SqlStruct insertPrepare()
        {
            //需要插入
            SqlStruct myStruct;
            string strSql = "";
            myStruct = new SqlStruct();
            strSql = "INSERT INTO T_OFFICECOUNT_STORAGE (LEECHDOMNO,OFFICEID,AMOUNT,BANSELL,PUTPLACE)";
            strSql += " VALUES (:LEECHDOMNO,:OFFICEID,:AMOUNT,:BANSELL,:PUTPLACE)";
            myStruct.SqlString = strSql;

            ParamField[] myParamFields = new ParamField[5];
            myParamFields[0] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
            myParamFields[1] = new ParamField(":OFFICEID", "OFFICEID");
            myParamFields[2] = new ParamField(":AMOUNT", "AMOUNT");
            myParamFields[3] = new ParamField(":BANSELL", "BANSELL");
            myParamFields[4] = new ParamField(":PUTPLACE", "PUTPLACE");
            myStruct.ParamFields = myParamFields;
            return myStruct;
        }

        /// <summary>
        /// The amount is a signed change added to the stored stock. A negative amount is checked
        /// against the current stock first: with 3 in stock, -5 fails because 3 &lt; 5, while -2
        /// passes and leaves 1.
        /// </summary>
        public void UpdateCountStorageAmout(string officeId,string leechdomNo,decimal amount)
        {
            string sql = "";
            try
            {
                int result ;
                DataSet ds = new DataSet();

                QueryParameterCollection queryParams = new QueryParameterCollection();
                // Convert.ToInt32 rounds the decimal to the nearest integer, with halves going to
                // the even integer, so a decrease such as -0.4 rounds to 0 and skips the stock
                // check.
                if (Convert.ToInt32(amount) < 0) 
                {
                    // The join with T_CODEX_DETAIL supplies TRADENAME for the shortage message. No
                    // row comes back if either table lacks the item, and that case raises the
                    // data-error exception below.
                    sql = "SELECT B.TRADENAME,B.PRODUCTAREA ,A.AMOUNT FROM  T_OFFICECOUNT_STORAGE A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO = B.LEECHDOMDETAILNO AND A.LEECHDOMNO=:LEECHDOMNO AND A.OFFICEID=:OFFICEID ";
                    queryParams.Clear();
                    queryParams.Add(":LEECHDOMNO", leechdomNo);
                    queryParams.Add(":OFFICEID", officeId);

                    this.data.ExecuteDataset(sql, queryParams, ds);
                    if (ds.Tables[0].Rows.Count <= 0) 
                    {
                        throw new Exception(@"处理科室药品总帐时，编号为<" + leechdomNo + "-" + officeId + ">的药品发生数据错误，请重试!");
                    }
                    // The stored amount is compared as an integer with the size of the decrease,
                    // which is made positive by multiplying by -1.
                    if(Convert.ToInt32(ds.Tables[0].Rows[0]["AMOUNT"]) < (amount * -1)) 
                    {
                        throw new Exception(@"药品<" + ds.Tables[0].Rows[0]["TRADENAME"].ToString() + ">库存不足，不能完成此操作!");
                    }
                   

                }
                // The same statement applies both increases and decreases. When the amount is not
                // negative, no existence check has run, so a missing office/item pair shows up
                // only as zero affected rows.
                sql = "UPDATE T_OFFICECOUNT_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND OFFICEID=@OFFICEID";
                queryParams.Clear();
                queryParams.Add("@AMOUNT", amount);
                queryParams.Add("@LEECHDOMNO", leechdomNo);
                queryParams.Add("@OFFICEID", officeId);
                result = this.data.ExecuteNonQuery(sql, queryParams);
                if (0 == result)
                {
                    throw new Exception(@"数据更新失败！");                                        
                }                            
            }
            catch (Exception ex)
            {
                // The plain Exceptions thrown above reach the caller as LogonExceptions that keep
                // the same message.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
