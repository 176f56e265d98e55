/*
 * Implements IEntityDAO for the T_CARDREGISTER table, moving DataSet rows to and from the database
 * through IDataAccess. Write methods bind parameters by column name with SqlStruct and ParamField
 * and ignore how many rows each statement affects, so a row that matches nothing passes without
 * error. Reads fill a new CardRegisterData under the table name T_CARDREGISTER. Every exception is
 * rethrown as LogonException with the original message.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
	public class CardRegisterDAO : IEntityDAO
	{
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so every method fails with a LogonException until the object is built
		/// with the IDataAccess constructor instead.
		/// </summary>
		public CardRegisterDAO()
		{
		}

		public CardRegisterDAO( IDataAccess data )
		{
			this.data = data;
		}

		#region IEntityDAO 成员

		public void insertEntity( DataSet entityData )
		{
			try
			{				
				SqlStruct sStruct = new SqlStruct() ;
				sStruct.SqlString = "INSERT INTO T_CARDREGISTER (ENDCARDID,REGISTERDATE,STARTCARDID) values (@ENDCARDID,@REGISTERDATE,@STARTCARDID)" ;
				sStruct.ParamFields = new ParamField[]
				{new ParamField("@ENDCARDID","ENDCARDID"),
				new ParamField("@REGISTERDATE","REGISTERDATE"),
				new ParamField("@STARTCARDID","STARTCARDID")
				}
					;	
				// Inserts every row regardless of its RowState, and never sends ID.
				foreach( DataRow drTable in entityData.Tables["T_CARDREGISTER"].Rows )
				{					
					data.ExecuteNonQuery( drTable, sStruct );
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
		}

		public void updateEntity( DataSet entityData )
		{
			try
			{
				if (entityData.GetChanges()==null) return;

				SqlStruct sStruct = new SqlStruct() ;
				// Walks a GetChanges copy, so only added, modified and deleted rows appear.
				// RejectChanges below alters that copy, not the caller's DataSet, whose rows keep
				// their pending states.
				foreach( DataRow drTable in entityData.GetChanges().Tables["T_CARDREGISTER"].Rows )
				{
					switch( drTable.RowState )
					{
						case DataRowState.Added :
							sStruct.SqlString = "INSERT INTO T_CARDREGISTER (ENDCARDID,REGISTERDATE,STARTCARDID) values (@ENDCARDID,@REGISTERDATE,@STARTCARDID)" ;
							sStruct.ParamFields = new ParamField[]
							{
								new ParamField("@ENDCARDID","ENDCARDID"),
								new ParamField("@REGISTERDATE","REGISTERDATE"),
								new ParamField("@STARTCARDID","STARTCARDID")
							} ;

							data.ExecuteNonQuery( drTable, sStruct );
							break;
						case DataRowState.Deleted :
							sStruct.SqlString = "DELETE FROM T_CARDREGISTER WHERE ID=@ID" ;
							sStruct.ParamFields = new ParamField[]
							{
								new ParamField("@ID","ID")
							} ;
							// The current values of a Deleted row cannot be read. RejectChanges
							// restores the original values on the copy, so @ID receives the
							// deleted row's ID.
							drTable.RejectChanges();
							data.ExecuteNonQuery( drTable, sStruct ) ;
							break ;
						case DataRowState.Modified :
							sStruct.SqlString = "UPDATE T_CARDREGISTER SET ENDCARDID=@ENDCARDID,REGISTERDATE=@REGISTERDATE,STARTCARDID=@STARTCARDID WHERE ID=@ID" ;
							sStruct.ParamFields = new ParamField[]
							{
								new ParamField("@ENDCARDID","ENDCARDID"),
								new ParamField("@REGISTERDATE","REGISTERDATE"),
								new ParamField("@STARTCARDID","STARTCARDID"),
								new ParamField("@ID","ID")
							} ;
							// Rewrites all three data columns for the row with the matching ID.
							data.ExecuteNonQuery( drTable, sStruct ) ;
							break ;
					}
				}
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
		}

		public void deleteEntity( DataSet entityData )
		{
			try
			{					
				SqlStruct sStruct = new SqlStruct() ;
				sStruct.SqlString = "DELETE FROM T_CARDREGISTER WHERE ID=@ID" ;
				sStruct.ParamFields = new ParamField[]
				{new ParamField("@ID","ID")}
					;	
				// Deletes by ID for every row in the table, whatever its RowState.
				foreach( DataRow drTable in entityData.Tables["T_CARDREGISTER"].Rows )
				{					
					data.ExecuteNonQuery( drTable, sStruct );
				}

			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
		}

		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				SqlStruct sStruct = new SqlStruct() ;
				string strSql = "";
				QueryParameterCollection parameters  ;
				CardRegisterData entityData = new CardRegisterData() ;
				strSql = "SELECT T_CARDREGISTER.ENDCARDID,T_CARDREGISTER.ID,T_CARDREGISTER.REGISTERDATE,T_CARDREGISTER.STARTCARDID from T_CARDREGISTER WHERE ID=@ID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@ID",strKeyValue);
				this.data.ExecuteDataset(strSql,parameters,entityData,"T_CARDREGISTER");
				return entityData ;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
		}

		/// <summary>
		/// Uses only the first element of KeyValue. An empty list throws, and the error surfaces as
		/// a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue )
		{
			try
			{
				SqlStruct sStruct = new SqlStruct() ;
				string strSql = "";
				QueryParameterCollection parameters  ;
				CardRegisterData entityData = new CardRegisterData() ;
				strSql = "SELECT T_CARDREGISTER.ENDCARDID,T_CARDREGISTER.ID,T_CARDREGISTER.REGISTERDATE,T_CARDREGISTER.STARTCARDID from T_CARDREGISTER WHERE ID=@ID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@ID",KeyValue[0]);
				this.data.ExecuteDataset(strSql,parameters,entityData,"T_CARDREGISTER");
				return entityData ;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
		}

		public DataSet FindAll()
		{
			try
			{
				string strSql = "";
				CardRegisterData entityData = new CardRegisterData() ;
				// SELECT * loads every column the table has, in no fixed order.
				strSql = "SELECT * FROM T_CARDREGISTER";
				this.data.ExecuteDataset(strSql,entityData,"T_CARDREGISTER");
				return entityData ;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex ) ;
			}
		}

		#endregion
	}
}
