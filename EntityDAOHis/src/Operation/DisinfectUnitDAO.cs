/*
 * Reads and writes rows of the O_DISINFECTUNIT table through the IDataAccess given to the
 * constructor, with DISINFECTUNITNO as the key in its deletes, updates and primary-key lookups.
 * Write methods take a DataSet whose O_DISINFECTUNIT table holds the rows, and send each row to
 * ExecuteNonQuery with a SqlStruct, which is an SQL text plus ParamField entries that each name a
 * parameter and a column. updateEntity chooses INSERT, DELETE or UPDATE from each changed row's
 * RowState, while insertEntity and deleteEntity run one statement for every row. Reads fill a new
 * DisinfectUnitData. Each data method turns any exception into a LogonException that keeps the
 * original message and holds the original exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Operation;
using Sylatro.Data;


namespace EntityDAO.His.Operation
{
	/// <summary>
	/// DisinfectUnitDAO
	/// </summary>
	public class DisinfectUnitDAO : IEntityDAO
	{		
		/// <summary>
		/// Set only by the IDataAccess constructor. The parameterless constructor leaves it null,
		/// so the data methods need an instance built with the other constructor.
		/// </summary>
		private IDataAccess data;
		public DisinfectUnitDAO()
		{			
		}

		public DisinfectUnitDAO( IDataAccess data )
		{			
			this.data = data;
		}

		public void insertEntity( DataSet entityData )
		{	
			try
			{
				// GetChanges returns null when nothing in the DataSet was added, deleted or
				// modified, so an unchanged DataSet writes nothing. The check covers the whole
				// DataSet. Once it passes, the loop below inserts every row of the table, whatever
				// its RowState.
				if (entityData.GetChanges()==null)
				{
					return;
				}

				SqlStruct sqlstruct = new SqlStruct();

				sqlstruct.SqlString = "INSERT INTO O_DISINFECTUNIT (CODENO,SPELLNO,STROKENO,CUSTOMNO,DISINFECTUNIT,ALARMTIME,TOTALTIME,DISINFECTUNITNO) values (@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO,@DISINFECTUNIT,@ALARMTIME,@TOTALTIME,@DISINFECTUNITNO)";

				// The eight entries match the eight placeholders of the INSERT one to one. Adding
				// a column means changing the SQL, the array size and the entries together.
				ParamField[] paramfields = new ParamField[8];				
				paramfields[0] = new ParamField( "@CODENO" , "CODENO" );
				paramfields[1] = new ParamField( "@SPELLNO" , "SPELLNO" );
				paramfields[2] = new ParamField( "@STROKENO" , "STROKENO" );
				paramfields[3] = new ParamField( "@CUSTOMNO" , "CUSTOMNO" );
				paramfields[4] = new ParamField( "@DISINFECTUNIT" , "DISINFECTUNIT" );
				paramfields[5] = new ParamField( "@ALARMTIME" , "ALARMTIME" );
				paramfields[6] = new ParamField( "@TOTALTIME" , "TOTALTIME" );
				paramfields[7] = new ParamField( "@DISINFECTUNITNO" , "DISINFECTUNITNO" );
				sqlstruct.ParamFields = paramfields;
				
				int rowsAffected=0;
				// The Tables indexer returns null for a missing table name, so a DataSet without
				// O_DISINFECTUNIT fails here with a NullReferenceException, which reaches the
				// caller as a LogonException.
				foreach(DataRow dr in entityData.Tables["O_DISINFECTUNIT"].Rows)
				{
					rowsAffected = data.ExecuteNonQuery( dr, sqlstruct );
					// Zero affected rows is treated as a failure. The LogonException thrown here
					// is caught by the catch below and wrapped again with the same message, so
					// callers find it as the inner exception.
					if(rowsAffected==0)
					{
                        throw new LogonException("记录没有新增成功！");
					}
					
				}
				
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		public void updateEntity( DataSet entityData )
		{
			try
			{
				// One SqlStruct is shared across the loop. Each case overwrites both SqlString and
				// ParamFields before executing, so no statement from the previous row carries
				// over.
				SqlStruct sqlstruct = new SqlStruct();

				if (entityData.GetChanges()==null)
				{
					return;
				}

				// Only the copy from GetChanges is walked, so Unchanged rows are skipped. Rows are
				// sent one at a time, and a failure stops the loop after the earlier rows have
				// already been sent.
				foreach(DataRow dr in entityData.GetChanges().Tables["O_DISINFECTUNIT"].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added :
							sqlstruct.SqlString = "INSERT INTO O_DISINFECTUNIT (CODENO,SPELLNO,STROKENO,CUSTOMNO,DISINFECTUNIT,ALARMTIME,TOTALTIME,DISINFECTUNITNO) values (@CODENO,@SPELLNO,@STROKENO,@CUSTOMNO,@DISINFECTUNIT,@ALARMTIME,@TOTALTIME,@DISINFECTUNITNO)";
			
							ParamField[] paramfieldsAdd = new ParamField[8];	
			
							paramfieldsAdd[0] = new ParamField( "@CODENO" , "CODENO" );
							paramfieldsAdd[1] = new ParamField( "@SPELLNO" , "SPELLNO" );
							paramfieldsAdd[2] = new ParamField( "@STROKENO" , "STROKENO" );
							paramfieldsAdd[3] = new ParamField( "@CUSTOMNO" , "CUSTOMNO" );
							paramfieldsAdd[4] = new ParamField( "@DISINFECTUNIT" , "DISINFECTUNIT" );
							paramfieldsAdd[5] = new ParamField( "@ALARMTIME" , "ALARMTIME" );
							paramfieldsAdd[6] = new ParamField( "@TOTALTIME" , "TOTALTIME" );
							paramfieldsAdd[7] = new ParamField( "@DISINFECTUNITNO" , "DISINFECTUNITNO" );
							sqlstruct.ParamFields = paramfieldsAdd;
			
							int iAdd =data.ExecuteNonQuery( dr, sqlstruct );
							if(iAdd==0)
							{
                                throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted :
							sqlstruct.SqlString = "DELETE FROM O_DISINFECTUNIT WHERE DISINFECTUNITNO=@DISINFECTUNITNO";
			
							ParamField[] paramfieldsDel = new ParamField[1];	
			
							paramfieldsDel[0] = new ParamField( "@DISINFECTUNITNO" , "DISINFECTUNITNO" );
							sqlstruct.ParamFields = paramfieldsDel;
			
							// A Deleted row's values cannot be read through its default version.
							// RejectChanges restores the original values so that DISINFECTUNITNO
							// can be bound. This acts on the GetChanges copy, and the caller's
							// DataSet still holds the row as Deleted.
							dr.RejectChanges();
							int iDelete =data.ExecuteNonQuery( dr, sqlstruct );
							if(iDelete==0)
							{                                
                                throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified :
							// DISINFECTUNITNO appears only in WHERE and is bound from the row's
							// current value, so this statement never changes a row's key.
							sqlstruct.SqlString = "UPDATE O_DISINFECTUNIT SET CODENO=@CODENO,SPELLNO=@SPELLNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,DISINFECTUNIT=@DISINFECTUNIT,ALARMTIME=@ALARMTIME,TOTALTIME=@TOTALTIME WHERE DISINFECTUNITNO=@DISINFECTUNITNO";
			
							ParamField[] paramfieldsMod = new ParamField[8];	
			
							paramfieldsMod[0] = new ParamField( "@CODENO" , "CODENO" );
							paramfieldsMod[1] = new ParamField( "@SPELLNO" , "SPELLNO" );
							paramfieldsMod[2] = new ParamField( "@STROKENO" , "STROKENO" );
							paramfieldsMod[3] = new ParamField( "@CUSTOMNO" , "CUSTOMNO" );
							paramfieldsMod[4] = new ParamField( "@DISINFECTUNIT" , "DISINFECTUNIT" );
							paramfieldsMod[5] = new ParamField( "@ALARMTIME" , "ALARMTIME" );
							paramfieldsMod[6] = new ParamField( "@TOTALTIME" , "TOTALTIME" );
							paramfieldsMod[7] = new ParamField( "@DISINFECTUNITNO" , "DISINFECTUNITNO" );
							sqlstruct.ParamFields = paramfieldsMod;
			
							int iMod =data.ExecuteNonQuery(dr,sqlstruct);
							if(iMod == 0)
							{
                                throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		public void deleteEntity( DataSet entityData )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				
				// Every row of the table is deleted by its DISINFECTUNITNO, with no RowState or
				// GetChanges filter. An empty table runs nothing. A key that matches nothing in
				// the database triggers the zero-count exception.
				sqlstruct.SqlString = "DELETE FROM O_DISINFECTUNIT WHERE DISINFECTUNITNO=@DISINFECTUNITNO";
				
				ParamField[] paramfields = new ParamField[1];	
				
				paramfields[0] = new ParamField( "@DISINFECTUNITNO" , "DISINFECTUNITNO" );
				sqlstruct.ParamFields = paramfields;
				
				int rowsAffected=0;
				foreach(DataRow dr in entityData.Tables["O_DISINFECTUNIT"].Rows)
				{
					rowsAffected = data.ExecuteNonQuery( dr, sqlstruct );
					if(rowsAffected==0)
					{
                        throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}


		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				String strSqlString = "";
				
				QueryParameterCollection queryparams ;

				DisinfectUnitData myDataSet = new DisinfectUnitData();

				strSqlString = "SELECT O_DISINFECTUNIT.CODENO,O_DISINFECTUNIT.SPELLNO,O_DISINFECTUNIT.STROKENO,O_DISINFECTUNIT.CUSTOMNO,O_DISINFECTUNIT.DISINFECTUNIT,O_DISINFECTUNIT.ALARMTIME,O_DISINFECTUNIT.TOTALTIME,O_DISINFECTUNIT.DISINFECTUNITNO from O_DISINFECTUNIT WHERE DISINFECTUNITNO=@DISINFECTUNITNO";

				// The given key is bound as the only parameter. The method returns the
				// DisinfectUnitData without any not-found check of its own.
				queryparams = new QueryParameterCollection(1);
				queryparams.Add("@DISINFECTUNITNO",strKeyValue);
				data.ExecuteDataset(strSqlString,queryparams,myDataSet,"O_DISINFECTUNIT");
				return myDataSet; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}

		public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				String strSqlString = "";
				
				QueryParameterCollection queryparams ;

				DisinfectUnitData myDataSet = new DisinfectUnitData();

				strSqlString = "SELECT O_DISINFECTUNIT.CODENO,O_DISINFECTUNIT.SPELLNO,O_DISINFECTUNIT.STROKENO,O_DISINFECTUNIT.CUSTOMNO,O_DISINFECTUNIT.DISINFECTUNIT,O_DISINFECTUNIT.ALARMTIME,O_DISINFECTUNIT.TOTALTIME,O_DISINFECTUNIT.DISINFECTUNITNO from O_DISINFECTUNIT WHERE DISINFECTUNITNO=@DISINFECTUNITNO";

				queryparams = new QueryParameterCollection(1);
				// Only the first element is used and extra elements are ignored. An empty list
				// throws ArgumentOutOfRangeException, which ends up wrapped as a LogonException.
				queryparams.Add("@DISINFECTUNITNO",KeyValue[0]);
				data.ExecuteDataset(strSqlString,queryparams,myDataSet,"O_DISINFECTUNIT");
				return myDataSet; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}


		public DataSet FindByDISINFECTUNIT( object DISINFECTUNIT )
		{
			try
			{
				SqlStruct sqlstruct = new SqlStruct();
				String strSqlString = "";
				
				QueryParameterCollection queryparams ;

				DisinfectUnitData myDataSet = new DisinfectUnitData();

				// Filters on the DISINFECTUNIT column instead of the key, so several rows can come
				// back.
				strSqlString = "SELECT O_DISINFECTUNIT.CODENO,O_DISINFECTUNIT.SPELLNO,O_DISINFECTUNIT.STROKENO,O_DISINFECTUNIT.CUSTOMNO,O_DISINFECTUNIT.DISINFECTUNIT,O_DISINFECTUNIT.ALARMTIME,O_DISINFECTUNIT.TOTALTIME,O_DISINFECTUNIT.DISINFECTUNITNO from O_DISINFECTUNIT WHERE DISINFECTUNIT=@DISINFECTUNIT";

				queryparams = new QueryParameterCollection(1);
				queryparams.Add("@DISINFECTUNIT",DISINFECTUNIT);
				data.ExecuteDataset(strSqlString,queryparams,myDataSet,"O_DISINFECTUNIT");
				return myDataSet; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}


		public DataSet FindAll( )
		{
			try
			{
				// SELECT * brings back whatever columns the table has and fills them into the
				// O_DISINFECTUNIT table of a new DisinfectUnitData.
				String strSqlString = "SELECT * FROM O_DISINFECTUNIT ";
				DisinfectUnitData myDataSet = new DisinfectUnitData();
				data.ExecuteDataset(strSqlString,myDataSet,"O_DISINFECTUNIT");
				return myDataSet; 
			}
			catch ( Exception se )
			{
				throw new LogonException( se.Message, se ); 
			}
		}
	}
}
