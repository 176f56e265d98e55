/*
 * Reads and writes the O_OPER_SUMMARY table, which pairs a TYPE with an ITEMID. The write methods
 * walk the rows of the DataSet's O_OPER_SUMMARY table and run one parameterized statement per row
 * through the injected IDataAccess. Each ParamField names a placeholder and the DataRow column
 * that fills it. The read methods fill a new OperSummaryData under the table name O_OPER_SUMMARY
 * and return it. The data field is set only by the IDataAccess constructor, so the parameterless
 * constructor must not be used before a method runs. Every method catches any exception and
 * rethrows it as LogonException, keeping the message and the inner exception.
 */
using System;
using System.Collections;
using System.Data.OracleClient;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
namespace EntityDAO.His.Operation
{
	/// <summary>
	///EntityDAO:OperSummaryDAO(功能操作系统对照表数据存取层)
	/// </summary>
	public class OperSummaryDAO: IEntityDAO {
        /// <summary>
        /// 数据库访问助手(构造函数注入)
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Constructor
        /// </summary>
        public OperSummaryDAO()
        {
        }

        /// <summary>
        /// Constructor with data access injection
        /// </summary>
        /// <param name="data">数据库访问助手(构造函数注入)</param>
        public OperSummaryDAO(IDataAccess data)
        {
            // Every query and statement in the class goes through this helper, and nothing else
            // assigns it.
            this.data = data;
        }

