/*
 * Implements IEntityDAO for O_OPERATIONRECODE: inserts, change-driven updates, deletes by ID, and
 * reads by ID or of the whole table. Writes walk the rows of the O_OPERATIONRECODE table in the
 * given DataSet and run one parameterised statement per row through the injected IDataAccess. A
 * statement that affects zero rows counts as a failure. Reads fill a typed OperationRecodeData
 * under that same table name. Every method wraps any exception, including its own zero-row
 * LogonException, in a new LogonException that keeps the message and the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Operation
{
	/// <summary>
	/// Summary description for OperationRecodeDAO.
	/// </summary>
	public class OperationRecodeDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Leaves data unassigned; every member needs the IDataAccess constructor.
		/// </summary>
		public OperationRecodeDAO()
		{}
		private IDataAccess data;
		public OperationRecodeDAO( IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// ID is sent from the row, so the caller supplies the key; each ParamField pairs a
				// parameter with the row column of the same name.
				ss.SqlString = "INSERT INTO O_OPERATIONRECODE (INHOSID,CLINICID,PATIENTNAME,SEX,AGE,BEFORESDATE,DIAGNOSEBEFORE,DIAGNOSEAFTER,OPERATIONNAME,HOCUSMAN,HOCUSTYPE,OPERATIONSTEP,AFTERSINSTANCE,OPERATIONOFFICE,ID,OPERATOR,ASSISTANT) values (@INHOSID,@CLINICID,@PATIENTNAME,@SEX,@AGE,@BEFORESDATE,@DIAGNOSEBEFORE,@DIAGNOSEAFTER,@OPERATIONNAME,@HOCUSMAN,@HOCUSTYPE,@OPERATIONSTEP,@AFTERSINSTANCE,@OPERATIONOFFICE,@ID,@OPERATOR,@ASSISTANT)";
				ss.ParamFields=new ParamField[]{
										   new ParamField("@INHOSID","INHOSID"),
									   new ParamField("@CLINICID","CLINICID"),
									   new ParamField("@PATIENTNAME","PATIENTNAME"),
									   new ParamField("@SEX","SEX"),
									   new ParamField("@AGE","AGE"),
									   new ParamField("@BEFORESDATE","BEFORESDATE"),
									   new ParamField("@DIAGNOSEBEFORE","DIAGNOSEBEFORE"),
									   new ParamField("@DIAGNOSEAFTER","DIAGNOSEAFTER"),
									   new ParamField("@OPERATIONNAME","OPERATIONNAME"),
									   new ParamField("@HOCUSMAN","HOCUSMAN"),
									   new ParamField("@HOCUSTYPE","HOCUSTYPE"),
									   new ParamField("@OPERATIONSTEP","OPERATIONSTEP"),
									   new ParamField("@AFTERSINSTANCE","AFTERSINSTANCE"),
									   new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
									   new ParamField("@ID","ID"),
									   new ParamField("@OPERATOR","OPERATOR"),
									   new ParamField("@ASSISTANT","ASSISTANT")
				};
				foreach ( DataRow row in entityData.Tables["O_OPERATIONRECODE"].Rows )
				{
					int rows= data.ExecuteNonQuery(row,ss);
					// A row that inserts nothing stops the loop, and rows sent before it are not
					// undone here. The LogonException thrown here is wrapped again by the catch
					// below with the same message.
					if( rows==0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message,ex );
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				// GetChanges returns a copy holding only changed rows, so unchanged rows cost no
				// round trip. When nothing has changed it returns null, the loop throws, and the
				// caller receives a LogonException.
				foreach ( DataRow row in entityData.GetChanges().Tables["O_OPERATIONRECODE"].Rows )
				{
					// The single SqlStruct is reused across rows, so each case sets both SqlString
					// and ParamFields before executing. A row in any other state matches no case
					// and is skipped.
					switch(row.RowState)
					{
						case DataRowState.Added:
			ss.SqlString = "INSERT INTO O_OPERATIONRECODE (INHOSID,CLINICID,PATIENTNAME,SEX,AGE,BEFORESDATE,DIAGNOSEBEFORE,DIAGNOSEAFTER,OPERATIONNAME,HOCUSMAN,HOCUSTYPE,OPERATIONSTEP,AFTERSINSTANCE,OPERATIONOFFICE,ID,OPERATOR,ASSISTANT) values (@INHOSID,@CLINICID,@PATIENTNAME,@SEX,@AGE,@BEFORESDATE,@DIAGNOSEBEFORE,@DIAGNOSEAFTER,@OPERATIONNAME,@HOCUSMAN,@HOCUSTYPE,@OPERATIONSTEP,@AFTERSINSTANCE,@OPERATIONOFFICE,@ID,@OPERATOR,@ASSISTANT)";
            ss.ParamFields=new ParamField[]{
											   new ParamField("@INHOSID","INHOSID"),
											   new ParamField("@CLINICID","CLINICID"),
											   new ParamField("@PATIENTNAME","PATIENTNAME"),
											   new ParamField("@SEX","SEX"),
											   new ParamField("@AGE","AGE"),
											   new ParamField("@BEFORESDATE","BEFORESDATE"),
											   new ParamField("@DIAGNOSEBEFORE","DIAGNOSEBEFORE"),
											   new ParamField("@DIAGNOSEAFTER","DIAGNOSEAFTER"),
											   new ParamField("@OPERATIONNAME","OPERATIONNAME"),
											   new ParamField("@HOCUSMAN","HOCUSMAN"),
											   new ParamField("@HOCUSTYPE","HOCUSTYPE"),
											   new ParamField("@OPERATIONSTEP","OPERATIONSTEP"),
											   new ParamField("@AFTERSINSTANCE","AFTERSINSTANCE"),
											   new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
											   new ParamField("@ID","ID"),
											   new ParamField("@OPERATOR","OPERATOR"),
											   new ParamField("@ASSISTANT","ASSISTANT")
			};
			int y= data.ExecuteNonQuery(row,ss);
			if( y==0)
			{
				throw new LogonException("记录没有新增成功！");
			}
							break;
						case DataRowState.Deleted:
			ss.SqlString = "DELETE FROM O_OPERATIONRECODE WHERE ID=@ID";
			ss.ParamFields=new ParamField[]{new ParamField("@ID","ID")};
			// A deleted row's current values cannot be read, so RejectChanges restores the row in
			// the GetChanges copy to expose its ID. The caller's own DataSet is left untouched.
			row.RejectChanges();
			int z= data.ExecuteNonQuery(row,ss);
			if( z==0)
			{
				throw new LogonException("记录没有删除成功！");
			}
							break;
						case DataRowState.Modified:
			// ID appears only in the WHERE clause, so an update never changes it. The current ID
			// value selects the record, so if a row's ID was edited in the DataSet, the update
			// matches the new ID rather than the stored one.
			ss.SqlString = "UPDATE O_OPERATIONRECODE SET INHOSID=@INHOSID,CLINICID=@CLINICID,PATIENTNAME=@PATIENTNAME,SEX=@SEX,AGE=@AGE,BEFORESDATE=@BEFORESDATE,DIAGNOSEBEFORE=@DIAGNOSEBEFORE,DIAGNOSEAFTER=@DIAGNOSEAFTER,OPERATIONNAME=@OPERATIONNAME,HOCUSMAN=@HOCUSMAN,HOCUSTYPE=@HOCUSTYPE,OPERATIONSTEP=@OPERATIONSTEP,AFTERSINSTANCE=@AFTERSINSTANCE,OPERATIONOFFICE=@OPERATIONOFFICE,OPERATOR=@OPERATOR,ASSISTANT=@ASSISTANT WHERE ID=@ID";
				ss.ParamFields=new ParamField[]{
											   new ParamField("@INHOSID","INHOSID"),
											   new ParamField("@CLINICID","CLINICID"),
											   new ParamField("@PATIENTNAME","PATIENTNAME"),
											   new ParamField("@SEX","SEX"),
											   new ParamField("@AGE","AGE"),
											   new ParamField("@BEFORESDATE","BEFORESDATE"),
											   new ParamField("@DIAGNOSEBEFORE","DIAGNOSEBEFORE"),
											   new ParamField("@DIAGNOSEAFTER","DIAGNOSEAFTER"),
											   new ParamField("@OPERATIONNAME","OPERATIONNAME"),
											   new ParamField("@HOCUSMAN","HOCUSMAN"),
											   new ParamField("@HOCUSTYPE","HOCUSTYPE"),
											   new ParamField("@OPERATIONSTEP","OPERATIONSTEP"),
											   new ParamField("@AFTERSINSTANCE","AFTERSINSTANCE"),
											   new ParamField("@OPERATIONOFFICE","OPERATIONOFFICE"),
											   new ParamField("@OPERATOR","OPERATOR"),
											   new ParamField("@ASSISTANT","ASSISTANT"),
											   new ParamField("@ID","ID")
			};
				 int x= data.ExecuteNonQuery(row,ss);
				 if( x==0)
				 {
					 throw new LogonException("记录没有更新成功！");
				 }
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message,ex );
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE FROM O_OPERATIONRECODE WHERE ID=@ID";
				ss.ParamFields=new ParamField[]{new ParamField("@ID","ID")};
				// Deletes by the current ID of every row in the table, whatever its RowState. A
				// row that deletes nothing, such as an ID already removed, stops the loop, and
				// earlier deletes are not undone here.
				foreach ( DataRow row in entityData.Tables["O_OPERATIONRECODE"].Rows )
				{
					int rows= data.ExecuteNonQuery(row,ss);
					if( rows==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message,ex );
			}
		}
      
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql="";
                QueryParameterCollection qpc;
				EntityData.His.Operation.OperationRecodeData ead=new  EntityData.His.Operation.OperationRecodeData();
				  strSql="SELECT O_OPERATIONRECODE.INHOSID,O_OPERATIONRECODE.CLINICID,O_OPERATIONRECODE.PATIENTNAME,O_OPERATIONRECODE.SEX,O_OPERATIONRECODE.AGE,O_OPERATIONRECODE.BEFORESDATE,O_OPERATIONRECODE.DIAGNOSEBEFORE,O_OPERATIONRECODE.DIAGNOSEAFTER,O_OPERATIONRECODE.OPERATIONNAME,O_OPERATIONRECODE.HOCUSMAN,O_OPERATIONRECODE.HOCUSTYPE,O_OPERATIONRECODE.OPERATIONSTEP,O_OPERATIONRECODE.AFTERSINSTANCE,O_OPERATIONRECODE.OPERATIONOFFICE,O_OPERATIONRECODE.ID,O_OPERATIONRECODE.OPERATOR,O_OPERATIONRECODE.ASSISTANT from O_OPERATIONRECODE WHERE ID=@ID";
				qpc=new QueryParameterCollection(1); 
				// The key object is bound as given; an ID with no record yields an empty
				// O_OPERATIONRECODE table rather than an exception.
				qpc.Add("@ID",strKeyValue);;
				data.ExecuteDataset( strSql , qpc,ead,"O_OPERATIONRECODE");
				return ead;
			}
			catch(Exception ex)
			{	
				throw new LogonException( ex.Message,ex );
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql="";
				QueryParameterCollection qpc;
				EntityData.His.Operation.OperationRecodeData ead=new  EntityData.His.Operation.OperationRecodeData();
					
					  strSql="SELECT O_OPERATIONRECODE.INHOSID,O_OPERATIONRECODE.CLINICID,O_OPERATIONRECODE.PATIENTNAME,O_OPERATIONRECODE.SEX,O_OPERATIONRECODE.AGE,O_OPERATIONRECODE.BEFORESDATE,O_OPERATIONRECODE.DIAGNOSEBEFORE,O_OPERATIONRECODE.DIAGNOSEAFTER,O_OPERATIONRECODE.OPERATIONNAME,O_OPERATIONRECODE.HOCUSMAN,O_OPERATIONRECODE.HOCUSTYPE,O_OPERATIONRECODE.OPERATIONSTEP,O_OPERATIONRECODE.AFTERSINSTANCE,O_OPERATIONRECODE.OPERATIONOFFICE,O_OPERATIONRECODE.ID,O_OPERATIONRECODE.OPERATOR,O_OPERATIONRECODE.ASSISTANT from O_OPERATIONRECODE WHERE ID=@ID";
					qpc=new QueryParameterCollection(1); 
					// Only the first element is used as the ID and any others are ignored. An
					// empty list throws ArgumentOutOfRangeException, which is rethrown as a
					// LogonException.
					qpc.Add("@ID",KeyValue[0]);
					data.ExecuteDataset( strSql , qpc ,ead,"O_OPERATIONRECODE");

				return ead;
			}
			catch(Exception ex)
			{	
				throw new LogonException( ex.Message,ex );
			}
		}
		public DataSet FindAll()
		{
			try
			{
				// SELECT * returns every column in database order, filled into the typed dataset
				// under O_OPERATIONRECODE.
				string strsql="SELECT * FROM O_OPERATIONRECODE ";
				EntityData.His.Operation.OperationRecodeData patd = new EntityData.His.Operation.OperationRecodeData();
				 data.ExecuteDataset(strsql ,patd,"O_OPERATIONRECODE");
		
				return patd;
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message,ex );
			}
		}
		#endregion
	}
}
