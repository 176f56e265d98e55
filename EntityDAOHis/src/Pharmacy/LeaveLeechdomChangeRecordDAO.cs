/*
 * Persists and reads rows of P_LEAVELEECHDOMCHANGE_RECORD held in a DataSet table of that name,
 * using the IDataAccess supplied at construction. Write methods describe their statement with a
 * SqlStruct, whose ParamFields tie each @ parameter to the column of the same name, and run it
 * once per row through ExecuteNonQuery. updateEntity chooses INSERT, DELETE or UPDATE from each
 * changed row's RowState; the find methods fill a new LeaveLeechdomChangeRecordData with
 * ExecuteDataset. Any exception is rethrown as LogonException with the original kept as inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;	
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// Records are keyed by four columns, INHOSID, DETAILACCOUNTID, OLDLEECHDOMNO and
    /// NEWLEECHDOMNO; the DELETE, UPDATE and find statements all match on exactly these.
    /// </summary>
    public class LeaveLeechdomChangeRecordDAO :IEntityDAO
	{
		/// <summary>
		/// Null after the parameterless constructor; every method dereferences it, so the instance
		/// must come from the IDataAccess constructor to do any work.
		/// </summary>
		private IDataAccess data;
		public LeaveLeechdomChangeRecordDAO()
		{
		}

		public LeaveLeechdomChangeRecordDAO(IDataAccess data)
		{
			this.data = data;
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
	
				SqlStruct sqlStruct=new SqlStruct();

				// Seven columns, each filled from the row column of the same name through the
				// ParamField array below; the one SqlStruct serves every row.
				sqlStruct.SqlString="INSERT INTO P_LEAVELEECHDOMCHANGE_RECORD (BALANCEMONEY,DETAILACCOUNTID,INHOSID,NEWLEECHDOMNO,OLDLEECHDOMNO,OPERATEDATE,OPERATORID) values (@BALANCEMONEY,@DETAILACCOUNTID,@INHOSID,@NEWLEECHDOMNO,@OLDLEECHDOMNO,@OPERATEDATE,@OPERATORID)";
				sqlStruct.ParamFields = new ParamField[7];
                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@BALANCEMONEY", "BALANCEMONEY");
                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@NEWLEECHDOMNO", "NEWLEECHDOMNO");
                sqlStruct.ParamFields[4] = new Sylatro.Data.ParamField("@OLDLEECHDOMNO", "OLDLEECHDOMNO");
                sqlStruct.ParamFields[5] = new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE");
                sqlStruct.ParamFields[6] = new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID");
				// Every row is inserted regardless of RowState; a DataSet without this table makes
				// the indexer return null and the loop throw, surfacing as LogonException.
				foreach(DataRow dr in entityData.Tables["P_LEAVELEECHDOMCHANGE_RECORD"].Rows) 
				{
					data.ExecuteNonQuery(dr,sqlStruct);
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
				SqlStruct sqlStruct=new SqlStruct();

				// HasChanges guards the GetChanges call below, which would return null with
				// nothing changed; the changes copy holds only Added, Deleted and Modified rows,
				// so Unchanged rows issue no statement.
				if (!entityData.HasChanges()) return;
				foreach(DataRow dr in entityData.GetChanges().Tables["P_LEAVELEECHDOMCHANGE_RECORD"].Rows) 	
				{
					switch (dr.RowState)
				    {
					    case DataRowState.Added :
                               sqlStruct.SqlString="INSERT INTO P_LEAVELEECHDOMCHANGE_RECORD (BALANCEMONEY,DETAILACCOUNTID,INHOSID,NEWLEECHDOMNO,OLDLEECHDOMNO,OPERATEDATE,OPERATORID) values (@BALANCEMONEY,@DETAILACCOUNTID,@INHOSID,@NEWLEECHDOMNO,@OLDLEECHDOMNO,@OPERATEDATE,@OPERATORID)";
				                sqlStruct.ParamFields = new ParamField[7];
                                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@BALANCEMONEY", "BALANCEMONEY");
                                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
                                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
                                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@NEWLEECHDOMNO", "NEWLEECHDOMNO");
                                sqlStruct.ParamFields[4] = new Sylatro.Data.ParamField("@OLDLEECHDOMNO", "OLDLEECHDOMNO");
                                sqlStruct.ParamFields[5] = new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE");
                                sqlStruct.ParamFields[6] = new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID");
			                    data.ExecuteNonQuery(dr,sqlStruct);
			                    break;
					    case DataRowState.Deleted :
                                sqlStruct.SqlString="DELETE P_LEAVELEECHDOMCHANGE_RECORD WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
                                sqlStruct.ParamFields = new ParamField[4];
                                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
                                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
                                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@OLDLEECHDOMNO", "OLDLEECHDOMNO");
                                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@NEWLEECHDOMNO", "NEWLEECHDOMNO");
                                // A Deleted row's current values cannot be read, so it is reverted
                                // to its original values to supply the key; this affects only the
                                // copy from GetChanges, not the caller's DataSet.
                                dr.RejectChanges();
                                data.ExecuteNonQuery(dr,sqlStruct);
			                    break;
				  	    case DataRowState.Modified :
                           // BALANCEMONEY, OPERATEDATE and OPERATORID are the only columns
                           // written; the four key columns appear only in the WHERE clause.
                           sqlStruct.SqlString="UPDATE P_LEAVELEECHDOMCHANGE_RECORD SET BALANCEMONEY=@BALANCEMONEY,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				           sqlStruct.ParamFields = new ParamField[7];
                           sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@BALANCEMONEY", "BALANCEMONEY");
                           sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE");
                           sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID");
                           sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
                           sqlStruct.ParamFields[4] = new Sylatro.Data.ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
                           sqlStruct.ParamFields[5] = new Sylatro.Data.ParamField("@OLDLEECHDOMNO", "OLDLEECHDOMNO");
                           sqlStruct.ParamFields[6] = new Sylatro.Data.ParamField("@NEWLEECHDOMNO", "NEWLEECHDOMNO");
			               data.ExecuteNonQuery(dr,sqlStruct);
			               break;
				    }
                }
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

                // Deletes by the current key values of each row in the table, so the rows passed
                // must not be in Deleted state, whose values cannot be read.
                sqlStruct.SqlString = "DELETE P_LEAVELEECHDOMCHANGE_RECORD WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
                sqlStruct.ParamFields = new ParamField[4];
                sqlStruct.ParamFields[0] = new Sylatro.Data.ParamField("@INHOSID", "INHOSID");
                sqlStruct.ParamFields[1] = new Sylatro.Data.ParamField("@DETAILACCOUNTID", "DETAILACCOUNTID");
                sqlStruct.ParamFields[2] = new Sylatro.Data.ParamField("@OLDLEECHDOMNO", "OLDLEECHDOMNO");
                sqlStruct.ParamFields[3] = new Sylatro.Data.ParamField("@NEWLEECHDOMNO", "NEWLEECHDOMNO");
				foreach(DataRow dr in entityData.Tables["P_LEAVELEECHDOMCHANGE_RECORD"].Rows) 
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 按主键查找
		/// </summary>			    
        public DataSet FindByPrimaryKey(object strKeyValue)
			{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

                string strSql = "";
                strSql = "SELECT P_LEAVELEECHDOMCHANGE_RECORD.BALANCEMONEY,P_LEAVELEECHDOMCHANGE_RECORD.DETAILACCOUNTID,P_LEAVELEECHDOMCHANGE_RECORD.INHOSID,P_LEAVELEECHDOMCHANGE_RECORD.NEWLEECHDOMNO,P_LEAVELEECHDOMCHANGE_RECORD.OLDLEECHDOMNO,P_LEAVELEECHDOMCHANGE_RECORD.OPERATEDATE,P_LEAVELEECHDOMCHANGE_RECORD.OPERATORID from P_LEAVELEECHDOMCHANGE_RECORD WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";

                QueryParameterCollection queryParameters = new QueryParameterCollection(4);
                queryParameters.Add("@INHOSID", strKeyValue);
                queryParameters.Add("@DETAILACCOUNTID", strKeyValue);
                queryParameters.Add("@OLDLEECHDOMNO", strKeyValue);
                queryParameters.Add("@NEWLEECHDOMNO", strKeyValue);

                // The result is a new LeaveLeechdomChangeRecordData whose
                // P_LEAVELEECHDOMCHANGE_RECORD table receives the selected rows.
                LeaveLeechdomChangeRecordData leaveLeechdomChangeRecordData = new LeaveLeechdomChangeRecordData();
                data.ExecuteDataset(strSql, queryParameters, leaveLeechdomChangeRecordData, "P_LEAVELEECHDOMCHANGE_RECORD");
				return leaveLeechdomChangeRecordData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}



		/// <summary>
		/// 按主键查找
		/// </summary>			    
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
			{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

				string strSql="";
                strSql = "SELECT P_LEAVELEECHDOMCHANGE_RECORD.BALANCEMONEY,P_LEAVELEECHDOMCHANGE_RECORD.DETAILACCOUNTID,P_LEAVELEECHDOMCHANGE_RECORD.INHOSID,P_LEAVELEECHDOMCHANGE_RECORD.NEWLEECHDOMNO,P_LEAVELEECHDOMCHANGE_RECORD.OLDLEECHDOMNO,P_LEAVELEECHDOMCHANGE_RECORD.OPERATEDATE,P_LEAVELEECHDOMCHANGE_RECORD.OPERATORID from P_LEAVELEECHDOMCHANGE_RECORD WHERE INHOSID=@INHOSID AND DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";

                // KeyValue needs at least four items in WHERE order; for example {55, 3, 1201,
                // 1304} finds the record with INHOSID 55, DETAILACCOUNTID 3, OLDLEECHDOMNO 1201
                // and NEWLEECHDOMNO 1304, and a shorter list throws ArgumentOutOfRangeException,
                // wrapped as LogonException.
                QueryParameterCollection queryParameters = new QueryParameterCollection(4);
                queryParameters.Add("@INHOSID", KeyValue[0]);
                queryParameters.Add("@DETAILACCOUNTID", KeyValue[1]);
                queryParameters.Add("@OLDLEECHDOMNO", KeyValue[2]);
                queryParameters.Add("@NEWLEECHDOMNO", KeyValue[3]);

				LeaveLeechdomChangeRecordData leaveLeechdomChangeRecordData = new LeaveLeechdomChangeRecordData();
                data.ExecuteDataset(strSql, queryParameters, leaveLeechdomChangeRecordData, "P_LEAVELEECHDOMCHANGE_RECORD");
				return leaveLeechdomChangeRecordData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