        /// <summary>
        /// 新增一个实体
        /// </summary>
        /// <param name="entityData">包含数据的 DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            
			// Every row in the table is inserted whatever its RowState, unlike updateEntity, which
			// reads only GetChanges. A DataSet with no table named O_OPER_SUMMARY makes the table
			// indexer return null, and the resulting exception is wrapped by the catch below.
			try{
				//执行插入操作

				SqlStruct ss=new SqlStruct();

				ss.SqlString="INSERT INTO O_OPER_SUMMARY (TYPE,ITEMID) values (@TYPE,@ITEMID)";

				// The same SqlStruct is reused for every row, so only the row values change
				// between executions.
				ss.ParamFields = new ParamField[]{ new ParamField("@TYPE","TYPE"),new ParamField("@ITEMID","ITEMID")};

				// The affected-row count is not read here, so a row that inserts nothing does not
				// stop the loop.
				foreach(DataRow row in entityData.Tables["O_OPER_SUMMARY"].Rows)
				{
				//执行插入
					data.ExecuteNonQuery(row,ss);
				}
				
			}
			catch(Exception ex)
			{
				// The original message is kept as the new message, and the full exception is
				// passed as the inner exception.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entityData">包含数据的 DataSet</param>
        public void updateEntity(DataSet entityData)
        {

			try{
                SqlStruct ss = new SqlStruct();

                // GetChanges returns a copy holding only Added, Deleted and Modified rows, or null
                // when nothing is pending, so an unchanged DataSet returns at once. Nothing here
                // calls AcceptChanges, so the caller's DataSet still holds its pending changes
                // afterwards.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                    return;
                foreach (DataRow row in changes.Tables["O_OPER_SUMMARY"].Rows)
                {
                    // The row's state picks the statement. Because ss is shared by all three
                    // cases, each case sets both SqlString and ParamFields before it executes.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            ss.SqlString = "INSERT INTO O_OPER_SUMMARY (TYPE,ITEMID) values (@TYPE,@ITEMID)"; ss.ParamFields = new ParamField[] { new ParamField("@TYPE", "TYPE"), new ParamField("@ITEMID", "ITEMID") };
                            data.ExecuteNonQuery(row, ss);
                            break;
                        case DataRowState.Deleted:
                            ss.SqlString = "DELETE from O_OPER_SUMMARY WHERE TYPE=@TYPE AND ITEMID=@ITEMID"; ss.ParamFields = new ParamField[] { new ParamField("@TYPE", "TYPE"), new ParamField("@ITEMID", "ITEMID") };
                            // The values of a Deleted row cannot be read, so RejectChanges brings
                            // back its original TYPE and ITEMID for the WHERE clause. This acts on
                            // the copy from GetChanges, so the caller's row stays deleted.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row, ss);
                            break;
                        case DataRowState.Modified:
                            // Both the SET placeholders and the underscored WHERE placeholders map
                            // to the TYPE and ITEMID columns. Which version of each value fills
                            // them is decided inside ExecuteNonQuery.
                            ss.SqlString = "UPDATE O_OPER_SUMMARY SET TYPE=@TYPE,ITEMID=@ITEMID WHERE TYPE=@_TYPE AND ITEMID=@_ITEMID"; ss.ParamFields = new ParamField[] { new ParamField("@TYPE", "TYPE"), new ParamField("@ITEMID", "ITEMID"), new ParamField("@_TYPE", "TYPE"), new ParamField("@_ITEMID", "ITEMID") };
                            data.ExecuteNonQuery(row, ss);
                            break;
                    }
                }
				
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
            
        }
        
        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData">包含数据的 DataSet</param>
        public   void deleteEntity(DataSet entityData)
		{

			// Every row in the table is deleted by its TYPE and ITEMID pair, not only the rows
			// marked Deleted, and a row that matches nothing is passed over without error.
			try{
				SqlStruct ss=new SqlStruct();
				
				ss.SqlString="DELETE from O_OPER_SUMMARY WHERE TYPE=@TYPE AND ITEMID=@ITEMID";
				ss.ParamFields = new ParamField[]{ new ParamField("@TYPE","TYPE"),new ParamField("@ITEMID","ITEMID")};
				
				foreach(DataRow row in entityData.Tables["O_OPER_SUMMARY"].Rows)
				{
				
					data.ExecuteNonQuery(row,ss);
                    
                }
				
			}
			catch(Exception ex)
			{
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		 }

		 
		 /// <summary>
		 /// 取得指定主健值的实体信息
		 /// </summary>
		 /// <param name="strKeyValue">指定的值</param>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindByPrimaryKey(object strKeyValue)
		 {
			try
			{
				SqlStruct ss=new SqlStruct();
				string strSQL="";
				QueryParameterCollection coll;
				EntityData.His.Operation.OperSummaryData ds=new EntityData.His.Operation.OperSummaryData();
				
				// Only the two key columns are read back, with no join to D_SUMMARY_INFO.
				strSQL="SELECT O_OPER_SUMMARY.TYPE,O_OPER_SUMMARY.ITEMID from O_OPER_SUMMARY WHERE TYPE=@TYPE";
				 
				coll=new QueryParameterCollection(1);
				// The one key value is the TYPE, the leading key, so every item of that type is returned.
				coll.Add("@TYPE",strKeyValue);
				data.ExecuteDataset(strSQL,coll,ds,"O_OPER_SUMMARY");
				
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		 
		}
		
		/// <summary>
		 /// 取得指定主健值的实体信息
		 /// </summary>
		 /// <param name="KeyValue">指定的值集合</param>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindByPrimaryKey(ArrayList KeyValue)
		 {
			try
			{
				SqlStruct ss=new SqlStruct();
				string strSQL="";
				QueryParameterCollection coll;
				EntityData.His.Operation.OperSummaryData ds=new EntityData.His.Operation.OperSummaryData();
				
				strSQL="SELECT O_OPER_SUMMARY.TYPE,O_OPER_SUMMARY.ITEMID from O_OPER_SUMMARY WHERE TYPE=@TYPE AND ITEMID=@ITEMID";
				 
				coll=new QueryParameterCollection(2);
				// KeyValue[0] is taken as the TYPE and KeyValue[1] as the ITEMID. A list with
				// fewer than two elements throws ArgumentOutOfRangeException, which the catch
				// wraps.
				coll.Add("@TYPE",KeyValue[0]);coll.Add("@ITEMID",KeyValue[1]);
				data.ExecuteDataset(strSQL,coll,ds,"O_OPER_SUMMARY");
				
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		 
		}

		 
		 /// <summary>
		 /// 取得所有实体信息
		 /// </summary>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindAll()
		 {
			 try
			 {
				 // This is an inner join on ITEMID, so a summary row with no matching
				 // D_SUMMARY_INFO row is left out. D_SUMMARY_INFO.* brings in that table's own
				 // TYPE column next to O_OPER_SUMMARY.TYPE.
				 string strSQL=" SELECT O_OPER_SUMMARY.TYPE,D_SUMMARY_INFO.* from O_OPER_SUMMARY,D_SUMMARY_INFO where O_OPER_SUMMARY.ITEMID = D_SUMMARY_INFO.ITEMID ORDER BY O_OPER_SUMMARY.TYPE";
				
				 EntityData.His.Operation.OperSummaryData ds=new EntityData.His.Operation.OperSummaryData();
				
				 data.ExecuteDataset(strSQL,ds,"O_OPER_SUMMARY");
				
				 return ds;
			 }
			 catch(Exception ex)
			 {
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }

		 }
		 /// <summary>
		 /// 取得指定记录信息
		 /// </summary>
		 /// <param name="TYPE">指定的值</param>
		 /// <returns>包含数据的 DataSet</returns>
		 public DataSet FindAllByTYPE(string TYPE)
		 {
			 try
			 {
				 SqlStruct ss=new SqlStruct();
				string strSQL="";
				QueryParameterCollection coll;
				EntityData.His.Operation.OperSummaryData ds=new EntityData.His.Operation.OperSummaryData();
				// This is the same join as FindAll, filtered to one TYPE and to items whose
				// STOPFLAG is 0. D_SUMMARY_INFO.UNIT is selected twice, and the second copy is
				// named RUNIT.
				strSQL=" SELECT O_OPER_SUMMARY.TYPE, D_SUMMARY_INFO.ATTITEMID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.CHECKITEM, D_SUMMARY_INFO.CLINICINVOICEID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CUSTOMNO, D_SUMMARY_INFO.ESPECIALCHECK,D_SUMMARY_INFO.EXPLAIN1,D_SUMMARY_INFO.EXPLAIN2, D_SUMMARY_INFO.EXPLAIN3,D_SUMMARY_INFO.FIXEDPRICE,D_SUMMARY_INFO.INHOSINVOICEID, D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.MEDICAREPRICEFIXING, D_SUMMARY_INFO.PERCENT,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.ROLLTYPE, D_SUMMARY_INFO.SPELLNO,D_SUMMARY_INFO.STOPFLAG,D_SUMMARY_INFO.STROKENO, D_SUMMARY_INFO.SUBJECTID,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.TYPE, D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.UNIT as RUNIT from O_OPER_SUMMARY,D_SUMMARY_INFO  where O_OPER_SUMMARY.TYPE = @TYPE and O_OPER_SUMMARY.ITEMID = D_SUMMARY_INFO.ITEMID  and  STOPFLAG =0 ORDER BY O_OPER_SUMMARY.TYPE";
				 
				coll=new QueryParameterCollection(1);
				coll.Add("@TYPE",TYPE);
				data.ExecuteDataset(strSQL,coll,ds,"O_OPER_SUMMARY");
				
				return ds;
			 }
			 catch(Exception ex)
			 {
				 throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			 }
		 }

	}
}
