/*
 * Reads and writes rows of the P_CLINICLEECHDOMCHANGE_RECORD table through an IDataAccess object,
 * using SqlStruct and ParamField pairs to feed DataRow columns into named SQL parameters. The
 * write methods take a DataSet whose table of that name yields one statement per row. insertEntity
 * and deleteEntity run one fixed statement for every row, while updateEntity picks INSERT, DELETE
 * or UPDATE from each changed row's state. The read methods run parameterised SELECTs into either
 * the typed ClinicLeechdomChangeRecordData or a plain DataSet. Every method rethrows any exception
 * as LogonException, keeping the original message and inner exception.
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
	public class ClinicLeechdomChangeRecordDAO:IEntityDAO
	{
		/// <summary>
		/// Used by every method for all database calls. The parameterless constructor leaves it
		/// null, so any call that then reaches the database fails and surfaces as LogonException.
		/// </summary>
		private IDataAccess data;
		public ClinicLeechdomChangeRecordDAO()
		{
		}
		public ClinicLeechdomChangeRecordDAO(IDataAccess data)
		{
			this.data=data;
		}
		/// <summary>
		/// Sends one INSERT per row whatever its RowState, and each ParamField names the parameter
		/// and the column its value comes from. An empty table sends nothing. A missing table makes
		/// the indexer return null, and the loop then throws. The loop stops at the first row that
		/// fails.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="INSERT INTO P_CLINICLEECHDOMCHANGE_RECORD (DETAILACCOUNTID,OLDLEECHDOMNO,NEWLEECHDOMNO,OPERATEDATE,OPERATORID,BALANCEMONEY,SERIALNO)";
				sqlStruct.SqlString=sqlStruct.SqlString+" values (@DETAILACCOUNTID,@OLDLEECHDOMNO,@NEWLEECHDOMNO,@OPERATEDATE,@OPERATORID,@BALANCEMONEY,@SERIALNO)";
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
														  new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
														  new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
														  new ParamField("@OPERATEDATE","OPERATEDATE"),
														  new ParamField("@OPERATORID","OPERATORID"),
														  new ParamField("@BALANCEMONEY","BALANCEMONEY"),
														  new ParamField("@SERIALNO","SERIALNO")};
				foreach(DataRow dr in entityData.Tables["P_CLINICLEECHDOMCHANGE_RECORD"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Only rows that differ from their last accepted state reach the database, and each row's
		/// state picks the statement used for it.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows cause no database work. It returns null when nothing has changed,
				// and then there is nothing to save.
				DataSet changes=entityData.GetChanges();
				if(changes==null)
					return;
				foreach(DataRow dr in changes.Tables["P_CLINICLEECHDOMCHANGE_RECORD"].Rows)
				{
					// sqlStruct is shared across rows, so each case sets both SqlString and
					// ParamFields before executing. This keeps an earlier row's statement from
					// carrying over. Any other state matches no case and is skipped.
					switch(dr.RowState)
					{
	 					case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO P_CLINICLEECHDOMCHANGE_RECORD (DETAILACCOUNTID,OLDLEECHDOMNO,NEWLEECHDOMNO,OPERATEDATE,OPERATORID,BALANCEMONEY,SERIALNO)";
							sqlStruct.SqlString=sqlStruct.SqlString+" values (@DETAILACCOUNTID,@OLDLEECHDOMNO,@NEWLEECHDOMNO,@OPERATEDATE,@OPERATORID,@BALANCEMONEY,@SERIALNO)";
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																	  new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
																	  new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
																	  new ParamField("@OPERATEDATE","OPERATEDATE"),
																	  new ParamField("@OPERATORID","OPERATORID"),
																	  new ParamField("@BALANCEMONEY","BALANCEMONEY"),
																	  new ParamField("@SERIALNO","SERIALNO")};
							data.ExecuteNonQuery(dr,sqlStruct);
 							break;	
						// The delete matches on four key columns: DETAILACCOUNTID, OLDLEECHDOMNO,
						// NEWLEECHDOMNO and SERIALNO.
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM P_CLINICLEECHDOMCHANGE_RECORD WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO AND SERIALNO=@SERIALNO";
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																	  new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
																	  new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
																	 new ParamField("@SERIALNO", "SERIALNO")};
							// The fields of a Deleted row cannot be read. RejectChanges puts this
							// row, in the GetChanges copy, back to its original values so they can
							// fill the key parameters. The caller's DataSet is left as it was.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,sqlStruct);
							break;
						case DataRowState.Modified:
							// Key columns appear only in WHERE, so only OPERATEDATE, OPERATORID
							// and BALANCEMONEY are rewritten, and each takes its value from the
							// row's current version.
							sqlStruct.SqlString="UPDATE P_CLINICLEECHDOMCHANGE_RECORD SET OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,BALANCEMONEY=@BALANCEMONEY WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO AND SERIALNO=@SERIALNO";
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@OPERATEDATE","OPERATEDATE"),
																	  new ParamField("@OPERATORID","OPERATORID"),
																	  new ParamField("@BALANCEMONEY","BALANCEMONEY"),
																	  new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																	  new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
																	  new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
																	  new ParamField("@SERIALNO","SERIALNO")};
							data.ExecuteNonQuery(dr,sqlStruct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Issues the four-column keyed DELETE for every row in the table, reading each row's
		/// values directly. Unlike updateEntity, it does not check RowState.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM P_CLINICLEECHDOMCHANGE_RECORD WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO AND SERIALNO=@SERIALNO";
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
														  new ParamField("@OLDLEECHDOMNO","OLDLEECHDOMNO"),
														  new ParamField("@NEWLEECHDOMNO","NEWLEECHDOMNO"),
														  new ParamField("@SERIALNO","SERIALNO")};
				foreach(DataRow dr in entityData.Tables["P_CLINICLEECHDOMCHANGE_RECORD"].Rows)
				{
					data.ExecuteNonQuery(dr,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// The one key value is bound to all three key parameters. A row matches only when
		/// DETAILACCOUNTID, OLDLEECHDOMNO and NEWLEECHDOMNO all equal it. SERIALNO is not filtered,
		/// so several rows can come back.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string	SelectSql="";
				SelectSql="SELECT P_CLINICLEECHDOMCHANGE_RECORD.DETAILACCOUNTID,P_CLINICLEECHDOMCHANGE_RECORD.OLDLEECHDOMNO,P_CLINICLEECHDOMCHANGE_RECORD.NEWLEECHDOMNO,P_CLINICLEECHDOMCHANGE_RECORD.OPERATEDATE,P_CLINICLEECHDOMCHANGE_RECORD.OPERATORID,P_CLINICLEECHDOMCHANGE_RECORD.BALANCEMONEY,P_CLINICLEECHDOMCHANGE_RECORD.SERIALNO";
				SelectSql=SelectSql+" from P_CLINICLEECHDOMCHANGE_RECORD WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				QueryParameterCollection parameters=new QueryParameterCollection(3);
				parameters.Add("@DETAILACCOUNTID",strKeyValue);
				parameters.Add("@OLDLEECHDOMNO",strKeyValue);
				parameters.Add("@NEWLEECHDOMNO",strKeyValue);
				ClinicLeechdomChangeRecordData entityData=new ClinicLeechdomChangeRecordData();
				data.ExecuteDataset(SelectSql,parameters,entityData,"P_CLINICLEECHDOMCHANGE_RECORD");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Reads the key parts by position: index 0 is DETAILACCOUNTID, 1 is OLDLEECHDOMNO and 2 is
		/// NEWLEECHDOMNO. A list shorter than three throws ArgumentOutOfRangeException, which is
		/// rethrown as LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string	SelectSql="";
				SelectSql="SELECT P_CLINICLEECHDOMCHANGE_RECORD.DETAILACCOUNTID,P_CLINICLEECHDOMCHANGE_RECORD.OLDLEECHDOMNO,P_CLINICLEECHDOMCHANGE_RECORD.NEWLEECHDOMNO,P_CLINICLEECHDOMCHANGE_RECORD.OPERATEDATE,P_CLINICLEECHDOMCHANGE_RECORD.OPERATORID,P_CLINICLEECHDOMCHANGE_RECORD.BALANCEMONEY,P_CLINICLEECHDOMCHANGE_RECORD.SERIALNO";
				SelectSql=SelectSql+" from P_CLINICLEECHDOMCHANGE_RECORD WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND OLDLEECHDOMNO=@OLDLEECHDOMNO AND NEWLEECHDOMNO=@NEWLEECHDOMNO";
				QueryParameterCollection parameters=new QueryParameterCollection(3);
				parameters.Add("@DETAILACCOUNTID",KeyValue[0]);
				parameters.Add("@OLDLEECHDOMNO",KeyValue[1]);
				parameters.Add("@NEWLEECHDOMNO",KeyValue[2]);
				// Results fill the P_CLINICLEECHDOMCHANGE_RECORD table of a new typed DataSet, as
				// in the single-value overload.
				ClinicLeechdomChangeRecordData entityData=new ClinicLeechdomChangeRecordData();
				data.ExecuteDataset(SelectSql,parameters,entityData,"P_CLINICLEECHDOMCHANGE_RECORD");
				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Matches on the detail account and the new number only, ignoring OLDLEECHDOMNO and
        /// SERIALNO, so every serial recorded for that pair comes back. The result is a plain
        /// DataSet, and unlike FindByPrimaryKey no table name is passed.
        /// </summary>
        public DataSet FindLeechdomChangeInfo(string detailId, string leechdomNo)
        {
            try
            {
                string sqlString = "";
                DataSet Changes = new DataSet();

                QueryParameterCollection parameters = new QueryParameterCollection();

                sqlString = "SELECT * FROM P_CLINICLEECHDOMCHANGE_RECORD WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND NEWLEECHDOMNO=@NEWLEECHDOMNO";

                parameters.Add("@DETAILACCOUNTID", detailId);
                parameters.Add("@NEWLEECHDOMNO", leechdomNo);

                data.ExecuteDataset(sqlString, parameters, Changes);

                return Changes;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Narrows the same search to one SERIALNO, bound as an int. For example, detailId "D1",
        /// leechdomNo "L2" and serialNo 3 return only rows holding all three values, or an empty
        /// result if none exist.
        /// </summary>
        public DataSet FindLeechdomChangeInfo(string detailId, string leechdomNo,int serialNo)
        {
            try
            {
                string sqlString = "";
                DataSet Changes = new DataSet();

                QueryParameterCollection parameters = new QueryParameterCollection();

                sqlString = "SELECT * FROM P_CLINICLEECHDOMCHANGE_RECORD WHERE DETAILACCOUNTID=@DETAILACCOUNTID AND NEWLEECHDOMNO=@NEWLEECHDOMNO AND SERIALNO = @SERIALNO";

                parameters.Add("@DETAILACCOUNTID", detailId);
                parameters.Add("@NEWLEECHDOMNO", leechdomNo);
                parameters.Add("@SERIALNO", serialNo);

                data.ExecuteDataset(sqlString, parameters, Changes);

                return Changes;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
