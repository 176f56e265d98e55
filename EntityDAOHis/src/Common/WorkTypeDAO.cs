/*
 * Moves rows of the T_WORKTYPE table, with its WORKTYPE, STARTTIME, ENDTIME and TYPEID columns,
 * between the database and DataSets. The write methods walk the rows of the passed DataSet's
 * T_WORKTYPE table and hand each row, with a parameterised statement, to the shared IDataAccess;
 * each ParamField pairs an @ parameter with a column name. The read methods fill a new
 * WorkTypeData under the table name T_WORKTYPE. TYPEID is the key for lookup, update and delete,
 * and every method rethrows any failure as LogonException, keeping the message and inner
 * exception.
 */
namespace EntityDAO.His.Common
{
	using System;
	using System.Data;
	using Sylatro.Data;
	using Sylatro.Framework;
	using Sylatro.ExceptionManagement;
	using EntityData.His.Common;

	public class WorkTypeDAO : IEntityDAO
	{
		/// <summary>
		/// Shared by every method; the parameterless constructor leaves it null, so any call on
		/// such an instance fails and surfaces as LogonException.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// 方法重载构造
		/// </summary>
		public WorkTypeDAO()
		{ }
		/// <summary>
		/// 方法重载构造
		/// </summary>
		/// <param name="data">数据访问层</param>
		public WorkTypeDAO(IDataAccess data)
		{
			this.data=data;
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				sql.SqlString="INSERT INTO T_WORKTYPE (WORKTYPE,STARTTIME,ENDTIME,TYPEID) values (@WORKTYPE,@STARTTIME,@ENDTIME,@TYPEID)";
				sql.ParamFields=new ParamField[]{
													new ParamField("@WORKTYPE","WORKTYPE"),
													new ParamField("@STARTTIME","STARTTIME"),
													new ParamField("@ENDTIME","ENDTIME"),
													new ParamField("@TYPEID","TYPEID")};
				// Each row is inserted whatever its RowState; a DataSet without a T_WORKTYPE table
				// makes this lookup null, and the resulting exception is rethrown below.
				foreach(DataRow dr in entityData.Tables["T_WORKTYPE"].Rows)
				{
                    data.ExecuteNonQuery(dr, sql);
                }
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
                                SqlStruct sql=new SqlStruct();
                                // Only added, deleted and modified rows are visited. GetChanges
                                // returns null when nothing changed, so a call with no pending
                                // changes does nothing.
                                DataSet changes=entityData.GetChanges();
                                if(changes==null) return;
                                foreach(DataRow dr in changes.Tables["T_WORKTYPE"].Rows)
                                {
                                  // One SqlStruct is reused for all rows, so each case sets both
                                  // the statement and its parameter list before executing.
                                  switch(dr.RowState)
                                  {
                                    case DataRowState.Added: sql.SqlString="INSERT INTO T_WORKTYPE (WORKTYPE,STARTTIME,ENDTIME,TYPEID) values (@WORKTYPE,@STARTTIME,@ENDTIME,@TYPEID)";
								sql.ParamFields=new ParamField[]{
													new ParamField("@WORKTYPE","WORKTYPE"),
													new ParamField("@STARTTIME","STARTTIME"),
													new ParamField("@ENDTIME","ENDTIME"),
													new ParamField("@TYPEID","TYPEID")};
                    data.ExecuteNonQuery(dr, sql);break;
						case DataRowState.Deleted: sql.SqlString="DELETE FROM T_WORKTYPE WHERE TYPEID=@TYPEID";
								sql.ParamFields=new ParamField[]{
													new ParamField("@TYPEID","TYPEID")};
						// Reading a Deleted row's fields through the default version throws, so
						// rejecting its changes first restores the original values, including
						// TYPEID; this touches only the copy from GetChanges, not entityData.
						dr.RejectChanges();
                    data.ExecuteNonQuery(dr, sql);break;
						// TYPEID appears only in the WHERE clause, so this statement never changes
						// a row's key.
						case DataRowState.Modified: sql.SqlString="UPDATE T_WORKTYPE SET WORKTYPE=@WORKTYPE,STARTTIME=@STARTTIME,ENDTIME=@ENDTIME WHERE TYPEID=@TYPEID";
								sql.ParamFields=new ParamField[]{
													new ParamField("@WORKTYPE","WORKTYPE"),
													new ParamField("@STARTTIME","STARTTIME"),
													new ParamField("@ENDTIME","ENDTIME"),
													new ParamField("@TYPEID","TYPEID")};
                    data.ExecuteNonQuery(dr, sql);break;

                                  }

                        }			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				sql.SqlString="DELETE FROM T_WORKTYPE WHERE TYPEID=@TYPEID";
				sql.ParamFields=new ParamField[]{
													new ParamField("@TYPEID","TYPEID")};
				// Every row in the table is deleted by TYPEID whatever its RowState; a key that
				// matches no row deletes nothing and raises no error.
				foreach(DataRow dr in entityData.Tables["T_WORKTYPE"].Rows)
				{
                    data.ExecuteNonQuery(dr, sql);
                }
			}
                                   catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
                public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
                                string sqlString = "";
                                QueryParameterCollection paraCollection;
				WorkTypeData WorkTypeData=new WorkTypeData();
                                sqlString="SELECT T_WORKTYPE.WORKTYPE,T_WORKTYPE.STARTTIME,T_WORKTYPE.ENDTIME,T_WORKTYPE.TYPEID from T_WORKTYPE WHERE TYPEID=@TYPEID";
                                paraCollection = new QueryParameterCollection(1);
                                // The key is bound as given; for example, a key of 3 returns the
                                // row with TYPEID 3, or an empty T_WORKTYPE table if none exists.
                                paraCollection.Add("@TYPEID", strKeyValue);
                                data.ExecuteDataset(sqlString, paraCollection, WorkTypeData, "T_WORKTYPE");

				return WorkTypeData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql=new SqlStruct();
                                string sqlString = "";
                                QueryParameterCollection paraCollection;
				WorkTypeData WorkTypeData=new WorkTypeData();
                                sqlString="SELECT T_WORKTYPE.WORKTYPE,T_WORKTYPE.STARTTIME,T_WORKTYPE.ENDTIME,T_WORKTYPE.TYPEID from T_WORKTYPE WHERE TYPEID=@TYPEID";
                                paraCollection = new QueryParameterCollection(1);
                                // Only the first element is used as the key, and any others are
                                // ignored; an empty list throws ArgumentOutOfRangeException, which
                                // is rethrown as LogonException.
                                paraCollection.Add("@TYPEID",KeyValue[0]);
                                data.ExecuteDataset(sqlString,  paraCollection, WorkTypeData, "T_WORKTYPE");

				return WorkTypeData;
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
				SqlStruct sql=new SqlStruct();
				String sqlString=string.Empty;
				WorkTypeData WorkTypeData=new WorkTypeData();
                                // Ordering by TYPEID returns rows to callers in key order rather
                                // than in whatever order the database stores them.
                                sqlString="SELECT T_WORKTYPE.WORKTYPE,T_WORKTYPE.STARTTIME,T_WORKTYPE.ENDTIME,T_WORKTYPE.TYPEID from T_WORKTYPE ORDER BY TYPEID";
				data.ExecuteDataset(sqlString, WorkTypeData, "T_WORKTYPE");

				return WorkTypeData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			} 
		}
		}
}
