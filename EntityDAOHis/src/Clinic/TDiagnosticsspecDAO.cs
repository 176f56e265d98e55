/*
 * Reads and writes rows of the T_DIAGNOSTICSSPEC table through a Sylatro data-access object given
 * to the constructor. The write methods walk the T_DIAGNOSTICSSPEC table of a caller's DataSet and
 * send one parameterized statement per row, with each parameter bound to the row column of the
 * same name. Any write that touches zero rows throws, and nearly every method wraps a failure in a
 * LogonException that keeps the original message and inner exception. The read methods fill a
 * typed DataSet, fill one entity object, or return the highest ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using Sylatro.ExceptionManagement;
using EntityData.His.Clinic;
namespace EntityDAO.His.Clinic
{
	public class TDiagnosticsspecDAO
	{
		/// <summary>
		/// Every method sends its SQL through this object, so it sets the provider, connection and
		/// parameter binding used by the whole class.
		/// </summary>
		private Sylatro.Data.IDataAccess data;

		public TDiagnosticsspecDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}
		
		//插入数据方法 
		public void insertTDiagspectype(DataSet entityData)
		{
			try
			{
			// One SqlStruct is built before the loop and reused for each row, because only the row
			// values change.
			Sylatro.Data.SqlStruct struc = new Sylatro.Data.SqlStruct(); 
			struc.SqlString = "INSERT INTO T_DIAGNOSTICSSPEC (ID,SPECTYPEID,DIAGNOSTICSITEM,SPECIFICATION) VALUES (@ID,@SPECTYPEID,@DIAGNOSTICSITEM,@SPECIFICATION)";
			struc.ParamFields = new Sylatro.Data.ParamField[]
			{new Sylatro.Data.ParamField("@ID", "ID"),
			new Sylatro.Data.ParamField("@SPECTYPEID", "SPECTYPEID"),
			new Sylatro.Data.ParamField("@DIAGNOSTICSITEM", "DIAGNOSTICSITEM"),
			new Sylatro.Data.ParamField("@SPECIFICATION", "SPECIFICATION")}; 

				int rows;
				foreach (DataRow dr in entityData.Tables["T_DIAGNOSTICSSPEC"].Rows)
				{
					// Only rows in the Added state are inserted, and other rows are skipped. Row
					// states are not accepted afterwards, so the inserted rows stay marked as
					// Added.
					if (dr.RowState == DataRowState.Added)
					{
						rows = data.ExecuteNonQuery(dr, struc); 
						if (rows == 0)
						{ 
							// A zero row count stops the loop, and rows inserted earlier in the
							// loop are not rolled back here.
							throw new Sylatro.ExceptionManagement.LogonException("疾病信息没有新增成功！"); 
						}
					}
				}
			}
			catch(Exception ex)
			{
				// This also catches the zero-row LogonException above and wraps it again, so
				// callers always get a LogonException whose inner exception holds the real cause.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		 }

		//更新方法
		public void updateTDiagspectype(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when no row in the DataSet has a pending change, so
				// nothing is sent to the database.
				if (entityData.GetChanges() == null)
					return;
				Sylatro.Data.SqlStruct struc = new Sylatro.Data.SqlStruct();
				foreach(DataRow dr in entityData.Tables["T_DIAGNOSTICSSPEC"].Rows)
				{
					// Unchanged and Detached rows match no case and are skipped.
					switch(dr.RowState)
					{
						case DataRowState.Added:
							struc.SqlString = "INSERT INTO T_DIAGNOSTICSSPEC (ID,SPECTYPEID,DIAGNOSTICSITEM,SPECIFICATION) VALUES (@ID,@SPECTYPEID,@DIAGNOSTICSITEM,@SPECIFICATION)";
							struc.ParamFields = new Sylatro.Data.ParamField[]
							{new Sylatro.Data.ParamField("@ID", "ID"),
							new Sylatro.Data.ParamField("@SPECTYPEID", "SPECTYPEID"),
							new Sylatro.Data.ParamField("@DIAGNOSTICSITEM", "DIAGNOSTICSITEM"),
							new Sylatro.Data.ParamField("@SPECIFICATION", "SPECIFICATION")}; 

							int rows;
							rows = data.ExecuteNonQuery(dr, struc); 
							if (rows == 0)
							{ 
								throw new Sylatro.ExceptionManagement.LogonException("疾病信息没有新增成功！"); 
							}
							break;
						case DataRowState.Deleted:
							struc.SqlString = "DELETE FROM T_DIAGNOSTICSSPEC WHERE ID=@ID";
							struc.ParamFields = new Sylatro.Data.ParamField[]
							{new Sylatro.Data.ParamField("@ID", "ID")};  
							// A deleted row's current values cannot be read. RejectChanges brings
							// back its original values so @ID can be bound, and it also leaves the
							// row marked Unchanged instead of Deleted in the caller's DataSet.
							dr.RejectChanges();
							int rows2;
							rows2 = data.ExecuteNonQuery(dr, struc); 
							if (rows2 == 0)
							{ 
								throw new Sylatro.ExceptionManagement.LogonException("疾病信息没有删除成功！"); 
							}
							break;
						case DataRowState.Modified:
							// The WHERE clause uses the row's current ID, so a changed ID updates
							// whichever database row has the new value.
							struc.SqlString = "UPDATE T_DIAGNOSTICSSPEC SET SPECTYPEID=@SPECTYPEID,DIAGNOSTICSITEM=@DIAGNOSTICSITEM,SPECIFICATION=@SPECIFICATION WHERE ID=@ID";
							struc.ParamFields = new Sylatro.Data.ParamField[] 
							{new Sylatro.Data.ParamField("@ID","ID"),
							new Sylatro.Data.ParamField("@SPECTYPEID", "SPECTYPEID"),
							new Sylatro.Data.ParamField("@DIAGNOSTICSITEM", "DIAGNOSTICSITEM"),
							new Sylatro.Data.ParamField("@SPECIFICATION", "SPECIFICATION")}; 
							int rows3;
							rows3 = data.ExecuteNonQuery(dr, struc); 
							if (rows3 == 0)
							{ 
								throw new Sylatro.ExceptionManagement.LogonException("疾病信息没有更新成功！");
							}
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		//删除数据方法
		public void deleteTDiagspectype(DataSet entityData)
		{
			try
			{
				// This method does not look at RowState, so every row in the table is deleted by
				// its ID.
				Sylatro.Data.SqlStruct struc = new Sylatro.Data.SqlStruct();
				struc.SqlString = "DELETE FROM T_DIAGNOSTICSSPEC WHERE ID=@ID";
				struc.ParamFields = new Sylatro.Data.ParamField[]
				{new Sylatro.Data.ParamField("@ID", "ID")}; 

				int rows;
				foreach (DataRow dr in entityData.Tables["T_DIAGNOSTICSSPEC"].Rows)
				{
					rows = data.ExecuteNonQuery(dr, struc); 
					if (rows == 0)
					{ 
						throw new Sylatro.ExceptionManagement.LogonException("疾病信息没有删除成功！"); 
					}
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		//通过主键查询数据
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				string strSQL = ""; 

				Sylatro.Data.QueryParameterCollection @params;
				TDiagspectypeData objEntity = new TDiagspectypeData(); 
				// The result is loaded into a TDiagspectypeData instance under the
				// T_DIAGNOSTICSSPEC table name. If no row has the key, that table is empty.
				strSQL = "SELECT ID,SPECTYPEID,DIAGNOSTICSITEM,SPECIFICATION FROM T_DIAGNOSTICSSPEC" + " WHERE ID=@ID";

				@params =new Sylatro.Data.QueryParameterCollection(1);
				@params.Add("@ID", strKeyValue);
				data.ExecuteDataset(strSQL, @params, objEntity, "T_DIAGNOSTICSSPEC"); 

				return objEntity;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public TDiagnostisccpec FindByID(int id)
		{
			try
			{
				TDiagnostisccpec objProperty = new TDiagnostisccpec();
				string strSQL = "SELECT ID,SPECTYPEID,DIAGNOSTICSITEM,SPECIFICATION FROM T_DIAGNOSTICSSPEC" + " WHERE ID=@ID";
				Sylatro.Data.QueryParameterCollection @params = new Sylatro.Data.QueryParameterCollection(); 
				@params.Add("@ID", id);
				using (IDataReader dr = data.ExecuteReader(strSQL, @params))
				{
					// If no row matches, the returned object keeps its default values. If several
					// rows match, the last one read wins.
					while(dr.Read())
					{
						objProperty.Id = int.Parse(dr["Id"].ToString());
						objProperty.Spectypeid=int.Parse(dr["SpectypeID"].ToString());
						objProperty.Diagnosticsitem=dr["DiagnosTicsitem"].ToString();
						// Index 3 is SPECIFICATION in the SELECT list, so changing the column
						// order would break this read.
						objProperty.Specification=data.GetClob(dr,3);
					}
				}
				return objProperty;
			}
			catch
			{
				// Unlike the other methods, this one rethrows the original exception unchanged.
				throw;
			}
		}
		//查找所有数据
		public DataSet FindAll()
		{
			try
			{
				string strSQL = ""; 
				TDiagnosticsspecData objEntity = new TDiagnosticsspecData(); 
				strSQL = "SELECT ID,SPECTYPEID,DIAGNOSTICSITEM,SPECIFICATION FROM T_DIAGNOSTICSSPEC";

				data.ExecuteDataset(strSQL, objEntity, "T_DIAGNOSTICSSPEC"); 

				return objEntity;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public DataSet FindBySpectypeID(int spectypeID)
		{
			try
			{
				string strSQL = ""; 

				Sylatro.Data.QueryParameterCollection @params;
				TDiagnosticsspecData objEntity = new TDiagnosticsspecData(); 
				strSQL = "SELECT ID,SPECTYPEID,DIAGNOSTICSITEM,SPECIFICATION FROM T_DIAGNOSTICSSPEC" + " WHERE SPECTYPEID=@SPECTYPEID";

				@params =new Sylatro.Data.QueryParameterCollection(1);
				@params.Add("@SPECTYPEID",spectypeID);
				data.ExecuteDataset(strSQL, @params, objEntity, "T_DIAGNOSTICSSPEC"); 

				return objEntity;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// For example, with IDs 3, 7 and 12 in the table, this returns 12 even though only three
		/// rows exist.
		/// </summary>
		public int FindDiagnosCount()
		{
			 try
			 {
				  string strSQL = "SELECT MAX(ID) FROM T_DIAGNOSTICSSPEC";
				  int rows=0;
				  // MAX(ID) is the highest existing ID, not a row count. On an empty table it
				  // returns NULL, and zero is returned.
				  object result = data.ExecuteScalar(strSQL);
				  if (result != null && result != DBNull.Value)
					  rows = int.Parse(result.ToString());
				  return rows;
			}
			catch (Exception ex)
			{
				  throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
