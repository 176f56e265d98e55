/*
 * Reads and writes T_CLINICINVOICEITEM rows, each an INVOICEID with its INVOICEITEM and ORDERID,
 * with INVOICEID as the key that every delete, update and key lookup filters on. Database calls go
 * through the IDataAccess held in data, which only the one-argument constructor sets. The write
 * methods send one parameterised statement per DataSet row and treat zero affected rows as
 * failure; updateEntity also commits the DataSet's row states afterwards. The read methods fill a
 * new ClinicInvoiceData, and every exception is rethrown as a LogonException with the original
 * message.
 */
using System;
using System.Collections;

using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
/// <summary>
/// 门诊发票项
/// </summary>
namespace EntityDAO.His.Common
{
	public class ClinicInvoiceDAO: IEntityDAO 
	{
		public ClinicInvoiceDAO()
		{			
		}
		public ClinicInvoiceDAO(IDataAccess data)
		{
			this.data=data;
		}
		#region IEntityDAO 成员

		/// <summary>
		/// Connection for every method, set only through the one-argument constructor.
		/// </summary>
		IDataAccess data;
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				
				// One statement serves all added rows. Each ParamField pairs a placeholder with
				// the row column of the same spelling.
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO T_CLINICINVOICEITEM (INVOICEID,INVOICEITEM,ORDERID) VALUES (:INVOICEID,:INVOICEITEM,:ORDERID)";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":INVOICEID","INVOICEID"),
					new ParamField(":INVOICEITEM","INVOICEITEM"),
					new ParamField(":ORDERID","ORDERID")};
				foreach(DataRow dataRow in entityData.Tables["T_CLINICINVOICEITEM"].Rows)
				{
					// Only Added rows are inserted, and their row states are not changed here.
					if(dataRow.RowState==DataRowState.Added)
					{
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						// Zero affected rows throws here and is wrapped again below. Rows inserted
						// earlier in the loop stay in the database.
						if(length==0)
						{
							throw new LogonException("门诊发票项目没有新增成功！");
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{			
			try
			{
				// GetChanges returns null when nothing is pending, so no statement is sent.
				if(entityData.GetChanges()==null)return;
				// Takes the DataSet's first table by position, not by name, so the invoice table
				// must be at index 0. The rows walked are the caller's own.
				foreach(DataRow dataRow in entityData.Tables[0].Rows)
				{
				switch(dataRow.RowState)
				{
					case DataRowState.Added:
					{
						// Each case builds its own SqlStruct, so no SQL text or parameter list
						// carries over from the previous row.
						SqlStruct sqlStruct=new SqlStruct();
						sqlStruct.SqlString="INSERT INTO T_CLINICINVOICEITEM (INVOICEID,INVOICEITEM,ORDERID) VALUES (:INVOICEID,:INVOICEITEM,:ORDERID)";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":INVOICEID","INVOICEID"),
							new ParamField(":INVOICEITEM","INVOICEITEM"),
							new ParamField(":ORDERID","ORDERID")};
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("门诊发票项目没有新增成功！");
						}
						break;
					}
					case DataRowState.Deleted:
					{
						SqlStruct sqlStruct=new SqlStruct();
						sqlStruct.SqlString="DELETE FROM T_CLINICINVOICEITEM WHERE  INVOICEID=:INVOICEID";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":INVOICEID","INVOICEID")};
						// A Deleted row's values cannot be read. RejectChanges restores the
						// original values so INVOICEID can fill the WHERE clause.
						dataRow.RejectChanges();
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("门诊发票项目没有删除成功！");
						}
						break;
					}
					case DataRowState.Modified:
					{
						SqlStruct sqlStruct=new SqlStruct();
						// INVOICEITEM and ORDERID are overwritten. INVOICEID appears only in
						// WHERE, so it is never written.
						sqlStruct.SqlString="UPDATE T_CLINICINVOICEITEM SET INVOICEITEM=:INVOICEITEM,ORDERID=:ORDERID WHERE INVOICEID=:INVOICEID";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":INVOICEITEM","INVOICEITEM"),
							new ParamField(":ORDERID","ORDERID"),
							new ParamField(":INVOICEID","INVOICEID")};
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("门诊发票项目没有更新成功！");
						}
						break;
					}
					default:break;
				}}
				// Reached only after every row succeeded. It marks all rows Unchanged, so calling
				// updateEntity again with the same DataSet finds no changes and sends nothing. An
				// exception in the loop skips this line.
				entityData.AcceptChanges();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				
				SqlStruct sqlStruct=new SqlStruct();
				// Sends one DELETE per table row, whatever its row state, keyed on INVOICEID. A
				// key with no matching database row throws and stops the loop.
				sqlStruct.SqlString="DELETE FROM T_CLINICINVOICEITEM WHERE INVOICEID=:INVOICEID";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":INVOICEID","INVOICEID")};
				foreach(DataRow dataRow in entityData.Tables["T_CLINICINVOICEITEM"].Rows)
				{
					int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
					if(length==0)
					{
						throw new LogonException("门诊发票项目没有删除成功！");
					}
				}
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message,ex);

			}
		}
		//通过主键得到DataSet
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{	
				SqlStruct sqlStruct=new SqlStruct();
				string SelectCmd="";
				QueryParameterCollection parms;
				EntityData.His.Common.ClinicInvoiceData dataset=new EntityData.His.Common.ClinicInvoiceData();
				SelectCmd="SELECT T_CLINICINVOICEITEM.INVOICEID,T_CLINICINVOICEITEM.INVOICEITEM,T_CLINICINVOICEITEM.ORDERID FROM T_CLINICINVOICEITEM WHERE INVOICEID=:INVOICEID";											 
				parms=new QueryParameterCollection(1);
				// The key goes in as a parameter. No match gives an empty T_CLINICINVOICEITEM
				// table rather than an error.
				parms.Add(":INVOICEID",strKeyValue);
				this.data.ExecuteDataset(SelectCmd,parms,dataset,"T_CLINICINVOICEITEM");	
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		//通过复合主键得到DataSet
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{	
				SqlStruct sqlStruct=new SqlStruct();
				string SelectCmd="";
				QueryParameterCollection parms;
				EntityData.His.Common.ClinicInvoiceData dataset=new EntityData.His.Common.ClinicInvoiceData();
				SelectCmd="SELECT T_CLINICINVOICEITEM.INVOICEID,T_CLINICINVOICEITEM.INVOICEITEM,T_CLINICINVOICEITEM.ORDERID FROM T_CLINICINVOICEITEM WHERE INVOICEID=:INVOICEID";					 
				parms=new QueryParameterCollection(1);
				// Only the first list element is read, since the query filters on INVOICEID alone.
				// An empty list throws ArgumentOutOfRangeException, which the catch rewraps.
				parms.Add(":INVOICEID",KeyValue[0]);
				this.data.ExecuteDataset(SelectCmd,parms,dataset,"T_CLINICINVOICEITEM");	
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindAllByID()
		{
			try
			{		
				SqlStruct sqlStruct=new SqlStruct();
				string sql="";
				EntityData.His.Common.ClinicInvoiceData entityData=new EntityData.His.Common.ClinicInvoiceData(); 
				// Takes no argument, applies no filter, and returns every row ordered by
				// INVOICEID.
				sql="SELECT T_CLINICINVOICEITEM.INVOICEID,T_CLINICINVOICEITEM.INVOICEITEM,T_CLINICINVOICEITEM.ORDERID from T_CLINICINVOICEITEM order by T_CLINICINVOICEITEM.INVOICEID"; 				
				this.data.ExecuteDataset(sql,entityData,"T_CLINICINVOICEITEM");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}

		#endregion
	
		public DataSet QueryClinicInvoiceIDByName(string strName)
		{
			try
			{		
				SqlStruct sqlStruct=new SqlStruct();
				string sql="";
				EntityData.His.Common.ClinicInvoiceData entityData=new EntityData.His.Common.ClinicInvoiceData(); 
				// Matches INVOICEITEM exactly and reads only INVOICEID from the database. Two
				// items sharing the name give two rows in INVOICEID order, and no match gives an
				// empty table.
				sql="SELECT T_CLINICINVOICEITEM.INVOICEID from T_CLINICINVOICEITEM  where INVOICEITEM=:INVOICEITEM order by T_CLINICINVOICEITEM.INVOICEID"; 				
				QueryParameterCollection parameters=new QueryParameterCollection(1);
				parameters.Add(":INVOICEITEM",strName);
			
				this.data.ExecuteDataset(sql,parameters,entityData,"T_CLINICINVOICEITEM");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);			
			}
		}
	}
}
