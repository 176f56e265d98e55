/*
 * Persists and reads rows of T_INVOICERETURN_RECORD held in a DataSet table of that name. Each
 * write method builds a SqlStruct whose SQL text names @ parameters and whose ParamFields tie each
 * parameter to the row column of the same name. It then hands every row with that SqlStruct to the
 * IDataAccess field, which runs one statement per row. updateEntity chooses INSERT, DELETE or
 * UPDATE from each changed row's RowState, while insertEntity and deleteEntity apply one statement
 * to every row. The find methods fill a new InvoiceReturnRecordData through ExecuteDataset and
 * return it, and every exception is rethrown as LogonException with the original kept as inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;	
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
	/// <summary>
	///	实体类： InvoiceReturnRecord 返还发票记录表
	///	在此记录返还发票记录
	/// </summary>	
	public class InvoiceReturnRecordDAO :IEntityDAO
	{
		/// <summary>
		/// Every method dereferences this; the parameterless constructor leaves it null, so only an
		/// instance built with the IDataAccess constructor can do any work, and a null here
		/// surfaces as a LogonException wrapping a NullReferenceException.
		/// </summary>
		private IDataAccess data;
		public InvoiceReturnRecordDAO()
		{
		}

		public InvoiceReturnRecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
	
				SqlStruct sqlStruct=new SqlStruct();

				// The six columns named here must match the six ParamField entries below; the one
				// SqlStruct is reused for every row, so only the row supplying the values changes
				// between executions.
				sqlStruct.SqlString="INSERT INTO T_INVOICERETURN_RECORD (CHARGEOPERATORID,ENDINVOIEID,INVOICETYPE,OPERATEDATE,OPERATORID,STARTINVOICEID) values (@CHARGEOPERATORID,@ENDINVOIEID,@INVOICETYPE,@OPERATEDATE,@OPERATORID,@STARTINVOICEID)";
				sqlStruct.ParamFields = new ParamField[6];
                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@CHARGEOPERATORID", "CHARGEOPERATORID"); 
                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@ENDINVOIEID", "ENDINVOIEID"); 
                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@INVOICETYPE", "INVOICETYPE"); 
                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE"); 
                sqlStruct.ParamFields[4] = new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID");
                sqlStruct.ParamFields[5] = new Sylatro.Data.ParamField("@STARTINVOICEID", "STARTINVOICEID");

				// Every row in the table is inserted whatever its RowState; if the DataSet has no
				// table of this name the indexer returns null and the loop throws, which the catch
				// wraps.
				foreach(DataRow dr in entityData.Tables["T_INVOICERETURN_RECORD"].Rows) 
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch(Exception e)
			{
				// Callers see LogonException for any database or data error from this class; the
				// underlying cause is reachable only through the inner exception.
				throw new LogonException(e.Message,e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

				// GetChanges returns a copy holding only Added, Deleted and Modified rows, or null
				// when nothing changed, in which case no statement runs.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				foreach(DataRow dr in changes.Tables["T_INVOICERETURN_RECORD"].Rows) 	
				{
					// Unchanged rows never reach this switch because GetChanges leaves them out;
					// each case overwrites SqlString and ParamFields on the shared SqlStruct
					// before executing.
					switch (dr.RowState)
				    {
					    case DataRowState.Added :
                               sqlStruct.SqlString="INSERT INTO T_INVOICERETURN_RECORD (CHARGEOPERATORID,ENDINVOIEID,INVOICETYPE,OPERATEDATE,OPERATORID,STARTINVOICEID) values (@CHARGEOPERATORID,@ENDINVOIEID,@INVOICETYPE,@OPERATEDATE,@OPERATORID,@STARTINVOICEID)";
				                sqlStruct.ParamFields = new ParamField[6];
                                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@CHARGEOPERATORID", "CHARGEOPERATORID");
                                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@ENDINVOIEID", "ENDINVOIEID");
                                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@INVOICETYPE", "INVOICETYPE");
                                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE");
                                sqlStruct.ParamFields[4] = new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID");
                                sqlStruct.ParamFields[5] = new Sylatro.Data.ParamField("@STARTINVOICEID", "STARTINVOICEID");
			                    data.ExecuteNonQuery(dr,sqlStruct);
			                    break;
					    case DataRowState.Deleted :
                            // Records are identified by STARTINVOICEID, ENDINVOIEID,
                            // CHARGEOPERATORID and INVOICETYPE together; the DELETE, UPDATE and
                            // find statements all match on exactly these four columns.
                            sqlStruct.SqlString = "DELETE T_INVOICERETURN_RECORD WHERE STARTINVOICEID=@STARTINVOICEID AND ENDINVOIEID=@ENDINVOIEID AND CHARGEOPERATORID=@CHARGEOPERATORID AND INVOICETYPE=@INVOICETYPE";
                            sqlStruct.ParamFields = new ParamField[4];
                            sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@STARTINVOICEID", "STARTINVOICEID");
                            sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@ENDINVOIEID", "ENDINVOIEID");
                            sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@CHARGEOPERATORID", "CHARGEOPERATORID");
                            sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@INVOICETYPE", "INVOICETYPE");
                            // A Deleted row's current values cannot be read, so the row is
                            // reverted to its original values to supply the key; this acts on the
                            // copy from GetChanges, not on the caller's DataSet.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr,sqlStruct);
			                    break;
				  	    case DataRowState.Modified :
				
                    // Only OPERATEDATE and OPERATORID are written; the four key columns appear
                    // only in the WHERE clause.
                    sqlStruct.SqlString = "UPDATE T_INVOICERETURN_RECORD SET OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID WHERE STARTINVOICEID=@STARTINVOICEID AND ENDINVOIEID=@ENDINVOIEID AND CHARGEOPERATORID=@CHARGEOPERATORID AND INVOICETYPE=@INVOICETYPE";
				    sqlStruct.ParamFields = new ParamField[6];
                    sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE");
                    sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID");
                    sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@STARTINVOICEID", "STARTINVOICEID");
                    sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@ENDINVOIEID", "ENDINVOIEID");
                    sqlStruct.ParamFields[4] = new Sylatro.Data.ParamField("@CHARGEOPERATORID", "CHARGEOPERATORID");
                    sqlStruct.ParamFields[5] = new Sylatro.Data.ParamField("@INVOICETYPE", "INVOICETYPE");
			         data.ExecuteNonQuery(dr,sqlStruct);
			                  break;
				    }
                }
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

                // Deletes by the current key values of each row in the table, so the rows passed
                // must not be in Deleted state, whose values cannot be read.
                sqlStruct.SqlString = "DELETE T_INVOICERETURN_RECORD WHERE STARTINVOICEID=@STARTINVOICEID AND ENDINVOIEID=@ENDINVOIEID AND CHARGEOPERATORID=@CHARGEOPERATORID AND INVOICETYPE=@INVOICETYPE";
                sqlStruct.ParamFields = new ParamField[4];
                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@STARTINVOICEID", "STARTINVOICEID");
                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@ENDINVOIEID", "ENDINVOIEID");
                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@CHARGEOPERATORID", "CHARGEOPERATORID");
                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@INVOICETYPE", "INVOICETYPE");
				foreach(DataRow dr in entityData.Tables["T_INVOICERETURN_RECORD"].Rows) 
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 按主键查找
		/// </summary>			    
        public DataSet FindByPrimaryKey(object strKeyValue)
			{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

                string strSql = "";
                strSql = "SELECT T_INVOICERETURN_RECORD.CHARGEOPERATORID,T_INVOICERETURN_RECORD.ENDINVOIEID,T_INVOICERETURN_RECORD.INVOICETYPE,T_INVOICERETURN_RECORD.OPERATEDATE,T_INVOICERETURN_RECORD.OPERATORID,T_INVOICERETURN_RECORD.STARTINVOICEID from T_INVOICERETURN_RECORD WHERE STARTINVOICEID=@STARTINVOICEID AND ENDINVOIEID=@ENDINVOIEID AND CHARGEOPERATORID=@CHARGEOPERATORID AND INVOICETYPE=@INVOICETYPE";

                QueryParameterCollection queryParameters = new QueryParameterCollection(4);
                queryParameters.Add("@STARTINVOICEID", strKeyValue);
                queryParameters.Add("@ENDINVOIEID", strKeyValue);
                queryParameters.Add("@CHARGEOPERATORID", strKeyValue);
                queryParameters.Add("@INVOICETYPE", strKeyValue);

                InvoiceReturnRecordData invoiceReturnRecordData = new InvoiceReturnRecordData();
                data.ExecuteDataset(strSql, queryParameters, invoiceReturnRecordData, "T_INVOICERETURN_RECORD");
				return invoiceReturnRecordData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}


		/// <summary>
		/// 按主键查找
		/// </summary>			    
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
			{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

				string strSql="";
                strSql = "SELECT T_INVOICERETURN_RECORD.CHARGEOPERATORID,T_INVOICERETURN_RECORD.ENDINVOIEID,T_INVOICERETURN_RECORD.INVOICETYPE,T_INVOICERETURN_RECORD.OPERATEDATE,T_INVOICERETURN_RECORD.OPERATORID,T_INVOICERETURN_RECORD.STARTINVOICEID from T_INVOICERETURN_RECORD WHERE STARTINVOICEID=@STARTINVOICEID AND ENDINVOIEID=@ENDINVOIEID AND CHARGEOPERATORID=@CHARGEOPERATORID AND INVOICETYPE=@INVOICETYPE";

                // KeyValue needs at least four items in WHERE order; for example {1001, 1050, 7,
                // 2} selects the record with STARTINVOICEID 1001, ENDINVOIEID 1050,
                // CHARGEOPERATORID 7 and INVOICETYPE 2, and a shorter list makes ArrayList throw
                // ArgumentOutOfRangeException, wrapped below.
                QueryParameterCollection queryParameters = new QueryParameterCollection(4);
                queryParameters.Add("@STARTINVOICEID", KeyValue[0]);
                queryParameters.Add("@ENDINVOIEID", KeyValue[1]);
                queryParameters.Add("@CHARGEOPERATORID", KeyValue[2]);
                queryParameters.Add("@INVOICETYPE", KeyValue[3]);

				InvoiceReturnRecordData invoiceReturnRecordData = new InvoiceReturnRecordData();
                data.ExecuteDataset(strSql, queryParameters, invoiceReturnRecordData, "T_INVOICERETURN_RECORD");
				return invoiceReturnRecordData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 退回发票查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
		public DataSet FindRecord(DateTime startTime, DateTime endTime)
		{
			try
			{
                string strSql = string.Empty;
                QueryParameterCollection queryPatameters = new QueryParameterCollection();
                InvoiceReturnRecordData invoiceData = new InvoiceReturnRecordData();

                // The date range is half-open, OPERATEDATE >= startTime and < endTime, so midnight
                // of one day to midnight of the next returns that day once with no overlap between
                // consecutive ranges. The inner join on CHARGEOPERATORID adds OPERATORNAME and
                // drops records whose charge operator has no T_OPERATOR row; results sort by
                // INVOICETYPE then STARTINVOICEID.
                strSql = @"SELECT TR.*,TP.OPERATORNAME FROM T_INVOICERETURN_RECORD TR,T_OPERATOR TP WHERE TR.OPERATEDATE >= :STARTTIME AND TR.OPERATEDATE < :ENDTIME AND TR.CHARGEOPERATORID = TP.OPERATORID ORDER BY INVOICETYPE,STARTINVOICEID";                           

                // This query names its parameters with a colon prefix rather than @, so the keys
                // added here must keep that spelling.
                queryPatameters.Add(":STARTTIME", startTime);
                queryPatameters.Add(":ENDTIME", endTime);


                // Results go to the table named T_INVOICERETURN_RECORD in invoiceData, the same
                // name the write methods read from.
                data.ExecuteDataset(strSql, queryPatameters, invoiceData, "T_INVOICERETURN_RECORD");

                return invoiceData;
			}
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
	}
}
