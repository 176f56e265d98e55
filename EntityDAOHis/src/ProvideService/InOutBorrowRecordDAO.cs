/*
 * Reads and writes borrow and return slips exchanged between supply rooms and offices. Each slip
 * is a master row in PRS_INOUTBORROWRECORD keyed by EXCHANGENO, with detail lines in
 * PRS_INOUTBORROWDETAIL keyed by EXCHANGENO plus EXCHANGESMALLNO. The DataSet-based write methods
 * walk the rows of tables named after those database tables and send each row through the shared
 * IDataAccess, using a SqlStruct that maps SQL parameters to column names. The query methods build
 * parameterized SELECTs that join office, operator, package dictionary and storage tables, filling
 * either a plain DataSet or the typed InOutBorrowRecordData when master and detail rows come back
 * together. Return tracking adds to RETURNAMOUNT per line, lists lines still outstanding and sets
 * RETURNSTATE on the master row.
 */
namespace EntityDAO.His.ProvideService
{
    using EntityData.His.ProvideService;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Holds no state besides the data access object, so one instance can serve any sequence of
    /// calls. Most write methods treat a statement that affects zero rows as a failure and raise an
    /// exception for it.
    /// </summary>
    public class InOutBorrowRecordDAO : IEntityDAO
    {
        /// <summary>
        /// Every method uses this field. It stays null when the parameterless constructor is used,
        /// so the first statement then throws inside the method's try block and reaches the caller
        /// as that method's exception.
        /// </summary>
        private Sylatro.Data.IDataAccess data;

        /// <summary>
        /// An instance built this way has no data access object, and no member here assigns one
        /// later.
        /// </summary>
        public InOutBorrowRecordDAO()
        {
        }

