/*
 * Writes and reads rows of the T_DIAGSPECTYPE table from ADO.NET DataSets through the injected
 * IDataAccess. Write methods walk the rows of the DataSet's T_DIAGSPECTYPE table and choose an
 * INSERT, UPDATE or DELETE from each row's RowState, binding parameters through ParamField pairs.
 * The read methods fill a new TDiagspectypeData. Every exception is rethrown as a LogonException
 * that keeps the original message, including the ones raised here for zero affected rows.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Clinic ;

namespace EntityDAO.His.Clinic
{
	public class TDiagspectypeDAO
	{
		private IDataAccess data;

		public TDiagspectypeDAO( IDataAccess data )
		{
			this.data = data;
		}

		/// <summary>
		/// Sends only rows in the Added state, and ignores Unchanged, Modified and Deleted rows in
		/// the same table. A row that affects nothing throws and stops the loop, so later rows are
		/// never sent.
		/// </summary>
		public void insertTDiagspectype( DataSet entityData )
		{
			try
			{
				SqlStruct sStruct = new SqlStruct();
				sStruct.SqlString = "INSERT INTO T_DIAGSPECTYPE (ID,SPECNAME,SPECTYPE) VALUES (@ID,@SPECNAME,@SPECTYPE)";
				// Each ParamField pairs a SQL parameter with the DataRow column that
				// ExecuteNonQuery reads its value from.
				sStruct.ParamFields = new ParamField[]{new ParamField("@ID","ID"),new ParamField("@SPECNAME","SPECNAME"),new ParamField("@SPECTYPE","SPECTYPE")};

				int intRowAffected;

				foreach( DataRow drTable in entityData.Tables["T_DIAGSPECTYPE"].Rows )
				{
					if( drTable.RowState == DataRowState.Added )
					{
						intRowAffected = data.ExecuteNonQuery( drTable, sStruct );
						if( intRowAffected == 0 )		//新增不产生任何影响
						{
							throw new LogonException( "门诊科室没有新增成功！" );
						}
					}
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public void updateTDiagspectype( DataSet entityData )
		{
			try
			{
				// GetChanges returns null when nothing in the DataSet is added, modified or
				// deleted, so an untouched DataSet makes no database call.
				if (entityData.GetChanges()==null) return;
			
				SqlStruct sStruct = new SqlStruct();

				int intRowAffected;

				// Loops over the live table, not a GetChanges copy, so any state change made below
				// lands on the caller's rows. Unchanged and Detached rows match no case and are
				// skipped.
				foreach( DataRow drTable in entityData.Tables["T_DIAGSPECTYPE"].Rows )
				{
					switch( drTable.RowState )
					{
						case DataRowState.Added :
							sStruct.SqlString = "INSERT INTO T_DIAGSPECTYPE (ID,SPECNAME,SPECTYPE) VALUES (@ID,@SPECNAME,@SPECTYPE)";
							sStruct.ParamFields = new ParamField[]{new ParamField("@ID","ID"),new ParamField("@SPECNAME","SPECNAME"),new ParamField("@SPECTYPE","SPECTYPE")};

							intRowAffected = data.ExecuteNonQuery( drTable, sStruct );
							if( intRowAffected == 0 )		//新增不产生任何影响
							{
								throw new LogonException( "会计科目没有新增成功！" );
							}					
							
							break;
						case DataRowState.Deleted :
							sStruct.SqlString = "DELETE FROM T_DIAGSPECTYPE WHERE ID=@ID";
							sStruct.ParamFields = new ParamField[]{new ParamField("@ID","ID")};

							// Fields of a Deleted row cannot be read in their current version.
							// RejectChanges first turns the row back into an Unchanged row with
							// its original values, which lets ExecuteNonQuery read ID. The row
							// then stays in the caller's table as Unchanged.
							drTable.RejectChanges();
							intRowAffected = data.ExecuteNonQuery( drTable, sStruct );

							if( intRowAffected == 0 )		//没有产生更新的结果，记录已经被删除
							{
								throw new LogonException( "门诊科室没有删除成功！" );
							}
							break;
						case DataRowState.Modified :
							sStruct.SqlString = "UPDATE T_DIAGSPECTYPE SET SPECNAME=@SPECNAME,SPECTYPE=@SPECTYPE WHERE ID=@ID";
							sStruct.ParamFields = new ParamField[]{new ParamField("@ID","ID"),new ParamField("@SPECNAME","SPECNAME"),new ParamField("@SPECTYPE","SPECTYPE")};

							intRowAffected = data.ExecuteNonQuery( drTable, sStruct );
							if( intRowAffected == 0 )		//更新没有产生任何影响
							{
								throw new LogonException( "门诊科室没有更新成功！" );
							}

							break;
					}
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Issues the DELETE for every row in the table, whatever its RowState, and matches on ID.
		/// A row that is already gone from the database makes the call throw.
		/// </summary>
		public void deleteTDiagspectype( DataSet entityData )
		{
			try
			{
				SqlStruct sStruct = new SqlStruct();
				
				sStruct.SqlString = "DELETE FROM T_DIAGSPECTYPE WHERE ID=@ID";
				sStruct.ParamFields = new ParamField[]{new ParamField("@ID","ID")};

				int intRowAffected;
				foreach( DataRow drTable in entityData.Tables["T_DIAGSPECTYPE"].Rows )
				{
					intRowAffected = data.ExecuteNonQuery( drTable, sStruct );
					if( intRowAffected == 0 )		//没有产生更新的结果，记录已经被删除
					{
						throw new LogonException( "门诊科室没有删除成功！" );
					}
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// Looks up one row by ID with a bound parameter and returns the filled TDiagspectypeData.
		/// The returned object is not null even when no ID matches.
		/// </summary>
		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				string sql = "";

				QueryParameterCollection parameters ;
				TDiagspectypeData entityData = new TDiagspectypeData() ;

				sql = "SELECT ID,SPECNAME,SPECTYPE FROM T_DIAGSPECTYPE WHERE ID=@ID";

				parameters = new QueryParameterCollection(1) ;
				parameters.Add("@ID",strKeyValue);

				data.ExecuteDataset( sql, parameters,entityData,"T_DIAGSPECTYPE" );

				return entityData;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		public DataSet FindAll()
		{
			try
			{
				// Rows come back sorted by ID in ascending order.
				string sql = "SELECT ID,SPECNAME,SPECTYPE FROM T_DIAGSPECTYPE ORDER BY ID ASC";

				TDiagspectypeData entityData = new TDiagspectypeData() ;
				data.ExecuteDataset( sql, entityData,"T_DIAGSPECTYPE" );

				return entityData;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
	}
}
