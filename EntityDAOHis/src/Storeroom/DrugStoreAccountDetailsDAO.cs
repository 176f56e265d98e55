/*
 * Keeps the drug storeroom's ledger of goods-in, goods-out and stock detail rows in
 * T_DRUGSTOREACCOUNTDETAILS, and builds the summary queries that feed each ledger entry. The
 * summaries cover receipts, issues, returns, write-offs, stock checks and price changes. Every
 * method goes through the one IDataAccess field, binds named parameters and rethrows any failure
 * as LogonException. Writes come in three forms: insert every row, apply a DataSet's pending
 * changes by row state, or delete every row by key. Keys and voucher numbers are expected to come
 * first from GetMaxId and GetVoucher. GetLastTime gives the start of the next period for a voucher
 * type, and many summaries come in a pair: a DateTime-range form, and a form ending in X that
 * takes an end date as a string and counts only rows with SUMMARK = 0.
 */
#region 命名空间
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using System.Collections;
using System.Data.OracleClient;
using Sylatro.Framework;
using Sylatro.Data;

using EntityData.His.Storeroom;

#endregion

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 这一部分包含类DrugStoreAccountDetailsDAO的操作方法，主要对药品进销存明细数据进行一些相关的处理
    /// </summary>
     
    public class DrugStoreAccountDetailsDAO : IEntityDAO
    {
        //声明接口对象
        private IDataAccess data;
        //无参数的构造函数
        public DrugStoreAccountDetailsDAO()
        { }
        //带参数的构造函数
        public DrugStoreAccountDetailsDAO(IDataAccess data)
        {
            // The data-access object is required before any method runs; every method dereferences
            // this field without checking it.
            this.data = data;
        }

        #region 更新、增加、删除
        /// <summary>
        /// 增加，根据前台传过来的DataSet强类型数据.
        /// </summary>
        /// <param name="entityData">此时，类的参数是强类型化的DrugStoreAccountDetailsData对象</param>

        public void insertEntity(DataSet entityData)
        {
            // Each row in the table named T_DRUGSTOREACCOUNTDETAILS is inserted as is, whatever
            // its RowState. A DataSet that lacks that table fails inside the try block and comes
            // back as a LogonException.
            try
            {
                //定义结构变量，将数据赋值进去
                SqlStruct sqlstruct = new SqlStruct();
                //sql语句
                sqlstruct.SqlString = "INSERT INTO T_DRUGSTOREACCOUNTDETAILS "
                + " (DETAILID,DRUGETYPE,VOUCHERTYPE,SUPPLIERSID,FORMULATION,OFFICEID,STARTTIME,LEADDETAILSUBJECT,ENDTIME,VOUCHERNO,ABSTRACT,BORROWMONEY,LEADMONEY,BUYMONEY,WHOLESALEMONEY,BORROWING,OPERATEDYEAR,ACCOUNTINGTIME,OPERATORID,BORROWDETAILSUBJECT,DRUGSTOREID) "
                + " values (@DETAILID,@DRUGETYPE,@VOUCHERTYPE,@SUPPLIERSID,@FORMULATION,@OFFICEID,@STARTTIME,@LEADDETAILSUBJECT,@ENDTIME,@VOUCHERNO,@ABSTRACT,@BORROWMONEY,@LEADMONEY,@BUYMONEY,@WHOLESALEMONEY,@BORROWING,@OPERATEDYEAR,@ACCOUNTINGTIME,@OPERATORID,@BORROWDETAILSUBJECT,@DRUGSTOREID) ";
                //参数个数及设置
                sqlstruct.ParamFields = new ParamField[]
                {
                new ParamField("@DETAILID", "DETAILID"),
                new ParamField("@DRUGETYPE", "DRUGETYPE"),
                new ParamField("@VOUCHERTYPE", "VOUCHERTYPE"),
                new ParamField("@SUPPLIERSID", "SUPPLIERSID"),
                new ParamField("@FORMULATION", "FORMULATION"),
                new ParamField("@OFFICEID", "OFFICEID"),
                new ParamField("@STARTTIME", "STARTTIME"),
                new ParamField("@LEADDETAILSUBJECT", "LEADDETAILSUBJECT"),
                new ParamField("@ENDTIME", "ENDTIME"),
                new ParamField("@VOUCHERNO", "VOUCHERNO"),
                new ParamField("@ABSTRACT", "ABSTRACT"),
                new ParamField("@BORROWMONEY", "BORROWMONEY"),
                new ParamField("@LEADMONEY", "LEADMONEY"),
                new ParamField("@BUYMONEY", "BUYMONEY"),
                new ParamField("@WHOLESALEMONEY", "WHOLESALEMONEY"),
                new ParamField("@BORROWING", "BORROWING"),
                new ParamField("@OPERATEDYEAR", "OPERATEDYEAR"),
                new ParamField("@ACCOUNTINGTIME", "ACCOUNTINGTIME"),
                new ParamField("@OPERATORID", "OPERATORID"),
                new ParamField("@BORROWDETAILSUBJECT", "BORROWDETAILSUBJECT"),
                new ParamField("@DRUGSTOREID", "DRUGSTOREID"),
                };
                //查询出T_DRUGSTOREACCOUNTDETAILS表中的数据
                foreach (DataRow entityRow in entityData.Tables["T_DRUGSTOREACCOUNTDETAILS"].Rows)
                {
                    //执行SQL语句
                    data.ExecuteNonQuery(entityRow, sqlstruct);
                }
            }
            catch (Exception exp)
            {
                // Every failure in this class is rethrown as LogonException. The original message
                // is kept and the cause is attached as the inner exception, so callers catch this
                // one type.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 更新,增加，删除，根据前台传过来的DataSet强类型数据.
        /// </summary>
         /// <param name="entityData">此时，类的参数是DrugStoreAccountDetailsData</param>
        public void updateEntity(DataSet entityData)
        {
            // Only rows that GetChanges reports are written. If nothing has changed, GetChanges
            // returns null and the dereference fails, surfacing as a LogonException. Callers
            // should check HasChanges first.
            try
            {
                //定义结构变量、
                SqlStruct sqlstruct = new SqlStruct();
                //根据DRUGSTOREACCOUNTDETAILSData对象的内容进行更新、增加、删除相应的数据到数据库
                foreach (DataRow entityRow in entityData.GetChanges().Tables["T_DRUGSTOREACCOUNTDETAILS"].Rows)
                {
                    // One SqlStruct is reused for every row, and each case resets both SqlString
                    // and ParamFields. Any new case must set both, or it will run the previous
                    // row's statement.
                    switch (entityRow.RowState)
                    {
                        // A new row is written with the DETAILID it already carries. The key must
                        // be assigned beforehand, for example from GetMaxId.
                        case DataRowState.Added:
                            sqlstruct.SqlString = "INSERT INTO T_DRUGSTOREACCOUNTDETAILS "
                                      + " (DETAILID,DRUGETYPE,VOUCHERTYPE,SUPPLIERSID,FORMULATION,OFFICEID,STARTTIME,LEADDETAILSUBJECT,ENDTIME,VOUCHERNO,ABSTRACT,BORROWMONEY,LEADMONEY,BUYMONEY,WHOLESALEMONEY,BORROWING,OPERATEDYEAR,ACCOUNTINGTIME,OPERATORID,BORROWDETAILSUBJECT,DRUGSTOREID) "
                                      + " values (@DETAILID,@DRUGETYPE,@VOUCHERTYPE,@SUPPLIERSID,@FORMULATION,@OFFICEID,@STARTTIME,@LEADDETAILSUBJECT,@ENDTIME,@VOUCHERNO,@ABSTRACT,@BORROWMONEY,@LEADMONEY,@BUYMONEY,@WHOLESALEMONEY,@BORROWING,@OPERATEDYEAR,@ACCOUNTINGTIME,@OPERATORID,@BORROWDETAILSUBJECT,@DRUGSTOREID) ";
                            // The column list here must stay the same as in insertEntity, or rows
                            // saved through the two paths will differ.
                            sqlstruct.ParamFields = new ParamField[]
                              {
                                    new ParamField("@DETAILID", "DETAILID"),
                                    new ParamField("@DRUGETYPE", "DRUGETYPE"),
                                    new ParamField("@VOUCHERTYPE", "VOUCHERTYPE"),
                                    new ParamField("@SUPPLIERSID", "SUPPLIERSID"),
                                    new ParamField("@FORMULATION", "FORMULATION"),
                                    new ParamField("@OFFICEID", "OFFICEID"),
                                    new ParamField("@STARTTIME", "STARTTIME"),
                                    new ParamField("@LEADDETAILSUBJECT", "LEADDETAILSUBJECT"),
                                    new ParamField("@ENDTIME", "ENDTIME"),
                                    new ParamField("@VOUCHERNO", "VOUCHERNO"),
                                    new ParamField("@ABSTRACT", "ABSTRACT"),
                                    new ParamField("@BORROWMONEY", "BORROWMONEY"),
                                    new ParamField("@LEADMONEY", "LEADMONEY"),
                                    new ParamField("@BUYMONEY", "BUYMONEY"),
                                    new ParamField("@WHOLESALEMONEY", "WHOLESALEMONEY"),
                                    new ParamField("@BORROWING", "BORROWING"),
                                    new ParamField("@OPERATEDYEAR", "OPERATEDYEAR"),
                                    new ParamField("@ACCOUNTINGTIME", "ACCOUNTINGTIME"),
                                    new ParamField("@OPERATORID", "OPERATORID"),
                                    new ParamField("@BORROWDETAILSUBJECT", "BORROWDETAILSUBJECT"),
                                    new ParamField("@DRUGSTOREID", "DRUGSTOREID"),
                      };
                            // This executes against the row inside the GetChanges copy, and
                            // nothing in this method calls AcceptChanges. The caller's own DataSet
                            // therefore still shows the row as Added after a successful save, so
                            // the caller decides when to accept the changes.
                            data.ExecuteNonQuery(entityRow, sqlstruct);
                            break;
                        // A Deleted row only removes this one DETAILID, and no other table is
                        // touched.
                        case DataRowState.Deleted:
                            // Only the key appears in the WHERE clause, so the other values
                            // restored by RejectChanges below play no part in the statement. If
                            // another user changed the record in the meantime, it is still removed
                            // as long as its DETAILID matches.
                            sqlstruct.SqlString = "DELETE FROM T_DRUGSTOREACCOUNTDETAILS WHERE DETAILID=@DETAILID";
                            sqlstruct.ParamFields = new ParamField[]
                                {
                              new ParamField("@DETAILID", "DETAILID")
                                };
                            // The values of a Deleted row cannot be read. RejectChanges restores
                            // the row so DETAILID can be bound, so this call must come before
                            // ExecuteNonQuery. As a side effect the row stays in the DataSet
                            // returned by GetChanges, which is a copy and not the caller's
                            // DataSet.
                            entityRow.RejectChanges();
                            // If no record carries this DETAILID, the DELETE simply affects no
                            // row. The count that ExecuteNonQuery returns is not examined, so that
                            // case raises no error here.
                            data.ExecuteNonQuery(entityRow, sqlstruct);
                            break;
                        // Every column except the key is overwritten from the row's current
                        // values. The row is located by its DETAILID, so a changed key would match
                        // a different record or no record at all.
                        case DataRowState.Modified:
                            // The key comes from the row's current version, so the record updated
                            // is the one whose DETAILID equals the value the row holds now. No
                            // other column takes part in locating the record.
                            sqlstruct.SqlString = "UPDATE T_DRUGSTOREACCOUNTDETAILS SET DRUGETYPE=@DRUGETYPE,VOUCHERTYPE=@VOUCHERTYPE,SUPPLIERSID=@SUPPLIERSID,FORMULATION=@FORMULATION,OFFICEID=@OFFICEID,STARTTIME=@STARTTIME,LEADDETAILSUBJECT=@LEADDETAILSUBJECT,ENDTIME=@ENDTIME,VOUCHERNO=@VOUCHERNO,ABSTRACT=@ABSTRACT,BORROWMONEY=@BORROWMONEY,LEADMONEY=@LEADMONEY,BUYMONEY=@BUYMONEY,WHOLESALEMONEY=@WHOLESALEMONEY,BORROWING=@BORROWING,OPERATEDYEAR=@OPERATEDYEAR,ACCOUNTINGTIME=@ACCOUNTINGTIME,OPERATORID=@OPERATORID,BORROWDETAILSUBJECT=@BORROWDETAILSUBJECT,DRUGSTOREID=@DRUGSTOREID WHERE DETAILID=@DETAILID";
                            // @DETAILID is listed last because it belongs to the WHERE clause.
                            sqlstruct.ParamFields = new ParamField[]
                                {
                                    new ParamField("@DRUGETYPE", "DRUGETYPE"),
                                    new ParamField("@VOUCHERTYPE", "VOUCHERTYPE"),
                                    new ParamField("@SUPPLIERSID", "SUPPLIERSID"),
                                    new ParamField("@FORMULATION", "FORMULATION"),
                                    new ParamField("@OFFICEID", "OFFICEID"),
                                    new ParamField("@STARTTIME", "STARTTIME"),
                                    new ParamField("@LEADDETAILSUBJECT", "LEADDETAILSUBJECT"),
                                    new ParamField("@ENDTIME", "ENDTIME"),
                                    new ParamField("@VOUCHERNO", "VOUCHERNO"),
                                    new ParamField("@ABSTRACT", "ABSTRACT"),
                                    new ParamField("@BORROWMONEY", "BORROWMONEY"),
                                    new ParamField("@LEADMONEY", "LEADMONEY"),
                                    new ParamField("@BUYMONEY", "BUYMONEY"),
                                    new ParamField("@WHOLESALEMONEY", "WHOLESALEMONEY"),
                                    new ParamField("@BORROWING", "BORROWING"),
                                    new ParamField("@OPERATEDYEAR", "OPERATEDYEAR"),
                                    new ParamField("@ACCOUNTINGTIME", "ACCOUNTINGTIME"),
                                    new ParamField("@OPERATORID", "OPERATORID"),
                                    new ParamField("@BORROWDETAILSUBJECT", "BORROWDETAILSUBJECT"),
                                    new ParamField("@DRUGSTOREID", "DRUGSTOREID"),
                                    new ParamField("@DETAILID", "DETAILID"),
                                };
                            // Statements are issued one row at a time, in the order of the changed
                            // table. This method opens no transaction of its own, so when a later
                            // row fails, the statements for earlier rows have already been sent.
                            data.ExecuteNonQuery(entityRow, sqlstruct);
                            break;
                        // Unchanged rows and detached rows are ignored.
                        default:
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                // The whole loop sits inside one try block, so the first failing row stops the
                // loop and the rows after it are not processed. The rows before it are not
                // revisited.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据明细ID删除记录
        /// </summary>
        /// <param name="entityData">此时，类的参数是DrugStoreAccountDetailsData</param>
        public void deleteEntity(DataSet entityData)
        {
            // All rows in the table are deleted by DETAILID, whatever their RowState. A row that
            // is itself marked Deleted cannot be read here and would throw.
            try
            {
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // Unlike updateEntity, this method ignores RowState and works on the table as
                // loaded. A DataSet just returned by FindByPrimaryKey fits, because its rows are
                // Unchanged and their DETAILID can be read.
                sqlstruct.SqlString = "DELETE FROM T_DRUGSTOREACCOUNTDETAILS WHERE DETAILID=@DETAILID";
                sqlstruct.ParamFields = new ParamField[]
                  {
                   new ParamField("@DETAILID", "DETAILID"),
                  };
                // An empty table runs no statement and the method returns normally. A DataSet that
                // has no table by this name throws inside the try block and comes back as
                // LogonException.
                foreach (DataRow entityRow in entityData.Tables["T_DRUGSTOREACCOUNTDETAILS"].Rows)
                {
                    // A DETAILID that matches no record removes nothing, and no error is raised
                    // for it here. Duplicate rows with the same DETAILID simply run the same
                    // DELETE twice, and the second run affects nothing.
                    data.ExecuteNonQuery(entityRow, sqlstruct);
                }
            }
            catch (Exception exp)
            {
                // The original exception is kept as the inner exception, so a caller can still see
                // the database error behind the LogonException.
                throw new LogonException(exp.Message, exp);
            }
        }

        #endregion
                
        #region 查询

        /// <summary>
        /// 根据主键查找，返回类DrugStoreAccountDetailsData的DataSet数据集
        /// </summary>
        /// <param name="strKeyValue">编号</param>
        /// <returns>返回类DrugStoreAccountDetailsData的DataSet数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // If no record has the key, the typed DataSet comes back empty rather than null.
            try
            {
                //定义结构变量
                 SqlStruct sqlstruct = new SqlStruct();
                string sql = "";
                 QueryParameterCollection aCol;
                // The rows are loaded into the typed DrugStoreAccountDetailsData, so the caller
                // can cast the result back to that type.
                DrugStoreAccountDetailsData objData = new DrugStoreAccountDetailsData();
                // Every ledger column is selected by name so that the typed table's columns are
                // filled. A column added to T_DRUGSTOREACCOUNTDETAILS must also be added to this
                // list, to the insert and update statements, and to the second FindByPrimaryKey
                // overload.
                sql = "SELECT T_DRUGSTOREACCOUNTDETAILS.DETAILID,T_DRUGSTOREACCOUNTDETAILS.DRUGETYPE,T_DRUGSTOREACCOUNTDETAILS.VOUCHERTYPE,T_DRUGSTOREACCOUNTDETAILS.SUPPLIERSID,T_DRUGSTOREACCOUNTDETAILS.FORMULATION,T_DRUGSTOREACCOUNTDETAILS.OFFICEID,T_DRUGSTOREACCOUNTDETAILS.STARTTIME,T_DRUGSTOREACCOUNTDETAILS.LEADDETAILSUBJECT,T_DRUGSTOREACCOUNTDETAILS.ENDTIME,T_DRUGSTOREACCOUNTDETAILS.VOUCHERNO,T_DRUGSTOREACCOUNTDETAILS.ABSTRACT,T_DRUGSTOREACCOUNTDETAILS.BORROWMONEY,T_DRUGSTOREACCOUNTDETAILS.LEADMONEY,T_DRUGSTOREACCOUNTDETAILS.BUYMONEY,T_DRUGSTOREACCOUNTDETAILS.WHOLESALEMONEY,T_DRUGSTOREACCOUNTDETAILS.BORROWING,T_DRUGSTOREACCOUNTDETAILS.OPERATEDYEAR,T_DRUGSTOREACCOUNTDETAILS.ACCOUNTINGTIME,T_DRUGSTOREACCOUNTDETAILS.OPERATORID,T_DRUGSTOREACCOUNTDETAILS.BORROWDETAILSUBJECT,T_DRUGSTOREACCOUNTDETAILS.DRUGSTOREID from T_DRUGSTOREACCOUNTDETAILS WHERE DETAILID=@DETAILID";
                // The capacity of 1 is only the starting size of the collection. It matches the
                // one key parameter bound below.
                aCol = new QueryParameterCollection(1);
                // The key is taken as object, so it keeps whatever type the caller supplied. The
                // database then compares it with DETAILID, typically after the caller has obtained
                // the value from GetMaxId or an earlier query.
                aCol.Add("@DETAILID", strKeyValue);
                //传入参数
                data.ExecuteDataset(sql, aCol, objData, "T_DRUGSTOREACCOUNTDETAILS");
                // The filled table is named T_DRUGSTOREACCOUNTDETAILS, the same name that
                // insertEntity, updateEntity and deleteEntity look up. A DataSet returned here can
                // therefore be edited and passed straight back to them.
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 根据主键查找，返回类DrugStoreAccountDetailsData的DataSet数据集arraylist
        /// </summary>
        /// <param name="KeyValue">编号</param>
        /// <returns>返回类DrugStoreAccountDetailsData的DataSet数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Only the first element of the list is used as the key. An empty list throws, and
            // that failure comes back as a LogonException.
            try
            {
                //定义结构变量
                 SqlStruct sqlstruct = new SqlStruct();
                string sql = "";
                 QueryParameterCollection aCol;
                DrugStoreAccountDetailsData objData = new DrugStoreAccountDetailsData();
                // The statement text is the same as in the object overload. A change to the
                // selected columns or the condition should be made in both places, or the two
                // overloads will return different shapes.
                sql = "SELECT T_DRUGSTOREACCOUNTDETAILS.DETAILID,T_DRUGSTOREACCOUNTDETAILS.DRUGETYPE,T_DRUGSTOREACCOUNTDETAILS.VOUCHERTYPE,T_DRUGSTOREACCOUNTDETAILS.SUPPLIERSID,T_DRUGSTOREACCOUNTDETAILS.FORMULATION,T_DRUGSTOREACCOUNTDETAILS.OFFICEID,T_DRUGSTOREACCOUNTDETAILS.STARTTIME,T_DRUGSTOREACCOUNTDETAILS.LEADDETAILSUBJECT,T_DRUGSTOREACCOUNTDETAILS.ENDTIME,T_DRUGSTOREACCOUNTDETAILS.VOUCHERNO,T_DRUGSTOREACCOUNTDETAILS.ABSTRACT,T_DRUGSTOREACCOUNTDETAILS.BORROWMONEY,T_DRUGSTOREACCOUNTDETAILS.LEADMONEY,T_DRUGSTOREACCOUNTDETAILS.BUYMONEY,T_DRUGSTOREACCOUNTDETAILS.WHOLESALEMONEY,T_DRUGSTOREACCOUNTDETAILS.BORROWING,T_DRUGSTOREACCOUNTDETAILS.OPERATEDYEAR,T_DRUGSTOREACCOUNTDETAILS.ACCOUNTINGTIME,T_DRUGSTOREACCOUNTDETAILS.OPERATORID,T_DRUGSTOREACCOUNTDETAILS.BORROWDETAILSUBJECT,T_DRUGSTOREACCOUNTDETAILS.DRUGSTOREID from T_DRUGSTOREACCOUNTDETAILS WHERE DETAILID=@DETAILID";
                aCol = new QueryParameterCollection(1);
                // A null list throws NullReferenceException and an empty one throws
                // ArgumentOutOfRangeException, and the catch turns either into LogonException. Any
                // elements after the first are ignored, so passing several keys still returns at
                // most one record.
                aCol.Add("@DETAILID", KeyValue[0]);
                //传入参数
                data.ExecuteDataset(sql, aCol, objData, "T_DRUGSTOREACCOUNTDETAILS");
                // The returned DataSet is the typed DrugStoreAccountDetailsData, exactly as in the
                // object overload.
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药品进销存规则方法：显示药品单位等级信息
        /// </summary>
        /// <returns>返回药品单位等级信息的DataSet数据集</returns>
        public DataSet GetUnitname()
        {
            // This returns every row of T_STOCK_UNIT with no filter, in a table named
            // T_STOCK_UNIT.
            try
            {
                string sql = "";
                DataSet objData = new DataSet();
                // The statement has no WHERE and no ORDER BY, so it returns every stock unit in
                // whatever order the database yields. Callers that show a list should sort it
                // themselves.
                sql = "select SPEELNO,CUSTOMNO,UNITNAME,STOCKUNITID from T_STOCK_UNIT ";
                // This ExecuteDataset overload takes no parameter collection, because the
                // statement has no placeholders to bind.
                data.ExecuteDataset(sql, objData, "T_STOCK_UNIT");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药品进销存规则方法：显示科室信息
        /// </summary>
        /// <returns>科室信息类的DataSet数据集</returns>
        public DataSet GetOfficeInfo()
        {
            // Only offices whose OFFICETYPE is one of the two storeroom types are returned, in a
            // table named "office".
            try
            {
                string sql = "";
                DataSet objData = new DataSet();
                // The two office types are literals in the statement rather than parameters.
                // Changing which offices count as storerooms means editing this text.
                sql = "SELECT OFFICEID,OFFICE,OFFICETYPE,SPELLNO,CUSTOMNO,STROKENO FROM T_OFFICE WHERE OFFICETYPE='二级库' OR OFFICETYPE='药库' ";
                // Callers read the result from the table named office, not T_OFFICE, so code that
                // looks up the table by the database name will not find it.
                data.ExecuteDataset(sql, objData, "office");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 药品进销存规则方法：取得所有最后时间
        /// </summary>
        /// <returns>取得所有最后时间</returns>
        public string GetLastTime(string id, string drugeType, string VoucherType)//根据供应商查询结束时间
        {
            // This returns the start of the next accounting period as a string. When the ledger
            // already has rows, the start is the latest EndTime recorded for the voucher type.
            // When it has none, the start is the earliest audit date in the source documents. If
            // both are empty, an empty string is returned. An unrecognised VoucherType also
            // returns an empty string, because sql keeps its initial value.
            try
            {
                // sql doubles as the result. Each branch stores the scalar's string form in it,
                // and the shared return at the end of the try block hands it back. Its initial
                // empty value is what an unmatched VoucherType returns.
                string sql = string.Empty;
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // One collection is reused by every query in this method. Each branch clears it
                // before binding its first query and again before its fallback, so parameters from
                // one statement never reach the next.
                QueryParameterCollection aCol = new QueryParameterCollection();
                // Lasttime holds the statement text for each query in turn. It is reassigned
                // before every ExecuteScalar call.
                string Lasttime;
                // Goods-in vouchers are keyed by supplier: id is matched against SUPPLIERSID and
                // against T_IN_STOREROOM.StockUnitID.
                if (VoucherType == "入库单")//根据供应商查询结束时间
                {
                    Lasttime = string.Empty;
                    // The ledger lookup narrows by supplier, drug class and voucher type together,
                    // so each supplier and class keeps its own chain of periods. For example, two
                    // classes from one supplier can have different last end times.
                    Lasttime = "SELECT MAX(EndTime)  from T_DRUGSTOREACCOUNTDETAILS WHERE SUPPLIERSID=@SUPPLIERSID AND DRUGETYPE=@DRUGETYPE AND VOUCHERTYPE=@VOUCHERTYPE";
                    aCol.Clear();
                    // In this branch id is a supplier and is bound against SUPPLIERSID. In the
                    // issue, return and overflow branches the same argument stands for an office.
                    aCol.Add("@SUPPLIERSID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    // MAX over no rows gives a database null, and calling ToString on DBNull
                    // yields an empty string. That empty string is the signal that no ledger row
                    // exists yet.
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        // The fallback query has only two placeholders. The VOUCHERTYPE bound
                        // above must be cleared so that no extra parameter is sent with it.
                        aCol.Clear();
                        // The fallback covers only confirmed receipts (InStorageState=1) from this
                        // supplier for drugs of this class.
                        Lasttime = "select min(AuditingTime)  from T_IN_STOREROOM,T_INLIST_STOREROOM,t_codex_detail,t_codex  "
                          + " where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO  and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                          + " and t_codex.leechdomclass=@DRUGETYPE and T_IN_STOREROOM.StockUnitID=@SUPPLIERSID  and T_IN_STOREROOM.InStorageState=1 ";
                        // The goods-in fallback has no voucher-type or storage-mode condition, so
                        // any confirmed receipt from this supplier for the class qualifies,
                        // opening-stock receipts included.
                        aCol.Add("@SUPPLIERSID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        // For example, if the supplier's confirmed receipts for the class were
                        // audited on two different days, the earlier audit time becomes the start
                        // of the first period.
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                    // This branch and the opening-entry branch return here. The branches after
                    // them fall through to the shared return at the end of the try block.
                    return sql;
                }
                else if (VoucherType == "初始录入")
                {
                    Lasttime = string.Empty;
                    // The ledger query is the same as for goods-in, but VOUCHERTYPE carries the
                    // opening-entry value, so goods-in rows and opening-entry rows form two
                    // separate chains.
                    Lasttime = "SELECT MAX(EndTime)  from T_DRUGSTOREACCOUNTDETAILS WHERE SUPPLIERSID=@SUPPLIERSID AND DRUGETYPE=@DRUGETYPE AND VOUCHERTYPE=@VOUCHERTYPE";
                    aCol.Clear();
                    aCol.Add("@SUPPLIERSID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        // Unlike the goods-in fallback, this one adds INSTORAGEMODE. Only
                        // confirmed receipts entered as opening stock for this supplier and class
                        // count.
                        Lasttime = "select min(AuditingTime)  from T_IN_STOREROOM,T_INLIST_STOREROOM,t_codex_detail,t_codex  "
                            + " where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO  and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                            + " and t_codex.leechdomclass=@DRUGETYPE and T_IN_STOREROOM.StockUnitID=@SUPPLIERSID  and T_IN_STOREROOM.InStorageState=1  and INSTORAGEMODE='初始入库'";
                        aCol.Add("@SUPPLIERSID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                    // Returning here gives the same result as falling through to the shared
                    // return, because sql holds the value either way.
                    return sql;
                }
                else if (VoucherType == "出库单")//根据药房编号查询最后时间
                {
                    Lasttime = string.Empty;
                    // Issue vouchers are chained per receiving office: id is matched against
                    // OFFICEID rather than SUPPLIERSID. The voucher type and the drug class still
                    // narrow the chain.
                    Lasttime = "SELECT MAX(EndTime) FROM T_DRUGSTOREACCOUNTDETAILS WHERE OFFICEID = @OFFICEID AND VOUCHERTYPE = @VOUCHERTYPE AND DRUGETYPE = @DRUGETYPE";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // The fallback looks at confirmed issues whose receiving unit is this
                        // office, whose mode is requisition, and whose drugs belong to the class.
                        // It takes the earliest audit time among them.
                        Lasttime = "select min(AuditingTime) from T_OUT_STOREROOM,T_OUTLIST_STOREROOM,t_codex_detail,t_codex "
                                    + " where T_OUT_STOREROOM.OutStorageNo=T_OUTLIST_STOREROOM.OutStorageNo "
                                    + " and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO  "
                                    + " and T_OUTLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO  "
                                    + " and t_codex.leechdomclass=@DRUGETYPE and T_OUT_STOREROOM.AcceptUnitID=@OFFICEID " 
                                    + " and T_OUT_STOREROOM.OutStorageState=1  and T_OUT_STOREROOM.OUTSTORAGEMODE='领用'";
                        aCol.Add("@OFFICEID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        // This branch has no return of its own. The value in sql is handed back by
                        // the shared return after the if chain.
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                }
                else if (VoucherType == "出库单(二级库)")//根据药房编号查询最后时间
                {
                    Lasttime = string.Empty;
                    // This branch reads the pharmacy ledger P_PHARMACYACCOUNTDETAILS, keyed by
                    // PHARMACYID, and has no drug-class condition. That sets it apart from the
                    // storeroom-ledger branches.
                    Lasttime = "SELECT MAX(EndTime) FROM P_PHARMACYACCOUNTDETAILS  WHERE PHARMACYID = @OFFICEID AND VOUCHERTYPE = @VOUCHERTYPE ";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    // Only the office and the voucher type are bound, matching the two
                    // placeholders in this first query. drugeType is used only by the fallback.
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // The fallback is the same requisition query as in the plain issue branch.
                        // drugeType therefore affects the result only when the pharmacy ledger has
                        // no rows yet for this office and voucher type.
                        Lasttime = "select min(AuditingTime) from T_OUT_STOREROOM,T_OUTLIST_STOREROOM,t_codex_detail,t_codex "
                                    + " where T_OUT_STOREROOM.OutStorageNo=T_OUTLIST_STOREROOM.OutStorageNo "
                                    + " and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and t_codex.leechdomclass=@DRUGETYPE "
                                    + " and T_OUTLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO  "
                                    + " and T_OUT_STOREROOM.AcceptUnitID=@OFFICEID " 
                                    + " and T_OUT_STOREROOM.OutStorageState=1  and T_OUT_STOREROOM.OUTSTORAGEMODE='领用'";
                        aCol.Add("@OFFICEID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                }
                else if (VoucherType == "出库单(外售)")//根据药房编号查询最后时间
                {
                    Lasttime = string.Empty;
                    // External-sale issues use the same office-keyed ledger query as ordinary
                    // issues but carry their own voucher type. Each of the two kinds therefore
                    // keeps its own chain for an office.
                    Lasttime = "SELECT MAX(EndTime) FROM T_DRUGSTOREACCOUNTDETAILS WHERE OFFICEID = @OFFICEID AND VOUCHERTYPE = @VOUCHERTYPE AND DRUGETYPE = @DRUGETYPE";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // The fallback differs from the requisition case only in OUTSTORAGEMODE,
                        // which selects issues recorded as external sales.
                        Lasttime = "select min(AuditingTime) from T_OUT_STOREROOM,T_OUTLIST_STOREROOM,t_codex_detail,t_codex "
                                    + " where T_OUT_STOREROOM.OutStorageNo=T_OUTLIST_STOREROOM.OutStorageNo "
                                    + " and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO  "
                                    + " and T_OUTLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO  "
                                    + " and t_codex.leechdomclass=@DRUGETYPE and T_OUT_STOREROOM.AcceptUnitID=@OFFICEID " 
                                    + " and T_OUT_STOREROOM.OutStorageState=1 and T_OUT_STOREROOM.OUTSTORAGEMODE='外售' ";
                        aCol.Add("@OFFICEID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                }
                else if (VoucherType == "退货单")//根据药房编号查询最后时间
                {
                    Lasttime = string.Empty;
                    // Returns match id against either OFFICEID or DRUGSTOREID, so a ledger row
                    // recorded under either column counts as the latest end time.
                    Lasttime = "SELECT MAX(EndTime) FROM T_DRUGSTOREACCOUNTDETAILS WHERE (OFFICEID = @OFFICEID OR DRUGSTOREID = @OFFICEID) AND VOUCHERTYPE = @VOUCHERTYPE AND DRUGETYPE = @DRUGETYPE";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // The fallback reads return documents with WithdrawState=1 whose
                        // DepartmentID is this office, for drugs of the class, and takes their
                        // earliest audit time.
                        Lasttime = "select min(AuditingTime)  from T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,t_codex_detail,t_codex  "
                                   + " where T_WITHDRAW_LEECHDOM.WithdrawNo=T_LISTWITH_LEECHDOM.WithdrawNo  and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO "
                                   + " and T_LISTWITH_LEECHDOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                                   + " and t_codex.leechdomclass=@DRUGETYPE and T_WITHDRAW_LEECHDOM.DepartmentID=@OFFICEID " 
                                   + " and T_WITHDRAW_LEECHDOM.WithdrawState=1  ";
                        aCol.Add("@OFFICEID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                }
                else if (VoucherType == "溢耗单")//根据药房id或科室id查询最后时间
                {
                    Lasttime = string.Empty;
                    // Overflow entries match on either office column as well, so the same id finds
                    // rows stored as drug store or as office.
                    Lasttime = "SELECT MAX(EndTime)  from T_DRUGSTOREACCOUNTDETAILS WHERE (DRUGSTOREID=@OFFICEID OR OFFICEID=@OFFICEID) AND DRUGETYPE=@DRUGETYPE AND VOUCHERTYPE=@VOUCHERTYPE";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // The fallback takes the earliest stock-check date with AdjustMark 1 for
                        // this office and class. It reads InventoryDate rather than an audit time.
                        Lasttime = "select min(InventoryDate)  from T_DEPT_INVENTORY,t_codex,t_codex_detail,t_office "
                        + " where t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_DEPT_INVENTORY.LeechdomNO= t_codex_detail.LEECHDOMDETAILNO "
                        + " and t_office.officeid=T_DEPT_INVENTORY.InventoryDeptID and T_DEPT_INVENTORY.AdjustMark=1 and t_office.officeid=@OFFICEID "
                        + " and t_codex.leechdomclass=@DRUGETYPE";
                        aCol.Add("@OFFICEID", id);
                        aCol.Add("@DRUGETYPE", drugeType);
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                }
                else if (VoucherType == "报损单")//根据药房id或科室id查询最后时间
                {
                    Lasttime = string.Empty;
                    Lasttime = "SELECT MAX(EndTime)  from T_DRUGSTOREACCOUNTDETAILS WHERE  VOUCHERTYPE=@VOUCHERTYPE AND DRUGETYPE = @DRUGETYPE AND (OFFICEID = @OFFICEID OR DRUGSTOREID = @OFFICEID)";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // This fallback has no parameters and no filters. It takes the earliest
                        // audit time across all write-off documents, whatever the office or drug
                        // class.
                        Lasttime = "select min(AuditingTime) from T_DISCARD";
                        // This ExecuteScalar overload takes no parameter collection. aCol was
                        // cleared just before and is not passed.
                        sql = data.ExecuteScalar(Lasttime).ToString();
                    }
                }
                else if (VoucherType == "调价单")//根据单据类型查询最后时间
                {
                    Lasttime = string.Empty;
                    // Price changes are chained by voucher type alone, so id and drugeType play no
                    // part in this branch.
                    Lasttime = "SELECT MAX(EndTime)  from T_DRUGSTOREACCOUNTDETAILS WHERE  VOUCHERTYPE=@VOUCHERTYPE";
                    aCol.Clear();
                    aCol.Add("@VOUCHERTYPE", VoucherType);
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // The fallback is the earliest AdjustDate of any price-change document,
                        // not an audit time.
                        Lasttime = "select min(AdjustDate) from T_ADJUST_PRICE";
                        sql = data.ExecuteScalar(Lasttime).ToString();
                    }
                }
                else if (VoucherType == "各科室出库单")//根据药房编号查询最后时间
                {
                    Lasttime = string.Empty;
                    Lasttime = "SELECT MAX(EndTime) FROM T_DRUGSTOREACCOUNTDETAILS WHERE OFFICEID = @OFFICEID AND VOUCHERTYPE = @VOUCHERTYPE AND DRUGETYPE = @DRUGETYPE";
                    aCol.Clear();
                    aCol.Add("@OFFICEID", id);
                    aCol.Add("@DRUGETYPE", drugeType);
                    // The voucher type bound here is the ordinary issue type, not the branch's own
                    // VoucherType. Department issues are looked up in the same ledger chain as
                    // ordinary issues for that office.
                    aCol.Add("@VOUCHERTYPE", "出库单");
                    sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    if (sql == "")
                    {
                        Lasttime = string.Empty;
                        aCol.Clear();
                        Lasttime = string.Empty;
                        // For the fallback, the receiving office is any office whose type is not
                        // one of the pharmacy or storeroom types. The id argument is not used
                        // here.
                        Lasttime = "select min(AuditingTime) from T_OUT_STOREROOM,T_OUTLIST_STOREROOM,t_codex_detail,t_codex,T_OFFICE "
                                    + " where T_OUT_STOREROOM.OutStorageNo=T_OUTLIST_STOREROOM.OutStorageNo "
                                    + " and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO  "
                                    + " and T_OUTLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO  "
                                    + " and t_codex.leechdomclass=@DRUGETYPE and T_OUT_STOREROOM.AcceptUnitID=T_OFFICE.OFFICEID " 
                                    + " and T_OFFICE.OFFICETYPE not in('药房','药库','二级库') and T_OUT_STOREROOM.OutStorageState=1 ";
                        aCol.Add("@DRUGETYPE", drugeType);
                        // Only @DRUGETYPE is bound, because the fallback statement has no office
                        // placeholder.
                        sql = data.ExecuteScalar(Lasttime, aCol).ToString();
                    }
                }
                // Every branch from the plain issue voucher onward ends here, and so does an
                // unmatched VoucherType.
                return sql;
            }
            catch (Exception exp)
            {
                // The returned text is the scalar's ToString form, so its format depends on the
                // type the provider returns for EndTime, AuditingTime or the other date columns.
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取所有信息
        /// </summary>
        /// <returns>获取所有信息</returns>
        public DataSet FindAllInfoByPharmacyId(string pharmacyId, string VoucherType, string DrugeType)
        {
            // The rows come back newest first by DETAILID in a typed DrugStoreAccountDetailsData,
            // for one office, voucher type and drug class.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 3 matches the three parameters bound below.
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DrugStoreAccountDetailsData();
                // ORDER BY DETAILID DESC puts the highest key first. That is the latest row as
                // long as keys are issued by GetMaxId's maximum-plus-one rule.
                sql = "SELECT * FROM T_DRUGSTOREACCOUNTDETAILS WHERE OFFICEID = :OFFICEID AND VOUCHERTYPE = :VOUCHERTYPE AND DRUGETYPE = :DRUGETYPE ORDER BY DETAILID DESC";
                // pharmacyId is compared with OFFICEID, the same column GetLastTime uses to chain
                // issue vouchers per receiving office.
                aCol.Add(":OFFICEID", pharmacyId);
                aCol.Add(":VOUCHERTYPE", VoucherType);
                aCol.Add(":DRUGETYPE", DrugeType);
                //传入参数
                data.ExecuteDataset(sql, aCol, objData, "T_DRUGSTOREACCOUNTDETAILS");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 药品进销存规则方法：查询总结果（全院，按药品类型）
        /// </summary>
        /// <returns>总结果</returns>
        public DataSet GetSumResult(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // This sums confirmed receipts from one supplier for one drug class, audited between
            // LastTime and NowTime inclusive. The result is a single row in table "SumResult", or
            // no row if nothing matches.
            try
            {
                // 起始单号 and 终止单号 are the MIN and MAX receipt numbers in the group, so receipts from
                // other suppliers can fall between them. 发票数量 counts distinct receipts, not lines.
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 4 matches the four parameters bound below.
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                DataSet objData = new DataSet();
                // AMOUNT is held in the smallest unit and the buy and wholesale prices are per
                // package, so those prices are multiplied by AMOUNT divided by changeratio. Retail
                // price is per smallest unit and is multiplied by AMOUNT directly. For example,
                // with changeratio 10, AMOUNT 30 and BuyPrice 12, the buy amount is 3 packages ×
                // 12 = 36. At a retail price of 1.5 the retail amount is 30 × 1.5 = 45, giving a
                // buy-to-retail margin of 9.
                sql = "SELECT t_codex.leechdomclass as 药品类别,max(T_IN_STOREROOM.INSTORAGENO)as 终止单号,min(T_IN_STOREROOM.INSTORAGENO)as 起始单号,count(distinct T_IN_STOREROOM.INSTORAGENO)as 发票数量,sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 购入金额,sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批发金额,sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额,sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 应付金额,sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) - sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 进销差价,sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) - sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 进批差价,sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) - sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批零差价,sum(T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)as 数量  FROM T_IN_STOREROOM,T_INLIST_STOREROOM,t_codex_detail,t_codex "
                        + " where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO  and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO "
                        + " and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO and t_codex.leechdomclass=@DRUGETYPE and T_IN_STOREROOM.AUDITINGTIME between @LASTTIME and @NOWTIME "
                        + " and T_IN_STOREROOM.StockUnitID=@SUPPLIERSID and T_IN_STOREROOM.InStorageState=1 group by t_codex.leechdomclass";
                // The time bounds are bound as strings, so their format must be one the database
                // converts to a date.
                aCol.Add("@LASTTIME", LastTime);
                // Continuing the worked figures with a wholesale amount of 40: 进批差价 is 40 − 36 = 4
                // and 批零差价 is 45 − 40 = 5. 进销差价 is the 9 already shown, and 应付金额 repeats the buy
                // amount of 36.
                aCol.Add("@NOWTIME", NowTime);
                // SuppliersID is matched against T_IN_STOREROOM.StockUnitID, the same column
                // GetLastTime's goods-in fallback uses. A start time from that method and this
                // filter therefore describe the same receipts.
                aCol.Add("@SUPPLIERSID", SuppliersID);
                aCol.Add("@DRUGETYPE", DrugeType);
                // The summary row lands in table SumResult. GetSumResultX writes to the same table
                // name with the same columns, so callers can read either form the same way.
                data.ExecuteDataset(sql, aCol, objData, "SumResult");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// This is the period-close form. It has no start date: every confirmed receipt audited up
        /// to endTime with SUMMARK = 0 is counted, for one storeroom and one supplier, across all
        /// drug classes.
        /// </summary>
        public DataSet GetSumResultX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            try
            {
                string sql = "";
                // No capacity is given. The collection grows as the three parameters are added.
                QueryParameterCollection cvCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // Each line is rounded to 2 decimals before summing, so totals match the sum of
                // printed lines. For example, two lines of 0.334 give 0.33 + 0.33 = 0.66, where
                // the unrounded sum would be 0.668 (0.67).
                sql = "SELECT t_codex.leechdomclass as 药品类别,max(T_IN_STOREROOM.INSTORAGENO)as 终止单号,min(T_IN_STOREROOM.INSTORAGENO)as 起始单号,count(distinct T_IN_STOREROOM.INSTORAGENO)as 发票数量,sum(round((T_INLIST_STOREROOM.BuyPrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 购入金额,sum(round((T_INLIST_STOREROOM.WholeSalePrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 批发金额,sum(round((T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT),2)) as 零售金额,sum(round((T_INLIST_STOREROOM.BuyPrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 应付金额,sum(round((T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT),2)) - sum(round((T_INLIST_STOREROOM.BuyPrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 进销差价,sum(round((T_INLIST_STOREROOM.WholeSalePrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) - sum(round((T_INLIST_STOREROOM.BuyPrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 进批差价,sum(round((T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT),2)) - sum(round((T_INLIST_STOREROOM.WholeSalePrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 批零差价,sum(round((T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 数量  FROM T_IN_STOREROOM,T_INLIST_STOREROOM,t_codex_detail,t_codex "
                  + " where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO  and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO "
                  + " and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO  and T_IN_STOREROOM.AUDITINGTIME <= @AUDITINGTIME "
                  + " and T_IN_STOREROOM.StockUnitID=@STOCKUNITID and T_IN_STOREROOM.STOREROOMID=@STOREROOMID and T_IN_STOREROOM.InStorageState=1 and T_IN_STOREROOM.SUMMARK = 0  group by t_codex.leechdomclass";
                // Compared with GetSumResult, this form adds a storeroom filter and drops the
                // drug-class filter. Rows therefore come back per class for every class the
                // supplier delivered.
                cvCol.Add("@STOREROOMID", STOREROOMID);
                cvCol.Add("@STOCKUNITID", STOCKUNITID);
                // endTime is bound as a string and compared with AUDITINGTIME by <=. If that
                // column carries a time of day, a value holding only a date leaves out receipts
                // audited later that day.
                cvCol.Add("@AUDITINGTIME", endTime);
                // Only receipts still marked SUMMARK = 0 are counted, so once a period is closed
                // and its receipts are marked, they do not appear in the next close.
                data.ExecuteDataset(sql, cvCol, objData, "SumResult");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 药品进销存规则方法：查询总结果（供应商单位）
        /// </summary>
        /// <returns>总结果</returns>
        public DataSet GetSumResults(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // This returns one row per supplier and dosage form for one drug class over the time
            // range. 当前余额 is always the literal 1000 and is not computed from data.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 3 is only a starting size. Four parameters are added below, and
                // the collection grows to hold them.
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();
                // The inner join on T_STOCK_UNIT brings the supplier's name. A receipt whose
                // StockUnitID has no T_STOCK_UNIT row drops out of these totals, though
                // GetSumResult, which has no such join, would still count it.
                sql = "select T_IN_STOREROOM.StockUnitid,T_CODEX.dosagetype,T_STOCK_UNIT.unitname,"
                         + "sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 购入金额,"
                         + "sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批发金额,"
                         + "sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额, 1000 as 当前余额 "
                           + "from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM "
                           + " where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                           + "and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                           + "and T_IN_STOREROOM.STOCKUNITID=T_STOCK_UNIT.StockUnitID "
                           + "and t_codex.leechdomclass=@DRUGETYPE "
                          + "and T_IN_STOREROOM.AUDITINGTIME between @LASTTIME and @NOWTIME "
                          + "and T_IN_STOREROOM.InStorageState=1 "//购入为入库确认
                           + "and T_IN_STOREROOM.StockUnitID=@SUPPLIERSID "
                           + "group by T_IN_STOREROOM.StockUnitid,T_CODEX.dosagetype,T_STOCK_UNIT.unitname";
                aCol.Add("@LASTTIME", LastTime);
                aCol.Add("@NOWTIME", NowTime);
                // Because StockUnitID is fixed to one supplier, the grouping by supplier yields
                // one group, and the rows differ only by dosage form.
                aCol.Add("@SUPPLIERSID", SuppliersID);
                aCol.Add("@DRUGETYPE", DrugeType);
                // These results go to table SumResults, a different name from GetSumResult's
                // SumResult.
                data.ExecuteDataset(sql, aCol, objData, "SumResults");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// This is the period-close counterpart of GetSumResults. It covers rows up to endTime with
        /// SUMMARK = 0 and uses line-level rounding to 2 decimals.
        /// </summary>
        public DataSet GetSumResultsX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            try
            {
                string sql = "";
                QueryParameterCollection cvCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // The grouping and the selected columns match GetSumResults, so the two forms
                // produce rows of the same shape. 当前余额 is the same literal here.
                sql = "select T_IN_STOREROOM.StockUnitid,T_CODEX.dosagetype,T_STOCK_UNIT.unitname,"
                         + "sum(round((T_INLIST_STOREROOM.BuyPrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 购入金额,"
                         + "sum(round((T_INLIST_STOREROOM.WholeSalePrice * T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio),2)) as 批发金额,"
                         + "sum(round((T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT),2)) as 零售金额, 1000 as 当前余额 "
                           + "from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM "
                           + " where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                           + "and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                           + "and T_IN_STOREROOM.STOCKUNITID=T_STOCK_UNIT.StockUnitID "
                          + "and T_IN_STOREROOM.AUDITINGTIME <= @AUDITINGTIME "
                          + "and T_IN_STOREROOM.INSTORAGESTATE=1 and T_IN_STOREROOM.SUMMARK = 0 "
                          + "and T_IN_STOREROOM.STOREROOMID=@STOREROOMID "
                           + "and T_IN_STOREROOM.StockUnitID=@STOCKUNITID "
                           + "group by T_IN_STOREROOM.StockUnitid,T_CODEX.dosagetype,T_STOCK_UNIT.unitname";
                // Both storeroom and supplier are fixed, so each row is one dosage form of that
                // supplier's confirmed receipts into that storeroom.
                cvCol.Add("@STOREROOMID", STOREROOMID);
                cvCol.Add("@STOCKUNITID", STOCKUNITID);
                cvCol.Add("@AUDITINGTIME", endTime);
                data.ExecuteDataset(sql, cvCol, objData, "SumResults");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药品进销存规则方法：查询药品类型汇总
        /// </summary>
        /// <returns>药品类型汇总</returns>
        public DataSet GetDSumResult(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // This returns only the retail total and the buy total (BUYMONEY) for one supplier and
            // drug class in the time range. The InStorageState=1 condition appears twice, with the
            // same effect as once.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();
                // BUYMONEY multiplies before dividing, which gives the same value as the bracketed
                // form used elsewhere. For example, 12 × 30 / 10 = 36.
                sql = "select sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额, "
                         + "SUM(T_INLIST_STOREROOM.BUYPRICE * T_INLIST_STOREROOM.AMOUNT/T_CODEX_DETAIL.CHANGERATIO) "
                         + "AS BUYMONEY "
                          + "from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM  "
                          + "where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                         + " and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO "
                         + " and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                         + " and T_IN_STOREROOM.STOCKUNITID=T_STOCK_UNIT.StockUnitID "
                         + " and T_IN_STOREROOM.InStorageState=1 "//购入入库确认
                         + " and t_codex.leechdomclass=@DRUGETYPE "
                         + " and T_IN_STOREROOM.AUDITINGTIME between @LASTTIME and @NOWTIME "
                         +"  and T_IN_STOREROOM.InStorageState=1 "//购入入库确认
                         + " and T_IN_STOREROOM.StockUnitID=@SUPPLIERSID "
                         + " group by T_CODEX.leechdomclass";
                // With the class fixed and the grouping by class, at most one row comes back,
                // holding the retail total and BUYMONEY.
                aCol.Add("@LASTTIME", LastTime);
                aCol.Add("@NOWTIME", NowTime);
                aCol.Add("@SUPPLIERSID", SuppliersID);
                aCol.Add("@DRUGETYPE", DrugeType);
                // The table name SumResults is the same one GetSumResults uses, although the
                // columns differ.
                data.ExecuteDataset(sql, aCol, objData, "SumResults");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// This is the period-close form of GetDSumResult. It is grouped by drug class but the
        /// class is not returned, so each row holds only the two totals.
        /// </summary>
        public DataSet GetDSumResultX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            try
            {
                string sql = "";
                QueryParameterCollection cvCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // Without a class filter this form yields one row per drug class that the
                // storeroom received from the supplier.
                sql = "select sum(round((T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT),2)) as 零售金额, " 
                        +" SUM(round((T_INLIST_STOREROOM.BUYPRICE * T_INLIST_STOREROOM.AMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS BUYMONEY " 
                        +" from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM  where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO " 
                        +" and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO " 
                        +" and T_IN_STOREROOM.STOCKUNITID=T_STOCK_UNIT.StockUnitID and T_IN_STOREROOM.INSTORAGESTATE=1 and T_IN_STOREROOM.SUMMARK = 0 "
                        +" and T_IN_STOREROOM.AUDITINGTIME <=@AUDITINGTIME " 
                        +" and T_IN_STOREROOM.STOREROOMID=@STOREROOMID " 
                        +" and T_IN_STOREROOM.STOCKUNITID=@STOCKUNITID group by T_CODEX.leechdomclass";
                cvCol.Add("@STOREROOMID", STOREROOMID);
                cvCol.Add("@STOCKUNITID", STOCKUNITID);
                cvCol.Add("@AUDITINGTIME", endTime);
                // As in the other period-close forms, the end date is a string compared with
                // AUDITINGTIME by <=.
                data.ExecuteDataset(sql, cvCol, objData, "SumResults");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 药品进销存规则方法：初始入库汇总
        /// </summary>
        /// <returns>初始入库汇总</returns>
        public DataSet GetFirstInSum(string SumType, string DrugeType)
        {
            // SumType picks the shape of the opening-stock summary: "Detail" gives per dosage
            // form, "Record" gives the retail total only, and "Show" gives the full summary row.
            // Any other value leaves sql empty, and the empty statement is still executed.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 1 matches the single @DRUGETYPE parameter shared by all three
                // statements.
                QueryParameterCollection aCol = new QueryParameterCollection(1);
                DataSet objData = new DataSet();
                // The three statements share their joins and the opening-stock filter and differ
                // in shape. Detail groups by dosage form within the class, while Record and Show
                // group by class.
                if (SumType == "Detail")
                {
                    sql = " select T_CODEX.dosagetype as 剂型, "
                           +"sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 购入金额, "
                           +"sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批发金额, "
                          +"sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额 "
                         +"from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM "
                         +"where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                         +"and T_IN_STOREROOM.StockUnitID=T_STOCK_UNIT.STOCKUNITID and T_IN_STOREROOM.InStorageMode='初始入库' "
                         +"and T_IN_STOREROOM.InStorageState=1  "//购入入库确认
                        +"and t_codex.leechdomclass=@DRUGETYPE group by T_CODEX.dosagetype,t_codex.leechdomclass";
                }
                else if (SumType == "Record")
                {
                    // Record groups by class while filtering to a single class, so it yields at
                    // most one row holding the retail total.
                    sql = "select sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额 "
                         + "from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM "
                         + "where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                        + "and T_IN_STOREROOM.StockUnitID=T_STOCK_UNIT.STOCKUNITID and T_IN_STOREROOM.InStorageMode='初始入库' "
                        + "and T_IN_STOREROOM.InStorageState=1  "//购入入库确认
                        + "and t_codex.leechdomclass=@DRUGETYPE group by t_codex.leechdomclass";
                }
                else if (SumType == "Show") 
                {
                    // Show returns the same columns as GetSumResult, computed over opening-stock
                    // receipts with no supplier or date filter.
                    sql = " SELECT t_codex.leechdomclass as 药品类别,max(T_IN_STOREROOM.INSTORAGENO)as 终止单号, "
                            +"min(T_IN_STOREROOM.INSTORAGENO)as 起始单号, "
                            +"count(distinct T_IN_STOREROOM.INSTORAGENO)as 发票数量, "
                            +"sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 购入金额, "
                            +"sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批发金额, "
                            +"sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额, "
                            +"sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 应付金额, "
                            +"sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) - sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 进销差价, "
                            +"sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) - sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 进批差价, "
                            +"sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) - sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批零差价, "
                            +"sum(T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)as 数量  "
                            +"FROM T_IN_STOREROOM,T_INLIST_STOREROOM,t_codex_detail,t_codex,T_STOCK_UNIT  where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                            +"and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO  and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                            +"and t_codex.leechdomclass=@DRUGETYPE and T_IN_STOREROOM.StockUnitID=T_STOCK_UNIT.STOCKUNITID and T_IN_STOREROOM.InStorageMode='初始入库' "
                            +"and T_IN_STOREROOM.InStorageState=1 "//购入入库确认 
                            +"group by t_codex.leechdomclass";
                }
                // @DRUGETYPE is bound for every SumType, and each of the three statements uses it.
                aCol.Add("@DRUGETYPE", DrugeType);
                // All three shapes land in table FirstSum, so the caller must read the columns
                // that match the SumType it asked for.
                data.ExecuteDataset(sql, aCol, objData, "FirstSum");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Unlike GetFirstInSum, this version does not filter by opening-stock mode or by drug
        /// class. It counts every confirmed, not-yet-closed receipt (SUMMARK = 0) from one supplier
        /// into one storeroom.
        /// </summary>
        public DataSet GetFirstInSumX(string SumType, string STOREROOMID, string STOCKUNITID)
        {
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection cvCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // The three shapes mirror GetFirstInSum, with the supplier and storeroom filters
                // replacing the opening-stock and class filters.
                if (SumType == "Detail")
                {
                    sql = " select T_CODEX.dosagetype as 剂型, "
                           + "sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 购入金额, "
                           + "sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批发金额, "
                          + "sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额 "
                         + "from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM "
                         + "where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                         + "and T_IN_STOREROOM.StockUnitID=T_STOCK_UNIT.STOCKUNITID and T_IN_STOREROOM.StockUnitID=:STOCKUNITID "
                         + "and T_IN_STOREROOM.STOREROOMID=:STOREROOMID "
                         + "and T_IN_STOREROOM.InStorageState=1 and T_IN_STOREROOM.SUMMARK = 0 " //购入入库确认
                        + " group by T_CODEX.dosagetype,t_codex.leechdomclass";
                }
                else if (SumType == "Record")
                {
                    // Record still groups by class. Here, without a class filter, it yields one
                    // retail total per drug class.
                    sql = "select sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额 "
                         + "from T_STOCK_UNIT,T_CODEX,T_IN_STOREROOM,t_codex_detail,T_INLIST_STOREROOM "
                         + "where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                        + "and T_IN_STOREROOM.StockUnitID=T_STOCK_UNIT.STOCKUNITID and T_IN_STOREROOM.StockUnitID=:STOCKUNITID "
                        + "and T_IN_STOREROOM.STOREROOMID=:STOREROOMID "
                        + "and T_IN_STOREROOM.InStorageState=1 and T_IN_STOREROOM.SUMMARK = 0 "  //购入入库确认
                        + "group by t_codex.leechdomclass";
                }
                else if (SumType == "Show")
                {
                    // Unlike most period-close queries, these sums are not rounded per line, so
                    // they can differ by a cent from the rounded forms.
                    sql = " SELECT t_codex.leechdomclass as 药品类别,max(T_IN_STOREROOM.INSTORAGENO)as 终止单号, "
                            + "min(T_IN_STOREROOM.INSTORAGENO)as 起始单号, "
                            + "count(distinct T_IN_STOREROOM.INSTORAGENO)as 发票数量, "
                            + "sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 购入金额, "
                            + "sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批发金额, "
                            + "sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) as 零售金额, "
                            + "sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 应付金额, "
                            + "sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) - sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 进销差价, "
                            + "sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) - sum(T_INLIST_STOREROOM.BuyPrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 进批差价, "
                            + "sum(T_INLIST_STOREROOM.RetailPrice * T_INLIST_STOREROOM.AMOUNT) - sum(T_INLIST_STOREROOM.WholeSalePrice * (T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)) as 批零差价, "
                            + "sum(T_INLIST_STOREROOM.AMOUNT/t_codex_detail.changeratio)as 数量  "
                            + "FROM T_IN_STOREROOM,T_INLIST_STOREROOM,t_codex_detail,t_codex,T_STOCK_UNIT  where T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO "
                            + "and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO  and T_INLIST_STOREROOM.LEECHDOMNO = t_codex_detail.LEECHDOMDETAILNO "
                            + "and T_IN_STOREROOM.StockUnitID=T_STOCK_UNIT.STOCKUNITID and T_IN_STOREROOM.StockUnitID=:STOCKUNITID and T_IN_STOREROOM.STOREROOMID=:STOREROOMID "
                            + "and T_IN_STOREROOM.InStorageState=1 and T_IN_STOREROOM.SUMMARK = 0 "//购入入库确认
                            + "group by t_codex.leechdomclass";
                }
                // The statements use ':' placeholders while these names use '@'. Binding therefore
                // depends on how the data layer maps the two prefixes.
                cvCol.Add("@STOCKUNITID", STOCKUNITID);
                cvCol.Add("@STOREROOMID", STOREROOMID);
                // A SumType that matches none of the three leaves sql empty, as in GetFirstInSum,
                // and the empty text is still executed.
                data.ExecuteDataset(sql, cvCol, objData, "FirstSum");
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科出库总汇总信息
        /// </summary>
        /// <param name="stroeRoomId">药库ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startDate">查询开始日期</param>
        /// <param name="endDate">查询结束日期</param>
        /// <returns>各药房出库数据汇总（此时受领方选的是药房）</returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string pharmacyId, string leechdomClass, DateTime startDate, DateTime endDate)
        {
            // This sums audited issues from one storeroom to one receiving office for one drug
            // class, dates inclusive. PLCJ is retail minus wholesale. For example, ALLLSJ 120 and
            // ALLPFJ 100 give PLCJ 20.
            try
            {
                string sql = "";
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 5 matches the five parameters bound below.
                QueryParameterCollection aCol = new QueryParameterCollection(5);
                DataSet objData = new DataSet();
                // The inner query sums per class and the outer query adds PLCJ, so PLCJ is
                // computed from the already-summed ALLLSJ and ALLPFJ.
                sql = "SELECT LEECHDOMCLASS,MINOUTSTORAGENO,MAXOUTSTORAGENO,DJZS, ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM("
                + " SELECT LEECHDOMCLASS,MAX(T_OUT_STOREROOM.OUTSTORAGENO) AS MAXOUTSTORAGENO,MIN(T_OUT_STOREROOM.OUTSTORAGENO) AS MINOUTSTORAGENO, "
                + "COUNT(DISTINCT T_OUT_STOREROOM.OUTSTORAGENO) AS DJZS, SUM(T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO) AS ALLPFJ, "
                + "SUM(T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT) AS ALLLSJ, "
                + "SUM(T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO) AS BUY "
                + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                + "AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID "
                + "AND T_OUT_STOREROOM.ACCEPTUNITID = :PHARMACYID AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 "
                + "AND T_OUT_STOREROOM.AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE "//允许销账，包括调剂出库且对方是药房
                + " GROUP BY T_CODEX.LEECHDOMCLASS)T ";//药剂科领用

                // stroeRoomId is compared with OUTUNITID, the issuing side, and pharmacyId with
                // ACCEPTUNITID, the receiving side.
                aCol.Add(":STROEROOMID", stroeRoomId);
                aCol.Add(":PHARMACYID", pharmacyId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                // The dates are bound as DateTime values, so, unlike the X forms, no
                // string-to-date conversion is involved. Both ends of BETWEEN are inclusive.
                aCol.Add(":STARTDATE", startDate);
                aCol.Add(":ENDDATE", endDate);
                // No table name is given, so the rows land in whatever default table the data
                // layer creates.
                data.ExecuteDataset(sql, aCol, objData);
                // With no matching issues the grouped inner query returns no groups, so the result
                // table is empty rather than holding a row of zeros.
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科出库总汇总信息
        /// </summary>
        /// <param name="outOfficeID">出库ID</param>
        /// <param name="pharmacyID">药房ID</param>
        /// <param name="endDate">截止日期</param>
        /// <returns>各药房、药剂科出库总汇总信息</returns>
        public DataSet FindOutStoreRoomInfoX(string outOfficeID, string pharmacyID, string endDate)
        {
            // This is the period-close form. It covers all drug classes, and each line is rounded
            // to 2 decimals, for audited issues not yet closed (SUMMARK = 0) up to endDate.
            try
            {
                string sql = string.Empty;
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();

                // This has the same two-level shape and columns as the date-range form, so one
                // report layout serves both.
                sql = "SELECT LEECHDOMCLASS,MINOUTSTORAGENO,MAXOUTSTORAGENO,DJZS, ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM("
                               + " SELECT LEECHDOMCLASS,MAX(T_OUT_STOREROOM.OUTSTORAGENO) AS MAXOUTSTORAGENO,MIN(T_OUT_STOREROOM.OUTSTORAGENO) AS MINOUTSTORAGENO, "
                               + "COUNT(DISTINCT T_OUT_STOREROOM.OUTSTORAGENO) AS DJZS, SUM(round((T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO),2)) AS ALLPFJ, "
                               + "SUM(round((T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT),2)) AS ALLLSJ, "
                               + "SUM(round((T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO),2)) AS BUY "
                               + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                               + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_OUT_STOREROOM.OUTUNITID = :OUTUNITID "
                               + "AND T_OUT_STOREROOM.ACCEPTUNITID = :PHARMACYID AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 AND T_OUT_STOREROOM.SUMMARK = 0 "
                               + " AND T_OUT_STOREROOM.AUDITINGTIME <= :ENDDATE GROUP BY T_CODEX.LEECHDOMCLASS)T ";

                aCol.Add(":OUTUNITID", outOfficeID);
                aCol.Add(":PHARMACYID", pharmacyID);
                // endDate is a string here. The database converts it before the <= comparison with
                // AUDITINGTIME.
                aCol.Add(":ENDDATE", endDate);
                // this.data is the same field that the other methods use without the prefix.
                this.data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 获取各科室出库总汇总信息
        /// </summary>
        /// <param name="stroeRoomId">药库ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startDate">查询开始日期</param>
        /// <param name="endDate">查询结束日期</param>
        /// <returns>各科室出库总汇总信息</returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string leechdomClass, DateTime startDate, DateTime endDate)
        {
            // This is the same summary for issues to ordinary departments, meaning any receiving
            // office whose type is not one of the three pharmacy or storeroom types. It is summed
            // across all such departments.
            try
            {
                string sql = "";
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                DataSet objData = new DataSet();
                // NOT IN excludes pharmacies, storerooms and second-level storerooms. An office
                // whose OFFICETYPE is null is excluded too, because NOT IN over a null yields
                // unknown.
                sql = "SELECT LEECHDOMCLASS,MINOUTSTORAGENO,MAXOUTSTORAGENO,DJZS, ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM("
                           + " SELECT LEECHDOMCLASS,MAX(T_OUT_STOREROOM.OUTSTORAGENO) AS MAXOUTSTORAGENO,MIN(T_OUT_STOREROOM.OUTSTORAGENO) AS MINOUTSTORAGENO, "
                           + "COUNT(DISTINCT T_OUT_STOREROOM.OUTSTORAGENO) AS DJZS, SUM(T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO) AS ALLPFJ, "
                           + "SUM(T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT) AS ALLLSJ, "
                           + "SUM(T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO) AS BUY "
                           + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                           + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                           + "AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID "
                           + "AND T_OUT_STOREROOM.ACCEPTUNITID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE not in('药房','药库','二级库') AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 "
                           + "AND T_OUT_STOREROOM.AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE "//允许销账，包括调剂出库且对方是各科室
                           + " GROUP BY T_CODEX.LEECHDOMCLASS)T ";//科室领用


                // No receiving office is bound. Every qualifying department's issues are summed
                // into one row per class.
                aCol.Add(":STROEROOMID", stroeRoomId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTDATE", startDate);
                aCol.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各科室出库总汇总信息
        /// </summary>
        /// <param name="stroeRoomId">药库ID</param>
        /// <param name="endDate">截止日期</param>
        /// <returns>各科室出库总汇总信息</returns>
        public DataSet FindOutStoreRoomInfoKSX(string stroeRoomId, string endDate)
        {
            // This is the period-close form for department issues. Its capacity of 4 is only an
            // initial size, and two parameters are bound.
            try
            {
                string sql = "";
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                DataSet objData = new DataSet();
                // Like the other NOT IN filters, this one also leaves out offices whose type is
                // null, and the result is summed across all such departments per class.
                sql = "SELECT LEECHDOMCLASS,MINOUTSTORAGENO,MAXOUTSTORAGENO,DJZS, ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM("
                         + " SELECT LEECHDOMCLASS,MAX(T_OUT_STOREROOM.OUTSTORAGENO) AS MAXOUTSTORAGENO,MIN(T_OUT_STOREROOM.OUTSTORAGENO) AS MINOUTSTORAGENO, "
                         + "COUNT(DISTINCT T_OUT_STOREROOM.OUTSTORAGENO) AS DJZS, SUM(round((T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO),2)) AS ALLPFJ, "
                         + "SUM(round((T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT),2)) AS ALLLSJ, "
                         + "SUM(round((T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO),2)) AS BUY "
                         + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                         + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                         + "AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID AND T_OUT_STOREROOM.ACCEPTUNITID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE not in('药房','药库','二级库') "
                         + "AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 " //允许销账，包括调剂出库且对方是科室
                         +" AND T_OUT_STOREROOM.SUMMARK = 0 "
                         + " AND T_OUT_STOREROOM.AUDITINGTIME <= :ENDDATE GROUP BY T_CODEX.LEECHDOMCLASS)T ";


                // Only the issuing storeroom and the end date are bound. There is no class filter,
                // so one row comes back per drug class.
                aCol.Add(":STROEROOMID", stroeRoomId);
                aCol.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取外售单位出库总汇总信息
        /// </summary>
        /// <param name="stroeRoomId">药库ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startDate">查询开始日期</param>
        /// <param name="endDate">查询结束日期</param>
        /// <param name="UNITNAME">单位名称</param>
        /// <returns>外售单位出库总汇总信息</returns>
        public DataSet FindOutStoreRoomInfo(DateTime startDate, DateTime endDate, string stroeRoomId, string leechdomClass, string UNITNAME)
        {
            // External-sale issues are matched by the buying unit's name, not its id, so units
            // that share a name are summed together.
            try
            {
                string sql = "";
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                DataSet objData = new DataSet();
                // T_OUTSALE_UNIT supplies the receiving unit for external sales. It is joined on
                // OUTSALEUNITID instead of on T_OFFICE.
                sql = "SELECT LEECHDOMCLASS,MINOUTSTORAGENO,MAXOUTSTORAGENO,DJZS, ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM("
                            + " SELECT LEECHDOMCLASS,MAX(T_OUT_STOREROOM.OUTSTORAGENO) AS MAXOUTSTORAGENO,MIN(T_OUT_STOREROOM.OUTSTORAGENO) AS MINOUTSTORAGENO, "
                            + "COUNT(DISTINCT T_OUT_STOREROOM.OUTSTORAGENO) AS DJZS, SUM(T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO) AS ALLPFJ, "
                            + "SUM(T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT) AS ALLLSJ, "
                            + "SUM(T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO) AS BUY "
                            + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL,T_OUTSALE_UNIT  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                            + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                            + "AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID "
                            + "AND T_OUT_STOREROOM.ACCEPTUNITID = T_OUTSALE_UNIT.OUTSALEUNITID AND T_OUTSALE_UNIT.UNITNAME=:UNITNAME "
                            +" AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 AND T_OUT_STOREROOM.AUDITINGTIME "
                            + "BETWEEN :STARTDATE AND :ENDDATE"//允许销账，所有外售进行统计
                            + " GROUP BY T_CODEX.LEECHDOMCLASS)T ";
                // This overload is told apart from the pharmacy form by its parameter order, with
                // the two DateTime values first. Swapping the string arguments would bind a
                // storeroom id as a class.
                aCol.Add(":STROEROOMID", stroeRoomId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                // UNITNAME is compared exactly, so a name that differs in spelling or spaces
                // matches no unit.
                aCol.Add(":UNITNAME", UNITNAME);
                aCol.Add(":STARTDATE", startDate);
                aCol.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取外售单位出库总汇总信息
        /// </summary>
        /// <param name="stroeRoomId">药库ID</param>
        /// <param name="endDate">截止日期</param>
        /// <param name="UNITNAME">单位名称</param>
        /// <returns>外售单位出库总汇总信息</returns>
        public DataSet FindOutStoreRoomInfoWSX(string stroeRoomId, string UNITNAME, string endDate)
        {
            // This is the period-close form for external sales by unit name. It covers rows up to
            // endDate with SUMMARK = 0 and uses line-level rounding.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();
                // External-sale issues to a unit name, summed per class, with the same column set
                // as the other issue summaries.
                sql = "SELECT LEECHDOMCLASS,MINOUTSTORAGENO,MAXOUTSTORAGENO,DJZS, ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM("
                           + " SELECT LEECHDOMCLASS,MAX(T_OUT_STOREROOM.OUTSTORAGENO) AS MAXOUTSTORAGENO,MIN(T_OUT_STOREROOM.OUTSTORAGENO) AS MINOUTSTORAGENO, "
                           + "COUNT(DISTINCT T_OUT_STOREROOM.OUTSTORAGENO) AS DJZS, SUM(round((T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO),2)) AS ALLPFJ, "
                           + "SUM(round((T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT),2)) AS ALLLSJ, "
                           + "SUM(round((T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/t_codex_detail.CHANGERATIO),2)) AS BUY "
                           + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL,T_OUTSALE_UNIT  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                           + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                           + "AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID AND T_OUT_STOREROOM.ACCEPTUNITID = T_OUTSALE_UNIT.OUTSALEUNITID AND T_OUTSALE_UNIT.UNITNAME=:UNITNAME "
                           + " AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 and T_OUT_STOREROOM.SUMMARK = 0 "
                           + " AND T_OUT_STOREROOM.AUDITINGTIME <= :ENDDATE GROUP BY T_CODEX.LEECHDOMCLASS)T ";//允许销账，所有外售进行统计
                // No class filter is bound, so one row comes back per drug class.
                aCol.Add(":STROEROOMID", stroeRoomId);
                aCol.Add(":UNITNAME", UNITNAME);
                aCol.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 取得当前最大一条记录的ID
        /// </summary>
        /// <returns>当前最大一条记录的ID</returns>
        public int GetMaxId()
        {
            // The next DETAILID is the current maximum plus 1, or 1 for an empty table. For
            // example, a maximum of 57 gives 58. Two callers running at the same time can get the
            // same value.
            try
            {
                string strMaxID = string.Empty;
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                string sql = "";
                // The table name is in mixed case. Unquoted SQL identifiers are not
                // case-sensitive, so this is the same ledger table that the other methods use.
                sql = "select max(DetailID) from T_DrugstoreAccountDetails";
                // Convert.ToInt32 throws if the maximum is not a whole number, and the catch turns
                // that into LogonException. A maximum of Int32.MaxValue wraps to a negative number
                // when 1 is added in the default unchecked context.
                strMaxID = data.ExecuteScalar(sql).ToString();
                // An empty string means MAX found no rows, because the database null converts to
                // an empty string.
                if (strMaxID == "")
                    return 1;
                else
                    return Convert.ToInt32(strMaxID) + 1;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 取得最大单据号（且单据号起始为0）
        /// </summary>
        /// <param name="VoucherType">单据类型</param>
        /// <param name="DrugeType">药品类型</param>
        /// <returns>单据号</returns>
        public int GetVoucher(string VoucherType, string DrugeType)
        {
            // The next voucher number is the maximum plus 1. With a drug type, COALESCE turns "no
            // rows" into 0, so the first number is 1. Without a drug type, MAX over no rows is
            // null and the method returns 0. For example, a table whose maximum VoucherNO is 12
            // gives 13 in both branches.
            try 
            {
                string StrVoucherNo = string.Empty;
                string sql = string.Empty;
                QueryParameterCollection aCol = new QueryParameterCollection();
                // Only the empty string selects the all-classes query. A null DrugeType takes the
                // first branch and binds null.
                if (DrugeType!="")
                {
                    // COALESCE makes this query return 0 instead of null, so this branch never
                    // sees an empty string and always returns at least 1.
                    sql = "select COALESCE(max(VoucherNO),0) from T_DrugstoreAccountDetails where VoucherType=@VOUCHERTYPE and DRUGETYPE=@DRUGETYPE ";
                    aCol.Add("@DRUGETYPE", DrugeType);
                }
                else
                    sql = "select max(VoucherNO) from T_DrugstoreAccountDetails where VoucherType=@VOUCHERTYPE ";
                // @VOUCHERTYPE is bound in both branches, so it is added after the if.
                aCol.Add("@VOUCHERTYPE", VoucherType);
                // Numbers are counted per voucher type and, in the first branch, per drug class.
                // Two classes can therefore reach the same voucher number independently.
                StrVoucherNo = data.ExecuteScalar(sql,aCol).ToString();
                if (StrVoucherNo != "")
                    return Convert.ToInt32(StrVoucherNo) + 1;
                else
                    return 0;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科出库总汇总信息
        /// </summary>
        /// <param name="stroeroomId">药房ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <param name="mark">市区标记</param>
        /// <returns>各药房、药剂科出库总汇总信息</returns>
        public DataSet FindOutStoreRoomSumInfo(string stroeroomId, string pharmacyId, string leechdomClass, DateTime startTime, DateTime endTime,string mark)
        {
            // An empty mark selects issues to the one given pharmacyId. Any other mark selects
            // issues to all ordinary departments, and in that case pharmacyId is not bound or
            // used. Both branches are grouped by class and dosage form.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // mark is compared with string.Empty by ==, so a null mark takes the department
                // branch, not the pharmacy branch.
                if (mark == string.Empty)
                {
                    // The pharmacy branch does not join T_OFFICE, so issues to the given
                    // pharmacyId are counted even if that id has no T_OFFICE row.
                    sql = "select t_codex.leechdomclass,t_codex.DosageType,Sum(T_OUTLIST_STOREROOM.BuyPrice*(T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO)) as 购入金额, "
                   + "Sum(T_OUTLIST_STOREROOM.WholeSalePrice*(T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO)) as 批发金额, Sum(T_OUTLIST_STOREROOM.RetailPrice*T_OUTLIST_STOREROOM.Amount) "
                   + "as 零售金额 "
                   + "from  T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_Codex,T_Codex_Detail "
                   + "where T_OUT_STOREROOM.OutStorageNo = T_OUTLIST_STOREROOM.OutStorageNo	and T_Codex.LEECHDOMNO = T_Codex_Detail.LEECHDOMNO "
                   + "and T_OUTLIST_STOREROOM.LEECHDOMNO = T_Codex_Detail.LEECHDOMDETAILNO and t_codex.leechdomclass = :LEECHDOMCLASS and T_OUT_STOREROOM.OutUnitID = :STROEROOMID "
                   + "and T_OUT_STOREROOM.ACCEPTUNITID = :PHARMACYID and T_OUT_STOREROOM.OUTSTORAGESTATE = 1 "
                   + "and T_OUT_STOREROOM.AuditingTime between :STARTTIME and :ENDTIME "//允许销账，包括调剂出库且对方是药房
                   + "group by t_codex.leechdomclass,t_codex.DosageType";
                    aCol.Add(":STROEROOMID", stroeroomId);
                    // pharmacyId is bound only in this branch, because only this statement has the
                    // :PHARMACYID placeholder.
                    aCol.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    // The department branch adds T_OFFICE and excludes the three pharmacy and
                    // storeroom types, summing all ordinary departments together per class and
                    // dosage form.
                    sql = "select t_codex.leechdomclass,t_codex.DosageType,Sum(T_OUTLIST_STOREROOM.BuyPrice*(T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO)) as 购入金额, "
                   + "Sum(T_OUTLIST_STOREROOM.WholeSalePrice*(T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO)) as 批发金额, Sum(T_OUTLIST_STOREROOM.RetailPrice*T_OUTLIST_STOREROOM.Amount) "
                   + "as 零售金额 "
                   + "from  T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_Codex,T_Codex_Detail,T_OFFICE "
                   + "where T_OUT_STOREROOM.OutStorageNo = T_OUTLIST_STOREROOM.OutStorageNo	and T_Codex.LEECHDOMNO = T_Codex_Detail.LEECHDOMNO "
                   + "and T_OUTLIST_STOREROOM.LEECHDOMNO = T_Codex_Detail.LEECHDOMDETAILNO and t_codex.leechdomclass = :LEECHDOMCLASS and T_OUT_STOREROOM.OutUnitID = :STROEROOMID "
                   + "and T_OUT_STOREROOM.ACCEPTUNITID = T_OFFICE.OFFICEID and T_OFFICE.OFFICETYPE not in('药房','药库','二级库') and T_OUT_STOREROOM.OUTSTORAGESTATE = 1 "
                   +"and T_OUT_STOREROOM.AuditingTime between :STARTTIME and :ENDTIME "//允许销账，包括调剂出库且对方是科室
                   + "group by t_codex.leechdomclass,t_codex.DosageType" ;//科室
                    aCol.Add(":STROEROOMID", stroeroomId);
                }
                // These three parameters are shared by both branches, so they are added after the
                // if.
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                // Rows are per class and dosage form, so one class gives as many rows as it has
                // dosage forms with issues in the range.
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科出库总汇总信息
        /// </summary>
        /// <param name="stroeroomId">药房ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="endTime">截止日期</param>
        /// <param name="mark">市区标记</param>
        /// <returns>各药房、药剂科出库总汇总信息</returns>
        public DataSet FindOutStoreRoomSumInfoX(string stroeroomId, string pharmacyId, string endTime,string mark)
        {
            // This is the period-close form of the previous method. The same mark rule selects one
            // pharmacy or all departments, and it covers rows up to endTime with SUMMARK = 0 and
            // line-level rounding.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // Like the date-range form, a null mark is not equal to string.Empty and falls to
                // the department branch.
                if (mark == string.Empty)
                {
                    // This is the rounded, SUMMARK = 0 version of the pharmacy branch, with no
                    // class filter, so every class appears.
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE, SUM(ROUND((T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX_DETAIL.CHANGERATIO),2))"
                + " AS 购入金额, SUM(ROUND((T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额, SUM(ROUND((T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT),2)) AS 零售金额"
                               + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                               + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                               + "AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID AND T_OUT_STOREROOM.ACCEPTUNITID = :PHARMACYID "
                               + "AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 AND T_OUT_STOREROOM.SUMMARK=0 AND T_OUT_STOREROOM.AUDITINGTIME "
                               + "<= :ENDTIME GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE";

                    aCol.Add(":STROEROOMID", stroeroomId);
                    aCol.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    // The rounded department branch uses the same NOT IN rule, so offices with a
                    // null type are left out here too.
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE, SUM(ROUND((T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX_DETAIL.CHANGERATIO),2))"
                  + " AS 购入金额, SUM(ROUND((T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额, SUM(ROUND((T_OUTLIST_STOREROOM.RETAILPRICE*T_OUTLIST_STOREROOM.AMOUNT),2)) AS 零售金额"
                  + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE  WHERE T_OUT_STOREROOM.OUTSTORAGENO = T_OUTLIST_STOREROOM.OUTSTORAGENO "
                  + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OUTLIST_STOREROOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                  + "AND T_OUT_STOREROOM.OUTUNITID = :STROEROOMID AND T_OUT_STOREROOM.ACCEPTUNITID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE NOT IN('药房','药库','二级库') "
                  + "AND T_OUT_STOREROOM.OUTSTORAGESTATE = 1 " //允许销账，包括调剂出库且对方是科室
                  + " and T_OUT_STOREROOM.SUMMARK=0 AND T_OUT_STOREROOM.AUDITINGTIME "
                  + "<= :ENDTIME GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE ";
                    aCol.Add(":STROEROOMID", stroeroomId);
                }
                // ENDTIME is the only parameter shared by both branches, so it is added after the
                // if.
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取外售单位出库总汇总信息
        /// </summary>
        /// <param name="stroeroomId">药房ID</param>
        /// <param name="UnitName">受领单位名称</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <returns>外售单位出库总汇总信息</returns>
        public DataSet FindOutStoreRoomSumInfo(string stroeroomId,string UnitName, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // External-sale issues by unit name are grouped by drug class and dosage form over the
            // inclusive date range.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // External sales are grouped by class and dosage form for the named unit. This is
                // the per-form breakdown of the external-sale issue summary.
                sql = "select t_codex.leechdomclass,t_codex.DosageType,Sum(T_OUTLIST_STOREROOM.BuyPrice*(T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO)) as 购入金额, "
                   + "Sum(T_OUTLIST_STOREROOM.WholeSalePrice*(T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO)) as 批发金额, Sum(T_OUTLIST_STOREROOM.RetailPrice*T_OUTLIST_STOREROOM.Amount) "
                   + "as 零售金额 "
                   + "from  T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_Codex,T_Codex_Detail,T_OUTSALE_UNIT "
                   + "where T_OUT_STOREROOM.OutStorageNo = T_OUTLIST_STOREROOM.OutStorageNo	and T_Codex.LEECHDOMNO = T_Codex_Detail.LEECHDOMNO "
                   + "and T_OUTLIST_STOREROOM.LEECHDOMNO = T_Codex_Detail.LEECHDOMDETAILNO and t_codex.leechdomclass = :LEECHDOMCLASS and T_OUT_STOREROOM.OutUnitID = :STROEROOMID "
                   + "AND T_OUT_STOREROOM.ACCEPTUNITID = T_OUTSALE_UNIT.OUTSALEUNITID and T_OUTSALE_UNIT.UNITNAME = :UNITNAME and T_OUT_STOREROOM.OUTSTORAGESTATE = 1 "
                   +" and T_OUT_STOREROOM.AuditingTime between :STARTTIME and :ENDTIME "//允许销账，所有外售进行统计
                   + "group by t_codex.leechdomclass,t_codex.DosageType";
                // The date range is bound as DateTime values, inclusive at both ends.
                aCol.Add(":STROEROOMID", stroeroomId);
                aCol.Add(":UNITNAME", UnitName);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取外售单位出库总汇总信息
        /// </summary>
        /// <param name="stroeroomId">药房ID</param>
        /// <param name="UnitName">受领单位名称</param>
        /// <param name="endTime">截止日期</param>
        /// <returns>外售单位出库总汇总信息</returns>
        public DataSet FindOutStoreRoomSumInfoX(string stroeroomId, string UnitName, string endTime)
        {
            // This is the period-close form of the external-sale breakdown. It covers all drug
            // classes, with SUMMARK = 0 and line-level rounding.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // Each line is rounded to 2 decimals before summing, and there is no class filter,
                // so every class appears for the unit.
                sql = "select t_codex.leechdomclass,t_codex.DosageType, Sum(round((T_OUTLIST_STOREROOM.BuyPrice*T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO),2)) as 购入金额, "
                   + "Sum(round((T_OUTLIST_STOREROOM.WholeSalePrice*T_OUTLIST_STOREROOM.Amount/t_codex_detail.CHANGERATIO),2)) as 批发金额, Sum(round((T_OUTLIST_STOREROOM.RetailPrice*T_OUTLIST_STOREROOM.Amount),2)) "
                   + "as 零售金额 "
                   + "from  T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_Codex,T_Codex_Detail,T_OUTSALE_UNIT "
                   + "where T_OUT_STOREROOM.OutStorageNo = T_OUTLIST_STOREROOM.OutStorageNo "
                   + "and T_Codex.LEECHDOMNO = T_Codex_Detail.LEECHDOMNO and T_OUTLIST_STOREROOM.LEECHDOMNO = T_Codex_Detail.LEECHDOMDETAILNO "
                   + "and T_OUT_STOREROOM.OutUnitID = :STROEROOMID AND T_OUT_STOREROOM.ACCEPTUNITID = T_OUTSALE_UNIT.OUTSALEUNITID and T_OUTSALE_UNIT.UNITNAME = :UNITNAME "
                   + "and T_OUT_STOREROOM.OUTSTORAGESTATE = 1 "
                   + " and T_OUT_STOREROOM.summark = 0 "
                   + "and T_OUT_STOREROOM.AuditingTime <= :ENDTIME group by t_codex.leechdomclass,t_codex.DosageType";
                // UnitName is matched by name, so units sharing a name are combined here as in the
                // other external-sale queries.
                aCol.Add(":STROEROOMID", stroeroomId);
                aCol.Add(":UNITNAME", UnitName);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// This summarises one price-change document by dosage form, drug class and affected
        /// office. The old and new amounts are taken on the stock recorded on the line (Storage),
        /// which uses the same package and smallest-unit split as goods-in.
        /// </summary>
        public DataSet AdjustPriceSum(string id) 
        {
            try 
            {
                string sql = "";
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // Old and new buy and wholesale amounts divide Storage by changeratio. For
                // example, Storage 40 with changeratio 10, old buy 20 and new buy 22 gives 原购入金额
                // 80 and 新购入金额 88.
                sql = "SELECT max(T_ADJUST_PRICE.FileNo)as 终止单号,T_CODEX.dosagetype as 剂型,t_codex.leechdomclass as 药品类别,T_LISTADJUST_PRICE.EFFECTDEPARTMENT as 单位ID,t_office.officetype as 科室类型,"
                        + "min(T_ADJUST_PRICE.FileNo)as 起始单号,T_ADJUST_PRICE.AUDITTIME as 调价时间,count(distinct T_ADJUST_PRICE.FileNo)as 发票数量,"
                        + "sum(T_LISTADJUST_PRICE.OBuyPrice * (T_LISTADJUST_PRICE.Storage/t_codex_detail.CHANGERATIO)) as 原购入金额,sum(T_LISTADJUST_PRICE.NBuyPrice * (T_LISTADJUST_PRICE.Storage/t_codex_detail.CHANGERATIO)) as 新购入金额,"
                        + "sum(T_LISTADJUST_PRICE.OWholeSalePrice * (T_LISTADJUST_PRICE.Storage/t_codex_detail.CHANGERATIO)) as 原批发金额,sum(T_LISTADJUST_PRICE.NWholeSalePrice * (T_LISTADJUST_PRICE.Storage/t_codex_detail.CHANGERATIO)) as 新批发金额,"
                        + "sum(T_LISTADJUST_PRICE.ORetailPrice * T_LISTADJUST_PRICE.Storage) as 原零售金额,sum(T_LISTADJUST_PRICE.NRetailPrice * T_LISTADJUST_PRICE.Storage) as 新零售金额,sum(T_LISTADJUST_PRICE.Storage/t_codex_detail.CHANGERATIO)as 数量 "
                        + "FROM T_ADJUST_PRICE,T_LISTADJUST_PRICE,t_codex_detail,t_codex,t_office  where T_ADJUST_PRICE.ADJUSTNO=T_LISTADJUST_PRICE.ADJUSTNO and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_LISTADJUST_PRICE.LeechdomNo = "
                        + "t_codex_detail.LEECHDOMDETAILNO and T_LISTADJUST_PRICE.EFFECTDEPARTMENT=t_office.officeid and T_ADJUST_PRICE.ADJUSTNO=:ID group by T_CODEX.dosagetype,"
                        + "t_codex.leechdomclass,T_LISTADJUST_PRICE.EFFECTDEPARTMENT,t_office.officetype,T_ADJUST_PRICE.AUDITTIME";
                //传入参数
                
                aCol.Add(":ID", id);
                // 发票数量 counts distinct FileNo values within the one document selected by :ID.
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科退药汇总信息
        /// </summary>
        /// <param name="officeId">药房ID，药剂科ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <returns>各药房、药剂科退药汇总信息</returns>
        public DataSet FindReturnLeechdomInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // This covers approved returns from one department for one drug class. PLCJ is retail
            // minus wholesale of the returned goods.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                //通过实例化DataSet对象

                DataSet objData = new DataSet();
                // The amounts use WITHDRAWAMOUNT, the returned quantity, with the same package
                // division for buy and wholesale as the goods-in summaries.
                sql = "SELECT LEECHDOMCLASS,MAXWITHDRAWNO,MINWITHDRAWNO,DJZS,ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM( "
                        + "SELECT LEECHDOMCLASS,MAX(T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS MAXWITHDRAWNO, MIN(T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS MINWITHDRAWNO,"
                        + "COUNT(DISTINCT T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS DJZS,"
                        + "SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS ALLPFJ,"
                        + "SUM(T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS ALLLSJ,"
                        + "  SUM(T_LISTWITH_LEECHDOM.BuyPrice*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS BUY "
                        + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL "
                        + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO"
                        + "	AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                        + "	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                        + "	AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS"
                        + "	AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :OFFICEID"
                        + "	AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1"
                        + "	AND T_WITHDRAW_LEECHDOM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME"
                        + " GROUP BY T_CODEX.LEECHDOMCLASS)T";
                // officeId is matched against DEPARTMENTID on the return document.
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科退药汇总信息
        /// </summary>
        /// <param name="DEPARTMENTID">科室ID</param>
        /// <param name="WITHDRAWUNITID">退药单位ID</param>
        /// <param name="ENDDATE">截止日期</param>
        /// <returns>各药房、药剂科退药汇总信息</returns>
        public DataSet FindReturnLeechdomInfoX(string DEPARTMENTID, string WITHDRAWUNITID, string ENDDATE)
        {
            // The special value "各科室" means returns from every ordinary department, as opposed to
            // pharmacies or storerooms. That branch labels the result with a fixed drug-class text
            // and does not group by class. Any other value is treated as a single department id.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                // The comparison is exact. Any other text, including a differently spelled form of
                // the special value, is used as a department id.
                if (DEPARTMENTID == "各科室")
                {
                    // With no GROUP BY, the inner query aggregates all matching lines into one
                    // row. This branch therefore returns one row even when nothing matches, with
                    // null sums, a count of 0 and a null PLCJ.
                    sql = "SELECT '西成药' as LEECHDOMCLASS,MAXWITHDRAWNO,MINWITHDRAWNO,DJZS,ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM( "
                       + "SELECT MAX(T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS MAXWITHDRAWNO, MIN(T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS MINWITHDRAWNO,"
                       + "COUNT(DISTINCT T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS DJZS,"
                       + "SUM(round((T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS ALLPFJ,"
                       + "SUM(round((T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2)) AS ALLLSJ,"
                       + "SUM(round((T_LISTWITH_LEECHDOM.BuyPrice*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS BUY "
                       + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                       + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO"
                       + "	AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + "	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                       + "	AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = T_OFFICE.OFFICEID"
                       + "	AND T_OFFICE.OFFICETYPE <>'药房'"
                       + "	AND T_OFFICE.OFFICETYPE <>'二级库'"
                       + "	AND T_OFFICE.OFFICETYPE <>'药库'"
                       + "	AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = :WITHDRAWUNITID"
                       + "	AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1"
                       + " AND T_WITHDRAW_LEECHDOM.SUMMARK = 0"
                       + "	AND T_WITHDRAW_LEECHDOM.AUDITINGTIME <= :ENDDATE )T";
                    // WITHDRAWUNITID narrows the result to one WITHDRAWUNITID value in both
                    // branches. Only this branch leaves DEPARTMENTID unbound.
                    aCol.Add(":WITHDRAWUNITID", WITHDRAWUNITID);
                    aCol.Add(":ENDDATE", ENDDATE);
                    data.ExecuteDataset(sql, aCol, objData);
                }
                else
                {
                    // This branch groups by drug class but does not select it, so each row is
                    // unlabelled.
                    sql = "SELECT MAXWITHDRAWNO,MINWITHDRAWNO,DJZS,ALLPFJ,ALLLSJ,BUY,(ALLLSJ-ALLPFJ) AS PLCJ FROM( "
               + "SELECT LEECHDOMCLASS,MAX(T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS MAXWITHDRAWNO, MIN(T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS MINWITHDRAWNO,"
               + "COUNT(DISTINCT T_WITHDRAW_LEECHDOM.WITHDRAWNO) AS DJZS,"
               + "SUM(round((T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS ALLPFJ,"
               + "SUM(round((T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2)) AS ALLLSJ,"
               + "SUM(round((T_LISTWITH_LEECHDOM.BuyPrice*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS BUY "
               + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL "
               + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO"
               + "	AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
               + "	AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
               + "	AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :DEPARTMENTID"
               + "	AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = :WITHDRAWUNITID"
               + "	AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1"
               + " AND T_WITHDRAW_LEECHDOM.SUMMARK = 0"
               + "	AND T_WITHDRAW_LEECHDOM.AUDITINGTIME <= :ENDDATE "
               + " GROUP BY T_CODEX.LEECHDOMCLASS )T";
                    aCol.Add(":DEPARTMENTID", DEPARTMENTID);
                    aCol.Add(":WITHDRAWUNITID", WITHDRAWUNITID);
                    aCol.Add(":ENDDATE", ENDDATE);
                    // The grouped inner query here returns no rows when nothing matches, unlike
                    // the one-row result of the other branch.
                    data.ExecuteDataset(sql, aCol, objData);
                }
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科退药汇总信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <param name="state">销账状态</param>
        /// <returns>各药房、药剂科退药汇总信息</returns>
        public DataSet FindReturnLeechdomSumInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime, int state)
        {
            // state 0 reports returns grouped by the returning unit as a stock unit
            // (T_STOCK_UNIT). state 1 reports them grouped by the returning unit as an office. Any
            // other state leaves sql empty.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 4 matches the four parameters bound below, which are shared by
                // both states.
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // state 0 joins the returning unit to T_STOCK_UNIT and state 1 joins it to
                // T_OFFICE. A return whose unit sits only in the other table drops out of the
                // chosen report.
                if (0 == state)
                {
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.STOCKUNITID,"
                              + "SUM(T_LISTWITH_LEECHDOM.BUYPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS 购入金额, "
                              + "SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS 批发金额, "
                              + "SUM(T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS 零售金额 "
                              + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_STOCK_UNIT "
                              + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO "
                              + "AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                              + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                              + "AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS "
                              + "AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :OFFICEID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = T_STOCK_UNIT.STOCKUNITID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 "
                              + "AND T_WITHDRAW_LEECHDOM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME "
                              + "GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.STOCKUNITID";
                }
                else if (1 == state)
                {
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,SUM(T_LISTWITH_LEECHDOM.BUYPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS 购入金额, "
                               + "SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS 批发金额, "
                               + "SUM(T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS 零售金额 "
                               + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                               + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO "
                               + "AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                               + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                               + "AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS "
                               + "AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :OFFICEID "
                               + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = T_OFFICE.OFFICEID "
                               + "AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 "
                               + "AND T_WITHDRAW_LEECHDOM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME"
                               + " GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_OFFICE.OFFICE,T_OFFICE.OFFICEID";
                }
                //传入参数
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                // An empty sql from an unsupported state is still passed to ExecuteDataset.
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科退药汇总信息
        /// </summary>
        /// <param name="DEPARTMENTID">科室ID</param>
        /// <param name="WITHDRAWUNITID">退药单位ID</param>
        /// <param name="endTime">截止日期</param>
        /// <param name="state">销账状态（获取各药剂科、药房、科室较准明细时，state值为0）</param>
        /// <returns>各药房、药剂科退药汇总信息</returns>
        public DataSet FindReturnLeechdomSumInfoX(string DEPARTMENTID, string WITHDRAWUNITID, string endTime, int state)
        {
            // state 3 gives returns per supplier without dosage form, 0 gives per supplier and
            // dosage form, and 1 gives per returning office. Any other value covers all ordinary
            // departments and ignores DEPARTMENTID, even though that parameter is still bound.
            // T_OFFICE is joined twice: O is the department and T_OFFICE is the returning unit.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection();
                DataSet objData = new DataSet();
                if (3 == state)
                {
                    // state 3 leaves dosage form out of the grouping, giving one row per class and
                    // stock unit.
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.STOCKUNITID,"
                      + "SUM(round((T_LISTWITH_LEECHDOM.BUYPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 购入金额, "
                      + "SUM(round((T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额, "
                      + "SUM(round((T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2)) AS 零售金额 "
                      + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_STOCK_UNIT "
                      + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO "
                      + "AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                      + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                      + "AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :DEPARTMENTID "
                      + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = :WITHDRAWUNITID "
                      + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = T_STOCK_UNIT.STOCKUNITID "
                      + "AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 "
                      + "AND T_WITHDRAW_LEECHDOM.SUMMARK = 0 "
                      + "AND T_WITHDRAW_LEECHDOM.AUDITINGTIME <= :ENDTIME "
                      + "GROUP BY T_CODEX.LEECHDOMCLASS,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.STOCKUNITID";
                }
                else if (0 == state)
                {
                    // state 0 is the rounded, SUMMARK = 0 form of the stock-unit report in
                    // FindReturnLeechdomSumInfo, without its class filter.
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.STOCKUNITID,"
                               + "SUM(round((T_LISTWITH_LEECHDOM.BUYPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 购入金额, "
                               + "SUM(round((T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额, "
                               + "SUM(round((T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2)) AS 零售金额 "
                               + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_STOCK_UNIT "
                               + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO "
                               + "AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                               + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                               + "AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :DEPARTMENTID "
                               + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = :WITHDRAWUNITID "
                               + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = T_STOCK_UNIT.STOCKUNITID "
                               + "AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 "
                               + "AND T_WITHDRAW_LEECHDOM.SUMMARK = 0 "
                               + "AND T_WITHDRAW_LEECHDOM.AUDITINGTIME <= :ENDTIME "
                               + "GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_STOCK_UNIT.UNITNAME,T_STOCK_UNIT.STOCKUNITID";
                }
                else if (1 == state)
                {
                    // state 1 joins the returning unit to T_OFFICE, so each row names the office
                    // that the return is recorded against.
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,"
                              + "SUM(round((T_LISTWITH_LEECHDOM.BUYPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 购入金额, "
                              + "SUM(round((T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额, "
                              + "SUM(round((T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2)) AS 零售金额 "
                              + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                              + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO "
                              + "AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                              + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                              + "AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = :DEPARTMENTID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = :WITHDRAWUNITID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = T_OFFICE.OFFICEID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 "
                              + "AND T_WITHDRAW_LEECHDOM.SUMMARK = 0 "
                              + "AND T_WITHDRAW_LEECHDOM.AUDITINGTIME <= :ENDTIME "
                              + "GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_OFFICE.OFFICE,T_OFFICE.OFFICEID";
                }
                else
                {
                    sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,"
                              + "SUM(round((T_LISTWITH_LEECHDOM.BUYPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 购入金额, "
                              + "SUM(round((T_LISTWITH_LEECHDOM.WHOLESALEPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额, "
                              + "SUM(round((T_LISTWITH_LEECHDOM.RETAILPRICE*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2)) AS 零售金额 "
                              + "FROM T_WITHDRAW_LEECHDOM,T_LISTWITH_LEECHDOM,T_CODEX,T_CODEX_DETAIL,T_OFFICE,T_OFFICE O "
                              + "WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO = T_LISTWITH_LEECHDOM.WITHDRAWNO "
                              + "AND T_LISTWITH_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                              + "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                              + " AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = O.OFFICEID "
                              + " AND O.OFFICETYPE <>'药房' "
                              + " AND O.OFFICETYPE <>'药库'"
                              + " AND O.OFFICETYPE <>'二级库' "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = :WITHDRAWUNITID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID = T_OFFICE.OFFICEID "
                              + "AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 "
                              + "AND T_WITHDRAW_LEECHDOM.SUMMARK = 0 "
                              + "AND T_WITHDRAW_LEECHDOM.AUDITINGTIME <= :ENDTIME "
                              + "GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX.DOSAGETYPE,T_OFFICE.OFFICE,T_OFFICE.OFFICEID";
                }
                // All three names are added whatever the state, including :DEPARTMENTID in the
                // last branch, whose statement has no such placeholder.
                aCol.Add(":DEPARTMENTID", DEPARTMENTID);
                aCol.Add(":WITHDRAWUNITID", WITHDRAWUNITID);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        // DISCARD（报损、报溢）
        /// <summary>
        /// 获取报损报溢汇总信息
        /// </summary>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <param name="mark">报损报溢标记</param>
        /// <returns>报损报溢汇总信息</returns>
        public DataSet FindDiscardInfo(DateTime startTime, DateTime endTime, string mark)
        {
            // This covers approved write-off or overflow documents (DISCARDSTATE=1) whose mark
            // equals the given value, over the date range. The results are grouped per office and
            // dosage form.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 3 matches the three parameters bound below.
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // T_OFFICE is joined on DISCARDDEPTID to label each row with the office type and
                // name, so documents from a department without an office row are left out.
                sql = "SELECT T_CODEX.DOSAGETYPE AS 剂型,T_CODEX.LEECHDOMCLASS AS 药品类别,T_DISCARD.DISCARDDEPTID AS 单位ID,T_OFFICE.OFFICETYPE AS 科室类型,T_OFFICE.OFFICE AS 科室名,SUM(T_LIST_DISCARD.BUYPRICE * (T_LIST_DISCARD.DISCARDAMOUNT/T_CODEX_DETAIL.CHANGERATIO)) "
                                + "AS 购入金额,SUM(T_LIST_DISCARD.WHOLESALEPRICE * (T_LIST_DISCARD.DISCARDAMOUNT/T_CODEX_DETAIL.CHANGERATIO)) AS 批发金额,SUM(T_LIST_DISCARD.RETAILPRICE * T_LIST_DISCARD.DISCARDAMOUNT) AS 零售金额 "
                                + "FROM T_DISCARD,T_LIST_DISCARD,T_CODEX_DETAIL,T_CODEX,T_OFFICE "
                                + "WHERE T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO AND T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                                + "AND T_LIST_DISCARD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_DISCARD.DISCARDDEPTID=T_OFFICE.OFFICEID AND T_DISCARD.DISCARDSTATE=1  and T_DISCARD.DISCARDmark=:MARK"
                                + " and T_DISCARD.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME GROUP BY T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_OFFICE.OFFICETYPE,T_DISCARD.DISCARDDEPTID,T_OFFICE.OFFICE";
                // mark is matched exactly against DISCARDmark, so write-offs and overflows are
                // reported in separate calls.
                aCol.Add(":MARK", mark);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取报损报溢汇总信息
        /// </summary>
        /// <param name="DISCARDDEPTID">报损科室ID</param>
        /// <param name="endTime">截止日期</param>
        /// <param name="mark">报损报溢标记</param>
        /// <returns>报损报溢汇总信息</returns>
        public DataSet FindDiscardInfoX(string DISCARDDEPTID, string endTime, string mark)
        {
            // This is the period-close form, for one department, covering rows not yet closed up
            // to endTime.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();
                // This has the same grouping and column names as FindDiscardInfo, with each money
                // line rounded to 2 decimals before summing.
                sql = "SELECT T_CODEX.DOSAGETYPE AS 剂型,T_CODEX.LEECHDOMCLASS AS 药品类别,T_DISCARD.DISCARDDEPTID AS 单位ID,T_OFFICE.OFFICETYPE AS 科室类型,T_OFFICE.OFFICE AS 科室名,SUM(round((T_LIST_DISCARD.BUYPRICE * T_LIST_DISCARD.DISCARDAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) "
                              + "AS 购入金额,SUM(round((T_LIST_DISCARD.WHOLESALEPRICE * T_LIST_DISCARD.DISCARDAMOUNT/T_CODEX_DETAIL.CHANGERATIO),2)) AS 批发金额,SUM(round((T_LIST_DISCARD.RETAILPRICE * T_LIST_DISCARD.DISCARDAMOUNT),2)) AS 零售金额 "
                              + "FROM T_DISCARD,T_LIST_DISCARD,T_CODEX_DETAIL,T_CODEX,T_OFFICE "
                              + "WHERE T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO AND T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                              + "AND T_LIST_DISCARD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_DISCARD.DISCARDDEPTID=T_OFFICE.OFFICEID AND T_DISCARD.DISCARDSTATE=1  "
                              + "AND T_DISCARD.SUMMARK=0  and T_DISCARD.DISCARDDEPTID=:DISCARDDEPTID and T_DISCARD.DISCARDMARK=:DISCARDMARK"
                              + " and T_DISCARD.AUDITINGTIME <= :ENDTIME GROUP BY T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_OFFICE.OFFICETYPE,T_DISCARD.DISCARDDEPTID,T_OFFICE.OFFICE";
                // Department, mark and end date are all bound by the names the statement uses.
                aCol.Add(":DISCARDDEPTID", DISCARDDEPTID);
                aCol.Add(":DISCARDMARK", mark);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取报损报溢按药品类别汇总信息
        /// </summary>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <param name="mark">报损报溢标记</param>
        /// <returns>报损报溢按药品类别汇总信息</returns>
        public DataSet FindDiscardSumInfo(DateTime startTime, DateTime endTime, string mark)
        {
            // This gives only the retail total per drug class for approved documents with the
            // given mark in the range.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // T_OFFICE is joined but none of its columns is selected. The join still drops
                // documents whose department has no office row.
                sql = "select t_codex.leechdomclass as 药品类别,sum(T_LIST_DISCARD.RetailPrice * T_LIST_DISCARD.DiscardAmount) as 零售金额 "
                      + "from T_DISCARD,T_LIST_DISCARD,t_codex_detail,t_codex,t_office "
                      + "where T_DISCARD.DiscardNo=T_LIST_DISCARD.DiscardNo and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_LIST_DISCARD.LeechdomNo = t_codex_detail.LEECHDOMDETAILNO "
                      + "and T_DISCARD.DiscardDeptID=t_office.officeid and T_DISCARD.DISCARDSTATE=1  and T_DISCARD.DISCARDmark=:MARK"
                      + " and T_DISCARD.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME group by t_codex.leechdomclass";
                aCol.Add(":MARK", mark);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取报损报溢信息
        /// </summary>
        /// <param name="DISCARDDEPTID">科室ID</param>
        /// <param name="endTime">查询截止日期</param>
        /// <param name="mark">报损报溢标记</param>
        /// <returns>报损报溢信息</returns>
        public DataSet FindDiscardSumInfoX(string DISCARDDEPTID, string endTime, string mark)
        {
            // This is the period-close form of the class totals, for one department.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();
                // Unlike most period-close queries, the retail total here is not rounded per line.
                sql = "select t_codex.leechdomclass as 药品类别,sum(T_LIST_DISCARD.RetailPrice * T_LIST_DISCARD.DiscardAmount) as 零售金额 "
                      + "from T_DISCARD,T_LIST_DISCARD,t_codex_detail,t_codex,t_office "
                      + "where T_DISCARD.DiscardNo=T_LIST_DISCARD.DiscardNo and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_LIST_DISCARD.LeechdomNo = t_codex_detail.LEECHDOMDETAILNO "
                      + "and T_DISCARD.DiscardDeptID=t_office.officeid and T_DISCARD.DISCARDSTATE=1 and T_DISCARD.SUMMARK=0  and T_DISCARD.DISCARDDEPTID=:DISCARDDEPTID and T_DISCARD.DISCARDMARK=:DISCARDMARK"
                      + " and T_DISCARD.AUDITINGTIME <= :ENDTIME group by t_codex.leechdomclass";
                aCol.Add(":DISCARDDEPTID", DISCARDDEPTID);
                aCol.Add(":DISCARDMARK", mark);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取报损报溢信息
        /// </summary>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>报损报溢信息</returns>
        public DataSet FindDiscardDetailInfo(DateTime startTime, DateTime endTime)//报损报溢
        {
            // This returns line-level detail for every approved document in the range, with both
            // marks included; YESNO carries the mark. Quantities are in packages, and RETAILPRICE
            // is per smallest unit × changeratio, which gives a per-package price. For example,
            // 0.5 × 20 = 10 per package. DIFF is that figure minus the wholesale price.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // DIFF uses the document line's wholesale price, not the catalogue wholesale price
                // that is also selected.
                sql = "SELECT T_CODEX.DOSAGETYPE,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,(T_LIST_DISCARD.DISCARDAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS DISCARDAMOUNT,DISCARDMARK AS YESNO,"
                                + "T_LIST_DISCARD.WHOLESALEPRICE,T_LIST_DISCARD.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO as RETAILPRICE,T_LIST_DISCARD.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO-T_LIST_DISCARD.WHOLESALEPRICE AS DIFF "
                                + "FROM T_CODEX,T_CODEX_DETAIL,T_LIST_DISCARD,T_DISCARD "
                                + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO  AND T_LIST_DISCARD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO AND T_DISCARD.DISCARDSTATE=1  AND T_DISCARD.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME";
                // The capacity of 2 matches these two dates.
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取报损报溢信息
        /// </summary>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询结束日期</param>
        /// <param name="leechdomclass">药品类型</param>
        /// <param name="DISCARDDEPTID">科室ID</param>
        /// <returns>报损报溢信息</returns>
        public DataSet FindDiscardDetailInfo(DateTime startTime, DateTime endTime, string leechdomclass, string DISCARDDEPTID)//报损报溢
        {
            // This is the same detail, narrowed to one drug class and one department.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 2 is only a starting size. Four parameters are added below.
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                sql = "SELECT T_CODEX.DOSAGETYPE,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,(T_LIST_DISCARD.DISCARDAMOUNT/T_CODEX_DETAIL.CHANGERATIO) AS DISCARDAMOUNT,DISCARDMARK AS YESNO,"
                                + "T_LIST_DISCARD.WHOLESALEPRICE,T_LIST_DISCARD.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO as RETAILPRICE,T_LIST_DISCARD.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO-T_LIST_DISCARD.WHOLESALEPRICE AS DIFF "
                                + "FROM T_CODEX,T_CODEX_DETAIL,T_LIST_DISCARD,T_DISCARD "
                                + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO  AND T_LIST_DISCARD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO AND T_DISCARD.DISCARDSTATE=1 AND T_DISCARD.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME AND T_CODEX.leechdomclass=:leechdomclass AND T_DISCARD.DISCARDDEPTID=:DISCARDDEPTID";
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                // The lower-case placeholder name is bound with the same spelling here.
                aCol.Add(":leechdomclass", leechdomclass);
                aCol.Add(":DISCARDDEPTID", DISCARDDEPTID);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取报损报溢信息
        /// </summary>
        /// <param name="DISCARDDEPTID">科室ID</param>
        /// <param name="endTime">查询截止日期</param>
        /// <param name="DISCARDMARK">报损报溢标记</param>
        /// <returns>报损报溢信息</returns>
        public DataSet FindDiscardDetailInfoX(string DISCARDDEPTID, string endTime, string DISCARDMARK)
        {
            // This is the period-close detail. Quantity and retail price stay in the smallest
            // unit, and the money columns are rounded to 2 decimals per line. Wholesale is divided
            // by changeratio first. For example, wholesale 20, changeratio 10 and amount 5 give 20
            // / 10 × 5 = 10.00.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // DIFF is taken from the two already-rounded amounts, so it equals their printed
                // difference to the cent. For example, 15.00 − 10.00 = 5.00.
                sql = "SELECT T_CODEX.DOSAGETYPE,T_CODEX.CURRENCYNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PRODUCTAREA, T_CODEX_DETAIL.UNIT,T_LIST_DISCARD.RETAILPRICE,T_LIST_DISCARD.WHOLESALEPRICE, "
                                + " T_LIST_DISCARD.DISCARDAMOUNT,DISCARDMARK AS YESNO, round((T_LIST_DISCARD.RETAILPRICE*T_LIST_DISCARD.DISCARDAMOUNT),2) as RETAILPRICEMONEY, round((T_LIST_DISCARD.WHOLESALEPRICE/T_CODEX_DETAIL.CHANGERATIO*T_LIST_DISCARD.DISCARDAMOUNT),2)"
                                + " as WHOLESALEPRICEMONEY, round((T_LIST_DISCARD.RETAILPRICE*T_LIST_DISCARD.DISCARDAMOUNT),2) - round((T_LIST_DISCARD.WHOLESALEPRICE/T_CODEX_DETAIL.CHANGERATIO*T_LIST_DISCARD.DISCARDAMOUNT),2) AS DIFF "
                                + "FROM T_CODEX,T_CODEX_DETAIL,T_LIST_DISCARD,T_DISCARD "
                                + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                                + "AND T_LIST_DISCARD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO AND T_DISCARD.DISCARDMARK=:DISCARDMARK  "
                                + "AND T_DISCARD.DISCARDSTATE=1  AND T_DISCARD.SUMMARK=0  AND T_DISCARD.AUDITINGTIME <= :ENDTIME AND T_DISCARD.DISCARDDEPTID=:DISCARDDEPTID";
                // The order of Add calls differs from the order of placeholders in the statement.
                // The names, not the positions, match the placeholders.
                aCol.Add(":ENDTIME", endTime);
                aCol.Add(":DISCARDDEPTID", DISCARDDEPTID);
                aCol.Add(":DISCARDMARK", DISCARDMARK);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取监督检查明细
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>监督检查明细</returns>
        public DataSet FindInventoryInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // This covers stock-check lines with AdjustMark 1 or 2 and a non-zero difference, for
            // one office and drug class. Retail uses the absolute difference, so shortages and
            // surpluses both add positively.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // 购入价 and 批发价 sum unit prices without weighting them by the difference, while 零售价
                // is weighted by the absolute difference. 差值 is the signed difference in packages.
                sql = " SELECT T_OFFICE.OFFICETYPE AS 科室类型,T_CODEX.DOSAGETYPE AS 剂型,SUM(T_DEPT_INVENTORY.BUYPRICE)AS 购入价,SUM(T_DEPT_INVENTORY.WHOLESALEPRICE)AS 批发价,SUM(T_DEPT_INVENTORY.RETAILPRICE*abs(T_DEPT_INVENTORY.MINUSVALUE))AS 零售价,"
                        + " SUM(T_DEPT_INVENTORY.MINUSVALUE/T_CODEX_DETAIL.CHANGERATIO)AS 差值 "
                        + " FROM T_DEPT_INVENTORY,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                        + " WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_DEPT_INVENTORY.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_OFFICE.OFFICEID=T_DEPT_INVENTORY.INVENTORYDEPTID "
                        + " AND (T_DEPT_INVENTORY.ADJUSTMARK=1 or T_DEPT_INVENTORY.ADJUSTMARK=2) and T_DEPT_INVENTORY.MINUSVALUE<>0 "
                        + " AND T_DEPT_INVENTORY.INVENTORYDATE BETWEEN :STARTTIME AND :ENDTIME AND T_OFFICE.OFFICEID=:OFFICEID AND T_CODEX.LEECHDOMCLASS=:LEECHDOMCLASS"
                        +" GROUP BY T_CODEX.DOSAGETYPE,T_DEPT_INVENTORY.INVENTORYDEPTID,T_OFFICE.OFFICETYPE,T_CODEX.DOSAGETYPE";
                // A single office and a single class are bound, so rows differ only by dosage
                // form.
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取监督检查信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>监督检查信息</returns>
        public DataSet FindInventoryInfoX(string officeId, string endTime)
        {
            try
            {
                string sql = "";
                // The capacity of 2 matches the two parameters bound below.
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // The period-close form counts only AdjustMark 2 with SUMMARK = 0. The money
                // totals are absolute values of a signed sum, so shortages and surpluses cancel
                // before abs is applied. For example, −5 and +3 give abs(−2) = 2. The drug-class
                // label is a fixed text.
                sql = "SELECT T_OFFICE.OFFICETYPE AS 科室类型, '西成药' AS 药品类别,'' AS 剂型,"
                        + " abs(SUM(round((T_DEPT_INVENTORY.BUYPRICE*T_DEPT_INVENTORY.MINUSVALUE/T_CODEX_DETAIL.CHANGERATIO),2))) AS 购入金额, abs(SUM(round((T_DEPT_INVENTORY.WHOLESALEPRICE*T_DEPT_INVENTORY.MINUSVALUE/T_CODEX_DETAIL.CHANGERATIO),2)))"
                        + " AS 批发金额, abs(SUM(round((T_DEPT_INVENTORY.RETAILPRICE*T_DEPT_INVENTORY.MINUSVALUE),2))) AS 零售金额, SUM(T_DEPT_INVENTORY.MINUSVALUE)AS 差值 "
                        + "FROM T_DEPT_INVENTORY,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                        + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_DEPT_INVENTORY.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "AND T_OFFICE.OFFICEID=T_DEPT_INVENTORY.INVENTORYDEPTID AND T_DEPT_INVENTORY.ADJUSTMARK=2 and T_DEPT_INVENTORY.MINUSVALUE<>0 "
                        + "AND T_DEPT_INVENTORY.INVENTORYDATE <= :ENDTIME AND T_OFFICE.OFFICEID=:OFFICEID AND T_DEPT_INVENTORY.SUMMARK = 0 " //增加本期结转统计条件
                        +" GROUP BY T_OFFICE.OFFICETYPE ";
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":ENDTIME", endTime);
                // The result has one row per office type. Since one office is selected, that is at
                // most one row.
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取差值信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>监督检查明细</returns>
        public DataSet FindInventoryDInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // This returns stock-check lines with both the book quantity and the counted quantity
            // converted to packages. The margin per line is (per-package retail − wholesale) ×
            // book packages.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // For example, with EXISTINGSTORAGE 200, changeratio 20, retail 0.5 per unit and
                // wholesale 8 per package: 账面数量 is 10, 零售价 is 10, 批发金额 is 80, 零售金额 is 100 and 批零差价
                // is (10 − 8) × 10 = 20.
                sql = " SELECT T_CODEX.CURRENCYNAME AS 药品名称,T_CODEX_DETAIL.SPECS AS 规格描述,T_CODEX_DETAIL.PRODUCTAREA AS 产地,T_CODEX_DETAIL.UNIT AS 单位,"
                        + "(T_DEPT_INVENTORY.EXISTINGSTORAGE/T_CODEX_DETAIL.CHANGERATIO) AS 账面数量,(T_DEPT_INVENTORY.EXISTINGSTORAGE/T_CODEX_DETAIL.CHANGERATIO) "
                        + "* T_DEPT_INVENTORY.RETAILPRICE AS 账面金额,(T_DEPT_INVENTORY.FACTSTORAGE/T_CODEX_DETAIL.CHANGERATIO) AS 盘点数量,"
                        + "T_CODEX_DETAIL.WHOLESALEPRICE AS 批发价,T_DEPT_INVENTORY.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO AS 零售价,"
                        + "T_CODEX_DETAIL.WHOLESALEPRICE * (T_DEPT_INVENTORY.EXISTINGSTORAGE/T_CODEX_DETAIL.CHANGERATIO) AS 批发金额,"
                        + "T_DEPT_INVENTORY.RETAILPRICE * T_DEPT_INVENTORY.EXISTINGSTORAGE AS 零售金额,(T_DEPT_INVENTORY.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO - T_CODEX_DETAIL.WHOLESALEPRICE)*(EXISTINGSTORAGE/T_CODEX_DETAIL.CHANGERATIO) "
                        + "AS 批零差价,(T_DEPT_INVENTORY.MINUSVALUE/T_CODEX_DETAIL.CHANGERATIO) AS 盈亏数量,"
                        + "T_DEPT_INVENTORY.RETAILPRICE * T_DEPT_INVENTORY.MINUSVALUE AS 盈亏金额 "
                        + "FROM T_DEPT_INVENTORY,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                        + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_OFFICE.OFFICEID=T_DEPT_INVENTORY.INVENTORYDEPTID AND T_DEPT_INVENTORY.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "AND (T_DEPT_INVENTORY.ADJUSTMARK=1 or T_DEPT_INVENTORY.ADJUSTMARK=2) and T_DEPT_INVENTORY.MINUSVALUE<>0 AND T_DEPT_INVENTORY.INVENTORYDATE BETWEEN :STARTTIME AND :ENDTIME "
                        + "AND T_OFFICE.OFFICEID=:OFFICEID AND T_CODEX.LEECHDOMCLASS=:LEECHDOMCLASS";
                // Both AdjustMark 1 and 2 lines are included, unlike the period-close form, which
                // keeps only 2.
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取差值信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>监督检查明细</returns>
        public DataSet FindInventoryDInfoX(string officeId, string endTime)
        {
            // In the period-close form, quantities stay in the smallest unit and CHANGERATIO is
            // returned so the caller can convert. The package columns are empty placeholders that
            // the caller is expected to fill.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // The '' and '0' placeholder columns are literals, so they come back typed as
                // text.
                sql = "SELECT T_CODEX.CURRENCYNAME AS 药品名称, T_CODEX_DETAIL.SPECS AS 规格描述,T_CODEX_DETAIL.PRODUCTAREA AS 产地, T_CODEX_DETAIL.UNIT AS 单位, T_DEPT_INVENTORY.EXISTINGSTORAGE AS 账面数量,''as 账面数量包装, "
                        + " (round((T_DEPT_INVENTORY.EXISTINGSTORAGE * T_DEPT_INVENTORY.RETAILPRICE),2)) AS 账面金额, T_DEPT_INVENTORY.FACTSTORAGE AS 盘点数量,'' as 盘点数量包装, "
                        + " T_CODEX_DETAIL.WHOLESALEPRICE AS 批发价, T_DEPT_INVENTORY.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO AS 零售价, (round((T_CODEX_DETAIL.WHOLESALEPRICE * T_DEPT_INVENTORY.EXISTINGSTORAGE/T_CODEX_DETAIL.CHANGERATIO),2)) "
                        + " AS 批发金额, (round((T_DEPT_INVENTORY.RETAILPRICE * T_DEPT_INVENTORY.EXISTINGSTORAGE),2)) AS 零售金额, (round(((T_DEPT_INVENTORY.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO - T_CODEX_DETAIL.WHOLESALEPRICE)*(EXISTINGSTORAGE/T_CODEX_DETAIL.CHANGERATIO)),2)) AS 批零差价, "
                        + " T_DEPT_INVENTORY.MINUSVALUE AS 盈亏数量,'0' as 包装盈亏数量,T_CODEX_DETAIL.CHANGERATIO,  (round((T_DEPT_INVENTORY.RETAILPRICE * T_DEPT_INVENTORY.MINUSVALUE),2)) AS 盈亏金额 "
                        + " FROM T_DEPT_INVENTORY,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                        + " WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_OFFICE.OFFICEID=T_DEPT_INVENTORY.INVENTORYDEPTID AND T_DEPT_INVENTORY.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND T_DEPT_INVENTORY.ADJUSTMARK=2 and T_DEPT_INVENTORY.MINUSVALUE<>0 "
                        + " AND T_DEPT_INVENTORY.INVENTORYDATE <= :ENDTIME "
                        + " AND T_OFFICE.OFFICEID=:OFFICEID and T_DEPT_INVENTORY.SUMMARK=0 ";
                // There is no class filter, so lines of every class in the office are returned.
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取监督检查汇总
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="startTime">查询开始日期</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>监督检查汇总</returns>
        public DataSet FindInventorySumInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // 零售价 sums per-package retail prices and does not weight them by quantity.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(4);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // With the class fixed and the grouping by class, at most one row comes back.
                sql = "SELECT SUM(T_DEPT_INVENTORY.RETAILPRICE*T_CODEX_DETAIL.CHANGERATIO)AS 零售价,SUM(T_DEPT_INVENTORY.MINUSVALUE/T_CODEX_DETAIL.CHANGERATIO)AS 差值 "
                        + "FROM T_DEPT_INVENTORY,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                        + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_OFFICE.OFFICEID=T_DEPT_INVENTORY.INVENTORYDEPTID AND T_DEPT_INVENTORY.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "AND (T_DEPT_INVENTORY.ADJUSTMARK=1 or T_DEPT_INVENTORY.ADJUSTMARK=2) and T_DEPT_INVENTORY.MINUSVALUE<>0 AND T_DEPT_INVENTORY.INVENTORYDATE BETWEEN :STARTTIME AND :ENDTIME "
                        + "AND T_OFFICE.OFFICEID=:OFFICEID AND T_CODEX.LEECHDOMCLASS=:LEECHDOMCLASS GROUP BY T_CODEX.LEECHDOMCLASS";
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                aCol.Add(":STARTTIME", startTime);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取监督检查汇总
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="endTime">查询截止日期</param>
        /// <returns>监督检查汇总</returns>
        public DataSet FindInventorySumInfoX(string officeId, string endTime)
        {
            // The retail amount is the absolute value of the signed sum of difference × retail, so
            // gains and losses net out first.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // Without GROUP BY this aggregate always returns one row, with null sums when no
                // line matches.
                sql = "SELECT abs(SUM(round((T_DEPT_INVENTORY.RETAILPRICE*T_DEPT_INVENTORY.MINUSVALUE),2))) AS 零售金额, SUM(T_DEPT_INVENTORY.MINUSVALUE)AS 差值 "
                        + "FROM T_DEPT_INVENTORY,T_CODEX,T_CODEX_DETAIL,T_OFFICE "
                        + "WHERE T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_OFFICE.OFFICEID=T_DEPT_INVENTORY.INVENTORYDEPTID AND T_DEPT_INVENTORY.LEECHDOMNO= T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "AND T_DEPT_INVENTORY.ADJUSTMARK=2 and T_DEPT_INVENTORY.MINUSVALUE<>0 AND T_DEPT_INVENTORY.INVENTORYDATE <= :ENDTIME "
                        + "AND T_OFFICE.OFFICEID=:OFFICEID AND T_DEPT_INVENTORY.SUMMARK = 0 ";
                aCol.Add(":OFFICEID", officeId);
                aCol.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// This gives the old and new retail totals for one price-change document in one office,
        /// with the latest adjust date as 调价时间.
        /// </summary>
        public DataSet FindAjustSumInfo(string Adjustno, string officeid)//调价汇总
        {
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                // The capacity of 1 is a starting size. Two parameters are bound below.
                QueryParameterCollection aCol = new QueryParameterCollection(1);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // The retail amounts multiply the per-unit retail price by Storage directly, as in
                // AdjustPriceSum. For example, Storage 40 changing from 0.5 to 0.6 gives 20 and
                // 24.
                sql = "SELECT t_office.office,max(T_ADJUST_PRICE.AdjustDate) as 调价时间,"
                        + "sum(T_LISTADJUST_PRICE.oRetailPrice * T_LISTADJUST_PRICE.Storage) as 原零售金额,sum(T_LISTADJUST_PRICE.NRetailPrice * T_LISTADJUST_PRICE.Storage) as 新零售金额 "
                        + "FROM T_ADJUST_PRICE,T_LISTADJUST_PRICE,t_codex_detail,t_codex,t_office  where T_ADJUST_PRICE.ADJUSTNO=T_LISTADJUST_PRICE.ADJUSTNO and "
                        + "t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_LISTADJUST_PRICE.LeechdomNo = "
                        + "t_codex_detail.LEECHDOMDETAILNO and T_LISTADJUST_PRICE.EFFECTDEPARTMENT=t_office.officeid and t_office.officeid=:OFFICEID and T_ADJUST_PRICE.ADJUSTNO=:ID "
                        + "group by t_office.office";
                aCol.Add(":ID", Adjustno);
                aCol.Add(":OFFICEID", officeid);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }
        /// <summary>
        /// 药品进销存规则方法：补打
        /// </summary>
        /// <returns>补打的信息</returns>
        public DataSet RePrint(string voucherID, string voucherType)
        {
            // This reloads ledger rows for a reprint by voucher number and voucher type.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // Both number and type are needed, because GetVoucher numbers each voucher type
                // separately and the same number recurs across types.
                sql = "SELECT * FROM T_DRUGSTOREACCOUNTDETAILS WHERE VOUCHERNO=:VOUCHERID AND VOUCHERTYPE=:VOUCHERTYPE ";
                aCol.Add(":VOUCHERID", voucherID);
                aCol.Add(":VOUCHERTYPE", voucherType);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 显示药库中药品补打信息
        /// </summary>
        /// <returns>药库中药品补打信息</returns>
        public DataSet RePrintYKX(string voucherID, string OfficeID)
        {
            // This reprint matches by voucher number and storeroom, not by voucher type, so rows
            // of any voucher type with that number are returned.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // Matching by storeroom keeps another storeroom's rows with the same voucher
                // number out of the result.
                sql = "SELECT * FROM T_DRUGSTOREACCOUNTDETAILS WHERE VOUCHERNO=:VOUCHERID AND DRUGSTOREID = :DRUGSTOREID ";
                aCol.Add(":VOUCHERID", voucherID);
                aCol.Add(":DRUGSTOREID", OfficeID);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 药品进销存规则方法：补打
        /// </summary>
        /// <returns>补打的信息</returns>
        public DataSet RePrintYFX(string voucherID, string OfficeID)
        {
            // This reprint reads the pharmacy ledger and joins the office name and type.
            try
            {
                string sql = "";
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                DataSet objData = new DataSet();
                // The inner join on T_OFFICE means rows whose PHARMACYID has no T_OFFICE row are
                // not returned.
                sql = "SELECT P_PHARMACYACCOUNTDETAILS.*,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE FROM P_PHARMACYACCOUNTDETAILS,T_OFFICE WHERE P_PHARMACYACCOUNTDETAILS.PHARMACYID=T_OFFICE.OFFICEID AND VOUCHERNO =:VOUCHERID AND PHARMACYID = :PHARMACYID ";
                aCol.Add(":VOUCHERID", voucherID);
                aCol.Add(":PHARMACYID", OfficeID);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 药品进销存规则方法：补打调价药品信息
        /// </summary>
        /// <returns>补打调价药品信息</returns>
        public DataSet RePrintAdjust(string officeID, DateTime sTime, DateTime eTime)
        {
            // This returns old and new prices per drug for price changes dated within [sTime,
            // eTime] that affect one office.
            try
            {
                string sql = "";
                //定义结构变量
                SqlStruct sqlstruct = new SqlStruct();
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                //通过实例化DataSet对象

                DataSet objData = new DataSet();
                // Dates are inclusive at both ends and compared with ADJUSTDATE, not with
                // AUDITTIME as in AdjustPriceSum.
                sql = "select T_CODEX.dosagetype as 剂型,T_CODEX.CURRENCYNAME as 药品名称,T_CODEX_DETAIL.PRODUCTAREA as 产地,T_CODEX_DETAIL.SPECS as 规格,T_CODEX_DETAIL.PACK as 单位,"
                        + "T_LISTADJUST_PRICE.OBuyPrice as 原购入价,T_LISTADJUST_PRICE.OWholeSalePrice as 原批发价,T_LISTADJUST_PRICE.ORetailPrice as 原零售价,"
                        + "T_LISTADJUST_PRICE.NBuyPrice as 现购入价,T_LISTADJUST_PRICE.NWholeSalePrice as 现批发价,T_LISTADJUST_PRICE.NRetailPrice as 现零售价,T_LISTADJUST_PRICE.Storage as 库存 "
                        + "from T_ADJUST_PRICE,T_LISTADJUST_PRICE,t_codex_detail,t_codex,t_office  where T_ADJUST_PRICE.ADJUSTNO=T_LISTADJUST_PRICE.ADJUSTNO and t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and T_LISTADJUST_PRICE.LeechdomNo = "
                        + "t_codex_detail.LEECHDOMDETAILNO and T_LISTADJUST_PRICE.EFFECTDEPARTMENT=t_office.officeid and T_ADJUST_PRICE.ADJUSTDATE>=:STIME and T_ADJUST_PRICE.ADJUSTDATE<=:ETIME "
                        + "and T_LISTADJUST_PRICE.EFFECTDEPARTMENT=:OFFICEID";
                // The office is matched against EFFECTDEPARTMENT, so only the lines of each price
                // change that apply to this office appear.
                aCol.Add(":OFFICEID", officeID);
                aCol.Add(":STIME", sTime);
                aCol.Add(":ETIME", eTime);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 获取药剂科会计账
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <param name="year">年份</param>
        /// <returns>药剂科会计账</returns>
        public DataSet FindAccountInfo(string year, string storeroomId, string leechdomClass)
        {
            // The year ledger is grouped so that rows sharing a voucher, summary, direction, date
            // and balance are merged into one, in date order. The drug class is bound, but the
            // statement has no placeholder for it.
            try
            {
                string sql = "";
                DataSet objData = new DataSet();
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                // MONTH() and DAY() split PAYMENTDATE into the ledger's month and day columns.
                // BALANCEMONEY is a grouping key, so entries on the same voucher and date with
                // different balances stay separate.
                sql = "SELECT MONTH(PAYMENTDATE) AS MONTH , DAY (PAYMENTDATE) AS DAY, VOUCHERNO,SUMMARY AS ABSTRACT , SUM(BORROWMONEY) AS  BORROWMONEY, SUM(LEADMONEY) AS LEADMONEY,  BORROWING,BALANCEMONEY "
                        + "FROM T_DRUGSTORELEECHDOMACCOUNT WHERE OPERATEDYEAR = :YEAR AND DRUGSTOREID = :STOREROOMID "
                        + " GROUP BY VOUCHERNO,SUMMARY,BORROWING,PAYMENTDATE,BALANCEMONEY ORDER BY PAYMENTDATE ASC ";
                aCol.Add(":YEAR", year);
                aCol.Add(":STOREROOMID", storeroomId);
                aCol.Add(":LEECHDOMCLASS", leechdomClass);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取药剂科会计账
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="endDate">截止日期</param>
        /// <returns>药剂科会计账</returns>
        public DataSet FindAccountInfoX(string storeroomId, string endDate)
        {
            // This returns the ledger for one calendar day only, because DATE(PAYMENTDATE) must
            // equal endDate.
            try
            {
                string sql = "";
                DataSet objData = new DataSet();
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                // PAYMENTDATE is also selected here, so callers get the full value besides its
                // month and day.
                sql = "SELECT MONTH(PAYMENTDATE) AS MONTH , DAY (PAYMENTDATE) AS DAY, VOUCHERNO,SUMMARY AS ABSTRACT , SUM(BORROWMONEY) AS  BORROWMONEY, SUM(LEADMONEY) AS LEADMONEY,  BORROWING,BALANCEMONEY,PAYMENTDATE "
                        + " FROM T_DRUGSTORELEECHDOMACCOUNT WHERE DATE(PAYMENTDATE) = :PAYMENTDATE AND DRUGSTOREID = :STOREROOMID "
                        + " GROUP BY VOUCHERNO,SUMMARY,BORROWING,PAYMENTDATE,BALANCEMONEY ORDER BY PAYMENTDATE ASC ";
                // endDate is compared with DATE(PAYMENTDATE), so it must convert to a date for the
                // equality to hold.
                aCol.Add(":PAYMENTDATE", endDate);
                aCol.Add(":STOREROOMID", storeroomId);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取药剂科会计账上年结余
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="year">药剂科年份</param>
        /// <returns>药剂科会计账上年结余</returns>
        public DataSet FindAccountInfoYearX(string storeroomId, string year)
        {
            // This returns the same year ledger as FindAccountInfo, without the unused class
            // parameter.
            try
            {
                string sql = "";
                DataSet objData = new DataSet();
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                // The statement matches FindAccountInfo's except for the parameter name
                // :OPERATEDYEAR.
                sql = "SELECT MONTH(PAYMENTDATE) AS MONTH , DAY (PAYMENTDATE) AS DAY, VOUCHERNO,SUMMARY AS ABSTRACT , SUM(BORROWMONEY) AS  BORROWMONEY, SUM(LEADMONEY) AS LEADMONEY,  BORROWING,BALANCEMONEY "
                        + " FROM T_DRUGSTORELEECHDOMACCOUNT WHERE OPERATEDYEAR = :OPERATEDYEAR AND DRUGSTOREID = :STOREROOMID "
                        + " GROUP BY VOUCHERNO,SUMMARY,BORROWING,PAYMENTDATE,BALANCEMONEY ORDER BY PAYMENTDATE ASC ";
                aCol.Add(":OPERATEDYEAR", year);
                aCol.Add(":STOREROOMID", storeroomId);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取各药房、药剂科出库总汇总信息
        /// </summary>
        /// <param name="startDate">查询开始日期</param>
        /// <param name="endDate">查询结束日期</param>
        /// <returns>各药房、药剂科出库总汇总明细信息</returns>
        public DataSet FindOutStoreRoomInfo(DateTime startDate, DateTime endDate)
        {
            // This gives issued quantity in packages per drug-detail number, over all storerooms
            // and all states in the date range.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(2);
                //通过实例化DataSet对象
                DataSet objData = new DataSet();
                // CHANGERATIO comes from t_codex_detail, joined on the detail number, so AMOUNT is
                // converted to packages line by line before summing.
                sql = " SELECT T_OUTLIST_STOREROOM.LEECHDOMNO,SUM(AMOUNT/CHANGERATIO) AS AMOUNT "
                + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM ,t_codex_detail WHERE T_OUTLIST_STOREROOM.OUTSTORAGENO = T_OUT_STOREROOM.OUTSTORAGENO and "
                + " t_codex_detail.LEECHDOMDetailno = T_OUTLIST_STOREROOM.LEECHDOMNO AND T_OUT_STOREROOM.AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE group by T_OUTLIST_STOREROOM.leechdomno";
                // Both ends of BETWEEN are inclusive DateTime values.
                aCol.Add(":STARTDATE", startDate);
                aCol.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 获取各药房、药剂科出库总汇总信息
        /// </summary>
        /// <param name="stroeRoomId">药库ID</param>
        /// <param name="startDate">查询开始日期</param>
        /// <param name="endDate">查询结束日期</param>
        /// <returns>各药房、药剂科出库总汇总明细信息</returns>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, DateTime startDate, DateTime endDate)
        {
            // This is the same quantity total, limited to issues from one storeroom.
            try
            {
                string sql = "";
                QueryParameterCollection aCol = new QueryParameterCollection(3);
                DataSet objData = new DataSet();
                // The only difference from the overload above is the OUTUNITID filter. The result
                // still has one row per drug-detail number.
                sql = " SELECT T_OUTLIST_STOREROOM.LEECHDOMNO,SUM(AMOUNT/CHANGERATIO) AS AMOUNT "
                      + " FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM ,t_codex_detail WHERE T_OUTLIST_STOREROOM.OUTSTORAGENO = T_OUT_STOREROOM.OUTSTORAGENO and "
                      + " t_codex_detail.LEECHDOMDetailno = T_OUTLIST_STOREROOM.LEECHDOMNO AND OUTUNITID = :STROEROOMID AND "
                      + " T_OUT_STOREROOM.AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE group by T_OUTLIST_STOREROOM.leechdomno";
                // stroeRoomId limits the result to issues from that storeroom.
                aCol.Add(":STROEROOMID", stroeRoomId);
                aCol.Add(":STARTDATE", startDate);
                aCol.Add(":ENDDATE", endDate);
                data.ExecuteDataset(sql, aCol, objData);
                return objData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
    }

}
