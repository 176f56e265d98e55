/*
 * Reads and writes rows of the D_GATHERING_INVOICEUSEDETAIL table through the injected
 * IDataAccess, using colon-prefixed named parameters. The write methods take a DataSet with a
 * table of that same name and run one statement per row, pairing each placeholder with the row
 * column of the same name. updateEntity picks INSERT, DELETE or UPDATE from each changed row's
 * state. The lookups bind caller values as parameters and return a new DataSet. Every public
 * method catches any failure and rethrows it as a LogonException, so callers see one exception
 * type.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Clinic;

namespace EntityDAO.His.Clinic
{
	/// <summary>
	/// Holds no state besides the data access object, so one instance can serve any number of calls
	/// in any order.
	/// </summary>
	public class GatheringInvoiceUseDetailDAO:IEntityDAO
	{
		///<summary>
		///Data access instance
		///</summary>
		IDataAccess data;

		/// <summary>
		/// Constructor
		/// </summary>
		public GatheringInvoiceUseDetailDAO()
		{
		}

		/// <summary>
		/// Sets the data access object that every method uses. The parameterless constructor leaves
		/// it null, so any method called on such an instance fails and surfaces as a
		/// LogonException.
		/// </summary>
		public GatheringInvoiceUseDetailDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region insert update delete Method
		/// <summary>
		/// insert data into D_GATHERING_INVOICEUSEDETAIL
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is built before the loop and reused for every row, since the
				// statement and its placeholder-to-column pairs are the same for each row.
				SqlStruct strSql=new SqlStruct();				
				strSql.SqlString ="INSERT INTO D_GATHERING_INVOICEUSEDETAIL (CURRENTINVOICE,GATHERINGID,ID,MONEY,OPERATETYPE,OPERATORID,QUONDAMINVOICE,SUMMARY,ACTUALMONEY) values (:CURRENTINVOICE,:GATHERINGID,:ID,:MONEY,:OPERATETYPE,:OPERATORID,:QUONDAMINVOICE,:SUMMARY,:ACTUALMONEY)";
				strSql.ParamFields=new ParamField[]{new ParamField(":CURRENTINVOICE","CURRENTINVOICE"),new ParamField(":GATHERINGID","GATHERINGID"),new ParamField(":ID","ID"),new ParamField(":MONEY","MONEY"),new ParamField(":OPERATETYPE","OPERATETYPE"),new ParamField(":OPERATORID","OPERATORID"),new ParamField(":QUONDAMINVOICE","QUONDAMINVOICE"),new ParamField(":SUMMARY","SUMMARY"),new ParamField(":ACTUALMONEY","ACTUALMONEY")};
                
				// Every row of the table is inserted, whatever its RowState. If the DataSet has no
				// table of this name, the indexer returns null and the loop throws, which the
				// catch wraps.
				foreach(DataRow dr in entityData.Tables["D_GATHERING_INVOICEUSEDETAIL"].Rows)
				{
					data.ExecuteNonQuery(dr,strSql);
				}	
                
			}
			catch(Exception ex)
			{
				// The message is copied and the original exception is kept as the inner exception,
				// so the provider error and stack trace stay reachable from the LogonException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// update data into D_GATHERING_INVOICEUSEDETAIL
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// All three cases share this one SqlStruct. Each case sets both SqlString and
				// ParamFields before executing, so no statement carries over from the previous
				// row.
				SqlStruct strSql=new SqlStruct();
                
				// As in the other DAO, GetChanges returns null when nothing changed, and then
				// there is nothing to save.
				DataSet changes = entityData.GetChanges();
				if(changes == null)
				{
					return;
				}
				// Only rows in the changed copy are visited. Unchanged and Detached rows are not
				// in it, so the switch needs no default case.
				foreach(DataRow dr in changes.Tables["D_GATHERING_INVOICEUSEDETAIL"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							strSql.SqlString = "INSERT INTO D_GATHERING_INVOICEUSEDETAIL (CURRENTINVOICE,GATHERINGID,ID,MONEY,OPERATETYPE,OPERATORID,QUONDAMINVOICE,SUMMARY,ACTUALMONEY) values (:CURRENTINVOICE,:GATHERINGID,:ID,:MONEY,:OPERATETYPE,:OPERATORID,:QUONDAMINVOICE,:SUMMARY,:ACTUALMONEY)";
							strSql.ParamFields= new ParamField[]{new ParamField(":CURRENTINVOICE","CURRENTINVOICE"),new ParamField(":GATHERINGID","GATHERINGID"),new ParamField(":ID","ID"),new ParamField(":MONEY","MONEY"),new ParamField(":OPERATETYPE","OPERATETYPE"),new ParamField(":OPERATORID","OPERATORID"),new ParamField(":QUONDAMINVOICE","QUONDAMINVOICE"),new ParamField(":SUMMARY","SUMMARY"),new ParamField(":ACTUALMONEY","ACTUALMONEY")};
							data.ExecuteNonQuery(dr,strSql);

							break;

						case DataRowState.Deleted:
							strSql.SqlString ="DELETE D_GATHERING_INVOICEUSEDETAIL WHERE ID=:ID";
							strSql.ParamFields=new ParamField[]{new ParamField(":ID","ID")};
							// A deleted row's current values can't be read, so RejectChanges
							// restores its original values, ID included, before binding. This acts
							// on the copy from GetChanges, so the caller's DataSet still holds the
							// row as deleted.
							dr.RejectChanges();	
							data.ExecuteNonQuery(dr,strSql);

							break;

						case DataRowState.Modified:
							// ID appears only in the WHERE clause and never in SET, so this
							// statement cannot change a row's key.
							strSql.SqlString ="UPDATE D_GATHERING_INVOICEUSEDETAIL SET CURRENTINVOICE=:CURRENTINVOICE,GATHERINGID=:GATHERINGID,MONEY=:MONEY,OPERATETYPE=:OPERATETYPE,OPERATORID=:OPERATORID,QUONDAMINVOICE=:QUONDAMINVOICE,SUMMARY=:SUMMARY,ACTUALMONEY=:ACTUALMONEY WHERE ID=:ID";
							strSql.ParamFields=new ParamField[]{new ParamField(":CURRENTINVOICE","CURRENTINVOICE"),new ParamField(":GATHERINGID","GATHERINGID"),new ParamField(":MONEY","MONEY"),new ParamField(":OPERATETYPE","OPERATETYPE"),new ParamField(":OPERATORID","OPERATORID"),new ParamField(":QUONDAMINVOICE","QUONDAMINVOICE"),new ParamField(":SUMMARY","SUMMARY"),new ParamField(":ID","ID"),new ParamField(":ACTUALMONEY","ACTUALMONEY")};
							data.ExecuteNonQuery(dr,strSql);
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
		/// delete data into D_GATHERING_INVOICEUSEDETAIL
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
				strSql.SqlString ="DELETE D_GATHERING_INVOICEUSEDETAIL WHERE ID=:ID";
				strSql.ParamFields=new ParamField[]{new ParamField(":ID","ID")};

				// Deletes by ID for every row in the table, whatever its RowState. Rows are not
				// removed from the DataSet itself.
				foreach(DataRow dr in entityData.Tables["D_GATHERING_INVOICEUSEDETAIL"].Rows)
				{
					data.ExecuteNonQuery(dr,strSql);
				}	
                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除指定操作员、收款编号的发票领用明细
		/// </summary>
		/// <param name="operatorID"></param>
		/// <param name="gatheringID"></param>
		public void DeleteEntity(string operatorID, string gatheringID)
		{
			try
			{
                
				// Removes all detail rows for one operator and gathering pair in a single
				// statement, unlike deleteEntity, which works row by row through ID.
				string strSql =       "DELETE FROM D_GATHERING_INVOICEUSEDETAIL WHERE OPERATORID=:OPERATORID AND GATHERINGID=:GATHERINGID";
			
				QueryParameterCollection paras = new QueryParameterCollection(2);
				paras.Add(":OPERATORID",operatorID);
				paras.Add(":GATHERINGID",gatheringID);
				data.ExecuteNonQuery(strSql,paras);			
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion insert update delete Method
		#region Find Method
		/// <summary>
		/// FindByPrimaryKey	
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
				String strSQL="";
				QueryParameterCollection param;
				// Results are loaded into a new typed data object under the table name that the
				// write methods look up, so the returned DataSet can be edited and handed to
				// updateEntity.
				GatheringInvoiceUseDetailData GatheringInvoiceUseDetailData = new GatheringInvoiceUseDetailData();

				strSQL = "SELECT * from D_GATHERING_INVOICEUSEDETAIL WHERE ID=:ID";
				
				param = new QueryParameterCollection(1);
				param.Add(":ID",strKeyValue); 

				data.ExecuteDataset(strSQL,param,GatheringInvoiceUseDetailData,"D_GATHERING_INVOICEUSEDETAIL");

				return GatheringInvoiceUseDetailData;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// FindByPrimaryKey
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct strSql=new SqlStruct();
				String strSQL="";
				QueryParameterCollection param;
				GatheringInvoiceUseDetailData GatheringInvoiceUseDetailData = new GatheringInvoiceUseDetailData();

				strSQL = "SELECT * from D_GATHERING_INVOICEUSEDETAIL WHERE ID=:ID";

				param = new QueryParameterCollection(1);
				// Only the first element is used as the ID, and any further elements are ignored.
				// An empty list throws ArgumentOutOfRangeException, which is wrapped like any
				// other failure.
				param.Add(":ID",KeyValue[0]); 

				data.ExecuteDataset(strSQL,param,GatheringInvoiceUseDetailData,"D_GATHERING_INVOICEUSEDETAIL");

				return GatheringInvoiceUseDetailData;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询发票领用日报表
		/// </summary>
		/// <param name="gatheringID"></param>
		/// <param name="operatorID"></param>
		/// <returns></returns>
		public DataSet FindByOperatorID(string gatheringID, string operatorID)
		{
			try
			{                
				string strSql = "";
				QueryParameterCollection paras;
				DataSet ds = new DataSet();
				// Each column is renamed to a Chinese display heading, so callers must read the
				// result by these aliases and not by the table's column names.
				strSql = "SELECT OPERATORID AS 操作员编号,OPERATETYPE AS 类型,CURRENTINVOICE AS 当前发票号,QUONDAMINVOICE AS 原始发票号,SUMMARY AS 摘要,MONEY AS 金额,ACTUALMONEY AS 应收金额 FROM D_GATHERING_INVOICEUSEDETAIL WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID";
                                 
				paras = new QueryParameterCollection(2);
				paras.Add(":GATHERINGID",gatheringID);
				paras.Add(":OPERATORID",operatorID);
				data.ExecuteDataset(strSql,paras,ds);
				
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
        }

        /// <summary>
        /// 根据支付id、操作员id获取发票领用日报表信息
        /// </summary>
        /// <param name="gatheringID"></param>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindInvoiceByOperatorID(string gatheringID, string operatorID)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection paras;
                DataSet ds = new DataSet();
                // GROUP BY over exactly the selected columns returns each distinct combination of
                // operator, type and original invoice once, however many detail rows share it.
                strSql = "SELECT OPERATORID,OPERATETYPE,QUONDAMINVOICE FROM D_GATHERING_INVOICEUSEDETAIL " +
                         " WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID " +
                         " GROUP BY OPERATORID,OPERATETYPE,QUONDAMINVOICE";

                paras = new QueryParameterCollection(2);
                paras.Add(":GATHERINGID", gatheringID);
                paras.Add(":OPERATORID", operatorID);
                data.ExecuteDataset(strSql, paras, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作员编码、指定时间范围获取统计数据 
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindInvoiceByOperatorID(string OperatorID, DateTime startTime, DateTime endTime)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection paras;
                DataSet ds = new DataSet();

                // A null OperatorID becomes an empty string. That splits into one empty element,
                // so the IN list still gets one placeholder, bound to an empty value.
                string[] operatorIDs = (OperatorID ?? "").Split(',');
                string operatorIDList = "";
                // Capacity is one slot per ID plus two for the time bounds, which are added after
                // the SQL is built.
                paras = new QueryParameterCollection(operatorIDs.Length + 2);
                // Builds one placeholder per ID so the values are bound and never pasted into the
                // SQL. For example, "'A01', 'A02'" splits into "'A01'" and " 'A02'". Trimming
                // spaces and then quotes gives A01 and A02, and operatorIDList becomes
                // ":OPERATORID0,:OPERATORID1". Spaces inside the quotes are kept.
                for (int i = 0; i < operatorIDs.Length; i++)
                {
                    operatorIDList += (i > 0 ? "," : "") + ":OPERATORID" + i;
                    paras.Add(":OPERATORID" + i, operatorIDs[i].Trim().Trim('\''));
                }

                // Joins to D_GATHERING_MASTER on both GATHERINGID and OPERATORID, so a detail row
                // counts only when its master row has the same operator. The ENDDATE test excludes
                // startTime and includes endTime, so adjacent ranges never count a row twice.
                strSql = " SELECT D_GATHERING_INVOICEUSEDETAIL.OPERATORID AS 操作员编号,D_GATHERING_INVOICEUSEDETAIL.OPERATETYPE AS 类型,D_GATHERING_INVOICEUSEDETAIL.CURRENTINVOICE AS 当前发票号,D_GATHERING_INVOICEUSEDETAIL.QUONDAMINVOICE AS 原始发票号,D_GATHERING_INVOICEUSEDETAIL.SUMMARY AS 摘要,D_GATHERING_INVOICEUSEDETAIL.MONEY AS 金额,D_GATHERING_INVOICEUSEDETAIL.ACTUALMONEY AS 应收金额 FROM D_GATHERING_INVOICEUSEDETAIL,D_GATHERING_MASTER " +
                          " WHERE D_GATHERING_INVOICEUSEDETAIL.GATHERINGID = D_GATHERING_MASTER.GATHERINGID " +
                          " AND D_GATHERING_INVOICEUSEDETAIL.OPERATORID = D_GATHERING_MASTER.OPERATORID " +
                          " AND D_GATHERING_INVOICEUSEDETAIL.OPERATORID in (" + operatorIDList + ") AND D_GATHERING_MASTER.ENDDATE > :STARTTIME AND D_GATHERING_MASTER.ENDDATE <= :ENDTIME";

                paras.Add(":STARTTIME", startTime);
                paras.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSql, paras, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		#endregion Find Method
	}
}
