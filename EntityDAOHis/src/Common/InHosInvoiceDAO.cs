/*
 * Reads and writes rows of T_INHOSINVOICEITEM (INVOICEID, INVOICEITEM, ORDERID) through an
 * IDataAccess passed to the constructor. Write methods take a DataSet and send one parameterised
 * statement per row. A SqlStruct names the SQL, and each ParamField pairs a placeholder with the
 * row column that supplies its value. Queries fill a typed InHosInvoiceData under the table name
 * T_INHOSINVOICEITEM. Every method catches any exception and rethrows it as a LogonException that
 * carries the original message and inner exception. FindInvoiceItem is the one method that opens
 * its own connection instead of using the shared one.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common
{
	public class InHosInvoiceDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor; every method except FindInvoiceItem reads it.
		/// </summary>
		private IDataAccess data;
	public InHosInvoiceDAO()
	{
	}

	public InHosInvoiceDAO(IDataAccess data)
	{
		this.data=data;
	}
	/// <summary>
	/// Writes only rows whose RowState is Added and skips all others. Rows processed before a
	/// failing row are already written when the exception leaves.
	/// </summary>
	public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_INHOSINVOICEITEM (INVOICEID,INVOICEITEM,ORDERID) VALUES (:INVOICEID,:INVOICEITEM,:ORDERID)";
				// Each ParamField pairs a placeholder in the statement with the name of the row
				// column that supplies its value.
				sqlStruct.ParamFields=new ParamField[]{

					new ParamField(":INVOICEID","INVOICEID"),
					new ParamField(":INVOICEITEM","INVOICEITEM"),
					new ParamField(":ORDERID","ORDERID")				
				
				};



				int result;
				foreach(DataRow dr in entityData.Tables["T_INHOSINVOICEITEM"].Rows)
				{

					if(dr.RowState==DataRowState.Added)
					{
						result=data.ExecuteNonQuery(dr, sqlStruct);
						// Zero affected rows counts as failure. This exception is caught below and
						// wrapped again in a LogonException with the same message.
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

		public void updateEntity(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when no row has a pending change, so an unchanged set
				// ends here with no database work.
				if(entityData.GetChanges()==null) return;

				SqlStruct sqlStruct;

				int result1, result2, result3;
				// Takes the first table by position rather than by name, so T_INHOSINVOICEITEM
				// must be the set's first table.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct=new SqlStruct();
							sqlStruct.SqlString="INSERT INTO T_INHOSINVOICEITEM (INVOICEID,INVOICEITEM,ORDERID) VALUES (:INVOICEID,:INVOICEITEM,:ORDERID)";
							sqlStruct.ParamFields=new ParamField[]{

																	  new ParamField(":INVOICEID","INVOICEID"),
																	  new ParamField(":INVOICEITEM","INVOICEITEM"),
																	  new ParamField(":ORDERID","ORDERID")				
				
																  };


							result1= data.ExecuteNonQuery(dr, sqlStruct);
							if(result1==0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct=new SqlStruct();
							sqlStruct.SqlString="DELETE FROM T_INHOSINVOICEITEM WHERE  INVOICEID=:INVOICEID";

							sqlStruct.ParamFields=new ParamField[]{
																	  new ParamField(":INVOICEID","INVOICEID")
																  };
							// The current values of a Deleted row cannot be read, so RejectChanges
							// restores its original values, including INVOICEID. It also returns
							// the row to Unchanged, which means the row stays in the DataSet after
							// the database delete.
							dr.RejectChanges();
							result2= data.ExecuteNonQuery(dr, sqlStruct);
							if(result2==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							sqlStruct=new SqlStruct();
							sqlStruct.SqlString="UPDATE T_INHOSINVOICEITEM SET INVOICEITEM=:INVOICEITEM,ORDERID=:ORDERID WHERE INVOICEID=:INVOICEID";

							// Listed in the same order as the placeholders appear in the UPDATE,
							// with the key last.
							sqlStruct.ParamFields=new ParamField[]{

																	  new ParamField(":INVOICEITEM","INVOICEITEM"),
																	  new ParamField(":ORDERID","ORDERID"),
																	  new ParamField(":INVOICEID","INVOICEID")				
				
																  };
							result3= data.ExecuteNonQuery(dr, sqlStruct);
							if(result3==0)
							{
								throw new LogonException("记录没有更新成功！");
							}

							break;
					}

				}
				// Marks every remaining row Unchanged so the same set is not written again. An
				// exception thrown earlier skips this call, and rows already sent stay written.
				entityData.AcceptChanges();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Deletes by INVOICEID for every row in the table, whatever its RowState. INVOICEID is the
		/// only key, so two rows sharing an INVOICEID are both removed by the first delete. The
		/// second delete then affects zero rows and throws.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM T_INHOSINVOICEITEM WHERE INVOICEID=:INVOICEID";

				sqlStruct.ParamFields=new ParamField[]{
														  new ParamField(":INVOICEID","INVOICEID")
													  };

				
				int result;
				foreach(DataRow dr in entityData.Tables["T_INHOSINVOICEITEM"].Rows)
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

				EntityData.His.Common.InHosInvoiceData _dataset = new EntityData.His.Common.InHosInvoiceData();


				sqlString = "SELECT T_INHOSINVOICEITEM.INVOICEID,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.ORDERID FROM T_INHOSINVOICEITEM WHERE INVOICEID=:INVOICEID";

				parameters=new QueryParameterCollection(1);
				parameters.Add(":INVOICEID",strKeyValue);

				data.ExecuteDataset(sqlString,parameters , _dataset, "T_INHOSINVOICEITEM");

				return _dataset;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// Only KeyValue[0] is used. An empty list throws, and that exception is wrapped like any
		/// other.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();		
				string sqlString="";
				QueryParameterCollection parameters;

				EntityData.His.Common.InHosInvoiceData _dataset = new EntityData.His.Common.InHosInvoiceData();


				sqlString = "SELECT T_INHOSINVOICEITEM.INVOICEID,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.ORDERID FROM T_INHOSINVOICEITEM WHERE INVOICEID=:INVOICEID";

				parameters=new QueryParameterCollection(1);
				parameters.Add(":INVOICEID",KeyValue[0]);

				data.ExecuteDataset(sqlString,parameters , _dataset, "T_INHOSINVOICEITEM");

				return _dataset;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();			
				
				string sqlString = string.Empty;
				sqlString = "SELECT T_INHOSINVOICEITEM.INVOICEID,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.ORDERID FROM T_INHOSINVOICEITEM ORDER BY T_INHOSINVOICEITEM.INVOICEID";

				EntityData.His.Common.InHosInvoiceData _dataset = new EntityData.His.Common.InHosInvoiceData();

				data.ExecuteDataset(sqlString, _dataset, "T_INHOSINVOICEITEM");

				return _dataset;


			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Creates, opens and closes its own access object from the factory and never touches the
		/// data field. An exception thrown by Open happens before the try block, so it is neither
		/// wrapped nor followed by Close.
		/// </summary>
		public string FindInvoiceItem(string InvoiceID)
		{
			IDataAccess currentIDataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			
			currentIDataAccess.Open();
			try
			{
				string sqlString="";
				QueryParameterCollection parameters;

				EntityData.His.Common.InHosInvoiceData _dataset = new EntityData.His.Common.InHosInvoiceData();

				sqlString = "SELECT INVOICEITEM FROM T_INHOSINVOICEITEM WHERE INVOICEID=:INVOICEID";

				parameters=new QueryParameterCollection(1);
				parameters.Add(":INVOICEID",InvoiceID);
				// Convert.ToString turns a null or DBNull scalar into an empty string, so an
				// INVOICEID with no match gives "".
				return Convert.ToString(currentIDataAccess.ExecuteScalar(sqlString,parameters));
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				currentIDataAccess.Close();
			}
		}

		/// <summary>
		/// Matches INVOICEITEM exactly and selects only INVOICEID, so the typed table's other
		/// columns stay empty in the result.
		/// </summary>
		public DataSet QueryInHosInvoiceIDByName(string strName)
		{
			try
			{
				string sqlString="";

				EntityData.His.Common.InHosInvoiceData _dataset = new EntityData.His.Common.InHosInvoiceData();


				sqlString = "SELECT INVOICEID from T_INHOSINVOICEITEM  where INVOICEITEM=:INVOICEITEM order by INVOICEID";

				QueryParameterCollection parameters= new QueryParameterCollection(1);
				parameters.Add(":INVOICEITEM",strName);

				data.ExecuteDataset(sqlString,parameters , _dataset, "T_INHOSINVOICEITEM");

				return _dataset;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
