/*
 * Saves and queries pharmacy ledger entries in the P_PHARMACYACCOUNTDETAILS table through an
 * injected IDataAccess object, which every method uses to run parameterised SQL. Writes arrive as
 * DataSets. insertEntity inserts every row, updateEntity replays only the pending changes
 * according to each row's state, and deleteEntity deletes by DETAILID. Reads fill either the typed
 * PharmacyAccountDetailsData set or a plain DataSet, covering the latest running balance, grouped
 * ledger lines per year or per day, opening stock values and the latest payment time. Each method
 * rethrows any failure, including its own zero-rows-affected checks, as a LogonException that
 * carries the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// Holds no state besides the shared data-access object, so one instance can serve successive
    /// calls while that object stays usable.
    /// </summary>
    public class PharmacyAccountDetailsDAO : IEntityDAO
    {
        //全局私有的对象数据源
        private IDataAccess data;	
        //缺省构造函数
        public PharmacyAccountDetailsDAO()
        {
        }
        //用具有参数（IDataAccess的子类对象）的构造函数
        public PharmacyAccountDetailsDAO(Sylatro.Data.IDataAccess data)
        {
            // Stored as given. With a null argument, or after the parameterless constructor, every
            // database call fails with a NullReferenceException, which the methods rethrow wrapped
            // in LogonException.
            this.data=data;
        }

        /// <summary>
        /// 插入药房流水帐
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Inserts each row of the P_PHARMACYACCOUNTDETAILS table whatever its RowState. One
            // SqlStruct is reused, and its fifteen parameters are bound from the row's columns of
            // the same names. If the DataSet has no table of that name, the name indexer returns
            // null and the loop fails with a NullReferenceException, which is rethrown wrapped.
            try
            {
                //使用SQL语句
                SqlStruct sqlstuct = new SqlStruct();
                //SQL语句
                sqlstuct.SqlString = "INSERT INTO P_PHARMACYACCOUNTDETAILS (DETAILID,STARTTIME,ENDTIME,VOUCHERNO,SUMMARY,BORROWMONEY,LEADMONEY,"
                    + "BORROWING,BALANCEMONEY,OPERATEDYEAR,PHARMACYID,PAYMENTDATE,OPERATORID,SUBSYSTEM,VOUCHERTYPE) "
                    + "values (@DETAILID,@STARTTIME,@ENDTIME,@VOUCHERNO,@SUMMARY,@BORROWMONEY,@LEADMONEY,"
                    + "@BORROWING,@BALANCEMONEY,@OPERATEDYEAR,@PHARMACYID,@PAYMENTDATE,@OPERATORID,@SUBSYSTEM,@VOUCHERTYPE)";

                //参数部分映射（使用含参数的SQL语句）
                sqlstuct.ParamFields = new Sylatro.Data.ParamField[15] {   
					new Sylatro.Data.ParamField("@DETAILID","DETAILID"),
					new Sylatro.Data.ParamField("@STARTTIME","STARTTIME"),
					new Sylatro.Data.ParamField("@ENDTIME","ENDTIME"),
					new Sylatro.Data.ParamField("@VOUCHERNO","VOUCHERNO"),
					new Sylatro.Data.ParamField("@SUMMARY","SUMMARY"),
					new Sylatro.Data.ParamField("@BORROWMONEY","BORROWMONEY"),
					new Sylatro.Data.ParamField("@LEADMONEY","LEADMONEY"),
					new Sylatro.Data.ParamField("@BORROWING","BORROWING"),
					new Sylatro.Data.ParamField("@BALANCEMONEY","BALANCEMONEY"),
					new Sylatro.Data.ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
					new Sylatro.Data.ParamField("@PHARMACYID","PHARMACYID"),
					new Sylatro.Data.ParamField("@PAYMENTDATE","PAYMENTDATE"),
					new Sylatro.Data.ParamField("@OPERATORID","OPERATORID"),
					new Sylatro.Data.ParamField("@SUBSYSTEM","SUBSYSTEM"),
					new Sylatro.Data.ParamField("@VOUCHERTYPE","VOUCHERTYPE")
                };

                // Holds the number of rows affected by the last insert; zero means the database
                // stored nothing for that row.
                int rank;

                foreach (System.Data.DataRow dr in entityData.Tables["P_PHARMACYACCOUNTDETAILS"].Rows)
                {
                    // Rows whose trimmed PHARMACYID equals "201" are never written, and
                    // GetLastMoney likewise returns 0 for that id without querying. Example: " 201
                    // " is skipped while "2010" is inserted.
                    if (dr["PHARMACYID"].ToString().Trim() == "201")
                    {
                        continue;
                    }
                    rank = data.ExecuteNonQuery(dr, sqlstuct);

                    // A zero count stops the loop, so later rows are not attempted, and rows
                    // inserted by earlier iterations are not undone here.
                    if (0 == rank)
                    {
                        //抛出自定义异常
                        throw new Exception("数据插入失败！");
                    }
                }

                
            }
            catch (Exception exp)
            {
                // Wrapping keeps the original message, so callers see the same text for a
                // zero-count failure as for a database error, and can reach the cause through
                // InnerException.
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 更新药房流水帐
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // Works only on the pending changes of the table and chooses INSERT, DELETE or UPDATE
            // for each row from its RowState. The single SqlStruct has its SQL and parameters
            // replaced in each case before execution.
            try
            {
                //实例化SQL结构对象
                SqlStruct sqlstuct = new SqlStruct();
                //参数映射字段
                Sylatro.Data.ParamField[] paramFields;

                // GetChanges returns a copy holding only Added, Deleted and Modified rows. The
                // caller's DataSet keeps its row states, because this method never calls
                // AcceptChanges on it.
                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when nothing is pending, so an unchanged DataSet ends
                // here without touching the database.
                if (changes == null)
                {
                    return;
                }
                //循环修改数据库中的所有的新改行
                foreach (DataRow rowChange in changes.Tables["P_PHARMACYACCOUNTDETAILS"].Rows)
                {
                    //判断该行自从上次提交后具体的行状态
                    switch (rowChange.RowState)
                    { //增加新行的情况：
                        // Added rows use the same fifteen-column insert as insertEntity, but here
                        // a row with PHARMACYID "201" is inserted too.
                        case DataRowState.Added:
                            //SQL语句
                            sqlstuct.SqlString = "INSERT INTO P_PHARMACYACCOUNTDETAILS (DETAILID,STARTTIME,ENDTIME,VOUCHERNO,SUMMARY,BORROWMONEY,LEADMONEY,"
                                + "BORROWING,BALANCEMONEY,OPERATEDYEAR,PHARMACYID,PAYMENTDATE,OPERATORID,SUBSYSTEM,VOUCHERTYPE) "
                                + "values (@DETAILID,@STARTTIME,@ENDTIME,@VOUCHERNO,@SUMMARY,@BORROWMONEY,@LEADMONEY,"
                                + "@BORROWING,@BALANCEMONEY,@OPERATEDYEAR,@PHARMACYID,@PAYMENTDATE,@OPERATORID,@SUBSYSTEM,@VOUCHERTYPE)";

                            //参数部分映射（使用含参数的SQL语句）
                            //参数映射字段
                            paramFields = new Sylatro.Data.ParamField[15]{
                                new Sylatro.Data.ParamField("@DETAILID","DETAILID"),
                                new Sylatro.Data.ParamField("@STARTTIME","STARTTIME"),
                                new Sylatro.Data.ParamField("@ENDTIME","ENDTIME"),
                                new Sylatro.Data.ParamField("@VOUCHERNO","VOUCHERNO"),
                                new Sylatro.Data.ParamField("@SUMMARY","SUMMARY"),
                                new Sylatro.Data.ParamField("@BORROWMONEY","BORROWMONEY"),
                                new Sylatro.Data.ParamField("@LEADMONEY","LEADMONEY"),
                                new Sylatro.Data.ParamField("@BORROWING","BORROWING"),
                                new Sylatro.Data.ParamField("@BALANCEMONEY","BALANCEMONEY"),
                                new Sylatro.Data.ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
                                new Sylatro.Data.ParamField("@PHARMACYID","PHARMACYID"),
                                new Sylatro.Data.ParamField("@PAYMENTDATE","PAYMENTDATE"),
                                new Sylatro.Data.ParamField("@OPERATORID","OPERATORID"),
                                new Sylatro.Data.ParamField("@SUBSYSTEM","SUBSYSTEM"),
                                new Sylatro.Data.ParamField("@VOUCHERTYPE","VOUCHERTYPE")
                            };
                            // The parameter array is replaced in every case because the DELETE
                            // binds only DETAILID, while INSERT and UPDATE bind all fifteen
                            // columns.
                            sqlstuct.ParamFields = paramFields;
                            //执行插入SQL语句
                            int intRowAffectedOfInsert = data.ExecuteNonQuery(rowChange, sqlstuct);

                            //判断是否插入成功
                            if (0 == intRowAffectedOfInsert)
                            {
                                //抛出自定义异常
                                throw new Exception("数据插入失败！");
                            }
                            break;

                        //删除行的情况：
                        case DataRowState.Deleted:
                            //SQL语句
                            sqlstuct.SqlString = "DELETE FROM P_PHARMACYACCOUNTDETAILS WHERE DETAILID=@DETAILID";

                            //参数部分映射（使用含参数的SQL语句）
                            paramFields = new Sylatro.Data.ParamField[1]{ new Sylatro.Data.ParamField("@DETAILID", "DETAILID")};
                            sqlstuct.ParamFields = paramFields;
                            // In ADO.NET the current values of a Deleted row cannot be read, so
                            // the row is rolled back to its original values to let @DETAILID be
                            // bound. This must come before ExecuteNonQuery, and it affects only
                            // the copy from GetChanges, not the caller's DataSet.
                            rowChange.RejectChanges();
                            //执行删除SQL语句
                            int intRowAffectedOfDelete = data.ExecuteNonQuery(rowChange, sqlstuct);

                            //判断是否删除成功
                            if (0 == intRowAffectedOfDelete)
                            {
                                //抛出自定义异常
                                throw new Exception("数据删除失败！");
                            }
                            break;

                        //修改行的情况：
                        case DataRowState.Modified:
                            //SQL语句
                            sqlstuct.SqlString = "UPDATE P_PHARMACYACCOUNTDETAILS SET STARTTIME=@STARTTIME,ENDTIME=@ENDTIME,"
                                + "VOUCHERNO=@VOUCHERNO,SUMMARY=@SUMMARY,BORROWMONEY=@BORROWMONEY,LEADMONEY=@LEADMONEY,"
                                + "BORROWING=@BORROWING,BALANCEMONEY=@BALANCEMONEY,OPERATEDYEAR=@OPERATEDYEAR,PHARMACYID=@PHARMACYID,"
                                + "PAYMENTDATE=@PAYMENTDATE,OPERATORID=@OPERATORID,SUBSYSTEM=@SUBSYSTEM,"
                                + "VOUCHERTYPE = @VOUCHERTYPE WHERE DETAILID=@DETAILID";

                            //参数部分映射（使用含参数的SQL语句）
                            //参数映射字段
                            paramFields = new Sylatro.Data.ParamField[15]{
                                new Sylatro.Data.ParamField("@STARTTIME","STARTTIME"),
                                new Sylatro.Data.ParamField("@ENDTIME","ENDTIME"),
                                new Sylatro.Data.ParamField("@VOUCHERNO","VOUCHERNO"),
                                new Sylatro.Data.ParamField("@SUMMARY","SUMMARY"),
                                new Sylatro.Data.ParamField("@BORROWMONEY","BORROWMONEY"),
                                new Sylatro.Data.ParamField("@LEADMONEY","LEADMONEY"),
                                new Sylatro.Data.ParamField("@BORROWING","BORROWING"),
                                new Sylatro.Data.ParamField("@BALANCEMONEY","BALANCEMONEY"),
                                new Sylatro.Data.ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
                                new Sylatro.Data.ParamField("@PHARMACYID","PHARMACYID"),
                                new Sylatro.Data.ParamField("@PAYMENTDATE","PAYMENTDATE"),
                                new Sylatro.Data.ParamField("@OPERATORID","OPERATORID"),
                                new Sylatro.Data.ParamField("@SUBSYSTEM","SUBSYSTEM"),
                                new Sylatro.Data.ParamField("@DETAILID","DETAILID"),
                                new Sylatro.Data.ParamField("@VOUCHERTYPE","VOUCHERTYPE")
                            };
                            // Every column except DETAILID is overwritten with the row's values,
                            // so unchanged columns are written back as they are. A zero count
                            // afterwards means no record matched the DETAILID.
                            sqlstuct.ParamFields = paramFields;
                            //执行更新SQL语句
                            int intRowAffectedOfModified = data.ExecuteNonQuery(rowChange, sqlstuct);
                            //判断是否更新成功
                            if (0 == intRowAffectedOfModified)
                            {
                                //抛出自定义异常
                                throw new Exception("数据更新失败!");
                            }
                            break;
                    }
                }

            }
            catch (Exception exp)
            {
                //抛出自定义异常
                throw new LogonException(exp.Message, exp);
            }

        }
        /// <summary>
        /// 删除药房流水帐
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {

            // Issues a DELETE by DETAILID for every row in the table, whatever its RowState, using
            // one shared SqlStruct. The affected-row count is not checked, so an id with no
            // matching record is passed over without error.
            try
            {
                //实例化SQL结构对象，并填充SQL结构
                Sylatro.Data.SqlStruct sqlstruc = new SqlStruct();

                //SQL语句，用delete语句删除指定流水帐
                sqlstruc.SqlString = "DELETE FROM P_PHARMACYACCOUNTDETAILS WHERE DETAILID=@DETAILID";

                //参数映射字段
                Sylatro.Data.ParamField[] paramField = new ParamField[1]{new Sylatro.Data.ParamField("@DETAILID", "DETAILID")};

                //参数部分映射（使用含参数的SQL语句）
                sqlstruc.ParamFields = paramField;

                //循环删除表中的所有行
                foreach (DataRow rowDelete in entityData.Tables["P_PHARMACYACCOUNTDETAILS"].Rows)
                {
                    //调访问层dataaccess的  执行delete语句
                    data.ExecuteNonQuery(rowDelete, sqlstruc);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 按主键检索数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Looks up one entry by DETAILID and returns it in a new PharmacyAccountDetailsData,
            // filled into that set's P_PHARMACYACCOUNTDETAILS table.
            try
            {
                //创建一个结构
                
                SqlStruct sqlstuct = new SqlStruct();
                string strSql = "";

                //创建DataSet
                EntityData.His.Pharmacy.PharmacyAccountDetailsData empData = new EntityData.His.Pharmacy.PharmacyAccountDetailsData();

                strSql = "SELECT * from P_PHARMACYACCOUNTDETAILS WHERE DETAILID=@DETAILID";

                Sylatro.Data.QueryParameterCollection para = new QueryParameterCollection(1);
                // The key object is passed through unchanged, so its type must be one the database
                // can compare with DETAILID.
                para.Add("@DETAILID", strKeyValue);

                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql, para, empData, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return empData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }

        #region 新增非框架方法
        /// <summary>
        /// 按主键检索数据
        /// </summary>
        /// <param name="KeyValue">传进的第一个参数表示ArrayList里的主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Performs the same lookup as the object overload but takes the key from the first
            // element of the list. Further elements are ignored, and an empty list raises
            // ArgumentOutOfRangeException, which is rethrown as LogonException.
            try
            {
                //创建一个结构
                SqlStruct sqlstuct = new SqlStruct();
                string strSql = "";

                //创建DataSet
                EntityData.His.Pharmacy.PharmacyAccountDetailsData empData = new EntityData.His.Pharmacy.PharmacyAccountDetailsData();

                strSql = "SELECT * from P_PHARMACYACCOUNTDETAILS WHERE DETAILID=@DETAILID";

                Sylatro.Data.QueryParameterCollection para = new QueryParameterCollection(1);
                para.Add("@DETAILID", KeyValue[0]);

                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql,para, empData, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return empData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }

        /// <summary>
        /// 按药房检索流水帐
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="subSystem">子系统</param>
        /// <returns>药房的流水账</returns>
        public DataSet FindAllInfo(string pharmacyId, string subSystem)
        {

            // Returns all entries for one pharmacy and subsystem in a new
            // PharmacyAccountDetailsData, with the highest DETAILID first.
            try
            {
                string strSql = string.Empty;

                //实例化查询集合对象
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                //创建DataSet
                EntityData.His.Pharmacy.PharmacyAccountDetailsData empData = new EntityData.His.Pharmacy.PharmacyAccountDetailsData();

                //SQL语句
                strSql = "SELECT * from P_PHARMACYACCOUNTDETAILS WHERE PHARMACYID = @PHARMACYID and SUBSYSTEM = @SUBSYSTEM ORDER BY DETAILID DESC";

                parameters.Add("@PHARMACYID", pharmacyId);
                parameters.Add("@SUBSYSTEM", subSystem);

                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql, parameters, empData, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return empData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 取药房流水帐上次余额
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns>decimal</returns>
        public decimal GetLastMoney(string pharmacyId)
        {
            // This check runs before the try block, so a null pharmacyId throws an unwrapped
            // NullReferenceException rather than a LogonException. For the id "201" after
            // trimming, the balance is 0 and no query runs, matching insertEntity's skipping of
            // that id.
            if (pharmacyId.Trim() == "201")
            {
                return 0;
            }
            try
            {
                decimal lastMoney;

                string sql = "";

                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(1);
        
                // Takes the running balance from the pharmacy's entry with the highest DETAILID;
                // FETCH FIRST 1 ROWS ONLY limits the result to that row. Example: entries 7 with
                // balance 120.50 and 9 with balance 98.00 give 98.00.
                sql = "SELECT BALANCEMONEY FROM P_PHARMACYACCOUNTDETAILS WHERE PHARMACYID = :PHARMACYID ORDER BY DETAILID DESC FETCH FIRST 1 ROWS ONLY";

                // The parameter name carries the colon prefix used in this statement's
                // placeholder.
                parms.Add(":PHARMACYID", pharmacyId);
                //填充
                data.ExecuteDataset(sql, parms, ds);

                //判断有无数据返回
                if (0 == ds.Tables[0].Rows.Count)
                {
                    // An empty result means the pharmacy has no entry to take an opening balance
                    // from. The thrown message is passed on inside a LogonException.
                    throw new Exception("在药房分类帐（P_PHARMACYACCOUNTDETAILS）中不存在起初余额!");
                }
                // Convert.ToDecimal throws an InvalidCastException when BALANCEMONEY is NULL, and
                // that exception is also rethrown wrapped.
                lastMoney = Convert.ToDecimal(ds.Tables[0].Rows[0]["BALANCEMONEY"]);
                return lastMoney;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }

        /// <summary>
        /// 按药房和单据类型检索流水帐
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="voucherType">单据类型</param>
        /// <returns>DataSet</returns>
        public DataSet FindInfo(string pharmacyId, string voucherType)
        {
            // Returns the entries for one pharmacy and voucher type, with the highest DETAILID
            // first. Unlike the two-argument FindAllInfo, it does not filter on subsystem.
            try
            {
                string strSql = string.Empty;

                //实例化查询集合对象
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                //创建DataSet
                EntityData.His.Pharmacy.PharmacyAccountDetailsData empData = new EntityData.His.Pharmacy.PharmacyAccountDetailsData();

                //SQL语句

                strSql = "SELECT * FROM P_PHARMACYACCOUNTDETAILS WHERE PHARMACYID = @PHARMACYID AND VOUCHERTYPE = @VOUCHERTYPE ORDER BY DETAILID DESC";

                parameters.Add("@PHARMACYID", pharmacyId);
                parameters.Add("@VOUCHERTYPE", voucherType);

                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql, parameters, empData, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return empData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 取药房明细帐
        /// </summary>
        /// <param name="year">年份</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns></returns>
        public DataSet FindAccountInfo(string year, string pharmacyId)
        {

            // Builds a ledger view for one year and pharmacy. Entries that share voucher number,
            // summary, BORROWING, payment time and balance collapse into one line with BORROWMONEY
            // and LEADMONEY summed. Month and day come out as separate columns, and SUMMARY is
            // renamed ABSTRACT. Example: two lines of voucher V1 with the same time, summary,
            // BORROWING and balance, carrying BORROWMONEY 10 and 5, become one line showing 15; if
            // their balances differed they would stay as two lines. Lines are ordered by payment
            // time, earliest first.
            try
            {
                string sql = "";

                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(3);
                //取数据
                sql = "SELECT MONTH(PAYMENTDATE)  MONTH,"+
                      "DAY(PAYMENTDATE)  DAY, "+
                      "VOUCHERNO,SUMMARY  ABSTRACT,"+
                      "SUM(BORROWMONEY)  BORROWMONEY, "+
                      "SUM(LEADMONEY)  LEADMONEY,BORROWING,BALANCEMONEY "+
                      "FROM P_PHARMACYACCOUNTDETAILS "+
                      "WHERE OPERATEDYEAR = :YEAR "+
                      "AND PHARMACYID = :STOREROOMID "+
                      "GROUP BY VOUCHERNO,SUMMARY,BORROWING,PAYMENTDATE,BALANCEMONEY " +
                      "order by PAYMENTDATE asc";
                
                // The year is passed as the string the caller gave and compared with OPERATEDYEAR.
                parms.Add(":YEAR", year);
                parms.Add(":STOREROOMID", pharmacyId);

                //填充
                data.ExecuteDataset(sql, parms, ds);

                // No table name is given to the fill here, so the result is reached by index, the
                // way GetLastMoney reads Tables[0].
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 取药房明细帐
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="endDate">日期</param>
        /// <returns></returns>
        public DataSet FindAccountInfoX(string pharmacyId,string endDate)
        {

            // Uses the same grouping and columns as FindAccountInfo but keeps only entries whose
            // PAYMENTDATE falls on the single day given by endDate. Because date() drops the time
            // of day, every entry on that day matches, and entries from earlier days are not
            // included.
            try
            {
                string sql = "";

                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(3);
                //取数据
                sql = "SELECT MONTH(PAYMENTDATE)  MONTH,"+
                      "DAY(PAYMENTDATE)  DAY, "+
                      "VOUCHERNO,SUMMARY  ABSTRACT,"+
                      "SUM(BORROWMONEY)  BORROWMONEY, "+
                      "SUM(LEADMONEY)  LEADMONEY,BORROWING,BALANCEMONEY "+
                      "FROM P_PHARMACYACCOUNTDETAILS "+
                      "WHERE date(PAYMENTDATE) = :PAYMENTDATE "+
                      "AND PHARMACYID = :STOREROOMID "+
                      "GROUP BY VOUCHERNO,SUMMARY,BORROWING,PAYMENTDATE,BALANCEMONEY "+
                      "ORDER BY PAYMENTDATE ASC";

                // endDate is passed as a string, so it must be in a form the database accepts for
                // comparison with date(PAYMENTDATE).
                parms.Add(":PAYMENTDATE", endDate);
                parms.Add(":STOREROOMID", pharmacyId);

                //填充
                data.ExecuteDataset(sql, parms, ds);

                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 取药房初始化数据
        /// </summary>
        /// <param name="year">年份</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns></returns>
        public DataSet FindFirstInfo(string year, string pharmacyId)
        {
            // Reads opening stock for one drugstore and year from T_LEECHDOM_INITIALIZE, joined
            // through t_codex_detail to t_codex for the drug name. The columns come back under
            // Chinese aliases for drug name, purchase price, wholesale price, retail price,
            // quantity and amount.
            try
            {
                string sql = "";

                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(2);
                //取数据
                sql = "select t_codex.CURRENCYNAME  药品名称,T_LEECHDOM_INITIALIZE.BuyPrice  购入价,T_LEECHDOM_INITIALIZE.WholeSalePrice  批发价,T_LEECHDOM_INITIALIZE.RetailPrice  零售价,T_LEECHDOM_INITIALIZE.Amount  数量,T_LEECHDOM_INITIALIZE.Money  金额 from T_LEECHDOM_INITIALIZE,t_codex_detail,t_codex where t_codex_detail.LEECHDOMNO=t_codex.LEECHDOMNO and t_codex_detail.LEECHDOMDETAILNO=T_LEECHDOM_INITIALIZE.LeechdomNo and year(OperateTime) = :YEAR and DrugstoreID=:STOREROOMID"; 

                // The year is converted to an integer for comparison with year(OperateTime). A
                // non-numeric string throws a FormatException, which is wrapped, while a null
                // string becomes 0.
                parms.Add(":YEAR", Convert.ToInt32(year));
                parms.Add(":STOREROOMID", pharmacyId);

                //填充
                data.ExecuteDataset(sql, parms, ds);

                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 按药房和单据类型检索流水帐
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="subSystem">子系统</param>
        /// <param name="voucherType">单据类型</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllInfo(string pharmacyId, string subSystem,string voucherType)
        {
            // Runs the same filter and ordering as FindInfo, on pharmacy and voucher type with the
            // highest DETAILID first, and fills a new PharmacyAccountDetailsData.
            try
            {
                string strSql = string.Empty;

                //实例化查询集合对象
                QueryParameterCollection parameters = new QueryParameterCollection();

                //创建DataSet
                EntityData.His.Pharmacy.PharmacyAccountDetailsData empData = new EntityData.His.Pharmacy.PharmacyAccountDetailsData();

                //SQL语句
                strSql = "SELECT * from P_PHARMACYACCOUNTDETAILS WHERE PHARMACYID = @PHARMACYID and voucherType = @VOUCHERTYPE ORDER BY DETAILID DESC";

                parameters.Add("@PHARMACYID", pharmacyId);
                parameters.Add("@SUBSYSTEM", subSystem);
                parameters.Add("@VOUCHERTYPE", voucherType);


                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql, parameters, empData, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return empData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public DataSet FindAllInfoX(string officeID, string voucherNO)
        {
            try
            {
                string strSql = string.Empty;

                //实例化查询集合对象
                QueryParameterCollection parameters = new QueryParameterCollection();

                //创建DataSet
                EntityData.His.Pharmacy.PharmacyAccountDetailsData empData = new EntityData.His.Pharmacy.PharmacyAccountDetailsData();

                //SQL语句
                strSql = "SELECT P_PHARMACYACCOUNTDETAILS.*,OFFICE from P_PHARMACYACCOUNTDETAILS,T_OFFICE " +
                " WHERE P_PHARMACYACCOUNTDETAILS.PHARMACYID = T_OFFICE.OFFICEID" +
                " AND PHARMACYID = @PHARMACYID" +
                " AND VOUCHERNO = @VOUCHERNO ";

                parameters.Add("@PHARMACYID", officeID);
                parameters.Add("@VOUCHERNO", voucherNO);

                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql, parameters, empData, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return empData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 按药房和单据类型取最后记帐时间
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="vouchertype">单据类型</param>
        /// <returns>DataSet</returns>
        public DataSet GetLastTime(string pharmacyId,string vouchertype)
        {
            // Returns the latest PAYMENTDATE for one pharmacy and voucher type in a DataSet table
            // named P_PHARMACYACCOUNTDETAILS. MAX yields one row even when nothing matches, and in
            // that case PAYMENTDATE is DBNull, so callers must check for DBNull before converting.
            try
            {
                

                string strSql = string.Empty;

                //实例化查询集合对象
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                DataSet ds = new DataSet();

                //SQL语句
                strSql = "SELECT max(paymentdate)  PAYMENTDATE from P_PHARMACYACCOUNTDETAILS WHERE PHARMACYID = @PHARMACYID and VOUCHERTYPE = @VOUCHERTYPE";

                parameters.Add("@PHARMACYID", pharmacyId);
                parameters.Add("@VOUCHERTYPE", vouchertype);

                //调访问层dataaccess的  填充DataSet语句
                data.ExecuteDataset(strSql, parameters, ds, "P_PHARMACYACCOUNTDETAILS");
                //返回DataSet
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
    }
}