        /// <summary>
        /// Stores the caller's data access object as is. This class never creates or disposes it,
        /// and every statement the class issues runs through it.
        /// </summary>
        public InOutBorrowRecordDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 向数据库添加新的一条数据记录
        /// </summary>
        /// <param name="entityData">实体数据集。</param>
        public void insertEntity(DataSet entityData)
        {
            // Inserts a slip in two passes: first every row of the master table, then every detail
            // row that is not marked Deleted. One SqlStruct is used for both passes, with its SQL
            // and parameter list swapped in between. Any failure, including a table name missing
            // from entityData, is rethrown as a LogonException that carries the original message
            // and keeps the original exception inside it. Statements that ran before the failure
            // are not undone by this method.
            try
            {
                // Holds the affected-row count of the latest statement. Zero is the only value
                // treated as a failure.
                int i = 0;
                // One SqlStruct serves both tables. Its SqlString and ParamFields are both
                // replaced before the detail pass, so the order of the assignments below matters.
                SqlStruct ss = new SqlStruct();

                /// 向 PRS_INOUTBORROWRECORD表插入新的数据记录。

                ss.SqlString = @"INSERT INTO PRS_INOUTBORROWRECORD(ACCEPTPERSON, AUDITINGPERSONID, AUDITINGTIME, EXCHANGEMODE,"
                             + @"EXCHANGENO, EXCHANGESTATE, EXCHANGETIME, MARK, OFFICEID, STOREROOMID, TABLEMAKERID,EXCHANGEDATE,RETURNSTATE,BORROWRENO)"
                             + @"VALUES ( @ACCEPTPERSON, @AUDITINGPERSONID, @AUDITINGTIME, @EXCHANGEMODE, @EXCHANGENO, @EXCHANGESTATE, @EXCHANGETIME,"
                             + @"@MARK, @OFFICEID, @STOREROOMID, @TABLEMAKERID,@EXCHANGEDATE,@RETURNSTATE,@BORROWRENO)"
                    ;

                // Each ParamField pairs a SQL parameter name with the DataRow column its value is
                // read from. The fourteen entries cover every column in the INSERT, including
                // EXCHANGEDATE, RETURNSTATE and BORROWRENO, which updateEntity never writes.
                ss.ParamFields = new ParamField[]{
												new ParamField("@ACCEPTPERSON","ACCEPTPERSON"),
												new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID"),
												new ParamField("@AUDITINGTIME","AUDITINGTIME"),
												new ParamField("@EXCHANGEMODE","EXCHANGEMODE"),
												new ParamField("@EXCHANGENO","EXCHANGENO"),
												new ParamField("@EXCHANGESTATE","EXCHANGESTATE"),
												new ParamField("@EXCHANGETIME","EXCHANGETIME"),
												new ParamField("@MARK","MARK"),
												new ParamField("@OFFICEID","OFFICEID"),
												new ParamField("@STOREROOMID","STOREROOMID"),
												new ParamField("@TABLEMAKERID","TABLEMAKERID"),
                                                new ParamField("@EXCHANGEDATE","EXCHANGEDATE"),
                                                new ParamField("@RETURNSTATE","RETURNSTATE"),
                                                new ParamField("@BORROWRENO","BORROWRENO")
											};

                // Unlike the detail loop, this loop has no RowState filter, so every master row in
                // the table is sent through the INSERT.
                foreach (DataRow dr in entityData.Tables["PRS_INOUTBORROWRECORD"].Rows)
                {
                    // A zero count stops the method before any detail row is written.
                    i = data.ExecuteNonQuery(dr, ss);
                    //如果插入不成功，则提升异常
                    if (0 == i)
                    {
                        // The handler below catches this and wraps it again, so callers see a
                        // LogonException with this message text.
                        throw new Exception("数据插入失败！");
                    }
                }

                /// 向 PRS_INOUTBORROWDETAIL表插入新的数据记录。
                
                ss.SqlString = @"INSERT INTO PRS_INOUTBORROWDETAIL(AMOUNT, BATCHSERIAL, DESINFECTIONPRICE, EXCHANGENO,"
                                +"EXCHANGESMALLNO, MONEY, PACKAGEID, PROVIDEPRICE,RETURNAMOUNT ) values ( @AMOUNT, @BATCHSERIAL, @DESINFECTIONPRICE,"
                                +"@EXCHANGENO, @EXCHANGESMALLNO, @MONEY, @PACKAGEID, @PROVIDEPRICE,@RETURNAMOUNT)"
                    ;

                // RETURNAMOUNT is taken from the row, so a new detail line starts with whatever
                // returned quantity the caller put in the DataSet.
                ss.ParamFields = new ParamField[]
                                     {
                                       new ParamField("@AMOUNT","AMOUNT"),
                                        new ParamField("@BATCHSERIAL","BATCHSERIAL"),
                                        new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
                                        new ParamField("@EXCHANGENO","EXCHANGENO"),
                                        new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO"),
                                        new ParamField("@MONEY","MONEY"),
                                        new ParamField("@PACKAGEID","PACKAGEID"),
                                        new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                                        new ParamField("@RETURNAMOUNT","RETURNAMOUNT")
                                     };

                // The detail table must exist in entityData under this exact name. If it does not,
                // the DataTableCollection indexer returns null and the loop throws, after the
                // master rows have already been inserted.
                foreach (DataRow dr in entityData.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                {
                    // Rows removed from the DataSet before saving are skipped, because a Deleted
                    // row has nothing to insert.
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    // Reuses the same SqlStruct, which now carries the detail INSERT and its nine
                    // parameters.
                    i = data.ExecuteNonQuery(dr, ss);
                    //如果插入不成功，则提升异常
                    if (0 == i)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, whether a zero count or an ADO.NET exception, leaves the method
                // as a LogonException with the original exception kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新数据库中的一条数据记录
        /// </summary>
        /// <param name="entityData">实体数据集。</param>
        public void updateEntity(DataSet entityData)
        {
            // Saves edits to an existing slip. The master rows are updated only if the first
            // master row is Modified. Each detail row is then inserted, deleted or updated
            // according to its RowState, and Unchanged rows are skipped. The master table must
            // hold at least one row, because Rows[0] is read unconditionally. Exceptions are
            // rethrown rather than wrapped, so callers see the original type, including the
            // LogonException raised for a zero count.
            try
            {
                int i = 0;
                SqlStruct ss = new SqlStruct();

                /// 更新 PRS_INOUTBORROWRECORD表的数据记录。
                DataRow record = entityData.Tables["PRS_INOUTBORROWRECORD"].Rows[0];

                // Only the first row's state decides. If it is Modified, every row in the master
                // table goes through the UPDATE. If it is Unchanged, no master row is written,
                // even when a later row was edited.
                if (record.RowState == DataRowState.Modified)
                {
                    // EXCHANGENO serves only as the WHERE key here. EXCHANGEDATE, RETURNSTATE and
                    // BORROWRENO are not in the SET list, so this path never changes them.
                    ss.ParamFields = new ParamField[]{
												new ParamField("@ACCEPTPERSON","ACCEPTPERSON"),
												new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID"),
												new ParamField("@AUDITINGTIME","AUDITINGTIME"),
												new ParamField("@EXCHANGEMODE","EXCHANGEMODE"),
												new ParamField("@EXCHANGESTATE","EXCHANGESTATE"),
												new ParamField("@EXCHANGETIME","EXCHANGETIME"),
												new ParamField("@MARK","MARK"),
												new ParamField("@OFFICEID","OFFICEID"),
												new ParamField("@STOREROOMID","STOREROOMID"),
												new ParamField("@TABLEMAKERID","TABLEMAKERID"),
												new ParamField("@EXCHANGENO","EXCHANGENO")
											};

                    ss.SqlString = @"UPDATE PRS_INOUTBORROWRECORD " 
                                   + @"SET ACCEPTPERSON=@ACCEPTPERSON," 
                                        + @"AUDITINGPERSONID=@AUDITINGPERSONID," 
                                        + @"AUDITINGTIME=@AUDITINGTIME," 
                                        + @"EXCHANGEMODE=@EXCHANGEMODE," 
                                        + @"EXCHANGESTATE=@EXCHANGESTATE," 
                                        + @"EXCHANGETIME=@EXCHANGETIME," 
                                        + @"MARK=@MARK," 
                                        + @"OFFICEID=@OFFICEID," 
                                        + @"STOREROOMID=@STOREROOMID," 
                                        + @"TABLEMAKERID=@TABLEMAKERID " 
                                   + @"where  EXCHANGENO=@EXCHANGENO " 
                        ;

                    // A zero count means no master row with that EXCHANGENO exists. It aborts the
                    // method before any detail row is processed.
                    foreach (DataRow dr in entityData.Tables["PRS_INOUTBORROWRECORD"].Rows)
                    {
                        //当DataSet的RowStatus为Modified时有效
                        i = data.ExecuteNonQuery(dr, ss);
                        //如果更新不成功，则提升异常
                        if (0 == i)
                        {
                            throw new Exception("数据更新失败！");
                        }
                    }
                }

                /// 向 PRS_INOUTBORROWDETAIL表插入,删除,更新新的数据。
                string insertSql = @"INSERT INTO PRS_INOUTBORROWDETAIL(AMOUNT, BATCHSERIAL, DESINFECTIONPRICE, " 
                                        + @" MONEY, PACKAGEID, PROVIDEPRICE, EXCHANGENO,EXCHANGESMALLNO ) values ( @AMOUNT, @BATCHSERIAL, @DESINFECTIONPRICE, " 
                                        + @" @MONEY, @PACKAGEID, @PROVIDEPRICE,@EXCHANGENO,@EXCHANGESMALLNO)"
                    ;

                // Deletes by the composite key EXCHANGENO plus EXCHANGESMALLNO, so exactly the one
                // detail line is targeted.
                string deleteSql = @"DELETE FROM PRS_INOUTBORROWDETAIL WHERE EXCHANGENO = @EXCHANGENO AND EXCHANGESMALLNO = @EXCHANGESMALLNO";

                // EXCHANGENO and EXCHANGESMALLNO appear only in the WHERE clause, so an update
                // never moves a line to another slip or sequence number. RETURNAMOUNT is not
                // written here either.
                string updateSql = @"UPDATE PRS_INOUTBORROWDETAIL " 
                                  + @"SET AMOUNT=@AMOUNT," 
                                    +@"BATCHSERIAL=@BATCHSERIAL," 
                                    + @"DESINFECTIONPRICE=@DESINFECTIONPRICE," 
                                    + @"MONEY=@MONEY," 
                                    + @"PACKAGEID=@PACKAGEID," 
                                    + @"PROVIDEPRICE=@PROVIDEPRICE " 
                                + @"WHERE  EXCHANGENO=@EXCHANGENO and EXCHANGESMALLNO=@EXCHANGESMALLNO "
                    ;

                // Shared by the detail insert and the detail update, which use the same eight
                // parameter names. insertSql does not list RETURNAMOUNT, so lines added through
                // this method leave that column unset by the statement.
                ParamField[] ips0 = new ParamField[]{
													new ParamField("@AMOUNT","AMOUNT"),
													new ParamField("@BATCHSERIAL","BATCHSERIAL"),
													new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE"),
													new ParamField("@MONEY","MONEY"),
													new ParamField("@PACKAGEID","PACKAGEID"),
													new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
													new ParamField("@EXCHANGENO","EXCHANGENO"),
													new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO")
												};
                // Key-only parameter list for deleteSql.
                ParamField[] ips1 = new ParamField[]{
													new ParamField("@EXCHANGENO","EXCHANGENO"),
													new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO")
												};

                // Walks the detail rows in table order. Each case sets both SqlString and
                // ParamFields before executing, because the one SqlStruct is shared by rows in
                // different states.
                foreach (DataRow dr in entityData.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                {
                    //当DataSet的RowStatus为Added,Modified,Deleted时有效
                    switch (dr.RowState)
                    {
                        // Added rows are new lines for this slip and are written with insertSql.
                        case DataRowState.Added:
                            ss.SqlString = insertSql;
                            ss.ParamFields = ips0;
                            i = data.ExecuteNonQuery(dr, ss);
                            // A zero count throws a LogonException directly. The catch below
                            // rethrows it unchanged.
                            if (i == 0) { throw new LogonException("插入没有成功"); }
                            break;
                        case DataRowState.Deleted:
                            ss.SqlString = deleteSql;
                            ss.ParamFields = ips1;

                            // ADO.NET does not allow reading the current values of a Deleted row.
                            // RejectChanges restores the row's original values and sets it back to
                            // Unchanged, which makes EXCHANGENO and EXCHANGESMALLNO readable for
                            // the DELETE. After this, the row stays in the DataSet as Unchanged
                            // rather than Deleted.
                            dr.RejectChanges();
                            i = data.ExecuteNonQuery(dr, ss);
                            if (i == 0) { throw new LogonException("删除没有成功"); }
                            break;
                        // Modified rows are written with updateSql, keyed on the line's current
                        // EXCHANGENO and EXCHANGESMALLNO values.
                        case DataRowState.Modified:
                            ss.SqlString = updateSql;
                            ss.ParamFields = ips0;
                            i = data.ExecuteNonQuery(dr, ss);
                            if (i == 0) { throw new LogonException("更新没有成功"); }
                            break;
                        // Unchanged rows, and any other state, produce no statement.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除数据库中的一条记录。
        /// </summary>
        /// <param name="entityData">实体数据集。</param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletes the master rows and then the detail rows listed in entityData, one statement
            // per row, with no RowState check. Each statement must affect a row. For example, a
            // detail row whose line is already gone gives a zero count and stops the method after
            // the master deletes have run. Failures are wrapped in LogonException.
            try
            {
                int i = 0;
                SqlStruct ss = new SqlStruct();

                /// 删除 PRS_INOUTBORROWRECORD表中的数据记录
                ss.SqlString = "DELETE FROM PRS_INOUTBORROWRECORD " 
                                + " WHERE EXCHANGENO=@EXCHANGENO " 
                                + " ";
                ss.ParamFields = new ParamField[]{
												new ParamField("@EXCHANGENO","EXCHANGENO")
											};

                // Each master row is deleted by EXCHANGENO alone. Its detail lines are removed
                // only by the second loop, one DataRow at a time.
                foreach (DataRow dr in entityData.Tables["PRS_INOUTBORROWRECORD"].Rows)
                {
                    i = data.ExecuteNonQuery(dr, ss);
                    //如果删除不成功，则提升异常
                    if (i == 0) { throw new LogonException("删除没有成功"); }
                }

                ///删除 PRS_INOUTBORROWDETAIL表中的数据记录

                ss.SqlString = "DELETE FROM PRS_INOUTBORROWDETAIL " 
                                + @"WHERE EXCHANGENO=@EXCHANGENO AND EXCHANGESMALLNO=@EXCHANGESMALLNO " 
                                + @" ";
                // Each detail line is matched by its composite key, so each DataRow removes at
                // most that one line.
                ss.ParamFields = new ParamField[]{
                                new ParamField("@EXCHANGENO","EXCHANGENO"),
                                                         new ParamField("@EXCHANGESMALLNO","EXCHANGESMALLNO")
											};

                foreach (DataRow dr in entityData.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                {
                    i = data.ExecuteNonQuery(dr, ss);
                    //如果删除不成功，则提升异常
                    if (i == 0) { throw new LogonException("删除没有成功"); }
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure, whether a zero count or another exception, in a
                // LogonException that keeps the original as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除数据库中的一条记录。
        /// </summary>
        /// <param name="exchangeNo">交接单号</param>
        public void deleteEntity(string exchangeNo)
        {
            // Deletes a whole slip by its number: the master row first, then all of its detail
            // lines in one statement. The same parameter collection, holding only @EXCHANGENO, is
            // used for both statements. A slip with no detail lines makes the second delete return
            // zero, which throws after the master row is already deleted.
            try
            {
                int i = 0;
                string strSQL = "";

                QueryParameterCollection parameters = new QueryParameterCollection();

                /// 删除 PRS_INOUTBORROWRECORD表中的数据记录
                strSQL = "DELETE FROM PRS_INOUTBORROWRECORD " 
                         + " WHERE EXCHANGENO=@EXCHANGENO " 
                         + " ";

                parameters.Add("@EXCHANGENO", exchangeNo);
                i = data.ExecuteNonQuery(strSQL, parameters);
                //如果删除不成功，则提升异常
                if (i == 0) { throw new LogonException("删除没有成功"); }

                ///删除 PRS_INOUTBORROWDETAIL表中的数据记录

                strSQL = "DELETE FROM PRS_INOUTBORROWDETAIL" + " WHERE EXCHANGENO=@EXCHANGENO  ";

                // Removes every line of the slip at once, unlike the DataSet overload, which
                // deletes line by line.
                i = data.ExecuteNonQuery(strSQL, parameters);
                //如果删除不成功，则提升异常
                if (i == 0) { throw new LogonException("删除没有成功"); }
            }
            catch (Exception ex)
            {
                // Both zero-count failures arrive here and are wrapped again, keeping the first
                // LogonException as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按照主键查找实体对象数据集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Loads one master row, using the first element of KeyValue as the key, into a table
            // named PRS_INOUTBORROWRECORD. Other elements are ignored. An empty list throws
            // ArgumentOutOfRangeException, which is rethrown. The column list leaves out
            // EXCHANGEDATE, RETURNSTATE and BORROWRENO, so the returned row lacks them.
            try
            {
                string strSql = "";
                strSql = "SELECT ACCEPTPERSON,AUDITINGPERSONID,AUDITINGTIME,EXCHANGEMODE,EXCHANGENO,EXCHANGESTATE,"
                            + "EXCHANGETIME,MARK,OFFICEID,STOREROOMID,TABLEMAKERID"
                            + " from PRS_INOUTBORROWRECORD WHERE EXCHANGENO=@EXCHANGENO";
                Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection(1);
                parameters.Add("@EXCHANGENO", KeyValue[0]);

                DataSet outEmployeePersonInfo = new DataSet();
                data.ExecuteDataset(strSql, parameters, outEmployeePersonInfo, "PRS_INOUTBORROWRECORD");

                return outEmployeePersonInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照主键查找实体对象数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Runs the same query as the ArrayList overload, with the key passed directly as the
            // parameter value.
            try
            {
                string strSql = "SELECT ACCEPTPERSON,AUDITINGPERSONID,AUDITINGTIME,EXCHANGEMODE,EXCHANGENO,EXCHANGESTATE,"
                                + "EXCHANGETIME,MARK,OFFICEID,STOREROOMID,TABLEMAKERID "
                                + "FROM PRS_INOUTBORROWRECORD " 
                                + " WHERE " 
                                + " EXCHANGENO=@EXCHANGENO"
                    ; 
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@EXCHANGENO", strKeyValue);

                DataSet outEmployeePersonInfo = new DataSet();
                data.ExecuteDataset(strSql, parameters, outEmployeePersonInfo, "PRS_INOUTBORROWRECORD");
                return outEmployeePersonInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 返回一个空的实体对象数据集（用于进行主从表操作）。
        /// </summary>
        /// <returns>返回一个空的结构集。</returns>
        /// <remarks>
        ///  1、该方法主要用在主从表操作中，返回一个空的子表结构集；
        ///	 2、该方法可以从ADO.NET类库Connection数据集SchemaTable中获取空的结构集，
        ///		也可以由设计器和工具生成，也可以根据查询条件返回一个空的结构集；
        ///  3、该方法必须实现。
        /// </remarks>
        public DataSet FindAll()
        {
            // Runs the SELECT with no WHERE clause, so every master row is loaded, with the same
            // eleven columns as FindByPrimaryKey.
            try
            {
                string strSql = "";
                strSql = "SELECT ACCEPTPERSON,AUDITINGPERSONID,AUDITINGTIME,EXCHANGEMODE,EXCHANGENO,EXCHANGESTATE,"
                    + "EXCHANGETIME,MARK,OFFICEID,STOREROOMID,TABLEMAKERID"
                    + " " 
                    + "from PRS_INOUTBORROWRECORD";

                DataSet outEmployeePersonInfo = new DataSet();
                data.ExecuteDataset(strSql, outEmployeePersonInfo, "PRS_INOUTBORROWRECORD");
                return outEmployeePersonInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按照主键删除实体对象数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Deletes only the master row. Detail lines with the same EXCHANGENO remain, and the
            // affected-row count is ignored, so a key that matches nothing raises no error.
            try
            {
                string strSql = "Delete " 
                                + "FROM PRS_INOUTBORROWRECORD " 
                                + " WHERE " 
                                + " EXCHANGENO=@EXCHANGENO"
                    ; 
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@EXCHANGENO", strKeyValue);

                data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找供应室之间的借物单或归还单
        /// </summary>
        /// <param name="storeroomId">发出物资</param>
        /// <param name="exchangeMode">借物单还是归还单</param>
        /// <param name="exchangeState">单据状态</param>
        /// <returns></returns>
        public DataSet FindExchangeInfo(string storeroomId, string exchangeMode, int exchangeState)
        {
            // Lists the slips of one mode and state issued by one supply room, highest slip number
            // first. The two T_OFFICE joins turn STOREROOMID and OFFICEID into office names,
            // returned as STOREROOM and OFFICE. Because these are inner joins, a slip whose ID has
            // no matching T_OFFICE row is left out.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT P.*,A.OFFICE  STOREROOM,B.OFFICE  OFFICE FROM PRS_INOUTBORROWRECORD P,T_OFFICE A,T_OFFICE  B" 
                            + " WHERE P.EXCHANGEMODE = @EXCHANGEMODE "
                            + "AND P.EXCHANGESTATE = @EXCHANGESTATE " 
                            + "AND P.STOREROOMID = A.OFFICEID " 
                            + "AND P.OFFICEID = B.OFFICEID " 
                            + "AND P.STOREROOMID = @STOREROOMID ORDER BY P.EXCHANGENO DESC";

                parameters.Add("@EXCHANGEMODE", exchangeMode);
                parameters.Add("@EXCHANGESTATE", exchangeState);
                parameters.Add("@STOREROOMID", storeroomId);
                // This overload takes the filled DataSet back from ExecuteDataset and passes no
                // table name, so the result table gets whatever name that call assigns.
                ds = data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 查找供应室之间的借物单或归还单
        /// </summary>
        /// <param name="exchangeNo">交接单号</param>
        /// <param name="exchangeState">交接单状态</param>
        /// <returns></returns>
        public DataSet FindExchangeInfo(string exchangeNo, int exchangeState)
        {
            // Loads one slip into the typed InOutBorrowRecordData. The master row is filtered by
            // number and state and comes with the table maker's OPERATORNAME and both office
            // names. Every detail line is then loaded, joined to its package dictionary entry. The
            // detail query ignores exchangeState, so detail lines are loaded even when no master
            // row matched that state.
            try
            {
                string strSql = "";
                InOutBorrowRecordData ds = new InOutBorrowRecordData();
                // Separate collections are used so the detail query receives only @EXCHANGENO.
                QueryParameterCollection recordParameters = new QueryParameterCollection(2);
                QueryParameterCollection detailParameters = new QueryParameterCollection(1);
                strSql = "SELECT P.*,TP.OPERATORNAME,A.OFFICE  STOREROOM,B.OFFICE FROM PRS_INOUTBORROWRECORD P,T_OPERATOR " 
                            + " TP,T_OFFICE A,T_OFFICE  B WHERE P.EXCHANGENO = @EXCHANGENO " 
                            + "AND P.EXCHANGESTATE = @EXCHANGESTATE AND P.TABLEMAKERID = TP.OPERATORID " 
                            + "AND P.STOREROOMID = A.OFFICEID AND P.OFFICEID = B.OFFICEID";
                recordParameters.Add("@EXCHANGENO", exchangeNo);
                recordParameters.Add("@EXCHANGESTATE", exchangeState);
                data.ExecuteDataset(strSql, recordParameters, ds, "PRS_INOUTBORROWRECORD");

                strSql = "SELECT P.*,D.* " 
                            + "FROM PRS_INOUTBORROWDETAIL P,PRS_PACKAGEDICTIONARY_RECORD " 
                            + "D WHERE P.PACKAGEID = D.PACKAGEID AND P.EXCHANGENO = @EXCHANGENO";
                detailParameters.Add("@EXCHANGENO", exchangeNo);
                data.ExecuteDataset(strSql, detailParameters, ds, "PRS_INOUTBORROWDETAIL");

                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找供应室之间的借物单或归还单
        /// </summary>
        /// <param name="exchangeNo">交接单号</param>
        /// <param name="exchangeState">交接单状态</param>
        /// <returns></returns>
        public DataSet FindExchangeInfo(string exchangeNo,string exchangeMode, int exchangeState, string storeroomId)
        {
            // Works like the two-argument overload, except that the detail query depends on
            // exchangeMode and adds quantities from related tables. Only the exact strings "借物单"
            // (borrow slip) and "归还单" (return slip) pick a detail query.
            try
            {
                string strSql = "";
                InOutBorrowRecordData ds = new InOutBorrowRecordData();
                QueryParameterCollection recordParameters = new QueryParameterCollection();
                QueryParameterCollection detailParameters = new QueryParameterCollection();
                strSql = "SELECT P.*,TP.OPERATORNAME,A.OFFICE  STOREROOM,B.OFFICE FROM PRS_INOUTBORROWRECORD P,T_OPERATOR " 
                            + " TP,T_OFFICE A,T_OFFICE  B WHERE P.EXCHANGENO = @EXCHANGENO " 
                            + "AND P.EXCHANGESTATE = @EXCHANGESTATE AND P.TABLEMAKERID = TP.OPERATORID " 
                            + "AND P.STOREROOMID = A.OFFICEID AND P.OFFICEID = B.OFFICEID";
                recordParameters.Add("@EXCHANGENO", exchangeNo);
                recordParameters.Add("@EXCHANGESTATE", exchangeState);
                data.ExecuteDataset(strSql, recordParameters, ds, "PRS_INOUTBORROWRECORD");

                // Cleared so the same collection cannot carry the master parameters into the
                // detail query; the detail query uses detailParameters.
                recordParameters.Clear();

                // For a borrow slip, each line is joined to PRS_PACKAGESTOREROOMSTORAGE for the
                // same package and batch where STOREROOMID and BELONGOFFICEID both equal
                // storeroomId. This adds the stock quantity as STORAGEAMOUNT, plus VALIDITYDATE. A
                // line with no matching stock row is dropped by the inner join.
                if("借物单" == exchangeMode)
                { 
                    strSql = "SELECT P.*,D.*,M.AMOUNT  STORAGEAMOUNT,M.VALIDITYDATE"
                         + " FROM PRS_INOUTBORROWDETAIL P,PRS_PACKAGEDICTIONARY_RECORD"
                         + " D,PRS_PACKAGESTOREROOMSTORAGE M WHERE P.PACKAGEID = D.PACKAGEID AND P.EXCHANGENO = @EXCHANGENO "
                         + " AND P.PACKAGEID = M.PACKAGEID AND P.BATCHSERIAL = M.BATCHSERIAL AND M.STOREROOMID = @STOREROOMID"
                         + " AND M.BELONGOFFICEID = @STOREROOMID "
                        ;
                    detailParameters.Add("@EXCHANGENO", exchangeNo);
                    detailParameters.Add("@STOREROOMID", storeroomId);
                }
                // For a return slip, PR gives this slip's BORROWRENO, and A is the matching line
                // of that referenced borrow slip with the same package and batch. STORAGEAMOUNT is
                // therefore the borrowed amount, and A.RETURNAMOUNT is what has already been
                // returned. Example: a line borrowed as 10 with 4 returned gives STORAGEAMOUNT 10
                // and RETURNAMOUNT 4.
                if ("归还单" == exchangeMode)
                {

                    strSql = "SELECT P.*,D.*,A.AMOUNT  STORAGEAMOUNT,A.RETURNAMOUNT  " 
                           + "FROM PRS_INOUTBORROWDETAIL P,PRS_PACKAGEDICTIONARY_RECORD" 
                           + " D,PRS_INOUTBORROWRECORD  PR,PRS_INOUTBORROWDETAIL A WHERE P.PACKAGEID = D.PACKAGEID " 
                           + "AND P.EXCHANGENO = @EXCHANGENO AND P.EXCHANGENO = PR.EXCHANGENO AND PR.BORROWRENO = " 
                           + "A.EXCHANGENO AND P.PACKAGEID = A.PACKAGEID AND P.BATCHSERIAL = A.BATCHSERIAL"
                       ;
                    detailParameters.Add("@EXCHANGENO", exchangeNo);
                }

                // Fills the detail table of the same typed DataSet that already holds the master
                // row.
                data.ExecuteDataset(strSql, detailParameters, ds, "PRS_INOUTBORROWDETAIL");
                
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet FindExchangeData(string exchangeNo, string exchangeMode, int exchangeState)
        {
            try
            {
                string strSql = "";
                InOutBorrowRecordData ds = new InOutBorrowRecordData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT P.*,TP.OPERATORNAME,A.OFFICE  STOREROOM,B.OFFICE FROM PRS_INOUTBORROWRECORD P,T_OPERATOR " + " TP,T_OFFICE A,T_OFFICE  B WHERE P.EXCHANGENO = @EXCHANGENO " + "AND P.EXCHANGESTATE = @EXCHANGESTATE AND P.TABLEMAKERID = TP.OPERATORID " + "AND P.STOREROOMID = A.OFFICEID AND P.OFFICEID = B.OFFICEID";
                parameters.Add("@EXCHANGENO", exchangeNo);
                parameters.Add("@EXCHANGESTATE", exchangeState);
                data.ExecuteDataset(strSql, parameters, ds, "PRS_INOUTBORROWRECORD");

                // Cleared so @EXCHANGESTATE is not sent with the detail query, which takes only
                // @EXCHANGENO.
                parameters.Clear();

                // For a borrow slip, storage M is matched to the slip's own STOREROOMID through
                // PR, so no storeroom parameter is needed. There is no VALIDITYDATE column and no
                // BELONGOFFICEID filter here.
                if ("借物单" == exchangeMode)
                {
                    strSql = "SELECT P.*,D.*,m.AMOUNT  STORAGEAMOUNT FROM PRS_INOUTBORROWDETAIL P,PRS_PACKAGEDICTIONARY_RECORD"
                         + " D,PRS_PACKAGESTOREROOMSTORAGE M,PRS_INOUTBORROWRECORD PR WHERE P.PACKAGEID = D.PACKAGEID AND P.EXCHANGENO = @EXCHANGENO "
                         + " AND P.PACKAGEID = M.PACKAGEID AND P.BATCHSERIAL = M.BATCHSERIAL AND P.EXCHANGENO = PR.EXCHANGENO AND M.STOREROOMID = PR.STOREROOMID";
                }

                // For a return slip, the link to the borrowed line A is the same as in
                // FindExchangeInfo. PRS_PACKAGECOUNTSTORAGE S is added for the package at the
                // slip's OFFICEID and returned as STOAMOUNT. P's columns are listed explicitly
                // without P.RETURNAMOUNT, so the only RETURNAMOUNT in the result is the borrowed
                // line's.
                if ("归还单" == exchangeMode)
                {
                    strSql = "SELECT P.EXCHANGENO,P.EXCHANGESMALLNO,P.BATCHSERIAL,P.AMOUNT,P.PROVIDEPRICE,P.DESINFECTIONPRICE,P.MONEY,P.PACKAGEID,D.*,A.AMOUNT  STORAGEAMOUNT,A.RETURNAMOUNT,S.AMOUNT STOAMOUNT "
                         + "FROM PRS_INOUTBORROWDETAIL P,PRS_PACKAGEDICTIONARY_RECORD" 
                         + " D,PRS_INOUTBORROWRECORD  PR,PRS_INOUTBORROWDETAIL A,PRS_PACKAGECOUNTSTORAGE S WHERE P.PACKAGEID = D.PACKAGEID "
                        + "AND P.EXCHANGENO = @EXCHANGENO AND P.EXCHANGENO = PR.EXCHANGENO AND PR.BORROWRENO = A.EXCHANGENO " 
                        + "AND P.PACKAGEID = A.PACKAGEID AND P.BATCHSERIAL = A.BATCHSERIAL AND P.PACKAGEID = S.PACKAGEID AND PR.OFFICEID = S.OFFICEID ";
                }

                // Added after both branches, because both detail queries need @EXCHANGENO.
                parameters.Add("@EXCHANGENO", exchangeNo);

                data.ExecuteDataset(strSql, parameters, ds, "PRS_INOUTBORROWDETAIL");

                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询借物单审核状态和审核标识
        /// </summary>
        /// <param name="exchangeNo">借物单号</param>
        /// <returns>审核状态</returns>
        public string FindAuditStateMark(string exchangeNo)
        {
            // Reads one slip's EXCHANGESTATE through ExecuteScalar and converts it to a string.
            // Any failure is wrapped in LogonException.
            try
            {
                string exchangeState = string.Empty;
                string strSql;

                QueryParameterCollection qpc = new QueryParameterCollection();

                strSql = "SELECT EXCHANGESTATE FROM PRS_INOUTBORROWRECORD "
                       + " WHERE EXCHANGENO = @EXCHANGENO";

                qpc.Add("@EXCHANGENO", exchangeNo);

                // ToString turns the stored state into text, so callers compare the result against
                // strings such as "1".
                exchangeState = data.ExecuteScalar(strSql, qpc).ToString();

                return exchangeState;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 设置物品请领单状态为已审核
        /// </summary>
        /// <param name="exchangeNo">单据编号</param>
        /// <param name="auditingPersonId">审核人ID</param>
        /// <param name="operateDate">审核时间</param>
        public void ExchangeAuditing(string exchangeNo, string auditingPersonId, DateTime operateDate)
        {
            // Marks one slip as audited by setting EXCHANGESTATE to 1 and recording the auditor
            // and time. A zero count means no slip has that number, and it throws. The handler
            // wraps that LogonException in another one, so the same message appears on both
            // levels.
            try
            {
                string strSql = "";
                strSql = "UPDATE PRS_INOUTBORROWRECORD "
                    + "SET EXCHANGESTATE=1,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME "
                    + "WHERE EXCHANGENO=@EXCHANGENO";

                //定义数据命令

                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@AUDITINGPERSONID",auditingPersonId);
                qpc.Add("@AUDITINGTIME",operateDate);
                qpc.Add("@EXCHANGENO",exchangeNo);

                int f = 0;
                f = data.ExecuteNonQuery(strSql, qpc);

                //如果修改不成功，则提升异常

                if (f == 0) { throw new LogonException("更新没有成功"); }
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }        
        }

        /// <summary>
        /// 查找供应室的归还登记单
        /// </summary>
        /// <param name="storeroomId">供应室ID</param>
        /// <returns></returns>
        public DataSet FindBorrowInfo(string storeroomId,string officeId, string exchangeMode, int exchangeState, int returnState)
        {
            // Lists master rows only, with no detail lines, for one supply room and office with a
            // given mode, state and exact returnState, in ascending EXCHANGENO order.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT P.* FROM PRS_INOUTBORROWRECORD P WHERE P.EXCHANGEMODE = @EXCHANGEMODE AND "
                    +"P.EXCHANGESTATE = @EXCHANGESTATE AND P.STOREROOMID = @STOREROOMID AND "
                    + "P.OFFICEID = @OFFICEID AND P.RETURNSTATE = @RETURNSTATE ORDER BY P.EXCHANGENO";

                parameters.Add("@EXCHANGEMODE", exchangeMode);
                parameters.Add("@EXCHANGESTATE", exchangeState);
                parameters.Add("@STOREROOMID", storeroomId);
                parameters.Add("@OFFICEID", officeId);
                parameters.Add("@RETURNSTATE", returnState);
                ds = data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找供应室的归还登记单
        /// </summary>
        /// <param name="storeroomId">供应室ID</param>
        /// <returns></returns>
        public DataSet FindBorrowInfo(string storeroomId, string officeId, string exchangeMode, int exchangeState)
        {
            // Works like the five-argument overload, but fixes RETURNSTATE to 0 or 2. Slips with
            // RETURNSTATE 1, the value the one-argument UpdateReturnState writes, are left out.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT P.* FROM PRS_INOUTBORROWRECORD P WHERE P.EXCHANGEMODE = @EXCHANGEMODE AND "
                    + "P.EXCHANGESTATE = @EXCHANGESTATE AND P.STOREROOMID = @STOREROOMID AND "
                    + "P.OFFICEID = @OFFICEID AND (P.RETURNSTATE = 0 OR P.RETURNSTATE = 2) ORDER BY P.EXCHANGENO";

                parameters.Add("@EXCHANGEMODE", exchangeMode);
                parameters.Add("@EXCHANGESTATE", exchangeState);
                parameters.Add("@STOREROOMID", storeroomId);
                parameters.Add("@OFFICEID", officeId);
                ds = data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按借物单号查找供应室的归还登记单
        /// </summary>
        /// <param name="exchangeNo">借物单号</param>
        /// <returns></returns>
        public DataSet FindBorrowInfo(string exchangeNo, int exchangeState, int returnState)
        {
            // Loads one slip's detail lines that are still outstanding, meaning RETURNAMOUNT is
            // below AMOUNT. Each line comes with its package dictionary columns and with the
            // quantity held at the slip's OFFICEID in PRS_PACKAGECOUNTSTORAGE as STOAMOUNT, sorted
            // by PACKAGENAME. Example: a line with AMOUNT 5 and RETURNAMOUNT 3 is included, while
            // one with 5 and 5 is not. A line with no count-storage row for that office is dropped
            // by the inner join.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT PL.*,A.*,S.AMOUNT AS STOAMOUNT " 
                         + "  FROM PRS_INOUTBORROWRECORD  PR,PRS_INOUTBORROWDETAIL  PL,PRS_PACKAGEDICTIONARY_RECORD A,PRS_PACKAGECOUNTSTORAGE S WHERE PR.EXCHANGENO = PL.EXCHANGENO "
                        + "AND PL.RETURNAMOUNT < PL.AMOUNT AND PL.PACKAGEID = A.PACKAGEID AND PR.EXCHANGESTATE = @EXCHANGESTATE "
                        + "AND PR.RETURNSTATE = @RETURNSTATE  AND PR.EXCHANGENO = @EXCHANGENO AND PL.PACKAGEID = S.PACKAGEID "
                        + "AND PR.OFFICEID = S.OFFICEID ORDER BY A.PACKAGENAME";

                parameters.Add("@EXCHANGESTATE", exchangeState);
                parameters.Add("@RETURNSTATE", returnState);
                parameters.Add("@EXCHANGENO", exchangeNo);
                ds = data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按借物单号查找供应室的归还登记单
        /// </summary>
        /// <param name="exchangeNo">借物单号</param>
        /// <returns></returns>
        public DataSet FindBorrowInfo(string exchangeNo, string packageId, string batchserial)
        {
            // Loads the rows for one package and batch on one slip by joining master and detail
            // with SELECT *, so the result carries the columns of both tables, and EXCHANGENO
            // comes from each of them.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT * FROM PRS_INOUTBORROWRECORD "
                        + " PR,PRS_INOUTBORROWDETAIL  PL WHERE PR.EXCHANGENO = PL.EXCHANGENO " 
                        + "AND PR.EXCHANGENO = @EXCHANGENO AND PL.PACKAGEID = @PACKAGEID AND PL.BATCHSERIAL = @BATCHSERIAL";

                parameters.Add("@EXCHANGENO", exchangeNo);
                parameters.Add("@PACKAGEID", packageId);
                parameters.Add("@BATCHSERIAL", batchserial);
                // The DataSet passed in is filled in place, so the return value of ExecuteDataset
                // is not needed.
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找供应室未归还完的借物明细
        /// </summary>
        /// <param name="storeroomId">供应室ID</param>
        /// <returns></returns>
        public DataSet FindBorrowInfo(int exchangeState, string exchangeMode, string storeroomId, string officeId)
        {
            // Lists outstanding detail lines, where RETURNAMOUNT is below AMOUNT, across all slips
            // of one mode and state from one supply room to one office whose RETURNSTATE is 0 or
            // 2. Each line comes with its package dictionary columns, in slip-number order. In
            // this overload the integer comes first, which is what separates it from the
            // string-first four-argument overload at the call site.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT PL.*,A.*  " 
                         + "FROM PRS_INOUTBORROWRECORD  PR,PRS_INOUTBORROWDETAIL  PL,PRS_PACKAGEDICTIONARY_RECORD A"
                         + " WHERE PR.EXCHANGENO = PL.EXCHANGENO "
                         + "AND PL.RETURNAMOUNT < PL.AMOUNT AND PL.PACKAGEID = A.PACKAGEID AND PR.EXCHANGESTATE = @EXCHANGESTATE " 
                         + " AND PR.EXCHANGEMODE = @EXCHANGEMODE "
                         + " AND PR.STOREROOMID = @STOREROOMID AND PR.OFFICEID = @OFFICEID "
                         + "AND (PR.RETURNSTATE = 0 OR PR.RETURNSTATE = 2) ORDER BY PR.EXCHANGENO";

                parameters.Add("@EXCHANGESTATE", exchangeState);
                parameters.Add("@EXCHANGEMODE", exchangeMode);
                parameters.Add("@STOREROOMID", storeroomId);
                parameters.Add("@OFFICEID", officeId);
                ds = data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新归还数量
        /// </summary>
        /// <param name="exchangeNo">借物单号</param>
        /// <param name="smallNo">明细序号</param>
        /// <param name="amount">归还数量</param>
        public void UpdateReturnAmount(string exchangeNo, int smallNo, int amount)
        {
            // Adds amount to the line's RETURNAMOUNT instead of replacing it, so repeated returns
            // accumulate: a line at 2 called with 3 ends at 5. The statement itself does not
            // compare the total against AMOUNT. A zero count, meaning no line has that slip number
            // and sequence, throws.
            try
            {
                int rowsAffected = 0;
                string strSql = "";
                QueryParameterCollection qpc = new QueryParameterCollection();
                strSql = "UPDATE PRS_INOUTBORROWDETAIL SET RETURNAMOUNT = RETURNAMOUNT + @AMOUNT WHERE EXCHANGENO = @EXCHANGENO AND EXCHANGESMALLNO = @SMALLNO";

                qpc.Add("@AMOUNT", amount);
                qpc.Add("@EXCHANGENO", exchangeNo);
                // @SMALLNO binds to the EXCHANGESMALLNO column, even though the parameter name
                // differs from the column name.
                qpc.Add("@SMALLNO", smallNo);
                rowsAffected = data.ExecuteNonQuery(strSql, qpc);

                //如果更新不成功，则提升异常
                if (0 == rowsAffected)
                {
                    throw new LogonException("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断借物单中是否存在未归还的物品
        /// </summary>
        /// <param name="exchangeNo">借物单号</param>
        /// <returns></returns>
        public DataSet FindNotReturnPackage(string exchangeNo)
        {
            // Returns the slip's lines whose RETURNAMOUNT is still below AMOUNT. An empty table
            // tells the caller that every line has RETURNAMOUNT at least equal to AMOUNT.
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                strSql = "SELECT * FROM PRS_INOUTBORROWDETAIL WHERE EXCHANGENO = @EXCHANGENO AND RETURNAMOUNT < AMOUNT";

                qpc.Add("@EXCHANGENO", exchangeNo);
                data.ExecuteDataset(strSql, qpc, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 更新借物单归还状态
        /// </summary>
        /// <param name="exchangeNo">借物单号</param>
        public void UpdateReturnState(string exchangeNo)
        {
            // Sets RETURNSTATE to 1 on the master row, whereas the two-argument overload writes
            // any given value. A zero count throws.
            try
            {
                int rowsAffected = 0;
                string strSql = "";
                QueryParameterCollection qpc = new QueryParameterCollection();
                strSql = "UPDATE PRS_INOUTBORROWRECORD SET RETURNSTATE = 1 WHERE EXCHANGENO = @EXCHANGENO";

                qpc.Add("@EXCHANGENO", exchangeNo);
                rowsAffected = data.ExecuteNonQuery(strSql, qpc);

                //如果更新不成功，则提升异常
                if (0 == rowsAffected)
                {
                    throw new LogonException("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 更新供应室往科室的归还状态
        /// </summary>
        /// <param name="exchangeNo"></param>
        /// <param name="returnState"></param>
        public void UpdateReturnState(string exchangeNo, int returnState)
        {
            // Writes returnState exactly as given, with no check of its value. A zero count
            // throws.
            try
            {
                int rowsAffected = 0;
                string strSql = "";
                QueryParameterCollection qpc = new QueryParameterCollection();
                strSql = "UPDATE PRS_INOUTBORROWRECORD SET RETURNSTATE = @RETURNSTATE WHERE EXCHANGENO = @EXCHANGENO";

                qpc.Add("@RETURNSTATE", returnState);
                qpc.Add("@EXCHANGENO", exchangeNo);
                rowsAffected = data.ExecuteNonQuery(strSql, qpc);

                //如果更新不成功，则提升异常
                if (0 == rowsAffected)
                {
                    throw new LogonException("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 查找供应室之间的借物单或归还单
        /// </summary>
        /// <param name="exchangeNo">交接单号</param>
        /// <param name="exchangeState">交接单状态</param>
        /// <returns></returns>
        public DataSet FindExchangeInfo(string exchangeNo, int exchangeState, string officeID , string belongOfficeID)
        {
            // Loads one slip like the two-argument FindExchangeInfo, but joins the detail lines to
            // PRS_PACKAGELISTSTORAGE for the same package and batch at officeID and
            // belongOfficeID. This adds STORAGEAMOUNT and VALIDITYDATE, and lines without such a
            // storage row are dropped.
            try
            {
                string strSql = "";
                InOutBorrowRecordData ds = new InOutBorrowRecordData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT P.*,TP.OPERATORNAME,A.OFFICE  STOREROOM,B.OFFICE FROM PRS_INOUTBORROWRECORD " 
                         + "P,T_OPERATOR  TP,T_OFFICE A,T_OFFICE  B WHERE P.EXCHANGENO = @EXCHANGENO "
                         + "AND P.EXCHANGESTATE = @EXCHANGESTATE AND P.TABLEMAKERID = TP.OPERATORID " 
                         + "AND P.STOREROOMID = A.OFFICEID AND P.OFFICEID = B.OFFICEID";
                parameters.Add("@EXCHANGENO", exchangeNo);
                parameters.Add("@EXCHANGESTATE", exchangeState);
                data.ExecuteDataset(strSql, parameters, ds, "PRS_INOUTBORROWRECORD");

                // Cleared so the master query's @EXCHANGESTATE is not sent with the detail query.
                parameters.Clear();

                strSql = "SELECT P.*,D.*,M.AMOUNT  STORAGEAMOUNT,M.VALIDITYDATE"
                                + " FROM PRS_INOUTBORROWDETAIL P,PRS_PACKAGEDICTIONARY_RECORD"
                                + " D,PRS_PACKAGELISTSTORAGE M WHERE P.PACKAGEID = D.PACKAGEID AND P.EXCHANGENO = @EXCHANGENO "
                                + " AND P.PACKAGEID = M.PACKAGEID AND P.BATCHSERIAL = M.BATCHSERIAL AND M.OFFICEID = @STOREROOMID"
                                + " AND M.BELONGOFFICEID = @BELONGOFFICEID"
                            ;

                parameters.Add("@EXCHANGENO", exchangeNo);
                // officeID is bound to the parameter named @STOREROOMID, which the SQL compares
                // with M.OFFICEID.
                parameters.Add("@STOREROOMID", officeID);
                parameters.Add("@BELONGOFFICEID", belongOfficeID);

                data.ExecuteDataset(strSql, parameters, ds, "PRS_INOUTBORROWDETAIL");

                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
