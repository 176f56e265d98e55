/*
 * Reads, writes and reports the charge lines that O_CHARGRREGISTER holds for an operation, and
 * reads or removes the undispensed drug records in H_INHOSLEECHDOM_RECORD. The methods that touch
 * the database build SQL with named @ parameters and pass it to the IDataAccess kept in the data
 * field. Values come either from a SqlStruct whose ParamFields are filled from a DataRow, or from
 * a QueryParameterCollection of direct values. Writes take a DataSet whose table is named
 * O_CHARGRREGISTER: insertEntity and deleteEntity act on every row, while updateEntity acts only
 * on changed rows and picks INSERT, DELETE or UPDATE from each row's state. Reads build a new
 * DataSet or ChargeRegisterData on every call, so no result is shared between calls, and each
 * method that runs SQL rethrows any exception as a LogonException around the original.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Collections;
using EntityData.His.Operation;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;


using Sylatro.Data;

namespace EntityDAO.His.Operation
{
   /// <summary>
   /// This class handles the charge lines of one operation in O_CHARGRREGISTER. It also reads and
   /// deletes the undispensed drug records in H_INHOSLEECHDOM_RECORD. All SQL goes through the
   /// IDataAccess passed in when the object is created.
   /// </summary>
   public class ChargeRegisterDAO : Sylatro.Framework.IEntityDAO
   {
    	/// <summary>
    	/// Set only by the constructor that takes an IDataAccess and never reassigned afterwards,
    	/// so one instance stays tied to one data access object for its whole lifetime; every query
    	/// and write in the class goes through it.
    	/// </summary>
    	private  IDataAccess data; 
    	
	    /// <summary>
	    /// This constructor leaves data null, so any query method throws until the object is built
	    /// with the constructor that takes an IDataAccess.
	    /// </summary>
	    public ChargeRegisterDAO() {}
	
	    /// <summary>
	    /// The reference is stored as given, with no null check, so a null argument only surfaces
	    /// when a method first uses data, as an exception rethrown as LogonException. This class
	    /// never opens, closes or disposes the IDataAccess; that stays with whoever created it.
	    /// </summary>
	    public ChargeRegisterDAO(IDataAccess data) 
      {
         this.data = data;
      }


    /// <summary>
        /// 插入O_CHARGRREGISTER数据表中
    /// </summary>
	   /// <param name="entityData">ChargeRegisterData数据实体</param>
    /// <returns>无</returns>
    public void insertEntity(DataSet entityData) 
		{
			// The try spans both the statement building and the loop. A null entityData, a DataSet
			// with no O_CHARGRREGISTER table (the string indexer then gives null) and a database
			// error all reach the same catch.
			try
			{

                // Built once per call and reused for every row. Only the DataRow handed to
                // ExecuteNonQuery changes, and it supplies the values for the @ names.
                SqlStruct ss = new SqlStruct();
                // The column list and the values list are matched by position, with 21 entries
                // each in the same order, so a new column has to be added to both lists and to
                // ParamFields. UNITPRICE, which FindAllByOperationNo reads back, gets no value
                // from this statement.
                ss.SqlString = "INSERT INTO O_CHARGRREGISTER " +
                                        "(OPERATIONNO," +
                                        "INHOSID," +
                                        "TYPEORDER," +
                                        "CURRENTINHOSMARK," +
                                        "CHARGEORDER," +
                                        "ITEMID," +
                                        "AMOUNT," +
                                        "MONEY," +
                                        "OPERATORID," +
                                        "OPERATEDTIME," +
                                        "TYPE," +
                                        "CHECK," +
                                        "DISCOUNT," +
                                        "PRICE," +
                                        "SPACE," +
                                        "OPENDOCTOR," +
                                        "EXECOFFICE," +
                                        "RUNIT," +
                                        "EXECOFFICEID," +
                                        "DIGANOSEID," +
                                        "BILLOFOFFICEID) " +

                                " values " +

                                       "(@OPERATIONNO," +
                                        "@INHOSID," +
                                        "@TYPEORDER," +
                                        "@CURRENTINHOSMARK," +
                                        "@CHARGEORDER," +
                                        "@ITEMID," +
                                        "@AMOUNT," +
                                        "@MONEY," +
                                        "@OPERATORID," +
                                        "@OPERATEDTIME," +
                                        "@TYPE," +
                                        "@CHECK," +
                                        "@DISCOUNT," +
                                        "@PRICE," +
                                        "@SPACE," +
                                        "@OPENDOCTOR," +
                                        "@EXECOFFICE," +
                                        "@RUNIT," +
                                        "@EXECOFFICEID," +
                                        "@DIGANOSEID," +
                                        "@BILLOFOFFICEID)";

                // Each ParamField pairs a SQL parameter with the DataRow column of the same name
                // that supplies its value. A column missing from the row makes the insert fail.
                ss.ParamFields = new ParamField[] { 
                              new ParamField("@OPERATIONNO", "OPERATIONNO"),
                              new ParamField("@INHOSID", "INHOSID"),	
                              new ParamField("@TYPEORDER", "TYPEORDER"),	
                              new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),	
                              new ParamField("@CHARGEORDER", "CHARGEORDER"),	
                              new ParamField("@ITEMID", "ITEMID"),	
                              new ParamField("@AMOUNT", "AMOUNT"),	
                              new ParamField("@MONEY", "MONEY"),	
                              new ParamField("@OPERATORID", "OPERATORID"),	
                              new ParamField("@OPERATEDTIME", "OPERATEDTIME"),	
                              new ParamField("@TYPE", "TYPE"),	
                              new ParamField("@CHECK", "CHECK"),	
                              new ParamField("@DISCOUNT", "DISCOUNT"),	
                              new ParamField("@PRICE", "PRICE"),	
                              new ParamField("@SPACE", "SPACE"),	
                              new ParamField("@OPENDOCTOR", "OPENDOCTOR"),
                              new ParamField("@EXECOFFICE", "EXECOFFICE"),
                              new ParamField("@RUNIT", "RUNIT"),
                              new ParamField("@EXECOFFICEID", "EXECOFFICEID"),
                              new ParamField("@DIGANOSEID", "DIGANOSEID"),
                              new ParamField("@BILLOFOFFICEID", "BILLOFOFFICEID")
                    };


                // Only the table named O_CHARGRREGISTER is read, so the DataSet must use that
                // table name. An empty table inserts nothing.
                foreach (DataRow dr in entityData.Tables["O_CHARGRREGISTER"].Rows)
                {
                    // Each row runs as its own statement. No transaction is opened here, so a
                    // failure partway through leaves the earlier rows already inserted.
                    data.ExecuteNonQuery(dr, ss);
                }
			}
			catch(Exception ex)
			{
                    // Every failure, including a database error, is rethrown as a LogonException.
                    // The original exception is kept as the inner exception, and its message is
                    // passed through.
                    throw new LogonException(ex.Message, ex);
			}	
    }

    /// <summary>
    /// 更新O_CHARGRREGISTER数据表中
    /// </summary>
    /// <param name="entityData">ChargeRegisterData数据实体</param>
    /// <returns>无</returns>
    public void updateEntity(System.Data.DataSet entityData)
    {
      try
      {
                SqlStruct ss = new SqlStruct();

                // GetChanges returns a copy holding only the Added, Deleted and Modified rows, so
                // unchanged rows cause no statement. It returns null when nothing changed, and then
                // nothing is written.
                if (entityData.GetChanges() == null) return;
                // GetChanges runs a second time here, so the loop walks a new copy, not the one
                // tested for null above. The caller's DataSet is never passed to AcceptChanges, so
                // its rows keep their Added, Modified or Deleted state after this method returns,
                // and a second call with the same DataSet writes the same changes again. If the
                // change copy has no O_CHARGRREGISTER table, the indexer gives null and the loop
                // throws.
                foreach (DataRow dr in entityData.GetChanges().Tables["O_CHARGRREGISTER"].Rows)
                {
                    // Rows in any other state produce no statement. One SqlStruct is reused for
                    // every row, so each case must set both SqlString and ParamFields before it
                    // runs.
                    switch (dr.RowState)
                    {
                        // An added row is written with the same 21 columns as insertEntity, so
                        // both methods store a new line the same way. The column text is kept in
                        // two places, and a change to one has to be made in the other.
                        case DataRowState.Added:

                            ss.SqlString = "INSERT INTO O_CHARGRREGISTER " +
                                                  "(OPERATIONNO,INHOSID,TYPEORDER,CURRENTINHOSMARK,CHARGEORDER," +
                                                  "ITEMID,AMOUNT,MONEY,OPERATORID,OPERATEDTIME,TYPE," +
                                                  "CHECK,DISCOUNT,PRICE,SPACE,OPENDOCTOR,EXECOFFICE,RUNIT,EXECOFFICEID,DIGANOSEID,BILLOFOFFICEID) " +

                                                  "values (@OPERATIONNO,@INHOSID,@TYPEORDER,@CURRENTINHOSMARK,@CHARGEORDER," +
                                                  "@ITEMID,@AMOUNT,@MONEY,@OPERATORID,@OPERATEDTIME,@TYPE," +
                                                  "@CHECK,@DISCOUNT,@PRICE,@SPACE,@OPENDOCTOR,@EXECOFFICE,@RUNIT,@EXECOFFICEID,@DIGANOSEID,@BILLOFOFFICEID)";

                            // This map is the same as the one in insertEntity, so an added row
                            // needs the same 21 DataRow columns present as a row passed to
                            // insertEntity.
                            ss.ParamFields = new ParamField[] { 
						                new ParamField("@OPERATIONNO", "OPERATIONNO"),
                                        new ParamField("@INHOSID", "INHOSID"),	
						                new ParamField("@TYPEORDER", "TYPEORDER"),	
						                new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),	
						                new ParamField("@CHARGEORDER", "CHARGEORDER"),	
						                new ParamField("@ITEMID", "ITEMID"),	
						                new ParamField("@AMOUNT", "AMOUNT"),	
						                new ParamField("@MONEY", "MONEY"),	
                                        new ParamField("@OPERATORID", "OPERATORID"),	
						                new ParamField("@OPERATEDTIME", "OPERATEDTIME"),	
						                new ParamField("@TYPE", "TYPE"),	
						                new ParamField("@CHECK", "CHECK"),	
						                new ParamField("@DISCOUNT", "DISCOUNT"),	
						                new ParamField("@PRICE", "PRICE"),	
						                new ParamField("@SPACE", "SPACE"),	
						                new ParamField("@OPENDOCTOR", "OPENDOCTOR"),
						                new ParamField("@EXECOFFICE", "EXECOFFICE"),
						                new ParamField("@RUNIT", "RUNIT"),
                                        new ParamField("@EXECOFFICEID", "EXECOFFICEID"),
                                        new ParamField("@DIGANOSEID", "DIGANOSEID"),
                                         new ParamField("@BILLOFOFFICEID", "BILLOFOFFICEID")
					};
                            // Rows run one at a time, in the order the change table holds them,
                            // and each is its own statement. There is no transaction around the
                            // loop, so an error in a later row leaves the earlier inserts, deletes
                            // and updates of this call already applied.
                            data.ExecuteNonQuery(dr, ss);
                            break;

                        case DataRowState.Deleted:

                            // Rows are keyed by OPERATIONNO, TYPE and CHARGEORDER. The same three
                            // columns are used by the UPDATE branch and by FindByPrimaryKey(ArrayList).
                            ss.SqlString = "DELETE from O_CHARGRREGISTER WHERE OPERATIONNO=@OPERATIONNO AND TYPE=@TYPE AND CHARGEORDER=@CHARGEORDER";

                            // Only these three values are read from the row, so a deleted line
                            // needs nothing beyond its key columns.
                            ss.ParamFields = new ParamField[] { 
						                new ParamField("@OPERATIONNO", "OPERATIONNO"),
						                new ParamField("@TYPE", "TYPE"),
						                new ParamField("@CHARGEORDER", "CHARGEORDER")
					};
                            // A Deleted row's current values cannot be read, so RejectChanges puts
                            // the row back to its original values before they are bound to the key
                            // parameters. This also undoes the deletion in the copy made by
                            // GetChanges, not in the caller's DataSet.
                            dr.RejectChanges();
                            // After RejectChanges the row is Unchanged and holds its original
                            // values, the ones it was loaded with. So a line whose key columns
                            // were edited before it was deleted is still found under the key it is
                            // stored with.
                            data.ExecuteNonQuery(dr, ss);
                            break;

                        // A modified row runs one UPDATE that rewrites every column in the SET
                        // list from the row's current values, whether or not that column changed.
                        case DataRowState.Modified:

                            // The WHERE clause binds CHARGEORDER from the row's current value, the
                            // same value the SET clause writes. A row whose CHARGEORDER was edited
                            // is therefore looked up under its new order number. ITEMID, SPACE and
                            // OPENDOCTOR are not in the SET list, so edits to them are not saved
                            // here.
                            ss.SqlString = "UPDATE O_CHARGRREGISTER SET " + "INHOSID=@INHOSID,TYPEORDER=@TYPEORDER,CURRENTINHOSMARK=@CURRENTINHOSMARK,RUNIT= @RUNIT," +
                                                                            "CHARGEORDER=@CHARGEORDER,AMOUNT=@AMOUNT,MONEY=@MONEY,OPERATORID=@OPERATORID,CHECK=@CHECK," +
                                                                            "DISCOUNT=@DISCOUNT,PRICE=@PRICE,EXECOFFICE=@EXECOFFICE,EXECOFFICEID=@EXECOFFICEID," +
                                                                            "DIGANOSEID=@DIGANOSEID,BILLOFOFFICEID=@BILLOFOFFICEID " +
                                                       "WHERE OPERATIONNO=@OPERATIONNO AND TYPE=@TYPE " +
                                                       "AND CHARGEORDER=@CHARGEORDER ";

                            // The update list sets no OPERATEDTIME, so its @OPERATEDTIME entry is
                            // bound but never used by this statement. The entry order does not
                            // need to match the SQL because each parameter is named.
                            ss.ParamFields = new ParamField[] { 
						                new ParamField("@INHOSID", "INHOSID"),
						                new ParamField("@TYPEORDER", "TYPEORDER"),
						                new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
						                new ParamField("@CHARGEORDER", "CHARGEORDER"),
						                new ParamField("@AMOUNT", "AMOUNT"),
						                new ParamField("@MONEY", "MONEY"),
						                new ParamField("@OPERATORID", "OPERATORID"),
						                new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
						                new ParamField("@OPERATIONNO", "OPERATIONNO"),
						                new ParamField("@TYPE", "TYPE"),
						                new ParamField("@ITEMID", "ITEMID"),
						                new ParamField("@CHECK", "CHECK"),
						                new ParamField("@DISCOUNT", "DISCOUNT"),
						                new ParamField("@PRICE", "PRICE"),
						                new ParamField("@EXECOFFICE", "EXECOFFICE"),
						                new ParamField("@RUNIT", "RUNIT"),
                                        new ParamField("@EXECOFFICEID", "EXECOFFICEID"),
                                        new ParamField("@DIGANOSEID", "DIGANOSEID"),
                                        new ParamField("@BILLOFOFFICEID", "BILLOFOFFICEID")
					};

                            // Both the SET values and the WHERE key come from the row's current
                            // values. Unlike the Deleted case, no RejectChanges or original-value
                            // lookup is done here.
                            data.ExecuteNonQuery(dr, ss);
                            break;

                    }

                }

      }
      catch(Exception ex)
      {
                  throw new LogonException(ex.Message, ex);
       }
        }

        /// <summary>
        /// 删除O_CHARGRREGISTER数据表中
        /// </summary>
        /// <param name="entityData">ChargeRegisterData数据实体</param>
        /// <returns>无</returns>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
	    	// Unlike the three-column key used by updateEntity, this delete is keyed on
	    	// OPERATIONNO and OPERATEDTIME. Only those two columns must be present in the input
	    	// rows; TYPE and CHARGEORDER are never read.
	    	SqlStruct ss = new SqlStruct();
	    	// This removes every line of one registration: all rows for the operation that share
	    	// its OPERATEDTIME, whatever their TYPE or CHARGEORDER. Each row in the table issues
	    	// the same delete again, so duplicate rows in the input are harmless.
	    	ss.SqlString = "DELETE from O_CHARGRREGISTER " + 
						    "WHERE OPERATIONNO=@OPERATIONNO " +
                            "AND OPERATEDTIME=@OPERATEDTIME ";
	    	ss.ParamFields = new ParamField[]{ 
						    new ParamField("@OPERATIONNO", "OPERATIONNO"),
						    new ParamField("@OPERATEDTIME", "OPERATEDTIME")
					   };

                    // An empty table issues no delete. RowState is never checked here, so rows are
                    // taken whatever their state.
                    foreach (DataRow dr in entityData.Tables["O_CHARGRREGISTER"].Rows)
                    {
                        // OPERATEDTIME is compared by plain equality with the value bound from the
                        // row, so the row must carry the stored time exactly. FindONENOTE, by
                        // contrast, matches through text formatted to whole seconds.
                        data.ExecuteNonQuery(dr, ss);
                    }
            }
            catch (Exception ex)
            {
                    throw new LogonException(ex.Message, ex);
            }	
        }

        public void deleteEntityOld(string strOPERATIONNO, DateTime strOPERATEDTIME)
        {
        }

        /// <summary>
        /// 单表查询
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>查询结果</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                // The result is a ChargeRegisterData, and the rows go into its O_CHARGRREGISTER
                // table. That is the table name insertEntity, updateEntity and deleteEntity read
                // from.
                ChargeRegisterData entityData = new ChargeRegisterData();

                // Only 11 columns are read: OPERATIONNO, INHOSID, TYPEORDER, CURRENTINHOSMARK,
                // CHARGEORDER, ITEMID, AMOUNT, MONEY, OPERATORID, OPERATEDTIME and TYPE. Price,
                // discount, the check flag and the office and doctor columns are not selected.
                strSql = "SELECT O_CHARGRREGISTER.OPERATIONNO,O_CHARGRREGISTER.INHOSID," +
                  "O_CHARGRREGISTER.TYPEORDER,O_CHARGRREGISTER.CURRENTINHOSMARK," +
                  "O_CHARGRREGISTER.CHARGEORDER,O_CHARGRREGISTER.ITEMID," +
                  "O_CHARGRREGISTER.AMOUNT,O_CHARGRREGISTER.MONEY," +
                  "O_CHARGRREGISTER.OPERATORID,O_CHARGRREGISTER.OPERATEDTIME," +
                  "O_CHARGRREGISTER.TYPE " +
                  "from O_CHARGRREGISTER " +
                  "WHERE OPERATIONNO=@OPERATIONNO";
                // A single key value is the operation number, the leading key, so every charge
                // line of that operation is returned.
                pc = new QueryParameterCollection(1);
                // The key is passed as the object it is, with no conversion or null check, so its
                // type has to suit the comparison with OPERATIONNO in the data layer.
                pc.Add("@OPERATIONNO", strKeyValue);
                data.ExecuteDataset(strSql, pc, entityData, "O_CHARGRREGISTER");
                return entityData;
            }
            catch (Exception ex)
            {
                // A failed lookup is never turned into a null or empty result; it always reaches
                // the caller as an exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary> 
        /// 单表查询 
        /// </summary> 
        /// <param name="KeyValue">主键值：手术号、类别、收费顺序</param> 
        /// <returns>查询结果</returns> 
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                QueryParameterCollection pc;
                ChargeRegisterData entityData = new ChargeRegisterData();

                // These are the same 11 columns as the single-key overload, filtered on all three
                // key columns. A key with no match gives an empty table rather than an exception.
                strSql = "SELECT O_CHARGRREGISTER.OPERATIONNO,O_CHARGRREGISTER.INHOSID," +
                 "O_CHARGRREGISTER.TYPEORDER,O_CHARGRREGISTER.CURRENTINHOSMARK," +
                 "O_CHARGRREGISTER.CHARGEORDER,O_CHARGRREGISTER.ITEMID," +
                 "O_CHARGRREGISTER.AMOUNT,O_CHARGRREGISTER.MONEY," +
                 "O_CHARGRREGISTER.OPERATORID,O_CHARGRREGISTER.OPERATEDTIME," +
                 "O_CHARGRREGISTER.TYPE " +
                 "from O_CHARGRREGISTER " +
                 "WHERE OPERATIONNO=@OPERATIONNO AND TYPE=@TYPE AND CHARGEORDER=@CHARGEORDER";
                // KeyValue must hold at least three items, in this order: operation number, type
                // and charge order. A shorter list throws, and the exception is rethrown as a
                // LogonException.
                pc = new QueryParameterCollection(3);
                // Items after the third are ignored, and each item is bound as stored in the list,
                // with no type conversion. A null list throws and is rethrown the same way as a
                // short one.
                pc.Add("@OPERATIONNO", KeyValue[0]);
                pc.Add("@TYPE", KeyValue[1]);
                pc.Add("@CHARGEORDER", KeyValue[2]);
                data.ExecuteDataset(strSql, pc, entityData, "O_CHARGRREGISTER");
                return entityData;
            }
            catch (Exception ex)
            {
                // A short list and a database error both arrive as LogonException. The caller can
                // tell them apart only through InnerException, not by the exception type.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 返回未记帐未审核的诊疗项目信息
        /// </summary>
        /// <param name="strOPERATIONNO"></param>
        /// <returns></returns>
        public DataSet FindAllNoCheck(string strOPERATIONNO)
        {
            try
            {
                string strSql = string.Empty;

                // A plain DataSet is used, not a ChargeRegisterData, because the result holds only
                // the two grouped columns.
                DataSet dsData = new DataSet();

                // Only lines with CHECK = 0 are returned. GROUP BY collapses them into one row per
                // OPERATEDTIME, so each registration appears once, however many lines it has.
                strSql = "SELECT OPERATEDTIME,OPERATIONNO FROM O_CHARGRREGISTER WHERE OPERATIONNO = @OPERATIONNO and CHECK =0 GROUP BY OPERATEDTIME,OPERATIONNO ";

                QueryParameterCollection pc = new QueryParameterCollection(1);
                // The operation number is bound as given. Unlike in FindONENOTE it is not
                // upper-cased, so it must match the stored text exactly.
                pc.Add("@OPERATIONNO", strOPERATIONNO);

                // The table is named O_CHARGRREGISTER but holds only OPERATEDTIME and OPERATIONNO.
                // Each pair it returns is what deleteEntity and FindONENOTE take to reach the
                // lines of one registration.
                data.ExecuteDataset(strSql, pc, dsData, "O_CHARGRREGISTER");
                // An operation with no unchecked lines gives back a DataSet without rows, not
                // null.
                return dsData;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到患者费用最大次数
        /// </summary>
        /// <param name="OperationNo"></param>
        /// <returns></returns>
        public int FindMaxChargeOrder(string OperationNo)
        {
            try
            {
                string strSql = string.Empty;

                // The maximum is taken over all TYPE values of the operation, so charge orders
                // form one sequence per operation, not one per type.
                strSql = "SELECT MAX(CHARGEORDER) FROM O_CHARGRREGISTER WHERE OPERATIONNO = @OPERATIONNO ";
                QueryParameterCollection pc = new QueryParameterCollection(1);

                // The operation number is used unchanged, with no upper-casing.
                pc.Add("@OPERATIONNO", OperationNo);

                // MAX over no matching rows gives a single NULL row, not an empty result. That
                // NULL is turned into 0 below, so a new operation's first charge order is built
                // from 0.
                object intreturn = data.ExecuteScalar(strSql, pc);

                // This check covers a DBNull result, whose ToString is an empty string. A null
                // reference here would instead throw and be rethrown as a LogonException.
                if (intreturn.ToString().Trim() == "")
                {
                    // Assigning a boxed 0 lets the single Convert.ToInt32 call below handle both
                    // the empty and the non-empty case.
                    intreturn = 0;
                }

                // The next charge order is made by the caller, for example a maximum of 5 leads to
                // the next line being numbered 6.
                return Convert.ToInt32(intreturn);

            }
            catch (Exception ex)
            {
                // A value that Convert.ToInt32 cannot turn into an int, such as a number too large
                // for 32 bits, also ends here as a LogonException.
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 返回未经药剂科审核的药品
        /// </summary>
        /// <param name="inhisid">病人住院号</param>
        /// <param name="startDate">起始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet GetAllNoSeedLeechdom(string inhisid, DateTime startDate, DateTime endDate)
        {
            try
            {
                string strSql = string.Empty;
                ChargeRegisterData dsReturn = new ChargeRegisterData();

                // An empty inhosid means all inpatients. Both branches use the same query, and
                // only this one adds the INHOSID filter. A null inhosid throws here.
                if (inhisid.Equals(""))
                {
                    // Both the start and end dates are compared with date(), so the range covers
                    // whole days and includes both ends. For example, start and end on the same
                    // day return that day's records.
                    strSql = @"SELECT o.ECIPENUM as 病人编号,o.DETAILACCOUNTID  as 明细帐号,o.LEECHDOMNO as 药品编码, o.INHOSID as 住院号,'药品费' as 费用类别,c.office as 执行科室, s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量, o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核, '未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and OCCUROFFICEID = '18'  and date(o.OPERATEDATE) between @Start and @End ";

                    // Only @Start and @End are bound. This query text has no patient filter, so no
                    // third value is needed.
                    QueryParameterCollection pc = new QueryParameterCollection(2);
                    pc.Add("@Start", startDate);
                    pc.Add("@End", endDate);

                    // The results go into a table named "tb" inside a ChargeRegisterData, not into
                    // O_CHARGRREGISTER.
                    data.ExecuteDataset(strSql, pc, dsReturn, "tb");
                }
                else
                {
                    // All four tables are joined by conditions in the WHERE clause, which act as
                    // inner joins. A drug record whose drug code, operator or storeroom has no
                    // match in T_Codex_Detail, T_OPERATOR or t_office is left out. The approval
                    // and dispensing columns are text literals, so every row shows the same status
                    // text, and only SENDLEECHDOMMARK = 0 decides which records appear.
                    strSql = @"SELECT  o.ECIPENUM as 病人编号,o.DETAILACCOUNTID  as 明细帐号,o.LEECHDOMNO as 药品编码, o.INHOSID as 住院号,'药品费' as 费用类别,c.office as 执行科室, s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量, o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核, '未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and OCCUROFFICEID = '18'  and o.INHOSID = @INHOSID and date(o.OPERATEDATE) between @Start and @End ";

                    // There are three values for the three names this query uses: @Start, @End and
                    // @INHOSID.
                    QueryParameterCollection pc = new QueryParameterCollection(3);
                    pc.Add("@Start", startDate);
                    pc.Add("@End", endDate);
                    pc.Add("@INHOSID", inhisid);

                    data.ExecuteDataset(strSql, pc, dsReturn, "tb");
                }

                // The DataSet is returned even when no record matches.
                return dsReturn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 费用查询
        /// </summary>
        /// <param name="fylb">费用类别</param>
        /// <param name="zxks">执行科室</param>
        /// <param name="inhisid">病人住院号</param>
        /// <param name="startDate">起始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet GetAllByInHosIdAndDate(string fylb, string zxks, string inhisid, DateTime startDate, DateTime endDate)
        {
            try
            {
                string strSql = string.Empty;
                // A plain DataSet, filled by the one query path that the three arguments select
                // out of the ten below.
                DataSet dsReturn = new DataSet();

                //全部、全部、为空
                if (fylb.Equals("全部"))
                {
                    // When the value is "全部", no department filter is applied. Any other value
                    // must equal the mapped department text exactly.
                    if (zxks.Equals("全部"))
                    {
                        // An empty inhosid means every inpatient. Otherwise @INHOSID is added to
                        // each of the five branches of the union, so every source is filtered the
                        // same way.
                        if (inhisid.Equals(""))
                        {
                            // The union has five branches. The first two give unchecked and
                            // checked charge lines of non-drug types, named through
                            // D_SUMMARY_INFO. The third gives unchecked drug-type charge lines,
                            // named through T_CODEX by ITEMID = LEECHDOMNO. The last two give drug
                            // records from H_INHOSLEECHDOM_RECORD with SENDLEECHDOMMARK 0 and 1.
                            // Each branch writes its own literal status texts, so a row's approval
                            // and posting text shows which branch it came from. The outer select
                            // lets each path filter on the Chinese aliases and sort the whole set,
                            // newest first.
                            strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End ) t  order by 登记时间 desc";

                            // These two dates are the only parameters. Each of the five branches
                            // applies date() to its own time column and compares it with them.
                            QueryParameterCollection pc = new QueryParameterCollection(2);
                            pc.Add("@Start", startDate);
                            pc.Add("@End", endDate);
                            // No table name is passed, so the rows land in whatever table
                            // ExecuteDataset uses by default. Callers must read that table, not a
                            // named one.
                            data.ExecuteDataset(strSql, pc, dsReturn);
                        }
                        else
                        {
                            // The patient filter sits inside each branch, on o.INHOSID, before the
                            // union. The outer select adds only the ordering here.
                            strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End   and o.INHOSID = @INHOSID  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID   union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID ) t  order by 登记时间 desc";

                            // There are three values for the three distinct names the text uses:
                            // @Start, @End and @INHOSID.
                            QueryParameterCollection pc = new QueryParameterCollection(3);
                            pc.Add("@Start", startDate);
                            pc.Add("@End", endDate);
                            pc.Add("@INHOSID", inhisid);

                            data.ExecuteDataset(strSql, pc, dsReturn);
                        }
                    }
                    else //为医嘱执行科室时
                    {
                        // Any zxks other than '全部' is used as a filter. An empty zxks is not read
                        // as 'all'; it matches only rows whose 执行科室 is an empty string.
                        if (inhisid.Equals(""))
                        {
                            // The department is matched in the outer select on 执行科室. The
                            // charge-line branches fill that column from o.Execoffice and the
                            // drug-record branches from the storeroom's office name c.office, so
                            // one zxks value is compared with both sources.
                            strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End ) t where 执行科室 = @zxks order by 登记时间 desc";

                            QueryParameterCollection pc = new QueryParameterCollection(3);
                            pc.Add("@Start", startDate);
                            pc.Add("@End", endDate);
                            pc.Add("@zxks", zxks);
                            data.ExecuteDataset(strSql, pc, dsReturn);
                        }
                        else
                        {
                            // Both filters apply: the patient inside every branch and the
                            // department in the outer select, so a row must match both to appear.
                            strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End   and o.INHOSID = @INHOSID  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID   union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID ) t where 执行科室 = @zxks order by 登记时间 desc";

                            // There are four values, one per distinct name in the text: @Start,
                            // @End, @zxks and @INHOSID.
                            QueryParameterCollection pc = new QueryParameterCollection(4);
                            pc.Add("@Start", startDate);
                            pc.Add("@End", endDate);
                            pc.Add("@zxks", zxks);
                            pc.Add("@INHOSID", inhisid);

                            data.ExecuteDataset(strSql, pc, dsReturn);
                        }
                    }
                }
                else
                {
                    //选取费用类别项目
                    if (fylb.Equals("药品费"))
                    {
                        if (zxks.Equals("全部"))
                        {
                            // Only the exact empty string means every inpatient. Any other text,
                            // including spaces, is used as an inpatient number.
                            if (inhisid.Equals(""))
                            {
                                // The outer filter uses the literal '药品费', not fylb. The first two
                                // branches exclude that type with type <> '药品费', so only the last
                                // three can supply rows: unchecked drug-type charge lines, and
                                // drug records in either dispensing state.
                                strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End ) t where 费用类别 = '药品费' order by 登记时间 desc";

                                // Only two parameters are bound, because the fee type is written
                                // into the text and @fylb does not appear on this path.
                                QueryParameterCollection pc = new QueryParameterCollection(2);
                                pc.Add("@Start", startDate);
                                pc.Add("@End", endDate);
                                data.ExecuteDataset(strSql, pc, dsReturn);
                            }
                            else
                            {
                                // This has the same fee-type filter as the path above, with the
                                // patient restricted inside every branch.
                                strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End   and o.INHOSID = @INHOSID  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID   union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID ) t where 费用类别 = '药品费' order by 登记时间 desc";

                                QueryParameterCollection pc = new QueryParameterCollection(3);
                                pc.Add("@Start", startDate);
                                pc.Add("@End", endDate);
                                pc.Add("@INHOSID", inhisid);

                                data.ExecuteDataset(strSql, pc, dsReturn);
                            }
                        }
                        else
                        {
                            // A department other than '全部' adds 执行科室 = @zxks next to the fee-type
                            // condition in the outer select.
                            if (inhisid.Equals(""))
                            {
                                // Both outer conditions must hold. For example, when zxks equals a
                                // storeroom's office name, the drug records from that storeroom
                                // remain, together with any unchecked drug-type charge lines whose
                                // Execoffice holds the same text.
                                strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End ) t where 执行科室 = @zxks and 费用类别 = '药品费' order by 登记时间 desc";

                                // There are three values for @Start, @End and @zxks; the drug fee
                                // type is part of the text.
                                QueryParameterCollection pc = new QueryParameterCollection(3);
                                pc.Add("@Start", startDate);
                                pc.Add("@End", endDate);
                                pc.Add("@zxks", zxks);

                                data.ExecuteDataset(strSql, pc, dsReturn);
                            }
                            else
                            {
                                // Patient, department and fee type all apply here, and four
                                // parameters cover the four distinct names.
                                strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End   and o.INHOSID = @INHOSID  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID   union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID ) t where 执行科室 = @zxks and 费用类别 = '药品费' order by 登记时间 desc";

                                QueryParameterCollection pc = new QueryParameterCollection(4);
                                pc.Add("@Start", startDate);
                                pc.Add("@End", endDate);
                                pc.Add("@zxks", zxks);
                                pc.Add("@INHOSID", inhisid);

                                data.ExecuteDataset(strSql, pc, dsReturn);

                            }
                        }
                    }
                    else
                    {
                        //费用类别不为空，费用类别不为药品
                        if (inhisid.Equals(""))
                        {
                            // For any other fee type the department is fixed to '手术室', whatever
                            // zxks holds. So the zxks argument is ignored on this path.
                            strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End ) t where 执行科室 = '手术室' and 费用类别 = @fylb order by 登记时间 desc";

                            // In the union, branches three to five always carry '药品费' in 费用类别, so
                            // for any other fylb they drop out. Only non-drug charge lines of the
                            // chosen type whose Execoffice is '手术室' remain, and a type that no
                            // such line uses returns no rows.
                            QueryParameterCollection pc = new QueryParameterCollection(3);
                            pc.Add("@Start", startDate);
                            pc.Add("@End", endDate);
                            // Here the fee type is bound as @fylb and the department is part of
                            // the text, the reverse of the drug-fee paths.
                            pc.Add("@fylb", fylb);

                            data.ExecuteDataset(strSql, pc, dsReturn);
                        }
                        else
                        {
                            // This is the same query as the branch above, with INHOSID added to
                            // every branch of the union. The parameter count is 4.
                            strSql = @"select * from ( SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间  FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =0  and date(o.OPERATEDTIME) between @Start and @End   and o.INHOSID = @INHOSID  union all SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CHARGEITEM as 诊疗项目,o.price as 单价, o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,D_SUMMARY_INFO s,T_OPERATOR t where o.ITEMID =s.ITEMID and t.OPERATORID = o.OPERATORID  and o.type <> '药品费' and o.check =1 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID   union all  SELECT o.Type as 费用类别,o.Execoffice as 执行科室,s.CURRENCYNAME as 诊疗项目,o.price as 单价,o.Amount as 数量,o.Money as 金额,o.space as 规格,o.Runit as 单位 ,'未审核' as 是否审核,'未记帐' as 是否记帐,t.OPERATORNAME as 操作员,o.OPERATEDTIME as 登记时间 FROM O_CHARGRREGISTER o,T_CODEX s,T_OPERATOR t where o.ITEMID =s.LEECHDOMNO and t.OPERATORID = o.OPERATORID  and o.type = '药品费' and o.check =0 and date(o.OPERATEDTIME) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'未发药' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =0 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID  union all SELECT '药品费' as 费用类别,c.office as 执行科室,s.TRADENAME as 诊疗项目,o.UNITPRICE as 单价, o.Amount as 数量,o.Money as 金额,s.SPECS as 规格,s.UNIT as 单位 ,'审核' as 是否审核,'记帐' as 是否记帐, t.OPERATORNAME as 操作员,o.OPERATEDATE as 登记时间 FROM H_INHOSLEECHDOM_RECORD o,T_Codex_Detail s,T_OPERATOR t,t_office c where o.LEECHDOMNO =s.LEECHDOMDETAILNO and t.OPERATORID = o.OPERATORID  and c.officeid = o.STOREROOMID and o.SENDLEECHDOMMARK =1 and date(o.OPERATEDATE) between @Start and @End  and o.INHOSID = @INHOSID ) t where 执行科室 = '手术室' and 费用类别 = @fylb order by 登记时间 desc";

                            QueryParameterCollection pc = new QueryParameterCollection(4);
                            pc.Add("@Start", startDate);
                            pc.Add("@End", endDate);
                            pc.Add("@fylb", fylb);
                            pc.Add("@INHOSID", inhisid);

                            data.ExecuteDataset(strSql, pc, dsReturn);
                        }

                    }
                }

                // Exactly one of the ten paths runs per call. A null fylb or inhisid throws at its
                // Equals call, while a null zxks throws only on the paths that test it.
                return dsReturn;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 返回诊疗项目信息
        /// </summary>
        /// <param name="OperationNo"></param>
        /// <returns>诊疗记录的数据集</returns>
        public DataSet FindAllByOperationNo(string OperationNo, int check)
        {
            try
            {
                string strSql = string.Empty;

                // The result is a ChargeRegisterData whose O_CHARGRREGISTER table is filled by
                // whichever of the three queries check selects.
                ChargeRegisterData entityData = new ChargeRegisterData();

                // A check of 0 returns unchecked lines, 1 returns checked lines, and any other
                // value returns all lines for the operation. These paths return different column
                // sets.
                if (check == 0)
                {
                    // The outer SELECT wraps the three branches of the union so that one ORDER BY
                    // on OPERATEDTIME can sort the combined result. Every branch must keep the
                    // same column count and order for the UNION ALL to work.
                    strSql = "select * from " + 
                             "(select distinct(O_CHARGRREGISTER.CHARGEORDER)," +
                             "O_CHARGRREGISTER.AMOUNT," +
                             "O_CHARGRREGISTER.RUNIT," +
                             "O_CHARGRREGISTER.CHECK," +
                             "O_CHARGRREGISTER.CURRENTINHOSMARK," +
                             "O_CHARGRREGISTER.DISCOUNT," +
                             "O_CHARGRREGISTER.EXECOFFICE||'-'||O_CHARGRREGISTER.EXECOFFICEID as EXECOFFICE," +
                             "O_CHARGRREGISTER.INHOSID," +
                             "O_CHARGRREGISTER.ITEMID," +
                             "O_CHARGRREGISTER.MONEY," +
                             "O_CHARGRREGISTER.OPENDOCTOR," +
                             "O_CHARGRREGISTER.OPERATEDTIME," +
                             "O_CHARGRREGISTER.OPERATIONNO," +
                             "O_CHARGRREGISTER.OPERATORID," +
                             "O_CHARGRREGISTER.PRICE," +
                             "O_CHARGRREGISTER.SPACE," +
                             "O_CHARGRREGISTER.TYPE," +
                             "O_CHARGRREGISTER.TYPEORDER," +
                             "O_CHARGRREGISTER.UNITPRICE,"+
                             "T_CODEX.currencyname as CHARGEITEM,"+
                             "T_CODEX_DETAIL.UNIT,"+
                             "T_CODEX.Leechdomclass as SUMMARY,"+
                             "T_CODEX_DETAIL.MEDICARETYPE," +
                             "O_CHARGRREGISTER.BILLOFOFFICEID," +
                             "'' AS BILLOFDOCTORID," +
                             "O_CHARGRREGISTER.EXECOFFICEID " +
                             "from O_CHARGRREGISTER," +
                             "T_CODEX_DETAIL," +
                             "T_CODEX " +
                             "where O_CHARGRREGISTER.ITEMID = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                             "and T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                             "AND O_CHARGRREGISTER.EXECOFFICE <> '住院西药房3' " +
                             "AND O_CHARGRREGISTER.OPERATIONNO = @OPERATIONNO and O_CHARGRREGISTER.CHECK =0 " +
                             "union all " +
                             "select distinct(O_CHARGRREGISTER.CHARGEORDER),"+
                             "O_CHARGRREGISTER.AMOUNT/T_CODEX_DETAIL.CHANGERATIO as AMOUNT," +
                             "O_CHARGRREGISTER.RUNIT," +
                             "O_CHARGRREGISTER.CHECK," +
                             "O_CHARGRREGISTER.CURRENTINHOSMARK," +
                             "O_CHARGRREGISTER.DISCOUNT," +
                             "O_CHARGRREGISTER.EXECOFFICE||'-'||O_CHARGRREGISTER.EXECOFFICEID as EXECOFFICE," +
                             "O_CHARGRREGISTER.INHOSID," +
                             "O_CHARGRREGISTER.ITEMID," +
                             "O_CHARGRREGISTER.MONEY," +
                             "O_CHARGRREGISTER.OPENDOCTOR," +
                             "O_CHARGRREGISTER.OPERATEDTIME," +
                             "O_CHARGRREGISTER.OPERATIONNO," +
                             "O_CHARGRREGISTER.OPERATORID," +
                             "O_CHARGRREGISTER.PRICE," +
                             "O_CHARGRREGISTER.SPACE," +
                             "O_CHARGRREGISTER.TYPE," +
                             "O_CHARGRREGISTER.TYPEORDER," +
                             "O_CHARGRREGISTER.UNITPRICE,"+
                             "T_CODEX.currencyname as CHARGEITEM,"+
                             "T_CODEX_DETAIL.UNIT,"+
                             "T_CODEX.Leechdomclass as SUMMARY,"+
                             "T_CODEX_DETAIL.MEDICARETYPE," +
                             "O_CHARGRREGISTER.BILLOFOFFICEID," +
                             "'' AS BILLOFDOCTORID,"+
                             "O_CHARGRREGISTER.EXECOFFICEID " +
                             "from O_CHARGRREGISTER,"+
                             "T_CODEX_DETAIL,"+
                             "T_CODEX " +
                             "where O_CHARGRREGISTER.ITEMID = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                             "and T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                             "AND O_CHARGRREGISTER.EXECOFFICE = '住院西药房3' " +
                             "AND O_CHARGRREGISTER.OPERATIONNO = @OPERATIONNO and O_CHARGRREGISTER.CHECK =0 " +
                             "union all " +
                             "select distinct(O_CHARGRREGISTER.CHARGEORDER),"+
                             "O_CHARGRREGISTER.AMOUNT,"+
                             "O_CHARGRREGISTER.RUNIT,"+
                             "O_CHARGRREGISTER.CHECK,"+
                             "O_CHARGRREGISTER.CURRENTINHOSMARK,"+
                             "O_CHARGRREGISTER.DISCOUNT,"+
                             "O_CHARGRREGISTER.EXECOFFICE,"+
                             "O_CHARGRREGISTER.INHOSID,"+
                             "O_CHARGRREGISTER.ITEMID,"+
                             "O_CHARGRREGISTER.MONEY,"+
                             "O_CHARGRREGISTER.OPENDOCTOR,"+
                             "O_CHARGRREGISTER.OPERATEDTIME,"+
                             "O_CHARGRREGISTER.OPERATIONNO,"+
                             "O_CHARGRREGISTER.OPERATORID,"+
                             "O_CHARGRREGISTER.PRICE,"+
                             "O_CHARGRREGISTER.SPACE,"+
                             "O_CHARGRREGISTER.TYPE,"+
                             "O_CHARGRREGISTER.TYPEORDER,"+
                             "O_CHARGRREGISTER.UNITPRICE,"+
                             "D_SUMMARY_INFO.CHARGEITEM,"+
                             "D_SUMMARY_INFO.UNIT,"+
                             "D_SUMMARY_INFO.SUMMARY,"+
                             "D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,"+
                             "O_OPERATIONREGISTER.OFFICEID AS BILLOFOFFICEID,"+
                             "O_OPERATIONREGISTER.DOCTORINCHARGEID AS BILLOFDOCTORID," +
                             "O_OPERATIONREGISTER.OPERATIONOFFICEID AS EXECOFFICEID " +
                             "FROM O_CHARGRREGISTER,"+
                             "O_OPERATIONREGISTER,"+
                             "D_SUMMARY_INFO "+
                             "WHERE O_CHARGRREGISTER.ITEMID=D_SUMMARY_INFO.ITEMID " +
                             "AND O_CHARGRREGISTER.OPERATIONNO=O_OPERATIONREGISTER.OPERATIONNO " +
                             "AND O_CHARGRREGISTER.INHOSID=O_OPERATIONREGISTER.INHOSID " +
                             "AND O_CHARGRREGISTER.OPERATIONNO = @OPERATIONNO and O_CHARGRREGISTER.CHECK =0 ) t " +
                             "ORDER BY t.OPERATEDTIME";

                    // The union above splits unchecked lines three ways. Lines whose ITEMID is a
                    // drug detail code in T_CODEX_DETAIL come through the first two branches,
                    // split on whether EXECOFFICE is '住院西药房3'. All other lines come through the
                    // third branch via D_SUMMARY_INFO. In the '住院西药房3' branch AMOUNT is divided by
                    // T_CODEX_DETAIL.CHANGERATIO; for example, an AMOUNT of 20 with a CHANGERATIO
                    // of 10 is shown as 2.
                    QueryParameterCollection pc = new QueryParameterCollection(1);
                    // In the two drug branches, EXECOFFICE is shown as the office text, a dash and
                    // EXECOFFICEID, and BILLOFDOCTORID is an empty string. In the third branch,
                    // EXECOFFICE is the plain text, and BILLOFOFFICEID, BILLOFDOCTORID and
                    // EXECOFFICEID come from O_OPERATIONREGISTER rather than the charge line. That
                    // branch also needs a registration row with the same OPERATIONNO and INHOSID,
                    // so a line without one is not returned.
                    pc.Add("@OPERATIONNO", OperationNo);

                    // DISTINCT in each branch applies to the whole selected row. The parentheses
                    // around CHARGEORDER do not restrict it to that column, so only rows equal in
                    // every column collapse into one.
                    data.ExecuteDataset(strSql, pc, entityData, "O_CHARGRREGISTER");
                }
                else if (check == 1)
                {
                    // The checked and all-lines paths join only D_SUMMARY_INFO. Lines whose ITEMID
                    // is a drug code and not a charge item do not appear in them.
                    strSql = "SELECT O_CHARGRREGISTER.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT," +
                    "D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,O_OPERATIONREGISTER.OFFICEID AS BILLOFOFFICEID," +
                    "O_OPERATIONREGISTER.DOCTORINCHARGEID AS BILLOFDOCTORID,O_OPERATIONREGISTER.OPERATIONOFFICEID AS EXECOFFICEID " +
                    "FROM O_CHARGRREGISTER,O_OPERATIONREGISTER,D_SUMMARY_INFO " +
                    "WHERE O_CHARGRREGISTER.ITEMID=D_SUMMARY_INFO.ITEMID " +
                    "AND O_CHARGRREGISTER.OPERATIONNO=O_OPERATIONREGISTER.OPERATIONNO " +
                    "AND O_CHARGRREGISTER.INHOSID=O_OPERATIONREGISTER.INHOSID " +
                    "AND O_CHARGRREGISTER.OPERATIONNO = @OPERATIONNO and O_CHARGRREGISTER.CHECK =1 " +
                    "ORDER BY O_CHARGRREGISTER.OPERATEDTIME ";


                    // O_CHARGRREGISTER.* returns every stored column of the line, plus the seven
                    // columns taken from D_SUMMARY_INFO and O_OPERATIONREGISTER.
                    QueryParameterCollection pc = new QueryParameterCollection(1);
                    pc.Add("@OPERATIONNO", OperationNo);

                    data.ExecuteDataset(strSql, pc, entityData, "O_CHARGRREGISTER");
                }
                else
                {
                    // This is the same join as the checked path without the CHECK condition, so
                    // lines of both states come back together in time order. Like that path, it
                    // needs a matching O_OPERATIONREGISTER row for each line.
                    strSql = "SELECT O_CHARGRREGISTER.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT," +
                    "D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,O_OPERATIONREGISTER.OFFICEID AS BILLOFOFFICEID," +
                   "O_OPERATIONREGISTER.DOCTORINCHARGEID AS BILLOFDOCTORID,O_OPERATIONREGISTER.OPERATIONOFFICEID AS EXECOFFICEID " +
                   "FROM O_CHARGRREGISTER,O_OPERATIONREGISTER,D_SUMMARY_INFO " +
                   "WHERE O_CHARGRREGISTER.ITEMID=D_SUMMARY_INFO.ITEMID " +
                   "AND O_CHARGRREGISTER.OPERATIONNO=O_OPERATIONREGISTER.OPERATIONNO " +
                   "AND O_CHARGRREGISTER.INHOSID=O_OPERATIONREGISTER.INHOSID " +
                   "AND O_CHARGRREGISTER.OPERATIONNO = @OPERATIONNO " +
                   "ORDER BY O_CHARGRREGISTER.OPERATEDTIME ";



                    QueryParameterCollection pc = new QueryParameterCollection(1);
                    pc.Add("@OPERATIONNO", OperationNo);

                    data.ExecuteDataset(strSql, pc, entityData, "O_CHARGRREGISTER");
                }

                // entityData is returned for every check value, without rows when nothing matches.
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 返回某次登记的收费记录
        /// </summary>
        /// <param name="strOPERATIONNO"></param>
        /// <returns>收费记录的数据集</returns>
        public DataSet FindONENOTE(string strOPERATIONNO, DateTime strOPERATEDTIME)
        {
            try
            {
                string strSql = string.Empty;

                // A plain DataSet; SELECT * puts every stored column of the matching lines into
                // its O_CHARGRREGISTER table.
                DataSet dsData = new DataSet();

                // The time is passed as a formatted string and turned back into a timestamp by
                // TIMESTAMP(), so the match is to the whole second. For example, 2 PM and 5
                // seconds becomes the text "…-14.00.05".
                strSql = "SELECT * FROM O_CHARGRREGISTER " +
                         "WHERE OPERATIONNO = @OPERATIONNO " +
                         "AND OPERATEDTIME = TIMESTAMP(@OPERATEDTIME)";

                QueryParameterCollection pc = new QueryParameterCollection(2);
                // The operation number is upper-cased before matching, so stored operation numbers
                // are expected in upper case.
                pc.Add("@OPERATIONNO", strOPERATIONNO.ToUpper());
                // HH gives the 24-hour clock, so 2 PM is written as 14, and the dashes and dots
                // are copied literally. No fraction-of-second digits are written.
                pc.Add("@OPERATEDTIME", strOPERATEDTIME.ToString("yyyy-MM-dd-HH.mm.ss"));

                // Given the same operation number and time, this finds the registration that
                // deleteEntity removes with those two values, but the two methods match the time
                // differently.
                data.ExecuteDataset(strSql, pc, dsData, "O_CHARGRREGISTER");

                return dsData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除未审核的零星药品
        /// </summary>
        /// <param name="mxzh">明细帐号</param>
        /// <param name="ypbm">药品编号</param>
        /// <param name="zyh">住院号</param>
        /// <param name="brh">病人档案号</param>
        /// <param name="sfsx">收费顺序</param>
        /// <returns></returns>
        public int DeleteNoSeedLeechdom(string mxzh, string ypbm, string zyh, string brh, string sfsx)
        {
            try
            {
                string strSql = string.Empty;

                string strSql1 = string.Empty;

                // Only records with SENDLEECHDOMMARK = 0 can be removed. A record already marked
                // as dispensed is kept, and the method then returns 0.
                strSql = "DELETE FROM H_INHOSLEECHDOM_RECORD WHERE SENDLEECHDOMMARK = 0 and DETAILACCOUNTID = @mxzh " +
                         "AND LEECHDOMNO =@ypbm AND INHOSID = @zyh ";

                // The first delete filters only on the detail account, drug code and inpatient
                // number. brh and sfsx play no part until the charge line is removed.
                QueryParameterCollection pc = new QueryParameterCollection(3);
                pc.Add("@mxzh", mxzh);
                pc.Add("@ypbm", ypbm);
                // For example, if two undispensed records share the same account, drug code and
                // inpatient number, both are deleted and intreturn is 2. The charge-line delete
                // below then still runs once.
                pc.Add("@zyh", zyh);

                // The charge line is removed only when at least one drug record was actually
                // deleted. If nothing matched, O_CHARGRREGISTER is left unchanged and 0 is
                // returned.
                int intreturn = data.ExecuteNonQuery(strSql, pc);

                if (intreturn > 0)
                {
                    // Here OPERATIONNO is matched against brh, and only checked drug-fee lines
                    // (Type '药品费', check = 1) with that charge order are removed. These two
                    // deletes run as separate statements with no shared transaction.
                    strSql1 = "DELETE FROM O_CHARGRREGISTER where OPERATIONNO =@brh and Type ='药品费' " +
                    "and check = 1 and CHARGEORDER  =@sfsx";

                    QueryParameterCollection pc1 = new QueryParameterCollection(2);
                    // Both values are bound as the strings given, and sfsx is compared with
                    // CHARGEORDER with no conversion to a number here.
                    pc1.Add("@brh", brh);
                    pc1.Add("@sfsx", sfsx);

                    data.ExecuteNonQuery(strSql1, pc1);
                }


                // The result is the number of drug records deleted. The count of removed charge
                // lines is not returned.
                return intreturn;
            }
            catch (Exception ex)
            {
                // A failure in the charge-line delete is also rethrown here. By then the
                // drug-record delete has already run, and the caller sees only the exception, not
                // the count.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
