/*
 * Reads and writes rows of E_CHECKREQUISITIONREPORT through the IDataAccess given to the second
 * constructor. The DataSet-based writers (insertEntity, updateEntity, deleteEntity, AuditEntity)
 * bind each DataRow to a SqlStruct whose ParamFields map SQL parameters to column names. The
 * finders and single-purpose updates instead build SQL text and a QueryParameterCollection,
 * joining the table to patient, stay, office, order and catalogue tables. CHECKFLAG, CHECKTYPE,
 * SUMMARY and SCHEMETIME are written by some methods here and filtered on by others. Apart from
 * UpdateCheckRequisitionPrint, each method catches any exception and rethrows it as a
 * LogonException that keeps the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// ECheckRequisitionReportDAO 的摘要说明。
    /// </summary>
  public class ECheckRequisitionReportDAO : IEntityDAO
    {
        /// <summary>
        /// Supplied only by the second constructor. An instance made with the parameterless one has
        /// no data access, and every method fails when it is called.
        /// </summary>
        private IDataAccess data;
        public ECheckRequisitionReportDAO()
		{
		}

        /// <summary>
        /// The reference is the only state the object keeps. Each method builds its own SqlStruct
        /// or QueryParameterCollection per call, so calls share no statement text or parameters.
        /// </summary>
        public ECheckRequisitionReportDAO(IDataAccess data)
        {
            // No null check is made. A null IDataAccess is stored as given and surfaces only when
            // a method first uses it: in most methods as a LogonException wrapping the
            // NullReferenceException, in UpdateCheckRequisitionPrint as the NullReferenceException
            // itself.
            this.data = data;
        }

        #region Implement IEntityDAO method
        /// <summary>
        /// 添加一行新记录
        /// </summary>
        /// <param name="entityData">影响对应数据库添加新记录的数据集</param>
        /// <remarks>影响的数据有：ECheckRequisitionReport</remarks>
        /// <example>添加一行新记录
        /// 
        /// </example>
        public void insertEntity(DataSet entityData)
        {
            // No transaction is opened in this method. If the third of five rows throws, the first
            // two INSERTs have already run and stay written, the last two are never sent, and the
            // caller gets a LogonException.
            try
            {
                //根据TABLE_NAME 生成SQL语句
                SqlStruct theSqlStruct = new SqlStruct();
                // This column list must match the ParamFields below name for name. Any column
                // added here needs a ParamField whose source column exists in the DataTable.
                theSqlStruct.SqlString = "INSERT INTO E_CHECKREQUISITIONREPORT (BILLID,CHECKTYPE,FROMTYPE,SUMMARYITEMID,INHOSID,CURRENTINHOSMARK,SUMMARY,AMOUNT,EXECOFFICEID,DIAGNOSEID,REQUISITIONDOCTORID,REQUISITIONTIME,DETAILACCOUNTID,CHECKFLAG,CHECKITEMID,CHECKITEM,CHECKITEMNAME,FILEPATH,REPORTDOCTORID,REPORTTIME,CHARGEFLAG,RESULTONE,RESULTTWO,MEDORDPARENTNO,MEDORDCHILDNO,CHECKONE,CHECKTWO,MEDORDDATE,FILENAME) values (@BILLID,@CHECKTYPE,@FROMTYPE,@SUMMARYITEMID,@INHOSID,@CURRENTINHOSMARK,@SUMMARY,@AMOUNT,@EXECOFFICEID,@DIAGNOSEID,@REQUISITIONDOCTORID,@REQUISITIONTIME,@DETAILACCOUNTID,@CHECKFLAG,@CHECKITEMID,@CHECKITEM,@CHECKITEMNAME,@FILEPATH,@REPORTDOCTORID,@REPORTTIME,@CHARGEFLAG,@RESULTONE,@RESULTTWO,@MEDORDPARENTNO,@MEDORDCHILDNO,@CHECKONE,@CHECKTWO,@MEDORDDATE,@FILENAME)";
               // Each ParamField pairs an SQL parameter with the DataRow column it is read from,
               // and here all 29 names are identical on both sides, so @AMOUNT takes the row's
               // AMOUNT value. SCHEMETIME is not among them; in this class only updateChecktype
               // writes it.
               theSqlStruct.ParamFields = new ParamField[]
                   {
                   
                   new ParamField("@BILLID", "BILLID")
                   ,new ParamField("@CHECKTYPE", "CHECKTYPE")
                   ,new ParamField("@FROMTYPE", "FROMTYPE")
                   ,new ParamField("@SUMMARYITEMID", "SUMMARYITEMID")
                   ,new ParamField("@INHOSID", "INHOSID")
                   ,new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                   ,new ParamField("@SUMMARY", "SUMMARY")
                   ,new ParamField("@AMOUNT", "AMOUNT")
                   ,new ParamField("@EXECOFFICEID", "EXECOFFICEID")
                   ,new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                   ,new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID")
                   ,new ParamField("@REQUISITIONTIME", "REQUISITIONTIME")
                   ,new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID")
                   ,new ParamField("@CHECKFLAG", "CHECKFLAG")
                   ,new ParamField("@CHECKITEMID", "CHECKITEMID")
                   ,new ParamField("@CHECKITEM", "CHECKITEM")
                   ,new ParamField("@CHECKITEMNAME", "CHECKITEMNAME")
                   ,new ParamField("@FILEPATH", "FILEPATH")
                   ,new ParamField("@REPORTDOCTORID", "REPORTDOCTORID")
                   ,new ParamField("@REPORTTIME", "REPORTTIME")
                   ,new ParamField("@CHARGEFLAG", "CHARGEFLAG")
                   ,new ParamField("@RESULTONE", "RESULTONE")
                   ,new ParamField("@RESULTTWO", "RESULTTWO")
                   ,new ParamField("@MEDORDPARENTNO", "MEDORDPARENTNO")
                   ,new ParamField("@MEDORDCHILDNO", "MEDORDCHILDNO")
                   ,new ParamField("@CHECKONE", "CHECKONE")
                   ,new ParamField("@CHECKTWO", "CHECKTWO")
                   ,new ParamField("@MEDORDDATE", "MEDORDDATE")
                   ,new ParamField("@FILENAME", "FILENAME")

                    };
               // Holds the affected-row count of the latest INSERT and is overwritten for each
               // row.
               int iRow;
                // Every row is inserted, whatever its RowState. Calling this twice with the same
                // set inserts the rows twice.
                foreach (DataRow theRow in entityData.Tables["E_CHECKREQUISITIONREPORT"].Rows)
                {
                    // The SqlStruct built once above serves every row; only the row supplying the
                    // values changes between calls.
                    iRow = data.ExecuteNonQuery(theRow, theSqlStruct);
                    // A statement that inserts nothing is treated as a failure. The exception
                    // raised here is rewrapped again by the catch below.
                    if (iRow == 0)
                    {
                        // The caller receives a LogonException whose inner exception is this one,
                        // and both carry the same text.
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception exp)
            {
                //统一进行异常处理
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 更新数据库记录
        /// </summary>
        /// <param name="entityData">影响对应数据库更新的数据集对象</param>
        /// <remarks>影响表有：ECheckRequisitionReport</remarks>
        /// <example>
        /// ECheckRequisitionReportDAO theECheckRequisitionReportDAO = new ECheckRequisitionReportDAO();
        /// theECheckRequisitionReportDAO.updateEntity(theDataSet);
        /// </example>
        public void updateEntity(DataSet entityData)
        {
            // Any exception, including the LogonExceptions thrown below for zero-row results,
            // leaves the loop at once. This method does not roll back rows already written.
            try
            {
                SqlStruct theSqlStruct = new SqlStruct();//创建SQL操作结构实例
                // Only the Added, Modified and Deleted rows are processed below. Unchanged rows in
                // the set are ignored, and rows in any other state fall through the switch.
                entityData = entityData.GetChanges();//记录集中所有的数据更改（添加、更改和删除）
                // With no pending changes GetChanges returns null, and nothing is written.
                if (entityData == null) return;
                // The set must contain a table named E_CHECKREQUISITIONREPORT, otherwise
                // Tables[...] returns null and the loop fails.
                foreach (DataRow theRow in entityData.Tables["E_CHECKREQUISITIONREPORT"].Rows)
                {
                    // A new SqlStruct is not created per row. Each case replaces both SqlString
                    // and ParamFields before executing, so no statement carries over from the
                    // previous row.
                    switch (theRow.RowState)//扫描记录集的记录状态
                    {
                        // Added rows use the same 29-column INSERT and parameter list as
                        // insertEntity. A column added to the table must be added in both places,
                        // and also to the Modified case below and to AuditEntity if it is to be
                        // updated.
                        case DataRowState.Added:
                            //SqlString转换成操作该表格类型的添加SQL语句。
                            theSqlStruct.SqlString = "INSERT INTO E_CHECKREQUISITIONREPORT (BILLID,CHECKTYPE,FROMTYPE,SUMMARYITEMID,INHOSID,CURRENTINHOSMARK,SUMMARY,AMOUNT,EXECOFFICEID,DIAGNOSEID,REQUISITIONDOCTORID,REQUISITIONTIME,DETAILACCOUNTID,CHECKFLAG,CHECKITEMID,CHECKITEM,CHECKITEMNAME,FILEPATH,REPORTDOCTORID,REPORTTIME,CHARGEFLAG,RESULTONE,RESULTTWO,MEDORDPARENTNO,MEDORDCHILDNO,CHECKONE,CHECKTWO,MEDORDDATE,FILENAME) values (@BILLID,@CHECKTYPE,@FROMTYPE,@SUMMARYITEMID,@INHOSID,@CURRENTINHOSMARK,@SUMMARY,@AMOUNT,@EXECOFFICEID,@DIAGNOSEID,@REQUISITIONDOCTORID,@REQUISITIONTIME,@DETAILACCOUNTID,@CHECKFLAG,@CHECKITEMID,@CHECKITEM,@CHECKITEMNAME,@FILEPATH,@REPORTDOCTORID,@REPORTTIME,@CHARGEFLAG,@RESULTONE,@RESULTTWO,@MEDORDPARENTNO,@MEDORDCHILDNO,@CHECKONE,@CHECKTWO,@MEDORDDATE,@FILENAME)";
   
                
                   
                            theSqlStruct.ParamFields = new ParamField[]
                                                       {
                                                        
                                                         new ParamField("@BILLID", "BILLID")
                   ,new ParamField("@CHECKTYPE", "CHECKTYPE")
                   ,new ParamField("@FROMTYPE", "FROMTYPE")
                   ,new ParamField("@SUMMARYITEMID", "SUMMARYITEMID")
                   ,new ParamField("@INHOSID", "INHOSID")
                   ,new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                   ,new ParamField("@SUMMARY", "SUMMARY")
                   ,new ParamField("@AMOUNT", "AMOUNT")
                   ,new ParamField("@EXECOFFICEID", "EXECOFFICEID")
                   ,new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                   ,new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID")
                   ,new ParamField("@REQUISITIONTIME", "REQUISITIONTIME")
                   ,new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID")
                   ,new ParamField("@CHECKFLAG", "CHECKFLAG")
                   ,new ParamField("@CHECKITEMID", "CHECKITEMID")
                   ,new ParamField("@CHECKITEM", "CHECKITEM")
                   ,new ParamField("@CHECKITEMNAME", "CHECKITEMNAME")
                   ,new ParamField("@FILEPATH", "FILEPATH")
                   ,new ParamField("@REPORTDOCTORID", "REPORTDOCTORID")
                   ,new ParamField("@REPORTTIME", "REPORTTIME")
                   ,new ParamField("@CHARGEFLAG", "CHARGEFLAG")
                   ,new ParamField("@RESULTONE", "RESULTONE")
                   ,new ParamField("@RESULTTWO", "RESULTTWO")
                   ,new ParamField("@MEDORDPARENTNO", "MEDORDPARENTNO")
                   ,new ParamField("@MEDORDCHILDNO", "MEDORDCHILDNO")
                   ,new ParamField("@CHECKONE", "CHECKONE")
                   ,new ParamField("@CHECKTWO", "CHECKTWO")
                   ,new ParamField("@MEDORDDATE", "MEDORDDATE")
                   ,new ParamField("@FILENAME", "FILENAME")
                   

                   
                                                       };
                            // ExecuteNonQuery reads each ParamField's column from theRow. Every
                            // column named in the list must exist in the table.
                            int iRow = data.ExecuteNonQuery(theRow, theSqlStruct);
                            // An INSERT that affects no row is reported with the same text as in
                            // insertEntity and stops the loop, so later rows of the change set are
                            // not written.
                            if (iRow == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        // Deleted rows reach this case only through GetChanges, so the row here
                        // belongs to the copy and not to the caller's DataSet.
                        case DataRowState.Deleted:
                            // The delete key is the CHECKTYPE and BILLID pair, as in deleteEntity
                            // and in the two-key FindByPrimaryKey.
                            theSqlStruct.SqlString = "DELETE E_CHECKREQUISITIONREPORT WHERE CHECKTYPE=@CHECKTYPE AND BILLID=@BILLID";
                            theSqlStruct.ParamFields = new
                                                       ParamField[]
                                                       {
                                                       new ParamField("@CHECKTYPE", "CHECKTYPE")
                                                       ,new ParamField("@BILLID", "BILLID")
                                                       };
                            // RejectChanges restores a deleted row to its original values so that
                            // CHECKTYPE and BILLID can be read for the parameters; a row in the
                            // Deleted state has no current values to read.
                            theRow.RejectChanges();
                            // RejectChanges above acts on the GetChanges copy, so the caller's
                            // DataSet still holds the row as Deleted. AcceptChanges is not called
                            // anywhere in this method, so the caller's set still reports all these
                            // changes after a successful update.
                            int iRow1 = data.ExecuteNonQuery(theRow, theSqlStruct);
                            // Zero means no stored row had that CHECKTYPE and BILLID, and the loop
                            // stops with '记录没有删除成功！'.
                            if (iRow1 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        // The SET list leaves out BILLID and CHECKTYPE, so a modified row cannot
                        // change either value through this path. The row is located by
                        // DETAILACCOUNTID and BILLID, not by the CHECKTYPE and BILLID pair that
                        // the Deleted case uses.
                        case DataRowState.Modified:
                            //SqlString转换成操作该表格类型的更新SQL语句。
                            theSqlStruct.SqlString = "UPDATE E_CHECKREQUISITIONREPORT SET FROMTYPE=@FROMTYPE,SUMMARYITEMID=@SUMMARYITEMID,INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,SUMMARY=@SUMMARY,AMOUNT=@AMOUNT,EXECOFFICEID=@EXECOFFICEID,DIAGNOSEID=@DIAGNOSEID,REQUISITIONDOCTORID=@REQUISITIONDOCTORID,REQUISITIONTIME=@REQUISITIONTIME,DETAILACCOUNTID=@DETAILACCOUNTID,CHECKFLAG=@CHECKFLAG,CHECKITEMID=@CHECKITEMID,CHECKITEM=@CHECKITEM,CHECKITEMNAME=@CHECKITEMNAME,FILEPATH=@FILEPATH,REPORTDOCTORID=@REPORTDOCTORID,REPORTTIME=@REPORTTIME,CHARGEFLAG=@CHARGEFLAG,RESULTONE=@RESULTONE,RESULTTWO=@RESULTTWO,MEDORDPARENTNO=@MEDORDPARENTNO,MEDORDCHILDNO=@MEDORDCHILDNO,CHECKONE=@CHECKONE,CHECKTWO=@CHECKTWO,MEDORDDATE=@MEDORDDATE,FILENAME = @FILENAME WHERE DETAILACCOUNTID=@DETAILACCOUNTID2 AND BILLID=@BILLID";
                            // DETAILACCOUNTID is bound twice from the same column: once as the new
                            // value in SET and once as @DETAILACCOUNTID2 in WHERE. For a row whose
                            // DETAILACCOUNTID reads 7 and BILLID reads 100, the statement updates
                            // the stored row where DETAILACCOUNTID = 7 and BILLID = 100 and writes
                            // 7 back into it.
                            theSqlStruct.ParamFields = new ParamField[]
                                                       {
                                                        
                                                         new ParamField("@FROMTYPE", "FROMTYPE")
                   ,new ParamField("@SUMMARYITEMID", "SUMMARYITEMID")
                   ,new ParamField("@INHOSID", "INHOSID")
                   ,new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                   ,new ParamField("@SUMMARY", "SUMMARY")
                   ,new ParamField("@AMOUNT", "AMOUNT")
                   ,new ParamField("@EXECOFFICEID", "EXECOFFICEID")
                   ,new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                   ,new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID")
                   ,new ParamField("@REQUISITIONTIME", "REQUISITIONTIME")
                   ,new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID")
                   ,new ParamField("@CHECKFLAG", "CHECKFLAG")
                   ,new ParamField("@CHECKITEMID", "CHECKITEMID")
                   ,new ParamField("@CHECKITEM", "CHECKITEM")
                   ,new ParamField("@CHECKITEMNAME", "CHECKITEMNAME")
                   ,new ParamField("@FILEPATH", "FILEPATH")
                   ,new ParamField("@REPORTDOCTORID", "REPORTDOCTORID")
                   ,new ParamField("@REPORTTIME", "REPORTTIME")
                   ,new ParamField("@CHARGEFLAG", "CHARGEFLAG")
                   ,new ParamField("@RESULTONE", "RESULTONE")
                   ,new ParamField("@RESULTTWO", "RESULTTWO")
                   ,new ParamField("@MEDORDPARENTNO", "MEDORDPARENTNO")
                   ,new ParamField("@MEDORDCHILDNO", "MEDORDCHILDNO")
                   ,new ParamField("@CHECKONE", "CHECKONE")
                   ,new ParamField("@CHECKTWO", "CHECKTWO")
                   ,new ParamField("@MEDORDDATE", "MEDORDDATE")
                   ,new ParamField("@FILENAME", "FILENAME")
                   ,new ParamField("@DETAILACCOUNTID2", "DETAILACCOUNTID")
                   ,new ParamField("@BILLID", "BILLID")
                   
                   
                                                       };
                            // Zero rows affected means no record matched DETAILACCOUNTID and
                            // BILLID. That aborts the loop, and later rows are not written.
                            int iRow2 = data.ExecuteNonQuery(theRow, theSqlStruct);
                            //数据集提交到数据库执行更新操作，返回影响的记录数。
                            if (iRow2 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }


                }
            }
            catch (Exception exp)
            {
                //统一进行异常处理
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 从数据库表全部记录
        /// </summary>
        /// <param name="entityData">影响对应数据库删除的数据集</param>
        /// <remarks>影响的数据表有：ECheckRequisitionReport</remarks>
        /// <example>
        /// ECheckRequisitionReportDAO theECheckRequisitionReportDAO = new ECheckRequisitionReportDAO();
        /// theECheckRequisitionReportDAO.deleteEntity(theDataSet);
        /// </example>
        public void deleteEntity(DataSet entityData)
        {
            // Unlike updateEntity, GetChanges is not used here. Every row in the table, whatever
            // its state, produces one DELETE keyed on its CHECKTYPE and BILLID.
            try
            {
                //生成SQL语句
                SqlStruct theSqlStruct = new SqlStruct();
                // Rows are matched on CHECKTYPE and BILLID together, so a bill with several check
                // types loses only the type given in each row.
                theSqlStruct.SqlString = "DELETE E_CHECKREQUISITIONREPORT WHERE CHECKTYPE=@CHECKTYPE AND BILLID=@BILLID";
                // Only the two key columns are read from each row; the other columns of the row
                // play no part in the delete.
                theSqlStruct.ParamFields = new ParamField[]
                {
                new ParamField("@CHECKTYPE", "CHECKTYPE")
                ,new ParamField("@BILLID", "BILLID")
                };

                int iRow;
                // Row values are read as current values. Rows already marked Deleted in the
                // DataSet would fail here, so callers pass rows that have not been deleted.
                foreach (DataRow theRow in entityData.Tables["E_CHECKREQUISITIONREPORT"].Rows)
                {
                    //数据集提交到数据库执行删除操作，返回影响的记录数。
                    iRow = data.ExecuteNonQuery(theRow, theSqlStruct);
                    // A row that matches nothing stops the loop. Rows deleted before it stay
                    // deleted.
                    if (iRow == 0)
                    {
                        throw new LogonException("记录没有更新成功！");
                    }
                }
            }
            catch (Exception exp)
            {
                // The original exception is kept as the inner exception. A zero-row result
                // therefore shows up as an inner LogonException, while a database error shows up
                // as whatever exception the data layer raised.
                throw new LogonException(exp.Message, exp);
            }
        }

       

        /// <summary>
        /// 根据主键检索获取记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        /// <remarks>影响的数据表有：ECheckRequisitionReport</remarks>
        /// <example>
        /// ECheckRequisitionReportDAO theECheckRequisitionReportDAO = new ECheckRequisitionReportDAO();
        /// theECheckRequisitionReportDAO.FindByPrimaryKey(KeyValue);
        /// </example>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Filters by BILLID alone, so a bill stored under several CHECKTYPE values comes back
            // as several rows in the typed ECheckRequisitionReportData. Nothing in this method
            // treats an empty result as an error.
            try
            {
                //生成SQL语句
                SqlStruct theSqlStruct = new SqlStruct();
                string strSQL = "";
                //SqlString转换成检索指定键值的SQL SELECT语句
                strSQL = "SELECT * from E_CHECKREQUISITIONREPORT WHERE BILLID=@BILLID";
                // Capacity 1 matches the single parameter added next.
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                // strKeyValue is passed on as it is, so its runtime type is what reaches the
                // @BILLID parameter.
                parameter.Add("@BILLID", strKeyValue);
                //创建类型化数据集对象
                ECheckRequisitionReportData theECheckRequisitionReportData=new ECheckRequisitionReportData();
                //查询获取指定主键值的记录，填充到类型化数据集中
                data.ExecuteDataset(strSQL, parameter, theECheckRequisitionReportData, "E_CHECKREQUISITIONREPORT");
                //返回数据集
                return theECheckRequisitionReportData;
            }
            catch (Exception exp)
            {
                //统一进行异常处理
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// KeyValue[0] must hold CHECKTYPE and KeyValue[1] must hold BILLID, in that order. A list
        /// shorter than two throws before the query runs.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload filters by the CHECKTYPE and BILLID pair, so only rows for one type of
            // one bill are returned. They go into the same typed set and table name as the one-key
            // overload.
            try
            {
                //生成SQL语句
                SqlStruct theSqlStruct = new SqlStruct();
                string strSQL = "";
                //SqlString转换成检索指定键值的SQL SELECT语句
                strSQL = "SELECT E_CHECKREQUISITIONREPORT.BILLID,E_CHECKREQUISITIONREPORT.CHECKTYPE,E_CHECKREQUISITIONREPORT.FROMTYPE,E_CHECKREQUISITIONREPORT.SUMMARYITEMID,E_CHECKREQUISITIONREPORT.INHOSID,E_CHECKREQUISITIONREPORT.CURRENTINHOSMARK,E_CHECKREQUISITIONREPORT.SUMMARY,E_CHECKREQUISITIONREPORT.AMOUNT,E_CHECKREQUISITIONREPORT.EXECOFFICEID,E_CHECKREQUISITIONREPORT.DIAGNOSEID,E_CHECKREQUISITIONREPORT.REQUISITIONDOCTORID,E_CHECKREQUISITIONREPORT.REQUISITIONTIME,E_CHECKREQUISITIONREPORT.DETAILACCOUNTID,E_CHECKREQUISITIONREPORT.CHECKFLAG,E_CHECKREQUISITIONREPORT.CHECKITEM,E_CHECKREQUISITIONREPORT.CHECKITEMNAME,E_CHECKREQUISITIONREPORT.FILEPATH,E_CHECKREQUISITIONREPORT.REPORTDOCTORID,E_CHECKREQUISITIONREPORT.REPORTTIME,E_CHECKREQUISITIONREPORT.CHARGEFLAG,E_CHECKREQUISITIONREPORT.RESULTONE,E_CHECKREQUISITIONREPORT.RESULTTWO,E_CHECKREQUISITIONREPORT.MEDORDPARENTNO,E_CHECKREQUISITIONREPORT.MEDORDCHILDNO,E_CHECKREQUISITIONREPORT.CHECKONE,E_CHECKREQUISITIONREPORT.CHECKTWO,E_CHECKREQUISITIONREPORT.MEDORDDATE,E_CHECKREQUISITIONREPORT.FILENAME from E_CHECKREQUISITIONREPORT WHERE CHECKTYPE=@CHECKTYPE AND BILLID=@BILLID";
                QueryParameterCollection parameter = new QueryParameterCollection(2);
                parameter.Add("@CHECKTYPE", KeyValue[0]);
                // The entries are bound by position. If they are swapped, each value is bound to
                // the other column.
                parameter.Add("@BILLID", KeyValue[1]);
                //创建类型化数据集对象
                ECheckRequisitionReportData theECheckRequisitionReportData = new ECheckRequisitionReportData();
                //查询获取指定主键值的记录，填充到类型化数据集中
                data.ExecuteDataset(strSQL, parameter, theECheckRequisitionReportData, "E_CHECKREQUISITIONREPORT");
                //返回数据集
                return theECheckRequisitionReportData;
            }
            catch (Exception exp)
            {
                //统一进行异常处理
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据配置脚本检索获取记录（检查）
        /// </summary>
        /// <param name="billID"></param>
        /// <param name="checkType"></param>
        /// <returns></returns>
        public DataSet FindCheckRequisitionReport(string billID, string checkType)
        {
            // All six tables are joined in the WHERE clause. The order row CT is matched on stay,
            // item number and both order numbers; the stay row H is matched through INHOSID and
            // CURRENTINHOSMARK, and its office through INHOSOFFICEID.
            try
            {
                string strSQL = "";
                // An untyped DataSet is used here, so its E_CHECKREQUISITIONREPORT table takes its
                // columns from the query, including the patient, stay, office and CT columns.
                DataSet ds = new DataSet();

                // Inner joins to the patient, order, stay, office and operator tables mean a
                // requisition lacking any one of them is not returned. CT.* adds every order
                // column, and some of them share names with A's columns.
                strSQL = " SELECT TR.OPERATORNAME,A.FILENAME,A.REQUISITIONTIME,A.BILLID, A.CHECKTYPE, A.FROMTYPE"
                + ",A.SUMMARYITEMID, A.INHOSID, A.CURRENTINHOSMARK"
                + ",A.SUMMARY, A.AMOUNT, A.EXECOFFICEID"
                + ",A.DIAGNOSEID, A.REQUISITIONDOCTORID, A.REQUISITIONTIME"
                + ",A.DETAILACCOUNTID, A.CHECKFLAG, A.CHECKITEMID"
                + ",A.CHECKITEM, A.CHECKITEMNAME,A.FILEPATH"
                + ",  A.REPORTDOCTORID, A.REPORTTIME"
                + ",A.CHARGEFLAG, A.RESULTONE, A.RESULTTWO, A.MEDORDPARENTNO, A.MEDORDCHILDNO"
                + ",A.CHECKONE, A.CHECKTWO, A.MEDORDDATE,A.FILENAME"
                + ",  B.SEX, B.AGE, B.PATIENTNAME,CT.* "
                +",H.OFFICEBEDID,T.OFFICE AS INHOSOFFICE,H.BESPEAKID,H.INHOSTIMES "
                
                +"FROM"
                +"  E_CHECKREQUISITIONREPORT"
                +"  A, T_PATIENT_INFO B "
                +",C_TEMPMEDORD CT "
                +",H_INHOS_RECORD H "
                +",T_OFFICE T "
                +",T_OPERATOR TR "
                +"WHERE "
                +"B.DIAGNOSEID=A.DIAGNOSEID "
                +" AND A.INHOSID = CT.INHOSID AND A.CURRENTINHOSMARK = CT.CURRENTINHOSMARK "
                +"AND A.SUMMARYITEMID = CT.ITEMNO "
                +"AND A.MEDORDPARENTNO = CT.PARENTNO AND A.MEDORDCHILDNO = CT.CHILDNO  "
                +"AND A.INHOSID = H.INHOSID AND A.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                +"AND H.INHOSOFFICEID = T.OFFICEID "
                +"AND TR.OPERATORID = A.REQUISITIONDOCTORID "
                + "AND A.BILLID=@BILLID "
                + "AND  A.CHECKTYPE=@CHECKTYPE "
                + "ORDER BY A.BILLID,A.CHECKTYPE ";


                // Capacity 2 matches @BILLID and @CHECKTYPE.
                QueryParameterCollection parameter = new QueryParameterCollection(2);
                //添加检索指定键值的参数
                parameter.Add("@BILLID", billID);
                parameter.Add("@CHECKTYPE", checkType);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                // The filled table was named E_CHECKREQUISITIONREPORT by the ExecuteDataset call
                // above, so callers can look it up by that name.
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// (检查报告单)
        /// </summary>
        /// <param name="billID"></param>
        /// <param name="checkType"></param>
        /// <returns></returns>
        public DataSet FindCheckRequisitionReport_1(string billID, string checkType)
        {
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                // Compared with FindCheckRequisitionReport, this query drops T_OFFICE, the
                // INHOSOFFICE and INHOSTIMES columns and the A.SUMMARYITEMID = CT.ITEMNO match. An
                // order line therefore joins on stay and order numbers alone.
                strSQL = " SELECT TR.OPERATORNAME,A.FILENAME,A.REQUISITIONTIME,A.BILLID, A.CHECKTYPE, A.FROMTYPE"
                + ",A.SUMMARYITEMID, A.INHOSID,  A.CURRENTINHOSMARK"
                + ",A.SUMMARY, A.AMOUNT,A.EXECOFFICEID"
                + ",A.DIAGNOSEID, A.REQUISITIONDOCTORID,  A.REQUISITIONTIME"
                + ",A.DETAILACCOUNTID, A.CHECKFLAG, A.CHECKITEMID"
                + ",A.CHECKITEM, A.CHECKITEMNAME,  A.FILEPATH"
                + ", A.REPORTDOCTORID, A.REPORTTIME"
                + ",A.CHARGEFLAG, A.RESULTONE, A.RESULTTWO, A.MEDORDPARENTNO, "
                + " A.MEDORDCHILDNO,A.CHECKONE, A.CHECKTWO, A.MEDORDDATE,A.FILENAME"
                + ", B.SEX, B.AGE, B.PATIENTNAME,H.OFFICEBEDID,CT.*,H.BESPEAKID "
                + "FROM "
                + " E_CHECKREQUISITIONREPORT "
                + " A, T_PATIENT_INFO B ,H_INHOS_RECORD H,T_OPERATOR TR,C_TEMPMEDORD CT "
                + "WHERE "
                + "B.DIAGNOSEID=A.DIAGNOSEID "
                + " AND A.INHOSID = H.INHOSID AND A.CURRENTINHOSMARK = H.CURRENTINHOSMARK  "
                + "AND TR.OPERATORID = A.REQUISITIONDOCTORID "
               
                + "AND A.INHOSID = CT.INHOSID AND A.CURRENTINHOSMARK = CT.CURRENTINHOSMARK "
                + "AND A.MEDORDPARENTNO = CT.PARENTNO AND A.MEDORDCHILDNO = CT.CHILDNO  "

                + "AND A.BILLID=@BILLID "
                + "AND  A.CHECKTYPE=@CHECKTYPE "
                + "ORDER BY A.BILLID,A.CHECKTYPE ";


                QueryParameterCollection parameter = new QueryParameterCollection(2);
                //添加检索指定键值的参数
                parameter.Add("@BILLID", billID);
                parameter.Add("@CHECKTYPE", checkType);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds);
                // Unlike the sibling method, no table name was given to ExecuteDataset here, so
                // callers cannot rely on a table called E_CHECKREQUISITIONREPORT in this result.
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 根据检查标志检索医嘱申请单
        /// </summary>
        /// <param name="checkFlag">检查标志</param>
        /// <returns></returns>
        public DataSet FindCheckRequisition(int checkFlag)
        {
            // Returns rows of type '申请单' or '申请报告单' with the given CHECKFLAG across all stays,
            // together with the office list in a second table.
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                // C is matched on INHOSID and both order numbers but not on CURRENTINHOSMARK, and
                // H on INHOSID alone, so each matching C or H row for that INHOSID yields its own
                // output row. A requisition whose order has INVALIDMARK other than 0 is left out.
                strSQL = " SELECT A.*,B.SEX,B.AGE,B.PATIENTNAME,H.INHOSOFFICEID,T.OFFICE,C.MEDORD "
                    + " FROM E_CHECKREQUISITIONREPORT A,T_PATIENT_INFO B,H_INHOS_RECORD H,T_OFFICE T,C_TEMPMEDORD C "
                    + " WHERE B.DIAGNOSEID=A.DIAGNOSEID AND A.INHOSID=H.INHOSID AND H.INHOSOFFICEID=T.OFFICEID "
                    + " AND A.INHOSID = C.INHOSID AND A.MEDORDPARENTNO = C.PARENTNO AND A.MEDORDCHILDNO = C.CHILDNO "
                    + " AND ( A.CHECKTYPE='申请单' OR A.CHECKTYPE='申请报告单' ) AND A.CHECKFLAG=@CHECKFLAG "
                     + " AND C.INVALIDMARK = 0 "
                    + "ORDER BY A.BILLID,A.CHECKTYPE ";

                // The second query fills an OFFICE table in the same DataSet, with every ward that
                // has a stay record, for use as a filter list.
                string strSql1 = "SELECT DISTINCT INHOSOFFICEID,OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID ";

                // Capacity 1 matches @CHECKFLAG.
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                //添加检索指定键值的参数
                parameter.Add("@CHECKFLAG", checkFlag);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                // The second ExecuteDataset adds to ds without clearing it, so the result holds
                // two tables: E_CHECKREQUISITIONREPORT and OFFICE.
                data.ExecuteDataset(strSql1, ds, "OFFICE");
                // ds now holds the requisition table first and the OFFICE list second.
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Same result shape as FindCheckRequisition(int) without the C.MEDORD column, limited to
        /// one INHOSID.
        /// </summary>
        public DataSet FindCheckRequisition(int checkFlag,string inhosid)
        {
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                // Although C is a LEFT JOIN, the WHERE test C.INVALIDMARK = 0 is not true when no
                // order row matched, because C's columns are then NULL. Requisitions without a
                // matching order line therefore do not appear.
                strSQL = " SELECT A.*,B.SEX,B.AGE,B.PATIENTNAME,H.INHOSOFFICEID,T.OFFICE "
                    + " FROM E_CHECKREQUISITIONREPORT A "
                    + " LEFT JOIN C_TEMPMEDORD C ON "
                    + " A.MEDORDCHILDNO = C.CHILDNO AND A.MEDORDPARENTNO = C.PARENTNO "
                    + " AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK "
                    + " ,T_PATIENT_INFO B,H_INHOS_RECORD H,T_OFFICE T "
                    + " WHERE B.DIAGNOSEID=A.DIAGNOSEID AND A.INHOSID=H.INHOSID AND H.INHOSOFFICEID=T.OFFICEID "
                    + " AND C.INVALIDMARK = 0 "
                    + " AND ( A.CHECKTYPE='申请单' OR A.CHECKTYPE='申请报告单' ) AND A.CHECKFLAG=@CHECKFLAG AND H.INHOSID=@INHOSID "
                    + " ORDER BY A.BILLID,A.CHECKTYPE ";

                string strSql1 = "SELECT DISTINCT INHOSOFFICEID,OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID ";

                QueryParameterCollection parameter = new QueryParameterCollection(2);
                //添加检索指定键值的参数
                parameter.Add("@CHECKFLAG", checkFlag);
                // inhosid is compared with H.INHOSID, which the WHERE clause ties to A.INHOSID, so
                // all stays of that INHOSID are included.
                parameter.Add("@INHOSID", inhosid);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                // The OFFICE list is not narrowed by inhosid; it is the same office list the
                // one-argument overload loads.
                data.ExecuteDataset(strSql1, ds, "OFFICE");
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

       
        /// <summary>
        /// print is compared with A.SUMMARY, which is the column UpdateCheckRequisitionPrint
        /// writes. So SUMMARY serves as the print state in these two methods.
        /// </summary>
        public DataSet FindCheckRequisitionPrint(int checkFlag, string officeid,string print)
        {
            // The join to C_TEMPMEDORDEXEC gives one row per execution record. No CE column is
            // selected, so DISTINCT collapses these back to one row per requisition and order
            // line. A requisition is kept only when some execution has ISCHARGE other than 2 and
            // its order has EXECTIMES above 0 and INVALIDMARK 0.
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                strSQL = " SELECT DISTINCT A.*,B.SEX,B.AGE,B.PATIENTNAME,H.INHOSOFFICEID,T.OFFICE,CT.* "
                    + " FROM E_CHECKREQUISITIONREPORT A,T_PATIENT_INFO B,H_INHOS_RECORD H,T_OFFICE T,"
                    + "C_TEMPMEDORD CT,C_TEMPMEDORDEXEC CE "
                    + " WHERE B.DIAGNOSEID=A.DIAGNOSEID AND A.INHOSID=H.INHOSID AND H.INHOSOFFICEID=T.OFFICEID "
                    + " AND A.INHOSID = CT.INHOSID AND A.CURRENTINHOSMARK = CT.CURRENTINHOSMARK AND A.SUMMARYITEMID = CT.ITEMNO "
                    + " AND CT.INHOSID = CE.INHOSID AND CT.CURRENTINHOSMARK = CE.CURRENTINHOSMARK AND CT.PARENTNO = CE.PARENTNO AND CT.CHILDNO = CE.CHILDNO "
                    + " AND CE.ISCHARGE <> 2 and a.MEDORDPARENTNO = ct.PARENTNO and a.MEDORDCHILDNO = ct.CHILDNO "
                    + " AND ( A.CHECKTYPE='申请单' OR A.CHECKTYPE='申请报告单' ) AND CT.EXECTIMES>0 "
                    + " AND CT.INVALIDMARK = 0 AND A.CHECKFLAG=@CHECKFLAG AND INHOSOFFICEID=@INHOSOFFICEID AND A.SUMMARY=@SUMMARY "
                    + " ORDER BY A.BILLID,A.CHECKTYPE  ";

                string strSql1 = "SELECT DISTINCT INHOSOFFICEID,OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID ";

                // Capacity 3 matches the three parameters added below.
                QueryParameterCollection parameter = new QueryParameterCollection(3);
                //添加检索指定键值的参数
                parameter.Add("@CHECKFLAG", checkFlag);
                // officeid is matched against the stay's INHOSOFFICEID, the same column the select
                // list takes from H.
                parameter.Add("@INHOSOFFICEID", officeid);
                // print must equal the stored SUMMARY text exactly. After
                // UpdateCheckRequisitionPrint writes a value for a bill and type, that row is
                // found here only when the same value is passed.
                parameter.Add("@SUMMARY",print);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                data.ExecuteDataset(strSql1, ds, "OFFICE");
                // As in FindCheckRequisition, the result holds the requisition table and the
                // OFFICE list.
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// This overwrites SUMMARY with the print state and returns the number of rows changed; 0
        /// means no row has that BILLID and CHECKTYPE. There is no try/catch here, so database
        /// errors reach the caller unwrapped.
        /// </summary>
        public int UpdateCheckRequisitionPrint(string billID, string checkType,string print)
        {
            // SUMMARY is replaced and not appended to, so whatever text the row held before is
            // lost.
            string strSQL = "UPDATE E_CHECKREQUISITIONREPORT SET SUMMARY=@SUMMARY WHERE BILLID=@BILLID AND CHECKTYPE=@CHECKTYPE";

            // Capacity 3 matches the three parameters added below.
            QueryParameterCollection parameter = new QueryParameterCollection(3);
            //添加检索指定键值的参数
            parameter.Add("@SUMMARY", print);
            parameter.Add("@BILLID", billID);
            parameter.Add("@CHECKTYPE", checkType);

            return data.ExecuteNonQuery(strSQL, parameter);
        }
        /// <summary>
        /// 根据检查标志检索医嘱报告单
        /// </summary>
        /// <param name="checkFlag">检查标志</param>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindCheckReport(int checkFlag,string inhosid)
        {
            // Lists rows of type '报告单' or '申请报告单' for one INHOSID with the given CHECKFLAG, adding
            // only the patient's sex, age and name. Unlike the one-argument overload, no office
            // columns and no OFFICE table are loaded.
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                // As in FindCheckRequisition(int, string), the C.INVALIDMARK = 0 test removes rows
                // whose LEFT JOIN found no order line, because the NULL fails the comparison.
                strSQL = " SELECT A.*,B.SEX,B.AGE,B.PATIENTNAME "
                    + " FROM E_CHECKREQUISITIONREPORT A "
                    + " LEFT JOIN C_TEMPMEDORD C ON "
                    + " A.MEDORDCHILDNO = C.CHILDNO AND A.MEDORDPARENTNO = C.PARENTNO "
                    + " AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK "
                    + " ,T_PATIENT_INFO B "
                    + " WHERE B.DIAGNOSEID=A.DIAGNOSEID "
                    +" AND ( A.CHECKTYPE='报告单' OR A.CHECKTYPE='申请报告单' ) "
                    +" AND C.INVALIDMARK = 0 "
                    + " AND A.CHECKFLAG=@CHECKFLAG AND A.INHOSID=@INHOSID "
                    + "ORDER BY A.BILLID,A.CHECKTYPE ";

                QueryParameterCollection parameter = new QueryParameterCollection(2);
                //添加检索指定键值的参数
                parameter.Add("@CHECKFLAG", checkFlag);
                // inhosid is compared with A.INHOSID directly. No CURRENTINHOSMARK is given, so
                // rows from every stay of that INHOSID are included.
                parameter.Add("@INHOSID", inhosid);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Report-side counterpart of FindCheckRequisition(int). It uses the same joins, the same
        /// C.MEDORD column and the same OFFICE list, but filters on CHECKTYPE '报告单' or '申请报告单'.
        /// </summary>
        public DataSet FindCheckReport(int checkFlag)
        {
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                strSQL = " SELECT A.*,B.SEX,B.AGE,B.PATIENTNAME,H.INHOSOFFICEID,T.OFFICE,C.MEDORD "
                    + " FROM E_CHECKREQUISITIONREPORT A,T_PATIENT_INFO B,H_INHOS_RECORD H,T_OFFICE T,C_TEMPMEDORD C "
                    + " WHERE B.DIAGNOSEID=A.DIAGNOSEID AND A.INHOSID=H.INHOSID AND H.INHOSOFFICEID=T.OFFICEID "
                    + " AND A.INHOSID = C.INHOSID AND A.MEDORDPARENTNO = C.PARENTNO AND A.MEDORDCHILDNO = C.CHILDNO "
                    + " AND ( A.CHECKTYPE='报告单' OR A.CHECKTYPE='申请报告单' ) AND A.CHECKFLAG=@CHECKFLAG "
                    +" AND C.INVALIDMARK = 0 "
                    + "ORDER BY A.BILLID,A.CHECKTYPE ";

                string strSql1 = "SELECT DISTINCT INHOSOFFICEID,OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID ";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                //添加检索指定键值的参数
                parameter.Add("@CHECKFLAG", checkFlag);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                // Adds the office list as a second table named OFFICE in the same DataSet.
                data.ExecuteDataset(strSql1, ds, "OFFICE");
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据新版脚本检索获取记录（检查）
        /// </summary>
        /// <param name="billID"></param>
        /// <returns></returns>
        public DataSet FindCheckRequisitionReport(string billID)
        {
            // Only the requisition row and the patient's sex, age and name are read, with no
            // order, stay or operator joins. A bill is therefore returned even when those rows are
            // absent, provided T_PATIENT_INFO holds its DIAGNOSEID. Every CHECKTYPE stored for the
            // bill comes back, ordered by type.
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();


                strSQL = "SELECT A.BILLID,A.CHECKTYPE,A.FROMTYPE,A.SUMMARYITEMID,A.INHOSID,A.CURRENTINHOSMARK"
                + ",A.SUMMARY,A.AMOUNT,A.EXECOFFICEID,A.DIAGNOSEID,A.REQUISITIONDOCTORID,A.REQUISITIONTIME"
                + ",A.DETAILACCOUNTID,A.CHECKFLAG, A.CHECKITEMID,A.CHECKITEM,A.CHECKITEMNAME,A.FILEPATH"
                + ", A.REPORTDOCTORID,A.REPORTTIME,A.CHARGEFLAG,A.RESULTONE,A.RESULTTWO,A.MEDORDPARENTNO"
                + ",A.MEDORDCHILDNO,A.CHECKONE,A.CHECKTWO,A.MEDORDDATE,A.FILENAME"
                + ",B.SEX,B.AGE, B.PATIENTNAME"
                + " FROM "
                + "  E_CHECKREQUISITIONREPORT "
                + " A,   T_PATIENT_INFO B "
                + " WHERE "
                + " B.DIAGNOSEID=A.DIAGNOSEID "
                + " AND A.BILLID=@BILLID "
                + "  ORDER BY A.BILLID,A.CHECKTYPE";


                // Capacity 1 matches @BILLID.
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                //添加检索指定键值的参数
                parameter.Add("@BILLID", billID);
                //执行检索方法
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="entityData"></param>
        /// <remarks>影响的数据表有：ECheckRequisitionReport</remarks>
        public void AuditEntity(DataSet entityData)
        {
            // Unlike updateEntity, the rows are taken from the table as given, without GetChanges,
            // so unchanged rows are written again. Here DETAILACCOUNTID is among the columns set
            // rather than part of the key. The statement text and parameter list are rebuilt for
            // each row although they never change, and AcceptChanges is not called.
            try
            {
                //生成SQL语句
                SqlStruct theSqlStruct = new SqlStruct();
                // Each row is written as an UPDATE matched on CHECKTYPE and BILLID. The number of
                // affected rows is not checked, so a row with no match is skipped silently.
                foreach (DataRow theRow in entityData.Tables["E_CHECKREQUISITIONREPORT"].Rows)
                {
                //SqlString转换成更新指定键值的SQL UPDATE语句
                theSqlStruct.SqlString = "UPDATE E_CHECKREQUISITIONREPORT SET FROMTYPE=@FROMTYPE,SUMMARYITEMID=@SUMMARYITEMID,INHOSID=@INHOSID,CURRENTINHOSMARK=@CURRENTINHOSMARK,SUMMARY=@SUMMARY,AMOUNT=@AMOUNT,EXECOFFICEID=@EXECOFFICEID,DIAGNOSEID=@DIAGNOSEID,REQUISITIONDOCTORID=@REQUISITIONDOCTORID,REQUISITIONTIME=@REQUISITIONTIME,DETAILACCOUNTID=@DETAILACCOUNTID,CHECKFLAG=@CHECKFLAG,CHECKITEMID=@CHECKITEMID,CHECKITEM=@CHECKITEM,CHECKITEMNAME=@CHECKITEMNAME,FILEPATH=@FILEPATH,REPORTDOCTORID=@REPORTDOCTORID,REPORTTIME=@REPORTTIME,CHARGEFLAG=@CHARGEFLAG,RESULTONE=@RESULTONE,RESULTTWO=@RESULTTWO,MEDORDPARENTNO=@MEDORDPARENTNO,MEDORDCHILDNO=@MEDORDCHILDNO,CHECKONE=@CHECKONE,CHECKTWO=@CHECKTWO,MEDORDDATE=@MEDORDDATE,FILENAME = @FILENAME WHERE CHECKTYPE=@CHECKTYPE AND BILLID=@BILLID";

                //设定更新制定键值的SQL参数
                theSqlStruct.ParamFields = new ParamField[]
                    {                                                        
                    new ParamField("@FROMTYPE", "FROMTYPE")
                    ,new ParamField("@SUMMARYITEMID", "SUMMARYITEMID")
                    ,new ParamField("@INHOSID", "INHOSID")
                    ,new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                    ,new ParamField("@SUMMARY", "SUMMARY")
                    ,new ParamField("@AMOUNT", "AMOUNT")
                    ,new ParamField("@EXECOFFICEID", "EXECOFFICEID")
                    ,new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                    ,new ParamField("@REQUISITIONDOCTORID", "REQUISITIONDOCTORID")
                    ,new ParamField("@REQUISITIONTIME", "REQUISITIONTIME")
                    ,new ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID")
                    ,new ParamField("@CHECKFLAG", "CHECKFLAG")
                    ,new ParamField("@CHECKITEMID", "CHECKITEMID")
                    ,new ParamField("@CHECKITEM", "CHECKITEM")
                    ,new ParamField("@CHECKITEMNAME", "CHECKITEMNAME")
                    ,new ParamField("@FILEPATH", "FILEPATH")
                    ,new ParamField("@REPORTDOCTORID", "REPORTDOCTORID")
                    ,new ParamField("@REPORTTIME", "REPORTTIME")
                    ,new ParamField("@CHARGEFLAG", "CHARGEFLAG")
                    ,new ParamField("@RESULTONE", "RESULTONE")
                    ,new ParamField("@RESULTTWO", "RESULTTWO")
                    ,new ParamField("@MEDORDPARENTNO", "MEDORDPARENTNO")
                    ,new ParamField("@MEDORDCHILDNO", "MEDORDCHILDNO")
                    ,new ParamField("@CHECKONE", "CHECKONE")
                    ,new ParamField("@CHECKTWO", "CHECKTWO")
                    ,new ParamField("@MEDORDDATE", "MEDORDDATE")
                    ,new ParamField("@CHECKTYPE", "CHECKTYPE")
                    
                   ,new ParamField("@BILLID", "BILLID")

                    
                    ,new ParamField("@FILENAME", "FILENAME")

    
                    };
                //数据集提交到数据库执行操作，返回影响的记录数。
                data.ExecuteNonQuery(theRow, theSqlStruct);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 检查视图
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <returns></returns>
        public DataSet FindCheckView(string INHOSID)
        {
            // Combines each requisition's BILLID and FILEPATH with its order line and the order's
            // catalogue and check-item details, for one INHOSID across all its stays.
            try
            {
                string strSQL = "";
                // S1 and E are chained LEFT JOINs. When no S_MEDORD_MAIN row matches C.ITEMNO, E
                // finds no row either, so every catalogue and check-item column of that line is
                // NULL.
                DataSet ds = new DataSet();
                // Only requisitions whose CHECKFLAG is -1 and whose order is still valid are
                // shown. The left joins keep an order even when its item, check item or patient is
                // missing.
                strSQL = " SELECT ERT.BILLID"
                    + ",C.STARTTIME,C.PARENTNO,C.CHILDNO,C.ITEMNO,C.MEDORD,C.FREQID,C.USAGEID"
                    + ",C.DOSE,C.DOSEUNIT,  C.DOSECOUNT,C.AMOUNT"
                    + ",C.TOTALAMOUNT,C.EXECOFFICEID,C.UNITPRICE"
                    + ",C.PAYSUM,C.IRRRESULT,C.CHILDREN,  C.OCCURDATE"
                    + ",C.LSTEXECDATE,C.EXECTIMES,C.OUTHOSMED,C.MEDORDDOCTORID"
                    + ",C.MEDORDNURSEID,C.INHOSID"
                    + ",  C.CURRENTINHOSMARK,C.OPERATORID,C.DIAGNOSEID"
                    + ",C.WARN,E.CHECKITEMID,E.CHECKITEMMARK,ERT.FILEPATH"
                    + ",  E.CHECKITEM,E.CHECKITEMNAME,E.CHECKITEMTYPE"
                    + ",E.USEAREA,S1.MEDORDID,S1.MEDORDNAME,S1.CHECKITEMID"
                    + ",  T.PATIENTNAME,T.SEX,T.AGE"
                    + " FROM E_CHECKREQUISITIONREPORT ERT"
                    + "  INNER JOIN C_TEMPMEDORD C ON ERT.INHOSID=C.INHOSID AND ERT.CURRENTINHOSMARK=C.CURRENTINHOSMARK"
                    + " AND ERT.MEDORDPARENTNO=C.PARENTNO AND ERT.MEDORDCHILDNO=C.CHILDNO" 
                    + "  LEFT JOIN S_MEDORD_MAIN S1 ON C.ITEMNO=S1.MEDORDID" 
                    + "  LEFT JOIN T_PATIENT_INFO T ON T.DIAGNOSEID=C.DIAGNOSEID" 
                    + "  LEFT JOIN E_CHECKITEM E ON S1.CHECKITEMID=E.CHECKITEMID" 
                    + " WHERE C.INHOSID=@INHOSID and ERT.CHECKFLAG=-1 AND C.INVALIDMARK = 0";

                // The select list names both S1.CHECKITEMID and E.CHECKITEMID, so the query yields
                // two columns called CHECKITEMID.
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@INHOSID", INHOSID);
                // No table name is passed here, as in FindCheckRequisitionReport_1.
                data.ExecuteDataset(strSQL, parameter, ds);
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 检查报告单
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindCheckViewReport(string inhosid)
        {
            // This query never reads E_CHECKREQUISITIONREPORT. It lists order lines of MEDORDTYPE
            // '检查化验' for one INHOSID whose check item has CHECKITEMMARK 0, whether or not any
            // requisition row exists for them.
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();

                // All joins are inner, so an order whose catalogue item, check item, patient or
                // stay row is missing is dropped, unlike with the LEFT JOINs of FindCheckView.
                // FILEPATH here comes from E_CHECKITEM, not from the requisition.
                strSQL = " SELECT C.STARTTIME,C.PARENTNO,C.CHILDNO,C.ITEMNO,C.MEDORD,C.FREQID,C.USAGEID" 
                + ",C.DOSE,C.DOSEUNIT,  C.DOSECOUNT,C.AMOUNT" 
                + ",C.TOTALAMOUNT,C.EXECOFFICEID,C.UNITPRICE" 
                + ",C.PAYSUM,C.IRRRESULT,C.CHILDREN,  C.OCCURDATE" 
                + ",C.LSTEXECDATE,C.EXECTIMES,C.OUTHOSMED,C.MEDORDDOCTORID" 
                + ",C.MEDORDNURSEID,C.INHOSID" 
                + ",  C.CURRENTINHOSMARK,C.OPERATORID,C.DIAGNOSEID" 
                + ",C.WARN,E.CHECKITEMID,E.CHECKITEMMARK,E.FILEPATH" 
                + ",  E.CHECKITEM,E.CHECKITEMNAME,E.CHECKITEMTYPE" 
                + ",E.USEAREA,S1.MEDORDID,S1.MEDORDNAME,S1.CHECKITEMID" 
                + ",  T.PATIENTNAME,T.SEX,T.AGE"
                +" FROM C_TEMPMEDORD C,E_CHECKITEM E,T_PATIENT_INFO T,S_MEDORD_MAIN S1,H_INHOS_RECORD HIN"
                + "  WHERE " 
                + "  C.ITEMNO=S1.MEDORDID AND S1.CHECKITEMID=E.CHECKITEMID AND T.DIAGNOSEID=C.DIAGNOSEID AND  " 
                + "  C.MEDORDTYPE='检查化验' AND E.CHECKITEMMARK=0   " 
                +" AND C.INHOSID=HIN.INHOSID AND C.CURRENTINHOSMARK=HIN.CURRENTINHOSMARK " 
                +" AND T.DIAGNOSEID=HIN.DIAGNOSEID " 
                + "  AND HIN.INHOSID=@INHOSID" 
                + "  ORDER BY C.INHOSID,C.CURRENTINHOSMARK,C.PARENTNO,C.CHILDNO ";
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                // The stay filter applies to HIN.INHOSID. C is tied to HIN on both INHOSID and
                // CURRENTINHOSMARK, so every stay of that INHOSID is covered.
                parameter.Add("@INHOSID", inhosid);
                data.ExecuteDataset(strSQL, parameter, ds);
                return ds;
                
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Looks up one catalogue item by MEDORDID and returns its name and unit together with its
        /// check item's FILEPATH, code, name and type.
        /// </summary>
        public DataSet FindCheckitem(string ITEMID)
        {
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();
                // DISTINCT is needed because S_MEDORD_DETAIL can hold several detail rows for one
                // MEDORDID.
                strSQL = " SELECT DISTINCT SMM.MEDORDID,SMM.MEDORDNAME,SMM.UNIT,E.FILEPATH,E.CHECKITEMID,E.CHECKITEM"
                       + " ,E.CHECKITEMNAME,E.CHECKITEMTYPE FROM S_MEDORD_DETAIL  SMD"
                       + " LEFT JOIN S_MEDORD_MAIN SMM ON SMD.MEDORDID=SMM.MEDORDID"
                       + " LEFT JOIN E_CHECKITEM E ON SMM.CHECKITEMID=E.CHECKITEMID"
                       + " WHERE SMD.MEDORDID=@ITEMID ";
                // The query starts from S_MEDORD_DETAIL, so an item with no detail rows returns an
                // empty table even when S_MEDORD_MAIN holds it. The LEFT JOINs only leave the SMM
                // and E columns NULL when those rows are missing.
                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@ITEMID", ITEMID);
                data.ExecuteDataset(strSQL, parameter, ds);
                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Reads the requisition table alone, without joins, for all stays of one INHOSID, limited
        /// to the report types and CHECKFLAG 3.
        /// </summary>
        public DataSet FindCheckReportForERP(string inHosid)
        {
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();
                // Only finished reports, CHECKFLAG = 3, are listed, newest bill first.
                strSQL = "SELECT * FROM E_CHECKREQUISITIONREPORT where INHOSID = @INHOSID AND (CHECKTYPE='报告单'  or CHECKTYPE='申请报告单') and CHECKFLAG=3 " +
                    " ORDER BY BillID DESC";

                QueryParameterCollection parameter = new QueryParameterCollection(1);
                parameter.Add("@INHOSID", inHosid);

                // The table is named E_CHECKREQUISITIONREPORT, so it lines up with the
                // DataSet-based writers above.
                data.ExecuteDataset(strSQL, parameter, ds, "E_CHECKREQUISITIONREPORT");

                return ds;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 更新申请单的检查标志
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="CURRENTINHOSMARK">住院次数标志</param>
        /// <returns></returns>
        public int UpdateCheckReportFlag(string inHosid, string CURRENTINHOSMARK)
        {
            // Only '申请单' rows change here; '申请报告单' rows of the same stay keep CHECKFLAG 1.
            try
            {
                string strSQL = "";
                DataSet ds = new DataSet();
                // This moves requisitions for one stay from CHECKFLAG 1 to 4 and returns the
                // count. Rows in any other state are left unchanged, so repeated calls change
                // nothing further.
                strSQL = "UPDATE E_CHECKREQUISITIONREPORT set CHECKFLAG=4 where INHOSID = @INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND " +
                    " CHECKTYPE='申请单' and CHECKFLAG=1"
                ;

                QueryParameterCollection parameter = new QueryParameterCollection(2);
                parameter.Add("@INHOSID", inHosid);
                parameter.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);

                // 0 is returned, not thrown, when nothing matched. Rows set to 4 become visible to
                // BookingPlan, which requires EC.CHECKFLAG=4 in each of its branches.
                int iRow = data.ExecuteNonQuery(strSQL, parameter);

                return iRow;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Selects rows with CHECKFLAG 4 together with the stay's office, the patient's details and
        /// SCHEMETIME, the column updateChecktype writes.
        /// </summary>
        public DataSet BookingPlan(string starttime, string endtime, string mark, string execofficeid)
        {
            try
            {
                // strSQL1 is the shared head. It joins through INHOSID to the stay and its office
                // and through DIAGNOSEID to the patient, with no ORDER BY, so each branch appends
                // its own filters and ordering.
                string strSQL1 = " SELECT EC.INHOSID,TOF.OFFICE,TP.PATIENTNAME,TP.SEX,TP.AGE  "
                                + ",EC.CHECKITEM,EC.SCHEMETIME,EC.EXECOFFICEID,EC.BILLID,EC.CHECKTYPE "
                                + "  FROM  E_CHECKREQUISITIONREPORT AS EC,H_INHOS_RECORD AS HI,T_OFFICE AS TOF,"
                                + "  T_PATIENT_INFO TP  "
                                + "  WHERE EC.INHOSID=HI.INHOSID "
                                + "  AND TOF.OFFICEID=HI.INHOSOFFICEID "
                                + "  AND EC.DIAGNOSEID=TP.DIAGNOSEID ";
                string strSQL ="";
                DataSet ds = new DataSet();
                // The meaning of mark: "1" lists booked requests whose order date falls within the
                // last three days; "2" lists requests in the date range that have no scheme time
                // yet; "4" lists requests whose scheme time falls in the range. Any other value is
                // taken as a ward office id, see @INHOSOFFICEID below.
                if (mark == "1")
                {
                     // CURRENT TIMESTAMP-3 DAYS is date arithmetic in the database's own SQL
                     // dialect, so the window moves with the server clock. starttime and endtime
                     // are not used in this branch.
                     strSQL =  strSQL1+"" 
                            + " AND EXECOFFICEID=@EXECOFFICEID "
                            + " AND EC.CHECKFLAG=4  "
                            +" AND EC.MEDORDDATE>=CURRENT TIMESTAMP-3 DAYS ORDER BY EC.MEDORDDATE DESC";
                }
                else if (mark == "2")
                {
                     // SCHEMETIME IS NULL keeps requests that have no time set yet. Once
                     // updateChecktype stores a time for a row, the row leaves this list and can
                     // appear in branch '4' instead.
                     strSQL = strSQL1+ " AND EXECOFFICEID=@EXECOFFICEID "
                         + " AND EC.CHECKFLAG=4  AND EC.SCHEMETIME IS NULL AND EC.MEDORDDATE>=@STARTTIME AND EC.MEDORDDATE<=@ENDTIME ORDER BY EC.MEDORDDATE DESC";
                }
                else if (mark == "4")
                {
                    // The range here applies to SCHEMETIME instead of MEDORDDATE, yet rows are
                    // still ordered by MEDORDDATE.
                    strSQL = strSQL1 + " AND EXECOFFICEID=@EXECOFFICEID "
                        + " AND EC.CHECKFLAG=4  AND EC.SCHEMETIME>=@STARTTIME AND EC.SCHEMETIME<=@ENDTIME ORDER BY EC.MEDORDDATE DESC";
                }
                else
                {
                    // This branch filters only by the patient's ward, HI.INHOSOFFICEID, and
                    // ignores execofficeid and the time range.
                    strSQL = strSQL1 + " AND EC.CHECKFLAG=4  AND HI.INHOSOFFICEID=@INHOSOFFICEID ORDER BY EC.MEDORDDATE DESC";
                }


                // All four parameters are added whatever the branch, and each branch's SQL uses
                // only some of them. The capacity of 2 is only an initial size.
                QueryParameterCollection parameter = new QueryParameterCollection(2);
                // starttime and endtime reach the database as string parameters, compared with
                // timestamp columns in branches '2' and '4'.
                parameter.Add("@STARTTIME", starttime);
                parameter.Add("@ENDTIME",endtime);
                parameter.Add("@EXECOFFICEID", execofficeid);
                // mark is bound as the ward office id. This matters only in the last branch, where
                // mark itself carries that id.
                parameter.Add("@INHOSOFFICEID", mark);

                // The DataSet handed back is the one ExecuteDataset returns, rather than ds
                // directly.
                return data.ExecuteDataset(strSQL,parameter,ds,"E_CHECKREQUISITIONREPORT");
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 由一张检查单拆分成两张时，更新数据库原有数据的检查单类型和预约执行时间，检查单类型和预约时间确认拆分dialog上
        /// </summary>
        /// <param name="billid">原检查单的billid</param>
        /// <param name="checktype">检查单类型</param>
        /// <param name="schtime">预约执行时间</param>

        public void updateChecktype(string billid, string checktype, string schtime)
        {
            // checktype is only a key here: together with billid it picks the row, and the stored
            // CHECKTYPE stays as it was.
            try
            {
                string strSQL;
                // Three parameters are added below, more than the capacity of 2 given here.
                QueryParameterCollection parameter = new QueryParameterCollection(2);


                // Only SCHEMETIME is set, despite the method's name. A bill and type with no
                // matching row raises "记录没有更新成功！".
                strSQL = "UPDATE E_CHECKREQUISITIONREPORT SET SCHEMETIME=@SCHEMETIME WHERE BILLID=@BILLID AND CHECKTYPE=@CHECKTYPE";
                parameter.Add("@BILLID", billid);
                parameter.Add("@CHECKTYPE", checktype);
                // schtime is bound as a string. After this update the row drops out of BookingPlan
                // branch '2', which needs SCHEMETIME to be NULL.
                parameter.Add("@SCHEMETIME",schtime);
                int iRow = data.ExecuteNonQuery(strSQL, parameter);
                if (iRow == 0)
                {
                    // This is thrown inside the try, so the caller receives it wrapped once more
                    // by the catch below.
                    throw new LogonException("记录没有更新成功！");
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 删除医嘱号相同的检查检验医嘱 对应的申请单
        /// </summary>
        /// <param name="parentNo">医嘱主号</param>
        /// <param name="childNo">医嘱子号</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentinhosmark">住院次数标志</param>
        public void DeleteCheckInfo(string parentNo, string childNo, string inhosid, int currentinhosmark)
        {
            // All four values must match, so a row of another stay with the same order numbers and
            // a different currentinhosmark is kept.
            try
            {
                string strSQL;
                // Capacity 4 matches the four parameters added below.
                QueryParameterCollection parameter = new QueryParameterCollection(4);


                // This deletes every requisition and report row tied to one order line of one
                // stay. Matching nothing is not treated as an error.
                strSQL = "Delete from E_CHECKREQUISITIONREPORT  WHERE MEDORDPARENTNO=@MEDORDPARENTNO AND MEDORDCHILDNO=@MEDORDCHILDNO"
                +" AND INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK" ;
                parameter.Add("@MEDORDPARENTNO", parentNo);
                parameter.Add("@MEDORDCHILDNO", childNo);
                parameter.Add("@INHOSID", inhosid);
                parameter.Add("@CURRENTINHOSMARK", currentinhosmark);

                // The affected count is discarded, so callers cannot tell how many rows were
                // removed.
                data.ExecuteNonQuery(strSQL, parameter);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 根据SINHOSID PARENTNO CHILDNO 修改单的CHECKFLAG
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="parentNo"></param>
        /// <param name="childNo"></param>
        /// <returns></returns>
        public int UpdateCheckfLAGByInHosIdAndParentNoAndChildNo(string inHosId,int parentNo, int childNo)
        {
            // Sets CHECKFLAG to 4 for one order line and returns the count. The count can exceed 1
            // when several CHECKTYPE rows or stays share the order numbers. 0 is returned, not
            // thrown, when nothing matches.
            try
            {
                
                string strSQL;
                QueryParameterCollection parameter = new QueryParameterCollection();


                // CURRENTINHOSMARK is not matched, so rows for this order number under any stay of
                // the same INHOSID are set to 4.
                strSQL = "UPDATE E_CHECKREQUISITIONREPORT SET CHECKFLAG = 4 WHERE INHOSID = @INHOSID AND MEDORDPARENTNO = @MEDORDPARENTNO"
                +" AND MEDORDCHILDNO = @MEDORDCHILDNO";
                parameter.Add("@INHOSID", inHosId);
                parameter.Add("@MEDORDPARENTNO", parentNo);
                parameter.Add("@MEDORDCHILDNO", childNo);

                // Rows changed here become visible to BookingPlan, which lists only CHECKFLAG 4.
                return data.ExecuteNonQuery(strSQL, parameter);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public int UpdateFileNameAndFilePathByBillID(string filename,string filepath,string billID)
        {
            try
            {
                string strSQL;
                QueryParameterCollection parameter = new QueryParameterCollection();
                // Matching on BILLID alone writes the same file name and path to every CHECKTYPE
                // row of the bill. The return value is the number of rows changed.
                strSQL = "UPDATE E_CHECKREQUISITIONREPORT SET FILENAME = @FILENAME,FILEPATH = @FILEPATH WHERE BILLID = @BILLID";
                parameter.Add("@FILENAME", filename);
                parameter.Add("@FILEPATH", filepath);
                parameter.Add("@BILLID", billID);
                // Zero is returned, not thrown, when no row has that BILLID.
                return data.ExecuteNonQuery(strSQL, parameter);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion
        /// <summary>
        /// Reads every requisition row for one order line into a table named
        /// E_CHECKREQUISITIONREPORT. The INHOSID, MEDORDPARENTNO and MEDORDCHILDNO match is the one
        /// UpdateCheckfLAGByInHosIdAndParentNoAndChildNo updates, so the two methods see the same
        /// rows.
        /// </summary>
        public DataSet GetSubmited(string inHosId, int parentNo, int childNo)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSQL;
                QueryParameterCollection parameter = new QueryParameterCollection();

                // As with the flag update above, CURRENTINHOSMARK is not matched. An empty table
                // in the result means no requisition exists for this order line.
                strSQL = "SELECT * FROM E_CHECKREQUISITIONREPORT WHERE INHOSID = @INHOSID AND MEDORDPARENTNO = @MEDORDPARENTNO"
                + " AND MEDORDCHILDNO = @MEDORDCHILDNO";
                parameter.Add("@INHOSID", inHosId);
                parameter.Add("@MEDORDPARENTNO", parentNo);
                parameter.Add("@MEDORDCHILDNO", childNo);
                // As in BookingPlan, the DataSet handed back is the one ExecuteDataset returns.
                return data.ExecuteDataset(strSQL, parameter, ds,"E_CHECKREQUISITIONREPORT");
               
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
