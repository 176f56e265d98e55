/*
 * Reads and writes T_INVOICEUSEDETAIL through an IDataAccess passed to the constructor. Each row
 * records an ID, a CURRENTINVOICE and an OLDINVOICE, an INVOICESTATE, an operator, a date and an
 * INVOICETYPE. Write methods send one parameterised statement per DataRow. A SqlStruct and its
 * ParamFields map placeholders to row columns. Several queries count rows for an INVOICETYPE and
 * OPERATORID pair, each fixed to one INVOICESTATE value from 0 to 3. Other queries follow a chain
 * from CURRENTINVOICE back to OLDINVOICE. Every failure is rethrown as a LogonException that wraps
 * the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common
{
	public class InvoiceUseDetailDAO : IEntityDAO
	{
		/// <summary>
		/// Assigned only by the IDataAccess constructor, and read by every method here.
		/// </summary>
		private IDataAccess data;
		public InvoiceUseDetailDAO()
		{
		}

		public InvoiceUseDetailDAO(IDataAccess data)
		{
			this.data=data;
		}
		/// <summary>
		/// Writes only rows whose RowState is Added from the table named T_INVOICEUSEDETAIL. A
		/// zero-row result throws, and rows written before that point stay written.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct =new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_INVOICEUSEDETAIL (ID,CURRENTINVOICE,OLDINVOICE,INVOICESTATE,OPERATORID,OPERATEDATE,INVOICETYPE) values (:ID,:CURRENTINVOICE,:OLDINVOICE,:INVOICESTATE,:OPERATORID,:OPERATEDATE,:INVOICETYPE)";
				sqlStruct.ParamFields=new ParamField[]{

					new ParamField(":ID","ID"),
					new ParamField(":CURRENTINVOICE","CURRENTINVOICE"),
					new ParamField(":OLDINVOICE","OLDINVOICE"),
					new ParamField(":INVOICESTATE","INVOICESTATE"),
					new ParamField(":OPERATORID","OPERATORID"),
					new ParamField(":OPERATEDATE","OPERATEDATE"),
					new ParamField(":INVOICETYPE","INVOICETYPE")				
				
				};


				int result=0;
				foreach(DataRow dr in entityData.Tables["T_INVOICEUSEDETAIL"].Rows)
				{

					if(dr.RowState== DataRowState.Added)
					{
						// A null CURRENTINVOICE is replaced in the caller's row before the insert,
						// so the statement writes an empty string instead of null. The row keeps
						// this new value after the call.
						if(dr["currentinvoice"]==System.DBNull.Value)
						{
							dr["currentinvoice"]="";
						}
						result= data.ExecuteNonQuery(dr, sqlStruct);
						if(result==0)
						{
							throw new LogonException("记录没有新增成功！");
						}
					}
				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// Walks a copy returned by GetChanges that holds only pending rows, so its changes never
		/// reach entityData. No AcceptChanges is called, so the caller's set keeps its Added,
		/// Modified and Deleted states and would be written again by a second call.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				if(entityData.GetChanges()==null) return;
				// One SqlStruct serves all three cases. Each case sets both SqlString and
				// ParamFields before executing, so nothing is left over from the previous row.
				SqlStruct sqlStruct=new SqlStruct();

				int result1, result2, result3;
				foreach(DataRow dr in entityData.GetChanges().Tables["T_INVOICEUSEDETAIL"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:

							sqlStruct.SqlString="INSERT INTO T_INVOICEUSEDETAIL (ID,CURRENTINVOICE,OLDINVOICE,INVOICESTATE,OPERATORID,OPERATEDATE,INVOICETYPE) values (:ID,:CURRENTINVOICE,:OLDINVOICE,:INVOICESTATE,:OPERATORID,:OPERATEDATE,:INVOICETYPE)";
							sqlStruct.ParamFields=new ParamField[]{

																	  new ParamField(":ID","ID"),
																	  new ParamField(":CURRENTINVOICE","CURRENTINVOICE"),
																	  new ParamField(":OLDINVOICE","OLDINVOICE"),
																	  new ParamField(":INVOICESTATE","INVOICESTATE"),
																	  new ParamField(":OPERATORID","OPERATORID"),
																	  new ParamField(":OPERATEDATE","OPERATEDATE"),
																	  new ParamField(":INVOICETYPE","INVOICETYPE")				
				
																  };

							result1= data.ExecuteNonQuery(dr, sqlStruct);
							if(result1==0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:

							sqlStruct.SqlString="DELETE FROM T_INVOICEUSEDETAIL WHERE ID=:ID";

							sqlStruct.ParamFields=new ParamField[]{
																	  new ParamField(":ID","ID")
																  };
							// Restores the original values of the Deleted row in the copy so its
							// ID can be read for the delete. The caller's DataSet still shows the
							// row as Deleted.
							dr.RejectChanges();
							result2= data.ExecuteNonQuery(dr, sqlStruct);
							if(result2==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							sqlStruct.SqlString="UPDATE T_INVOICEUSEDETAIL SET CURRENTINVOICE=:CURRENTINVOICE,OLDINVOICE=:OLDINVOICE,INVOICESTATE=:INVOICESTATE,OPERATORID=:OPERATORID,OPERATEDATE=:OPERATEDATE,INVOICETYPE=:INVOICETYPE WHERE ID=:ID";

							// Placeholder order follows the UPDATE text, with ID last for the
							// WHERE clause.
							sqlStruct.ParamFields=new ParamField[]{

																	  new ParamField(":CURRENTINVOICE","CURRENTINVOICE"),
																	  new ParamField(":OLDINVOICE","OLDINVOICE"),
																	  new ParamField(":INVOICESTATE","INVOICESTATE"),
																	  new ParamField(":OPERATORID","OPERATORID"),
																	  new ParamField(":OPERATEDATE","OPERATEDATE"),
																	  new ParamField(":INVOICETYPE","INVOICETYPE"),
																	  new ParamField(":ID","ID")				
				
																  };
							result3= data.ExecuteNonQuery(dr, sqlStruct);
							if(result3==0)
							{
								throw new LogonException("记录没有更新成功！");
							}

							break;
					}

				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Issues a delete by ID for every row in T_INVOICEUSEDETAIL, whatever its RowState. Any
		/// row whose ID matches nothing in the database throws.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM T_INVOICEUSEDETAIL WHERE ID=:ID";

				sqlStruct.ParamFields=new ParamField[]{
														  new ParamField(":ID","ID")
													  };

				int result;
				foreach(DataRow dr in entityData.Tables["T_INVOICEUSEDETAIL"].Rows)
				{
					result=data.ExecuteNonQuery(dr, sqlStruct);
					if(result==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string sqlString="";
				QueryParameterCollection parameters;

				EntityData.His.Common.InvoiceUseDetailData _dataset = new EntityData.His.Common.InvoiceUseDetailData();


				sqlString = "SELECT T_INVOICEUSEDETAIL.ID,T_INVOICEUSEDETAIL.CURRENTINVOICE,T_INVOICEUSEDETAIL.OLDINVOICE,T_INVOICEUSEDETAIL.INVOICESTATE,T_INVOICEUSEDETAIL.OPERATORID,T_INVOICEUSEDETAIL.OPERATEDATE,T_INVOICEUSEDETAIL.INVOICETYPE from T_INVOICEUSEDETAIL WHERE ID=:ID";

				parameters=new QueryParameterCollection(1);
				parameters.Add(":ID",strKeyValue);

				data.ExecuteDataset(sqlString,parameters , _dataset, "T_INVOICEUSEDETAIL");

				return _dataset;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// Only the first element of KeyValue is used as the ID.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string sqlString="";
				QueryParameterCollection parameters;

				EntityData.His.Common.InvoiceUseDetailData _dataset = new EntityData.His.Common.InvoiceUseDetailData();


				sqlString = "SELECT T_INVOICEUSEDETAIL.ID,T_INVOICEUSEDETAIL.CURRENTINVOICE,T_INVOICEUSEDETAIL.OLDINVOICE,T_INVOICEUSEDETAIL.INVOICESTATE,T_INVOICEUSEDETAIL.OPERATORID,T_INVOICEUSEDETAIL.OPERATEDATE,T_INVOICEUSEDETAIL.INVOICETYPE from T_INVOICEUSEDETAIL WHERE ID=:ID";

				parameters=new QueryParameterCollection(1);
				parameters.Add(":ID",KeyValue[0]);

				data.ExecuteDataset(sqlString,parameters , _dataset, "T_INVOICEUSEDETAIL");

				return _dataset;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Unlike the other typed fills, this one passes no table name, so the data-access layer
		/// decides which table of InvoiceUseDetailData receives the rows.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string sqlString="";

				sqlString = "SELECT * FROM T_INVOICEUSEDETAIL";

				EntityData.His.Common.InvoiceUseDetailData _dataset = new EntityData.His.Common.InvoiceUseDetailData();

				data.ExecuteDataset(sqlString, _dataset);

				return _dataset;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Returns the COUNT(*) as text. COUNT always yields a row, so no match gives "0" rather
		/// than null.
		/// </summary>
		public string FindByInvoiceAndOperator(string InvoiceType,string Operator, int InvoiceState)
		{
			try
			{
				string sqlString="";


				sqlString = "SELECT COUNT(*) FROM T_INVOICEUSEDETAIL  WHERE INVOICETYPE = :INVOICETYPE AND OPERATORID = :OPERATORID AND INVOICESTATE = :INVOICESTATE";

				QueryParameterCollection parameters = new QueryParameterCollection(3);
				parameters.Add(":INVOICETYPE",InvoiceType);
				parameters.Add(":OPERATORID",Operator);
				parameters.Add(":INVOICESTATE",InvoiceState);
				
				return data.ExecuteScalar(sqlString,parameters).ToString();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Fills a plain DataSet, so the rows land in its first table with one row per distinct
		/// OPERATORID and INVOICETYPE pair.
		/// </summary>
		public DataSet FindAllDisTinctOperatorAndInvoiceType()
		{
			try
			{
				string sqlString="";


				sqlString = "SELECT DISTINCT OPERATORID, INVOICETYPE FROM T_INVOICEUSEDETAIL";

				DataSet _dataSet = new DataSet();

				data.ExecuteDataset(sqlString, _dataSet);

				return _dataSet;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <param name="invoiceType">票据类型</param>
		public DataSet FindAllDisTinctOperatorAndInvoiceType(string invoiceType)
		{
			try
			{
				string sqlString="";


				// Adding INVOICESTATE to the DISTINCT makes a pair repeat once per state. For
				// example, an operator with rows in states 0 and 1 of one type returns two rows.
				sqlString = "SELECT DISTINCT OPERATORID, INVOICETYPE,INVOICESTATE FROM T_INVOICEUSEDETAIL where invoicetype=:INVOICETYPE ";

				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":INVOICETYPE",invoiceType);

				DataSet _dataSet = new DataSet();

				data.ExecuteDataset(sqlString, parameters, _dataSet);

				return _dataSet;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Same result as FindByInvoiceAndOperator with InvoiceState 0.
		/// </summary>
		public string FindByCountOverType(string InvoiceType,string Operator)
		{
			try
			{
				string sqlString="";

				sqlString = "SELECT COUNT(*) FROM T_INVOICEUSEDETAIL  WHERE INVOICETYPE = :INVOICETYPE AND OPERATORID = :OPERATORID AND INVOICESTATE = 0";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":INVOICETYPE",InvoiceType);
				parameters.Add(":OPERATORID",Operator);

				return data.ExecuteScalar(sqlString,parameters).ToString();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Same result as FindByInvoiceAndOperator with InvoiceState 1.
		/// </summary>
		public string FindByCountMangle(string InvoiceType,string Operator)
		{
			try
			{
				string sqlString="";

				sqlString = "SELECT COUNT(*) FROM T_INVOICEUSEDETAIL  WHERE INVOICETYPE = :INVOICETYPE AND OPERATORID = :OPERATORID AND INVOICESTATE = 1";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":INVOICETYPE",InvoiceType);
				parameters.Add(":OPERATORID",Operator);

				return data.ExecuteScalar(sqlString,parameters).ToString();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}

		/// <summary>
		/// Same result as FindByInvoiceAndOperator with InvoiceState 2.
		/// </summary>
		public string FindByCountreturnInvoice(string InvoiceType,string Operator)
		{
			try
			{
				string sqlString="";

				sqlString = "SELECT COUNT(*) FROM T_INVOICEUSEDETAIL  WHERE INVOICETYPE = :INVOICETYPE AND OPERATORID = :OPERATORID AND INVOICESTATE = 2";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":INVOICETYPE",InvoiceType);
				parameters.Add(":OPERATORID",Operator);

				return data.ExecuteScalar(sqlString,parameters).ToString();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}			
		}

		/// <summary>
		/// Same result as FindByInvoiceAndOperator with InvoiceState 3.
		/// </summary>
		public string FindByCountCancelletion(string InvoiceType,string Operator)
		{
			try
			{
				string sqlString="";

				sqlString = "SELECT COUNT(*) FROM T_INVOICEUSEDETAIL  WHERE INVOICETYPE = :INVOICETYPE AND OPERATORID = :OPERATORID AND INVOICESTATE = 3";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":INVOICETYPE",InvoiceType);
				parameters.Add(":OPERATORID",Operator);

				return data.ExecuteScalar(sqlString,parameters).ToString();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}			
		}

		/// <summary>
		/// WHERE 1=2 matches no row, so this returns an empty T_INVOICEUSEDETAIL table that has the
		/// selected columns. That table name is the one insertEntity and updateEntity read from.
		/// </summary>
		public DataSet FindData()
		{
			try
			{
				string sqlString="";
				EntityData.His.Common.InvoiceUseDetailData _dataset = new EntityData.His.Common.InvoiceUseDetailData();

				sqlString = "SELECT T_INVOICEUSEDETAIL.ID,T_INVOICEUSEDETAIL.CURRENTINVOICE,T_INVOICEUSEDETAIL.OLDINVOICE,T_INVOICEUSEDETAIL.INVOICESTATE,T_INVOICEUSEDETAIL.OPERATORID,T_INVOICEUSEDETAIL.OPERATEDATE,T_INVOICEUSEDETAIL.INVOICETYPE from T_INVOICEUSEDETAIL WHERE 1=2";
				data.ExecuteDataset(sqlString,_dataset,"T_INVOICEUSEDETAIL");
				return _dataset;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}	
		}

		/// <summary>
		/// The descending OPERATEDATE order puts the most recent record for this OLDINVOICE in
		/// Rows[0].
		/// </summary>
		public DataSet FindInvoiceStateByInvoiceID(string oldInvoice, string InvoiceType)
		{
			try
			{
				string sqlString="";
				EntityData.His.Common.InvoiceUseDetailData _dataset = new EntityData.His.Common.InvoiceUseDetailData();

				sqlString = "SELECT * FROM T_INVOICEUSEDETAIL WHERE OLDINVOICE=:OLDINVOICE AND INVOICETYPE=:INVOICETYPE ORDER BY OPERATEDATE DESC ";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":OLDINVOICE",oldInvoice);
				parameters.Add(":INVOICETYPE",InvoiceType);
				data.ExecuteDataset(sqlString,parameters,_dataset,"T_INVOICEUSEDETAIL");
				return _dataset;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}		
		}
		/// <summary>
		/// Returns the trimmed INVOICETYPE of the first matching row, or null when nothing matches.
		/// The query has no ORDER BY, so when several rows match, the one returned is not fixed.
		/// </summary>
		public string FindInvoiceType(string oldInvoice)
		{
			try
			{
				string sqlString = string.Empty;
				DataSet dsResult = new DataSet();

				sqlString = "SELECT INVOICETYPE FROM T_INVOICEUSEDETAIL WHERE OLDINVOICE=:OLDINVOICE";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":OLDINVOICE",oldInvoice);
				data.ExecuteDataset(sqlString,parameters, dsResult);
				if(dsResult.Tables[0].Rows.Count > 0)
				{
					return dsResult.Tables[0].Rows[0]["INVOICETYPE"].ToString().Trim();
				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Changes INVOICESTATE from 3 to 2 for this operator's rows of one OLDINVOICE dated after
		/// AccountTime. AccountTime is sent as a string, so comparing it with OPERATEDATE depends
		/// on the database's conversion. Returns the affected count, and 0 is returned without
		/// throwing.
		/// </summary>
		public int UpdateInvoiceState(string operatorID, string InvoiceID, string AccountTime)
		{
			try
			{
				string sqlString = string.Empty;
				DataSet dsResult = new DataSet();

				sqlString = "UPDATE T_INVOICEUSEDETAIL SET INVOICESTATE=2 WHERE OPERATORID=:OPERATORID and OLDINVOICE=:OLDINVOICE AND OPERATEDATE>:OPERATEDATE AND INVOICESTATE=3 ";

				QueryParameterCollection parameters = new QueryParameterCollection(2);
				parameters.Add(":OPERATORID",operatorID);
				parameters.Add(":OLDINVOICE",InvoiceID);
				parameters.Add(":OPERATEDATE",AccountTime);
				int i = data.ExecuteNonQuery(sqlString,parameters);
				return i;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		//得到原始发票号
		public string GetOldInvoice(string currentInvoice)
		{
			try
			{
				string sqlString = string.Empty;
				DataSet dsResult = new DataSet();

				// Ascending OPERATEDATE order makes Rows[0] the earliest record for this
				// CURRENTINVOICE. A miss returns "", whereas FindInvoiceType returns null.
				sqlString = "SELECT OLDINVOICE FROM T_INVOICEUSEDETAIL WHERE CURRENTINVOICE=:CURRENTINVOICE ORDER BY OPERATEDATE ASC";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":CURRENTINVOICE",currentInvoice);
				data.ExecuteDataset(sqlString,parameters, dsResult);
				if(dsResult.Tables[0].Rows.Count > 0)
				{
					return dsResult.Tables[0].Rows[0]["OLDINVOICE"].ToString().Trim();
				}
				else
				{
					return "";
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
