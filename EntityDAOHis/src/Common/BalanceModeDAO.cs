/*
 * Reads and writes rows of the D_BALANCE_MODE table, where ORDERID is the key each delete, update
 * and key lookup filters on. Every database call goes through the IDataAccess in the data field,
 * so an instance made with the parameterless constructor has no connection and its first call ends
 * in a LogonException. The write methods walk a DataSet's D_BALANCE_MODE rows and send one
 * parameterised statement per row, treating zero affected rows as failure. The read methods fill a
 * new BalanceModeData or DataSet. Any exception, including those thrown inside the try, is
 * rethrown as a LogonException carrying the same message.
 */
using System;
using System.Collections;

using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
/// <summary>
/// 预算方式
/// </summary>
namespace EntityDAO.His.Common
{
	public class BalanceModeDAO: IEntityDAO 
	{
		public BalanceModeDAO()
		{			
		}
		public BalanceModeDAO(IDataAccess data)
		{
			this.data=data;
		}
		#region IEntityDAO 成员

		/// <summary>
		/// Connection for every method, set only by the one-argument constructor and never replaced
		/// afterwards.
		/// </summary>
		IDataAccess data;
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				
				// The statement and parameter list are built once and reused for each added row.
				// Each ParamField pairs a placeholder in the SQL with the row column of the same
				// spelling.
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO D_BALANCE_MODE (ORDERID,CODENO,BALANCEMODE,CUSTOMNO,STROKENO,SPELLNO) VALUES (:ORDERID,:CODENO,:BALANCEMODE,:CUSTOMNO,:STROKENO,:SPELLNO)";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":ORDERID","ORDERID"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":BALANCEMODE","BALANCEMODE"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),
					new ParamField(":STROKENO","STROKENO"),
					new ParamField(":SPELLNO","SPELLNO")};
				// Only Added rows are inserted, and row states are left as they are. If the
				// DataSet has no table of this name, Tables returns null, so reading Rows throws
				// and the catch rewraps it.
				foreach(DataRow dataRow in entityData.Tables["D_BALANCE_MODE"].Rows)
				{
					if(dataRow.RowState==DataRowState.Added)
					{
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						// Zero affected rows counts as a failed insert. The LogonException thrown
						// here is caught below and wrapped again with the same message. Rows
						// inserted earlier in the loop are not undone by this method.
						if(length==0)
						{
							throw new LogonException("预算方式没有新增成功！");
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
				// GetChanges returns null when nothing in the DataSet is added, modified or
				// deleted, so an untouched DataSet reaches the database not at all.
				if(entityData.GetChanges()==null)return;
				SqlStruct sqlStruct=new SqlStruct();
				// This loop reads the caller's own table, not a GetChanges copy, so the
				// RejectChanges below alters the caller's rows.
				foreach(DataRow dataRow in entityData.Tables["D_BALANCE_MODE"].Rows)
				{
				switch(dataRow.RowState)
				{
					case DataRowState.Added:
					{
						sqlStruct.SqlString="INSERT INTO D_BALANCE_MODE (ORDERID,CODENO,BALANCEMODE,CUSTOMNO,STROKENO,SPELLNO) VALUES (:ORDERID,:CODENO,:BALANCEMODE,:CUSTOMNO,:STROKENO,:SPELLNO)";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":ORDERID","ORDERID"),
							new ParamField(":CODENO","CODENO"),
							new ParamField(":BALANCEMODE","BALANCEMODE"),
							new ParamField(":CUSTOMNO","CUSTOMNO"),
							new ParamField(":STROKENO","STROKENO"),
							new ParamField(":SPELLNO","SPELLNO")};
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("预算方式没有新增成功！");
						}
						break;
					}
					case DataRowState.Deleted:
					{
						sqlStruct.SqlString="DELETE FROM D_BALANCE_MODE WHERE ORDERID=:ORDERID";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":ORDERID","ORDERID")};
						// A Deleted row's current values cannot be read. RejectChanges restores
						// its original values and Unchanged state so that ORDERID can be taken for
						// the WHERE clause.
						dataRow.RejectChanges();
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("预算方式没有删除成功！");
						}
						break;
					}
					case DataRowState.Modified:
					{
						// Every column but ORDERID is overwritten. ORDERID appears only in WHERE,
						// so this statement never writes a new ORDERID.
						sqlStruct.SqlString="UPDATE D_BALANCE_MODE SET CODENO=:CODENO,BALANCEMODE=:BALANCEMODE,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,SPELLNO=:SPELLNO WHERE ORDERID=:ORDERID";
						sqlStruct.ParamFields=new ParamField[]{
							new ParamField(":CODENO","CODENO"),
							new ParamField(":BALANCEMODE","BALANCEMODE"),
							new ParamField(":CUSTOMNO","CUSTOMNO"),
							new ParamField(":STROKENO","STROKENO"),
							new ParamField(":SPELLNO","SPELLNO"),
							new ParamField(":ORDERID","ORDERID")};
						// As with inserts and deletes, zero affected rows stops the loop with an
						// exception, and rows already sent in this call stay written.
						int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
						if(length==0)
						{
							throw new LogonException("预算方式没有更新成功！");
						}
						break;
					}
					// Unchanged rows need no statement.
					default:break;
				}}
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
				
				// Sends a DELETE for every row in the table, whatever its row state, keyed on
				// ORDERID. A key with no matching database row throws and stops the loop.
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM D_BALANCE_MODE WHERE ORDERID=:ORDERID";
				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":ORDERID","ORDERID")};
				foreach(DataRow dataRow in entityData.Tables["D_BALANCE_MODE"].Rows)
				{
					int length= this.data.ExecuteNonQuery(dataRow,sqlStruct);
					if(length==0)
					{
						throw new LogonException("预算方式没有删除成功！");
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
				string SelectCmd="";
				QueryParameterCollection parms;
				EntityData.His.Common.BalanceModeData dataset=new EntityData.His.Common.BalanceModeData();
				SelectCmd="SELECT D_BALANCE_MODE.ORDERID,D_BALANCE_MODE.CODENO,D_BALANCE_MODE.BALANCEMODE,D_BALANCE_MODE.CUSTOMNO,D_BALANCE_MODE.STROKENO,D_BALANCE_MODE.SPELLNO FROM D_BALANCE_MODE WHERE ORDERID=:ORDERID";											 
				parms=new QueryParameterCollection(1);
				// The key goes in as a parameter rather than into the SQL text. A key with no
				// match gives an empty D_BALANCE_MODE table, not an error.
				parms.Add(":ORDERID",strKeyValue);
				this.data.ExecuteDataset(SelectCmd,parms,dataset,"D_BALANCE_MODE");	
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
				string SelectCmd="";
				QueryParameterCollection parms;
				EntityData.His.Common.BalanceModeData dataset=new EntityData.His.Common.BalanceModeData();
				SelectCmd="SELECT D_BALANCE_MODE.ORDERID,D_BALANCE_MODE.CODENO,D_BALANCE_MODE.BALANCEMODE,D_BALANCE_MODE.CUSTOMNO,D_BALANCE_MODE.STROKENO,D_BALANCE_MODE.SPELLNO FROM D_BALANCE_MODE WHERE ORDERID=:ORDERID";											 
				parms=new QueryParameterCollection(1);
				// Only the first list element is used, because the query filters on ORDERID alone.
				// An empty list throws ArgumentOutOfRangeException, which the catch rewraps.
				parms.Add(":ORDERID",KeyValue[0]);
				this.data.ExecuteDataset(SelectCmd,parms,dataset,"D_BALANCE_MODE");	
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindAll()
		{
			try
			{
				string sql="";
				EntityData.His.Common.BalanceModeData entityData=new EntityData.His.Common.BalanceModeData();
				// Returns every row, sorted by ORDERID, in a new BalanceModeData.
				sql="SELECT * FROM D_BALANCE_MODE ORDER BY D_BALANCE_MODE.ORDERID";
				this.data.ExecuteDataset(sql,entityData,"D_BALANCE_MODE");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);		
			}
		}

		#endregion
		#region 扩充方法
		/// <summary>
		/// 查询预算方式表中所有的预算方式归类，不包括重复数据
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllBalanceMode()
		{
			try
			{
				string query="";
				DataSet dataset=new DataSet();
				// DISTINCT collapses rows that share a BALANCEMODE value, so five rows holding two
				// different modes return two rows. The result is a plain DataSet whose table named
				// D_BALANCE_MODE has just that one column.
				query="SELECT DISTINCT BALANCEMODE FROM D_BALANCE_MODE order by BALANCEMODE";
				this.data.ExecuteDataset(query,dataset,"D_BALANCE_MODE");
				return dataset;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);		
			}
		}
		#endregion;
	}
}
