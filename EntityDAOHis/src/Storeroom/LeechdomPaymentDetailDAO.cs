/*
 * Reads and writes payment-detail records in T_LEECHDOM_PAYMENTDETAIL through the IDataAccess
 * object given to the constructor, and every data method runs through that object. The entity
 * methods take a DataSet holding a table of that name and send one statement per row, treating
 * zero affected rows as failure. The Find and Get methods fill a LeechdomPaymentDetailData or a
 * plain DataSet from a parameterised SELECT, several of them joining drug catalogue and stock-unit
 * tables. Where Oracle syntax differs, the statement is chosen from data.DatabaseType. Each data
 * method rethrows any exception as LogonException, keeping the message and the original as the
 * inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System.Data.OleDb;
using System.Data.OracleClient;

using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 药库药房付款明细
	/// </summary>
    public class LeechdomPaymentDetailDAO : Sylatro.Framework.IEntityDAO
	{
        /// <summary>
        /// Shared by every data method, which reads DatabaseType from it and executes through it,
        /// so it must be non-null before any of them is called.
        /// </summary>
        private IDataAccess data;

        #region 构造函数

        /// <summary>
        /// Leaves data unset. This class assigns data only in the other constructor, so an instance
        /// built here cannot run a query until data is supplied some other way.
        /// </summary>
        public LeechdomPaymentDetailDAO()
		{}

        /// <summary>
        /// Keeps the access object whose DatabaseType later picks the SQL dialect and through which
        /// every statement is executed.
        /// </summary>
        public LeechdomPaymentDetailDAO(IDataAccess data)
		{
			this.data = data;
		}

        #endregion

        #region IEntityDAO 成员

        /// <summary>
		/// 增加实体对象
		/// </summary>
		/// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
		{
			try
			{
				int intRowsAffected=0;
				SqlStruct sqlStruct=new SqlStruct();
                // Only the Oracle branch writes the quoted "ID" column from the row's ID field: 26
                // columns against 25 in the other branch, which leaves ID out of the statement.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    sqlStruct.SqlString = "INSERT INTO T_LEECHDOM_PAYMENTDETAIL (VOUCHERNO,BILLNO,SUMMARY,PAYMENTTYPE,BEGININGBORROWING,LEADMONEY,TERMENDBORROWING,TERMENDBALANCE,BEGININGBALANCE,BORROWMONEY,OPERATEDYEAR,PAYMENTDATE ,OPERATORID,OPERATEDATE,SUPPLIERSID,DRUGETYPE,LEECHDOMNO,BEGININGAMOUNT,TERMENDAMOUNT,BORROWAMOUNT,LEADAMOUNT,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,INVOICEID,\"ID\") values (@VOUCHERNO,@BILLNO,@SUMMARY,@PAYMENTTYPE,@BEGININGBORROWING,@LEADMONEY,@TERMENDBORROWING,@TERMENDBALANCE,@BEGININGBALANCE,@BORROWMONEY,@OPERATEDYEAR,@PAYMENTDATE ,@OPERATORID,@OPERATEDATE,@SUPPLIERSID,@DRUGETYPE,@LEECHDOMNO,@BEGININGAMOUNT,@TERMENDAMOUNT,@BORROWAMOUNT,@LEADAMOUNT,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@INVOICEID,@\"ID\")";
                    // Each ParamField pairs a placeholder with a column name of the row passed to
                    // ExecuteNonQuery. The array length must stay equal to the number of
                    // placeholders in the statement, 26 here and 25 in the other branch.
                    sqlStruct.ParamFields = new ParamField[26] {
						new ParamField("@VOUCHERNO","VOUCHERNO"),
						new ParamField("@BILLNO","BILLNO"),
						new ParamField("@SUMMARY","SUMMARY"),
						new ParamField("@PAYMENTTYPE","PAYMENTTYPE"),
						new ParamField("@BEGININGBORROWING","BEGININGBORROWING"),
						new ParamField("@LEADMONEY","LEADMONEY"),
						new ParamField("@TERMENDBORROWING","TERMENDBORROWING"),
						new ParamField("@TERMENDBALANCE","TERMENDBALANCE"),
						new ParamField("@BEGININGBALANCE","BEGININGBALANCE"),
						new ParamField("@BORROWMONEY","BORROWMONEY"),
						new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
						new ParamField("@PAYMENTDATE" ,"PAYMENTDATE"),
						new ParamField("@OPERATORID","OPERATORID"),
						new ParamField("@OPERATEDATE","OPERATEDATE"),
						new ParamField("@SUPPLIERSID","SUPPLIERSID"),
						new ParamField("@DRUGETYPE","DRUGETYPE"),
						new ParamField("@LEECHDOMNO","LEECHDOMNO"),
						new ParamField("@BEGININGAMOUNT","BEGININGAMOUNT"),
						new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
						new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
						new ParamField("@LEADAMOUNT","LEADAMOUNT"),
						new ParamField("@BUYPRICE","BUYPRICE"),
						new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE"),
						new ParamField("@RETAILPRICE","RETAILPRICE"),
						new ParamField("@INVOICEID","INVOICEID"),
                        new ParamField("@\"ID\"","ID")
					};
                }
                else
                {
                    sqlStruct.SqlString = "INSERT INTO T_LEECHDOM_PAYMENTDETAIL (VOUCHERNO,BILLNO,SUMMARY,PAYMENTTYPE,BEGININGBORROWING,LEADMONEY,TERMENDBORROWING,TERMENDBALANCE,BEGININGBALANCE,BORROWMONEY,OPERATEDYEAR,PAYMENTDATE ,OPERATORID,OPERATEDATE,SUPPLIERSID,DRUGETYPE,LEECHDOMNO,BEGININGAMOUNT,TERMENDAMOUNT,BORROWAMOUNT,LEADAMOUNT,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,INVOICEID) values (@VOUCHERNO,@BILLNO,@SUMMARY,@PAYMENTTYPE,@BEGININGBORROWING,@LEADMONEY,@TERMENDBORROWING,@TERMENDBALANCE,@BEGININGBALANCE,@BORROWMONEY,@OPERATEDYEAR,@PAYMENTDATE ,@OPERATORID,@OPERATEDATE,@SUPPLIERSID,@DRUGETYPE,@LEECHDOMNO,@BEGININGAMOUNT,@TERMENDAMOUNT,@BORROWAMOUNT,@LEADAMOUNT,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@INVOICEID)";
                    sqlStruct.ParamFields = new ParamField[25] {
						new ParamField("@VOUCHERNO","VOUCHERNO"),
						new ParamField("@BILLNO","BILLNO"),
						new ParamField("@SUMMARY","SUMMARY"),
						new ParamField("@PAYMENTTYPE","PAYMENTTYPE"),
						new ParamField("@BEGININGBORROWING","BEGININGBORROWING"),
						new ParamField("@LEADMONEY","LEADMONEY"),
						new ParamField("@TERMENDBORROWING","TERMENDBORROWING"),
						new ParamField("@TERMENDBALANCE","TERMENDBALANCE"),
						new ParamField("@BEGININGBALANCE","BEGININGBALANCE"),
						new ParamField("@BORROWMONEY","BORROWMONEY"),
						new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
						new ParamField("@PAYMENTDATE" ,"PAYMENTDATE"),
						new ParamField("@OPERATORID","OPERATORID"),
						new ParamField("@OPERATEDATE","OPERATEDATE"),
						new ParamField("@SUPPLIERSID","SUPPLIERSID"),
						new ParamField("@DRUGETYPE","DRUGETYPE"),
						new ParamField("@LEECHDOMNO","LEECHDOMNO"),
						new ParamField("@BEGININGAMOUNT","BEGININGAMOUNT"),
						new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
						new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
						new ParamField("@LEADAMOUNT","LEADAMOUNT"),
						new ParamField("@BUYPRICE","BUYPRICE"),
						new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE"),
						new ParamField("@RETAILPRICE","RETAILPRICE"),
						new ParamField("@INVOICEID","INVOICEID")
					};
                }
				// The DataSet must contain a table with exactly this name, or the lookup yields
				// null and the loop fails. Every row is inserted whatever its RowState, and the
				// one sqlStruct built above is reused for all of them.
				foreach(DataRow rowData in entityData.Tables["T_LEECHDOM_PAYMENTDETAIL"].Rows)
				{
					// A zero count stops the loop at that row. Rows handled earlier in the loop
					// have already been executed, and nothing in this method undoes them.
					intRowsAffected=data.ExecuteNonQuery(rowData,sqlStruct);
					if(intRowsAffected==0)
						throw new Exception("数据插入失败!");
				}
			}
			catch(Exception ex)
			{
				// Any failure, including the zero-row exception raised above, leaves as
				// LogonException with the same message.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新实体对象
		/// </summary>
		/// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
		{
			try
			{
				int intRowsAffected=0;
				SqlStruct sqlStruct=new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows are skipped. Changes made to rows below touch that copy, not the
				// caller's set, and this method never calls AcceptChanges. When nothing is
				// pending, GetChanges returns null and the call ends in the catch block.
				foreach(DataRow rowData in entityData.GetChanges().Tables["T_LEECHDOM_PAYMENTDETAIL"].Rows)
				{
					// Each case assigns both SqlString and ParamFields afresh because sqlStruct is
					// shared across iterations and the next row may be in a different state.
					switch(rowData.RowState)
					{
						case DataRowState.Added:	//增加
                            // Same dialect split as insertEntity: only the Oracle statement writes
                            // the ID column.
                            if (data.DatabaseType == DatabaseType.Oracle)
                            {
                                sqlStruct.SqlString = "INSERT INTO T_LEECHDOM_PAYMENTDETAIL (VOUCHERNO,BILLNO,SUMMARY,PAYMENTTYPE,BEGININGBORROWING,LEADMONEY,TERMENDBORROWING,TERMENDBALANCE,BEGININGBALANCE,BORROWMONEY,OPERATEDYEAR,PAYMENTDATE ,OPERATORID,OPERATEDATE,SUPPLIERSID,DRUGETYPE,LEECHDOMNO,BEGININGAMOUNT,TERMENDAMOUNT,BORROWAMOUNT,LEADAMOUNT,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,INVOICEID,\"ID\") values (@VOUCHERNO,@BILLNO,@SUMMARY,@PAYMENTTYPE,@BEGININGBORROWING,@LEADMONEY,@TERMENDBORROWING,@TERMENDBALANCE,@BEGININGBALANCE,@BORROWMONEY,@OPERATEDYEAR,@PAYMENTDATE ,@OPERATORID,@OPERATEDATE,@SUPPLIERSID,@DRUGETYPE,@LEECHDOMNO,@BEGININGAMOUNT,@TERMENDAMOUNT,@BORROWAMOUNT,@LEADAMOUNT,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@INVOICEID,@\"ID\")";
                                sqlStruct.ParamFields = new ParamField[26] {
						                new ParamField("@VOUCHERNO","VOUCHERNO"),
						                new ParamField("@BILLNO","BILLNO"),
						                new ParamField("@SUMMARY","SUMMARY"),
						                new ParamField("@PAYMENTTYPE","PAYMENTTYPE"),
						                new ParamField("@BEGININGBORROWING","BEGININGBORROWING"),
						                new ParamField("@LEADMONEY","LEADMONEY"),
						                new ParamField("@TERMENDBORROWING","TERMENDBORROWING"),
						                new ParamField("@TERMENDBALANCE","TERMENDBALANCE"),
						                new ParamField("@BEGININGBALANCE","BEGININGBALANCE"),
						                new ParamField("@BORROWMONEY","BORROWMONEY"),
						                new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
						                new ParamField("@PAYMENTDATE" ,"PAYMENTDATE"),
						                new ParamField("@OPERATORID","OPERATORID"),
						                new ParamField("@OPERATEDATE","OPERATEDATE"),
						                new ParamField("@SUPPLIERSID","SUPPLIERSID"),
						                new ParamField("@DRUGETYPE","DRUGETYPE"),
						                new ParamField("@LEECHDOMNO","LEECHDOMNO"),
						                new ParamField("@BEGININGAMOUNT","BEGININGAMOUNT"),
						                new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
						                new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
						                new ParamField("@LEADAMOUNT","LEADAMOUNT"),
						                new ParamField("@BUYPRICE","BUYPRICE"),
						                new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE"),
						                new ParamField("@RETAILPRICE","RETAILPRICE"),
						                new ParamField("@INVOICEID","INVOICEID"),
                                        new ParamField("@\"ID\"","ID")
					                };
                            }
                            else
                            {
                                sqlStruct.SqlString = "INSERT INTO T_LEECHDOM_PAYMENTDETAIL (VOUCHERNO,BILLNO,SUMMARY,PAYMENTTYPE,BEGININGBORROWING,LEADMONEY,TERMENDBORROWING,TERMENDBALANCE,BEGININGBALANCE,BORROWMONEY,OPERATEDYEAR,PAYMENTDATE ,OPERATORID,OPERATEDATE,SUPPLIERSID,DRUGETYPE,LEECHDOMNO,BEGININGAMOUNT,TERMENDAMOUNT,BORROWAMOUNT,LEADAMOUNT,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,INVOICEID) values (@VOUCHERNO,@BILLNO,@SUMMARY,@PAYMENTTYPE,@BEGININGBORROWING,@LEADMONEY,@TERMENDBORROWING,@TERMENDBALANCE,@BEGININGBALANCE,@BORROWMONEY,@OPERATEDYEAR,@PAYMENTDATE ,@OPERATORID,@OPERATEDATE,@SUPPLIERSID,@DRUGETYPE,@LEECHDOMNO,@BEGININGAMOUNT,@TERMENDAMOUNT,@BORROWAMOUNT,@LEADAMOUNT,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@INVOICEID)";
                                sqlStruct.ParamFields = new ParamField[25] {
						                new ParamField("@VOUCHERNO","VOUCHERNO"),
						                new ParamField("@BILLNO","BILLNO"),
						                new ParamField("@SUMMARY","SUMMARY"),
						                new ParamField("@PAYMENTTYPE","PAYMENTTYPE"),
						                new ParamField("@BEGININGBORROWING","BEGININGBORROWING"),
						                new ParamField("@LEADMONEY","LEADMONEY"),
						                new ParamField("@TERMENDBORROWING","TERMENDBORROWING"),
						                new ParamField("@TERMENDBALANCE","TERMENDBALANCE"),
						                new ParamField("@BEGININGBALANCE","BEGININGBALANCE"),
						                new ParamField("@BORROWMONEY","BORROWMONEY"),
						                new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
						                new ParamField("@PAYMENTDATE" ,"PAYMENTDATE"),
						                new ParamField("@OPERATORID","OPERATORID"),
						                new ParamField("@OPERATEDATE","OPERATEDATE"),
						                new ParamField("@SUPPLIERSID","SUPPLIERSID"),
						                new ParamField("@DRUGETYPE","DRUGETYPE"),
						                new ParamField("@LEECHDOMNO","LEECHDOMNO"),
						                new ParamField("@BEGININGAMOUNT","BEGININGAMOUNT"),
						                new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
						                new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
						                new ParamField("@LEADAMOUNT","LEADAMOUNT"),
						                new ParamField("@BUYPRICE","BUYPRICE"),
						                new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE"),
						                new ParamField("@RETAILPRICE","RETAILPRICE"),
						                new ParamField("@INVOICEID","INVOICEID")
					                };
                            }
							// An added row is inserted exactly as insertEntity would insert it. A
							// zero count aborts the whole loop, and earlier rows of this call stay
							// executed.
							intRowsAffected=data.ExecuteNonQuery(rowData,sqlStruct);
							if(intRowsAffected==0)
								throw new Exception("数据插入失败!");
							break;
						case DataRowState.Deleted:	//删除
							// Records are identified by VOUCHERNO together with OPERATEDATE, the
							// same pair used by the update's WHERE clause and by
							// deleteEntity(DataSet).
							sqlStruct.SqlString="DELETE FROM T_LEECHDOM_PAYMENTDETAIL WHERE VOUCHERNO=@VOUCHERNO AND OPERATEDATE=@OPERATEDATE";
							sqlStruct.ParamFields=new ParamField[2]{
											 new ParamField("@VOUCHERNO","VOUCHERNO"),
											 new ParamField("@OPERATEDATE","OPERATEDATE")};
							// Current values of a Deleted row cannot be read in ADO.NET.
							// RejectChanges restores the original values, and the Unchanged state,
							// in the copy, so that VOUCHERNO and OPERATEDATE can be bound. Without
							// it, reading those fields would throw.
							rowData.RejectChanges();
							intRowsAffected=data.ExecuteNonQuery(rowData,sqlStruct);
							if(intRowsAffected==0)
								throw new Exception("数据删除失败!");
							break;
						case DataRowState.Modified:	//修改
							// Every column except the key pair is rewritten. VOUCHERNO and
							// OPERATEDATE appear only in the WHERE clause, so this statement never
							// changes them.
							sqlStruct.SqlString="UPDATE T_LEECHDOM_PAYMENTDETAIL SET BILLNO=@BILLNO,SUPPLIERSID=@SUPPLIERSID,SUMMARY=@SUMMARY,PAYMENTTYPE=@PAYMENTTYPE,BEGININGBORROWING=@BEGININGBORROWING,LEADMONEY=@LEADMONEY,TERMENDBORROWING=@TERMENDBORROWING,TERMENDBALANCE=@TERMENDBALANCE,BEGININGBALANCE=@BEGININGBALANCE,BORROWMONEY=@BORROWMONEY,OPERATEDYEAR=@OPERATEDYEAR,PAYMENTDATE=@PAYMENTDATE ,OPERATORID=@OPERATORID,DRUGETYPE = @DRUGETYPE,LEECHDOMNO = @LEECHDOMNO,BEGININGAMOUNT = @BEGININGAMOUNT,TERMENDAMOUNT = @TERMENDAMOUNT,BORROWAMOUNT = @BORROWAMOUNT,LEADAMOUNT = @LEADAMOUNT,BUYPRICE = @BUYPRICE,WHOLESALEPRICE = @WHOLESALEPRICE,RETAILPRICE = @RETAILPRICE,INVOICEID = @INVOICEID WHERE VOUCHERNO=@VOUCHERNO AND OPERATEDATE=@OPERATEDATE";
							// Holds the 23 SET columns plus the 2 key columns, 25 in all, each
							// paired with the row column of the same name.
							sqlStruct.ParamFields=new ParamField[25] {
								new ParamField("@SUMMARY","SUMMARY"),
								new ParamField("@PAYMENTTYPE","PAYMENTTYPE"),
								new ParamField("@BEGININGBORROWING","BEGININGBORROWING"),
								new ParamField("@LEADMONEY","LEADMONEY"),
								new ParamField("@TERMENDBORROWING","TERMENDBORROWING"),
								new ParamField("@TERMENDBALANCE","TERMENDBALANCE"),
								new ParamField("@BEGININGBALANCE","BEGININGBALANCE"),
								new ParamField("@BORROWMONEY","BORROWMONEY"),
								new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
								new ParamField("@VOUCHERNO","VOUCHERNO"),
								new ParamField("@BILLNO","BILLNO"),
								new ParamField("@PAYMENTDATE","PAYMENTDATE"),
								new ParamField("@OPERATORID","OPERATORID"),
								new ParamField("@OPERATEDATE","OPERATEDATE"),
								new ParamField("@SUPPLIERSID","SUPPLIERSID"),
								new ParamField("@DRUGETYPE","DRUGETYPE"),
								new ParamField("@LEECHDOMNO","LEECHDOMNO"),
								new ParamField("@BEGININGAMOUNT","BEGININGAMOUNT"),
								new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
								new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
								new ParamField("@LEADAMOUNT","LEADAMOUNT"),
								new ParamField("@BUYPRICE","BUYPRICE"),
								new ParamField("@WHOLESALEPRICE","WHOLESALEPRICE"),
								new ParamField("@RETAILPRICE","RETAILPRICE"),
								new ParamField("@INVOICEID","INVOICEID")
							};
							// Zero affected rows means no record had that VOUCHERNO and
							// OPERATEDATE pair, and it raises the update error for the whole call.
							intRowsAffected=data.ExecuteNonQuery(rowData,sqlStruct);
							if(intRowsAffected==0)
								throw new Exception("数据更新失败!");
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
        }
        
		/// <summary>
		/// 删除实体对象
		/// </summary>
		/// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
		{
			try
			{
				int intRowsAffected=0;
				SqlStruct sqlStruct=new SqlStruct();
				
				// Keys on the same VOUCHERNO and OPERATEDATE pair as updateEntity, but RowState is
				// ignored: every row in the named table is deleted by its key values.
				sqlStruct.SqlString="DELETE T_LEECHDOM_PAYMENTDETAIL WHERE VOUCHERNO=@VOUCHERNO AND OPERATEDATE=@OPERATEDATE";
				sqlStruct.ParamFields=new ParamField[2]{
								 new ParamField("@VOUCHERNO","VOUCHERNO"),
								 new ParamField("@OPERATEDATE","OPERATEDATE")};
				foreach(DataRow rowData in entityData.Tables["T_LEECHDOM_PAYMENTDETAIL"].Rows)//变动的行
				{
					// Stops at the first row that deletes nothing. Deletions already executed for
					// earlier rows remain.
					intRowsAffected=data.ExecuteNonQuery(rowData,sqlStruct);
					if(intRowsAffected==0)
						throw new Exception("数据删除失败!");
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 按关键字查找付款信息
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct SqlSt=new SqlStruct();	
				string strSql="";
					
				QueryParameterCollection Parameters;
				LeechdomPaymentDetailData paymentDetailData=new LeechdomPaymentDetailData();
					
				strSql="SELECT * from T_LEECHDOM_PAYMENTDETAIL WHERE VOUCHERNO=@VOUCHERNO";
				Parameters=new QueryParameterCollection(1);
				// The single key value is bound to VOUCHERNO.
				Parameters.Add("@VOUCHERNO",strKeyValue);
				// Writes use VOUCHERNO plus OPERATEDATE as the key but only VOUCHERNO is matched
				// here, so the filled table may hold several rows or none.
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
				
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
			
		/// <summary>
		/// 按关键字查找付款信息
		/// </summary>
		/// <param name="KeyValue">关键字数组</param>
		/// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct SqlSt=new SqlStruct();	
				string strSql="";
					
				QueryParameterCollection Parameters;
				LeechdomPaymentDetailData paymentDetailData=new LeechdomPaymentDetailData();
					
				//获取选中行记录	
				strSql="SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE VOUCHERNO=@VOUCHERNO AND OPERATEDATE=@OPERATEDATE";
				Parameters=new QueryParameterCollection(2);
				// KeyValue must hold the voucher number at index 0 and the operate date at index
				// 1. A shorter list throws ArgumentOutOfRangeException, surfaced as
				// LogonException, and extra items are ignored.
				Parameters.Add("@VOUCHERNO",KeyValue[0]);
				Parameters.Add("@OPERATEDATE",KeyValue[1]);
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
					
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按单位查询药品付款信息
		/// </summary>
		/// <param name="stockUnitID">单位id</param>
		/// <param name="leechdomType">药品类型0药库2药房</param>
		/// <returns>数据集</returns>
        public DataSet FindByStockUnit(string stockUnitID, string leechdomType)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection Parameters=new QueryParameterCollection(2);
				LeechdomPaymentDetailData paymentDetailData=new LeechdomPaymentDetailData();

				// The inner join to T_STOCK_UNIT adds UNITNAME, so payment rows whose SUPPLIERSID
				// has no stock-unit record are dropped. Results come back in ID order.
				strSql = "SELECT T_LEECHDOM_PAYMENTDETAIL.*,T_STOCK_UNIT.UNITNAME FROM T_LEECHDOM_PAYMENTDETAIL,T_STOCK_UNIT WHERE T_LEECHDOM_PAYMENTDETAIL.SUPPLIERSID=T_STOCK_UNIT.STOCKUNITID AND T_LEECHDOM_PAYMENTDETAIL.SUPPLIERSID=:SUPPLIERSID AND T_LEECHDOM_PAYMENTDETAIL.BILLNO=:BILLNO ORDER BY ID ";

				Parameters.Add("@SUPPLIERSID",stockUnitID);
				// leechdomType filters BILLNO, the same column that other methods here fill from
				// storeroomId or officeID.
				Parameters.Add("@BILLNO",leechdomType);
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询药品付款信息
		/// </summary>
        /// <param name="strVoucherno"></param>
		/// <returns>数据集</returns>
        public DataSet GetPaymentdetailByVoucherno(string strVoucherno)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection Parameters=new QueryParameterCollection(1);
				LeechdomPaymentDetailData paymentDetailData=new LeechdomPaymentDetailData();

				// Joins each payment row to its drug detail by LEECHDOMNO = LEECHDOMDETAILNO, then
				// to the drug master and the supplier's stock unit. A row missing any of these
				// links is left out. Output is sorted by custom code, then trade name.
				strSql= " SELECT TL.*,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,TD.CHANGERATIO,TD.SPELLNO,TD.CUSTOMNO, TD.ALIASNO,  TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.PACK,TD.UNIT,TS.UNITNAME,TD.RETAILPRICE FROM T_LEECHDOM_PAYMENTDETAIL TL,T_CODEX_DETAIL TD,T_CODEX TC,T_STOCK_UNIT TS WHERE TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.VOUCHERNO = :VOUCHERNO  AND TL.SUPPLIERSID = TS.STOCKUNITID ORDER BY TD.CUSTOMNO,TD.TRADENAME ";

				// The voucher text is trimmed and parsed as an integer, so " 1024 " binds 1024.
				// Non-numeric text throws FormatException and null throws NullReferenceException,
				// and both reach the caller as LogonException.
				Parameters.Add("@VOUCHERNO",Convert.ToInt32(strVoucherno.Trim()));
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按单位查询药品付款信息
		/// </summary>
		/// <param name="stockUnitID">单位id</param>
		/// <param name="leechdomType">药品类型0药库2药房</param>
		/// <returns>数据集</returns>
        public DataSet FindByStockUnit(string stockUnitID, string leechdomType, DateTime startDate, DateTime endDate)
		{
			try
			{
				string strSql=string.Empty;
				
				// The result is a plain DataSet rather than LeechdomPaymentDetailData, but the
				// fill call still names its table T_LEECHDOM_PAYMENTDETAIL.
				DataSet paymentDetailData=new DataSet();
				QueryParameterCollection Parameters;
				// The fixed literal compared here selects every supplier. That branch drops the
				// SUPPLIERSID filter and sorts by supplier, then operate date, instead of by ID.
				if(stockUnitID.Equals("全部"))
				{
					// Only the date part of OPERATEDATE is compared against startDate and endDate,
					// both bounds inclusive.
					strSql= "SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE BILLNO = :BILLNO AND DATE(OPERATEDATE) >= :STARTDATE AND DATE(OPERATEDATE) <= :ENDDATE  ORDER BY SUPPLIERSID,OPERATEDATE";
					Parameters=new QueryParameterCollection(3);
					Parameters.Add(":BILLNO",leechdomType);
					Parameters.Add(":STARTDATE",startDate);
					Parameters.Add(":ENDDATE",endDate);
				}
				else
				{
					strSql = "SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO AND DATE(OPERATEDATE) >= :STARTDATE AND DATE(OPERATEDATE) <= :ENDDATE ORDER BY ID ";
					Parameters=new QueryParameterCollection(4);
					Parameters.Add(":SUPPLIERSID",stockUnitID);
					Parameters.Add(":BILLNO",leechdomType);
					Parameters.Add(":STARTDATE",startDate);
					Parameters.Add(":ENDDATE",endDate);
				}
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按单位查询药品期末结存
		/// </summary>
		/// <param name="stockUnitID">单位id</param>
		/// <param name="officeID">药品类型0药库1药房</param>
		/// <returns>数据集</returns>
        public DataSet FindTermEndBalance(string stockUnitID, string officeID)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection Parameters=new QueryParameterCollection(2);
				LeechdomPaymentDetailData paymentDetailData=new LeechdomPaymentDetailData();

				// Picks the newest row by ID for this supplier and BILLNO. DB2 uses FETCH FIRST,
				// and Oracle keeps ROWNUM 1 of an ordered subquery so the limit applies after
				// sorting. These two types are the only ones given a statement.
				if(data.DatabaseType == DatabaseType.DB2)
				{
			strSql= "SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO  ORDER BY ID DESC FETCH FIRST 1 ROWS ONLY";
				}
				else if(data.DatabaseType == DatabaseType.Oracle)
				{
			strSql = "SELECT * FROM ( SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO  ORDER BY ID DESC) T WHERE ROWNUM = 1";
				}
				// Placeholders are written with a colon in the SQL but added here with an @
				// prefix, the same pairing used by most queries in this class.
				Parameters.Add("@SUPPLIERSID",stockUnitID);
				Parameters.Add("@BILLNO",officeID);
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按药品类型查询药品付款信息
		/// </summary>
		/// <param name="stockUnitId">单位id</param>
		/// <param name="leechdomType">药品类型0药库1药房</param>
		/// <returns>数据集</returns>
        public DataSet FindMoney(string stockUnitId, string leechdomType)
		{
			try
			{
				string strSql=string.Empty;
				DataSet paymentDetailData=new DataSet();
				QueryParameterCollection Parameters=new QueryParameterCollection(2);

				// YFZK sums LEADMONEY and YFJE sums BORROWMONEY, and SXFK is their difference:
				// totals of 500 and 200 give 300. The result is one row. When no record matches,
				// SQL SUM yields NULL in all three columns.
				strSql = "SELECT SUM(LEADMONEY) AS YFZK,SUM(BORROWMONEY) AS YFJE,(SUM(LEADMONEY)-SUM(BORROWMONEY)) AS SXFK FROM T_LEECHDOM_PAYMENTDETAIL WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO";

				Parameters.Add("@SUPPLIERSID",stockUnitId);
				Parameters.Add("@BILLNO",leechdomType);
				
				// This call passes no table name, unlike the others. Callers read the single
				// aggregate row from the set's only table.
				data.ExecuteDataset(strSql,Parameters,paymentDetailData);

				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按billNo,voucherNo和suppliersID查询付款信息
		/// </summary>
		/// <returns>数据集</returns>
        public DataSet FindByVoucherNo(string billNo, string voucherNo, string suppliersID)
		{
			try
			{
				string strSql=string.Empty;
				LeechdomPaymentDetailData paymentDetailData=new LeechdomPaymentDetailData();
				QueryParameterCollection Parameters=new QueryParameterCollection(2);

				// All three of BILLNO, VOUCHERNO and SUPPLIERSID must match. voucherNo is bound as
				// the string it arrives as, whereas GetPaymentdetailByVoucherno converts it to an
				// integer first.
				strSql="SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE BILLNO=@BILLNO AND VOUCHERNO=@VOUCHERNO AND SUPPLIERSID=@SUPPLIERSID";
				Parameters.Add("@BILLNO",billNo);
				Parameters.Add("@VOUCHERNO",voucherNo);
				Parameters.Add("@SUPPLIERSID",suppliersID);
				data.ExecuteDataset(strSql,Parameters,paymentDetailData,"T_LEECHDOM_PAYMENTDETAIL");
				return paymentDetailData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按药品查询药品的期末结存
		/// </summary>
		/// <returns>药品详细资料集</returns>
        public DataSet FindEndInfo(string leechdomNo, string storeroomId, string stockUnitId)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection Parameters=new QueryParameterCollection();
				LeechdomPaymentDetailData leechdomInfo=new LeechdomPaymentDetailData();


				// Returns at most the latest record by OPERATEDATE for one drug, storeroom and
				// supplier. Oracle limits with ROWNUM over the sorted subquery, and every other
				// type uses FETCH FIRST 1 ROWS ONLY.
				if(data.DatabaseType == DatabaseType.Oracle)
				{
			strSql = "SELECT * FROM ( SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE LEECHDOMNO = :LEECHDOMNO AND BILLNO = :STOREROOMID AND SUPPLIERSID = :STOCKUNITID ORDER BY OPERATEDATE DESC ) T WHERE ROWNUM = 1";
				}
				else
				{
					strSql = "SELECT * FROM T_LEECHDOM_PAYMENTDETAIL WHERE LEECHDOMNO = :LEECHDOMNO AND BILLNO = :STOREROOMID AND SUPPLIERSID = :STOCKUNITID ORDER BY OPERATEDATE DESC FETCH FIRST 1 ROWS ONLY";
				}

				// Placeholder names differ from the columns they filter: STOREROOMID filters
				// BILLNO, and STOCKUNITID filters SUPPLIERSID.
				Parameters.Add("@LEECHDOMNO",leechdomNo);
				Parameters.Add("@STOREROOMID",storeroomId);
				Parameters.Add("@STOCKUNITID",stockUnitId);
				data.ExecuteDataset(strSql,Parameters,leechdomInfo,"T_LEECHDOM_PAYMENTDETAIL");
				return leechdomInfo;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查找药品付款详细信息
		/// </summary>
		/// <returns>药品详细资料集</returns>
        public DataSet FindLeechdomPaymentDetail(string strStoreroomId, string stockUnitID)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection Parameters=new QueryParameterCollection();
				LeechdomPaymentDetailData leechdomInfo=new LeechdomPaymentDetailData();

				// Uses the same four-table join as GetPaymentdetailByVoucherno, but spans every
				// voucher for one supplier and BILLNO, with the highest VOUCHERNO first. CUSTOMNO
				// and ALIASNO are not selected here.
				strSql= "SELECT TL.*,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,TD.CHANGERATIO,TD.SPELLNO, TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.PACK,TD.UNIT,TS.UNITNAME,TD.RETAILPRICE FROM T_LEECHDOM_PAYMENTDETAIL TL,T_CODEX_DETAIL TD,T_CODEX TC,T_STOCK_UNIT TS WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.SUPPLIERSID = TS.STOCKUNITID ORDER BY TL.VOUCHERNO DESC";

				Parameters.Add("@SUPPLIERSID", stockUnitID);
				Parameters.Add("@BILLNO", strStoreroomId);
				data.ExecuteDataset(strSql,Parameters,leechdomInfo,"T_LEECHDOM_PAYMENTDETAIL");
				return leechdomInfo;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查找药品初始付款详细信息
		/// </summary>
		/// <returns>药品详细资料集</returns>
        public DataSet FindInitializeLeechdomPaymentDetail(string storeroomId, string stockUnitID)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection Parameters=new QueryParameterCollection();
				LeechdomPaymentDetailData leechdomInfo=new LeechdomPaymentDetailData();

				// Only the drug detail table is joined, so rows need a matching detail but no drug
				// master or stock unit. Only rows whose SUMMARY equals the fixed text in the query
				// are returned, ordered by ID, then trade name.
				strSql= "SELECT TL.*,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,TD.CHANGERATIO,TD.SPELLNO FROM T_LEECHDOM_PAYMENTDETAIL TL,T_CODEX_DETAIL TD WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TL.SUMMARY = '初始录入' ORDER BY TL.ID,TD.TRADENAME";
				Parameters.Add("@SUPPLIERSID",stockUnitID);
				Parameters.Add("@BILLNO",storeroomId);
				data.ExecuteDataset(strSql,Parameters,leechdomInfo,"T_LEECHDOM_PAYMENTDETAIL");
				return leechdomInfo;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
		/// 删除实体对象
		/// </summary>
		/// <param name="id">id</param>
		public void deleteEntity(int id)
		{
			try
			{
				int intRowsAffected=0;
				QueryParameterCollection Parameters = new QueryParameterCollection();
				string strSql="";
				// Removes a single record by its quoted ID column and needs no DataSet or key
				// pair. An ID that matches nothing affects zero rows and raises the delete error.
				strSql="DELETE FROM T_LEECHDOM_PAYMENTDETAIL WHERE \"ID\" = :\"ID\"";
				Parameters.Add(":\"ID\"",id);
				intRowsAffected=data.ExecuteNonQuery(strSql,Parameters);
				if(intRowsAffected==0)
					throw new Exception("数据删除失败!");
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
		/// 查找药品付款详细信息
		/// </summary>
		/// <returns>药品详细资料集</returns>
        public DataSet FindLeechdomPaymentInfo(string storeroomId, string suppliersId, string startTime, string endTime)
		{
			try
			{
				string strSql = string.Empty;
				QueryParameterCollection Parameters = new QueryParameterCollection();
				LeechdomPaymentDetailData leechdomInfo = new LeechdomPaymentDetailData();

                // PAYMENTDATE must be at or after startTime and strictly before endTime, so
                // passing the next day's midnight as endTime covers the whole last day. Only rows
                // with a non-empty INVOICEID are kept, and results sort by custom code.
                strSql = "SELECT TL.*,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,TD.CHANGERATIO,TD.SPELLNO,TD.CUSTOMNO,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.PACK,TD.UNIT,TS.UNITNAME,TD.RETAILPRICE FROM T_LEECHDOM_PAYMENTDETAIL TL,T_CODEX_DETAIL TD,T_CODEX TC,T_STOCK_UNIT TS WHERE SUPPLIERSID = :SUPPLIERSID AND BILLNO = :BILLNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO\tAND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.SUPPLIERSID = TS.STOCKUNITID AND TL.PAYMENTDATE >= :STARTTIME AND TL.PAYMENTDATE < :ENDTIME AND (TL.INVOICEID <> '' AND TL.INVOICEID IS NOT NULL) ORDER BY TD.CUSTOMNO";
                
				Parameters.Add(":SUPPLIERSID", suppliersId);
				Parameters.Add(":BILLNO", storeroomId);
				// Both strings are parsed by Convert.ToDateTime under the current culture.
				// Unparsable text throws FormatException before the query runs, and a null string
				// becomes DateTime.MinValue.
				Parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
				Parameters.Add(":ENDTIME", Convert.ToDateTime(endTime));

				data.ExecuteDataset(strSql, Parameters, leechdomInfo, "T_LEECHDOM_PAYMENTDETAIL");
				return leechdomInfo;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
		/// 查找药品付款详细信息
		/// </summary>
		/// <returns>药品详细资料集</returns>
        public DataSet FindLeechdomPaymentInfo(string voucherNo)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection Parameters = new QueryParameterCollection();
                LeechdomPaymentDetailData leechdomInfo = new LeechdomPaymentDetailData();

                // Voucher-based form of the query above. It has no supplier, BILLNO or date
                // filter, only the voucher number and the non-empty INVOICEID condition.
                strSql = "SELECT TL.*,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.PRODUCTAREA,TD.CHANGERATIO,TD.SPELLNO,TD.CUSTOMNO,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.PACK,TD.UNIT,TS.UNITNAME,TD.RETAILPRICE FROM T_LEECHDOM_PAYMENTDETAIL TL,T_CODEX_DETAIL TD,T_CODEX TC,T_STOCK_UNIT TS WHERE TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.SUPPLIERSID = TS.STOCKUNITID AND TL.VOUCHERNO = :VOUCHERNO AND (TL.INVOICEID <> '' AND TL.INVOICEID IS NOT NULL) ORDER BY TD.CUSTOMNO";

                // The voucher number is bound as the raw string, with no trimming or conversion,
                // unlike GetPaymentdetailByVoucherno.
                Parameters.Add(":VOUCHERNO", voucherNo);

                data.ExecuteDataset(strSql, Parameters, leechdomInfo, "T_LEECHDOM_PAYMENTDETAIL");
                return leechdomInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
	}
}
